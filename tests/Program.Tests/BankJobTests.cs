using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The bank job: from the lobby the cashier button opens the bank page; a new account first
    /// inserts its bank account, then, with the page opened again, deposits an amount typed on the
    /// keypad. The lobby's balance check then shows the balance grown by it.
    /// </summary>
    [Collection("Client")]
    public class BankJobTests
    {
        [Fact]
        public void DepositGrowsTheBalanceTheLobbyShows()
        {
            ClientRun.Login("bank1");
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + CoinFormat.Grouped(100000) + "\"", 30), ClientRun.Screen());

            // The first opening asks for the bank account. The success notice takes its text from
            // the localization tables, which the repository lacks, so the player closes the page and
            // opens it again.
            OpenBank();
            Assert.True(ClientRun.WaitFor("m_InsertBankNameV/mCurText  Text \"Stand-in Bank\"", 10), ClientRun.Screen());
            ClientRun.Type("m_InsertAccountNameV", "Bank One");
            ClientRun.Type("m_InsertAccountNumberV", "1234567890");
            ClientRun.Click("m_InsertBankSubmitV");
            PlayerLoop.RunFor(1);
            ClientRun.Click("m_BackButtonV");
            PlayerLoop.RunFor(1);

            OpenBank();
            Assert.True(ClientRun.WaitFor("m_DepositYourAccountNameV  Text \"Bank One\"", 10), ClientRun.Screen());
            ClientRun.Click("m_DepositAmountButtonV");
            ClientRun.Click("mNumberButton/5");
            ClientRun.Click("mNumberButton/0");
            ClientRun.Click("mNumberButton/0");
            ClientRun.Click("mOkBtn");
            Assert.Contains("m_DepositAmountV  Text \"500\"", ClientRun.Screen());
            // The page takes one deposit a minute of wall-clock time and keeps the last one in
            // PlayerPrefs, which outlive a run: this device has made none.
            PlayerPrefs.SetString("TIME_CLICL_DEPOSIT", "0");
            ClientRun.Click("m_DepositSubmitV");

            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + CoinFormat.Grouped(100500) + "\"", 15), ClientRun.Screen());
        }

        /// <summary>
        /// The cashier button opens the bank page, which first shows the bank's rules.
        /// </summary>
        private static void OpenBank()
        {
            ClientRun.Click("mCashierButtonV");
            Assert.True(ClientRun.WaitFor("m_AnnounceValueTextV  Text \"Deposits", 10), ClientRun.Screen());
            ClientRun.Click("m_AnnounceYesButtonV");
        }
    }
}
