/*
 * Turns server pushes and query replies into events for the rest of the client, and builds a few
 * outgoing requests. Most receive handlers follow one path: the NetPacket is parsed into an outer
 * message, a game-specific payload is read with JsonUtility.FromJson from body.privatedata, the
 * payload is wrapped in an event object tagged with a sub-command number, and the object is raised
 * on GlobalEventNotify. Senders fill a request object with a command id, serialize it with
 * JsonUtility.ToJson and pass the string to NetWorkManager.Send. Initalize has to run before any
 * group handler can receive traffic, because it binds handlers to (game id, sub id) pairs.
 * RefreshRoomMember, the chat lookups and the property accessors read or replace state held
 * elsewhere in the class, such as roomEnterBody.memberlist, chatCommonItems, chatEmojItems and
 * BroadcastQueue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using FenbeNex;
using DG.Tweening;
using Firebase.Messaging;
using UnityEngine.Purchasing;
using ClientProto;

public partial class LobbyManager : Singleton<LobbyManager>
{
    #region 通知接收
    /// <summary>
    /// 请求接收到保存钱的消息
    /// </summary>
    /// <param name="receiveData"></param>
    private void HandCallBackSaveMoney(NetPacket receiveData)
    {
        // The packet body is never read. A non-null packet is only a trigger for a JokerPokerEvent
        // with subCmd 17 and no payload.
        Debug.Log("接收到 保存钱币的消息");
        if (receiveData != null)
        {
			// Only subCmd is set before firing, so listeners on event 9 get no saved amount from
			// this event.
			JokerPokerEvent resultObj = new JokerPokerEvent ();
			resultObj.subCmd = 17;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, resultObj);
        }
    }

    /// <summary>
    /// Jokerpoker的游戏公告
    /// </summary>
    /// <param name="a"></param>
    private void HandJokerPokerPrivateState(NetPacket receiveData )
    {
		if (receiveData != null) {
			// The game payload is JSON text nested inside the outer message, so decoding takes two
			// steps: Parse for the envelope, then FromJson on body.privatedata.
			ClientProto.SC_CMD_GAME_MESSAGE returnResultObj = receiveData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			JokerPokerProto.SC_SUBS_GM_MESSAGE broadCast = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_GM_MESSAGE>(returnResultObj.body.privatedata);
			JokerPokerEvent resultObj = new JokerPokerEvent ();
			// Sub-command 16 with gmMessage filled is how listeners on event 9 tell this payload
			// apart from the other JokerPokerEvent uses in this class: 17, 18 and 20.
			resultObj.subCmd = 16;
			resultObj.gmMessage = broadCast;

			Singleton<GlobalEventNotify>.GetInstance ().Fire (9, resultObj);
		}
    }

    /// <summary>
    /// 请求取款结果
    /// </summary>
    /// <param name="receiveData"></param>
    private void HandSCQueryWithDrawResult(NetPacket receiveData)
    {
        if (receiveData != null)
        {
            // The reply is parsed straight into its command type with no privatedata step, and the
            // whole parsed object is handed on as transWinLose.
            ClientProto.SC_CMD_QUERY_TRANS_WINLOSE returnResultObj = receiveData.Parse<ClientProto.SC_CMD_QUERY_TRANS_WINLOSE>();
			TransAllEvent resultObj = new TransAllEvent ();
			resultObj.transWinLose = returnResultObj;
			Singleton<GlobalEventNotify>.GetInstance().Fire(22, resultObj);

        }
    }


    /// <summary>
    /// Bacc游戏公告
    /// </summary>
    /// <param name="a"></param>
    private void HandJokerPoker7Result( NetPacket a)
    {
		// PageManager.bas(PageManager.sm) is called before the null check, so it runs even when
		// the packet is null.
		PageManager.bas(PageManager.sm);
        Debug.Log( "接收历史消息");

        if (a != null)
        {
            ClientProto.SC_CMD_SINGLG_GAME_GLOBAL_MSG retBody = a.Parse<ClientProto.SC_CMD_SINGLG_GAME_GLOBAL_MSG>();
            if (retBody != null)
            {
                // subMsgId picks how subMsg is decoded. For example, 20 becomes a room game log
                // sent as a JokerPokerEvent on event 9, while any other value, such as 21, is read
                // as a room history detail and fired as-is on event 11.
                if (retBody.body.subMsgId == 20)
                {
                    JokerPokerProto.SC_SUBS_QUERY_ROOM_GAME_LOG  subData = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_QUERY_ROOM_GAME_LOG>(retBody.body.subMsg);
                    JokerPokerEvent resultObj;
                    resultObj = new JokerPokerEvent();
                    resultObj.subCmd = 20;	//游戏交易记录
                    resultObj.roomGameLog = subData;
                    Singleton<GlobalEventNotify>.GetInstance().Fire(9, resultObj);
                }
                else
                {
                    JokerPokerProto.SC_SUBS_QUERY_ROOM_HISTROY_DETAIL subData = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_QUERY_ROOM_HISTROY_DETAIL>(retBody.body.subMsg);
                    // Unlike the branch above, the decoded object is not wrapped in an event
                    // class, so listeners on event 11 receive the raw history detail type.
                    Singleton<GlobalEventNotify>.GetInstance().Fire(11, subData);
                }
            }
            else
            {

            }

        }
    }

    /// <summary>
    /// 推送比牌结果
    /// </summary>
    /// <param name="a"></param>
    private void HandleCallInNotify( NetPacket a)
    {
        if (a != null)
        {
            // Poker7 call-in pushes become Poker7Event subCmd 2 with the payload in callIn.
            ClientProto.SC_CMD_GAME_MESSAGE returnResultObj =  a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            Poker7Proto.SC_SUBS_CALL_IN  broadCast = JsonUtility.FromJson<Poker7Proto.SC_SUBS_CALL_IN>(returnResultObj.body.privatedata);
			Poker7Event resultObj;
			resultObj = new Poker7Event();
			resultObj.subCmd = 2;
			resultObj.callIn = broadCast; 
            // The logic sequence is passed to CheckLogicSeq before the event is raised. Listeners of event 9
            // therefore see it already recorded.
            CheckLogicSeq(broadCast.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)resultObj);
        }
    }

    /// <summary>
    /// 推送Sicbo的开奖记录广播
    /// </summary>
    /// <param name="a"></param>
    void HandSICBOAnimalHistoryResult(NetPacket a)
    {
        if (a != null)
        {
            // Decodes the ball-history payload into a SicboEvent with subCmd 16.
            // HandSwitchGame7OneResult builds an identical event from the same payload type.
            ClientProto.SC_CMD_GAME_MESSAGE returnResultObj = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SICBOProto.SC_SUBS_QUERY_BALL_HISTORY subData = JsonUtility.FromJson<SICBOProto.SC_SUBS_QUERY_BALL_HISTORY>(returnResultObj.body.privatedata);

			SicboEvent broadCast = new SicboEvent ();
			broadCast.subCmd = 16;
			broadCast.ballHistory = subData;

			Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)broadCast);
        }
    }

    /// <summary>
    /// 修改自己的头像
    /// </summary>
    /// <param name="a"></param>
    void HandChangeHeadImage(NetPacket a)
    {
		// The incoming packet is ignored, even when it is null. A CommandPacket with nc 14 and pj
		// set to null is always fired on event 9.
		CommandPacket broadCast = new CommandPacket();
		broadCast.nc = 14;
		broadCast.pj = null;
		Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)broadCast);
    }

    /// <summary>
    /// 接收游戏历史记录的命令，公共的命令
    /// </summary>
    /// <param name="a"></param>
    private void HandleGameHistoryResult(NetPacket a)
    {
		// PageManager.bas(PageManager.sm) runs before the null check, so it is called for every
		// packet, including a null one.
		PageManager.bas(PageManager.sm);
        if (a != null)
        {
            ClientProto.SC_CMD_QUERY_GAMEHISTORY returnResultObj = a.Parse<ClientProto.SC_CMD_QUERY_GAMEHISTORY>();
            if (returnResultObj != null)
            {
                GameHistoryEvent resultObj;
                resultObj = new GameHistoryEvent();

                // The history strings are copied one by one into a new list in server order. For
                // example, a hisList of three entries gives a gameHistory of the same three
                // strings, and an empty hisList still fires event 11 with an empty list.
                resultObj.gameHistory = new List<string>();
                resultObj.gameHistory.Clear();

                for (int i = 0; i < returnResultObj.body.hisList.Length; i++)
                {
                    resultObj.gameHistory.Add(returnResultObj.body.hisList[i]);
                }
				Singleton<GlobalEventNotify>.GetInstance().Fire(11, (object)resultObj);
            }
            else
            {

            }

        }

    }

    /// <summary>
    /// 推送Teens返回大厅
    /// </summary>
    /// <param name="a"></param>
    void HandleTeensInRoomNotify(NetPacket a)
    {
        if (a != null)
        {
            // The push is read as a Lottery back-to-lobby payload and fired as LotteryEvent subCmd
            // 12 with the payload in roomBackLobby.
            ClientProto.SC_CMD_GAME_MESSAGE returnResultObj = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            LotteryProto.SC_SUBS_ROOM_BACKLOBBY broadCast = JsonUtility.FromJson<LotteryProto.SC_SUBS_ROOM_BACKLOBBY>(returnResultObj.body.privatedata);

			LotteryEvent resultObj = new LotteryEvent ();
			resultObj.subCmd = 12;
			resultObj.roomBackLobby = broadCast; 
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)resultObj);
        }
    }

    /// <summary>
    /// 推送预选牌广播
    /// </summary>
    /// <param name="a"></param>
    void HandDominoKingPreSelectionNotify(NetPacket a)
    {
        if (a != null)
        {
            // The pre-selection payload is stored in DominoEvent field nk with nc 9, the same
            // event class that Handle7PokerAddbet fills with nc 14.
            ClientProto.SC_CMD_GAME_MESSAGE returnResultObj = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            DominoProto.SC_SUBS_PRE_SELECTION broadCast = JsonUtility.FromJson<DominoProto.SC_SUBS_PRE_SELECTION>(returnResultObj.body.privatedata);

			DominoEvent resultObj = new DominoEvent ();
			resultObj.nc = 9;
			resultObj.nk = broadCast; 
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)resultObj);
        }

    }

    /// <summary>
    /// Slot info is parsed directly from the packet, and the soltList array reference is passed
    /// unchanged on event 35.
    /// </summary>
    private void HandCashCoveSoltInfo(NetPacket a)
    {
        if (a != null)
        {
            ClientProto.SC_CMD_LOBBY_QUERY_SOLTINFO returnResultObj = a.Parse<ClientProto.SC_CMD_LOBBY_QUERY_SOLTINFO>();
			SlotInfoEvent resultObj = new SlotInfoEvent();
			resultObj.slotList = returnResultObj.body.soltList;

			Singleton<GlobalEventNotify>.GetInstance().Fire(35, (object)resultObj);
        }
    }

    /// <summary>
    /// 接收华丽4D中奖历史结果
    /// </summary>
    /// <param name="receiveData"></param>
    private void Handle4DLotteryLobbyResult(NetPacket receiveData)
    {
		// PageManager.bas(PageManager.sm) runs before the null check. The parsed lottery result is
		// then fired raw on event 43, with no event wrapper.
		PageManager.bas(PageManager.sm);
        if (receiveData != null)
        {
			ClientProto.SC_WIN_NUMBER_LOTTERY returnResultBody  = receiveData.Parse<ClientProto.SC_WIN_NUMBER_LOTTERY>();
            if (returnResultBody != null)
            {
				Singleton<GlobalEventNotify>.GetInstance().Fire(43, (object)returnResultBody);
            }
            else
            {

            }

        }
    }
    #endregion

    #region 以下是发送命令


    /// <summary>
    /// 推送  发送游戏消息命令
    /// </summary>
    public void SendPushGameCmd(string title, string message)
    {
        // The request is command 42. Title and message are copied into the body without any
        // checks, so empty or null strings are serialized as they are.
        PageManager.bax(PageManager.sn, false);
        ClientProto.CS_CMD_SEND_MAIL sendObj = new ClientProto.CS_CMD_SEND_MAIL();
        sendObj.cmd = 42;
        sendObj.body = new ClientProto.CS_CMD_SEND_MAIL_body();
        sendObj.body.title = title;
        sendObj.body.message = message;
        string sendtr = JsonUtility.ToJson(sendObj);
        NetWorkManager.Send(sendtr, false);
    }
    #endregion



    #region 九王归来公告
    /// <summary>
    /// 接收到Dadu的改变倍率通知
    /// </summary>
    /// <param name="receiveData"></param>
    private void HandDaduChangeBeiLvNotify(NetPacket a)
    {
        // Dadu chip-change pushes are recorded through CheckLogicSeq before DaduEvent subCmd 11 is
        // fired, the same order that HandleCallInNotify uses.
        if (a != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE returnResultObj = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            DaduProto.SC_SUBS_ADD_CHIPS broadCast = JsonUtility.FromJson<DaduProto.SC_SUBS_ADD_CHIPS>(returnResultObj.body.privatedata);
            DaduEvent resultObj;
            resultObj = new DaduEvent();
            resultObj.subCmd = 11;
            resultObj.addChips = broadCast;
            CheckLogicSeq(broadCast.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)resultObj);
        }

    }

    /// <summary>
	/// 接收到Sicbo的游戏即将开始通知
    /// </summary>
	/// <param name="receiveData"></param>
    private void HandleSicboPrepareToStartNotify(NetPacket a)
    {
        if (a != null)
        {
            // The payload type and the event class both come from DaduProto and DaduEvent, even
            // though the handler name refers to Sicbo. Listeners on event 9 see a DaduEvent with
            // subCmd 3 and willSameGame filled.
            ClientProto.SC_CMD_GAME_MESSAGE returnResultObj = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>(); 

            DaduProto.SC_SUBS_WILL_SAME_GAME broadCast = JsonUtility.FromJson<DaduProto.SC_SUBS_WILL_SAME_GAME>(returnResultObj.body.privatedata);
            DaduEvent resultObj;
            resultObj = new DaduEvent();
            resultObj.subCmd = 3;
            resultObj.willSameGame = broadCast;
            CheckLogicSeq(broadCast.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)resultObj);

        }
    }

    /// <summary>
    /// 接收到JokerPK7的公共牌通知
    /// </summary>
    /// <param name="receiveData"></param>
    private void HandlePublicCardNotify(NetPacket a)
    {
        if (a != null)
        {
            // The public-card payload lands in TexasEvent field ne with nc 2. Its logicSeq goes to
            // CheckLogicSeq before the event is raised.
            ClientProto.SC_CMD_GAME_MESSAGE returnResultObj = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            TexaspokerProto.SC_SUBS_SEND_PUBLIC_CARDS broadCast = JsonUtility.FromJson<TexaspokerProto.SC_SUBS_SEND_PUBLIC_CARDS>(returnResultObj.body.privatedata);
            TexasEvent resultObj;
            resultObj = new TexasEvent();
            resultObj.nc = 2;
            resultObj.ne = broadCast;
            CheckLogicSeq(broadCast.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)resultObj);

        }

    }

    #endregion

    #region 多人房间相关
    /// <summary>
    /// 广播状态
    /// </summary>
    /// <param name="a"></param>
    private void HandJokerPokerAllInAndResultNotify( NetPacket a )
    {
        if (a != null)
        {
            // Builds the same BandarQEvent subCmd 8 game-status event as HandSicboStatusNotify,
            // from the same payload type.
            ClientProto.SC_CMD_GAME_MESSAGE returnResultObj = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            BandarQProto.SC_SUBS_GAME_STATUS broadCast = JsonUtility.FromJson<BandarQProto.SC_SUBS_GAME_STATUS>(returnResultObj.body.privatedata);
            BandarQEvent resultObj;
            resultObj = new BandarQEvent();
            resultObj.subCmd = 8;
            resultObj.gameStatus = broadCast;
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)resultObj);
        }

    }

    /// <summary>
    /// 接收公告
    /// </summary>
    /// <param name="a"></param>
    void Hand7PokerNewsTopIcon( NetPacket a )
    {
        if (a != null)
        {
            // The notice text is fired on event 26 as a plain string, not wrapped in an event
            // object.
            ClientProto.SC_SUBS_LOBBY_WORD_7POKER retobj = a.Parse<ClientProto.SC_SUBS_LOBBY_WORD_7POKER>();
            string noticeMsg = retobj.word;
            Singleton<GlobalEventNotify>.GetInstance().Fire(26, noticeMsg);
        }
    }

    /// <summary>
    /// Sends command 81 with only cmd set. No body is assigned, so the JSON carries whatever
    /// JsonUtility writes for the default body field.
    /// </summary>
    public void GetBalance(  )
    {
        var parm2 = new ClientProto.CS_CMD_CHECK_BALANCE();
        parm2.cmd = 81;
        string sendParm2 = JsonUtility.ToJson(parm2);
        NetWorkManager.Send(sendParm2, false);
    }
    /// <summary>
    /// 推送SuperDragon离开该游戏
    /// </summary>
    /// <param name="a"></param>
    void HandSuperDragonLeaveNotify(NetPacket a)
    {
        if (a != null)
        {
            // The leave payload is fired as SuperDragonEvent subCmd 8 in field leave, with no
            // CheckLogicSeq step.
            ClientProto.SC_CMD_GAME_MESSAGE returnResultObj = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SuperDragonProto.SC_SUBS_LEAVE broadCast = JsonUtility.FromJson<SuperDragonProto.SC_SUBS_LEAVE>(returnResultObj.body.privatedata);
            SuperDragonEvent resultObj;
            resultObj = new SuperDragonEvent();
            resultObj.subCmd = 8;
            resultObj.leave = broadCast;
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)resultObj);

        }
    }

    /// <summary>
    /// 推送SuperDragon自动次数设置
    /// </summary>
    /// <param name="a"></param>
    void HandSuperDragonSetAutoTimes(NetPacket a)
    {
        // Initalize registers this handler for group "19", sub id 15, and the event it builds
        // carries the matching subCmd 15 with setAutoTimes filled.
        if (a != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE returnResultObj = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SuperDragonProto.SC_SUBS_SET_AUTO_TIMES broadCast = JsonUtility.FromJson<SuperDragonProto.SC_SUBS_SET_AUTO_TIMES>(returnResultObj.body.privatedata);
            SuperDragonEvent resultObj;
            resultObj = new SuperDragonEvent();
            resultObj.subCmd = 15;
            resultObj.setAutoTimes = broadCast;
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)resultObj);
        }
    }

    /// <summary>
    /// 邮件已读未读
    /// </summary>
    /// <param name="receiveData"></param>
    private void HandReadMailResult(NetPacket a)
    {
        if (a != null)
        {
            // The read-state reply is parsed directly, with no privatedata step, and fired as a
            // MailReadEvent on event 25.
            ClientProto.SC_SUBS_QUERY_MAIL_ISREAD broadCast = a.Parse<ClientProto.SC_SUBS_QUERY_MAIL_ISREAD>();

			MailReadEvent resultObj;
			resultObj = new MailReadEvent();
			resultObj.mailRead = broadCast;
			Singleton<GlobalEventNotify>.GetInstance().Fire(25, (object)resultObj);
        }

    }

    /// <summary>
    /// 推送Dragons5离开该游戏
    /// </summary>
    /// <param name="a"></param>
    void HandDragonsLeaveNotify(NetPacket a)
    {
        if (a != null)
        {
            // The Dragons5 leave payload goes into CommandPacket field ot with nc 8 and is fired
            // on event 9.
            ClientProto.SC_CMD_GAME_MESSAGE returnResultObj = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            Dragons5Proto.SC_SUBS_LEAVE broadCast = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_LEAVE>(returnResultObj.body.privatedata);
            CommandPacket resultObj;
            resultObj = new CommandPacket();
            resultObj.nc = 8;
            resultObj.ot = broadCast;
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)resultObj);
        }

    }

    /// <summary>
    /// 推送加倍
    /// </summary>
    /// <param name="a"></param>
    private void Handle7PokerAddbet( NetPacket a)
    {
        if (a != null)
        {
            // The Domino add-chips payload is recorded through CheckLogicSeq and then fired as
            // DominoEvent nc 14 in field nn.
            ClientProto.SC_CMD_GAME_MESSAGE returnResultObj = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            DominoProto.SC_SUBS_ADD_CHIPS broadCast = JsonUtility.FromJson<DominoProto.SC_SUBS_ADD_CHIPS>(returnResultObj.body.privatedata);
            DominoEvent resultObj;
            resultObj = new DominoEvent();
            resultObj.nc = 14;
            resultObj.nn = broadCast;
            CheckLogicSeq(broadCast.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)resultObj);
        }

    }

    /// <summary>
    /// 切换Game7的金币
    /// </summary>
    /// <param name="a"></param>
    private void HandSwitchGame7OneResult( NetPacket a )
    {
        // The payload is decoded as Sicbo ball history and fired as SicboEvent subCmd 16, so
        // listeners cannot tell it apart from the output of HandSICBOAnimalHistoryResult.
        if (a != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE returnResultObj = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SICBOProto.SC_SUBS_QUERY_BALL_HISTORY subData = JsonUtility.FromJson<SICBOProto.SC_SUBS_QUERY_BALL_HISTORY>(returnResultObj.body.privatedata);

			SicboEvent broadCast = new SicboEvent ();
			broadCast.subCmd = 16;
			broadCast.ballHistory = subData;

			Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)broadCast);
        }

    }

    /// <summary>
    /// 筹码广播个人
    /// </summary>
    /// <param name="a"></param>
    private void HandleJokerPokerSBInfo(NetPacket a)
    {
        if (a != null)
        {
            // The CashCove bet-change broadcast becomes CashCoveEvent subCmd 10 with changeBet
            // filled.
            ClientProto.SC_CMD_GAME_MESSAGE returnResultObj = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            CashCoveProto.SC_SUBS_BROAD_CHANGE_BET broadCast = JsonUtility.FromJson<CashCoveProto.SC_SUBS_BROAD_CHANGE_BET>(returnResultObj.body.privatedata);

			CashCoveEvent resultObj = new CashCoveEvent ();
			resultObj.subCmd = 10;
			resultObj.changeBet = broadCast;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)resultObj);
        }

    }
    /// <summary>
    /// Read-only view of quickSeatInfo. The same object is returned, not a copy.
    /// </summary>
    public ClientProto.SC_CMD_QUICKSEAT_INFO_body QuickSeatInfoBeak
    {
        get
        {
            return quickSeatInfo;
        }
    }

    #region 上分流程
    /// <summary>
    /// 推送奖池改变
    /// </summary>
    /// <param name="a"></param>
    private void HandleModifyPorBeiLvPublic(NetPacket a)
    {
        if (a != null)
        {
            // Pot-list updates are stored in TexasEvent field nm with nc 12. The logic sequence is
            // checked before the event is fired.
            ClientProto.SC_CMD_GAME_MESSAGE returnResultObj = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            TexaspokerProto.SC_SUBS_UPDATE_POTLIST broadCast = JsonUtility.FromJson<TexaspokerProto.SC_SUBS_UPDATE_POTLIST>(returnResultObj.body.privatedata);
            TexasEvent resultObj;
            resultObj = new TexasEvent();
            resultObj.nc = 12;
            resultObj.nm = broadCast;
            CheckLogicSeq(broadCast.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)resultObj);
        }

    }

    /// <summary>
    /// Write-only property: the value is stored in bcj and there is no getter.
    /// </summary>
    public int SelectSoltId
    {
        set
        {
            bcj = value;
        }
    }



    #endregion

    /// <summary>
    /// 推送Roulette清除下注
    /// </summary>
    /// <param name="a"></param>
    void HandRouletteClearBetNotify(NetPacket a)
    {
        if (a != null)
        {
            // The Roulette bet-clear payload becomes RouletteEvent subCmd 4 with betClear filled.
            ClientProto.SC_CMD_GAME_MESSAGE returnResultObj = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            RouletteProto.SC_SUBS_SEND_BET_CLEAR broadCast = JsonUtility.FromJson<RouletteProto.SC_SUBS_SEND_BET_CLEAR>(returnResultObj.body.privatedata);
            RouletteEvent resultObj;
            resultObj = new RouletteEvent();
            resultObj.subCmd = 4;
            resultObj.betClear = broadCast;
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)resultObj);
        }
    }

    #endregion

    /// <summary>
    /// 更换头像
    /// </summary>
    public void ChangeMyHead(string head)
    {
        // Builds command 35 with the new head icon string. This is a different flow from
        // HandChangeHeadImage, which raises its event without reading the packet.
        PageManager.bax(PageManager.sm, false);

        var parm2 = new ClientProto.CS_CMD_CHANGE_HEAD();
        parm2.cmd = 35;
        parm2.body = new ClientProto.CS_CMD_CHANGE_HEAD_body();
        parm2.body.headicon = head;

        string sendtr = JsonUtility.ToJson(parm2);
        NetWorkManager.Send(sendtr, false);
    }

    /// <summary>
    /// 接收开始下注消息
    /// </summary>
    /// <param name="receiveData"></param>
    private void HandleGameStartResult( NetPacket a)
    {
        if (a != null)
        {
            // Initalize registers this handler for group "17", sub id 1, and the CommandPacket it
            // fires carries nc 1 with the start payload in nv.
            ClientProto.SC_CMD_GAME_MESSAGE returnResultObj = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>(); 
            Dragons5Proto.SC_SUBS_GAME_START broadCast  = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAME_START>(returnResultObj.body.privatedata);

            CommandPacket resultObj;
            resultObj = new CommandPacket();
            resultObj.nc = 1;
            resultObj.nv = broadCast;
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)resultObj);
        }
    }

    /// <summary>
    /// 属性自动转移选择房间
    /// </summary>
    public Queue<string> AutoMoveRoomQueue
    {
        // Returns the live BroadcastQueue itself, not a copy. Because Queue is a reference type,
        // callers that enqueue or dequeue through this property change the class's own queue.
        get
        {
            return BroadcastQueue;
        }
    }

    /// <summary>
    /// 网络请求具体的某个房间
    /// </summary>
    /// <param name="gameId"></param>
    /// <param name="roomId"></param>
    public void EnterRoomSetNetMessage(string gameId, string roomId , long takeInJetton )
    {
        // Sends command 31 with game id, room id and takeInJetton. The packet built here is
        // field-for-field the same as the one built by SendEnterRoomMessage.
        PageManager.bax(PageManager.sn, false);

        ClientProto.CS_CMD_ROOM_ENTER sendMessage13 = new ClientProto.CS_CMD_ROOM_ENTER();
        sendMessage13.cmd = 31;
        sendMessage13.body = new ClientProto.CS_CMD_ROOM_ENTER_body();
        // 游戏ID
        sendMessage13.body.gameid = gameId;
        // 进入房间的ID
        sendMessage13.body.roomid = roomId;

        sendMessage13.body.takeInJetton = takeInJetton;

        string sendtr = JsonUtility.ToJson(sendMessage13);
        NetWorkManager.Send(sendtr, false);
    }

    /// <summary>
    /// 网络请求具体的某个房间
    /// </summary>
    /// <param name="gameId"></param>
    /// <param name="roomId"></param>
    public void SendEnterRoomMessage(string gameId, string roomId, long takeInJetton)
    {
        // Same command 31 room-enter request as EnterRoomSetNetMessage. Ids are passed as strings
        // and takeInJetton as a long, all copied unchanged into the body.
        PageManager.bax(PageManager.sn, false);

        ClientProto.CS_CMD_ROOM_ENTER sendMessage13 = new ClientProto.CS_CMD_ROOM_ENTER();
        sendMessage13.cmd = 31;
        sendMessage13.body = new ClientProto.CS_CMD_ROOM_ENTER_body();
        // 游戏ID
        sendMessage13.body.gameid = gameId;
        // 进入房间的ID
        sendMessage13.body.roomid = roomId;

        sendMessage13.body.takeInJetton = takeInJetton;

        string sendtr = JsonUtility.ToJson(sendMessage13);
        NetWorkManager.Send(sendtr, false);
    }

    /// <summary>
    /// 接收Sicbo游戏状态通知
    /// </summary>
    /// <param name="receiveData"></param>
    private void HandSicboStatusNotify(NetPacket a)
    {
        if (a != null)
        {
            // Status pushes are fired as BandarQEvent subCmd 8, the same shape as
            // HandJokerPokerAllInAndResultNotify produces.
            ClientProto.SC_CMD_GAME_MESSAGE returnResultObj = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            BandarQProto.SC_SUBS_GAME_STATUS broadCast = JsonUtility.FromJson<BandarQProto.SC_SUBS_GAME_STATUS>(returnResultObj.body.privatedata);

            BandarQEvent resultObj;
            resultObj = new BandarQEvent();
            resultObj.subCmd = 8;
            resultObj.gameStatus = broadCast;
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)resultObj);

        }

    }

    /// <summary>
    /// 接收Game7游戏历史记录的命令，公共的命令
    /// </summary>
    /// <param name="a"></param>
    private void HandleGame7GameHistoryResult(NetPacket a)
    {
        // Copies hisList into a fresh list and fires it on event 11, the same way
        // HandleGameHistoryResult does.
        PageManager.bas(PageManager.sm);
        if (a != null)
        {
            ClientProto.SC_CMD_QUERY_GAMEHISTORY returnResultObj = a.Parse<ClientProto.SC_CMD_QUERY_GAMEHISTORY>();
            if (returnResultObj != null)
            {
                GameHistoryEvent resultObj;
                resultObj = new GameHistoryEvent();

                resultObj.gameHistory = new List<string>();
                resultObj.gameHistory.Clear();

                for (int i = 0; i < returnResultObj.body.hisList.Length; i++)
                {
                    resultObj.gameHistory.Add(returnResultObj.body.hisList[i]);
                }
				Singleton<GlobalEventNotify>.GetInstance().Fire(11, (object)resultObj);
            }
            else
            {

            }

        }

    }

	/// <summary>
	/// 接收普通的广播数据通知
	/// </summary>
	/// <param name="receiveData"></param>
	private void HandCommonBroadCast( NetPacket receiveData )
	{
		// PageManager.bas(PageManager.sm) runs before the null check. The balance payload is then
		// fired as JokerPokerEvent subCmd 18 with refreshBalance filled.
		PageManager.bas(PageManager.sm);
		Debug.Log( "接收钱数刷新的消息" );

		if ( receiveData != null )
		{
			ClientProto.SC_CMD_GAME_MESSAGE returnResultObj = receiveData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			JokerPokerProto.SC_SUBS_REFRESH_BALANCE broadCast = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_REFRESH_BALANCE>( returnResultObj.body.privatedata );

			JokerPokerEvent resultObj = new JokerPokerEvent ();
			resultObj.subCmd = 18;
			resultObj.refreshBalance = broadCast;

			Singleton<GlobalEventNotify>.GetInstance().Fire( 9, resultObj );
		}
	}

    /// <summary>
    /// 接收下注信息
    /// </summary>
    /// <param name="a"></param>
    private void HandleSendBetNotify( NetPacket a)
    {
        if (a != null)
        {
            // Bet pushes become Poker7Event subCmd 5 with sendBet filled. CheckLogicSeq runs
            // first, the same order that HandleCallInNotify uses.
            ClientProto.SC_CMD_GAME_MESSAGE returnResultObj = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            Poker7Proto.SC_SUBS_SEND_BET broadCast = JsonUtility.FromJson<Poker7Proto.SC_SUBS_SEND_BET>(returnResultObj.body.privatedata);
            Poker7Event resultObj;
            resultObj = new Poker7Event();
            resultObj.subCmd = 5;
            resultObj.sendBet = broadCast;
            CheckLogicSeq(broadCast.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)resultObj);

        }

    }

    /// <summary>
    /// 接收Oglok球序的列表
    /// </summary>
    /// <param name="a"></param>
    void HandOGLokBallLIst(NetPacket a)
    {
        if (a != null)
        {
            // The Oglok ball list payload becomes OglokEvent subCmd 13 in field ballList.
            ClientProto.SC_CMD_GAME_MESSAGE returnResultObj = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            OGLOKProto.SC_SUBS_QUERY_BALL_LIST subData = JsonUtility.FromJson<OGLOKProto.SC_SUBS_QUERY_BALL_LIST>( returnResultObj.body.privatedata );

			OglokEvent broadCast = new OglokEvent ();
			broadCast.subCmd = 13;
			broadCast.ballList = subData;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)broadCast);
        }

    }

    #region 常用聊天 快捷文字
    /// <summary>
    /// 公聊通用
    /// </summary>
    /// <param name="chatId"></param>
    /// <returns></returns>
    public FenbeNex.ChatCommonItem GetChatCommonItemById( int chatId )
    {
        // Returns null for an id that is not in chatCommonItems, so callers need to check the
        // result. A key that is present costs two lookups, ContainsKey and then the indexer.
        if ( chatCommonItems.ContainsKey( chatId ) )
        {
            return chatCommonItems[chatId];
        }
        return null;
    }

    public List<FenbeNex.ChatEmojItem> GetEmojeListByGameId( string gameId )
    {
        // A new list is built on each call, so callers may change it without affecting
        // chatEmojItems.
        List<FenbeNex.ChatEmojItem> chatItems = new List<FenbeNex.ChatEmojItem>();

        // int.Parse throws on text that is not a number. For example, "17" becomes 17 and matches
        // items whose mGameID is 17, while "abc" raises a FormatException before any search.
        int searchGameId = int.Parse( gameId );
        // Every entry is scanned, and matches are added in chatEmojItems enumeration order. If
        // nothing matches, an empty list is returned, not null.
        foreach ( var temp in chatEmojItems )
        {
            if ( temp.Value.mGameID == searchGameId )
            {
                chatItems.Add( temp.Value );
            }
        }

        return chatItems;
    }
    #endregion

    /// <summary>
    /// 添加协议
    /// </summary>
    private void Initalize()
    {
        // Global messages are bound by command id. The group registrations after it are keyed by a
        // game id string plus a sub id, and the same gameId variable is reused for each group.
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_SINGLG_GAME_GLOBAL_MSG, HandleGlobalMessage);
        // Group "17" uses the most sub ids. Sub ids 1, 7 and 8 are registered in every group
        // below, while the others vary from group to group.
        string gameId = "17";
        NetWorkManager.RegisterGroupMsgHandler(gameId, 7, OnDragons5QueryRoomList);
        // This handler's CommandPacket nc value, 1, equals the sub id it is bound to here.
        NetWorkManager.RegisterGroupMsgHandler(gameId, 1, HandleGameStartResult);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 2, HandleDragons5SmallGameStart);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 3, HandleDragonsJackpotPool);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 4, OnDragons5GameStartJackpot);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 5, OnDragonJackpotTurnoverReceived);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 6, OnDragonSmallGameSelectReceived);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 8, HandleDragons5Leave);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 10, OnDragons5ChangeBet);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 12, HandleDragons5GambleSelectStart);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 13, HandleDragons5GambleSelect);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 14, NotifyLeaveGame);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 15, OnDragons5SetAutoTimes);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 18, HandleDragons5BalanceRefresh);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 19, OnEventNineteen);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_LOBBY_QUERY_SOLTINFO, HandleSlotInfoQuery);  //获取彩金购仓信息
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_LOBBY_WORD_DRAGONS5, ShowLobbyWordDialog);   //获取公告
        gameId = "18";
        NetWorkManager.RegisterGroupMsgHandler(gameId, 7, HandleCashCoveRoomList);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 1, OnCashCoveGameStart);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 2, HandleCashCoveSmallGameStart);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 8, HandleSubsLeave);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 10, OnBroadcastBetChanged);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 15, HandleCashCoveSetAutoTimes);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 17, HandleCashCoveRefreshBalance);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 18, OnGameSignal);

        gameId = "19";
        NetWorkManager.RegisterGroupMsgHandler(gameId, 7, HandleSuperDragonRoomList);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 1, OnSuperDragonGameStart);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 8, OnSuperDragonLeave);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 10, HandleSuperDragonChangeBet);
        // HandSuperDragonSetAutoTimes is the only handler for this group that appears in this
        // class section. It answers sub id 15 with subCmd 15.
        NetWorkManager.RegisterGroupMsgHandler(gameId, 15, HandSuperDragonSetAutoTimes);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 18, OnSuperDragonBalanceRefreshed);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 19, HandleSuperDragonHoldReel);

        gameId = "20";
        NetWorkManager.RegisterGroupMsgHandler(gameId, 7, HandleSuperDragonRoomList2);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 1, HandleSuperDragonGameStart);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 8, OnSuperDragonDeluxeLeave);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 10, HandleSuperDragonDeluxeChangeBet);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 15, HandleSuperDragonSetAutoTimes);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 18, OnSuperDragonDeluxeRefreshBalance);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 19, HandleSuperDragonDeluxeHoldReel);

        gameId = "21";
        NetWorkManager.RegisterGroupMsgHandler(gameId, 7, HandleRoomListQuery2);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 1, HandleBirdsPartyGameStart);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 2, OnBirdsPartySmallGameStart);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 8, HandleBirdsPartyLeave);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 10, OnBirdsPartyChangeBet);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 15, HandleBirdsAutoTimes);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 18, HandBirdsPartyRefreshBalance);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 19, HandleBirdsPartyReset);

        // Group "25" registers only sub ids 1, 8, 7 and 19.
        gameId = "25";
        NetWorkManager.RegisterGroupMsgHandler(gameId, 1, HandleLormelixGameStart);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 8, OnLormelixLeave);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 7, HandleLormelixRoomListPush);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 19, HandleHoldReel);
    }


	/// <summary>
	/// pendingGameId is set to null before RegisterCommandHandlers runs.
	/// </summary>
	void ClearEvent()
	{ 
		pendingGameId = null;
		RegisterCommandHandlers();
	}

    /// <summary>
    /// BirdsParty刷新钱数
    /// </summary>
    /// <param name="a"></param>
    private void HandBirdsPartyRefreshBalance(NetPacket a)
    {
        // Refreshes BirdsParty balance by firing BirdsPartyEvent subCmd 18. Initalize binds
        // HandBirdsPartyRefreshBalance to group "21", sub id 18.
        if (a != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE returnResultObj = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            BirdsPartyProto.SC_SUBS_REFRESH_BALANCE broadCast = JsonUtility.FromJson<BirdsPartyProto.SC_SUBS_REFRESH_BALANCE>(returnResultObj.body.privatedata);
            BirdsPartyEvent resultObj;
            resultObj = new BirdsPartyEvent();
            resultObj.subCmd = 18;
            resultObj.refreshBalance = broadCast;
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)resultObj);
        }
    }

    /// <summary>
    /// Write-only property: the value is stored in bcg and there is no getter.
    /// </summary>
    public string SelectLobbyIp
    {
        set
        {
            bcg = value;
        }
    }

    /// <summary>
    /// 彩票交易详情
    /// </summary>
    /// <param name="a"></param>
    private void HandLotteryTransationDetail(NetPacket a)
    {
        // PageManager.bas(PageManager.sm) runs before the null check, even when the packet is
        // null.
        PageManager.bas(PageManager.sm);
        if (a != null)
        {
            ClientProto.SC_SUBS_QUERY_LOTTERY_TRANSATION_DETAIL returnResultObj = a.Parse<ClientProto.SC_SUBS_QUERY_LOTTERY_TRANSATION_DETAIL>();
            if (returnResultObj != null)
            {
                // The details page is reached only through the object returned by PageManager.baw
                // with these arguments. If that object is null or has no UILotteryDetailsPage, the
                // reply is dropped.
                GameObject detailObj = PageManager.baw(PageManager.wb, mr.xm);
                if (detailObj != null)
                {
                    UILotteryDetailsPage detailPage = detailObj.GetComponent<UILotteryDetailsPage>();
                    // Only the first bet entry is passed on. An empty betList means nothing is
                    // shown. For example, with three entries only betList[0] reaches
                    // RecvTrendsHistory_Lottery, along with false and isGameFinish.
                    if (detailPage != null && returnResultObj.betList.Length > 0)
                    {
                        detailPage.RecvTrendsHistory_Lottery(returnResultObj.betList[0], false, returnResultObj.isGameFinish);
                    }
                    else
                    {

                    }
                }
            }
            else
            {

            }
        }
    }

    /// <summary>
    /// 刷新房间成员
    /// </summary>
    /// <param name="chair"></param>
    /// <param name="member"></param>
    /// <param name="isLeave"></param>
    private void RefreshRoomMember(int chair, ClientProto.RoomMember member, bool isLeave)
    {
        // Rebuilds the member array instead of editing it in place. The array has a fixed length,
        // so a join or leave needs a new array that replaces roomEnterBody.memberlist.
        int memberCount = roomEnterBody.memberlist.Length;
        // The current members are copied into a list in array order, so the members that stay keep
        // their relative positions.
        List<ClientProto.RoomMember> members = new List<ClientProto.RoomMember>();
        for (int i = 0; i < memberCount; i++)
        {
            members.Add(roomEnterBody.memberlist[i]);
        }
        if (isLeave)
        {
            int removeIndex = -1;
            // Only the first member whose chair matches is removed. For example, chairs [0, 2, 3]
            // with chair 2 leaving become [0, 3]. If no chair matches, such as chair 5, the list
            // is unchanged, but the array is still replaced and event 6 is still fired.
            for (int i = 0; i < members.Count; i++)
            {
                if (members[i].chair == chair)
                {
                    removeIndex = i;
                    break;
                }
            }
            if (removeIndex >= 0)
            {
                members.RemoveAt(removeIndex);
            }
        }
        else
        {
            // A join is appended at the end without checking the chair. A member whose chair is
            // already present ends up listed twice.
            members.Add(member);
        }
        // A new array is assigned, so code still holding the old memberlist array keeps the old
        // contents.
        roomEnterBody.memberlist = members.ToArray();
        Singleton<GlobalEventNotify>.GetInstance().Fire(6, null);
    }

    /// <summary>
    /// 推送比牌结果
    /// </summary>
    /// <param name="a"></param>
    private void HandleCompareCardsResult(NetPacket a)
    {
        if (a != null)
        {
            // The compare-cards result is recorded through CheckLogicSeq and then fired as
            // Poker7Event subCmd 8 in compCards8.
            ClientProto.SC_CMD_GAME_MESSAGE returnResultObj = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            Poker7Proto.SC_SUBS_COMP_CARDS_RES broadCast = JsonUtility.FromJson<Poker7Proto.SC_SUBS_COMP_CARDS_RES>(returnResultObj.body.privatedata);
            Poker7Event resultObj;
            resultObj = new Poker7Event();
            resultObj.subCmd = 8;
            resultObj.compCards8 = broadCast;
            CheckLogicSeq(broadCast.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)resultObj);
        }
    }

    /// <summary>
    /// 推送Sakong停止下注
    /// </summary>
    /// <param name="a"></param>
    private void HandSakongStopBetNotify(NetPacket a)
    {
        if (a != null)
        {
            // Sakong stop-bet pushes become SakongEvent subCmd 9 with stopBet filled, after
            // CheckLogicSeq.
            ClientProto.SC_CMD_GAME_MESSAGE returnResultObj = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SAKONGProto.SC_SUBS_GAME_STOP_BET broadCast = JsonUtility.FromJson<SAKONGProto.SC_SUBS_GAME_STOP_BET>(returnResultObj.body.privatedata);
            SakongEvent resultObj;
            resultObj = new SakongEvent();
            resultObj.subCmd = 9;
            resultObj.stopBet = broadCast;
            CheckLogicSeq(broadCast.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)resultObj);
        }
    }

    /// <summary>
    /// Static, so it uses no instance state. It fires event 18 with a null payload and then calls
    /// PageManager.bas with the value of PageManager.zt().
    /// </summary>
    private static void HandleNetNotify(MessageBoxResult netEvent)
    {
        Singleton<GlobalEventNotify>.GetInstance().Fire(18, null);
        PageManager.bas(PageManager.zt());
    }

	#region 以下功能走大厅
	/// <summary>
	/// 接收Roulette历史记录
	/// </summary>
	/// <param name="a"></param>
	private void HandleRouletteTrend( NetPacket a)
	{
		
		if (a != null)
		{
			// The row history payload is fired as RouletteEvent subCmd 14 in field rowHistory.
			ClientProto.SC_CMD_GAME_MESSAGE returnResultObj = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			RouletteProto.SC_SUBS_QUERY_ROW_HISTORY subData = JsonUtility.FromJson<RouletteProto.SC_SUBS_QUERY_ROW_HISTORY>( returnResultObj.body.privatedata ); 
			RouletteEvent resultObj;
			resultObj = new RouletteEvent();
			resultObj.subCmd = 14;
			resultObj.rowHistory = subData;

			Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)resultObj);
		}

	}


	/// <summary>
	/// 查询银行存款
	/// </summary>
	/// <param name="a"></param>
	private void HandSCQueryBankDeposit( NetPacket a )
	{
		if ( a != null )
		{
			// Deposit and withdraw replies share event 20 and the BankNameLengthEvent class. This
			// handler fills only deposit, and HandQueryWithDrawResult fills only withdraw.
			ClientProto.SC_CMD_QUERY_BANK_DEPOSIT returnResultObj = a.Parse<ClientProto.SC_CMD_QUERY_BANK_DEPOSIT>();
			BankNameLengthEvent resultObj;
			resultObj = new BankNameLengthEvent();
			resultObj.deposit = returnResultObj;

			Singleton<GlobalEventNotify>.GetInstance().Fire( 20, (object)resultObj );
		}

	}

	/// <summary>
	/// 查询银行的取款记录
	/// </summary>
	/// <param name="a"></param>
	private void HandQueryWithDrawResult( NetPacket a )
	{
		if ( a != null )
		{
			// The withdraw record reply is parsed directly and put into the withdraw field of a
			// BankNameLengthEvent, then fired on event 20.
			ClientProto.SC_CMD_QUERY_BANK_WITHDRAW returnResultObj = a.Parse<ClientProto.SC_CMD_QUERY_BANK_WITHDRAW>();
			BankNameLengthEvent resultObj;
			resultObj = new BankNameLengthEvent();
			resultObj.withdraw = returnResultObj;

			Singleton<GlobalEventNotify>.GetInstance().Fire( 20, (object)resultObj );
		}
	}

	/// <summary>
	/// The reply is parsed as SC_CMD_INSERT_BANK and fired in a BankDepositEvent on event 21.
	/// </summary>
	private void HandSCWithDrawChansResult( NetPacket a )
	{
		if ( a != null )
		{
			ClientProto.SC_CMD_INSERT_BANK returnResultObj = a.Parse<ClientProto.SC_CMD_INSERT_BANK>();
			BankDepositEvent resultObj;
			resultObj = new BankDepositEvent();
			resultObj.insertBank = returnResultObj;

			Singleton<GlobalEventNotify>.GetInstance().Fire( 21, (object)resultObj );
		}
	}
	/// <summary>
	/// 房间列表信息
	/// </summary>
	/// <param name="receiveData"></param>
	private void HandQueryRoomList( NetPacket receiveData )
	{
		// PageManager.bas(PageManager.sn) runs before the null check. The room list is then
		// decoded from privatedata as a Sicbo room list and fired on event 32.
		PageManager.bas(PageManager.sn);
		
		print( "HandQueryRoomListEvent_Obsato ok" );

		if ( receiveData != null )
		{
			ClientProto.SC_CMD_GAME_MESSAGE returnResultObj = receiveData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			SICBOProto.SC_SUBS_QUERY_ROOMLIST broadCast = JsonUtility.FromJson<SICBOProto.SC_SUBS_QUERY_ROOMLIST>( returnResultObj.body.privatedata );

			SicboRoomListEvent resultObj = new SicboRoomListEvent ();
			resultObj.roomList = broadCast;

			Singleton<GlobalEventNotify>.GetInstance().Fire( 32, (object)resultObj );
		}
	}

	/// <summary>
	/// The bank rule reply is parsed directly and fired as a BankRuleEvent on event 28, with the
	/// whole parsed object in rule.
	/// </summary>
	private void HandQueryBankConfig( NetPacket receiveData )
	{
		if ( receiveData != null )
		{
			ClientProto.SC_CMD_BANK_RULE returnResultObj = receiveData.Parse<ClientProto.SC_CMD_BANK_RULE>();
			BankRuleEvent resultObj = new BankRuleEvent ();
			resultObj.rule =  returnResultObj;
			 
			Singleton<GlobalEventNotify>.GetInstance().Fire( 28, resultObj );
		}
	}
	#endregion
}
