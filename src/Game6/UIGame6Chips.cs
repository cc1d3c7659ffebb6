/*
 * Drives the chip and jackpot panel of a seven-card poker screen. It shows bet amounts, a ten-row
 * payout table keyed by hand type, the bonus, shadow bonus, credit and cash figures, and plays the
 * win animations. Server state enters through SetChipsInfo and SetChipsCount, and single wins
 * through the Set*Win and End*Win calls. End*Win calls animate a figure down while credit counts
 * up, and return the seconds this takes. Every number is rendered by SetTextFormat. It is animated
 * either linearly by LetNumberJump or digit-group by digit-group by OnlyWinTextJump. Tweens are
 * kept in lists and in the mJappyTween slots so that StopTweens, StopJappyTween, Init and
 * OnDestroy can kill them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Poker7Proto;
using UnityEngine;
using UnityEngine.UI;

namespace Game6
{
    /// <summary>
    /// All UI references come from serialized fields. The tween lists are created lazily on first
    /// use and set back to null by StopTweens, so every user first applies a null-coalescing check.
    /// </summary>
    public class UIGame6Chips : MonoBehaviour
    {
        /// <summary>
        /// The ordinal order matters. Values 0 to 9 index both mJappyValueTexts and the children of
        /// mJackPotRoot. Several win calls turn a server id into a row with 10 - id, so id 10 maps
        /// to RoyalFlush and id 1 maps to AcePair.
        /// </summary>
        public enum enJoppyType
        {
            RoyalFlush,
            FiveOfKind,
            StraightFlush,
            FourOfKind,
            FullHouse,
            Flush,
            Straight,
            ThreeOfKind,
            TwoPair,
            AcePair
        }

        [SerializeField] private Text mTFFULText; //內容：FUL
        /// <summary>
        /// The credit number is not held in this text itself. It sits in the second Text returned
        /// by GetComponentsInChildren (index 1), because index 0 is this component, whose text is
        /// reset to the localized label.
        /// </summary>
        [SerializeField] private Text mTFCrditText; //內容：CRDIT
        [SerializeField] private Text mTFBetText; //內容：BET

        [SerializeField] private Text mBonusShadowText; //完成特定牌型後，文字與背景的暗光
        [SerializeField] private Text mCashText;
        [SerializeField] private Text mBonusCountText; //內容：FullHouse的獎金

        [SerializeField] private Text mCurCardTypeText; //顯示目前玩家手牌牌型

        /// <summary>
        /// Init and StopJappyTween hide this text by setting its alpha to 0. OnlyJPTextFlash then
        /// fades it in and out in a loop.
        /// </summary>
        [SerializeField] private Text mJappyPointText;
        /// <summary>
        /// SetChipsPrize fills these texts in reverse order, and the win paths index them with 10 -
        /// id. ResetColor walks this array's length while also indexing mChipsValueTexts, so that
        /// array must be at least as long.
        /// </summary>
        [SerializeField] private Text[] mChipsCountTexts;
        /// <summary>
        /// SetChipsShow writes the per-position bet amounts here and blanks any positions that have
        /// no bet.
        /// </summary>
        [SerializeField] private Text[] mChipsValueTexts;

        //4Fold、FullHou、Flush、Straight、3Fold、TwoPair、AcePair
        [SerializeField] private Text[] mJappyValueTexts;

        /// <summary>
        /// Its children follow enJoppyType order. Each child needs its own Text (the row label), a
        /// first child Text holding the row amount, and a "Mask" child Image whose alpha serves as
        /// the highlight.
        /// </summary>
        [SerializeField] private GameObject mJackPotRoot;

        /// <summary>
        /// SetJappyText and SetJappyTextWithAni give this colour to even rows, and white to odd
        /// rows.
        /// </summary>
        private Color TextColor_Yellow = new Color(1, 0.8f, 0.2f, 1);
        /// <summary>
        /// Only mJappyAniCor is ever started in this class. StopCor still stops and clears all
        /// three handles.
        /// </summary>
        private Coroutine mJappyAniCor, mJpTextAniCor, FullAniCor;
        /// <summary>
        /// Count-jump tweens are completed when killed by StopTweens. Text flash tweens are killed
        /// without completing, so their OnComplete, which restores alpha, does not run.
        /// </summary>
        private List<Tween> mTextFlashingTweenLst, mImgFlashingTweenLst, mCountJumpTweenLst;
        /// <summary>
        /// Slot 0 is the JP text flash. Slots 1 and 2 flash the start row's label and amount. Slots
        /// 3 and 4 flash the winning row's label and amount during the bonus animation.
        /// </summary>
        private Tween[] mJappyTween;
        /// <summary>
        /// Holds the flash on the shadow bonus text, so that setting the shadow bonus to 0 can stop
        /// it.
        /// </summary>
        private Tween mFullWinTween;
        private int mDefaultBlind, mCurBonusCount;

        /// <summary>
        /// Takes row 10 - id; for example, id 3 gives row 7. If that row's amount equals exactly
        /// half of nowAwardMoney, its parent label turns red. The chip count text at the same index
        /// then starts flashing.
        /// </summary>
        public void SetMurinWin(long value, int id, long nowAwardMoney)
        {
            print("murni win" + value);
            // GetComponentsInParent includes the component on the object itself first. So element
            // 0 is the value text, and element 1 is the row label above it. long.Parse throws if
            // the text is empty or not numeric once commas are removed.
            long curMoney = long.Parse(mJappyValueTexts[10 - id].GetComponentsInParent<Text>()[0].text.Replace(",", string.Empty));
            if (curMoney == nowAwardMoney / 2)
            {
                mJappyValueTexts[10 - id].GetComponentsInParent<Text>()[1].color = Color.red;
            }

            ControlTextFlashing(mChipsCountTexts[10 - id]);
        }

        //設定Jackpot式的下注額度
        public void SetChipsCount(SevenPokerGameState gameStatus, bool hasAni, int[] chips)
        {
            // count sums every bet, while tempValue is left holding the last bet. Example: bets
            // {5,5,5} give count 15, then 150 after the multiply by 10. The table multiplier
            // becomes 3 × 5 = 15.
            int count = 0;
            int tempValue = 0;
            if (chips != null)
            {
                for (int i = 0; i < chips.Length; i++)
                {
                    count += chips[i];
                    tempValue = chips[i];
                }
            }

            count *= 10;
            // Every betting or dealing phase shows the bets, the bonus and the payout table scaled
            // by the bet count and the last bet. Any other state clears the bonus and falls back
            // to base payouts. That fallback is the path Init takes with null chips.
            switch (gameStatus)
            {
                case SevenPokerGameState.enGameState_sendCard_1:
                case SevenPokerGameState.enGameState_waitBet_2: // 暗注
                    SetChipsShow(chips, mChipsValueTexts);
                    SetBonus(count, hasAni, 0);
                    SetJappyValue(chips.Length, enJoppyType.FourOfKind, hasAni, tempValue);
                    break;
                case SevenPokerGameState.enGameState_sendCard_2:
                case SevenPokerGameState.enGameState_waitBet_3:
                    SetChipsShow(chips, mChipsValueTexts);
                    SetBonus(count, hasAni, 0);
                    SetJappyValue(chips.Length, enJoppyType.FullHouse, hasAni, tempValue);
                    break;
                case SevenPokerGameState.enGameState_sendCard_3:
                case SevenPokerGameState.enGameState_waitBet_4:
                    SetChipsShow(chips, mChipsValueTexts);
                    SetBonus(count, hasAni, 0);
                    SetJappyValue(chips.Length, enJoppyType.FullHouse, hasAni, tempValue);
                    break;
                case SevenPokerGameState.enGameState_sendCard_4:
                case SevenPokerGameState.enGameState_waitCompareCard:
                    SetChipsShow(chips, mChipsValueTexts);
                    SetBonus(count, hasAni, 0);
                    SetJappyValue(chips.Length, enJoppyType.FullHouse, hasAni, tempValue);
                    break;
                default:
                    // A dealerCount of -1 makes SetJappyValue use a multiplier of 1, so the table
                    // shows the raw MergedJetton values.
                    SetJappyValue(-1, enJoppyType.FullHouse, hasAni, 1);
                    SetChipsShow(chips, mChipsValueTexts);
                    SetBonus(-1, false, 0);
                    break;
            }
        }

        private void OnDestroy()
        {
            // Tweens are killed before the references are cleared. Killing a count jump with
            // complete=true runs its OnComplete, which writes into the texts, so those texts must
            // still be set at that moment.
            StopTweens();
            DestroyText();
            DestroyGameObject();
            StopCor();
        }

        /// <summary>
        /// Lowers payout row id by value, floored at 0. For example, "1,000" with value 300 gives
        /// 700. The row turns red and counts down digit-wise. Returns the count duration in
        /// seconds.
        /// </summary>
        public float SetJappyWin(long value, int id)
        {
            long curMoney = long.Parse(mJappyValueTexts[id].text.Replace(",", string.Empty));
            curMoney = curMoney - value < 0 ? 0 : curMoney - value;
            mTFCrditText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_TEXT_CRDIT);
            mJappyValueTexts[id].color = Color.red;
            return OnlyWinTextJump(curMoney, mJappyValueTexts[id], true, false, null, 0);
        }

        /// <summary>
        /// Sets alpha to 0 and tweens it back to 1. isLoop gives an endless yoyo that never
        /// completes, so it stays in the list until something kills it. A single run restores full
        /// alpha on completion and drops itself from the list. A playTime of -1 selects the
        /// configured default.
        /// </summary>
        private Tween ControlTextFlashing(Text targetText, bool isLoop = true, float playTime = -1)
        {
            mTextFlashingTweenLst = mTextFlashingTweenLst ?? new List<Tween>();
            playTime = playTime == -1 ? UIGame6Config.TWEEN_FLASHING_TIME_TEXT : playTime;
            Color tempColor = targetText.GetComponent<Text>().color;
            targetText.GetComponent<Text>().color = new Color(tempColor.r, tempColor.g, tempColor.b, 0);
            Tween flashTween = null;
            // flashTween is read inside the closure. Its value is assigned before any callback can
            // run, so OnComplete removes the right tween.
            flashTween = DOTween.ToAlpha(() => targetText.GetComponent<Text>().color, x => targetText.GetComponent<Text>().color = x,
                    1, playTime).SetLoops(isLoop ? -1 : 1, LoopType.Yoyo)
                .OnComplete(() =>
                {
                    //------ OnTextFlashingEnd
                    targetText.GetComponent<Text>().color = new Color(tempColor.r, tempColor.g, tempColor.b, 1);
                    if (mTextFlashingTweenLst != null && mTextFlashingTweenLst.Contains(flashTween))
                    {
                        mTextFlashingTweenLst.Remove(flashTween);
                        flashTween = null;
                    }
                });
            mTextFlashingTweenLst.Add(flashTween);
            return flashTween;
        }

        /// <summary>
        /// id 10 is clamped to 9, the last row. Other ids index the rows directly.
        /// </summary>
        public void SetJappyValue(int id)
        {
            OnlyJPTextFlash();
            id = id == 10 ? 9 : id;
            mJappyValueTexts[id].color = Color.red;
        }

        private void DestroyText()
        {
            mBonusShadowText = null;
            mCashText = null;
            mBonusCountText = null;
        }

        /// <summary>
        /// With null chips, every text is blanked. Otherwise each text gets the bet at its
        /// position, and positions past the end of chips are blanked. Example: 2 bets and 4 texts
        /// fill texts 0 and 1 and clear texts 2 and 3. The hasAni argument is passed on as
        /// SetTextFormat's comma flag.
        /// </summary>
        private void SetChipsShow(int[] chips, Text[] txtCountGroup, bool hasAni = true)
        {
            if (chips == null)
            {
                for (int i = 0; i < txtCountGroup.Length; i++)
                {
                    txtCountGroup[i].text = string.Empty;
                }

                return;
            }

            for (int i = 0; i < txtCountGroup.Length; i++)
            {
                if (i < chips.Length)
                {
                    SetTextFormat(chips[i], txtCountGroup[i], hasAni);
                }
                else
                {
                    txtCountGroup[i].text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Zero-padding takes precedence over commas. strs, when given, is the old text split on
        /// ':'. It lets a prefix such as "CASH" survive the rewrite.
        /// </summary>
        private void SetTextFormat(long num, Text targetText, bool isAddComma, bool isAddLeftZero = false, string[] strs = null)
        {
            string tempStr = string.Empty;
            // Pads to 9 digits; for example, 42 becomes "000000042".
            if (isAddLeftZero)
            {
                // 左邊補0
                tempStr = num.ToString().PadLeft(9, '0');
            }
            else if (isAddComma)
            {
                tempStr = CoinFormat.Grouped(num);
            }
            else
            {
                tempStr = num.ToString();
            }

            if (strs != null && strs.Length > 0)
            {
                SetTargetTextLetfValue(strs, targetText, tempStr);
            }
            else
            {
                targetText.text = tempStr;
            }
        }

        /// <summary>
        /// Fades the target's "Mask" image. Two yoyo loops end faded out, and three end faded in.
        /// OnKill also runs when DOTween auto-kills a finished tween, and it forces the final alpha
        /// to 0 when hiding and to 1 otherwise.
        /// </summary>
        private void ControlImageFlashing(GameObject target, bool isHide = false)
        {
            mImgFlashingTweenLst = mImgFlashingTweenLst ?? new List<Tween>();
            Image targetImg = target.transform.Find("Mask").GetComponent<Image>();
            targetImg.enabled = true;
            Color tempColor = targetImg.color;
            targetImg.color = new Color(tempColor.r, tempColor.g, tempColor.b, 0);
            Tween tempTween = null;
            tempTween = DOTween
                .ToAlpha(() => targetImg.color, x => targetImg.color = x, 1,
                    UIGame6Config.TWEEN_FLASHING_TIME_IMG)
                .SetLoops(isHide ? 2 : 3, LoopType.Yoyo)
                .OnKill(() =>
                {
                    targetImg.color = new Color(targetImg.color.r, targetImg.color.g, targetImg.color.b, isHide ? 0 : 1);
                    mImgFlashingTweenLst.Remove(tempTween);
                    tempTween = null;
                });
        }

        /// <summary>
        /// Copies the winning row's amount text into the start row, marks that row red and
        /// half-highlights the winning row's mask. It then writes jappyCount into the start row. If
        /// the start row's first child parses, the start amount counts down by jappyCount, floored
        /// at 0, while credit rises by jappyCount over the same time. Returns 0 when the parse
        /// fails.
        /// </summary>
        public float EndJappyWin(enJoppyType startType, enJoppyType jappyType, long jappyCount)
        {
            float allTime = 0;
            Text startJappyTxt = mJackPotRoot.transform.GetChild((int)startType).GetComponent<Text>();
            Text jappyTypeTxt = mJackPotRoot.transform.GetChild((int)jappyType).GetComponent<Text>();
            mJappyValueTexts[(int)startType].text = mJappyValueTexts[(int)jappyType].text;
            mJappyValueTexts[(int)startType].color = Color.red;
            mJackPotRoot.transform.GetChild((int)jappyType).transform.Find("Mask").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
            ControlTextFlashing(jappyTypeTxt);
            SetTextFormat(jappyCount, mJappyValueTexts[(int)startType], true);
            long jappyValue = jappyCount;
            if (long.TryParse(mJackPotRoot.transform.GetChild((int)startType).GetChild(0).GetComponent<Text>().text.Replace(",", string.Empty), out jappyValue))
            {
                Text cardCountTxt = startJappyTxt.transform.GetChild(0).GetComponent<Text>();
                Color oriColor = cardCountTxt.color;
                cardCountTxt.color = Color.red;
                allTime = OnlyWinTextJump(jappyValue > jappyCount ? jappyValue - jappyCount : 0, mJappyValueTexts[(int)startType], true, false, null, 0);
                SetTFCrditValue(jappyCount, true, true, true, 0, allTime, true);
                cardCountTxt.color = oriColor;
            }

            return allTime;
        }

        /// <summary>
        /// Refreshes the whole panel from one server snapshot: credit without animation, FUL as "A"
        /// (1 mod 13), the prize column, bets for the current state, a cleared shadow bonus, and
        /// cash.
        /// </summary>
        public void SetChipsInfo(SC_SUBS_GAME_STATUS gameStatus)
        {
            SetTFCrditValue(gameStatus.nowPlayer.totalJetton, false, true, false, 0, -1, false);
            SetFulShow(1);
            SetChipsPrize(gameStatus.bBet);
            SetChipsCount(gameStatus.gameStatus, false, gameStatus.nowPlayer.betLists);
            SetShadowBonusValue(0);
            SetCash(gameStatus.nowPlayer.allPacketJetton, false);
        }

        /// <summary>
        /// strs comes from splitting the old text on ':', and its last element was the old number.
        /// The other parts are joined without their colons, then ": " and the new value are
        /// appended. Example: "CASH: 1,000" becomes "CASH: 2,000". A single part means there was no
        /// prefix, so only the value is written.
        /// </summary>
        private void SetTargetTextLetfValue(string[] strs, Text targetText, string valueStr)
        {
            if (strs.Length != 1)
            {
                targetText.text = string.Empty;
                for (int i = 0; i < strs.Length - 1; i++)
                {
                    targetText.text += strs[i];
                }

                targetText.text += ": " + valueStr;
            }
            else
            {
                targetText.text = valueStr;
            }
        }

        public void SetTFFulValue(string ful)
        {
            if (!string.IsNullOrEmpty(ful))
            {
                mTFFULText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_TEXT_FUL) + " " + ful;
            }
            else
            {
                mTFFULText.text = "error";
            }
        }

        /// <summary>
        /// Maps ful modulo 13 to a card rank: 0→K, 1→A, 11→J, 12→Q, and other remainders stay as
        /// digits. Example: 14 gives "A" and 10 gives "10".
        /// </summary>
        public void SetFulShow(int ful)
        {
            string showStr = (ful % 13).ToString();
            switch (showStr)
            {
                case "0":
                    showStr = "K";
                    break;
                case "1":
                    showStr = "A";
                    break;
                case "11":
                    showStr = "J";
                    break;
                case "12":
                    showStr = "Q";
                    break;
            }

            SetTFFulValue(showStr);
        }

        /// <summary>
        /// Reverses the order before display; {1,2,3} is shown as 3,2,1. The values are written
        /// without commas.
        /// </summary>
        public void SetChipsPrize(params int[] chips)
        {
            int[] reSortChips = new int[chips.Length];
            for (int i = 0; i < reSortChips.Length; i++)
            {
                reSortChips[reSortChips.Length - 1 - i] = chips[i];
            }

            SetChipsShow(reSortChips, mChipsCountTexts, false);
        }

        public void SetShadowBonusValue(long value)
        {
            PriSetShadowBonusValue(value);
        }

        /// <summary>
        /// Zero kills the running flash and blanks the text. Any other value is written as plain
        /// digits, without commas, and starts an endless flash whose handle is kept for that later
        /// kill.
        /// </summary>
        private void PriSetShadowBonusValue(long value)
        {
            if (value == 0)
            {
                if (mFullWinTween != null)
                {
                    mFullWinTween.Kill();
                }

                mBonusShadowText.text = string.Empty;
            }
            else
            {
                mBonusShadowText.text = value + string.Empty;
                mFullWinTween = ControlTextFlashing(mBonusShadowText);
            }
        }

        public void SetBonus(int bonusCount, bool hasAni, float delayTime)
        {
            SetBonusText(bonusCount, hasAni, delayTime);
        }

        /// <summary>
        /// Both -1 and 0 blank the bonus.
        /// </summary>
        private void SetBonusText(int bonusCount, bool hasAni, float delayTime = 0)
        {
            if (bonusCount == -1 || bonusCount == 0)
            {
                mBonusCountText.text = string.Empty;
            }
            else if (hasAni)
            {
                // LetNumberJump needs a number to start from. A blank text would fail to parse and
                // nothing would be drawn, so it is first seeded with "0".
                if (mBonusCountText.text.CompareTo(string.Empty) == 0)
                {
                    mBonusCountText.text = "0";
                }

                LetNumberJump(bonusCount, mBonusCountText, false, false, null, delayTime);
            }
            else
            {
                SetTextFormat(bonusCount, mBonusCountText, false);
            }
        }

        /// <summary>
        /// Parses the number after the last ':' as the start value. If that fails, the text is left
        /// untouched and no tween is made. Each step writes the truncated float through
        /// SetTextFormat, keeping any prefix. OnComplete writes the exact target. A duration of -1
        /// selects the configured play time.
        /// </summary>
        private void LetNumberJump(long targetCount, Text targetText, bool isAddComma, bool isAddLeftZero, UIGame6Config.CountJumpDelegate onCountJumpEvent, float delayTime, float duration = -1)
        {
            string[] strs = targetText.text.Split(':');
            long curCount = -1;
            if (long.TryParse(strs[strs.Length - 1].Replace(",", string.Empty), out curCount))
            {
                if (mCountJumpTweenLst == null)
                {
                    mCountJumpTweenLst = new List<Tween>();
                }

                if (duration == -1)
                {
                    duration = UIGame6Config.TWEEN_PLAY_TIME;
                }
                Tween jumpTween = DOTween
                    .To(x => { SetTextFormat((long)x, targetText, isAddComma, isAddLeftZero, strs); }, curCount, targetCount,
                        duration)
                    .SetDelay(delayTime)
                    .OnComplete(() => { SetTextFormat(targetCount, targetText, isAddComma, isAddLeftZero, strs); });
                mCountJumpTweenLst.Add(jumpTween);
            }
        }

        /// <summary>
        /// Splits the difference into digit groups. Each group counts at 100 units per second, and
        /// each later group counts 10 times faster than the one before. Example: a difference of
        /// 12345 yields groups of 3.45, 2.0 and 1.0 seconds (345 + 200×10 + 100×100), 6.45 seconds
        /// in total. Differences under 100 give zero time, and the target is written when the tween
        /// completes. Returns the total.
        /// </summary>
        private float OnlyWinTextJump(long targetCount, Text targetText, bool isAddComma, bool isAddLeftZero, UIGame6Config.CountJumpDelegate onCountJumpEvent, float delayTime, float duration = -1)
        {
            Singleton<SoundManager>.GetInstance().playHarmonyAudio(Singleton<LocManager>.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CHIPS_MOVETO_TABLE));
            float allTime = 0;
            long curCount = -1;
            string[] strs = targetText.text.Split(':');
            if (long.TryParse(strs[strs.Length - 1].Replace(",", string.Empty), out curCount))
            {
                // The absolute difference is used here, and the direction is applied later in the
                // tween callback.
                long diffCount = curCount - targetCount > 0 ? curCount - targetCount : targetCount - curCount;
                List<float> tempList = new List<float>();
                for (; diffCount > 0; diffCount /= 10)
                {
                    long partCount = diffCount % 1000;
                    if (partCount < 100)
                    {
                        // A group under 100 borrows the next thousand when a higher digit exists.
                        // Example: 5050 gives 1050 (10.5 s) and then 400, because 1050 + 400×10 =
                        // 5050. Without a higher digit, the group is dropped.
                        partCount = diffCount >= 1000 ? 1000 + partCount : 0;
                    }

                    allTime += partCount / 100f;
                    tempList.Add(partCount / 100f);
                    diffCount -= partCount;
                }

                // Zero groups means the values are already equal. The text is written directly and
                // 0 is returned.
                if (tempList.Count <= 0)
                {
                    SetTextFormat(targetCount, targetText, isAddComma, isAddLeftZero, strs);
                    return 0;
                }

                print("all time is " + allTime);
                if (mCountJumpTweenLst == null)
                {
                    mCountJumpTweenLst = new List<Tween>();
                }

                long nowCurCount = 0;
                Tween jumpTween = DOTween
                    .To(x =>
                    {
                        // x runs linearly from 0 to allTime over allTime seconds, so it equals the
                        // elapsed seconds. The first group accounts for x × 100 units.
                        float remainTime = x;
                        if (remainTime <= tempList[0])
                        {
                            nowCurCount = (long)(remainTime * 100f);
                        }
                        else
                        {
                            remainTime -= tempList[0];
                            nowCurCount = (long)(tempList[0] * 100f);
                            int index = 1;
                            // Each later group contributes its elapsed share scaled by 10^index ×
                            // 100. The loop stops once the time is used up.
                            while (remainTime > 0 && index < tempList.Count)
                            {
                                if (tempList[index] - remainTime > 0)
                                {
                                    nowCurCount += (long)(remainTime * Mathf.Pow(10, index) * 100f);
                                }
                                else
                                {
                                    nowCurCount += (long)(tempList[index] * Mathf.Pow(10, index) * 100f);
                                }

                                remainTime -= tempList[index];
                                index++;
                            }
                        }

                        // The progress is applied toward the target from either side and clamped,
                        // so float rounding never overshoots.
                        if (curCount > targetCount)
                        {
                            nowCurCount = curCount - nowCurCount;
                            if (nowCurCount < targetCount)
                            {
                                nowCurCount = targetCount;
                            }
                        }
                        else if (curCount < targetCount)
                        {
                            nowCurCount = curCount + nowCurCount;
                            if (nowCurCount > targetCount)
                            {
                                nowCurCount = targetCount;
                            }
                        }

                        SetTextFormat(nowCurCount, targetText, isAddComma, isAddLeftZero, strs);
                        if (onCountJumpEvent != null)
                        {
                            onCountJumpEvent();
                        }
                    }, 0, allTime, allTime)
                    .SetDelay(delayTime)
                    .SetEase(Ease.Linear)
                    .OnComplete(() =>
                    {
                        // Writes the exact target, which absorbs any truncation in the per-frame
                        // values, and then calls the sound manager's harmonious.
                        SetTextFormat(targetCount, targetText, isAddComma, isAddLeftZero, strs);
                        Singleton<SoundManager>.GetInstance().harmonious();
                    });
                mCountJumpTweenLst.Add(jumpTween);
            }

            return allTime;
        }

        /// <summary>
        /// id 10 is clamped to 9. The row is painted red and given chipsValue with commas.
        /// </summary>
        public void SetValueRed(int id, long chipsValue)
        {
            id = id == 10 ? 9 : id;
            mJappyValueTexts[id].color = Color.red;
            SetTextFormat(chipsValue, mJappyValueTexts[id], true);
        }

        /// <summary>
        /// Shows the shadow bonus, then counts it down to 0 while credit rises by the same amount.
        /// Both jumps cover the same difference, so their computed durations match. Returns that
        /// duration.
        /// </summary>
        public float EndShadowWin(long value)
        {
            float allTime = 0;
            SetShadowBonusValue(value);
            allTime = OnlyWinTextJump(0, mBonusShadowText, false, false, null, 0);
            SetTFCrditValue(value, true, true, true, 0, allTime, true);
            return allTime;
        }

        public void SetShadowWin(long value)
        {
            print("shadow bonus win");
            SetShadowBonusValue(value);
        }

        /// <summary>
        /// Writes the value with commas, then starts endless flashes on the FUL label and the bonus
        /// text.
        /// </summary>
        public void SetFullWin(long value)
        {
            SetTextFormat(value, mBonusCountText, true, false);
            ControlTextFlashing(mTFFULText);
            ControlTextFlashing(mBonusCountText);
        }

        /// <summary>
        /// The value is written and then parsed back, so curMoney minus value is 0. Example: 2,500
        /// counts down to 0 while credit rises by 2,500.
        /// </summary>
        public float EndFullWIn(long value)
        {
            SetTextFormat(value, mBonusCountText, true);
            float allTime = 0;
            ControlTextFlashing(mBonusCountText);
            long curMoney = long.Parse(mBonusCountText.text.Replace(",", string.Empty));
            curMoney = curMoney - value < 0 ? 0 : curMoney - value;
            allTime = OnlyWinTextJump(curMoney, mBonusCountText, true, false, null, 0);
            SetTFCrditValue(value, true, true, true, 0, allTime, true);
            return allTime;
        }

        /// <summary>
        /// Counts the bonus text down by value, floored at 0, after a 1-second delay. Credit is not
        /// touched.
        /// </summary>
        public void SetFulWinAni(long value)
        {
            long curMoney = long.Parse(mBonusCountText.text.Replace(",", string.Empty));
            curMoney = curMoney - value < 0 ? 0 : curMoney - value;
            OnlyWinTextJump(curMoney, mBonusCountText, true, false, null, 1);
        }

        /// <summary>
        /// Row 10 - id of the chip counts drops by value, and credit rises in step. For example, id
        /// 4 acts on index 6. Then the same half-award red check as in SetMurinWin runs, and the
        /// chip count flashes.
        /// </summary>
        public float EndMurinWin(long value, int id, long nowAwardMoney)
        {
            float allTime = 0;
            print("murni win" + value);
            allTime = SetChipsPrizeWin(value, 10 - id);
            SetTFCrditValue(value, true, true, true, 0, allTime, true);
            long curMoney = long.Parse(mJappyValueTexts[10 - id].GetComponentsInParent<Text>()[0].text.Replace(",", string.Empty));
            if (curMoney == nowAwardMoney / 2)
            {
                mJappyValueTexts[10 - id].GetComponentsInParent<Text>()[1].color = Color.red;
            }

            ControlTextFlashing(mChipsCountTexts[10 - id]);
            return allTime;
        }

        /// <summary>
        /// Only ids 1 to 10 map to a row (10 - id gives 9 down to 0). Any other id does nothing.
        /// </summary>
        public void SetOnlyWin(long value, int id)
        {
            if (10 - id >= 0 && 10 - id <= 9)
            {
                SetCardType((enJoppyType)(10 - id), value);
            }
        }

        /// <summary>
        /// Marks and flashes row 10 - id with value, counts the row down by value and raises credit
        /// over the same duration.
        /// </summary>
        public float EndOnlyWin(long value, int id)
        {
            if (10 - id >= 0 && 10 - id <= 9)
            {
                SetCardType((enJoppyType)(10 - id), value);
            }

            float allTime = SetJappyWin(value, 10 - id);
            SetTFCrditValue(value, true, true, true, 0, allTime, true);
            return allTime;
        }

        //開獎式的珠珠值
        public void SetJappyValue(int dealerCount, enJoppyType jappyType, bool hasAni, int blind)
        {
            // The array has one slot per MergedJetton entry, and each slot is the base value times
            // the multiplier. hasAni chooses between animated and direct writes.
            int[] chips = new int[UIGame6Root.GetInstance().MergedJetton.Length];
            // Example: blind 10 with 3 bets gives 30. Each base value from MergedJetton is
            // multiplied by it, so that array needs at least 11 entries.
            int jappyTotal = dealerCount == -1 ? 1 : blind * dealerCount;
            for (int i = 0; i < chips.Length; i++)
            {
                chips[i] = UIGame6Root.GetInstance().MergedJetton[i] * jappyTotal;
            }

            if (hasAni)
            {
                SetJappyTextWithAni(chips);
            }
            else
            {
                SetJappyText(chips);
            }
        }

        /// <summary>
        /// Reverse mapping: source index 10 fills row 0 and index 1 fills row 9, so index 0 is
        /// never shown. Both the value text and mJackPotRoot's child label alternate colour, so
        /// mJackPotRoot needs at least as many children as there are value texts.
        /// </summary>
        private void SetJappyText(int[] jappyValue)
        {
            mJappyValueTexts[0].text = CoinFormat.Grouped(jappyValue[10]);
            mJappyValueTexts[1].text = CoinFormat.Grouped(jappyValue[9]);
            mJappyValueTexts[2].text = CoinFormat.Grouped(jappyValue[8]);
            mJappyValueTexts[3].text = CoinFormat.Grouped(jappyValue[7]);
            mJappyValueTexts[4].text = CoinFormat.Grouped(jappyValue[6]);
            mJappyValueTexts[5].text = CoinFormat.Grouped(jappyValue[5]);
            mJappyValueTexts[6].text = CoinFormat.Grouped(jappyValue[4]);
            mJappyValueTexts[7].text = CoinFormat.Grouped(jappyValue[3]);
            mJappyValueTexts[8].text = CoinFormat.Grouped(jappyValue[2]);
            mJappyValueTexts[9].text = CoinFormat.Grouped(jappyValue[1]);
            for (int i = 0; i < mJappyValueTexts.Length; i++)
            {
                if (i % 2 == 0)
                {
                    mJackPotRoot.transform.GetChild(i).GetComponent<Text>().color = TextColor_Yellow;
                    mJappyValueTexts[i].color = TextColor_Yellow;
                }
                else
                {
                    mJappyValueTexts[i].color = Color.white;
                    mJackPotRoot.transform.GetChild(i).GetComponent<Text>().color = Color.white;
                }
            }
        }

        /// <summary>
        /// Uses the same reverse mapping as SetJappyText, but animated, and only the value texts
        /// are recoloured. A row whose current text does not parse keeps its old text.
        /// </summary>
        private void SetJappyTextWithAni(int[] jappyValue)
        {
            for (int i = 0; i < mJappyValueTexts.Length; i++)
            {
                if (i % 2 == 0)
                {
                    mJappyValueTexts[i].color = TextColor_Yellow;
                }
                else
                {
                    mJappyValueTexts[i].color = Color.white;
                }
            }

            LetNumberJump(jappyValue[10], mJappyValueTexts[0], true, false, null, 0);
            LetNumberJump(jappyValue[9], mJappyValueTexts[1], true, false, null, 0);
            LetNumberJump(jappyValue[8], mJappyValueTexts[2], true, false, null, 0);
            LetNumberJump(jappyValue[7], mJappyValueTexts[3], true, false, null, 0);
            LetNumberJump(jappyValue[6], mJappyValueTexts[4], true, false, null, 0);
            LetNumberJump(jappyValue[5], mJappyValueTexts[5], true, false, null, 0);
            LetNumberJump(jappyValue[4], mJappyValueTexts[6], true, false, null, 0);
            LetNumberJump(jappyValue[3], mJappyValueTexts[7], true, false, null, 0);
            LetNumberJump(jappyValue[2], mJappyValueTexts[8], true, false, null, 0);
            LetNumberJump(jappyValue[1], mJappyValueTexts[9], true, false, null, 0);
        }

        /// <summary>
        /// Writes a caller-supplied table. It needs at least 11 entries, because SetJappyText reads
        /// indices 1 to 10.
        /// </summary>
        public void SetJappyValue(params int[] jappyValue)
        {
            SetJappyText(jappyValue);
        }

        /// <summary>
        /// Shows the shadow bonus, then yields 1.5 seconds before the coroutine ends.
        /// </summary>
        private IEnumerator ENShadowWin(long value)
        {
            SetShadowBonusValue(value);
            yield return new WaitForSeconds(1.5f);
        }

        public void PlayJappyBonus(enJoppyType startType, enJoppyType jappyType, long jappyCount, Action soundAction)
        {
            PlayJappyBonusAnimation(startType, jappyType, jappyCount, soundAction);
        }

        public void PlayJappyBonusAnimation(enJoppyType startType, enJoppyType jappyType, long jappyCount, Action soundAction)
        {
            // Stops any earlier run first. Otherwise two runs would toggle the same masks and
            // overwrite the same mJappyTween slots.
            StopJappyTween();
            mJappyAniCor = StartCoroutine(JappyBonusAnimation(startType, jappyType, jappyCount, soundAction));
            OnlyJPTextFlash();
        }

        private void OnlyJPTextFlash()
        {
            mJappyTween = mJappyTween ?? new Tween[5];
            mJappyTween[0] = ControlTextFlashing(mJappyPointText, true, UIGame6Config.TWEEN_JPTEXT_TIME);
        }

        private IEnumerator JappyBonusAnimation(enJoppyType startType, enJoppyType jappyType, long jappyCount, Action soundAction)
        {
            // Spreads TWEEN_JAPPY_TIME_ALL evenly over a step count built from TWEEN_JAPPY_COUNT
            // and the two row indices. This gives the wait between highlight steps.
            float delayTimer = UIGame6Config.TWEEN_JAPPY_TIME_ALL / (10f * UIGame6Config.TWEEN_JAPPY_COUNT + (10 - (int)startType) + ((int)jappyType));
            mJappyTween = mJappyTween ?? new Tween[5];
            Text tempText = mJackPotRoot.transform.GetChild((int)startType).GetComponent<Text>();
            Text jpText = mJackPotRoot.transform.GetChild((int)jappyType).GetComponent<Text>();
            mJappyTween[1] = ControlTextFlashing(tempText);
            mJappyTween[2] = ControlTextFlashing(tempText.transform.GetChild(0).GetComponent<Text>());
            mJappyTween[3] = null;
            mJappyTween[4] = null;
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_JIPPY_LOOP));
            bool isEnd = false;
            int times = 0;
            // Runs TWEEN_JAPPY_COUNT full laps plus one final partial lap. Every full lap visits
            // all 10 rows.
            while (times <= UIGame6Config.TWEEN_JAPPY_COUNT)
            {
                isEnd = times == UIGame6Config.TWEEN_JAPPY_COUNT;
                enJoppyType tempPlay = startType;
                while (true)
                {
                    // Each step lights the row's mask at half alpha, waits, and then clears it.
                    mJackPotRoot.transform.GetChild((int)tempPlay).transform.Find("Mask").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                    yield return new WaitForSeconds(delayTimer);
                    mJackPotRoot.transform.GetChild((int)tempPlay).transform.Find("Mask").GetComponent<Image>().color = new Color(1, 1, 1, 0.0f);
                    // On the final lap, the walk stops on the winning row and leaves its mask lit.
                    // If that row differs from the start row, its label and amount start flashing
                    // in slots 3 and 4.
                    if (isEnd)
                    {
                        if (tempPlay == jappyType)
                        {
                            mJackPotRoot.transform.GetChild((int)tempPlay).transform.Find("Mask").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                            if (tempText != jpText)
                            {
                                mJappyTween[3] = ControlTextFlashing(jpText);
                                mJappyTween[4] = ControlTextFlashing(jpText.transform.GetChild(0).GetComponent<Text>());
                            }

                            break;
                        }
                    }
                    else if (tempPlay == (startType == enJoppyType.AcePair ? enJoppyType.RoyalFlush : startType + 1))
                    {
                        break;
                    }

                    // Steps to the next lower index, wrapping from RoyalFlush (0) back to AcePair
                    // (9).
                    tempPlay = tempPlay == enJoppyType.RoyalFlush ? enJoppyType.AcePair : tempPlay - 1;
                }

                if (isEnd)
                {
                    break;
                }

                times++;
            }

            // Ends the start row's flashes and forces their alpha to 1, so the row is left fully
            // visible. It also removes them from the flash list.
            if (mJappyTween[1] != null)
            {
                mJappyTween[1].Kill(true);
                mTextFlashingTweenLst.Remove(mJappyTween[1]);
                tempText.color = new Color(tempText.color.r, tempText.color.g, tempText.color.b, 1);
            }

            if (mJappyTween[2] != null)
            {
                mJappyTween[2].Kill(true);
                mTextFlashingTweenLst.Remove(mJappyTween[2]);
                tempText.transform.GetChild(0).GetComponent<Text>().color = new Color(tempText.transform.GetChild(0).GetComponent<Text>().color.r,
                    tempText.transform.GetChild(0).GetComponent<Text>().color.g, tempText.transform.GetChild(0).GetComponent<Text>().color.b, 1);
            }

            mJappyTween[1] = null;
            mJappyTween[2] = null;

            long jappyWin = 0;
            // The win count-up and sounds run only if the winning row's amount parses.
            // ShowSaveButton runs either way.
            if (long.TryParse(mJackPotRoot.transform.GetChild((int)jappyType).GetChild(0).GetComponent<Text>().text.Replace(",", string.Empty), out jappyWin))
            {
                Text cardCountTxt = tempText.transform.GetChild(0).GetComponent<Text>();
                Color oriColor = cardCountTxt.color;
                cardCountTxt.color = Color.red;
                LetNumberJump(jappyCount, cardCountTxt, true, false, null, 0);
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_JIPPY_WIN));
                if (soundAction != null)
                {
                    soundAction();
                }
            }

            UIGame6Root.GetInstance().ShowSaveButton();
        }

        /// <summary>
        /// Writes cardCount with commas into that row, paints it red and flashes the row label in
        /// an endless loop.
        /// </summary>
        public void SetCardType(enJoppyType startType, long cardCount)
        {
            Text tempText = mJackPotRoot.transform.GetChild((int)startType).GetComponent<Text>();
            SetTextFormat(cardCount, mJappyValueTexts[(int)startType], true);
            mJappyValueTexts[(int)startType].color = Color.red;
            ControlTextFlashing(tempText);
        }

        /// <summary>
        /// Count jumps are completed, so their texts land on their targets. Flashes are killed
        /// without completing, so their OnComplete neither restores alpha nor removes entries while
        /// this loop walks the list. Both lists become null and are rebuilt lazily.
        /// </summary>
        private void StopTweens()
        {
            if (mCountJumpTweenLst != null)
            {
                for (int i = 0; i < mCountJumpTweenLst.Count; i++)
                {
                    mCountJumpTweenLst[i].Kill(true);
                }

                mCountJumpTweenLst.Clear();
                mCountJumpTweenLst = null;
            }

            if (mTextFlashingTweenLst != null)
            {
                for (int i = 0; i < mTextFlashingTweenLst.Count; i++)
                {
                    mTextFlashingTweenLst[i].Kill();
                }

                mTextFlashingTweenLst.Clear();
                mTextFlashingTweenLst = null;
            }

            StopJappyTween();
        }

        private void DestroyGameObject()
        {
            mJackPotRoot = null;
        }

        /// <summary>
        /// Resets in this order: coroutines, tweens, masks, and the hidden JP text. Then,
        /// optionally, the not-started state runs, which clears the bets and bonus and writes the
        /// base payout table. Colours are reset last.
        /// </summary>
        public void Init(bool isShowChipsValue = true)
        {
            mCurBonusCount = 0;
            mDefaultBlind = 0;
            StopCor();
            StopTweens();
            HideAllChipsMask();
            mJappyPointText.color = new Color(mJappyPointText.color.r, mJappyPointText.color.g, mJappyPointText.color.b, 0);
            if (isShowChipsValue)
            {
                SetChipsCount(SevenPokerGameState.enGameState_noStart, false, null);
            }

            ResetColor();
        }

        /// <summary>
        /// Every child of mJackPotRoot must have a "Mask" child with an Image. Otherwise Find
        /// returns null and this call throws.
        /// </summary>
        private void HideAllChipsMask()
        {
            for (int i = 0; i < mJackPotRoot.transform.childCount; i++)
            {
                mJackPotRoot.transform.GetChild(i).transform.Find("Mask").GetComponent<Image>().color = new Color(1, 1, 1, 0);
            }
        }

        /// <summary>
        /// Walks the length of mChipsCountTexts and also indexes mChipsValueTexts, so both arrays
        /// must match. The bonus text is set back to red.
        /// </summary>
        private void ResetColor()
        {
            // 籌碼下注量Text
            for (int i = 0; i < mChipsCountTexts.Length; i++)
            {
                mChipsCountTexts[i].color = new Color(0f, 0.93333334f, 0f, 1f);
                mChipsValueTexts[i].color = new Color(0.9137255f, 0.7019608f, 0.019607844f, 1f);
            }

            mTFFULText.color = Color.white;
            mBonusCountText.color = Color.red; // 開獎式的Full獎金
        }

        /// <summary>
        /// Branches in priority order: hidden blanks the number; no animation writes it; isWinJump
        /// counts digit-wise; anything else counts linearly. With isAdd, the current credit is
        /// parsed and added first; for example, 1,000 plus 250 gives 1,250. A blank credit text
        /// makes that parse throw.
        /// </summary>
        public void SetTFCrditValue(long value, bool hasAni, bool isShow, bool isAdd = false, float delayTime = 0, float duration = -1, bool isWinJump = false)
        {
            if (isAdd)
            {
                value += long.Parse(mTFCrditText.GetComponentsInChildren<Text>()[1].text.Replace(",", string.Empty));
            }

            mTFCrditText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_TEXT_CRDIT);
            Text creditValueText = mTFCrditText.GetComponentsInChildren<Text>()[1];
            if (!isShow)
            {
                creditValueText.text = string.Empty;
            }
            else if (!hasAni)
            {
                SetTextFormat(value, creditValueText, true);
            }
            else if (isWinJump)
            {
                OnlyWinTextJump(value, creditValueText, true, false, null, delayTime, duration);
            }
            else
            {
                LetNumberJump(value, creditValueText, true, false, null, delayTime, duration);
            }
        }

        /// <summary>
        /// Shows the bet with an "X" suffix in the child number text, or "error" when bet is empty.
        /// </summary>
        public void SetTFBetValue(string bet)
        {
            mTFBetText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_TEXT_BET);
            mTFBetText.GetComponentsInChildren<Text>()[1].text = string.IsNullOrEmpty(bet) ? "error" : bet + "X";
        }

        public void SetCash(long value, bool hasAni)
        {
            SetPlayerCash(value, hasAni);
        }

        /// <summary>
        /// Negative cash is shown as 0. The direct path writes the "CASH: " prefix. The animated
        /// path keeps whatever prefix is already there and needs a number after it to start
        /// counting.
        /// </summary>
        private void SetPlayerCash(long value, bool hasAni)
        {
            value = value > 0 ? value : 0;
            if (hasAni)
            {
                LetNumberJump(value, mCashText, true, false, null, 0);
            }
            else
            {
                mCashText.text = "CASH: " + CoinFormat.Grouped(value);
            }
        }

        public void ShowCash()
        {
            mCashText.gameObject.SetActive(true);
        }

        public void HideCash()
        {
            mCashText.gameObject.SetActive(false);
        }

        private void Start()
        {
        }

        private void Update()
        {
        }

        /// <summary>
        /// Stops each coroutine that is running and clears its handle, so a repeated call does
        /// nothing.
        /// </summary>
        private void StopCor()
        {
            if (mJappyAniCor != null)
            {
                StopCoroutine(mJappyAniCor);
                mJappyAniCor = null;
            }

            if (mJpTextAniCor != null)
            {
                StopCoroutine(mJpTextAniCor);
                mJpTextAniCor = null;
            }

            if (FullAniCor != null)
            {
                StopCoroutine(FullAniCor);
                FullAniCor = null;
            }
        }

        /// <summary>
        /// Completes and clears every filled mJappyTween slot. It then turns off every mask and
        /// hides the JP text, undoing what the bonus animation showed.
        /// </summary>
        private void StopJappyTween()
        {
            if (mJappyAniCor != null)
            {
                StopCoroutine(mJappyAniCor);
            }

            if (mJpTextAniCor != null)
            {
                StopCoroutine(mJpTextAniCor);
            }

            if (mJappyTween != null)
            {
                for (int i = 0; i < mJappyTween.Length; i++)
                {
                    if (mJappyTween[i] != null)
                    {
                        mJappyTween[i].Kill(true);
                        mJappyTween[i] = null;
                    }
                }
            }

            HideAllChipsMask();
            mJappyPointText.color = new Color(mJappyPointText.color.r, mJappyPointText.color.g, mJappyPointText.color.b, 0);
        }

        /// <summary>
        /// Lowers chip count row id by value, floored at 0. For example, "500" with value 200 gives
        /// 300. The row counts down digit-wise, and from then on it is shown with commas. The
        /// credit label text is also reset. Returns the count duration in seconds.
        /// </summary>
        public float SetChipsPrizeWin(long value, int id)
        {
            long curMoney = long.Parse(mChipsCountTexts[id].text.Replace(",", string.Empty));
            curMoney = curMoney - value < 0 ? 0 : curMoney - value;
            mTFCrditText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_TEXT_CRDIT);
            return OnlyWinTextJump(curMoney, mChipsCountTexts[id], true, false, null, 0);
        }
    }
}
