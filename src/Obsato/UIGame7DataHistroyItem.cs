/*
 * Shows a detail list of past roulette bets for one period as a panel of instantiated rows. An
 * open method first sets the mode from a show-type string (bet view or win view), stores the
 * period, wires both close buttons and activates the panel. SetHistoryData or SetData then clears
 * the old rows, writes the title and builds one row per bet through AddData. The mode flag set on
 * open later decides which rows are kept, which timestamp is shown and whether the win/lose column
 * is visible. Closing or hiding removes the button handlers, clears the rows and deactivates the
 * panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Obsato
{
    /// <summary>
    /// UIGame7DataHistroyItem
    /// </summary>
    public class UIGame7DataHistroyItem : MonoBehaviour
    {
        /// <summary>
        /// Shown in win view and hidden in bet view; only the open methods toggle it.
        /// </summary>
        [SerializeField] private GameObject mTextWinGo;

        /// <summary>
        /// Template cloned once per displayed bet; it must have children named text_time,
        /// text_periode, text_bet, text_odds, text_amount and text_winlose, or row building throws.
        /// </summary>
        [SerializeField] private GameObject mOneTiaoPrefab;

        /// <summary>
        /// Parent of all rows; ClearAllData destroys every child of it, so it should hold nothing
        /// but rows.
        /// </summary>
        [SerializeField] private GameObject mValueContent;

        /// <summary>
        /// This button and the background button both get CloseHistoryItem on open and lose it on
        /// close or hide.
        /// </summary>
        [SerializeField] private Button mCloseButton;

        [SerializeField] private Button mBkgCloseButton;

        /// <summary>
        /// Optional: every write to the title is null-checked, while the other references are used
        /// without checks.
        /// </summary>
        [SerializeField] private Text mTitleText;

        /// <summary>
        /// Period from the last open call, written verbatim into each row's period column; it stays
        /// 0 if no open has run.
        /// </summary>
        private int CurProide;

        /// <summary>
        /// True means win view: rows with win &lt;= 0 are skipped, winTime is shown and the
        /// win/lose column is visible. False means bet view, which shows every row with its time.
        /// It starts true, so data set before any open is treated as win view.
        /// </summary>
        private bool IsShowWinValue = true;

        /// <summary>
        /// Maps a bet to its label: betType picks the bet family and betStart picks the side within
        /// it through the UIGame7Config constants. Number bets (type 0) show betStart itself, so a
        /// betStart of 17 gives "17". A null bet, an unlisted type, or a betStart matching none of
        /// its family's constants all return "error".
        /// </summary>
        public static string GetBetTypeNameByOneBet(RouletteProto.oneBet oneBet)
        {
            // Default result kept for every case that matches nothing below.
            var _str = "error";
            if (oneBet == null) return _str;
            switch (oneBet.betType)
            {
                //数字
                case 0:
                    _str = $"{oneBet.betStart}";
                    break;
                //红黑
                case 1:
                    if (oneBet.betStart == UIGame7Config.BET_START_RED)
                        _str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_RED);
                    else if (oneBet.betStart == UIGame7Config.BET_START_BLACK)
                        _str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_BLACK);
                    break;
                //大小
                case 2:
                    // Big accepts either of two start constants; the big-even and big-odd cases of
                    // type 7 follow the same two-constant pattern.
                    if (oneBet.betStart == UIGame7Config.BET_START_SMALL)
                        _str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_SMALL);
                    else if (oneBet.betStart == UIGame7Config.BET_START_BIG_50 || oneBet.betStart == UIGame7Config.BET_START_BIG_2436)
                        _str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_BIG);
                    break;
                //单双
                case 3:
                    if (oneBet.betStart == UIGame7Config.BET_START_ODD)
                        _str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_ODD);
                    else if (oneBet.betStart == UIGame7Config.BET_START_EVEN)
                        _str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_EVEN);
                    break;
                //二合一
                case 5:
                    if (oneBet.betStart == UIGame7Config.BET_START_TWOTOONE1)
                        _str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_TWOTOONE1);
                    else if (oneBet.betStart == UIGame7Config.BET_START_TWOTOONE2)
                        _str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_TWOTOONE2);
                    else if (oneBet.betStart == UIGame7Config.BET_START_TWOTOONE3)
                        _str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_TWOTOONE3);
                    break;
                //单打
                case 7:
                    if (oneBet.betStart == UIGame7Config.BET_START_BIGEVEN_2436 || oneBet.betStart == UIGame7Config.BET_START_BIGEVEN_50)
                        _str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_BIGEVEN);
                    else if (oneBet.betStart == UIGame7Config.BET_START_BIGODD_2436 || oneBet.betStart == UIGame7Config.BET_START_BIGODD_50)
                        _str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_BIGODD);
                    break;
                //双打
                case 8:
                    if (oneBet.betStart == UIGame7Config.BET_START_SMALLODD)
                        _str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_SMALLODD);
                    else if (oneBet.betStart == UIGame7Config.BET_START_SMALLEVEN)
                        _str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_SMALLEVEN);
                    break;
                //二个头
                case 6:
                    if (oneBet.betStart == UIGame7Config.BET_START_HEAD0)
                        _str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_HEAD0);
                    else if (oneBet.betStart == UIGame7Config.BET_START_HEAD1)
                        _str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_HEAD1);
                    else if (oneBet.betStart == UIGame7Config.BET_START_HEAD2)
                        _str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_HEAD2);
                    else if (oneBet.betStart == UIGame7Config.BET_START_HEAD3)
                        _str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_HEAD3);
                    else if (oneBet.betStart == UIGame7Config.BET_START_HEAD4)
                        _str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_HEAD4);
                    break;
                //打
                case 4:
                    if (oneBet.betStart == UIGame7Config.BET_START_FIRSTTWELVE)
                        _str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_FIRSTTWELVE);
                    else if (oneBet.betStart == UIGame7Config.BET_START_SECONDTWELVE)
                        _str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_SECONDTWELVE);
                    else if (oneBet.betStart == UIGame7Config.BET_START_THIRDTWELVE)
                        _str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_THIRDTWELVE);
                    break;
                // Unlisted bet types keep the "error" label.
                default:
                    break;
            }

            return _str;
        }

        /// <summary>
        /// 初始化调用
        /// </summary>
        private void Start()
        {
        }

        /// <summary>
        /// 打开 History Item
        /// </summary>
        /// <param name="period">the current period</param>
        /// <param name="showType">bet or win view</param>
        public void OpenHistroyItemPanel(int period, string showType)
        {
            //1.show win text
            if (showType.CompareTo(UIGame7Config.HISTORY_SPECIAL_TYEP_BET) == 0)
            {
                // CompareTo returns 0 only on equality. A showType matching neither constant
                // leaves the previous mode and win text unchanged, and a null showType throws.
                this.IsShowWinValue = false;
                this.mTextWinGo.SetActive(false);
            }
            else if (showType.CompareTo(UIGame7Config.HISTORY_SPECIAL_TYEP_WIN) == 0)
            {
                this.IsShowWinValue = true;
                this.mTextWinGo.SetActive(true);
            }

            //2.show title data
            if (this.mTitleText != null)
            {
                // The title is cleared here and filled later by SetHistoryData or SetData once
                // data arrives.
                this.mTitleText.text = string.Empty;
            }

            // Handlers are added on every open; CloseHistoryItem and HideHistoryItem remove them,
            // so each open should be followed by one of those before the next open.
            this.mCloseButton.onClick.AddListener(CloseHistoryItem);
            this.mBkgCloseButton.onClick.AddListener(CloseHistoryItem);
            // Must be set before the data call, because AddData reads it for each row.
            this.CurProide = period;

            this.gameObject.SetActive(true);
        }

        /// <summary>
        /// 打开 History Item
        /// </summary>
        /// <param name="period">the current period</param>
        /// <param name="showType">bet or win view</param>
        public void OpenHistroyItem(int period, string showType)
        {
            //1.show win text
            if (showType.CompareTo(UIGame7Config.HISTORY_SPECIAL_TYEP_BET) == 0)
            {
                // OpenHistroyItem repeats OpenHistroyItemPanel step for step, so the same rules on
                // showType, handlers and call order apply.
                this.IsShowWinValue = false;
                this.mTextWinGo.SetActive(false);
            }
            else if (showType.CompareTo(UIGame7Config.HISTORY_SPECIAL_TYEP_WIN) == 0)
            {
                this.IsShowWinValue = true;
                this.mTextWinGo.SetActive(true);
            }

            //2.show title data
            if (this.mTitleText != null)
            {
                this.mTitleText.text = string.Empty;
            }

            this.mCloseButton.onClick.AddListener(CloseHistoryItem);
            this.mBkgCloseButton.onClick.AddListener(CloseHistoryItem);
            this.CurProide = period;

            this.gameObject.SetActive(true);
        }

        /// <summary>
        /// release references.
        /// </summary>
        private void ClearRes()
        {
            // Drops the serialized references in the same way OnDestroy does.
            mOneTiaoPrefab = null;
            mValueContent = null;
            mCloseButton = null;
            mBkgCloseButton = null;
            mTitleText = null;
        }

        private void DestroyThis()
        {
        }

        /// <summary>
        /// Close this window.
        /// </summary>
        public void CloseHistoryItem()
        {
            // Removes the handlers added on open before clearing the rows and hiding the panel.
            this.mCloseButton.onClick.RemoveListener(CloseHistoryItem);
            this.mBkgCloseButton.onClick.RemoveListener(CloseHistoryItem);

            ClearAllData();
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// set prefab values .
        /// </summary>
        /// <param name="betDataStr">the bets to show</param>
        /// <param name="number">the drawn numbers</param>
        public void SetHistoryData(RouletteProto.HistoryBet[] betDataStr, int[] number)
        {
            // Old rows are destroyed first. Destroy takes effect at the end of the frame, so for
            // the rest of this frame the old and new rows sit together under the content object.
            ClearAllData();

            if (this.mTitleText != null)
            {
                // In win view, number must hold at least one element because its first value is
                // formatted into the title; bet view ignores number.
                if (this.IsShowWinValue)
                {
                    //获取赢钱。在得到当期开奖后显示
                    this.mTitleText.text = string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_WINTITLE), number[0]);
                }
                else
                {
                    this.mTitleText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BETTITLE);
                }
            }

            // betDataStr must be non-null. Rows are appended in array order, and an exception from
            // AddData stops the loop.
            for (int i = 0; i < betDataStr.Length; i++)
            {
                AddData(betDataStr[i]);
            }
        }

        /// <summary>
        /// fix text size.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="otherText"></param>
        private void FixTextSize(Text text, string otherText)
        {
            if (text == null)
            {
                Debug.LogError("<color=09FF00>no text now</color>");
                return;
            }

            // Sets the text, then passes the label and 16 to UIGame7Config.AutoFixTextSize;
            // WriteTextValue has the same body.
            text.text = otherText;
            UIGame7Config.AutoFixTextSize(text, 16);
        }

        /// <summary>
        /// 获取赢钱的时候的描述
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        string GetWinLoseStr(long count)
        {
            // Negative amounts use the lose template, while zero and positive amounts use the win
            // template. In both cases {WIN} becomes the grouped amount and the coloured ({NUM})
            // part is removed, so for -500 the lose text gets CoinFormat.Grouped(-500) in place of
            // {WIN}.
            var winLoseStr = count < 0 ? Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_STR_LOSE).Replace("{WIN}", CoinFormat.Grouped(count)).Replace("<color=#f5e100>({NUM})</color>", string.Empty) : Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_STR_WIN).Replace("{WIN}", CoinFormat.Grouped(count)).Replace("<color=#f5e100>({NUM})</color>", string.Empty);
            return winLoseStr;
        }

        /// <summary>
        /// set prefab values .
        /// </summary>
        /// <param name="betDataStr">the bets to show</param>
        /// <param name="number">the drawn numbers</param>
        public void SetData(RouletteProto.HistoryBet[] betDataStr, int[] number)
        {
            // Runs the same steps as SetHistoryData: clear the rows, set the title by mode, then
            // add each bet.
            ClearAllData();

            if (this.mTitleText != null)
            {
                if (this.IsShowWinValue)
                {
                    //获取赢钱。在得到当期开奖后显示
                    this.mTitleText.text = string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_WINTITLE), number[0]);
                }
                else
                {
                    this.mTitleText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BETTITLE);
                }
            }

            for (int i = 0; i < betDataStr.Length; i++)
            {
                AddData(betDataStr[i]);
            }
        }

        /// <summary>
        /// 这是创建数据的时候的方法
        /// </summary>
        /// <param name="betDataStr"></param>
        private void AddData(RouletteProto.HistoryBet betDataStr)
        {
            // Without the container or the template no row can be built, so the bet is skipped
            // with an error log.
            if (this.mValueContent == null || this.mOneTiaoPrefab == null)
            {
                Debug.LogError("misssing gameObject perfab at history detail page.");
                return;
            }

            //如果是0的则不显示
            if (betDataStr.win <= 0 && IsShowWinValue)
            {
                // In win view, bets with win 0 or below are not listed; a bet with win = 0 gives
                // no row. Bet view lists every bet.
                return;
            }

            GameObject historyForm = GameObject.Instantiate(this.mOneTiaoPrefab);

            if (historyForm == null)
            {
                return;
            }
            // Assigning parent keeps the world transform, so local scale, position and rotation
            // are reset next to put the row at the container origin with unit scale.
            historyForm.transform.parent = this.mValueContent.transform;
            historyForm.transform.localScale = Vector3.one;
            historyForm.transform.localPosition = Vector3.zero;
            historyForm.transform.localRotation = Quaternion.Euler(Vector3.zero);
            try
            {
                // The timestamp depends on the mode: winTime in win view, time in bet view.
                var timeStampUom = IsShowWinValue ? betDataStr.winTime : betDataStr.time;
                // Dividing the stamp by 1000 turns milliseconds into seconds from the Unix epoch,
                // and seven hours are added before formatting. For a stamp of 3,600,000 this gives
                // 3,600 seconds, so the time part reads 08:00:00.
                WriteTextValue(historyForm.transform.Find("text_time").GetComponent<Text>(), new DateTime(1970, 1, 1).AddSeconds(timeStampUom / 1000).AddHours(7).ToString("dd/MM/yyyy  HH:mm:ss"));
                WriteTextValue(historyForm.transform.Find("text_periode").GetComponent<Text>(), $"{CurProide}");
                // bet must not be null here: the label call would return "error" for it, but the
                // amount line below reads bet.betCount.
                WriteTextValue(historyForm.transform.Find("text_bet").GetComponent<Text>(), GetBetTypeNameByOneBet(betDataStr.bet));
                WriteTextValue(historyForm.transform.Find("text_odds").GetComponent<Text>(), $"{betDataStr.odds}");
                WriteTextValue(historyForm.transform.Find("text_amount").GetComponent<Text>(), CoinFormat.Grouped(betDataStr.bet.betCount));
                WriteTextValue(historyForm.transform.Find("text_winlose").GetComponent<Text>(), GetWinLoseStr(betDataStr.win));
                // The win/lose text is always written, but the column is visible only in win view.
                historyForm.transform.Find("text_winlose").GetComponent<Text>().gameObject.SetActive(IsShowWinValue);
                historyForm.SetActive(true);


            }
            catch (Exception e)
            {
                // A missing child makes Find return null and GetComponent throw. The message is
                // logged and the exception rethrown, so the caller's loop stops and later bets get
                // no row.
                Debug.LogError($"<color=09FF00FF>{e.Message}</color>");
                throw;
            }
        }

        /// <summary>
        /// 清空数据
        /// </summary>
        private void ClearAllData()
        {
            // Because Destroy is deferred to the end of the frame, childCount does not shrink
            // during the loop and every child is visited once.
            for (var i = 0; i < this.mValueContent.transform.childCount; i++)
            {
                Destroy(this.mValueContent.transform.GetChild(i).gameObject);
            }
        }

        /// <summary>
        /// Format win text content
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        string GetWinStr(long data)
        {
            // Builds the same string as GetWinLoseStr from the same templates and replacements.
            var winStr = data < 0 ? Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_STR_LOSE).Replace("{WIN}", CoinFormat.Grouped(data)).Replace("<color=#f5e100>({NUM})</color>", string.Empty) : Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_STR_WIN).Replace("{WIN}", CoinFormat.Grouped(data)).Replace("<color=#f5e100>({NUM})</color>", string.Empty);
            return winStr;
        }

        /// <summary>
        /// write text value.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="otherText"></param>
        private void WriteTextValue(Text text, string otherText)
        {
            // A null label only logs an error; the rest of the row is still filled.
            if (text == null)
            {
                Debug.LogError("<color=09FF00>no text now</color>");
                return;
            }

            text.text = otherText;
            UIGame7Config.AutoFixTextSize(text, 16);

        }

        /// <summary>
        /// clear all data.
        /// </summary>
        private void ClearContent()
        {
            // Does the same as ClearAllData, including the deferred destruction of each child.
            for (var i = 0; i < this.mValueContent.transform.childCount; i++)
            {
                Destroy(this.mValueContent.transform.GetChild(i).gameObject);
            }
        }

        /// <summary>
        /// add data.
        /// </summary>
        /// <param name="betData"></param>
        private void AddHistoryRow(RouletteProto.HistoryBet betData)
        {
            // Builds a row by the same steps and rules as AddData, including the win-view filter,
            // the timestamp choice and the rethrow on a missing child.
            if (this.mValueContent == null || this.mOneTiaoPrefab == null)
            {
                Debug.LogError("misssing gameObject perfab at history detail page.");
                return;
            }

            //如果是0的则不显示
            if (betData.win <= 0 && IsShowWinValue)
            {
                return;
            }

            GameObject historyForm = GameObject.Instantiate(this.mOneTiaoPrefab);

            if (historyForm == null)
            {
                return;
            }
            historyForm.transform.parent = this.mValueContent.transform;
            historyForm.transform.localScale = Vector3.one;
            historyForm.transform.localPosition = Vector3.zero;
            historyForm.transform.localRotation = Quaternion.Euler(Vector3.zero);
            try
            {
                var timeStampUom = IsShowWinValue ? betData.winTime : betData.time;
                // Same conversion as in AddData: milliseconds to seconds from the epoch, plus
                // seven hours, then formatted.
                WriteTextValue(historyForm.transform.Find("text_time").GetComponent<Text>(), new DateTime(1970, 1, 1).AddSeconds(timeStampUom / 1000).AddHours(7).ToString("dd/MM/yyyy  HH:mm:ss"));
                WriteTextValue(historyForm.transform.Find("text_periode").GetComponent<Text>(), $"{CurProide}");
                WriteTextValue(historyForm.transform.Find("text_bet").GetComponent<Text>(), GetBetTypeNameByOneBet(betData.bet));
                WriteTextValue(historyForm.transform.Find("text_odds").GetComponent<Text>(), $"{betData.odds}");
                WriteTextValue(historyForm.transform.Find("text_amount").GetComponent<Text>(), CoinFormat.Grouped(betData.bet.betCount));
                WriteTextValue(historyForm.transform.Find("text_winlose").GetComponent<Text>(), GetWinLoseStr(betData.win));
                historyForm.transform.Find("text_winlose").GetComponent<Text>().gameObject.SetActive(IsShowWinValue);
                historyForm.SetActive(true);
            }
            catch (Exception e)
            {
                Debug.LogError($"<color=09FF00FF>{e.Message}</color>");
                throw;
            }
        }

        /// <summary>
        /// Same mapping as GetBetTypeNameByOneBet: the same bet types, constants and localization
        /// keys, with "error" for a null bet or an unmatched type or start.
        /// </summary>
        public static string GetBetTypeName(RouletteProto.oneBet bet)
        {
            var name = "error";
            if (bet == null) return name;
            switch (bet.betType)
            {
                //数字
                case 0:
                    name = $"{bet.betStart}";
                    break;
                //红黑
                case 1:
                    if (bet.betStart == UIGame7Config.BET_START_RED)
                        name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_RED);
                    else if (bet.betStart == UIGame7Config.BET_START_BLACK)
                        name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_BLACK);
                    break;
                //大小
                case 2:
                    if (bet.betStart == UIGame7Config.BET_START_SMALL)
                        name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_SMALL);
                    else if (bet.betStart == UIGame7Config.BET_START_BIG_50 || bet.betStart == UIGame7Config.BET_START_BIG_2436)
                        name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_BIG);
                    break;
                //单双
                case 3:
                    if (bet.betStart == UIGame7Config.BET_START_ODD)
                        name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_ODD);
                    else if (bet.betStart == UIGame7Config.BET_START_EVEN)
                        name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_EVEN);
                    break;
                //二合一
                case 5:
                    if (bet.betStart == UIGame7Config.BET_START_TWOTOONE1)
                        name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_TWOTOONE1);
                    else if (bet.betStart == UIGame7Config.BET_START_TWOTOONE2)
                        name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_TWOTOONE2);
                    else if (bet.betStart == UIGame7Config.BET_START_TWOTOONE3)
                        name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_TWOTOONE3);
                    break;
                //单打
                case 7:
                    if (bet.betStart == UIGame7Config.BET_START_BIGEVEN_2436 || bet.betStart == UIGame7Config.BET_START_BIGEVEN_50)
                        name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_BIGEVEN);
                    else if (bet.betStart == UIGame7Config.BET_START_BIGODD_2436 || bet.betStart == UIGame7Config.BET_START_BIGODD_50)
                        name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_BIGODD);
                    break;
                //双打
                case 8:
                    if (bet.betStart == UIGame7Config.BET_START_SMALLODD)
                        name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_SMALLODD);
                    else if (bet.betStart == UIGame7Config.BET_START_SMALLEVEN)
                        name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_SMALLEVEN);
                    break;
                //二个头
                case 6:
                    if (bet.betStart == UIGame7Config.BET_START_HEAD0)
                        name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_HEAD0);
                    else if (bet.betStart == UIGame7Config.BET_START_HEAD1)
                        name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_HEAD1);
                    else if (bet.betStart == UIGame7Config.BET_START_HEAD2)
                        name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_HEAD2);
                    else if (bet.betStart == UIGame7Config.BET_START_HEAD3)
                        name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_HEAD3);
                    else if (bet.betStart == UIGame7Config.BET_START_HEAD4)
                        name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_HEAD4);
                    break;
                //打
                case 4:
                    if (bet.betStart == UIGame7Config.BET_START_FIRSTTWELVE)
                        name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_FIRSTTWELVE);
                    else if (bet.betStart == UIGame7Config.BET_START_SECONDTWELVE)
                        name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_SECONDTWELVE);
                    else if (bet.betStart == UIGame7Config.BET_START_THIRDTWELVE)
                        name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BET_TYPE_THIRDTWELVE);
                    break;
                default:
                    break;
            }

            return name;
        }

        private void OnDestroy()
        {
            // Drops the serialized references when the component is destroyed, in the same way
            // ClearRes does.
            mOneTiaoPrefab = null;
            mValueContent = null;
            mCloseButton = null;
            mBkgCloseButton = null;
            mTitleText = null;
        }

        /// <summary>
        /// Close this window.
        /// </summary>
        public void HideHistoryItem()
        {
            // Does exactly what CloseHistoryItem does: removes both handlers, clears the rows and
            // deactivates the panel.
            this.mCloseButton.onClick.RemoveListener(CloseHistoryItem);
            this.mBkgCloseButton.onClick.RemoveListener(CloseHistoryItem);

            ClearAllData();
            this.gameObject.SetActive(false);
        }
    }
}
