using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The mail-reading job: the bank confirms each withdrawal with a mail to the inbox. At the next
    /// login the lobby tells how many mails are unread and its read button opens the mailbox; a mail
    /// tapped there opens and is marked read, and the read page's delete removes it and hides the
    /// page. The next login counts one unread mail fewer.
    /// </summary>
    [Collection("Client")]
    public class MailReadJobTests
    {
        [Fact]
        public void AReceivedMailOpensAndTheUnreadCountFalls()
        {
            ClientRun.Login("mailread1");
            BankWithdrawJobTests.InsertBank();
            BankWithdrawJobTests.Withdraw("300");
            Assert.True(ClientRun.WaitFor("m_HistoryItemTemplateV(Clone)/amount  Text \"300\"", 10), ClientRun.Screen());
            BankWithdrawJobTests.Withdraw("200");
            Assert.True(ClientRun.WaitFor("m_HistoryItemTemplateV(Clone)[1]/amount  Text \"200\"", 10), ClientRun.Screen());

            ClientRun.Login("mailread1");
            Assert.True(ClientRun.WaitFor("MessageBoxPageVertical/mContentText  Text \"" + Unread(2) + "\"", 10), ClientRun.Screen());
            ClientRun.Click("MessageBoxPageVertical/mOkButton");
            Assert.True(ClientRun.WaitFor("m_RootObjectV/m_MailItemPrefabV(Clone)[1]/mContentDesText  Text \"Withdraw 200\"", 10), ClientRun.Screen());
            ClientRun.Click("m_RootObjectV/m_MailItemPrefabV(Clone)[0]/mButton");
            Assert.True(ClientRun.WaitFor("m_ReadPageContentV  Text \"Your withdrawal of 300 is sent to Stand-in Bank 1234567890.", 10), ClientRun.Screen());
            PlayerLoop.RunFor(1);
            ClientRun.Click("m_ReadPageDeleteBtnV");
            PlayerLoop.RunFor(1);
            Assert.DoesNotContain("mContentDesText  Text \"Withdraw 300\"", ClientRun.Screen());
            Assert.DoesNotContain("m_ReadPageContentV", ClientRun.Screen());

            ClientRun.Login("mailread1");
            Assert.True(ClientRun.WaitFor("MessageBoxPageVertical/mContentText  Text \"" + Unread(1) + "\"", 10), ClientRun.Screen());
        }

        private static string Unread(int count)
        {
            return string.Format(LocManager.GetInstance().GetText(LocKey.KEY_UNREAD_MESSAGE_CONTENT), count);
        }
    }
}
