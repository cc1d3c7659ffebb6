extern alias server;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The Super Dragon job: from the slot hub the Super Dragon item opens the room page, PLAY on
    /// a room opens the game; a spin takes the stake (a bet of 10 in a room of type 1), a tap on
    /// the spin button stops the three reels, and once they land a won round shows its win, paid
    /// into the balance; the spin button held runs auto spins until it is held again.
    /// </summary>
    [Collection("Client")]
    public class SuperDragonJobTests
    {
        private const string Root = "Game19.UIGame19Root/";

        [Fact]
        public void ASpinLandsTheReelsAndPaysTheWin()
        {
            ClientRun.Login("superdragon1");
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + CoinFormat.Grouped(100000) + "\"", 30), ClientRun.Screen());
            for (int tap = 0; tap < 3 && !ClientRun.WaitFor("m_DragonScroll/Viewport/Content/19  Clickable", 2); tap++)
            {
                ClientRun.Click("GameList/17");
            }
            // A tap on an item off the centre scrolls it there; a tap on the centred item opens it.
            for (int tap = 0; tap < 4 && !ClientRun.WaitFor("/m_NumText  Text \"101\"", 2); tap++)
            {
                ClientRun.Click("m_DragonScroll/Viewport/Content/19");
            }
            PlayerLoop.RunFor(1);
            ClientRun.Click(RowOf("101") + "/m_PlayButton");
            Assert.True(ClientRun.WaitFor(Root + "m_PlayerInfoScp/m_PlayerChipsTextV  Text \"" + CoinFormat.Grouped(100000) + "\"", 10), ClientRun.Screen());

            // Spins until one wins, at most eight.
            server::GameServer.Account account = server::GameServer.Accounts.Find("superdragon1");
            long balance = 100000;
            for (int spin = 0; spin < 8; spin++)
            {
                int rounds = account.Rounds.Count;
                ClientRun.Click(Root + "m_SpinButtonV");
                Assert.True(PlayerLoop.RunUntil(() => account.Rounds.Count == rounds + 1, 5), ClientRun.Screen());
                Assert.Equal(10, account.Rounds[rounds].Bet);
                long win = account.Rounds[rounds].Win;
                Assert.True(ClientRun.WaitFor(Root + "m_PlayerInfoScp/m_PlayerChipsTextV  Text \"" + CoinFormat.Grouped(balance - 10) + "\"", 5), ClientRun.Screen());
                balance += win - 10;
                ClientRun.Click(Root + "m_SpinButtonV");
                Assert.True(ClientRun.WaitFor(Root + "m_SpinButtonV/m_TopDesText  Text \"EN KEY_EVROLIA_BUTTON_SPIN\"", 15), ClientRun.Screen());
                if (win == 0)
                {
                    continue;
                }
                Assert.True(ClientRun.WaitFor(Root + "m_GameTextScp/m_GameTotalWinTextV  Text \"" + CoinFormat.Grouped(win) + "\"", 5), ClientRun.Screen());
                Assert.True(ClientRun.WaitFor(Root + "m_PlayerInfoScp/m_PlayerChipsTextV  Text \"" + CoinFormat.Grouped(balance) + "\"", 5), ClientRun.Screen());

                // Held past a second, the spin button spins round after round by itself, until it
                // is held again.
                int played = account.Rounds.Count;
                ScreenText.Hold(Root + "m_SpinButtonV", () => PlayerLoop.RunFor(1.5f));
                Assert.True(PlayerLoop.RunUntil(() => account.Rounds.Count >= played + 3, 40), ClientRun.Screen());
                ScreenText.Hold(Root + "m_SpinButtonV", () => PlayerLoop.RunFor(1.1f));
                // The hint offers to start auto spins again at once, not from the next round on.
                Assert.DoesNotMatch("m_SpinButtonV?/m_BotDesText  Text \"EN KEY_EVROLIA_BUTTON_(SPIN|STOP)_LONG\"", ClientRun.Screen());
                Assert.True(ClientRun.WaitFor(Root + "m_SpinButtonV/m_BotDesText  Text \"EN KEY_EVROLIA_BUTTON_SPIN_SORT\"", 15), ClientRun.Screen());
                played = account.Rounds.Count;
                Assert.False(PlayerLoop.RunUntil(() => account.Rounds.Count > played, 3), ClientRun.Screen());
                return;
            }
            Assert.Fail("no winning spin in eight");
        }

        /// <summary>
        /// The path of the room page's row that shows the room number (the rows are named by their
        /// place in the list, in two pools).
        /// </summary>
        private static string RowOf(string roomId)
        {
            foreach (string line in ClientRun.Screen().Split('\n'))
            {
                if (line.StartsWith("DyUIRoot/UIRoomSuperDragonForVertical/") && line.EndsWith("/m_NumText  Text \"" + roomId + "\""))
                {
                    return line.Substring(0, line.IndexOf("/m_NumText"));
                }
            }
            return null;
        }
    }
}
