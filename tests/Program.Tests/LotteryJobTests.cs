using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The lottery job: from the lobby the lottery (40) lists its countries; a country opens the
    /// game, whose 4D/3D/2D page takes a 2D rear number and a stake on the keypad, adds it to the slip
    /// and sends it. The stake after the discount leaves the balance; at the end of the period the
    /// win numbers show the period's draw, and the refreshed balance holds what that draw paid.
    /// </summary>
    [Collection("Client")]
    public class LotteryJobTests
    {
        [Fact]
        public void BetTheDrawAndTheBalance()
        {
            ClientRun.Login("lottery1");
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + mp.bds(100000) + "\"", 30), ClientRun.Screen());
            // A tap on an item off the centre scrolls it there; the next one opens it.
            PlayerLoop.RunFor(1);
            ClientRun.Click("GameList/40");
            PlayerLoop.RunFor(1);
            ClientRun.Click("GameList/40");
            Assert.True(ClientRun.WaitFor("LotteryPage/countryBtn[1]/Image/TextTotal  Text \"PERIODE", 10), ClientRun.Screen());
            ClientRun.Click("LotteryPage/countryBtn[1]");
            Assert.True(ClientRun.WaitFor("UIGame40Root/myCoin  Text \"" + mp.bds(100000) + "\"", 15), ClientRun.Screen());

            // The 4D/3D/2D page (named after the room type, 1); the last two digits are the 2D rear.
            ClientRun.Click("UIGame40Root/smallGamePage/1");
            PlayerLoop.RunFor(1);
            ClientRun.Click("UIGame40Root/gameMiddle/0(Clone)/numsBtn/2");
            foreach (string key in new[] { "3", "4", "1", "0", "0" })
            {
                ClientRun.Click("UIGame40Root/keysObj/numItems/" + key);
            }
            ClientRun.Click("UIGame40Root/keysObj/AddSlip");
            ClientRun.Click("UIGame40Root/keysObj/confirm");

            // 100 less the 2D discount of 29%.
            Assert.True(ClientRun.WaitFor("UIGame40Root/myCoin  Text \"" + mp.bds(99929) + "\"", 10), ClientRun.Screen());
            Assert.True(ClientRun.WaitFor("LotterySendBet/setParent/1(Clone)/subText  Text \"71\"", 10), ClientRun.Screen());
            string periode = Regex.Match(ClientRun.Screen(), "4D/3D/2D-(\\d+) ").Groups[1].Value;
            Assert.NotEqual(string.Empty, periode);
            ClientRun.Click("LotterySendBet/close");
            ClientRun.Click("UIGame40Root/btnBack");

            // The win numbers list the latest draw first; the period ends within ten seconds, so the
            // player looks again until it shows.
            string drawn = "LotteryNumbar/obj/0/periode  Text \"INDOLOTERE 11.30-" + periode + "\"";
            for (int look = 0; ; look++)
            {
                ClientRun.Click("UIGame40Root/smallGamePage/prizeNum");
                if (ClientRun.WaitFor(drawn, 2) || look == 6)
                {
                    break;
                }
                ClientRun.Click("LotteryNumbar/cloaseBtn");
                PlayerLoop.RunFor(2);
            }
            Assert.Contains(drawn, ClientRun.Screen());
            string number = Regex.Match(ClientRun.Screen(), "LotteryNumbar/obj/0/numbet\\[0\\]  Text \"(\\d{4})\"").Groups[1].Value;
            Assert.Equal(4, number.Length);

            // A 2D rear bet pays its stake times the odds (70x) when the draw ends in its digits.
            long win = number.Substring(2) == "34" ? 100 * 70 : 0;
            ClientRun.Click("UIGame40Root/refershCoin");
            Assert.True(ClientRun.WaitFor("UIGame40Root/myCoin  Text \"" + mp.bds(99929 + win) + "\"", 10), ClientRun.Screen());
        }
    }
}
