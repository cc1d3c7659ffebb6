/*
 * Drives a game screen's info panel, writing each value into paired H and V Text fields: player
 * name and coins, confirmed bet, limits, period, title and win/lose. Its main job is a countdown.
 * StartTimerAction or the waiting/start text methods load CurTimeCount and turn on IsCount, and
 * UpdateCountDown lets outside code re-sync the number. Update steps the count once per real-time
 * second, plays a tick near the end, recolours the background from green through yellow to red,
 * and calls UIGame12Root's OpenGameResult_Event once the count passes zero. The dealing, result
 * and reset methods share CurTimeCount and the flags with Update, so what they do next depends on
 * whether counting is still on. The methods ending in X have the same bodies as their plain-named
 * counterparts.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ClientProto;
using Game12;

namespace Game12
{
    public class UIGame12TextInfo : MonoBehaviour
    {
        #region UI Reference

        [SerializeField] Text mTitleText = null;
        [SerializeField] Text mPlayerInfoTextH = null;
        [SerializeField] Text mPlayerInfoTextV = null;
        [SerializeField] Text mPlayerNumbTextH = null;
        [SerializeField] Text mPlayerNumbTextV = null;
        [SerializeField] Image mPlayerHeadImage = null;
        [SerializeField] Text mConfirmBetTextH = null;
        [SerializeField] Text mConfirmBetTextV = null;
        [SerializeField] Text mLimitInfoTextH = null;
        [SerializeField] Text mLimitInfoTextV = null;
        [SerializeField] Text mPeriodeTextH = null;
        [SerializeField] Text mPeriodeTextV = null;
        [SerializeField] Text mDaojishiInfoTextH = null;
        [SerializeField] Text mDaojishiInfoTextV = null;
        [SerializeField] Text mDaojishiStopTextH = null;
        [SerializeField] Text mDaojishiStopTextV = null;
        [SerializeField] Text mDaojishiNumTextH = null;
        [SerializeField] Text mDaojishiNumTextV = null;
        [SerializeField] Text mWinLoseText = null;
        [SerializeField] Image mDaojishiVerticalBKGImg = null;
        [SerializeField] Image mDaojishiHorizontalBKGImg = null;
        #endregion
        /// <summary>
        /// Real-time moment, in Time.realtimeSinceStartup seconds, when the next countdown step is
        /// due; Update moves it one second ahead after each step that decrements.
        /// </summary>
        float CurCount = 0f;
        float TimeCount = 0;
        /// <summary>
        /// Colour band limits for the countdown: green from 80 down to just above 40, yellow from
        /// 40 down to just above 15, red at 15 and below; 80 and 0 are also the range
        /// UpdateCountDown accepts.
        /// </summary>
        float[] TimeClip = new float[4] { 80, 40, 15, 0 };
        /// <summary>
        /// Seconds left on the count. The reset methods set -1, and Update's clamp turns that back
        /// into 0 for display.
        /// </summary>
        float CurTimeCount = 80;
        /// <summary>
        /// Set only on steps that decrement, so the background is recoloured once per second and
        /// not on passes that skip the decrement.
        /// </summary>
        bool IsChangeColor = false;
        /// <summary>
        /// Forces the next Update pass to step at once, regardless of CurCount; that pass clears it
        /// before doing anything else.
        /// </summary>
        bool IsRecetCount = false;
        /// <summary>
        /// Master switch for stepping in Update. It is cleared when the count passes zero, and
        /// SetTimerControl(true) also clears it.
        /// </summary>
        bool IsCount = false;
        /// <summary>
        /// False on a fresh count, so the first step plays no tick. The first step outside the tick
        /// range sets it, and it is cleared again when the count passes zero.
        /// </summary>
        bool IsTick = false;
        bool IsTimer = false;
        /// <summary>
        /// Seconds added to the current time when the dealing and result methods stamp
        /// CountForDealingSHow.
        /// </summary>
        float StartDealingShowTextTime = 3;
        /// <summary>
        /// One-shot flag set by ShowResultText: the next recolour uses StartDealingBgImgColor
        /// instead of the band colour, then clears the flag.
        /// </summary>
        bool IsResultBgImgColor = false;
        /// <summary>
        /// Background colour (255,194,0) used after a reset; StartDealingBgImgColor (6,185,191) is
        /// the one used for dealing and result states.
        /// </summary>
        Color ResultStatusBgImgColor = new Color(255 / 255f, 194 / 255f, 0);
        Color StartDealingBgImgColor = new Color(6 / 255f, 185 / 255f, 191 / 255f);
        bool IsStartDealing = false;
        float CountForDealingSHow = 0;
        /// <summary>
        /// Puts the panel in the post-round state: all countdown texts are hidden and only the
        /// background shows, in ResultStatusBgImgColor. IsCount is left alone. If counting is still
        /// on, the -1 makes the next Update pass skip the decrement, and the clamp turns it into 0.
        /// </summary>
        public void ShowDealingText()
        {
            mDaojishiVerticalBKGImg.enabled = true;
            mDaojishiHorizontalBKGImg.enabled = true;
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
        /// <summary>
        /// Loads the player's avatar. The account's icon string is read as an integer sprite id,
        /// with a null or empty icon giving id 0, and the sprite comes from PageManager.baz. With
        /// no account info the id stays 0; Int32.Parse throws if the icon isn't numeric.
        /// </summary>
        void Start()
        {
            if (mPlayerHeadImage)
            {
                Int32 resid = 0;
                ClientProto.AccountBaseInfo accFlag =
                  Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
                if (accFlag != null)
                {
                    string icon = accFlag.icon;
                    if (icon == null || icon != null && icon.Length == 0)
                    {
                        resid = 0;
                    }
                    else
                    {
                        resid = Int32.Parse(icon);
                    }

                }
                Sprite spr = PageManager.baz(resid);
                mPlayerHeadImage.sprite = spr;
            }
            // Only the H info text is forced to black here.
            mDaojishiInfoTextH.color = Color.black;
        }
        /// <summary>
        /// Writes the pair as Grouped(a) + "-" + Grouped(b); for example, a=100 and b=5000 join
        /// their two grouped forms with a dash. Each side is written only if its Text is assigned.
        /// SetLimitInfo has the same body.
        /// </summary>
        public void SetBankerLimit(Int64 a, Int64 b)
        {
            if (mLimitInfoTextH)
            {
                mLimitInfoTextH.text = CoinFormat.Grouped(a) + "-" + CoinFormat.Grouped(b);
            }
            if (mLimitInfoTextV)
            {
                mLimitInfoTextV.text = CoinFormat.Grouped(a) + "-" + CoinFormat.Grouped(b);

            }

        }
        /// <summary>
        /// Runs one countdown step when one is due. The tick sound, decrement, clamp, number text
        /// and background colour are all handled in one pass.
        /// </summary>
        void Update()
        {
            if (TimeCount <= Time.realtimeSinceStartup)
            {
                TimeCount = Time.realtimeSinceStartup + 1;

            }
            if (IsCount)
            {
                // A step runs once the scheduled second has arrived, or right away when
                // UpdateCountDown or ShowResultText set IsRecetCount.
                if (CurCount <= Time.realtimeSinceStartup || IsRecetCount)
                {
                    IsRecetCount = false;
                    // The tick checks the value before the decrement, so it plays while the shown
                    // number runs from 10 to 0: at 11 it ticks and then shows (10). It is skipped
                    // on the first step after IsTick was cleared.
                    if (1 <= CurTimeCount && CurTimeCount <= 11 && IsTick)
                    {
                        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetOGLOKSFX(SFXOGLOK.OGLOK_TICK));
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
                    // A -1 left by a reset skips both the decrement and the one-second reschedule,
                    // so CurCount stays in the past.
                    if (CurTimeCount >= 0)
                    {
                        CurTimeCount--;

                        // Passing zero ends the count. For example, 0 becomes -1, IsCount and
                        // IsTick are cleared, and the result event is raised once, because IsCount
                        // now blocks further steps.
                        if (CurTimeCount < 0)
                        {
                            IsCount = false;
                            IsTick = false;
                            UIGame12Root.GetInstance().OpenGameResult_Event();
                        }
                        IsChangeColor = true;
                        CurCount = Time.realtimeSinceStartup + 1f;

                    }
                    else
                    {
                        IsChangeColor = false;
                    }
                    // Clamp(x, 0, x) only enforces the lower bound, so -1 is stored and shown as
                    // 0.
                    CurTimeCount = Mathf.Clamp(CurTimeCount, 0, CurTimeCount);
                    mDaojishiNumTextH.text = "(" + CurTimeCount + ")";
                    mDaojishiNumTextV.text = "(" + CurTimeCount + ")";
                    if (IsChangeColor)
                    {
                        Color c = Color.green;
                        float currentColorTimes = 0;
                        // Green band: the red channel grows as time runs down. For example, n=60
                        // gives r=(80-60)/40=0.5, a yellow-green, and n=41 gives 0.975.
                        if (TimeClip[0] >= CurTimeCount && CurTimeCount > TimeClip[1])
                        {
                            c = Color.green;
                            currentColorTimes = 1f * (TimeClip[0] - CurTimeCount) / (TimeClip[0] - TimeClip[1]);
                            c.r = currentColorTimes;
                        }
                        else if (TimeClip[1] >= CurTimeCount && CurTimeCount > TimeClip[2])
                        {
                            // Yellow band: the green channel falls from 1 at 40. For example, n=20
                            // gives g=1-(40-20)/25=0.2, close to orange.
                            c = new Color(255 / 255f, 255 / 255f, 0);
                            currentColorTimes = 1 - 1f * (TimeClip[1] - CurTimeCount) / (TimeClip[1] - TimeClip[2]);
                            c.g = currentColorTimes;
                        }
                        else
                        {
                            // Values of 15 and below, and any value above 80, are plain red.
                            c = Color.red;
                        }
                        // After ShowResultText, this first recolour keeps the teal instead of the
                        // band colour.
                        mDaojishiVerticalBKGImg.color = IsResultBgImgColor ? StartDealingBgImgColor : c;
                        mDaojishiHorizontalBKGImg.color = IsResultBgImgColor ? StartDealingBgImgColor : c;
                        if (IsResultBgImgColor)
                        {
                            IsResultBgImgColor = false;
                        }


                    }
                }

            }
        }
        /// <summary>
        /// Holds every tween that ChangeValueTo starts, so StopTween can kill them. Entries stay in
        /// the list, finished or not, until StopTween clears it.
        /// </summary>
        List<Tweener> TweenerLst = new List<Tweener>();
        /// <summary>
        /// Animates a number text from its current value to b after a delay of c seconds, over d
        /// seconds. A d of -1 means the default time from UIGame7Config. Returns null and leaves
        /// the text alone if the value is already b or the text can't be read as a number.
        /// </summary>
        Tweener ChangeValueTo(Text a, Int64 b, float c = 0, float d = -1f)
        {
            Text target = a;
            Int64 destPrice = b;
            if (d == -1)
            {
                d = Obsato.UIGame7Config.TWEEN_TIME_TEXTJUMP;
            }
            Int64 currentValue = 0;
            // Only the text after the last ':' is parsed, with commas removed: "Bet:1,200" reads
            // as 1200. Text with no ':' is parsed whole.
            string[] _arrTmp = target.text.Split(':');
            if (Int64.TryParse(_arrTmp[_arrTmp.Length - 1].Replace(",", string.Empty), out currentValue))
            {
                if (currentValue == destPrice)
                {
                    return null;
                }
                Tweener t = null;
                // DOTween drives a float from the old value to the new one, and each update
                // truncates it to long and rewrites the text. OnComplete then writes destPrice
                // exactly, since a float can't hold every large Int64.
                t = DOTween.To(delegate (float x)
                {
                    long val = (long)x;
                    long showValue = val;
                    target.text = CoinFormat.Grouped(showValue);

                }, currentValue, destPrice, d).SetDelay(c).OnComplete(delegate ()
                {
                    target.text = CoinFormat.Grouped(destPrice);
                });

                TweenerLst.Add(t);
                return t;
            }
            return null;

        }
        /// <summary>
        /// Starts a fresh count of maxTime seconds. Setting CurCount to now makes the next Update
        /// step at once, so maxTime=30 first shows (29). Shows the info and number texts and hides
        /// the stop texts. IsTick is not reset, so the first step after a finished count plays no
        /// tick.
        /// </summary>
        public void StartTimerAction(int delayTime, int maxTime)
        {
            CountForDealingSHow = 0;
            IsStartDealing = false;
            CurCount = Time.realtimeSinceStartup;
            IsCount = true;
            this.CurTimeCount = maxTime;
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
        /// Shows the dealing text on the teal background and hides the number. CurTimeCount becomes
        /// 0 without a forced step. If counting is still on, the next one-second step takes it to
        /// -1, clears IsCount and raises OpenGameResult_Event.
        /// </summary>
        public void OpenStartDealingText()
        {
            mDaojishiVerticalBKGImg.enabled = true;
            mDaojishiHorizontalBKGImg.enabled = true;
            IsRecetCount = false;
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
            mDaojishiStopTextV.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_DEALING);
            mDaojishiStopTextV.color = Color.black;
            mDaojishiVerticalBKGImg.color = StartDealingBgImgColor;
            mDaojishiHorizontalBKGImg.color = StartDealingBgImgColor;
        }

        /// <summary>
        /// Sets the info label to the start text before starting the count, so the label is in
        /// place when the texts are shown.
        /// </summary>
        public void WaitingToStartGameText(int delayTime, int maxTime)
        {
            mDaojishiInfoTextH.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_START);
            mDaojishiInfoTextV.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_START);
            StartTimerAction(delayTime, maxTime);
        }

        /// <summary>
        /// Drops the Inspector references and the tween list when the object is destroyed.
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
        /// Re-syncs the count from outside; values outside 0 to 80 are ignored. It turns counting
        /// back on and forces an immediate step, which decrements at once, so 30 shows as (29) on
        /// the next frame.
        /// </summary>
        public void UpdateCountDown(int currentTime)
        {
            if (TimeClip[0] >= currentTime && currentTime >= TimeClip[3])
            {
                CurTimeCount = currentTime;
                IsRecetCount = true;
                IsCount = true;
            }

        }

        /// <summary>
        /// Each side's number is written only when that side's name text is assigned too. With
        /// onTween the number rolls to the new value through ChangeValueTo after delayTime seconds;
        /// otherwise it is set at once.
        /// </summary>
        public void SetPlayerInfo(string name, Int64 value, bool onTween, float delayTime)
        {
            if (mPlayerInfoTextH)
            {
                mPlayerInfoTextH.text = name;
                if (mPlayerNumbTextH)
                {
                    if (onTween)
                    {
                        ChangeValueTo(mPlayerNumbTextH, value, delayTime);
                    }
                    else
                    {
                        mPlayerNumbTextH.text = CoinFormat.Grouped(value);
                    }
                }
            }
            if (mPlayerInfoTextV)
            {
                mPlayerInfoTextV.text = name;
                if (mPlayerNumbTextV)
                {
                    if (onTween)
                    {
                        ChangeValueTo(mPlayerNumbTextV, value, delayTime);
                    }
                    else
                    {
                        mPlayerNumbTextV.text = CoinFormat.Grouped(value);
                    }
                }
            }

        }
        /// <summary>
        /// Writes the period string to whichever of the two texts are assigned.
        /// </summary>
        public void SetPeriode(string str)
        {
            if (mPeriodeTextH)
            {
                mPeriodeTextH.text = str;
            }
            if (mPeriodeTextV)
            {
                mPeriodeTextV.text = str;

            }
        }
        /// <summary>
        /// Same body as SetPlayerInfo.
        /// </summary>
        public void SetPlayerInfoX(string name, Int64 value, bool onTween, float delayTime)
        {
            if (mPlayerInfoTextH)
            {
                mPlayerInfoTextH.text = name;
                if (mPlayerNumbTextH)
                {
                    if (onTween)
                    {
                        ChangeValueTo(mPlayerNumbTextH, value, delayTime);
                    }
                    else
                    {
                        mPlayerNumbTextH.text = CoinFormat.Grouped(value);
                    }
                }
            }
            if (mPlayerInfoTextV)
            {
                mPlayerInfoTextV.text = name;
                if (mPlayerNumbTextV)
                {
                    if (onTween)
                    {
                        ChangeValueTo(mPlayerNumbTextV, value, delayTime);
                    }
                    else
                    {
                        mPlayerNumbTextV.text = CoinFormat.Grouped(value);
                    }
                }
            }
        }
        /// <summary>
        /// Unlike the player info setters, nothing is written unless both bet texts are assigned.
        /// </summary>
        public void SetConfirmBet(Int64 value, bool onTween, float delayTime = 0f)
        {
            if (mConfirmBetTextH && mConfirmBetTextV)
            {
                if (onTween)
                {
                    ChangeValueTo(mConfirmBetTextH, value, delayTime);
                    ChangeValueTo(mConfirmBetTextV, value, delayTime);
                }
                else
                {
                    mConfirmBetTextH.text = CoinFormat.Grouped(value);
                    mConfirmBetTextV.text = CoinFormat.Grouped(value);
                }
            }
        }
        /// <summary>
        /// Same body as SetBankerLimit.
        /// </summary>
        public void SetLimitInfo(Int64 a, Int64 b)
        {
            if (mLimitInfoTextH)
            {
                mLimitInfoTextH.text = CoinFormat.Grouped(a) + "-" + CoinFormat.Grouped(b);
            }
            if (mLimitInfoTextV)
            {
                mLimitInfoTextV.text = CoinFormat.Grouped(a) + "-" + CoinFormat.Grouped(b);

            }

        }

        /// <summary>
        /// Same body as ShowDealingText.
        /// </summary>
        public void SetDelearReset()
        {
            mDaojishiVerticalBKGImg.enabled = true;
            mDaojishiHorizontalBKGImg.enabled = true;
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
        public void SetConfirmBetX(Int64 value, bool onTween, float delayTime = 0f)
        {
            if (mConfirmBetTextH && mConfirmBetTextV)
            {
                if (onTween)
                {
                    ChangeValueTo(mConfirmBetTextH, value, delayTime);
                    ChangeValueTo(mConfirmBetTextV, value, delayTime);
                }
                else
                {
                    mConfirmBetTextH.text = CoinFormat.Grouped(value);
                    mConfirmBetTextV.text = CoinFormat.Grouped(value);
                }
            }
        }
        /// <summary>
        /// Kills every tween still in the list and empties it. Kill does not run OnComplete, so a
        /// text keeps whatever value its tween last wrote.
        /// </summary>
        public void StopTween()
        {
            UnityEngine.MonoBehaviour.print("text info stop tween now");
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
        /// No null check, so mTitleText must be assigned.
        /// </summary>
        public void SetDealer_Title(string a)
        {
            mTitleText.text = a;

        }

        /// <summary>
        /// Shows the stop text on teal and sets up a final step. With CurTimeCount at 0 and
        /// IsRecetCount set, if counting is on, the next Update takes 0 to -1, clears IsCount and
        /// raises OpenGameResult_Event, while IsResultBgImgColor keeps the background teal. If
        /// counting is off, the flags wait until it is turned back on.
        /// </summary>
        public void ShowResultText()
        {
            mDaojishiVerticalBKGImg.enabled = true;
            mDaojishiHorizontalBKGImg.enabled = true;
            CurTimeCount = 0;
            IsRecetCount = true;
            IsResultBgImgColor = true;
            mDaojishiInfoTextH.enabled = false;
            mDaojishiInfoTextV.enabled = false;
            mDaojishiNumTextH.enabled = false;
            mDaojishiNumTextV.enabled = false;
            mDaojishiStopTextH.enabled = true;
            mDaojishiStopTextH.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_STOP);
            mDaojishiStopTextH.color = Color.black;
            mDaojishiStopTextV.enabled = true;
            mDaojishiStopTextV.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_STOP);
            mDaojishiStopTextV.color = Color.black;
            mDaojishiVerticalBKGImg.color = StartDealingBgImgColor;
            mDaojishiHorizontalBKGImg.color = StartDealingBgImgColor;
            IsStartDealing = true;
            CountForDealingSHow = Time.realtimeSinceStartup + StartDealingShowTextTime;

        }
        /// <summary>
        /// Same body as UpdateCountDown.
        /// </summary>
        public void UpdateCountDownX(int currentTime)
        {
            if (TimeClip[0] >= currentTime && currentTime >= TimeClip[3])
            {
                CurTimeCount = currentTime;
                IsRecetCount = true;
                IsCount = true;
            }

        }
        /// <summary>
        /// True pauses the count and false resumes it; the current value is kept.
        /// </summary>
        public void SetTimerControl(bool isON)
        {
            IsCount = !isON;
        }

        /// <summary>
        /// Same body as StartTimerAction.
        /// </summary>
        public void StartTimerActionX(int delayTime, int maxTime)
        {
            CountForDealingSHow = 0;
            IsStartDealing = false;
            CurCount = Time.realtimeSinceStartup;
            IsCount = true;
            this.CurTimeCount = maxTime;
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
        /// Zero counts with the wins and shows green; only negative totals are red.
        /// </summary>
        public void SetPlayerWinLose(Int64 winlose = 0)
        {
            mWinLoseText.text = CoinFormat.Grouped(winlose);
            if (winlose >= 0)
            {
                mWinLoseText.color = Color.green;
            }
            else
            {
                mWinLoseText.color = Color.red;
            }
        }

        /// <summary>
        /// Same as WaitingToStartGameText.
        /// </summary>
        public void WaitingToStartGameTextX(int delayTime, int maxTime)
        {
            mDaojishiInfoTextH.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_START);
            mDaojishiInfoTextV.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_START);
            StartTimerActionX(delayTime, maxTime);
        }

        /// <summary>
        /// Same body as SetPlayerWinLose.
        /// </summary>
        public void SetPlayerWinLoseX(Int64 winlose = 0)
        {
            mWinLoseText.text = CoinFormat.Grouped(winlose);
            if (winlose >= 0)
            {
                mWinLoseText.color = Color.green;
            }
            else
            {
                mWinLoseText.color = Color.red;
            }
        }

        /// <summary>
        /// Same body as SetTimerControl: true pauses.
        /// </summary>
        public void SetTimerControlX(bool isON)
        {
            IsCount = !isON;
        }

        /// <summary>
        /// Same body as StopTween.
        /// </summary>
        public void StopTweenX()
        {
            UnityEngine.MonoBehaviour.print("text info stop tween now");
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
        /// Same body as SetDealer_Title, with no null check.
        /// </summary>
        public void SetDealer_TitleX(string a)
        {
            mTitleText.text = a;
        }

        /// <summary>
        /// Same body as ShowResultText.
        /// </summary>
        public void ShowResultTextX()
        {
            mDaojishiVerticalBKGImg.enabled = true;
            mDaojishiHorizontalBKGImg.enabled = true;
            CurTimeCount = 0;
            IsRecetCount = true;
            IsResultBgImgColor = true;
            mDaojishiInfoTextH.enabled = false;
            mDaojishiInfoTextV.enabled = false;
            mDaojishiNumTextH.enabled = false;
            mDaojishiNumTextV.enabled = false;
            mDaojishiStopTextH.enabled = true;
            mDaojishiStopTextH.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_STOP);
            mDaojishiStopTextH.color = Color.black;
            mDaojishiStopTextV.enabled = true;
            mDaojishiStopTextV.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_STOP);
            mDaojishiStopTextV.color = Color.black;
            mDaojishiVerticalBKGImg.color = StartDealingBgImgColor;
            mDaojishiHorizontalBKGImg.color = StartDealingBgImgColor;
            IsStartDealing = true;
            CountForDealingSHow = Time.realtimeSinceStartup + StartDealingShowTextTime;
        }

        /// <summary>
        /// Like WaitingToStartGameTextX, but with the waiting label.
        /// </summary>
        public void ShowWaitingTimerTextX(int delayTime, int maxTime)
        {
            mDaojishiInfoTextH.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_WAITE);
            mDaojishiInfoTextV.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_WAITE);
            StartTimerActionX(delayTime, maxTime);
        }

        /// <summary>
        /// Same body as SetPeriode.
        /// </summary>
        public void SetPeriodeX(string str)
        {
            if (mPeriodeTextH)
            {
                mPeriodeTextH.text = str;
            }
            if (mPeriodeTextV)
            {
                mPeriodeTextV.text = str;
            }
        }

        /// <summary>
        /// Same body as OpenStartDealingText.
        /// </summary>
        public void OpenStartDealingTextX()
        {
            mDaojishiVerticalBKGImg.enabled = true;
            mDaojishiHorizontalBKGImg.enabled = true;
            IsRecetCount = false;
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
            mDaojishiStopTextV.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_DEALING);
            mDaojishiStopTextV.color = Color.black;
            mDaojishiVerticalBKGImg.color = StartDealingBgImgColor;
            mDaojishiHorizontalBKGImg.color = StartDealingBgImgColor;
        }

        /// <summary>
        /// Same as ShowWaitingTimerTextX; both start the count through StartTimerActionX.
        /// </summary>
        public void ShowWaitingTimerText(int delayTime, int maxTime)
        {
            mDaojishiInfoTextH.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_WAITE);
            mDaojishiInfoTextV.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_WAITE);
            StartTimerActionX(delayTime, maxTime);
        }
    }

}
