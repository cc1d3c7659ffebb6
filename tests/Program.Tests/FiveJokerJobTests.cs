extern alias server;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The Five Joker job: the lobby's game item 30 opens the room page, a table opens the game;
    /// the player deals for the stake of 100, holds a card and draws, in every hand, and the held
    /// card stays; the balance shows the stake taken and the hand's win paid. SAVE and GAMBLE show
    /// only once a hand wins; a SAVE tapped in the next hand before its draw leaves the draw
    /// answered. Won hands are gambled
    /// on red until a guess is right: a wrong one shows the win lost, a right one is kept and the
    /// balance shows the win doubled.
    /// </summary>
    [Collection("Client")]
    public class FiveJokerJobTests
    {
        private static JokerPokerProto.SC_SUBS_GAME_START dealt;

        private static JokerPokerProto.SC_SUBS_HOLD_CARD drawn;

        /// <summary>
        /// The deal and the draw as the table receives them.
        /// </summary>
        private static void OnGameMessage(int cmd, object body)
        {
            JokerPokerEvent message = (JokerPokerEvent)body;
            if (message.subCmd == 1)
            {
                dealt = message.gameStart;
            }
            else if (message.subCmd == 2)
            {
                drawn = message.holdCard;
            }
        }

        [Fact]
        public void AHandIsDealtDrawnAndPaidAndAWinIsGambled()
        {
            ClientRun.Login("joker1");
            GlobalEventNotify.GetInstance().Subscribe(9, OnGameMessage);
            try
            {
                PlayHandsAndGamble();
            }
            finally
            {
                GlobalEventNotify.GetInstance().Unsubscribe(9, OnGameMessage);
            }
        }

        private static void PlayHandsAndGamble()
        {
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + CoinFormat.Grouped(100000) + "\"", 30), ClientRun.Screen());

            // A tap on an item off the centre scrolls it there; a tap on the centred item opens it.
            for (int tap = 0; tap < 3 && !ClientRun.WaitFor("FiveJokerRoomPage/mItemCatch/100101/mJoinButton  Button", 2); tap++)
            {
                ClientRun.Click("GameList/30");
            }
            Assert.Contains("FiveJokerRoomPage/mItemCatch/100101/mJoinButton  Button", ClientRun.Screen());
            ClientRun.Click("FiveJokerRoomPage/mItemCatch/100101/mJoinButton");
            Assert.True(ClientRun.WaitFor("UIGame30Root/textMoney  Text \"" + CoinFormat.Grouped(100000) + "\"", 10), ClientRun.Screen());
            Assert.DoesNotContain("UIGame30Root/saveBtn", ClientRun.Screen());
            Assert.DoesNotContain("UIGame30Root/btnGmable", ClientRun.Screen());

            server::GameServer.Account account = server::GameServer.Accounts.Find("joker1");
            // The refresh button shows the balance the server holds (here one topped up elsewhere).
            account.Coin += 1000;
            ClientRun.Click("UIGame30Root/refreshCoin");
            Assert.True(ClientRun.WaitFor("UIGame30Root/textMoney  Text \"" + CoinFormat.Grouped(101000) + "\"", 10), ClientRun.Screen());
            long balance = 101000;

            // Hands until one wins: the deal takes the stake, a lost draw leaves the balance as it
            // is; a win waits on the table until the player keeps it, which pays it in.
            long win = PlayUntilWin(account, ref balance);
            // Once the win shows, so does SAVE; the next deal shows the win counted in and leaves
            // SAVE showing; a tap on it before the draw keeps nothing more, and the draw is answered.
            Assert.True(ClientRun.WaitFor("UIGame30Root/saveBtn  Button", 10), ClientRun.Screen());
            balance += win;
            win = PlayHand(account, ref balance, true);
            // The table counts the win in only once the cards have turned; a save before that
            // shows the balance without it, so the player saves again.
            balance += win;
            for (int save = 0; save < 4 && !ClientRun.WaitFor("UIGame30Root/textMoney  Text \"" + CoinFormat.Grouped(balance) + "\"", 4); save++)
            {
                ClientRun.Click("UIGame30Root/saveBtn");
            }
            Assert.Contains("UIGame30Root/textMoney  Text \"" + CoinFormat.Grouped(balance) + "\"", ClientRun.Screen());
            PlayerLoop.RunFor(3);

            // The next wins are gambled on red: a wrong guess closes the gamble page and the
            // table's balance shows the win taken back; a right one shows the doubled win on the
            // page, and the player keeps it: the page closes and the balance shows it.
            for (int gamble = 0; gamble < 8; gamble++)
            {
                win = PlayUntilWin(account, ref balance);
                Assert.True(ClientRun.WaitFor("UIGame30Root/btnGmable  Button", 5), ClientRun.Screen());
                ClientRun.Click("UIGame30Root/btnGmable");
                Assert.True(ClientRun.WaitFor("m_RedButton  Button", 10), ClientRun.Screen());
                int rounds = account.Rounds.Count;
                ClientRun.Click("m_RedButton");
                Assert.True(PlayerLoop.RunUntil(() => account.Rounds.Count == rounds + 1, 10), ClientRun.Screen());
                Assert.Equal(win, account.Rounds[rounds].Bet);
                long gambled = account.Rounds[rounds].Win;
                if (gambled == 0)
                {
                    Assert.True(ClientRun.WaitFor("UIGame30Root/textMoney  Text \"" + CoinFormat.Grouped(balance) + "\"", 10), ClientRun.Screen());
                    PlayerLoop.RunFor(2);
                    continue;
                }
                Assert.Equal(2 * win, gambled);
                Assert.True(ClientRun.WaitFor("m_WinText  Text \"" + CoinFormat.Grouped(gambled) + "\"", 10), ClientRun.Screen());
                ClientRun.Click("m_CollectButton");
                Assert.True(PlayerLoop.RunUntil(() => !ClientRun.Screen().Contains("m_RedButton"), 10), ClientRun.Screen());
                Assert.True(ClientRun.WaitFor("UIGame30Root/textMoney  Text \"" + CoinFormat.Grouped(balance + gambled) + "\"", 10), ClientRun.Screen());
                Assert.Equal(balance + gambled, account.Coin);
                return;
            }
            Assert.Fail("no right guess in eight");
        }

        /// <summary>
        /// Deals and draws (holding the first card) until a hand wins, at most twenty hands; returns
        /// the win, with balance lowered by the stakes.
        /// </summary>
        private static long PlayUntilWin(server::GameServer.Account account, ref long balance)
        {
            for (int hand = 0; hand < 20; hand++)
            {
                long win = PlayHand(account, ref balance, false);
                if (win > 0)
                {
                    return win;
                }
            }
            Assert.Fail("no winning hand in twenty");
            return 0;
        }

        /// <summary>
        /// Deals and draws one hand, holding the first card; returns its win, with balance lowered
        /// by the stake. The draw sends the held card and keeps it. With saveMidHand the player
        /// taps SAVE before the draw.
        /// </summary>
        private static long PlayHand(server::GameServer.Account account, ref long balance, bool saveMidHand)
        {
            int rounds = account.Rounds.Count;
            ClientRun.Click("UIGame30Root/dealOrDrw");
            balance -= 100;
            Assert.True(ClientRun.WaitFor("UIGame30Root/textMoney  Text \"" + CoinFormat.Grouped(balance) + "\"", 10), ClientRun.Screen());
            // The cards are held once they have turned.
            PlayerLoop.RunFor(4);
            if (saveMidHand)
            {
                ClientRun.Click("UIGame30Root/saveBtn");
                PlayerLoop.RunFor(2);
            }
            ClientRun.Click("UIGame30Root/fiveHold[0]");
            ClientRun.Click("UIGame30Root/dealOrDrw");
            Assert.True(PlayerLoop.RunUntil(() => account.Rounds.Count == rounds + 1, 10), ClientRun.Screen());
            Assert.Equal(100, account.Rounds[rounds].Bet);
            // The server answers the draw with the held places it was sent.
            Assert.True(PlayerLoop.RunUntil(() => drawn != null && drawn.periode == dealt.periode, 10), ClientRun.Screen());
            Assert.Equal(new[] { 0 }, drawn.clientHoldSeq);
            Assert.Equal(dealt.cardList[0], drawn.cardList[0]);
            PlayerLoop.RunFor(3);
            return account.Rounds[rounds].Win;
        }
    }
}
