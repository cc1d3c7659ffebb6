/*
 * A dialog with a row of select buttons where exactly one is meant to show the selected sprite; on
 * confirm, the chosen button's name is parsed as an int and passed to
 * UIGame6Root.SetThisPokertype. Start registers the click handlers, and OpenEidtFULPage sets the
 * initial choice from a 1-based index. mSelectBtn holds the currently highlighted button and is
 * shared by opening, selecting and confirming.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Game6
{
	public class UIGame6EditFULPage : UIGame6DialogBase
	{
		[SerializeField] private GameObject mUIRootObj;
		[SerializeField] private Button mCloseButton;
		[SerializeField] private Button mBkgButton;
		[SerializeField] private Button[] mSelectButton;
		[SerializeField] private Button mConfirmButton;

		[SerializeField] private Sprite mSelectSp;
		[SerializeField] private Sprite mUnSelectSp;

		/// <summary>
		/// This toggles rather than sets: the Image sprite flips between mSelectSp and mUnSelectSp,
		/// so two calls restore the original look, and any sprite other than mSelectSp becomes
		/// mSelectSp. A null button is ignored.
		/// </summary>
		private void ChangeButtonSelect(Button a)
		{
			if (a != null)
			{
                Image m_RightImage = a.gameObject.GetComponent<Image>();
				m_RightImage.sprite = (m_RightImage.sprite == mSelectSp) ? (mUnSelectSp) : (mSelectSp);
			}
		}

		private Button mSelectBtn;
		private void AddButtonListener()
		{
			mCloseButton.onClick.AddListener(HandleCloseEvent);
			mBkgButton.onClick.AddListener(HandleCloseEvent);

			for (int j = 0; j < mSelectButton.Length; j++)
			{
				// Each lambda gets its own copy of the index, so button j reports itself rather
				// than the loop's final value.
				int index = j;
				mSelectButton[index].onClick.AddListener(() => { HandleSelectEvent(mSelectButton[index]); });
			}
			mConfirmButton.onClick.AddListener(HandleConfirmEvent);
		}

		private void RemoveButtonListener()
		{
			mCloseButton.onClick.RemoveListener(HandleCloseEvent);
			mCloseButton = null;

			mBkgButton.onClick.RemoveListener(HandleCloseEvent);
			mBkgButton = null;

			for (int j = 0; j < mSelectButton.Length; j++)
			{
				int index = j;
				mSelectButton[index].onClick.RemoveListener(() => { HandleSelectEvent(mSelectButton[index]); });
				mSelectButton[index] = null;
			}
			mSelectButton = null;

			mConfirmButton.onClick.RemoveListener(HandleConfirmEvent);
			mConfirmButton = null;
		}

		#region MonoBehaviour Methods
		// Start is called before the first frame update
		private void Start()
		{
            base.Start();
			AddButtonListener();
		}

        public void OpenEidtFULPage(int a)
        {
            // a is 1-based, so a = 1 picks mSelectButton[0]; 0 or a value above Length throws. The
            // button is expected to show the unselected sprite here, since the toggle would
            // otherwise turn it off.
            mSelectBtn = mSelectButton[a - 1];
            ChangeButtonSelect(mSelectButton[a - 1]);
        }

		private void OnDestroy()
		{
            base.OnDestroy();
			RemoveButtonListener();
		}
        #endregion
        #region Custom Event Methods

        private void HandleCloseEvent()
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CLOSE));

            PageManager.bas(UIGame6Config.S_GAME6_EDITFULPAGE);
		}

		private void HandleSelectEvent(Button a)
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CLICK));
			// The old choice is toggled off before the new one is toggled on. Clicking the current
			// button toggles it twice, so it stays highlighted; a null mSelectBtn is skipped.
			ChangeButtonSelect(mSelectBtn);
			ChangeButtonSelect(a);
			mSelectBtn = a;
		}

		private void HandleConfirmEvent()
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CLICK));
			HandleCloseEvent();
			// A selection is required here, and the button's GameObject name must parse as an int,
			// because that number is what gets sent.
			UIGame6Root.GetInstance().SetThisPokertype(int.Parse(mSelectBtn.name));
			// This is cleared so the next OpenEidtFULPage starts from a fresh selection.
			mSelectBtn = null;
		}
        #endregion
    }
}
