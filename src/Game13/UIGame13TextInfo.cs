/*
 * Drives the countdown, balance, bet, limit, period and win/loss labels of a game table screen,
 * with each label kept as a horizontal and a vertical copy. Stage methods switch which countdown
 * captions are visible and set shared state: IsCount, IsRecetCount, IsResultBgImgColor and
 * CurTimeCount. Update reads that state and, once per real-time second or on demand, steps
 * CurTimeCount down, plays a tick in the last seconds, refreshes the number and tints the
 * background from green through yellow to red. When the count passes below zero, counting stops
 * and UIGame13Root.ShowChipsNotEnough is called. Money labels are either written directly through
 * CoinFormat.Grouped or rolled by a DOTween tween that starts from the number already shown, and
 * all such tweens share one list so the stop methods can kill them together.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
/*************************************************************************
 *                        倒数、余额显示界面 管理文字信息
 * ***********************************************************************/
namespace Game13
{
    /// <summary>
    /// 管理text文字信息
    /// </summary>
    public class UIGame13TextInfo : MonoBehaviour
    {
        /// <summary>
        /// Colour band bounds in seconds, highest first. Counts in (40, 80] use a green-based
        /// gradient, counts in (15, 40] a yellow-based one, and all other counts plain red. Index 0
        /// and index 3 also give the 0..80 range that SetCount and BetCountChange accept.
        /// </summary>
        float[] TimeClip = { 80,40,15,0};
        /// <summary>
        /// Seconds left in the countdown. Each step decrements it before it is displayed, and the
        /// stage methods write 0 or -1 so that the next step ends or skips counting.
        /// </summary>
        float CurTimeCount = 80;
        /// <summary>
        /// Added to the current real time to set the CountForDealingSHow deadline when a dealing or
        /// stop stage begins.
        /// </summary>
        float StartDealingShowTextTime = 3f;
        //结果状态的背景颜色
        Color ResultStatusBgImgColor = new Color(1f, 0.7607843f, 0f);
        /// <summary>
        /// Background for the dealing and stop stages, also used once by a counting step while
        /// IsResultBgImgColor is set. The hex bytes are divided by 255 because Color channels run
        /// from 0 to 1.
        /// </summary>
        Color StartDealingBgImgColor = new Color(0x06 / 255f, 0xb9 / 255f, 0xbf / 255f);


        #region /** public define**/
        /// <summary>
        /// 玩家余额显示 横/竖板
        /// </summary>
        [SerializeField]
        private Text mTitleText = null;
        /// <summary>
        /// player info
        /// </summary>
        [SerializeField]
        private Text mPlayerInfoTextH = null;
        /// <summary>
        /// Every setter writes both layout copies, and the player, limit and period texts are
        /// null-checked one by one, so a layout may leave any of them unassigned.
        /// </summary>
        [SerializeField]
        private Text mPlayerInfoTextV = null;
        /// <summary>
        /// player numb info
        /// </summary>
        [SerializeField]
        private Text mPlayerNumbTextH = null;
        [SerializeField]
        private Text mPlayerNumbTextV = null;
        /// <summary>
        /// player head icon
        /// </summary>
        [SerializeField]
        private Image mPlayerHeadImage = null;


        /// <summary>
        /// confirm bet info 确定筹码信息显示 横/竖板
        /// </summary>
        [SerializeField]
        private Text mConfirmBetTextH = null;
        /// <summary>
        /// Unlike most pairs, the confirm-bet texts must both be assigned, or SetConfirmBetInfo and
        /// SetMyConfirmBetInfo write neither.
        /// </summary>
        [SerializeField]
        private Text mConfirmBetTextV = null;


        /// <summary>
        /// limit info 限额信息 横/竖板
        /// </summary>
        [SerializeField]
        private Text mLimitInfoTextH = null;
        [SerializeField]
        private Text mLimitInfoTextV = null;

        /// <summary>
        /// period info 期数显示信息 横/竖板
        /// </summary>
        [SerializeField]
        private Text mPeriodeTextH = null;
        [SerializeField]
        private Text mPeriodeTextV = null;

        /// <summary>
        /// 倒数计时信息 横/竖板
        /// </summary>
        [SerializeField]
        private Text mDaojishiInfoTextH = null;
        /// <summary>
        /// The countdown captions have no null checks anywhere, so both layouts must assign them
        /// before any stage method or Update runs.
        /// </summary>
        [SerializeField]
        private Text mDaojishiInfoTextV = null;
        /// <summary>
        /// 倒数 停止 横/竖板
        /// </summary>
        [SerializeField]
        private Text mDaojishiStopTextH = null;
        [SerializeField]
        private Text mDaojishiStopTextV = null;
        /// <summary>
        /// 倒数 的倒数计时  横/竖板
        /// </summary>
        [SerializeField]
        private Text mDaojishiNumTextH = null;
        [SerializeField]
        private Text mDaojishiNumTextV = null;

        /// <summary>
        /// the win or lose text 下注显示输赢信息
        /// </summary>
        [SerializeField]
        private Text mWinLoseText = null;

        /// <summary>
        /// Every stage method enables these two backgrounds and colours them, and each counting
        /// step may retint them, so both must be assigned.
        /// </summary>
        [SerializeField]
        private Image mDaojishiVerticalBKGImg = null;
        [SerializeField]
        private Image mDaojishiHorizontalBKGImg = null;

        /// <summary>
        /// Real time, in seconds since startup, at which the next countdown step is due. Setting it
        /// to the current time makes the step run on the next Update.
        /// </summary>
        float CurCount = 0;
        float TimeCount = 0f;

        /// <summary>
        /// Set by a step that decremented the count and cleared by one that found it already
        /// negative, so the background is retinted only after a real decrement.
        /// </summary>
        bool IsChangeColor = false;
        /// <summary>
        /// Forces the next Update to run a step at once without waiting for CurCount. Each step
        /// clears it.
        /// </summary>
        bool IsRecetCount = false;
        /// <summary>
        /// Master switch of the countdown. While it is false, Update does nothing beyond moving
        /// TimeCount ahead.
        /// </summary>
        bool IsCount = false;

        /// <summary>
        /// Arms the tick sound. A step starting in 1..11 plays the tick only when this is already
        /// true, and any step that does not tick sets it. So only a count that begins inside that
        /// range misses its first tick. It is cleared when the count ends.
        /// </summary>
        bool IsTick = false;
        bool IsTimer = false;
        /// <summary>
        /// When true, the next retinting step paints StartDealingBgImgColor instead of the gradient
        /// and then clears the flag, so a stage's background survives the step that ends the count.
        /// </summary>
        bool IsResultBgImgColor = false;
        /// <summary>
        /// Set together with the CountForDealingSHow deadline, three seconds ahead, when a dealing
        /// or stop stage begins. The start and result stages reset the flag.
        /// </summary>
        bool IsStartDealing = false;
        float CountForDealingSHow = 0f;

        #endregion

        /// <summary>
        /// 重载 设置各种值，结束与开始
        /// </summary>
        /// <param name="inPeriod"></param>
        /// <param name="inTimeCount"></param>
        public void SetAllShowInfo(int inPeriod, int inTimeCount)
        {
            // Puts the start caption into both layouts, then SetStartStatus restarts the countdown
            // from inTimeCount.
            mDaojishiInfoTextH.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_START);
            mDaojishiInfoTextV.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_START);
            SetStartStatus(inPeriod, inTimeCount);
        }

        /// <summary>
        /// 设置赢得还是输掉
        /// </summary>
        public void SetWinLoseTextInfo(long inMoney = 0)
        {
            mWinLoseText.text = CoinFormat.Grouped(inMoney);
            // Zero counts as a win here: any amount of 0 or more is green, and only negative
            // amounts are red.
            if (inMoney >= 0)
            {
                mWinLoseText.color = Color.green;
            }
            else
            {
                mWinLoseText.color = Color.red;
            }
        }

        /// <summary>
        /// Runs the same countdown step as Update on the same fields. A call within the same frame
        /// right after Update's step does nothing more, because that step cleared IsRecetCount and
        /// moved CurCount a second ahead.
        /// </summary>
        void CountTimer()
        {
            if (TimeCount <= Time.realtimeSinceStartup)
            {
                TimeCount = Time.realtimeSinceStartup + 1;
            }
            if (IsCount)
            {
                if (CurCount <= Time.realtimeSinceStartup || IsRecetCount)
                {
                    IsRecetCount = false;
                    // Same tick window as in Update: a step starting at 11 down to 1 ticks, which
                    // covers the labels (10) to (0).
                    if (CurTimeCount <= 11 && CurTimeCount >= 1 && IsTick)
                    {
                        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().
                            GetSicboSFX(SFXSicbo.SICBO_TICK));
                    }
                    else
                    {
                        if (!IsTick)
                        {
                            IsTick = true;
                        }
                        if (!IsTimer)
                        {
                            IsTimer = true;
                        }
                    }
                    if (CurTimeCount >= 0)
                    {
                        CurTimeCount -= 1;
                        if (CurTimeCount < 0)
                        {
                            IsCount = false;
                            IsTick = false;
                            UIGame13Root.GetInstance().ShowChipsNotEnough();
                        }
                        IsChangeColor = true;
                        CurCount = Time.realtimeSinceStartup + 1;
                    }
                    else
                    {
                        IsChangeColor = false;
                    }
                    // Raises a negative count to 0 and leaves others unchanged, exactly as in
                    // Update.
                    CurTimeCount = Mathf.Clamp(CurTimeCount, 0, CurTimeCount);
                    mDaojishiNumTextH.text = "(" +CurTimeCount + ")";
                    mDaojishiNumTextV.text = "(" +CurTimeCount + ")";

                    if (IsChangeColor)
                    {
                        Color color = Color.green;
                        float colorAlpha = 0;
                        if (TimeClip[0] >= CurTimeCount && CurTimeCount > TimeClip[1])
                        {
                            color = Color.green;
                            colorAlpha = 1f * (TimeClip[0] - CurTimeCount) / (TimeClip[0] - TimeClip[1]);
                            color.r = colorAlpha;
                        }
                        else if (TimeClip[1] >= CurTimeCount && CurTimeCount > TimeClip[2])
                        {
                            color = new Color(255f / 255f, 255f / 255f, 0f / 255f);
                            colorAlpha = 1f - (1f * (TimeClip[1] - CurTimeCount) / (TimeClip[1] - TimeClip[2]));
                            color.g = colorAlpha;
                        }
                        else
                        {
                            color = Color.red;
                        }
                        mDaojishiVerticalBKGImg.color = IsResultBgImgColor ? StartDealingBgImgColor : color;
                        mDaojishiHorizontalBKGImg.color = IsResultBgImgColor ? StartDealingBgImgColor : color;
                        if (IsResultBgImgColor) { IsResultBgImgColor = false; }
                    }
                }
            }
        }

        public void SetCount(int nextTime)
        {
            // Accepts only 0..80, that is TimeClip[0] down to TimeClip[3], and silently ignores
            // anything else. A valid value restarts counting with an immediate step, so
            // SetCount(20) shows (19) on the next frame.
            if (TimeClip[0] >= nextTime && nextTime >= TimeClip[3])
            {
                CurTimeCount = nextTime;
                IsRecetCount = true;
                IsCount = true;
            }
        }

        /// <summary>
        /// 关闭协程动画
        /// </summary>
        public void StopCoroutineTween()
        {
            Debug.Log("text info stop tween now");
            // Kills every tracked roll tween, on the balance and the confirmed-bet labels alike.
            // DOTween's Kill does not run OnComplete by default, so a label keeps whatever
            // intermediate number it last showed.
            for (int i = 0; i < TweenerLst.Count; i++)
            {
                if (TweenerLst[i] != null)
                {
                    TweenerLst[i].Kill();
                }
            }
            // Clearing also drops finished tweens, which otherwise stay in the list until the next
            // stop call.
            TweenerLst.Clear();
        }

        /// <summary>
        /// 设置标题
        /// </summary>
        /// <param name="title"></param>
        public void SetMyTitleText(string title)
        {
            // mTitleText has no null check here, so it must be assigned.
            mTitleText.text = title;
        }

        /// <summary>
        /// Each tween created by SetCurrentInfoNumberRoll or SetCurrentInfoNumberRollVo is added
        /// here and kept until a stop method kills it and clears the list.
        /// </summary>
        private List<Tweener> TweenerLst = new List<Tweener>();// 补丁

        /// <summary>
        /// Drops the scene references and the tween list without killing the tweens. Any later call
        /// that uses these fields without a null check, including both stop methods, would throw
        /// NullReferenceException.
        /// </summary>
        void OnDestroy()
        {
            mPlayerInfoTextH = null;
            mPlayerInfoTextV = null;
            mPlayerNumbTextH = null;
            mPlayerNumbTextV = null;
            mConfirmBetTextH = null;
            mConfirmBetTextV = null;
            mLimitInfoTextH = null;
            mLimitInfoTextV = null;
            mPeriodeTextH = null;
            mPeriodeTextV = null;
            mDaojishiInfoTextH = null;
            mDaojishiInfoTextV = null;
            mDaojishiStopTextH = null;
            mDaojishiStopTextV = null;
            mDaojishiNumTextH = null;
            mDaojishiNumTextV = null;
            mDaojishiVerticalBKGImg = null;
            mDaojishiHorizontalBKGImg = null;
            TweenerLst = null;
        }

        /// <summary>
        /// 开始状态（倒数）
        /// </summary>
        /// <param name="inPeriod"></param>
        /// <param name="inTimeCount"></param>
        public void SetStartStatus(int inPeriod, int inTimeCount)
        {
            // Resets the dealing deadline and flag. IsTick, IsRecetCount and IsResultBgImgColor
            // keep whatever earlier stages left, so a pending IsResultBgImgColor still colours the
            // first step with the dealing colour.
            CountForDealingSHow = 0;
            IsStartDealing = false;
            //倒数
            CurCount = Time.realtimeSinceStartup;
            // Because CurCount is the current time, the first step runs on the next Update. So
            // inTimeCount 30 shows (29) straight away and (28) one second later.
            IsCount = true;
            CurTimeCount = inTimeCount;
            // In the counting stage the info and number captions are shown and the stop caption is
            // hidden. The dealing and stop stages invert this, and the result stages hide all of
            // them.
            mDaojishiInfoTextH.enabled = true;
            mDaojishiInfoTextV.enabled = true;
            mDaojishiNumTextH.enabled = true;
            mDaojishiNumTextV.enabled = true;
            mDaojishiStopTextH.enabled = false;
            mDaojishiStopTextV.enabled = false;
            mDaojishiVerticalBKGImg.enabled = true;
            mDaojishiHorizontalBKGImg.enabled = true;
        }

        /// <summary>
        /// 设置跳动数字变化
        /// </summary>
        /// <param name="finalNumb">最终数值</param>
        /// <param name="bAnimScale">飞金币动画的 需要延时滚动</param> 
        public void SetConfirmBetInfo(long finalNumb, bool bAnimScale, float delay = 0.0f)
        {
            // Both confirm-bet texts must exist, otherwise nothing is written.
            if (mConfirmBetTextH && mConfirmBetTextV)
            {
                // With bAnimScale, each label rolls from the number it currently shows after delay
                // seconds. Otherwise the grouped value is written at once.
                if (bAnimScale)
                {
                    SetCurrentInfoNumberRoll(mConfirmBetTextH, finalNumb, delay);
                    SetCurrentInfoNumberRoll(mConfirmBetTextV, finalNumb, delay);
                }
                else
                {
                    mConfirmBetTextH.text = CoinFormat.Grouped(finalNumb);
                    mConfirmBetTextV.text = CoinFormat.Grouped(finalNumb);
                }
            }
        }

        /// <summary>
        /// Unity calls this every frame. The countdown advances only while IsCount is set and
        /// either CurCount has been reached or IsRecetCount asks for an immediate step.
        /// realtimeSinceStartup is used, so Time.timeScale does not slow the count.
        /// </summary>
        void Update()
        {
            if (TimeCount <= Time.realtimeSinceStartup)
            {
                TimeCount = Time.realtimeSinceStartup + 1;
            }
            if (IsCount)
            {
                if (CurCount <= Time.realtimeSinceStartup || IsRecetCount)
                {
                    IsRecetCount = false;
                    // The tick plays for steps that start at 11 down to 1. Because the decrement
                    // comes before display, those are the labels (10) through (0).
                    if (CurTimeCount <= 11 && CurTimeCount >= 1 && IsTick)
                    {
                        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().
                            GetSicboSFX(SFXSicbo.SICBO_TICK));
                    }
                    else
                    {
                        // Any step that does not tick arms IsTick. Only a count whose first step
                        // already falls inside 1..11 is silent on that step; SetCount(5) after a
                        // finished count, for example, ticks first at 4.
                        if (!IsTick)
                        {
                            IsTick = true;
                        }
                        if (!IsTimer)
                        {
                            IsTimer = true;
                        }
                    }
                    // Only a non-negative count is stepped. At 0 the step gives -1, which ends
                    // counting, clears IsTick and calls ShowChipsNotEnough, and the clamp below
                    // then shows (0). A count already at -1 is neither decremented nor retinted,
                    // and CurCount is not moved.
                    if (CurTimeCount >= 0)
                    {
                        CurTimeCount -= 1;
                        if (CurTimeCount < 0)
                        {
                            IsCount = false;
                            IsTick = false;
                            UIGame13Root.GetInstance().ShowChipsNotEnough();
                        }
                        IsChangeColor = true;
                        // The next step is scheduled one second from now, not from the last due
                        // time, so a late frame pushes later steps back instead of catching up.
                        CurCount = Time.realtimeSinceStartup + 1;
                    }
                    else
                    {
                        IsChangeColor = false;
                    }
                    // With the value itself as the maximum, Mathf.Clamp only raises negatives to
                    // 0: -1 becomes 0 and 25 stays 25.
                    CurTimeCount = Mathf.Clamp(CurTimeCount, 0, CurTimeCount);
                    mDaojishiNumTextH.text = "(" +CurTimeCount + ")";
                    mDaojishiNumTextV.text = "(" +CurTimeCount + ")";

                    if (IsChangeColor)
                    {
                        Color color = Color.green;
                        float colorAlpha = 0;
                        // Green band (40, 80]: red rises from 0 to 1 as the count falls. For
                        // example, 60 gives r = (80 - 60) / 40 = 0.5, a yellow-green (0.5, 1, 0).
                        if (TimeClip[0] >= CurTimeCount && CurTimeCount > TimeClip[1])
                        {
                            color = Color.green;
                            colorAlpha = 1f * (TimeClip[0] - CurTimeCount) / (TimeClip[0] - TimeClip[1]);
                            color.r = colorAlpha;
                        }
                        else if (TimeClip[1] >= CurTimeCount && CurTimeCount > TimeClip[2])
                        {
                            // Yellow band (15, 40]: green falls from 1 toward 0. For example, 30
                            // gives g = 1 - (40 - 30) / 25 = 0.6, an orange (1, 0.6, 0).
                            color = new Color(255f / 255f, 255f / 255f, 0f / 255f);
                            colorAlpha = 1f - (1f * (TimeClip[1] - CurTimeCount) / (TimeClip[1] - TimeClip[2]));
                            color.g = colorAlpha;
                        }
                        else
                        {
                            // Red for 15 and below, which includes the final (0), and also for any
                            // count above 80.
                            color = Color.red;
                        }
                        // A pending IsResultBgImgColor overrides the gradient for this one step
                        // and is then cleared.
                        mDaojishiVerticalBKGImg.color = IsResultBgImgColor ? StartDealingBgImgColor : color;
                        mDaojishiHorizontalBKGImg.color = IsResultBgImgColor ? StartDealingBgImgColor : color;
                        if (IsResultBgImgColor) { IsResultBgImgColor = false; }
                    }
                }
            }
        }

        #region function call back stage
        /// <summary>
        /// 设置开始发牌状态
        /// </summary>
        public void SetDealingStageStatus()
        {
            mDaojishiVerticalBKGImg.enabled = true;
            mDaojishiHorizontalBKGImg.enabled = true;
            // No immediate step is forced, so a running count reaches its next due step within a
            // second. That step turns CurTimeCount 0 into -1, ends counting and calls
            // ShowChipsNotEnough.
            IsRecetCount = false;
            // Copies IsCount, so that the ending step keeps the dealing colour instead of turning
            // red. If counting is already off, no step runs and the colour set below stays.
            IsResultBgImgColor = IsCount;
            CurTimeCount = 0;
            IsStartDealing = true;
            CountForDealingSHow = Time.realtimeSinceStartup + StartDealingShowTextTime;
            mDaojishiInfoTextH.enabled = false;
            mDaojishiInfoTextV.enabled = false;
            mDaojishiNumTextH.enabled = false;
            mDaojishiNumTextV.enabled = false;
            mDaojishiStopTextH.enabled = true;
            mDaojishiStopTextH.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_DEALING);
            mDaojishiStopTextH.color = Color.black;
            mDaojishiStopTextV.enabled = true;
            mDaojishiStopTextV.text =  Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_DEALING);
            mDaojishiStopTextV.color = Color.black;
            mDaojishiVerticalBKGImg.color = StartDealingBgImgColor;
            mDaojishiHorizontalBKGImg.color = StartDealingBgImgColor;
        }

        /// <summary>
        /// 关闭协程动画
        /// </summary>
        public void StopPlayerMoneyCoroutine()
        {
            // Kills and clears the same single list as StopCoroutineTween, so roll tweens on the
            // bet labels stop as well.
            Debug.Log("text info stop tween now");
            for (int i = 0; i < TweenerLst.Count; i++)
            {
                if (TweenerLst[i] != null)
                {
                    TweenerLst[i].Kill();
                }
            }
            TweenerLst.Clear();
        }

        /// <summary>
        /// 设置开始倒数状态
        /// </summary>
        public void SetCountDoneStatus(int inPeriod, int inTimeCount)
        {
            // Restarts the countdown exactly as SetStartStatus does, but leaves the text of the
            // info captions unchanged.
            CountForDealingSHow = 0;
            IsStartDealing = false;
            //倒数
            CurCount = Time.realtimeSinceStartup;
            IsCount = true;
            CurTimeCount = inTimeCount;
            mDaojishiInfoTextH.enabled = true;
            mDaojishiInfoTextV.enabled = true;
            mDaojishiNumTextH.enabled = true;
            mDaojishiNumTextV.enabled = true;
            mDaojishiStopTextH.enabled = false;
            mDaojishiStopTextV.enabled = false;
            mDaojishiVerticalBKGImg.enabled = true;
            mDaojishiHorizontalBKGImg.enabled = true;
        }

        public void SetUserHeadIcon()
        {
            if (mPlayerHeadImage)
            {
                // Index 0 is used when there is no account info or its icon string is null or
                // empty. Otherwise the string must be a decimal integer, since int.Parse throws
                // FormatException on anything else.
                int iconIndex = 0;
                ClientProto.AccountBaseInfo proto = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();//提取玩家信息              
                if (proto != null)
                {
                    string strIcon = proto.icon;
                    if ((strIcon == null) || (strIcon != null && strIcon.Length == 0))//没有icon数据，默认“女”头像0
                        iconIndex = 0;
                    else
                        iconIndex = int.Parse(strIcon);
                }
                // The sprite comes from PageManager.baz for this index.
                Sprite userIcon = PageManager.baz(iconIndex);
                mPlayerHeadImage.sprite = userIcon;
            }
            // Runs even without a head image and recolours only the horizontal info caption, which
            // therefore must be assigned.
            mDaojishiInfoTextH.color = Color.black;
        }

        /// <summary>
        /// init player base info
        /// </summary>
        /// <param name="inNameInfo"></param>
        /// <param name="inNumbInfo"></param>
        public void SetPlayerBaseInfo(string inNameInfo, long inNumbInfo, bool bCoroutine, float delay)
        {
            // Each layout is handled on its own, and a number text is updated only when the name
            // text of the same layout exists.
            if (mPlayerInfoTextH)
            {
                mPlayerInfoTextH.text = inNameInfo;
                if (mPlayerNumbTextH)
                {
                    // A roll needs the label to already hold a parseable number. Otherwise
                    // SetCurrentInfoNumberRoll writes nothing and the new balance does not appear.
                    if (bCoroutine)
                    {
                        SetCurrentInfoNumberRoll(mPlayerNumbTextH, inNumbInfo, delay);
                    }
                    else
                    {
                        mPlayerNumbTextH.text = CoinFormat.Grouped(inNumbInfo);
                    }

                }
            }
            if (mPlayerInfoTextV)
            {
                mPlayerInfoTextV.text = inNameInfo;
                if (mPlayerNumbTextV)
                {
                    if (bCoroutine)
                    {
                        SetCurrentInfoNumberRoll(mPlayerNumbTextV, inNumbInfo, delay);
                    }
                    else
                    {
                        mPlayerNumbTextV.text = CoinFormat.Grouped(inNumbInfo);
                    }
                }
            }
        }

        /// <summary>
        /// 设置计时时间为 负值，
        /// 会终结倒数的 bool。
        /// </summary>
        public void SetCountStop(bool inCountTimer)
        {
            // Passing true pauses the countdown and false resumes it, leaving CurTimeCount as it
            // is. CurCount is then usually already past, so a resume steps on the very next frame.
            IsCount = !inCountTimer;
        }
        #endregion

        #region function call back stage

        /// <summary>
        /// 设置开始状态（倒数）
        /// </summary>
        /// <param name="inPeriod"></param>
        /// <param name="inTimeCount"></param>
        public void SetWaitingStageInfo(int inPeriod, int inTimeCount)
        {
            // Same as SetAllShowInfo, but with the waiting caption.
            mDaojishiInfoTextH.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_WAITE);
            mDaojishiInfoTextV.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_WAITE);
            SetStartStatus(inPeriod, inTimeCount);
        }

        /// <summary>
        /// 设置限额信息
        /// </summary>
        /// <param name="inMinNumb"></param>
        /// <param name="inMaxNumb"></param>
        public void SetLimitInfo(long inMinNumb, long inMaxNumb)
        {
            // Each layout label is optional. The text is the grouped minimum, a hyphen and the
            // grouped maximum.
            if (mLimitInfoTextH)
            {
                mLimitInfoTextH.text = CoinFormat.Grouped(inMinNumb) + "-" + CoinFormat.Grouped(inMaxNumb);
            }
            if (mLimitInfoTextV)
            {
                mLimitInfoTextV.text = CoinFormat.Grouped(inMinNumb) + "-" + CoinFormat.Grouped(inMaxNumb);
            }
        }
        #endregion
        #region function call back stage
        /// <summary>
        /// 设置结算状态
        /// </summary> 
        public void SetResultStatus()
        {
            mDaojishiVerticalBKGImg.enabled = true;
            mDaojishiHorizontalBKGImg.enabled = true;
            // -1 together with a cleared IsCount stops all further steps, so the result colour
            // stays. A countdown that was still running therefore never reaches the click
            // re-enable branch from here.
            CurTimeCount = -1;
            IsCount = false;
            IsRecetCount = false;
            IsStartDealing = false;
            // Every countdown caption is hidden, leaving only the result-coloured background.
            mDaojishiInfoTextH.enabled = false;
            mDaojishiInfoTextV.enabled = false;
            mDaojishiNumTextH.enabled = false;
            mDaojishiNumTextV.enabled = false;
            mDaojishiStopTextH.enabled = false;
            mDaojishiStopTextV.enabled = false;
            mDaojishiVerticalBKGImg.color = ResultStatusBgImgColor;
            mDaojishiHorizontalBKGImg.color = ResultStatusBgImgColor;
        }


        /// <summary>
        /// 设置期数信息
        /// </summary>
        /// <param name="inInfo"></param>
        public void SetPeriodInfo(string inInfo)
        {
            // Each layout label is optional and receives the string unchanged.
            if (mPeriodeTextH)
            {
                mPeriodeTextH.text = inInfo;
            }
            if (mPeriodeTextV)
            {
                mPeriodeTextV.text = inInfo;
            }
        }

        #endregion

        #region function call back stage
        /// <summary>
        /// 设置 结果状态
        /// </summary>
        public void SetResultDealingStatus()
        {
            mDaojishiVerticalBKGImg.enabled = true;
            mDaojishiHorizontalBKGImg.enabled = true;
            // Unlike SetResultStatus, this leaves IsCount as it is. If a count is still on, its
            // next due step finds -1, skips the decrement and retint, and clamps it to 0 without
            // moving CurCount. The following frame then steps again: 0 becomes -1, counting ends,
            // ShowChipsNotEnough is called and the background turns red, or the dealing colour if
            // IsResultBgImgColor is set.
            CurTimeCount = -1;
            IsRecetCount = false;
            IsStartDealing = false;
            mDaojishiInfoTextH.enabled = false;
            mDaojishiInfoTextV.enabled = false;
            mDaojishiNumTextH.enabled = false;
            mDaojishiNumTextV.enabled = false;
            mDaojishiStopTextH.enabled = false;
            mDaojishiStopTextV.enabled = false;
            mDaojishiVerticalBKGImg.color = ResultStatusBgImgColor;
            mDaojishiHorizontalBKGImg.color = ResultStatusBgImgColor;
        }
        #endregion


        #region function call back stage

        /// <summary>
        /// 设置开始发牌状态
        /// </summary>
        public void SetCountStopStatus()
        {
            mDaojishiVerticalBKGImg.enabled = true;
            mDaojishiHorizontalBKGImg.enabled = true;
            // CurTimeCount 0 together with IsRecetCount makes a running count end on the very next
            // frame and call ShowChipsNotEnough. IsResultBgImgColor makes that step keep the
            // dealing colour set below.
            CurTimeCount = 0;
            IsRecetCount = true;
            // IsCount is not touched. If counting is already off, both flags stay pending, and the
            // first step of the next countdown is painted in the dealing colour instead of the
            // gradient.
            IsResultBgImgColor = true;
            mDaojishiInfoTextH.enabled = false;
            mDaojishiInfoTextV.enabled = false;
            mDaojishiNumTextH.enabled = false;
            mDaojishiNumTextV.enabled = false;
            mDaojishiStopTextH.enabled = true;
            mDaojishiStopTextH.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_STOP);
            mDaojishiStopTextH.color = Color.black;
            mDaojishiStopTextV.enabled = true;
            mDaojishiStopTextV.text =  Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_STOP);
            mDaojishiStopTextV.color = Color.black;
            mDaojishiVerticalBKGImg.color = StartDealingBgImgColor;
            mDaojishiHorizontalBKGImg.color = StartDealingBgImgColor;
            IsStartDealing = true;
            CountForDealingSHow = Time.realtimeSinceStartup + StartDealingShowTextTime;
        }

        /// <summary>
        /// 设置赢得还是输掉
        /// </summary>
        public void SetWinLoseTextInfoVo(long inMoney = 0)
        {
            mWinLoseText.text = CoinFormat.Grouped(inMoney);
            // Same colouring as SetWinLoseTextInfo: 0 or more is green and negative amounts are
            // red.
            if (inMoney >= 0)
            {
                mWinLoseText.color = Color.green;
            }
            else
            {
                mWinLoseText.color = Color.red;
            }
        }

        /// <summary>
        /// 设置开始发牌状态
        /// </summary>
        public void SetBetCountStopStatus()
        {
            mDaojishiVerticalBKGImg.enabled = true;
            mDaojishiHorizontalBKGImg.enabled = true;
            // Performs the same steps as SetCountStopStatus, so a running count ends on the next
            // frame in the dealing colour.
            CurTimeCount = 0;
            IsRecetCount = true;
            IsResultBgImgColor = true;
            mDaojishiInfoTextH.enabled = false;
            mDaojishiInfoTextV.enabled = false;
            mDaojishiNumTextH.enabled = false;
            mDaojishiNumTextV.enabled = false;
            mDaojishiStopTextH.enabled = true;
            mDaojishiStopTextH.text =  Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_STOP);
            mDaojishiStopTextH.color = Color.black;
            mDaojishiStopTextV.enabled = true;
            mDaojishiStopTextV.text =  Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_STOP);
            mDaojishiStopTextV.color = Color.black;
            mDaojishiVerticalBKGImg.color = StartDealingBgImgColor;
            mDaojishiHorizontalBKGImg.color = StartDealingBgImgColor;
            IsStartDealing = true;
            CountForDealingSHow = Time.realtimeSinceStartup + StartDealingShowTextTime;
        }

        #endregion

        #region function call back stage

        /// <summary>
        /// 下注计时改变
        /// </summary>
        /// <param name="inTimeCount"></param>
        public void BetCountChange(int inTimeCount)
        {
            // Same range check and immediate restart as SetCount. Only 0..80 is taken, so 90, for
            // example, is ignored.
            if (TimeClip[0] >= inTimeCount && inTimeCount >= TimeClip[3])
            {
                CurTimeCount = inTimeCount;
                IsRecetCount = true;
                IsCount = true;
            }
        }

        /// <summary>
        /// 设置计时时间为 负值，
        /// 会终结倒数的 bool。
        /// </summary>
        public void SetBetCountStop(bool inCountTimer)
        {
            // Same pause switch as SetCountStop: true stops the steps and false lets them resume.
            IsCount = !inCountTimer;
        }
        #endregion


        /// <summary>
        /// 设置开始发牌状态
        /// </summary>
        public void SetDealingStageStatusVo()
        {
            mDaojishiVerticalBKGImg.enabled = true;
            mDaojishiHorizontalBKGImg.enabled = true;
            // Performs the same steps as SetDealingStageStatus. A running count ends on its next
            // due step, painted in the dealing colour because IsResultBgImgColor copies IsCount.
            IsRecetCount = false;
            IsResultBgImgColor = IsCount;
            CurTimeCount = 0;
            IsStartDealing = true;
            CountForDealingSHow = Time.realtimeSinceStartup + StartDealingShowTextTime;
            mDaojishiInfoTextH.enabled = false;
            mDaojishiInfoTextV.enabled = false;
            mDaojishiNumTextH.enabled = false;
            mDaojishiNumTextV.enabled = false;
            mDaojishiStopTextH.enabled = true;
            mDaojishiStopTextH.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_DEALING);
            mDaojishiStopTextH.color = Color.black;
            mDaojishiStopTextV.enabled = true;
            mDaojishiStopTextV.text =  Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_DEALING);
            mDaojishiStopTextV.color = Color.black;
            mDaojishiVerticalBKGImg.color = StartDealingBgImgColor;
            mDaojishiHorizontalBKGImg.color = StartDealingBgImgColor;
        }

        #region 开始倒数状态（倒数）
        /// <summary>
        /// 设置开始倒数状态（倒数）
        /// </summary>
        /// <param name="inPeriod"></param>
        /// <param name="inTimeCount"></param>
        public void SetStartStatusVo(int inPeriod, int inTimeCount)
        {
            // Same as SetAllShowInfo: start caption in both layouts, then SetStartStatus.
            mDaojishiInfoTextH.text =  Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_START);
            mDaojishiInfoTextV.text =  Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_START);
            SetStartStatus(inPeriod, inTimeCount);
        }

        /// <summary>
        /// 设置等待状态（倒数）
        /// </summary>
        /// <param name="inPeriod"></param>
        /// <param name="inTimeCount"></param>
        public void SetWaitingStageInfoVo(int inPeriod, int inTimeCount)
        {
            // Same as SetWaitingStageInfo: waiting caption in both layouts, then SetStartStatus.
            mDaojishiInfoTextH.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_WAITE);
            mDaojishiInfoTextV.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_WAITE);
            SetStartStatus(inPeriod, inTimeCount);
        }

        #endregion

        void Start()
        {
            // Unity runs Start once before the first Update. It repeats SetUserHeadIcon's steps,
            // so the head icon and caption colour are set without any caller.
            if (mPlayerHeadImage)
            {
                int iconIndex = 0;
                ClientProto.AccountBaseInfo proto = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();//提取玩家信息
                if (proto != null)
                {
                    string strIcon = proto.icon;
                    if ((strIcon == null) || (strIcon != null && strIcon.Length == 0))//没有icon数据，默认“女”头像0
                        iconIndex = 0;
                    else
                        iconIndex = int.Parse(strIcon);
                }
                Sprite userIcon = PageManager.baz(iconIndex);
                mPlayerHeadImage.sprite = userIcon;
            }
            mDaojishiInfoTextH.color = Color.black;
        }


        /// <summary>
        /// coroutine 携程渐变 跳动数字
        /// </summary>
        /// <param name="target"></param>
        /// <param name="bol"></param>
        /// <param name="delay"></param>
        /// <param name="totalTime"></param>
        /// <returns></returns>
        Tweener SetCurrentInfoNumberRollVo(UnityEngine.UI.Text target, long bol, float delay = 0f, float totalTime = -1f)
        {
            // Same roll as SetCurrentInfoNumberRoll, also recorded in the shared TweenerLst so the
            // stop methods reach it.
            if (totalTime == -1f)
            {
                totalTime = Obsato.UIGame7Config.TWEEN_TIME_TEXTJUMP;
            }
            long cof = 0;
            string[] strs = target.text.Split(':');
            if (long.TryParse(strs[strs.Length - 1].Replace(",", string.Empty), out cof))
            {
                if (cof == bol) return null;
                Tweener tweener = null;
                tweener = DOTween.To((float v) =>
                {
                    long v1 = (long)v;
                    long val = v1;
                    target.text = CoinFormat.Grouped(val);
                }, cof, bol, totalTime)
                    .SetDelay(delay)
                    .OnComplete(() =>
                    {
                        target.text = CoinFormat.Grouped(bol);
                    });
                TweenerLst.Add(tweener);
                return tweener;
            }
            return null;
        }

        #region 设置跳动显示数据
        /// <summary>
        /// 设置玩家名字、玩家金额信息
        /// </summary>
        /// <param name="inNameInfo"></param>
        /// <param name="inNumbInfo"></param>
        public void SetPlayMyBaseInfo(string inNameInfo, long inNumbInfo, bool bCoroutine, float delay)
        {
            // Same per-layout logic as SetPlayerBaseInfo: a number text is touched only when its
            // layout's name text exists.
            if (mPlayerInfoTextH)
            {
                mPlayerInfoTextH.text = inNameInfo;
                if (mPlayerNumbTextH)
                {
                    if (bCoroutine)
                    {
                        SetCurrentInfoNumberRoll(mPlayerNumbTextH, inNumbInfo, delay);
                    }
                    else
                    {
                        mPlayerNumbTextH.text = CoinFormat.Grouped(inNumbInfo);
                    }
                }
            }
            if (mPlayerInfoTextV)
            {
                mPlayerInfoTextV.text = inNameInfo;
                if (mPlayerNumbTextV)
                {
                    if (bCoroutine)
                    {
                        SetCurrentInfoNumberRoll(mPlayerNumbTextV, inNumbInfo, delay);
                    }
                    else
                    {
                        mPlayerNumbTextV.text = CoinFormat.Grouped(inNumbInfo);
                    }
                }
            }
        }
        #endregion

        #region function call back stage

        /// <summary>
        /// 设置下注确定的 跳动数
        /// </summary>
        /// <param name="finalNumb"></param>
        /// <param name="bAnimScale">飞金币动画的 需要延时滚动</param>
        public void SetMyConfirmBetInfo(long finalNumb, bool bAnimScale, float delay = 0.0f)
        {
            // Both texts are required, as in SetConfirmBetInfo. A roll writes nothing on a label
            // whose current text does not parse.
            if (mConfirmBetTextH && mConfirmBetTextV)
            {
                if (bAnimScale)
                {
                    SetCurrentInfoNumberRoll(mConfirmBetTextH, finalNumb, delay);
                    SetCurrentInfoNumberRoll(mConfirmBetTextV, finalNumb, delay);
                }
                else
                {
                    mConfirmBetTextH.text = CoinFormat.Grouped(finalNumb);
                    mConfirmBetTextV.text = CoinFormat.Grouped(finalNumb);
                }
            }
        }
        #endregion

        /// <summary>
        /// coroutine 携程渐变 跳动数字
        /// </summary>
        /// <param name="target"></param>
        /// <param name="bol"></param>
        /// <param name="delay"></param>
        /// <param name="totalTime"></param>
        /// <returns></returns>
        Tweener SetCurrentInfoNumberRoll(UnityEngine.UI.Text target, long bol, float delay = 0f, float totalTime = -1f)
        {
            // -1 marks the configured default duration. Any other value, including 0, is used as
            // given.
            if (totalTime == -1f)
            {
                totalTime = Obsato.UIGame7Config.TWEEN_TIME_TEXTJUMP;
            }
            long cof = 0;
            // The start value is the last ':'-separated part of the current text with commas
            // removed, so "Bet:1,250" gives 1250. If that does not parse as a long, for example on
            // an empty label, nothing is tweened or written and null is returned.
            string[] strs = target.text.Split(':');
            if (long.TryParse(strs[strs.Length - 1].Replace(",", string.Empty), out cof))
            {
                // Equal start and target need no roll, and no tween is created.
                if (cof == bol) return null;
                Tweener tweener = null;
                // DOTween interpolates a float, and each value is cast back to long, which
                // truncates. Above 16,777,216 a float cannot hold every integer, so the digits
                // shown mid-roll are approximate.
                tweener = DOTween.To((float v) =>
                {
                    long v1 = (long)v;
                    long val = v1;
                    target.text = CoinFormat.Grouped(val);
                }, cof, bol, totalTime)
                    .SetDelay(delay)
                    .OnComplete(() =>
                    {
                        target.text = CoinFormat.Grouped(bol);
                    });
                // Recorded so the stop methods can kill it. The tween is also returned, but the
                // callers shown ignore it.
                TweenerLst.Add(tweener);
                return tweener;
            }
            return null;
        }

        public void SetLimit(long inMinNumb, long inMaxNumb)
        {
            // Same text as SetLimitInfo: grouped minimum, a hyphen and grouped maximum, with each
            // layout label optional.
            if (mLimitInfoTextH)
            {
                mLimitInfoTextH.text = CoinFormat.Grouped(inMinNumb) + "-" + CoinFormat.Grouped(inMaxNumb);
            }
            if (mLimitInfoTextV)
            {
                mLimitInfoTextV.text = CoinFormat.Grouped(inMinNumb) + "-" + CoinFormat.Grouped(inMaxNumb);
            }
        }

        #region function call back stage

        /// <summary>
        /// 设置期数信息
        /// </summary>
        /// <param name="inInfo"></param>
        public void SetPeriodInfoVo(string inInfo)
        {
            // Same as SetPeriodInfo: each layout label is optional.
            if (mPeriodeTextH)
            {
                mPeriodeTextH.text = inInfo;
            }
            if (mPeriodeTextV)
            {
                mPeriodeTextV.text = inInfo;
            }
        }
        #endregion

        /// <summary>
        /// 设置标题
        /// </summary>
        /// <param name="title"></param>
        public void SetTitleTextVo(string title)
        {
            // Like SetMyTitleText, this needs mTitleText assigned, since there is no null check.
            mTitleText.text = title;
        }

        /// <summary>
        /// Clears the same references as OnDestroy, including the tween list. Afterwards the
        /// unchecked setters, Update while counting, and both stop methods would throw
        /// NullReferenceException.
        /// </summary>
        void ClearReferences()
        {
            mPlayerInfoTextH = null;
            mPlayerInfoTextV = null;
            mPlayerNumbTextH = null;
            mPlayerNumbTextV = null;
            mConfirmBetTextH = null;
            mConfirmBetTextV = null;
            mLimitInfoTextH = null;
            mLimitInfoTextV = null;
            mPeriodeTextH = null;
            mPeriodeTextV = null;
            mDaojishiInfoTextH = null;
            mDaojishiInfoTextV = null;
            mDaojishiStopTextH = null;
            mDaojishiStopTextV = null;
            mDaojishiNumTextH = null;
            mDaojishiNumTextV = null;
            mDaojishiVerticalBKGImg = null;
            mDaojishiHorizontalBKGImg = null;
            TweenerLst = null;
        }

    }//!class
}//!namespace
