extern alias server;
using System;
using System.IO;
using System.Net;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The job tests share one player loop and one stand-in server, so they run alone, after the
    /// other tests.
    /// </summary>
    [CollectionDefinition("Client", DisableParallelization = true)]
    public class ClientCollection
    {
    }

    /// <summary>
    /// Runs the client as the host does (start/Start.cs) against the stand-in game server, and
    /// drives it through the calls a user's commands make: the screen as text, click and type.
    /// </summary>
    internal static class ClientRun
    {
        /// <summary>
        /// The port the client's config (Resources/Config/NGameConfig.txt) connects to.
        /// </summary>
        public const int Port = 18231;

        private static HttpListener gameServer;

        /// <summary>
        /// Starts the stand-in server on the first call, then opens the Boot scene in a clean
        /// player loop. A client started before is disconnected first (the network layer is
        /// static), so nothing its socket still receives reaches the new one.
        /// </summary>
        public static void Start()
        {
            if (gameServer == null)
            {
                gameServer = server::GameServer.Program.Start(Port);
            }
            NetWorkManager.Disconnect();
            // The last client's Boot listened to the static connection events; each new Boot adds its own,
            // so a left listener would answer the new connection a second time.
            foreach (string connectEvent in new[] { "ConnectChanged", "ConnectError" })
            {
                typeof(NetWorkManager).GetField(connectEvent, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            }
            // The loop's clock starts again at 0: a heartbeat sent at a later time of the last run
            // would hold the new run's heartbeats back until its clock passes it.
            NetWorkManager.SetLastSendHeartBeatTime(-1f);
            PlayerLoop.Reset();
            Assembly.Load("Program");
            SceneManager.LoadScene("Boot");
            PlayerLoop.RunFrames(1);
        }

        /// <summary>
        /// Runs the player loop until the screen shows text, at most seconds of game time.
        /// </summary>
        public static bool WaitFor(string text, float seconds)
        {
            return PlayerLoop.RunUntil(() => ScreenText.Dump().Contains(text), seconds);
        }

        /// <summary>
        /// Runs the player loop until the client's connection to the server is up. The login
        /// page shows before it is; a login clicked earlier only starts a reconnect.
        /// </summary>
        public static bool WaitForConnection(float seconds)
        {
            return PlayerLoop.RunUntil(() => NetWorkManager.GetConnectStatus() == NetWorkManager.enConnectStatus.enConnectStatus_Connected, seconds);
        }

        /// <summary>
        /// Starts the client and logs in as name (password "secret1"), until the lobby shows the name.
        /// </summary>
        public static void Login(string name)
        {
            Start();
            Assert.True(WaitFor("UILoginPage/mLoginButton  Button", 30), Screen());
            Assert.True(WaitForConnection(10), Screen());
            Type("UILoginPage/mUserNameInputField", name);
            Type("UILoginPage/mPasswordInputField", "secret1");
            Click("UILoginPage/mLoginButton");
            Assert.True(WaitFor("UIPlayerInfo/mNameText  Text \"" + name + "\"", 30), Screen());
        }

        public static string Screen()
        {
            return ScreenText.Dump();
        }

        public static void Click(string path)
        {
            ScreenText.Click(path);
        }

        public static void Type(string path, string text)
        {
            ScreenText.Type(path, text);
        }

        /// <summary>
        /// Types amount on a number-game table's chip keypad, its digit keys one by one, then OK.
        /// </summary>
        public static void TypeChip(string table, string amount)
        {
            foreach (char digit in amount)
            {
                Click(table + "mTableButtonsScp/mInputChips/mNumberButton/" + digit);
            }
            Click(table + "mTableButtonsScp/mInputChips/mOkBtn");
        }

        /// <summary>
        /// Runs job with a game's other client: flag on in the client's config, and the view table's
        /// scene (its "scene:" lines) the other client's ("other" + scene) while the scene's own lines
        /// stand aside ("aside" + scene); both files and the read view table are restored after.
        /// </summary>
        public static void WithOtherClient(string flag, string scene, string aside, string other, Action job)
        {
            string config = Path.Combine(AppContext.BaseDirectory, "Resources", "Config", "NGameConfig.txt");
            string views = Path.Combine(AppContext.BaseDirectory, "Resources", "Views.txt");
            string configText = File.ReadAllText(config);
            string viewsText = File.ReadAllText(views);
            FieldInfo table = typeof(GameObject).Assembly.GetType("UnityEngine.Views").GetField("s_Table", BindingFlags.Static | BindingFlags.NonPublic);
            try
            {
                File.WriteAllText(config, configText.Replace("]}", "],\"" + flag + "\":true}"));
                File.WriteAllText(views, string.Join("\n", Array.ConvertAll(viewsText.Split('\n'),
                    line => line.StartsWith(scene + ":") ? aside + line : line.StartsWith(other + scene + ":") ? line.Substring(other.Length) : line)));
                table.SetValue(null, null);
                job();
            }
            finally
            {
                File.WriteAllText(config, configText);
                File.WriteAllText(views, viewsText);
                table.SetValue(null, null);
            }
        }
    }
}
