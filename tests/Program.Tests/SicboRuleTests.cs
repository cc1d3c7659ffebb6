using Game13;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The SICBO table's own result logic (UIGame13Root.GetWinBetIndexes): which of its 52 bet areas
    /// three dice win, the areas the result lights up and pays (0/1 small/big, 2/3 odd/even, 4-9 a
    /// double, 10-15 a triple, 16 any triple, 17-30 the totals 4-17, 31-45 the pairs, 46-51 a face).
    /// </summary>
    [Collection("Client")]
    public class SicboRuleTests
    {
        private static int[] Wins(params int[] dice)
        {
            return new GameObject("table").AddComponent<UIGame13Root>().GetWinBetIndexes(dice);
        }

        [Fact]
        public void ThreeFacesWinSmallOrBigParityTotalPairsAndFaces()
        {
            int[] wins = Wins(3, 1, 2);
            Assert.Equal(new[] { 46, 47, 48, 0, 3, 19, 31, 32, 36 }, wins);
        }

        [Fact]
        public void ATripleWinsItsTripleAndDoubleButNoSmallBigParityOrTotal()
        {
            int[] wins = Wins(4, 4, 4);
            Assert.Equal(new[] { 49, 49, 49, 16, 13, 7 }, wins);
        }

        [Fact]
        public void ADoubleWinsItsDoubleAndEachFaceOncePerDie()
        {
            int[] wins = Wins(6, 5, 6);
            Assert.Contains(9, wins);
            Assert.Equal(2, System.Array.FindAll(wins, i => i == 51).Length);
            Assert.Contains(1, wins);
            Assert.Contains(2, wins);
            Assert.Contains(17 + 17 - 4, wins);
        }
    }
}
