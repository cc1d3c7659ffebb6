/*
 * Fills one zodiac bet row in a bet-details list, from either a history record or a live bet. Both
 * paths take the zodiac icon and label from betType minus 501 and compute the discount the same
 * way. The history path also shortens large stakes and builds its own win/lose text.
 */
using UnityEngine;
using UnityEngine.UI;

public class DetailsDataItemSHIO : MonoBehaviour, IBetDetailsItem {

    [SerializeField]
    private GameObject guessZ; //竞猜属性（如3BR、5M等）限生肖
    [SerializeField]
    private Text oddsText; //注券倍率
    [SerializeField]
    private Text betText; //总注下注
    [SerializeField]
    private Text disText; //主区折扣（K.TT）
    [SerializeField]
    private Text subText;//瓜分
    /// <summary>
    /// Zodiac icons indexed by betType minus 501, so there must be an entry for each zodiac betType
    /// a row can receive.
    /// </summary>
    [SerializeField]
    private Sprite[] shio;
    [SerializeField]
    private Text textWl;
	public int curItemId;
    /// <summary>
    /// 更新生肖数据
    /// </summary>
    public void OnDataUpdate(ClientProto.oneBetHistory_Lottery itemData, int roomType, bool isBet, bool isHui)
    {
        //ui
        guessZ.GetComponent<Image>().sprite = shio[itemData.betType - 501];
        // Icon and label share one offset: betType 501 gives sprite 0 and LocKey 43, and 503 gives
        // sprite 2 and LocKey 45.
        guessZ.transform.Find("Text").GetComponent<Text>().text = LocManager.GetInstance().GetText((LocKey)(itemData.betType - 501 + 43));
        gameObject.SetActive(true);
        WriteAllCoinData.WritedibetOdds(oddsText, itemData.odds); //注券倍率
        betText.text = CoinFormat.Grouped(itemData.betJetton); //总注下注
        // When the Screen preference is not 1, a stake of 1000 or more replaces the grouped text
        // with thousands and a k suffix.
        if (PlayerPrefs.GetInt("Screen") !=1 && itemData.betJetton >= 1000)
        {
            betText.text = ( itemData.betJetton / 1000)+ "k"; //总注下注
        }
        subText.text = CoinFormat.Grouped(itemData.actualBetJetton);  //瓜分
        betText.transform.parent.GetComponent<Image>().enabled = false;

        // Here the font size depends only on the stake, unlike the live path, which also checks
        // Screen.
        if (itemData.betJetton >= 1000000)
        {
            betText.fontSize = 30;
        }
        else
        {
            betText.fontSize = 40;
        }

        double disCountValue = 0;
        // Negative odds enlarge the discount base: betJetton 2000, odds -2500 and disc 500 give
        // 2000 × 1.25 × 0.05 = 125, while odds 2500 give 2000 × 0.05 = 100, truncated to int.
        if (itemData.odds < 0)
        {
            disCountValue = itemData.betJetton * (1f - itemData.odds / 10000f) * (itemData.disc / 10000f);
        }
        else
        {
            disCountValue = itemData.betJetton * (itemData.disc / 10000f);
        }
        disText.text = CoinFormat.Grouped((int)disCountValue); //主区折扣

        // With isBet set, textWl is not touched here.
        if (isBet) //已经进入瓜分阶段，显示瓜分数
        {
            subText.text = CoinFormat.Grouped(itemData.actualBetJetton);
        }
        else
        {
            textWl.color = new Color(0.24f, 0.6f, 0f, 1f);
            // A non-empty wlShow takes precedence; otherwise a positive win shows as plus
            // win/10000 in green, and anything else shows LOSE in red.
            if (itemData.wlShow != string.Empty) {
                textWl.text = itemData.wlShow;
            }else if(itemData.win > 0)
            {
                textWl.text = "+" + CoinFormat.Grouped(itemData.win / 10000);
            }
            else
            {
                textWl.text = "LOSE";
                textWl.color = new Color(0.87f, 0.18f, 0.18f,1f);
            }
           
        }
    }

    /// <summary>
    /// Live path: the result text is the caller's huiText, always green, and the stake is never
    /// abbreviated.
    /// </summary>
    public void OnDataUpdate(LotteryProto.oneBet itemData, string huiText)
    {
        //UI
        guessZ.GetComponent<Image>().sprite = shio[itemData.betType - 501];
        guessZ.transform.Find("Text").GetComponent<Text>().text = LocManager.GetInstance().GetText((LocKey)(itemData.betType - 501 + 43));
        gameObject.SetActive(true);
        WriteAllCoinData.WritedibetOdds(oddsText, itemData.odds); //注券倍率
        betText.text = CoinFormat.Grouped(itemData.betJetton);
        subText.text = CoinFormat.Grouped(itemData.betActualJetton);
        betText.transform.parent.GetComponent<Image>().enabled = false;
        // Screen 1 uses font sizes 30/40 and any other value uses 20/30, switching at a stake of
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
        if (itemData.odds < 0)
        {
            disCountValue = itemData.betJetton * (1f - itemData.odds / 10000f) * (itemData.disc / 10000f);
        }
        else
        {
            disCountValue = itemData.betJetton * (itemData.disc / 10000f);
        }
        disText.text = CoinFormat.Grouped((int)disCountValue);

        textWl.color = new Color(0.24f, 0.6f, 0f, 1f);
        textWl.text = huiText;
    }

    /// <summary>
    /// Empty; rows are filled only by the other two overloads.
    /// </summary>
    public void OnDataUpdate(LotteryProto.oneBet itemData, int roomtype)
    {

    }
}
