/*
 * Checks UIGame7Config's rules for the T24, T36 and T50 tables: each number's colour, the middle
 * number that ends the small half, a number's 2 to 1 column and its dozen or head group. Each
 * method takes the table type and a number and returns a colour or an index, with -1 where that
 * table has no such bet.
 */
using Obsato;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The roulette table's layout of its numbers (UIGame7Config), which groups the numbers into the
    /// outside bets the result lights up and pays: colours, halves, columns, dozens and heads.
    /// </summary>
    public class RouletteRuleTests
    {
        [Theory]
        [InlineData(enTableType.T24, 7, "red")]
        [InlineData(enTableType.T24, 11, "black")]
        [InlineData(enTableType.T36, 19, "red")]
        [InlineData(enTableType.T36, 29, "black")]
        [InlineData(enTableType.T50, 0, "blue")]
        [InlineData(enTableType.T50, 10, "red")]
        public void EachNumberHasItsTablesColour(enTableType table, int number, string colour)
        {
            // The colour name maps to Unity's Color.red, Color.black or Color.blue; on T50, 0 is
            // blue.
            Color expected = colour == "red" ? Color.red : colour == "black" ? Color.black : Color.blue;
            Assert.Equal(expected, UIGame7Config.GetNumberColor(table, number));
        }

        [Theory]
        [InlineData(enTableType.T24, 12)]
        [InlineData(enTableType.T36, 18)]
        [InlineData(enTableType.T50, 25)]
        public void SmallEndsAtTheMiddleNumber(enTableType table, int middle)
        {
            // The middle number is half the table: 12 of 24, 18 of 36 and 25 of 50.
            Assert.Equal(middle, UIGame7Config.GetTableMidNum(table));
        }

        [Theory]
        [InlineData(1, 0)]
        [InlineData(14, 1)]
        [InlineData(36, 2)]
        public void ColumnsRunDownTheTable(int number, int column)
        {
            // On T36 the column is (number − 1) % 3, so 1 gives 0, 14 gives 1 and 36 gives 2. T50
            // has no columns and answers -1.
            Assert.Equal(column, UIGame7Config.Get2To1Index(enTableType.T36, number));
            Assert.Equal(-1, UIGame7Config.Get2To1Index(enTableType.T50, number));
        }

        [Theory]
        [InlineData(enTableType.T36, 12, 0)]
        [InlineData(enTableType.T36, 13, 1)]
        [InlineData(enTableType.T36, 25, 2)]
        [InlineData(enTableType.T50, 50, 0)]
        [InlineData(enTableType.T50, 37, 3)]
        [InlineData(enTableType.T24, 5, -1)]
        public void DozensAndHeadsGroupByTens(enTableType table, int number, int group)
        {
            // T36 groups by twelves, (number − 1) / 12: 12 gives 0, 13 gives 1 and 25 gives 2. On
            // T50, 37 is head 3 and 50 falls in head 0. T24 has neither and gives -1.
            Assert.Equal(group, UIGame7Config.GetDozenOrHeadIndex(table, number));
        }
    }
}
