extern alias server;
using Firebase.Messaging;
using UnityEngine;
using Xunit;
using LoginHandlers = server::GameServer.LoginHandlers;

namespace Program.Tests
{
    /// <summary>
    /// The notices job: where the server shows the store, the login first opens the announcement
    /// page with the server's rules (its yes button enters the lobby); a push notification shows on
    /// the top tips. (The marquee is shown with the jackpot win that the server pushes.)
    /// </summary>
    [Collection("Client")]
    public class AnnouncementJobTests
    {
        [Fact]
        public void TheRulesShowBeforeTheLobbyAndAPushShowsOnTop()
        {
            LoginHandlers.ShowStore = true;
            try
            {
                ClientRun.Start();
                Assert.True(ClientRun.WaitFor("UILoginPage/mLoginButton  Button", 30), ClientRun.Screen());
                Assert.True(ClientRun.WaitForConnection(10), ClientRun.Screen());
                ClientRun.Type("UILoginPage/mUserNameInputField", "notice1");
                ClientRun.Type("UILoginPage/mPasswordInputField", "secret1");
                ClientRun.Click("UILoginPage/mLoginButton");
                Assert.True(ClientRun.WaitFor("AnnouncementPage/mContentText  Text \"This is the stand-in server.", 30), ClientRun.Screen());
            }
            finally
            {
                LoginHandlers.ShowStore = false;
            }
            ClientRun.Click("AnnouncementPage/mYesButton");
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mNameText  Text \"notice1\"", 10), ClientRun.Screen());

            FirebaseMessaging.Push("/topics/alluser", "The tables close at midnight");
            PlayerLoop.RunFrames(1);
            Assert.Contains("NotificationTopTipsPage/mContentText  Text \"The tables close at midnight\"", ClientRun.Screen());
        }
    }
}
