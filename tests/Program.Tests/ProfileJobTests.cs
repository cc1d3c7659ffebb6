using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The profile job: the player info's head button opens the profile page. A head icon picked
    /// there shows in the player info, a nickname typed there shows in the lobby, and a new
    /// password (after a wrong old one is refused) is the one the next login takes.
    /// </summary>
    [Collection("Client")]
    public class ProfileJobTests
    {
        [Fact]
        public void NewHeadNameAndPasswordTakeEffect()
        {
            Login("profile1", "secret1");
            ClientRun.Click("UIPlayerInfo/mHeadButton");
            Assert.True(ClientRun.WaitFor("ProfilePageVertical/mNameInputField  InputField \"profile1\"", 10), ClientRun.Screen());

            ClientRun.Click("mRootObject/mHeadItemPrefab(Clone)[3]/mHeadItemButton");
            Assert.True(PlayerLoop.RunUntil(() => HeadSprite() == "actor_head_3", 10), HeadSprite());

            ClientRun.Click("ProfilePageVertical/mEditButton");
            ClientRun.Type("ProfilePageVertical/mNameInputField", "profy");
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mNameText  Text \"profy\"", 10), ClientRun.Screen());

            ChangePassword("wrong1", "secret2");
            string refused = LocManager.GetInstance().GetText(LocKey.KEY_PROFILE_CHANGE_PASSWORD_FAIL) + "Wrong password";
            Assert.True(ClientRun.WaitFor("TipsPageVertical/mContentText  Text \"" + refused + "\"", 10), ClientRun.Screen());
            ChangePassword("secret1", "secret2");
            Assert.True(ClientRun.WaitFor("TipsPageVertical/mContentText  Text \"" + LocManager.GetInstance().GetText(LocKey.KEY_PROFILE_CHANGE_PASSWORD_OK) + "\"", 10), ClientRun.Screen());

            Login("profile1", "secret2");
            Assert.Contains("UIPlayerInfo/mNameText  Text \"profy\"", ClientRun.Screen());
        }

        private static void Login(string name, string password)
        {
            ClientRun.Start();
            Assert.True(ClientRun.WaitFor("UILoginPage/mLoginButton  Button", 30), ClientRun.Screen());
            Assert.True(ClientRun.WaitForConnection(10), ClientRun.Screen());
            ClientRun.Type("UILoginPage/mUserNameInputField", name);
            ClientRun.Type("UILoginPage/mPasswordInputField", password);
            ClientRun.Click("UILoginPage/mLoginButton");
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText", 30), ClientRun.Screen());
            // The lobby's OGLOK and SICBO cards close the page on top when their tables arrive.
            PlayerLoop.RunFor(1);
        }

        private static void ChangePassword(string oldPassword, string newPassword)
        {
            ClientRun.Type("ProfilePageVertical/mOldPasswordInputField", oldPassword);
            ClientRun.Type("ProfilePageVertical/mNewPasswordInputField", newPassword);
            ClientRun.Type("ProfilePageVertical/mConfirmPasswordInputField", newPassword);
            ClientRun.Click("ProfilePageVertical/mSubmitButton");
        }

        private static string HeadSprite()
        {
            return GameObject.Find("UIPlayerInfo").transform.Find("mHeadImage").GetComponent<Image>().sprite.name;
        }
    }
}
