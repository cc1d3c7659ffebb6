/*
 * Fills a game panel's text widgets with room id, player id, bets, wins and free-game counts; each
 * widget is held twice, as a plain field and a V-suffixed twin. Most methods write a value to the
 * plain widget and then the same string, or the plain widget's text, to its twin, skipping any
 * widget left unassigned. Animated win displays are tweeners kept in _tweenerLst, whose completion
 * callbacks remove them again, so KillAllTweens or ClearTweens can stop the registered ones before
 * new values go up. Nearly every method has a Show/Set or Play/Show partner with an identical
 * body, so callers may use either name.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using Evrolia;

namespace Lorvivio
{
    //操作text面板上的数据
    sealed class UIGame18Text : MonoBehaviour
    {
        #region Text
        /// <summary>
        /// Special win text and the RectTransform mask resized with it; the V pair below is handled
        /// the same way.
        /// </summary>
        [SerializeField] Text m_SpecialTextForShowWin;
        [SerializeField] RectTransform m_SpecialTextMask;
        [SerializeField] Text m_SpecialTextForShowWinV;
        [SerializeField] RectTransform m_SpecialTextMaskV;

        [Header("Universal")]
        [SerializeField] Text m_GameUniqueIdText;
        [SerializeField] Text m_GameRoomIDText;
        [SerializeField] Text m_GameTotalBetText;
        [SerializeField] Text m_GameTotalWinText;
        [SerializeField] Text m_GameOneBetText;
        [Space(5f)]
        [SerializeField] Text m_GameUniqueIdTextV;
        [SerializeField] Text m_GameRoomIDTextV;
        [SerializeField] Text m_GameTotalBetTextV;
        [SerializeField] Text m_GameTotalWinTextV;
        [SerializeField] Text m_GameOneBetTextV;
        [Space(10f)]
        [Header("Free Game")]
        [SerializeField] UIGame17ImageNumberText m_FreeGameCurTimesText;
        [SerializeField] UIGame17ImageNumberText m_FreeGameTotalTimesText;
        [SerializeField] Text m_FreeGameTotalWinText;
        [Space(5f)]
        [SerializeField] UIGame17ImageNumberText m_FreeGameCurTimesTextV;
        [SerializeField] UIGame17ImageNumberText m_FreeGameTotalTimesTextV;
        [SerializeField] Text m_FreeGameTotalWinTextV;

        #endregion

        /// <summary>
        /// Tweeners started by the win animations. Completion callbacks remove finished entries,
        /// and KillAllTweens or ClearTweens kill whatever is left and empty the list.
        /// </summary>
        private List<Tweener> _tweenerLst = new List<Tweener>();

        /// <summary>
        /// 显示前面展开的特殊赢钱文字
        /// </summary>
        /// <param name="text"></param>
        internal void ShowSpecialWinText(string text)
        {
            // Each text and its mask are handled independently, and a mask is only resized when
            // its text is assigned. The mask's sizeDelta is reset to (200, 0) on every call,
            // whatever the length of the new text.
            if (m_SpecialTextForShowWin != null)
            {
                m_SpecialTextForShowWin.text = text;
                if (m_SpecialTextMask != null)
                {
                    m_SpecialTextMask.sizeDelta = new Vector2(200f, 0f);
                }
            }

            if (m_SpecialTextForShowWinV != null)
            {
                m_SpecialTextForShowWinV.text = text;
                if (m_SpecialTextMaskV != null)
                {
                    m_SpecialTextMaskV.sizeDelta = new Vector2(200f, 0f);
                }
            }
        }

        internal void KillAllTweens()
        {
            // Kills every non-null entry, then clears the list; on an empty list nothing happens.
            // DOTween's Kill does not run OnComplete, so a killed free-game tweener leaves its
            // text and scale at the point reached.
            for (int d = 0; d < _tweenerLst.Count; d++)
            {
                if (_tweenerLst[d] != null)
                {
                    _tweenerLst[d].Kill();
                }
            }

            _tweenerLst.Clear();
        }

        internal void ShowRoomId(string roomId)
        {
            if (m_GameRoomIDText != null)
            {
                // Builds the label from the localized room-id text, a space, then the given id.
                m_GameRoomIDText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_TEXT_ROOMID) + " " + roomId;
            }

            if (m_GameRoomIDTextV != null)
            {
                // Copies the plain widget's finished string rather than formatting it a second
                // time, so both widgets show the same localized label.
                m_GameRoomIDTextV.text = m_GameRoomIDText.text;
            }
        }

        internal void ShowFreeGameTimes(int curTimes, int totalTimes)
        {
            // Counts go out as plain integer strings; curTimes 3 and totalTimes 10 give "3" and
            // "10" on both widgets of each pair.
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
        /// Same body as ShowSpecialWinText, including the (200, 0) mask reset.
        /// </summary>
        internal void SetSpecialWinText(string text)
        {
            if (m_SpecialTextForShowWin != null)
            {
                m_SpecialTextForShowWin.text = text;
                if (m_SpecialTextMask != null)
                {
                    m_SpecialTextMask.sizeDelta = new Vector2(200f, 0f);
                }
            }

            if (m_SpecialTextForShowWinV != null)
            {
                m_SpecialTextForShowWinV.text = text;
                if (m_SpecialTextMaskV != null)
                {
                    m_SpecialTextMaskV.sizeDelta = new Vector2(200f, 0f);
                }
            }
        }

        internal void SetUniqueId(string uniqueId)
        {
            if (m_GameUniqueIdText)
            {
                // Prefixes the id with "P:", so "1024" is shown as "P:1024" on both widgets.
                m_GameUniqueIdText.text = "P:" + uniqueId;
            }

            if (m_GameUniqueIdTextV)
            {
                m_GameUniqueIdTextV.text = "P:" + uniqueId;
            }
        }

        internal void SetRoomId(string roomId)
        {
            if (m_GameRoomIDText != null)
            {
                // Same label format as ShowRoomId: localized text, a space, the id.
                m_GameRoomIDText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_TEXT_ROOMID) + " " + roomId;
            }
            if (m_GameRoomIDTextV != null)
            {
                m_GameRoomIDTextV.text = m_GameRoomIDText.text;
            }
        }

        internal void PlayFreeGameTotalWin(long freeWinCoins)
        {
            if (m_FreeGameTotalWinText)
            {
                // Declared before the lambdas so the callbacks capture these variables and see
                // values assigned after they were created.
                Tweener _tweener1 = null, _tweener2 = null;
                // jta is given 0 and the target amount. Its completion writes the grouped target,
                // so the text always ends on the exact amount, then starts the second tweener.
                _tweener1 = m_FreeGameTotalWinText.jta(0, freeWinCoins).OnComplete(() =>
                {
                    m_FreeGameTotalWinText.text = CoinFormat.Grouped(freeWinCoins);

                    // The second tweener exists only after the first completes, and it is built
                    // with 1.5f.
                    _tweener2 = m_FreeGameTotalWinText.jtb(1.5f).OnComplete(() =>
                    {
                        // Each callback removes both tweeners of its own pair from the shared
                        // list; the other widget's pair is untouched.
                        if (_tweenerLst.Contains(_tweener1))
                        {
                            _tweenerLst.Remove(_tweener1);
                        }

                        if (_tweenerLst.Contains(_tweener2))
                        {
                            _tweenerLst.Remove(_tweener2);
                        }
                        // Scale goes back to one once the second tweener finishes.
                        m_FreeGameTotalWinText.transform.localScale = Vector3.one;
                    });
                });

                // The first tweener is registered right away so KillAllTweens can stop it while it
                // runs.
                _tweenerLst.Add(_tweener1);
                _tweenerLst.Add(_tweener2);
            }

            if (m_FreeGameTotalWinTextV)
            {
                Tweener _tweener1 = null, _tweener2 = null;
                // Same two-step sequence for the V widget, with its own captured tweeners.
                _tweener1 = m_FreeGameTotalWinTextV.jta(0, freeWinCoins).OnComplete(() =>
                {
                    m_FreeGameTotalWinTextV.text = CoinFormat.Grouped(freeWinCoins);

                    _tweener2 = m_FreeGameTotalWinTextV.jtb(1.5f).OnComplete(() =>
                    {
                        if (_tweenerLst.Contains(_tweener1))
                        {
                            _tweenerLst.Remove(_tweener1);
                        }

                        if (_tweenerLst.Contains(_tweener2))
                        {
                            _tweenerLst.Remove(_tweener2);
                        }
                        m_FreeGameTotalWinTextV.transform.localScale = Vector3.one;
                    });
                });
                _tweenerLst.Add(_tweener1);
                _tweenerLst.Add(_tweener2);
            }
        }

        internal void SetTotalWin(long coins)
        {
            if (m_GameTotalWinText)
            {
                // Shows the amount at once with no animation and leaves _tweenerLst alone.
                m_GameTotalWinText.text = CoinFormat.Grouped(coins);
            }
            if (m_GameTotalWinTextV)
            {
                m_GameTotalWinTextV.text = m_GameTotalWinText.text;
            }
        }

        internal void ClearTweens()
        {
            // Same body as KillAllTweens: kill each non-null entry, then empty the list.
            for (int d = 0; d < _tweenerLst.Count; d++)
            {
                if (_tweenerLst[d] != null)
                {
                    _tweenerLst[d].Kill();
                }
            }

            _tweenerLst.Clear();
        }

        internal void ShowTotalBet(long allBetCoins)
        {
            if (m_GameTotalBetText)
            {
                // Total bet is set directly; the twin copies the plain widget's string.
                m_GameTotalBetText.text = CoinFormat.Grouped(allBetCoins);
            }
            if (m_GameTotalBetTextV)
            {
                m_GameTotalBetTextV.text = m_GameTotalBetText.text;
            }
        }

        internal void ShowUniqueId(string text)
        {
            if (m_GameUniqueIdText)
            {
                // Same "P:" prefix as SetUniqueId.
                m_GameUniqueIdText.text = "P:" + text;
            }

            if (m_GameUniqueIdTextV)
            {
                m_GameUniqueIdTextV.text = "P:" + text;
            }
        }

        internal void SetLevel(int level)
        {
        }

        internal void ShowOneBet(float oneBet, long oneBetCoins)
        {
            if (m_GameOneBetText)
            {
                // float.ToString uses the current culture, so 0.5f shows as "0.5", or "0,5" where
                // a comma is the decimal separator.
                m_GameOneBetText.text = oneBet.ToString();
            }

            if (m_GameOneBetTextV)
            {
                m_GameOneBetTextV.text = oneBet.ToString();
            }
        }

        internal void ShowTotalWin(long coins)
        {
            if (m_GameTotalWinText)
            {
                // Same body as SetTotalWin: immediate grouped text on both widgets.
                m_GameTotalWinText.text = CoinFormat.Grouped(coins);
            }
            if (m_GameTotalWinTextV)
            {
                m_GameTotalWinTextV.text = m_GameTotalWinText.text;
            }
        }

        internal void ShowTotalWinRolling(double coins, float delay = 0f, bool fromCurrent = false)
        {
            // The end value of the roll comes from oj.jtd(coins).
            long num = oj.jtd(coins);
            if (m_GameTotalWinText)
            {
                long num2 = 0L;
                // The start value is read back from the current text with commas stripped:
                // "1,234,567" becomes 1234567. If parsing fails, TryParse leaves num2 at 0.
                long.TryParse(m_GameTotalWinText.text.Replace(",", string.Empty), out num2);
                // In the common-game state the roll starts from 0 unless fromCurrent asks to
                // continue from the value shown.
                if (UIGame18Root.GetInstance().curGameStatus == Evrolia.GameState.enGameState_In_CommonGame && !fromCurrent)
                {
                    num2 = 0L;
                }
                Tweener _tweener1 = null;
                // jsy is given the start and end values. SetDelay holds the start back by delay
                // seconds, and completion writes the exact grouped end value and removes the
                // tweener from the list.
                _tweener1 = m_GameTotalWinText.jsy(num2, num).OnComplete(() =>
                {
                    m_GameTotalWinText.text = CoinFormat.Grouped(num);
                    _tweenerLst.Remove(_tweener1);
                }).SetDelay(delay);
                _tweenerLst.Add(_tweener1);
                // The twin is only animated when the plain widget exists, and it reuses the start
                // value parsed from the plain widget's text.
                if (m_GameTotalWinTextV)
                {
                    Tweener _tweener2 = null;
                    _tweener2 = m_GameTotalWinTextV.jsy(num2, num).OnComplete(() =>
                    {
                        m_GameTotalWinTextV.text = CoinFormat.Grouped(num);
                        _tweenerLst.Remove(_tweener2);
                    }).SetDelay(delay);
                    _tweenerLst.Add(_tweener2);
                }
            }
        }

        internal void SetTotalBet(long allBetCoins)
        {
            if (m_GameTotalBetText)
            {
                // Same body as ShowTotalBet.
                m_GameTotalBetText.text = CoinFormat.Grouped(allBetCoins);
            }
            if (m_GameTotalBetTextV)
            {
                m_GameTotalBetTextV.text = m_GameTotalBetText.text;
            }
        }

        internal void PlayTotalWinRolling(double couns, float delay = 0f, bool fromCurrent = false)
        {
            // Same steps as ShowTotalWinRolling: end value from oj.jtd, start value parsed from
            // the text or forced to 0 in the common game.
            long num = oj.jtd(couns);
            if (m_GameTotalWinText)
            {
                long num2 = 0L;
                long.TryParse(m_GameTotalWinText.text.Replace(",", string.Empty), out num2);
                if (UIGame18Root.GetInstance().curGameStatus == Evrolia.GameState.enGameState_In_CommonGame && !fromCurrent)
                {
                    num2 = 0L;
                }
                Tweener _tweener1 = null;
                // Completion snaps to the exact grouped value and removes this tweener from the
                // list.
                _tweener1 = m_GameTotalWinText.jsy(num2, num).OnComplete(() =>
                {
                    m_GameTotalWinText.text = CoinFormat.Grouped(num);
                    _tweenerLst.Remove(_tweener1);
                }).SetDelay(delay);
                _tweenerLst.Add(_tweener1);
                if (m_GameTotalWinTextV)
                {
                    Tweener _tweener2 = null;
                    // The twin starts from the plain widget's parsed value, so both rolls run in
                    // step.
                    _tweener2 = m_GameTotalWinTextV.jsy(num2, num).OnComplete(() =>
                    {
                        m_GameTotalWinTextV.text = CoinFormat.Grouped(num);
                        _tweenerLst.Remove(_tweener2);
                    }).SetDelay(delay);
                    _tweenerLst.Add(_tweener2);
                }
            }
        }

        internal void SetFreeGameTimes(int curTimes, int totalTimes)
        {
            if (m_FreeGameCurTimesText)
            {
                // Same body as ShowFreeGameTimes.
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

        internal void ShowFreeGameTotalWin(long freeWinCoins)
        {
            if (m_FreeGameTotalWinText)
            {
                Tweener _tweener1 = null, _tweener2 = null;
                // Same sequence as PlayFreeGameTotalWin: jta from 0, exact grouped text, then the
                // 1.5f tweener and a scale reset.
                _tweener1 = m_FreeGameTotalWinText.jta(0, freeWinCoins).OnComplete(() =>
                {
                    m_FreeGameTotalWinText.text = CoinFormat.Grouped(freeWinCoins);

                    _tweener2 = m_FreeGameTotalWinText.jtb(1.5f).OnComplete(() =>
                    {
                        if (_tweenerLst.Contains(_tweener1))
                        {
                            _tweenerLst.Remove(_tweener1);
                        }

                        if (_tweenerLst.Contains(_tweener2))
                        {
                            _tweenerLst.Remove(_tweener2);
                        }
                        m_FreeGameTotalWinText.transform.localScale = Vector3.one;
                    });
                });

                _tweenerLst.Add(_tweener1);
                _tweenerLst.Add(_tweener2);
            }

            if (m_FreeGameTotalWinTextV)
            {
                Tweener _tweener1 = null, _tweener2 = null;
                // The twin gets its own pair of captured tweeners, and each pair removes only
                // itself from the list.
                _tweener1 = m_FreeGameTotalWinTextV.jta(0, freeWinCoins).OnComplete(() =>
                {
                    m_FreeGameTotalWinTextV.text = CoinFormat.Grouped(freeWinCoins);

                    _tweener2 = m_FreeGameTotalWinTextV.jtb(1.5f).OnComplete(() =>
                    {
                        if (_tweenerLst.Contains(_tweener1))
                        {
                            _tweenerLst.Remove(_tweener1);
                        }

                        if (_tweenerLst.Contains(_tweener2))
                        {
                            _tweenerLst.Remove(_tweener2);
                        }
                        m_FreeGameTotalWinTextV.transform.localScale = Vector3.one;
                    });
                });
                _tweenerLst.Add(_tweener1);
                _tweenerLst.Add(_tweener2);
            }
        }

        internal void ShowLevel(int level)
        {
        }

        internal void SetOneBet(float oneBet, long oneBetCoins)
        {
            if (m_GameOneBetText)
            {
                // Same culture-dependent float formatting as ShowOneBet.
                m_GameOneBetText.text = oneBet.ToString();
            }

            if (m_GameOneBetTextV)
            {
                m_GameOneBetTextV.text = oneBet.ToString();
            }
        }
    }
}
