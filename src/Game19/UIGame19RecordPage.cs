using UnityEngine;
using UnityEngine.UI;
using System;
using SuperDragonProto;
using System.Text;

namespace Game19
{
    /// <summary>
    /// Class UIGame19RecordPage.
    /// Implements the <see cref="UnityEngine.MonoBehaviour" />
    /// </summary>
    /// <seealso cref="UnityEngine.MonoBehaviour" />
    internal sealed class UIGame19RecordPage : MonoBehaviour
    {
        /// <summary>
        /// The m_ whirl script
        /// </summary>
        [SerializeField]
        private UIWhirlScp m_WhirlScp;

        #region 横版Horizontal UI

        /// <summary>
        /// The m_ close button
        /// </summary>
        [Header("Horizontal")]
        [SerializeField]
        private Button m_CloseButton;

        /// <summary>
        /// The m_ unique identifier text
        /// </summary>
        [SerializeField]
        private Text m_UniqueIdText;

        /// <summary>
        /// The m_ game identifier text
        /// </summary>
        [SerializeField]
        private Text m_GameIdText;

        /// <summary>
        /// The m_ player name text
        /// </summary>
        [SerializeField]
        private Text m_PlayerNameText;

        /// <summary>
        /// The m_ end balance text
        /// </summary>
        [SerializeField]
        private Text m_EndBalanceText;

        /// <summary>
        /// The m_ total bet text
        /// </summary>
        [SerializeField]
        private Text m_TotalBetText;

        /// <summary>
        /// The m_ win score text
        /// </summary>
        [SerializeField]
        private Text m_WinScoreText;

        /// <summary>
        /// The m_ time text
        /// </summary>
        [SerializeField]
        private Text m_TimeText;

        /// <summary>
        /// The m_ scroll image
        /// </summary>
        [SerializeField]
        private Image[] m_ScrollImg;
                
        /// <summary>
        /// The m_ game win text
        /// </summary>
        [SerializeField]
        private Text m_GameWinText;

        #endregion

        #region 竖版Vertical UI
        /// <summary>
        /// The m_ close button
        /// </summary>
        [Header("Vertical")]
        [SerializeField]
        private Button m_CloseButtonV;

        /// <summary>
        /// The m_ unique identifier text
        /// </summary>
        [SerializeField]
        private Text m_UniqueIdTextV;

        /// <summary>
        /// The m_ game identifier text
        /// </summary>
        [SerializeField]
        private Text m_GameIdTextV;

        /// <summary>
        /// The m_ player name text
        /// </summary>
        [SerializeField]
        private Text m_PlayerNameTextV;

        /// <summary>
        /// The m_ end balance text
        /// </summary>
        [SerializeField]
        private Text m_EndBalanceTextV;

        /// <summary>
        /// The m_ total bet text
        /// </summary>
        [SerializeField]
        private Text m_TotalBetTextV;

        /// <summary>
        /// The m_ win score text
        /// </summary>
        [SerializeField]
        private Text m_WinScoreTextV;

        /// <summary>
        /// The m_ time text
        /// </summary>
        [SerializeField]
        private Text m_TimeTextV;

        /// <summary>
        /// The m_ scroll image
        /// </summary>
        [SerializeField]
        private Image[] m_ScrollImgV;


        /// <summary>
        /// The m_ game win text
        /// </summary>
        [SerializeField]
        private Text m_GameWinTextV;

        #endregion

        #region 共用资源 Resource

        /// <summary>
        /// The m_ dragon spt blue
        /// </summary>
        [Header("Resource")]
        [Tooltip("0-up 1-mid 2-bot")]
        [SerializeField]
        private Sprite[] m_DragonSptBlue;

        /// <summary>
        /// The m_ dragon spt gray
        /// </summary>
        [SerializeField]
        private Sprite[] m_DragonSptGray;

        /// <summary>
        /// The m_ dragon spt red
        /// </summary>
        [SerializeField]
        private Sprite[] m_DragonSptRed;

        #endregion

        /// <summary>
        /// Shows the dragon sprite of the specified cell.
        /// </summary>
        /// <param name="iRow">The i row.</param>
        /// <param name="iCol">The i col.</param>
        /// <param name="sharpText">The sharp text.</param>
        private void SetDragon(int iRow, int iCol, string sharpText)
        {
            // The grid is three rows of three cells, stored row-major; row 1, column 2 maps to
            // index 5. Indexes past the array are skipped.
            int iState = iCol + iRow * 3;
            if (iState < 0 || iState >= m_ScrollImg.Length)
                return;

            // 0-默认 1-蓝龙 2-银龙 3-火红龙
            Sprite dragonImg = null;

            // A sharp text that does not parse leaves iDragon at 0, the same as the default
            // dragon, so the cell is hidden.
            int iDragon = -1;
            
            int.TryParse(sharpText, out iDragon);
            // Codes 1 to 3 pick a coloured sprite; the sprite arrays are indexed by the column
            // argument.
            switch (iDragon)
            {
                // 0-默认 1-蓝龙 2-银龙 3-火红龙
                case 0:
                    break;
                case 1:
                    dragonImg = m_DragonSptBlue[iCol];
                    break;
                case 2:
                    dragonImg = m_DragonSptGray[iCol];
                    break;
                case 3:
                    dragonImg = m_DragonSptRed[iCol];
                    break;
                default:
                    break;
            }
            
            // Code 0 and unknown codes both leave the sprite null and hide the cell in both
            // layouts.
            if (dragonImg == null)
            {
                // Both layouts are updated together, so the vertical image array needs at least as
                // many entries as the horizontal one.
                m_ScrollImg[iState].enabled = false;
                m_ScrollImgV[iState].enabled = false;
            }
            else
            {
                m_ScrollImg[iState].sprite = dragonImg;
                m_ScrollImg[iState].enabled = true;

                m_ScrollImgV[iState].sprite = dragonImg;
                m_ScrollImgV[iState].enabled = true;
            }
        }


        /// <summary>
        /// Splits the dragon rows of the specified input.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>string[][].</returns>
        private string[][] ParseDragonRows(string[] input)
        {
            // The result always has three rows, so the input must hold at most three strings.
            string[][] allStr = new string[3][];
            for (int i = 0; i < input.Length; i++)
            {
                // Each row string is a dash-separated list of codes, for example "1-0-3" gives
                // three cells.
                allStr[i] = input[i].Split(new char[] { '-' });
            }
            //所有龙龙在中间出现的话，龙龙所在列的上下列都变为默认龙龙
            for (int i = 0; i < allStr[1].Length; i++)
            {
                // When the middle row holds a dragon at position i, that position is cleared in
                // the top and bottom rows. The outer rows must be at least as long as the middle
                // row, or the index throws.
                if (allStr[1][i] != "0")
                {
                    allStr[0][i] = "0";
                    allStr[2][i] = "0";
                }
            }
            return allStr;
        }

        /// <summary>
        /// updates the item.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="periode">The periode.</param>
        /// <param name="record">The record.</param>
        private void UpdateRecord(int row, long periode, SuperDragonProto.GameRecord record)
        {
            // A null record leaves every field showing its previous content.
            if (record == null) return;
            #region 横版Horizontal UI
            if (m_UniqueIdText != null)
            {
                m_UniqueIdText.text = periode.ToString();
            }
            if (m_UniqueIdTextV != null)
            {
                m_UniqueIdTextV.text = periode.ToString();
            }

            // Both layouts get the same text, and each label may be left unassigned in the
            // inspector.
            string gametype = mr.bee(record.gi);
            if (m_GameIdText != null)
            {
                m_GameIdText.text = gametype;
            }
            if (m_GameIdTextV != null)
            {
                m_GameIdTextV.text = gametype;
            }

            if (m_PlayerNameText != null)
            {
                m_PlayerNameText.text = record.pe;
            }
            if (m_PlayerNameTextV != null)
            {
                m_PlayerNameTextV.text = record.pe;
            }

            // The row argument carries the packet's roomId field, which holds the round's end
            // balance, and it is shown in the end balance field.
            if (m_EndBalanceText != null)
            {
                m_EndBalanceText.text = row.ToString();
            }
            if (m_EndBalanceTextV != null)
            {
                m_EndBalanceTextV.text = row.ToString();
            }

            gametype = CoinFormat.Grouped(record.we) + " coin";
            if (m_WinScoreText != null)
            {
                m_WinScoreText.text = gametype;
            }
            if (m_WinScoreTextV != null)
            {
                m_WinScoreTextV.text = gametype;
            }

            // The timestamp is taken as seconds from the epoch in UTC, shown in the device's local
            // zone. For example, tp = 86400 shows 1970/01/02 00:00 UTC in local time.
            gametype = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(record.tp).ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss");
            if (m_TimeText != null)
            {
                m_TimeText.text = gametype;
            }
            if (m_TimeTextV != null)
            {
                m_TimeTextV.text = gametype;
            }

            #endregion

            // The bet, the symbol rows and the winnings come from a JSON string nested inside the
            // record.
            var baseRecord = JsonUtility.FromJson<BaseGameRecord>(record.be);
            if (baseRecord != null)
            {
                // The bet is divided by 10 before it is shown, so a bet of 500 displays as 50
                // coin.
                int ante = baseRecord.bet / 10;
                gametype = ante.ToString() + " coin";
                if (m_TotalBetText != null)
                {
                    m_TotalBetText.text = gametype;
                }
                if (m_TotalBetTextV != null)
                {
                    m_TotalBetTextV.text = gametype;
                }

                ShowDragons(baseRecord.lb);

                StringBuilder statistics = new StringBuilder();
                if (baseRecord.te>0)
                {           
                    // The multiple is integer division of the winnings by the shown ante. An ante
                    // of 0 (bet below 10) gives a multiple of 0.
                    var multiple = ante != 0 ? baseRecord.te / ante : 0;
                    statistics.Append(string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME19_RECORDS_BASEGAME_WIN),
                        ante, multiple, baseRecord.te));
                }
                else
                {
                    // A round with no winnings uses the loss text, filled with 0.
                    statistics.Append(string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_LORVIVIO_RECORDS_BASEGAME_LOSS), 0));                    
                }
                gametype = statistics.ToString();
                if (m_GameWinText != null)
                {
                    m_GameWinText.text = gametype;
                }
                if (m_GameWinTextV != null)
                {
                    m_GameWinTextV.text = gametype;
                }
            }
        }

        /// <summary>
        /// Called when [destroy].
        /// </summary>
        void OnDestroy()
        {
            if (m_CloseButton != null)
            {
                // These removals balance the listeners and the gate subscription added when a
                // detail request is sent.
                m_CloseButton.onClick.RemoveListener(CloseOnClicked);
            }
            if (m_CloseButtonV != null)
            {
                m_CloseButtonV.onClick.RemoveListener(CloseOnClicked);
            }

            if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
            {
                Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(9, OnGateMessage);
            }
        }

        /// <summary>
        /// Shows the dragons of the specified rows.
        /// </summary>
        /// <param name="sharpStr">The sharp string.</param>
        private void ShowDragons(string[] sharpStr)
        {
            // Hiding first means a missing or malformed row set leaves an empty grid rather than
            // the symbols of the previous round.
            HideAllDragons();
            if (sharpStr == null || sharpStr.Length != 3)
            {
                return;
            }               

            // A row with bad lengths can throw while parsing; the catch clears the grid so no
            // partial result stays on screen.
            try
            {
                string[][] DragonFrom = ParseDragonRows(sharpStr);

                for (int i = 0; i < DragonFrom.Length; i++)
                {
                    for (int j = 0; j < DragonFrom[i].Length; j++)
                    {
                        // The indexes are swapped: the parsed row goes in as the column argument
                        // and the position in the row goes in as the row argument.
                        SetDragon(j, i, DragonFrom[i][j]);
                    }
                }
            }
            catch (Exception ex)
            {
                HideAllDragons();
            }
        }

        /// <summary>
        /// Closes the on clicked.
        /// </summary>
        private void CloseOnClicked()
        {
            PageManager.bas(PageManager.vk);
        }
                
        /// <summary>
        /// Handles a message from the gate connection.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="__data">The __data.</param>
        private void OnGateMessage(int row, object __data)
        {
            // Only SuperDragonEvent packets with sub-command 17, the detail reply, are handled; all
            // other game messages are ignored.
            if (__data.GetType() == typeof(SuperDragonEvent))
            {
                SuperDragonEvent packet = (SuperDragonEvent)__data;
                if (packet.subCmd == 17)
                {
                    UpdateRecord(packet.historyDetail.body.roomId, packet.historyDetail.body.periode, packet.historyDetail.body.recode);
                }
            }
        }

        /// <summary>
        /// Hides all dragon images.
        /// </summary>
        private void HideAllDragons()
        {
            if (m_ScrollImg != null)
            {
                for (int i = 0; i < m_ScrollImg.Length; i++)
                {
                    m_ScrollImg[i].enabled = false;
                }
            }
            if (m_ScrollImgV != null)
            {
                for (int j = 0; j < m_ScrollImgV.Length; j++)
                {
                    m_ScrollImgV[j].enabled = false;
                }
            }
        }

        /// <summary>
        /// Shows the record detail of the specified room and round.
        /// </summary>
        /// <param name="roomId">The room identifier.</param>
        /// <param name="periode">The periode.</param>
        internal void ShowRecordDetail(string roomId,string periode)
        {
            // Each call adds the close listener again, so calling this method twice on one page
            // makes a click close twice.
            if (m_CloseButton != null)
            {
                m_CloseButton.onClick.AddListener(CloseOnClicked);

            }
            if (m_CloseButtonV != null)
            {
                m_CloseButtonV.onClick.AddListener(CloseOnClicked);
            }
            // The grid is hidden before the request goes out, so old symbols do not show while the
            // reply is pending.
            ResetDragons();
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(9, OnGateMessage);

            CS_SUBS_QUERY_ROOM_HISTROY_DETAIL hisDetail = new CS_SUBS_QUERY_ROOM_HISTROY_DETAIL();
            hisDetail.cmd = 17;
            hisDetail.body = new CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body();
            // Ids that do not parse are sent as 0.
            int.TryParse(roomId, out hisDetail.body.roomId);
            long.TryParse(periode, out hisDetail.body.periode);

            // The detail request is serialized to JSON and carried as the sub-message string of a
            // game-global message, with command 302, game 19 and sub id 17.
            string strHisDetail = JsonUtility.ToJson(hisDetail);

            ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG pk = new ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG();
            pk.cmd = 302;
            pk.body = new ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG_body();
            pk.body.gameId = "19";
            pk.body.subMsgId = 17;
            pk.body.subMsg = strHisDetail;
            string content = JsonUtility.ToJson(pk);

            NetWorkManager.Send(content, false);
        }

        /// <summary>
        /// Requests the record detail of the specified room and round.
        /// </summary>
        /// <param name="roomId">The room identifier.</param>
        /// <param name="periode">The periode.</param>
        internal void RequestRecordDetail(string roomId, string periode)
        {
            // This does the same as ShowRecordDetail, including adding the listener again on each
            // call.
            if (m_CloseButton != null)
            {
                m_CloseButton.onClick.AddListener(CloseOnClicked);
            }
            if (m_CloseButtonV != null)
            {
                m_CloseButtonV.onClick.AddListener(CloseOnClicked);
            }
            ResetDragons();
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(9, OnGateMessage);

            CS_SUBS_QUERY_ROOM_HISTROY_DETAIL detailRequest = new CS_SUBS_QUERY_ROOM_HISTROY_DETAIL();
            detailRequest.cmd = 17;
            detailRequest.body = new CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body();
            int.TryParse(roomId, out detailRequest.body.roomId);
            long.TryParse(periode, out detailRequest.body.periode);

            string detailJson = JsonUtility.ToJson(detailRequest);

            ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG message = new ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG();
            message.cmd = 302;
            message.body = new ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG_body();
            message.body.gameId = "19";
            message.body.subMsgId = 17;
            message.body.subMsg = detailJson;

            NetWorkManager.Send(JsonUtility.ToJson(message), false);
        }

        /// <summary>
        /// Hides the dragon images of both layouts.
        /// </summary>
        private void ResetDragons()
        {
            // The vertical images are indexed with the horizontal count, so the vertical array
            // must be at least as long.
            if (m_ScrollImg != null)
            {
                for (int i = 0; i < m_ScrollImg.Length; i++)
                {
                    m_ScrollImg[i].enabled = false;
                    if (m_ScrollImgV != null)
                    {
                        m_ScrollImgV[i].enabled = false;

                    }
                }
            }

        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
