using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The SICBO job: the number game's lobby holds the SICBO card, which lists its tables once the
    /// server answers; the first one opens the table. During the countdown the player puts a 1000 chip on "small" (a total of
    /// 4 to 10, no triple) and confirms it, which takes the stake from the balance; the stand-in
    /// rolls three dice, the result shows them with the round's win or loss (small pays one to
    /// one), and the balance changes by it.
    /// </summary>
    [Collection("Client")]
    public class SicboJobTests
    {
        private const string Table = "Game13.UIGame13Root/";

        [Fact]
        public void ABetOnSmallIsPaidByTheDiceRolled()
        {
            ClientRun.Login("sicbo1");
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + mp.bds(100000) + "\"", 30), ClientRun.Screen());

            // The number game's lobby holds the SICBO card; a tap on the carousel item centres it,
            // the next one opens it.
            PlayerLoop.RunFor(1);
            ClientRun.Click("GameList/7");
            PlayerLoop.RunFor(1);
            ClientRun.Click("GameList/7");
            Assert.True(ClientRun.WaitFor("SicboRoom/mTableIDRValueTextV  Text \"1k-50k\"", 10), ClientRun.Screen());
            ClientRun.Click("DyUIRoot/NumberGameRoomPage/SicboRoom/mTableBtnV");
            ClientRun.Click("DyUIRoot/NumberGameRoomPage/SicboRoom/mTable1BtnV");
            Assert.True(ClientRun.WaitFor(Table + "mTextInfoScp/mPlayerNumbTextV  Text \"" + mp.bds(100000) + "\"", 10), ClientRun.Screen());

            // Area 0 is "small" (UIGame13Root.GetTypeAndStartByIndex).
            ClientRun.Click(Table + "mTableChipsScp/mTableChipsItem/m_TableButtonV/0");
            // The confirm button takes clicks once the server has taken the bet.
            Assert.True(ClientRun.WaitFor(Table + "mTableButtonsScp/mConfirmButtonV  Button", 5), ClientRun.Screen());
            ClientRun.Click(Table + "mTableButtonsScp/mConfirmButtonV");
            Assert.True(ClientRun.WaitFor(Table + "mTextInfoScp/mConfirmBetTextV  Text \"" + mp.bds(1000) + "\"", 5), ClientRun.Screen());
            Assert.Contains(Table + "mTextInfoScp/mPlayerNumbTextV  Text \"" + mp.bds(99000) + "\"", ClientRun.Screen());

            Assert.True(ClientRun.WaitFor(Table + "mResultScp/m_MidWinValueText  Text \"", 20), ClientRun.Screen());
            // The dice show as their face pictures, Die1 to Die6.
            int[] dice = Enumerable.Range(0, 3)
                .Select(i => GameObject.Find("m_MidWInImg[" + i + "]").GetComponent<Image>().sprite.name)
                .Select(name => int.Parse(name.Substring(3)))
                .ToArray();
            int sum = dice.Sum();
            bool small = sum <= 10 && !(dice[0] == dice[1] && dice[1] == dice[2]);
            long win = small ? 1000 : -1000;
            Assert.Contains(Table + "mResultScp/m_MidWinValueText  Text \"" + (win < 0 ? "-" : string.Empty) + mp.bds(System.Math.Abs(win)) + "\"", ClientRun.Screen());
            Assert.True(ClientRun.WaitFor(Table + "mTextInfoScp/mPlayerNumbTextV  Text \"" + mp.bds(100000 + win) + "\"", 10), ClientRun.Screen());
        }
    }
}
