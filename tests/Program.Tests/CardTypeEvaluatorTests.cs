/*
 * Checks that CardTypeEvaluator.EvaluateCards turns hole and board cards into a rank number from 1
 * (high card) to 10 (royal flush), and that a high card has no name or text. Cards are built from
 * the Suit constants, so Suit.H + 13 is the king of hearts. The cases cover each rank, an ace
 * played low and high, which rank wins when a hand holds two, hands with only hole cards or only
 * board cards, and that one call leaves nothing behind for the next.
 */
using Xunit;

namespace Program.Tests
{
    // CardTypeEvaluator keeps its buffers in static fields, so its tests never run in parallel.
    [CollectionDefinition("CardTypeEvaluator")]
    public class CardTypeEvaluatorCollection
    {
    }

    // A card code is suit * 16 + rank, rank 1 (ace) to 13 (king).
    public static class Suit
    {
        public const int D = 0, H = 16, C = 32, S = 48;
    }

    [Collection("CardTypeEvaluator")]
    public class HandRankTests
    {
        /// <summary>
        /// There is one row per rank from 10 down to 1: royal flush, straight flush 5 to 9, four
        /// sevens, full house, flush, straight, three nines, two pair, one pair and high card. Both
        /// full-house rows expect 7. The second row has two sets of three (9-9-9 and 5-5-5), so two
        /// sets of trips count as a full house.
        /// </summary>
        [Theory]
        [InlineData(new[] { Suit.H + 1, Suit.H + 13 }, new[] { Suit.H + 10, Suit.H + 11, Suit.H + 12, Suit.D + 2, Suit.S + 7 }, 10)]
        [InlineData(new[] { Suit.C + 5, Suit.C + 6 }, new[] { Suit.C + 7, Suit.C + 8, Suit.C + 9, Suit.D + 2, Suit.S + 13 }, 9)]
        [InlineData(new[] { Suit.D + 7, Suit.H + 7 }, new[] { Suit.C + 7, Suit.S + 7, Suit.D + 2, Suit.H + 9, Suit.C + 12 }, 8)]
        [InlineData(new[] { Suit.D + 13, Suit.H + 13 }, new[] { Suit.C + 13, Suit.S + 2, Suit.D + 2, Suit.H + 9, Suit.C + 5 }, 7)]
        [InlineData(new[] { Suit.D + 9, Suit.H + 9 }, new[] { Suit.C + 9, Suit.S + 5, Suit.D + 5, Suit.H + 5, Suit.C + 2 }, 7)]
        [InlineData(new[] { Suit.H + 2, Suit.D + 9 }, new[] { Suit.H + 5, Suit.H + 7, Suit.S + 11, Suit.H + 9, Suit.H + 12 }, 6)]
        [InlineData(new[] { Suit.D + 5, Suit.H + 6 }, new[] { Suit.C + 7, Suit.S + 8, Suit.D + 9, Suit.H + 2, Suit.C + 13 }, 5)]
        [InlineData(new[] { Suit.D + 9, Suit.H + 9 }, new[] { Suit.C + 9, Suit.S + 2, Suit.D + 5, Suit.H + 11, Suit.C + 13 }, 4)]
        [InlineData(new[] { Suit.D + 9, Suit.H + 9 }, new[] { Suit.C + 5, Suit.S + 5, Suit.D + 2, Suit.H + 11, Suit.C + 13 }, 3)]
        [InlineData(new[] { Suit.D + 9, Suit.H + 9 }, new[] { Suit.C + 5, Suit.S + 3, Suit.D + 2, Suit.H + 11, Suit.C + 13 }, 2)]
        [InlineData(new[] { Suit.D + 9, Suit.H + 1 }, new[] { Suit.C + 5, Suit.S + 3, Suit.D + 2, Suit.H + 11, Suit.C + 13 }, 1)]
        public void HoleAndBoardGiveTheirRank(int[] hole, int[] board, int rank)
        {
            Assert.Equal(rank, CardTypeEvaluator.EvaluateCards(hole, board));
        }
    }

    [Collection("CardTypeEvaluator")]
    public class StraightTests
    {
        /// <summary>
        /// A-2-3-4-5 and 10-J-Q-K-A each give a straight (5), but Q-K-A-2-3 gives only a high card
        /// (1), so a run never wraps past the king. A-2-3-4-5 all in clubs gives 9, not 10, because
        /// only the ace-high run counts as royal.
        /// </summary>
        [Theory]
        [InlineData(new[] { Suit.H + 1, Suit.D + 2 }, new[] { Suit.C + 3, Suit.S + 4, Suit.D + 5, Suit.H + 9, Suit.C + 13 }, 5)]
        [InlineData(new[] { Suit.H + 1, Suit.D + 13 }, new[] { Suit.C + 12, Suit.S + 11, Suit.D + 10, Suit.H + 3, Suit.C + 5 }, 5)]
        [InlineData(new[] { Suit.H + 1, Suit.D + 13 }, new[] { Suit.C + 12, Suit.S + 2, Suit.D + 3, Suit.H + 7, Suit.C + 9 }, 1)]
        [InlineData(new[] { Suit.C + 1, Suit.C + 2 }, new[] { Suit.C + 3, Suit.C + 4, Suit.C + 5, Suit.D + 9, Suit.H + 13 }, 9)]
        public void AcePlaysLowOrHighButNeverWraps(int[] hole, int[] board, int rank)
        {
            Assert.Equal(rank, CardTypeEvaluator.EvaluateCards(hole, board));
        }

        /// <summary>
        /// Hole 6-6 with board 5-7-8-9-K holds both a pair and the run 5-6-7-8-9. The test expects
        /// the straight, so the second six must not break the run.
        /// </summary>
        [Fact]
        public void RepeatedRankDoesNotBreakTheRun()
        {
            int[] hole = { Suit.D + 6, Suit.H + 6 };
            int[] board = { Suit.C + 5, Suit.S + 7, Suit.D + 8, Suit.H + 9, Suit.C + 13 };

            Assert.Equal(5, CardTypeEvaluator.EvaluateCards(hole, board));
        }
    }

    [Collection("CardTypeEvaluator")]
    public class RankPrecedenceTests
    {
        /// <summary>
        /// Five hearts (2, 5, 6, 8, K) and the mixed-suit run 5-6-7-8-9 are both present, and the
        /// flush (6) must win.
        /// </summary>
        [Fact]
        public void FlushBeatsStraightInOtherSuits()
        {
            int[] hole = { Suit.H + 2, Suit.H + 13 };
            int[] board = { Suit.H + 5, Suit.H + 6, Suit.S + 7, Suit.H + 8, Suit.D + 9 };

            Assert.Equal(6, CardTypeEvaluator.EvaluateCards(hole, board));
        }

        /// <summary>
        /// Three nines and the run 5-6-7-8-9 share a nine, and the straight (5) must beat trips
        /// (4).
        /// </summary>
        [Fact]
        public void StraightBeatsTrips()
        {
            int[] hole = { Suit.D + 9, Suit.H + 9 };
            int[] board = { Suit.C + 9, Suit.S + 5, Suit.D + 6, Suit.H + 7, Suit.C + 8 };

            Assert.Equal(5, CardTypeEvaluator.EvaluateCards(hole, board));
        }
    }

    [Collection("CardTypeEvaluator")]
    public class PartialHandTests
    {
        /// <summary>
        /// A null board is accepted, and two nines alone still rank as a pair.
        /// </summary>
        [Fact]
        public void HoleCardsAloneAreRankedByGroups()
        {
            Assert.Equal(2, CardTypeEvaluator.EvaluateCards(new[] { Suit.D + 9, Suit.H + 9 }, null));
        }

        [Fact]
        public void BoardAloneIsRanked()
        {
            int[] board = { Suit.H + 2, Suit.H + 5, Suit.H + 7, Suit.H + 9, Suit.H + 12 };

            Assert.Equal(6, CardTypeEvaluator.EvaluateCards(null, board));
        }

        /// <summary>
        /// The first call loads five hearts from 3 to 7. The second call, 9 and 3 with no board,
        /// must give a high card (1), which only holds if those hearts were cleared.
        /// </summary>
        [Fact]
        public void NextHandDoesNotSeeThePreviousCards()
        {
            CardTypeEvaluator.EvaluateCards(new[] { Suit.H + 3, Suit.H + 4 }, new[] { Suit.H + 5, Suit.H + 6, Suit.H + 7 });

            Assert.Equal(1, CardTypeEvaluator.EvaluateCards(new[] { Suit.D + 9, Suit.H + 3 }, null));
        }

        /// <summary>
        /// A rank-1 hand must give an empty string from both GetCardTypeName and GetCardTypeText.
        /// </summary>
        [Fact]
        public void HighCardHasNoName()
        {
            int[] hole = { Suit.D + 9, Suit.H + 1 };
            int[] board = { Suit.C + 5, Suit.S + 3, Suit.D + 2, Suit.H + 11, Suit.C + 13 };

            Assert.Equal(string.Empty, CardTypeEvaluator.GetCardTypeName(hole, board));
            Assert.Equal(string.Empty, CardTypeEvaluator.GetCardTypeText(hole, board));
        }
    }
}
