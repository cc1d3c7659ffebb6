using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The take-coin job: at a Texas table opened from the lobby, a free seat's sit-down button
    /// opens the take-coin page with the player's balance and the table's minimum and maximum. An
    /// amount typed on its keypad below the minimum is raised to it; the amount taken in seats the
    /// player with those chips.
    /// </summary>
    [Collection("Client")]
    public class TakeCoinJobTests
    {
        [Fact]
        public void TakenChipsSeatThePlayer()
        {
            ClientRun.Login("takecoin1");
            PlayerLoop.RunFor(1);
            ClientRun.Click("GameList/4");
            PlayerLoop.RunFor(1);
            ClientRun.Click("GameList/4");
            Assert.True(ClientRun.WaitFor("RoomPageVertical/201/mRoomPageItemButton  Button", 10), ClientRun.Screen());
            ClientRun.Click("RoomPageVertical/201/mRoomPageItemButton");
            Assert.True(ClientRun.WaitFor("UIGame4Root/mBackButton  Button", 30), ClientRun.Screen());

            string seat = Regex.Match(ClientRun.Screen(), "mGame4PlayerArray/(\\d+)/mUIGame4PlayerPokerGame/mNickName  Text \"\"").Groups[1].Value;
            ClientRun.Click("mGame4PlayerArray/" + seat + "/mSitdownButton");
            Assert.True(ClientRun.WaitFor("TakeCoinPageForVertical/mAllMoneyText  Text \"" + CoinFormat.Grouped(100000) + "\"", 10), ClientRun.Screen());
            string minMax = LocManager.GetInstance().GetText(LocKey.KEY_TAKEMONEY_MIN_MAX_NOTICE) + "4,000/40,000";
            Assert.Contains("TakeCoinPageForVertical/mMinMaxText  Text \"" + minMax + "\"", ClientRun.Screen());
            // The page joins its keypad when it starts, a frame after it opens.
            PlayerLoop.RunFrames(1);
            TypeAmount("500");
            Assert.Contains("TakeCoinPageForVertical/mTakeMoneyText  Text \"4,000\"", ClientRun.Screen());
            TypeAmount("5000");
            Assert.Contains("TakeCoinPageForVertical/mTakeMoneyText  Text \"5,000\"", ClientRun.Screen());
            ClientRun.Click("TakeCoinPageForVertical/mBuyBtn");

            Assert.True(ClientRun.WaitFor("mGame4PlayerArray/" + seat + "/mUIGame4PlayerPokerGame/mNickName  Text \"takecoin1\"", 10), ClientRun.Screen());
        }

        private static void TypeAmount(string digits)
        {
            ClientRun.Click("TakeCoinPageForVertical/mShowInputBtn");
            foreach (char digit in digits)
            {
                ClientRun.Click("TakeCoinPageForVertical/mInputNumPage/mNumberButton/" + digit);
            }
            ClientRun.Click("TakeCoinPageForVertical/mInputNumPage/mOkBtn");
            PlayerLoop.RunFrames(1);
        }
    }
}
