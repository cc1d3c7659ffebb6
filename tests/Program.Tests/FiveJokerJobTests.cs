extern alias server;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The Five Joker job: the lobby's game item 30 opens the room page, a table opens the game;
    /// the player deals for the stake of 100, holds a card and draws, and the balance shows the
    /// stake taken and the hand's win paid. A won hand is gambled once on red: the balance shows
    /// the win doubled or lost.
    /// </summary>
    [Collection("Client")]
    public class FiveJokerJobTests
    {
        [Fact]
        public void AHandIsDealtDrawnAndPaidAndAWinIsGambled()
        {
            ClientRun.Login("joker1");
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + mp.bds(100000) + "\"", 30), ClientRun.Screen());

            // A tap on an item off the centre scrolls it there; a tap on the centred item opens it.
            for (int tap = 0; tap < 3 && !ClientRun.WaitFor("FiveJokerRoomPage/mItemCatch/100101/mJoinButton  Button", 2); tap++)
            {
                ClientRun.Click("GameList/30");
            }
            Assert.Contains("FiveJokerRoomPage/mItemCatch/100101/mJoinButton  Button", ClientRun.Screen());
            ClientRun.Click("FiveJokerRoomPage/mItemCatch/100101/mJoinButton");
            Assert.True(ClientRun.WaitFor("UIGame30Root/textMoney  Text \"" + mp.bds(100000) + "\"", 10), ClientRun.Screen());

            server::GameServer.Account account = server::GameServer.Accounts.Find("joker1");
            long balance = 100000;

            // Hands until one wins: the deal takes the stake, a lost draw leaves the balance as it
            // is; a win waits on the table until the player keeps it, which pays it in.
            long win = PlayUntilWin(account, ref balance);
            // The table counts the win in only once the cards have turned; a save before that
            // shows the balance without it, so the player saves again.
            balance += win;
            for (int save = 0; save < 4 && !ClientRun.WaitFor("UIGame30Root/textMoney  Text \"" + mp.bds(balance) + "\"", 4); save++)
            {
                ClientRun.Click("UIGame30Root/saveBtn");
            }
            Assert.Contains("UIGame30Root/textMoney  Text \"" + mp.bds(balance) + "\"", ClientRun.Screen());
            PlayerLoop.RunFor(3);

            // The next win is gambled on red: a right guess shows the doubled win on the gamble
            // page; a wrong one closes it and the table's balance shows the win taken back.
            win = PlayUntilWin(account, ref balance);
            ClientRun.Click("UIGame30Root/btnGmable");
            Assert.True(ClientRun.WaitFor("m_RedButton  Button", 10), ClientRun.Screen());
            int rounds = account.Rounds.Count;
            ClientRun.Click("m_RedButton");
            Assert.True(PlayerLoop.RunUntil(() => account.Rounds.Count == rounds + 1, 10), ClientRun.Screen());
            Assert.Equal(win, account.Rounds[rounds].Bet);
            long gambled = account.Rounds[rounds].Win;
            Assert.True(gambled == 0 || gambled == 2 * win);
            string shown = gambled > 0 ? "m_WinText  Text \"" + mp.bds(gambled) + "\"" : "UIGame30Root/textMoney  Text \"" + mp.bds(balance) + "\"";
            Assert.True(ClientRun.WaitFor(shown, 10), ClientRun.Screen());
        }

        /// <summary>
        /// Deals and draws (holding the first card) until a hand wins, at most twenty hands; returns
        /// the win, with balance lowered by the stakes.
        /// </summary>
        private static long PlayUntilWin(server::GameServer.Account account, ref long balance)
        {
            for (int hand = 0; hand < 20; hand++)
            {
                int rounds = account.Rounds.Count;
                ClientRun.Click("UIGame30Root/dealOrDrw");
                balance -= 100;
                Assert.True(ClientRun.WaitFor("UIGame30Root/textMoney  Text \"" + mp.bds(balance) + "\"", 10), ClientRun.Screen());
                PlayerLoop.RunFor(2);
                ClientRun.Click("UIGame30Root/fiveHold[0]");
                ClientRun.Click("UIGame30Root/dealOrDrw");
                Assert.True(PlayerLoop.RunUntil(() => account.Rounds.Count == rounds + 1, 10), ClientRun.Screen());
                Assert.Equal(100, account.Rounds[rounds].Bet);
                PlayerLoop.RunFor(3);
                if (account.Rounds[rounds].Win > 0)
                {
                    return account.Rounds[rounds].Win;
                }
            }
            Assert.Fail("no winning hand in twenty");
            return 0;
        }
    }
}
