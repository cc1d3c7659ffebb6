using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The roulette job: the lobby's number game opens the number-game lobby; its 24-number card
    /// lists the tables, the first one opens the table. During the countdown the player puts a
    /// 1000 chip on number 7 and confirms it, which takes the stake from the balance; the stand-in
    /// draws the number, the result shows it with the round's win or loss, and the next round shows
    /// the balance changed by it (a straight bet on the 24 table pays 23 to one).
    /// </summary>
    [Collection("Client")]
    public class RouletteJobTests
    {
        private const string Table = "Obsato.UIGame7Root/";

        [Fact]
        public void ABetOnANumberIsPaidByTheNumberDrawn()
        {
            ClientRun.Login("roulette1");
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + CoinFormat.Grouped(100000) + "\"", 30), ClientRun.Screen());

            // A tap on the carousel item centres it, the next one opens the number game.
            PlayerLoop.RunFor(1);
            ClientRun.Click("GameList/7");
            PlayerLoop.RunFor(1);
            ClientRun.Click("GameList/7");
            Assert.True(ClientRun.WaitFor("NumberGameRoomPage/mTable24ItemV/mIDRValueText  Text \"1k-50k\"", 10), ClientRun.Screen());
            ClientRun.Click("DyUIRoot/NumberGameRoomPage/mTable24ItemV");
            ClientRun.Click("DyUIRoot/NumberGameRoomPage/mTable1BtnV");
            Assert.True(ClientRun.WaitFor(Table + "mTextInfoScp/mPlayerNumbTextV  Text \"" + CoinFormat.Grouped(100000) + "\"", 10), ClientRun.Screen());
            Assert.DoesNotContain(Table + "mBoxInfoScp", ClientRun.Screen());

            // The "?" chip's keypad refuses OK with nothing typed; the digits typed make the chip.
            ClientRun.Click(Table + "mTableButtonsScp/mBetChipsButtonsK/5");
            ClientRun.Click(Table + "mTableButtonsScp/mInputChips/mOkBtn");
            Assert.Contains(Table + "mTableTipsScp/mInfoText  Text \"EN KEY_OBSATO_INPUT_ERROR\"", ClientRun.Screen());
            ClientRun.TypeChip(Table, "1000");
            Assert.Contains(Table + "mTableButtonsScp/mBetChipsButtonsK/5/Text  Text \"1k\"", ClientRun.Screen());

            // The number cells count from 1: cell 6 is number 7.
            ClientRun.Click(Table + "mTableChipsScp/mTableChipsItem24/mTableNumberChipsBtnVertical/6");
            Assert.True(ClientRun.WaitFor(Table + "mTextInfoScp/mTotalChipsTextV  Text \"" + CoinFormat.Grouped(1000) + "\"", 5), ClientRun.Screen());
            ClientRun.Click(Table + "mTableButtonsScp/mConfirmButtonV");
            Assert.True(ClientRun.WaitFor(Table + "mTextInfoScp/mConfirmBetTextV  Text \"" + CoinFormat.Grouped(1000) + "\"", 5), ClientRun.Screen());
            Assert.Contains(Table + "mTextInfoScp/mPlayerNumbTextV  Text \"" + CoinFormat.Grouped(99000) + "\"", ClientRun.Screen());

            Assert.True(ClientRun.WaitFor(Table + "mResultScp/mMidMidText  Text \"", 20), ClientRun.Screen());
            int ball = int.Parse(Regex.Match(ClientRun.Screen(), "mResultScp/mMidMidText  Text \"(\\d+)\"").Groups[1].Value);
            Assert.InRange(ball, 1, 24);
            long win = ball == 7 ? 23000 : -1000;
            Assert.Contains(Table + "mResultScp/mMidWinValueText  Text \"" + CoinFormat.Grouped(win) + "\"", ClientRun.Screen());
            Assert.True(ClientRun.WaitFor(Table + "mTextInfoScp/mPlayerNumbTextV  Text \"" + CoinFormat.Grouped(100000 + win) + "\"", 10), ClientRun.Screen());

            // The payout lists each bet type's odds; the history the round's pay over its stake, whose tap opens its detail.
            ClientRun.Click(Table + "mTableButtonsScp/mPayoutButton");
            Assert.Contains(Table + "mDataBaseScp/Payout/mContentV/mItemPrefabV(Clone)[0]/Value  Text \"EN KEY_OBSATO_PAYOUT_TYPE_VALUE 1 23\"", ClientRun.Screen());
            string row = Table + "mDataBaseScp/History/ScrollV/Viewport/mContentV/1[0]/";
            ClientRun.Click(Table + "mTableButtonsScp/mHistoryButton");
            Assert.True(ClientRun.WaitFor(row + "text_amount  Text \"" + CoinFormat.Grouped(ball == 7 ? 24000 : 0) + "\"", 5), ClientRun.Screen());
            Assert.Contains(row + "text_balance  Text \"" + CoinFormat.Grouped(100000 + win) + "\"", ClientRun.Screen());
            ClientRun.Click(row.TrimEnd('/'));
            Assert.True(ClientRun.WaitFor(Table + "mHistoryDetail/mTitleText  Text \"EN KEY_OBSATO_HISTORY_DETAIL_WINTITLE " + ball + "\"", 5), ClientRun.Screen());
        }
    }
}
