extern alias server;
using UnityEngine;
using Xunit;
using LotteryHandlers = server::GameServer.LotteryHandlers;

namespace Program.Tests
{
    /// <summary>
    /// The live video job: a server whose lottery countries have live draw videos lists them with
    /// the countries; the lottery page's video button opens the live panel, which plays the first
    /// country's video address on the stream player, and the panel's second country button plays
    /// the second one's.
    /// </summary>
    [Collection("Client")]
    public class VideoJobTests
    {
        [Fact]
        public void TheLotteryLiveVideoPlaysItsAddress()
        {
            string address = "http://localhost:" + ClientRun.Port + "/live";
            LotteryHandlers.VideoUrl = address;
            try
            {
                ClientRun.Login("video1");
                // A tap on an item off the centre scrolls it there; the next one opens it.
                PlayerLoop.RunFor(1);
                ClientRun.Click("GameList/40");
                PlayerLoop.RunFor(1);
                ClientRun.Click("GameList/40");
                Assert.True(ClientRun.WaitFor("LotteryPage/countryBtn[1]/Image/TextTotal  Text \"PERIODE", 10), ClientRun.Screen());

                ClientRun.Click("LotteryPage/openVideo");
                Assert.True(ClientRun.WaitFor("Video \"" + address + "/1\" playing", 5), ClientRun.Screen());
                Assert.Contains("cn1/Text  Text \"INDOLOTERE 11.30\"", ClientRun.Screen());

                ClientRun.Click("cn2");
                Assert.True(ClientRun.WaitFor("Video \"" + address + "/4\" playing", 5), ClientRun.Screen());
            }
            finally
            {
                LotteryHandlers.VideoUrl = string.Empty;
            }
        }
    }
}
