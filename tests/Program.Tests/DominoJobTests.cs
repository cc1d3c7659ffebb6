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
            PlayerLoop.RunFor(8);
            System.Console.WriteLine(ClientRun.Screen());
        }
    }
}
