extern alias server;
using UnityEngine;
using Xunit;
using LoginHandlers = server::GameServer.LoginHandlers;

namespace Program.Tests
{
    /// <summary>
    /// The store job: a server whose login answer shows the store (MbIsShowRecharge) sends the
    /// player through its bulletin to a lobby whose cashier button opens the store. The store lists
    /// its packs; buying one goes to the store stand-in, which declines it: the store's failure
    /// notice shows and the balance stays.
    /// </summary>
    [Collection("Client")]
    public class StoreJobTests
    {
        [Fact]
        public void DeclinedPurchaseAddsNoChips()
        {
            LoginHandlers.ShowStore = true;
            try
            {
                ClientRun.Start();
                Assert.True(ClientRun.WaitFor("UILoginPage/mLoginButton  Button", 30), ClientRun.Screen());
                Assert.True(ClientRun.WaitForConnection(10), ClientRun.Screen());
                ClientRun.Type("UILoginPage/mUserNameInputField", "store1");
                ClientRun.Type("UILoginPage/mPasswordInputField", "secret1");
                ClientRun.Click("UILoginPage/mLoginButton");
                Assert.True(ClientRun.WaitFor("AnnouncementPage/mYesButton  Button", 30), ClientRun.Screen());
                ClientRun.Click("AnnouncementPage/mYesButton");
                Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + CoinFormat.Grouped(100000) + "\"", 30), ClientRun.Screen());
                Assert.DoesNotContain("mMailButtonV", ClientRun.Screen());
                // The lobby's OGLOK and SICBO cards close the page on top when their tables arrive.
                PlayerLoop.RunFor(1);
            }
            finally
            {
                LoginHandlers.ShowStore = false;
            }

            ClientRun.Click("mCashierButtonV");
            Assert.True(ClientRun.WaitFor("m_ProductItemPrefab(Clone)[5]/m_ChipsValueText  Text \"8,000,000\"", 10), ClientRun.Screen());
            ClientRun.Click("m_ProductItemPrefab(Clone)[2]/m_BuyButton");
            PlayerLoop.RunFrames(1);
            Assert.Contains("MessageBoxPageVertical/mContentText  Text \"Do you want to buy 650,000 chips ?\"", ClientRun.Screen());
            ClientRun.Click("MessageBoxPageVertical/mOkButton");

            Assert.True(ClientRun.WaitFor("MessageBoxPageVertical/mTitleText  Text \"Purchase Failed\"", 10), ClientRun.Screen());
            PlayerLoop.RunFor(12);
            Assert.Contains("UIPlayerInfo/mChipsText  Text \"" + CoinFormat.Grouped(100000) + "\"", ClientRun.Screen());
        }
    }
}
