extern alias server;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The history job: after a hand of Texas Hold'em the lobby's history button opens the replay
    /// of the player's hands, newest first, the newest shown: its hand number, board and seats.
    /// </summary>
    [Collection("Client")]
    public class HistoryJobTests
    {
        [Fact]
        public void TheHistoryPageReplaysTheHandPlayed()
        {
            ClientRun.Login("history1");
            TexaspokerProto.GameHistory hand = JsonUtility.FromJson<TexaspokerProto.GameHistory>(PlayTexasHand("history1").History);

            ClientRun.Click("mHistoryButtonV");
            string handNumber = LocManager.GetInstance().GetText(LocKey.KEY_GAME4_HISTORY_ROOMID_PRE) + hand.uniqueId;
            Assert.True(ClientRun.WaitFor("HistoryPage/mGameUniqueId  Text \"" + handNumber + "\"", 10), ClientRun.Screen());
            string date = new System.DateTime(1970, 1, 1).AddSeconds(hand.time).AddHours(7).ToString("yyyy-MM-dd  HH:mm");
            Assert.Contains("HistoryPage/mHistoryPageItemArray/0/mDateText  Text \"" + date + "\"", ClientRun.Screen());
            Assert.Contains("/mUIGame4PlayerPokerGame/mNickName  Text \"history1\"", ClientRun.Screen());
        }

        /// <summary>
        /// From the lobby, sits at the first Texas table with the chips the take-coin page offers and
        /// plays one hand to its end, checking or calling each turn, then goes back to the lobby;
        /// returns the round the server recorded.
        /// </summary>
        internal static server::GameServer.RoundRecord PlayTexasHand(string name)
        {
            TexasJobTests.OpenRoomPage();
            TexasJobTests.PlayHand(name);
            TexasJobTests.BackToLobby();
            Assert.True(ClientRun.WaitFor("UILobbyForVerticalReal/mHistoryButtonV  Button", 15), ClientRun.Screen());
            lock (server::GameServer.Server.Lock)
            {
                return server::GameServer.Accounts.Find(name).Rounds[0];
            }
        }
    }
}
