extern alias server;
using UnityEngine;
using Xunit;
using Lobby = server::GameServer.LobbyHandlers;

namespace Program.Tests
{
    /// <summary>
    /// The jackpot job: the lobby's ticker asks for
    /// the shared jackpot every ten seconds and shows it as it grows; the jackpot button opens the
    /// win list of Texas Hold'em, one tab per jackpot hand, newest win first.
    /// </summary>
    [Collection("Client")]
    public class JackpotJobTests
    {
        [Fact]
        public void TheTickerFollowsTheJackpotAndThePageListsItsWins()
        {
            ClientRun.Login("jackpot1");

            // No game of the stand-in pays a jackpot yet: the jackpot grows and is won as a game
            // handler would do it.
            long jackpot;
            lock (server::GameServer.Server.Lock)
            {
                Lobby.Jackpot += 5000;
                Lobby.JackpotWon("4", 1, server::GameServer.Accounts.Find("jackpot1"), 7, 2000);
                jackpot = Lobby.Jackpot;
            }
            Assert.True(ClientRun.WaitFor("mJackpotVlaueTextV  Text \"" + CoinFormat.Grouped(jackpot) + "\"", 11), ClientRun.Screen());
            Assert.Contains("mJackpotNameTextV  Text \"jackpot1\"", ClientRun.Screen());

            ClientRun.Click("mJackpotButtonV");
            Assert.True(ClientRun.WaitFor("JackpotPage/mContent[0]/name  Text \"jackpot1\"", 10), ClientRun.Screen());
            Assert.Contains("JackpotPage/mContent[0]/win  Text \"2000\"", ClientRun.Screen());
            Assert.Contains("JackpotPage/mContent[0]/roomId  Text \"7\"", ClientRun.Screen());
        }

        /// <summary>
        /// The page walks each hand's wins from the newest back, and a tab shows only its hand's
        /// wins.
        /// </summary>
        [Fact]
        public void TheWinListShowsEachHandsWinsNewestFirst()
        {
            ClientRun.Login("jackpot2");
            lock (server::GameServer.Server.Lock)
            {
                server::GameServer.Account account = server::GameServer.Accounts.Find("jackpot2");
                Lobby.JackpotWon("4", 2, account, 11, 300);
                Lobby.JackpotWon("4", 2, account, 12, 400);
                Lobby.JackpotWon("4", 3, account, 13, 500);
                Lobby.JackpotWon("5", 2, account, 14, 600);
            }
            ClientRun.Click("mJackpotButtonV");
            PlayerLoop.RunFor(1);
            ClientRun.Click("JackpotPage/mTapBar/1");
            string screen = ClientRun.Screen();
            Assert.Contains("JackpotPage/mContent[0]/roomId  Text \"12\"", screen);
            Assert.Contains("JackpotPage/mContent[1]/roomId  Text \"11\"", screen);
            Assert.DoesNotContain("roomId  Text \"13\"", screen);
            Assert.DoesNotContain("roomId  Text \"14\"", screen);
        }
    }
}
