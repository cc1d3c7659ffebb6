extern alias server;
using System;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The Domino job: from the lobby's game item 5 the room page lists the tables; a table opens
    /// the game, the player sits at the last free seat, buys the jackpot's middle amount and plays a round
    /// against the stand-in players, checking or calling each turn: three tiles, the fourth, the
    /// showdown. Dealt four doubles (a twin series, a jackpot hand), the player sees the jackpot win page
    /// with the jackpot bought times its multiple. The table's history page shows the round, the player
    /// first at its table, with its jackpot, and the balance the pot paid, the jackpot bought and the jackpot won.
    /// </summary>
    [Collection("Client")]
    public class DominoJobTests : IDisposable
    {
        public DominoJobTests()
        {
            server::GameServer.DominoHandlers.PlayerTiles = new[] { 0, 11, 22, 33 };
        }

        public void Dispose()
        {
            server::GameServer.DominoHandlers.PlayerTiles = null;
        }

        [Fact]
        public void RoundPlayedToTheShowdownPaysThePot()
        {
            SitAtTable201("domino1", out _);
            server::GameServer.Account account = server::GameServer.Accounts.Find("domino1");
            // Seated, the table turns so that the player's own seat comes first.
            Assert.True(ClientRun.WaitFor("/PokerGame/mNickName  Text \"domino1\"", 10), ClientRun.Screen());
            ClientRun.Click("mGame4BuyJackpot/m1000Button");
            Assert.True(ClientRun.WaitFor("TipsPageVertical/mContentText  Text \"EN KEY_GAME5_BUY_JACKPOT_TIPS_1 200\"", 10), ClientRun.Screen());
            // The chat page lists the chat tables' lines and emoji; a line sent comes back from the
            // room to the player's seat as its text. The player's head opens the profile page.
            ClientRun.Click("UIGame5Root/mChatButton");
            Assert.True(ClientRun.WaitFor("mShorMsgRootObj/mShorMsgPrefabObj(Clone)[0]/mItemText  Text \"EN CHAT_101\"", 5), ClientRun.Screen());
            ClientRun.Click("mShorMsgRootObj/mShorMsgPrefabObj(Clone)[0]/mItemButton");
            Assert.True(ClientRun.WaitFor("PlayerInfo_0 (0)/mTalk/mContentWord  Text \"EN CHAT_101\"", 5), ClientRun.Screen());
            ClientRun.Click("PlayerInfo_0 (0)/PokerGame/mHeadButton");
            Assert.True(ClientRun.WaitFor("Game4ProfilePageForVertical/mNameText  Text \"domino1\"", 5), ClientRun.Screen());

            // The twin series' multiple (50) of the jackpot bought, as far as the jackpot goes.
            long jackpotWin = Math.Min(200 * 50, server::GameServer.LobbyHandlers.Jackpot);
            Assert.True(PlayerLoop.RunUntil(() =>
            {
                string screen = ClientRun.Screen();
                if (screen.Contains("mTurnOperTapArray/CheckButton  Clickable"))
                {
                    ClientRun.Click("mTurnOperTapArray/CheckButton");
                }
                else if (screen.Contains("mTurnOperTapArray/CallButton  Clickable"))
                {
                    ClientRun.Click("mTurnOperTapArray/CallButton");
                }
                PlayerLoop.RunFor(1);
                return account.Rounds.Count > 0;
            }, 60), ClientRun.Screen());

            // The table's history page shows the round with the jackpot bought; back in the lobby
            // (before the next round takes its ante) the balance is less the jackpot and the bets
            // plus the win and the jackpot won.
            server::GameServer.RoundRecord round = account.Rounds[0];
            ClientRun.Click("UIGame5Root/mHistoryButton");
            int uniqueId = JsonUtility.FromJson<DominoProto.GameHistory>(round.History).uniqueId;
            Assert.True(ClientRun.WaitFor("Game5HistoryPage/mUniqueIdText  Text \"EN KEY_GAME5_HISTORY_ROOMID_PRE" + uniqueId + "\"", 10), ClientRun.Screen());
            Assert.Contains("Game5HistoryPage/mJackpotValue  Text \"Bought Jackpot : 200\"", ClientRun.Screen());
            // The reply closes the network tip the request opened.
            Assert.True(PlayerLoop.RunUntil(() => GameObject.Find("NetTipsPage") == null, 2), ClientRun.Screen());
            // Its table seats the round's members by chair, turned to put the player's own first.
            Assert.Contains("Game5HistoryPage/mGame5PlayerArray/0/mUIGame4PlayerPokerGame/mNickName  Text \"domino1\"", ClientRun.Screen());
            ClientRun.Click("Game5HistoryPage/mCloseButton");
            // The jackpot win page counts up to the jackpot won (the first of its two texts is the 2-D page's).
            Assert.True(ClientRun.WaitFor("Game5WinJackpotPage/mContentText[0]  Text \"" + jackpotWin + "\"", 15), ClientRun.Screen());
            ClientRun.Click("UIGame5Root/mBackButton");
            Assert.True(ClientRun.WaitFor("Game5BackPageForVertical/mBackToRoomButton  Button", 10), ClientRun.Screen());
            PlayerLoop.RunFor(1);
            ClientRun.Click("Game5BackPageForVertical/mBackToRoomButton");
            Assert.True(ClientRun.WaitFor("MessageBoxPageVertical/mCancelButton  Button", 10), ClientRun.Screen());
            // Cancelled, it leaves the page the lobby goes back to as it was.
            ClientRun.Click("MessageBoxPageVertical/mCancelButton");
            Assert.Equal(eFuncEnterNames.enFunc_Default, GameManager.GetInstance().GetGoBackName());
            ClientRun.Click("Game5BackPageForVertical/mBackToRoomButton");
            Assert.True(ClientRun.WaitFor("MessageBoxPageVertical/mOkButton  Button", 10), ClientRun.Screen());
            ClientRun.Click("MessageBoxPageVertical/mOkButton");
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + CoinFormat.Grouped(100000 - 200 - round.Bet + round.Win + jackpotWin) + "\"", 15), ClientRun.Screen());
        }

        /// <summary>
        /// A player left with less than the least bet after the ante: the bet page offers, and
        /// sends, all the player's chips, not the least bet.
        /// </summary>
        [Fact]
        public void ShortStackBetsAllItsChips()
        {
            int seat;
            server::GameServer.Room room = SitAtTable201("domino2", out seat);
            // Between hands the player's table chips are set to one short of the ante and the least
            // bet (a big blind); a hand where a stand-in bets first is left to the turn's time. The
            // turn bar shows all its buttons until the first turn sets them and keeps the last
            // turn's after it (a tap on them would reach the next turn), so the player's turn to bet
            // is the one whose bar offers no call.
            long chips = room.Big - 1;
            Assert.True(PlayerLoop.RunUntil(() =>
            {
                if (!room.Playing && room.Jettons[seat] > 0)
                {
                    room.Jettons[seat] = chips + room.Small;
                }
                string screen = ClientRun.Screen();
                return screen.Contains("mTurnOperTapArray/BetButton  Clickable") && !screen.Contains("mTurnOperTapArray/CallButton  Clickable") && room.Jettons[seat] == chips;
            }, 120), ClientRun.Screen());
            ClientRun.Click("mTurnOperTapArray/BetButton");
            Assert.True(ClientRun.WaitFor("Game5ConfirmPage/mTotalText  Text \"" + CoinFormat.Grouped(chips) + "\"", 5), ClientRun.Screen());
            ClientRun.Click("Game5ConfirmPage/mConfirmButton");
            Assert.True(PlayerLoop.RunUntil(() => room.Jettons[seat] == 0, 5), ClientRun.Screen());
        }

        /// <summary>
        /// A room list for another game, on the event all room pages share, leaves Domino's room
        /// page on Domino: its table 201 still opens Domino's table.
        /// </summary>
        [Fact]
        public void AnotherGamesRoomListLeavesTheRoomPageOnDomino()
        {
            OpenRoomPage("domino3");
            LobbyManager.GetInstance().RequestRoomList("4", 2);
            PlayerLoop.RunFor(2);
            ClientRun.Click("DuominoRoomPageVertical/201/mRoomPageItemButton");
            Assert.True(ClientRun.WaitFor("UIGame5Root/mBackButton  Button", 10), ClientRun.Screen());
        }

        /// <summary>
        /// Logs in as user and opens Domino's room page from the lobby's game item 5.
        /// </summary>
        private static void OpenRoomPage(string user)
        {
            ClientRun.Login(user);
            // A tap on the item brings it to the carousel's centre; a tap there opens it.
            Assert.True(PlayerLoop.RunUntil(() =>
            {
                ClientRun.Click("GameList/5");
                PlayerLoop.RunFor(1);
                return ClientRun.Screen().Contains("DuominoRoomPageVertical/201/mIndexText  Text \"201\"");
            }, 10), ClientRun.Screen());
        }

        /// <summary>
        /// Logs in as user, opens Domino's table 201 once no hand is played there and sits at its last
        /// free chair with the chips the take-coin page offers; gives the table and the seat.
        /// </summary>
        private static server::GameServer.Room SitAtTable201(string user, out int seat)
        {
            OpenRoomPage(user);
            // A hand an earlier test left at the table is played out before the player looks on.
            server::GameServer.Room room = server::GameServer.RoomHandlers.RoomsOf("5", 2).Find(table => table.Id == "201");
            Assert.True(PlayerLoop.RunUntil(() => !room.Playing, 60), ClientRun.Screen());
            ClientRun.Click("DuominoRoomPageVertical/201/mRoomPageItemButton");
            Assert.True(ClientRun.WaitFor("UIGame5Root/mBackButton  Button", 10), ClientRun.Screen());

            // The last free chair: seated there, the player's chair is past the number seated, and
            // the history reads its member by chair. Seat N is chair N until the player sits.
            seat = Array.LastIndexOf(room.Chairs, null);
            ClientRun.Click("mGame4PlayerArray/PlayerInfo_0 (" + seat + ")/mSitdownButton");
            Assert.True(ClientRun.WaitFor("TakeCoinPageForVertical/mBuyBtn  Button", 10), ClientRun.Screen());
            PlayerLoop.RunFor(1);
            ClientRun.Click("TakeCoinPageForVertical/mBuyBtn");
            return room;
        }
    }
}
