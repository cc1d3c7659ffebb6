using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The Big2 rooms, seat page and buy-in: the lobby's item 14 opens the room page with the first
    /// tier's rooms (blind 200), its second tab lists the next tier's (blind 1,000); quick start
    /// opens the seat page, whose search seats the player at a table of the stake picked and opens
    /// the table. A seat's sit button opens the buy-in with the balance and the least take-in, 37
    /// small stakes of the table (500 at that tier); a take-in typed below it is raised to it.
    /// </summary>
    [Collection("Client")]
    public class Big2JobTests
    {
        [Fact]
        public void TheSeatPageSeatsThePlayerAndTheBuyInAsksForTheTablesLeastTakeIn()
        {
            ClientRun.Login("big2");
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"100,000\"", 30), ClientRun.Screen());

            // A tap on the item brings it to the carousel's centre; a tap there opens it.
            Assert.True(PlayerLoop.RunUntil(() =>
            {
                ClientRun.Click("GameList/14");
                PlayerLoop.RunFor(1);
                return ClientRun.Screen().Contains("Big2RoomPage/201[0]/mBlindText  Text \"200\"");
            }, 10), ClientRun.Screen());
            ClientRun.Click("DyUIRoot/Big2RoomPage/mRoomTapArrayS/1");
            Assert.True(ClientRun.WaitFor("Big2RoomPage/301[0]/mBlindText  Text \"1,000\"", 5), ClientRun.Screen());

            ClientRun.Click("DyUIRoot/Big2RoomPage/mQuickStartButtonS");
            Assert.True(ClientRun.WaitFor("DyUIRoot/Big2Seat/mSearchBtn  Button", 5), ClientRun.Screen());
            ClientRun.Click("DyUIRoot/Big2Seat/mTableLimitTapBar/1");
            ClientRun.Click("DyUIRoot/Big2Seat/mSearchBtn");
            Assert.True(ClientRun.WaitFor("UIGame14Root/mGame14PlayerArray/3/sit  Button", 10), ClientRun.Screen());

            ClientRun.Click("UIGame14Root/mGame14PlayerArray/1/sit");
            Assert.True(ClientRun.WaitFor("Game14Buy/curMinCoin  Text \"EN KEY_GAME14_MinBuyIn 18,500\"", 5), ClientRun.Screen());
            Assert.Contains("Game14Buy/curMyMoney  Text \"100,000\"", ClientRun.Screen());

            PlayerLoop.RunFor(1);
            ClientRun.Click("DyUIRoot/Game14Buy/mShowInputBtn");
            ClientRun.Click("DyUIRoot/Game14Buy/mInputNumPage/mNumberButton/5");
            ClientRun.Click("DyUIRoot/Game14Buy/mInputNumPage/mOkBtn");
            Assert.True(ClientRun.WaitFor("Game14Buy/curMoney  Text \"18,500\"", 2), ClientRun.Screen());
        }
    }
}
