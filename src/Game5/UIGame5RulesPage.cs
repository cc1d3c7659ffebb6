/*
 * Runs a four-page rules panel that shows one page at a time. Each arrow button's handler plays
 * the click sound and calls SetMessageBox with exactly one flag set. When a linked second instance
 * is assigned, the handler calls that instance's SetMessageBox with the same flags, so both
 * layouts stay on the same page. Listeners are added in Start and removed in OnDestroy. The close
 * button plays the sound and passes PageManager.baj() to PageManager.bas.
 */
using UnityEngine.UI;
using UnityEngine;

namespace Game5
{
    public class UIGame5RulesPage : MonoBehaviour
    {
        [SerializeField]
        Button mPage1RightBtn;
        [SerializeField]
        Button mPage2LeftBtn;
        [SerializeField]
        Button mPage2RightBtn;
        [SerializeField]
        Button mPage3LeftBtn;
        [SerializeField]
        Button mPage3RightBtn;
        [SerializeField]
        Button mPage4LeftBtn;
        [SerializeField]
        Button mCloseButton;
        [SerializeField]
        GameObject mPg1;
        [SerializeField]
        GameObject mPg2;
        [SerializeField]
        GameObject mPg3;
        [SerializeField]
        GameObject mPg4;

        /// <summary>
        /// Page changes are mirrored by calling this instance's SetMessageBox directly rather than
        /// its click handlers. That avoids a second click sound, and two pages that reference each
        /// other cannot trigger each other back and forth.
        /// </summary>
        [SerializeField]
        UIGame5RulesPage mAnotherRulePageForVertical; //加载另一种模式（横屏/竖屏）时对其进行操作

        /// <summary>
        /// Each serialized button must be assigned in the inspector, otherwise registration here
        /// throws. OnDestroy removes exactly these delegates.
        /// </summary>
        private void Start()
        {
            mPage1RightBtn.onClick.AddListener(OnPage1RightClick);
            mPage2LeftBtn.onClick.AddListener(OnPage2LeftClick);
            mPage2RightBtn.onClick.AddListener(OnPage2RightClick);
            mPage3LeftBtn.onClick.AddListener(OnPage3LeftClick);
            mPage3RightBtn.onClick.AddListener(OnPage3RightClick);
            mPage4LeftBtn.onClick.AddListener(OnPage4LeftClick);
            mCloseButton.onClick.AddListener(OnCloseClick);
        }


        private void OnPage1RightClick()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            // Page 1 forward goes to page 2, so only the second flag is true.
            SetMessageBox(false, true, false, false);

            //设定另一边规则界面
            if (mAnotherRulePageForVertical != null)
            {
                mAnotherRulePageForVertical.SetMessageBox(false, true, false, false);
            }
        }

        private void OnPage2LeftClick()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            // Page 2 back returns to page 1.
            SetMessageBox(true, false, false, false);

            //设定另一边规则界面
            if (mAnotherRulePageForVertical != null)
            {
                mAnotherRulePageForVertical.SetMessageBox(true, false, false, false);
            }
        }

        private void OnPage2RightClick()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            // Page 2 forward goes to page 3.
            SetMessageBox(false, false, true, false);

            //设定另一边规则界面
            if (mAnotherRulePageForVertical != null)
            {
                mAnotherRulePageForVertical.SetMessageBox(false, false, true, false);
            }
        }

        private void OnPage3LeftClick()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            // Page 3 back returns to page 2, which uses the same flags as OnPage1RightClick.
            SetMessageBox(false, true, false, false);

            //设定另一边规则界面
            if (mAnotherRulePageForVertical != null)
            {
                mAnotherRulePageForVertical.SetMessageBox(false, true, false, false);
            }
        }

        private void OnPage3RightClick()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            // Page 3 forward goes to page 4, the last page, which only has a left button.
            SetMessageBox(false, false, false, true);

            //设定另一边规则界面
            if (mAnotherRulePageForVertical != null)
            {
                mAnotherRulePageForVertical.SetMessageBox(false, false, false, true);
            }
        }

        private void OnPage4LeftClick()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            // Page 4 back returns to page 3, which uses the same flags as OnPage2RightClick.
            SetMessageBox(false, false, true, false);

            //设定另一边规则界面
            if (mAnotherRulePageForVertical != null)
            {
                mAnotherRulePageForVertical.SetMessageBox(false, false, true, false);
            }
        }

        private void OnCloseClick()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            // Closing does not reset the visible page or the linked instance's page.
            PageManager.bas(PageManager.baj());
        }

        /// <summary>
        /// Removes the same method-group delegates added in Start, so the buttons hold no handlers
        /// after this object is destroyed.
        /// </summary>
        private void OnDestroy()
        {
            mPage1RightBtn.onClick.RemoveListener(OnPage1RightClick);
            mPage2LeftBtn.onClick.RemoveListener(OnPage2LeftClick);
            mPage2RightBtn.onClick.RemoveListener(OnPage2RightClick);
            mPage3LeftBtn.onClick.RemoveListener(OnPage3LeftClick);
            mPage3RightBtn.onClick.RemoveListener(OnPage3RightClick);
            mPage4LeftBtn.onClick.RemoveListener(OnPage4LeftClick);
            mCloseButton.onClick.RemoveListener(OnCloseClick);
        }


        /// <summary>
        /// The flags map in order to pages 1 through 4. Callers pass one true to show a single
        /// page, and passing all false would hide every page. It is internal so the linked instance
        /// can be driven from its partner.
        /// </summary>
        internal void SetMessageBox(bool a, bool b, bool c, bool d)
        {
            mPg1.SetActive(a);
            mPg2.SetActive(b);
            mPg3.SetActive(c);
            mPg4.SetActive(d);
        }
    }
}
