/*
 * Renders one entry of a slot game's play history: a 3-row by 5-column symbol grid, highlights on
 * winning positions, a title and a stack of text lines. Callers pick ShowSingleRound for a
 * base-game spin or ShowFeeGameSingleRound for a free-game spin. Both pass the record's symbol
 * rows and JSON win lines to _ScrollShowInfo, which sets sprites and highlights and sums line
 * wins, then write formatted lines through _ShowWinInfoText. Text lines fill m_WinInfoText slots
 * in order via the shared _curWillShowTextIndex, so a reused item must go through _ResetAtCreate
 * before new lines are written; ShowFeeGameSingleRound does this itself. ShowBonusFreegame appends
 * two more lines after whatever is already shown.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Lorvivio {
    public class UIGame18RecordPageItem : MonoBehaviour {
        [Tooltip (" for scorll is [3 ,5], for jackpot and gamble is 1")]
        [SerializeField] Image[] m_ScrollIconImgs;
        /// <summary>
        /// Highlight images use the same flat index as the icons; each win line switches on the
        /// ones its symbols land on.
        /// </summary>
        [SerializeField] Image[] m_ScrollWinImgs;
        [SerializeField] Text m_TitleText;
        /// <summary>
        /// Filled front to back, one slot per _ShowWinInfoText call; lines beyond the array length
        /// are dropped.
        /// </summary>
        [SerializeField] Text[] m_WinInfoText;
        [SerializeField] UIGame18TextForMultiplier m_MultiplierScp;

        /// <summary>
        /// Index of the next free text slot; only _ResetAtCreate sets it back to zero.
        /// </summary>
        int _curWillShowTextIndex;
        float _betCnt;

        /// <summary>
        /// Hides all text slots on enable only while nothing has been written yet, so re-enabling
        /// an item that already shows lines keeps them visible.
        /// </summary>
        void OnEnable () {
            if (m_WinInfoText != null && _curWillShowTextIndex == 0) {
                for (int i = 0; i < m_WinInfoText.Length; ++i) {
                    m_WinInfoText[i].gameObject.SetActive (false);
                }
                _curWillShowTextIndex = 0;
            }
        }

        /// <summary>
        /// Splits a row string into symbol keys on '-', e.g. "A-B-C-D-E" gives five keys that are
        /// then looked up as sprites.
        /// </summary>
        string[] ConvertOneScroll (int index, string orgScrollStr) {
            string[] tmpStrs = orgScrollStr.Split ('-');
            return tmpStrs;
        }

        // get from one scroll
        long _ScrollShowInfo (string[] orgScrollStrs, string[] winPayLines, System.Collections.Generic.Dictionary<string, Sprite> dicIconSprites, out string [] winIconStrs) {
            // Needs three row strings of at least five keys each, with every key present in
            // dicIconSprites. Any exception, such as a missing key or bad JSON, is logged, hides
            // the item, sets winIconStrs to null and yields 0. On success it returns the sum of
            // winScore over all win lines and puts the first symbol of each line in winIconStrs.
            try {
                string[][] scrollIntIndices = new string[3][];
                for (int i = 0; i < 3; ++i) {
                    scrollIntIndices[i] = ConvertOneScroll (i, orgScrollStrs[i]);
                }

                CashCoveProto.winPayLine[] winCfgInfo = new CashCoveProto.winPayLine[winPayLines.Length];
                for (int i = 0; i < winPayLines.Length; ++i) {
                    winCfgInfo[i] = JsonUtility.FromJson<CashCoveProto.winPayLine> (winPayLines[i]);
                }
                // calculate scroll show
                long targetWinScore = 0;

                for (int scrollIdx = 0; scrollIdx < 3; ++scrollIdx) {
                    for (int iconIdx = 0; iconIdx < 5; ++iconIdx) {
                        // set the icon
                        m_ScrollIconImgs[scrollIdx * 5 + iconIdx].sprite = dicIconSprites[scrollIntIndices[scrollIdx][iconIdx]];
                        m_ScrollIconImgs[scrollIdx * 5 + iconIdx].SetNativeSize ();
                    }
                }

                // Clearing every highlight first keeps lines from a previously shown record off
                // this one.
                if (m_ScrollWinImgs != null) {
                    for (int i = 0; i < m_ScrollWinImgs.Length; ++i) {
                        m_ScrollWinImgs[i].enabled = false;
                    }
                }

                // show the win line
                winIconStrs = new string[winCfgInfo.Length];
                if (winPayLines != null && winPayLines.Length > 0) {
                    // if it has win score
                    for (int i = 0; i < winCfgInfo.Length; ++i) {
                        if (winCfgInfo[i] != null) {
                            _ShowLine (winCfgInfo[i]);
                            winIconStrs[i] = winCfgInfo[i].symbolList[0].Symbol;
                        }
                        targetWinScore += winCfgInfo[i].winScore;
                    }
                }
                return targetWinScore;
            } catch (System.Exception e) {
                Debug.LogError ("error at scroll show " + e.Message);
                HideThis ();
                winIconStrs = null;
                return 0;
            }
        }

        void _ShowLine (CashCoveProto.winPayLine winLineInfo) {
            if (m_ScrollWinImgs != null && winLineInfo.symbolList != null) {
                int scrollIndex = 0;
                for (int j = 0; j < winLineInfo.symbolList.Length; j++) {
                    // posX is the column and posY the row, e.g. posX 2 with posY 1 gives slot 7.
                    scrollIndex = winLineInfo.symbolList[j].posX + winLineInfo.symbolList[j].posY * 5;
                    m_ScrollWinImgs[scrollIndex].enabled = true;
                }
            }
        }

        /// <summary>
        /// With autoSize the text shrinks to fit, down to size 10 and never above the font size set
        /// at that moment.
        /// </summary>
        void _ShowWinInfoText (string str, bool autoSize = false) {
            if (m_WinInfoText != null && m_WinInfoText.Length > _curWillShowTextIndex) {
                if (m_WinInfoText[_curWillShowTextIndex] != null) {
                    m_WinInfoText[_curWillShowTextIndex].text = str;
                    m_WinInfoText[_curWillShowTextIndex].gameObject.SetActive (true);
                    if (autoSize) {
                        var orgFontSize = m_WinInfoText[_curWillShowTextIndex].fontSize;
                        m_WinInfoText[_curWillShowTextIndex].resizeTextForBestFit = true;
                        m_WinInfoText[_curWillShowTextIndex].resizeTextMinSize = 10;
                        m_WinInfoText[_curWillShowTextIndex].resizeTextMaxSize = orgFontSize;
                    }
                    else {
                        m_WinInfoText[_curWillShowTextIndex].resizeTextForBestFit = false;
                    }
                    // Advances only after a slot was actually filled.
                    _curWillShowTextIndex++;
                }
            }
        }
        ////////////////////////////////////////
        // outside calling
        ////////////////////////////////////////
        // call when create or reset data
        internal void _ResetAtCreate () {
            // Hides every text slot and rewinds the write index so the next lines start at the
            // first slot; m_WinInfoText must be assigned here.
            for (int i = 0; i < m_WinInfoText.Length; ++i) {
                m_WinInfoText[i].gameObject.SetActive (false);
            }
            _curWillShowTextIndex = 0;
        }

        /// <summary>
        /// The title is set before the grid check, so it changes even when the item ends up hidden.
        /// The text shows either one win line (per-unit win, unit count, total te, then the winning
        /// symbols) or a loss line.
        /// </summary>
        internal void ShowSingleRound (float betCnt, CashCoveProto.BaseGameRecord oneRecord, System.Collections.Generic.Dictionary<string, Sprite> iconSprites) {
            if (m_TitleText != null) {
                m_TitleText.text = Singleton<LocManager>.GetInstance ().GetText (LocKey.KEY_EVROLIA_RECORDS_BASE_GAME_TITLE);
            }
            if (m_ScrollIconImgs != null) {
                ShowThis ();
                _betCnt = betCnt;
                System.Text.StringBuilder sb = new System.Text.StringBuilder ();
                string[] scrollStrs = null;
                long winCnt = _ScrollShowInfo (oneRecord.lb, oneRecord.wo, iconSprites, out scrollStrs);
                if (oneRecord.te > 0) {
                    // Bet is split over 25 units, so a bet of 250 gives 10 and a total win of 300
                    // shows 30 per unit. A bet below 25 makes this 0, and the multiple 0.
                    var betCntInt = (int) (betCnt / 25f);
                    var singleWinCostCnt = betCntInt != 0 ? oneRecord.te / betCntInt : 0;
                    sb.Append (string.Format (Singleton<LocManager>.GetInstance ().GetText (LocKey.KEY_LORVIVIO_RECORDS_BASEGAME_WIN), singleWinCostCnt, betCntInt, oneRecord.te));
                    // scrollStrs is null when _ScrollShowInfo failed and hid the item, so no
                    // symbols are listed then.
                    for (int i = 0; scrollStrs != null && i < scrollStrs.Length; ++i) {
                        sb.Append (", ");
                        sb.Append (scrollStrs[i]);
                    }
                } else {
                    sb.Append (string.Format (Singleton<LocManager>.GetInstance ().GetText (LocKey.KEY_LORVIVIO_RECORDS_BASEGAME_LOSS), 0));
                }
                _ShowWinInfoText (sb.ToString (), true);
            } else {
                HideThis ();
            }
        }

        /// <summary>
        /// Appends two lines after the current ones, the free-spin bonus and the free-game count,
        /// both digit-grouped by CoinFormat.Grouped.
        /// </summary>
        internal void ShowBonusFreegame (long freespinBonus, long totalFreegames) {
            _ShowWinInfoText (string.Format (Singleton<LocManager>.GetInstance ().GetText (LocKey.KEY_EVROLIA_RECORDS_BASEGAME_FREESPIN_BONUS), CoinFormat.Grouped (freespinBonus)));
            _ShowWinInfoText (string.Format (Singleton<LocManager>.GetInstance ().GetText (LocKey.KEY_EVROLIA_RECORDS_BASEGAME_FREEGAMECOUNT), CoinFormat.Grouped (totalFreegames)));
        }

        /// <summary>
        /// Clears earlier lines before writing, so one item can be reused across free-game rounds.
        /// Returns oneRecord.tw when the round won and the grid is shown, else 0.
        /// </summary>
        internal long ShowFeeGameSingleRound (float betCnt, CashCoveProto.FreeGameRecord oneRecord, System.Collections.Generic.Dictionary<string, Sprite> iconSprites) {
            _ResetAtCreate ();
            if (m_TitleText != null) {
                // The title format gets oneRecord.cfs and oneRecord.tcfs as its two arguments.
                m_TitleText.text = string.Format (Singleton<LocManager>.GetInstance ().GetText (LocKey.KEY_EVROLIA_RECORDS_FREEGAME_TITLE), oneRecord.cfs, oneRecord.tcfs);
            }
            long freeGameWin = 0;
            if (m_ScrollIconImgs != null) {
                _betCnt = betCnt;
                ShowThis ();

                string[] scrollStrs;
                _ScrollShowInfo (oneRecord.lb, oneRecord.wo, iconSprites, out scrollStrs);
                // Unlike the base game, a round-number line comes before the win line.
                _ShowWinInfoText (string.Format (Singleton<LocManager>.GetInstance ().GetText (LocKey.KEY_EVROLIA_RECORDS_FREEGAME_ROUND), oneRecord.cfs));
                // win info
                System.Text.StringBuilder sb = new System.Text.StringBuilder ();
                if (oneRecord.tw > 0) {
                    // Total win over rts, e.g. tw 600 with rts 3 shows 200 per unit.
                    var roundWinCnt = oneRecord.tw / oneRecord.rts;
                    freeGameWin = oneRecord.tw;
                    sb.Append (string.Format (Singleton<LocManager>.GetInstance ().GetText (LocKey.KEY_LORVIVIO_RECORDS_FREEGAME_WIN), roundWinCnt, oneRecord.rts, oneRecord.tw));
                    for (int i = 0; scrollStrs != null && i < scrollStrs.Length; ++i) {
                        sb.Append (", ");
                        sb.Append (scrollStrs[i]);
                    }
                } else {
                    sb.Append (string.Format (Singleton<LocManager>.GetInstance ().GetText (LocKey.KEY_LORVIVIO_RECORDS_FREEGAME_LOSS), oneRecord.tw));
                }
                _ShowWinInfoText (sb.ToString (), true);

                // When bsg is set, an extra line passes the fixed count 1 to its text.
                if (oneRecord.bsg) {
                    _ShowWinInfoText (string.Format (Singleton<LocManager>.GetInstance ().GetText (LocKey.KEY_EVROLIA_RECORDS_FREEGAME_ANOTHERTIMES), 1));
                }

                // multiplier
                if (m_MultiplierScp != null) {
                    // Show_Select gets rts - 1, so rts 1 selects index 0.
                    m_MultiplierScp.Show_Select (oneRecord.rts - 1);
                }
            } else {
                HideThis ();
            }
            return freeGameWin;
        }

        /// <summary>
        /// Shows or hides the whole GameObject; showing it also runs OnEnable.
        /// </summary>
        internal void ShowThis () {
            gameObject.SetActive (true);
        }
         internal void HideThis () {
            gameObject.SetActive (false);
        }
    }
}
