/*
 * A Unity UI component that turns presses on a reel button into either a tap or a long-press mode
 * switch, and draws one of three faces: spin, stop, or a dimmed locked spin. Init must run first;
 * it links the root, loads localized hint text and draws the spin face in SortStatus.
 * OnPointerDown starts a timer that Update watches, and when the hold reaches
 * ConstDefine.SLOT_SPIN_LONG_PRESS_TIME the click mode flips and the root is told. OnPointerUp
 * then sends no tap for that press; a shorter press goes through _OnFinishClick to the root's
 * OnSpinClick. Every face change goes through ChangeButtonStatus, which clears all images and
 * texts before drawing the new face.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 預計支援四種類型轉軸按鈕 displayLogic + click event
/// </summary>
namespace Game20
{
    internal sealed class UIGame20SpinButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        /// <summary>
        /// StopScroll and StopSettlement draw the same stop face, and CanNotClick blocks both taps
        /// and long presses. None is the value before Init and a passing value that SetButtonAction
        /// uses to force a redraw.
        /// </summary>
        internal enum ButtonStatus
        {
            None = 0,
            Defalut,        //轉軸按鈕  (SPIN 廣泛)
            StopScroll,     //停止轉軸按鈕 (STOP 停止滾動中)
            StopSettlement, //停止按鈕 (STOP 停止時計算中)
            CanNotClick     //特殊按鈕 (沒有廣泛用途)
        }

        /// <summary>
        /// Picks which bottom hint text is shown and whether a tap on the spin face reaches the
        /// root; each long press toggles between the two values.
        /// </summary>
        internal enum ClickStatus   //點擊事件的功能性
        {
            SortStatus = 0,     //單次
            LongStatus = 1,     //連續直到 Action 中斷
        }

        [HeaderAttribute("Image in Button")]
        [SerializeField]
        private Image m_ButtonSpinUpImg = null;
        [SerializeField]
        private Image m_ButtonSpinDownImg = null;
        [SerializeField]
        private Image m_ButtonStopUpImg = null;
        [SerializeField]
        private Image m_ButtonStopDownImg = null;

#pragma warning disable 0414 // 副檔yaml中連結切換

        [HeaderAttribute("Color")]
        [SerializeField]
        private Color m_BtnUnLimitCol = Color.white;
        /// <summary>
        /// Tint put on the spin up image only in CanNotClick; _ResetButton puts m_BtnUnLimitCol
        /// back on every status change.
        /// </summary>
        [SerializeField]
        private Color m_BtnLimitCol = new Color(1, 1, 1, 110.0f / 255.0f);                 //43% 255 * 0.43 = 109.65

        [HeaderAttribute("Text in Button")]
        [SerializeField]
        private Text m_TopDesText = null;
        [SerializeField]
        private Text m_BotDesText = null;

#pragma warning restore 0414

        private string _spinTopDes = "SPIN";
        private string _stopTopDes = "STOP";
        /// <summary>
        /// Defaults for the bottom hint, replaced by Init from LocManager; the Sort text is shown
        /// in SortStatus and the Long text in LongStatus.
        /// </summary>
        private string _spinBotSortDes = "HOLD TO START AUTO SPIN";
        private string _spinBotLongDes = "HOLD TO CANCEL AUTO SPIN";
        private string _stopBotSortDes = "HOLD TO START AUTO SPIN";
        private string _stopBotLongDes = "HOLD TO CANCEL AUTO SPIN";

        /// <summary>
        /// Receives taps and mode changes; each call to it is skipped while it is null, so a press
        /// before Init still plays its sound and swaps images but reaches no root.
        /// </summary>
        private UIGame20Root _game17Root = null;

        private ButtonStatus _enButtonStatus = ButtonStatus.None;   //按鈕狀態
        private ClickStatus _enClickStatus = ClickStatus.LongStatus;    //點擊狀態

        /// <summary>
        /// -1 means no press is being timed; Update compares against it exactly.
        /// </summary>
        private float _clickStartTime = -1.0f;          //點擊開始時間
        /// <summary>
        /// Capped at the threshold when a long press fires, so OnPointerUp can tell a long press
        /// from a tap; it is reset to -1 there.
        /// </summary>
        private float _clickDuringTime = -1.0f;         //點擊時間

        internal ButtonStatus CurrentButtonStatus
        {
            get { return _enButtonStatus; }
        }

        internal ClickStatus CurrentClickStatus
        {
            get { return _enClickStatus; }
        }

        internal void Init(UIGame20Root game17Root)
        {
            _game17Root = game17Root;
            _spinTopDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_SPIN);
            _spinBotSortDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_SPIN_SORT);
            _spinBotLongDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_SPIN_LONG);
            _stopTopDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_STOP);
            _stopBotSortDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_STOP_SORT);
            _stopBotLongDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_STOP_LONG);

            // Set before ChangeButtonStatus so the first draw picks the Sort hint; because the
            // status starts as None, the change to Defalut is not skipped.
            _enClickStatus = ClickStatus.SortStatus;
            ChangeButtonStatus(ButtonStatus.Defalut);
            _OpenButtonLimitImg(false);
        }

        private void Update()
        {
            //長按超過時間切換功能
            if (_clickStartTime != -1.0f)
            {
                // For a press at Time.time 10.0, the switch fires on the first frame where
                // Time.time minus 10.0 reaches the threshold.
                _clickDuringTime = Time.time - _clickStartTime;
                if (_clickDuringTime >= ConstDefine.SLOT_SPIN_LONG_PRESS_TIME)
                {
                    // Clearing the start time makes the switch fire once per press, so holding
                    // longer does not toggle again.
                    _clickStartTime = -1.0f;
                    _clickDuringTime = ConstDefine.SLOT_SPIN_LONG_PRESS_TIME;

                    _SwitchClickStatus();
                }
            }
        }

        /// <summary>
        /// Redraws the hint text even when the mode is unchanged, since the held button has
        /// already flipped its own; the status goes through None so that ChangeButtonStatus does
        /// not return early.
        /// </summary>
        internal void SetButtonAction(ClickStatus enClickStatus)
        {
            _enClickStatus = enClickStatus;
            ButtonStatus buttonStatus = _enButtonStatus;
            _enButtonStatus = ButtonStatus.None;
            ChangeButtonStatus(buttonStatus);
        }

        /// <summary>
        /// Only leaves CanNotClick; in the stop states or Defalut it does nothing.
        /// </summary>
        internal void RestoreClickable()
        {
            if (_enButtonStatus == ButtonStatus.CanNotClick)
            {
                ChangeButtonStatus(ButtonStatus.Defalut);
                _OpenButtonLimitImg(false);
            }
        }

        /// <summary>
        /// 監聽按鈕輸入
        /// </summary>
        public void OnPointerDown(PointerEventData eventData)
        {
            // A press in CanNotClick starts no timer, and OnPointerUp sends no tap while locked.
            if (_enButtonStatus != ButtonStatus.CanNotClick)
            {
                // A new press restarts timing from the current frame time.
                _clickStartTime = Time.time;
                // Shows the down images while the button is held.
                _OpenButtonLimitImg(true);
            }
            else
            {
                Debug.Log("on point down  but can't do");
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // Stops Update's timer before the release is judged.
            _clickStartTime = -1.0f;
            // The hold already switched the mode, so this release sends no tap; the reset keeps
            // the next short press from being taken as long.
            if (_clickDuringTime >= ConstDefine.SLOT_SPIN_LONG_PRESS_TIME)
            {
                _clickDuringTime = -1.0f;
            }
            else if (_enButtonStatus != ButtonStatus.CanNotClick)
            {
                _OnFinishClick();
            }
            // Runs for locked presses too, so the up images are back after any release.
            _OpenButtonLimitImg(false);
        }

        internal void ChangeButtonStatus(ButtonStatus enButtonStatus)
        {
            // Asking for the current status does no redraw, which is why SetButtonAction passes
            // through None.
            if (_enButtonStatus == enButtonStatus)
            {
                return;
            }
            _enButtonStatus = enButtonStatus;
            // Every image and text is hidden or cleared first, so each _Show method only turns on
            // its own face.
            _ResetButton();

            switch (enButtonStatus)
            {
                case ButtonStatus.StopScroll:
                case ButtonStatus.StopSettlement:
                    _ShowStopStatus();
                    break;
                case ButtonStatus.CanNotClick:
                    _ShowCanNotClickStatus();
                    break;
                case ButtonStatus.Defalut:
                // Any status not listed here gets the spin face.
                default:
                    _ShowSpinStatus();
                    break;
            }
        }

        private void _OnFinishClick()
        {
            // With auto-spin on, a tap on the SPIN face does nothing; taps still reach the root in
            // the STOP states (OnPointerUp sends none in CanNotClick).
            if (_enClickStatus == ClickStatus.LongStatus && _enButtonStatus == ButtonStatus.Defalut)
            {
                return;
            }
            // The sound plays before the root is called and also when no root is set.
            _PlaySound();
            if (_game17Root != null)
            {
                _game17Root.OnSpinClick();
            }
        }

        /// <summary>
        /// Flips the click mode locally first, then passes the new mode to the root, which can call
        /// SetButtonAction back; that call redraws the hint text.
        /// </summary>
        private void _SwitchClickStatus()
        {
            // A long press plays the same click sound as a tap.
            _PlaySound();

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
                _game17Root.OnSpinButtonStatusChange(_enClickStatus);
            }
        }

        private void _PlaySound()
        {
            // The spin click sound id comes from LocManager and is handed to SoundManager to play.
            var audioID = Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK_SPIN);
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(audioID);
        }

        /// <summary>
        /// Both spin images are activated; which one shows is left to the enabled flags that
        /// _OpenButtonLimitImg sets.
        /// </summary>
        private void _ShowSpinStatus()
        {
            if (m_TopDesText != null)
            {
                m_TopDesText.text = string.Empty;
            }

            if (m_BotDesText != null)
            {
                m_BotDesText.text = _enClickStatus == ClickStatus.SortStatus ? _spinBotSortDes : _spinBotLongDes;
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
        /// Same face as spin but with the limit tint on the up image; the hint still follows the
        /// click mode.
        /// </summary>
        private void _ShowCanNotClickStatus()
        {
            if (m_TopDesText != null)
            {
                m_TopDesText.text = string.Empty;
            }

            if (m_BotDesText != null)
            {
                m_BotDesText.text = _enClickStatus == ClickStatus.SortStatus ? _spinBotSortDes : _spinBotLongDes;
            }

            if (m_ButtonSpinUpImg != null)
            {
                m_ButtonSpinUpImg.gameObject.SetActive(true);
                m_ButtonSpinUpImg.color = m_BtnLimitCol;
            }

            if (m_ButtonSpinDownImg != null)
            {
                m_ButtonSpinDownImg.gameObject.SetActive(true);
            }
        }

        private void _ResetButton()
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
                // Undoes the CanNotClick tint whenever the button leaves that state.
                m_ButtonSpinUpImg.color = m_BtnUnLimitCol;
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

        /// <summary>
        /// The stop face uses its own pair of hint strings, picked by click mode as on the spin
        /// face.
        /// </summary>
        private void _ShowStopStatus()
        {
            if (m_TopDesText != null)
            {
                m_TopDesText.text = string.Empty;
            }

            if (m_BotDesText != null)
            {
                m_BotDesText.text = _enClickStatus == ClickStatus.SortStatus ? _stopBotSortDes : _stopBotLongDes;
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
        /// Toggles Image.enabled, not the GameObject, so it does not fight the faces: true shows
        /// the down images and hides the up ones, false the reverse, and only images on the active
        /// face can be seen. A press on the stop face thus shows the stop down image until release.
        /// </summary>
        private void _OpenButtonLimitImg(bool bIsOpen)
        {
            if (m_ButtonSpinUpImg != null)
            {
                m_ButtonSpinUpImg.enabled = !bIsOpen;
            }
            if (m_ButtonSpinDownImg != null)
            {
                m_ButtonSpinDownImg.enabled = bIsOpen;
            }
            if (m_ButtonStopUpImg != null)
            {
                m_ButtonStopUpImg.enabled = !bIsOpen;
            }
            if (m_ButtonStopDownImg != null)
            {
                m_ButtonStopDownImg.enabled = bIsOpen;
            }
        }
    }
}
