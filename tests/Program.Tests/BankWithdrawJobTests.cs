using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The withdraw job: the cashier button opens the bank page on the bank's rules; a new account
    /// inserts its bank account, and the withdraw tab takes an amount typed on the keypad. An amount
    /// above the balance is refused by the page itself; an amount within it lowers the balance the
    /// lobby shows once the page is closed.
    /// </summary>
    [Collection("Client")]
    public class BankWithdrawJobTests
    {
        [Fact]
        public void WithdrawLowersTheBalanceTheLobbyShows()
        {
            ClientRun.Login("withdraw1");
            InsertBank();
            Withdraw("200000");
            string refusal = LocManager.GetInstance().GetText(LocKey.KEY_BANK_WITHDRAW_WITHDRAWAMOUNT) + " > " + LocManager.GetInstance().GetText(LocKey.KEY_BANK_WITHDRAW_BALANCE);
            Assert.True(ClientRun.WaitFor("TipsPageVertical/mContentText  Text \"" + refusal + "\"", 1), ClientRun.Screen());

            Withdraw("300");
            Assert.True(ClientRun.WaitFor("m_HistoryItemTemplateV(Clone)/amount  Text \"300\"", 10), ClientRun.Screen());
            ClientRun.Click("m_BackButtonV");
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + CoinFormat.Grouped(99700) + "\"", 10), ClientRun.Screen());
        }

        /// <summary>
        /// Opens the bank page past its rules and inserts the account's bank account; the insert
        /// notice's OK shows the deposit tab with it.
        /// </summary>
        internal static void InsertBank()
        {
            ClientRun.Click("mCashierButtonV");
            Assert.True(ClientRun.WaitFor("m_AnnounceValueTextV  Text \"Deposits", 10), ClientRun.Screen());
            ClientRun.Click("m_AnnounceYesButtonV");
            Assert.True(ClientRun.WaitFor("m_InsertBankNameV/mCurText  Text \"Stand-in Bank\"", 10), ClientRun.Screen());
            ClientRun.Type("m_InsertAccountNameV", "Bank One");
            ClientRun.Type("m_InsertAccountNumberV", "1234567890");
            ClientRun.Click("m_InsertBankSubmitV");
            Assert.True(ClientRun.WaitFor("MessageBoxPageVertical/mSingleOkButton  Button", 10), ClientRun.Screen());
            ClientRun.Click("mSingleOkButton");
            Assert.True(ClientRun.WaitFor("m_DepositYourAccountNameV  Text \"Bank One\"", 10), ClientRun.Screen());
        }

        /// <summary>
        /// Submits a withdrawal of digits from the withdraw tab.
        /// </summary>
        internal static void Withdraw(string digits)
        {
            ClientRun.Click("m_BankTapArrayV/1");
            PlayerLoop.RunFor(1);
            Assert.Contains("m_WithdrawAccountNameV  Text \"Bank One\"", ClientRun.Screen());
            ClientRun.Click("m_WithdrawAmountButtonV");
            foreach (char digit in digits)
            {
                ClientRun.Click("mNumberButton/" + digit);
            }
            ClientRun.Click("mOkBtn");
            // The page takes one withdrawal a minute of wall-clock time and keeps the last one in
            // PlayerPrefs, which outlive a run: this device has made none.
            PlayerPrefs.SetString("TIME_CLICL_WITHDRAW", "0");
            ClientRun.Click("m_WithdrawSubmitV");
        }
    }
}
