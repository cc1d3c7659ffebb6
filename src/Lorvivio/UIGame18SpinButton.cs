/*
 * Runs a slot spin button that tells a short tap from a long press and shows a spin, stop or
 * disabled look for the current button status. OnPointerDown records the press time, Update
 * measures the hold, and once the hold reaches the long-press threshold it flips the click mode
 * and reports it to the root. OnPointerUp then either swallows that release or asks the root to
 * spin. The button status and click mode together pick the labels and images. Init must run first
 * to bind the root, load localized labels and draw the default look.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Lorvivio
{
    internal sealed class UIGame18SpinButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        /// <summary>
        /// None is used as a reset value, so a status set to None and then restored is never
        /// skipped by the equality guard in SetButtonStaus. StopScroll and StopSettlement both draw
        /// the stop look.
        /// </summary>
        internal enum enButtonStatus
        {
            None = 0,
            Defalut,
            StopScroll,
            StopSettlement,
            CanNotClick ,
        }
    
       /// <summary>
       /// Selects which bottom label is shown, the Sort or the Long text. Each completed long press
       /// switches it to the other value.
       /// </summary>
       internal enum enClickStatus
       {
            SortStatus = 0,
            LongStatus,
       }
    
        [SerializeField] private Image m_ButtonClickImage;
        [SerializeField] private Image m_ButtonMaskImage;
        [SerializeField] private Text m_TopDesText;
        [SerializeField] private Text m_BotDesText;
        private UIGame18Root _game17Root;
    
        private enButtonStatus _enButtonStatus;
        private enClickStatus _enClickStatus;
    
        private string _spinTopDes = "SPIN";
        private string _stopTopDes = "STOP";
    
        private string _spinBotSortDes = "HOLD TO START AUTO SPIN";
        private string _spinBotLongDes = "HOLD TO CANCEL AUTO SPIN";
    
        private string _stopBotSortDes = "HOLD TO START AUTO SPIN";
        private string _stopBotLongDes = "HOLD TO CANCEL AUTO SPIN";
        /// <summary>
        /// -1 means no press is being timed. Update compares against exactly -1, so every reset
        /// must use that same value.
        /// </summary>
        private float _clickStartTime = -1.0f;
        /// <summary>
        /// Holds the last measured hold time. When a long press fires it is set to exactly the
        /// threshold, so OnPointerUp can recognize the release and consume it.
        /// </summary>
        private float _clickDuringTime = -1.0f;
        
        /// <summary>
        /// Sets status to None before reapplying the old status, which forces SetButtonStaus to
        /// redraw the labels for the new mode. Unlike OnUpClickButton, this does not notify the
        /// root.
        /// </summary>
        internal void SetClickStatus(enClickStatus riq)
        {
            if (_enClickStatus==riq)
            {
                return;
            }
            _enClickStatus = riq;
            var status = _enButtonStatus;
            _enButtonStatus = enButtonStatus.None;
            SetButtonStaus(status);
        }

        /// <summary>
        /// Called only from Update when a hold reaches the threshold. It toggles the mode and
        /// passes the new value to the root.
        /// </summary>
        private void OnUpClickButton()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_CLICK_SPIN));
            if ((int)_enClickStatus==(int)enClickStatus.SortStatus)
            {
                _enClickStatus = enClickStatus.LongStatus;
            }
            else
            {
                _enClickStatus = enClickStatus.SortStatus;
            }

            if (_game17Root != null)
            {
                _game17Root._SpinButtonChangeStatus(_enClickStatus);
            }
        }

        internal void Init(UIGame18Root a)
        {
            this._game17Root = a;
            this._spinTopDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_SPIN);
            this._spinBotSortDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_SPIN_SORT);
            this._spinBotLongDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_SPIN_LONG); ;
            this._stopTopDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_STOP);
            this._stopBotSortDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_STOP_SORT);
            this._stopBotLongDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_STOP_LONG);
            this._enClickStatus = enClickStatus.SortStatus;
            SetButtonStaus(enButtonStatus.Defalut);
        }

        /// <summary>
        /// While the status is CanNotClick no timing starts, so a held press can never toggle the
        /// click mode.
        /// </summary>
        public void OnPointerDown(PointerEventData eventData)
        {
            if (_enButtonStatus!= enButtonStatus.CanNotClick)
            {
                _clickStartTime = Time.time;
            }
            else
            {
                Debug.Log(mr.bed(4, "on point down  but can't do"));
            }
        }

        internal enButtonStatus ButtonStatus
        {
            get { return this._enButtonStatus; }
        }

        /// <summary>
        /// In Long mode with the default look a tap does nothing. In the stop statuses, or in Sort
        /// mode, a tap plays the click sound and requests a spin.
        /// </summary>
        private void OnUpClickSpinButton()
        {
            if (_enClickStatus == enClickStatus.LongStatus && _enButtonStatus == enButtonStatus.Defalut)
            {
                return;
            }
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_CLICK_SPIN));
            if (_game17Root != null)
            {
                _game17Root.OnClickSpin();
            }
        }

        internal enClickStatus ClickStatus
        {
            get { return this._enClickStatus; }
        }

        /// <summary>
        /// Keeps the spin labels but enables the mask image to show that the button is blocked.
        /// </summary>
        private void ShowDisableButton()
        {
            if (this.m_TopDesText != null)
            {
                this.m_TopDesText.text = this._spinTopDes;
            }
            if (this.m_BotDesText != null)
            {
                this.m_BotDesText.text = _enClickStatus == enClickStatus.SortStatus ? this._spinBotSortDes : this._spinBotLongDes;
            }
            if (this.m_ButtonClickImage != null)
            {
                this.m_ButtonClickImage.enabled = false;
            }
            if (this.m_ButtonMaskImage != null)
            {
                this.m_ButtonMaskImage.enabled = true;
            }
        }

        /// <summary>
        /// Example with a threshold of 1.0: pressing at time 10.0 fires on the first frame where
        /// Time.time is 11.0 or later. Resetting the start time to -1 makes it fire only once per
        /// hold.
        /// </summary>
        void Update()
        {
            if (_clickStartTime != -1.0f)
            {
                _clickDuringTime = Time.time - _clickStartTime;
                if (_clickDuringTime >= ConstDefine.SLOT_SPIN_LONG_PRESS_TIME)
                {
                    _clickStartTime = -1.0f;
                    _clickDuringTime = ConstDefine.SLOT_SPIN_LONG_PRESS_TIME;
                    OnUpClickButton();
                }
            }
        }

        /// <summary>
        /// Leaves only the CanNotClick state and draws the default look directly, without going
        /// through SetButtonStaus.
        /// </summary>
        internal void OnChangeToCanClick()
        {
            if (this._enButtonStatus==enButtonStatus.CanNotClick)
            {
                ShowDefalutButton();
                this._enButtonStatus = enButtonStatus.Defalut;
            }
        }

        private void ShowDefalutButton()
        {
            if (this.m_TopDesText != null)
            {
                this.m_TopDesText.text = this._spinTopDes;
            }
            if (this.m_BotDesText != null)
            {
                this.m_BotDesText.text = _enClickStatus == enClickStatus.SortStatus ? this._spinBotSortDes : this._spinBotLongDes;
            }
            if (this.m_ButtonClickImage != null)
            {
                this.m_ButtonClickImage.enabled = false;
            }
            if (this.m_ButtonMaskImage != null)
            {
                this.m_ButtonMaskImage.enabled = false;
            }
        }

        private void ShowStopButton()
        {
            if (this.m_TopDesText != null)
            {
                this.m_TopDesText.text = this._stopTopDes;
            }
            if (this.m_BotDesText != null)
            {
                this.m_BotDesText.text = _enClickStatus == enClickStatus.SortStatus ? this._stopBotSortDes : this._stopBotLongDes;
            }
            if (this.m_ButtonClickImage != null)
            {
                this.m_ButtonClickImage.enabled = true;
            }
            if (this.m_ButtonMaskImage != null)
            {
                this.m_ButtonMaskImage.enabled = false;
            }
        }
        /// <summary>
        /// Does nothing if the status is unchanged. None and Defalut both fall to the default look.
        /// </summary>
        internal void SetButtonStaus(enButtonStatus a)
        {
            if (_enButtonStatus==a)
            {
                return;
            }
        
            _enButtonStatus = a;
            switch (_enButtonStatus)
            {
                case enButtonStatus.StopScroll:
                case enButtonStatus.StopSettlement:
                    ShowStopButton();
                    break;
                case enButtonStatus.CanNotClick:
                    ShowDisableButton();
                    break;
                default:
                    ShowDefalutButton();
                    break;
            }
        }

        /// <summary>
        /// Clears the start time first so Update stops timing this press. If the long press already
        /// fired, the release is consumed and the duration is reset. Otherwise a release shorter
        /// than the threshold counts as a tap, unless the button is disabled.
        /// </summary>
        public void OnPointerUp(PointerEventData eventData)
        {
            _clickStartTime = -1.0f;
            if (_clickDuringTime >= ConstDefine.SLOT_SPIN_LONG_PRESS_TIME)
            {
                _clickDuringTime = -1.0f;
            }
            else if (_enButtonStatus != enButtonStatus.CanNotClick)
            {
                OnUpClickSpinButton();
            }
        }
    }
}
