using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The seven-card poker job: the lobby's item 6 opens the machine list, a free machine (no
    /// player's name on its row) opens the table. A bet without credit is refused with the table's
    /// tip; the convert button moves 2,000 of the balance to the credit, and four bets of the blind
    /// (100) deal the seven cards and end the hand. The credit then shows what is left of the stakes
    /// plus the win, which is nothing or one of the paytable's values; leaving puts the credit back
    /// in the lobby's balance.
    /// </summary>
    [Collection("Client")]
    public class Poker7JobTests
    {
        [Fact]
        public void AHandOfFourBetsSettlesIntoTheCreditAndTheBalance()
        {
            ClientRun.Login("poker7");
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"100,000\"", 30), ClientRun.Screen());

            // A tap on the item brings it to the carousel's centre; a tap there opens it.
            Assert.True(PlayerLoop.RunUntil(() =>
            {
                ClientRun.Click("GameList/6");
                PlayerLoop.RunFor(1);
                return ClientRun.Screen().Contains("mItemCatch/201/mNoText  Text \"201\"");
            }, 10), ClientRun.Screen());
            string room = Regex.Match(ClientRun.Screen(), @"mItemCatch/(\d+)/mNameText  Text """"").Groups[1].Value;
            ClientRun.Click("mItemCatch/" + room + "/mJoinButton");
            Assert.True(ClientRun.WaitFor("UIGame6Root/mPlayerNameText  Text \"poker7\"", 10), ClientRun.Screen());

            ClientRun.Click("mLogoAsBetButton");
            Assert.True(ClientRun.WaitFor("Game6TipsPage/mContentText", 5), ClientRun.Screen());

            ClientRun.Click("mConvertButton");
            Assert.True(ClientRun.WaitFor("mTFCrditText/Value  Text \"2,000\"", 5), ClientRun.Screen());
            for (int i = 0; i < 3; i++)
            {
                ClientRun.Click("mLogoAsBetButton");
                PlayerLoop.RunFor(2);
            }
            // The paytable shows each hand's win for the stakes so far; the last bet adds a third.
            long[] paytable = Regex.Matches(ClientRun.Screen(), @"mJappyValueTexts/\d+  Text ""([\d,]+)""").Select(m => Parse(m.Groups[1].Value) / 3 * 4).ToArray();
            ClientRun.Click("mLogoAsBetButton");
            PlayerLoop.RunFor(12);

            string screen = ClientRun.Screen();
            long credit = Number(screen, @"mTFCrditText/Value  Text ""([\d,]+)""");
            long win = credit - (2000 - 4 * 100);
            Assert.True(win == 0 || paytable.Contains(win), screen);

            ClientRun.Click("mExitButton");
            PlayerLoop.RunFor(1);
            ClientRun.Click("mOkButton");
            Assert.True(ClientRun.WaitFor("UIPlayerInfo/mChipsText  Text \"" + (100000 - 2000 + credit).ToString("N0", CultureInfo.InvariantCulture) + "\"", 10), ClientRun.Screen());
        }

        private static long Number(string screen, string pattern)
        {
            return Parse(Regex.Match(screen, pattern).Groups[1].Value);
        }

        private static long Parse(string text)
        {
            return long.Parse(text.Replace(",", string.Empty), CultureInfo.InvariantCulture);
        }
    }
}
