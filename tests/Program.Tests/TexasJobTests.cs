extern alias server;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The Texas Hold'em jobs: from the lobby's game item 4 the room page lists the tables; a table
    /// opens the game, the player sits at a free seat with the chips the take-coin page offers and
    /// plays a hand against the stand-in players, checking or calling each turn. The showdown shows
    /// the best hand's cards on the result page and names the player's hand; back in the lobby the
    /// balance has moved by the hand. Quick seat from the room page seats the player at a table.
    /// The table's jackpot panel buys the jackpot with one of the room's three amounts.
    /// </summary>
    [Collection("Client")]
    public class TexasJobTests
    {
        [Fact]
        public void HandPlayedToTheShowdownMovesTheBalance()
        {
            Login("texas1");
            // A tapped bet slides the bet page out and closes it, with no exception on the way.
            System.IO.TextWriter console = System.Console.Error;
            System.IO.StringWriter log = new System.IO.StringWriter();
            System.Console.SetError(log);
            int seat;
            try
            {
                seat = PlayHand("texas1");
            }
            finally
            {
                System.Console.SetError(console);
            }
            Assert.DoesNotContain("Exception", log.ToString());

            server::GameServer.Account account = server::GameServer.Accounts.Find("texas1");
            server::GameServer.RoundRecord round = account.Rounds[0];
            TexaspokerProto.GameHistory hand = JsonUtility.FromJson<TexaspokerProto.GameHistory>(round.History);
            string screen = ClientRun.Screen();
            for (int i = 0; i < hand.ShowKeyCard.Length; i++)
            {
                Assert.Contains("/mPokerArray[" + i + "]  Text \"" + Game1Help.GetCardTextName(hand.ShowKeyCard[i]) + "\"", screen);
            }
            int[] myCards = System.Array.Find(hand.memList, m => m.iChairId == seat).handCards;
            Assert.Contains("mGame4PlayerArray/" + seat + "/mUIGame4PlayerPokerGame/mCardTypeAndFee  Text \"" + CardTypeEvaluator.GetCardTypeName(myCards, hand.publicCardList) + "\"", screen);

            BackToLobby();
            long balance = 100000 - round.Bet + round.Win;
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + CoinFormat.Grouped(balance) + "\"", 15), ClientRun.Screen());
            Assert.True(round.Bet > 0);
        }

        [Fact]
        public void QuickSeatSeatsThePlayerAtATable()
        {
            Login("texas2");
            ClientRun.Click("RoomPageVertical/mQuickStartButton");
            Assert.True(ClientRun.WaitFor("QuickSeatPage/mSearchBtn  Button", 10), ClientRun.Screen());
            PlayerLoop.RunFor(1);
            ClientRun.Click("QuickSeatPage/mSearchBtn");
            Assert.True(ClientRun.WaitFor("/mUIGame4PlayerPokerGame/mNickName  Text \"texas2\"", 10), ClientRun.Screen());

            // The user bar opens as another seat acts; its fold pre-selection, tapped after the
            // player's first check or call, is carried out at the player's next turn.
            server::GameServer.Account account = server::GameServer.Accounts.Find("texas2");
            bool acted = false;
            bool preSelected = false;
            Assert.True(PlayerLoop.RunUntil(() =>
            {
                string screen = ClientRun.Screen();
                string button = screen.Contains("Game4ConfirmPage/mCheckButton  Button") ? "Game4ConfirmPage/mCheckButton" : "Game4ConfirmPage/mCallButton";
                if (!acted && screen.Contains(button + "  Button"))
                {
                    ClientRun.Click(button);
                    acted = true;
                }
                else if (acted && !preSelected && screen.Contains("mUserBar/mUserBarItemArray/FoldButton  Clickable"))
                {
                    ClientRun.Click("mUserBar/mUserBarItemArray/FoldButton");
                    preSelected = true;
                }
                return account.Rounds.Count > 0;
            }, 60), ClientRun.Screen());
            TexaspokerProto.GameHistory hand = JsonUtility.FromJson<TexaspokerProto.GameHistory>(account.Rounds[0].History);
            Assert.Equal(1, System.Array.Find(hand.memList, m => m.iChairId == hand.selfChair).betState);
        }

        [Fact]
        public void JackpotBoughtAtTheTable()
        {
            Login("texas3");
            SitDown("texas3");
            Assert.Contains("UIGame4Root/mGame4BuyJackpot/m2000Text  Text \"500\"", ClientRun.Screen());
            ClientRun.Click("UIGame4Root/mGame4BuyJackpot/m2000Button");
            string tip = string.Format(LocManager.GetInstance().GetText(LocKey.KEY_GAME4_BUY_JACKPOT_TIPS_1), 500);
            Assert.True(ClientRun.WaitFor("TipsPageVertical/mContentText  Text \"" + tip + "\"", 5), ClientRun.Screen());
        }

        /// <summary>
        /// A room list for another game, on the event all room pages share, leaves the Texas room
        /// page on Texas: its table 201 still opens the Texas table.
        /// </summary>
        [Fact]
        public void AnotherGamesRoomListLeavesTheRoomPageOnTexas()
        {
            Login("texasother");
            LobbyManager.GetInstance().RequestRoomList("5", 2);
            PlayerLoop.RunFor(2);
            ClientRun.Click("RoomPageVertical/201/mRoomPageItemButton");
            Assert.True(ClientRun.WaitFor("UIGame4Root/mBackButton  Button", 10), ClientRun.Screen());
        }

        /// <summary>
        /// Logs in a new account and opens the Texas room page from the lobby's game item 4.
        /// </summary>
        private static void Login(string name)
        {
            ClientRun.Login(name);
            OpenRoomPage();
        }

        internal static void OpenRoomPage()
        {
            // The first tap brings the item to the carousel's centre, the second opens it.
            ClientRun.Click("GameList/4");
            PlayerLoop.RunFor(1);
            if (!ClientRun.Screen().Contains("RoomPageVertical/201/mIndexText"))
            {
                ClientRun.Click("GameList/4");
            }
            Assert.True(ClientRun.WaitFor("RoomPageVertical/201/mIndexText  Text \"201\"", 10), ClientRun.Screen());
        }

        /// <summary>
        /// From the room page, sits at the first table with the chips the take-coin page offers and
        /// plays one hand to the showdown, checking or calling each turn; returns the seat.
        /// </summary>
        internal static int PlayHand(string name)
        {
            int seat = SitDown(name);
            // Check when nothing is to call, else call, once a page, until the showdown.
            bool tapped = false;
            Assert.True(PlayerLoop.RunUntil(() =>
            {
                string screen = ClientRun.Screen();
                tapped = tapped && screen.Contains("Game4ConfirmPage/");
                if (!tapped && screen.Contains("Game4ConfirmPage/mCheckButton  Button"))
                {
                    ClientRun.Click("Game4ConfirmPage/mCheckButton");
                    tapped = true;
                }
                else if (!tapped && screen.Contains("Game4ConfirmPage/mCallButton  Button"))
                {
                    ClientRun.Click("Game4ConfirmPage/mCallButton");
                    tapped = true;
                }
                return screen.Contains("Game4ResultPage/mResultItemArray/");
            }, 60), ClientRun.Screen());
            return seat;
        }

        /// <summary>
        /// From the room page, sits at the first table's first free seat with the chips the
        /// take-coin page offers; returns the seat.
        /// </summary>
        internal static int SitDown(string name)
        {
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
            PlayerLoop.RunFor(1);
            ClientRun.Click("TakeCoinPageForVertical/mBuyBtn");
            Assert.True(ClientRun.WaitFor("mGame4PlayerArray/" + seat + "/mUIGame4PlayerPokerGame/mNickName  Text \"" + name + "\"", 10), ClientRun.Screen());
            return seat;
        }

        internal static void BackToLobby()
        {
            ClientRun.Click("UIGame4Root/mBackButton");
            Assert.True(ClientRun.WaitFor("Game4BackPageForVertical/mBackToLobbyButton  Button", 10), ClientRun.Screen());
            ClientRun.Click("Game4BackPageForVertical/mBackToLobbyButton");
            Assert.True(ClientRun.WaitFor("MessageBoxPageVertical/mOkButton  Button", 10), ClientRun.Screen());
            ClientRun.Click("MessageBoxPageVertical/mOkButton");
        }
    }
}
