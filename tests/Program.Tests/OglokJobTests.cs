using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The OGLOK table: the number game's lobby holds the OGLOK card, which lists its tables; the
    /// first one opens the table with the balance, limits and period. During the countdown the player
    /// puts a 1000 chip on one area and a custom amount, typed on the keypad of the "?" chip, on
    /// another, and confirms them, which takes the stakes from the balance; the stand-in draws three
    /// balls, the result shows them with the round's win or loss (an area pays its odds, one to one,
    /// once per ball showing its symbol) and the balance changes by it. The history window then shows
    /// the round's balls, the payment window the round, whose row opens its detail; leaving shows the
    /// new balance in the lobby at once. Its leave button (after the box's OK) lands back in the
    /// number-game lobby, not the main lobby.
    /// </summary>
    [Collection("Client")]
    public class OglokJobTests
    {
        private const string Table = "Game12.UIGame12Root/";

        [Fact]
        public void BetsOnTwoAreasArePaidByTheBallsDrawn()
        {
            ClientRun.Login("oglok2");
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + CoinFormat.Grouped(100000) + "\"", 30), ClientRun.Screen());

            PlayerLoop.RunFor(1);
            ClientRun.Click("GameList/7");
            PlayerLoop.RunFor(1);
            ClientRun.Click("GameList/7");
            Assert.True(ClientRun.WaitFor("OglokRoom/mTableIDRValueTextV  Text \"1k-50k\"", 10), ClientRun.Screen());
            ClientRun.Click("DyUIRoot/NumberGameRoomPage/OglokRoom/mTableBtnV");
            ClientRun.Click("DyUIRoot/NumberGameRoomPage/OglokRoom/mTable1BtnV");
            Assert.True(ClientRun.WaitFor(Table + "mTextInfoScp/mPlayerNumbTextV  Text \"" + CoinFormat.Grouped(100000) + "\"", 10), ClientRun.Screen());
            Assert.Contains(Table + "mTextInfoScp/mLimitInfoTextV  Text \"" + CoinFormat.Grouped(1000) + "-" + CoinFormat.Grouped(50000) + "\"", ClientRun.Screen());
            Assert.Contains(Table + "mTextInfoScp/mPeriodeTextV  Text \"", ClientRun.Screen());
            // The leave box and the rule panel wait for their buttons.
            Assert.DoesNotContain(Table + "mBoxInfoScp", ClientRun.Screen());
            Assert.DoesNotContain(Table + "mDataRuleScp", ClientRun.Screen());

            // A round with time left to bet: the countdown at 8 seconds.
            Assert.True(ClientRun.WaitFor(Table + "mTextInfoScp/mDaojishiNumTextV  Text \"(8)\"", 30), ClientRun.Screen());
            // With no bet only the same-bet button is on; the chips keep their labels.
            Assert.Contains(Table + "mTableButtonsScp/mBetChipsButtonsTextK[0]  Text \"1k\"", ClientRun.Screen());
            ClientRun.Click(Table + "mTableChipsScp/mTableChipsItem/m_TableButtonV/0");
            ClientRun.Click(Table + "mTableButtonsScp/mBetChipsButtonsK/5");
            ClientRun.TypeChip(Table, "2000");
            Assert.Contains(Table + "mTableButtonsScp/mBetChipsButtonsTextK[5]  Text \"2k\"", ClientRun.Screen());
            ClientRun.Click(Table + "mTableChipsScp/mTableChipsItem/m_TableButtonV/3");
            // The confirm button takes clicks once the server has taken the bets.
            Assert.True(ClientRun.WaitFor(Table + "mTableButtonsScp/mConfirmButtonV  Button", 5), ClientRun.Screen());
            ClientRun.Click(Table + "mTableButtonsScp/mConfirmButtonV");
            Assert.True(ClientRun.WaitFor(Table + "mTextInfoScp/mConfirmBetTextV  Text \"" + CoinFormat.Grouped(3000) + "\"", 5), ClientRun.Screen());
            Assert.True(ClientRun.WaitFor(Table + "mTextInfoScp/mPlayerNumbTextV  Text \"" + CoinFormat.Grouped(97000) + "\"", 5), ClientRun.Screen());

            Assert.True(ClientRun.WaitFor(Table + "mResultScp/m_MidWinValueText  Text \"", 20), ClientRun.Screen());
            // The balls show as their pictures, Ball0 to Ball5, the symbols of the areas 0 to 5.
            int[] balls = Enumerable.Range(0, 3)
                .Select(i => GameObject.Find("m_MidWInImg[" + i + "]").GetComponent<Image>().sprite.name)
                .Select(name => int.Parse(name.Substring(4)))
                .ToArray();
            long paid = new[] { (area: 0, stake: 1000L), (area: 3, stake: 2000L) }
                .Select(bet => (bet.stake, times: balls.Count(ball => ball == bet.area)))
                .Sum(bet => bet.times > 0 ? bet.stake + bet.stake * bet.times : 0L);
            long win = paid - 3000;
            Assert.Contains(Table + "mResultScp/m_MidWinValueText  Text \"" + (win < 0 ? "-" : string.Empty) + CoinFormat.Grouped(System.Math.Abs(win)) + "\"", ClientRun.Screen());
            Assert.True(ClientRun.WaitFor(Table + "mTextInfoScp/mPlayerNumbTextV  Text \"" + CoinFormat.Grouped(97000 + paid) + "\"", 10), ClientRun.Screen());

            // The history's top row is the round just drawn, and its balls' symbols count as shown.
            ClientRun.Click(Table + "mTableButtonsScp/m_HistoryButton");
            Assert.True(PlayerLoop.RunUntil(() => GameObject.Find("mDataHistoryScp").transform.Find("ScrollV/Viewport/mContentV").childCount > 0, 5), ClientRun.Screen());
            int[] row = GameObject.Find("mDataHistoryScp").transform.Find("ScrollV/Viewport/mContentV").GetChild(0)
                .GetComponentsInChildren<Image>()
                .Select(image => int.Parse(image.sprite.name.Substring(4)))
                .ToArray();
            Assert.Equal(balls, row);
            Assert.DoesNotContain(Table + "mDataHistoryScp/m_PercentageTextV/" + balls[0] + "  Text \"0%\"", ClientRun.Screen());

            // The payment list holds the round (the player's first), newest row on top: its pay (WIN), then its
            // stakes (BET), each with the balance after it; the BET row's detail lists both bets.
            ClientRun.Click(Table + "mTableButtonsScp/m_PaymentButton");
            string rows = Table + "mDataPaymentScp/ScrollV/Viewport/mContentV/1";
            Assert.True(ClientRun.WaitFor(rows + "[0]/text_balance  Text \"" + CoinFormat.Grouped(97000 + paid) + "\"", 5), ClientRun.Screen());
            Assert.Contains(rows + "[0]/text_type  Text \"WIN\"", ClientRun.Screen());
            Assert.Contains(rows + "[1]/text_type  Text \"BET\"", ClientRun.Screen());
            Assert.Contains(rows + "[1]/text_amount  Text \"" + CoinFormat.Grouped(-3000L) + "\"", ClientRun.Screen());
            Assert.Contains(rows + "[1]/text_balance  Text \"" + CoinFormat.Grouped(97000) + "\"", ClientRun.Screen());
            ClientRun.Click(rows + "[1]/text_type/button_type");
            Assert.True(ClientRun.WaitFor(Table + "mHistoryDetail/mTitleText  Text \"EN KEY_OBSATO_HISTORY_DETAIL_BETTITLE\"", 5), ClientRun.Screen());
            Assert.Contains(Table + "mHistoryDetail/mValueContent/mOneTiaoPrefab(Clone)[1]/text_amount  Text \"" + CoinFormat.Grouped(2000) + "\"", ClientRun.Screen());

            // Leaving, the lobby shows the balance the server gives back, at once.
            ClientRun.Click(Table + "mTableButtonsScp/mLeaveButton");
            ClientRun.Click(Table + "mBoxInfoScp/mButtonOk");
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + CoinFormat.Grouped(97000 + paid) + "\"", 3), ClientRun.Screen());
        }

        [Fact]
        public void LeavingTheTableReopensTheNumberGameLobby()
        {
            ClientRun.Login("oglok1");
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + CoinFormat.Grouped(100000) + "\"", 30), ClientRun.Screen());

            // A tap on the carousel item centres it, the next one opens the number game's lobby.
            PlayerLoop.RunFor(1);
            ClientRun.Click("GameList/7");
            PlayerLoop.RunFor(1);
            ClientRun.Click("GameList/7");
            Assert.True(ClientRun.WaitFor("OglokRoom/mTableIDRValueTextV  Text \"1k-50k\"", 10), ClientRun.Screen());
            ClientRun.Click("DyUIRoot/NumberGameRoomPage/OglokRoom/mTableBtnV");
            ClientRun.Click("DyUIRoot/NumberGameRoomPage/OglokRoom/mTable1BtnV");
            Assert.True(ClientRun.WaitFor(Table + "mTableButtonsScp/mLeaveButton  Button", 10), ClientRun.Screen());
            Assert.DoesNotContain("NumberGameRoomPage", ClientRun.Screen());

            ClientRun.Click(Table + "mTableButtonsScp/mLeaveButton");
            Assert.True(ClientRun.WaitFor(Table + "mBoxInfoScp/mTitleText  Text \"EN KEY_OBSATO_BOX_TITLE_LEAVE\"", 5), ClientRun.Screen());
            ClientRun.Click(Table + "mBoxInfoScp/mButtonOk");
            Assert.True(ClientRun.WaitFor("DyUIRoot/NumberGameRoomPage/OglokRoom/mTableIDRValueTextV  Text \"1k-50k\"", 10), ClientRun.Screen());
            Assert.DoesNotContain(Table, ClientRun.Screen());
        }
    }
}
