/*
 * Defines the serializable messages for the BirdsParty slot game: room list, balance refresh, bet
 * change, spin request and result, free-game result, leave notice, reconnect snapshot and room
 * history detail. A spin result sends the whole board as SymbolInfo cells and each elimination of
 * the cascade as a DelSymbolList with its own winScore, kept apart from the round total
 * iTotalWinScore. The stage fields curStage, curStageSymbol, curStageSymbolCnt and
 * curStageSymbolTotal appear in both result messages and again in StageInfo inside TableInfo.
 * History records keep base-game and free-game details as strings that need a second parse.
 */
using System;
using GameState = Evrolia.GameState;

namespace BirdsPartyProto
{
    #region 结构

    [Serializable]
    public class RoomUnit
    {
        public Int32 roomId;
        public String playerName;
        public bool bIsCanPlay;//允许登录
    };

    [Serializable]
    public class SC_SUBS_QUERY_ROOMLIST
    {
        public Int32 roomType;
        public RoomUnit[] roomList;//当前机种下的所有子房间信息
        public String willShowMessage;
        public Int32[] roomTypeList;//我们的房间类型列表
        public long showJetton;	//大厅显示的玩家金币数
    };

    [Serializable]
    public class SC_SUBS_REFRESH_BALANCE
    {
        public long allPacketJetton;
        public Int32 logicSeq;
    };

    /// <summary>
    /// Auto-play count push; LobbyManager only forwards it and no field of it is read yet.
    /// </summary>
    [Serializable]
    public class SC_SUBS_SET_AUTO_TIMES
    {
    };

    [Serializable]
    public class CS_SUBS_BROAD_CHANGE_BET
    {
        public Int32 bet;
    };

    [Serializable]
    public class SC_SUBS_BROAD_CHANGE_BET
    {
        /// <summary>
        /// The server echo adds logicSeq to the bet it reports back.
        /// </summary>
        public Int32 bet;
        public Int32 logicSeq;
    };

    [Serializable]
    public class CS_SUBS_GAME_START
    {
        public Int32 LineCount;
        public Int32 iBet;//下注额度
        public bool bIsAuto;//如果自动旋转，传true，手动旋转传false
    };

    /// <summary>
    /// One cell of the board: posx is the column, posy the row, symbol the symbol id.
    /// </summary>
    [Serializable]
    public class SymbolInfo
    {
        public Int32 posx;
        public Int32 posy;
        public Int32 symbol;
    };

    /// <summary>
    /// One elimination of a cascade: the cells removed and what they won.
    /// </summary>
    [Serializable]
    public class DelSymbolList
    {
        public SymbolInfo[] allPoint;
        /// <summary>
        /// winScore is Int64 per elimination, while the stake iBet in the result is Int32.
        /// </summary>
        public Int64 winScore;
    };

    [Serializable]
    public class SC_SUBS_GAME_START
    {
        public SymbolInfo[] allSymbol;//这局的整个盘面
        public DelSymbolList[] delInfo;//每次消除的信息
        public Int64 iTotalWinScore;//这一局赢了多少钱
        public bool bHaveSmallGame;//是否有小游戏
        public Int32 iBet;//本局下注多少钱
        public Int32 lastStage;//开始时的关卡
        public Int32 curStage;//结束时的关卡
        public Int32 curStageSymbol;
        public Int32 curStageSymbolCnt;
        public Int32 curStageSymbolTotal;
        /// <summary>
        /// freeGameOverride appears in both spin results and again in the history's GameGraphEx.
        /// </summary>
        public Int32 freeGameOverride;
        /// <summary>
        /// periode is Int64 here and in the history request and reply bodies, while GameRecord.gi
        /// is a string.
        /// </summary>
        public Int64 periode;//gameuid
        public Int64 curJetton;//干币总数
        public Int32 logicSeq;
    };

    [Serializable]
    public class SC_SUBS_GAME_SMALLGAME_START
    {
        public Int32 curUseFreeTimes;//第几次freegame
        public Int32 curTotalFreeTimes;//total由几次freegame
        public bool bAddSmallGame;//这局是否新增加了小游戏
        /// <summary>
        /// allSymbol and delInfo use the same types as the base spin, so one board and cascade
        /// handler can read both results.
        /// </summary>
        public SymbolInfo[] allSymbol;
        public DelSymbolList[] delInfo;
        public Int64 iTotalWinScore;//free总共赢了多少钱
        public Int32 curStage;
        public Int32 curStageSymbol;
        public Int32 curStageSymbolCnt;
        public Int32 curStageSymbolTotal;
        public Int32 freeGameOverride;
        public Int64 curJetton;
        public Int32 logicSeq;
    };

    [Serializable]
    public class SC_SUBS_LEAVE
    {
        public bool result;//true 正常退出，false 玩家逃跑
        public String levelPlayerId; //当result为true有效
        public long jetton; //当result为true的时候有效！玩家离开后的剩余金额
        public String reason;// 当result为false的时候有效！玩家逃跑原因
        public bool bMustOut;
    };

    /*
    * 场景切换相关
    */
    [Serializable]
    public class FreeGame_Scene
    {
        public Int64 totalWin;//总赢多少钱
        public Int32 curFreeTimes;//当前第几次freegame
        public Int32 TotalFreeTimes;//总共几次freegame
    };

    [Serializable]
    public class StageInfo
    {
        public Int32 curStage;//当前关卡
        public Int32 curStageSymbol;
        public Int32 curStageSymbolCnt;
        public Int32 curStageSymbolTotal;
    };

    [Serializable]
    public class TableInfo
    {
        public Int64 gameUniqueId;//游戏唯一ID
        /// <summary>
        /// gameStatus is typed as the aliased Evrolia.GameState rather than an int.
        /// </summary>
        public GameState gameStatus;//当前游戏状态
        public Int32 logicSeq;
        public Int32 playerState;
        /// <summary>
        /// lastSubMessage and sceneInfo are plain strings, so whatever they hold needs its own
        /// parse after TableInfo.
        /// </summary>
        public String lastSubMessage;//服务器上次发的消息
        public String sceneInfo; //当前场景
        public Int32 betCnt;//押注额
        public Int32 roomType;//房间类型
        public Int32[] betArry;//押注数列表
        /// <summary>
        /// stageInfo repeats the four stage fields of the spin results as one nested object.
        /// </summary>
        public StageInfo stageInfo;
    };

    /*
    * 历史记录
    */
    [Serializable]
    public class WinInfo
    {
        public Int32[] da;//[1] 图案, [2] 个数
    };

    [Serializable]
    public class GameGraphEx
    {
        public bool isWin;
        public Int64 totalScore;
        public WinInfo[] winInfo;
        public bool bF;//是否触发了freegame
        public Int32 freeGameOverride;
    };

    [Serializable]
    public class GameRecord
    {
        public String gi;//游戏ID
        public String pe;//玩家名
        public Int32 we;//赢分,单位百分之一
        /// <summary>
        /// Worked example: a stored bet of 250 stands for 2.50, and a we of 1000 stands for 10.00.
        /// </summary>
        public Int32 bet;//下注,单位百分之一
        public Int64 tp;//完成时间
        /// <summary>
        /// be and ft are strings, not GameGraphEx objects, so each one is parsed separately after
        /// the GameRecord itself; ft holds one string per free game.
        /// </summary>
        public String be;//base game的GameGraphEx
        public string[] ft;//每局freegame的GameGraphEx
    };

    [Serializable]
    public class CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body
    {
        public Int32 roomId;	//房间ID
        public long periode;
    };

    [Serializable]
    public class CS_SUBS_QUERY_ROOM_HISTROY_DETAIL
    {
        /// <summary>
        /// The request carries cmd beside its body, while the reply wraps only a body.
        /// </summary>
        public Int32 cmd;
        public CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body body;
    };

    [Serializable]
    public class SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body
    {
        public Int32 roomId;	//房间ID
        public long periode;
        /// <summary>
        /// The reply echoes roomId and periode from the request and adds the single GameRecord in
        /// recode.
        /// </summary>
        public GameRecord recode;
    };

    [Serializable]
    public class SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL
    {
        public SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body body;
    };
    #endregion
}
