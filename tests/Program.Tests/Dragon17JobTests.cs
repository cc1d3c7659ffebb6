extern alias server;
using System;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The Five Dragons job: from the slot hub the Five Dragons item opens the room page, PLAY on
    /// a room opens the game; a spin takes the stake (1 a line on 30 lines), the reels land, and a
    /// won round shows its win while the balance shows the stake taken and the win paid; auto 50
    /// spins by itself until the stop button, and the won spin's record page shows it. The
    /// stand-in opens the jackpot game on no spin but in the test that asks for it, and grants no
    /// free spins (whose choice of dragon would hold the next spin).
    /// </summary>
    [Collection("Client")]
    public class Dragon17JobTests : IDisposable
    {
        private const string Root = "Evrolia.UIGame17Root/";

        public Dragon17JobTests()
        {
            server::GameServer.FiveDragonsHandlers.JackpotOdds = 0;
            server::GameServer.FiveDragonsHandlers.ScattersForFreeSpins = 16;
        }

        public void Dispose()
        {
            server::GameServer.FiveDragonsHandlers.JackpotOdds = 20;
            server::GameServer.FiveDragonsHandlers.ScattersForFreeSpins = 3;
        }

        /// <summary>
        /// Logs in as user and opens the Five Dragons room page's row (from 0) from the slot hub.
        /// </summary>
        private static void OpenRoom(string user, int row)
        {
            OpenRoom(user, "UIRoomFiveDragonForVertical/" + row + "[1]/", Root);
        }

        /// <summary>
        /// Logs in as user and, from the slot hub's Five Dragons item, plays the room page's row (the
        /// path of its item), until the game under root shows the balance; the new client's test
        /// opens its own room page's row the same way.
        /// </summary>
        internal static void OpenRoom(string user, string rowItem, string root)
        {
            ClientRun.Login(user);
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + CoinFormat.Grouped(100000) + "\"", 30), ClientRun.Screen());
            for (int tap = 0; tap < 3 && !ClientRun.WaitFor("m_DragonScroll/Viewport/Content/17  Clickable", 2); tap++)
            {
                ClientRun.Click("GameList/17");
            }
            for (int tap = 0; tap < 3 && !ClientRun.WaitFor(rowItem + "m_PlayBtnText  Text \"PLAY\"", 2); tap++)
            {
                ClientRun.Click("m_DragonScroll/Viewport/Content/17");
            }
            // A row's PLAY listens from its Start, the frame after the list shows it.
            PlayerLoop.RunFor(1);
            ClientRun.Click(rowItem + "m_PlayButton");
            Assert.True(ClientRun.WaitFor(root + "m_PlayerInfoScp/m_PlayerChipsTextV  Text \"" + CoinFormat.Grouped(100000) + "\"", 10), ClientRun.Screen());
        }

        [Fact]
        public void ASpinLandsTheReelsAndPaysTheWin()
        {
            OpenRoom("dragon1", 0);

            // Spins until one wins, at most ten: each takes the stake at once; the win is paid once
            // the reels have landed.
            server::GameServer.Account account = server::GameServer.Accounts.Find("dragon1");
            long balance = 100000;
            for (int spin = 0; spin < 10; spin++)
            {
                int rounds = account.Rounds.Count;
                ClientRun.Click(Root + "m_SpinButton");
                Assert.True(PlayerLoop.RunUntil(() => account.Rounds.Count == rounds + 1, 5), ClientRun.Screen());
                Assert.Equal(30, account.Rounds[rounds].Bet);
                long win = account.Rounds[rounds].Win;
                balance += win - 30;
                if (win == 0)
                {
                    Assert.True(ClientRun.WaitFor(Root + "m_PlayerInfoScp/m_PlayerChipsTextV  Text \"" + CoinFormat.Grouped(balance) + "\"", 10), ClientRun.Screen());
                    // The spin button takes taps again once the reels have landed.
                    Assert.True(ClientRun.WaitFor(Root + "m_GameButtonScpV/m_SpinButton  Button\n", 15), ClientRun.Screen());
                    continue;
                }
                Assert.True(ClientRun.WaitFor(Root + "m_GameTextScp/m_GameTotalWinTextV  Text \"" + CoinFormat.Grouped(win) + "\"", 30), ClientRun.Screen());
                Assert.True(ClientRun.WaitFor(Root + "m_PlayerInfoScp/m_PlayerChipsTextV  Text \"" + CoinFormat.Grouped(balance) + "\"", 10), ClientRun.Screen());

                // The gamble stakes the win: a guess of red doubles it or loses it, and leaving
                // pays what it stands at.
                Assert.True(ClientRun.WaitFor(Root + "m_GameButtonScpV/m_GambleButton  Button", 20), ClientRun.Screen());
                ClientRun.Click(Root + "m_GameButtonScpV/m_GambleButton");
                Assert.True(ClientRun.WaitFor("UIGame17GamblePage/m_GambleAmountTextV  Text \"" + win + "\"", 10), ClientRun.Screen());
                int guesses = account.Rounds.Count;
                ClientRun.Click("UIGame17GamblePage/m_GambleRedButtonV");
                Assert.True(PlayerLoop.RunUntil(() => account.Rounds.Count == guesses + 1, 5), ClientRun.Screen());
                long gamble = account.Rounds[guesses].Win;
                Assert.True(gamble == 0 || gamble == 2 * win, "gamble " + gamble);
                Assert.True(ClientRun.WaitFor("UIGame17GamblePage/m_GambleAmountTextV  Text \"" + gamble + "\"", 10), ClientRun.Screen());
                ClientRun.Click("UIGame17GamblePage/m_GambleLeaveButtonV");
                Assert.True(ClientRun.WaitFor(Root + "m_PlayerInfoScp/m_PlayerChipsTextV  Text \"" + CoinFormat.Grouped(balance - win + gamble) + "\"", 15), ClientRun.Screen());

                // Auto 50: the spins follow by themselves and the stop button shows; it stops them.
                ClientRun.Click(Root + "m_GameButtonScpV/m_AutoButton");
                ClientRun.Click(Root + "m_GameButtonScpV/m_AutoRootGo/m_Auto50Button");
                int auto = account.Rounds.Count;
                Assert.True(PlayerLoop.RunUntil(() => account.Rounds.Count >= auto + 3, 30), ClientRun.Screen());
                Assert.True(ClientRun.WaitFor(Root + "m_GameButtonScpV/m_AutoStopButton  Button", 5), ClientRun.Screen());
                ClientRun.Click(Root + "m_GameButtonScpV/m_AutoStopButton");
                Assert.True(PlayerLoop.RunUntil(() => !ClientRun.Screen().Contains(Root + "m_GameButtonScpV/m_AutoStopButton  Button"), 10), ClientRun.Screen());
                int stopped = account.Rounds.Count;
                PlayerLoop.RunFor(3);
                Assert.Equal(stopped, account.Rounds.Count);

                // The won spin's record page, from the room page's transactions: its bet a line, its
                // total bet, the player's name, the balance it ended on, its win and each line it paid.
                ClientRun.Click(Root + "m_GameButtonScpV/m_LeaveButton");
                Assert.True(ClientRun.WaitFor("MessageBoxPageVertical/mOkButton  Button", 10), ClientRun.Screen());
                ClientRun.Click("MessageBoxPageVertical/mOkButton");
                Assert.True(ClientRun.WaitFor("UIRoomFiveDragonForVertical/m_TranButtonV  Button", 10), ClientRun.Screen());
                ClientRun.Click("UIRoomFiveDragonForVertical/m_TranButtonV");
                Assert.True(ClientRun.WaitFor("mTransItemTemplate(Clone)/winlose  Clickable", 10), ClientRun.Screen());
                ClientRun.Click("mTransItemTemplate(Clone)/winlose");
                string row = "mWlItemTemplate(Clone)[" + rounds + "]";
                Assert.True(ClientRun.WaitFor(row + "/change  Text \"" + (win - 30) + "\"", 10), ClientRun.Screen());
                ClientRun.Click(row);
                Assert.True(ClientRun.WaitFor("UIGame17RecordPage/m_PlayerNameTextV  Text \"dragon1\"", 10), ClientRun.Screen());
                Assert.Contains("UIGame17RecordPage/m_BetTextV  Text \"1 coin\"", ClientRun.Screen());
                Assert.Contains("UIGame17RecordPage/m_TotalBetTextV  Text \"30 coin\"", ClientRun.Screen());
                Assert.Contains("UIGame17RecordPage/m_EndBalanceTextV  Text \"" + balance + "\"", ClientRun.Screen());
                string lines = string.Format(LocManager.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_BASEGAME_WIN), win);
                foreach (string line in JsonUtility.FromJson<Dragons5Proto.BaseGameRecord>(account.Rounds[rounds].History).WinOdds)
                {
                    lines += ", " + string.Format(LocManager.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_WIN_APPEND_LINE), line.Split('-')[0]);
                }
                Assert.Contains("\"" + lines + "\"", ClientRun.Screen());
                return;
            }
            Assert.Fail("no winning spin in ten");
        }

        /// <summary>
        /// The jackpot game, which a spin opens now and then (every spin, for this run): once the
        /// reels land, the board of twelve cards shows; cards turned one by one until the third
        /// of a jackpot level win that level's pool, which the jackpot's win text shows and the
        /// balance takes, and the game's marquee tells with the name of the level.
        /// </summary>
        [Fact]
        public void TheJackpotGamePaysThePoolOfTheLevelTurnedThreeTimes()
        {
            server::GameServer.FiveDragonsHandlers.JackpotOdds = 1;
            OpenRoom("dragon2", 1);
            server::GameServer.Account account = server::GameServer.Accounts.Find("dragon2");
            ClientRun.Click(Root + "m_SpinButton");
            Assert.True(PlayerLoop.RunUntil(() => account.Rounds.Count == 1, 5), ClientRun.Screen());
            long balance = 100000 - 30 + account.Rounds[0].Win;
            Assert.True(ClientRun.WaitFor(Root + "m_JackpotRootV/m_JackpotScpV/m_JackpotBtn[0]  Button", 60), ClientRun.Screen());
            // Each card is turned once the cards, then the last card's answer, are in (a second
            // pass turns a card whose tap met the client's resync); the paid pool is the round the
            // jackpot game records.
            PlayerLoop.RunFor(0.5f);
            for (int card = 0; card < 24 && account.Rounds.Count == 1; card++)
            {
                string button = Root + "m_JackpotRootV/m_JackpotScpV/m_JackpotBtn[" + card % 12 + "]";
                if (!ClientRun.Screen().Contains(button + "  Button"))
                {
                    continue;
                }
                ClientRun.Click(button);
                PlayerLoop.RunFor(0.5f);
            }
            Assert.Equal(2, account.Rounds.Count);
            long win = account.Rounds[1].Win;
            Assert.True(ClientRun.WaitFor(Root + "m_GameTextScp/m_JackpotWinValueTextV  Text \"" + CoinFormat.Grouped(win) + "\"", 10), ClientRun.Screen());
            Assert.True(ClientRun.WaitFor(Root + "m_PlayerInfoScp/m_PlayerChipsTextV  Text \"" + CoinFormat.Grouped(balance + win) + "\"", 10), ClientRun.Screen());
            // The game's marquee tells the win with the name of its level.
            string marquee = LocManager.GetInstance().GetText(LocKey.KEY_MARQUEE_MSG_JACKPOT).Replace("{NAME}", "dragon2").Replace("{ROOMID}", account.Rounds[1].RoomId).Replace("{MONEY}", win.ToString());
            Assert.True(PlayerLoop.RunUntil(() => Array.Exists(new[] { 34, 35, 36, 37 }, level => ClientRun.Screen().Contains("UIBroadcastForVertical/m_ValueTextV  Text \"" + marquee.Replace("{CARDTYPE}", LocManager.GetInstance().GetFiveDragonLanguage((EnumFiveDragon)level)) + "\"")), 10), ClientRun.Screen());
        }
    }
}
