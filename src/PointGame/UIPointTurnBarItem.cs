/*
 * A single action button on the turn bar, with an optional amount label and an optional animator
 * for the tap highlight.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
    public class UIPointTurnBarItem : MonoBehaviour
    {
        [SerializeField]
        private Text mValueText;

        [SerializeField]
        private Animator mAnimator;

        public void PlayHighlight()
        {
            if (mAnimator != null)
            {
                // Restarts the ui_quan state on layer 0 from normalized time 0, so repeated taps
                // replay it from the start.
                mAnimator.Play("ui_quan", 0, 0);
            }
        }

        //设置Item值
        public void SetValueText(long itemvalue)
        {
            if (mValueText != null)
            {
                // The amount is shown grouped through CoinFormat.Grouped; an unassigned label
                // makes this a no-op.
                mValueText.text = CoinFormat.Grouped(itemvalue);
            }
        }

        //--------------------------------------------------
        private void OnDisable()
        {

        }

        private void OnDestroy()
        {
            mValueText = null;
            mAnimator = null;
        }
        //--------------------------------------------------
        private void Start()
        {

        }

        private void OnEnable()
        {

        }
    }
}
