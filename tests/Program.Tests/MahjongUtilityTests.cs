/*
 * Checks MahjongUtility's card codes: the art loaders, suit badges and rank labels all read a code
 * as a suit block of 16 and a rank within it. Loaders and Loader run every art loader through the
 * same cases, Loader turning a name into a delegate over the static method.
 */
using System;
using Xunit;

namespace Program.Tests
{
    public class CardArtTests
    {
        public static TheoryData<string> Loaders = new TheoryData<string>
        {
            "GetMahjongIcon", "GetTinyMahjongIcon", "GetTinyMahjongIconb", "GetSmallMahjongIcon",
            "GetMahjongSprite", "GetSmallMahjongSprite"
        };

        /// <summary>
        /// Each method group converts to Func&lt;int, UnityEngine.Object&gt;. The default branch
        /// serves GetSmallMahjongSprite and any name not listed.
        /// </summary>
        private static Func<int, UnityEngine.Object> Loader(string name)
        {
            switch (name)
            {
                case "GetMahjongIcon": return MahjongUtility.GetMahjongIcon;
                case "GetTinyMahjongIcon": return MahjongUtility.GetTinyMahjongIcon;
                case "GetTinyMahjongIconb": return MahjongUtility.GetTinyMahjongIconb;
                case "GetSmallMahjongIcon": return MahjongUtility.GetSmallMahjongIcon;
                case "GetMahjongSprite": return MahjongUtility.GetMahjongSprite;
                default: return MahjongUtility.GetSmallMahjongSprite;
            }
        }

        // Art is named "<rank><suit suffix>"; each block of 16 codes holds ranks 1 to 13 of one suit.
        [Theory]
        [MemberData(nameof(Loaders))]
        public void EachBlockGivesRankAndSuitArt(string loader)
        {
            Func<int, UnityEngine.Object> load = Loader(loader);

            // The suit is code / 16 and the rank is code % 16: 29 is block 1, red, rank 13, and 49
            // is block 3, black, rank 1.
            Assert.Equal("1_square", load(1).name);
            Assert.Equal("13_square", load(13).name);
            Assert.Equal("1_red", load(17).name);
            Assert.Equal("13_red", load(29).name);
            Assert.Equal("1_blossom", load(33).name);
            Assert.Equal("13_blossom", load(45).name);
            Assert.Equal("1_black", load(49).name);
            Assert.Equal("13_black", load(61).name);
            // Rank 0 (codes 0 and 16) and ranks 14 and up (14, 30, 46, 62) have no art, so each
            // loader returns null.
            foreach (int code in new[] { 0, 14, 16, 30, 46, 62 })
            {
                Assert.Null(load(code));
            }
        }

        [Theory]
        [InlineData(5, "tips_sign_flush3")]
        [InlineData(20, "tips_sign_flush")]
        [InlineData(40, "tips_sign_flush4")]
        [InlineData(55, "tips_sign_flush2")]
        public void EachBlockGivesItsSuitBadge(int code, string badge)
        {
            // The badge follows the block alone, whatever the size asked for: 5 is in block 0, 20
            // in 1, 40 in 2 and 55 in 3.
            Assert.Equal(badge, MahjongUtility.GetColorSprite(code).name);
            Assert.Equal(badge, MahjongUtility.GetSmallColorSprite(code).name);
        }
    }

    public class CardLabelTests
    {
        [Theory]
        [InlineData(1, "A")]
        [InlineData(18, "2")]
        [InlineData(42, "10")]
        [InlineData(59, "J")]
        [InlineData(12, "Q")]
        [InlineData(29, "K")]
        [InlineData(0, "")]
        [InlineData(30, "")]
        public void RankLabelIsLetterOrDigits(int code, string label)
        {
            // The label uses the same rank, code % 16: 18 gives 2, 42 gives 10, 59 gives 11 shown
            // as J, and 29 gives 13 shown as K. Ranks 0 and 14 give an empty string.
            Assert.Equal(label, MahjongUtility.GetMahjongValue(code));
            Assert.Equal(label, MahjongUtility.GetSmallMahjongValue(code));
        }
    }
}
