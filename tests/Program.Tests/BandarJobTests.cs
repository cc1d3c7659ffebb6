extern alias server;
using System;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The four bandar games' job: from the lobby the game's item opens its room page; a room opens
    /// the table, where the player takes a free seat and brings the buy-in page's default (the
    /// whole balance); the round starts, the stakes page takes the table minimum, the stand-in
    /// deals and settles the stake against the banker, and the seat shows the stake won or lost
    /// and its chips after it; the history lists the round. Back in the lobby the balance has
    /// moved by the same amount. Quick seat from the room page seats the player at a table of
    /// the size the seat page asks for.
    /// </summary>
    [Collection("Client")]
    public class BandarJobTests
    {
        private const long TakeIn = server::GameServer.Accounts.StartingCoin;

        /// <summary>
        /// The table minimum of the first tier's rooms, which the stakes page starts at.
        /// </summary>
        private const long Stake = 4000;

        [Fact]
        public void BandarDaDuRoundSettlesTheStake()
        {
            PlayRound("8", "BandarDaDuRoomPage/AD0201", "UIGame8Root/tab8", "BandarBuy", "BandarStakes", CoinFormat.Grouped, "UIGame8Root/renRoom");
        }

        [Fact]
        public void BandarQRoundSettlesTheStake()
        {
            PlayRound("9", "BandarQRoomPage/AQ0201", "UIGame9Root/tab9", "BandarQBuy", "BandarQStakes", CoinFormat.Kmb2, "UIGame9Root/renRoom", "UIGame9Root/HandCard/BigCardBkg");
        }

        [Fact]
        public void AduQRoundSettlesTheStake()
        {
            PlayRound("10", "BandarADuQRoomPage/AA0201", "UIGame10Root/tab9", "BandarADuQBuy", "BandarADuQStakes", CoinFormat.Grouped, "UIGame10Root/renRoom", "UIGame10Root/HandCard/BigCardBkg");
        }

        [Fact]
        public void SakongRoundSettlesTheStake()
        {
            PlayRound("11", "BandarSaKongRoomPage/AS0201", "UIGame11Root/tab9", "SaKongBuy", "SaKongStakes", CoinFormat.Grouped, "UIGame11Root/renRoom");
        }

        /// <summary>
        /// The seat page asks for a table of five; the player sits there with the room's maximum.
        /// </summary>
        [Fact]
        public void BandarDaDuQuickSeatSeatsThePlayerAtATableOfFive()
        {
            string login = "bandarquick";
            OpenRoomPage(login, "8", "BandarDaDuRoomPage/AD0201");
            ClientRun.Click("BandarDaDuRoomPage/mQuickStartButton_v");
            Assert.True(ClientRun.WaitFor("BandarSeat/mSearchBtn_v  Button", 10), ClientRun.Screen());
            ClientRun.Click("BandarSeat/mSearchBtn_v");
            Assert.True(ClientRun.WaitFor("BandarStakes/mConfirm  Button", 15), ClientRun.Screen());
            Assert.Contains("playerName  Text \"" + login + "\"", ClientRun.Screen());
            int seat = 0;
            while (!ClientRun.Screen().Contains("UIGame8Root/tab8/" + seat + "/playerName  Text \"" + login + "\""))
            {
                seat++;
            }
            Assert.Contains("UIGame8Root/tab8/" + seat + "/playerJetton  Text \"40,000\"", ClientRun.Screen());
            Assert.Equal(5, server::GameServer.RoomHandlers.RoomOf(server::GameServer.Accounts.Find(login)).Chairs.Length);
        }

        /// <summary>
        /// A quick seat the stand-in refuses (too few coins) leaves Bandar Q's seat page open; after
        /// the cooldown both layouts' search buttons are back, not only the one of the shown layout.
        /// </summary>
        [Fact]
        public void BandarQSearchComesBackAfterARefusedQuickSeat()
        {
            OpenRoomPage("bandarqsearch", "9", "BandarQRoomPage/AQ0201");
            lock (server::GameServer.Server.Lock)
            {
                server::GameServer.Accounts.Find("bandarqsearch").Coin = 1000;
            }
            ClientRun.Click("BandarQRoomPage/mQuickStartButton_v");
            Assert.True(ClientRun.WaitFor("BandarQSeat/mSearchBtn_v  Button", 10), ClientRun.Screen());
            ClientRun.Click("BandarQSeat/mSearchBtn_v");
            PlayerLoop.RunFor(2);
            Assert.Contains("BandarQSeat/mSearchBtn_v  Button", ClientRun.Screen());
            Assert.Contains("BandarQSeat/mSearchBtn  Button", ClientRun.Screen());
        }

        /// <summary>
        /// Seated with less than the table's most, the player steps the stake up (the add button,
        /// its whole range of 200 steps): it stops at the chips. A room of its own keeps the seat
        /// it leaves from the round tests' tables.
        /// </summary>
        [Theory]
        [InlineData("8", "BandarDaDuRoomPage/AD0203", "UIGame8Root/tab8", "BandarBuy", "BandarStakes")]
        [InlineData("9", "BandarQRoomPage/AQ0203", "UIGame9Root/tab9", "BandarQBuy", "BandarQStakes")]
        [InlineData("10", "BandarADuQRoomPage/AA0203", "UIGame10Root/tab9", "BandarADuQBuy", "BandarADuQStakes")]
        public void TheStakeStepsUpToTheChipsAtMost(string gameId, string room, string seats, string buyPage, string stakesPage)
        {
            OpenRoomPage("bandarstep" + gameId, gameId, room);
            ClientRun.Click("DyUIRoot/" + room + "[0]/mPlayItemButton");
            Assert.True(ClientRun.WaitFor(seats + "/0/playerName", 10), ClientRun.Screen());
            int seat = 0;
            while (!ClientRun.Screen().Contains(seats + "/" + seat + "/playerName  Text \"\""))
            {
                seat++;
            }
            ClientRun.Click(seats + "/" + seat + "/imgSit");
            Assert.True(ClientRun.WaitFor(buyPage + "/mBuyBtn  Button", 10), ClientRun.Screen());
            PlayerLoop.RunFor(1);
            ClientRun.Click("DyUIRoot/" + buyPage + "/mShowInputBtn");
            foreach (char digit in "10000")
            {
                ClientRun.Click("DyUIRoot/" + buyPage + "/mInputNumPage/mNumberButton/" + digit);
            }
            ClientRun.Click("DyUIRoot/" + buyPage + "/mInputNumPage/mOkBtn");
            ClientRun.Click("DyUIRoot/" + buyPage + "/mBuyBtn");

            Assert.True(ClientRun.WaitFor(stakesPage + "/maxStakes  Text \"40K\"", 15), ClientRun.Screen());
            PlayerLoop.RunFor(1);
            for (int step = 0; step < 200; step++)
            {
                ClientRun.Click("DyUIRoot/" + stakesPage + "/mAddBtn");
            }
            Assert.Contains(stakesPage + "/curStakes  Text \"10K\"", ClientRun.Screen());
        }

        /// <summary>
        /// ADU Q's room list shows each room's banker stake, then its small and big blind as its
        /// minimum and maximum: 100 and 200 in the first tier's rooms.
        /// </summary>
        [Fact]
        public void AduQRoomListShowsTheBlinds()
        {
            OpenRoomPage("aduqlist", "10", "BandarADuQRoomPage/AA0201");
            string screen = ClientRun.Screen();
            Assert.Contains("BandarADuQRoomPage/AA0201[0]/mBounderText  Text \"40K\"", screen);
            Assert.Contains("BandarADuQRoomPage/AA0201[0]/mMinText  Text \"100\"", screen);
            Assert.Contains("BandarADuQRoomPage/AA0201[0]/mMaxText  Text \"200\"", screen);
        }

        private static void OpenRoomPage(string login, string gameId, string room)
        {
            ClientRun.Login(login);
            // A tap on the item brings it to the carousel's centre; a tap there opens it.
            Assert.True(PlayerLoop.RunUntil(() =>
            {
                ClientRun.Click("GameList/" + gameId);
                PlayerLoop.RunFor(1);
                return ClientRun.Screen().Contains(room + "[0]/mPlayItemButton  Button");
            }, 10), ClientRun.Screen());
        }

        private static void PlayRound(string gameId, string room, string seats, string buyPage, string stakesPage, Func<long, string> format, string lobbyButton, string bigCard = null)
        {
            string login = "bandar" + gameId;
            OpenRoomPage(login, gameId, room);
            ClientRun.Click("DyUIRoot/" + room + "[0]/mPlayItemButton");
            Assert.True(ClientRun.WaitFor(seats + "/0/playerName", 10), ClientRun.Screen());

            // The stand-ins sit at random chairs; the player takes the first free one.
            int seat = 0;
            while (!ClientRun.Screen().Contains(seats + "/" + seat + "/playerName  Text \"\""))
            {
                seat++;
            }
            ClientRun.Click(seats + "/" + seat + "/imgSit");
            Assert.True(ClientRun.WaitFor(buyPage + "/mBuyBtn  Button", 10), ClientRun.Screen());
            PlayerLoop.RunFor(1);
            ClientRun.Click("DyUIRoot/" + buyPage + "/mBuyBtn");

            Assert.True(ClientRun.WaitFor(stakesPage + "/mConfirm  Button", 15), ClientRun.Screen());
            PlayerLoop.RunFor(1);
            ClientRun.Click("DyUIRoot/" + stakesPage + "/mConfirm");
            server::GameServer.Account account = server::GameServer.Accounts.Find(login);
            if (bigCard != null)
            {
                // A double tap on the big card shows the player's cards to the table at once: the
                // big card closes before the result.
                Assert.True(ClientRun.WaitFor(bigCard + "  Button", 15), ClientRun.Screen());
                ClientRun.Click(bigCard);
                PlayerLoop.RunFor(0.2f);
                ClientRun.Click(bigCard);
                Assert.True(PlayerLoop.RunUntil(() => !ClientRun.Screen().Contains(bigCard), 2) && account.Rounds.Count == 0, ClientRun.Screen());
            }

            // The round ends with the seat showing the stake won (ADU Q shows a loss only on the
            // chips) and its chips after it.
            Assert.True(PlayerLoop.RunUntil(() => account.Rounds.Count > 0, 20), ClientRun.Screen());
            long win = account.Rounds[0].Win > 0 ? Stake : -Stake;
            Assert.True(ClientRun.WaitFor(seats + "/" + seat + "/playerJetton  Text \"" + format(TakeIn + win) + "\"", 5), ClientRun.Screen());
            if (win > 0)
            {
                Assert.Contains(seats + "/" + seat + "/winOrLoss/Text  Text \"" + format(win) + "\"", ClientRun.Screen());
            }

            // The history's first row is the round: the player's seat with the stake won or lost.
            string root = seats.Split('/')[0];
            ClientRun.Click(root + "/history");
            string row = root + "/mHistoryObj/mHistoryPageItemArray[0]/Img66" + (seat + 1);
            Assert.True(ClientRun.WaitFor(row + "/TextName  Text \"" + login + "\"", 10), ClientRun.Screen());
            Assert.Contains(row + "/TextMoney  Text \"" + (win > 0 ? "+" : string.Empty) + CoinFormat.Grouped(win) + "\"", ClientRun.Screen());

            ClientRun.Click(lobbyButton);
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + CoinFormat.Grouped(server::GameServer.Accounts.StartingCoin + win) + "\"", 15), ClientRun.Screen());
        }
    }
}
