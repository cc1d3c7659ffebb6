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
            // The first tap brings the item to the carousel's centre, the second opens it.
            ClientRun.Click("GameList/4");
            PlayerLoop.RunFor(1);
            if (!ClientRun.Screen().Contains("RoomPageVertical/201/mIndexText"))
            {
                ClientRun.Click("GameList/4");
            }
            Assert.True(ClientRun.WaitFor("RoomPageVertical/201/mIndexText  Text \"201\"", 10), ClientRun.Screen());
            ClientRun.Click("RoomPageVertical/201/mRoomPageItemButton");
            Assert.True(ClientRun.WaitFor("UIGame4Root/mBackButton  Button", 10), ClientRun.Screen());
            int seat = 0;
            while (ClientRun.Screen().Contains("mGame4PlayerArray/" + seat + "/mUIGame4PlayerPokerWatch/mNickName  Text \"Guest"))
            {
                seat++;
            }
            ClientRun.Click("mGame4PlayerArray/" + seat + "/mSitdownButton");
            Assert.True(ClientRun.WaitFor("TakeCoinPageForVertical/mBuyBtn  Button", 10), ClientRun.Screen());
            // The page listens to its buttons from its Start, a frame after it shows.
            PlayerLoop.RunFor(0.5f);
            ClientRun.Click("TakeCoinPageForVertical/mBuyBtn");
            Assert.True(ClientRun.WaitFor("mUIGame4PlayerPokerGame/mNickName  Text \"" + name + "\"", 10), ClientRun.Screen());
            Assert.True(PlayerLoop.RunUntil(() =>
            {
                string screen = ClientRun.Screen();
                if (screen.Contains("Game4ConfirmPage/mCheckButton  Button"))
                {
                    ClientRun.Click("Game4ConfirmPage/mCheckButton");
                }
                else if (screen.Contains("Game4ConfirmPage/mCallButton  Button"))
                {
                    ClientRun.Click("Game4ConfirmPage/mCallButton");
                }
                return screen.Contains("Game4ResultPage/mResultItemArray/");
            }, 60), ClientRun.Screen());

            ClientRun.Click("UIGame4Root/mBackButton");
            Assert.True(ClientRun.WaitFor("Game4BackPageForVertical/mBackToLobbyButton  Button", 10), ClientRun.Screen());
            ClientRun.Click("Game4BackPageForVertical/mBackToLobbyButton");
            Assert.True(ClientRun.WaitFor("MessageBoxPageVertical/mOkButton  Button", 10), ClientRun.Screen());
            ClientRun.Click("MessageBoxPageVertical/mOkButton");
            Assert.True(ClientRun.WaitFor("UILobbyForVerticalReal/mHistoryButtonV  Button", 15), ClientRun.Screen());
            lock (server::GameServer.Server.Lock)
            {
                return server::GameServer.Accounts.Find(name).Rounds[0];
            }
        }
    }
}
