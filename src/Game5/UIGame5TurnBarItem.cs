/*
 * Holds one action button: writes a grouped amount into its label and replays its click animation
 * on tap. Both do nothing when their serialized reference is missing.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Game5
{
    public class UIGame5TurnBarItem : MonoBehaviour
    {
        #region PrivateFile

        [SerializeField]
        private Text mValueText;
       
        [SerializeField]
        private Animator mAnimator;

        #endregion

        #region  SystemFunction
        public void OnInitUIGame5TurnBarItem(long value)
        {
            if ( mValueText != null )
            {
                mValueText.text = CoinFormat.Grouped(value);
            }
        }

        public void OnClickCall()
        {
            if ( mAnimator != null )
            {
                // Layer 0 and normalized time 0 restart "ui_quan" from its first frame, so
                // repeated taps replay it in full.
                mAnimator.Play("ui_quan",0,0);
            }
        }

        void Start()
        {
            
        }

        void OnEnable()
        {
            
        }

        void OnDisable()
        {
            
        }

        void OnDestroy()
        {
            mValueText = null;
            mAnimator = null;
        }
        #endregion
    }
}
