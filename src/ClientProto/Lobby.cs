/*
 * Defines the serializable messages for the lobby: head icon, nickname and password changes, chat,
 * jackpot queries, jackpot push and win list, mailbox query, read and send, unread-mail count and
 * marquee and rolling broadcasts. Requests carry a cmd and a *_body class, and replies wrap only a
 * body, with a few exceptions: the mailbox requests use a uint cmd, SC_CMD_JACKPOT_PUSH carries
 * its own cmd, and SC_SUBS_QUERY_MAIL_ISREAD and SC_CMD_JACKPOT_BUY_FALSE have no body. Replies
 * that can fail report a bool result, mostly with errmsg.
 */
using System;

namespace ClientProto
{
    [Serializable]
    public class chatContent
    {
        /// <summary>
        /// chatContent is shared by the chat request and reply, so tent and type arrive unchanged;
        /// the reply adds playerId.
        /// </summary>
        public string tent;

        public int type;
    }

    [Serializable]
    public class CS_CMD_CHANGE_HEAD
    {
        public int cmd;

        public CS_CMD_CHANGE_HEAD_body body;
    }

    [Serializable]
    public class CS_CMD_CHANGE_HEAD_body
    {
        public string headicon;
    }

    [Serializable]
    public class CS_CMD_CHANGE_NICKNAME
    {
        public int cmd;

        public CS_CMD_CHANGE_NICKNAME_body body;
    }

    [Serializable]
    public class CS_CMD_CHANGE_NICKNAME_body
    {
        public string nickName;
    }

    [Serializable]
    public class CS_CMD_CHANGE_PASSWD
    {
        public int cmd;

        public CS_CMD_CHANGE_PASSWD_body body;
    }

    [Serializable]
    public class CS_CMD_CHANGE_PASSWD_body
    {
        /// <summary>
        /// The old and new passwords travel together in one body.
        /// </summary>
        public string newpasswd;

        public string oldpasswd;
    }

    [Serializable]
    public class CS_CMD_CHAT
    {
        public int cmd;

        public CS_CMD_CHAT_body body;
    }

    [Serializable]
    public class CS_CMD_CHAT_body
    {
        public chatContent content;
    }

    [Serializable]
    public class CS_CMD_QUERY_JACKPOT
    {
        public int cmd;
    }

    [Serializable]
    public class CS_CMD_QUERY_JACKPOT_WINLIST
    {
        public int cmd;

        public CS_CMD_QUERY_JACKPOT_WINLIST_body body;
    }

    [Serializable]
    public class CS_CMD_QUERY_JACKPOT_WINLIST_body
    {
        public string gameid;
    }

    [Serializable]
    public class CS_CMD_QUERY_MAILBOX
    {
        /// <summary>
        /// cmd is a uint in both mailbox requests, unlike the int cmd of the other requests here.
        /// </summary>
        public uint cmd;

        public CS_CMD_QUERY_MAILBOX_body body;
    }

    [Serializable]
    public class CS_CMD_QUERY_MAILBOX_body
    {
        /// <summary>
        /// The mailbox reply echoes isInBox beside the mailList.
        /// </summary>
        public bool isInBox;
    }

    [Serializable]
    public class CS_CMD_READ_MAIL
    {
        public uint cmd;

        public CS_CMD_READ_MAIL_body body;
    }

    [Serializable]
    public class CS_CMD_READ_MAIL_body
    {
        public bool isRead;

        /// <summary>
        /// The read-mail reply echoes mailId and isRead and adds result and errmsg.
        /// </summary>
        public string mailId;
    }

    [Serializable]
    public class CS_CMD_SEND_MAIL
    {
        public int cmd;

        public CS_CMD_SEND_MAIL_body body;
    }

    [Serializable]
    public class CS_CMD_SEND_MAIL_body
    {
        public string message;

        public string title;
    }

    [Serializable]
    public class CS_SUBS_QUERY_MAIL_ISREAD
    {
        public int cmd;
    }

    [Serializable]
    public class JackPotGroup
    {
        public JackPotItem[] itemList;

        public int nextSaveIndex;

        /// <summary>
        /// jackPotType is an int sitting beside itemList and nextSaveIndex.
        /// </summary>
        public int jackPotType;
    }

    [Serializable]
    public class JackPotItem
    {
        public string date;

        public string name;

        public int roomId;

        /// <summary>
        /// win is long while roomId is int.
        /// </summary>
        public long win;
    }

    [Serializable]
    public class MailItem
    {
        public string date;

        public string information;

        /// <summary>
        /// isReaded lets a mailbox reply mark each MailItem as read or unread.
        /// </summary>
        public bool isReaded;

        public string mailid;

        public string title;
    }

    [Serializable]
    public class SC_CMD_CHANGE_HEAD
    {
        public SC_CMD_CHANGE_HEAD_body body;
    }

    [Serializable]
    public class SC_CMD_CHANGE_HEAD_body
    {
        public string headicon;
    }

    [Serializable]
    public class SC_CMD_CHANGE_NICKNAME
    {
        public SC_CMD_CHANGE_NICKNAME_body body;
    }

    [Serializable]
    public class SC_CMD_CHANGE_NICKNAME_body
    {
        public string nickName;

        public bool result;
    }

    [Serializable]
    public class SC_CMD_CHANGE_PASSWD
    {
        public SC_CMD_CHANGE_PASSWD_body body;
    }

    [Serializable]
    public class SC_CMD_CHANGE_PASSWD_body
    {
        public string errmsg;

        public bool result;
    }

    [Serializable]
    public class SC_CMD_CHAT
    {
        public SC_CMD_CHAT_body body;
    }

    [Serializable]
    public class SC_CMD_CHAT_body
    {
        public chatContent content;

        public string playerId;
    }

    /// <summary>
    /// Has no fields, so receiving the message is all it reports.
    /// </summary>
    [Serializable]
    public class SC_CMD_JACKPOT_BUY_FALSE
    {
    }

    [Serializable]
    public class SC_CMD_JACKPOT_PUSH
    {
        /// <summary>
        /// Unlike the other SC_CMD replies here, this push carries a cmd beside its body.
        /// </summary>
        public int cmd;

        public SC_CMD_JACKPOT_PUSH_body body;
    }

    [Serializable]
    public class SC_CMD_JACKPOT_PUSH_body
    {
        /// <summary>
        /// coin is a long amount paired with a name string.
        /// </summary>
        public long coin;

        public string name;
    }

    [Serializable]
    public class SC_CMD_MARQUEE_MSG
    {
        public SC_CMD_MARQUEE_MSG_body body;
    }

    [Serializable]
    public class SC_CMD_MARQUEE_MSG_body
    {
        public string gameid;

        /// <summary>
        /// szParamList is a string array delivered with tmpId and gameid in the same body.
        /// </summary>
        public string[] szParamList;

        public int tmpId;
    }

    [Serializable]
    public class SC_CMD_QUERY_JACKPOT
    {
        public SC_CMD_QUERY_JACKPOT_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_JACKPOT_body
    {
        /// <summary>
        /// jackpot is a long amount paired with a name string.
        /// </summary>
        public long jackpot;

        public string name;
    }

    [Serializable]
    public class SC_CMD_QUERY_JACKPOT_WINLIST
    {
        public SC_CMD_QUERY_JACKPOT_WINLIST_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_JACKPOT_WINLIST_body
    {
        /// <summary>
        /// The win list arrives as an array of JackPotGroup, each holding its own itemList.
        /// </summary>
        public JackPotGroup[] jackpotGroupList;
    }

    [Serializable]
    public class SC_CMD_QUERY_MAILBOX
    {
        public SC_CMD_QUERY_MAILBOX_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_MAILBOX_body
    {
        public bool isInBox;

        public MailItem[] mailList;
    }

    [Serializable]
    public class SC_CMD_READ_MAIL
    {
        public SC_CMD_READ_MAIL_body body;
    }

    [Serializable]
    public class SC_CMD_READ_MAIL_body
    {
        public string errmsg;

        public bool isRead;

        public string mailId;

        public bool result;
    }

    [Serializable]
    public class SC_CMD_ROLLING_BROADMSG
    {
        public SC_CMD_ROLLING_BROADMSG_body body;
    }

    [Serializable]
    public class SC_CMD_ROLLING_BROADMSG_body
    {
        public string msg;
    }

    [Serializable]
    public class SC_CMD_SEND_MAIL
    {
        public SC_CMD_SEND_MAIL_body body;
    }

    [Serializable]
    public class SC_CMD_SEND_MAIL_body
    {
        public string errmsg;

        public bool result;
    }

    [Serializable]
    public class SC_SUBS_QUERY_MAIL_ISREAD
    {
        public bool isHaveUnreadMail;

        /// <summary>
        /// The unread-mail reply is flat, with no body, and sends the flag and the count as
        /// separate fields.
        /// </summary>
        public int unreadMailCount;
    }
}
