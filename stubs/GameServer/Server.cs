// The stand-in game server, not the real one: the handler tables and the dispatch of each frame the client sends.
using System;
using System.Collections.Generic;
using System.Threading;
using ClientProto;

namespace GameServer
{
    /// <summary>
    /// Handles one request frame; json is the whole frame as the client sent it.
    /// </summary>
    public delegate void Handler(Session session, string json);

    /// <summary>
    /// A frame goes to the handler of its cmd; a CMD_GAME_MESSAGE frame goes to the handler of its
    /// (gameid, subcmd), so each game adds its own handler file. Handlers run one at a time under
    /// Lock, which guards all in-memory state. Every frame but heartbeats is written to the console.
    /// </summary>
    public static class Server
    {
        public static readonly Dictionary<CommandId, Handler> Commands = new Dictionary<CommandId, Handler>();

        public static readonly Dictionary<(string gameid, int subcmd), Handler> GameMessages = new Dictionary<(string gameid, int subcmd), Handler>();

        /// <summary>
        /// A top-level command whose body names a game (a room list, a room enter, a single-game message)
        /// goes to the handler that game registered here for it, before Commands.
        /// </summary>
        public static readonly Dictionary<(CommandId cmd, string gameid), Handler> GameCommands = new Dictionary<(CommandId cmd, string gameid), Handler>();

        public static readonly object Lock = new object();

        /// <summary>
        /// The games this server lists to the client after login.
        /// </summary>
        public static readonly string[] GameIds = { "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "17", "18", "19", "20", "21", "25", "30", "40" };

        [Serializable]
        private class Head
        {
            public int cmd;

            public string gameid;

            public int subcmd;

            public HeadBody body;
        }

        /// <summary>
        /// The game a command's body names: gameid, or gameId in the single-game messages (302).
        /// </summary>
        [Serializable]
        private class HeadBody
        {
            public string gameid;

            public string gameId;
        }

        /// <summary>
        /// The privatedata of a game message the client sent (json, the whole frame), read as T.
        /// </summary>
        public static T Private<T>(string json)
        {
            return UnityEngine.JsonUtility.FromJson<T>(UnityEngine.JsonUtility.FromJson<CS_CMD_GAME_MESSAGE>(json).body.privatedata);
        }

        /// <summary>
        /// Runs action once, under Lock, after milliseconds, in place of the timer previous (stopped, when
        /// there is one): a table's next step.
        /// </summary>
        public static Timer Later(Timer previous, int milliseconds, Action action)
        {
            if (previous != null)
            {
                previous.Dispose();
            }
            return new Timer(state =>
            {
                lock (Lock)
                {
                    action();
                }
            }, null, milliseconds, Timeout.Infinite);
        }

        public static void Dispatch(Session session, string json)
        {
            Head head = UnityEngine.JsonUtility.FromJson<Head>(json);
            if ((CommandId)head.cmd != CommandId.CMD_HEARTBEAT)
            {
                Console.WriteLine("recv " + json);
            }
            Handler handler;
            bool found;
            if ((CommandId)head.cmd == CommandId.CMD_GAME_MESSAGE)
            {
                found = GameMessages.TryGetValue((head.gameid, head.subcmd), out handler);
            }
            else
            {
                found = (head.body != null && GameCommands.TryGetValue(((CommandId)head.cmd, string.IsNullOrEmpty(head.body.gameid) ? head.body.gameId : head.body.gameid), out handler)) || Commands.TryGetValue((CommandId)head.cmd, out handler);
            }
            if (!found)
            {
                Console.WriteLine("no handler, dropped: " + json);
                return;
            }
            lock (Lock)
            {
                handler(session, json);
            }
        }
    }
}
