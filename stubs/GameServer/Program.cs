// The stand-in game server, not the real one: its entry point, which listens on 127.0.0.1 for the client's WebSocket.
using System;
using System.Net;
using System.Threading.Tasks;

namespace GameServer
{
    /// <summary>
    /// Usage: GameServer [port]. The port defaults to the one the client's config names. Each
    /// handler file registers its commands here before the first connection.
    /// </summary>
    public static class Program
    {
        private const int DefaultPort = 18231;

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : DefaultPort;

            LoginHandlers.Register();
            LobbyHandlers.Register();
            BankHandlers.Register();
            MailHandlers.Register();

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("stand-in game server listening on ws://127.0.0.1:" + port + "/");

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                if (!context.Request.IsWebSocketRequest)
                {
                    context.Response.StatusCode = 400;
                    context.Response.Close();
                    continue;
                }
                Task.Run(() => Session.Run(context));
            }
        }
    }
}
