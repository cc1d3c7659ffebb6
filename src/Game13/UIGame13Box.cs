/*
 * A modal dialog box. Show activates the object, fills the title and body text, and drops every
 * listener left from the previous call before wiring new ones for the chosen mode, so repeated
 * Show calls never stack handlers or fire stale callbacks. Each handler plays the same click sound
 * and deactivates the object, and some then run the caller's callback. Hide deactivates the box
 * and strips the listeners.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game13
{
	class UIGame13Box : MonoBehaviour {

		[SerializeField]
		private Text mTitleText;
		[SerializeField]
		private Text mContenText;
		[SerializeField]
		private Button mButtonOk;
		[SerializeField]
		private Button mBuutonCancle;
		[SerializeField]
		private Button mBkgClick;
		[SerializeField]
		private Button mButtonClose;
		[SerializeField]
		private Button m_ButtonSingle;
		private void OnDestroy()
		{
			mTitleText = null;
			mContenText = null;
			mButtonOk = null;
			mBuutonCancle = null;
			mBkgClick = null;
			mButtonClose = null;
		}
		public bool IsShow
		{
			get { return gameObject.activeSelf; }
		}
		public void Hide()
		{
			gameObject.SetActive(false);
			mButtonOk.onClick.RemoveAllListeners();
			mBuutonCancle.onClick.RemoveAllListeners();
			mBkgClick.onClick.RemoveAllListeners();
			mButtonClose.onClick.RemoveAllListeners();
		}
		/// <summary>
		/// The background handler is bound in every mode and closes the box without running
		/// _action. Tapping outside therefore counts as a dismissal, not a confirmation.
		/// </summary>
		public void Show(string title, string content,BoxCallback _action,Box_Mode _mode)
		{
			gameObject.SetActive(true);
			mTitleText.text = title;
			mContenText.text = content;
			mButtonOk.onClick.RemoveAllListeners();
			mBuutonCancle.onClick.RemoveAllListeners();
			mBkgClick.onClick.RemoveAllListeners();
			mButtonClose.onClick.RemoveAllListeners();
			m_ButtonSingle.onClick.RemoveAllListeners();

			mBkgClick.onClick.AddListener(() =>
			{
				Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
				gameObject.SetActive(false);
			});
			// In Button_Ok_Close, both OK and Close hide the box and then run _action, while
			// Cancel only hides it. Any mode value not listed falls through to the single-button
			// layout.
			switch (_mode)
			{
				case Box_Mode.Button_Ok_Close:
					m_ButtonSingle.gameObject.SetActive(false);
					mButtonOk.gameObject.SetActive(true);
					mButtonClose.gameObject.SetActive(true);

					mButtonOk.onClick.AddListener(() =>
					{
						Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
						// The box is deactivated before the callback runs, so a callback that
						// calls Show again reopens it with fresh content.
						gameObject.SetActive(false);
						if (_action != null)
						{
							_action();
						}
					});
					mBuutonCancle.onClick.AddListener(() =>
					{
						Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
						gameObject.SetActive(false);
					});
					mButtonClose.onClick.AddListener(() =>
					{
						Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
						gameObject.SetActive(false);
						if (_action != null)
						{
							_action();
						}
					});
					break;
				case Box_Mode.Button_Ok_Single:
				default:
					m_ButtonSingle.gameObject.SetActive(true);
					mButtonOk.gameObject.SetActive(false);
					mButtonClose.gameObject.SetActive(false);
					m_ButtonSingle.onClick.AddListener(() =>
					{
						Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
						gameObject.SetActive(false);
						if (_action != null)
						{
							_action();
						}
					});
					break;
			}
			
		}

        // Use this for initialization
        void Start () {
		
		}

		internal enum Box_Mode
		{
			Button_Ok_Close = 0,
			Button_Ok_Single = 1,
		}

		/// <summary>
		/// Takes no arguments. Each handler checks it for null before calling it, so null is
		/// allowed.
		/// </summary>
		public delegate void BoxCallback();
	}
}
