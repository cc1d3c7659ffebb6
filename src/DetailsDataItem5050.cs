/*
 * Fills one row of a bet-details list for a lottery bet whose betType lies in the 801 block. The
 * data comes either from a live bet (LotteryProto.oneBet plus a ready-made result text) or from a
 * history record (oneBetHistory_Lottery plus game type and win flag). Every entry point decodes
 * betType into a group label and a side label, writes the odds through WriteAllCoinData with a
 * formatter chosen by room or game type, and formats the stake, discount and actual stake. It then
 * sets the win/loss label and activates the row. The live and history paths differ in how the
 * stake text is shortened and sized and in how the result label is chosen.
 */
using ClientProto;
using UnityEngine;
using UnityEngine.UI;

public class DetailsDataItem5050 : MonoBehaviour, IBetDetailsItem
{
    /// <summary>
    /// Holds the side label: if it has a child named Label, that child's Text is written, otherwise
    /// the Text on this object itself.
    /// </summary>
    [SerializeField]
    private GameObject guessME;

    /// <summary>
    /// Only the first element is written by this class, and it must carry a Text component.
    /// </summary>
    [SerializeField]
    private GameObject[] oddsText;

    [SerializeField]
    private Text betText;

    [SerializeField]
    private Text disText;

    [SerializeField]
    private Text subText;

    [SerializeField]
    private Text typeT;

    /// <summary>
    /// Result label; both its text and its colour are set on each update.
    /// </summary>
    [SerializeField]
    private Text textWl;

    public int curItemId;

    /// <summary>
    /// Indexed by (betType - 801) / 4, so each run of four consecutive betType values shares one
    /// group label: 801–804 give AS, 805–808 KOP, 809–812 HEAD and 813–816 TAIL.
    /// </summary>
    private string[] typeA = new string[4]
    {
        "AS",
        "KOP",
        "HEAD",
        "TAIL"
    };

    private string[] typeB = new string[4]
    {
        "SMALL",
        "ODD",
        "EVEN",
        "BIG"
    };

    /// <summary>
    /// Maps a bet's position within its group of four, (betType - 801) % 4, to a localized label
    /// through LocManager; any index outside 0–3 returns an empty string.
    /// </summary>
    private string ConvertType(int index)
    {
        string result = string.Empty;
        switch (index)
        {
            case 0:
                result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Big);
                break;
            case 1:
                result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Small);
                break;
            case 2:
                result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_ODD);
                break;
            case 3:
                result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Even);
                break;
        }
        return result;
    }

    /// <summary>
    /// Fills the row from a settled history record. gameType picks the odds formatter, isWin
    /// decides whether the result label is touched, and the stake may be abbreviated depending on
    /// the Screen preference.
    /// </summary>
    public void OnDataUpdate(oneBetHistory_Lottery itemInfo, int gameType, bool isWin, bool isCanceled)
    {
        // Group lookup example: betType 810 gives (810 - 801) / 4 = 2, so HEAD, which is shown
        // through the localized Head text; betType values above 816 index past the end of typeA
        // and throw.
        switch (typeA[(itemInfo.betType - 801) / 4])
        {
            case "AS":
            case "KOP":
                // AS and KOP are shown as the raw array strings, without localization.
                typeT.text = typeA[(itemInfo.betType - 801) / 4].ToString();
                break;
            case "HEAD":
                typeT.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Head);
                break;
            case "TAIL":
                typeT.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Tail);
                break;
        }

        // Overflow lets a long localized group name run past the text box width instead of
        // wrapping onto a second line.
        typeT.horizontalOverflow = HorizontalWrapMode.Overflow;

        // Both prefab layouts are handled: a Label child, or a Text directly on guessME. With
        // betType 810 the side index is 9 % 4 = 1, which ConvertType turns into the localized
        // Small text.
        if (guessME.transform.Find("Label") == null)
        {
            guessME.GetComponent<Text>().text = ConvertType((itemInfo.betType - 801) % 4);
        }
        else
        {
            guessME.transform.Find("Label").GetComponent<Text>().text = ConvertType((itemInfo.betType - 801) % 4);
        }

        // Game types 8 through 12 get their odds written by WriteBottomNote; every other value
        // goes through WritedibetOdds.
        if (gameType == 8 || gameType == 9 || gameType == 10 || gameType == 11 || gameType == 12)
        {
            WriteAllCoinData.WriteBottomNote(oddsText[0].GetComponent<Text>(), itemInfo.odds);
        }
        else
        {
            WriteAllCoinData.WritedibetOdds(oddsText[0].GetComponent<Text>(), itemInfo.odds);
        }

        // The full grouped amount is written first and is replaced below when the short form
        // applies.
        betText.text = CoinFormat.Grouped(itemInfo.betJetton);

        // Unless the Screen preference is 1, stakes of 1000 or more are shortened with integer
        // division, so 2500 becomes "2k" and 999999 becomes "999k".
        if (PlayerPrefs.GetInt("Screen") != 1 && itemInfo.betJetton >= 1000L)
        {
            betText.text = itemInfo.betJetton / 1000L + "k";
        }

        // Hides the background image behind the stake; betText's parent must carry an Image
        // component or this line throws.
        betText.transform.parent.GetComponent<Image>().enabled = false;

        // Stakes of one million or more get the smaller font so the longer number fits.
        if (itemInfo.betJetton >= 1000000L)
        {
            betText.fontSize = 30;
        }
        else
        {
            betText.fontSize = 40;
        }

        // Discount amount. With negative odds the stake is first scaled by (1 - odds / 10000):
        // stake 1000, odds -5000 and disc 2000 give 1000 × 1.5 × 0.2 = 300. With zero or positive
        // odds only the disc rate applies, so the same stake and disc give 200.
        double time3 = 0.0;
        if (itemInfo.odds < 0)
        {
            time3 = itemInfo.betJetton * (1f - itemInfo.odds / 10000f) * (itemInfo.disc / 10000f);
        }
        else
        {
            time3 = itemInfo.betJetton * (itemInfo.disc / 10000f);
        }

        // The cast drops the fractional part, so 299.7 shows as 299.
        disText.text = CoinFormat.Grouped((int)time3);
        subText.text = CoinFormat.Grouped(itemInfo.actualBetJetton);

        // When isWin is true this block is skipped, so the label keeps whatever text and colour it
        // already had.
        if (!isWin)
        {
            textWl.color = new Color(0.24f, 0.6f, 0, 1);

            // A non-empty wlShow string from the record takes priority and is shown as given, in
            // green.
            if (itemInfo.wlShow != string.Empty)
            {
                textWl.text = itemInfo.wlShow;
            }
            else if (itemInfo.win > 0L)
            {
                // win is divided by 10000 with integer division before display, so a win of 250000
                // shows as +25.
                textWl.text = "+" + CoinFormat.Grouped(itemInfo.win / 10000L);
            }
            else
            {
                // With no display text and no positive win the row reads LOSE and is recoloured
                // red, overriding the green set above.
                textWl.text = "LOSE";
                textWl.color = new Color(0.87f, 0.18f, 0.18f, 1);
            }
        }

        // The row is activated only after all of its fields have been written.
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Fills the row from a live bet. The bet's own roomType chooses the odds formatter, the stake
    /// is never abbreviated, and the result label always shows itemText in green.
    /// </summary>
    public void OnDataUpdate(LotteryProto.oneBet _itemInfo, string itemText)
    {
        typeT.horizontalOverflow = HorizontalWrapMode.Overflow;

        switch (typeA[(_itemInfo.betType - 801) / 4])
        {
            case "AS":
            case "KOP":
                typeT.text = typeA[(_itemInfo.betType - 801) / 4].ToString();
                break;
            case "HEAD":
                typeT.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Head);
                break;
            case "TAIL":
                typeT.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Tail);
                break;
        }

        if (guessME.transform.Find("Label") == null)
        {
            guessME.GetComponent<Text>().text = ConvertType((_itemInfo.betType - 801) % 4);
        }
        else
        {
            guessME.transform.Find("Label").GetComponent<Text>().text = ConvertType((_itemInfo.betType - 801) % 4);
        }

        // Same 8–12 split as the history path, but read from roomType on the bet rather than from
        // a parameter.
        if (_itemInfo.roomType == 8 || _itemInfo.roomType == 9 || _itemInfo.roomType == 10 || _itemInfo.roomType == 11 || _itemInfo.roomType == 12)
        {
            WriteAllCoinData.WriteBottomNote(oddsText[0].GetComponent<Text>(), _itemInfo.odds);
        }
        else
        {
            WriteAllCoinData.WritedibetOdds(oddsText[0].GetComponent<Text>(), _itemInfo.odds);
        }

        betText.text = CoinFormat.Grouped(_itemInfo.betJetton);
        betText.transform.parent.GetComponent<Image>().enabled = false;

        // Font size depends on both the Screen preference and the stake: with Screen 1 a stake of
        // 1000000 gets 30 and smaller ones 40; with any other value they get 20 and 30.
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            if (_itemInfo.betJetton >= 1000000L)
            {
                betText.fontSize = 30;
            }
            else
            {
                betText.fontSize = 40;
            }
        }
        else if (_itemInfo.betJetton >= 1000000L)
        {
            betText.fontSize = 20;
        }
        else
        {
            betText.fontSize = 30;
        }

        // Same discount rule as the history row of this class, including the extra odds factor for
        // negative odds.
        double time3 = 0.0;
        if (_itemInfo.odds < 0)
        {
            time3 = _itemInfo.betJetton * (1f - _itemInfo.odds / 10000f) * (_itemInfo.disc / 10000f);
        }
        else
        {
            time3 = _itemInfo.betJetton * (_itemInfo.disc / 10000f);
        }

        disText.text = CoinFormat.Grouped((int)time3);
        // The actual stake comes from betActualJetton on the live message.
        subText.text = CoinFormat.Grouped(_itemInfo.betActualJetton);
        gameObject.SetActive(true);
        // There is no LOSE branch on this path; whatever itemText the caller passes is shown in
        // green.
        textWl.color = new Color(0.24f, 0.6f, 0, 1);
        textWl.text = itemText;
    }

    /// <summary>
    /// Produces the same output as the live-bet OnDataUpdate.
    /// </summary>
    public void ShowBetOutcome(LotteryProto.oneBet _itemInfo, string itemText)
    {
        typeT.horizontalOverflow = HorizontalWrapMode.Overflow;
        // Group and side are decoded with the same (betType - 801) / 4 and % 4 split as the other
        // entry points.
        switch (typeA[(_itemInfo.betType - 801) / 4])
        {
            case "AS":
            case "KOP":
                typeT.text = typeA[(_itemInfo.betType - 801) / 4].ToString();
                break;
            case "HEAD":
                typeT.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Head);
                break;
            case "TAIL":
                typeT.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Tail);
                break;
        }

        if (guessME.transform.Find("Label") == null)
        {
            guessME.GetComponent<Text>().text = ConvertType((_itemInfo.betType - 801) % 4);
        }
        else
        {
            guessME.transform.Find("Label").GetComponent<Text>().text = ConvertType((_itemInfo.betType - 801) % 4);
        }

        if (_itemInfo.roomType == 8 || _itemInfo.roomType == 9 || _itemInfo.roomType == 10 || _itemInfo.roomType == 11 || _itemInfo.roomType == 12)
        {
            WriteAllCoinData.WriteBottomNote(oddsText[0].GetComponent<Text>(), _itemInfo.odds);
        }
        else
        {
            WriteAllCoinData.WritedibetOdds(oddsText[0].GetComponent<Text>(), _itemInfo.odds);
        }

        betText.text = CoinFormat.Grouped(_itemInfo.betJetton);
        betText.transform.parent.GetComponent<Image>().enabled = false;

        // Screen preference 1 selects the larger pair of sizes, 30 or 40; any other value uses 20
        // or 30.
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            if (_itemInfo.betJetton >= 1000000L)
            {
                betText.fontSize = 30;
            }
            else
            {
                betText.fontSize = 40;
            }
        }
        else if (_itemInfo.betJetton >= 1000000L)
        {
            betText.fontSize = 20;
        }
        else
        {
            betText.fontSize = 30;
        }

        double time3 = 0.0;
        if (_itemInfo.odds < 0)
        {
            time3 = _itemInfo.betJetton * (1f - _itemInfo.odds / 10000f) * (_itemInfo.disc / 10000f);
        }
        else
        {
            time3 = _itemInfo.betJetton * (_itemInfo.disc / 10000f);
        }

        disText.text = CoinFormat.Grouped((int)time3);
        subText.text = CoinFormat.Grouped(_itemInfo.betActualJetton);
        gameObject.SetActive(true);
        textWl.color = new Color(0.24f, 0.6f, 0, 1);
        textWl.text = itemText;
    }

    public void UpdateRoomType(LotteryProto.oneBet itemInfo, int index)
    {
    }

    public void ApplyRoomIndex(LotteryProto.oneBet itemInfo, int index)
    {
    }

    /// <summary>
    /// Produces the same output as the history OnDataUpdate.
    /// </summary>
    public void ShowHistoryBetDetails(oneBetHistory_Lottery _itemInfo, int gameType, bool isWin, bool isCanceled)
    {
        // betType is decoded as in the other entry points, so it must stay within the range that
        // typeA covers.
        switch (typeA[(_itemInfo.betType - 801) / 4])
        {
            case "AS":
            case "KOP":
                typeT.text = typeA[(_itemInfo.betType - 801) / 4].ToString();
                break;
            case "HEAD":
                typeT.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Head);
                break;
            case "TAIL":
                typeT.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Tail);
                break;
        }

        typeT.horizontalOverflow = HorizontalWrapMode.Overflow;
        if (guessME.transform.Find("Label") == null)
        {
            guessME.GetComponent<Text>().text = ConvertType((_itemInfo.betType - 801) % 4);
        }
        else
        {
            guessME.transform.Find("Label").GetComponent<Text>().text = ConvertType((_itemInfo.betType - 801) % 4);
        }

        if (gameType == 8 || gameType == 9 || gameType == 10 || gameType == 11 || gameType == 12)
        {
            WriteAllCoinData.WriteBottomNote(oddsText[0].GetComponent<Text>(), _itemInfo.odds);
        }
        else
        {
            WriteAllCoinData.WritedibetOdds(oddsText[0].GetComponent<Text>(), _itemInfo.odds);
        }

        betText.text = CoinFormat.Grouped(_itemInfo.betJetton);

        // Abbreviation uses the same thousands rule as the history OnDataUpdate, e.g. 1999 shows
        // as "1k".
        if (PlayerPrefs.GetInt("Screen") != 1 && _itemInfo.betJetton >= 1000L)
        {
            betText.text = _itemInfo.betJetton / 1000L + "k";
        }

        betText.transform.parent.GetComponent<Image>().enabled = false;

        if (_itemInfo.betJetton >= 1000000L)
        {
            betText.fontSize = 30;
        }
        else
        {
            betText.fontSize = 40;
        }

        double time3 = 0.0;
        if (_itemInfo.odds < 0)
        {
            time3 = _itemInfo.betJetton * (1f - _itemInfo.odds / 10000f) * (_itemInfo.disc / 10000f);
        }
        else
        {
            time3 = _itemInfo.betJetton * (_itemInfo.disc / 10000f);
        }

        disText.text = CoinFormat.Grouped((int)time3);
        subText.text = CoinFormat.Grouped(_itemInfo.actualBetJetton);

        // Result label handling matches the history OnDataUpdate: with isWin true the label is
        // left untouched.
        if (!isWin)
        {
            textWl.color = new Color(0.24f, 0.6f, 0, 1);
            if (_itemInfo.wlShow != string.Empty)
            {
                textWl.text = _itemInfo.wlShow;
            }
            else if (_itemInfo.win > 0L)
            {
                textWl.text = "+" + CoinFormat.Grouped(_itemInfo.win / 10000L);
            }
            else
            {
                textWl.text = "LOSE";
                textWl.color = new Color(0.87f, 0.18f, 0.18f, 1);
            }
        }

        gameObject.SetActive(true);
    }
}
