/*
 * A Unity UI spin button that tells a short tap from a press held for
 * ConstDefine.SLOT_SPIN_LONG_PRESS_TIME seconds. OnPointerDown records the press time. Update
 * measures the hold each frame and, once it reaches the limit, calls triggerClick, which flips the
 * click status and reports it to the UIGame17Root passed to Init. A release before the limit goes
 * through triggerStopScroll to the root's UIEvent_Game_BtnUp. The button status picks the texts
 * and images shown, and the click status picks the bottom hint.
 */
namespace Evrolia
{
	internal sealed class UIGame17SpinButton : UnityEngine.MonoBehaviour, UnityEngine.EventSystems.IPointerDownHandler, UnityEngine.EventSystems.IPointerUpHandler, UnityEngine.EventSystems.IEventSystemHandler
	{
		/// <summary>
		/// In the switch, StopScroll and StopSettlement share the stop look, while None and Defalut
		/// both fall to the default look.
		/// </summary>
		internal enum ButtonStatus
		{
			None,
			Defalut,
			StopScroll,
			StopSettlement,
			CanNotClick
		}

		/// <summary>
		/// The bottom hint uses the start-auto-spin text under SortStatus and the cancel text under
		/// LongStatus.
		/// </summary>
		internal enum ClickStatus
		{
			SortStatus,
			LongStatus
		}

		[UnityEngine.SerializeField]
		private UnityEngine.UI.Image m_ButtonClickImage;

		[UnityEngine.SerializeField]
		private UnityEngine.UI.Image m_ButtonMaskImage;

		[UnityEngine.SerializeField]
		private UnityEngine.UI.Text m_TopDesText;

		[UnityEngine.SerializeField]
		private UnityEngine.UI.Text m_BotDesText;

		/// <summary>
		/// These fallback texts stay in use until Init replaces them with localized strings.
		/// </summary>
		private string _spinTopDes = "SPIN";

		private string _stopTopDes = "STOP";

		private string _spinBotSortDes = "HOLD TO START AUTO SPIN";

		private string _spinBotLongDes = "HOLD TO CANCEL AUTO SPIN";

		private string _stopBotSortDes = "HOLD TO START AUTO SPIN";

		private string _stopBotLongDes = "HOLD TO CANCEL AUTO SPIN";

		private UIGame17Root _game17Root;

		/// <summary>
		/// This starts as None, so the ChangeButtonStatus(Defalut) call in Init counts as a change
		/// and applies the default look.
		/// </summary>
		private ButtonStatus _enButtonStatus;

		private ClickStatus _enClickStatus = ClickStatus.SortStatus;

		/// <summary>
		/// A value of -1 means no press is being timed; Update and OnPointerUp test for this
		/// sentinel.
		/// </summary>
		private float _clickStartTime = -1f;

		/// <summary>
		/// After a hold fires, this stays at the limit, so the following release is not also taken
		/// as a tap.
		/// </summary>
		private float _clickDuringTime = -1f;

		private void triggerClick()
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK_SPIN));
			if (_enClickStatus == ClickStatus.SortStatus)
			{
				_enClickStatus = ClickStatus.LongStatus;
			}
			else
			{
				_enClickStatus = ClickStatus.SortStatus;
			}
			if (_game17Root != null)
			{
				_game17Root.OnSpinButtonStatus(_enClickStatus);
			}
		}

		/// <summary>
		/// The default look shows the spin text and hides both the pressed image and the mask.
		/// </summary>
		private void changeToDefalutStatus()
		{
			if (m_TopDesText != null)
			{
				m_TopDesText.text = _spinTopDes;
			}
			if (m_BotDesText != null)
			{
				m_BotDesText.text = ((_enClickStatus != ClickStatus.SortStatus) ? _spinBotLongDes : _spinBotSortDes);
			}
			if (m_ButtonClickImage != null)
			{
				m_ButtonClickImage.enabled = false;
			}
			if (m_ButtonMaskImage != null)
			{
				m_ButtonMaskImage.enabled = false;
			}
		}

		public void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
		{
			// A press made while the button cannot be clicked is never timed, so it can never fire
			// the hold action.
			if (_enButtonStatus != ButtonStatus.CanNotClick)
			{
				_clickStartTime = UnityEngine.Time.time;
			}
			else
			{
				UnityEngine.Debug.Log((object)"on point down  but can't do");
			}
		}

		public void OnPointerUp(UnityEngine.EventSystems.PointerEventData eventData)
		{
			_clickStartTime = -1f;
			// A duration at or above the limit means Update already fired the hold action, so the
			// release only resets the duration instead of also acting as a short press; a release
			// while the button cannot be clicked is ignored, as its press was.
			if (!(_clickDuringTime >= ConstDefine.SLOT_SPIN_LONG_PRESS_TIME))
			{
				if (_enButtonStatus != ButtonStatus.CanNotClick)
				{
					triggerStopScroll();
				}
			}
			else
			{
				// Without this reset, a later tap released before any Update frame would still see
				// the limit and be dropped.
				_clickDuringTime = -1f;
			}
		}

		private void changeToStopStatus()
		{
			if (m_TopDesText != null)
			{
				m_TopDesText.text = _stopTopDes;
			}
			if (m_BotDesText != null)
			{
				m_BotDesText.text = ((_enClickStatus != ClickStatus.SortStatus) ? _stopBotLongDes : _stopBotSortDes);
			}
			if (m_ButtonClickImage != null)
			{
				m_ButtonClickImage.enabled = true;
			}
			if (m_ButtonMaskImage != null)
			{
				m_ButtonMaskImage.enabled = false;
			}
		}

		/// <summary>
		/// The disabled look shows the spin text and hides the pressed image, but shows the mask.
		/// </summary>
		private void changeToCanNotClickStatus()
		{
			if (m_TopDesText != null)
			{
				m_TopDesText.text = _spinTopDes;
			}
			if (m_BotDesText != null)
			{
				m_BotDesText.text = ((_enClickStatus != ClickStatus.SortStatus) ? _spinBotLongDes : _spinBotSortDes);
			}
			if (m_ButtonClickImage != null)
			{
				m_ButtonClickImage.enabled = false;
			}
			if (m_ButtonMaskImage != null)
			{
				m_ButtonMaskImage.enabled = true;
			}
		}

		internal void Init(UIGame17Root root)
		{
			_game17Root = root;
			_spinTopDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_SPIN);
			_spinBotSortDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_SPIN_SORT);
			_spinBotLongDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_SPIN_LONG);
			_stopTopDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_STOP);
			_stopBotSortDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_STOP_SORT);
			_stopBotLongDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_STOP_LONG);
			_enClickStatus = ClickStatus.SortStatus;
			ChangeButtonStatus(ButtonStatus.Defalut);
		}

		internal void ChangeAutoSpinStatus(ClickStatus changeStatus)
		{
			if (_enClickStatus != changeStatus)
			{
				_enClickStatus = changeStatus;
				ChangeButtonStatus(_enButtonStatus);
			}
		}

		/// <summary>
		/// This applies the default look and sets the status directly, without going through
		/// ChangeButtonStatus. Any status other than CanNotClick is left as it is.
		/// </summary>
		internal void AdjustCanNotClickStatus()
		{
			if (_enButtonStatus == ButtonStatus.CanNotClick)
			{
				changeToDefalutStatus();
				_enButtonStatus = ButtonStatus.Defalut;
			}
		}

		internal void ChangeButtonStatus(ButtonStatus changeStatus)
		{
			// Asking for the current status does nothing, so the texts and images are not
			// rewritten.
			if (_enButtonStatus != changeStatus)
			{
				_enButtonStatus = changeStatus;
				switch (_enButtonStatus)
				{
				case ButtonStatus.StopScroll:
				case ButtonStatus.StopSettlement:
					changeToStopStatus();
					break;
				case ButtonStatus.CanNotClick:
					changeToCanNotClickStatus();
					break;
				default:
					changeToDefalutStatus();
					break;
				}
			}
		}

		internal ClickStatus GetEnAutoSpinStatus()
		{
			return _enClickStatus;
		}

		internal ButtonStatus GetEnButtonStatus()
		{
			return _enButtonStatus;
		}

		private void Update()
		{
			if (_clickStartTime != -1f)
			{
				// For example, a press at 4.0 s read at 4.3 s gives 0.3 s held.
				_clickDuringTime = UnityEngine.Time.time - _clickStartTime;
				if (_clickDuringTime >= ConstDefine.SLOT_SPIN_LONG_PRESS_TIME)
				{
					// Clearing the start time fires the hold only once per press. Clamping the
					// duration makes OnPointerUp see a value at or above the limit.
					_clickStartTime = -1f;
					_clickDuringTime = ConstDefine.SLOT_SPIN_LONG_PRESS_TIME;
					triggerClick();
				}
			}
		}

		private void triggerStopScroll()
		{
			// A tap is dropped only when LongStatus and Defalut hold together. In every other case
			// it plays the click sound and notifies the root.
			if (_enClickStatus != ClickStatus.LongStatus || _enButtonStatus != ButtonStatus.Defalut)
			{
				Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK_SPIN));
				if (_game17Root != null)
				{
					_game17Root.UIEvent_Game_BtnUp();
				}
			}
		}
	}
}
