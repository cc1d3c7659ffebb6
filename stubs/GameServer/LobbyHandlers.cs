// The stand-in game server, not the real one: the lobby's requests (jackpot and its win list, balance, unread mail, profile, notices, game history).
using System;
using System.Collections.Generic;
using System.Globalization;
using ClientProto;
using JsonUtility = UnityEngine.JsonUtility;

namespace GameServer
{
    public static class LobbyHandlers
    {
        /// <summary>
        /// The shared jackpot and the name of its last winner, as the lobby's ticker shows them.
        /// The games that sell jackpot add to it.
        /// </summary>
        public static long Jackpot;

        public static string JackpotWinner = string.Empty;

        /// <summary>
        /// The jackpot wins, oldest first, for the jackpot page's win list (JackpotWon).
        /// </summary>
        private static readonly List<(string gameId, int jackPotType, JackPotItem item)> JackpotWins = new List<(string gameId, int jackPotType, JackPotItem item)>();

        /// <summary>
        /// The house rules of the stand-in server.
        /// </summary>
        private static readonly string Rules = "This is the stand-in server. Balances are kept in memory until it stops; every new account starts with "
            + Accounts.StartingCoin + ". The bank credits deposits and pays withdrawals at once.";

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
            Server.Commands[CommandId.CMD_QUERY_GAMEHISTORY] = QueryGameHistory;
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
        /// Records a jackpot win for the win list and the ticker, and tells every player logged in
        /// on the marquee of the game (its gameid, with jackPotType, the game's winning hand, from 1
        /// (the jackpot page's first tab), for the hand's name). It moves no coin: the game
        /// that pays the win takes it from Jackpot and adds it to the winner's Coin.
        /// </summary>
        public static void JackpotWon(string gameId, int jackPotType, Account winner, int roomId, long win)
        {
            JackPotItem item = new JackPotItem();
            item.date = DateTime.Now.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
            item.name = winner.Name;
            item.roomId = roomId;
            item.win = win;
            JackpotWins.Add((gameId, jackPotType, item));
            JackpotWinner = winner.Name;

            SC_CMD_MARQUEE_MSG marquee = new SC_CMD_MARQUEE_MSG();
            marquee.body = new SC_CMD_MARQUEE_MSG_body();
            marquee.body.gameid = gameId;
            marquee.body.tmpId = 209;
            marquee.body.szParamList = new[] { winner.Name, roomId.ToString(CultureInfo.InvariantCulture), win.ToString(CultureInfo.InvariantCulture), jackPotType.ToString(CultureInfo.InvariantCulture) };
            foreach (Session session in Session.Open)
            {
                if (session.Account != null)
                {
                    session.Send(CommandId.CMD_MARQUEE_MSG, marquee);
                }
            }
        }

        /// <summary>
        /// The game's wins, one group per winning hand, oldest first; nextSaveIndex 0 makes the
        /// page show the last item first.
        /// </summary>
        private static void QueryJackpotWinList(Session session, string json)
        {
            CS_CMD_QUERY_JACKPOT_WINLIST request = JsonUtility.FromJson<CS_CMD_QUERY_JACKPOT_WINLIST>(json);
            SortedDictionary<int, List<JackPotItem>> groups = new SortedDictionary<int, List<JackPotItem>>();
            foreach ((string gameId, int jackPotType, JackPotItem item) in JackpotWins)
            {
                if (gameId != request.body.gameid)
                {
                    continue;
                }
                if (!groups.ContainsKey(jackPotType))
                {
                    groups.Add(jackPotType, new List<JackPotItem>());
                }
                groups[jackPotType].Add(item);
            }
            List<JackPotGroup> list = new List<JackPotGroup>();
            foreach (KeyValuePair<int, List<JackPotItem>> group in groups)
            {
                list.Add(new JackPotGroup { jackPotType = group.Key, itemList = group.Value.ToArray(), nextSaveIndex = 0 });
            }
            SC_CMD_QUERY_JACKPOT_WINLIST reply = new SC_CMD_QUERY_JACKPOT_WINLIST();
            reply.body = new SC_CMD_QUERY_JACKPOT_WINLIST_body();
            reply.body.jackpotGroupList = list.ToArray();
            session.Send(CommandId.CMD_QUERY_JACKPOT_WINLIST, reply);
        }

        /// <summary>
        /// The game's rounds of this account, oldest first, as the game handlers recorded them for
        /// its history page; answered under the command asked (49, or a game's own: Bandar Q 94,
        /// ADU Q 100, Sakong 99).
        /// </summary>
        internal static void QueryGameHistory(Session session, string json)
        {
            CS_CMD_QUERY_GAMEHISTORY request = JsonUtility.FromJson<CS_CMD_QUERY_GAMEHISTORY>(json);
            List<string> history = new List<string>();
            foreach (RoundRecord round in session.Account.Rounds)
            {
                if (round.GameId == request.gameid && round.History != null)
                {
                    history.Add(round.History);
                }
            }
            SC_CMD_QUERY_GAMEHISTORY reply = new SC_CMD_QUERY_GAMEHISTORY();
            reply.body = new SC_CMD_QUERY_GAMEHISTORY_body();
            reply.body.hisList = history.ToArray();
            session.Send((CommandId)request.cmd, reply);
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
        /// The rules the announcement page shows before the lobby; the stand-in has no news.
        /// </summary>
        private static void QueryRulesNews(Session session, string json)
        {
            CS_CMD_RULES_NEWS request = JsonUtility.FromJson<CS_CMD_RULES_NEWS>(json);
            SC_CMD_RULES_NEWS reply = new SC_CMD_RULES_NEWS();
            reply.body = new SC_CMD_RULES_NEWS_body();
            reply.body.result = true;
            reply.body.isRules = request.body.isRules;
            reply.body.content = request.body.isRules ? Rules : string.Empty;
            session.Send(CommandId.CMD_QUERY_RULES_NEWS, reply);
        }
    }
}
