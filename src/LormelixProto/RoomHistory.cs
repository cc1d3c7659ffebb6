/*
 * Request and reply shapes for fetching the game history of one room, keyed by room id and period.
 * The reply repeats both keys next to a single GameRecord.
 */
using System;

namespace LormelixProto
{
    /// <summary>
    /// Sub-message ids of game "25" sent inside CMD_SINGLG_GAME_GLOBAL_MSG.
    /// </summary>
    public static class Command
    {
        public const int CS_SUBS_QUERY_ROOM_HISTROY_DETAIL = 17;
    }

    [Serializable]
    //查询某个房间的玩家游戏历史
    public class CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body
    {
        public Int32 roomId;	//房间ID
        public long periode;
    };

    [Serializable]
    public class CS_SUBS_QUERY_ROOM_HISTROY_DETAIL
    {
        public Int32 cmd;
        public CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body body;
    };

    [Serializable]
    public class GameRecord
    {
        public String pe;//玩家名
        public Int32 we;//赢分
        public Int64 tp;//完成时间
        public String be;//BaseGameRecord
    };

    [Serializable]
    public class SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body
    {
        public Int32 roomId;	//房间ID
        public long periode;
        /// <summary>
        /// The field is spelled recode. Serialization matches field names exactly, so renaming it
        /// stops the player record from being filled.
        /// </summary>
        public GameRecord recode;
    };

    [Serializable]
    public class SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL
    {
        public SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body body;
    };
}
