extern alias server;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The Big2 rooms, seat page, buy-in and round: the lobby's item 14 opens the room page with the
    /// first tier's rooms (blind 200), its second tab lists the next tier's (blind 1,000); quick
    /// start opens the seat page, whose search seats the player at a table of the stake picked and
    /// opens the table with the player on his seat. A room opens its table with its players; an
    /// empty seat's sit button opens the buy-in with the balance and the least take-in, 37 small
    /// stakes of the table (3,700 at the first tier), to which a take-in typed below it is raised.
    /// Seated, the player plays a round against the stand-in players, on each turn the hint's
    /// cards or a pass, until a hand is empty: the result page lists his gain or loss, and his
    /// chips at the table follow it. The table's menu, back to the room and OK take him back to the
    /// Big2 room page with his balance.
    /// </summary>
    [Collection("Client")]
    public class Big2JobTests
    {
        [Fact]
        public void TheSeatPageSeatsThePlayerAtATableOfTheStakePicked()
        {
            ClientRun.Login("big2");
            OpenRoomPage();
            ClientRun.Click("DyUIRoot/Big2RoomPage/mRoomTapArrayS/1");
            Assert.True(ClientRun.WaitFor("Big2RoomPage/301[0]/mBlindText  Text \"1,000\"", 5), ClientRun.Screen());

            ClientRun.Click("DyUIRoot/Big2RoomPage/mQuickStartButtonS");
            Assert.True(ClientRun.WaitFor("DyUIRoot/Big2Seat/mSearchBtn  Button", 5), ClientRun.Screen());
            ClientRun.Click("DyUIRoot/Big2Seat/mTableLimitTapBar/1");
            ClientRun.Click("DyUIRoot/Big2Seat/mSearchBtn");
            Assert.True(ClientRun.WaitFor("/playerName  Text \"big2\"", 10), ClientRun.Screen());
            Assert.True(ClientRun.WaitFor("UIGame14Root/cardManager/myName  Text \"big2\"", 5), ClientRun.Screen());
            Assert.DoesNotContain("/sit  Button", ClientRun.Screen());
        }

        [Fact]
        public void ARoundPlayedToItsEndPaysByTheCardsLeft()
        {
            ClientRun.Login("big2round");
            OpenRoomPage();
            ClientRun.Click("Big2RoomPage/201[0]/mRoomPageItemButton");
            Assert.True(ClientRun.WaitFor("/playerName  Text \"Guest", 10), ClientRun.Screen());
            int seat = 0;
            while (!ClientRun.Screen().Contains("mGame14PlayerArray/" + seat + "/sit  Button"))
            {
                seat++;
                Assert.True(seat < 4, ClientRun.Screen());
            }

            ClientRun.Click("UIGame14Root/mGame14PlayerArray/" + seat + "/sit");
            Assert.True(ClientRun.WaitFor("Game14Buy/curMinCoin  Text \"EN KEY_GAME14_MinBuyIn 3,700\"", 5), ClientRun.Screen());
            Assert.Contains("Game14Buy/curMyMoney  Text \"100,000\"", ClientRun.Screen());
            PlayerLoop.RunFor(1);
            ClientRun.Click("DyUIRoot/Game14Buy/mShowInputBtn");
            ClientRun.Click("DyUIRoot/Game14Buy/mInputNumPage/mNumberButton/5");
            ClientRun.Click("DyUIRoot/Game14Buy/mInputNumPage/mOkBtn");
            Assert.True(ClientRun.WaitFor("Game14Buy/curMoney  Text \"3,700\"", 2), ClientRun.Screen());
            ClientRun.Click("DyUIRoot/Game14Buy/mBuyBtn");
            Assert.True(ClientRun.WaitFor("mGame14PlayerArray/" + seat + "/playerName  Text \"big2round\"", 5), ClientRun.Screen());
            Assert.True(ClientRun.WaitFor("UIGame14Root/cardManager/stakes  Text \"3,700\"", 5), ClientRun.Screen());
            // The player's own head opens the profile page with the balance left beside the stake.
            ClientRun.Click("UIGame14Root/cardManager/mHeadButton");
            Assert.True(ClientRun.WaitFor("Game14ProfilePage/verticalRoot/mChipsAllLineS/mChipsAllS  Text \"" + CoinFormat.Grouped(100000 - 3700) + "\"", 5), ClientRun.Screen());
            ClientRun.Click("DyUIRoot/Game14ProfilePage/mCloseButtonS");

            // On his turn the buttons open: the hint picks cards that beat the last play (or the
            // card he must lead with), and play sends them; with nothing picked play stays off.
            // When the hint finds nothing, he passes.
            int hints = 0;
            Assert.True(PlayerLoop.RunUntil(() =>
            {
                string screen = ClientRun.Screen();
                if (screen.Contains("Game14Result/people/"))
                {
                    return true;
                }
                if (screen.Contains("cardManager/play  Button"))
                {
                    ClientRun.Click("UIGame14Root/cardManager/play");
                    hints = 0;
                }
                else if (screen.Contains("cardManager/hint  Button") && hints == 0)
                {
                    ClientRun.Click("UIGame14Root/cardManager/hint");
                    hints++;
                }
                else if (screen.Contains("cardManager/pass  Button"))
                {
                    ClientRun.Click("UIGame14Root/cardManager/pass");
                    hints = 0;
                }
                PlayerLoop.RunFor(0.2f);
                return false;
            }, 120), ClientRun.Screen());

            server::GameServer.RoundRecord round = server::GameServer.Accounts.Find("big2round").Rounds[0];
            long won = round.Win - round.Bet;
            Assert.True(PlayerLoop.RunUntil(() => RowShows("big2round", CoinFormat.Grouped(won)), 5), ClientRun.Screen());
            Assert.True(ClientRun.WaitFor("UIGame14Root/cardManager/stakes  Text \"" + CoinFormat.Grouped(3700 + won) + "\"", 5), ClientRun.Screen());
            Assert.Equal(100000 + won, round.CoinAfter);

            ClientRun.Click("UIGame14Root/mMenuButton");
            Assert.True(ClientRun.WaitFor("DyUIRoot/Game14Options/mBackToRoomButton  Button", 5), ClientRun.Screen());
            ClientRun.Click("DyUIRoot/Game14Options/mBackToRoomButton");
            Assert.True(ClientRun.WaitFor("MessageBoxPageVertical/mOkButton  Button", 5), ClientRun.Screen());
            ClientRun.Click("DyUIRoot/MessageBoxPageVertical/mOkButton");
            Assert.True(ClientRun.WaitFor("Big2RoomPage/201[0]/mBlindText  Text \"200\"", 10), ClientRun.Screen());
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + CoinFormat.Grouped(100000 + won) + "\"", 5), ClientRun.Screen());
        }

        /// <summary>
        /// A tap on the lobby's item brings it to the carousel's centre; a tap there opens it.
        /// </summary>
        private static void OpenRoomPage()
        {
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"100,000\"", 30), ClientRun.Screen());
            Assert.True(PlayerLoop.RunUntil(() =>
            {
                ClientRun.Click("GameList/14");
                PlayerLoop.RunFor(1);
                return ClientRun.Screen().Contains("Big2RoomPage/201[0]/mBlindText  Text \"200\"");
            }, 10), ClientRun.Screen());
        }

        /// <summary>
        /// True when a row of the result page shows the player's name and the amount.
        /// </summary>
        private static bool RowShows(string name, string amount)
        {
            string screen = ClientRun.Screen();
            for (int row = 0; row < 4; row++)
            {
                if (screen.Contains("Game14Result/people/" + row + "/TextName  Text \"" + name + "\"")
                    && screen.Contains("Game14Result/people/" + row + "/Coin/Text  Text \"" + amount + "\""))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
