/*
 * Shows the details of one recorded game round in two parallel layouts, a horizontal and a
 * vertical set of widgets that receive the same data. Init hides the template items, wires the
 * close buttons and the layout-change event, subscribes to global event 9 and sends a JSON query
 * wrapped in a command 302 message. When a reply arrives, OnRecvRecordDetail passes CommandPackets
 * with nc 17 to ShowRecordDetails, which fills the header texts and hands the record's JSON
 * strings to ShowRecordDetailsReal for the base game, free game, jackpot and gamble rows. Free
 * game and gamble rows are clones of hidden templates, and Update later resizes the scroll content
 * to the summed heights of its children.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Dragons5Proto;
using ClientProto;
using System.Collections.Generic;
namespace CyroZo
{
    /// <summary>
    /// Fields with a V suffix mirror the unsuffixed ones for the vertical layout and are given the
    /// same values at the same points.
    /// </summary>
    sealed class UICyroZoRecordPage : MonoBehaviour
    {
        [SerializeField]
        UIWhirlScp m_WhirlScp;
        [Header("Horizontal")]
        [SerializeField]
        Button m_CloseButton;
        [SerializeField]
        Text m_UniqueIdText;
        [SerializeField]
        Text m_GameIdText;
        [SerializeField]
        Text m_PlayerNameText;
        [SerializeField]
        Text m_EndBalanceText;
        [SerializeField]
        Text m_BetText;
        [SerializeField]
        Text m_TotalBetText;
        [SerializeField]
        Text m_WinScoreText;
        [SerializeField]
        Text m_TimeText;
        [SerializeField]
        UICyroZoRecordPageItem m_BaseGameItem;
        [SerializeField]
        UICyroZoRecordPageItem m_FreeGamePrefab;
        [SerializeField]
        UICyroZoRecordPageItem m_JackpotItem;
        [SerializeField]
        UICyroZoRecordPageItem m_GamblePrefab;
        [SerializeField]
        RectTransform m_ScrollContent;

        [Header("Vertical")]
        [SerializeField]
        Button m_CloseButtonV;
        [SerializeField]
        Text m_UniqueIdTextV;
        [SerializeField]
        Text m_GameIdTextV;
        [SerializeField]
        Text m_PlayerNameTextV;
        [SerializeField]
        Text m_EndBalanceTextV;
        [SerializeField]
        Text m_BetTextV;
        [SerializeField]
        Text m_TotalBetTextV;
        [SerializeField]
        Text m_WinScoreTextV;
        [SerializeField]
        Text m_TimeTextV;
        [SerializeField]
        UICyroZoRecordPageItem m_BaseGameItemV;
        [SerializeField]
        UICyroZoRecordPageItem m_FreeGamePrefabV;
        [SerializeField]
        UICyroZoRecordPageItem m_JackpotItemV;
        [SerializeField]
        UICyroZoRecordPageItem m_GamblePrefabV;
        [SerializeField]
        RectTransform m_ScrollContentV;

        [Header("Resource")]
        [SerializeField,Tooltip("It's index must be same with symbol key value")]
        Sprite[] m_ScorllIconSprites;
        [SerializeField,Tooltip("It's index must be same with jackpot enum")]
        Sprite[] m_JakpotSprites;
        [SerializeField]
        Sprite[] m_CardSprites;


        /// <summary>
        /// Built once in Init and passed to the item widgets. It stays null when either the sprite
        /// array or the symbol shorthands are null.
        /// </summary>
        private Dictionary<string, Sprite> _scrollIconDic;
        /// <summary>
        /// GetCardSprite uses the position of a value in this array, not the value itself, to pick
        /// a card sprite.
        /// </summary>
        int[] _carValue = new int[] { 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 49, 50, 51, 52, 53, 54, 55, 56, 57, 58, 59, 60, 61 };
        /// <summary>
        /// Holds -1 when no resize is pending; otherwise it holds the frame after which Update
        /// recomputes the scroll content height.
        /// </summary>
        int _updateContentSizeDetalFrame = -1;

        /// <summary>
        /// Must run before any record arrives, because it builds the symbol sprite map and
        /// registers the event handler that receives the reply to the query sent at the end.
        /// </summary>
        internal void Init(string pRoomId,string pPeriod)
        {
            if (m_ScorllIconSprites != null)
            {
                var symbols = Singleton<LocManager>.GetInstance().Get<FiveDragonNewLoc>().GetSymbolShorthands();
                if (symbols != null)
                {
                    _scrollIconDic = new Dictionary<string, Sprite>();
                    for (int i = 0; i < symbols.Length; i++)
                    {
                        // Dictionary.Add throws on a repeated shorthand, so the shorthands must be
                        // unique.
                        _scrollIconDic.Add(symbols[i], m_ScorllIconSprites[i]);
                    }
                }
            }
            // Hides the templates so that only the clones made by ShowFreeGame and ShowGamble, and
            // the panels that ShowRecordDetailsReal reopens, are visible.
            if (m_BaseGameItem != null)
            {
                m_BaseGameItem.HidePanel();
            }
            if (m_BaseGameItemV != null)
            {
                m_BaseGameItemV.HidePanel();
            }
            if (m_FreeGamePrefab != null)
            {
                m_FreeGamePrefab.HidePanel();
            }
            if (m_FreeGamePrefabV != null)
            {
                m_FreeGamePrefabV.HidePanel();
            }
            if (m_JackpotItem != null)
            {
                m_JackpotItem.HidePanel();
            }
            if (m_JackpotItemV != null)
            {
                m_JackpotItemV.HidePanel();
            }
            if (m_GamblePrefab != null)
            {
                m_GamblePrefab.HidePanel();
            }
            if (m_GamblePrefabV != null)
            {
                m_GamblePrefabV.HidePanel();
            }
            if (m_CloseButton != null)
            {
                m_CloseButton.onClick.AddListener(WhenCloseButtonClick);
            }
            if (m_CloseButtonV != null)
            {
                m_CloseButtonV.onClick.AddListener(WhenCloseButtonClick);
            }
            if (m_WhirlScp != null)
            {
                m_WhirlScp.onWhirlChange += OnWhirlScpUpdateChild;
            }
            // Subscribed before NetWorkManager.Send so the handler is already registered when the
            // reply is raised.
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(9, OnRecvRecordDetail);
            CS_SUBS_QUERY_ROOM_HISTROY_DETAIL query = new CS_SUBS_QUERY_ROOM_HISTROY_DETAIL()
            {
                cmd = 17,
                body = new CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body(),
            };
            int roomId;
            // If parsing fails, roomId stays 0 and 0 is sent. The same applies to the period
            // below.
            int.TryParse(pRoomId, out roomId);
            query.body.roomId = roomId;
            long.TryParse(pPeriod, out query.body.periode);
            // The inner query is serialized to JSON first and carried as a string field inside the
            // outer message, which is then serialized again.
            string subMsg = JsonUtility.ToJson(query);
            CS_CMD_SINGLG_GAME_GLOBAL_MSG msg = new CS_CMD_SINGLG_GAME_GLOBAL_MSG()
            {
                cmd = 302,
                body = new CS_CMD_SINGLG_GAME_GLOBAL_MSG_body()
                {
                    gameId = "17",
                    subMsgId = 17,
                    subMsg = subMsg
                }
            };
            string json = JsonUtility.ToJson(msg);
            NetWorkManager.Send(json, false);
        }
        /// <summary>
        /// Builds 12 slot sprites, colours and highlight flags from the dragon sequence and passes
        /// the same arrays to both jackpot items. Any exception, such as an empty sequence or an
        /// out-of-range dragon index, is swallowed and nothing is shown.
        /// </summary>
        void ShowJackpotWin(JackPotWinRecord record)
        {
            try
            {
                Sprite[] sprites = new Sprite[12];
                bool[] highs = new bool[12];
                Color[] colors = new Color[12];
                int ind = 0;

                var units = record.DragonSequence;
                // Sorts record.DragonSequence in place by PosX, so the walk below can consume the
                // units in slot order.
                System.Array.Sort(units, delegate (DragonUnit a, DragonUnit b)
                {
                    return a.PosX - b.PosX;
                });
                var unit = record.DragonSequence[ind];
                Color normalColor = CyroZoConst.JackpotBoxColors[0];
                Color highColor = CyroZoConst.JackpotBoxColors[record.DragonIndex];

                // Example: units at PosX 2 (dragon 3) and 5 (dragon 1) with DragonIndex 3 give
                // slot 2 the dragon 3 sprite, highColor and highlight true. Slot 5 gets the dragon
                // 1 sprite with normalColor, and every other slot gets sprite 0 with normalColor.
                for (int i = 0; i < 12; i++)
                {
                    if (unit != null && unit.PosX == i)
                    {
                        sprites[i] = m_JakpotSprites[unit.Dragon];
                        colors[i] = unit.Dragon == record.DragonIndex ? highColor : normalColor;
                        highs[i] = unit.Dragon == record.DragonIndex;
                        ind++;
                        // Moves to the next sorted unit, or to null once the sequence is used up
                        // so the remaining slots take the else branch.
                        unit = ind < record.DragonSequence.Length ? record.DragonSequence[ind] : null;
                    }
                    else
                    {
                        sprites[i] = m_JakpotSprites[0];
                        colors[i] = normalColor;
                        highs[i] = false;
                    }
                }
                if (m_JackpotItem != null)
                {
                    m_JackpotItem.ShowJackpotRecord(record, sprites, colors, highs);
                }
                if (m_JackpotItemV != null)
                {
                    m_JackpotItemV.ShowJackpotRecord(record, sprites, colors, highs);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Finds the position of pCard in _carValue and turns that position into a sprite index. A
        /// card that is not found keeps position 0.
        /// </summary>
        Sprite GetCardSprite(int pCard)
        {
            int ind = 0;
            for (int i = 0; i < _carValue.Length; i++)
            {
                if (_carValue[i] == pCard)
                {
                    ind = i;
                    break;
                }
            }
            // The position is read as a column of 13 and a row within it, and the sprites are
            // stored 4 per row. Example: position 14 gives col 1 and row 1, so spInd = 1*4+1 = 5.
            int col = ind / 13;
            int row = ind % 13;
            int spInd = row * 4 + col;
            spInd = Mathf.Clamp(spInd, 0, m_CardSprites.Length - 1);
            return m_CardSprites[spInd];
        }
        private void WhenCloseButtonClick()
        {
            PageManager.bar(mr.a.FiveDragonNew, PageManager.UIPageID.RecordPage, 0);
        }

        private void OnDestroy()
        {
            if (m_CloseButton != null)
            {
                m_CloseButton.onClick.RemoveListener(WhenCloseButtonClick);
            }
            if (m_CloseButtonV != null)
            {
                m_CloseButtonV.onClick.RemoveListener(WhenCloseButtonClick);
            }
            // Unsubscribes only when the instance returned is not null.
            if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
            {
                Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(9, OnRecvRecordDetail);
            }
        }
        /// <summary>
        /// Takes the round's JSON strings. An empty base game hides both base panels and skips
        /// every other section, because the free game, jackpot and gamble sections all depend on
        /// the parsed base record.
        /// </summary>
        void ShowRecordDetailsReal(string baseGame, string[] freeGames, string[] gambleGames, string jackpot) {
            if (string.IsNullOrEmpty(baseGame))
            {
                if (m_BaseGameItem != null)
                {
                    m_BaseGameItem.HidePanel();
                }
                if (m_BaseGameItemV != null)
                {
                    m_BaseGameItemV.HidePanel();
                }
                return;
            }
            if (m_BaseGameItem != null) {
                m_BaseGameItem.ShowPanel();
            }
            if(m_BaseGameItemV != null)
            {
                m_BaseGameItemV.ShowPanel();
            }

            BaseGameRecord baseGameRecord = JsonUtility.FromJson<BaseGameRecord>(baseGame);
            // The stored bet is in tenths. Example: bet 50 gives 5 coin, and with PayMultiplier 25
            // the total bet is 125 coin.
            float bet = baseGameRecord.bet / 10f;
            float totalBet = bet * baseGameRecord.PayMultiplier;
            if (m_TotalBetText != null)
            {
                m_TotalBetText.text = totalBet.ToString() + " coin";
            }
            if (m_TotalBetTextV != null)
            {
                m_TotalBetTextV.text = m_TotalBetText.text;
            }
            if (m_BetText != null)
            {
                m_BetText.text = bet.ToString() + " coin";
            }
            if (m_BetTextV != null)
            {
                m_BetTextV.text = m_BetText.text;
            }

            if (m_BaseGameItem != null)
            {
                m_BaseGameItem.ShowBaseGameRecord(bet, baseGameRecord, _scrollIconDic);
            }
            if (m_BaseGameItemV != null)
            {
                m_BaseGameItemV.ShowBaseGameRecord(bet, baseGameRecord, _scrollIconDic);
            }
            //show free games
            if (baseGameRecord.HasSmallGame && freeGames != null)
            {
                // freeGameScore sums the wins returned for the horizontal clones. recountScore
                // adds TotalCurFreeSpins only when a record raises the highest CurTotalFreeTimes
                // seen so far. Example: totals of 5, 5 and 10 add the spins of the first and third
                // records.
                long freeGameScore = 0;
                long recountScore = 0;
                int maxTotalCount = 0;

                for (int i = 0; i < freeGames.Length; i++) {
                    if (string.IsNullOrEmpty(freeGames[i])) {
                        continue;
                    }
                    FreeGameRecord freeGameRecord = JsonUtility.FromJson<FreeGameRecord>(freeGames[i]);
                    if (m_FreeGamePrefab != null) {
                        // Only the horizontal clone's return value is summed, so each free game is
                        // counted once even though it is shown in both layouts.
                        freeGameScore +=ShowFreeGame(bet, m_FreeGamePrefab, freeGameRecord, i);
                    }
                    if (m_FreeGamePrefabV != null)
                    {
                        ShowFreeGame(bet, m_FreeGamePrefabV, freeGameRecord, i);
                    }
                    if (maxTotalCount < freeGameRecord.CurTotalFreeTimes) {
                        maxTotalCount = freeGameRecord.CurTotalFreeTimes;
                        recountScore += freeGameRecord.TotalCurFreeSpins;
                    }
                }
                if (m_BaseGameItem != null)
                {
                    m_BaseGameItem.ShowFreeSpinBonus(freeGameScore, recountScore);
                }
                if (m_BaseGameItemV != null)
                {
                    m_BaseGameItemV.ShowFreeSpinBonus(freeGameScore, recountScore);
                }
            }
            //show jackpot game
            if (baseGameRecord.HasJackpot && jackpot != null) {
                // Parsed only when the base record reports a jackpot and a jackpot string is
                // present. ShowJackpotWin fills the slot strip, then both base items show the win
                // score.
                JackPotWinRecord jackPotWinRecord = JsonUtility.FromJson<JackPotWinRecord>(jackpot);
                ShowJackpotWin(jackPotWinRecord);
                if (m_BaseGameItem != null)
                {
                    m_BaseGameItem.ShowJackpotWin(jackPotWinRecord.WinScore);
                }
                if (m_BaseGameItemV != null)
                {
                    m_BaseGameItemV.ShowJackpotWin(jackPotWinRecord.WinScore);
                }
            }
            //show gables;
            if (gambleGames != null) {
                // Every gamble string is parsed without an empty check. The summed win is shown on
                // the base items only when it is above 0.
                long gamableTotalScore = 0;
                Sprite cardSprite = null;
                for (int i = 0; i < gambleGames.Length; i++) {
                    GambolRecord gamble = JsonUtility.FromJson<GambolRecord>(gambleGames[i]);
                    cardSprite = GetCardSprite(gamble.CardColor);
                    gamableTotalScore += gamble.Win;
                    if (m_GamblePrefab != null)
                    {
                        ShowGamble(m_GamblePrefab, gamble, cardSprite);
                    }
                    if (m_GamblePrefabV != null)
                    {
                        ShowGamble(m_GamblePrefabV, gamble, cardSprite);
                    }
                }
                if (gamableTotalScore > 0) {
                    if (m_BaseGameItem != null)
                    {
                        m_BaseGameItem.ShowGambleWin(gamableTotalScore);
                    }
                    if (m_BaseGameItemV != null)
                    {
                        m_BaseGameItemV.ShowGambleWin(gamableTotalScore);
                    }
                }
            }
        }

        /// <summary>
        /// Clones the template under the same parent, activates the clone and fills it. The
        /// template stays hidden, and an exception leaves the clone unfilled.
        /// </summary>
        void ShowGamble(UICyroZoRecordPageItem pItem,GambolRecord data,Sprite cardSprite) {
            try {
                Transform newItem = GameObject.Instantiate(pItem.gameObject, pItem.gameObject.transform.parent).transform;
                newItem.gameObject.SetActive(true);
                newItem.GetComponent<UICyroZoRecordPageItem>().ShowGambleRecord(data, cardSprite);
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Any layout change schedules a resize two frames ahead, which gives the switched layout
        /// time to update its child sizes.
        /// </summary>
        void OnWhirlScpUpdateChild(UIWhirlScp.EN_WhirlForward pPointer)
        {
            _updateContentSizeDetalFrame = UnityEngine.Time.frameCount + 2;
        }
        /// <summary>
        /// Returns the win reported by the filled clone, or 0 when cloning or filling throws.
        /// </summary>
        long ShowFreeGame(float pBet, UICyroZoRecordPageItem pItem, FreeGameRecord data, int pChildInd)
        {
            try
            {

                Transform newItem = GameObject.Instantiate(pItem.gameObject, pItem.gameObject.transform.parent).transform;
                // Example: free game 0 is placed at sibling index 2, free game 1 at index 3, and
                // so on, so the clones follow the record order.
                newItem.SetSiblingIndex(pChildInd + 2);
                newItem.gameObject.SetActive(true);
                return newItem.GetComponent<UICyroZoRecordPageItem>().ShowFreeGameRecord(pBet, data, _scrollIconDic);
            } catch (Exception)
            {
                return 0;
            }
        }
        /// <summary>
        /// Runs the scheduled resize once. Example: scheduled at frame 100, the stored value is
        /// 102, and the resize first runs when frameCount is 103, then the value is reset to -1.
        /// </summary>
        void Update()
        {
            if (_updateContentSizeDetalFrame != -1 && _updateContentSizeDetalFrame < UnityEngine.Time.frameCount)
            {
                // Only the content of the layout currently in use is resized. Its height becomes
                // the sum of its direct children's heights, and its width is unchanged.
                if (m_WhirlScp.GetWhirlForward() == UIWhirlScp.EN_WhirlForward.Horizontal)
                {
                    if (m_ScrollContent != null)
                    {
                        Vector2 size = m_ScrollContent.sizeDelta;
                        size.y = 0;
                        for (int i = 0; i < m_ScrollContent.childCount; i++)
                        {
                            size.y += (m_ScrollContent.GetChild(i).transform as RectTransform).sizeDelta.y;
                        }
                        m_ScrollContent.sizeDelta = size;
                    }
                }
                else
                {
                    if (m_ScrollContentV != null)
                    {
                        Vector2 size = m_ScrollContentV.sizeDelta;
                        size.y = 0;
                        for (int i = 0; i < m_ScrollContentV.childCount; i++)
                        {
                            size.y += (m_ScrollContentV.GetChild(i).transform as RectTransform).sizeDelta.y;
                        }
                        m_ScrollContentV.sizeDelta = size;
                    }

                }
                _updateContentSizeDetalFrame = -1;
            }
        }

        void OnRecvRecordDetail(int eventId, object parameter)
        {
            // Requires the exact type CommandPacket; derived types are ignored as well.
            if (parameter.GetType() != typeof(CommandPacket))
            {
                return;
            }
            CommandPacket detail = (CommandPacket)parameter;
            if (detail.nc == 17)
            {
                ShowRecordDetails(detail.pl.body.roomId, detail.pl.body.periode, detail.pl.body.recode);
            }
        }

        /// <summary>
        /// Fills both layouts' header texts from the record and then builds the detail rows. A null
        /// record leaves the page unchanged.
        /// </summary>
        void ShowRecordDetails(int pRoomId, long pPeriod, Dragons5Proto.GameRecord pRecord)
        {
            if (pRecord == null)
            {
                return;
            }
            if (m_UniqueIdText != null)
            {
                m_UniqueIdText.text = pPeriod.ToString();
            }
            if (m_UniqueIdTextV != null)
            {
                m_UniqueIdTextV.text = pPeriod.ToString();
            }

            string text = mr.bee(pRecord.GameId);
            if (m_GameIdText != null)
            {
                m_GameIdText.text = text;
            }
            if (m_GameIdTextV != null)
            {
                m_GameIdTextV.text = text;
            }

            if (m_PlayerNameText != null)
            {
                m_PlayerNameText.text = pRecord.Periode;
            }
            if (m_PlayerNameTextV != null)
            {
                m_PlayerNameTextV.text = pRecord.Periode;
            }

            if (m_EndBalanceText != null)
            {
                m_EndBalanceText.text = pRoomId.ToString();
            }
            if (m_EndBalanceTextV != null)
            {
                m_EndBalanceTextV.text = pRoomId.ToString();
            }

            text = CoinFormat.Grouped(pRecord.WinJetton) + " coin";
            if (m_WinScoreText != null)
            {
                m_WinScoreText.text = text;
            }
            if (m_WinScoreTextV != null)
            {
                m_WinScoreTextV.text = text;
            }
            // The Unix epoch is converted with the current time zone and then the stored seconds
            // are added.
            text = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)).AddSeconds(pRecord.TotalPayout).ToString("yyyy/MM/dd HH:mm:ss");
            if (m_TimeText != null)
            {
                m_TimeText.text = text;
            }
            if (m_TimeTextV != null)
            {
                m_TimeTextV.text = text;
            }
            ShowRecordDetailsReal(pRecord.BetDetail, pRecord.FreeSpinRecords, pRecord.GambleRecords, pRecord.JackpotNote);
            // Scheduled after the clones are created, so the resize in Update sees their sizes.
            _updateContentSizeDetalFrame = UnityEngine.Time.frameCount + 2;
        }
    }
}
