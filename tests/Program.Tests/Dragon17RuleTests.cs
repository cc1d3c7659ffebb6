using System.Reflection;
using Dragons5Proto;
using Evrolia;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// How Five Dragons' reels read the landed symbols (UIGame17ScrollWhirlScp, grid[reel, row] with
    /// row 0 on top): the coin (scatter) that starts the free game stands on the three middle reels,
    /// and the one that starts the jackpot is the third in a run from the left along a paid scatter
    /// line, whose rows (OgUtils.PowerHexMap) count from the bottom.
    /// </summary>
    [Collection("Client")]
    public class Dragon17RuleTests
    {
        private readonly UIGame17ScrollWhirlScp reels;

        private readonly string[,] grid = new string[5, 3];

        public Dragon17RuleTests()
        {
            LocManager.GetInstance().Init();
            reels = new GameObject("reels").AddComponent<UIGame17ScrollWhirlScp>();
            for (int reel = 0; reel < 5; reel++)
            {
                for (int row = 0; row < 3; row++)
                {
                    grid[reel, row] = "Fish";
                }
            }
            Set("_curWinSymbol", grid);
        }

        private void Set(string field, object value)
        {
            typeof(UIGame17ScrollWhirlScp).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(reels, value);
        }

        [Fact]
        public void TheFreeGameCoinStandsOnAMiddleReel()
        {
            grid[0, 0] = "Scatter";
            grid[4, 2] = "Scatter";
            Assert.Equal(new[] { -1, -1 }, reels.iiq());

            grid[3, 1] = "Scatter";
            Assert.Equal(new[] { 3, 1 }, reels.iiq());
        }

        [Fact]
        public void TheJackpotCoinIsTheThirdAlongItsLineFromTheLeft()
        {
            // Line 4 runs 2, 1, 0, 1, 2 from the bottom: top, middle, bottom, middle, top.
            Set("_curWinPayLineInfo", new[] { new PayLineData { iLineNum = 4, WinSymbol = "Scatter" } });
            grid[0, 0] = "Scatter";
            grid[1, 1] = "Scatter";
            Assert.Equal(new[] { -1, -1 }, reels.iip());

            grid[2, 2] = "Scatter";
            Assert.Equal(new[] { 2, 2 }, reels.iip());

            grid[0, 0] = "Fish";
            Assert.Equal(new[] { -1, -1 }, reels.iip());
        }
    }
}
