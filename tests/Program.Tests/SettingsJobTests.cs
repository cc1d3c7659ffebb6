using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The settings job: the lobby's setting button opens the setting page. A language picked in
    /// its dropdown changes the page's texts and the login page's dropdown; music and sound turned
    /// off stay off after a restart (PlayerPrefs); logout leads back to the login page.
    /// </summary>
    [Collection("Client")]
    public class SettingsJobTests
    {
        [Fact]
        public void LanguageAndSoundStayAndLogoutLeadsToLogin()
        {
            try
            {
                Login("settings1");
                OpenSettings();
                // The stand-in builds the dropdown's list open, so the first tap closes it.
                ClientRun.Click("SettingPageVertical/mSettingDropdown/mDropDownBtn");
                ClientRun.Click("SettingPageVertical/mSettingDropdown/mDropDownBtn");
                ClientRun.Click("SettingPageVertical/mSettingDropdown/mListViewGo/2");
                PlayerLoop.RunFrames(1);
                Assert.Equal("IN", UIDropDown.GetLanguage());
                Assert.Contains("SettingPageVertical/mTitleText  Text \"" + LocManager.GetInstance().GetText(LocKey.KEY_SETTING_TITLE) + "\"", ClientRun.Screen());

                ClientRun.Click("SettingPageVertical/mMusicButton");
                ClientRun.Click("SettingPageVertical/mSoundButton");
                ClientRun.Click("SettingPageVertical/mLogoutButton");
                PlayerLoop.RunFrames(1);
                ClientRun.Click("MessageBoxPageVertical/mOkButton");
                Assert.True(ClientRun.WaitFor("UILoginPage/mSettingDropdown/mCurText  Text \"Indonesia\"", 30), ClientRun.Screen());

                Login("settings1");
                OpenSettings();
                Transform page = GameObject.Find("SettingPageVertical").transform;
                Assert.Equal("mCloseSprite", page.Find("mMusicImage").GetComponent<Image>().sprite.name);
                Assert.Equal("mCloseSprite", page.Find("mSoundImage").GetComponent<Image>().sprite.name);
            }
            finally
            {
                PlayerPrefs.SetString(ConstDefine.PLAYER_PREFS_LANGUAGE, string.Empty);
                PlayerPrefs.SetInt(mr.wu, 0);
                PlayerPrefs.SetInt(mr.wt, 0);
            }
        }

        private static void Login(string name)
        {
            ClientRun.Login(name);
            // The lobby's OGLOK and SICBO cards close the page on top when their tables arrive.
            PlayerLoop.RunFor(1);
        }

        private static void OpenSettings()
        {
            ClientRun.Click("mSettingButtonV");
            Assert.True(ClientRun.WaitFor("SettingPageVertical/mLogoutButton  Button", 10), ClientRun.Screen());
        }
    }
}
