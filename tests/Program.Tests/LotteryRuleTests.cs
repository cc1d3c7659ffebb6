/*
 * Checks two lottery rules: how a drawn four-digit number is split into what each bet type's row
 * shows, and how UIGame40Root.hkx prices a slip line into a oneBet. Row builds a NumberDataItem
 * with the given number of slots, injects them into its private fields, calls ShowData and reads
 * the texts back in slot order. Words such as odd, even, big and small are compared with
 * LocManager's texts, not fixed strings.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// How the win-number page splits a drawn number into what each bet type plays
    /// (NumberDataItem.ShowData, one row per bet type). The words come from the text tables, which
    /// follow the language the client runs share, so these run in their collection.
    /// </summary>
    [Collection("Client")]
    public class LotteryDrawSplitTests
    {
        public LotteryDrawSplitTests()
        {
            LocManager.GetInstance().Init();
        }

        /// <summary>
        /// Each slot gets a child holding a Text, and the row's values are read from those
        /// children. gameName is injected too, so ShowData finds every field it is given already
        /// set.
        /// </summary>
        private static string[] Row(string number, int betType, int cells)
        {
            NumberDataItem item = new GameObject("row").AddComponent<NumberDataItem>();
            GameObject[] slots = new GameObject[cells];
            Text[] texts = new Text[cells];
            for (int i = 0; i < cells; i++)
            {
                slots[i] = new GameObject(i.ToString());
                GameObject label = new GameObject("Text");
                label.transform.SetParent(slots[i].transform, false);
                texts[i] = label.AddComponent<Text>();
            }
            typeof(NumberDataItem).GetField("numberTxt", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(item, slots);
            typeof(NumberDataItem).GetField("gameName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(item, new GameObject("name").AddComponent<Text>());
            item.ShowData(number, betType);
            return System.Array.ConvertAll(texts, t => t.text);
        }

        private static string Word(LocKey key)
        {
            return LocManager.GetInstance().GetText(key);
        }

        [Fact]
        public void FourDigitsGiveTheThreeAndTheFrontMiddleRearPairs()
        {
            // Bet type 0 on "1234" fills five slots: the whole number, the last three digits, then
            // the front pair (digits 1–2), the middle pair (2–3) and the rear pair (3–4).
            Assert.Equal(new[] { "1234", "234", "12", "23", "34" }, Row("1234", 0, 5));
        }

        [Theory]
        [InlineData("1278", "78", "6", LocKey.KEY_GAMETYPE_Even, LocKey.KEY_GAMETYPE_Big)]
        [InlineData("0012", "12", "3", LocKey.KEY_GAMETYPE_ODD, LocKey.KEY_GAMETYPE_Small)]
        [InlineData("4599", "99", "9", LocKey.KEY_GAMETYPE_ODD, LocKey.KEY_GAMETYPE_Big)]
        public void DasarReducesTheRearPairToOneDigit(string number, string rear, string digit, LocKey parity, LocKey size)
        {
            // Bet type 8 sums the rear pair's digits until one is left: 7 + 8 = 15 and 1 + 5 = 6;
            // 1 + 2 = 3; 9 + 9 = 18 and 1 + 8 = 9. The parity and size words then follow that
            // digit, with 6 and 9 big and 3 small.
            Assert.Equal(new[] { rear, digit, Word(parity), Word(size) }, Row(number, 8, 4));
        }

        [Theory]
        [InlineData("1225", LocKey.KEY_GAMETYPE_MIDDLE)]
        [InlineData("1274", LocKey.KEY_GAMETYPE_MIDDLE)]
        [InlineData("1224", LocKey.KEY_GAMETYPE_Edge)]
        [InlineData("1275", LocKey.KEY_GAMETYPE_Edge)]
        public void TengahTepiSplitsTheRearPairAt25And75(string number, LocKey side)
        {
            // Bet type 7 puts its word in the second slot. The boundaries fall between 24 and 25
            // and between 74 and 75: 25 and 74 are middle, 24 and 75 are edge.
            Assert.Equal(Word(side), Row(number, 7, 2)[1]);
        }

        [Fact]
        public void SilangHomoComparesTheParityOfNeighbours()
        {
            // Bet type 10 compares each neighbouring pair in "1324". 1 and 3, both odd, give HOMO;
            // 3 and 2 differ and give SILANG; 2 and 4, both even, give HOMO.
            Assert.Equal(new[] { "HOMO", "SILANG", "HOMO" }, Row("1324", 10, 3));
        }

        [Fact]
        public void KembangKempisComparesNeighbours()
        {
            // Bet type 11 compares neighbours in "1332" by size: 1 < 3 gives KEMBANG, 3 = 3 gives
            // KEMBAR, and 3 > 2 gives KEMPIS.
            Assert.Equal(new[] { "KEMBANG", "KEMBAR", "KEMPIS" }, Row("1332", 11, 3));
        }
    }

    /// <summary>
    /// How the game root turns a slip line into the bet it sends (UIGame40Root.hkx): the stake
    /// times the room's multiple, the discount of the bet's length, the odds of its type and a
    /// number's own special odds.
    /// </summary>
    public class LotterySlipBetTests
    {
        /// <summary>
        /// The room has multiple 2 and discounts of 6600, 5900 and 2900 parts of 10000 for 4D, 3D
        /// and 2D. It holds odds for bet types 1 and 5, and under bet type 5 a special 500000 for
        /// number "34".
        /// </summary>
        private static LotteryProto.oneRoom Room()
        {
            LotteryProto.oneRoom room = new LotteryProto.oneRoom();
            room.roomType = 1;
            room.multiple = 2;
            room.disc = new LotteryProto.roomDisc { disc_4d = 6600, disc_3d = 5900, disc_2d = 2900 };
            room.odds = new[]
            {
                new LotteryProto.roomOdds { betType = 1, odds = 30000000 },
                new LotteryProto.roomOdds { betType = 5, odds = 700000 },
            };
            room.specailOdds = new[]
            {
                new LotteryProto.specalNumRoomOdds
                {
                    betType = 5,
                    detail = new[] { new LotteryProto.specalNumRoomOddsDetail { specalNum = "34", odds = 500000 } },
                },
            };
            return room;
        }

        private static UIGame40Root Root(int speace4D)
        {
            UIGame40Root root = new GameObject("root").AddComponent<UIGame40Root>();
            root.curCountryId = 4;
            root.curGameId = speace4D;
            root.speace4D = speace4D;
            return root;
        }

        [Fact]
        public void FourDPaysItsStakeLessTheFourDDiscount()
        {
            // The stake "100" times the multiple 2 is 200. The 4D discount leaves 200 × (10000 −
            // 6600) / 10000 = 68 actually paid, and the odds come from bet type 1's entry.
            LotteryProto.oneBet bet = Root(1).hkx(Room(), "1234", "100", 1);

            Assert.Equal(4, bet.countryType);
            Assert.Equal(1, bet.roomType);
            Assert.Equal(200, bet.betJetton);
            Assert.Equal(6600, bet.disc);
            Assert.Equal(68, bet.betActualJetton);
            Assert.Equal(30000000, bet.odds);
        }

        [Theory]
        [InlineData("34", 500000)]
        [InlineData("35", 700000)]
        public void TwoDTakesItsNumbersSpecialOdds(string number, int odds)
        {
            // The two-digit bet takes disc_2d, 200 × 7100 / 10000 = 142. "34" gets its special
            // 500000, while "35" has no special entry and falls back to bet type 5's 700000.
            LotteryProto.oneBet bet = Root(1).hkx(Room(), number, "100", 5);

            Assert.Equal(2900, bet.disc);
            Assert.Equal(142, bet.betActualJetton);
            Assert.Equal(odds, bet.odds);
        }

        [Fact]
        public void TheSpecialModeSendsItsOwnRoomType()
        {
            // With speace4D and curGameId at 2, the bet carries roomType 2 although the room's own
            // roomType is 1.
            Assert.Equal(2, Root(2).hkx(Room(), "1234", "100", 1).roomType);
        }
    }
}
