using System.Reflection;
using Game19;
using SuperDragonProto;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// How Super Dragon reads a spin's result (UIGame19Root): the three rows the server sends become
    /// the three reels' symbols, top to bottom; an empty place stays empty on the middle row, the
    /// pay line, and shows some dragon above and below it; a win names the pay line's dragons and
    /// its win type.
    /// </summary>
    [Collection("Client")]
    public class SuperDragonRuleTests : System.IDisposable
    {
        private static readonly BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private readonly UIGame19Root root = new GameObject("root").AddComponent<UIGame19Root>();

        /// <summary>
        /// The root is the game's instance while it lives; the client's heartbeat reads it.
        /// </summary>
        public void Dispose()
        {
            Object.DestroyImmediate(root.gameObject);
        }

        [Fact]
        public void TheRowsBecomeTheReelsAndOnlyThePayLineKeepsAnEmptyPlace()
        {
            SymbolList[] rows = { new SymbolList { Symbol = new[] { 1, 0, 2 } }, new SymbolList { Symbol = new[] { 0, 3, 1 } }, new SymbolList { Symbol = new[] { 2, 2, 0 } } };
            int[][] reels = (int[][])typeof(UIGame19Root).GetMethod("ChangeToSymbols", Private).Invoke(root, new object[] { rows });

            Assert.Equal(new[] { 1, 0, 2 }, reels[0]);
            Assert.Equal(new[] { 3, 2 }, new[] { reels[1][1], reels[1][2] });
            Assert.InRange(reels[1][0], 1, 3);
            Assert.Equal(new[] { 2, 1 }, new[] { reels[2][0], reels[2][1] });
            Assert.InRange(reels[2][2], 1, 3);
        }

        [Fact]
        public void AWinNamesThePayLinesDragonsAndItsType()
        {
            MethodInfo describe = typeof(UIGame19Root).GetMethod("GetGameDesc", Private);

            Assert.Equal("Blue Blue Blue \nWinType: Blue ", describe.Invoke(root, new object[] { new[] { 1, 1, 1 }, (int)enWinSuperDragonType.enWinSuperDragonType_BLUE }));
            Assert.Equal("Red Black Blue \nWinType: Any ", describe.Invoke(root, new object[] { new[] { 3, 2, 1 }, (int)enWinSuperDragonType.enWinSuperDragonType_ANY }));
        }
    }
}
