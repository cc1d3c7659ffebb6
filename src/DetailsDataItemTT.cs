/*
 * Fills one bet row for room types 8 to 12 from either a live bet with caller-supplied result text
 * or a history record. Both paths choose the odds writer by room type, format the stake and
 * compute the discount from odds and disc. They then fill the description labels guessM and guessE
 * from betType with a per-room offset, using KK, dasar and GetFZ for rooms 9, 11 and 12.
 */
using UnityEngine;
using UnityEngine.UI;

public class DetailsDataItemTT : MonoBehaviour, IBetDetailsItem {

    [SerializeField]
    private GameObject guessM; //描述竞猜
    [SerializeField]
    private GameObject guessE; //描述竞猜
    /// <summary>
    /// Only element 0 is written: rooms 8 to 12 use WriteBottomNote and other rooms use
    /// WritedibetOdds.
    /// </summary>
    [SerializeField]
    private Text[] oddsText;
    [SerializeField]
    private Text betText; //下注金额
    [SerializeField]
    private Text disCountText; //优惠
    [SerializeField]
    private Text subText;//反馈
    [SerializeField]
    private Text textWl;
	public int curItemId;

    public void OnDataUpdate(LotteryProto.oneBet itemData, int itemIndex)
    {
    }

    /// <summary>
    /// Live path: the room type is read from the bet, and the result text is huiText in green.
    /// </summary>
    public void OnDataUpdate(LotteryProto.oneBet itemData, string huiText)
    {
        //UI
        gameObject.SetActive(true);
        if(itemData.roomType==8||itemData.roomType==9||itemData.roomType==10 || itemData.roomType == 11 || itemData.roomType == 12)
        {
            WriteAllCoinData.WriteBottomNote(oddsText[0], itemData.odds);
        }
        else
        {
            WriteAllCoinData.WritedibetOdds(oddsText[0], itemData.odds);
        }
        
        betText.text = CoinFormat.Grouped(itemData.betJetton);
        betText.transform.parent.GetComponent<Image>().enabled = false;

        // Screen 1 uses font sizes 30/40 and other values use 20/30, switching at a stake of
        // 1000000.
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            if (itemData.betJetton >= 1000000)
            {
                betText.fontSize = 30;
            }
            else
            {
                betText.fontSize = 40;
            }
           
        }
        else
        {
            if (itemData.betJetton >= 1000000)
            {
                betText.fontSize = 20;
            }
            else
            {
                betText.fontSize = 30;
            }
            
        }
        //主区折扣
        double disCountValue = 0;
        // For example, betJetton 4000, odds -5000 and disc 1000 give 4000 × 1.5 × 0.1 = 600, while
        // odds 5000 give 400, truncated to long.
        if (itemData.odds < 0)
        {
            disCountValue = itemData.betJetton * (1f - itemData.odds / 10000f) * (itemData.disc / 10000f);
        }
        else
        {
            disCountValue = itemData.betJetton * (itemData.disc / 10000f);
        }
        disCountText.text = CoinFormat.Grouped((long)disCountValue);
        subText.text = CoinFormat.Grouped(itemData.betActualJetton);
        // Room 10 and unlisted room types leave guessM and guessE as they were.
        switch (itemData.roomType)
        {
            case 8:
                // The text may sit on a child named Label or on guessM itself, so both layouts are
                // handled.
                if (guessM.transform.Find("Label") != null)
                {
                    // Both branches resolve the same key: betType 601 gives LocKey 56 and 602
                    // gives 57.
                    guessM.transform.Find("Label").GetComponent<Text>().text = itemData.betType == 601 ? LocManager.GetInstance().GetText((LocKey)(itemData.betType - 601 + 56)) : LocManager.GetInstance().GetText((LocKey)(itemData.betType - 601 + 56));
                } else
                {
                    guessM.GetComponent<Text>().text = itemData.betType == 601 ? LocManager.GetInstance().GetText((LocKey)(itemData.betType - 601 + 56)) : LocManager.GetInstance().GetText((LocKey)(itemData.betType - 601 + 56));
                }             
                break;
            case 9:
                if (guessM.transform. Find("Label") != null)
                {
                    // betType 701 to 704 map through dasar to LocKey 60, 61, 58 and 59.
                    guessM.transform.Find("Label").GetComponent<Text>().text = LocManager.GetInstance().GetText((LocKey)dasar[itemData.betType - 701]);
                }else
                {
                    guessM.GetComponent<Text>().text = LocManager.GetInstance().GetText((LocKey)dasar[itemData.betType - 701]);
                }
                
                break;
            case 11:
                // Bet types come in pairs: 901 is SILANG and 902 is HOMO, both with GetFZ(0),
                // while 903 and 904 use GetFZ(1).
                guessM.GetComponent<Text>().text = (itemData.betType - 900) % 2 == 0 ? "HOMO" : "SILANG";
                guessE.GetComponent<Text>().text = GetFZ((itemData.betType - 901) / 2);
                break;
            case 12:
                // Bet types come in threes: 1001 to 1003 give KEMBANG, KEMPIS and KEMBAR with
                // GetFZ(0), and 1004 starts again at KEMBANG with GetFZ(1).
                guessM.GetComponent<Text>().text = KK[(itemData.betType - 1001) % 3];
                guessE.GetComponent<Text>().text = GetFZ((itemData.betType - 1001) / 3);
                break;

        }

        textWl.color = new Color(0.24f, 0.6f, 0f, 1f);
        textWl.text = huiText;
    }
    private string[] KK = { "KEMBANG", "KEMPIS", "KEMBAR" };
    private string[] typeA = { "Front", "Middle", "Rear" };
    /// <summary>
    /// LocKey values for room 9, indexed by betType minus 701.
    /// </summary>
    private int[] dasar = { 60, 61, 58, 59 };
    /// <summary>
    /// History path: the room type comes from the argument, not the record, and the result text is
    /// built here.
    /// </summary>
    public void OnDataUpdate(ClientProto.oneBetHistory_Lottery itemData, int roomType, bool isBet, bool isHui)
    {
        //UI
        gameObject.SetActive(true);  

        if (roomType == 8 || roomType == 9 || roomType == 10 || roomType == 11 || roomType == 12)
        {
            WriteAllCoinData.WriteBottomNote(oddsText[0], itemData.odds);
        }
        else
        {
            WriteAllCoinData.WritedibetOdds(oddsText[0], itemData.odds);
        }
        
        betText.text = CoinFormat.Grouped(itemData.betJetton);
        // Non-1 Screen values shorten stakes of 1000 or more to thousands with a k, and the font
        // size ignores Screen.
        if (PlayerPrefs.GetInt("Screen") != 1 && itemData.betJetton>=1000)
        {
            betText.text = (itemData.betJetton / 1000) + "k"; //总注下注
        }
        betText.transform.parent.GetComponent<Image>().enabled = false;
        if (itemData.betJetton >= 1000000)
        {
            betText.fontSize = 30;
        }
        else
        {
            betText.fontSize = 40;
        }

        //主区折扣
        double disCountValue = 0;
        if (itemData.odds < 0)
        {
            disCountValue = itemData.betJetton * (1f - itemData.odds / 10000f) * (itemData.disc / 10000f);
        }
        else
        {
            disCountValue = itemData.betJetton * (itemData.disc / 10000f);
        }
        disCountText.text = CoinFormat.Grouped((long)disCountValue);
        subText.text = CoinFormat.Grouped(itemData.actualBetJetton);
        // A non-empty wlShow wins; otherwise a positive win shows plus win/10000 in green, and
        // anything else shows LOSE in red.
        if (!isBet) //未进入瓜分阶段时显示输赢
        {
            textWl.color = new Color(0.24f, 0.6f, 0f, 1f);
            if (itemData.wlShow != string.Empty)
            {
                textWl.text = itemData.wlShow;
            }
            else if (itemData.win > 0)
            {
                textWl.text = "+" + CoinFormat.Grouped(itemData.win / 10000);
            }
            else
            {
                textWl.text = "LOSE";
                textWl.color = new Color(0.87f, 0.18f, 0.18f, 1f);
            }
        }
        Debug.Log("当前的房间类型为：" + roomType);
        switch (roomType) //description
        {
            case 8:
                if (guessM.transform.Find("Label") != null)
                {
                    guessM.transform.Find("Label").GetComponent<Text>().text = itemData.betType == 601 ? LocManager.GetInstance().GetText((LocKey)(itemData.betType - 601 + 56)) : LocManager.GetInstance().GetText((LocKey)(itemData.betType - 601 + 56));
                }
                else
                {
                    guessM.GetComponent<Text>().text = itemData.betType == 601 ? LocManager.GetInstance().GetText((LocKey)(itemData.betType - 601 + 56)) : LocManager.GetInstance().GetText((LocKey)(itemData.betType - 601 + 56));
                }
                      
                break;
            case 9:
                if (guessM.transform.Find("Label") != null)
                {
                    guessM.transform.Find("Label").GetComponent<Text>().text = LocManager.GetInstance().GetText((LocKey)dasar[itemData.betType - 701]);
                }
                else
                {
                    Debug.Log("在游戏类型9下面押注为："+ itemData.betType);
                    guessM.GetComponent<Text>().text = LocManager.GetInstance().GetText((LocKey)dasar[itemData.betType - 701]);
                }
                
                break;
            case 11:
                guessM.GetComponent<Text>().text = (itemData.betType - 900) % 2 == 0 ? "HOMO" : "SILANG" ;
                guessE.GetComponent<Text>().text = GetFZ((itemData.betType - 901) / 2);
                break;
            case 12:
                guessM.GetComponent<Text>().text = KK[(itemData.betType - 1001) % 3];
                guessE.GetComponent<Text>().text = GetFZ((itemData.betType - 1001) / 3);
                break;



        }
    }

    /// <summary>
    /// Returns the text for LocKey 65 + index, so index 0 gives 65 and index 2 gives 67; rooms 11
    /// and 12 both use it.
    /// </summary>
    string GetFZ(int index)
    {
        string str = LocManager.GetInstance().GetText((LocKey)(index + 65));

        return str;
    }
}
