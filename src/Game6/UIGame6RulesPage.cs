/*
 * Runs a three-page rules panel where navigation buttons swap which page object is active and a
 * close button dismisses the panel through PageManager. Start wires each button to a handler and
 * OnDestroy removes the same ones. Every handler wired there calls SetPgAct with a single true
 * flag among the first three pages, and SetPgAct plays the seven-poker click sound before
 * toggling.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game6
{
    public class UIGame6RulesPage : MonoBehaviour
    {
        [SerializeField]
        private Button mPage1RightBtn;
        [SerializeField]
        private Button mPage2LeftBtn;
        [SerializeField]
        private Button mPage2RightBtn;
        [SerializeField]
        private Button mPage3LeftBtn;
        [SerializeField]
        private Button mCloseButton;
        [SerializeField]
        private GameObject mPg1;
        [SerializeField]
        private GameObject mPg2;
        [SerializeField]
        private GameObject mPg3;
        private void P2ToP1()
        {
        	SetPgAct(true, false, false, false);
        }
        private void Start()
        {
        	// Each AddListener here is paired with a RemoveListener of the same method in
        	// OnDestroy, so adding a button or handler needs both.
        	mPage1RightBtn.onClick.AddListener(P1ToP2);
        	mPage2LeftBtn.onClick.AddListener(P2ToP1);
        	mPage2RightBtn.onClick.AddListener(P2ToP3);
        	mPage3LeftBtn.onClick.AddListener(P3ToP2);
        	mCloseButton.onClick.AddListener(Close);
        }
        private void OnDestroy()
        {
        	mPage1RightBtn.onClick.RemoveListener(P1ToP2);
        	mPage2LeftBtn.onClick.RemoveListener(P2ToP1);
        	mPage2RightBtn.onClick.RemoveListener(P2ToP3);
        	mPage3LeftBtn.onClick.RemoveListener(P3ToP2);
        	mCloseButton.onClick.RemoveListener(Close);
        }
        private void P3ToP4()
        {
        	SetPgAct(false, false, false, true);
        }
        private void P4ToP3()
        {
        	SetPgAct(false, false, true, false);
        }
        /// <summary>
        /// All three pages are set on every call, so whichever page was shown before is hidden
        /// without this component tracking it.
        /// </summary>
        private void SetPgAct(bool page1, bool page2, bool page3, bool page4)
        {
        	Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CLICK));
        	mPg1.SetActive(page1);
        	mPg2.SetActive(page2);
        	mPg3.SetActive(page3);
        }
        private void Close()
        {
        	Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CLICK));
        	// The panel is dismissed by its config key rather than by deactivating itself.
        	PageManager.bas(UIGame6Config.S_GAME6_RULERPAGE);
        }
        private void P1ToP2()
        {
        	SetPgAct(false, true, false, false);
        }
        private void P3ToP2()
        {
        	SetPgAct(false, true, false, false);
        }
        private void P2ToP3()
        {
            SetPgAct(false, false, true, false);
        }
    }
}
