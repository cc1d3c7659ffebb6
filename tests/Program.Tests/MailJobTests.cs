using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The mail job: from the lobby the mail button opens the mailbox and its send button the
    /// compose page. A player's mail goes to the house (the stand-in server keeps it only in the
    /// sender's sent mail), so the sent box then lists it by its title.
    /// </summary>
    [Collection("Client")]
    public class MailJobTests
    {
        [Fact]
        public void SentMailShowsInTheSentBox()
        {
            ClientRun.Login("mail1");

            ClientRun.Click("mMailButtonV");
            Assert.True(ClientRun.WaitFor("MailPageVertical/m_SendButtonV  Button", 10), ClientRun.Screen());
            ClientRun.Click("m_SendButtonV");
            Assert.True(ClientRun.WaitFor("SendMailPageVertical/mSendButton  Button", 10), ClientRun.Screen());
            ClientRun.Type("mTitleInputField", "Hello house");
            ClientRun.Type("mContentField", "A mail from mail1");
            ClientRun.Click("mSendButton");
            PlayerLoop.RunFor(2);

            // The sent reply closes the compose page; the mailbox under it shows the sent box.
            Assert.True(ClientRun.WaitFor("MailPageVertical/m_OutboxButtonV  Button", 10), ClientRun.Screen());
            Assert.DoesNotContain("SendMailPageVertical/mSendButton", ClientRun.Screen());
            ClientRun.Click("m_OutboxButtonV");

            Assert.True(ClientRun.WaitFor("m_RootObjectV/m_MailItemPrefabV(Clone)/mContentDesText  Text \"Hello house\"", 10), ClientRun.Screen());
        }
    }
}
