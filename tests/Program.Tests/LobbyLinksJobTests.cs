extern alias server;
using Xunit;
using LoginHandlers = server::GameServer.LoginHandlers;

namespace Program.Tests
{
    /// <summary>
    /// The advertisement and companion-app job: a server with an advertisement shows it on
    /// connect, and its close button closes it; in the lobby, the game list's companion entry
    /// (100) opens the notice with the download link the server's game list names (entry 1000).
    /// </summary>
    [Collection("Client")]
    public class LobbyLinksJobTests
    {
        [Fact]
        public void AdvertisementAndCompanionLinkShow()
        {
            LoginHandlers.AdUrl = "http://127.0.0.1:" + ClientRun.Port + "/ad.png";
            // The client asks for the advertisement once a run; this client is a new run.
            LoginManager.isGetAdUrl = false;
            try
            {
                ClientRun.Start();
                Assert.True(ClientRun.WaitFor("urlAdsPage/mCloseBtn  Button", 30), ClientRun.Screen());
            }
            finally
            {
                LoginHandlers.AdUrl = string.Empty;
            }
            UnityEngine.PlayerLoop.RunFrames(1);
            ClientRun.Click("urlAdsPage/mCloseBtn");
            UnityEngine.PlayerLoop.RunFrames(1);
            Assert.DoesNotContain("urlAdsPage", ClientRun.Screen());

            ClientRun.Type("UILoginPage/mUserNameInputField", "links1");
            ClientRun.Type("UILoginPage/mPasswordInputField", "secret1");
            ClientRun.Click("UILoginPage/mLoginButton");
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mNameText  Text \"links1\"", 30), ClientRun.Screen());
            // A tap on an item off the centre scrolls it there; the next one opens it.
            UnityEngine.PlayerLoop.RunFor(1);
            ClientRun.Click("GameList/100");
            UnityEngine.PlayerLoop.RunFor(1);
            ClientRun.Click("GameList/100");

            string link = LoginHandlers.CompanionApp.Substring(LoginHandlers.CompanionApp.IndexOf(':') + 1);
            string notice = LocManager.GetInstance().GetText(LocKey.KEY_GOTO_OTHER_PAY_GAME).Replace("{LINK}", link);
            Assert.True(ClientRun.WaitFor("MessageBoxPageVertical/mContentText  Text \"" + notice + "\"", 10), ClientRun.Screen());
        }
    }
}
