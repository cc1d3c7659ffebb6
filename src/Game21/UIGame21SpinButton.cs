/*
 * Turns presses on the spin button into either a short click or a long-press toggle, and draws the
 * button face for the state set from outside. OnPointerDown stamps a start time, and Update checks
 * it every frame. Once the hold reaches ConstDefine.SLOT_SPIN_LONG_PRESS_TIME, Update swaps the
 * click status between short and long and reports it through onLongClick. OnPointerUp fires
 * onSortClick only if that long press did not fire during the same hold. SetButtonStatus and
 * SetButtonClickStatus redraw by first hiding everything in ResetButtonState, then showing the
 * spin, stop or dimmed spin face.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Game21
{
    /// <summary>
    ///   <para>spin按鈕</para>
    /// </summary>
    internal sealed class UIGame21SpinButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        /// <summary>
        ///   <para>按鈕狀態</para>
        /// </summary>
        internal enum EnButtonStatus
        {
            None,      // 无状态
            Defalut,        // 默认
            StopScroll,     // 停止滚动
            StopSettlement, // 结算
            CanNotClick,    // 不可点击
        }

        /// <summary>
        ///   <para>按鈕點擊形式</para>
        /// </summary>
        internal enum EnClickStatus
        {
            /// <summary>
            /// The values 1, 2 and 3 are chosen so that XOR with TransOp (3) swaps the two real
            /// states in SwitchClickStatus: 3^1 gives 2 and 3^2 gives 1.
            /// </summary>
            SortStatus = 1, // 短按
            LongStatus,     // 长按
            TransOp,        // 对调
        }

        #region (TEXT)

        /// <summary>
        /// These English defaults are shown only until Init replaces them with localized text.
        /// </summary>
        private string _spinTopDes = "SPIN";
        private string _stopTopDes = "STOP";
        private string _spinBotSortDes = "HOLD TO START AUTO SPIN";
        private string _spinBotLongDes = "HOLD TO CANCEL AUTO SPIN";
        private string _stopBotSortDes = "HOLD TO START AUTO SPIN";
        private string _stopBotLongDes = "HOLD TO CANCEL AUTO SPIN";

        #endregion

        #region(IMG)

        [Header("Image in Button")]
        [SerializeField] private Image m_ButtonSpinUpImg;
        [SerializeField] private Image m_ButtonSpinDownImg;
        [SerializeField] private Image m_ButtonStopUpImg;
        [SerializeField] private Image m_ButtonStopDownImg;

        #endregion

        #region (TEMPLATE)

        [Header("Text in Button")]
        [SerializeField] private Text m_TopDesText;
        [SerializeField] private Text m_BotDesText;

        #endregion

        [Header("Color")]
        [SerializeField] private Color m_BtnUnLimitCol = Color.white;
        /// <summary>
        /// Opaque white by default: alpha 110/255, about 0.43. It dims the spin image in the
        /// CanNotClick state; ResetButtonState restores m_BtnUnLimitCol.
        /// </summary>
        [SerializeField] private Color m_BtnLimitCol = new Color(255f / 255f, 255f / 255f, 255f / 255f, 110f / 255f);
        [SerializeField] private Color m_TextGreenCol = Color.white;
        [SerializeField] private Color m_TextGreenShadowCol = Color.white;
        [SerializeField] private Color m_TextRedCol = Color.white;
        [SerializeField] private Color m_TextRedShadowCol = Color.white;

        private EnButtonStatus _enButtonStatus = EnButtonStatus.None;

        private EnClickStatus _enClickStatus = EnClickStatus.SortStatus;

        #region (PRE)

        /// <summary>
        ///   <para>短按</para>
        /// </summary>
        internal Action onSortClick;

        /// <summary>
        ///   <para>長按切換</para>
        /// </summary>
        internal Action<EnClickStatus> onLongClick;

        #endregion

        #region (DATASWITCH)

        /// <summary>
        ///   <para>長按開始時間</para>
        /// </summary>
        private float _clickStartTime = -1f;

        /// <summary>
        ///   <para>長按時間</para>
        /// </summary>
        private float _clickDuringTime = -1f;

        #endregion

        /// <summary>
        ///   <para>Update</para>
        /// </summary>
        private void Update()
        {
            // 若等于-1则return（ == -1表示该时间无效）
            if (this._clickStartTime == -1f)
            {
                return;
            }
            // 计算_clickDuringTime
            this._clickDuringTime = Time.time - this._clickStartTime;
            // While the hold is shorter than the threshold, the elapsed time is refreshed and the
            // method waits for the next frame.
            if (this._clickDuringTime < ConstDefine.SLOT_SPIN_LONG_PRESS_TIME)
            {
                return;
            }
            // 重置长按开始时间
            this._clickStartTime = -1f;
            // 更新_clickDuringTime的值（设置为长按触发时间）
            this._clickDuringTime = ConstDefine.SLOT_SPIN_LONG_PRESS_TIME;
            // 切换点击状态
            this.SwitchClickStatus();
        }

        /// <summary>
        ///   <para>設置按鈕狀態</para>
        /// </summary>
        internal void SetButtonStatus(EnButtonStatus a)
        {
            // Setting the same status again is a no-op. SetButtonClickStatus goes through None to
            // get past this guard.
            if (_enButtonStatus == a) return;
            _enButtonStatus = a;
            ResetButtonState();
            // None and any unlisted value fall back to the default spin face. Both stop states
            // share one face.
            switch (_enButtonStatus)
            {
                case EnButtonStatus.Defalut:
                    SetButtonDefaultStatus();
                    break;
                case EnButtonStatus.StopScroll:
                case EnButtonStatus.StopSettlement:
                    SetButtonStopStatus();
                    break;
                case EnButtonStatus.CanNotClick:
                    SetButtonCanNotClickStatus();
                    break;
                default:
                    SetButtonDefaultStatus();
                    break;
            }
        }

        /// <summary>
        ///   <para>獲取按鈕狀態</para>
        /// </summary>
        internal EnButtonStatus GetButtonStatus()
        {
            return _enButtonStatus;
        }

        /// <summary>
        ///   <para>進入单击</para>
        /// </summary>
        private void EnterSortClick()
        {
            //自动模式下禁止触发单击
            if (_enClickStatus == EnClickStatus.LongStatus && _enButtonStatus == EnButtonStatus.Defalut)
            {
                return;
            }

            if (onSortClick != null)
            {
                onSortClick();
            }
        }

        /// <summary>
        ///   <para>設置按鈕點擊狀態</para>
        /// </summary>
        internal void SetButtonClickStatus(EnClickStatus a)
        {
            if (_enClickStatus == a) return;
            _enClickStatus = a;
            EnButtonStatus buttonStatus = _enButtonStatus;
            // Resetting to None and then reapplying the saved status forces a full redraw, so the
            // bottom label picks up the new click status.
            _enButtonStatus = EnButtonStatus.None;
            SetButtonStatus(buttonStatus);
        }

        /// <summary>
        ///   <para>獲取按鈕點擊狀態</para>
        /// </summary>
        internal EnClickStatus GetButtonClickStatus()
        {
            return _enClickStatus;
        }

        /// <summary>
        ///   <para>PointButton</para>
        /// </summary>
        public void OnPointerUp(PointerEventData a)
        {
            // Release always ends timing. This covers the case where the pointer comes up before
            // the threshold.
            this._clickStartTime = -1f;
            // If Update already toggled the mode, the duration is cleared and no short click
            // fires. A release before the first Update leaves the duration below the threshold, so
            // that release counts as a short click.
            if (_clickDuringTime >= ConstDefine.SLOT_SPIN_LONG_PRESS_TIME)
            {
                _clickDuringTime = -1f;
            }
            else if (_enButtonStatus != EnButtonStatus.CanNotClick)
            {
                EnterSortClick();
            }

            // Puts the visuals back to the released look after every release, whether it was a
            // click or a long press.
            SetButtonUpStatus(isDown: false);
        }

        /// <summary>
        ///   <para>重置</para>
        /// </summary>
        internal void Init()
        {
            _spinTopDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_SPIN);
            _spinBotSortDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_SPIN_SORT);
            _spinBotLongDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_SPIN_LONG);
            _stopTopDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_STOP);
            _stopBotSortDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_STOP_SORT);
            _stopBotLongDes = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_STOP_LONG);

            // The click status is set directly, not through SetButtonClickStatus, and
            // SetButtonStatus then draws with it.
            this._enClickStatus = EnClickStatus.SortStatus;
            SetButtonStatus(EnButtonStatus.Defalut);
            this.SetButtonUpStatus(false);
        }

        /// <summary>
        ///   <para>PointButton下</para>
        /// </summary>
        public void OnPointerDown(PointerEventData a)
        {
            // While CanNotClick, no start time is recorded. Holding the button then can never
            // trigger the long-press toggle.
            if (_enButtonStatus != EnButtonStatus.CanNotClick)
            {
                _clickStartTime = Time.time;
                SetButtonUpStatus(true);
            }
            else
            {
                Debug.Log("on point down  but can't do");
            }
        }

        /// <summary>
        ///   <para>重置spinButton狀態</para>
        /// </summary>
        internal void ResetSpinButtonStatus()
        {
            // Only the CanNotClick state is lifted. The stop states keep their face.
            if (this._enButtonStatus == EnButtonStatus.CanNotClick)
            {
                this.SetButtonStatus(EnButtonStatus.Defalut);
                this.SetButtonUpStatus(false);
            }
        }

        /// <summary>
        /// Spin按钮按下和抬起触发事件
        /// </summary>
        /// <param name="isDown">按下状态</param>
        private void SetButtonUpStatus(bool isDown)
        {
            // This toggles enabled, not active. Which face is visible comes from the status
            // methods; this step only chooses the pressed or the released image within that face.
            if (this.m_ButtonSpinUpImg != null)
            {
                this.m_ButtonSpinUpImg.enabled = !isDown;
            }
            if (this.m_ButtonSpinDownImg != null)
            {
                this.m_ButtonSpinDownImg.enabled = isDown;
            }
            if (this.m_ButtonStopUpImg != null)
            {
                m_ButtonStopUpImg.enabled = !isDown;
            }
            if (this.m_ButtonStopDownImg != null)
            {
                this.m_ButtonStopDownImg.enabled = isDown;
            }
        }

        /// <summary>
        ///   <para>設置停止状态</para>
        /// </summary>
        private void SetButtonStopStatus()
        {
            if (m_TopDesText != null)
            {
                m_TopDesText.text = _stopTopDes;
                m_TopDesText.color = m_TextRedCol;
                // Expects a Shadow component on the top text's object, as do the other two status
                // methods.
                m_TopDesText.transform.GetComponent<Shadow>().effectColor = m_TextRedShadowCol;
            }
            if (m_BotDesText != null)
            {
                // The bottom hint follows the click mode, so the same stop face shows different
                // guidance in short and long mode.
                m_BotDesText.text = _enClickStatus == EnClickStatus.SortStatus
                       ? _stopBotSortDes
                       : _stopBotLongDes;
                m_BotDesText.color = m_TextRedCol;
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
        ///   <para>設置默認狀態</para>
        /// </summary>
        private void SetButtonDefaultStatus()
        {
            if (this.m_TopDesText != null)
            {
                this.m_TopDesText.text = this._spinTopDes;
                this.m_TopDesText.color = this.m_TextGreenCol;
                this.m_TopDesText.transform.GetComponent<Shadow>().effectColor = m_TextGreenShadowCol;
            }
            if (this.m_BotDesText != null)
            {
                this.m_BotDesText.text = (this._enClickStatus == EnClickStatus.SortStatus ? this._spinBotSortDes : this._spinBotLongDes);
                this.m_BotDesText.color = this.m_TextGreenCol;
            }
            if (this.m_ButtonSpinUpImg != null)
            {
                this.m_ButtonSpinUpImg.gameObject.SetActive(true);
            }
            if (this.m_ButtonSpinDownImg != null)
            {
                this.m_ButtonSpinDownImg.gameObject.SetActive(true);
            }
        }

        /// <summary>
        ///   <para>重置</para>
        /// </summary>
        private void ResetButtonState()
        {
            // Clears the texts and hides all four images. Each status method then turns on only
            // the images it needs.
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
        ///   <para>切换点击状态</para>
        /// </summary>
        private void SwitchClickStatus()
        {
            // For example, LongStatus (2) becomes 3^2 = 1, which is SortStatus.
            this._enClickStatus = EnClickStatus.TransOp ^ _enClickStatus;
            if (this.m_BotDesText != null)
            {
                // Only the text is refreshed here. It always uses the spin wording, even when the
                // stop face is showing.
                this.m_BotDesText.text = ((_enClickStatus == EnClickStatus.SortStatus) ? this._spinBotSortDes : this._spinBotLongDes);
            }

            if (this.onLongClick != null)
            {
                // Receives the status after the swap, so listeners learn which mode is now active.
                this.onLongClick(this._enClickStatus);
            }
        }

        /// <summary>
        ///   <para>設置按鈕状态</para>
        /// </summary>
        private void SetButtonCanNotClickStatus()
        {
            // Same text and colors as the default face. The only visible difference is the dimmed
            // spin image below.
            if (this.m_TopDesText != null)
            {
                this.m_TopDesText.text = this._spinTopDes;
                this.m_TopDesText.color = this.m_TextGreenCol;
                this.m_TopDesText.transform.GetComponent<Shadow>().effectColor = this.m_TextGreenShadowCol;
            }
            if (this.m_BotDesText != null)
            {
                this.m_BotDesText.text = (this._enClickStatus == EnClickStatus.SortStatus ? this._spinBotSortDes : this._spinBotLongDes);
                this.m_BotDesText.color = this.m_TextGreenCol;
            }
            if (this.m_ButtonSpinUpImg != null)
            {
                this.m_ButtonSpinUpImg.gameObject.SetActive(true);
                this.m_ButtonSpinUpImg.color = this.m_BtnLimitCol;
            }
            if (this.m_ButtonSpinDownImg != null)
            {
                this.m_ButtonSpinDownImg.gameObject.SetActive(true);
            }
        }
    }
}
