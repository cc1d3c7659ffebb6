// The stand-in game server, not the real one: its entry point, which listens on 127.0.0.1 for the client's WebSocket.
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace GameServer
{
    /// <summary>
    /// Usage: GameServer [port] [store] [ad=URL] [video=URL] [dragons=new]. The port defaults to the one the client's config
    /// names; "store" makes the login answer show the store instead of the bank
    /// (LoginHandlers.ShowStore), "ad=URL" shows that advertisement on connect
    /// (LoginHandlers.AdUrl), "video=URL" gives the lottery's countries their live videos under that
    /// address (LotteryHandlers.VideoUrl), "dragons=new" answers Five Dragons' new client, which
    /// waits for the server's choice of dragon (FiveDragonsHandlers.PushesDragon). Each handler file registers its commands here before the first
    /// connection. Tests call Start to run the server inside their own process.
    /// </summary>
    public static class Program
    {
        private const int DefaultPort = 18231;

        private static bool registered;

        public static void Main(string[] args)
        {
            foreach (string option in args)
            {
                LoginHandlers.ShowStore |= option == "store";
                LoginHandlers.AdUrl = option.StartsWith("ad=") ? option.Substring(3) : LoginHandlers.AdUrl;
                LotteryHandlers.VideoUrl = option.StartsWith("video=") ? option.Substring(6) : LotteryHandlers.VideoUrl;
                FiveDragonsHandlers.PushesDragon |= option == "dragons=new";
            }
            Start(args.Length > 0 ? int.Parse(args[0]) : DefaultPort);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Listens on port and accepts connections on a background thread until the returned
        /// listener is stopped.
        /// </summary>
        public static HttpListener Start(int port)
        {
            if (!registered)
            {
                registered = true;
                LoginHandlers.Register();
                LobbyHandlers.Register();
                BankHandlers.Register();
                MailHandlers.Register();
                SlotHandlers.Register();
                FiveJokerHandlers.Register();
                RoomHandlers.Register();
                NumberGameHandlers.Register();
                Poker7Handlers.Register();
                Big2Handlers.Register();
                FiveDragonsHandlers.Register();
                BandarHandlers.Register();
                TexasHandlers.Register();
                DominoHandlers.Register();
                LotteryHandlers.Register();
                CashCoveHandlers.Register();
                SuperDragonHandlers.Register();
                SDDeluxeHandlers.Register();
                BirdsPartyHandlers.Register();
                LormelixGemsHandlers.Register();
            }

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("stand-in game server listening on ws://127.0.0.1:" + port + "/");

            Thread accept = new Thread(() => Accept(listener));
            accept.IsBackground = true;
            accept.Start();
            return listener;
        }

        private static void Accept(HttpListener listener)
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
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
