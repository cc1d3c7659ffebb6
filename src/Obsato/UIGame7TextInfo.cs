/*
 * Drives a table panel's labels, most of them in H and V pairs that always get the same value:
 * player account and balance, bet totals, limits, period, a wall clock and a countdown with a
 * colour ramp. Update polls Time.realtimeSinceStartup. It refreshes the clock once a second and,
 * while IsCount is set, steps CurTimeCount down by one each second, or at once when IsRecetCount
 * is raised. StartCount, RectCount and PauseCount start, reset and hold the countdown, while
 * StopCount, StartDealing and HideForResult swap it for phase text and background colours. Amount
 * labels can animate through LetTextNumberJump, whose tweens are kept in TweenerLst so StopTween
 * can kill them.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Obsato
{
    public class UIGame7TextInfo : MonoBehaviour
    {
        [SerializeField]
        private Text mTitleText;
        [SerializeField]
        private Text mPlayerInfoTextH;
        [SerializeField]
        private Text mPlayerInfoTextV;
        [SerializeField]
        private Text mPlayerNumbTextH;
        [SerializeField]
        private Text mPlayerNumbTextV;
        [SerializeField]
        private Image mPlayerHeadImage;
        [SerializeField]
        private Text mTotalChipsTextH;
        [SerializeField]
        private Text mTotalChipsTextV;
        [SerializeField]
        private Text mConfirmBetTextH;
        [SerializeField]
        private Text mConfirmBetTextV;
        [SerializeField]
        private Text mLimitInfoTextH;
        [SerializeField]
        private Text mLimitInfoTextV;
        [SerializeField]
        private Text mPeriodeTextH;
        [SerializeField]
        private Text mPeriodeTextV;
        [SerializeField]
        private Text mPeriodeLiveText;
        [SerializeField]
        private Text mTimeInfoText;
        [SerializeField]
        private Text mDaojishiInfoTextH;
        [SerializeField]
        private Text mDaojishiInfoTextV;
        [SerializeField]
        private Text mDaojishiStopTextH;
        [SerializeField]
        private Text mDaojishiStopTextV;
        [SerializeField]
        private Text mDaojishiNumTextH;
        [SerializeField]
        private Text mDaojishiNumTextV;
        [SerializeField]
        private Text mWinLoseText;
        [SerializeField]
        private Image mDaojishiLeftImg;
        [SerializeField]
        private Image mDaojishiRightImg;
        [SerializeField]
        private Image mDaojishiQuanImg;
        [SerializeField]
        private Image mDaojishiVerticalBKGImg;
        /// <summary>
        /// Shown by every phase method, and hidden again together with the V stop text three
        /// seconds after StopCount or StartDealing.
        /// </summary>
        [SerializeField]
        private GameObject mBuzhidaoshishaRoot;
        /// <summary>
        /// Real time at or after which the next countdown step runs; each step pushes it one second
        /// ahead.
        /// </summary>
        private float CurCount;
        /// <summary>
        /// Real time of the next clock refresh.
        /// </summary>
        private float TimeCount;
        private bool IsChangeColor;
        /// <summary>
        /// Forces a countdown step on the next Update regardless of CurCount, and is cleared as
        /// soon as that step runs.
        /// </summary>
        private bool IsRecetCount;
        private bool IsCount;
        /// <summary>
        /// Gates the tick sound; the first step after it is cleared only sets it again, so ticking
        /// resumes one step later.
        /// </summary>
        private bool IsTick;
        private bool IsTimer;
        /// <summary>
        /// Colour thresholds in seconds, high to low: above index 1 the ramp runs green to yellow,
        /// above index 2 yellow to red, otherwise red. Index 0 also scales the bar width, and
        /// indexes 0 and 3 bound RectCount.
        /// </summary>
        private float[] TimeClip = new float[4] { 80.0f, 40.0f, 15.0f, 0.0f };
        /// <summary>
        /// Seconds left on the countdown; after each step it is clamped back to zero or above.
        /// </summary>
        private float CurTimeCount = 80.0f;
        private bool IsResultBgImgColor;
        private bool IsStartDealing;
        private float CountForDealingSHow;
        /// <summary>
        /// Seconds the V stop text, V background and mBuzhidaoshishaRoot stay visible after
        /// StopCount or StartDealing.
        /// </summary>
        private float StartDealingShowTextTime = 3.0f;
        /// <summary>
        /// Background of the V countdown after HideForResult.
        /// </summary>
        private Color ResultStatusBgImgColor = new Color(255 / 255.0f, 194 / 255.0f, 0 / 255.0f);
        /// <summary>
        /// Background set by StopCount and StartDealing, and kept for one step after StopCount in
        /// place of the ramp colour.
        /// </summary>
        private Color StartDealingBgImgColor = new Color(6 / 255.0f, 185 / 255.0f, 191 / 255.0f);
        /// <summary>
        /// Tweens from LetTextNumberJump, kept so StopTween can kill them; finished tweens stay in
        /// the list until it is cleared.
        /// </summary>
        private List<Tweener> TweenerLst = new List<Tweener>();
        /// <summary>
        /// Animates a label from the amount it shows to end and returns the tween, or null when the
        /// text can't be read as a number or already equals end. Only the part after the last ':'
        /// is parsed, with commas removed: "1,250" with end 2000 tweens 1250 up to 2000. A time of
        /// -1 means the configured default duration.
        /// </summary>
        private Tweener LetTextNumberJump(Text tx, long end, float delay = 0.0f, float time = -1f)
        {
            if (time == -1)
            {
                time = UIGame7Config.TWEEN_TIME_TEXTJUMP;
            }
            long current = 0;
            string[] parts = tx.text.Split(':');
            if (!long.TryParse(parts[parts.Length - 1].Replace(",", ""), out current))
            {
                return null;
            }
            if (current == end)
            {
                return null;
            }
            Tweener t = null;
            // DOTween interpolates a float, so each frame's value is truncated to a whole amount;
            // a float can't hold every large long exactly, so the completion callback writes the
            // exact end value.
            t = DOTween.To(value => { long i = (long)value; tx.text = CoinFormat.Grouped(i); }, current, end, time)
                .SetDelay(delay)
                .OnComplete(() => { tx.text = CoinFormat.Grouped(end); });
            // Registered before returning, so StopTween can reach the tween even when the caller
            // ignores the result.
            TweenerLst.Add(t);
            return t;
        }

        private void Update()
        {
            // Refreshes the clock at most once per second of real time rather than every frame.
            if (this.TimeCount <= Time.realtimeSinceStartup)
            {
                this.TimeCount = Time.realtimeSinceStartup + 1f;
                this.mTimeInfoText.text = System.DateTime.Now.ToString("HH:mm:ss");
            }
            // A step runs when its second is due or when a reset asked for one at once, but only
            // while counting is on.
            if (this.IsCount && (this.CurCount <= Time.realtimeSinceStartup || this.IsRecetCount))
            {
                this.IsRecetCount = false;

                // The check comes before the decrement, so counts 11 down to 1 tick and the
                // displayed values 10 down to 0 each come with a sound; 5 becoming 4 ticks.
                if (1f <= this.CurTimeCount && this.CurTimeCount <= 11f && this.IsTick)
                {
                    SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_TICK));
                }
                else
                {
                    // First step after IsTick was cleared: no sound, but the flag is set so the
                    // next step ticks.
                    if (!this.IsTick) this.IsTick = true;
                    if (!this.IsTimer) this.IsTimer = true;
                }

                // Once the count goes below zero this branch is skipped and colours stop updating.
                // A value of -1 skips the ramp but is still shown as 0 after the clamp.
                if (this.CurTimeCount >= 0f)
                {
                    this.CurTimeCount = this.CurTimeCount - 1f;
                    if (this.CurTimeCount < 0)
                    {
                        // Counting from 0 ends here: the countdown stops itself, silences ticks
                        // and shows the expiry tip once, and the clamp below turns the -1 back
                        // into 0 for display.
                        this.IsCount = false;
                        this.IsTick = false;

                        UIGame7Root.Instance.ShowTipsWithTime0();
                    }

                    this.IsChangeColor = true;
                    // The next step is scheduled a full second from now, whether this step came
                    // from the timer or from IsRecetCount.
                    CurCount = Time.realtimeSinceStartup + 1f;

                }
                else
                {
                    this.IsChangeColor = false;
                }

                // Unity's Clamp tests the minimum first, so -1 becomes 0 even though the maximum
                // is also -1; positive counts pass through unchanged.
                this.CurTimeCount = Mathf.Clamp(this.CurTimeCount, 0f, this.CurTimeCount);

                this.mDaojishiNumTextH.text = this.CurTimeCount + "";
                this.mDaojishiNumTextV.text = this.CurTimeCount + "";

                if (this.IsChangeColor)
                {
                    Color color = Color.green;
                    float g = 0;
                    // Count 60 gives red (80-60)/40 = 0.5 on green, so (0.5,1,0); count 20 gives
                    // green 1 - 20/25 = 0.2 on yellow, so (1,0.2,0). Counts of 15 and below, and
                    // also counts above 80, fall to the last branch and show red.
                    if (TimeClip[0] >= this.CurTimeCount && this.CurTimeCount > TimeClip[1])
                    {
                        color = Color.green;
                        g = (1f * (TimeClip[0] - this.CurTimeCount)) / (TimeClip[0] - TimeClip[1]);
                        color.r = g;
                    } else if (TimeClip[1] >= this.CurTimeCount && this.CurTimeCount > TimeClip[2])
                    {
                        color = new Color(1f, 1f, 0);
                        g = 1f - (1f * (TimeClip[1] - this.CurTimeCount)) / (TimeClip[1] - TimeClip[2]);
                        color.g = g;
                    }
                    else
                    {
                        color = Color.red;
                    }
                    this.mDaojishiInfoTextH.color = color;

                    if (this.mDaojishiLeftImg) this.mDaojishiLeftImg.color = color;
                    if (this.mDaojishiRightImg) this.mDaojishiRightImg.color = color;
                    this.mDaojishiQuanImg.color = color;
                    this.mDaojishiNumTextH.color = color;

                    // Right after StopCount the V background keeps the dealing colour for this one
                    // step instead of the ramp colour, and the flag is then cleared.
                    this.mDaojishiVerticalBKGImg.color = this.IsResultBgImgColor ? StartDealingBgImgColor : color;
                    if (this.IsResultBgImgColor)
                    {
                        IsResultBgImgColor = false;
                    }

                    // Bar width scales with the count: 40 seconds gives 65 × 40 / 80 = 32.5 at
                    // height 18. Start clears both bar image references, so after Start these
                    // guarded lines do nothing.
                    float h = 65f * (this.CurTimeCount / TimeClip[0]);
                    if (this.mDaojishiLeftImg) this.mDaojishiLeftImg.rectTransform.sizeDelta = new Vector2(h, 18);
                    if (this.mDaojishiRightImg) this.mDaojishiRightImg.rectTransform.sizeDelta = new Vector2(h, 18);
                }
            }

            // Three seconds after StopCount or StartDealing the V stop text, V background and
            // mBuzhidaoshishaRoot are hidden, while the H stop text stays.
            if (this.IsStartDealing && this.CountForDealingSHow < Time.realtimeSinceStartup)
            {
                this.mDaojishiStopTextV.enabled = false;
                this.mDaojishiVerticalBKGImg.enabled = false;
                this.mBuzhidaoshishaRoot.gameObject.SetActive(false);
                this.IsStartDealing = false;
            }
        }

        /// <summary>
        /// Each side's balance label is only written when that side's account label exists; with
        /// jump set, the balance animates after delay f instead of being set at once.
        /// </summary>
        public void SetPlayerInfoText(string account, long numb, bool jump = false, float f = 0f)
        {
            if (this.mPlayerInfoTextH)
            {
                this.mPlayerInfoTextH.text = account;
                if (this.mPlayerNumbTextH)
                {
                    if (jump)
                    {
                        LetTextNumberJump(this.mPlayerNumbTextH, numb, f);
                    }
                    else
                    {
                        this.mPlayerNumbTextH.text = CoinFormat.Grouped(numb);
                    }
                }
            }

            if (this.mPlayerInfoTextV)
            {
                this.mPlayerInfoTextV.text = account;
                if (this.mPlayerNumbTextV)
                {
                    if (jump)
                    {
                        LetTextNumberJump(this.mPlayerNumbTextV, numb, f);
                    }
                    else
                    {
                        this.mPlayerNumbTextV.text = CoinFormat.Grouped(numb);
                    }
                }
            }
        }

        /// <summary>
        /// Ends the countdown and shows the stop text. Zeroing CurTimeCount with IsRecetCount makes
        /// a still running count take one more step on the next Update, which fires the expiry tip
        /// and ends counting; IsResultBgImgColor keeps the dealing background through that step.
        /// </summary>
        public void StopCount()
        {
            mDaojishiVerticalBKGImg.enabled = true;
            this.CurTimeCount = 0f;
            this.IsRecetCount = true;

            this.IsResultBgImgColor = true;
            this.mDaojishiInfoTextH.enabled = false;
            this.mDaojishiInfoTextV.enabled = false;
            if (this.mDaojishiQuanImg) this.mDaojishiQuanImg.rectTransform.parent.gameObject.SetActive(false);
            this.mDaojishiNumTextH.enabled = false;
            this.mDaojishiNumTextV.enabled = false;
            this.mDaojishiStopTextH.enabled = true;
            this.mDaojishiStopTextH.text = LocManager.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_STOP);
            this.mDaojishiStopTextH.color = Color.black;
            this.mDaojishiStopTextV.enabled = true;
            this.mDaojishiStopTextV.text = LocManager.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_STOP);
            this.mDaojishiStopTextV.color = Color.black;
            this.mDaojishiVerticalBKGImg.color = StartDealingBgImgColor;
            this.mBuzhidaoshishaRoot.gameObject.SetActive(true);

            // Arms the delayed hide in Update, three seconds from now.
            this.IsStartDealing = true;
            this.CountForDealingSHow = Time.realtimeSinceStartup + this.StartDealingShowTextTime;

        }

        /// <summary>
        /// Shows the countdown and starts it from b seconds. CurCount is set to now, so the first
        /// step runs on the next Update: b = 30 is shown as 29 at once and then counts down one per
        /// second.
        /// </summary>
        public void StartCount(int a, int b)
        {
            // Cancels any pending delayed hide from StopCount or StartDealing, so it can't hide
            // the fresh countdown.
            this.CountForDealingSHow = 0;
            this.IsStartDealing = false;

            this.CurCount = Time.realtimeSinceStartup;
            this.IsCount = true;
            this.CurTimeCount = (float)b;

            this.mDaojishiInfoTextH.enabled = true;
            this.mDaojishiInfoTextV.enabled = true;
            if (this.mDaojishiQuanImg) this.mDaojishiQuanImg.rectTransform.parent.gameObject.SetActive(true);
            this.mDaojishiNumTextH.enabled = true;
            this.mDaojishiNumTextV.enabled = true;
            this.mDaojishiStopTextH.enabled = false;
            this.mDaojishiStopTextV.enabled = false;
            this.mBuzhidaoshishaRoot.gameObject.SetActive(true);
            this.mDaojishiVerticalBKGImg.enabled = true;

        }

        /// <summary>
        /// Sets the countdown caption to the start text, then starts the count.
        /// </summary>
        public void CountForStart(int a, int b)
        {
            this.mDaojishiInfoTextH.text = LocManager.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_START);
            this.mDaojishiInfoTextV.text = LocManager.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_START);
            this.StartCount(a, b);
        }

        /// <summary>
        /// Sets the countdown caption to the waiting text, then starts the count.
        /// </summary>
        public void CountForWaite(int a, int b)
        {
            this.mDaojishiInfoTextH.text = LocManager.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_WAITE);
            this.mDaojishiInfoTextV.text = LocManager.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_WAITE);
            this.StartCount(a, b);
        }

        /// <summary>
        /// Writes the two confirmed-bet labels only when both exist; with jump set, they animate
        /// after delay f.
        /// </summary>
        public void SetConfirmBetText(long numb, bool jump, float f = 0.0f)
        {
            if (this.mConfirmBetTextH && this.mConfirmBetTextV)
            {
                if (jump)
                {
                    LetTextNumberJump(this.mConfirmBetTextH, numb, f);
                    LetTextNumberJump(this.mConfirmBetTextV, numb, f);
                }
                else
                {
                    this.mConfirmBetTextH.text = CoinFormat.Grouped(numb);
                    this.mConfirmBetTextV.text = CoinFormat.Grouped(numb);
                }
            }
        }

        /// <summary>
        /// Shows the limits as a and b, each formatted by UIGame7Config.GetKg and joined with a
        /// dash.
        /// </summary>
        public void SetLimitText(long a, long b)
        {
            if (this.mLimitInfoTextH)
            {
                this.mLimitInfoTextH.text = UIGame7Config.GetKg(a) + "-" + UIGame7Config.GetKg(b);
            }

            if (this.mLimitInfoTextV)
            {
                this.mLimitInfoTextV.text = UIGame7Config.GetKg(a) + "-" + UIGame7Config.GetKg(b);
            }
        }

        /// <summary>
        /// The live label gets the localized period caption in front of str.
        /// </summary>
        public void SetPeriodeText(string str)
        {
            if (this.mPeriodeTextH)
            {
                this.mPeriodeTextH.text = str;
            }

            if (this.mPeriodeTextV)
            {
                this.mPeriodeTextV.text = str;
            }

            if (this.mPeriodeLiveText)
            {
                this.mPeriodeLiveText.text = LocManager.GetInstance().GetText(LocKey.KEY_OBSATO_TEXT_PERIODE) + str;
            }
        }

        /// <summary>
        /// Shows dealing text in place of the countdown and arms the three-second hide. It zeroes
        /// CurTimeCount and clears IsRecetCount but leaves IsCount as it was, so a running count
        /// takes its next timed step from zero.
        /// </summary>
        public void StartDealing()
        {
            this.mDaojishiVerticalBKGImg.enabled = true;
            this.IsRecetCount = false;
            this.CurTimeCount = 0f;
            this.IsStartDealing = true;
            this.CountForDealingSHow = Time.realtimeSinceStartup + this.StartDealingShowTextTime;
            this.mDaojishiInfoTextH.enabled = false;
            this.mDaojishiInfoTextV.enabled = false;
            if (this.mDaojishiQuanImg) this.mDaojishiQuanImg.rectTransform.parent.gameObject.SetActive(false);
            this.mDaojishiNumTextH.enabled = false;
            this.mDaojishiNumTextV.enabled = false;
            this.mDaojishiStopTextH.enabled = true;
            this.mDaojishiStopTextH.text = LocManager.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_DEALING);
            this.mDaojishiStopTextH.color = Color.black;
            this.mDaojishiStopTextV.enabled = true;
            this.mDaojishiStopTextV.text = LocManager.GetInstance().GetText(LocKey.KEY_OBSATO_TIME_DEALING);
            this.mDaojishiStopTextV.color = Color.black;
            this.mDaojishiVerticalBKGImg.color = StartDealingBgImgColor;
            this.mBuzhidaoshishaRoot.gameObject.SetActive(true);
        }

        /// <summary>
        /// Hides the countdown and stop text and gives the V background the result colour; clearing
        /// IsStartDealing keeps a pending delayed hide from taking that background away.
        /// </summary>
        public void HideForResult()
        {
            mDaojishiVerticalBKGImg.enabled = true;
            // A value below zero together with a cleared IsCount stops all further steps, so the
            // expiry tip does not fire again and the result colour stays.
            this.CurTimeCount = -1f;
            this.IsCount = false;
            this.IsRecetCount = false;
            this.IsStartDealing = false;
            this.mDaojishiInfoTextH.enabled = false;
            this.mDaojishiInfoTextV.enabled = false;
            if (this.mDaojishiQuanImg) this.mDaojishiQuanImg.rectTransform.parent.gameObject.SetActive(false);
            this.mDaojishiNumTextH.enabled = false;
            this.mDaojishiNumTextV.enabled = false;
            this.mDaojishiStopTextH.enabled = false;
            this.mDaojishiStopTextV.enabled = false;
            this.mDaojishiVerticalBKGImg.color = ResultStatusBgImgColor;
            this.mBuzhidaoshishaRoot.gameObject.SetActive(true);
        }

        /// <summary>
        /// With jump set, both labels animate at once with no delay.
        /// </summary>
        public void SetTotalBetText(long numb, bool jump = false, float f = 0f)
        {
            if (this.mTotalChipsTextH && this.mTotalChipsTextV)
            {
                if (jump)
                {
                    LetTextNumberJump(this.mTotalChipsTextH, numb,0f);
                    LetTextNumberJump(this.mTotalChipsTextV, numb,0f);
                }
                else
                {
                    this.mTotalChipsTextH.text = CoinFormat.Grouped(numb);
                    this.mTotalChipsTextV.text = CoinFormat.Grouped(numb);
                }
            }
        }

        public void SetTitle(string titelStr)
        {
            this.mTitleText.text = titelStr;
        }

        /// <summary>
        /// Drops the references to the serialized widgets and to the tween list when the component
        /// is destroyed.
        /// </summary>
        private void OnDestroy()
        {
            this.mPlayerInfoTextH = null;
            this.mPlayerInfoTextV = null;
            this.mPlayerNumbTextH = null;
            this.mPlayerNumbTextV = null;
            this.mTotalChipsTextH = null;
            this.mTotalChipsTextV = null;
            this.mConfirmBetTextH = null;
            this.mConfirmBetTextV = null;
            this.mLimitInfoTextH = null;
            this.mLimitInfoTextV = null;
            this.mPeriodeTextH = null;
            this.mPeriodeTextV = null;
            this.mTimeInfoText = null;
            this.mDaojishiInfoTextH = null;
            this.mDaojishiInfoTextV = null;
            this.mDaojishiStopTextH = null;
            this.mDaojishiStopTextV = null;
            this.mDaojishiNumTextH = null;
            this.mDaojishiNumTextV = null;
            this.mDaojishiLeftImg = null;
            this.mDaojishiRightImg = null;
            this.mDaojishiQuanImg = null;
            this.mDaojishiVerticalBKGImg = null;
            this.mBuzhidaoshishaRoot = null;
            this.TweenerLst = null;
        }

        /// <summary>
        /// Sets the head image from the account's icon number, 0 when there is no account info or
        /// the icon string is null or empty; a non-numeric icon string makes int.Parse throw.
        /// </summary>
        private void Start()
        {
            if (this.mPlayerHeadImage)
            {
                int icon = 0;
                ClientProto.AccountBaseInfo accountBaseInfo = LoginManager.GetInstance().GetAccountBaseInfo();
                if (accountBaseInfo != null)
                {
                    string iconStr = accountBaseInfo.icon;

                    if (iconStr == null || (iconStr != null && iconStr.Length == 0))
                    {
                        icon = 0;
                    }
                    else
                    {
                        icon = int.Parse(iconStr);
                    }
                }
                // The icon number goes to PageManager.baz, and the sprite it returns becomes the
                // head image.
                Sprite head = PageManager.baz(icon);
                this.mPlayerHeadImage.sprite = head;
            }
            // Both bar image references are cleared here, so Update's guarded colour and width
            // changes for them are skipped from then on.
            if (this.mDaojishiRightImg)
            {
                this.mDaojishiRightImg = null;
            }
            if (this.mDaojishiLeftImg)
            {
                this.mDaojishiLeftImg = null;
            }
        }

        /// <summary>
        /// Only toggles IsCount; CurCount is kept, so on resume a step runs at once if its second
        /// has already passed.
        /// </summary>
        public void PauseCount(bool pause)
        {
            this.IsCount = !pause;
        }

        /// <summary>
        /// Accepts only 0 to 80, the range from TimeClip[3] to TimeClip[0], and ignores other
        /// values. The forced step decrements at once, so RectCount(30) shows 29 on the next
        /// Update.
        /// </summary>
        public void RectCount(int a)
        {
            if (TimeClip[0] >= a && a >= TimeClip[3])
            {
                this.CurTimeCount = (float)a;
                this.IsRecetCount = true;
                this.IsCount = true;
            }
        }

        /// <summary>
        /// Kills every tween started by LetTextNumberJump and empties the list; a killed tween's
        /// completion callback doesn't run, so its label keeps the amount it last showed.
        /// </summary>
        public void StopTween()
        {
            print("text info stop tween now");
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
        /// Zero counts as a win and shows green; only negative totals are red.
        /// </summary>
        public void SetWinLose(long total = 0)
        {
            this.mWinLoseText.text = CoinFormat.Grouped(total);
            if (total >= 0)
            {
                this.mWinLoseText.color = Color.green;
            }
            else
            {
                this.mWinLoseText.color = Color.red;
            }
        }
    }
}
