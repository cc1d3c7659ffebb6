extern alias server;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The Super Dragon Deluxe (20), Birds Party (21) and Lormelix Gems (25) jobs: from the slot hub
    /// the game's item opens its room page, a room opens the game, and a spin takes the stake; once
    /// the reels (or the birds) have landed, a won round shows its win and the balance shows the
    /// stake taken and the win paid. Each spins until a round wins, at most eight times (a Birds
    /// Party round that grants the free game ends the test with the first free spin's win; after a
    /// won Birds Party round the player leaves, back to its room page).
    /// </summary>
    [Collection("Client")]
    public class DeluxeBirdsGemsJobTests
    {
        private const int Spins = 8;

        /// <summary>
        /// Logs in as login, leaves coin on the account, opens the game's item in the slot hub and
        /// enters the first room with the room page's button; returns the account, once the game
        /// shows the balance.
        /// </summary>
        private static server::GameServer.Account Enter(string login, string game, string enter, string balance, long coin = 100000)
        {
            ClientRun.Login(login);
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + CoinFormat.Grouped(100000) + "\"", 30), ClientRun.Screen());
            server::GameServer.Account account = server::GameServer.Accounts.Find(login);
            account.Coin = coin;
            for (int tap = 0; tap < 3 && !ClientRun.WaitFor("m_DragonScroll/Viewport/Content/" + game + "  Clickable", 2); tap++)
            {
                ClientRun.Click("GameList/17");
            }
            for (int tap = 0; tap < 3 && !ClientRun.WaitFor(enter + "  Button", 2); tap++)
            {
                ClientRun.Click("m_DragonScroll/Viewport/Content/" + game);
            }
            ClientRun.Click(enter);
            Assert.True(ClientRun.WaitFor(balance + "  Text \"" + CoinFormat.Grouped(coin) + "\"", 10), ClientRun.Screen());
            return account;
        }

        /// <summary>
        /// A spin with a stake above the balance is refused: Super Dragon Deluxe and Birds Party
        /// refuse it themselves with the coin shortage tip, Lormelix Gems shows the server's
        /// refusal; no round is played. (The second room: the stand-in keeps a player's room after
        /// the connection closes.)
        /// </summary>
        [Theory]
        [InlineData("sdd2", "20", "UIRoomSuperDragonDeluxeForVertical/1[1]/m_PlayButton", "Game20.UIGame20Root/m_PlayerInfoScp/m_PlayerChipsTextV", "Game20.UIGame20Root/m_SpinButton", "EN KEY_EVROLIA_TIPS_COIN_SHORTAGE")]
        [InlineData("birds2", "21", "UIRoomBirdsPartyForVertical/1[1]/m_PlayButton", "Game21.UIGame21Root/m_PlayerInfoScp/m_PlayerChipsTextV", "Game21.UIGame21Root/m_SpinButtonScp", "EN KEY_EVROLIA_TIPS_COIN_SHORTAGE")]
        [InlineData("gems2", "25", "Game25Page/102[1]/mJoinButton", "SVEnd/myMoneyS", "SVEnd/fullScrBtn", "Not enough coins for this bet")]
        public void ASpinAboveTheBalanceIsRefused(string login, string game, string enter, string balance, string spin, string refusal)
        {
            server::GameServer.Account account = Enter(login, game, enter, balance, 0);

            ClientRun.Click(spin);
            Assert.True(ClientRun.WaitFor("Text \"" + refusal + "\"", 5), ClientRun.Screen());
            Assert.Empty(account.Rounds);
        }

        /// <summary>
        /// Taps spin until the server settles a new round (a tap while the last round still turns
        /// lands it instead); returns that round.
        /// </summary>
        private static server::GameServer.RoundRecord Spin(server::GameServer.Account account, string spin)
        {
            int rounds = account.Rounds.Count;
            Assert.True(PlayerLoop.RunUntil(() =>
            {
                if (account.Rounds.Count == rounds && Time.frameCount % 30 == 0)
                {
                    ClientRun.Click(spin);
                }
                return account.Rounds.Count > rounds;
            }, 15), ClientRun.Screen());
            return account.Rounds[rounds];
        }

        [Fact]
        public void SuperDragonDeluxePaysTheMiddleRow()
        {
            const string Root = "Game20.UIGame20Root/";
            server::GameServer.Account account = Enter("sdd1", "20", "UIRoomSuperDragonDeluxeForVertical/0[1]/m_PlayButton", Root + "m_PlayerInfoScp/m_PlayerChipsTextV");
            long balance = 100000;
            for (int spin = 0; spin < Spins; spin++)
            {
                server::GameServer.RoundRecord round = Spin(account, Root + "m_SpinButton");
                Assert.Equal(1, round.Bet);
                balance += round.Win - round.Bet;
                // The reels turn while the button offers to stop them; a tap lands them.
                Assert.True(ClientRun.WaitFor(Root + "m_SpinButtonV/m_BotDesText  Text \"EN KEY_EVROLIA_BUTTON_STOP_SORT\"", 5), ClientRun.Screen());
                ClientRun.Click(Root + "m_SpinButton");
                if (round.Win > 0)
                {
                    Assert.True(ClientRun.WaitFor(Root + "m_GameTextScp/m_GameTotalWinTextV  Text \"" + CoinFormat.Grouped(round.Win) + "\"", 10), ClientRun.Screen());
                    Assert.True(ClientRun.WaitFor(Root + "m_PlayerInfoScp/m_PlayerChipsTextV  Text \"" + CoinFormat.Grouped(balance) + "\"", 10), ClientRun.Screen());
                    // Held past a second the spin button turns auto spins on, held again off; each
                    // time the hint says so at once, on both buttons.
                    ScreenText.Hold(Root + "m_SpinButton", () => PlayerLoop.RunFor(1.1f));
                    Assert.Matches(Root + "m_SpinButtonV/m_BotDesText  Text \"EN KEY_EVROLIA_BUTTON_(SPIN|STOP)_LONG\"", ClientRun.Screen());
                    ScreenText.Hold(Root + "m_SpinButton", () => PlayerLoop.RunFor(1.1f));
                    Assert.DoesNotMatch("m_SpinButtonV?/m_BotDesText  Text \"EN KEY_EVROLIA_BUTTON_(SPIN|STOP)_LONG\"", ClientRun.Screen());
                    return;
                }
                Assert.True(ClientRun.WaitFor(Root + "m_SpinButtonV/m_BotDesText  Text \"EN KEY_EVROLIA_BUTTON_SPIN_SORT\"", 10), ClientRun.Screen());
                Assert.Contains(Root + "m_PlayerInfoScp/m_PlayerChipsTextV  Text \"" + CoinFormat.Grouped(balance) + "\"", ClientRun.Screen());
            }
            Assert.Fail("no winning spin in " + Spins);
        }

        /// <summary>
        /// A Super Dragon Deluxe round's row in the lobby's transactions opens its record,
        /// which shows the balance the round ended on.
        /// </summary>
        [Fact]
        public void SuperDragonDeluxeRecordShowsTheEndBalance()
        {
            const string Root = "Game20.UIGame20Root/";
            server::GameServer.Account account = Enter("sdd3", "20", "UIRoomSuperDragonDeluxeForVertical/0[1]/m_PlayButton", Root + "m_PlayerInfoScp/m_PlayerChipsTextV");
            server::GameServer.RoundRecord round = Spin(account, Root + "m_SpinButton");
            ClientRun.Click(Root + "m_SpinButton");
            Assert.True(ClientRun.WaitFor(Root + "m_SpinButtonV/m_BotDesText  Text \"EN KEY_EVROLIA_BUTTON_SPIN_SORT\"", 15), ClientRun.Screen());
            ClientRun.Click(Root + "m_GameButtonScpV/m_LeaveButton");
            Assert.True(ClientRun.WaitFor("MessageBoxPageVertical/mOkButton  Button", 10), ClientRun.Screen());
            ClientRun.Click("MessageBoxPageVertical/mOkButton");
            Assert.True(ClientRun.WaitFor("UIRoomSuperDragonDeluxeForVertical/m_TranButtonV  Button", 10), ClientRun.Screen());
            ClientRun.Click("mTransactionButtonV");
            Assert.True(ClientRun.WaitFor("mTransItemTemplate(Clone)/winlose  Clickable", 10), ClientRun.Screen());
            ClientRun.Click("mTransItemTemplate(Clone)/winlose");
            Assert.True(ClientRun.WaitFor("mWlItemTemplate(Clone)/change  Text \"" + (round.Win - round.Bet) + "\"", 10), ClientRun.Screen());
            ClientRun.Click("mWlItemTemplate(Clone)");
            Assert.True(ClientRun.WaitFor("UIGame20RecordPage/m_EndBalanceTextV  Text \"" + round.CoinAfter + "\"", 10), ClientRun.Screen());
        }

        [Fact]
        public void BirdsPartyPaysTheBirdsItClears()
        {
            const string Root = "Game21.UIGame21Root/";
            server::GameServer.Account account = Enter("birds1", "21", "UIRoomBirdsPartyForVertical/0[1]/m_PlayButton", Root + "m_PlayerInfoScp/m_PlayerChipsTextV");
            long balance = 100000;
            for (int spin = 0; spin < Spins; spin++)
            {
                server::GameServer.RoundRecord round = Spin(account, Root + "m_SpinButtonScp");
                Assert.Equal(1, round.Bet);
                balance += round.Win - round.Bet;
                Assert.True(ClientRun.WaitFor(Root + "m_SpinButtonScpV/m_TopDesText  Text \"EN KEY_EVROLIA_BUTTON_STOP\"", 5), ClientRun.Screen());
                if (round.Win > 0)
                {
                    // Each clearing shows its count and pay beside the board; the round's total
                    // shows as its win.
                    Assert.True(ClientRun.WaitFor(Root + "m_MidSpriteScp/m_RightWinCountTextV  Text \"x", 10), ClientRun.Screen());
                    Assert.True(ClientRun.WaitFor(Root + "m_UIScp/m_WinTextV  Text \"WIN " + CoinFormat.Grouped(round.Win) + "\"", 20), ClientRun.Screen());
                    Assert.True(ClientRun.WaitFor(Root + "m_PlayerInfoScp/m_PlayerChipsTextV  Text \"" + CoinFormat.Grouped(balance) + "\"", 10), ClientRun.Screen());
                    // Leaving, confirmed, goes back to the lobby with the room page open.
                    ClientRun.Click(Root + "m_UIScp/m_BackBtnV");
                    Assert.True(ClientRun.WaitFor("MessageBoxPageVertical/mOkButton  Button", 5), ClientRun.Screen());
                    ClientRun.Click("MessageBoxPageVertical/mOkButton");
                    Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + CoinFormat.Grouped(balance) + "\"", 10), ClientRun.Screen());
                    Assert.True(ClientRun.WaitFor("UIRoomBirdsPartyForVertical/m_PlayerChipsTextV  Text \"" + CoinFormat.Kmb2(balance) + "\"", 10), ClientRun.Screen());
                    return;
                }
                int next = account.Rounds.Count;
                Assert.True(PlayerLoop.RunUntil(() => ClientRun.Screen().Contains(Root + "m_SpinButtonScpV/m_TopDesText  Text \"EN KEY_EVROLIA_BUTTON_SPIN\"") || account.Rounds.Count > next, 15), ClientRun.Screen());
                if (account.Rounds.Count > next)
                {
                    // The board showed the free game's bird: the free spins play with no stake
                    // and the win counts their pays.
                    server::GameServer.RoundRecord free = account.Rounds[next];
                    Assert.Equal(0, free.Bet);
                    Assert.True(ClientRun.WaitFor(Root + "m_UIScp/m_WinTextV  Text \"WIN " + CoinFormat.Grouped(free.Win) + "\"", 15), ClientRun.Screen());
                    return;
                }
                Assert.Contains(Root + "m_PlayerInfoScp/m_PlayerChipsTextV  Text \"" + CoinFormat.Grouped(balance) + "\"", ClientRun.Screen());
            }
            Assert.Fail("no winning spin in " + Spins);
        }

        [Fact]
        public void LormelixGemsPaysItsLinesTimesTheWheel()
        {
            // The multiplier wheel that ends a spin is on the game's root, named "SVEnd".
            const string Root = "SVEnd/";
            server::GameServer.Account account = Enter("gems1", "25", "Game25Page/101[1]/mJoinButton", Root + "myMoneyS");
            long balance = 100000;
            for (int spin = 0; spin < Spins; spin++)
            {
                // A tap on the board spins; a tap while the reels turn stops them.
                server::GameServer.RoundRecord round = Spin(account, Root + "fullScrBtn");
                Assert.Equal(1, round.Bet);
                Assert.True(ClientRun.WaitFor(Root + "myMoneyS  Text \"" + CoinFormat.Grouped(balance - 1) + "\"", 5), ClientRun.Screen());
                balance += round.Win - round.Bet;
                if (round.Win > 0)
                {
                    ClientRun.Click(Root + "fullScrBtn");
                    Assert.True(ClientRun.WaitFor(Root + "coinRewardS  Text \"LINE ", 10), ClientRun.Screen());
                    Assert.True(ClientRun.WaitFor(Root + "totalWinS  Text \"" + CoinFormat.Grouped(round.Win) + "\"", 20), ClientRun.Screen());
                    Assert.True(ClientRun.WaitFor(Root + "myMoneyS  Text \"" + CoinFormat.Grouped(balance) + "\"", 10), ClientRun.Screen());
                    // Held three seconds, the spin button spins round after round by itself, until
                    // the stop button shown meanwhile is held as long.
                    Assert.True(ClientRun.WaitFor(Root + "ButtonSpin[1]  Clickable", 10), ClientRun.Screen());
                    int played = account.Rounds.Count;
                    ScreenText.Hold(Root + "ButtonSpin[1]", () => PlayerLoop.RunFor(3.5f));
                    Assert.True(PlayerLoop.RunUntil(() => account.Rounds.Count >= played + 2, 60), ClientRun.Screen());
                    ScreenText.Hold(Root + "btnStopS", () => PlayerLoop.RunFor(3.5f));
                    Assert.True(ClientRun.WaitFor(Root + "ButtonSpin[1]  Clickable", 30), ClientRun.Screen());
                    played = account.Rounds.Count;
                    Assert.False(PlayerLoop.RunUntil(() => account.Rounds.Count > played, 3), ClientRun.Screen());
                    return;
                }
            }
            Assert.Fail("no winning spin in " + Spins);
        }

        /// <summary>
        /// Lormelix Gems' stake buttons show the room's four stakes (1, 2, 5, 10): minus at the
        /// lowest goes round to the highest shown, and plus there back to the lowest.
        /// </summary>
        [Fact]
        public void LormelixGemsStakeGoesRoundTheShownStakes()
        {
            Enter("gems3", "25", "Game25Page/101[1]/mJoinButton", "SVEnd/myMoneyS");
            ClientRun.Click("SVEnd/btnMinusS");
            Assert.Contains("SVEnd/totalBetS  Text \"10\"", ClientRun.Screen());
            ClientRun.Click("SVEnd/btnPlusgS");
            Assert.Contains("SVEnd/totalBetS  Text \"1\"", ClientRun.Screen());
        }
    }
}
