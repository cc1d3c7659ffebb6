extern alias server;
using System;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The 3-D Domino job (the point game, game 5 with point_game on in the client's config): from the
    /// lobby's game item 5 the hall lists the rooms, and a room opens the 3-D table,
    /// which shows the room and its stake; the player sits at a free seat and the round's stake is taken. The config line and
    /// the view table's scene 5 (its "Point5" lines) are switched for this run and restored after.
    /// The player then plays the round from the turn bar, checking or calling, peeks at the fourth tile (a double tap
    /// on it shows it to the table), and at the showdown the player's tiles show their two pair totals and the chips
    /// the pot paid. Having bought the jackpot's middle amount and been dealt four doubles (a twin series), the player
    /// sees the jackpot win page with the jackpot bought times its multiple, and the table's history page lists the
    /// round with its stake and the jackpot bought. The table's back page takes the player back to the
    /// lobby, which shows the balance after the round.
    /// </summary>
    [Collection("Client")]
    public class PointGameJobTests
    {
        [Fact]
        public void HallTableAndARoundToTheShowdownPaysThePot()
        {
            WithPointGame(() =>
            {
                server::GameServer.DominoHandlers.PlayerTiles = new[] { 0, 11, 22, 33 };
                server::GameServer.Account account = SitAtTable("point1");
                ClientRun.Click("RootForPointGame/mGame4BuyJackpot/m1000Button");
                Assert.True(ClientRun.WaitFor("TipsPageVertical/mContentText  Text \"EN KEY_GAME5_BUY_JACKPOT_TIPS_1 200\"", 10), ClientRun.Screen());
                // A chat line sent comes back from the room to the player's own seat as its text.
                ClientRun.Click("RootForPointGame/mChatButton");
                Assert.True(ClientRun.WaitFor("mShorMsgRootObj/mShorMsgPrefabObj(Clone)[0]/mItemText  Text \"EN CHAT_101\"", 5), ClientRun.Screen());
                ClientRun.Click("mShorMsgRootObj/mShorMsgPrefabObj(Clone)[0]/mItemButton");
                Assert.True(ClientRun.WaitFor("Seat 0/mTalk/mContentWord  Text \"EN CHAT_101\"", 5), ClientRun.Screen());
                // The twin series' multiple (50) of the jackpot bought, as far as the jackpot goes.
                long jackpotWin = Math.Min(200 * 50, server::GameServer.LobbyHandlers.Jackpot);

                // The table has turned so that the player's own place comes first (item 0). The fourth tile is
                // peeked at as it comes; each turn, given a moment for the tile to come, the player checks, or calls a bet.
                bool waited = false;
                Assert.True(PlayerLoop.RunUntil(() =>
                {
                    string screen = ClientRun.Screen();
                    if (screen.Contains("m_CardItems/0/m_CardDragScp  Clickable"))
                    {
                        ClientRun.Click("m_CardItems/0/m_CardDragScp");
                        ClientRun.Click("m_CardItems/0/m_CardDragScp");
                    }
                    else if (!waited)
                    {
                        waited = true;
                    }
                    else if (screen.Contains("mTurnOperTapArray/CheckButton  Clickable"))
                    {
                        ClientRun.Click("mTurnOperTapArray/CheckButton");
                        waited = false;
                    }
                    else if (screen.Contains("mTurnOperTapArray/CallButton  Clickable"))
                    {
                        ClientRun.Click("mTurnOperTapArray/CallButton");
                        waited = false;
                    }
                    PlayerLoop.RunFor(1);
                    return account.Rounds.Count > 0;
                }, 60), ClientRun.Screen());

                // The player's tiles show the hand's two pair totals (pips modulo 10), and the chips the take-in
                // less the bets plus the win.
                server::GameServer.RoundRecord round = account.Rounds[0];
                int[] tiles = Array.Find(JsonUtility.FromJson<DominoProto.GameHistory>(round.History).memList, m => m.name == "point1").handCards;
                Func<int, int> pips = tile => tile / 10 + tile % 10;
                Assert.True(ClientRun.WaitFor("m_CardItems/0/m_CircleRootGo/Left/m_CircleLeftText  TextMesh \"" + (pips(tiles[0]) + pips(tiles[1])) % 10 + "\"", 5), ClientRun.Screen());
                Assert.True(ClientRun.WaitFor("m_CardItems/0/m_CircleRootGo/Right/m_CircleRightText  TextMesh \"" + (pips(tiles[2]) + pips(tiles[3])) % 10 + "\"", 5), ClientRun.Screen());
                Assert.True(ClientRun.WaitFor("m_PlayerInfoItems/0/m_ChipText  TextMesh \"" + CoinFormat.Grouped(40000 - 200 - round.Bet + round.Win) + "\"", 20), ClientRun.Screen());

                // The history page lists the round: its id, the room's stake and the jackpot bought.
                ClientRun.Click("RootForPointGame/mHistoryButton");
                int uniqueId = JsonUtility.FromJson<DominoProto.GameHistory>(round.History).uniqueId;
                Assert.True(ClientRun.WaitFor("DyUIRoot/m_PointGameHistoryPagePrefab/mUniqueIdText  Text \"EN KEY_GAME5_HISTORY_ROOMID_PRE" + uniqueId + "\"", 10), ClientRun.Screen());
                Assert.Contains("DyUIRoot/m_PointGameHistoryPagePrefab/mTableChips  Text \"100\"", ClientRun.Screen());
                Assert.Contains("DyUIRoot/m_PointGameHistoryPagePrefab/mJackpotValue  Text \"Bought Jackpot : 200\"", ClientRun.Screen());
                ClientRun.Click("DyUIRoot/m_PointGameHistoryPagePrefab/mCloseButton");
                // The jackpot win page counts up to the jackpot won (the second of its two texts is the 3-D page's).
                Assert.True(ClientRun.WaitFor("Game5WinJackpotPage/mContentText[1]  Text \"" + jackpotWin + "\"", 15), ClientRun.Screen());
            });
        }

        [Fact]
        public void BackPageLeavesTheTableForTheLobby()
        {
            WithPointGame(() =>
            {
                server::GameServer.Account account = SitAtTable("point2");
                // A bet (the bet page's, or a call) flies from the 3-D seat's chips, and the seat's chips follow it.
                server::GameServer.Room room = server::GameServer.RoomHandlers.RoomsOf("5", 2).Find(table => table.Id == "201");
                Assert.True(PlayerLoop.RunUntil(() =>
                {
                    if (ClientRun.Screen().Contains("mTurnOperTapArray/BetButton  Clickable"))
                    {
                        ClientRun.Click("mTurnOperTapArray/BetButton");
                        PlayerLoop.RunFor(0.5f);
                        ClientRun.Click("DyUIRoot/m_PointGameConfirmPagePrefab/mConfirmButton");
                    }
                    else if (ClientRun.Screen().Contains("mTurnOperTapArray/CallButton  Clickable"))
                    {
                        ClientRun.Click("mTurnOperTapArray/CallButton");
                    }
                    PlayerLoop.RunFor(1);
                    return room.Jettons[room.ChairOf(account)] < 40000 - 100;
                }, 30), ClientRun.Screen());
                Assert.True(ClientRun.WaitFor("m_PlayerInfoItems/0/m_ChipText  TextMesh \"" + CoinFormat.Grouped(room.Jettons[room.ChairOf(account)]) + "\"", 5), ClientRun.Screen());
                // The pot takes the pile in, and the pile's label hides with it.
                Assert.True(PlayerLoop.RunUntil(() => !ClientRun.Screen().Contains("m_SendChipsItems/0/m_UIChipsText"), 30), ClientRun.Screen());
                // Folded, the player tops the table chips up to the take-coin page's offer (the room's most).
                Assert.True(PlayerLoop.RunUntil(() =>
                {
                    if (ClientRun.Screen().Contains("mTurnOperTapArray/FoldButton  Clickable"))
                    {
                        ClientRun.Click("mTurnOperTapArray/FoldButton");
                    }
                    PlayerLoop.RunFor(1);
                    return !ClientRun.Screen().Contains("mAddChipsButton  Button [not interactable]");
                }, 40), ClientRun.Screen());
                ClientRun.Click("RootForPointGame/mAddChipsButton");
                Assert.True(ClientRun.WaitFor("TakeCoinPageForVertical/mBuyBtn  Button", 10), ClientRun.Screen());
                PlayerLoop.RunFor(1);
                ClientRun.Click("TakeCoinPageForVertical/mBuyBtn");
                Assert.True(ClientRun.WaitFor("Seat 0/mUIGame4PlayerPokerGame/mChipsText  Text \"40,000\"", 10), ClientRun.Screen());
                // The 3-D seat keeps its player through the top-up.
                Assert.Contains("m_PlayerInfoItems/0/m_NameText  TextMesh \"point2\"", ClientRun.Screen());
                // Stand up on the back page: the seat shows the player no more and the page closes.
                ClientRun.Click("RootForPointGame/mBackButton");
                Assert.True(ClientRun.WaitFor("m_PointGamePagePrefab/mStandOprButton  Button", 10), ClientRun.Screen());
                ClientRun.Click("DyUIRoot/m_PointGamePagePrefab/mStandOprButton");
                Assert.True(PlayerLoop.RunUntil(() => !ClientRun.Screen().Contains("\"point2\"") && !ClientRun.Screen().Contains("mStandOprButton"), 10), ClientRun.Screen());
                ClientRun.Click("RootForPointGame/mBackButton");
                Assert.True(ClientRun.WaitFor("m_PointGamePagePrefab/mBackToRoomButton  Button", 10), ClientRun.Screen());
                ClientRun.Click("DyUIRoot/m_PointGamePagePrefab/mBackToRoomButton");
                Assert.True(ClientRun.WaitFor("MessageBoxPageVertical/mOkButton  Button", 10), ClientRun.Screen());
                ClientRun.Click("MessageBoxPageVertical/mOkButton");
                // Back in the lobby (on the hall) the balance is the account's after the stake taken.
                Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + CoinFormat.Grouped(account.Coin) + "\"", 15), ClientRun.Screen());
                Assert.True(account.Coin < 100000);
            });
        }

        /// <summary>
        /// Runs the job with point_game on: the config line and the view table's scene 5 (its "Point5"
        /// lines) are switched for the run and restored after.
        /// </summary>
        private static void WithPointGame(Action job)
        {
            try
            {
                ClientRun.WithOtherClient("point_game", "5", "Game", "Point", job);
            }
            finally
            {
                server::GameServer.DominoHandlers.PlayerTiles = null;
            }
        }

        /// <summary>
        /// Logs in as name and opens the hall from the lobby's game item 5, then the first room's 3-D table, and
        /// sits at a free seat with the chips the take-coin page offers, until the stand-in has taken the stake.
        /// </summary>
        private static server::GameServer.Account SitAtTable(string name)
        {
            ClientRun.Login(name);
            // A tap on the item brings it to the carousel's centre; a tap there opens the hall.
            Assert.True(PlayerLoop.RunUntil(() =>
            {
                ClientRun.Click("GameList/5");
                PlayerLoop.RunFor(1);
                return ClientRun.Screen().Contains("PointGameRoomPage/mItemCache/201/mIndexText  Text \"201\"");
            }, 10), ClientRun.Screen());
            // A hand an earlier test left at the table is played out before the player looks on.
            server::GameServer.Room room = server::GameServer.RoomHandlers.RoomsOf("5", 2).Find(table => table.Id == "201");
            Assert.True(PlayerLoop.RunUntil(() => !room.Playing, 60), ClientRun.Screen());
            ClientRun.Click("PointGameRoomPage/mItemCache/201/mRoomPageItemButton");
            // The table shows the room it opened and its stake.
            Assert.True(ClientRun.WaitFor("RootForPointGame/mChipsText  Text \"100\"", 10), ClientRun.Screen());
            Assert.Matches("RootForPointGame/mTypeText  Text \".* 201\"", ClientRun.Screen());
            // The player looks on from chair 0's side, so seat N is chair N: the last free one is taken,
            // past the number seated, as the history reads its member by chair.
            server::GameServer.Account account = server::GameServer.Accounts.Find(name);
            int chair = Array.LastIndexOf(room.Chairs, null);
            ClientRun.Click("RootForPointGame/mGame4PlayerArray/Seat " + chair + "/mSitdownButton");
            Assert.True(ClientRun.WaitFor("TakeCoinPageForVertical/mBuyBtn  Button", 10), ClientRun.Screen());
            PlayerLoop.RunFor(1);
            ClientRun.Click("TakeCoinPageForVertical/mBuyBtn");
            // Seated, the stand-in deals and takes the room's stake (100) from the chips taken in.
            Assert.True(ClientRun.WaitFor("m_PlayerInfoItems/0/m_ChipText  TextMesh \"" + CoinFormat.Grouped(40000 - 100) + "\"", 15), ClientRun.Screen());
            return account;
        }
    }
}
