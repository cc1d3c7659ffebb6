/*
 * These tests build each game's root components inactive and reach their private methods and
 * fields by reflection, so they can check how spin data becomes board rows or columns without
 * running the games. The Root, Call, Set and Get helpers are shared by every test. Each test puts
 * in any state a method reads, such as the level or the game status, before it calls that method.
 */
using System.Reflection;
using BirdsPartyProto;
using Game20;
using Game21;
using LormelixProto;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// How Super Dragon Deluxe, Birds Party and Lormelix Gems read a spin's result into their
    /// reels: the deluxe board's rows and the win's description, the Birds Party board's columns and
    /// level counter, and the gem reels' rows and the multiplier wheel's stop. The roots are made
    /// inactive, so none of them starts.
    /// </summary>
    [Collection("Client")]
    public class DeluxeBirdsGemsRuleTests
    {
        /// <summary>
        /// The flags leave out Public, so a public member's name finds nothing and the Call, Set or
        /// Get that uses it throws.
        /// </summary>
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static T Root<T>() where T : Component
        {
            GameObject go = new GameObject(typeof(T).Name);
            // The object is made inactive before AddComponent, so Unity does not run the new
            // component's Awake or OnEnable.
            go.SetActive(false);
            return go.AddComponent<T>();
        }

        private static object Call(object target, string method, params object[] args)
        {
            // An overloaded name makes GetMethod throw an AmbiguousMatchException, and a missing
            // name makes Invoke throw on null.
            return target.GetType().GetMethod(method, Private).Invoke(target, args);
        }

        private static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, Private).SetValue(target, value);
        }

        private static object Get(object target, string field)
        {
            return target.GetType().GetField(field, Private).GetValue(target);
        }

        [Fact]
        public void DeluxeReelsBecomeRowsAndOnlyTheMiddleReelStandsEmpty()
        {
            UIGame20Root root = Root<UIGame20Root>();
            SuperDragonDeluxeProto.SymbolList[] reels =
            {
                new SuperDragonDeluxeProto.SymbolList { Symbol = new[] { 1, 0, 4 } },
                new SuperDragonDeluxeProto.SymbolList { Symbol = new[] { 2, 0, 3 } },
                new SuperDragonDeluxeProto.SymbolList { Symbol = new[] { 3, 3, 0 } }
            };
            // The reels array is wrapped in its own object[]. A SymbolList[] converts to object[],
            // so unwrapped it would be spread as three separate arguments.
            int[][] rows = (int[][])Call(root, "BuildSymbolArray", new object[] { reels });

            Assert.Equal(new[] { 1, 2, 3 }, rows[0]);
            // Row r holds each reel's r-th symbol: the first reel's {1, 0, 4} puts its 4 at
            // rows[2][0].
            Assert.Equal(4, rows[2][0]);
            // The middle reel's empty place stays empty; an outer reel's becomes a blue, black or
            // red dragon.
            Assert.Equal(0, rows[1][1]);
            Assert.InRange(rows[1][0], 1, 3);
            Assert.InRange(rows[2][2], 1, 3);

            // The int[] does not convert to object[], so params passes it and the 4 as two
            // arguments.
            Assert.Equal("Gold Red Blue \nWinType: Any ", Call(root, "GetWinDescription", new[] { 4, 3, 1 }, 4));
            Assert.Equal("Gold Gold Gold \nWinType: Gold ", Call(root, "GetWinDescription", new[] { 4, 4, 4 }, 5));
        }

        [Fact]
        public void BirdsPartyBoardIsReadColumnByColumnAndTheTopLevelTurnsIt()
        {
            UIGame21Root root = Root<UIGame21Root>();
            // Two columns of two birds, sent out of order.
            SymbolInfo[] birds =
            {
                new SymbolInfo { posx = 1, posy = 1, symbol = 4 },
                new SymbolInfo { posx = 0, posy = 1, symbol = 2 },
                new SymbolInfo { posx = 1, posy = 0, symbol = 3 },
                new SymbolInfo { posx = 0, posy = 0, symbol = 1 }
            };
            // The column count follows the level: three at level 1, six at the top level.
            Set(root, "_curGameLevel", 1);
            int[][] columns = (int[][])Call(root, "GetSymbolsScatters", new object[] { birds });
            Assert.Equal(3, columns.Length);
            Assert.Equal(new[] { 1, 2 }, columns[0]);
            Assert.Equal(new[] { 3, 4 }, columns[1]);
            // No bird has posx 2, so the third column is never filled and stays null.
            Assert.Null(columns[2]);
            // A last column of one bird is a column of its own.
            SymbolInfo[] two = { new SymbolInfo { posx = 0, symbol = 1 }, new SymbolInfo { posx = 1, symbol = 5 } };
            columns = (int[][])Call(root, "GetSymbolsScatters", new object[] { two });
            Assert.Equal(new[] { 1 }, columns[0]);
            Assert.Equal(new[] { 5 }, columns[1]);

            // On the top level the first of its six columns is drawn last, and the cleared places
            // move left with it.
            Set(root, "_curGameLevel", GameConfig.CURR_MAX_LEVEL);
            // The same birds at the top level: the posx 1 column moves to index 0, and the posx 0
            // column moves to index 5.
            columns = (int[][])Call(root, "GetSymbolsScatters", new object[] { birds });
            Assert.Equal(6, columns.Length);
            Assert.Equal(new[] { 3, 4 }, columns[0]);
            Assert.Equal(new[] { 1, 2 }, columns[5]);
            DelSymbolList[] cleared = { new DelSymbolList { allPoint = new[] { new SymbolInfo { posx = 0 }, new SymbolInfo { posx = 3 } } } };
            // The call changes the SymbolInfo objects in place. posx 0 wraps to 5, and posx 3
            // becomes 2.
            Call(root, "ChangeSymbolValueForOldGame", new object[] { cleared });
            Assert.Equal(5, cleared[0].allPoint[0].posx);
            Assert.Equal(2, cleared[0].allPoint[1].posx);
        }

        [Theory]
        [InlineData(2, 25, 10, 4, 5)]
        [InlineData(1, 10, 10, 1, 10)]
        [InlineData(4, 15, 10, 2, 5)]
        [InlineData(0, 3, 10, 1, 3)]
        public void BirdsPartyLevelRisesByEveryFullCount(int level, int counter, int total, int newLevel, int newCounter)
        {
            UIGame21Root root = Root<UIGame21Root>();
            object[] args = { level, counter, total };
            // Invoke writes ref and out results back into args, so the asserts read the new level
            // and counter from it. For example, level 2 with a counter of 25 out of 10 ends at
            // level 4 with 5.
            Call(root, "CalLevelChangeData", args);
            Assert.Equal(newLevel, args[0]);
            Assert.Equal(newCounter, args[1]);
        }

        [Fact]
        public void BirdsPartyFreeGameKeepsTheCount()
        {
            UIGame21Root root = Root<UIGame21Root>();
            // With the small game set, the same (2, 25, 10) as the first theory row comes back
            // unchanged.
            Set(root, "_curGameStatus", Evrolia.GameState.enGameState_In_SmallGame);
            object[] args = { 2, 25, 10 };
            Call(root, "CalLevelChangeData", args);
            Assert.Equal(2, args[0]);
            Assert.Equal(25, args[1]);
        }

        [Theory]
        [InlineData(LormelixMultipleType.enMultiple_1, 5, 0, 1)]
        [InlineData(LormelixMultipleType.enMultiple_5, 2, 3, 4)]
        [InlineData(LormelixMultipleType.enMultiple_15, 4, 5, 0)]
        public void GemReelsBecomeRowsAndTheWheelStopsOnTheMultiple(LormelixMultipleType multiple, int above, int middle, int below)
        {
            UIGame25Root root = Root<UIGame25Root>();
            UIGame25ScrollItem[] reels = { Root<UIGame25ScrollItem>(), Root<UIGame25ScrollItem>(), Root<UIGame25ScrollItem>() };
            UIGame25MultyItem wheel = Root<UIGame25MultyItem>();
            Set(root, "imgAni", reels);
            Set(root, "imgAniS", new[] { Root<UIGame25ScrollItem>(), Root<UIGame25ScrollItem>(), Root<UIGame25ScrollItem>() });
            Set(root, "imgMulty", wheel);
            Set(root, "imgMultyS", Root<UIGame25MultyItem>());

            // Each reel's three rows; the gems are sent from 1, the reels show them from 0.
            SymbolList[] sent =
            {
                new SymbolList { Symbol = new[] { 1, 2, 3 } },
                new SymbolList { Symbol = new[] { 4, 5, 6 } },
                new SymbolList { Symbol = new[] { 7, 8, 1 } }
            };
            root.SetWinRecord(sent, multiple);

            // Each row takes one place from every reel, less 1: the first places 1, 4, 7 give {0,
            // 3, 6}, and the last places 3, 6, 1 give {2, 5, 0}.
            System.Collections.Generic.Dictionary<int, int[]> rows = (System.Collections.Generic.Dictionary<int, int[]>)Get(root, "winRecord");
            Assert.Equal(new[] { 0, 3, 6 }, rows[0]);
            Assert.Equal(new[] { 2, 5, 0 }, rows[2]);
            // The third reel item holds winRecord[2], the third row, and not its own reel's {7, 8,
            // 1}.
            Assert.Equal(new[] { 2, 5, 0 }, (int[])Get(reels[2], "resultImg"));
            // The wheel's three stops come from the multiple alone, since every case sends the
            // same symbols.
            Assert.Equal(new[] { above, middle, below }, (int[])Get(wheel, "resultImg"));
        }
    }
}
