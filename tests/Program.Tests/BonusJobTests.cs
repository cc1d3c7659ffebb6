using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The bonus job: the lobby's share-invite button opens the bonus page; its back button closes it.
    /// </summary>
    [Collection("Client")]
    public class BonusJobTests
    {
        [Fact]
        public void BonusPageOpensAndCloses()
        {
            ClientRun.Start();
            Assert.True(ClientRun.WaitFor("UILoginPage/mLoginButton  Button", 30), ClientRun.Screen());
            Assert.True(ClientRun.WaitForConnection(10), ClientRun.Screen());
            ClientRun.Type("UILoginPage/mUserNameInputField", "bonus1");
            ClientRun.Type("UILoginPage/mPasswordInputField", "secret1");
            ClientRun.Click("UILoginPage/mLoginButton");
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mNameText  Text \"bonus1\"", 30), ClientRun.Screen());
            // The lobby's OGLOK and SICBO cards close the page on top when their tables arrive.
            PlayerLoop.RunFor(1);

            ClientRun.Click("mShareInviteCodeButtonV");
            Assert.True(ClientRun.WaitFor("BonusPage/mShareButton  Button", 10), ClientRun.Screen());
            ClientRun.Click("BonusPage/mBackButton");
            PlayerLoop.RunFrames(1);
            Assert.DoesNotContain("BonusPage", ClientRun.Screen());
        }
    }
}
