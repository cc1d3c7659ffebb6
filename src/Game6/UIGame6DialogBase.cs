/*
 * Base for Game6 dialogs that turns the child named Root to match the screen orientation held by
 * UIGame6PositionChange. Start snaps Root to the current angle and then subscribes to the
 * orientation event, whose handler animates Root to the new angle.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Game6
{
    /// <summary>
    /// 弹框的基类
    /// </summary>
    public class UIGame6DialogBase : MonoBehaviour
    {
        /// <summary>
        /// Kept so that a new rotation or the object's destruction can stop the running tween
        /// first.
        /// </summary>
        private Tween mRotateTweenBase;


        protected void WhirlRoot(bool needAction)
        {
            // Kill(true) completes the previous tween, so Root lands on its old target before the
            // new rotation begins.
            StopTween();
            // Unity's overloaded equality treats a destroyed component as null, so the Find is
            // skipped on a dead object.
            if (!(this == null))
            {
                GameObject gameObject = base.transform.Find("Root").gameObject;
                // Position type 0 gives 0 degrees on z; any other value gives 90.
                float parentWhirl = ((int)Singleton<UIGame6PositionChange>.GetInstance().CurPositionType == 0) ? 0f : 90f;
                if (!needAction)
                {
                    RectTransform component = gameObject.GetComponent<RectTransform>();
                    component.localRotation = Quaternion.Euler(0f, 0f, parentWhirl);
                }
                else
                {
                    mRotateTweenBase = gameObject.transform.DOLocalRotate(new Vector3(0f, 0f, parentWhirl), Singleton<UIGame6PositionChange>.GetInstance().DotweenTime, RotateMode.Fast);
                }
            }
        }

        private void StopTween()
        {
            if (mRotateTweenBase != null)
            {
                mRotateTweenBase.Kill(true);
                mRotateTweenBase = null;
            }
        }

        protected void Start()
        {
            WhirlRoot(false);
            Singleton<UIGame6PositionChange>.GetInstance().onWhirlEvent += new UIGame6PositionChange.HandleUIWhirlDelegate(ReceiveOnWhirlEvent);
        }

        protected void OnDestroy()
        {
            StopTween();
        }

        private void ReceiveOnWhirlEvent()
        {
            WhirlRoot(true);
        }
    }
}
