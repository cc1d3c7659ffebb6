// The stand-in game server, not the real one: connect, login and register, the game list, heartbeat and reconnect.
using System;
using ClientProto;
using JsonUtility = UnityEngine.JsonUtility;

namespace GameServer
{
    public static class LoginHandlers
    {
        /// <summary>
        /// Whether the login answer tells the client to show the store (MbIsShowRecharge) in place
        /// of the bank, as the real server does for the builds that sell chips in the app.
        /// </summary>
        public static bool ShowStore;

        /// <summary>
        /// The advertisement shown on connect (its image's address); none while empty.
        /// </summary>
        public static string AdUrl = string.Empty;

        /// <summary>
        /// The game list's entry "1000" names the companion app as "package:download link"; the
        /// lobby's companion entry (game "100") offers it.
        /// </summary>
        public const string CompanionApp = "com.CalriTia.THGameLive:https://example.invalid/THGameLive.apk";

        public static void Register()
        {
            Server.Commands[CommandId.CMD_GET_URL_AD] = GetUrlAd;
            Server.Commands[CommandId.CMD_HEARTBEAT] = Heartbeat;
            Server.Commands[CommandId.CMD_LOGIN] = Login;
            Server.Commands[CommandId.CMD_REGISTER] = RegisterAccount;
            Server.Commands[CommandId.CMD_RECONNECT_LOGIN] = ReconnectLogin;
            Server.Commands[CommandId.CMD_LOGIN_OUT] = Logout;
            Server.Commands[CommandId.CMD_LANGUAGE_CHOOSE] = LanguageChoose;
            Server.Commands[CommandId.CMD_QUERY_CURRENTFIXROOM] = QueryCurrentFixRoom;
        }

        /// <summary>
        /// Sent on connect: the advertisement the server was started with, if any.
        /// </summary>
        private static void GetUrlAd(Session session, string json)
        {
            SC_GET_URL_AD reply = new SC_GET_URL_AD();
            reply.isShow = AdUrl.Length > 0;
            reply.url = AdUrl;
            session.Send(CommandId.CMD_GET_URL_AD, reply);
        }

        /// <summary>
        /// Any frame resets the client's 5 s silence timer; a bare {"cmd":50} is enough.
        /// </summary>
        private static void Heartbeat(Session session, string json)
        {
            session.Heartbeats++;
            session.Send(CommandId.CMD_HEARTBEAT, null);
        }

        /// <summary>
        /// An unknown account is created with the starting balance; a known one must give its
        /// password. A successful login is followed by the game list, which moves the client to
        /// the lobby.
        /// </summary>
        private static void Login(Session session, string json)
        {
            CS_CMD_LOGIN request = JsonUtility.FromJson<CS_CMD_LOGIN>(json);
            Account account = Accounts.Find(request.body.account);
            if (account == null)
            {
                account = Accounts.Create(request.body.account, request.body.password);
            }

            SC_CMD_LOGIN reply = new SC_CMD_LOGIN();
            reply.body = new SC_CMD_LOGIN_body();
            if (account.Password != request.body.password)
            {
                reply.body.result = false;
                reply.body.errmsg = "Wrong password";
                session.Send(CommandId.CMD_LOGIN, reply);
                return;
            }

            session.Account = account;
            reply.body.result = true;
            reply.body.errmsg = string.Empty;
            reply.body.data = AccountInfo(account);
            reply.body.isShowCashier = ShowStore;
            reply.body.isShowChat = true;
            reply.body.isShowChat_game5 = true;
            reply.body.gameId = new int[0];
            reply.body.newIconGameId = new int[0];
            session.Send(CommandId.CMD_LOGIN, reply);

            SC_CMD_GAMELIST gameList = new SC_CMD_GAMELIST();
            gameList.body = new SC_CMD_GAMELIST_body();
            gameList.body.gamelist = new GameListItem[Server.GameIds.Length + 1];
            for (int i = 0; i < Server.GameIds.Length; i++)
            {
                gameList.body.gamelist[i] = new GameListItem();
                gameList.body.gamelist[i].gameid = Server.GameIds[i];
                gameList.body.gamelist[i].name = Server.GameIds[i];
            }
            gameList.body.gamelist[Server.GameIds.Length] = new GameListItem();
            gameList.body.gamelist[Server.GameIds.Length].gameid = "1000";
            gameList.body.gamelist[Server.GameIds.Length].name = CompanionApp;
            session.Send(CommandId.CMD_GAMELIST, gameList);
        }

        private static AccountBaseInfo AccountInfo(Account account)
        {
            AccountBaseInfo info = new AccountBaseInfo();
            info.id = account.Id;
            info.name = account.Name;
            info.icon = account.Icon;
            info.coin = account.Coin;
            info.token = account.Token;
            return info;
        }

        private static void RegisterAccount(Session session, string json)
        {
            CS_CMD_REGISTER request = JsonUtility.FromJson<CS_CMD_REGISTER>(json);
            SC_CMD_REGISTER reply = new SC_CMD_REGISTER();
            reply.body = new SC_CMD_REGISTER_body();
            if (Accounts.Find(request.body.account) != null)
            {
                reply.body.result = false;
                reply.body.errmsg = "Account already exists";
            }
            else
            {
                // A registered player has no nickname yet: the lobby asks for one first.
                Accounts.Create(request.body.account, request.body.password).Name = string.Empty;
                reply.body.result = true;
                reply.body.errmsg = string.Empty;
            }
            session.Send(CommandId.CMD_REGISTER, reply);
        }

        /// <summary>
        /// After a reconnect the client names its player id and login token. The stand-in keeps no
        /// player bound to a game server, so a good token leaves the client in the lobby.
        /// </summary>
        private static void ReconnectLogin(Session session, string json)
        {
            CS_CMD_RECONNECT_LOGIN request = JsonUtility.FromJson<CS_CMD_RECONNECT_LOGIN>(json);
            Account account = Accounts.FindById(request.body.playerId);
            SC_CMD_RECONNECT_LOGIN reply = new SC_CMD_RECONNECT_LOGIN();
            reply.body = new SC_CMD_RECONNECT_LOGIN_body();
            reply.body.result = account != null && account.Token == request.body.token;
            reply.body.isBindServer = false;
            if (reply.body.result)
            {
                session.Account = account;
            }
            session.Send(CommandId.CMD_RECONNECT_LOGIN, reply);
        }

        /// <summary>
        /// The client waits for no reply.
        /// </summary>
        private static void Logout(Session session, string json)
        {
            session.Account = null;
        }

        /// <summary>
        /// The client waits for no reply, and the stand-in sends no text that depends on the
        /// language.
        /// </summary>
        private static void LanguageChoose(Session session, string json)
        {
        }

        /// <summary>
        /// Sent on entering the lobby: is the player still seated in a room? Not yet: rooms come
        /// with the games.
        /// </summary>
        private static void QueryCurrentFixRoom(Session session, string json)
        {
            CS_CMD_QUERY_CURRENTFIXROOM request = JsonUtility.FromJson<CS_CMD_QUERY_CURRENTFIXROOM>(json);
            SC_CMD_QUERY_CURRENTFIXROOM reply = new SC_CMD_QUERY_CURRENTFIXROOM();
            reply.body = new SC_CMD_QUERY_CURRENTFIXROOM_body();
            reply.body.isInRoom = false;
            reply.body.gameid = request.body.gameid;
            reply.body.roomid = string.Empty;
            session.Send(CommandId.CMD_QUERY_CURRENTFIXROOM, reply);
        }
    }
}
