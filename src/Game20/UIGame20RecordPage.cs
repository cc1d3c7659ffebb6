/*
 * Shows the details of one past game round in two parallel layouts, horizontal and vertical, and
 * writes the same values into the widgets of both. Setup wires the close buttons, hides the result
 * grid, subscribes Event_Response to global event 9 and sends a JSON history-detail query wrapped
 * in a single-game envelope. The reply comes back later through Event_Response, which passes
 * matching replies to ProcessQueryDetailRet. That method fills the text fields, parses the nested
 * base-game JSON and hands its three result strings to DisplayScrollImg, which decodes them and
 * paints a 3×3 grid of sprites through SetIcon. OnDestroy removes the button listeners and the
 * event subscription.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Game20
{
    /// <summary>
    ///     游戏记录
    /// </summary>
    internal sealed class UIGame20RecordPage : MonoBehaviour
    {
        #region Variable
        
        /// <summary>
        ///     旋转控制脚本
        /// </summary>
        [SerializeField]
        private UIWhirlScp m_WhirlScp;

        /// <summary>
        ///     --------------------------------------------------[ Horizontal ]--------------------------------------------------
        /// </summary>
        [Header("Horizontal")]
        [SerializeField]
        private Button m_CloseButton;
        /// <summary>
        /// Shows the round period from the reply body.
        /// </summary>
        [SerializeField]
        private Text m_UniqueIdText;
        /// <summary>
        /// Shows the string that mr.bee returns for the record's gi field.
        /// </summary>
        [SerializeField]
        private Text m_GameIdText;
        /// <summary>
        /// Shows the record's pe field unchanged.
        /// </summary>
        [SerializeField]
        private Text m_PlayerNameText;
        /// <summary>
        /// Shows the room ID from the reply body.
        /// </summary>
        [SerializeField]
        private Text m_EndBalanceText;
        /// <summary>
        ///     游戏下注额
        /// </summary>
        [SerializeField]
        private Text m_TotalBetText;
        /// <summary>
        ///     游戏得分
        /// </summary>
        [SerializeField]
        private Text m_WinScoreText;
        /// <summary>
        /// Shows the record's tp timestamp in local time as yyyy/MM/dd HH:mm:ss.
        /// </summary>
        [SerializeField]
        private Text m_TimeText;

        /// <summary>
        ///     结果展示
        /// </summary>
        /// <remarks>
        ///     0-块 1-块 2-块  
        ///     3-块 4-块 5-块
        ///     6-块 7-块 8-块
        /// </remarks>
        [SerializeField]
        private Image[] m_ScrollImg;

        /// <summary>
        /// Shows the localized win or loss summary built from the base-game record.
        /// </summary>
        [SerializeField]
        private Text m_GameWinText;

        /// <summary>
        ///     --------------------------------------------------[ Vertical ]--------------------------------------------------
        /// </summary>
        [Header("Vertical")]
        [SerializeField]
        private Button m_CloseButtonV;
        /// <summary>
        /// Each vertical field receives exactly the value written to its horizontal counterpart.
        /// </summary>
        [SerializeField]
        private Text m_UniqueIdTextV;
        [SerializeField]
        private Text m_GameIdTextV;
        [SerializeField]
        private Text m_PlayerNameTextV;
        [SerializeField]
        private Text m_EndBalanceTextV;
        /// <summary>
        ///     游戏下注额
        /// </summary>
        [SerializeField]
        private Text m_TotalBetTextV;
        /// <summary>
        ///     游戏得分
        /// </summary>
        [SerializeField]
        private Text m_WinScoreTextV;
        [SerializeField]
        private Text m_TimeTextV;

        /// <summary>
        ///     结果展示
        /// </summary>
        /// <remarks>
        ///     0-块 1-块 2-块  
        ///     3-块 4-块 5-块
        ///     6-块 7-块 8-块
        /// </remarks>
        [SerializeField]
        private Image[] m_ScrollImgV;

        [SerializeField]
        private Text m_GameWinTextV;



        /// <summary>
        ///     --------------------------------------------------[ Resource ]-----------------------------------------------
        /// </summary>
        [Header("Resource")]
        /// <summary>
        ///     精灵数组
        /// </summary>
        /// <remarks>
        ///     0-up 1-mid 2-bot
        /// </remarks>
        [Tooltip("0-up 1-mid 2-bot")]
        [SerializeField]
        private Sprite[] m_DragonSptGold;
        /// <summary>
        /// Used for result code 1 and indexed, like the gold set, by the index of the result
        /// string.
        /// </summary>
        [SerializeField]
        private Sprite[] m_DragonSptBlue;
        /// <summary>
        /// Used for result code 2.
        /// </summary>
        [SerializeField]
        private Sprite[] m_DragonSptGray;
        /// <summary>
        /// Used for result code 3.
        /// </summary>
        [SerializeField]
        private Sprite[] m_DragonSptRed;

        #endregion

        #region Function
        /// <summary>
        ///     初始化
        /// </summary>
        /// <remarks>
        ///     0. 相关按钮添加侦听事件
        ///     1. 添加事件侦听
        ///     2. 发送请求，查找结果
        /// </remarks>
        internal void Setup(string matchID, string roundID)
        {
            // 点击 X 关闭游戏记录页面
            if (null != m_CloseButton)
            {
                // Both layouts share one close handler, so either button closes the page.
                m_CloseButton.onClick.AddListener(CloseButton_OnClick);
            }
            if (null != m_CloseButtonV)
            {
                m_CloseButtonV.onClick.AddListener(CloseButton_OnClick);
            }

            // 将游戏中得分 置为 空
            SetScrollState();

            // 添加事件侦听
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(
                9,
                Event_Response);

            // 构建 请求体
            SuperDragonDeluxeProto.CS_SUBS_QUERY_ROOM_HISTROY_DETAIL tempQueryRecordDetail =
                new SuperDragonDeluxeProto.CS_SUBS_QUERY_ROOM_HISTROY_DETAIL();
            // The same value 17 is copied into subMsgId below, and Event_Response compares the
            // reply's subCmd against it to recognise the reply.
            tempQueryRecordDetail.cmd = 17;

            // body charging
            {
                tempQueryRecordDetail.body = new SuperDragonDeluxeProto.CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body();
                // If a parse fails, roomId or periode stays at 0 and the request is still sent.
                int.TryParse(matchID, out tempQueryRecordDetail.body.roomId);
                long.TryParse(roundID, out tempQueryRecordDetail.body.periode);
            }
            // The inner request is serialized on its own so it can travel as a JSON string inside
            // the outer envelope's subMsg.
            string _protoData = JsonUtility.ToJson(tempQueryRecordDetail);

            // 填装 发送体, 向服务器 发送请求
            ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG tempSinggleGameReq =
                new ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG();
            tempSinggleGameReq.cmd = (int)ClientProto.CommandId.CMD_SINGLG_GAME_GLOBAL_MSG;
            tempSinggleGameReq.body = new ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG_body();
            tempSinggleGameReq.body.gameId = "20";
            tempSinggleGameReq.body.subMsgId = tempQueryRecordDetail.cmd;
            tempSinggleGameReq.body.subMsg = _protoData;

            string _protoParam = JsonUtility.ToJson(tempSinggleGameReq);

            // Nothing waits for the reply here; it arrives later through the subscription made
            // above.
            NetWorkManager.Send(_protoParam, false);
        }

        /// <summary>
        ///     网络响应
        /// </summary>
        private void Event_Response(int argCode, object argv)
        {
            // Only objects whose runtime type is exactly SuperDragonDeluxeEvent get through, so
            // derived types are ignored too.
            if (argv.GetType() != typeof(SuperDragonDeluxeEvent))
            {
                return;
            }
            SuperDragonDeluxeEvent _protoTemp = ((SuperDragonDeluxeEvent)argv);
            // Other game messages share this listener; only the history detail reply is
            // handled here.
            if (_protoTemp.subCmd == 17)
            {
                // Room ID and period are taken from the reply body, not from the record, and the
                // page shows them as such.
                ProcessQueryDetailRet(
                                        _protoTemp.historyDetail.body.roomId,
                                        _protoTemp.historyDetail.body.periode,
                                        _protoTemp.historyDetail.body.recode);
            }
        }

        //------------------------------------------------------------------------------
        /// <summary>
        ///     处理 网络响应 （设置 游戏记录界面）
        /// </summary>
        private void ProcessQueryDetailRet(int argRoomID, long argPeriod, SuperDragonDeluxeProto.GameRecord
            argRecord)
        {
            // A null record leaves every field showing whatever it showed before.
            if (argRecord == null)
            {
                return;
            }

            if (null != m_UniqueIdText)
            {
                m_UniqueIdText.text = argPeriod.ToString();
            }

            if (null != m_UniqueIdTextV)
            {
                m_UniqueIdTextV.text = argPeriod.ToString();
            }

            // The game ID is computed once and reused for both layouts.
            string _gameID = mr.bee(argRecord.gi);
            if (null != m_GameIdText)
            {
                m_GameIdText.text = _gameID;
            }

            if (null != m_GameIdTextV)
            {
                m_GameIdTextV.text = _gameID;
            }

            if (null != m_PlayerNameText)
            {
                m_PlayerNameText.text = argRecord.pe;
            }
            
            if (null != m_PlayerNameTextV)
            {
                m_PlayerNameTextV.text = argRecord.pe;
            }
            
            if (null != m_EndBalanceText)
            {
                m_EndBalanceText.text = argRoomID.ToString();
            }
            if (null != m_EndBalanceTextV)
            {
                m_EndBalanceTextV.text = argRoomID.ToString();
            }


            // The win score comes from the record's we field, formatted by CoinFormat.Grouped with
            // " coin" appended.
            string _valueStr = CoinFormat.Grouped(argRecord.we) + " coin";
            if (null != m_WinScoreText)
            {
                m_WinScoreText.text = _valueStr;
            }

            if (null != m_WinScoreTextV)
            {
                m_WinScoreTextV.text = _valueStr;
            }

            // tp is read as seconds since the Unix epoch in UTC and shown in local time; for
            // example, tp 0 is 1970/01/01 00:00:00 UTC, shifted to the device's time zone.
            string _time = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(argRecord.tp).ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss");
            if (null != m_TimeText)
            {
                m_TimeText.text = _time;
            }

            if (null != m_TimeTextV)
            {
                m_TimeTextV.text = _time;
            }

            // JsonUtility.FromJson 

            SuperDragonDeluxeProto.BaseGameRecord tempBaseGameRecord = JsonUtility.FromJson<SuperDragonDeluxeProto.BaseGameRecord>(argRecord.be);
            // When FromJson yields null, the total bet, the result grid and the win text keep
            // their earlier content.
            if (tempBaseGameRecord != null)
            {
                // This is integer division, so a bet of 25 gives a rate of 2, and that rate is
                // what the page shows as the total bet.
                int rate = tempBaseGameRecord.bet / 10;
                string valueStr = rate + " coin";
                if (null != m_TotalBetText)
                {
                    m_TotalBetText.text = valueStr;
                }

                if (null != m_TotalBetTextV)
                {
                    m_TotalBetTextV.text = valueStr;
                }

                DisplayScrollImg(tempBaseGameRecord.lb);

                // 执行结果 【奖金 & 倍率 & ...】
                System.Text.StringBuilder executeResultStr = new System.Text.StringBuilder();
                if (tempBaseGameRecord.te > 0)
                {
                    // The rate > 0 guard avoids dividing by zero when bet is below 10. For
                    // example, te 300 with rate 2 gives a multiplier of 150, and the format string
                    // receives rate, multiplier and te in that order.
                    int returnOfRateNum = rate > 0 ? tempBaseGameRecord.te / rate : 0;
                    executeResultStr.Append(string.Format(Singleton<LocManager>.GetInstance().GetText(
                        LocKey.KEY_GAME20_RECORDS_BASEGAME_WIN),
                        rate, returnOfRateNum, tempBaseGameRecord.te));
                }
                else
                {
                    // When te is 0 or less, the loss text is formatted with the single argument 0.
                    executeResultStr.Append(string.Format(Singleton<LocManager>.GetInstance().GetText(
                        LocKey.KEY_LORVIVIO_RECORDS_BASEGAME_LOSS), 0));
                }
                valueStr = executeResultStr.ToString();


                if (null != m_GameWinText)
                {
                    m_GameWinText.text = valueStr;
                }

                if (null != m_GameWinTextV)
                {
                    m_GameWinTextV.text = valueStr;
                }
            }
        }
        //------------------------------------------------------------------------------
        /// <summary>
        ///     --------------------------[ Listeners ]-------------------------------
        /// </summary>
        #region Listenser
        /// <summary>
        ///     按钮注册
        /// </summary>
        private void CloseButton_OnClick()
        {
            // Closing is handed to PageManager with PageManager.vn; removing the listeners and the
            // subscription is left to OnDestroy.
            PageManager.bas(PageManager.vn);
        }
        #endregion
        //------------------------------------------------------------------------------
        /// <summary>
        ///     Event - destory
        /// </summary>
        private void OnDestroy()
        {
            // 游戏记录界面 关闭按钮
            if (null != m_CloseButton)
            {
                m_CloseButton.onClick.RemoveListener(CloseButton_OnClick);
            }
            if (null != m_CloseButtonV)
            {
                m_CloseButtonV.onClick.RemoveListener(CloseButton_OnClick);
            }

            // GetInstanceWithoutCreate can return null, as the check below allows for.
            // Unsubscribing keeps a destroyed page from being called for later replies.
            GlobalEventNotify _g = Singleton<GlobalEventNotify>.GetInstanceWithoutCreate();
            if (null != _g)
            {
                _g.Unsubscribe(
                    9,
                    Event_Response);
            }
        }
        //------------------------------------------------------------------------------
        /// <summary>
        ///     设置 游戏记录界面 展示 开奖结果的 各个块
        /// </summary>
        private void SetScrollState()
        {
            if (null != m_ScrollImg)
            {
                // The loop length comes from m_ScrollImg, and the vertical image at the same index
                // is hidden alongside each horizontal one.
                for(int tempIndex = 0; tempIndex < m_ScrollImg.Length; tempIndex++)
                {
                    m_ScrollImg[tempIndex].enabled = false;
                    if (null != m_ScrollImgV)
                        m_ScrollImgV[tempIndex].enabled = false;
                }
            }
        }

        /// <summary>
        ///     隐藏 横竖两组 开奖结果的 各个块
        /// </summary>
        private void ResetScrollImg()
        {
            // Unlike SetScrollState, this walks each array by its own length.
            if (null != m_ScrollImg)
            {
                for (int tempIndex = 0; tempIndex < m_ScrollImg.Length; tempIndex++)
                {
                    m_ScrollImg[tempIndex].enabled = false;
                }
            }
            if (null != m_ScrollImgV)
            {
                for (int tempIndex = 0; tempIndex < m_ScrollImgV.Length; tempIndex++)
                {
                    m_ScrollImgV[tempIndex].enabled = false;
                }
            }
        }

        /// <summary>
        ///     展示网络响应
        /// </summary>
        /// <remarks>
        ///     0. 处理 开奖结果的 展示
        /// </remarks>
        private void DisplayScrollImg(string[] argLuckyNumberStr)
        {
            // 将game20 record界面 结果图标 置为 None
            ResetScrollImg();

            // Exactly three strings are required; any other input leaves the grid fully hidden by
            // the reset above.
            if (null == argLuckyNumberStr || argLuckyNumberStr.Length != 3)
            {
                return;
            }

            // Any exception during decoding or icon setting, such as an outer string with fewer
            // parts than the middle one, is caught. The grid is then hidden again rather than left
            // half painted.
            try
            {
                // 拆包
                string[][] tempResultArr = DecodeResult(argLuckyNumberStr);

                // 轴命令的结果 => 每个轴
                for (int index = 0; index < tempResultArr.Length; index++)
                {
                    // 单次命令结果 => 结果图标
                    for (int tempIndex = 0; tempIndex < tempResultArr[index].Length; tempIndex++)
                    {
                        // The arguments are swapped here: the position within a string becomes
                        // SetIcon's first argument and the string's index its second, so string i
                        // fills column i of the grid.
                        SetIcon(tempIndex, index, tempResultArr[index][tempIndex]);
                    }
                }
            }
            catch (Exception)
            {
                ResetScrollImg();
            }
        }
        #endregion
        //------------------------------------------------------------------------------
        #region Network Modify

        /// <summary>
        ///     将 游戏记录结果数组 结果 => 针对特定处理的
        /// </summary>
        private string[][] DecodeResult(string[] argLuckyNumberStr)
        {
            // The array always has three rows; the caller has already checked that there are
            // exactly three strings.
            string[][] _result = new string[3][];

            for (int xIndex = 0; xIndex < argLuckyNumberStr.Length; xIndex ++)
            {
                char[] tempReadySpilt = new char[] { '-' };
                // Each string is split on '-'; for example, "1-0-2" becomes "1", "0" and "2".
                _result[xIndex] = argLuckyNumberStr[xIndex].Split(tempReadySpilt);
            }

            // Wherever the middle string has a non-zero entry, the same position in the first and
            // last strings is forced to "0". With a middle string of "0-3-0", position 1 of both
            // outer strings is cleared, so only the middle sprite is drawn there.
            for (int _i = 0; _i < _result[1].Length; _i++)
            {
                if (_result[1][_i] != "0")
                {
                    // 替换小块规则
                    _result[0][_i] = "0";
                    _result[2][_i] = "0";
                }
            }

            return _result;
        }

        /// <summary>
        ///     设置 结果图标
        /// </summary>
        private void SetIcon(int argVectorAxis, int argIndex, string argColor)
        {
            // The cell index is position*3 + string index. For example, position 2 of string 0
            // lands in cell 6, and position 1 of string 1 lands in cell 4.
            int _dragonSciIndex = argVectorAxis * 3 + argIndex;

            // Check : _dragonSciIndex; argIndex
            if (_dragonSciIndex < 0 || _dragonSciIndex >= m_ScrollImg.Length)
            {
                return;
            }
            Sprite _dragonSpt = null;

            int _color = -1;
            // int.TryParse sets the output to 0 when parsing fails, so an unparseable code falls
            // into case 0 and the cell is hidden.
            int.TryParse(argColor, out _color);
            switch (_color)
            {
                case 0:
                    break;
                case 1:
                    // The string index picks the sprite variant (0-up, 1-mid, 2-bot, per the
                    // resource tooltip), while the code picks the colour set: 1 blue, 2 gray, 3
                    // red, 4 gold.
                    _dragonSpt = m_DragonSptBlue[argIndex];
                    break;
                case 2:
                    _dragonSpt = m_DragonSptGray[argIndex];
                    break;
                case 3:
                    _dragonSpt = m_DragonSptRed[argIndex];
                    break;
                case 4:
                    _dragonSpt = m_DragonSptGold[argIndex];
                    break;
                default:
                    break;
            }

            // Code 0, an unknown code or a null entry in the sprite array leaves the cell disabled
            // in both layouts.
            if (null == _dragonSpt)
            {
                m_ScrollImg[_dragonSciIndex].enabled = false;
                m_ScrollImgV[_dragonSciIndex].enabled = false;
            }
            else
            {
                // Both layouts get the same sprite at the same index.
                m_ScrollImg[_dragonSciIndex].sprite = _dragonSpt;
                m_ScrollImg[_dragonSciIndex].enabled = true;

                m_ScrollImgV[_dragonSciIndex].sprite = _dragonSpt;
                m_ScrollImgV[_dragonSciIndex].enabled = true;
            }
        }
        #endregion
    }
}
