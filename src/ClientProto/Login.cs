/*
 * Request and reply shapes for login, registration, reconnect, heartbeat and the lobby queries
 * made right after login, exchanged as JSON through Unity's JsonUtility. Request types (CS_
 * prefix) carry an int cmd, which the sender sets before serializing, and put any arguments in a
 * nested body object. Reply types (SC_ prefix) are parsed from a packet and hold their data under
 * body, or at the top level when they have no body. Every type is [Serializable] with public
 * fields, because JsonUtility maps only such fields and matches them by exact name. A key missing
 * from the JSON leaves its field at the default: null, 0 or false.
 */
using System;

namespace ClientProto
{
    [Serializable]
    public class AccountBaseInfo
    {
        /// <summary>
        /// Account summary nested in SC_CMD_LOGIN_body.data. coin is a long, so balances beyond the
        /// int range survive parsing, unlike the int fields elsewhere in this file.
        /// </summary>
        public long coin;

        public string icon;

        public string id;

        public string name;

        public string token;
    }

    [Serializable]
    public class CS_CMD_LOGIN
    {
        public int cmd;

        public CS_CMD_LOGIN_body body;
    }

    [Serializable]
    public class CS_CMD_LOGIN_body
    {
        public string account;

        public string appId;

        public string deviceToken;

        public bool isLoginTwice;

        public string language;

        public string media;

        public string password;

        public int version;

        public bool website;
    }

    [Serializable]
    public class CS_CMD_LOGIN_OUT
    {
        /// <summary>
        /// Logout sends only the command id, so no body type exists for it. CS_CMD_REVERT_GAME
        /// below follows the same cmd-only shape.
        /// </summary>
        public int cmd;
    }

    [Serializable]
    public class CS_CMD_QUERY_CURRENTFIXROOM
    {
        public int cmd;

        public CS_CMD_QUERY_CURRENTFIXROOM_body body;
    }

    [Serializable]
    public class CS_CMD_QUERY_CURRENTFIXROOM_body
    {
        public string gameid;
    }

    [Serializable]
    public class CS_CMD_RECONNECT_LOGIN
    {
        public int cmd;

        public CS_CMD_RECONNECT_LOGIN_body body;
    }

    [Serializable]
    public class CS_CMD_RECONNECT_LOGIN_body
    {
        public string gameid;

        public string playerId;

        public string token;
    }

    [Serializable]
    public class CS_CMD_REGISTER
    {
        public int cmd;

        public CS_CMD_REGISTER_body body;
    }

    [Serializable]
    public class CS_CMD_REGISTER_body
    {
        public string account;

        public string appid;

        public string email;

        public string language;

        public string media;

        public string password;

        public string phone;

        public int version;

        public bool website;
    }

    [Serializable]
    public class CS_CMD_REVERT_GAME
    {
        public int cmd;
    }

    [Serializable]
    public class CS_CMD_RULES_NEWS
    {
        public int cmd;

        public CS_CMD_RULES_NEWS_body body;
    }

    [Serializable]
    public class CS_CMD_RULES_NEWS_body
    {
        public bool isRules;
    }

    [Serializable]
    public class CS_GET_URL_AD
    {
        public int cmd;

        public string appId;
    }

    [Serializable]
    public class CS_HEARTBEAT
    {
        public int cmd;

        /// <summary>
        /// logicSeq shares its name with the sequence numbers that the game bodies carry and that
        /// LobbyManager handlers pass to CheckLogicSeq.
        /// </summary>
        public int isInRoom;

        public int logicSeq;
    }

    [Serializable]
    public class CS_LANGUAGE_CHOOSE
    {
        public int cmd;

        public string language;
    }

    [Serializable]
    public class GameListItem
    {
        public string gameid;

        public string name;
    }

    [Serializable]
    public class SC_CMD_GAMELIST
    {
        /// <summary>
        /// SC_ types declare no cmd field, so JsonUtility drops any such key while parsing and
        /// keeps only body.
        /// </summary>
        public SC_CMD_GAMELIST_body body;
    }

    [Serializable]
    public class SC_CMD_GAMELIST_body
    {
        public GameListItem[] gamelist;
    }

    [Serializable]
    public class SC_CMD_KICK_RELOGIN
    {
        /// <summary>
        /// Kick notice without a body wrapper: reason and reasonStr sit at the top level of the
        /// JSON.
        /// </summary>
        public int reason;

        public string reasonStr;
    }

    [Serializable]
    public class SC_CMD_LOGIN
    {
        public SC_CMD_LOGIN_body body;
    }

    [Serializable]
    public class SC_CMD_LOGIN_body
    {
        /// <summary>
        /// result and errmsg report the outcome. gameId and newIconGameId are int arrays that
        /// JsonUtility fills from JSON arrays; an absent key leaves them null, so readers must
        /// check before indexing.
        /// </summary>
        public int centerGameId;

        public AccountBaseInfo data;

        public string errmsg;

        public string gameDownloadUrlBase;

        public int[] gameId;

        public bool isChips;

        public bool isShowCashier;

        public bool isShowChat;

        public bool isShowChat_game5;

        public string logoUrl;

        public int[] newIconGameId;

        public bool result;

        public string updateUrl;
    }

    [Serializable]
    public class SC_CMD_QUERY_CURRENTFIXROOM
    {
        public SC_CMD_QUERY_CURRENTFIXROOM_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_CURRENTFIXROOM_body
    {
        public string gameid;

        public bool isInRoom;

        public string roomid;
    }

    [Serializable]
    public class SC_CMD_RECONNECT_LOGIN
    {
        public SC_CMD_RECONNECT_LOGIN_body body;
    }

    [Serializable]
    public class SC_CMD_RECONNECT_LOGIN_body
    {
        /// <summary>
        /// Reconnect reply: only two flags, with no error text, unlike the login and register
        /// replies.
        /// </summary>
        public bool isBindServer;

        public bool result;
    }

    [Serializable]
    public class SC_CMD_REGISTER
    {
        public SC_CMD_REGISTER_body body;
    }

    [Serializable]
    public class SC_CMD_REGISTER_body
    {
        public string errmsg;

        public bool result;
    }

    [Serializable]
    public class SC_CMD_RULES_NEWS
    {
        public SC_CMD_RULES_NEWS_body body;
    }

    [Serializable]
    public class SC_CMD_RULES_NEWS_body
    {
        public string content;

        public bool isRules;

        public bool result;
    }

    [Serializable]
    public class SC_CMD_SERVERLIST
    {
        public SC_CMD_SERVERLIST_body body;
    }

    /// <summary>
    /// Has no fields, so every key under body is discarded when this reply is parsed.
    /// </summary>
    [Serializable]
    public class SC_CMD_SERVERLIST_body
    {
    }

    [Serializable]
    public class SC_GET_URL_AD
    {
        /// <summary>
        /// Top-level fields like SC_CMD_KICK_RELOGIN. The request CS_GET_URL_AD likewise puts appId
        /// beside cmd instead of inside a body.
        /// </summary>
        public bool isShow;

        public string url;
    }
}
