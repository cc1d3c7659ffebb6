/*
 * Writes round values (room id, game id, bets, wins, odds, a special win message and the free game
 * total) into two matching sets of serialized UI Text fields: the plain-named set and the set
 * whose names end in V. Most setters format the value once into the plain field and then copy that
 * text into its V twin, so the two always show the same string. Where a Set and a Show method
 * share a name their bodies match, and so do AnimateTotalWin and TweenTotalWin. Animated counts
 * are started through oj. The resulting Tweeners are kept in _tweenerLst so KillTweens or
 * ResetTweens can stop them together, and a finished tween removes itself from the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SuperDragonProto;
using DG.Tweening;
using Lorvivio;

namespace Game19
{
    /// <summary>
    /// Expects its Text and RectTransform fields to be wired in the Inspector. Every write checks
    /// the target field first, so a set with unassigned fields is skipped instead of failing.
    /// </summary>
    internal sealed class UIGame19Text : MonoBehaviour
    {
        /// <summary>
        /// Holds the special win message, and its width drives the width of the mask below.
        /// </summary>
        [SerializeField]
        private Text m_SpecialTextForShowWin;
        /// <summary>
        /// Resized after every new message to the text's preferred width plus 10 units, so the mask
        /// always wraps the current message.
        /// </summary>
        [SerializeField]
        private RectTransform m_SpecialTextMask;

        [SerializeField]
        private Text m_SpecialTextForShowWinV;
        [SerializeField]
        private RectTransform m_SpecialTextMaskV;               

        [Header("Universal")]
        [SerializeField]
        private Text m_GameUniqueIdText;
        [SerializeField]
        private Text m_GameRoomIDText;
        [SerializeField]
        private Text m_GameTotalBetText;
        [SerializeField]
        private Text m_GameTotalWinText;
        [SerializeField]
        private Text m_GameOneBetText;
        /// <summary>
        /// Indexed directly by each GameOddsUnit.type value in SetOddsTable rather than searched. A
        /// type outside this array's range throws and sends SetOddsTable into its catch branch.
        /// </summary>
        [Tooltip("It must be same with enWinSuperDragonDeluxeType")]
        [SerializeField]
        private UIGame18ImageNumberText[] m_GameOddsTexts;

        [Space(5.0f)]
        [SerializeField]
        private Text m_GameUniqueIdTextV;
        [SerializeField]
        private Text m_GameRoomIDTextV;
        [SerializeField]
        private Text m_GameTotalBetTextV;
        [SerializeField]
        private Text m_GameTotalWinTextV;
        [SerializeField]
        private Text m_GameOneBetTextV;
        [Tooltip("It must be same with enWinSuperDragonDeluxeType")]
        [SerializeField]
        private UIGame18ImageNumberText[] m_GameOddsTextsV;


        [Space(10.0f)]
        [Header("Free Game")]
        [SerializeField]
        private Text m_FreeGameTotalWinText;

        [Space(5.0f)]
        [SerializeField]
        private Text m_FreeGameTotalWinTextV;



        /// <summary>
        /// Shared by every animating method in this class. Entries are added when a tween starts
        /// and removed in its completion callback, so the list holds only tweens that have not yet
        /// finished or been killed.
        /// </summary>
        private List<Tweener> _tweenerLst = new List<Tweener>();

        /// <summary>
        /// Kill(false) stops each tween without completing it, so its OnComplete never runs. The
        /// number fields are left showing whatever value the count had reached, and the list is
        /// emptied so later completions find nothing to remove.
        /// </summary>
        internal void KillTweens()
        {
            int tweenCntt = 0;
            for (tweenCntt = 0; tweenCntt < _tweenerLst.Count; tweenCntt++)
            {
                if (_tweenerLst[tweenCntt] != null)
                    _tweenerLst[tweenCntt].Kill(false);
            }
            _tweenerLst.Clear();
        }

        internal void SetScreen(int scrn)
        {
        }

        /// <summary>
        /// The V field copies the plain field's text rather than gridId, so both fields always show
        /// the same string.
        /// </summary>
        internal void SetRoomId(string gridId)
        {
            if (m_GameRoomIDText != null)
                m_GameRoomIDText.text = gridId;

            if (m_GameRoomIDTextV != null)
                m_GameRoomIDTextV.text = m_GameRoomIDText.text;
        }

        internal void ShowRoomId(string gridId)
        {
            if (m_GameRoomIDText != null)
                m_GameRoomIDText.text = gridId;

            if (m_GameRoomIDTextV != null)
                m_GameRoomIDTextV.text = m_GameRoomIDText.text;
        }

        /// <summary>
        /// Writes each unit's odds into the slot named by its type, then mirrors that slot to the V
        /// array. If anything throws, such as a null table, a null array or a type past the end of
        /// an array, every slot in both arrays is set to "-1". This replaces values already
        /// written. Example: with 5 slots and types 0, 1 and 7, slots 0 and 1 are filled, type 7
        /// throws, and all 5 slots end up showing "-1".
        /// </summary>
        internal void SetOddsTable(GameOddsUnit[] oddsTable)
        {
            try
            {
                for (int i = 0; i < oddsTable.Length; ++i)
                {
                    if (m_GameOddsTexts[oddsTable[i].type] != null)
                        m_GameOddsTexts[oddsTable[i].type].text = oddsTable[i].odds.ToString();
                    if (m_GameOddsTextsV[oddsTable[i].type] != null)
                        m_GameOddsTextsV[oddsTable[i].type].text = m_GameOddsTexts[oddsTable[i].type].text;
                }
            }
            catch
            {
                if (m_GameOddsTexts != null)
                {
                    for (int i = 0; i < m_GameOddsTexts.Length; ++i)
                    {
                        if (m_GameOddsTexts[i] != null)
                            m_GameOddsTexts[i].text = "-1";
                    }
                }

                if (m_GameOddsTextsV != null)
                {
                    for (int i = 0; i < m_GameOddsTextsV.Length; ++i)
                    {
                        if (m_GameOddsTextsV[i] != null)
                            m_GameOddsTextsV[i].text = "-1";
                    }
                }
            }
        }


        /// <summary>
        /// Same steps and the same "-1" fallback as SetOddsTable.
        /// </summary>
        internal void ShowOddsTable(GameOddsUnit[] oddstTable)
        {
            try
            {
                for (int i = 0; i < oddstTable.Length; ++i)
                {
                    if (m_GameOddsTexts[oddstTable[i].type] != null)
                        m_GameOddsTexts[oddstTable[i].type].text = oddstTable[i].odds.ToString();
                    if (m_GameOddsTextsV[oddstTable[i].type] != null)
                        m_GameOddsTextsV[oddstTable[i].type].text = m_GameOddsTexts[oddstTable[i].type].text;
                }
            }
            catch
            {
                if (m_GameOddsTexts != null)
                {
                    for (int i = 0; i < m_GameOddsTexts.Length; ++i)
                    {
                        if (m_GameOddsTexts[i] != null)
                            m_GameOddsTexts[i].text = "-1";
                    }
                }

                if (m_GameOddsTextsV != null)
                {
                    for (int i = 0; i < m_GameOddsTextsV.Length; ++i)
                    {
                        if (m_GameOddsTextsV[i] != null)
                            m_GameOddsTextsV[i].text = "-1";
                    }
                }
            }
        }
        

        /// <summary>
        /// The text written here is what AnimateTotalWin and TweenTotalWin parse back as the
        /// starting number when the win field is handled the same way.
        /// </summary>
        internal void SetTotalBet(long totalBetScore)
        {
            if (m_GameTotalBetText)
                m_GameTotalBetText.text = CoinFormat.Grouped(totalBetScore);
            if (m_GameTotalBetTextV)
                m_GameTotalBetTextV.text = m_GameTotalBetText.text;
        }

        internal void ShowTotalBet(long totalBetScore)
        {
            if (m_GameTotalBetText)
                m_GameTotalBetText.text = CoinFormat.Grouped(totalBetScore);
            if (m_GameTotalBetTextV)
                m_GameTotalBetTextV.text = m_GameTotalBetText.text;
        }


        /// <summary>
        /// Sets the win figure at once with no animation. Tweens still running on these fields from
        /// AnimateTotalWin can overwrite this value when they complete.
        /// </summary>
        internal void SetTotalWin(long totalWinScore)
        {
            if (m_GameTotalWinText)
                m_GameTotalWinText.text = CoinFormat.Grouped(totalWinScore);

            if (m_GameTotalWinTextV)
                m_GameTotalWinTextV.text = m_GameTotalWinText.text;
        }

        internal void ShowTotalWin(long totalWinScore)
        {
            if (m_GameTotalWinText)
                m_GameTotalWinText.text = CoinFormat.Grouped(totalWinScore);

            if (m_GameTotalWinTextV)
                m_GameTotalWinTextV.text = m_GameTotalWinText.text;
        }

        /// <summary>
        /// Counts the win display from its current value up or down to the new one. The double is
        /// first turned into a long by oj.bhsx. Example: if the field shows "1,250" and the target
        /// becomes 3000, both fields count from 1250 to 3000 after dotDelay_ seconds, and then each
        /// shows the formatted 3000.
        /// </summary>
        internal void AnimateTotalWin(double totalWinScore, float dotDelay_ = 0.0f, bool isOChgColor_ = false)
        {
            long winValue_ = oj.bhsx(totalWinScore);

            if (m_GameTotalWinText)
            {
                long currTotalWin_ = 0;
                // Commas are removed so a grouped figure parses. If parsing still fails, TryParse
                // leaves 0, and the count starts from zero.
                long.TryParse(m_GameTotalWinText.text.Replace(",", String.Empty), out currTotalWin_);

                // Declared before it is assigned so the completion lambda captures the variable
                // and sees the real tweener when it runs.
                Tweener tweener_ = null;
                tweener_ = oj.bhsr(m_GameTotalWinText, currTotalWin_, winValue_, false).SetDelay(dotDelay_).OnComplete(() =>
                {
                    // Writes the exact final figure, so the field does not keep a rounded
                    // in-between value from the count.
                    m_GameTotalWinText.text = CoinFormat.Grouped(winValue_);
                    _tweenerLst.Remove(tweener_);
                });
                _tweenerLst.Add(tweener_);

                Tweener sTweener_ = null;
                // The V field starts from the plain field's parsed value, not its own text, so
                // both counts begin at the same number.
                sTweener_ = oj.bhsr(m_GameTotalWinTextV, currTotalWin_, winValue_, false).SetDelay(dotDelay_).OnComplete(() =>
                {
                    m_GameTotalWinTextV.text = CoinFormat.Grouped(winValue_);
                    _tweenerLst.Remove(sTweener_);
                });
                _tweenerLst.Add(sTweener_);
            }
        }
               

        internal void SetSpecial1(int special1)
        {
        }

        internal void ShowSpecial1(int special1)
        {
        }


        internal void SetSpecial2(int special2)
        {
        }

        internal void ShowSpecials(int special1, int special2)
        {
        }


        internal void UpdateSpecial1(int special1)
        {
        }

        internal void UpdateSpecial2(int special2)
        {
        }

        internal void SetSpecials(int special1, int special2)
        {
        }


        /// <summary>
        /// The text is assigned before preferredWidth is read so the width reflects the new
        /// message. Example: a preferred width of 180 gives a mask sizeDelta of (190, 0). A y of 0
        /// makes the mask's height equal to the span between its anchors.
        /// </summary>
        internal void SetSpecialWinText(string result)
        {
            if (m_SpecialTextForShowWin != null)
            {
                m_SpecialTextForShowWin.text = result;
                if (m_SpecialTextMask != null)
                    m_SpecialTextMask.sizeDelta = new Vector2(10.0f + m_SpecialTextForShowWin.preferredWidth, 0.0f);
            }

            if (m_SpecialTextForShowWinV != null)
            {
                m_SpecialTextForShowWinV.text = result;
                if (m_SpecialTextMaskV != null)
                    m_SpecialTextMaskV.sizeDelta = new Vector2(10.0f + m_SpecialTextForShowWinV.preferredWidth, 0.0f);
            }
        }


        /// <summary>
        /// Same steps as SetSpecialWinText.
        /// </summary>
        internal void ShowSpecialWinText(string result)
        {
            if (m_SpecialTextForShowWin != null)
            {
                m_SpecialTextForShowWin.text = result;
                if (m_SpecialTextMask != null)
                    m_SpecialTextMask.sizeDelta = new Vector2(10.0f + m_SpecialTextForShowWin.preferredWidth, 0.0f);
            }

            if (m_SpecialTextForShowWinV != null)
            {
                m_SpecialTextForShowWinV.text = result;
                if (m_SpecialTextMaskV != null)
                    m_SpecialTextMaskV.sizeDelta = new Vector2(10.0f + m_SpecialTextForShowWinV.preferredWidth, 0.0f);
            }
        }

        /// <summary>
        /// Runs two stages on each field. First oj.bhst counts from 0 to the amount, and its
        /// completion writes the exact formatted figure. Then oj.bhsu runs with 1.5, and its
        /// completion removes both tweens from the list and restores the field's scale. The plain
        /// field and the V field each get their own separate chain.
        /// </summary>
        internal void SetFreeGameTotalWin(long FreeGameTime)
        {
            if (m_FreeGameTotalWinText)
            {
                Tweener tweener_ = null;
                Tweener sTweener_ = null;
                tweener_ = oj.bhst(m_FreeGameTotalWinText, 0L, FreeGameTime).OnComplete(() =>
                {
                    m_FreeGameTotalWinText.text = CoinFormat.Grouped(FreeGameTime);
                    sTweener_ = oj.bhsu(m_FreeGameTotalWinText, 1.5f).OnComplete(() =>
                    {
                        if (_tweenerLst.Contains(tweener_))
                            _tweenerLst.Remove(tweener_);
                        if (_tweenerLst.Contains(sTweener_))
                            _tweenerLst.Remove(sTweener_);
                        // Restores normal size so the next free game total starts from scale one.
                        m_FreeGameTotalWinText.transform.localScale = Vector3.one;
                    });
                });
                _tweenerLst.Add(tweener_);
                _tweenerLst.Add(sTweener_);
            }

            if (m_FreeGameTotalWinTextV)
            {
                Tweener tweener_ = null;
                Tweener sTweener_ = null;
                tweener_ = oj.bhst(m_FreeGameTotalWinTextV, 0L, FreeGameTime).OnComplete(() =>
                {
                    m_FreeGameTotalWinTextV.text = CoinFormat.Grouped(FreeGameTime);
                    sTweener_ = oj.bhsu(m_FreeGameTotalWinTextV, 1.5f).OnComplete(() =>
                    {
                        if (_tweenerLst.Contains(tweener_))
                            _tweenerLst.Remove(tweener_);
                        if (_tweenerLst.Contains(sTweener_))
                            _tweenerLst.Remove(sTweener_);
                        m_FreeGameTotalWinTextV.transform.localScale = Vector3.one;
                    });
                });
                _tweenerLst.Add(tweener_);
                _tweenerLst.Add(sTweener_);
            }
        }

        /// <summary>
        /// Same two-stage chain as SetFreeGameTotalWin.
        /// </summary>
        internal void ShowFreeGameTotalWin(long FreeGameTime)
        {
            if (m_FreeGameTotalWinText)
            {
                Tweener tweener_ = null;
                Tweener sTweener_ = null;
                tweener_ = oj.bhst(m_FreeGameTotalWinText, 0L, FreeGameTime).OnComplete(() =>
                {
                    m_FreeGameTotalWinText.text = CoinFormat.Grouped(FreeGameTime);
                    sTweener_ = oj.bhsu(m_FreeGameTotalWinText, 1.5f).OnComplete(() =>
                    {
                        if (_tweenerLst.Contains(tweener_))
                            _tweenerLst.Remove(tweener_);
                        if (_tweenerLst.Contains(sTweener_))
                            _tweenerLst.Remove(sTweener_);
                        m_FreeGameTotalWinText.transform.localScale = Vector3.one;
                    });
                });
                _tweenerLst.Add(tweener_);
                _tweenerLst.Add(sTweener_);
            }

            if (m_FreeGameTotalWinTextV)
            {
                Tweener tweener_ = null;
                Tweener sTweener_ = null;
                tweener_ = oj.bhst(m_FreeGameTotalWinTextV, 0L, FreeGameTime).OnComplete(() =>
                {
                    m_FreeGameTotalWinTextV.text = CoinFormat.Grouped(FreeGameTime);
                    sTweener_ = oj.bhsu(m_FreeGameTotalWinTextV, 1.5f).OnComplete(() =>
                    {
                        if (_tweenerLst.Contains(tweener_))
                            _tweenerLst.Remove(tweener_);
                        if (_tweenerLst.Contains(sTweener_))
                            _tweenerLst.Remove(sTweener_);
                        m_FreeGameTotalWinTextV.transform.localScale = Vector3.one;
                    });
                });
                _tweenerLst.Add(tweener_);
                _tweenerLst.Add(sTweener_);
            }
        }

        /// <summary>
        /// Uses float.ToString with the current culture and no grouping, so it is formatted
        /// differently from the bet and win figures. Example: 0.5 shows as "0.5" under a culture
        /// that uses a dot for decimals.
        /// </summary>
        internal void ShowOneBet(float res, long trdTyp)
        {
            if (m_GameOneBetText)
                m_GameOneBetText.text = res.ToString();

            if (m_GameOneBetTextV)
                m_GameOneBetTextV.text = res.ToString();
        }

        /// <summary>
        /// Same steps as AnimateTotalWin: it parses the current plain text, counts both fields from
        /// that value to the converted target after dotDelay_, and then writes the exact final
        /// figure.
        /// </summary>
        internal void TweenTotalWin(double trnValue, float dotDelay_ = 0.0f, bool isOChgColor_ = false)
        {
            long winValue_ = oj.bhsx(trnValue);
            if (m_GameTotalWinText)
            {
                long currTotalWin_ = 0;
                long.TryParse(m_GameTotalWinText.text.Replace(",", String.Empty), out currTotalWin_);

                Tweener tweener_ = null;
                tweener_ = oj.bhsr(m_GameTotalWinText, currTotalWin_, winValue_, false).SetDelay(dotDelay_).OnComplete(() =>
                {
                    m_GameTotalWinText.text = CoinFormat.Grouped(winValue_);
                    _tweenerLst.Remove(tweener_);
                });
                _tweenerLst.Add(tweener_);

                Tweener sTweener_ = null;
                sTweener_ = oj.bhsr(m_GameTotalWinTextV, currTotalWin_, winValue_, false).SetDelay(dotDelay_).OnComplete(() =>
                {
                    m_GameTotalWinTextV.text = CoinFormat.Grouped(winValue_);
                    _tweenerLst.Remove(sTweener_);
                });
                _tweenerLst.Add(sTweener_);
            }

        }

        /// <summary>
        /// Same as KillTweens: running tweens stop where they are without completion callbacks, and
        /// the list is emptied.
        /// </summary>
        internal void ResetTweens()
        {
            int tweenCntt = 0;
            for (tweenCntt = 0; tweenCntt < _tweenerLst.Count; tweenCntt++)
            {
                if (_tweenerLst[tweenCntt] != null)
                    _tweenerLst[tweenCntt].Kill(false);
            }
            _tweenerLst.Clear();
        }


        /// <summary>
        /// Both fields take gmUnqId directly, so the V field is set even when the plain field is
        /// unassigned.
        /// </summary>
        internal void SetGameUniqueId(string gmUnqId)
        {
            if (m_GameUniqueIdText)
                m_GameUniqueIdText.text = gmUnqId;

            if (m_GameUniqueIdTextV)
                m_GameUniqueIdTextV.text = gmUnqId;
        }

        internal void ShowGameUniqueId(string gmUnqId)
        {
            if (m_GameUniqueIdText)
                m_GameUniqueIdText.text = gmUnqId;

            if (m_GameUniqueIdTextV)
                m_GameUniqueIdTextV.text = gmUnqId;
        }

        /// <summary>
        /// Same as ShowOneBet: each field is formatted from the float on its own.
        /// </summary>
        internal void SetOneBet(float gmOnBet, long trbTyp)
        {
            if (m_GameOneBetText)
                m_GameOneBetText.text = gmOnBet.ToString();

            if (m_GameOneBetTextV)
                m_GameOneBetTextV.text = gmOnBet.ToString();
        }
    }
}
