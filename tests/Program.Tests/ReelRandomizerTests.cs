/*
 * Checks ReelRandomizer's two generators: weighted runs of equal symbols, and indices whose
 * neighbours never match. Every test seeds the generator in its constructor, and the symbol test
 * fills the index list before generating. The shared static state is therefore set up afresh for
 * each test.
 */
using System.Collections.Generic;
using Xunit;

namespace Program.Tests
{
    // ReelRandomizer keeps its generator and lists in static fields, so its tests never run in parallel.
    [CollectionDefinition("ReelRandomizer")]
    public class ReelRandomizerCollection
    {
    }

    [Collection("ReelRandomizer")]
    public class WeightedSymbolTests
    {
        public WeightedSymbolTests()
        {
            ReelRandomizer.SeedRandom();
        }

        // Each weight set makes every run the same length: three, two or one equal symbols.
        [Theory]
        [InlineData(1f, 0f, 0f, 3)]
        [InlineData(0f, 1f, 0f, 2)]
        [InlineData(0f, 0f, 1f, 1)]
        public void RunsHaveTheWeightedLengthAndNeighbourRunsDiffer(float three, float two, float one, int run)
        {
            ReelRandomizer.FillIndexList(8);

            List<int> symbols = ReelRandomizer.GenerateWeightedSymbols(100, three, two, one);

            // The count rounds 100 up to whole runs: runs of 3 give 34 × 3 = 102, and runs of 2 or
            // 1 give 100.
            Assert.Equal((100 + run - 1) / run * run, symbols.Count);
            for (int i = 0; i < symbols.Count; i++)
            {
                Assert.InRange(symbols[i], 0, 7);
                // Inside a run each place repeats the one before it. A place that starts a new run
                // must differ from the last symbol of the run before.
                if (i % run != 0)
                {
                    Assert.Equal(symbols[i - 1], symbols[i]);
                }
                else if (i > 0)
                {
                    Assert.NotEqual(symbols[i - 1], symbols[i]);
                }
            }
        }
    }

    [Collection("ReelRandomizer")]
    public class DistinctIndexTests
    {
        public DistinctIndexTests()
        {
            ReelRandomizer.SeedRandom();
        }

        [Fact]
        public void IndicesStayBelowSixAndNeighboursDiffer()
        {
            // Every index must stay in 0 to 5 and differ from the one just before it.
            List<int> indices = ReelRandomizer.PickDistinctIndices(50);

            Assert.Equal(50, indices.Count);
            for (int i = 0; i < indices.Count; i++)
            {
                Assert.InRange(indices[i], 0, 5);
                if (i > 0)
                {
                    Assert.NotEqual(indices[i - 1], indices[i]);
                }
            }
        }
    }
}
