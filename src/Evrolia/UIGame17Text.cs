/*
 * Keeps a game screen's text and number displays up to date: main game, free game, jackpot, and a
 * special win line. Each method takes a value from its caller and formats it: CoinFormat.Grouped
 * for coin amounts, plain ToString for counts and tier values, and a "P:" prefix for ids. It
 * writes the result to a primary widget and to that widget's V-suffixed twin, skipping any that is
 * unassigned or destroyed. The animated methods start DOTween tweeners, record them in _tweenerLst
 * and remove them in their own completion callbacks; KillAllTweens or StopAllTweens kills whatever
 * is still recorded and empties the list. Most Set and Show methods come in pairs with identical
 * bodies, so a change to one usually needs the same change in its partner.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Evrolia
{
    internal sealed class UIGame17Text
        : MonoBehaviour
    {
        /// <summary>
        /// Set by ShowSpecialWinText and SetSpecialWinText; its preferredWidth, read right after
        /// each new string, decides the width of m_SpecialTextMask.
        /// </summary>
        [SerializeField] private Text m_SpecialTextForShowWin;
        /// <summary>
        /// Resized to the special win text's preferred width plus 10 each time that text changes,
        /// so the mask follows the string's length.
        /// </summary>
        [SerializeField] private RectTransform m_SpecialTextMask;
        /// <summary>
        /// V twin of the special win text; it receives the same string and drives
        /// m_SpecialTextMaskV the same way.
        /// </summary>
        [SerializeField] private Text m_SpecialTextForShowWinV;
        [SerializeField] private RectTransform m_SpecialTextMaskV;

        /// <summary>
        /// Four tier displays for the main screen, written as plain digits or counted up through
        /// TweenImageNumberText by ShowGameJackpotValues and SetGameJackpotValues.
        /// </summary>
        [Header("Universal")]
        [SerializeField] private UIGame17ImageNumberText m_GameGrandImageText;
        [SerializeField] private UIGame17ImageNumberText m_GameMajorImageText;
        [SerializeField] private UIGame17ImageNumberText m_GameMinorImageText;
        [SerializeField] private UIGame17ImageNumberText m_GameMiniImageText;
        /// <summary>
        /// Shows the id passed to ShowGameUniqueId or SetGameUniqueId behind a "P:" prefix.
        /// </summary>
        [SerializeField] private Text m_GameUniqueIdText;
        /// <summary>
        /// Holds the localized room-id label, a space and the id; the V twin copies this text
        /// instead of composing it again.
        /// </summary>
        [SerializeField] private Text m_GameRoomIDText;
        /// <summary>
        /// Holds the CoinFormat.Grouped total bet; the V twin copies the text from here rather than
        /// formatting it again.
        /// </summary>
        [SerializeField] private Text m_GameTotalBetText;
        /// <summary>
        /// The animated total-win methods read this text back as a number with commas stripped, so
        /// "1,200" gives 1200; text that still fails to parse makes TryParse yield 0 and the count
        /// starts from 0.
        /// </summary>
        [SerializeField] private Text m_GameTotalWinText;
        /// <summary>
        /// Shows the single-bet float through plain ToString, so its format follows the current
        /// culture rather than CoinFormat.
        /// </summary>
        [SerializeField] private Text m_GameOneBetText;
        /// <summary>
        /// Second set of the displays above; each method that writes a field above also writes its
        /// V-suffixed match here when assigned.
        /// </summary>
        [Space(5)]
        [SerializeField] private UIGame17ImageNumberText m_GameGrandImageTextV;
        [SerializeField] private UIGame17ImageNumberText m_GameMajorImageTextV;
        [SerializeField] private UIGame17ImageNumberText m_GameMinorImageTextV;
        [SerializeField] private UIGame17ImageNumberText m_GameMiniImageTextV;
        [SerializeField] private Text m_GameUniqueIdTextV;
        [SerializeField] private Text m_GameRoomIDTextV;
        [SerializeField] private Text m_GameTotalBetTextV;
        [SerializeField] private Text m_GameTotalWinTextV;
        [SerializeField] private Text m_GameOneBetTextV;

        /// <summary>
        /// Line count display, written as plain digits by ShowLineCount and SetLineCount.
        /// </summary>
        [Space(10)]
        [Header("Main Game")]
        [SerializeField] private Text m_LineCountText;
        [Space(5)]
        [SerializeField] private Text m_LineCountTextV;

        /// <summary>
        /// Free-game counters; the current and total times come from ShowFreeGameTimes or
        /// SetFreeGameTimes, each written as given.
        /// </summary>
        [Space(10)]
        [Header("Free Game")]
        [SerializeField] private UIGame17ImageNumberText m_FreeGameCurTimesText;
        [SerializeField] private UIGame17ImageNumberText m_FreeGameTotalTimesText;
        /// <summary>
        /// Deactivated whenever the allowed times are 0 or less, but its text is still written.
        /// </summary>
        [SerializeField] private UIGame17ImageNumberText m_FreeGameAllowTimeText;
        /// <summary>
        /// Shown at full scale only when the envelope times exceed 1; otherwise scaled to zero
        /// while staying active.
        /// </summary>
        [SerializeField] private UIGame17ImageNumberText m_FreeGameFreeGameEnvelopeTimes;
        /// <summary>
        /// Counted up from 0 by the free-game total win methods, then left showing the final
        /// grouped value.
        /// </summary>
        [SerializeField] private Text m_FreeGameTotalWinText;
        [Space(5)]
        [SerializeField] private UIGame17ImageNumberText m_FreeGameCurTimesTextV;
        [SerializeField] private UIGame17ImageNumberText m_FreeGameTotalTimesTextV;
        [SerializeField] private UIGame17ImageNumberText m_FreeGameAllowTimeTextV;
        [SerializeField] private UIGame17ImageNumberText m_FreeGameFreeGameEnvelopeTimesV;
        [SerializeField] private Text m_FreeGameTotalWinTextV;

        /// <summary>
        /// Tier displays for the jackpot screen, written directly or tweened by ShowJackpotValues
        /// and SetJackpotValues.
        /// </summary>
        [Space(10)]
        [Header("Jackpot")]
        [SerializeField] private UIGame17ImageNumberText m_JackpotGrandImageText;
        [SerializeField] private UIGame17ImageNumberText m_JackpotMajorImageText;
        [SerializeField] private UIGame17ImageNumberText m_JackpotMinorImageText;
        [SerializeField] private UIGame17ImageNumberText m_JackpotMiniImageText;

        [SerializeField] private Text m_JackpotUniqueIdText;
        [SerializeField] private Text m_JackpotTotalBetText;
        /// <summary>
        /// Read back with commas stripped, so the animated jackpot total win counts from the value
        /// already shown.
        /// </summary>
        [SerializeField] private Text m_JackpotTotalWinText;
        /// <summary>
        /// Its parent needs a child named image_text_bkg, which the non-animated win value methods
        /// resize to fit this text.
        /// </summary>
        [SerializeField] private Text m_JackpotWinValueText;
        [Space(5)]
        [SerializeField] private UIGame17ImageNumberText m_JackpotGrandImageTextV;
        [SerializeField] private UIGame17ImageNumberText m_JackpotMajorImageTextV;
        [SerializeField] private UIGame17ImageNumberText m_JackpotMinorImageTextV;
        [SerializeField] private UIGame17ImageNumberText m_JackpotMiniImageTextV;

        [SerializeField] private Text m_JackpotUniqueIdTextV;
        [SerializeField] private Text m_JackpotTotalBetTextV;
        [SerializeField] private Text m_JackpotTotalWinTextV;
        [SerializeField] private Text m_JackpotWinValueTextV;

        /// <summary>
        /// Tweeners started by the animated methods. Each completion callback removes its own
        /// entries, and KillAllTweens or StopAllTweens kills the rest and clears the list. It can
        /// hold null entries added for unassigned image-number targets.
        /// </summary>
        private System.Collections.Generic.List<Tweener> _tweenerLst = new System.Collections.Generic.List<Tweener>();

        /// <summary>
        /// Hides the allowed-times display when times is 0 or negative and shows it otherwise. The
        /// text is still written while hidden, so it is current when a later call with a positive
        /// value shows it again. Same body as ShowFreeGameAllowTimes.
        /// </summary>
        internal void SetFreeGameAllowTimes(int times)
        {
            if (m_FreeGameAllowTimeText)
            {
                m_FreeGameAllowTimeText.gameObject.SetActive(times > 0);
                m_FreeGameAllowTimeText.text = times.ToString();
            }
            if (m_FreeGameAllowTimeTextV)
            {
                m_FreeGameAllowTimeTextV.gameObject.SetActive(times > 0);
                m_FreeGameAllowTimeTextV.text = times.ToString();
            }
        }

        /// <summary>
        /// Runs two chained phases for each display. First, oj.bhst is called with 0 and totalWin.
        /// When that tweener completes, the grouped final text is written and a second tweener from
        /// oj.bhsu with 1.5 starts. Both stay in _tweenerLst until the second one finishes; its
        /// callback removes both and resets localScale to one.
        /// </summary>
        internal void ShowFreeGameTotalWin(long totalWin)
        {
            if (m_FreeGameTotalWinText)
            {
                // Declared before being assigned so the nested callbacks capture the variables and
                // see the tweeners once they exist; tweener2 stays null until the first phase
                // ends.
                Tweener tweener = null;
                Tweener tweener2 = null;
                tweener = oj.bhst(m_FreeGameTotalWinText, 0L, totalWin).OnComplete(delegate
                {
                    this.m_FreeGameTotalWinText.text = CoinFormat.Grouped(totalWin);
                    // The second phase starts only inside the first one's completion, so killing
                    // the first tweener early means tweener2 is never created.
                    tweener2 = oj.bhsu(this.m_FreeGameTotalWinText, 1.5f).OnComplete(delegate
                    {
                        // Both entries are removed here because the first phase's callback leaves
                        // its own entry in the list.
                        this._tweenerLst.Remove(tweener);
                        this._tweenerLst.Remove(tweener2);
                        // If KillAllTweens kills either tweener first, this reset doesn't run,
                        // because Kill(false) skips OnComplete callbacks.
                        this.m_FreeGameTotalWinText.transform.localScale = Vector3.one;
                    });
                    // Added only now because tweener2 doesn't exist until this callback runs; a
                    // KillAllTweens call after this point will find it.
                    this._tweenerLst.Add(tweener2);
                });
                this._tweenerLst.Add(tweener);
            }
            // The V display runs its own separate pair of tweeners through the same steps, so the
            // two may finish on different frames.
            if (m_FreeGameTotalWinTextV)
            {
                Tweener tweener = null;
                Tweener tweener2 = null;
                tweener = oj.bhst(m_FreeGameTotalWinTextV, 0L, totalWin).OnComplete(delegate
                {
                    this.m_FreeGameTotalWinTextV.text = CoinFormat.Grouped(totalWin);
                    tweener2 = oj.bhsu(this.m_FreeGameTotalWinTextV, 1.5f).OnComplete(delegate
                    {
                        this._tweenerLst.Remove(tweener);
                        this._tweenerLst.Remove(tweener2);
                        this.m_FreeGameTotalWinTextV.transform.localScale = Vector3.one;
                    });
                    this._tweenerLst.Add(tweener2);
                });
                this._tweenerLst.Add(tweener);
            }
        }

        /// <summary>
        /// Sets the special win text and makes its mask as wide as the text's preferred width plus
        /// 10. sizeDelta.y stays 0, so the mask height equals the span between its vertical
        /// anchors. For example, a preferred width of 230 gives a mask 240 wide. Same body as
        /// SetSpecialWinText.
        /// </summary>
        internal void ShowSpecialWinText(string text)
        {
            if (m_SpecialTextForShowWin != null)
            {
                m_SpecialTextForShowWin.text = text;
                if (m_SpecialTextMask != null)
                {
                    // preferredWidth is read after the text assignment above, so the width comes
                    // from the new string and not the old one.
                    m_SpecialTextMask.sizeDelta = new Vector2(10f + m_SpecialTextForShowWin.preferredWidth, 0f);
                }
            }
            if (m_SpecialTextForShowWinV != null)
            {
                m_SpecialTextForShowWinV.text = text;
                if (m_SpecialTextMaskV != null)
                {
                    m_SpecialTextMaskV.sizeDelta = new Vector2(10f + m_SpecialTextForShowWinV.preferredWidth, 0f);
                }
            }
        }

        /// <summary>
        /// Counts an image-number display from whatever it currently shows up to value, over the
        /// shared duration oj.bwp. It returns null when target is unassigned, and callers add that
        /// null to the list as it is.
        /// </summary>
        private Tweener TweenImageNumberText(UIGame17ImageNumberText target, long value)
        {
            if (target == null)
            {
                return null;
            }
            // Starts from the number the display shows now. If that text isn't a plain integer,
            // TryParse sets num to 0 and the count starts from 0.
            long num = 0L;
            long.TryParse(target.text, out num);
            // Assigned before the completion callback can run, so the captured variable refers to
            // this tweener when the count finishes.
            Tweener tweener = null;
            // DOTween.To animates a float from num to value and calls the setter on each update;
            // the setter floors it and writes whole digits, so 1204.7 shows as 1204.
            tweener = DOTween.To(delegate (float v)
            {
                long num2 = (long)Mathf.Floor(v);
                target.text = num2.ToString();
            }, (float)num, (float)value, oj.bwp).OnComplete(delegate ()
            {
                // The callback removes only this tweener; the caller is the one that adds it to
                // the list, after this method returns.
                if (this._tweenerLst.Contains(tweener))
                {
                    this._tweenerLst.Remove(tweener);
                }
            });
            return tweener;
        }

        /// <summary>
        /// Prefixes the id with "P:"; a null id concatenates to just "P:". Same body as
        /// SetGameUniqueId.
        /// </summary>
        internal void ShowGameUniqueId(string uniqueId)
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
        /// Formats once into the primary text and copies that string to the V twin, so both always
        /// show identical text. Same body as ShowGameTotalBet.
        /// </summary>
        internal void SetGameTotalBet(long totalBet)
        {
            if (m_GameTotalBetText)
            {
                m_GameTotalBetText.text = CoinFormat.Grouped(totalBet);
            }
            if (m_GameTotalBetTextV)
            {
                m_GameTotalBetTextV.text = m_GameTotalBetText.text;
            }
        }

        /// <summary>
        /// Writes "P:" plus the id to both jackpot id displays. Same body as ShowJackpotUniqueId.
        /// </summary>
        internal void SetJackpotUniqueId(string uniqueId)
        {
            if (m_JackpotUniqueIdText)
            {
                m_JackpotUniqueIdText.text = "P:" + uniqueId;
            }
            if (m_JackpotUniqueIdTextV)
            {
                m_JackpotUniqueIdTextV.text = "P:" + uniqueId;
            }
        }

        /// <summary>
        /// Writes the final total at once with no tween. A total-win tween still running will write
        /// its own num2 over this text when its callback fires. Same body as SetGameTotalWin.
        /// </summary>
        internal void ShowGameTotalWin(long totalWin)
        {
            if (m_GameTotalWinText)
            {
                m_GameTotalWinText.text = CoinFormat.Grouped(totalWin);
            }
            if (m_GameTotalWinTextV)
            {
                m_GameTotalWinTextV.text = m_GameTotalWinText.text;
            }
        }

        /// <summary>
        /// Writes the grouped win value, then resizes the image_text_bkg child under the text's
        /// parent to the text's preferred width plus 100 and its preferred height. For example, 300
        /// by 60 preferred gives 400 by 60. Same body as SetJackpotWinValue.
        /// </summary>
        internal void ShowJackpotWinValue(long winValue)
        {
            if (m_JackpotWinValueText)
            {
                m_JackpotWinValueText.text = CoinFormat.Grouped(winValue);
                // If the parent has no image_text_bkg child, Find returns null and the chained
                // GetComponent throws; the catch logs the error and the text written above stays.
                try
                {
                    m_JackpotWinValueText.transform.parent.Find("image_text_bkg").GetComponent<RectTransform>().sizeDelta
                        = new Vector2(m_JackpotWinValueText.preferredWidth + 100.0f, m_JackpotWinValueText.preferredHeight);
                }
                catch (System.Exception e)
                {
                    Debug.LogError("Can't find free game total win text parent. " + e.Message);
                }
            }
            // The V display gets its own background lookup under its own parent, so one missing
            // background doesn't block the other.
            if (m_JackpotWinValueTextV)
            {
                m_JackpotWinValueTextV.text = CoinFormat.Grouped(winValue);
                try
                {
                    m_JackpotWinValueTextV.transform.parent.Find("image_text_bkg").GetComponent<RectTransform>().sizeDelta
                        = new Vector2(m_JackpotWinValueTextV.preferredWidth + 100.0f, m_JackpotWinValueTextV.preferredHeight);
                }
                catch (System.Exception e)
                {
                    Debug.LogError("Can't find free game total win text parent. " + e.Message);
                }
            }
        }

        /// <summary>
        /// Writes the current and total times to four displays, each checked on its own. Values go
        /// in as given, so a curTimes above totalTimes is shown unchanged.
        /// </summary>
        internal void SetFreeGameTimes(int curTimes, int totalTimes)
        {
            if (m_FreeGameCurTimesText)
            {
                m_FreeGameCurTimesText.text = curTimes.ToString();
            }
            if (m_FreeGameCurTimesTextV)
            {
                m_FreeGameCurTimesTextV.text = curTimes.ToString();
            }
            if (m_FreeGameTotalTimesText)
            {
                m_FreeGameTotalTimesText.text = totalTimes.ToString();
            }
            if (m_FreeGameTotalTimesTextV)
            {
                m_FreeGameTotalTimesTextV.text = totalTimes.ToString();
            }
        }

        /// <summary>
        /// Identical to ShowSpecialWinText: text first, then the mask width from the new preferred
        /// width plus 10.
        /// </summary>
        internal void SetSpecialWinText(string text)
        {
            if (m_SpecialTextForShowWin != null)
            {
                m_SpecialTextForShowWin.text = text;
                if (m_SpecialTextMask != null)
                {
                    m_SpecialTextMask.sizeDelta = new Vector2(10f + m_SpecialTextForShowWin.preferredWidth, 0f);
                }
            }
            if (m_SpecialTextForShowWinV != null)
            {
                m_SpecialTextForShowWinV.text = text;
                if (m_SpecialTextMaskV != null)
                {
                    m_SpecialTextMaskV.sizeDelta = new Vector2(10f + m_SpecialTextForShowWinV.preferredWidth, 0f);
                }
            }
        }

        /// <summary>
        /// Counts the game total win display toward totalWin after delay seconds. The start is the
        /// number now shown, with commas removed. In enGameState_In_CommonGame with accumulate
        /// false, the start is reset to 0. Example: with "1,200" shown and a total of 1500,
        /// accumulate true counts 1200 to 1500, while accumulate false in the common game counts 0
        /// to 1500. Same body as ShowGameTotalWinAnimated.
        /// </summary>
        internal void SetGameTotalWinAnimated(double totalWin, float delay = 0f, bool accumulate = false)
        {
            // num2, the value oj.bhsx returns for totalWin, is computed once and captured by both
            // completion callbacks, which write it as the final grouped text.
            long num2 = oj.bhsx(totalWin);
            if (m_GameTotalWinText)
            {
                long num = 0L;
                // Commas are stripped so "1,200" parses as 1200; text that still can't parse
                // leaves num at 0.
                long.TryParse(m_GameTotalWinText.text.Replace(",", string.Empty), out num);
                // The state is read from UIGame17Root.idm() when this method is called, not when
                // the delayed tween starts.
                if (UIGame17Root.idm().CurGameStatus == GameState.enGameState_In_CommonGame && !accumulate)
                {
                    num = 0L;
                }
                Tweener tweener = null;
                tweener = oj.bhsr(m_GameTotalWinText, num, num2, false).OnComplete(delegate
                {
                    m_GameTotalWinText.text = CoinFormat.Grouped(num2);
                    _tweenerLst.Remove(tweener);
                }).SetDelay(delay);
                this._tweenerLst.Add(tweener);
                Tweener tweener2 = null;
                // The V display is tweened from the same num read from the primary text, so both
                // displays count over the same range.
                tweener2 = oj.bhsr(m_GameTotalWinTextV, num, num2, false).OnComplete(delegate
                {
                    m_GameTotalWinTextV.text = CoinFormat.Grouped(num2);
                    _tweenerLst.Remove(tweener2);
                }).SetDelay(delay);
                this._tweenerLst.Add(tweener2);
            }
        }

        /// <summary>
        /// Counts each jackpot total win display from its own shown number, commas stripped, to the
        /// value oj.bhsx returns for totalWin. There is no reset to 0 and no delay, and the
        /// completion callback writes the grouped final value. Same body as
        /// SetJackpotTotalWinAnimated.
        /// </summary>
        internal void ShowJackpotTotalWinAnimated(double totalWin)
        {
            if (m_JackpotTotalWinText)
            {
                long num = 0L;
                long.TryParse(m_JackpotTotalWinText.text.Replace(",", string.Empty), out num);
                long num2 = oj.bhsx(totalWin);
                Tweener tweener = null;
                tweener = oj.bhsr(m_JackpotTotalWinText, num, num2, true).OnComplete(delegate
                {
                    this.m_JackpotTotalWinText.text = CoinFormat.Grouped(num2);
                    if (this._tweenerLst.Contains(tweener))
                    {
                        this._tweenerLst.Remove(tweener);
                    }
                });
                this._tweenerLst.Add(tweener);
            }
            // The V display parses its own text, so it can start from a different number than the
            // primary display if the two differ.
            if (m_JackpotTotalWinTextV)
            {
                long num = 0L;
                long.TryParse(m_JackpotTotalWinTextV.text.Replace(",", string.Empty), out num);
                long num2 = oj.bhsx(totalWin);
                Tweener tweener = null;
                tweener = oj.bhsr(m_JackpotTotalWinTextV, num, num2, true).OnComplete(delegate
                {
                    this.m_JackpotTotalWinTextV.text = CoinFormat.Grouped(num2);
                    if (this._tweenerLst.Contains(tweener))
                    {
                        this._tweenerLst.Remove(tweener);
                    }
                });
                this._tweenerLst.Add(tweener);
            }
        }

        /// <summary>
        /// Writes oneBet with float ToString under the current culture, so 2.5 can appear as 2,5
        /// where the decimal separator is a comma. Same body as SetGameOneBet.
        /// </summary>
        internal void ShowGameOneBet(float oneBet, long totalBet)
        {
            if (m_GameOneBetText)
            {
                m_GameOneBetText.text = oneBet.ToString();
            }
            if (m_GameOneBetTextV)
            {
                m_GameOneBetTextV.text = oneBet.ToString();
            }
        }

        /// <summary>
        /// Without animate, each of the eight tier displays gets its value as plain digits at once.
        /// With animate, each display is handed to TweenImageNumberText and counts from whatever it
        /// shows now. Same body as SetGameJackpotValues.
        /// </summary>
        internal void ShowGameJackpotValues(long grand, long major, long minor, long mini, bool animate = false)
        {
            if (!animate)
            {
                if (m_GameGrandImageText)
                {
                    m_GameGrandImageText.text = grand.ToString();
                }
                if (m_GameMajorImageText)
                {
                    m_GameMajorImageText.text = major.ToString();
                }
                if (m_GameMinorImageText)
                {
                    m_GameMinorImageText.text = minor.ToString();
                }
                if (m_GameMiniImageText)
                {
                    m_GameMiniImageText.text = mini.ToString();
                }

                if (m_GameGrandImageTextV)
                {
                    m_GameGrandImageTextV.text = grand.ToString();
                }
                if (m_GameMajorImageTextV)
                {
                    m_GameMajorImageTextV.text = major.ToString();
                }
                if (m_GameMinorImageTextV)
                {
                    m_GameMinorImageTextV.text = minor.ToString();
                }
                if (m_GameMiniImageTextV)
                {
                    m_GameMiniImageTextV.text = mini.ToString();
                }
            }
            else
            {
                // Each result is added even when it is null for an unassigned display;
                // KillAllTweens skips null entries, and each tweener's callback removes only
                // itself.
                _tweenerLst.Add(TweenImageNumberText(m_GameGrandImageText, grand));
                _tweenerLst.Add(TweenImageNumberText(m_GameMajorImageText, major));
                _tweenerLst.Add(TweenImageNumberText(m_GameMinorImageText, minor));
                _tweenerLst.Add(TweenImageNumberText(m_GameMiniImageText, mini));

                _tweenerLst.Add(TweenImageNumberText(m_GameGrandImageTextV, grand));
                _tweenerLst.Add(TweenImageNumberText(m_GameMajorImageTextV, major));
                _tweenerLst.Add(TweenImageNumberText(m_GameMinorImageTextV, minor));
                _tweenerLst.Add(TweenImageNumberText(m_GameMiniImageTextV, mini));
            }
        }

        /// <summary>
        /// Same as ShowGameTotalWin: the grouped text is written to the primary display at once and
        /// copied to the V twin.
        /// </summary>
        internal void SetGameTotalWin(long totalWin)
        {
            if (m_GameTotalWinText)
            {
                m_GameTotalWinText.text = CoinFormat.Grouped(totalWin);
            }
            if (m_GameTotalWinTextV)
            {
                m_GameTotalWinTextV.text = m_GameTotalWinText.text;
            }
        }

        /// <summary>
        /// Identical to ShowGameJackpotValues: the animate flag chooses between direct digits and
        /// TweenImageNumberText counts.
        /// </summary>
        internal void SetGameJackpotValues(long grand, long major, long minor, long mini, bool animate = false)
        {
            if (!animate)
            {
                if (m_GameGrandImageText)
                {
                    m_GameGrandImageText.text = grand.ToString();
                }
                if (m_GameMajorImageText)
                {
                    m_GameMajorImageText.text = major.ToString();
                }
                if (m_GameMinorImageText)
                {
                    m_GameMinorImageText.text = minor.ToString();
                }
                if (m_GameMiniImageText)
                {
                    m_GameMiniImageText.text = mini.ToString();
                }

                if (m_GameGrandImageTextV)
                {
                    m_GameGrandImageTextV.text = grand.ToString();
                }
                if (m_GameMajorImageTextV)
                {
                    m_GameMajorImageTextV.text = major.ToString();
                }
                if (m_GameMinorImageTextV)
                {
                    m_GameMinorImageTextV.text = minor.ToString();
                }
                if (m_GameMiniImageTextV)
                {
                    m_GameMiniImageTextV.text = mini.ToString();
                }
            }
            else
            {
                // Each display's tween reads its own current text, so the eight counts can start
                // from different numbers yet end on the values given.
                _tweenerLst.Add(TweenImageNumberText(m_GameGrandImageText, grand));
                _tweenerLst.Add(TweenImageNumberText(m_GameMajorImageText, major));
                _tweenerLst.Add(TweenImageNumberText(m_GameMinorImageText, minor));
                _tweenerLst.Add(TweenImageNumberText(m_GameMiniImageText, mini));

                _tweenerLst.Add(TweenImageNumberText(m_GameGrandImageTextV, grand));
                _tweenerLst.Add(TweenImageNumberText(m_GameMajorImageTextV, major));
                _tweenerLst.Add(TweenImageNumberText(m_GameMinorImageTextV, minor));
                _tweenerLst.Add(TweenImageNumberText(m_GameMiniImageTextV, mini));
            }
        }

        /// <summary>
        /// Same steps as ShowJackpotTotalWinAnimated: each display counts from its own parsed text
        /// to the same num2, and the completion callback writes the grouped value.
        /// </summary>
        internal void SetJackpotTotalWinAnimated(double totalWin)
        {
            if (m_JackpotTotalWinText)
            {
                long num = 0L;
                long.TryParse(m_JackpotTotalWinText.text.Replace(",", string.Empty), out num);
                long num2 = oj.bhsx(totalWin);
                Tweener tweener = null;
                tweener = oj.bhsr(m_JackpotTotalWinText, num, num2, true).OnComplete(delegate
                {
                    this.m_JackpotTotalWinText.text = CoinFormat.Grouped(num2);
                    if (this._tweenerLst.Contains(tweener))
                    {
                        this._tweenerLst.Remove(tweener);
                    }
                });
                this._tweenerLst.Add(tweener);
            }
            if (m_JackpotTotalWinTextV)
            {
                long num = 0L;
                long.TryParse(m_JackpotTotalWinTextV.text.Replace(",", string.Empty), out num);
                long num2 = oj.bhsx(totalWin);
                Tweener tweener = null;
                tweener = oj.bhsr(m_JackpotTotalWinTextV, num, num2, true).OnComplete(delegate
                {
                    this.m_JackpotTotalWinTextV.text = CoinFormat.Grouped(num2);
                    if (this._tweenerLst.Contains(tweener))
                    {
                        this._tweenerLst.Remove(tweener);
                    }
                });
                this._tweenerLst.Add(tweener);
            }
        }

        /// <summary>
        /// Writes the count, then scales the display to zero when times is 1 or less and back to
        /// full scale otherwise; 1 hides it and 3 shows "3". Scaling keeps the object active,
        /// unlike the allowed-times display, which is deactivated. Same body as
        /// ShowFreeGameEnvelopeTimes.
        /// </summary>
        internal void SetFreeGameEnvelopeTimes(int times)
        {
            if (m_FreeGameFreeGameEnvelopeTimes)
            {
                m_FreeGameFreeGameEnvelopeTimes.text = times.ToString();
                if (times <= 1)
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
                m_FreeGameFreeGameEnvelopeTimesV.text = times.ToString();
                if (times <= 1)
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
        /// Writes the grouped jackpot total at once; a jackpot total-win tween still running will
        /// later write its own final value over it. Same body as SetJackpotTotalWin.
        /// </summary>
        internal void ShowJackpotTotalWin(long totalWin)
        {
            if (m_JackpotTotalWinText)
            {
                m_JackpotTotalWinText.text = CoinFormat.Grouped(totalWin);
            }
            if (m_JackpotTotalWinTextV)
            {
                m_JackpotTotalWinTextV.text = m_JackpotTotalWinText.text;
            }
        }
        /// <summary>
        /// Kills each recorded tweener without completing it, so pending OnComplete callbacks never
        /// run: final texts aren't written, second phases never start and localScale resets are
        /// skipped. Null entries from unassigned image-number targets are passed over. Same body as
        /// StopAllTweens.
        /// </summary>
        internal void KillAllTweens()
        {
            for (int i = 0; i < this._tweenerLst.Count; i++)
            {
                if (this._tweenerLst[i] != null)
                {
                    this._tweenerLst[i].Kill(false);
                }
            }
            // Clearing drops the entries that the skipped callbacks would have removed; without
            // it, killed tweeners would stay in the list.
            this._tweenerLst.Clear();
        }
        /// <summary>
        /// Formats the total bet into the primary display and copies it to the V twin. Same body as
        /// SetGameTotalBet.
        /// </summary>
        internal void ShowGameTotalBet(long totalBet)
        {
            if (m_GameTotalBetText)
            {
                m_GameTotalBetText.text = CoinFormat.Grouped(totalBet);
            }
            if (m_GameTotalBetTextV)
            {
                m_GameTotalBetTextV.text = m_GameTotalBetText.text;
            }
        }

        /// <summary>
        /// Identical to SetGameTotalWinAnimated: the count starts from the shown value, or from 0
        /// in the common game without accumulate, waits delay seconds and ends by writing the
        /// grouped final value.
        /// </summary>
        internal void ShowGameTotalWinAnimated(double totalWin, float delay = 0f, bool accumulate = false)
        {
            long num2 = oj.bhsx(totalWin);
            if (m_GameTotalWinText)
            {
                long num = 0L;
                long.TryParse(m_GameTotalWinText.text.Replace(",", string.Empty), out num);
                // In any other game state the shown value is kept as the start, whatever
                // accumulate is.
                if (UIGame17Root.idm().CurGameStatus == GameState.enGameState_In_CommonGame && !accumulate)
                {
                    num = 0L;
                }
                Tweener tweener = null;
                tweener = oj.bhsr(m_GameTotalWinText, num, num2, false).OnComplete(delegate
                {
                    m_GameTotalWinText.text = CoinFormat.Grouped(num2);
                    _tweenerLst.Remove(tweener);
                }).SetDelay(delay);
                this._tweenerLst.Add(tweener);
                Tweener tweener2 = null;
                tweener2 = oj.bhsr(m_GameTotalWinTextV, num, num2, false).OnComplete(delegate
                {
                    m_GameTotalWinTextV.text = CoinFormat.Grouped(num2);
                    _tweenerLst.Remove(tweener2);
                }).SetDelay(delay);
                this._tweenerLst.Add(tweener2);
            }
        }

        /// <summary>
        /// Follows the same two-phase chain as the free-game total win, here for the jackpot win
        /// value. oj.bhst is called with 0 and the value; on completion the grouped value is
        /// written and oj.bhsu runs with 1.5, and then both tweeners are removed and localScale
        /// reset. It doesn't resize image_text_bkg, unlike ShowJackpotWinValue. Same body as
        /// SetJackpotWinValueAnimated.
        /// </summary>
        internal void ShowJackpotWinValueAnimated(double winValue)
        {
            if (m_JackpotWinValueText)
            {
                // Computed separately in each block, so the primary and V displays each call
                // oj.bhsx on the same winValue.
                long value = oj.bhsx(winValue);
                Tweener tweener = null;
                Tweener tweener2 = null;
                tweener = oj.bhst(m_JackpotWinValueText, 0L, value).OnComplete(delegate
                {
                    m_JackpotWinValueText.text = CoinFormat.Grouped(value);
                    tweener2 = oj.bhsu(m_JackpotWinValueText, 1.5f).OnComplete(delegate
                    {
                        if (this._tweenerLst.Contains(tweener))
                        {
                            this._tweenerLst.Remove(tweener);
                        }
                        if (this._tweenerLst.Contains(tweener2))
                        {
                            _tweenerLst.Remove(tweener2);
                        }
                        m_JackpotWinValueText.transform.localScale = Vector3.one;
                    });
                    // Recorded only once the first phase ends, so a kill before then stops the
                    // chain at phase one.
                    this._tweenerLst.Add(tweener2);
                });
                this._tweenerLst.Add(tweener);
            }
            if (m_JackpotWinValueTextV)
            {
                long value = oj.bhsx(winValue);
                Tweener tweener = null;
                Tweener tweener2 = null;
                tweener = oj.bhst(m_JackpotWinValueTextV, 0L, value).OnComplete(delegate
                {
                    m_JackpotWinValueTextV.text = CoinFormat.Grouped(value);
                    tweener2 = oj.bhsu(m_JackpotWinValueTextV, 1.5f).OnComplete(delegate
                    {
                        if (this._tweenerLst.Contains(tweener))
                        {
                            this._tweenerLst.Remove(tweener);
                        }
                        if (this._tweenerLst.Contains(tweener2))
                        {
                            _tweenerLst.Remove(tweener2);
                        }
                        m_JackpotWinValueTextV.transform.localScale = Vector3.one;
                    });
                    this._tweenerLst.Add(tweener2);
                });
                this._tweenerLst.Add(tweener);
            }
        }

        /// <summary>
        /// Same as ShowJackpotTotalWin: formats into the primary text and copies it to the V twin.
        /// </summary>
        internal void SetJackpotTotalWin(long totalWin)
        {
            if (m_JackpotTotalWinText)
            {
                m_JackpotTotalWinText.text = CoinFormat.Grouped(totalWin);
            }
            if (m_JackpotTotalWinTextV)
            {
                m_JackpotTotalWinTextV.text = m_JackpotTotalWinText.text;
            }
        }

        /// <summary>
        /// Identical to KillAllTweens: it kills without completing, skips null entries and clears
        /// the list.
        /// </summary>
        internal void StopAllTweens()
        {
            for (int i = 0; i < this._tweenerLst.Count; i++)
            {
                if (this._tweenerLst[i] != null)
                {
                    this._tweenerLst[i].Kill(false);
                }
            }
            this._tweenerLst.Clear();
        }
        /// <summary>
        /// Looks up the localized room-id label through LocManager on each call and appends a space
        /// and roomId; the V twin copies the composed text. Same body as ShowGameRoomId.
        /// </summary>
        internal void SetGameRoomId(string roomId)
        {
            if (m_GameRoomIDText != null)
            {
                m_GameRoomIDText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_TEXT_ROOMID)
                    + " " + roomId;
            }
            if (m_GameRoomIDTextV != null)
            {
                m_GameRoomIDTextV.text = m_GameRoomIDText.text;
            }
        }
        /// <summary>
        /// Same steps as SetGameRoomId; for example, a label "Room" and id 12 give "Room 12" on
        /// both displays.
        /// </summary>
        internal void ShowGameRoomId(string roomId)
        {
            if (m_GameRoomIDText != null)
            {
                m_GameRoomIDText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_TEXT_ROOMID)
                    + " " + roomId;
            }
            if (m_GameRoomIDTextV != null)
            {
                m_GameRoomIDTextV.text = m_GameRoomIDText.text;
            }
        }

        /// <summary>
        /// Same as SetFreeGameEnvelopeTimes: 0 or 1 scales the display to zero, and 2 or more
        /// restores scale one.
        /// </summary>
        internal void ShowFreeGameEnvelopeTimes(int times)
        {
            if (m_FreeGameFreeGameEnvelopeTimes)
            {
                m_FreeGameFreeGameEnvelopeTimes.text = times.ToString();
                if (times <= 1)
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
                m_FreeGameFreeGameEnvelopeTimesV.text = times.ToString();
                if (times <= 1)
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
        /// Writes the count as plain digits to both line count displays. Same body as SetLineCount.
        /// </summary>
        internal void ShowLineCount(int lineCount)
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
        /// Animated despite its name: it runs the same two-phase chain as ShowFreeGameTotalWin and
        /// counts from 0 on every call rather than from the shown value.
        /// </summary>
        internal void SetFreeGameTotalWin(long totalWin)
        {
            if (m_FreeGameTotalWinText)
            {
                Tweener tweener = null;
                Tweener tweener2 = null;
                // Starts at 0 whatever is shown, so a repeated call restarts the count; tweeners
                // from an earlier call keep running alongside unless KillAllTweens is called
                // first.
                tweener = oj.bhst(m_FreeGameTotalWinText, 0L, totalWin).OnComplete(delegate
                {
                    this.m_FreeGameTotalWinText.text = CoinFormat.Grouped(totalWin);
                    tweener2 = oj.bhsu(this.m_FreeGameTotalWinText, 1.5f).OnComplete(delegate
                    {
                        this._tweenerLst.Remove(tweener);
                        this._tweenerLst.Remove(tweener2);
                        this.m_FreeGameTotalWinText.transform.localScale = Vector3.one;
                    });
                    this._tweenerLst.Add(tweener2);
                });
                this._tweenerLst.Add(tweener);
            }
            if (m_FreeGameTotalWinTextV)
            {
                Tweener tweener = null;
                Tweener tweener2 = null;
                tweener = oj.bhst(m_FreeGameTotalWinTextV, 0L, totalWin).OnComplete(delegate
                {
                    this.m_FreeGameTotalWinTextV.text = CoinFormat.Grouped(totalWin);
                    tweener2 = oj.bhsu(this.m_FreeGameTotalWinTextV, 1.5f).OnComplete(delegate
                    {
                        this._tweenerLst.Remove(tweener);
                        this._tweenerLst.Remove(tweener2);
                        this.m_FreeGameTotalWinTextV.transform.localScale = Vector3.one;
                    });
                    this._tweenerLst.Add(tweener2);
                });
                this._tweenerLst.Add(tweener);
            }
        }

        /// <summary>
        /// Identical to ShowGameOneBet; the float is written with culture-dependent ToString.
        /// </summary>
        internal void SetGameOneBet(float oneBet, long totalBet)
        {
            if (m_GameOneBetText)
            {
                m_GameOneBetText.text = oneBet.ToString();
            }
            if (m_GameOneBetTextV)
            {
                m_GameOneBetTextV.text = oneBet.ToString();
            }
        }

        /// <summary>
        /// Writes the grouped total bet into the jackpot bet display and copies it to the V twin.
        /// Same body as ShowJackpotTotalBet.
        /// </summary>
        internal void SetJackpotTotalBet(long totalBet)
        {
            if (m_JackpotTotalBetText)
            {
                m_JackpotTotalBetText.text = CoinFormat.Grouped(totalBet);
            }
            if (m_JackpotTotalBetTextV)
            {
                m_JackpotTotalBetTextV.text = m_JackpotTotalBetText.text;
            }
        }

        /// <summary>
        /// Same as ShowLineCount; there is no range check, so 0 or negative counts are shown as
        /// given.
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
        /// Same two-phase chain as ShowJackpotWinValueAnimated, starting from 0 each time and
        /// leaving the background size unchanged.
        /// </summary>
        internal void SetJackpotWinValueAnimated(double winValue)
        {
            if (m_JackpotWinValueText)
            {
                long value = oj.bhsx(winValue);
                Tweener tweener = null;
                Tweener tweener2 = null;
                tweener = oj.bhst(m_JackpotWinValueText, 0L, value).OnComplete(delegate
                {
                    m_JackpotWinValueText.text = CoinFormat.Grouped(value);
                    tweener2 = oj.bhsu(m_JackpotWinValueText, 1.5f).OnComplete(delegate
                    {
                        if (this._tweenerLst.Contains(tweener))
                        {
                            this._tweenerLst.Remove(tweener);
                        }
                        if (this._tweenerLst.Contains(tweener2))
                        {
                            _tweenerLst.Remove(tweener2);
                        }
                        m_JackpotWinValueText.transform.localScale = Vector3.one;
                    });
                    this._tweenerLst.Add(tweener2);
                });
                this._tweenerLst.Add(tweener);
            }
            if (m_JackpotWinValueTextV)
            {
                long value = oj.bhsx(winValue);
                Tweener tweener = null;
                Tweener tweener2 = null;
                tweener = oj.bhst(m_JackpotWinValueTextV, 0L, value).OnComplete(delegate
                {
                    m_JackpotWinValueTextV.text = CoinFormat.Grouped(value);
                    tweener2 = oj.bhsu(m_JackpotWinValueTextV, 1.5f).OnComplete(delegate
                    {
                        if (this._tweenerLst.Contains(tweener))
                        {
                            this._tweenerLst.Remove(tweener);
                        }
                        if (this._tweenerLst.Contains(tweener2))
                        {
                            _tweenerLst.Remove(tweener2);
                        }
                        m_JackpotWinValueTextV.transform.localScale = Vector3.one;
                    });
                    this._tweenerLst.Add(tweener2);
                });
                this._tweenerLst.Add(tweener);
            }
        }

        /// <summary>
        /// Same as SetJackpotUniqueId: "P:" plus the id on both displays, with a null id giving
        /// "P:".
        /// </summary>
        internal void ShowJackpotUniqueId(string uniqueId)
        {
            if (m_JackpotUniqueIdText)
            {
                m_JackpotUniqueIdText.text = "P:" + uniqueId;
            }
            if (m_JackpotUniqueIdTextV)
            {
                m_JackpotUniqueIdTextV.text = "P:" + uniqueId;
            }
        }

        /// <summary>
        /// Same as ShowGameUniqueId: the "P:" prefix is added for both the primary and V id
        /// displays.
        /// </summary>
        internal void SetGameUniqueId(string uniqueId)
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
        /// Identical to SetFreeGameTimes; each of the four displays is checked on its own, so any
        /// subset of them may be assigned.
        /// </summary>
        internal void ShowFreeGameTimes(int curTimes, int totalTimes)
        {
            if (m_FreeGameCurTimesText)
            {
                m_FreeGameCurTimesText.text = curTimes.ToString();
            }
            if (m_FreeGameCurTimesTextV)
            {
                m_FreeGameCurTimesTextV.text = curTimes.ToString();
            }
            if (m_FreeGameTotalTimesText)
            {
                m_FreeGameTotalTimesText.text = totalTimes.ToString();
            }
            if (m_FreeGameTotalTimesTextV)
            {
                m_FreeGameTotalTimesTextV.text = totalTimes.ToString();
            }
        }

        /// <summary>
        /// Identical to SetFreeGameAllowTimes: the displays are active only for times above 0, and
        /// the text is written either way.
        /// </summary>
        internal void ShowFreeGameAllowTimes(int times)
        {
            if (m_FreeGameAllowTimeText)
            {
                m_FreeGameAllowTimeText.gameObject.SetActive(times > 0);
                m_FreeGameAllowTimeText.text = times.ToString();
            }
            if (m_FreeGameAllowTimeTextV)
            {
                m_FreeGameAllowTimeTextV.gameObject.SetActive(times > 0);
                m_FreeGameAllowTimeTextV.text = times.ToString();
            }
        }

        /// <summary>
        /// Identical to SetJackpotTotalBet: grouped once, then copied to the V twin.
        /// </summary>
        internal void ShowJackpotTotalBet(long totalBet)
        {
            if (m_JackpotTotalBetText)
            {
                m_JackpotTotalBetText.text = CoinFormat.Grouped(totalBet);
            }
            if (m_JackpotTotalBetTextV)
            {
                m_JackpotTotalBetTextV.text = m_JackpotTotalBetText.text;
            }
        }

        /// <summary>
        /// Immediate version with the background resize; same body as ShowJackpotWinValue.
        /// </summary>
        internal void SetJackpotWinValue(long winValue)
        {
            if (m_JackpotWinValueText)
            {
                m_JackpotWinValueText.text = CoinFormat.Grouped(winValue);
                // The text is assigned before this block, so a missing background loses only the
                // resize, not the value.
                try
                {
                    m_JackpotWinValueText.transform.parent.Find("image_text_bkg").GetComponent<RectTransform>().sizeDelta
                        = new Vector2(m_JackpotWinValueText.preferredWidth + 100.0f, m_JackpotWinValueText.preferredHeight);
                }
                catch (System.Exception e)
                {
                    Debug.LogError("Can't find free game total win text parent. " + e.Message);
                }
            }
            if (m_JackpotWinValueTextV)
            {
                m_JackpotWinValueTextV.text = CoinFormat.Grouped(winValue);
                try
                {
                    m_JackpotWinValueTextV.transform.parent.Find("image_text_bkg").GetComponent<RectTransform>().sizeDelta
                        = new Vector2(m_JackpotWinValueTextV.preferredWidth + 100.0f, m_JackpotWinValueTextV.preferredHeight);
                }
                catch (System.Exception e)
                {
                    Debug.LogError("Can't find free game total win text parent. " + e.Message);
                }
            }
        }

        /// <summary>
        /// Jackpot-screen counterpart of ShowGameJackpotValues with the branches in reverse order.
        /// With animate, each of the eight displays tweens from its shown value; otherwise the
        /// digits are written at once. Same body as SetJackpotValues.
        /// </summary>
        internal void ShowJackpotValues(long grand, long major, long minor, long mini, bool animate = false)
        {
            if (animate)
            {
                // Null results for unassigned displays are still added; KillAllTweens passes over
                // them.
                _tweenerLst.Add(TweenImageNumberText(m_JackpotGrandImageText, grand));
                _tweenerLst.Add(TweenImageNumberText(m_JackpotMajorImageText, major));
                _tweenerLst.Add(TweenImageNumberText(m_JackpotMinorImageText, minor));
                _tweenerLst.Add(TweenImageNumberText(m_JackpotMiniImageText, mini));

                _tweenerLst.Add(TweenImageNumberText(m_JackpotGrandImageTextV, grand));
                _tweenerLst.Add(TweenImageNumberText(m_JackpotMajorImageTextV, major));
                _tweenerLst.Add(TweenImageNumberText(m_JackpotMinorImageTextV, minor));
                _tweenerLst.Add(TweenImageNumberText(m_JackpotMiniImageTextV, mini));
            }
            else
            {
                if (m_JackpotGrandImageText)
                {
                    m_JackpotGrandImageText.text = grand.ToString();
                }
                if (m_JackpotMajorImageText)
                {
                    m_JackpotMajorImageText.text = major.ToString();
                }
                if (m_JackpotMinorImageText)
                {
                    m_JackpotMinorImageText.text = minor.ToString();
                }
                if (m_JackpotMiniImageText)
                {
                    m_JackpotMiniImageText.text = mini.ToString();
                }

                if (m_JackpotGrandImageTextV)
                {
                    m_JackpotGrandImageTextV.text = grand.ToString();
                }
                if (m_JackpotMajorImageTextV)
                {
                    m_JackpotMajorImageTextV.text = major.ToString();
                }
                if (m_JackpotMinorImageTextV)
                {
                    m_JackpotMinorImageTextV.text = minor.ToString();
                }
                if (m_JackpotMiniImageTextV)
                {
                    m_JackpotMiniImageTextV.text = mini.ToString();
                }
            }
        }

        /// <summary>
        /// Identical to ShowJackpotValues: the animate flag picks TweenImageNumberText counts or
        /// direct digits for all eight jackpot displays.
        /// </summary>
        internal void SetJackpotValues(long grand, long major, long minor, long mini, bool animate = false)
        {
            if (animate)
            {
                _tweenerLst.Add(TweenImageNumberText(m_JackpotGrandImageText, grand));
                _tweenerLst.Add(TweenImageNumberText(m_JackpotMajorImageText, major));
                _tweenerLst.Add(TweenImageNumberText(m_JackpotMinorImageText, minor));
                _tweenerLst.Add(TweenImageNumberText(m_JackpotMiniImageText, mini));

                _tweenerLst.Add(TweenImageNumberText(m_JackpotGrandImageTextV, grand));
                _tweenerLst.Add(TweenImageNumberText(m_JackpotMajorImageTextV, major));
                _tweenerLst.Add(TweenImageNumberText(m_JackpotMinorImageTextV, minor));
                _tweenerLst.Add(TweenImageNumberText(m_JackpotMiniImageTextV, mini));
            }
            else
            {
                // Each display is checked on its own, so a missing one is skipped and the rest
                // still update.
                if (m_JackpotGrandImageText)
                {
                    m_JackpotGrandImageText.text = grand.ToString();
                }
                if (m_JackpotMajorImageText)
                {
                    m_JackpotMajorImageText.text = major.ToString();
                }
                if (m_JackpotMinorImageText)
                {
                    m_JackpotMinorImageText.text = minor.ToString();
                }
                if (m_JackpotMiniImageText)
                {
                    m_JackpotMiniImageText.text = mini.ToString();
                }

                if (m_JackpotGrandImageTextV)
                {
                    m_JackpotGrandImageTextV.text = grand.ToString();
                }
                if (m_JackpotMajorImageTextV)
                {
                    m_JackpotMajorImageTextV.text = major.ToString();
                }
                if (m_JackpotMinorImageTextV)
                {
                    m_JackpotMinorImageTextV.text = minor.ToString();
                }
                if (m_JackpotMiniImageTextV)
                {
                    m_JackpotMiniImageTextV.text = mini.ToString();
                }
            }
        }
    }
}
