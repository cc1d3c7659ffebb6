/*
 * Keeps a game screen's text widgets in step with game values: the jackpot pools, total bet, total
 * win, room and unique IDs, line count, free-game counters and win messages. Nearly every widget
 * has a V-suffixed twin, and each setter writes both, so the two layouts show the same value. A
 * setter either writes text at once, usually through CoinFormat.Grouped, or starts a tween through
 * oj.bhsr or StartChangeGameText and stores the returned Tweener in _tweenerLst. Tweens that have
 * an OnComplete callback remove themselves from that list when they finish. CollectTweener or
 * KillAllTweener kills everything still listed and empties the list, which stops any count that is
 * still running. Several methods have the same body under different names, so an edit to one may
 * need repeating in its twin.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using Evrolia;

namespace CyroZo
{
    /// <summary>
    /// Unity component whose serialized widgets are assigned in the Inspector. Most setters test
    /// each widget before writing to it, so an unassigned widget is skipped rather than written.
    /// </summary>
    internal sealed class UICyroZoText : MonoBehaviour
    {
        /// <summary>
        /// Label for the win message written by SetSpecialTextForShowWin and
        /// ShowMessageBySpecialEffect. Its measured width sets the width of m_SpecialTextMask.
        /// </summary>
        [SerializeField]
        private Text m_SpecialTextForShowWin;
        /// <summary>
        /// Mask rect that is resized to fit m_SpecialTextForShowWin after each new message is
        /// written.
        /// </summary>
        [SerializeField]
        private RectTransform m_SpecialTextMask;
        /// <summary>
        /// V twin of the special win label. It receives the same string as the main label.
        /// </summary>
        [SerializeField]
        private Text m_SpecialTextForShowWinV;
        /// <summary>
        /// V twin of the mask. It is sized from the V label's own preferred width, so the two masks
        /// can differ in width.
        /// </summary>
        [SerializeField]
        private RectTransform m_SpecialTextMaskV;
        
        /// <summary>
        /// Shared block: the four pool amounts, unique ID, room ID, total bet, total win and
        /// one-bet value. Each has a V twin in the next block.
        /// </summary>
        [Header("Universal")]
        [SerializeField]
        Text m_GameGrandImageText = null;
        [SerializeField]
        Text m_GameMajorImageText = null;
        [SerializeField]
        Text m_GameMinorImageText = null;
        [SerializeField]
        Text m_GameMiniImageText = null;
        [SerializeField]
        Text m_GameUniqueIdText = null;
        [SerializeField]
        Text m_GameRoomIDText = null;
        [SerializeField]
        Text m_GameTotalBetText = null;
        [SerializeField]
        Text m_GameTotalWinText = null;
        [SerializeField]
        Text m_GameOneBetText = null;
        /// <summary>
        /// V twins of the shared block, in the same order. Setters fill them with the same value as
        /// their partners.
        /// </summary>
        [Space(5)]
        [SerializeField]
        Text m_GameGrandImageTextV = null;
        [SerializeField]
        Text m_GameMajorImageTextV = null;
        [SerializeField]
        Text m_GameMinorImageTextV = null;
        [SerializeField]
        Text m_GameMiniImageTextV = null;
        [SerializeField]
        Text m_GameUniqueIdTextV = null;
        [SerializeField]
        Text m_GameRoomIDTextV = null;
        [SerializeField]
        Text m_GameTotalBetTextV = null;
        [SerializeField]
        Text m_GameTotalWinTextV = null;
        [SerializeField]
        Text m_GameOneBetTextV = null;

        /// <summary>
        /// Line-count label. SetLineCount and SetLineCountText both write it.
        /// </summary>
        [Space(10)]
        [Header("Main Game")]
        [SerializeField]
        Text m_LineCountText = null;
        /// <summary>
        /// V twin of the line-count label.
        /// </summary>
        [Space(5)]
        [SerializeField]
        Text m_LineCountTextV = null;

        /// <summary>
        /// Free-game widgets. The two UIGame17ImageNumberText counters take a text value and are
        /// hidden either by SetActive (allow time) or by zero scale (envelope times).
        /// </summary>
        [Space(10)]
        [Header("Free Game")]
        [SerializeField]
        UIGame17ImageNumberText m_FreeGameAllowTimeText = null;
        /// <summary>
        /// Counter that is scaled to zero whenever the value is 1 or below, so it stays active but
        /// is not visible.
        /// </summary>
        [SerializeField]
        UIGame17ImageNumberText m_FreeGameFreeGameEnvelopeTimes = null;
        /// <summary>
        /// Label showing "now/total" progress, e.g. "3/10". The two progress setters write it
        /// without a null check.
        /// </summary>
        [SerializeField]
        Text m_FreeGameTimesTextH = null;
        /// <summary>
        /// Free-game total-win label. Only the two-stage ShowFreeGameTotalWinText methods write it.
        /// </summary>
        [SerializeField]
        Text m_FreeGameTotalWinText = null;
        [Space(5)]
        [SerializeField]
        UIGame17ImageNumberText m_FreeGameAllowTimeTextV = null;
        [SerializeField]
        UIGame17ImageNumberText m_FreeGameFreeGameEnvelopeTimesV = null;
        /// <summary>
        /// V twin of the progress label. It is also written without a null check, so it must be
        /// assigned.
        /// </summary>
        [SerializeField]
        Text m_FreeGameTimesTextV = null;
        [SerializeField]
        Text m_FreeGameTotalWinTextV = null;

        /// <summary>
        /// Jackpot panel widgets, kept separate from the shared pool labels above. They cover the
        /// pool amounts, ID, total bet, total win and the single win value, whose background is
        /// resized to fit.
        /// </summary>
        [Space(10)]
        [Header("Jackpot")]
        [SerializeField]
        Text m_JackpotGrandImageText = null;
        [SerializeField]
        Text m_JackpotMajorImageText = null;
        [SerializeField]
        Text m_JackpotMinorImageText = null;
        [SerializeField]
        Text m_JackpotMiniImageText = null;
        [SerializeField]
        Text m_JackpotUniqueIdText = null;
        [SerializeField]
        Text m_JackpotTotalBetText = null;
        [SerializeField]
        Text m_JackpotTotalWinText = null;
        /// <summary>
        /// Win-value label. Its parent must hold a child named image_text_bkg for the background
        /// resize in SetBonusValueForJackpotText and ShowJackpotWinValueText.
        /// </summary>
        [SerializeField]
        Text m_JackpotWinValueText = null;
        [Space(5)]
        [SerializeField]
        Text m_JackpotGrandImageTextV = null;
        [SerializeField]
        Text m_JackpotMajorImageTextV = null;
        [SerializeField]
        Text m_JackpotMinorImageTextV = null;
        [SerializeField]
        Text m_JackpotMiniImageTextV = null;
        [SerializeField]
        Text m_JackpotUniqueIdTextV = null;
        [SerializeField]
        Text m_JackpotTotalBetTextV = null;
        [SerializeField]
        Text m_JackpotTotalWinTextV = null;
        [SerializeField]
        Text m_JackpotWinValueTextV = null;

        #region special text
        /// <summary>
        /// Writes the message to both special labels. Each mask is then sized to its label's
        /// preferredWidth plus 10 units, with a sizeDelta y of 0, which makes the mask height equal
        /// to its anchor span. For example, a preferred width of 240 gives a mask width of 250. A
        /// mask is only resized when its own label exists.
        /// </summary>
        internal void SetSpecialTextForShowWin(string text)
        {
            if(m_SpecialTextForShowWin != null)
            {
                m_SpecialTextForShowWin.text = text;
                if (m_SpecialTextMask != null)
                {
                    // preferredWidth is read after the text is assigned, so it measures the new
                    // string and not the previous one.
                    m_SpecialTextMask.sizeDelta = new Vector2(10.0f + m_SpecialTextForShowWin.preferredWidth, 0.0f);
                }
            }

            if (m_SpecialTextForShowWinV != null)
            {
                m_SpecialTextForShowWinV.text = text;
                if (m_SpecialTextMaskV != null)
                {
                    m_SpecialTextMaskV.sizeDelta = new Vector2(10.0f + m_SpecialTextForShowWinV.preferredWidth, 0.0f);
                }
            }
        }
        #endregion
        #region Jackpot
        /// <summary>
        ///  设置奖池
        /// </summary>
        /// <param name="grand"></param>
        /// <param name="major"></param>
        /// <param name="minor"></param>
        /// <param name="mini"></param>
        /// <param name="bForceUpdateNow"></param>
        internal void SetPoolBonus(long grand, long major, long minor, long mini,bool bForceUpdateNow=false)
        {
            // With bForceUpdateNow false, the eight shared pool labels get their grouped values at
            // once and the method returns. With true, each label goes to StartChangeGameText and
            // its tween is kept in _tweenerLst.
            if (!bForceUpdateNow)
            {
                if (m_GameGrandImageText)
                {
                    m_GameGrandImageText.text = CoinFormat.Grouped(grand);
                }
                if (m_GameMajorImageText)
                {
                    m_GameMajorImageText.text = CoinFormat.Grouped(major);
                }
                if (m_GameMinorImageText)
                {
                    m_GameMinorImageText.text = CoinFormat.Grouped(minor);
                }
                if (m_GameMiniImageText)
                {
                    m_GameMiniImageText.text = CoinFormat.Grouped(mini);
                }
                if (m_GameGrandImageTextV)
                {
                    m_GameGrandImageTextV.text = CoinFormat.Grouped(grand);
                }
                if (m_GameMajorImageTextV)
                {
                    m_GameMajorImageTextV.text = CoinFormat.Grouped(major);
                }
                if (m_GameMinorImageTextV)
                {
                    m_GameMinorImageTextV.text = CoinFormat.Grouped(minor);
                }
                if (m_GameMiniImageTextV)
                {
                    m_GameMiniImageTextV.text = CoinFormat.Grouped(mini);
                }
                // The return keeps the tween path below from also running after the immediate
                // writes.
                return;
            }
            // A missing label makes StartChangeGameText return null, and that null is still added.
            // The kill loops skip null entries. These tweens have no OnComplete, so they stay
            // listed until CollectTweener or KillAllTweener clears the list.
            _tweenerLst.Add(StartChangeGameText(m_GameGrandImageText, grand));
            _tweenerLst.Add(StartChangeGameText(m_GameMajorImageText, major));
            _tweenerLst.Add(StartChangeGameText(m_GameMinorImageText, minor));
            _tweenerLst.Add(StartChangeGameText(m_GameMiniImageText, mini));
            _tweenerLst.Add(StartChangeGameText(m_GameGrandImageTextV, grand));
            _tweenerLst.Add(StartChangeGameText(m_GameMajorImageTextV, major));
            _tweenerLst.Add(StartChangeGameText(m_GameMinorImageTextV, minor));
            _tweenerLst.Add(StartChangeGameText(m_GameMiniImageTextV, mini));
        }

        /// <summary>
        /// Holds tweens that may still be running, including null entries. Tweens with OnComplete
        /// callbacks remove themselves here, and the two kill methods kill and clear the rest. It
        /// is only reached from the main thread through these methods and callbacks.
        /// </summary>
        private List<Tweener> _tweenerLst = new List<Tweener>();
        #endregion
        /// <summary>
        /// Starts a tween from the label's current number to toValue and returns the Tweener from
        /// oj.bhsr; for a null label it returns null and creates nothing. The text is parsed as it
        /// stands, with no commas removed, and long.TryParse sets the start to 0 when it fails. So
        /// "1250" starts from 1250, while "1,250" or an empty label starts from 0.
        /// </summary>
        private Tweener StartChangeGameText(Text txt, long toValue)
        {
            if (txt == null) return null;
            long oldValue = 0;
            long.TryParse(txt.text, out oldValue);
            Tweener tween = oj.bhsr(txt, oldValue, toValue, false);
            return tween;
        }
        /// <summary>
        /// 设置房间号
        /// </summary>
        internal void SetRoomID(string str)
        {
            // The label becomes the localized room-ID text from LocManager, a space, then str. For
            // example, str "A12" shows the localized text followed by " A12". A null str leaves
            // only the text and the space.
            if (m_GameRoomIDText != null)
            {
                m_GameRoomIDText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_TEXT_ROOMID) + " " + str;
            }
            if (m_GameRoomIDTextV != null)
            {
                // The V label copies the main label's finished text rather than rebuilding it, so
                // both show the identical string.
                m_GameRoomIDTextV.text = m_GameRoomIDText.text;
            }
        }

        #region FreeGame
        /// <summary>
        /// 设置红包次数
        /// </summary>
        /// <param name="nTimes"></param>
        internal void SetFreeGameForMoreTimes(int nTimes)
        {
            // The number is always written, but a value of 1 or less scales the counter to zero so
            // it is not visible while its GameObject stays active. A value of 2 or more restores
            // unit scale. For example, 1 is hidden as "1", 0 and negatives are hidden, and 3 shows
            // "3".
            if (m_FreeGameFreeGameEnvelopeTimes)
            {
                m_FreeGameFreeGameEnvelopeTimes.text = nTimes.ToString();
                if(nTimes <= 1)
                {
                    m_FreeGameFreeGameEnvelopeTimes.transform.localScale = Vector3.zero;
                }
                else
                {
                    m_FreeGameFreeGameEnvelopeTimes.transform.localScale = Vector3.one;
                }
            }
            // The V counter follows the same rule on its own, so either widget may be absent.
            if (m_FreeGameFreeGameEnvelopeTimesV)
            {
                m_FreeGameFreeGameEnvelopeTimesV.text = nTimes.ToString();
                if (nTimes <= 1)
                {
                    m_FreeGameFreeGameEnvelopeTimesV.transform.localScale = Vector3.zero;
                }
                else
                {
                    m_FreeGameFreeGameEnvelopeTimesV.transform.localScale = Vector3.one;
                }
            }
        }

        /// <summary>
        /// Both jackpot-panel ID labels show "P:" followed by the ID, e.g. "9F3" becomes "P:9F3". A
        /// null ID leaves just "P:".
        /// </summary>
        internal void SetJackpotUniqueIdText(string jackpotUniqueId)
        {
            if (m_JackpotUniqueIdText)
            {
                m_JackpotUniqueIdText.text = "P:" + jackpotUniqueId;
            }
            if (m_JackpotUniqueIdTextV)
            {
                m_JackpotUniqueIdTextV.text = "P:" + jackpotUniqueId;
            }
        }

        /// <summary>
        /// Writes the integer count to both line-count labels. It has the same body as
        /// SetLineCountText.
        /// </summary>
        internal void SetLineCount(int lineCount)
        {
            if (m_LineCountText)
            {
                m_LineCountText.text = lineCount.ToString();
            }
            if (m_LineCountTextV)
            {
                m_LineCountTextV.text = lineCount.ToString();
            }
        }

        /// <summary>
        /// Same body as SetLineCount.
        /// </summary>
        internal void SetLineCountText(int lineCount)
        {
            if (m_LineCountText)
            {
                m_LineCountText.text = lineCount.ToString();
            }
            if (m_LineCountTextV)
            {
                m_LineCountTextV.text = lineCount.ToString();
            }
        }

        /// <summary>
        /// Writes the shared unique-ID labels with the "P:" prefix, matching SetUniqueIdForJackpot.
        /// </summary>
        internal void SetUniqueIdText(string uniqueId)
        {
            if (m_GameUniqueIdText)
            {
                m_GameUniqueIdText.text = "P:" + uniqueId;
            }
            if (m_GameUniqueIdTextV)
            {
                m_GameUniqueIdTextV.text = "P:" + uniqueId;
            }
        }

        /// <summary>
        /// Grouped bet on the jackpot panel. The V label copies the main label's text, so both
        /// strings match.
        /// </summary>
        internal void SetJackpotTotalBetText(long jackpotBet)
        {
            if (m_JackpotTotalBetText)
            {
                m_JackpotTotalBetText.text = CoinFormat.Grouped(jackpotBet);
            }
            if (m_JackpotTotalBetTextV)
            {
                m_JackpotTotalBetTextV.text = m_JackpotTotalBetText.text;
            }
        }

        /// <summary>
        /// Kills every non-null listed tween, then empties the list. DOTween's Kill() without the
        /// complete flag does not fire OnComplete, so the self-removing callbacks cannot change the
        /// list during this loop. Their final writes are also skipped, so each label keeps whatever
        /// text it showed when killed.
        /// </summary>
        internal void CollectTweener()
        {
            for(int i=0; i < _tweenerLst.Count; ++i)
            {
                if (_tweenerLst[i] != null)
                {
                    _tweenerLst[i].Kill();
                }
            }
            // Clear runs after the loop, so indices stay valid while tweens are killed and no
            // killed tween remains listed.
            _tweenerLst.Clear();
        }

        /// <summary>
        /// Same body as CollectTweener: kill each non-null tween, then clear the list.
        /// </summary>
        internal void KillAllTweener()
        {
            for (int i = 0; i < _tweenerLst.Count; ++i)
            {
                if (_tweenerLst[i] != null)
                {
                    _tweenerLst[i].Kill();
                }
            }
            _tweenerLst.Clear();
        }
        #endregion

        #region show Text
        /// <summary>
        /// 带特效实时显示文字(用来显示中奖一个数字出来 )
        /// </summary>
        /// <param name="bonusText"></param>
        internal void ShowMessageBySpecialEffect(string bonusText)
        {
            // Same steps as SetSpecialTextForShowWin: both labels get the text, and each mask is
            // sized to its label's preferred width plus 10.
            if (m_SpecialTextForShowWin != null)
            {
                m_SpecialTextForShowWin.text = bonusText;
                if (m_SpecialTextMask != null)
                {
                    m_SpecialTextMask.sizeDelta = new Vector2(10.0f + m_SpecialTextForShowWin.preferredWidth, 0.0f);
                }
            }

            if (m_SpecialTextForShowWinV != null)
            {
                m_SpecialTextForShowWinV.text = bonusText;
                if (m_SpecialTextMaskV != null)
                {
                    m_SpecialTextMaskV.sizeDelta = new Vector2(10.0f + m_SpecialTextForShowWinV.preferredWidth, 0.0f);
                }
            }
        }

        internal void SetMainFreeGameTimeText(int nNowCount, int nTotalCount)
        {
            // Builds the "now/total" string, e.g. 3 and 10 give "3/10". No range check is made, so
            // 12 and 10 show "12/10".
            string szFinalDesc = nNowCount.ToString() + "/" + nTotalCount.ToString();
            // Both progress labels are written unconditionally, so both must be assigned in the
            // Inspector.
            m_FreeGameTimesTextH.text = szFinalDesc;
            m_FreeGameTimesTextV.text = szFinalDesc;
        }

        /// <summary>
        /// A positive nTime activates each allow-time counter and a value of 0 or below deactivates
        /// it. The number is written either way, e.g. 0 is hidden as "0" and 5 shows "5".
        /// </summary>
        internal void SetMainFreeGameAllowTime(int nTime)
        {
            if (m_FreeGameAllowTimeText)
            {
                m_FreeGameAllowTimeText.gameObject.SetActive(nTime > 0);
                m_FreeGameAllowTimeText.text = nTime.ToString();
            }
            if (m_FreeGameAllowTimeTextV)
            {
                m_FreeGameAllowTimeTextV.gameObject.SetActive(nTime > 0);
                m_FreeGameAllowTimeTextV.text = nTime.ToString();
            }
        }

        /// <summary>
        /// Grouped total bet on the shared labels. The V label copies the main label's text.
        /// </summary>
        internal void SetTotalBetText(long totalBetCent)
        {
            if (m_GameTotalBetText)
            {
                m_GameTotalBetText.text = CoinFormat.Grouped(totalBetCent);
            }
            if (m_GameTotalBetTextV)
            {
                m_GameTotalBetTextV.text = m_GameTotalBetText.text;
            }
        }
        #endregion

        #region Jackpot Area
        /// <summary>
        /// 设置奖池值
        /// </summary>
        internal void SetPoolBonusForJackpot(long jackpotGrand,long jackpotMajor,long jackpotMinor,long jackpotMini,bool bForceUpdateNow =false)
        {
            // Handles the jackpot-panel pool labels with the branches in the opposite order to
            // SetPoolBonus: true starts a StartChangeGameText tween per label, and false writes
            // the grouped values at once.
            if (bForceUpdateNow)
            {
                _tweenerLst.Add(StartChangeGameText(m_JackpotGrandImageText, jackpotGrand));
                _tweenerLst.Add(StartChangeGameText(m_JackpotMajorImageText, jackpotMajor));
                _tweenerLst.Add(StartChangeGameText(m_JackpotMinorImageText, jackpotMinor));
                _tweenerLst.Add(StartChangeGameText(m_JackpotMiniImageText, jackpotMini));
                _tweenerLst.Add(StartChangeGameText(m_JackpotGrandImageTextV, jackpotGrand));
                _tweenerLst.Add(StartChangeGameText(m_JackpotMajorImageTextV, jackpotMajor));
                _tweenerLst.Add(StartChangeGameText(m_JackpotMinorImageTextV, jackpotMinor));
                _tweenerLst.Add(StartChangeGameText(m_JackpotMiniImageTextV, jackpotMini));
            }
            else
            {
                // Immediate path: each existing label gets CoinFormat.Grouped of its amount, and
                // no tween is started or stopped.
                if (m_JackpotGrandImageText)
                {
                    m_JackpotGrandImageText.text = CoinFormat.Grouped(jackpotGrand);
                }
                if (m_JackpotMajorImageText)
                {
                    m_JackpotMajorImageText.text = CoinFormat.Grouped(jackpotMajor);
                }
                if (m_JackpotMinorImageText)
                {
                    m_JackpotMinorImageText.text = CoinFormat.Grouped(jackpotMinor);
                }
                if (m_JackpotMiniImageText)
                {
                    m_JackpotMiniImageText.text = CoinFormat.Grouped(jackpotMini);
                }
                if (m_JackpotGrandImageTextV)
                {
                    m_JackpotGrandImageTextV.text = CoinFormat.Grouped(jackpotGrand);
                }
                if (m_JackpotMajorImageTextV)
                {
                    m_JackpotMajorImageTextV.text = CoinFormat.Grouped(jackpotMajor);
                }
                if (m_JackpotMinorImageTextV)
                {
                    m_JackpotMinorImageTextV.text = CoinFormat.Grouped(jackpotMinor);
                }
                if (m_JackpotMiniImageTextV)
                {
                    m_JackpotMiniImageTextV.text = CoinFormat.Grouped(jackpotMini);
                }
            }
        }

        /// <summary>
        /// 设置Jackpot奖池值
        /// </summary>
        internal void SetJackpotPoolBonus(long jackpotGrand, long jackpotMajor, long jackpotMinor, long jackpotMini, bool bForceUpdateNow = false)
        {
            // Same body as SetPoolBonusForJackpot, on the same eight jackpot-panel labels.
            if (bForceUpdateNow)
            {
                _tweenerLst.Add(StartChangeGameText(m_JackpotGrandImageText, jackpotGrand));
                _tweenerLst.Add(StartChangeGameText(m_JackpotMajorImageText, jackpotMajor));
                _tweenerLst.Add(StartChangeGameText(m_JackpotMinorImageText, jackpotMinor));
                _tweenerLst.Add(StartChangeGameText(m_JackpotMiniImageText, jackpotMini));
                _tweenerLst.Add(StartChangeGameText(m_JackpotGrandImageTextV, jackpotGrand));
                _tweenerLst.Add(StartChangeGameText(m_JackpotMajorImageTextV, jackpotMajor));
                _tweenerLst.Add(StartChangeGameText(m_JackpotMinorImageTextV, jackpotMinor));
                _tweenerLst.Add(StartChangeGameText(m_JackpotMiniImageTextV, jackpotMini));
            }
            else
            {
                if (m_JackpotGrandImageText)
                {
                    m_JackpotGrandImageText.text = CoinFormat.Grouped(jackpotGrand);
                }
                if (m_JackpotMajorImageText)
                {
                    m_JackpotMajorImageText.text = CoinFormat.Grouped(jackpotMajor);
                }
                if (m_JackpotMinorImageText)
                {
                    m_JackpotMinorImageText.text = CoinFormat.Grouped(jackpotMinor);
                }
                if (m_JackpotMiniImageText)
                {
                    m_JackpotMiniImageText.text = CoinFormat.Grouped(jackpotMini);
                }
                if (m_JackpotGrandImageTextV)
                {
                    m_JackpotGrandImageTextV.text = CoinFormat.Grouped(jackpotGrand);
                }
                if (m_JackpotMajorImageTextV)
                {
                    m_JackpotMajorImageTextV.text = CoinFormat.Grouped(jackpotMajor);
                }
                if (m_JackpotMinorImageTextV)
                {
                    m_JackpotMinorImageTextV.text = CoinFormat.Grouped(jackpotMinor);
                }
                if (m_JackpotMiniImageTextV)
                {
                    m_JackpotMiniImageTextV.text = CoinFormat.Grouped(jackpotMini);
                }
            }
        }

        /// <summary>
        /// 带时间动画设置免费游戏赢奖值
        /// </summary>
        internal void SetBonusForFreeGameWithAniDuration(double newValue)
        {
            // Each jackpot total-win label is handled on its own. Its displayed value, with commas
            // stripped, is the start, and oj.bhsx(newValue) is the end, passed to oj.bhsr with
            // true. For example, a label showing "1,250" starts from 1250, and text that will not
            // parse starts from 0.
            if (m_JackpotTotalWinText)
            {
                long oldValue = 0;
                long.TryParse(m_JackpotTotalWinText.text.Replace(",", string.Empty), out oldValue);
                long allValue = oj.bhsx(newValue);
                Tweener jackpotTotalWinTweener=null;
                // The variable is declared as null first so the OnComplete lambda can refer to the
                // tween it is attached to. The lambda captures the variable and sees the
                // assignment made on this line.
                jackpotTotalWinTweener = oj.bhsr(m_JackpotTotalWinText, oldValue, allValue, true).OnComplete(() =>
                {
                    // On finish, the label gets the exact grouped end value, and the tween is then
                    // dropped from _tweenerLst.
                    m_JackpotTotalWinText.text = CoinFormat.Grouped(allValue);
                    if (_tweenerLst.Contains(jackpotTotalWinTweener))
                        _tweenerLst.Remove(jackpotTotalWinTweener);
                });
                _tweenerLst.Add(jackpotTotalWinTweener);
            }

            // The V label parses its own text, so the two labels may count up from different
            // starting values.
            if (m_JackpotTotalWinTextV)
            {
                long oldValue = 0;
                long.TryParse(m_JackpotTotalWinTextV.text.Replace(",", string.Empty), out oldValue);
                long allValue = oj.bhsx(newValue);
                Tweener jackpotTotalWinTweenerV = null;
                jackpotTotalWinTweenerV = oj.bhsr(m_JackpotTotalWinTextV, oldValue, allValue, true).OnComplete(() =>
                {
                    m_JackpotTotalWinTextV.text = CoinFormat.Grouped(allValue);
                    if (_tweenerLst.Contains(jackpotTotalWinTweenerV))
                        _tweenerLst.Remove(jackpotTotalWinTweenerV);
                });
                _tweenerLst.Add(jackpotTotalWinTweenerV);
            }
        }

        /// <summary>
        /// 设置常规赢奖金值（开奖期间有滚出过程）
        /// </summary>
        internal void SetBonusForMoneyText(double newValue, float delaySec=0.0f,bool forceUpdate=false)
        {
            // The end value is computed once and shared by both labels' tweens and their final
            // texts.
            long allValue = oj.bhsx(newValue);

            if (m_GameTotalWinText)
            {
                long oldValue = 0;
                // Commas are stripped so grouped text parses, e.g. "1,250" becomes 1250. A parse
                // failure leaves the start at 0.
                long.TryParse(m_GameTotalWinText.text.Replace(",", string.Empty), out oldValue);
                // In the common game state, the count restarts from 0 unless forceUpdate is set.
                // For example, with "1,250" shown, a common-game call without forceUpdate starts
                // at 0, while a forced call or any other state starts at 1250.
                if (UICyroZoRoot.GetInstance().GetGameStatus() == GameState.enGameState_In_CommonGame && !forceUpdate)
                {
                    oldValue = 0;
                }
                Tweener totalWinTweener = null;
                // SetDelay holds the start back by delaySec seconds, and 0 starts at once.
                // OnComplete writes the exact grouped value and removes this tween from the list.
                totalWinTweener = oj.bhsr(m_GameTotalWinText, oldValue, allValue, false).OnComplete(() =>
                {
                    m_GameTotalWinText.text = CoinFormat.Grouped(allValue);
                    _tweenerLst.Remove(totalWinTweener);
                }).SetDelay(delaySec);
                _tweenerLst.Add(totalWinTweener);

                // The V tween reuses the start value read from the main label and the same delay,
                // so both labels count in step. It is only created when the main label exists.
                Tweener totalWinTweenerV = null;
                totalWinTweenerV = oj.bhsr(m_GameTotalWinTextV, oldValue, allValue, false).OnComplete(() =>
                {
                    m_GameTotalWinTextV.text = CoinFormat.Grouped(allValue);
                    _tweenerLst.Remove(totalWinTweenerV);
                }).SetDelay(delaySec);
                _tweenerLst.Add(totalWinTweenerV);
            }
        }

        /// <summary>
        /// 设置常规赢奖金值（开奖期间有滚出过程）
        /// </summary>
        internal void SetBonusForTotalWinText(double newValue, float delaySec = 0.0f, bool forceUpdate = false)
        {
            // Same steps as the double overload of SetBonusForMoneyText under different local
            // names. The start is the displayed value, reset to 0 in the common game unless
            // forceUpdate is set, and the end is oj.bhsx(newValue).
            long finalValue = oj.bhsx(newValue);

            if (m_GameTotalWinText)
            {
                long startValue = 0;
                long.TryParse(m_GameTotalWinText.text.Replace(",", string.Empty), out startValue);
                if (!forceUpdate && UICyroZoRoot.GetInstance().GetGameStatus() == GameState.enGameState_In_CommonGame)
                {
                    startValue = 0;
                }
                // Declared before the assignment so the OnComplete lambda can remove this same
                // tween once it finishes.
                Tweener winTweener = null;
                winTweener = oj.bhsr(m_GameTotalWinText, startValue, finalValue, false).OnComplete(() =>
                {
                    m_GameTotalWinText.text = CoinFormat.Grouped(finalValue);
                    _tweenerLst.Remove(winTweener);
                }).SetDelay(delaySec);
                _tweenerLst.Add(winTweener);

                // The V twin starts from the same startValue and uses the same delay as the main
                // label.
                Tweener winTweenerV = null;
                winTweenerV = oj.bhsr(m_GameTotalWinTextV, startValue, finalValue, false).OnComplete(() =>
                {
                    m_GameTotalWinTextV.text = CoinFormat.Grouped(finalValue);
                    _tweenerLst.Remove(winTweenerV);
                }).SetDelay(delaySec);
                _tweenerLst.Add(winTweenerV);
            }
        }

        /// <summary>
        /// 设置常规赢奖金值（瞬时出值）
        /// </summary>
        /// <param name="totalWinCent"></param>
        internal void SetBonusForMoneyText(long totalWinCent)
        {
            // Instant counterpart of the animated overloads: writes the grouped value with no
            // tween. Any tween already running on these labels keeps going, and its OnComplete can
            // later overwrite this text.
            if (m_GameTotalWinText)
            {
                m_GameTotalWinText.text = CoinFormat.Grouped(totalWinCent);
            }
            if (m_GameTotalWinTextV)
            {
                m_GameTotalWinTextV.text = m_GameTotalWinText.text;
            }
        }

        /// <summary>
        /// 设置通用房间ID
        /// </summary>
        internal void SetGameRoomIDText(string strRoomID)
        {
            // Same body as SetRoomID: the localized room-ID text, a space and the ID, copied to
            // the V label.
            if (m_GameRoomIDText != null)
            {
                m_GameRoomIDText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_TEXT_ROOMID) + " " + strRoomID;
            }
            if (m_GameRoomIDTextV != null)
            {
                m_GameRoomIDTextV.text = m_GameRoomIDText.text;
            }
        }

        /// <summary>
        /// 赋值通用奖池
        /// </summary>
        /// <param name="jackpotGrand"></param>
        /// <param name="jackpotMajor"></param>
        /// <param name="jackpotMinor"></param>
        /// <param name="jackpotMini"></param>
        internal void SetBonusValueToGoldEle(long jackpotGrand,long jackpotMajor,long jackpotMinor,long jackpotMini,bool bForceUpdateNow=false)
        {
            // Same behaviour as SetPoolBonus on the same eight shared pool labels: false writes
            // the grouped values at once, and true starts a StartChangeGameText tween for each
            // label.
            if (!bForceUpdateNow)
            {
                if (m_GameGrandImageText)
                {
                    m_GameGrandImageText.text = CoinFormat.Grouped(jackpotGrand);
                }

                if (m_GameMajorImageText)
                {
                    m_GameMajorImageText.text = CoinFormat.Grouped(jackpotMajor);
                }

                if (m_GameMinorImageText)
                {
                    m_GameMinorImageText.text = CoinFormat.Grouped(jackpotMinor);
                }

                if (m_GameMiniImageText)
                {
                    m_GameMiniImageText.text = CoinFormat.Grouped(jackpotMini);
                }
                if (m_GameGrandImageTextV)
                {
                    m_GameGrandImageTextV.text = CoinFormat.Grouped(jackpotGrand);
                }

                if (m_GameMajorImageTextV)
                {
                    m_GameMajorImageTextV.text = CoinFormat.Grouped(jackpotMajor);
                }

                if (m_GameMinorImageTextV)
                {
                    m_GameMinorImageTextV.text = CoinFormat.Grouped(jackpotMinor);
                }

                if (m_GameMiniImageTextV)
                {
                    m_GameMiniImageTextV.text = CoinFormat.Grouped(jackpotMini);
                }
            }
            else
            {
                // Tween path. Missing labels add null entries, and the kill loops ignore them.
                _tweenerLst.Add(StartChangeGameText(m_GameGrandImageText, jackpotGrand));
                _tweenerLst.Add(StartChangeGameText(m_GameMajorImageText, jackpotMajor));
                _tweenerLst.Add(StartChangeGameText(m_GameMinorImageText, jackpotMinor));
                _tweenerLst.Add(StartChangeGameText(m_GameMiniImageText, jackpotMini));
                _tweenerLst.Add(StartChangeGameText(m_GameGrandImageTextV, jackpotGrand));
                _tweenerLst.Add(StartChangeGameText(m_GameMajorImageTextV, jackpotMajor));
                _tweenerLst.Add(StartChangeGameText(m_GameMinorImageTextV, jackpotMinor));
                _tweenerLst.Add(StartChangeGameText(m_GameMiniImageTextV, jackpotMini));
            }
        }

        /// <summary>
        /// 设置 UniqueId
        /// </summary>
        /// <param name="jackpotUniqueId"></param>
        internal void SetUniqueIdForJackpot(string jackpotUniqueId)
        {
            // Writes the shared unique-ID labels, not the jackpot-panel ones, with the "P:"
            // prefix, exactly as SetUniqueIdText does.
            if (m_GameUniqueIdText)
            {
                m_GameUniqueIdText.text = "P:" + jackpotUniqueId;
            }
            if (m_GameUniqueIdTextV)
            {
                m_GameUniqueIdTextV.text = "P:" + jackpotUniqueId;
            }
        }

        /// <summary>
        /// 滚出免费游戏当前赢奖值 无动画
        /// </summary>
        internal void SetFreeGameWinText(long freeWinCent)
        {
            // Writes the jackpot total-win labels at once. Tweens from the animated total-win
            // setters are not killed here, so a pending OnComplete can replace this text when it
            // fires.
            if (m_JackpotTotalWinText)
            {
                m_JackpotTotalWinText.text = CoinFormat.Grouped(freeWinCent);
            }
            if (m_JackpotTotalWinTextV)
            {
                m_JackpotTotalWinTextV.text = m_JackpotTotalWinText.text;
            }

        }

        /// <summary>
        /// 设置免费游戏剩余次数（例如 5/10）
        /// </summary>
        internal void SetFreeGameTimesText(int nNowCount, int nTotalCount)
        {
            // Same body as SetMainFreeGameTimeText: "now/total", e.g. 5 and 10 give "5/10",
            // written to both labels unconditionally.
            string szFinalDesc = nNowCount.ToString() + "/" + nTotalCount.ToString();
            m_FreeGameTimesTextH.text = szFinalDesc;
            m_FreeGameTimesTextV.text = szFinalDesc;
        }

        /// <summary>
        /// 设置免费游戏增加次数
        /// </summary>
        internal void SetFreeGameAllowTime(int nTime)
        {
            // Same body as SetMainFreeGameAllowTime: the counter is active only for positive
            // values, and the number is always written.
            if (m_FreeGameAllowTimeText)
            {
                m_FreeGameAllowTimeText.gameObject.SetActive(nTime > 0);
                m_FreeGameAllowTimeText.text = nTime.ToString();
            }
            if (m_FreeGameAllowTimeTextV)
            {
                m_FreeGameAllowTimeTextV.gameObject.SetActive(nTime > 0);
                m_FreeGameAllowTimeTextV.text = nTime.ToString();
            }
        }

        /// <summary>
        /// 设置红包次数 
        /// </summary>
        /// <param name="totalEnvelopeTimes"></param>
        internal void SetFreeGameForMoreTimesText(int totalEnvelopeTimes)
        {
            // Same body as SetFreeGameForMoreTimes: totals of 1 or less are written but scaled to
            // zero, and larger totals are shown at unit scale.
            if (m_FreeGameFreeGameEnvelopeTimes)
            {
                m_FreeGameFreeGameEnvelopeTimes.text = totalEnvelopeTimes.ToString();
                if (totalEnvelopeTimes <= 1)
                {
                    m_FreeGameFreeGameEnvelopeTimes.transform.localScale = Vector3.zero;
                }
                else
                {
                    m_FreeGameFreeGameEnvelopeTimes.transform.localScale = Vector3.one;
                }
            }

            if (m_FreeGameFreeGameEnvelopeTimesV)
            {
                m_FreeGameFreeGameEnvelopeTimesV.text = totalEnvelopeTimes.ToString();
                if (totalEnvelopeTimes <= 1)
                {
                    m_FreeGameFreeGameEnvelopeTimesV.transform.localScale = Vector3.zero;
                }
                else
                {
                    m_FreeGameFreeGameEnvelopeTimesV.transform.localScale = Vector3.one;
                }
            }
        }

        /// <summary>
        /// 设置Jackpot的总投注值
        /// </summary>
        internal void SetTotalJackPotBetText(long totalBetCent)
        {
            // Same effect as SetJackpotTotalBetText: the grouped bet goes on the jackpot panel,
            // and the V label copies the text.
            if (m_JackpotTotalBetText)
            {
                m_JackpotTotalBetText.text = CoinFormat.Grouped(totalBetCent);
            }
            if (m_JackpotTotalBetTextV)
            {
                m_JackpotTotalBetTextV.text = m_JackpotTotalBetText.text;
            }
        }

        /// <summary>
        /// 设置赢奖值
        /// </summary>
        internal void SetTotalWinText(long totalWinCent)
        {
            // Same body as the long overload of SetBonusForMoneyText.
            if (m_GameTotalWinText)
            {
                m_GameTotalWinText.text = CoinFormat.Grouped(totalWinCent);
            }
            if (m_GameTotalWinTextV)
            {
                m_GameTotalWinTextV.text = m_GameTotalWinText.text;
            }
        }

        /// <summary>
        /// 设置投币值
        /// </summary>
        internal void SetGameTotalBetText(long totalBetCent)
        {
            // Same body as SetTotalBetText.
            if (m_GameTotalBetText)
            {
                m_GameTotalBetText.text = CoinFormat.Grouped(totalBetCent);
            }
            if (m_GameTotalBetTextV)
            {
                m_GameTotalBetTextV.text = m_GameTotalBetText.text;
            }
        }

        /// <summary>
        /// 带时间动画设置免费游戏赢奖值
        /// </summary>
        internal void SetTotalWinWithAniDuration(double newValue)
        {
            // Same body as SetBonusForFreeGameWithAniDuration. Each jackpot total-win label tweens
            // from its own displayed value to oj.bhsx(newValue) and removes its tween on
            // completion.
            if (m_JackpotTotalWinText)
            {
                long oldValue = 0;
                long.TryParse(m_JackpotTotalWinText.text.Replace(",", string.Empty), out oldValue);
                long allValue = oj.bhsx(newValue);
                Tweener jackpotTotalWinTweener = null;
                // The tween is declared as null first so the completion lambda can look it up and
                // remove it from _tweenerLst.
                jackpotTotalWinTweener = oj.bhsr(m_JackpotTotalWinText, oldValue, allValue, true).OnComplete(() =>
                {
                    m_JackpotTotalWinText.text = CoinFormat.Grouped(allValue);
                    if (_tweenerLst.Contains(jackpotTotalWinTweener))
                        _tweenerLst.Remove(jackpotTotalWinTweener);
                });
                _tweenerLst.Add(jackpotTotalWinTweener);
            }

            if (m_JackpotTotalWinTextV)
            {
                long oldValue = 0;
                long.TryParse(m_JackpotTotalWinTextV.text.Replace(",", string.Empty), out oldValue);
                long allValue = oj.bhsx(newValue);
                Tweener jackpotTotalWinTweenerV = null;
                jackpotTotalWinTweenerV = oj.bhsr(m_JackpotTotalWinTextV, oldValue, allValue, true).OnComplete(() =>
                {
                    m_JackpotTotalWinTextV.text = CoinFormat.Grouped(allValue);
                    if (_tweenerLst.Contains(jackpotTotalWinTweenerV))
                        _tweenerLst.Remove(jackpotTotalWinTweenerV);
                });
                _tweenerLst.Add(jackpotTotalWinTweenerV);
            }
        }

        /// <summary>
        /// 设置当前押注值
        /// </summary>
        internal void SetOneBetText(float fBet, long lNowBetIndex)
        {
            // fBet is written with float.ToString, which follows the current culture, so 0.5 may
            // appear as "0.5" or "0,5" depending on the device.
            if (m_GameOneBetText)
            {
                m_GameOneBetText.text = fBet.ToString();
            }
            if (m_GameOneBetTextV)
            {
                m_GameOneBetTextV.text = fBet.ToString();
            }
        }

        /// <summary>
        /// 设置当前押注值
        /// </summary>
        internal void SetGameOneBetText(float fBet, long lNowBetIndex)
        {
            // Same body as SetOneBetText.
            if (m_GameOneBetText)
            {
                m_GameOneBetText.text = fBet.ToString();
            }
            if (m_GameOneBetTextV)
            {
                m_GameOneBetTextV.text = fBet.ToString();
            }
        }
        #endregion
        #region FreeGameShow
        /// <summary>
        /// Runs a two-stage chain on each free-game total-win label. First oj.bhsr runs from 0 to
        /// allValue. When it completes, the exact grouped text is written and oj.bhsu starts with
        /// 1.5f. When that second tween completes, both tweens are removed from the list and
        /// localScale is reset to one.
        /// </summary>
        internal void ShowFreeGameTotalWinText(long allValue)
        {
            if (m_FreeGameTotalWinText)
            {
                Tweener totalWinTweener = null;
                // Declared ahead of the chain because the second tween is only created inside the
                // first tween's OnComplete, and the innermost lambda must reach both variables.
                Tweener totalWinPunchTweener = null;
                totalWinTweener = oj.bhsr(m_FreeGameTotalWinText, 0, allValue).OnComplete(() =>
                {
                    m_FreeGameTotalWinText.text = CoinFormat.Grouped(allValue);
                    // Created only after the first stage finishes, so this stage never starts if
                    // the first tween is killed.
                    totalWinPunchTweener = oj.bhsu(m_FreeGameTotalWinText, 1.5f).OnComplete(() =>
                    {
                        if (_tweenerLst.Contains(totalWinTweener))
                            _tweenerLst.Remove(totalWinTweener);

                        if (_tweenerLst.Contains(totalWinPunchTweener))
                            _tweenerLst.Remove(totalWinPunchTweener);

                        // The scale reset runs last, so the label ends at unit size once the
                        // second stage completes.
                        m_FreeGameTotalWinText.transform.localScale = UnityEngine.Vector3.one;
                    });
                });
                // The first-stage tween is listed now, so a kill during counting stops the whole
                // chain.
                _tweenerLst.Add(totalWinTweener);
                _tweenerLst.Add(totalWinPunchTweener);
            }

            // The V label runs its own independent chain with the same stages and values.
            if (m_FreeGameTotalWinTextV)
            {
                Tweener totalWinTweenerV = null;
                Tweener totalWinPunchTweenerV = null;
                totalWinTweenerV = oj.bhsr(m_FreeGameTotalWinTextV, 0, allValue).OnComplete(() =>
                {
                    m_FreeGameTotalWinTextV.text = CoinFormat.Grouped(allValue);
                    totalWinPunchTweenerV = oj.bhsu(m_FreeGameTotalWinTextV, 1.5f).OnComplete(() =>
                    {
                        if (_tweenerLst.Contains(totalWinTweenerV))
                            _tweenerLst.Remove(totalWinTweenerV);

                        if (_tweenerLst.Contains(totalWinPunchTweenerV))
                            _tweenerLst.Remove(totalWinPunchTweenerV);

                        m_FreeGameTotalWinTextV.transform.localScale = UnityEngine.Vector3.one;
                    });
                });
                _tweenerLst.Add(totalWinTweenerV);
                _tweenerLst.Add(totalWinPunchTweenerV);

            }
        }

        /// <summary>
        /// Same two-stage chain as ShowFreeGameTotalWinText, on the jackpot win-value labels. The
        /// end value is oj.bhsx(bonusValue), computed separately for each label.
        /// </summary>
        internal void ShowMiniGameBonusText(double bonusValue)
        {
            if (m_JackpotWinValueText)
            {
                Tweener bonusWinTweener = null;
                Tweener bonusPunchTweener = null;
                // The end value is computed before the tween and captured by both completion
                // lambdas.
                long allValue = oj.bhsx(bonusValue);
                bonusWinTweener = oj.bhsr(m_JackpotWinValueText, 0, allValue).OnComplete(() =>
                {
                    m_JackpotWinValueText.text = CoinFormat.Grouped(allValue);
                    bonusPunchTweener = oj.bhsu(m_JackpotWinValueText, 1.5f).OnComplete(() =>
                    {
                        if (_tweenerLst.Contains(bonusWinTweener))
                            _tweenerLst.Remove(bonusWinTweener);

                        if (_tweenerLst.Contains(bonusPunchTweener))
                            _tweenerLst.Remove(bonusPunchTweener);

                        m_JackpotWinValueText.transform.localScale = UnityEngine.Vector3.one;
                    });
                });
                _tweenerLst.Add(bonusWinTweener);
                _tweenerLst.Add(bonusPunchTweener);
            }

            // The V chain is independent and does not wait for the main label's chain.
            if (m_JackpotWinValueTextV)
            {
                Tweener bonusWinTweenerV = null;
                Tweener bonusPunchTweenerV = null;
                long allValue = oj.bhsx(bonusValue);
                bonusWinTweenerV = oj.bhsr(m_JackpotWinValueTextV, 0, allValue).OnComplete(() =>
                {
                    m_JackpotWinValueTextV.text = CoinFormat.Grouped(allValue);
                    bonusPunchTweenerV = oj.bhsu(m_JackpotWinValueTextV, 1.5f).OnComplete(() =>
                    {
                        if (_tweenerLst.Contains(bonusWinTweenerV))
                            _tweenerLst.Remove(bonusWinTweenerV);

                        if (_tweenerLst.Contains(bonusPunchTweenerV))
                            _tweenerLst.Remove(bonusPunchTweenerV);

                        m_JackpotWinValueTextV.transform.localScale = UnityEngine.Vector3.one;
                    });
                });
                _tweenerLst.Add(bonusWinTweenerV);
                _tweenerLst.Add(bonusPunchTweenerV);
            }
        }

        /// <summary>
        /// 设置Jackpot的赢奖值
        /// </summary>
        internal void SetBonusValueForJackpotText(long totalWinCent)
        {
            // Writes the grouped win to each jackpot win-value label, then fits its background to
            // the new text.
            if (m_JackpotWinValueText)
            {
                m_JackpotWinValueText.text = CoinFormat.Grouped(totalWinCent);
                try
                {
                    // Looks up a child named image_text_bkg under the label's parent. Its size
                    // becomes the label's preferred width plus 100 by its preferred height, e.g.
                    // 300 by 60 gives 400 by 60. If the child is missing, Find returns null and
                    // the GetComponent call throws; a null parent throws as well.
                    m_JackpotWinValueText.transform.parent.Find("image_text_bkg").GetComponent<RectTransform>().sizeDelta = new UnityEngine.Vector2(m_JackpotWinValueText.preferredWidth + 100.0f, m_JackpotWinValueText.preferredHeight);
                }
                catch (System.Exception ex)
                {
                    // The catch only logs, so the text set above stays even when the background
                    // cannot be resized.
                    UnityEngine.Debug.LogError("Can't find free game total win text parent. " + ex.Message);
                }
            }
            if (m_JackpotWinValueTextV)
            {
                m_JackpotWinValueTextV.text = CoinFormat.Grouped(totalWinCent);
                try
                {
                    // Same resize for the V label, with its own try block so a failure on one
                    // label does not stop the other.
                    m_JackpotWinValueTextV.transform.parent.Find("image_text_bkg").GetComponent<RectTransform>().sizeDelta = new UnityEngine.Vector2(m_JackpotWinValueTextV.preferredWidth + 100.0f, m_JackpotWinValueTextV.preferredHeight);
                }
                catch (System.Exception ex)
                {
                    UnityEngine.Debug.LogError("Can't find free game total win text parent. " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Same body as SetBonusValueForJackpotText: sets the grouped text, then resizes
        /// image_text_bkg to preferred width plus 100 by preferred height, logging if the lookup
        /// fails.
        /// </summary>
        internal void ShowJackpotWinValueText(long freeWinCent)
        {
            if (m_JackpotWinValueText)
            {
                m_JackpotWinValueText.text = CoinFormat.Grouped(freeWinCent);
                try
                {
                    m_JackpotWinValueText.transform.parent.Find("image_text_bkg").GetComponent<RectTransform>().sizeDelta = new UnityEngine.Vector2(m_JackpotWinValueText.preferredWidth + 100.0f, m_JackpotWinValueText.preferredHeight);
                }
                catch (System.Exception ex)
                {
                    UnityEngine.Debug.LogError("Can't find free game total win text parent. " + ex.Message);
                }
            }

            if (m_JackpotWinValueTextV)
            {
                m_JackpotWinValueTextV.text = CoinFormat.Grouped(freeWinCent);
                try
                {
                    m_JackpotWinValueTextV.transform.parent.Find("image_text_bkg").GetComponent<RectTransform>().sizeDelta = new UnityEngine.Vector2(m_JackpotWinValueTextV.preferredWidth + 100.0f, m_JackpotWinValueTextV.preferredHeight);
                }
                catch (System.Exception ex)
                {
                    UnityEngine.Debug.LogError("Can't find free game total win text parent. " + ex.Message);
                }
            }
        }

        /// <summary>
        /// 设置Jackpot的Unique Id
        /// </summary>
        internal void SetUniqueIdTextForJackpot(string jackpotUniqueId)
        {
            // Same body as SetJackpotUniqueIdText: the jackpot-panel ID labels get "P:" followed
            // by the ID.
            if (m_JackpotUniqueIdText)
            {
                m_JackpotUniqueIdText.text = "P:" + jackpotUniqueId;
            }
            if (m_JackpotUniqueIdTextV)
            {
                m_JackpotUniqueIdTextV.text = "P:" + jackpotUniqueId;
            }
        }

        /// <summary>
        /// Same two-stage chain as ShowFreeGameTotalWinText, taking the end value directly as a
        /// long. The count runs from 0 to totalFreeWinCent, then the exact text is written and the
        /// oj.bhsu stage runs with 1.5f before the scale reset.
        /// </summary>
        internal void ShowFreeGameTotalWinText_Animation(long totalFreeWinCent)
        {
            if (m_FreeGameTotalWinText)
            {
                Tweener totalWinTweener = null;
                Tweener totalWinPunchTweener = null;
                totalWinTweener = oj.bhsr(m_FreeGameTotalWinText, 0, totalFreeWinCent).OnComplete(() =>
                {
                    // The exact grouped text is written before the second stage starts.
                    m_FreeGameTotalWinText.text = CoinFormat.Grouped(totalFreeWinCent);
                    totalWinPunchTweener = oj.bhsu(m_FreeGameTotalWinText, 1.5f).OnComplete(() =>
                    {
                        if (_tweenerLst.Contains(totalWinTweener))
                            _tweenerLst.Remove(totalWinTweener);

                        if (_tweenerLst.Contains(totalWinPunchTweener))
                            _tweenerLst.Remove(totalWinPunchTweener);

                        m_FreeGameTotalWinText.transform.localScale = UnityEngine.Vector3.one;
                    });
                });
                _tweenerLst.Add(totalWinTweener);
                _tweenerLst.Add(totalWinPunchTweener);
            }

            // The V label runs the same chain independently.
            if (m_FreeGameTotalWinTextV)
            {
                Tweener totalWinTweenerV = null;
                Tweener totalWinPunchTweenerV = null;
                totalWinTweenerV = oj.bhsr(m_FreeGameTotalWinTextV, 0, totalFreeWinCent).OnComplete(() =>
                {
                    m_FreeGameTotalWinTextV.text = CoinFormat.Grouped(totalFreeWinCent);
                    totalWinPunchTweenerV = oj.bhsu(m_FreeGameTotalWinTextV, 1.5f).OnComplete(() =>
                    {
                        if (_tweenerLst.Contains(totalWinTweenerV))
                            _tweenerLst.Remove(totalWinTweenerV);

                        if (_tweenerLst.Contains(totalWinPunchTweenerV))
                            _tweenerLst.Remove(totalWinPunchTweenerV);

                        m_FreeGameTotalWinTextV.transform.localScale = UnityEngine.Vector3.one;
                    });
                });
                _tweenerLst.Add(totalWinTweenerV);
                _tweenerLst.Add(totalWinPunchTweenerV);

            }
        }

        /// <summary>
        /// 带动画效果显示 Jackpot的赢奖值
        /// </summary>
        internal void SetBonusValueForJackpotText_Animation(double newValue)
        {
            // Same two-stage chain as ShowMiniGameBonusText: counts from 0 to oj.bhsx(newValue),
            // writes the exact text, runs the second stage, then removes both tweens and resets
            // the scale to one.
            if (m_JackpotWinValueText)
            {
                Tweener bonusWinTweener = null;
                Tweener bonusPunchTweener = null;
                long allValue = oj.bhsx(newValue);
                bonusWinTweener = oj.bhsr(m_JackpotWinValueText, 0, allValue).OnComplete(() =>
                {
                    m_JackpotWinValueText.text = CoinFormat.Grouped(allValue);
                    bonusPunchTweener = oj.bhsu(m_JackpotWinValueText, 1.5f).OnComplete(() =>
                    {
                        if (_tweenerLst.Contains(bonusWinTweener))
                            _tweenerLst.Remove(bonusWinTweener);

                        if (_tweenerLst.Contains(bonusPunchTweener))
                            _tweenerLst.Remove(bonusPunchTweener);

                        m_JackpotWinValueText.transform.localScale = UnityEngine.Vector3.one;
                    });
                });
                _tweenerLst.Add(bonusWinTweener);
                _tweenerLst.Add(bonusPunchTweener);
            }

            // The V chain computes its own end value from newValue and runs independently of the
            // main label.
            if (m_JackpotWinValueTextV)
            {
                Tweener bonusWinTweenerV = null;
                Tweener bonusPunchTweenerV = null;
                long allValue = oj.bhsx(newValue);
                bonusWinTweenerV = oj.bhsr(m_JackpotWinValueTextV, 0, allValue).OnComplete(() =>
                {
                    m_JackpotWinValueTextV.text = CoinFormat.Grouped(allValue);
                    bonusPunchTweenerV = oj.bhsu(m_JackpotWinValueTextV, 1.5f).OnComplete(() =>
                    {
                        if (_tweenerLst.Contains(bonusWinTweenerV))
                            _tweenerLst.Remove(bonusWinTweenerV);

                        if (_tweenerLst.Contains(bonusPunchTweenerV))
                            _tweenerLst.Remove(bonusPunchTweenerV);

                        m_JackpotWinValueTextV.transform.localScale = UnityEngine.Vector3.one;
                    });
                });
                _tweenerLst.Add(bonusWinTweenerV);
                _tweenerLst.Add(bonusPunchTweenerV);
            }
        }
        #endregion
        #region Main
        /// <summary>
        /// 设置Jackpot总赢奖值
        /// </summary>
        internal void SetJackpotTotalWinText(long jackpotBet)
        {
            // Despite the parameter name, the value goes to the jackpot total-win labels, not the
            // bet labels. The V label copies the main label's grouped text.
            if (m_JackpotTotalWinText)
            {
                m_JackpotTotalWinText.text = CoinFormat.Grouped(jackpotBet);

            }
            if (m_JackpotTotalWinTextV)
            {
                m_JackpotTotalWinTextV.text = m_JackpotTotalWinText.text;
            }
        }
        #endregion
    }
}
