/// <summary>
/// Number formatting for coin amounts: grouped digits, or a short form with a K, M or B suffix.
/// </summary>
internal static class CoinFormat
{
    private static readonly string[] Suffixes = new string[] { "", "K", "M", "B" };

    /// <summary>
    /// Groups the digits in threes with the current culture's separator: 1234567 gives "1,234,567".
    /// </summary>
    internal static string Grouped(long value)
    {
        return value.ToString("N0");
    }

    /// <summary>
    /// Divides by 1000 while the amount has four or more digits and the suffixes last, then shows at
    /// most two decimals: 1500 gives "1.5K", 2000000 gives "2M", 999 gives "999".
    /// </summary>
    internal static string Kmb2(long value)
    {
        double amount = value;
        int scale = 0;
        while (System.Math.Abs(amount) >= 1000 && scale < Suffixes.Length - 1)
        {
            amount /= 1000;
            scale++;
        }
        return amount.ToString("0.##") + Suffixes[scale];
    }
}
