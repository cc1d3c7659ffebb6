/*
 * Moves a set of UI targets between a landscape layout and a portrait layout. For each TFData
 * entry, the slot matching the current state (0 for HorizontalScreen, 1 otherwise) supplies a
 * target position, scale, rotation, size and sprite. SetPosition animates to that slot with
 * DOTween and keeps the tweens in TweenerLst. SetSceneStatusOutSide and SetCurSceneStaus snap to
 * the slot instantly. Every path first calls SetStop, which completes and clears earlier tweens so
 * that two layouts never tween at once. The state changes through the public setters or through
 * the optional test button, which toggles it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using static Game6.UIGame6PositionChange;

namespace Game12
{
    /// <summary>
    /// UI旋转处理工具
    /// </summary>
    public class UIGame12WhirlManager : MonoBehaviour
    {
        /// <summary>
        /// Duration in seconds of each move, scale and rotate tween; with 0.5 a layout change takes
        /// half a second.
        /// </summary>
        [SerializeField]
        private float WhirlTime = 0.5f;

        /// <summary>
        /// One entry per controlled target. The list starts with one empty TFData so the inspector
        /// shows a row to fill in.
        /// </summary>
        [Tooltip("将要旋转的对象和它对应的位置存在这里面")]
        [SerializeField]
        private List<TFData> mTargetWhirl = new List<TFData>() { new TFData() };




        /// <summary>
        /// Optional button; if it is assigned, each click toggles the layout through OnScreen.
        /// </summary>
        [SerializeField]
        private Button mTextButton;

        /// <summary>
        /// Tweens started by the last SetPosition call, three per animated target.
        /// </summary>
        List<Tweener> TweenerLst = new List<Tweener>();

        /// <summary>
        /// Holds the enum's default value until a setter runs.
        /// </summary>
        enPositionType CurSceneStaus;
        void SetPosition(float TimeValue = -1)
        {
            TimeValue = TimeValue == -1 ? WhirlTime : TimeValue;
            // Earlier tweens are completed first so their end values are applied before the new
            // tweens start from there.
            SetStop();
            // Slot 0 of hengShuTf and hengShuImg holds the landscape layout and slot 1 the
            // portrait one. Any value other than enPositionType.HorizontalScreen selects slot 1.
            var index = CurSceneStaus == enPositionType.HorizontalScreen ? 0 : 1;
            for (int i = 0; i < mTargetWhirl.Count; i++)
            {
                // Unity's object bool check skips entries whose target is unassigned or destroyed.
                if (mTargetWhirl[i].TargetTf)
                {
                    // The for loop's i is one variable shared by every closure. Without this copy,
                    // the OnComplete callbacks would all read i after the loop ended, which equals
                    // Count and is out of range.
                    var TempIndex = i;
                    //目标  横平运行位置  竖屏运行位置
#pragma warning disable CS0618 // 类型或成员已过时
                    if (mTargetWhirl[i].hengShuTf[index])
                    {
                        // OnComplete writes the exact end value again. The true argument to DOMove
                        // snaps the tweened position to whole numbers.
                        TweenerLst.Add(mTargetWhirl[i].TargetTf.DOMove(mTargetWhirl[i].hengShuTf[index].position, WhirlTime, true).OnComplete(delegate () { mTargetWhirl[TempIndex].TargetTf.position = mTargetWhirl[TempIndex].hengShuTf[index].position; }));
                        TweenerLst.Add(mTargetWhirl[i].TargetTf.DOScale(mTargetWhirl[i].hengShuTf[index].localScale, WhirlTime).OnComplete(delegate () { mTargetWhirl[TempIndex].TargetTf.localScale = mTargetWhirl[TempIndex].hengShuTf[index].localScale; }));
                        TweenerLst.Add(mTargetWhirl[i].TargetTf.DORotate(mTargetWhirl[i].hengShuTf[index].eulerAngles, WhirlTime).OnComplete(delegate () { mTargetWhirl[TempIndex].TargetTf.eulerAngles = mTargetWhirl[TempIndex].hengShuTf[index].eulerAngles; }));

                        // Size is not tweened; it jumps to the slot's sizeDelta immediately while
                        // the other values animate.
                        mTargetWhirl[i].TargetTf.sizeDelta = mTargetWhirl[i].hengShuTf[index].sizeDelta;
                    }
                    else
                    {
                        // With no transform in this slot, scale (1,0,0) collapses the target's
                        // height so it disappears.
                        mTargetWhirl[i].TargetTf.localScale = new Vector3(1, 0);
                    }
#pragma warning restore CS0618 // 类型或成员已过时

                    // The sprite swaps at once on the first Image found on the target or its
                    // children.
                    if (mTargetWhirl[i].hengShuImg[index] != null)
                    {
                        mTargetWhirl[i].TargetTf.GetComponentInChildren<Image>().sprite = mTargetWhirl[i].hengShuImg[index];
                    }
                }
            }
        }

        private void OnDestroy()
        {
            // Removes the listener that Start added.
            if (mTextButton)
            {
                mTextButton.onClick.RemoveListener(OnScreen);
            }
            mTextButton = null;
            mTargetWhirl = null;
            TweenerLst = null;
        }

        public float GetWhirlTime()
        {
            return WhirlTime;
        }

        private void Start()
        {
            if (mTextButton)
            {
                mTextButton.onClick.AddListener(OnScreen);
            }
        }
        /// <summary>
        /// Returns true and starts the animation only when the state changes. For example, calling
        /// it with the current state returns false and nothing moves.
        /// </summary>
        public bool SetSceneStatusDirect(enPositionType a)
        {
            if (a != CurSceneStaus)
            {
                CurSceneStaus = a;
                SetPosition();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same behaviour as SetSceneStatusDirect.
        /// </summary>
        public bool SetSceneStatus(enPositionType mmh)
        {
            if (mmh != CurSceneStaus)
            {
                CurSceneStaus = mmh;
                SetPosition();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Kill(true) completes each tween before killing it. Its OnComplete runs, and the target
        /// lands on that tween's end value. If the list is null after OnDestroy, this step is
        /// skipped.
        /// </summary>
        void SetStop()
        {
            if (TweenerLst != null)
            {
                for (int i = 0; i < TweenerLst.Count; i++)
                {
                    if (TweenerLst[i] != null)
                    {
                        TweenerLst[i].Kill(true);
                    }
                }
                TweenerLst.Clear();
            }
        }
        /// <summary>
        /// Returns the same value as GetWhirlTime.
        /// </summary>
        public float GetWhirlTimeOut()
        {
            return WhirlTime;
        }

        public enPositionType GetSceneStaus()
        {
            return CurSceneStaus;
        }

        /// <summary>
        /// Applies the layout for the given state instantly, with no tweens and no change check.
        /// Tweens still running are completed and killed first, so they cannot move targets afterwards.
        /// </summary>
        public void SetSceneStatusOutSide(enPositionType mmi)
        {
            SetStop();
            CurSceneStaus = mmi;
            // Picks the slot with the same rule as SetPosition.
            var index = CurSceneStaus == enPositionType.HorizontalScreen ? 0 : 1;
            for (int i = 0; i < mTargetWhirl.Count; i++)
            {
                if (mTargetWhirl[i].TargetTf)
                {
                    var TempIndex = i;
                    //目标  横平运行位置  竖屏运行位置
#pragma warning disable CS0618 // 类型或成员已过时
                    if (mTargetWhirl[i].hengShuTf[index])
                    {
                        // Values are assigned directly, so the change is visible on this frame
                        // with no tween.
                        mTargetWhirl[TempIndex].TargetTf.position = mTargetWhirl[TempIndex].hengShuTf[index].position;
                        mTargetWhirl[TempIndex].TargetTf.localScale = mTargetWhirl[TempIndex].hengShuTf[index].localScale;
                        mTargetWhirl[TempIndex].TargetTf.eulerAngles = mTargetWhirl[TempIndex].hengShuTf[index].eulerAngles;

                        mTargetWhirl[i].TargetTf.sizeDelta = mTargetWhirl[i].hengShuTf[index].sizeDelta;
                    }
                    else
                    {
                        mTargetWhirl[i].TargetTf.localScale = new Vector3(1, 0);
                    }
#pragma warning restore CS0618 // 类型或成员已过时

                    if (mTargetWhirl[i].hengShuImg[index] != null)
                    {
                        mTargetWhirl[i].TargetTf.GetComponentInChildren<Image>().sprite = mTargetWhirl[i].hengShuImg[index];
                    }
                }
            }
        }


        /// <summary>
        /// Toggle: HorizontalScreen becomes VerticalScreen, and any other value becomes
        /// HorizontalScreen. The change is always animated.
        /// </summary>
        void OnScreen()
        {
            this.CurSceneStaus = this.CurSceneStaus == enPositionType.HorizontalScreen ? enPositionType.VerticalScreen : enPositionType.HorizontalScreen;
            SetPosition();
        }


        public enPositionType GetCurSceneStaus()
        {
            return CurSceneStaus;
        }

        /// <summary>
        /// Applies the layout instantly in the same way as SetSceneStatusOutSide.
        /// </summary>
        public void SetCurSceneStaus(enPositionType a)
        {
            SetStop();
            CurSceneStaus = a;
            var index = CurSceneStaus == enPositionType.HorizontalScreen ? 0 : 1;
            for (int i = 0; i < mTargetWhirl.Count; i++)
            {
                if (mTargetWhirl[i].TargetTf)
                {
                    var TempIndex = i;
                    //目标  横平运行位置  竖屏运行位置
#pragma warning disable CS0618 // 类型或成员已过时
                    if (mTargetWhirl[i].hengShuTf[index])
                    {
                        mTargetWhirl[TempIndex].TargetTf.position = mTargetWhirl[TempIndex].hengShuTf[index].position;
                        mTargetWhirl[TempIndex].TargetTf.localScale = mTargetWhirl[TempIndex].hengShuTf[index].localScale;
                        mTargetWhirl[TempIndex].TargetTf.eulerAngles = mTargetWhirl[TempIndex].hengShuTf[index].eulerAngles;

                        mTargetWhirl[i].TargetTf.sizeDelta = mTargetWhirl[i].hengShuTf[index].sizeDelta;
                    }
                    else
                    {
                        mTargetWhirl[i].TargetTf.localScale = new Vector3(1, 0);
                    }
#pragma warning restore CS0618 // 类型或成员已过时

                    if (mTargetWhirl[i].hengShuImg[index] != null)
                    {
                        mTargetWhirl[i].TargetTf.GetComponentInChildren<Image>().sprite = mTargetWhirl[i].hengShuImg[index];
                    }
                }
            }
        }
    }
    /// <summary>
    /// Serializable so that Unity can edit the entries inside mTargetWhirl in the inspector. Both
    /// arrays default to two slots, which match the 0/1 index used by the manager.
    /// </summary>
    [Serializable]
    public class TFData
    {
        [Tooltip("将被控制选择的对象")]
        public RectTransform TargetTf;
        [Tooltip("数组存值顺序为：【0】横屏 【1】竖屏")]
        public RectTransform[] hengShuTf = new RectTransform[2];
        [Tooltip("旋转对象显示的图片")]
        public Sprite[] hengShuImg = new Sprite[2];
    }
}
