extern alias server;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The Domino job: from the lobby's game item 5 the room page lists the tables; a table opens
    /// the game, the player sits at a free seat and plays a round against the stand-in players,
    /// checking or calling each turn: three tiles, the fourth, the showdown. The player's chips and
    /// balance then show the pot paid.
    /// </summary>
    [Collection("Client")]
    public class DominoJobTests
    {
        [Fact]
        public void RoundPlayedToTheShowdownPaysThePot()
        {
            ClientRun.Start();
            Assert.True(ClientRun.WaitFor("UILoginPage/mLoginButton  Button", 30), ClientRun.Screen());
            Assert.True(ClientRun.WaitForConnection(10), ClientRun.Screen());
            ClientRun.Type("UILoginPage/mUserNameInputField", "domino1");
            ClientRun.Type("UILoginPage/mPasswordInputField", "secret1");
            ClientRun.Click("UILoginPage/mLoginButton");
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mNameText  Text \"domino1\"", 30), ClientRun.Screen());
            // A tap on the item brings it to the carousel's centre; a tap there opens it.
            Assert.True(PlayerLoop.RunUntil(() =>
            {
                ClientRun.Click("GameList/5");
                PlayerLoop.RunFor(1);
                return ClientRun.Screen().Contains("DuominoRoomPageVertical/201/mIndexText  Text \"201\"");
            }, 10), ClientRun.Screen());
            ClientRun.Click("DuominoRoomPageVertical/201/mRoomPageItemButton");
            Assert.True(ClientRun.WaitFor("UIGame5Root/mBackButton  Button", 10), ClientRun.Screen());

            int seat = 0;
            while (ClientRun.Screen().Contains("Seat " + seat + "/mUIGame4PlayerPokerWatch/mNickName  Text \"Guest"))
            {
                seat++;
            }
            ClientRun.Click("mGame4PlayerArray/Seat " + seat + "/mSitdownButton");
            Assert.True(ClientRun.WaitFor("TakeCoinPageForVertical/mBuyBtn  Button", 10), ClientRun.Screen());
            PlayerLoop.RunFor(1);
            ClientRun.Click("TakeCoinPageForVertical/mBuyBtn");
            // Seated, the table turns so that the player's own seat comes first.
            Assert.True(ClientRun.WaitFor("/mUIGame4PlayerPokerGame/mNickName  Text \"domino1\"", 10), ClientRun.Screen());
            string mine = System.Array.Find(ClientRun.Screen().Split('\n'), line => line.Contains("/mUIGame4PlayerPokerGame/mNickName  Text \"domino1\""));
            mine = mine.Substring(0, mine.IndexOf("/mNickName"));

            server::GameServer.Account account = server::GameServer.Accounts.Find("domino1");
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

            // The result shows the pot paid: the seat's chips are the take-in less the bets plus
            // the win, and back in the lobby the balance has moved by as much.
            server::GameServer.RoundRecord round = account.Rounds[0];
            Assert.True(ClientRun.WaitFor(mine + "/mChipsText  Text \"" + mp.bds(40000 - round.Bet + round.Win) + "\"", 20), ClientRun.Screen());
            ClientRun.Click("UIGame5Root/mBackButton");
            Assert.True(ClientRun.WaitFor("Game5BackPageForVertical/mBackToRoomButton  Button", 10), ClientRun.Screen());
            PlayerLoop.RunFor(1);
            ClientRun.Click("Game5BackPageForVertical/mBackToRoomButton");
            Assert.True(ClientRun.WaitFor("MessageBoxPageVertical/mOkButton  Button", 10), ClientRun.Screen());
            ClientRun.Click("MessageBoxPageVertical/mOkButton");
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + mp.bds(100000 - round.Bet + round.Win) + "\"", 15), ClientRun.Screen());
        }
    }
}
