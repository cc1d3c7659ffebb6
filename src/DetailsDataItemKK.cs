/*
 * Fills one row of a bet-details list for a bet that combines two picks, each encoded as a betType
 * in the 2001 block. A live LotteryProto.oneBet carries them as betType and betType_2, a history
 * record as betType and betType2. Each pick is split into a group label from ConvertKB and a side
 * label from ConvertType, and the labels are written into four child Text objects. The odds,
 * stake, discount, actual stake and result label are then filled much as in the single-pick row,
 * with room or game type choosing the odds formatter. Every entry point activates the row before
 * writing to it.
 */
using ClientProto;
using UnityEngine;
using UnityEngine.UI;

public class DetailsDataItemKK : MonoBehaviour, IBetDetailsItem
{
    /// <summary>
    /// Four label holders in order: first pick group, first pick side, second pick group, second
    /// pick side. Each needs a child named Text with a Text component.
    /// </summary>
    [SerializeField]
    private GameObject[] typeObj;

    [SerializeField]
    private Text oddsText;

    [SerializeField]
    private Text betText;

    [SerializeField]
    private Text disText;

    [SerializeField]
    private Text subText;

    [SerializeField]
    private Text textWl;

    public int curItemId;

    private string[] KB = new string[4]
    {
        "AS",
        "KOP",
        "KEPALA",
        "EKOR"
    };

    private string[] type = new string[4]
    {
        "BIG",
        "SMALL",
        "ODD",
        "EVENT"
    };

    /// <summary>
    /// Live bet: both picks are decoded, the odds are written according to room type, and itemText
    /// is shown in green as the result.
    /// </summary>
    public void OnDataUpdate(LotteryProto.oneBet _itemInfo, string itemText)
    {
        gameObject.SetActive(true);
        // Pick decoding example: betType 2006 gives (2006 - 2001) / 4 = 1, so Kop, and 5 % 4 = 1,
        // so the localized Small text.
        typeObj[0].transform.Find("Text").GetComponent<Text>().text = ConvertKB((_itemInfo.betType - 2001) / 4);
        typeObj[1].transform.Find("Text").GetComponent<Text>().text = ConvertType((_itemInfo.betType - 2001) % 4);
        typeObj[2].transform.Find("Text").GetComponent<Text>().text = ConvertKB((_itemInfo.betType_2 - 2001) / 4);
        typeObj[3].transform.Find("Text").GetComponent<Text>().text = ConvertType((_itemInfo.betType_2 - 2001) % 4);

        // Room types 8 through 12 use WriteBottomNote for the odds text; all others use
        // WritedibetOdds.
        if (_itemInfo.roomType == 8 || _itemInfo.roomType == 9 || _itemInfo.roomType == 10 || _itemInfo.roomType == 11 || _itemInfo.roomType == 12)
        {
            WriteAllCoinData.WriteBottomNote(oddsText, _itemInfo.odds);
        }
        else
        {
            WriteAllCoinData.WritedibetOdds(oddsText, _itemInfo.odds);
        }

        betText.text = CoinFormat.Grouped(_itemInfo.betJetton);
        // The stake's parent must hold an Image, which is hidden here.
        betText.transform.parent.GetComponent<Image>().enabled = false;

        // Screen preference 1 gives font 30 for stakes of one million or more and 40 otherwise;
        // any other preference gives 20 and 30.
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

        // With negative odds the discount includes the (1 - odds / 10000) factor: stake 2000, odds
        // -2000 and disc 500 give 2000 × 1.2 × 0.05 = 120. Otherwise it is stake × disc / 10000.
        double time3 = 0.0;
        if (_itemInfo.odds < 0)
        {
            time3 = _itemInfo.betJetton * (1f - _itemInfo.odds / 10000f) * (_itemInfo.disc / 10000f);
        }
        else
        {
            time3 = _itemInfo.betJetton * (_itemInfo.disc / 10000f);
        }

        // The int cast drops any fraction before grouping.
        disText.text = CoinFormat.Grouped((int)time3);
        subText.text = CoinFormat.Grouped(_itemInfo.betActualJetton);
        textWl.color = new Color(0.24f, 0.6f, 0, 1);
        textWl.text = itemText;
    }

    /// <summary>
    /// Side label for a pick, taken from its position within a block of four; indices outside 0–3
    /// give an empty string.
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
    /// Group label for a pick, from (betType - 2001) / 4. The first two groups use fixed text and
    /// the last two use localized Head and Tail text. Any other index gives an empty string, so no
    /// array lookup is involved here.
    /// </summary>
    private string ConvertKB(int index)
    {
        string result = string.Empty;
        switch (index)
        {
            case 0:
                result = "As";
                break;
            case 1:
                result = "Kop";
                break;
            case 2:
                result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Head);
                break;
            case 3:
                result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Tail);
                break;
        }
        return result;
    }

    public void ResetKkBet(LotteryProto.oneBet itemInfo, int index)
    {
    }

    public void SetKkBetRoom(LotteryProto.oneBet itemInfo, int index)
    {
    }

    /// <summary>
    /// Produces the same output as the live-bet OnDataUpdate.
    /// </summary>
    public void ShowKkBetOutcome(LotteryProto.oneBet _itemInfo, string itemText)
    {
        gameObject.SetActive(true);
        typeObj[0].transform.Find("Text").GetComponent<Text>().text = ConvertKB((_itemInfo.betType - 2001) / 4);
        typeObj[1].transform.Find("Text").GetComponent<Text>().text = ConvertType((_itemInfo.betType - 2001) % 4);
        typeObj[2].transform.Find("Text").GetComponent<Text>().text = ConvertKB((_itemInfo.betType_2 - 2001) / 4);
        typeObj[3].transform.Find("Text").GetComponent<Text>().text = ConvertType((_itemInfo.betType_2 - 2001) % 4);

        // The range test covers room types 8 to 12, the same set as the five comparisons in
        // OnDataUpdate.
        bool specialRoom = _itemInfo.roomType >= 8 && _itemInfo.roomType <= 12;
        if (specialRoom)
        {
            WriteAllCoinData.WriteBottomNote(oddsText, _itemInfo.odds);
        }
        else
        {
            WriteAllCoinData.WritedibetOdds(oddsText, _itemInfo.odds);
        }

        betText.text = CoinFormat.Grouped(_itemInfo.betJetton);
        betText.transform.parent.GetComponent<Image>().enabled = false;

        // bigBet picks the smaller size of whichever pair the Screen preference selects.
        bool bigBet = _itemInfo.betJetton >= 1000000L;
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            betText.fontSize = bigBet ? 30 : 40;
        }
        else
        {
            betText.fontSize = bigBet ? 20 : 30;
        }

        // Same discount formula as the live OnDataUpdate, written as one conditional expression.
        double discount = _itemInfo.odds < 0
            ? _itemInfo.betJetton * (1f - _itemInfo.odds / 10000f) * (_itemInfo.disc / 10000f)
            : _itemInfo.betJetton * (_itemInfo.disc / 10000f);

        disText.text = CoinFormat.Grouped((int)discount);
        subText.text = CoinFormat.Grouped(_itemInfo.betActualJetton);
        textWl.color = new Color(0.24f, 0.6f, 0, 1);
        textWl.text = itemText;
    }

    /// <summary>
    /// History record: the second pick is read from betType2, and the result label is filled only
    /// when isWin is false.
    /// </summary>
    public void OnDataUpdate(oneBetHistory_Lottery _itemInfo, int gameType, bool isWin, bool isCanceled)
    {
        gameObject.SetActive(true);
        typeObj[0].transform.Find("Text").GetComponent<Text>().text = ConvertKB((_itemInfo.betType - 2001) / 4);
        typeObj[1].transform.Find("Text").GetComponent<Text>().text = ConvertType((_itemInfo.betType - 2001) % 4);
        typeObj[2].transform.Find("Text").GetComponent<Text>().text = ConvertKB((_itemInfo.betType2 - 2001) / 4);
        typeObj[3].transform.Find("Text").GetComponent<Text>().text = ConvertType((_itemInfo.betType2 - 2001) % 4);

        if (gameType == 8 || gameType == 9 || gameType == 10 || gameType == 11 || gameType == 12)
        {
            WriteAllCoinData.WriteBottomNote(oddsText, _itemInfo.odds);
        }
        else
        {
            WriteAllCoinData.WritedibetOdds(oddsText, _itemInfo.odds);
        }

        betText.text = CoinFormat.Grouped(_itemInfo.betJetton);

        // Outside Screen preference 1, stakes from 1000 up are shown in thousands with the
        // remainder dropped, e.g. 1999 as "1k".
        if (PlayerPrefs.GetInt("Screen") != 1 && _itemInfo.betJetton >= 1000L)
        {
            betText.text = _itemInfo.betJetton / 1000L + "k";
        }

        betText.transform.parent.GetComponent<Image>().enabled = false;

        // Font size here ignores the Screen preference and depends only on the stake.
        if (_itemInfo.betJetton >= 1000000L)
        {
            betText.fontSize = 30;
        }
        else
        {
            betText.fontSize = 40;
        }

        subText.text = CoinFormat.Grouped(_itemInfo.actualBetJetton);
        // The history discount ignores the odds: stake 1000 with disc 2000 shows 1000 × 0.2 = 200,
        // cast to long.
        disText.text = CoinFormat.Grouped((long)(_itemInfo.betJetton * (_itemInfo.disc / 10000f)));

        // With isWin true the result label is not changed.
        if (!isWin)
        {
            textWl.color = new Color(0.24f, 0.6f, 0, 1);
            // Priority order: a non-empty wlShow first, then a positive win divided by 10000 with
            // a plus sign, then LOSE in red.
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
    }

    /// <summary>
    /// Produces the same output as the history OnDataUpdate.
    /// </summary>
    public void ShowKkHistoryEntry(oneBetHistory_Lottery _itemInfo, int gameType, bool isWin, bool isCanceled)
    {
        // The row is activated first, as in every other entry point of this class.
        gameObject.SetActive(true);
        typeObj[0].transform.Find("Text").GetComponent<Text>().text = ConvertKB((_itemInfo.betType - 2001) / 4);
        typeObj[1].transform.Find("Text").GetComponent<Text>().text = ConvertType((_itemInfo.betType - 2001) % 4);
        typeObj[2].transform.Find("Text").GetComponent<Text>().text = ConvertKB((_itemInfo.betType2 - 2001) / 4);
        typeObj[3].transform.Find("Text").GetComponent<Text>().text = ConvertType((_itemInfo.betType2 - 2001) % 4);

        if (gameType == 8 || gameType == 9 || gameType == 10 || gameType == 11 || gameType == 12)
        {
            WriteAllCoinData.WriteBottomNote(oddsText, _itemInfo.odds);
        }
        else
        {
            WriteAllCoinData.WritedibetOdds(oddsText, _itemInfo.odds);
        }

        betText.text = CoinFormat.Grouped(_itemInfo.betJetton);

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

        subText.text = CoinFormat.Grouped(_itemInfo.actualBetJetton);
        // Same odds-free discount as the history OnDataUpdate.
        disText.text = CoinFormat.Grouped((long)(_itemInfo.betJetton * (_itemInfo.disc / 10000f)));

        if (!isWin)
        {
            textWl.color = new Color(0.24f, 0.6f, 0, 1);
            if (_itemInfo.wlShow != string.Empty)
            {
                textWl.text = _itemInfo.wlShow;
            }
            else if (_itemInfo.win > 0L)
            {
                // A win of 50000 becomes 50000 / 10000 = 5 and shows as +5.
                textWl.text = "+" + CoinFormat.Grouped(_itemInfo.win / 10000L);
            }
            else
            {
                textWl.text = "LOSE";
                textWl.color = new Color(0.87f, 0.18f, 0.18f, 1);
            }
        }
    }
}
