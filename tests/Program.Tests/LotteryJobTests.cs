extern alias server;
using System.Globalization;
using UnityEngine;
using Xunit;
using LotteryHandlers = server::GameServer.LotteryHandlers;

namespace Program.Tests
{
    /// <summary>
    /// The lottery job: from the lobby the lottery (40) lists its countries; its setting button turns
    /// it upright, and a country opens the game, whose 4D/3D/2D page takes a stake and a 2D rear number
    /// on the keypad (the stake box tapped first), adds it to the slip and sends it. Add slip stays off
    /// while the digit boxes are empty; the bet list shows the slip's row upright. The stake after the
    /// discount leaves the balance; at the end of the period the win numbers show the period's draw,
    /// and the refreshed balance holds what that draw paid. Then a small game, COLOK JITU, is paid on
    /// the next draw, and a QUICK BET type on the one after. The stand-in draws with a seeded Random
    /// here, so the slip's number is the one drawn.
    /// </summary>
    [Collection("Client")]
    public class LotteryJobTests
    {
        [Fact]
        public void BetTheDrawAndTheBalance()
        {
            // The number the seeded Random draws next: the first country's draw comes first.
            const int seed = 40;
            string next = new System.Random(seed).Next(0, 10000).ToString("0000", CultureInfo.InvariantCulture);
            // The "Screen" preference outlives a run: the lottery opens as on its first launch, in landscape.
            PlayerPrefs.SetInt("Screen", 1);
            try
            {
                OpenFirstCountry("lottery1");

                // The 4D/3D/2D page (named after the room type, 1); the last two digits are the 2D rear.
                // A stake tapped first, with the digit boxes empty, leaves Add slip off.
                ClientRun.Click("UIGame40Root/smallGamePageS/1");
                PlayerLoop.RunFor(1);
                ClientRun.Click("UIGame40Root/gameMiddleS/0(Clone)/ButtonBet");
                ClientRun.Click("UIGame40Root/keysObjS/numItems/1");
                Assert.Contains("UIGame40Root/keysObjS/AddSlip/Text", ClientRun.Screen());
                Assert.DoesNotContain("UIGame40Root/keysObjS/AddSlip  Button", ClientRun.Screen());

                ClientRun.Click("UIGame40Root/gameMiddleS/0(Clone)/numsBtn/2");
                ClientRun.Click("UIGame40Root/keysObjS/numItems/" + next[2]);
                ClientRun.Click("UIGame40Root/keysObjS/numItems/" + next[3]);
                ClientRun.Click("UIGame40Root/keysObjS/AddSlip");
                LotteryHandlers.DrawRandom = new System.Random(seed);
                ClientRun.Click("UIGame40Root/keysObjS/confirm");

                // The stake typed in thousands, 1,000, less the 2D discount of 29%; the slip's total discount is the rows'.
                Assert.True(ClientRun.WaitFor("UIGame40Root/myCoinS  Text \"" + CoinFormat.Grouped(99290) + "\"", 10), ClientRun.Screen());
                Assert.True(ClientRun.WaitFor("LotterySendBet/setParentS/1(Clone)/subText  Text \"710\"", 10), ClientRun.Screen());
                Assert.Contains("LotterySendBet/setParentS/totalTextS(Clone)/TextDis  Text \"290\"", ClientRun.Screen());
                ClientRun.Click("LotterySendBet/closeS");
                ClientRun.Click("UIGame40Root/btnBackS");

                // The upright bet list draws the slip's row with its number.
                ClientRun.Click("UIGame40Root/smallGamePageS/betList");
                Assert.True(ClientRun.WaitFor("LotteryBetList/setParentS/1(Clone)/itemNum/3/TextNum  Text \"" + next[3] + "\"", 10), ClientRun.Screen());
                ClientRun.Click("LotteryBetList/closeS");

                // The win numbers list the latest draw first; the period ends within ten seconds, so the
                // player looks again until the slip's number shows as drawn.
                string drawn = "LotteryNumbar/objS/0/numbet[0]  Text \"" + next + "\"";
                for (int look = 0; ; look++)
                {
                    ClientRun.Click("UIGame40Root/smallGamePageS/prizeNum");
                    if (ClientRun.WaitFor(drawn, 2) || look == 6)
                    {
                        break;
                    }
                    ClientRun.Click("LotteryNumbar/cloaseBtnS");
                    PlayerLoop.RunFor(2);
                }
                Assert.Contains(drawn, ClientRun.Screen());

                // The 2D rear bet pays its stake times the odds (70x).
                ClientRun.Click("LotteryNumbar/cloaseBtnS");
                ClientRun.Click("UIGame40Root/refershCoinS");
                Assert.True(ClientRun.WaitFor("UIGame40Root/myCoinS  Text \"" + CoinFormat.Grouped(169290) + "\"", 10), ClientRun.Screen());

                // A small game, COLOK JITU (its button named after room type 3): the draw's EKOR digit, a stake of
                // 1,000 less the room's 5% discount; the next period draws the same number, and the digit pays 8x.
                ClientRun.Click("UIGame40Root/smallGamePageS/3");
                PlayerLoop.RunFor(1);
                ClientRun.Click("UIGame40Root/gameMiddleS/3(Clone)/numsBtn/3");
                ClientRun.Click("UIGame40Root/keysObjS/numItems/" + next[3]);
                ClientRun.Click("UIGame40Root/keysObjS/numItems/1");
                ClientRun.Click("UIGame40Root/keysObjS/AddSlip");
                LotteryHandlers.DrawRandom = new System.Random(seed);
                ClientRun.Click("UIGame40Root/keysObjS/confirm");
                Assert.True(ClientRun.WaitFor("UIGame40Root/myCoinS  Text \"" + CoinFormat.Grouped(168340) + "\"", 10), ClientRun.Screen());
                Assert.True(ClientRun.WaitFor("LotterySendBet/setParentS/2(Clone)/subText  Text \"950\"", 10), ClientRun.Screen());
                ClientRun.Click("LotterySendBet/closeS");
                string paid = "UIGame40Root/myCoinS  Text \"" + CoinFormat.Grouped(168340 + 1000 * 8) + "\"";
                for (int look = 0; look < 7 && !ClientRun.WaitFor(paid, 2); look++)
                {
                    ClientRun.Click("UIGame40Root/refershCoinS");
                }
                Assert.Contains(paid, ClientRun.Screen());

                // QUICK BET (room type 0 of the page): 50-50's first row, the AS digit big (its third type button)
                // or small (the fourth), reads its odds label 1.95; a stake of 1,000 less the 3% discount, and the
                // pay-out box shows 1,950 plus that 970. The next period draws the same number, and the pick pays 1.95x.
                ClientRun.Click("UIGame40Root/btnBackS");
                ClientRun.Click("UIGame40Root/smallGamePageS/0");
                PlayerLoop.RunFor(1);
                ClientRun.Click("UIGame40Root/gameMiddleS/14(Clone)/objItem/0/toogleType[" + (next[0] > '4' ? 2 : 3) + "]");
                ClientRun.Click("UIGame40Root/keysObjS/numItems/1");
                Assert.Contains("GameObjectPay/TextPayOut  Text \"" + CoinFormat.Grouped(2920) + "\"", ClientRun.Screen());
                // A second tap on the picked type clears the pick: the stake typed again pays out only its cost.
                string type = "UIGame40Root/gameMiddleS/14(Clone)/objItem/0/toogleType[" + (next[0] > '4' ? 2 : 3) + "]";
                ClientRun.Click(type);
                ClientRun.Click("UIGame40Root/keysObjS/delete");
                ClientRun.Click("UIGame40Root/keysObjS/numItems/1");
                Assert.Contains("GameObjectPay/TextPayOut  Text \"" + CoinFormat.Grouped(970) + "\"", ClientRun.Screen());
                ClientRun.Click(type);
                LotteryHandlers.DrawRandom = new System.Random(seed);
                ClientRun.Click("UIGame40Root/keysObjS/confirm");
                Assert.True(ClientRun.WaitFor("UIGame40Root/myCoinS  Text \"" + CoinFormat.Grouped(176340 - 970) + "\"", 10), ClientRun.Screen());
                paid = "UIGame40Root/myCoinS  Text \"" + CoinFormat.Grouped(176340 - 970 + 1950) + "\"";
                for (int look = 0; look < 7 && !ClientRun.WaitFor(paid, 2); look++)
                {
                    ClientRun.Click("UIGame40Root/refershCoinS");
                }
                Assert.Contains(paid, ClientRun.Screen());
            }
            finally
            {
                LotteryHandlers.DrawRandom = new System.Random();
                PlayerPrefs.SetInt("Screen", 1);
            }
        }

        /// <summary>
        /// The lottery page's return button closes the page over the main lobby.
        /// </summary>
        [Fact]
        public void TheReturnButtonLeavesForTheLobby()
        {
            ClientRun.Login("lottery2");
            PlayerLoop.RunFor(1);
            ClientRun.Click("GameList/40");
            PlayerLoop.RunFor(1);
            ClientRun.Click("GameList/40");
            Assert.True(ClientRun.WaitFor("LotteryPage/returnCountry  Button", 10), ClientRun.Screen());

            ClientRun.Click("LotteryPage/returnCountry");
            PlayerLoop.RunFor(1);
            Assert.DoesNotContain("LotteryPage/", ClientRun.Screen());
            Assert.Contains("GameList/40  Clickable", ClientRun.Screen());
        }
        /// <summary>
        /// A pick changed on the slip pages counts as changed: on KOMBINASI, the first digit's pick
        /// turned from big to small goes on the slip as small, beside the second digit's big; on SHIO,
        /// a sign taken back to the empty choice leaves Add slip off and the odds hidden.
        /// </summary>
        [Fact]
        public void AChangedPickIsTheOneBet()
        {
            PlayerPrefs.SetInt("Screen", 1);
            OpenFirstCountry("lottery3");

            // KOMBINASI (room type 13): AS big, KOP big, then AS small; a stake of 1 and Add slip.
            ClientRun.Click("UIGame40Root/smallGamePageS/13");
            PlayerLoop.RunFor(1);
            string page = "UIGame40Root/gameMiddleS/13(Clone)/";
            foreach (string pick in new[] { "0/Dropdown List/Item 0", "1/Dropdown List/Item 0", "0/Dropdown List/Item 1" })
            {
                ClientRun.Click(page + "typeObj/" + pick.Substring(0, 1));
                ClientRun.Click(page + "typeObj/" + pick);
            }
            ClientRun.Click(page + "ButtonBet");
            ClientRun.Click("UIGame40Root/keysObjS/numItems/1");
            ClientRun.Click("UIGame40Root/keysObjS/AddSlip");
            PlayerLoop.RunFor(1);
            Assert.Contains(page + "objList/0/itemNum/1/TextNum  Text \"EN KEY_GAMETYPE_Small\"", ClientRun.Screen());
            Assert.Contains(page + "objList/0/itemNum/3/TextNum  Text \"EN KEY_GAMETYPE_Big\"", ClientRun.Screen());

            // SHIO (room type 7): a sign and a stake turn Add slip on; the empty choice (option 0) turns it off.
            ClientRun.Click("UIGame40Root/btnBackS");
            ClientRun.Click("UIGame40Root/smallGamePageS/7");
            PlayerLoop.RunFor(1);
            page = "UIGame40Root/gameMiddleS/7(Clone)/";
            ClientRun.Click(page + "type");
            ClientRun.Click(page + "type/Dropdown List/Item 1");
            PlayerLoop.RunFor(1);
            ClientRun.Click(page + "ButtonBet");
            ClientRun.Click("UIGame40Root/keysObjS/numItems/1");
            Assert.Contains("UIGame40Root/keysObjS/AddSlip  Button", ClientRun.Screen());
            ClientRun.Click(page + "type");
            ClientRun.Click(page + "type/Dropdown List/Item 0");
            PlayerLoop.RunFor(1);
            Assert.DoesNotContain("UIGame40Root/keysObjS/AddSlip  Button", ClientRun.Screen());
            Assert.DoesNotContain(page + "odds[0]", ClientRun.Screen());
        }

        /// <summary>
        /// A slip line with no stake is refused with the limit tip: on COLOK JITU the last-amount
        /// replay clears the stake before the mask is tapped; on KOMBINASI the stake box is chosen and
        /// the lucky pick's mask tapped before any stake is typed.
        /// </summary>
        [Fact]
        public void AnEmptyStakeGetsTheLimitTip()
        {
            PlayerPrefs.SetInt("Screen", 1);
            OpenFirstCountry("lottery4");
            string tip = "TipsPageVertical/mContentText  Text \"The bet Number must be";

            ClientRun.Click("UIGame40Root/smallGamePageS/3");
            PlayerLoop.RunFor(1);
            string page = "UIGame40Root/gameMiddleS/3(Clone)/";
            ClientRun.Click(page + "numsBtn/3");
            ClientRun.Click("UIGame40Root/keysObjS/numItems/5");
            ClientRun.Click("UIGame40Root/keysObjS/numItems/1");
            ClientRun.Click("UIGame40Root/keysObjS/AddSlip");
            ClientRun.Click(page + "numsBtn/3");
            ClientRun.Click("UIGame40Root/keysObjS/numItems/5");
            ClientRun.Click("UIGame40Root/keysObjS/LastAmount");
            PlayerLoop.RunFor(1);
            ClientRun.Click("UIGame40Root/imageMaskS");
            Assert.True(ClientRun.WaitFor(tip, 2), ClientRun.Screen());

            ClientRun.Click("UIGame40Root/btnBackS");
            Assert.True(PlayerLoop.RunUntil(() => !ClientRun.Screen().Contains(tip), 5), ClientRun.Screen());
            ClientRun.Click("UIGame40Root/smallGamePageS/13");
            PlayerLoop.RunFor(1);
            ClientRun.Click("UIGame40Root/gameMiddleS/13(Clone)/ButtonBet");
            ClientRun.Click("UIGame40Root/keysObjS/luckly");
            ClientRun.Click("UIGame40Root/imageMaskS");
            Assert.True(ClientRun.WaitFor(tip, 2), ClientRun.Screen());
        }

        /// <summary>
        /// Logs in as user and opens the lottery from the lobby, then its first country's game page.
        /// </summary>
        private static void OpenFirstCountry(string user)
        {
            ClientRun.Login(user);
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + CoinFormat.Grouped(100000) + "\"", 30), ClientRun.Screen());
            // A tap on an item off the centre scrolls it there; the next one opens it.
            PlayerLoop.RunFor(1);
            ClientRun.Click("GameList/40");
            PlayerLoop.RunFor(1);
            ClientRun.Click("GameList/40");
            Assert.True(ClientRun.WaitFor("LotteryPage/countryBtnS[1]/Image/TextTotal  Text \"PERIODE", 10), ClientRun.Screen());
            ClientRun.Click("LotteryPage/setting");
            ClientRun.Click("LotteryPage/countryBtnS[1]");
            Assert.True(ClientRun.WaitFor("UIGame40Root/gamePageS/GameM/TitleData/TextPool  Text \"INDOLOTERE 11.30\"", 15), ClientRun.Screen());
        }
    }
}
