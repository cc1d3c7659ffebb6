/*
 * Defines the serializable envelopes for lobby-level game traffic: a per-game message whose body
 * carries game data in the privatedata string, the single-game global message with gameId,
 * subMsgId and a subMsg string, history queries, slot-info and word queries, chip purchase and
 * lottery results. Inner game data travels only as strings in privatedata or subMsg, so reading it
 * takes two steps: first the envelope, then that string, chosen by gameid or gameId and the
 * sub-id.
 */
using System;
using System.Collections.Generic;

namespace ClientProto
{
    [Serializable]
    public class CS_CMD_ANSWER_GAMEHISTORY
    {
        /// <summary>
        /// historylist is a List&lt;string&gt;, while SC_CMD_QUERY_GAMEHISTORY_body.hisList is a
        /// string[].
        /// </summary>
        public List<string> historylist;
    }

    [Serializable]
    public class CS_CMD_GAME_MESSAGE
    {
        public int cmd;

        public string gameid;

        /// <summary>
        /// subcmd is sent outside the body, and the body holds only the privatedata string.
        /// </summary>
        public int subcmd;

        public CS_CMD_GAME_MESSAGE_body body;
    }

    [Serializable]
    public class CS_CMD_GAME_MESSAGE_body
    {
        public string privatedata;
    }

    [Serializable]
    public class CS_CMD_LOBBY_QUERY_SOLTINFO
    {
        public int cmd;
    }

    [Serializable]
    public class CS_CMD_LOBBY_WORD_GAME
    {
        public int cmd;

        public CS_CMD_LOBBY_WORD_GAME_body body;
    }

    [Serializable]
    public class CS_CMD_LOBBY_WORD_GAME_body
    {
        public string gameId;
    }

    [Serializable]
    public class CS_CMD_QUERY_GAMEHISTORY
    {
        public int cmd;

        public string gameid;
    }

    [Serializable]
    public class CS_CMD_QUERY_GAMEHISTORY_POKER7
    {
        /// <summary>
        /// cmd is typed CommandId here, unlike the int cmd of every other request in this
        /// namespace.
        /// </summary>
        public CommandId cmd;

        public string gameid;

        public int roomid;
    }

    [Serializable]
    public class CS_CMD_SINGLG_GAME_GLOBAL_MSG
    {
        public int cmd;

        public CS_CMD_SINGLG_GAME_GLOBAL_MSG_body body;
    }

    [Serializable]
    public class CS_CMD_SINGLG_GAME_GLOBAL_MSG_body
    {
        public string gameId;

        public string subMsg;

        /// <summary>
        /// subMsgId sits beside gameId and the subMsg string, so the inner string can be read
        /// without knowing its type up front.
        /// </summary>
        public int subMsgId;
    }

    [Serializable]
    public class CS_SUBS_ADD_CHIPS
    {
        /// <summary>
        /// The purchase request sends productId, receipt and transactionID as strings, and
        /// SC_SUBS_ADD_CHIPS answers with addMoney and balance as long.
        /// </summary>
        public int cmd;

        public string productId;

        public string receipt;

        public string transactionID;
    }

    [Serializable]
    public class CS_SUBS_HOME_RESULT_RES
    {
        public List<winNumber_Lottery> lotteryResult;
    }

    [Serializable]
    public class CS_SUBS_LOBBY_WORD_7POKER
    {
        public int cmd;
    }

    [Serializable]
    public class SC_CMD_GAME_MESSAGE
    {
        public string gameid;

        public int subcmd;

        public SC_CMD_GAME_MESSAGE_body body;
    }

    [Serializable]
    public class SC_CMD_GAME_MESSAGE_body
    {
        public string privatedata;
    }

    [Serializable]
    public class SC_CMD_LOBBY_QUERY_SOLTINFO
    {
        public SC_CMD_LOBBY_QUERY_SOLTINFO_body body;
    }

    [Serializable]
    public class SC_CMD_LOBBY_QUERY_SOLTINFO_body
    {
        /// <summary>
        /// Each SoltUnitInfo pairs a gameId with an int playerCnt and a privateData string.
        /// </summary>
        public SoltUnitInfo[] soltList;
    }

    [Serializable]
    public class SC_CMD_LOBBY_WORD_GAME
    {
        public SC_CMD_LOBBY_WORD_GAME_body body;
    }

    [Serializable]
    public class SC_CMD_LOBBY_WORD_GAME_body
    {
        public string word;
    }

    [Serializable]
    public class SC_CMD_QUERY_GAMEHISTORY
    {
        public SC_CMD_QUERY_GAMEHISTORY_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_GAMEHISTORY_body
    {
        public string[] hisList;
    }

    [Serializable]
    public class SC_CMD_QUERY_GAMEHISTORY_POKER7
    {
        /// <summary>
        /// The POKER7 history reply is a flat List&lt;string&gt; with no body wrapper, unlike
        /// SC_CMD_QUERY_GAMEHISTORY.
        /// </summary>
        public List<string> history;
    }

    [Serializable]
    public class SC_CMD_SINGLG_GAME_GLOBAL_MSG
    {
        public SC_CMD_SINGLG_GAME_GLOBAL_MSG_body body;
    }

    [Serializable]
    public class SC_CMD_SINGLG_GAME_GLOBAL_MSG_body
    {
        public string gameId;

        public string subMsg;

        public int subMsgId;
    }

    [Serializable]
    public class SC_SUBS_ADD_CHIPS
    {
        public long addMoney;

        public long balance;
    }

    [Serializable]
    public class SC_SUBS_LOBBY_WORD_7POKER
    {
        public string word;
    }

    [Serializable]
    public class SoltUnitInfo
    {
        public string gameId;

        public int playerCnt;

        /// <summary>
        /// privateData uses a capital D, while the message bodies use privatedata; the two are
        /// distinct keys.
        /// </summary>
        public string privateData;
    }
}
