using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The register job: the login page's register button shows its register panel; a new name,
    /// email, phone, the password twice and the code the panel shows create the account, which
    /// logs in. The new player has no name yet, so the lobby asks for one first, then shows it
    /// with the starting balance.
    /// </summary>
    [Collection("Client")]
    public class RegisterJobTests
    {
        [Fact]
        public void RegisteredPlayerNamesHimselfAndReachesTheLobby()
        {
            ClientRun.Start();
            Assert.True(ClientRun.WaitFor("UILoginPage/mLoginButton  Button", 30), ClientRun.Screen());
            Assert.True(ClientRun.WaitForConnection(10), ClientRun.Screen());

            ClientRun.Click("UILoginPage/mRegisterButton");
            PlayerLoop.RunFrames(1);
            FillRegisterPanel("register1", "secret1", "secret1");
            ClientRun.Click("mRegisterPage/mCreateButton");

            Assert.True(ClientRun.WaitFor("InputNamePage/mNameInputField  InputField \"\"", 30), ClientRun.Screen());
            Assert.Contains("UIPlayerInfo/mChipsText  Text \"" + CoinFormat.Grouped(100000) + "\"", ClientRun.Screen());
            ClientRun.Type("InputNamePage/mNameInputField", "Reggie");
            ClientRun.Click("InputNamePage/mSubmitButton");

            // The name is kept lower-case; the page closes once the server took it.
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mNameText  Text \"reggie\"", 10), ClientRun.Screen());
            Assert.DoesNotContain("InputNamePage", ClientRun.Screen());
        }

        /// <summary>
        /// The panel's own checks, first failing one wins: an empty field, then the two passwords,
        /// then the code shown, then a name shorter than five letters. None sends a request.
        /// </summary>
        [Fact]
        public void RegisterPanelRefusesWhatItChecks()
        {
            ClientRun.Start();
            Assert.True(ClientRun.WaitFor("UILoginPage/mLoginButton  Button", 30), ClientRun.Screen());
            Assert.True(ClientRun.WaitForConnection(10), ClientRun.Screen());
            ClientRun.Click("UILoginPage/mRegisterButton");
            PlayerLoop.RunFrames(1);

            AssertRefused("register2", "secret1", "secret2", null, LocKey.KEY_REGISTER_LOCAL_TIPS_10);
            AssertRefused("register2", "secret1", "secret1", "0", LocKey.KEY_REGISTER_LOCAL_TIPS_8);
            AssertRefused("reg", "secret1", "secret1", null, LocKey.KEY_REGISTER_LOCAL_TIPS_11);
            AssertRefused("", "secret1", "secret1", null, LocKey.KEY_REGISTER_LOCAL_TIPS_1);
            AssertRefused("register2", "secret1", "", null, LocKey.KEY_REGISTER_LOCAL_TIPS_5);
        }

        private static void AssertRefused(string name, string password, string confirm, string code, LocKey tip)
        {
            FillRegisterPanel(name, password, confirm, code);
            ClientRun.Click("mRegisterPage/mCreateButton");
            PlayerLoop.RunFrames(1);
            Assert.Contains("MessageBoxPageVertical/mContentText  Text \"" + LocManager.GetInstance().GetText(tip) + "\"", ClientRun.Screen());
            ClientRun.Click("MessageBoxPageVertical/mSingleOkButton");
            PlayerLoop.RunFrames(1);
            Assert.DoesNotContain("MessageBoxPageVertical", ClientRun.Screen());
        }

        /// <summary>
        /// Types into the register panel, with the code it shows unless another is given.
        /// </summary>
        private static void FillRegisterPanel(string name, string password, string confirm, string code = null)
        {
            string shown = Regex.Match(ClientRun.Screen(), "mRegisterPage/mCodeText  Text \"(\\d+)\"").Groups[1].Value;
            ClientRun.Type("mRegisterPage/mUserNameInputField", name);
            ClientRun.Type("mRegisterPage/mEmailInputField", name + "@example.invalid");
            ClientRun.Type("mRegisterPage/mPhoneInputField", "0812345678");
            ClientRun.Type("mRegisterPage/mPasswordInputField", password);
            ClientRun.Type("mRegisterPage/mConfirmPasswordInputField", confirm);
            ClientRun.Type("mRegisterPage/mEnterTheCodeShowInputField", code ?? shown);
        }
    }
}
