/*
 * Fills one history-record page with reel symbol images, highlighted win lines and localized lines
 * of text for a base game, free game, jackpot or gamble result. Each public Show method first sets
 * the title and then writes text through ShowSingleText, which places each line in the next unused
 * text slot. The shared _curWillShowTextIndex counter decides which slot comes next, and
 * ClearWinInfoTexts resets it. The small append methods, such as ShowJackpotWin and
 * ShowFreeSpinBonusAndCountValues, add their lines after whatever is already shown. Base and free
 * game pages parse '-'-separated reel and pay-line strings, and each pay-line's score is scaled by
 * the stored bet.
 */
using Dragons5Proto;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Evrolia
{
    internal sealed class UIGame17RecordPageItem : MonoBehaviour
    {
        #region UI Variabel
        /// <summary>
        /// The base and free game views fill entries 0 to 14 as row * 5 + column. The jackpot view
        /// fills one entry per sprite passed in, and the gamble view fills only entry 0.
        /// </summary>
        [SerializeField]
        [Tooltip(" for scorll is [3 ,5], for jackpot and gamble is 1")]
        private Image[] m_ScrollIconImgs;
        /// <summary>
        /// Indexed column-major as column * 3 + row, so a 5-column, 3-row reel needs 15 entries.
        /// </summary>
        [SerializeField]
        private UIGame17WinLineItem[] m_WinLineItem;
        [SerializeField]
        private Text m_TitleText;
        /// <summary>
        /// Text slots that ShowSingleText fills in order. ClearWinInfoTexts and OnEnable expect
        /// every entry to be assigned.
        /// </summary>
        [SerializeField]
        private Text[] m_WinInfoText;

        /// <summary>
        /// One toggle per jackpot icon, indexed like iconSprites in ShowJackpotRecordEntry.
        /// </summary>
        [SerializeField]
        [Header("Special")]
        private GameObject[] m_SpecialSelectGoAry;
        #endregion

        #region Normal Variable
        /// <summary>
        /// Index of the next free slot in m_WinInfoText. It only grows until ClearWinInfoTexts sets
        /// it back to 0.
        /// </summary>
        private int _curWillShowTextIndex;
        /// <summary>
        /// Bet multiplier read by CreateBaseGamePayLineData. Callers must set it before
        /// Show_ScrollIcons_WinLine parses any pay-lines.
        /// </summary>
        private float _betCnt;
        #endregion

        #region Base Game UI

        /// <summary>
        /// 顯示 免費遊戲贈送次數，免費遊戲總次數
        /// </summary>
        /// <param name="baseGameFreeSpinBonusTimes"></param>
        /// <param name="totalFreeGameTimes"></param>
        internal void ShowFreeSpinBonusAndCountValues(long baseGameFreeSpinBonusTimes, long totalFreeGameTimes)
        {
            // Appends two lines and does not clear first, so it goes after a page's main Show
            // call.
            ShowSingleText(string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_BASEGAME_FREESPIN_BONUS), CoinFormat.Grouped(baseGameFreeSpinBonusTimes)));
            ShowSingleText(string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_BASEGAME_FREEGAMECOUNT), CoinFormat.Grouped(totalFreeGameTimes)));
        }

        /// <summary>
        /// Shows a gamble result as a single icon in slot 0 with one win line of text.
        /// </summary>
        internal void ShowGambleRecord(GambolRecord gambleRecord, Sprite iconSprite)
        {
            // Clearing first means a reused page never keeps text from its previous record.
            ClearWinInfoTexts();
            if(m_TitleText != null)
            {
                m_TitleText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_GAMBLE_TITLE);
            }

            // With no icon images at all the page is hidden, but the title has already been set.
            if(m_ScrollIconImgs != null && m_ScrollIconImgs.Length > 0)
            {
                ShowPage();
                m_ScrollIconImgs[0].sprite = iconSprite;
                ShowSingleText(string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_GAMBLE_WIN), CoinFormat.Grouped(gambleRecord.Win)));
            }
            else
            {
                HidePage();
            }
        }

        /// <summary>
        /// 顯示單條文本，依序顯示在下一個可用的文本上
        /// </summary>
        /// <param name="strContent"></param>
        private void ShowSingleText(string strContent)
        {
            // Once every slot is used, any further text is silently dropped and the index stops
            // advancing.
            if(m_WinInfoText != null 
                && m_WinInfoText.Length> _curWillShowTextIndex
                && m_WinInfoText[_curWillShowTextIndex] != null)
            {
                m_WinInfoText[_curWillShowTextIndex].text = strContent;
                m_WinInfoText[_curWillShowTextIndex].gameObject.SetActive(true);
                ++_curWillShowTextIndex;
            }
            
        }

        /// <summary>
        /// Appends a line after the current text without clearing.
        /// </summary>
        internal void ShowJackpotWin(long jackPotWin)
        {
            ShowSingleText(string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_JACKPOT_WIN), CoinFormat.Grouped(jackPotWin)));
        }

        /// <summary>
        /// Unlike ShowSingleText, this has no null checks, so the array and each of its entries
        /// must be assigned.
        /// </summary>
        internal void ClearWinInfoTexts()
        {
            for (int i = 0; i < m_WinInfoText.Length; i++)
            {
                m_WinInfoText[i].gameObject.SetActive(false);
            }
            _curWillShowTextIndex = 0;
        }

        /// <summary>
        /// 顯示Base Game的結果數據
        /// </summary>
        /// <param name="betCnt">本次游戲押注</param>
        /// <param name="baseGameRecord">記錄拉桿結果</param>
        /// <param name="iconSpriteDict">下標全部對應的Sprite</param>
        internal void ShowBaseGameResult(float betCnt, BaseGameRecord baseGameRecord, Dictionary<string, Sprite> iconSpriteDict)
        {
            // Unlike the other page types, this does not clear the existing text, so it adds its
            // lines after any text already shown.
            if (m_TitleText != null)
            {
                m_TitleText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_BASE_GAME_TITLE);
            }
            if (m_ScrollIconImgs != null)
            {
                ShowPage();
                // This must be assigned before the call below, because pay-line parsing multiplies
                // each score by it.
                _betCnt = betCnt;
                int[] winLine = null;
                // If parsing or image lookup fails, this returns 0 with an empty line list, so the
                // text reads as a zero win with no lines appended.
                long total_win = Show_ScrollIcons_WinLine(baseGameRecord.LineBets, baseGameRecord.WinOdds, iconSpriteDict, out winLine);
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                // The total is formatted raw here, while the other amounts use CoinFormat.Grouped.
                stringBuilder.Append(string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_BASEGAME_WIN), total_win));
                // This produces the win text followed by ", " and a line label for each winning
                // line, in pay-line order.
                for (int i = 0; i < winLine.Length; i++)
                {
                    stringBuilder.Append(", ");
                    stringBuilder.Append(string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_WIN_APPEND_LINE), winLine[i]));
                }
                ShowSingleText(stringBuilder.ToString());
            }
            else
            {
                HidePage();
            }

        }

        /// <summary>
        /// 顯示主面板，啟動
        /// </summary>
        internal void ShowPage()
        {
            this.gameObject.SetActive(true);
        }

        /// <summary>
        /// 解析Icon下標並對應顯示，再顯示中獎線
        /// </summary>
        /// <param name="Symbol_cols"></param>
        /// <param name="linevalues"></param>
        /// <param name="iconSpriteDict"></param>
        /// <param name="winLine"></param>
        /// <returns></returns>
        private long Show_ScrollIcons_WinLine(string[] Symbol_cols, string[] linevalues, Dictionary<string, Sprite> iconSpriteDict, out int[] winLine)
        {
            // Any exception in parsing or display, such as fewer than 3 row strings, a row with
            // fewer than 5 symbols, or a symbol missing from iconSpriteDict, falls through to the
            // catch.
            try
            {
                // Each row string is a '-'-separated list of symbol keys, one per column.
                SymbolList[] symbolLists = new SymbolList[3];
                for (int i = 0; i < 3; ++i)
                {
                    symbolLists[i] = CreateBaseGameSymbolLst(i, Symbol_cols[i]);
                }
                //win line
                PayLineData[] wins = new PayLineData[linevalues.Length];
                for (int i = 0; i < linevalues.Length; ++i)
                {
                    wins[i] = CreateBaseGamePayLineData(linevalues[i]);
                }
                long total_win = 0;

                // Rows fill the images in blocks of five, so row 1, column 2 goes to image 7.
                for (int i = 0; i < 3; ++i)
                {
                    for (int j = 0; j < 5; ++j)
                    {
                        // A symbol key that is missing from the dictionary throws
                        // KeyNotFoundException, which hides the whole page.
                        m_ScrollIconImgs[i * 5 + j].sprite = iconSpriteDict[symbolLists[i].Symbol[j]];
                        m_ScrollIconImgs[i * 5 + j].SetNativeSize();
                    }
                }


                int iWinlines = 0;

                // Every line item is reset before drawing, so lines from the previous record do
                // not stay visible.
                if (m_WinLineItem != null)
                {
                    for (int i = 0; i < m_WinLineItem.Length; ++i)
                    {
                        m_WinLineItem[i].ResetLine();
                    }

                }
                // Sized to the pay-line count, so the caller gets one line number per parsed
                // pay-line.
                winLine = new int[wins.Length];
                if (linevalues != null && linevalues.Length > 0)
                {
                    for (int i = 0; i < wins.Length; ++i)
                    {
                        iWinlines = 0;
                        int[] lineData = OgUtils.PowerHexMap[wins[i].iLineNum];
                        Color baseColor = oj.bwx[iWinlines];

                        if (wins[i] != null)
                        {
                            WinLineShow_BaseGame(wins[i], baseColor, symbolLists);

                            // win lines 

                            winLine[i] = wins[i].iLineNum;


                        }

                        iWinlines++;
                        if (iWinlines >= oj.bwx.Length)
                        {
                            iWinlines = 0;
                        }
                        // winScore has already been multiplied by the bet during parsing, so this
                        // sums bet-scaled amounts.
                        total_win += (long)wins[i].winScore;
                    }


                }

                return total_win;
            }
            catch (System.Exception e)
            {
                // winLine must still be assigned on this path because it is an out parameter. The
                // empty array lets callers loop over it safely.
                Debug.LogError("error at scroll show " + e.Message);
                HidePage();
                winLine = new int[0];
                return 0;
            }

        }

        /// <summary>
        /// 創建掉落的BaseGameSymbolLST
        /// </summary>
        /// <param name="row"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        SymbolList CreateBaseGameSymbolLst(int row, string val)
        {
            // A string such as "a-b-c-d-e" becomes five symbols for the given row.
            return new SymbolList
            {
                row = row,
                Symbol = val.Split('-')
            };
        }
        /// <summary>
        /// PatLineData
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        PayLineData CreateBaseGamePayLineData(string data)
        {
            PayLineData it = new PayLineData();
            string[] strArray = data.Split('-');
            if (strArray.Length > 0)
                int.TryParse(strArray[0], out it.iLineNum);
            if (strArray.Length > 1)
                it.WinSymbol = strArray[1];
            if (strArray.Length > 2)
                long.TryParse(strArray[2], out it.winScore);
            if (strArray.Length > 3)
                int.TryParse(strArray[3], out it.WildCnt);
            if (strArray.Length > 4)
                int.TryParse(strArray[4], out it.SelectMultiplier);

            // Convert.ToInt64 rounds to the nearest value and sends halves to even, so a score of
            // 25 at a bet of 0.5 becomes 12.
            it.winScore = System.Convert.ToInt64(it.winScore * _betCnt);
            return it;
        }

        /// <summary>
        /// Draws a pay-line from column 0 across each following column while the symbol there
        /// matches the winning symbol or a wild. It marks the last matched cell with the line
        /// number and then stops.
        /// </summary>
        void WinLineShow_BaseGame(PayLineData wl, Color cLineColor, SymbolList[] symbols)
        {
            // Holds one row per column, in columns 0 to 4, as the final step reads lineData[4].
            int[] lineData = OgUtils.PowerHexMap[wl.iLineNum];
            bool isFind = true;
            // Column 0 is always drawn as the start of the line and is never checked against the
            // symbols.
            m_WinLineItem[lineData[0]].SetWinLine(cLineColor, UIGame17WinLineItem.EnWinLineType.LongLine, UIGame17WinLineItem.WinNumType.LeftMid, -1);
            UIGame17WinLineItem.WinNumType ll = UIGame17WinLineItem.WinNumType.None;
            UIGame17WinLineItem.EnWinLineType lt = UIGame17WinLineItem.EnWinLineType.None, lt1 = UIGame17WinLineItem.EnWinLineType.None;
            for (int i = 1; i < lineData.Length; ++i)
            {
                // cur is this column's line item and pre is the previous column's, both at column
                // * 3 + row.
                int cur = i * 3 + lineData[i];
                int pre = (i - 1) * 3 + lineData[i - 1];
                // loc is the row step between the two columns, from -2 to 2 on a 3-row reel.
                int loc = (int)lineData[i] - (int)lineData[i - 1];
                // The entry direction is 3 + loc. A step of +1, for example, gives value 4 here,
                // and the exit value set on the previous cell becomes 8 - 1 = 7.
                ll = (UIGame17WinLineItem.WinNumType)(3 + (int)loc);
                bool shouldSpecial = false;
                if (isFind)
                {
                    // lineData counts rows the opposite way from symbolLists, so line row 0 reads
                    // symbolLists[2].
                    shouldSpecial = symbols[2 - lineData[i]].Symbol[i].Equals(wl.WinSymbol);
                    // A wild symbol counts as a match whatever the winning symbol is.
                    string wild = Singleton<LocManager>.GetInstance().FetchDragonReelSignInfo(DragonType.KEY_Wild)[0];
                    if (symbols[2 - lineData[i]].Symbol[i].Equals(wild))
                    {
                        shouldSpecial = true;
                    }
                    isFind = shouldSpecial;
                }
                else
                {
                    shouldSpecial = false;
                }
                if (shouldSpecial)
                {

                    lt = UIGame17WinLineItem.EnWinLineType.LongLine;
                    m_WinLineItem[cur].SetWinLine(cLineColor, lt, ll, -1);
                    // Keeps the previous cell's existing line type and adds only the exit
                    // direction toward this column.
                    lt1 = m_WinLineItem[pre].GetWinLineType();

                    m_WinLineItem[pre].SetWinLine(cLineColor, lt1, (UIGame17WinLineItem.WinNumType)(8 - loc), -1);
                    m_WinLineItem[pre].CloseSortLines();
                }
                else
                {
                    //没找到
                    m_WinLineItem[pre].SetWinLine(cLineColor, lt, UIGame17WinLineItem.WinNumType.RightMid, wl.iLineNum);
                    // The previous cell gets the end marker with the line number. lt is still None
                    // if even column 1 did not match.
                    return;
                }
            }
            // Reached only when all five columns match. lineData[4] + 12 is column 4's item, since
            // 4 * 3 = 12.
            m_WinLineItem[(int)lineData[4] + 12].SetWinLine(cLineColor, lt, UIGame17WinLineItem.WinNumType.RightMid, wl.iLineNum);
        }

        /// <summary>
        /// 尚未顯示任何文本時，隱藏全部文本
        /// </summary>
        void OnEnable()
        {
            // Hides all slots only when nothing has been written yet, so text written before the
            // page became active stays visible.
            if (m_WinInfoText != null && _curWillShowTextIndex == 0)
            {
                for (int i = 0; i < m_WinInfoText.Length; ++i)
                {
                    m_WinInfoText[i].gameObject.SetActive(false);
                }
                _curWillShowTextIndex = 0;
            }
        }
        #endregion

        #region Jack Pots
        /// <summary>
        /// Shows the jackpot's icon sprites with their special-selection markers, then the jackpot
        /// type and amount.
        /// </summary>
        internal void ShowJackpotRecordEntry(JackPotWinRecord jackPot, Sprite[] iconSprites, bool[] showSpecial)
        {
            ClearWinInfoTexts();
            if (m_TitleText != null)
            {
                m_TitleText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_JACKPOT_TITLE);
            }

            // iconSprites and showSpecial must be the same length, because each index sets both an
            // icon and its marker.
            if (m_ScrollIconImgs != null && m_ScrollIconImgs.Length > 0 && iconSprites != null && showSpecial != null && iconSprites.Length == showSpecial.Length)
            {
                ShowPage();
                for (int i = 0; i < iconSprites.Length; ++i)
                {
                    m_ScrollIconImgs[i].sprite = iconSprites[i];
                    // m_SpecialSelectGoAry needs at least as many entries as iconSprites.
                    m_SpecialSelectGoAry[i].SetActive(showSpecial[i]);
                }

                // DragonIndex is 1-based and counts forward from KEY_EVROLIA_DRAGONHARDGAME: 1
                // gives that key and 2 gives the key after it.
                ShowSingleText(string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_JACKPOT_WINTYPE), Singleton<LocManager>.GetInstance().GetText((LocKey)((int)LocKey.KEY_EVROLIA_DRAGONHARDGAME + jackPot.DragonIndex - 1))));
                // The jackpot amount uses grouped coin formatting.
                ShowSingleText(string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_JACKPOT_WIN_AMOUNT), CoinFormat.Grouped(jackPot.WinScore)));

            }
            else
            {
                HidePage();
            }
        }
        #endregion


        /// <summary>
        /// Appends a gamble win line after the current text without clearing.
        /// </summary>
        internal void ShowGambleWin(long winScore)
        {
            ShowSingleText(string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_GAMBLE_WIN), CoinFormat.Grouped(winScore)));
        }

        /// <summary>
        /// Shows one free-game spin and returns the record's TotalWin, or 0 when the page has no
        /// icon images.
        /// </summary>
        internal long ShowFreeGameRecord(float betCnt, FreeGameRecord freeGameRecord, Dictionary<string, Sprite> iconSpriteDict)
        {
            ClearWinInfoTexts();

            if (m_TitleText != null)
            {
                // The title shows the current spin number and the total number of free spins.
                m_TitleText.text = string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_FREEGAME_TITLE), freeGameRecord.CurFreeSpins, freeGameRecord.TotalCurFreeSpins);
            }


            long total_win = 0;

            // iconSprite
            if (m_ScrollIconImgs != null)
            {
                _betCnt = betCnt;
                ShowPage();
                int[] winLines;
                // The returned line total is ignored; the displayed and returned win comes from
                // freeGameRecord.TotalWin instead.
                Show_ScrollIcons_WinLine(freeGameRecord.LineBets, freeGameRecord.WinOdds, iconSpriteDict, out winLines);
                ShowSingleText(string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_FREEGAME_ROUND), freeGameRecord.CurFreeSpins));
                // The record's own total is used, not the sum of the bet-scaled pay-lines.
                total_win = freeGameRecord.TotalWin;
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                stringBuilder.Append(string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_FREEGAME_WIN), freeGameRecord.TotalWin));
                for (int i = 0; i < winLines.Length; i++)
                {
                    stringBuilder.Append(", ");
                    stringBuilder.Append(string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_WIN_APPEND_LINE), winLines[i]));
                }
                ShowSingleText(stringBuilder.ToString());
                // The multiplier line appears only when RedEnvelopeTimes is 2 or more.
                if (freeGameRecord.RedEnvelopeTimes > 1)
                {
                    ShowSingleText(string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_FREEGAME_REDENVELOPETIMES), freeGameRecord.RedEnvelopeTimes));
                }

                // The extra-game line always reports a count of 1.
                if (freeGameRecord.AddSmallGame)
                {
                    ShowSingleText(string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_FREEGAME_ANOTHERTIMES), 1));
                }
            }
            else
            {
                HidePage();
            }

            return total_win;
        }

        /// <summary>
        /// 隱藏主面板
        /// </summary>
        internal void HidePage()
        {
            // Deactivating the object fires no OnEnable, so the text slots keep their state until
            // the page is shown and cleared again.
            this.gameObject.SetActive(false);
        }
    }
}
