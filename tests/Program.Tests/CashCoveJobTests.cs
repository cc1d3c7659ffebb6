extern alias server;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The Cash Cove job: from the slot hub the Cash Cove item opens the room page, PLAY on a room
    /// opens the game; a spin takes the stake (a bet of 25 in a room of type 1), a tap on the spin
    /// button stops the reels, and once they land a won round shows its winning symbols, then (a
    /// second tap skipping their display) its win, while the balance shows the stake taken and
    /// the win paid.
    /// </summary>
    [Collection("Client")]
    public class CashCoveJobTests
    {
        private const string Root = "Lorvivio.UIGame18Root/";

        [Fact]
        public void ASpinLandsTheReelsAndPaysTheWin()
        {
            ClientRun.Login("cove1");
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + CoinFormat.Grouped(100000) + "\"", 30), ClientRun.Screen());
            for (int tap = 0; tap < 3 && !ClientRun.WaitFor("m_DragonScroll/Viewport/Content/18  Clickable", 2); tap++)
            {
                ClientRun.Click("GameList/17");
            }
            // A tap on an item off the centre scrolls it there; a tap on the centred item opens it.
            for (int tap = 0; tap < 4 && !ClientRun.WaitFor("/m_NumText  Text \"101\"", 2); tap++)
            {
                ClientRun.Click("m_DragonScroll/Viewport/Content/18");
            }
            PlayerLoop.RunFor(1);
            ClientRun.Click(RowOf("101") + "/m_PlayButton");
            Assert.True(ClientRun.WaitFor(Root + "m_PlayerInfoScp/m_PlayerChipsTextV  Text \"" + CoinFormat.Grouped(100000) + "\"", 10), ClientRun.Screen());

            // Spins until one wins, at most eight.
            server::GameServer.Account account = server::GameServer.Accounts.Find("cove1");
            long balance = 100000;
            for (int spin = 0; spin < 8; spin++)
            {
                int rounds = account.Rounds.Count;
                ClientRun.Click(Root + "m_SpinButtonV");
                Assert.True(PlayerLoop.RunUntil(() => account.Rounds.Count == rounds + 1, 5), ClientRun.Screen());
                Assert.Equal(25, account.Rounds[rounds].Bet);
                long win = account.Rounds[rounds].Win;
                Assert.True(ClientRun.WaitFor(Root + "m_PlayerInfoScp/m_PlayerChipsTextV  Text \"" + CoinFormat.Grouped(balance - 25) + "\"", 5), ClientRun.Screen());
                balance += win - 25;
                ClientRun.Click(Root + "m_SpinButtonV");
                if (win == 0)
                {
                    Assert.True(ClientRun.WaitFor(Root + "m_ScrollWhirlScp/m_DefeatTextV  Text \"EN KEY_LORVIVIO_TEXT_WHIRL_START\"", 10), ClientRun.Screen());
                    continue;
                }
                Assert.True(ClientRun.WaitFor(Root + "m_ScrollWhirlScp/m_GameStatusTextV  Text \"EN KEY_LORVIVIO_TEXT_WHIRL_OVER\"", 10), ClientRun.Screen());
                ClientRun.Click(Root + "m_SpinButtonV");
                Assert.True(ClientRun.WaitFor(Root + "m_GameTextScp/m_GameTotalWinTextV  Text \"" + CoinFormat.Grouped(win) + "\"", 10), ClientRun.Screen());
                Assert.True(ClientRun.WaitFor(Root + "m_PlayerInfoScp/m_PlayerChipsTextV  Text \"" + CoinFormat.Grouped(balance) + "\"", 5), ClientRun.Screen());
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
                if (line.StartsWith("DyUIRoot/UIRoomCashCoveForVertical/") && line.EndsWith("/m_NumText  Text \"" + roomId + "\""))
                {
                    return line.Substring(0, line.IndexOf("/m_NumText"));
                }
            }
            return null;
        }
    }
}
