using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The bonus job: the lobby's share-invite button opens the bonus page; its back button closes it.
    /// </summary>
    [Collection("Client")]
    public class BonusJobTests
    {
        [Fact]
        public void BonusPageOpensAndCloses()
        {
            ClientRun.Login("bonus1");
            // The lobby's OGLOK and SICBO cards close the page on top when their tables arrive.
            PlayerLoop.RunFor(1);

            ClientRun.Click("mShareInviteCodeButtonV");
            Assert.True(ClientRun.WaitFor("BonusPage/mShareButton  Button", 10), ClientRun.Screen());
            ClientRun.Click("BonusPage/mBackButton");
            PlayerLoop.RunFrames(1);
            Assert.DoesNotContain("BonusPage", ClientRun.Screen());
        }
    }
}
