/*
 * Shows a history detail panel that lists bet records for one period, for three game kinds
 * selected by the container strings "7", "12" and "13". ShowWithPeriod must run first: it picks
 * win or bet mode from a container label and stores it in IsShowWinValue, clears the title, hooks
 * both close buttons, stores the period and activates the panel. ShowHistoryList then destroys old
 * rows, builds the title from that mode and the results, and calls DisplayRecord for each record.
 * DisplayRecord clones a row prefab and fills it through SetText and the sprite helpers.
 * OnCloseClicked unhooks the buttons, destroys the rows and hides the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Game12;
using Obsato;
using RouletteProto;

namespace Game12
{
    /// <summary>
    /// 功 能：历史记录详情面板
    /// </summary>
    public class UIGame12DataHistroyItem : MonoBehaviour
    {
        /// <summary>
        /// Empty; all setup happens in ShowWithPeriod each time the panel is opened.
        /// </summary>
        void Start()
        {

        }
        #region 自定义

        /// <summary>
        /// Shown only in win mode; ShowWithPeriod toggles it together with IsShowWinValue.
        /// </summary>
        [SerializeField]
        GameObject mTextWinGo;

        /// <summary>
        /// Cloned once per displayed record and parented under mValueContent.
        /// </summary>
        [SerializeField]
        GameObject mOneTiaoPrefab;

        /// <summary>
        /// Parent of every row; ClearContent destroys all of its children.
        /// </summary>
        [SerializeField]
        GameObject mValueContent;

        /// <summary>
        /// Both close buttons route to OnCloseClicked. Each ShowWithPeriod call adds one listener,
        /// and only OnCloseClicked removes it.
        /// </summary>
        [SerializeField]
        Button mCloseButton;

        [SerializeField]
        Button mBkgCloseButton;

        /// <summary>
        /// The code indexes Image components 0 to 2 found on this object or its children, so at
        /// least three must exist.
        /// </summary>
        [SerializeField]
        Text mTitleText;

        /// <summary>
        /// 当前的切换模式，false显示下注,true显示中奖
        /// </summary>
        private bool IsShowWinValue =true;

        /// <summary>
        /// Indexed directly by card results and bet digits, clamped in GetCardTypeSpriteAt.
        /// </summary>
        [SerializeField]
        Sprite[] m_CardTypeSpt;   //卡牌类型
        /// <summary>
        /// Indexed by dice face minus one, so face 1 uses element 0.
        /// </summary>
        [SerializeField]
        Sprite[] m_CardSICBOSpt;   //骰子图片

        #endregion



        /// <summary>
        /// Set in ShowWithPeriod and printed in each row's period text.
        /// </summary>
        int CurProide;
        /// <summary>
        /// 显示一条记录。
        /// </summary>
        public void ShowWithPeriod(int CurProide, string ContienrName)
        {
            // Bet or pending labels select bet mode, and win or void labels select win mode. Any
            // other label falls back to bet mode. CompareTo returns 0 only for equal strings.
            if ((ContienrName.CompareTo(NumberFormat.BetLabel) == 0) || (ContienrName.CompareTo(NumberFormat.PendingLabel) == 0))
            {
                IsShowWinValue = false;
                mTextWinGo.SetActive(false);
            }
            else if ((ContienrName.CompareTo(NumberFormat.WinLabel) == 0) || (ContienrName.CompareTo(NumberFormat.VoidLabel) == 0))
            {
                IsShowWinValue = true;
                mTextWinGo.SetActive(true);
            }
            else
            {
                IsShowWinValue = false;
                mTextWinGo.SetActive(false);
            }

            // The Unity object check is false when the field is unassigned or destroyed. Hiding
            // the three images removes icons left by an earlier "12" or "13" title.
            if (mTitleText)    //清空标题文字
            {
                mTitleText.text = string.Empty;

                mTitleText.GetComponentsInChildren<UnityEngine.UI.Image>()[0].enabled = false;
                mTitleText.GetComponentsInChildren<UnityEngine.UI.Image>()[1].enabled = false;
                mTitleText.GetComponentsInChildren<UnityEngine.UI.Image>()[2].enabled = false;
            }
            mCloseButton.onClick.AddListener(OnCloseClicked);
            mBkgCloseButton.onClick.AddListener(OnCloseClicked);

            // Kept for rows that DisplayRecord builds later.
            this.CurProide = CurProide;
            this.gameObject.SetActive(true);
        }

        /// <summary>
        /// Picks the lose template for negative amounts and the win template otherwise, so zero
        /// counts as a win. It puts the grouped amount into {WIN} and strips the coloured ({NUM})
        /// fragment.
        /// </summary>
        string GetWinStr(long num)
        {
            string win_lose_obj = null;
            //输赢
            if (num < 0)
            {
                win_lose_obj = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_STR_LOSE)
                    .Replace("{WIN}", CoinFormat.Grouped(num))
                    .Replace("<color=#f5e100>({NUM})</color>", string.Empty);
            }
            else
            {
                win_lose_obj = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_STR_WIN)
                    .Replace("{WIN}", CoinFormat.Grouped(num))
                    .Replace("<color=#f5e100>({NUM})</color>", string.Empty);
            }
            return win_lose_obj;
        }

        /// <summary>
        /// 显示一条记录。
        /// </summary>
        void DisplayRecord(HistoryBet data, string ContienrName, int[] mResult)
        {
            if (mValueContent == null || mOneTiaoPrefab == null)
            {
                UnityEngine.Debug.LogError("misssing gameObject perfab at history detail page.");
                return;
            }
            // In win mode, records with win of zero or less are skipped, so only winning bets get
            // rows. Bet mode lists every record.
            if ((data.win <= 0) && IsShowWinValue) return;
            UnityEngine.GameObject obj = UnityEngine.Object.Instantiate(mOneTiaoPrefab) as UnityEngine.GameObject;
            if (obj == null) return;
            // Setting parent keeps the world transform, so scale, position and rotation are reset
            // afterwards to sit at the content's origin.
            obj.transform.parent = mValueContent.transform;
            obj.transform.localScale = UnityEngine.Vector3.one;
            obj.transform.localPosition = UnityEngine.Vector3.zero;
            obj.transform.localRotation = UnityEngine.Quaternion.Euler(UnityEngine.Vector3.zero);

            try
            {
                // Times are milliseconds since 1970. Integer division drops the sub-second part,
                // and a fixed seven hours is added. Example: 1000000 ms gives 1000 s, 00:16:40,
                // then 07:16:40 on 01/01/1970.
                long resultTime = IsShowWinValue ? data.winTime : data.time;
                SetText(obj.transform.Find("text_time").GetComponent<Text>(), new DateTime(1970, 1, 1).AddSeconds(resultTime / 1000).AddHours(7.0).ToString("dd/MM/yyyy  HH:mm:ss"));
                SetText(obj.transform.Find("text_periode").GetComponent<Text>(), CurProide + string.Empty);
                SetText(obj.transform.Find("text_odds").GetComponent<Text>(), data.odds + string.Empty);
                SetText(obj.transform.Find("text_amount").GetComponent<Text>(), CoinFormat.Grouped(data.bet.betCount));
                // The bet column depends on the container. "12" uses card sprites, "7" uses text
                // from the game 7 helper, and "13" uses dice sprites. Other names leave the
                // prefab's bet text untouched.
                if (ContienrName.Equals("12"))
                {   //扑克
                    ShowResultSprite(obj.transform.Find("text_bet"), obj.transform.Find("image_bet_prefab").gameObject, data.bet);
                }
                else if (ContienrName.Equals("7"))
                {    //轮盘官方
                    obj.transform.Find("text_bet").GetComponent<Text>().text = UIGame7DataHistroyItem.GetBetTypeNameByOneBet(data.bet);
                }
                else if (ContienrName.Equals("13"))
                {   //骰子
                    CreateSICBOSprite(obj.transform.Find("text_bet"), obj.transform.Find("image_bet_prefab").gameObject, data.bet);
                }
                SetText(obj.transform.Find("text_winlose").GetComponent<Text>(), GetWinStr(data.win));
                // The win/lose text is always filled but is visible only in win mode.
                obj.transform.Find("text_winlose").GetComponent<Text>().gameObject.SetActive(IsShowWinValue);
                obj.SetActive(true);
            }
            catch (Exception ex)
            {
                // The rethrow leaves DisplayRecord, so ShowHistoryList's loop stops. Rows added
                // earlier stay in place, and later records are not shown.
                UnityEngine.Debug.LogError("<color=09FF00FF>" + ex.Message + "</color>");
                throw;
            }
        }

        /// <summary>
        /// Clones the image prefab under the given bet text transform, so icons pile up as its
        /// children in call order.
        /// </summary>
        void CreateSprite(Transform parent, GameObject prefab, Sprite mSprite)
        {
            GameObject go = GameObject.Instantiate(prefab, parent) as GameObject;
            go.GetComponent<Image>().sprite = mSprite;
            go.SetActive(true);
        }

        /// <summary>
        /// Clears the bet text, then shows sprites or text by betType. Single, two same and type 6
        /// map betStart to a face index by subtracting one. Three same splits a two-digit betStart
        /// into tens and units, so 25 shows faces 2 and 5. Types 7 to 20 print the raw number. Any
        /// other type leaves the text empty.
        /// </summary>
        void CreateSICBOSprite(Transform parent, GameObject prefab, RouletteProto.oneBet bet)
        {
            if (bet == null) return;
            parent.GetComponent<Text>().text = string.Empty;
            if (bet.betType == 0) //single     
                CreateSprite(parent, prefab, GetSicboSpriteAt(bet.betStart - 1));
            else if (bet.betType == 1) //any triple
                parent.GetComponent<Text>().text = "Any triple";
            else if (bet.betType == 2)//two same
            {
                CreateSprite(parent, prefab, GetSicboSpriteAt(bet.betStart - 1));
                CreateSprite(parent, prefab, GetSicboSpriteAt(bet.betStart - 1));
                CreateSprite(parent, prefab, GetSicboSpriteAt(bet.betStart - 1));
            }
            else if (bet.betType == 3)//three same
            {
                CreateSprite(parent, prefab, GetSicboSpriteAt((bet.betStart / 10) - 1));
                CreateSprite(parent, prefab, GetSicboSpriteAt((bet.betStart % 10) - 1));
            }
            else if (bet.betType == 4)//any dubble
            {
                // Only betStart 4 and 17 produce text here; other values leave the text empty.
                if (bet.betStart == 4) parent.GetComponent<Text>().text = "Small";
                else if (bet.betStart == 17) parent.GetComponent<Text>().text = "Big";
            }
            else if (bet.betType == 5)//dubble
            {
                // Only betStart 5 and 6 produce text; other values leave it empty.
                if (bet.betStart == 5) parent.GetComponent<Text>().text = "Odd";
                else if (bet.betStart == 6) parent.GetComponent<Text>().text = "Even";
            }
            else if (bet.betType == 6)
            {
                CreateSprite(parent, prefab, GetSicboSpriteAt(bet.betStart - 1));
                CreateSprite(parent, prefab, GetSicboSpriteAt(bet.betStart - 1));
            }
            else if ((7 <= bet.betType) && (bet.betType <= 20))
                parent.GetComponent<Text>().text = bet.betStart.ToString();
        }

        /// <summary>
        /// Drops the serialized references on destroy; the sprite arrays and mTextWinGo are left as
        /// they are.
        /// </summary>
        void OnDestroy()
        {
            mOneTiaoPrefab = null;
            mValueContent = null;
            mCloseButton = null;
            mBkgCloseButton = null;
            mTitleText = null;
        }

        /// <summary>
        /// 加载结果
        /// </summary>
        /// <param name="id"></param>
        internal Sprite GetCardTypeSpriteAt(int id)
        {
            // Out-of-range ids snap to the nearest end. With 10 sprites, -1 becomes 0 and 99
            // becomes 9. An empty array leaves no valid index, so the lookup throws.
            id = UnityEngine.Mathf.Clamp(id, 0, m_CardTypeSpt.Length - 1);
            return m_CardTypeSpt[id];
        }
        internal Sprite GetSicboSpriteAt(int id)
        {
            // Same clamping as the card lookup; callers pass face minus one.
            id = UnityEngine.Mathf.Clamp(id, 0, m_CardSICBOSpt.Length - 1);
            return m_CardSICBOSpt[id];
        }

        private void SetText(Text txt, string text)
        {
            // A null Text is logged and skipped, so one row can be partly filled.
            if (txt == null)
            {
                Debug.LogError("<color=09FF00>no text now</color>");
                return;
            }

            txt.text = text;

            // After the text is set, the text size is adjusted through the game 7 config helper,
            // with 16 passed as its argument.
            Obsato.UIGame7Config.AutoFixTextSize(txt, 16);
        }
        /// <summary>
        /// 删除
        /// </summary>
        public void OnCloseClicked()
        {
            // Removing both listeners lets the next ShowWithPeriod add exactly one per button
            // again.
            mCloseButton.onClick.RemoveListener(OnCloseClicked);
            mBkgCloseButton.onClick.RemoveListener(OnCloseClicked);
            ClearContent();
            this.gameObject.SetActive(false);
        }
        void ClearContent()
        {
            // Destroy is deferred until the end of the frame, so childCount does not shrink during
            // the loop and every existing child is visited. Rows added right after this call in
            // the same frame are not affected.
            for (int i = 0; i < mValueContent.transform.childCount; i++)
            {
                GameObject.Destroy(mValueContent.transform.GetChild(i).gameObject);
            }
        }
        /// <summary>
        /// 显示记录。
        /// </summary>
        public void ShowHistoryList(HistoryBet[] Detail, int[] Results, string mContienrName)
        {
            // The title branch reads IsShowWinValue, so it reflects the mode chosen by the last
            // ShowWithPeriod call.
            ClearContent();
            if (mTitleText)
            {
                if (IsShowWinValue)   //中奖
                {
                    // In win mode, null Results returns before any row is built, so the list stays
                    // empty.
                    if (Results == null) return;
                    // Results must fit the game: one value for "7", or three for "12" and "13".
                    // Any other combination leaves the title as it was.
                    if (mContienrName.Equals("7") && (Results.Length == 1))//游戏7
                     {
                        mTitleText.text = string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_WINTITLE), Results[0]);

                        mTitleText.GetComponentsInChildren<UnityEngine.UI.Image>()[0].enabled = false;
                        mTitleText.GetComponentsInChildren<UnityEngine.UI.Image>()[1].enabled = false;
                        mTitleText.GetComponentsInChildren<UnityEngine.UI.Image>()[2].enabled = false;
                    }
                    else if (mContienrName.Equals("12") && (Results.Length == 3))//游戏12
                     {
                        mTitleText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME12_HISTORY_DETAIL_WINTITLE);
                        mTitleText.GetComponentsInChildren<UnityEngine.UI.Image>()[0].sprite = GetCardTypeSpriteAt(Results[0]);
                        mTitleText.GetComponentsInChildren<UnityEngine.UI.Image>()[1].sprite = GetCardTypeSpriteAt(Results[1]);
                        mTitleText.GetComponentsInChildren<UnityEngine.UI.Image>()[2].sprite = GetCardTypeSpriteAt(Results[2]);

                        mTitleText.GetComponentsInChildren<UnityEngine.UI.Image>()[0].enabled = true;
                        mTitleText.GetComponentsInChildren<UnityEngine.UI.Image>()[1].enabled = true;
                        mTitleText.GetComponentsInChildren<UnityEngine.UI.Image>()[2].enabled = true;
                    }
                    else if (mContienrName.Equals("13") && (Results.Length == 3))//骰子
                     {
                        mTitleText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME12_HISTORY_DETAIL_WINTITLE);
                        // Dice results are face values, shifted by one to index the sprites.
                        mTitleText.GetComponentsInChildren<UnityEngine.UI.Image>()[0].sprite = GetSicboSpriteAt(Results[0] - 1);
                        mTitleText.GetComponentsInChildren<UnityEngine.UI.Image>()[1].sprite = GetSicboSpriteAt(Results[1] - 1);
                        mTitleText.GetComponentsInChildren<UnityEngine.UI.Image>()[2].sprite = GetSicboSpriteAt(Results[2] - 1);

                        mTitleText.GetComponentsInChildren<UnityEngine.UI.Image>()[0].enabled = true;
                        mTitleText.GetComponentsInChildren<UnityEngine.UI.Image>()[1].enabled = true;
                        mTitleText.GetComponentsInChildren<UnityEngine.UI.Image>()[2].enabled = true;
                    }
                }
                else
                {   //下注
                    // Bet mode uses the bet title and hides the result images, whatever Results
                    // holds.
                    mTitleText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_HISTORY_DETAIL_BETTITLE);
                    mTitleText.GetComponentsInChildren<UnityEngine.UI.Image>()[0].enabled = false;
                    mTitleText.GetComponentsInChildren<UnityEngine.UI.Image>()[1].enabled = false;
                    mTitleText.GetComponentsInChildren<UnityEngine.UI.Image>()[2].enabled = false;
                }
            }

            // A null Detail throws here; an empty array shows a title with no rows.
            for (int i = 0; i < Detail.Length; i++)
            {
                DisplayRecord(Detail[i], mContienrName, Results);
            }
        }

        /// <summary>
        /// Card version of the bet column. betStart values index the sprites directly, without
        /// subtracting one. Types 2 and 3 repeat one sprite three or two times. Type 4 splits four
        /// digits, so 1234 shows 1, 2, 3, 4. Type 5 splits two digits, so 37 shows 3 and 7. Unknown
        /// types leave the text empty.
        /// </summary>
        void ShowResultSprite(Transform parent, GameObject prefab, RouletteProto.oneBet bet)
        {
            if (bet == null) return;

            parent.GetComponent<Text>().text = string.Empty;
            switch (bet.betType)
            {
                case 0: //single     
                    CreateSprite(parent, prefab, GetCardTypeSpriteAt(bet.betStart)); break;
                case 1: //any triple
                    parent.GetComponent<Text>().text = "any triple"; break;
                case 2: //two same
                    CreateSprite(parent, prefab, GetCardTypeSpriteAt(bet.betStart));
                    CreateSprite(parent, prefab, GetCardTypeSpriteAt(bet.betStart));
                    CreateSprite(parent, prefab, GetCardTypeSpriteAt(bet.betStart)); break;
                case 3: //three same
                    CreateSprite(parent, prefab, GetCardTypeSpriteAt(bet.betStart));
                    CreateSprite(parent, prefab, GetCardTypeSpriteAt(bet.betStart)); break;
                case 4://any dubble
                    CreateSprite(parent, prefab, GetCardTypeSpriteAt(bet.betStart / 1000));
                    CreateSprite(parent, prefab, GetCardTypeSpriteAt((bet.betStart / 100) % 10));
                    CreateSprite(parent, prefab, GetCardTypeSpriteAt((bet.betStart / 10) % 10));
                    CreateSprite(parent, prefab, GetCardTypeSpriteAt((bet.betStart % 10))); break;
                case 5: //dubble
                    CreateSprite(parent, prefab, GetCardTypeSpriteAt((bet.betStart / 10)));
                    CreateSprite(parent, prefab, GetCardTypeSpriteAt((bet.betStart % 10))); break;
                default:
                    break;
            }
        }

    }
}
