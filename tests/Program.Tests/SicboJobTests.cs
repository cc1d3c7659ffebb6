using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The SICBO job: the number game's lobby holds the SICBO card, which lists its tables once the
    /// server answers; the first one opens the table. During the countdown the player types a 2500 chip on the "?" chip's
    /// keypad (OK with nothing typed is refused), puts it on "small" (a total of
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
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + CoinFormat.Grouped(100000) + "\"", 30), ClientRun.Screen());

            // The number game's lobby holds the SICBO card; a tap on the carousel item centres it,
            // the next one opens it.
            PlayerLoop.RunFor(1);
            ClientRun.Click("GameList/7");
            PlayerLoop.RunFor(1);
            ClientRun.Click("GameList/7");
            Assert.True(ClientRun.WaitFor("SicboRoom/mTableIDRValueTextV  Text \"1k-50k\"", 10), ClientRun.Screen());
            ClientRun.Click("DyUIRoot/NumberGameRoomPage/SicboRoom/mTableBtnV");
            ClientRun.Click("DyUIRoot/NumberGameRoomPage/SicboRoom/mTable1BtnV");
            Assert.True(ClientRun.WaitFor(Table + "mTextInfoScp/mPlayerNumbTextV  Text \"" + CoinFormat.Grouped(100000) + "\"", 10), ClientRun.Screen());
            // The leave box and the rule and record panels wait for their buttons.
            Assert.DoesNotContain(Table + "mBoxInfoScp", ClientRun.Screen());
            Assert.DoesNotContain(Table + "m_DataRuleScp", ClientRun.Screen());
            Assert.DoesNotContain(Table + "m_DataRecordScp", ClientRun.Screen());

            // The "?" chip's keypad refuses OK with nothing typed; the digits typed make the chip.
            ClientRun.Click(Table + "mTableButtonsScp/mBetChipsButtonsK/5");
            ClientRun.Click(Table + "mTableButtonsScp/mInputChips/mOkBtn");
            Assert.Contains(Table + "mTableTipsScp/mInfoText  Text \"EN KEY_GAME13_PROMPT_INPUT_ERROR\"", ClientRun.Screen());
            ClientRun.TypeChip(Table, "2500");
            Assert.Contains(Table + "mTableButtonsScp/mBetChipsButtonsTextK[5]  Text \"2.5K\"", ClientRun.Screen());
            // Area 0 is "small" (UIGame13Root.GetTypeAndStartByIndex).
            ClientRun.Click(Table + "mTableChipsScp/mTableChipsItem/m_TableButtonV/0");
            // The confirm button takes clicks once the server has taken the bet.
            Assert.True(ClientRun.WaitFor(Table + "mTableButtonsScp/mConfirmButtonV  Button", 5), ClientRun.Screen());
            ClientRun.Click(Table + "mTableButtonsScp/mConfirmButtonV");
            Assert.True(ClientRun.WaitFor(Table + "mTextInfoScp/mConfirmBetTextV  Text \"" + CoinFormat.Grouped(2500) + "\"", 5), ClientRun.Screen());
            Assert.Contains(Table + "mTextInfoScp/mPlayerNumbTextV  Text \"" + CoinFormat.Grouped(97500) + "\"", ClientRun.Screen());
            int round = int.Parse(Regex.Match(ClientRun.Screen(), "mPeriodeTextV  Text \"401-(\\d+)\"").Groups[1].Value);

            // While the dice are dealt the countdown's background keeps the dealing colour, also past the countdown's end.
            Assert.True(ClientRun.WaitFor(Table + "mTextInfoScp/mDaojishiStopTextV  Text \"EN KEY_OBSATO_TIME_DEALING\"", 15), ClientRun.Screen());
            PlayerLoop.RunFor(1.5f);
            Assert.Equal(new Color(0x06 / 255f, 0xb9 / 255f, 0xbf / 255f), GameObject.Find("mDaojishiVerticalBKGImg").GetComponent<Image>().color);

            Assert.True(ClientRun.WaitFor(Table + "mResultScp/m_MidWinValueText  Text \"", 20), ClientRun.Screen());
            // The dice show as their face pictures, Die1 to Die6.
            int[] dice = Enumerable.Range(0, 3)
                .Select(i => GameObject.Find("m_MidWInImg[" + i + "]").GetComponent<Image>().sprite.name)
                .Select(name => int.Parse(name.Substring(3)))
                .ToArray();
            int sum = dice.Sum();
            bool small = sum <= 10 && !(dice[0] == dice[1] && dice[1] == dice[2]);
            long win = small ? 2500 : -2500;
            Assert.Contains(Table + "mResultScp/m_MidWinValueText  Text \"" + (win < 0 ? "-" : string.Empty) + CoinFormat.Grouped(System.Math.Abs(win)) + "\"", ClientRun.Screen());
            Assert.True(ClientRun.WaitFor(Table + "mTextInfoScp/mPlayerNumbTextV  Text \"" + CoinFormat.Grouped(100000 + win) + "\"", 10), ClientRun.Screen());

            // Once the next round is on, the record's roads show the round's total, and the history, opened again,
            // numbers its top row by the round drawn (its rows from the result give way to the server's answer).
            Assert.True(ClientRun.WaitFor(Table + "mTextInfoScp/mPeriodeTextV  Text \"401-" + (round + 1) + "\"", 10), ClientRun.Screen());
            ClientRun.Click(Table + "mTableButtonsScp/m_RecordButton");
            Assert.True(PlayerLoop.RunUntil(() => Regex.IsMatch(ClientRun.Screen(), "m_DataRecordScp/mQuanQuanRootV/\\d+/Text  Text \"" + sum + "\""), 5), ClientRun.Screen());
            ClientRun.Click(Table + "mTableButtonsScp/m_HistoryButton");
            Transform rows = GameObject.Find("m_DataHishtoryScp").transform.Find("mContentV");
            GameObject shown = rows.GetChild(0).gameObject;
            Assert.True(PlayerLoop.RunUntil(() => shown == null && rows.childCount > 0 && rows.GetChild(0).GetComponentInChildren<Text>().text == round.ToString(), 5), ClientRun.Screen());
        }
    }
}
