// The stand-in game server, not the real one: one client connection, its receive loop and its replies.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using ClientProto;

namespace GameServer
{
    /// <summary>
    /// One WebSocket connection. Every frame either way is one JSON object in a text frame. The
    /// account is set by a login or reconnect login and cleared by a logout.
    /// </summary>
    public class Session
    {
        private readonly WebSocket socket;

        private readonly object sendLock = new object();

        public Account Account;

        /// <summary>
        /// The heartbeats the client has sent, one each 2.5 s of its own clock.
        /// </summary>
        public int Heartbeats;

        /// <summary>
        /// The connections open now, for a push to every player; changed under Server.Lock.
        /// </summary>
        public static readonly List<Session> Open = new List<Session>();

        private Session(WebSocket socket)
        {
            this.socket = socket;
        }

        public static async Task Run(HttpListenerContext context)
        {
            WebSocketContext webSocketContext = await context.AcceptWebSocketAsync(null);
            Session session = new Session(webSocketContext.WebSocket);
            Console.WriteLine("connected");
            lock (Server.Lock)
            {
                Open.Add(session);
            }
            try
            {
                await session.Receive();
            }
            catch (Exception e)
            {
                Console.WriteLine("connection dropped: " + e.Message);
            }
            lock (Server.Lock)
            {
                Open.Remove(session);
                RoomHandlers.Disconnected(session);
                if (session.Account != null && !Open.Exists(other => other.Account == session.Account))
                {
                    SlotRooms.Disconnected(session.Account);
                    FiveDragonsHandlers.Disconnected(session.Account);
                    Poker7Handlers.Disconnected(session.Account);
                }
            }
            Console.WriteLine("disconnected");
        }

        private async Task Receive()
        {
            byte[] buffer = new byte[16 * 1024];
            MemoryStream frame = new MemoryStream();
            while (socket.State == WebSocketState.Open)
            {
                WebSocketReceiveResult result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                if (result.MessageType == WebSocketMessageType.Close)
                {
                    await socket.CloseAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None);
                    return;
                }
                frame.Write(buffer, 0, result.Count);
                if (result.EndOfMessage)
                {
                    string json = Encoding.UTF8.GetString(frame.ToArray());
                    frame.SetLength(0);
                    Server.Dispatch(this, json);
                }
            }
        }

        /// <summary>
        /// Sends message (a ClientProto reply, or null for a bare frame) with its "cmd" set at the
        /// top level, where the client's dispatcher reads it.
        /// </summary>
        public void Send(CommandId cmd, object message)
        {
            JsonNode frame = message == null ? new JsonObject() : JsonNode.Parse(UnityEngine.JsonUtility.ToJson(message));
            frame["cmd"] = (int)cmd;
            string json = frame.ToJsonString();
            if (cmd != CommandId.CMD_HEARTBEAT)
            {
                Console.WriteLine("send " + json);
            }
            lock (sendLock)
            {
                socket.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(json)), WebSocketMessageType.Text, true, CancellationToken.None).GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// A game message of gameId: an SC_CMD_GAME_MESSAGE of subcmd whose privatedata is
        /// privatedata (the game's reply) as JSON.
        /// </summary>
        public static SC_CMD_GAME_MESSAGE GameMessage(string gameId, int subcmd, object privatedata)
        {
            SC_CMD_GAME_MESSAGE message = new SC_CMD_GAME_MESSAGE();
            message.gameid = gameId;
            message.subcmd = subcmd;
            message.body = new SC_CMD_GAME_MESSAGE_body();
            message.body.privatedata = UnityEngine.JsonUtility.ToJson(privatedata);
            return message;
        }

        /// <summary>
        /// Sends a game message of gameId (GameMessage) and returns it.
        /// </summary>
        public SC_CMD_GAME_MESSAGE SendGame(string gameId, int subcmd, object privatedata)
        {
            SC_CMD_GAME_MESSAGE message = GameMessage(gameId, subcmd, privatedata);
            Send(CommandId.CMD_GAME_MESSAGE, message);
            return message;
        }
    }
}
