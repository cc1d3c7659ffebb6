using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The OGLOK table as far as it is joined: the number game's lobby holds the OGLOK card, which
    /// lists its tables; the first one opens the table, and its leave button (after the box's OK)
    /// lands back in the number-game lobby, not the main lobby. (The round itself is not joined: no
    /// part of the client receives the OGLOK round's messages.)
    /// </summary>
    [Collection("Client")]
    public class OglokJobTests
    {
        private const string Table = "Game12.UIGame12Root/";

        [Fact]
        public void LeavingTheTableReopensTheNumberGameLobby()
        {
            ClientRun.Login("oglok1");
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + mp.bds(100000) + "\"", 30), ClientRun.Screen());

            // A tap on the carousel item centres it, the next one opens the number game's lobby.
            PlayerLoop.RunFor(1);
            ClientRun.Click("GameList/7");
            PlayerLoop.RunFor(1);
            ClientRun.Click("GameList/7");
            Assert.True(ClientRun.WaitFor("OglokRoom/mTableIDRValueTextV  Text \"1k-50k\"", 10), ClientRun.Screen());
            ClientRun.Click("DyUIRoot/NumberGameRoomPage/OglokRoom/mTableBtnV");
            ClientRun.Click("DyUIRoot/NumberGameRoomPage/OglokRoom/mTable1BtnV");
            Assert.True(ClientRun.WaitFor(Table + "mTableButtonsScp/mLeaveButton  Button", 10), ClientRun.Screen());
            Assert.DoesNotContain("NumberGameRoomPage", ClientRun.Screen());

            ClientRun.Click(Table + "mTableButtonsScp/mLeaveButton");
            Assert.True(ClientRun.WaitFor(Table + "mBoxInfoScp/mTitleText  Text \"EN KEY_OBSATO_BOX_TITLE_LEAVE\"", 5), ClientRun.Screen());
            ClientRun.Click(Table + "mBoxInfoScp/mButtonOk");
            Assert.True(ClientRun.WaitFor("DyUIRoot/NumberGameRoomPage/OglokRoom/mTableIDRValueTextV  Text \"1k-50k\"", 10), ClientRun.Screen());
            Assert.DoesNotContain(Table, ClientRun.Screen());
        }
    }
}
