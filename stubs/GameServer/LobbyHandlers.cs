// The stand-in game server, not the real one: the lobby's requests (jackpot, balance, unread mail, profile, notices).
using System;
using ClientProto;
using JsonUtility = UnityEngine.JsonUtility;

namespace GameServer
{
    public static class LobbyHandlers
    {
        /// <summary>
        /// The shared jackpot and the name of its last winner, as the lobby's ticker shows them.
        /// No game has added to it yet.
        /// </summary>
        public static long Jackpot;

        public static string JackpotWinner = string.Empty;

        public static void Register()
        {
            Server.Commands[CommandId.CMD_QUERY_JACKPOT] = QueryJackpot;
            Server.Commands[CommandId.CMD_QUERY_JACKPOT_WINLIST] = QueryJackpotWinList;
            Server.Commands[CommandId.CMD_CHECK_BALANCE] = CheckBalance;
            Server.Commands[CommandId.CMD_LOBBY_QUERY_MAIL_ISREAD] = QueryMailIsRead;
            Server.Commands[CommandId.CMD_CHANGE_HEAD] = ChangeHead;
            Server.Commands[CommandId.CMD_CHANGE_PASSWD] = ChangePassword;
            Server.Commands[CommandId.CMD_CHANGE_NICKNAME] = ChangeNickname;
            Server.Commands[CommandId.CMD_QUERY_RULES_NEWS] = QueryRulesNews;
        }

        private static void QueryJackpot(Session session, string json)
        {
            SC_CMD_QUERY_JACKPOT reply = new SC_CMD_QUERY_JACKPOT();
            reply.body = new SC_CMD_QUERY_JACKPOT_body();
            reply.body.jackpot = Jackpot;
            reply.body.name = JackpotWinner;
            session.Send(CommandId.CMD_QUERY_JACKPOT, reply);
        }

        /// <summary>
        /// No jackpot has been won yet, so the list is empty.
        /// </summary>
        private static void QueryJackpotWinList(Session session, string json)
        {
            SC_CMD_QUERY_JACKPOT_WINLIST reply = new SC_CMD_QUERY_JACKPOT_WINLIST();
            reply.body = new SC_CMD_QUERY_JACKPOT_WINLIST_body();
            reply.body.jackpotGroupList = new JackPotGroup[0];
            session.Send(CommandId.CMD_QUERY_JACKPOT_WINLIST, reply);
        }

        private static void CheckBalance(Session session, string json)
        {
            SC_CMD_CHECK_BALANCE reply = new SC_CMD_CHECK_BALANCE();
            reply.body = new SC_CMD_CHECK_BALANCE_body();
            reply.body.balance = session.Account.Coin;
            session.Send(CommandId.CMD_CHECK_BALANCE, reply);
        }

        private static void QueryMailIsRead(Session session, string json)
        {
            SC_SUBS_QUERY_MAIL_ISREAD reply = new SC_SUBS_QUERY_MAIL_ISREAD();
            reply.unreadMailCount = session.Account.Inbox.FindAll(mail => !mail.isReaded).Count;
            reply.isHaveUnreadMail = reply.unreadMailCount > 0;
            session.Send(CommandId.CMD_LOBBY_QUERY_MAIL_ISREAD, reply);
        }

        private static void ChangeHead(Session session, string json)
        {
            CS_CMD_CHANGE_HEAD request = JsonUtility.FromJson<CS_CMD_CHANGE_HEAD>(json);
            session.Account.Icon = request.body.headicon;
            SC_CMD_CHANGE_HEAD reply = new SC_CMD_CHANGE_HEAD();
            reply.body = new SC_CMD_CHANGE_HEAD_body();
            reply.body.headicon = session.Account.Icon;
            session.Send(CommandId.CMD_CHANGE_HEAD, reply);
        }

        private static void ChangePassword(Session session, string json)
        {
            CS_CMD_CHANGE_PASSWD request = JsonUtility.FromJson<CS_CMD_CHANGE_PASSWD>(json);
            SC_CMD_CHANGE_PASSWD reply = new SC_CMD_CHANGE_PASSWD();
            reply.body = new SC_CMD_CHANGE_PASSWD_body();
            if (request.body.oldpasswd == session.Account.Password)
            {
                session.Account.Password = request.body.newpasswd;
                reply.body.result = true;
                reply.body.errmsg = string.Empty;
            }
            else
            {
                reply.body.result = false;
                reply.body.errmsg = "Wrong password";
            }
            session.Send(CommandId.CMD_CHANGE_PASSWD, reply);
        }

        /// <summary>
        /// A name another player has is refused.
        /// </summary>
        private static void ChangeNickname(Session session, string json)
        {
            CS_CMD_CHANGE_NICKNAME request = JsonUtility.FromJson<CS_CMD_CHANGE_NICKNAME>(json);
            SC_CMD_CHANGE_NICKNAME reply = new SC_CMD_CHANGE_NICKNAME();
            reply.body = new SC_CMD_CHANGE_NICKNAME_body();
            reply.body.nickName = request.body.nickName;
            reply.body.result = request.body.nickName == session.Account.Name || !Accounts.NameTaken(request.body.nickName);
            if (reply.body.result)
            {
                session.Account.Name = request.body.nickName;
            }
            session.Send(CommandId.CMD_CHANGE_NICKNAME, reply);
        }

        /// <summary>
        /// The stand-in has no rules or news text.
        /// </summary>
        private static void QueryRulesNews(Session session, string json)
        {
            CS_CMD_RULES_NEWS request = JsonUtility.FromJson<CS_CMD_RULES_NEWS>(json);
            SC_CMD_RULES_NEWS reply = new SC_CMD_RULES_NEWS();
            reply.body = new SC_CMD_RULES_NEWS_body();
            reply.body.result = true;
            reply.body.isRules = request.body.isRules;
            reply.body.content = string.Empty;
            session.Send(CommandId.CMD_QUERY_RULES_NEWS, reply);
        }
    }
}
