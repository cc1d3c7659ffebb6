using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Program.Tests
{
    public class NiuniuAmountTests
    {
        [Theory]
        [InlineData(999L, "999")]
        [InlineData(1000L, "1k")]
        [InlineData(1999L, "1k")]
        public void ThousandsAreTruncatedToK(long value, string text)
        {
            Assert.Equal(text, NiuniuUtil.FormatNumber(value));
        }
    }

    [Collection("Client")]
    public class NiuniuFontFitTests
    {
        // The stand-in measures a character as half the font size; the rect is 100 wide.
        [Theory]
        [InlineData(10, 30, 20)]
        [InlineData(40, 15, 9)]
        public void ShrinksByTwoUntilItFitsOrReachesTen(int length, int start, int end)
        {
            Text text = new GameObject("label").AddComponent<Text>();
            text.text = new string('x', length);

            NiuniuUtil.FitFontSize(text, start);

            Assert.Equal(end, text.fontSize);
        }
    }
}
