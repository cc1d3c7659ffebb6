using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The slot hub job: the lobby's game item 17 opens the slot hub, which lists each slot game
    /// the server's slot list names (an item showing its player count); a tap on a game's item
    /// centres it, a second tap opens that game's room page.
    /// </summary>
    [Collection("Client")]
    public class SlotHubJobTests
    {
        [Fact]
        public void TheHubListsTheSlotGamesAndATapOpensOne()
        {
            ClientRun.Login("slots1");
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + CoinFormat.Grouped(100000) + "\"", 30), ClientRun.Screen());

            // A tap on an item off the centre scrolls it there; a tap on the centred item opens it.
            for (int tap = 0; tap < 3 && !ClientRun.WaitFor("UIRoomSlotMachineInLobby/m_CloseButtonV  Button", 2); tap++)
            {
                ClientRun.Click("GameList/17");
            }
            foreach (string game in new[] { "17", "18", "19", "20", "21", "25" })
            {
                Assert.True(ClientRun.WaitFor("m_SlotMachineItemArrayV/" + game + "/m_TotalPlayerText  Text \"0\"", 5), ClientRun.Screen());
            }

            for (int tap = 0; tap < 3 && !ClientRun.WaitFor("DyUIRoot/UIRoomSuperDragonForVertical/", 2); tap++)
            {
                ClientRun.Click("m_DragonScroll/Viewport/Content/19");
            }
            Assert.Contains("DyUIRoot/UIRoomSuperDragonForVertical/", ClientRun.Screen());
        }
    }
}
