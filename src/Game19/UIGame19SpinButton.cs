/*
 * Drives a slot spin button that tells short presses from long holds and redraws its captions and
 * images for the current spin state. Pointer down starts a timer unless the button is locked.
 * Update measures the hold each frame and, once it reaches the long-press threshold, fires a long
 * push that flips the auto-spin mode and reports it to the root. Pointer up fires a short push
 * only when the hold stayed under that threshold. SetButtonStatus clears every image and caption,
 * then draws the spin, stop or locked look. Init supplies the root, the localized captions and the
 * starting look.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Game19
{
	internal sealed class UIGame19SpinButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
	{
		public void OnPointerDown(PointerEventData eventData)
		{
			// Timing starts only when the button is not locked, and the pressed images show at
			// once; a locked press leaves the timer untouched.
			if (_enButtonStatus != EnButtonStatus.CanNotClick)
			{
				_clickStartTime = Time.time;
				CheckButtonSprite(true);
			}
			else
			{
				Debug.Log("on point down  but can't do");
			}
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			// Stops Update from timing this press any further. A locked press never started
			// timing, and ButtonPush swallows its release.
			_clickStartTime = -1;
			// A release before the threshold counts as a short push. After Update has fired the
			// long push, the duration sits at the threshold, so the release skips the short push
			// and resets the duration to -1.
			if (_clickDuringTime < ConstDefine.SLOT_SPIN_LONG_PRESS_TIME)
			{
				ButtonPush();
			}
			else
			{
				_clickDuringTime = -1;
			}
			CheckButtonSprite(false);
		}

		[Header("Image in Button")]
		[SerializeField] private Image m_ButtonSpinUpImg = null;
		[SerializeField] private Image m_ButtonSpinDownImg = null;
		[SerializeField] private Image m_ButtonStopUpImg = null;
		[SerializeField] private Image m_ButtonStopDownImg = null;

		[Header("Text in Button")]
		[SerializeField] private Text m_TopDesText = null;
		[SerializeField] private Text m_BotDesText = null;
		/// <summary>
		/// These English captions are used only until Init replaces them with localized text.
		/// </summary>
		private string _spinTopDes = "SPIN";
		private string _stopTopDes = "STOP";
		private string _spinBotSortDes = "HOLD TO START AUTO SPIN";
		private string _spinBotLongDes = "HOLD TO CANCEL AUTO SPIN";
		private string _stopBotSortDes = "HOLD TO START AUTO SPIN";
		private string _stopBotLongDes = "HOLD TO CANCEL AUTO SPIN";

		[Header("Color")]
		[SerializeField] private Color m_BtnTextSpinCol = new Color(0.443137254902f, 0.152941176471f, 0.054901960784f, 1);
		[SerializeField] private Color m_BtnTextStopCol = new Color(0.129411764706f, 0.298039215686f, 0.047058823529f, 1);
		[SerializeField] private Color m_BtnTextLimitCol = new Color(0.443137254902f, 0.152941176471f, 0.054901960784f, 0.619607843137f);

		/// <summary>
		/// Stays null until Init runs; both push paths then play the sound but skip the report.
		/// </summary>
		private UIGame19Root _game17Root = null;
		private EnButtonStatus _enButtonStatus = EnButtonStatus.None;
		private EnClickStatus _enClickStatus = EnClickStatus.SortStatus;
		/// <summary>
		/// A value of -1 means no press is being timed, and Update tests for exactly that value.
		/// </summary>
		private float _clickStartTime = -1;
		private float _clickDuringTime = -1;
		
		internal enum EnButtonStatus
		{
			None,
			Defalut,
			StopScroll,
			StopSettlement,
			CanNotClick
		}

		internal enum EnClickStatus
		{
			SortStatus,
			LongStatus
		}

		/// <summary>
		/// Only the enabled flags change, so the pressed and released images swap within whichever
		/// set SetButtonStatus left active; deactivated images stay hidden.
		/// </summary>
		private void CheckButtonSprite(bool isPush)
		{
			if (m_ButtonSpinUpImg != null)
			{
				m_ButtonSpinUpImg.enabled = !isPush;
			}
			if (m_ButtonSpinDownImg != null)
			{
				m_ButtonSpinDownImg.enabled = isPush;
			}
			if (m_ButtonStopUpImg != null)
			{
				m_ButtonStopUpImg.enabled = !isPush;
			}
			if (m_ButtonStopDownImg != null)
			{
				m_ButtonStopDownImg.enabled = isPush;
			}
		}

		private void ButtonPush()
		{
			// While auto-spin is on and the button shows spin, or while the button is locked, a
			// short press is swallowed, with no sound and no report. In every other status it goes
			// through.
			if (_enButtonStatus != EnButtonStatus.CanNotClick && ((_enClickStatus != EnClickStatus.LongStatus )||(_enButtonStatus != EnButtonStatus.Defalut)))
			{
				Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSuperDragonSound(SFXSuperDragon.SUPERDRAGON_SPINCLICK));

				if (_game17Root != null)
				{
					_game17Root.OnClickSpin();
				}
			}
		}

		/// <summary>
		/// Worked example, assuming a threshold of 1 second: a press at time 5.0 reaches a duration
		/// of 1.0 at time 6.0. The duration is clamped to the threshold and the timer is cleared,
		/// so the long push fires once per hold.
		/// </summary>
		private void Update()
		{
			if (_clickStartTime != -1)
			{
				_clickDuringTime = Time.time - _clickStartTime;
				if (_clickDuringTime >= ConstDefine.SLOT_SPIN_LONG_PRESS_TIME)
				{
					_clickStartTime = -1;
					_clickDuringTime = ConstDefine.SLOT_SPIN_LONG_PRESS_TIME;
					ButtonLongPush();
				}
			}
		}

		/// <summary>
		/// Toggles between short and long mode, plays the click sound and reports the new mode to
		/// the root. It does not redraw the captions itself.
		/// </summary>
		private void ButtonLongPush()
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSuperDragonSound(SFXSuperDragon.SUPERDRAGON_SPINCLICK));

			if (_enClickStatus == EnClickStatus.SortStatus)
			{
				_enClickStatus = EnClickStatus.LongStatus;
			}
			else
			{
				_enClickStatus = EnClickStatus.SortStatus;
			}

			if (_game17Root != null)
			{
				_game17Root.ChangeSpinPressStatu(_enClickStatus);
			}

		}


		/// <summary>
		/// Runs right after KillAllImage, so it only needs to activate the spin images; the lower
		/// caption follows the current click mode.
		/// </summary>
		private void SettingSpinStatus()
		{
			if (m_TopDesText != null)
			{
				m_TopDesText.text = _spinTopDes;
				m_TopDesText.color = m_BtnTextSpinCol;
			}
			if (m_BotDesText != null)
			{
				m_BotDesText.text = (_enClickStatus == EnClickStatus.SortStatus) ? _spinBotSortDes : _spinBotLongDes;
				m_BotDesText.color = m_BtnTextSpinCol;
			}
			if (m_ButtonSpinUpImg != null)
			{
				m_ButtonSpinUpImg.gameObject.SetActive(true);
			}
			if (m_ButtonSpinDownImg != null)
			{
				m_ButtonSpinDownImg.gameObject.SetActive(true);
			}
		}

		/// <summary>
		/// Resets to short mode and moves from None to the default status, which draws the spin
		/// look, then shows the unpressed images.
		/// </summary>
		internal void Init(UIGame19Root game17Root)
		{
			_game17Root = game17Root;
			_spinTopDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_SPIN); 
			_spinBotSortDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_SPIN_SORT); 
			_spinBotLongDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_SPIN_LONG); 
			_stopTopDes = Singleton<LocManager>.GetInstance().GetText( LocKey.KEY_EVROLIA_BUTTON_STOP); 
			_stopBotSortDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_STOP_SORT); 
			_stopBotLongDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_STOP_LONG); 
			_enClickStatus = EnClickStatus.SortStatus;
			SetButtonStatus(EnButtonStatus.Defalut);
			CheckButtonSprite(false);
		}

		/// <summary>
		/// Shared by both stop statuses. It uses the same layout as spin, but with stop captions,
		/// the stop colour and the stop images.
		/// </summary>
		private void SettingStopStatus()
		{
			if (m_TopDesText != null)
			{
				m_TopDesText.text = _stopTopDes;
				m_TopDesText.color = m_BtnTextStopCol;
			}
			if (m_BotDesText != null)
			{
				m_BotDesText.text = (_enClickStatus == EnClickStatus.SortStatus) ? _stopBotSortDes : _stopBotLongDes;
				m_BotDesText.color = m_BtnTextStopCol;
			}
			if (m_ButtonStopUpImg != null)
			{
				m_ButtonStopUpImg.gameObject.SetActive(true);
			}
			if (m_ButtonStopDownImg != null)
			{
				m_ButtonStopDownImg.gameObject.SetActive(true);
			}
		}

		/// <summary>
		/// 鎖定自動狀態  目前的按鈕狀態
		/// </summary>
		private void SettingCantClickStatus()
		{
			// Shows the spin captions and images in the limit colour, which has the spin hue with
			// a lower alpha, so the button looks faded.
			if (m_TopDesText != null)
			{
				m_TopDesText.text = _spinTopDes;
				m_TopDesText.color = m_BtnTextLimitCol;
			}
			if (m_BotDesText != null)
			{
				m_BotDesText.text = (_enClickStatus == EnClickStatus.SortStatus) ? _spinBotSortDes : _spinBotLongDes;
				m_BotDesText.color = m_BtnTextLimitCol;
			}
			if (m_ButtonSpinUpImg != null)
			{
				m_ButtonSpinUpImg.gameObject.SetActive(true);
			}
			if (m_ButtonSpinDownImg != null)
			{
				m_ButtonSpinDownImg.gameObject.SetActive(true);
			}
		}

		/// <summary>
		/// Blanks both captions and deactivates all four images, so each Setting method starts from
		/// an empty button.
		/// </summary>
		private void KillAllImage()
		{
			if (m_TopDesText != null)
			{
				m_TopDesText.text = string.Empty;
			}
			if (m_BotDesText != null)
			{
				m_BotDesText.text = string.Empty;
			}
			if (m_ButtonSpinUpImg != null)
			{
				m_ButtonSpinUpImg.gameObject.SetActive(false);
			}
			if (m_ButtonSpinDownImg != null)
			{
				m_ButtonSpinDownImg.gameObject.SetActive(false);
			}
			if (m_ButtonStopUpImg != null)
			{
				m_ButtonStopUpImg.gameObject.SetActive(false);
			}
			if (m_ButtonStopDownImg != null)
			{
				m_ButtonStopDownImg.gameObject.SetActive(false);
			}
		}

		internal EnButtonStatus ButtonStatus
		{
			get
			{
				return _enButtonStatus;
			}
		}

		internal EnClickStatus ClickStatus
		{
			get
			{
				return _enClickStatus;
			}
			set
			{
				// Redrawn even when the mode is unchanged, since the held button has already flipped
				// its own; going through None keeps SetButtonStatus from returning early.
				_enClickStatus = value;
				EnButtonStatus buttonStatus = _enButtonStatus;
				_enButtonStatus = EnButtonStatus.None;
				SetButtonStatus(buttonStatus);
			}
		}

		/// <summary>
		/// Acts only in the locked status and leaves any other status as it is. From locked it
		/// returns to the default spin look with the unpressed images.
		/// </summary>
		internal void UnlockButton()
		{
			if (_enButtonStatus == EnButtonStatus.CanNotClick)
			{
				SetButtonStatus(EnButtonStatus.Defalut);
				CheckButtonSprite(false);
			}
		}

		internal void SetButtonStatus(EnButtonStatus setStatus)
		{
			// Re-applying the current status is ignored; ClickStatus's setter passes through None
			// to redraw the captions.
			if (_enButtonStatus != setStatus)
			{
				_enButtonStatus = setStatus;
				KillAllImage();

				// None and Defalut both fall to the default branch and get the spin look.
				switch (_enButtonStatus)
				{
					case EnButtonStatus.StopScroll:
						SettingStopStatus();
						break;
					case EnButtonStatus.StopSettlement:
						SettingStopStatus();
						break;
					case EnButtonStatus.CanNotClick:
						SettingCantClickStatus();
						break;
					default:
						SettingSpinStatus();
						break;
				}
			}
		}
	}
}
