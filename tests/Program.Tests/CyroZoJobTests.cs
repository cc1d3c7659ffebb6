extern alias server;
using System;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The Five Dragons job through the new client (CyroZo, five_dragon_new in the client's config):
    /// from the slot hub the Five Dragons item opens its room page, PLAY on a room opens the game;
    /// a spin takes the stake (1 a line on 30 lines), the reels land (a tap while they land shows
    /// the result at once), and a won round shows its win while the balance shows the stake taken
    /// and the win paid; auto from the auto button's count list spins by itself until a tap on the
    /// spin button while the reels turn; the jackpot game pays the pool
    /// of the level turned three times. The config line and the view table's scene 17 (its
    /// "CyroZo17" lines) are switched for each run and restored after.
    /// </summary>
    [Collection("Client")]
    public class CyroZoJobTests
    {
        private const string Root = "CyroZo.UICyroZoRoot/";

        /// <summary>
        /// With the client's config and scene 17 switched to the new client, logs in as user,
        /// opens the Five Dragons room page's row (from 0) from the slot hub and runs play in the
        /// game; the stand-in's jackpot and free spins are as play sets them.
        /// </summary>
        private static void InRoom(string user, int row, Action play)
        {
            try
            {
                ClientRun.WithOtherClient("five_dragon_new", "17", "Evrolia", "CyroZo", () =>
                {
                    Dragon17JobTests.OpenRoom(user, "UIRoomFiveDragonNewForVertical/" + row + "[0]/", Root);
                    play();
                });
            }
            finally
            {
                server::GameServer.FiveDragonsHandlers.JackpotOdds = 20;
                server::GameServer.FiveDragonsHandlers.ScattersForFreeSpins = 3;
            }
        }

        [Fact]
        public void ASpinLandsTheReelsAndPaysTheWin()
        {
            // Neither the jackpot game nor free spins interrupt the spins.
            server::GameServer.FiveDragonsHandlers.JackpotOdds = 0;
            server::GameServer.FiveDragonsHandlers.ScattersForFreeSpins = 16;
            // Rows 0 and 1 are the Evrolia client's job tests' rooms.
            InRoom("cyrozo1", 2, () =>
            {
                // Spins until one wins, at most ten: each takes the stake at once; the win is paid
                // once the reels have landed.
                server::GameServer.Account account = server::GameServer.Accounts.Find("cyrozo1");
                long balance = 100000;
                CyroZo.UICyroZoScrollWhirlScp whirl = CyroZo.UICyroZoRoot.GetInstance().GetComponentInChildren<CyroZo.UICyroZoScrollWhirlScp>();
                for (int spin = 0; spin < 10; spin++)
                {
                    int rounds = account.Rounds.Count;
                    // A tap while the last spin's lines still show ends that show; the next spins.
                    for (int tap = 0; tap < 3 && account.Rounds.Count == rounds; tap++)
                    {
                        ClientRun.Click(Root + "m_GameButtonScp/m_SpinButtonV");
                        PlayerLoop.RunUntil(() => account.Rounds.Count == rounds + 1, 5);
                    }
                    Assert.True(account.Rounds.Count == rounds + 1, ClientRun.Screen());
                    if (spin == 0)
                    {
                        // A tap while the reels land shows the result at once; the spin button
                        // then takes taps again.
                        Assert.True(PlayerLoop.RunUntil(() => whirl.CurWhirlStatus == CyroZo.UICyroZoScrollWhirlScp.enScrollStatus.ScrollEnd, 15), ClientRun.Screen());
                        ClientRun.Click(Root + "m_GameButtonScp/m_SpinButtonV");
                    }
                    Assert.Equal(30, account.Rounds[rounds].Bet);
                    long win = account.Rounds[rounds].Win;
                    balance += win - 30;
                    if (win > 0)
                    {
                        Assert.True(ClientRun.WaitFor(Root + "m_GameTextScp/m_GameTotalWinTextV  Text \"" + CoinFormat.Grouped(win) + "\"", 30), ClientRun.Screen());
                    }
                    Assert.True(ClientRun.WaitFor(Root + "m_PlayerInfoScp/m_PlayerChipsTextV  Text \"" + CoinFormat.Grouped(balance) + "\"", 15), ClientRun.Screen());
                    // The spin button takes taps again once the reels have landed; the auto count
                    // list shows only on the auto button.
                    Assert.True(ClientRun.WaitFor(Root + "m_GameButtonScp/m_SpinButtonV  Button\n", 15), ClientRun.Screen());
                    Assert.DoesNotContain("m_AutoSelectRootGoV/", ClientRun.Screen());
                    if (win > 0)
                    {
                        break;
                    }
                }
                Assert.True(account.Rounds[account.Rounds.Count - 1].Win > 0, "no winning spin in ten");

                // Auto 50 from the auto button's count list: the spins follow by themselves, and a
                // tap on the spin button while the reels turn stops them.
                for (int tap = 0; tap < 5 && !ClientRun.WaitFor("m_AutoSelectRootGoV/m_AutoSelectItemPrefabV(Clone)[4]/Text  Text \"50\"", 2); tap++)
                {
                    ClientRun.Click(Root + "m_GameButtonScp/m_AutoButtonV");
                }
                ClientRun.Click(Root + "m_GameButtonScp/m_AutoSelectRootGoV/m_AutoSelectItemPrefabV(Clone)[4]");
                int auto = account.Rounds.Count;
                Assert.True(PlayerLoop.RunUntil(() => account.Rounds.Count >= auto + 2 && whirl.CurWhirlStatus == CyroZo.UICyroZoScrollWhirlScp.enScrollStatus.Scrolling, 60), ClientRun.Screen());
                ClientRun.Click(Root + "m_GameButtonScp/m_SpinButtonV");
                Assert.True(PlayerLoop.RunUntil(() => !ClientRun.Screen().Contains(Root + "m_GameButtonScp/m_AutoTimesTxtV  Text"), 10), ClientRun.Screen());
                int stopped = account.Rounds.Count;
                PlayerLoop.RunFor(3);
                Assert.Equal(stopped, account.Rounds.Count);
            });
        }

        /// <summary>
        /// The jackpot game, which a spin opens now and then (every spin, for this run): once the
        /// reels land, the board of twelve cards shows; cards turned one by one until the third
        /// of a jackpot level win that level's pool, which the jackpot's win text shows and the
        /// balance takes.
        /// </summary>
        [Fact]
        public void TheJackpotGamePaysThePoolOfTheLevelTurnedThreeTimes()
        {
            server::GameServer.FiveDragonsHandlers.JackpotOdds = 1;
            server::GameServer.FiveDragonsHandlers.ScattersForFreeSpins = 16;
            InRoom("cyrozo2", 3, () =>
            {
                server::GameServer.Account account = server::GameServer.Accounts.Find("cyrozo2");
                ClientRun.Click(Root + "m_GameButtonScp/m_SpinButtonV");
                Assert.True(PlayerLoop.RunUntil(() => account.Rounds.Count == 1, 5), ClientRun.Screen());
                long balance = 100000 - 30 + account.Rounds[0].Win;
                string board = Root + "m_JackpotRoot/m_JackpotScp/m_ItemRootV/";
                Assert.True(ClientRun.WaitFor(board + "0  Button", 60), ClientRun.Screen());
                // Each card is turned once the last card's answer is in; the paid pool is the
                // round the jackpot game records.
                PlayerLoop.RunFor(0.5f);
                for (int card = 0; card < 24 && account.Rounds.Count == 1; card++)
                {
                    if (!ClientRun.Screen().Contains(board + card % 12 + "  Button"))
                    {
                        continue;
                    }
                    ClientRun.Click(board + card % 12);
                    PlayerLoop.RunFor(0.5f);
                }
                Assert.Equal(2, account.Rounds.Count);
                long win = account.Rounds[1].Win;
                Assert.True(ClientRun.WaitFor(Root + "m_GameTextScp/m_JackpotWinValueTextV  Text \"" + CoinFormat.Grouped(win) + "\"", 10), ClientRun.Screen());
                Assert.True(ClientRun.WaitFor(Root + "m_PlayerInfoScp/m_PlayerChipsTextV  Text \"" + CoinFormat.Grouped(balance + win) + "\"", 10), ClientRun.Screen());
            });
        }

        /// <summary>
        /// The free game, which three scatters open (every spin, for this run): with the stand-in
        /// as this client's server (dragons=new), the server's choice of dragon shows on the
        /// choice page and the free spins it grants play themselves; their wins add up in the
        /// free game's win text, and the balance takes them.
        /// </summary>
        [Fact]
        public void ThreeScattersPlayTheFreeSpinsOfTheServersDragon()
        {
            server::GameServer.FiveDragonsHandlers.JackpotOdds = 0;
            server::GameServer.FiveDragonsHandlers.ScattersForFreeSpins = 0;
            server::GameServer.FiveDragonsHandlers.PushesDragon = true;
            try
            {
                InRoom("cyrozo3", 4, () =>
                {
                    server::GameServer.Account account = server::GameServer.Accounts.Find("cyrozo3");
                    ClientRun.Click(Root + "m_GameButtonScp/m_SpinButtonV");
                    Assert.True(PlayerLoop.RunUntil(() => account.Rounds.Count == 1, 5), ClientRun.Screen());
                    // The free spins grant no more free spins.
                    server::GameServer.FiveDragonsHandlers.ScattersForFreeSpins = 16;
                    Assert.True(PlayerLoop.RunUntil(() => account.Rounds.Count == 6, 150), ClientRun.Screen());
                    long free = 0;
                    for (int spin = 1; spin < 6; spin++)
                    {
                        Assert.Equal(0, account.Rounds[spin].Bet);
                        free += account.Rounds[spin].Win;
                    }
                    Assert.True(ClientRun.WaitFor(Root + "m_GameTextScp/m_FreeGameTimesTextV  Text \"5/5\"", 10), ClientRun.Screen());
                    Assert.True(ClientRun.WaitFor(Root + "m_GameTextScp/m_FreeGameTotalWinTextV  Text \"" + CoinFormat.Grouped(free) + "\"", 30), ClientRun.Screen());
                    Assert.True(ClientRun.WaitFor(Root + "m_PlayerInfoScp/m_PlayerChipsTextV  Text \"" + CoinFormat.Grouped(100000 - 30 + account.Rounds[0].Win + free) + "\"", 15), ClientRun.Screen());
                });
            }
            finally
            {
                server::GameServer.FiveDragonsHandlers.PushesDragon = false;
            }
        }
    }
}
