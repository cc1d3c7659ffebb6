extern alias server;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The transaction job: after a withdrawal and a hand of Texas Hold'em, the lobby's transaction
    /// button opens the bank record page on one line a day with the day's deposits, withdrawals and
    /// the win or loss of the rounds played; a tap on the day's win/lose opens that day's rounds,
    /// each with the balance before and after it.
    /// </summary>
    [Collection("Client")]
    public class BankRecordJobTests
    {
        [Fact]
        public void TransactionsListTheDaysWithdrawalsAndRounds()
        {
            ClientRun.Login("record1");
            BankWithdrawJobTests.InsertBank();
            BankWithdrawJobTests.Withdraw("300");
            Assert.True(ClientRun.WaitFor("m_HistoryItemTemplateV(Clone)/amount  Text \"300\"", 10), ClientRun.Screen());
            ClientRun.Click("m_BackButtonV");
            PlayerLoop.RunFor(1);
            server::GameServer.RoundRecord round = HistoryJobTests.PlayTexasHand("record1");
            long change = round.Win - round.Bet;

            ClientRun.Click("mTransactionButtonV");
            Assert.True(ClientRun.WaitFor("mTransItemTemplate(Clone)/withdraw  Text \"300\"", 10), ClientRun.Screen());
            Assert.Contains("mTransItemTemplate(Clone)/winlose  Text \"" + change + "\"", ClientRun.Screen());
            Assert.Contains("mBottleTotal/winlose  Text \"" + CoinFormat.Kmb2(change) + "\"", ClientRun.Screen());

            ClientRun.Click("mTransItemTemplate(Clone)/winlose");
            Assert.True(ClientRun.WaitFor("mWlItemTemplate(Clone)/change  Text \"" + change + "\"", 10), ClientRun.Screen());
            Assert.Contains("mWlItemTemplate(Clone)/before  Text \"99700\"", ClientRun.Screen());
            Assert.Contains("mWlItemTemplate(Clone)/after  Text \"" + (99700 + change) + "\"", ClientRun.Screen());
            Assert.Contains("mWlItemTemplate(Clone)/category  Text \"4\"", ClientRun.Screen());
        }

        /// <summary>
        /// A day's win/lose list shows ten records a page, with the page count and the buttons to
        /// the next and the previous page where there is one.
        /// </summary>
        [Fact]
        public void TheWinLoseListPagesByTen()
        {
            ClientRun.Login("record2");
            lock (server::GameServer.Server.Lock)
            {
                server::GameServer.Account account = server::GameServer.Accounts.Find("record2");
                for (int i = 1; i <= 12; i++)
                {
                    account.Coin -= 100;
                    account.RecordRound("30", i.ToString(), 100, 0);
                }
            }
            string pagePrefix = LocManager.GetInstance().GetText(LocKey.KEY_TRANSACTION_INPAGE_PAGE_TEXT_PRE);
            ClientRun.Click("mTransactionButtonV");
            Assert.True(ClientRun.WaitFor("mTransItemTemplate(Clone)/winlose  Text \"-1200\"", 10), ClientRun.Screen());
            ClientRun.Click("mTransItemTemplate(Clone)/time");
            Assert.True(ClientRun.WaitFor("pageShowText  Text \"" + pagePrefix + "1/2\"", 10), ClientRun.Screen());
            Assert.Contains("mWlItemTemplate(Clone)[9]/table  Text \"10\"", ClientRun.Screen());
            Assert.Contains("BankRecordPageVertical/nextBtn  Button", ClientRun.Screen());
            Assert.DoesNotContain("BankRecordPageVertical/preBtn  Button", ClientRun.Screen());

            ClientRun.Click("BankRecordPageVertical/nextBtn");
            Assert.True(ClientRun.WaitFor("pageShowText  Text \"" + pagePrefix + "2/2\"", 10), ClientRun.Screen());
            Assert.Contains("mWlItemTemplate(Clone)[1]/table  Text \"12\"", ClientRun.Screen());
            Assert.Contains("BankRecordPageVertical/preBtn  Button", ClientRun.Screen());
            Assert.DoesNotContain("BankRecordPageVertical/nextBtn  Button", ClientRun.Screen());
        }
    }
}
