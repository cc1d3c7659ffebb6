extern alias server;
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The Five Dragons job through the new client (CyroZo, five_dragon_new in the client's config):
    /// from the slot hub the Five Dragons item opens its room page, PLAY on a room opens the game;
    /// a spin takes the stake (1 a line on 30 lines), the reels land, and a won round shows its win
    /// while the balance shows the stake taken and the win paid. The config line and the view
    /// table's scene 17 (its "CyroZo17" lines) are switched for this run and restored after.
    /// </summary>
    [Collection("Client")]
    public class CyroZoJobTests
    {
        private const string Root = "CyroZo.UICyroZoRoot/";

        [Fact]
        public void ASpinLandsTheReelsAndPaysTheWin()
        {
            string config = Path.Combine(AppContext.BaseDirectory, "Resources", "Config", "NGameConfig.txt");
            string views = Path.Combine(AppContext.BaseDirectory, "Resources", "Views.txt");
            string configText = File.ReadAllText(config);
            string viewsText = File.ReadAllText(views);
            FieldInfo table = typeof(GameObject).Assembly.GetType("UnityEngine.Views").GetField("s_Table", BindingFlags.Static | BindingFlags.NonPublic);
            // Neither the jackpot game nor free spins (whose start the stand-in does not answer as
            // this client asks) interrupt the spins.
            server::GameServer.FiveDragonsHandlers.JackpotOdds = 0;
            server::GameServer.FiveDragonsHandlers.ScattersForFreeSpins = 16;
            try
            {
                File.WriteAllText(config, configText.Replace("]}", "],\"five_dragon_new\":true}"));
                File.WriteAllText(views, string.Join("\n", Array.ConvertAll(viewsText.Split('\n'),
                    line => line.StartsWith("17:") ? "Evrolia17:" + line.Substring(3) : line.StartsWith("CyroZo17:") ? line.Substring(6) : line)));
                table.SetValue(null, null);

                ClientRun.Login("cyrozo1");
                Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + mp.bds(100000) + "\"", 30), ClientRun.Screen());
                for (int tap = 0; tap < 3 && !ClientRun.WaitFor("m_DragonScroll/Viewport/Content/17  Clickable", 2); tap++)
                {
                    ClientRun.Click("GameList/17");
                }
                for (int tap = 0; tap < 3 && !ClientRun.WaitFor("UIRoomFiveDragonNewForVertical/2[0]/m_PlayBtnText  Text \"PLAY\"", 2); tap++)
                {
                    ClientRun.Click("m_DragonScroll/Viewport/Content/17");
                }
                // Rows 0 and 1 are the Evrolia client's job tests' rooms, which the stand-in keeps.
                // A row's PLAY listens from its Start, the frame after the list shows it.
                PlayerLoop.RunFor(1);
                ClientRun.Click("UIRoomFiveDragonNewForVertical/2[0]/m_PlayButton");
                Assert.True(ClientRun.WaitFor(Root + "m_PlayerInfoScp/m_PlayerChipsTextV  Text \"" + mp.bds(100000) + "\"", 10), ClientRun.Screen());

                // Spins until one wins, at most ten: each takes the stake at once; the win is paid
                // once the reels have landed.
                server::GameServer.Account account = server::GameServer.Accounts.Find("cyrozo1");
                long balance = 100000;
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
                    Assert.Equal(30, account.Rounds[rounds].Bet);
                    long win = account.Rounds[rounds].Win;
                    balance += win - 30;
                    if (win > 0)
                    {
                        Assert.True(ClientRun.WaitFor(Root + "m_GameTextScp/m_GameTotalWinTextV  Text \"" + mp.bds(win) + "\"", 30), ClientRun.Screen());
                    }
                    Assert.True(ClientRun.WaitFor(Root + "m_PlayerInfoScp/m_PlayerChipsTextV  Text \"" + mp.bds(balance) + "\"", 15), ClientRun.Screen());
                    if (win > 0)
                    {
                        return;
                    }
                    // The spin button takes taps again once the reels have landed.
                    Assert.True(ClientRun.WaitFor(Root + "m_GameButtonScp/m_SpinButtonV  Button\n", 15), ClientRun.Screen());
                }
                Assert.Fail("no winning spin in ten");
            }
            finally
            {
                server::GameServer.FiveDragonsHandlers.JackpotOdds = 20;
                server::GameServer.FiveDragonsHandlers.ScattersForFreeSpins = 3;
                File.WriteAllText(config, configText);
                File.WriteAllText(views, viewsText);
                table.SetValue(null, null);
            }
        }
    }
}
