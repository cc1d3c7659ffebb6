/*
 * Writes coin amounts, odds and lottery names into UI Text elements. Amounts are formatted through
 * CoinFormat.Grouped. Odds and base bets arrive as integers scaled by 10000 and are divided back
 * to decimal multipliers for display. The two name lookups map integer codes to fixed display
 * strings, and unknown codes fall back to an empty string or "4D/3D/2D".
 */
using UnityEngine.UI;
/// <summary>
/// 写入数据和押注框相关的一些效果
/// </summary>
public class WriteAllCoinData : UnityEngine.MonoBehaviour {

    /// <summary>
    /// 写入筹马 生成筹码
    /// </summary>
    /// <param name="oneTen">One ten.</param>
    /// <param name="tenTen">Ten ten.</param>
    /// <param name="hundTen">Hund ten.</param>
    /// <param name="oneData">One data.</param>
    /// <param name="tenData">Ten data.</param>
    /// <param name="hundData">Hund data.</param>
    public void WriteObj(Text oneTen, Text tenTen, Text hundTen, long oneData, long tenData, long hundData)
    {
        // Each Text gets the amount at the matching position: the first amount goes to the first
        // Text, and so on.
        oneTen.text = CoinFormat.Grouped(oneData);
        tenTen.text = CoinFormat.Grouped(tenData);
        hundTen.text = CoinFormat.Grouped(hundData);
    }

    public static string GetRangeTieleName(int lotteryType)
    {
        string _TieleFisrStr = string.Empty;
        // Codes that are not listed, including 0, return an empty string.
        switch (lotteryType)
        {
            case 3:
                _TieleFisrStr = "CHINA4D";
                break;
            case 1:
                _TieleFisrStr = "INDOLOTERE 11.30";
                break;
            case 2:
                _TieleFisrStr = "KOREA";
                break;
            case 4:
                _TieleFisrStr = "SINGAPORE";
                break;
            case 5:
                _TieleFisrStr = "SINGAPORE49";
                break;
            case 6:
                _TieleFisrStr = "INDOLOTERE 17.30";
                break;
        }

        return _TieleFisrStr;
    }

    //底注保存的时候为数值加上小数点
    public static void WriteBottomNote(Text oneTen, int oneData)
    {
        // "f3" always gives three decimals; for example, 15000 becomes 1.5 and shows as "1.500".
        oneTen.text = (oneData / 10000f).ToString("f3");
    }

    /// <summary>
    /// 为房间倍率写入
    /// </summary>
    /// <param name="oId">O identifier.</param>
    /// <param name="tId">T identifier.</param>
    public static LotteryProto.roomOdds RoomOdds(int oId, int tId)
    {
        // Returns a default-constructed roomOdds whatever ids are passed.
        LotteryProto.roomOdds s_data = new LotteryProto.roomOdds();

        return s_data;
    }

    //保存输赢动画使用
    public static void WriteResultNum(Text oneTen, long oneData)
    {
        oneTen.text = CoinFormat.Grouped(oneData);
    }

    //账户总金额9个0没有小数点
    public static void WriteAccountCoin(Text oneTen, long oneData)
    {
        oneTen.text = CoinFormat.Grouped(oneData);
    }

    //底注下方的文字框赔率，
    public static string GetbetTypeTieleName(int lotteryType)
    {
        // Code 0 and any unlisted code keep this default.
        string _name = "4D/3D/2D";
        switch (lotteryType)
        {
            case 0:
                break;
            case 1:
                _name = "4D/3D/2D";
                break;
            case 2:
                _name = "4D/3D/2D SPECIAL";
                break;
            case 3:
                _name = "COLOK JITU";
                break;
            case 4:
                _name = "COLOK BEBAS";
                break;
            case 5:
                _name = "COLOK BEBAS 2D";
                break;
            case 6:
                _name = "COLOK NAGA";
                break;
            case 7:
                _name = "SHIO";
                break;
            case 8:
                _name = "TENGAH TEPI";
                break;
            case 9:
                _name = "DASAR";
                break;
            case 10:
                _name = "50-50";
                break;
            case 11:
                _name = "SILANG HOMO";
                break;
            case 12:
                _name = "KEMBANG KEMPIS";
                break;
            case 13:
                _name = "KOMBINASI";
                break;
            case 14:
                _name = "QUICK BET";
                break;
        }
        return _name;
    }

    /// <summary>
    /// 底注判断长度为大于5时转为x显示
    /// </summary>
    public static void WritedibetOdds(Text oneTen, int oneData)
    {
        // The float's default string is used. For example, 19500 gives "1.95" (length 4), which
        // takes the first branch and shows "1.95x". 12345 gives "1.2345" (length 6), which takes
        // the second branch and shows "1.2345x".
        string _testDditodds = (oneData / 10000f).ToString();
        if (_testDditodds.Length <= 5)
        {
            oneTen.text = oneData / 10000f + "x";
        }
        else
        {
            oneTen.text = _testDditodds + "x";
        }


        // The text is centered after every write, whichever branch ran.
        oneTen.alignment = UnityEngine.TextAnchor.MiddleCenter;
    }

    /// <summary>
    /// The odds, in 1/10000, as the plain multiplier the bet items parse back: 19500 shows as "1.95".
    /// </summary>
    public static void WriteCoin(Text oneTen, int oneData)
    {
        oneTen.text = (oneData / 10000f).ToString();
    }

    /// <summary>
    /// Forwards to WriteCoin, so the same 1/10000 scaling applies.
    /// </summary>
    public static void AllGambleDebug(Text oneTen, int oneData)
    {
        WriteCoin(oneTen, oneData);
    }

    private void Start()
    {

    }

    //中奖名相关
    //便利中奖名 找到此玩法的中奖数字
    public static void SearchTypeName()
    {

    }

    //下注框的长度
    public static void GetRectTransformHeight()
    {

    }

    public static void Closewrite()
    {

    }

    private void Update()
    {

    }
}
