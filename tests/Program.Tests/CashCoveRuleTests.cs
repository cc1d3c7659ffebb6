using System.Collections.Generic;
using System.Reflection;
using CashCoveProto;
using Lorvivio;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// How Cash Cove reads a spin's result: the landed cells go to the 5 x 3 grid by reel and row
    /// (UIGame18Root), a winning symbol's ways are every choice of one of its rows on each of its
    /// reels, in reel order (UIGame18ScrollWhirlScp, which lights them one by one), and each line
    /// pays its odds in 25ths of the bet, cut to whole coins line by line, times the multiplier.
    /// </summary>
    [Collection("Client")]
    public class CashCoveRuleTests : System.IDisposable
    {
        private static readonly BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private readonly UIGame18Root root = new GameObject("root").AddComponent<UIGame18Root>();

        /// <summary>
        /// The root is the game's instance while it lives; the client's heartbeat reads it.
        /// </summary>
        public void Dispose()
        {
            Object.DestroyImmediate(root.gameObject);
        }

        private static SymbolInfo Cell(string symbol, int reel, int row)
        {
            return new SymbolInfo { Symbol = symbol, posX = reel, posY = row };
        }

        [Fact]
        public void TheLandedCellsGoToTheirReelAndRow()
        {
            SymbolInfo[] cells = { Cell("WIND", 1, 2), Cell("SCATTER", 4, 0), Cell("BLUEFISH", 5, 0), Cell("BLUEFISH", 0, 3) };
            string[,] grid = (string[,])typeof(UIGame18Root).GetMethod("IconsInt2String", Private).Invoke(root, new object[] { cells });

            Assert.Equal("WIND", grid[1, 2]);
            Assert.Equal("SCATTER", grid[4, 0]);
            Assert.Null(grid[0, 0]);
            Assert.Equal(15, grid.Length);
        }

        [Fact]
        public void ASymbolsWaysAreOneRowOnEachOfItsReels()
        {
            UIGame18ScrollWhirlScp reels = root.gameObject.AddComponent<UIGame18ScrollWhirlScp>();
            SymbolInfo[] hits = { Cell("GOLDENFISH", 0, 0), Cell("GOLDENFISH", 0, 2), Cell("WIND", 1, 1), Cell("GOLDENFISH", 2, 0), Cell("WIND", 2, 2) };
            List<List<int>> ways = (List<List<int>>)typeof(UIGame18ScrollWhirlScp).GetMethod("GetSameItemIndex", Private).Invoke(reels, new object[] { hits });

            Assert.Equal(new[] { new[] { 0, 1, 0 }, new[] { 0, 1, 2 }, new[] { 2, 1, 0 }, new[] { 2, 1, 2 } }, ways.ConvertAll(way => way.ToArray()));
        }

        [Fact]
        public void EachLinePaysItsOddsIn25thsOfTheBetTimesTheMultiplier()
        {
            typeof(UIGame18Root).GetField("_iBetCount", Private).SetValue(root, 10f);
            typeof(UIGame18Root).GetField("_roomType", Private).SetValue(root, 1f);
            MethodInfo pay = typeof(UIGame18Root).GetMethod("GetWinPayCoinsByWinscores", Private);
            winPayLine[] lines = { new winPayLine { winScore = 5 }, new winPayLine { winScore = 3 } };

            // 5 * 10 / 25 = 2 and 3 * 10 / 25 = 1.2, cut to 1.
            Assert.Equal(3L, pay.Invoke(root, new object[] { lines, 1 }));
            Assert.Equal(9L, pay.Invoke(root, new object[] { lines, 3 }));
            Assert.Equal(0L, pay.Invoke(root, new object[] { null, 1 }));
        }
    }
}
