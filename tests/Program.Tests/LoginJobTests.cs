using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The login job: Boot, Logo and Download lead to the login page; a login with a new account,
    /// which the stand-in server creates with 100000 coins, opens the lobby.
    /// </summary>
    [Collection("Client")]
    public class LoginJobTests
    {
        [Fact]
        public void LoginOpensTheLobbyWithTheAccountsBalance()
        {
            ClientRun.Start();
            Assert.True(ClientRun.WaitFor("UILoginPage/mLoginButton  Button", 30), ClientRun.Screen());
            Assert.True(ClientRun.WaitForConnection(10), ClientRun.Screen());

            ClientRun.Type("UILoginPage/mUserNameInputField", "login1");
            ClientRun.Type("UILoginPage/mPasswordInputField", "secret1");
            ClientRun.Click("UILoginPage/mLoginButton");

            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mNameText  Text \"login1\"", 30), ClientRun.Screen());
            Assert.Contains("UIPlayerInfo/mChipsText  Text \"" + CoinFormat.Grouped(100000) + "\"", ClientRun.Screen());
        }
    }
}
