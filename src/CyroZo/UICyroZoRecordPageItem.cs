/*
 * Fills one entry of a slot-game history view for a base spin, a free-game round, a gamble result
 * or a jackpot win. For spin entries it turns server strings into pictures: three dash-separated
 * rows of symbol names fill a 3x5 icon grid, and each dash-separated win-line string is parsed,
 * scaled by the stored bet and outlined on the box images. Summary lines go through AddWinInfoText
 * into a fixed pool of text slots, filled in call order and tracked by one shared index that
 * ClearWinTexts, DeactivateWinTexts and OnEnable reset. The bet must be stored in _betCnt before
 * ShowScrollResult runs, because ParsePayLine reads it. When a needed serialized array is null or
 * parsing throws, the entry is deactivated through HideEmptyRecord rather than left half drawn.
 */
namespace CyroZo
{
    using Dragons5Proto;
    using DG.Tweening;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;
    /// <summary>
    /// Activation is toggled by its own methods, and OnEnable clears text slots only when none have
    /// been filled since the last reset.
    /// </summary>
    internal sealed class UICyroZoRecordPageItem : MonoBehaviour
    {
        [Tooltip(" for scorll is [3 ,5], for jackpot and gamble is 1")]
        [SerializeField]
        private Image[] m_ScrollIconImgs;
        /// <summary>
        /// In spin mode the boxes run column by column, three per reel, so the box index is column
        /// * 3 + row. Jackpot pages instead index boxes in step with their icons.
        /// </summary>
        [SerializeField]
        private Image[] m_ScrollBoxImgs;
        [SerializeField]
        private Text m_TitleText;
        /// <summary>
        /// Fixed pool of info lines; AddWinInfoText drops any text once every slot is in use.
        /// </summary>
        [SerializeField]
        private Text[] m_WinInfoText;
        /// <summary>
        /// Jackpot pages turn these markers on or off, one per icon.
        /// </summary>
        [Header("Special")]
        [SerializeField]
        private GameObject[] m_SpecialSelectGoAry;
        /// <summary>
        /// Index of the next free slot in m_WinInfoText; it counts only texts actually placed.
        /// </summary>
        private int _curWillShowTextIndex;
        /// <summary>
        /// Multiplier applied to every parsed line score in ParsePayLine; it is set by the
        /// spin-page methods just before ShowScrollResult.
        /// </summary>
        private float _betCnt;
        internal void ShowJackpotWin(long amount)
        {
            AddWinInfoText(string.Format(Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_JACKPOT_WIN)), CoinFormat.Grouped(amount)));
        }
        internal void ShowGambleWin(long amount)
        {
            AddWinInfoText(string.Format(Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_GAMBLE_WIN)), CoinFormat.Grouped(amount)));
        }
        /// <summary>
        /// Clears the text slots, then draws the grid and line highlights. It then writes the
        /// round, the total win with each winning line number appended, and the optional extras. It
        /// returns record.TotalWin, not the summed line scores, and returns 0 when there are no
        /// icon images. A failure inside ShowScrollResult hides the entry and yields an empty line
        /// list, so only the round and total texts are added.
        /// </summary>
        internal long ShowFreeGameRecord(float betCount, FreeGameRecord record, Dictionary<string, Sprite> symbolSprites)
        {
            ClearWinTexts();
            if (m_TitleText != null)
            {
                m_TitleText.text = string.Format(Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_FREEGAME_TITLE)), record.CurFreeSpins, record.TotalCurFreeSpins);
            }
            long _ret = 0;
            if (m_ScrollIconImgs != null)
            {
                _betCnt = betCount;
                ShowRecordPanel();
                int[] _lineNums;
                ShowScrollResult(record.LineBets, record.WinOdds, symbolSprites, out _lineNums);
                AddWinInfoText(string.Format(Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_FREEGAME_ROUND)), record.CurFreeSpins));
                _ret = record.TotalWin;

                StringBuilder _sb = new StringBuilder();
                // The total is inserted as a raw number here, unlike the CoinFormat.Grouped
                // amounts used by the jackpot and gamble texts.
                _sb.Append(string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_FREEGAME_WIN), record.TotalWin));
                for (int i = 0; i < _lineNums.Length; i++)
                {
                    _sb.Append(", ");
                    _sb.Append(string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_WIN_APPEND_LINE), _lineNums[i]));
                }
                AddWinInfoText((_sb).ToString());

                // A multiplier of 0 or 1 adds no line, so only real boosts are shown.
                if (record.RedEnvelopeTimes > 1)
                {
                    AddWinInfoText(string.Format(Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_FREEGAME_REDENVELOPETIMES)), record.RedEnvelopeTimes));
                }
                if (record.AddSmallGame)
                {
                    // The value is fixed at 1 and is not read from the record.
                    AddWinInfoText(string.Format(Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_FREEGAME_ANOTHERTIMES)), 1));
                }
            }
            else
            {
                HideEmptyRecord();
            }
            return _ret;
        }

        /// <summary>
        /// Splits one row string on '-', so "A-B-C-D-E" gives five symbol names. ShowScrollResult
        /// later reads indices 0 to 4.
        /// </summary>
        private SymbolList CreateSymbolList(int row, string symbols)
        {
            return new SymbolList() { row = row, Symbol = symbols.Split('-') };
        }
        /// <summary>
        /// It returns nothing and never clears the text slots, so its lines follow any slots
        /// already in use until ClearWinTexts or DeactivateWinTexts resets the index. The win text
        /// shows the bet-scaled sum that ShowScrollResult returns.
        /// </summary>
        internal void ShowBaseGameRecord(float betCount, BaseGameRecord record, Dictionary<string, Sprite> symbolSprites)
        {
            if (m_TitleText != null)
            {
                m_TitleText.text = Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_BASE_GAME_TITLE));
            }
            if (m_ScrollIconImgs != null)
            {
                ShowRecordPanel();
                _betCnt = betCount;
                int[] _lineNums = null;
                var _ret = ShowScrollResult(record.LineBets, record.WinOdds, symbolSprites, out _lineNums);

                StringBuilder _sb = new StringBuilder();
                _sb.Append(string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_BASEGAME_WIN), _ret));
                for (int i = 0; i < _lineNums.Length; i++)
                {
                    _sb.Append(", ");
                    _sb.Append(string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_WIN_APPEND_LINE), _lineNums[i]));
                }
                AddWinInfoText((_sb).ToString());
            }
            else
            {
                HideEmptyRecord();
            }
        }
        private PayLineData ParsePayLine(string lineText)
        {
            PayLineData payline = new PayLineData();
            string[] parts = lineText.Split('-');
            if (parts.Length > 0)
            {
                int.TryParse(parts[0], out payline.iLineNum);
            }
            if (parts.Length > 1)
            {
                (payline).WinSymbol = parts[1];
            }
            if (parts.Length > 2)
            {
                long.TryParse(parts[2], out payline.winScore);
            }
            if (parts.Length > 3)
            {
                int.TryParse(parts[3], out payline.WildCnt);
            }
            if (parts.Length > 4)
            {
                int.TryParse(parts[4], out payline.SelectMultiplier);
            }
            // The long score times the float bet is a float. Convert.ToInt64 rounds it to the
            // nearest whole number with ties going to even, so 3 * 0.5 gives 2 and 5 * 0.5 also
            // gives 2.
            payline.winScore = Convert.ToInt64(payline.winScore * _betCnt);
            return payline;
        }
        /// <summary>
        /// Appends two lines into the next free slots and never clears them, so call it after the
        /// page's main texts.
        /// </summary>
        internal void ShowFreeSpinBonus(long bonus, long freeGameCount)
        {
            AddWinInfoText(string.Format(Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_BASEGAME_FREESPIN_BONUS)), CoinFormat.Grouped(bonus)));
            AddWinInfoText(string.Format(Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_BASEGAME_FREEGAMECOUNT)), CoinFormat.Grouped(freeGameCount)));
        }
        /// <summary>
        /// Uses only the first icon image. The amount is grouped for display, and an empty or null
        /// icon array hides the entry.
        /// </summary>
        internal void ShowGambleRecord(GambolRecord record, Sprite icon)
        {
            ClearWinTexts();
            if (m_TitleText != null)
            {
                m_TitleText.text = Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_GAMBLE_TITLE));
            }
            if (m_ScrollIconImgs != null && m_ScrollIconImgs.Length > 0)
            {
                ShowRecordPanel();
                var _icon = icon;
                m_ScrollIconImgs[0].sprite = _icon;
                AddWinInfoText(string.Format(Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_GAMBLE_WIN)), CoinFormat.Grouped(record.Win)));
            }
            else
            {
                HideEmptyRecord();
            }
        }
        /// <summary>
        /// Hides every slot and resets the index, so the next AddWinInfoText writes to slot 0. It
        /// assumes m_WinInfoText is assigned, unlike OnEnable and AddWinInfoText, which check for
        /// null.
        /// </summary>
        internal void ClearWinTexts()
        {
            for (int i = 0; i < m_WinInfoText.Length; i++)
            {
                m_WinInfoText[i].gameObject.SetActive(false);
            }
            _curWillShowTextIndex = 0;
        }
        
        /// <summary>
        /// Follows the same steps as ShowFreeGameRecord for a Dragons5Proto.FreeGameRecord,
        /// including the return of record.TotalWin.
        /// </summary>
        internal long ShowFreeGame(float betCount, Dragons5Proto.FreeGameRecord record, Dictionary<string, Sprite> symbolSprites)
        {
            ClearWinTexts();
            if (m_TitleText != null)
            {
                m_TitleText.text = string.Format(Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_FREEGAME_TITLE)), record.CurFreeSpins, record.TotalCurFreeSpins);
            }
            long _ret = 0;
            if (m_ScrollIconImgs != null)
            {
                _betCnt = betCount;
                ShowRecordPanel();
                int[] _lineNums;
                ShowScrollResult(record.LineBets, record.WinOdds, symbolSprites, out _lineNums);
                AddWinInfoText(string.Format(Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_FREEGAME_ROUND)), record.CurFreeSpins));
                _ret = record.TotalWin;

                StringBuilder _sb = new StringBuilder();
                _sb.Append(string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_FREEGAME_WIN), record.TotalWin));
                for (int i = 0; i < _lineNums.Length; i++)
                {
                    _sb.Append(", ");
                    _sb.Append(string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_WIN_APPEND_LINE), _lineNums[i]));
                }
                AddWinInfoText((_sb).ToString());

                if (record.RedEnvelopeTimes > 1)
                {
                    AddWinInfoText(string.Format(Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_FREEGAME_REDENVELOPETIMES)), record.RedEnvelopeTimes));
                }
                if (record.AddSmallGame)
                {
                    AddWinInfoText(string.Format(Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_FREEGAME_ANOTHERTIMES)), 1));
                }
            }
            else
            {
                HideEmptyRecord();
            }
            return _ret;
        }

        /// <summary>
        /// Same steps as ShowBaseGameRecord; the text slots are left as they are before new lines
        /// are appended.
        /// </summary>
        internal void ShowBaseGameRecordPage(float betCount, BaseGameRecord record, Dictionary<string, Sprite> symbolSprites)
        {
            if (m_TitleText != null)
            {
                m_TitleText.text = Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_BASE_GAME_TITLE));
            }
            if (m_ScrollIconImgs != null)
            {
                ShowRecordPanel();
                _betCnt = betCount;
                int[] _lineNums = null;
                var _ret = ShowScrollResult(record.LineBets, record.WinOdds, symbolSprites, out _lineNums);

                StringBuilder _sb = new StringBuilder();
                _sb.Append(string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_BASEGAME_WIN), _ret));
                for (int i = 0; i < _lineNums.Length; i++)
                {
                    _sb.Append(", ");
                    _sb.Append(string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_WIN_APPEND_LINE), _lineNums[i]));
                }
                AddWinInfoText(((_sb).ToString()));
            }
            else
            {
                HideEmptyRecord();
            }
        }
        /// <summary>
        /// Runs on every activation, including the one caused by ShowRecordPanel inside the show
        /// methods. The slots are hidden only while the index is 0, so texts filled before a later
        /// re-enable survive it.
        /// </summary>
        private void OnEnable()
        {
            if ((m_WinInfoText != null) && (_curWillShowTextIndex == 0))
            {
                for (int i = 0; i < m_WinInfoText.Length; i++)
                {
                    m_WinInfoText[i].gameObject.SetActive(false);
                }
                _curWillShowTextIndex = 0;
            }
        }
        /// <summary>
        /// Same two appended lines as ShowFreeSpinBonus.
        /// </summary>
        internal void ShowFreeSpinResult(long bonus, long freeGameCount)
        {
            AddWinInfoText(string.Format(Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_BASEGAME_FREESPIN_BONUS)), CoinFormat.Grouped(bonus)));
            AddWinInfoText(string.Format(Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_BASEGAME_FREEGAMECOUNT)), CoinFormat.Grouped(freeGameCount)));
        }
        
        internal void HidePanel()
        {
            base.gameObject.SetActive(false);
        }
        /// <summary>
        /// Appends one grouped gamble amount to the next free slot.
        /// </summary>
        internal void ShowGambleWinAmount(long amount)
        {
            AddWinInfoText(string.Format(Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_GAMBLE_WIN)), CoinFormat.Grouped(amount)));
        }
        /// <summary>
        /// Walks a pay line from the leftmost reel and outlines each cell whose symbol equals the
        /// line's win symbol or the wild symbol. It stops at the first reel that matches neither,
        /// so only the leading run is outlined. An unknown line number or a row value outside 0 to
        /// 2 throws, and ShowScrollResult catches it.
        /// </summary>
        private void HighlightPayLine(PayLineData payline, Color color, SymbolList[] rows)
        {
            int[] lines = default(int[]);
            // Each entry gives one reel's position as a value v, and the grid row is 2 - v, so v =
            // 0 selects row 2 and v = 2 selects row 0.
            lines = OgUtils.PowerHexMap[payline.iLineNum];
            for (int i = 0; i < lines.Length; ++i)
            {
                int id;
                // Taking the first entry of the wild symbol data gives the name to compare against
                // grid strings.
                string wildSymbol = Singleton<LocManager>.GetInstance().Get<FiveDragonNewLoc>().GetSymbolData(DragonType.KEY_Wild)[0];

                if (rows[(2 - lines[i])].Symbol[i] == payline.WinSymbol || rows[(2 - lines[i])].Symbol[i] == wildSymbol)
                {
                    // Column-major box index: reel 3, row 1 gives 3 * 3 + 1 = 10.
                    id = i * 3 + (2 - lines[i]);
                    m_ScrollBoxImgs[id].enabled = true;
                    m_ScrollBoxImgs[id].color = color;
                }
                else
                {
                    break;
                }
            }
        }
        /// <summary>
        /// Returns the bet-scaled sum of all line scores and sets lineNumbers to one entry per win
        /// line, in input order. It needs at least three row strings of five symbols each and a
        /// sprite for every symbol name. Any exception, including a null winLines, is logged, hides
        /// the entry, and yields 0 with an empty lineNumbers array, which callers loop over safely.
        /// </summary>
        private long ShowScrollResult(string[] rows, string[] winLines, Dictionary<string, Sprite> symbolSprites, out int[] lineNumbers)
        {
            try
            {
                SymbolList[] arrSymbols = new SymbolList[3];
                for (int i = 0; i < 3; i++)
                {
                    arrSymbols[i] = CreateSymbolList(i, rows[i]);
                }

                //每一条线.
                PayLineData[] paylineDatas = new PayLineData[winLines.Length];
                // Every line is parsed with the current _betCnt, so the scaled scores depend on
                // the caller having set it first.
                for (int i = 0; i < winLines.Length; i++)
                {
                    paylineDatas[i] = ParsePayLine(winLines[i]);
                }

                //总分数
                long totalWinScore = 0;

                for (int i = 0; i < 3; ++i)
                {
                    //每一列.
                    for (int j = 0; j < 5; ++j)
                    {

                        // Icons are stored row by row, so row 2, reel 4 is index 2 * 5 + 4 = 14. A
                        // symbol name with no sprite throws KeyNotFoundException and goes to the
                        // catch.
                        m_ScrollIconImgs[i * 5 + j].sprite = symbolSprites[arrSymbols[i].Symbol[j]];
                        m_ScrollIconImgs[i * 5 + j].SetNativeSize();
                    }
                }

                // Turns every box off first so highlights from an earlier record do not remain
                // when this item is reused.
                for (int k = 0; k < m_ScrollBoxImgs.Length; k++)
                {
                    m_ScrollBoxImgs[k].enabled = false;
                }
                // Sized to match the parsed lines, so an empty winLines produces an empty array
                // and a total of 0.
                lineNumbers = new int[paylineDatas.Length];
                if (winLines != null && winLines.Length > 0)
                {
                    for (int i = 0; i < paylineDatas.Length; i++)
                    {
                        // Colors are picked by i modulo the array length, so the colors repeat
                        // once there are more lines than entries.
                        var color = oj.bwx[i % oj.bwx.Length];
                        if (paylineDatas[i] != null)
                        {
                            HighlightPayLine(paylineDatas[i], color, arrSymbols);
                            lineNumbers[i] = paylineDatas[i].iLineNum;
                        }

                        // The scaled score of every line counts toward the total, even when its
                        // line number is 0 after a failed parse.
                        totalWinScore += paylineDatas[i].winScore;
                    }
                }
                return totalWinScore;
            }
            catch (Exception ex)
            {
                // The entry is hidden rather than shown with a partial grid; callers still receive
                // a valid empty array.
                Debug.LogError("error at scroll show " + ex.Message);
                HideEmptyRecord();
                lineNumbers = new int[0];
                return 0;
            }
        }
        /// <summary>
        /// Same steps as ShowGambleRecord.
        /// </summary>
        internal void ShowGambleRecordPage(GambolRecord record, Sprite icon)
        {
            ClearWinTexts();
            if (m_TitleText != null)
            {
                m_TitleText.text = Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_GAMBLE_TITLE));
            }
            if (m_ScrollIconImgs != null && m_ScrollIconImgs.Length > 0)
            {
                ShowRecordPanel();
                var _icon = icon;
                m_ScrollIconImgs[0].sprite = _icon;
                AddWinInfoText(string.Format(Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_GAMBLE_WIN)), CoinFormat.Grouped(record.Win)));
            }
            else
            {
                HideEmptyRecord();
            }
        }
        
        /// <summary>
        /// Same reset as ClearWinTexts.
        /// </summary>
        internal void DeactivateWinTexts()
        {
            for (int i = 0; i < m_WinInfoText.Length; i++)
            {
                m_WinInfoText[i].gameObject.SetActive(false);
            }
            _curWillShowTextIndex = 0;
        }
        internal void ShowPanel()
        {
            base.gameObject.SetActive(true);
        }
        /// <summary>
        /// Clears the text slots, then shows the jackpot icons, box colors and selection markers
        /// side by side. It then adds the win-type line and the grouped amount.
        /// </summary>
        internal void ShowJackpotRecord(JackPotWinRecord record, Sprite[] icons, Color[] boxColors, bool[] selected)
        {
            ClearWinTexts();
            if (m_TitleText != null)
            {
                m_TitleText.text = Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_JACKPOT_TITLE));
            }
            // Only icons and selected are compared in length. boxColors, m_ScrollBoxImgs and
            // m_SpecialSelectGoAry are indexed by the same i, so each must hold at least
            // icons.Length entries.
            if (m_ScrollIconImgs != null && m_ScrollIconImgs.Length > 0 && icons != null && selected != null && icons.Length == selected.Length)
            {
                ShowRecordPanel();
                for (int i = 0; i < icons.Length; i++)
                {
                    m_ScrollIconImgs[i].sprite = icons[i];
                    m_ScrollBoxImgs[i].color = boxColors[i];
                    m_SpecialSelectGoAry[i].SetActive(selected[i]);
                }
                // The win-type name key is an enum value offset by DragonIndex, so DragonIndex 1
                // gives value 34 and 2 gives 35.
                AddWinInfoText(string.Format(Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_JACKPOT_WINTYPE)), Singleton<LocManager>.GetInstance().GetText((LocKey)(34 + record.DragonIndex - 1))));
                AddWinInfoText(string.Format(Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_JACKPOT_WIN_AMOUNT)), CoinFormat.Grouped(record.WinScore)));
            }
            else
            {
                HideEmptyRecord();
            }
        }
        
        /// <summary>
        /// Appends one grouped jackpot amount to the next free slot.
        /// </summary>
        internal void ShowJackpotAmount(long amount)
        {
            AddWinInfoText(string.Format(Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_JACKPOT_WIN)), CoinFormat.Grouped(amount)));
        }
        /// <summary>
        /// Same steps as ShowJackpotRecord.
        /// </summary>
        internal void ShowJackpotPage(JackPotWinRecord record, Sprite[] icons, Color[] boxColors, bool[] selected)
        {
            ClearWinTexts();
            if (m_TitleText != null)
            {
                m_TitleText.text = Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_JACKPOT_TITLE));
            }
            if (m_ScrollIconImgs != null && m_ScrollIconImgs.Length > 0 && icons != null && selected != null && icons.Length == selected.Length)
            {
                ShowRecordPanel();
                for (int i = 0; i < icons.Length; i++)
                {
                    m_ScrollIconImgs[i].sprite = icons[i];
                    m_ScrollBoxImgs[i].color = boxColors[i];
                    m_SpecialSelectGoAry[i].SetActive(selected[i]);
                }
                AddWinInfoText(string.Format(Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_JACKPOT_WINTYPE)), Singleton<LocManager>.GetInstance().GetText((LocKey)(34 + record.DragonIndex - 1))));
                AddWinInfoText(string.Format(Singleton<LocManager>.GetInstance().GetText((LocKey.KEY_EVROLIA_RECORDS_JACKPOT_WIN_AMOUNT)), CoinFormat.Grouped(record.WinScore)));
            }
            else
            {
                HideEmptyRecord();
            }
        }
        /// <summary>
        /// Used on every failure path; because it deactivates the whole object, a record page that
        /// cannot be drawn shows nothing.
        /// </summary>
        internal void HideEmptyRecord()
        {
            base.gameObject.SetActive(false);
        }
        /// <summary>
        /// Fills the slots strictly in call order. Once the index reaches the array length, or the
        /// slot is null, the text is dropped and the index stays where it is.
        /// </summary>
        private void AddWinInfoText(string text)
        {
            if ((m_WinInfoText != null) && (m_WinInfoText.Length > _curWillShowTextIndex) && (m_WinInfoText[_curWillShowTextIndex] != null))
            {
                m_WinInfoText[_curWillShowTextIndex].text = (text);
                m_WinInfoText[_curWillShowTextIndex].gameObject.SetActive(true);
                _curWillShowTextIndex++;
            }
        }
        
        /// <summary>
        /// Every show method calls this before adding texts. Going from inactive to active runs
        /// OnEnable while the index is still 0, so leftover slots are hidden first.
        /// </summary>
        internal void ShowRecordPanel()
        {
            base.gameObject.SetActive(true);
        }
    }
}
