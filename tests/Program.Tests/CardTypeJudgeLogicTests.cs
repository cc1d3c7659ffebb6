using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The Domino hand types the table names at the result (CardTypeJudgeLogic): a tile is its two
    /// halves' pips, tens and units; the first type that fits wins, in the order six god, twin
    /// series, big series (39 pips or more), small series (9 or fewer).
    /// </summary>
    public class CardTypeJudgeLogicTests
    {
        [Theory]
        [InlineData(new[] { 6, 15, 24, 33 }, LocKey.KEY_GAME5_WIN_TYPE_SIX_GOD)]
        [InlineData(new[] { 11, 22, 44, 55 }, LocKey.KEY_GAME5_WIN_TYPE_TWIN_SERIES)]
        [InlineData(new[] { 66, 56, 55, 46 }, LocKey.KEY_GAME5_WIN_TYPE_BIG_SERIES)]
        [InlineData(new[] { 66, 56, 55, 6 }, LocKey.KEY_GAME5_WIN_TYPE_BIG_SERIES)]
        [InlineData(new[] { 66, 56, 55, 5 }, LocKey.KEY_NONE)]
        [InlineData(new[] { 0, 1, 2, 3 }, LocKey.KEY_GAME5_WIN_TYPE_SMALL_SERIES)]
        [InlineData(new[] { 12, 22, 13, 0 }, LocKey.KEY_NONE)]
        [InlineData(new[] { 12, 34, 56, 16 }, LocKey.KEY_NONE)]
        public void FourTilesGiveTheirType(int[] tiles, LocKey type)
        {
            Assert.Equal(type, CardTypeJudgeLogic.JudgeCardType(tiles));
        }

        [Fact]
        public void SixGodComesBeforeTwinSeries()
        {
            Assert.Equal(LocKey.KEY_GAME5_WIN_TYPE_SIX_GOD, CardTypeJudgeLogic.JudgeCardType(new[] { 33, 33, 33, 33 }));
        }

        [Fact]
        public void DoubleBlankAddsNoPips()
        {
            // With 00 the other three make the sum: 66 56 56 are 34 pips, short of big; 00 12 33, 9.
            Assert.Equal(LocKey.KEY_NONE, CardTypeJudgeLogic.JudgeCardType(new[] { 0, 66, 56, 56 }));
            Assert.Equal(LocKey.KEY_GAME5_WIN_TYPE_SMALL_SERIES, CardTypeJudgeLogic.JudgeCardType(new[] { 0, 12, 33, 0 }));
        }

        [Fact]
        public void OnlyAFullHandIsNamed()
        {
            Assert.Equal(string.Empty, CardTypeJudgeLogic.GetCardShowTypeByCards(new[] { 6, 15, 24 }));
        }
    }
}
