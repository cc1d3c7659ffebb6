using Game6;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// How the seven-card table reads the server's cards: suit * 16 + rank (rank 1-13) in four
    /// blocks, and the two jokers 65 and 66, for the ball view (GetSportModeImage) and for the
    /// history's card text (GetPokerString).
    /// </summary>
    public class Poker7CardTests
    {
        [Theory]
        [InlineData(1, 1, 2)]
        [InlineData(13, 13, 2)]
        [InlineData(17, 1, 4)]
        [InlineData(29, 13, 4)]
        [InlineData(33, 1, 1)]
        [InlineData(49, 1, 3)]
        [InlineData(61, 13, 3)]
        public void EachBlockGivesItsRankAndSuitIcon(int card, int rank, int suitIcon)
        {
            UIGame6Config.GetSportModeImage(card, out int iconIndex, out int iconVal, out Color color);

            Assert.Equal(rank, iconIndex);
            Assert.Equal(suitIcon, iconVal);
            Assert.Equal(suitIcon == 2 || suitIcon == 4 ? Color.red : Color.blue, color);
        }

        [Theory]
        [InlineData(65, 6)]
        [InlineData(66, 5)]
        [InlineData(14, -1)]
        [InlineData(0, -1)]
        [InlineData(62, -1)]
        public void JokersHaveNoRankAndCodesBetweenTheBlocksNoCard(int card, int suitIcon)
        {
            UIGame6Config.GetSportModeImage(card, out int iconIndex, out int iconVal, out Color color);

            Assert.Equal(-1, iconIndex);
            Assert.Equal(suitIcon, iconVal);
        }

        [Fact]
        public void HistoryCardsAreWrittenSuitFirstAndTenInFull()
        {
            Assert.Equal("♥K-♠10-♦A-♣2", UIGame6Config.GetPokerString(new[] { "KH", "0S", null, "AD", "2C" }));
        }
    }
}
