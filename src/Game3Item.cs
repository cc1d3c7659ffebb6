/*
 * Renders one bet-slip row of a lottery game from a bet number string and a room's settings. It
 * lays the digits over four buttons, labels the bet 4D, 3D or 2D (front, middle or rear pair), and
 * shows the discount and subtotal. It then shows odds or a BLOCK marker. ChangeBet does all of
 * this in one pass: it derives a numeric bet type, checks the room's blocked numbers, then its
 * normal odds, then per-number special odds through ChangeA. The clear button reports this row's
 * item id to the owner through clearD, and is wired only while the component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;


public class Game3Item : MonoBehaviour
{
    [SerializeField]
    private Button[] numsBtn;

    [SerializeField]
    private Text txtType;
    [SerializeField]
    private Text txtOdds;
    [SerializeField]
    private Text txtDiscount;
    [SerializeField]
    private Text txtSubtotal;
    [SerializeField]
    private Button payBet;
    [SerializeField]
    private Button btnClear;

    private int index = -1;
    /// <summary>
    /// Set by ChangeBet and handed back through clearD when the clear button is pressed.
    /// </summary>
    [HideInInspector] public int curItemId;
    public delegate void ClearHandler(int itemId);
    /// <summary>
    /// Must be assigned by the owner before the clear button is clicked, since invoking a null
    /// delegate throws NullReferenceException.
    /// </summary>
    public ClearHandler clearD;
    private int[] numBet = new int[] { -1, -1, -1, -1 };
    /// <summary>
    /// The digits compared against blocked numbers: the whole string for plain digits, the first
    /// two characters for 2D, otherwise empty, which skips the block check.
    /// </summary>
    private string curBet = string.Empty;
    private bool openFlash = false;
    private GameObject curBtn;
    private int curLuckNum=-1;
    private int targetLuckNum=9;
    /// <summary>
    /// 1 = 4D, 2 = 3D, 3/4/5 = 2D front/middle/rear, plus 20 when speace4D is 2; matched against
    /// betType in the room's odds and blockNum lists.
    /// </summary>
    private int numType = 0;
    private int disNum = 0;
    private int multiple=0;
    /// <summary>
    /// bet goes through long.Parse, so it must be a plain integer string or a FormatException is
    /// thrown; num is digits, optionally followed by F, M or R.
    /// </summary>
    public void ChangeBet(int itemId,string bet,string num,LotteryProto.oneRoom oneProto)
    {
        this.curItemId = itemId;
        multiple = oneProto.multiple;
        curBet = string.Empty;
        Debug.Log("当前ID为: " + (itemId + 1) + " 当前数字为：" + num);
        // Plain digits are right-aligned over the buttons: "123" writes i = 2..0 into buttons 3,
        // 2, 1, leaving button 0 for the 3D branch to hide; "1234" fills buttons 0..3.
        if (!num.Contains("F") && !num.Contains("M") && !num.Contains("R"))
        {
            for (int i = num.Length - 1; i >= 0; i--)
            {
                numsBtn[num.Length >= 4 ? i : i + 1].transform.Find("TextNum").GetComponent<Text>().text =num[i].ToString();
            }
            curBet =num;
        }

        // The row is reused across calls, so every digit slot is made visible again before the
        // branches below hide the unused ones.
        for (int i = 0; i < 4; i++)
        {
            numsBtn[i].transform.Find("TextNum").gameObject.SetActive(true);
        }

        // The 2D branch moves this label up by 16 to make room for the TYPEM sub-label, which is
        // hidden here by default.
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            txtType.GetComponent<RectTransform>().anchoredPosition = new Vector2(-130, 0);
        }
        else
        {
            txtType.GetComponent<RectTransform>().anchoredPosition = new Vector2(-232, 0);
        }
        txtType.transform.Find("TYPEM").gameObject.SetActive(false);


        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            txtOdds.transform.localPosition = new Vector3(-39, 18, 0);
        }
        // Sub-odds stay hidden unless the bet type ends up as 21 or 22.
        txtOdds.transform.Find("TextOdds1").gameObject.SetActive(false);
        txtOdds.transform.Find("TextOdds2").gameObject.SetActive(false);

        // F only marks a 2D bet when the string has three characters; M or R mark it at any
        // length.
        if ((num.Length == 3 && num.Contains("F")||(num.Contains("M") || num.Contains("R"))))
        {
            
            // The position letter is dropped, so "45R" is checked against a blocked number "45".
            curBet = num[0].ToString()+num[1].ToString();

            if (PlayerPrefs.GetInt("Screen") == 1)
            {
                txtType.GetComponent<RectTransform>().anchoredPosition = new Vector2(-130, 16);
            }
            else
            {
                txtType.GetComponent<RectTransform>().anchoredPosition = new Vector2(-232, 16);
            }
            txtType.transform.Find("TYPEM").gameObject.SetActive(true);
                txtType.text = "2D";
                // disc_2d is in ten-thousandths. For example, bet "100", multiple 2 and disc_2d
                // 1500 give a discount of 200 × 0.15 = 30, cast to a whole number.
                txtDiscount.text = CoinFormat.Grouped((long)(long.Parse(bet) * multiple * (oneProto.disc.disc_2d / 10000f)));
                // The subtotal is the stake times multiple minus the same truncated discount: 200
                // − 30 = 170 in the example above.
                txtSubtotal.text =CoinFormat.Grouped((long.Parse(bet) * multiple - (long)(long.Parse(bet) * multiple * oneProto.disc.disc_2d / 10000f)));

                // The suffix picks which two of the four slots carry the pair: F uses 0 and 1, M
                // uses 1 and 2, R uses 2 and 3. The other two slots are hidden.
                switch (num.Substring(num.Length - 1, 1))
                {
                    case "F":
                        txtType.transform.Find("TYPEM").GetComponent<Text>().text = LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_FRONT);
                        numsBtn[0].transform.Find("TextNum").GetComponent<Text>().text = num[0].ToString();
                        numsBtn[1].transform.Find("TextNum").GetComponent<Text>().text  =num[ 1].ToString();
                        numsBtn[2].transform.Find("TextNum").gameObject.SetActive(false);
                        numsBtn[3].transform.Find("TextNum").gameObject.SetActive(false);
                        numType = 3;
                        break;
                    case "M":
                        txtType.transform.Find("TYPEM").GetComponent<Text>().text = LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_MIDDLE1);
                        numsBtn[1].transform.Find("TextNum").GetComponent<Text>().text = num[0].ToString();
                        numsBtn[2].transform.Find("TextNum").GetComponent<Text>().text = num[1].ToString();
                        numsBtn[0].transform.Find("TextNum").gameObject.SetActive(false);
                        numsBtn[3].transform.Find("TextNum").gameObject.SetActive(false);
                        numType = 4;
                        break;
                    case "R":
                        txtType.transform.Find("TYPEM").GetComponent<Text>().text = LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_REAR);
                        numsBtn[2].transform.Find("TextNum").GetComponent<Text>().text = num[0].ToString();
                        numsBtn[3].transform.Find("TextNum").GetComponent<Text>().text = num[1].ToString();
                        numsBtn[0].transform.Find("TextNum").gameObject.SetActive(false);
                        numsBtn[1].transform.Find("TextNum").gameObject.SetActive(false);
                        numType = 5;
                        break;
                }
        }
        else if (num.Length == 3)
        {
            txtType.text = "3D";
            numsBtn[0].transform.Find("TextNum").gameObject.SetActive(false);
            numType = 2;
            txtDiscount.text = CoinFormat.Grouped((long)(long.Parse(bet) * multiple * oneProto.disc.disc_3d / 10000f));
            txtSubtotal.text = CoinFormat.Grouped((long.Parse(bet) * multiple - (long)(long.Parse(bet) * multiple * oneProto.disc.disc_3d / 10000f)));
        }
        else
        {
            txtType.text = "4D";
            numType = 1;
            long disCount = (long)(long.Parse(bet) *multiple* (oneProto.disc.disc_4d / 10000f));
            txtDiscount.text = CoinFormat.Grouped(disCount);
            txtSubtotal.text = CoinFormat.Grouped((long.Parse(bet) * multiple - disCount));
        }

        // This mode shifts the types to 21 (4D), 22 (3D) and 23..25 (2D), so a separate set of
        // odds entries applies.
        if (UIGame40Root.GetInstance().speace4D == 2)
        {
            numType += 20;
        }

        payBet.transform.Find("TextNum").GetComponent<Text>().text = bet;
        // On the first blocked entry whose betType and number match, BLOCK is shown and the method
        // returns, so neither normal nor special odds are written.
        if (curBet != string.Empty)
        {
            for (int i = 0; i < oneProto.blockNum.Length; i++)
            {
                if (numType == oneProto.blockNum[i].betType)
                {
                    for (int j = 0; j < oneProto.blockNum[i].detail.Length; j++)
                    {
                        if (curBet == oneProto.blockNum[i].detail[j].specalNum)
                        {
                            txtOdds.transform.Find("TextOdds1").gameObject.SetActive(false);
                            txtOdds.transform.Find("TextOdds2").gameObject.SetActive(false);
                            txtOdds.text = "BLOCK";
                            txtOdds.transform.localPosition = new Vector3(-39, 2, 0);
                            return;
                        }
                    }
                }
            }
        }
        // Only the first odds entry with a matching betType is used.
        for (int i = 0; i < oneProto.odds.Length; i++)
        {
            if (oneProto.odds[i].betType == numType)
            {
                // These types show three multipliers as text divided by 10000. For example, odds
                // 25000 becomes "2.5x".
                if (numType == 21 || numType == 22)
                {
                    txtOdds.text = oneProto.odds[i].odds / 10000f + "x";
                    txtOdds.transform.Find("TextOdds1").GetComponent<Text>().text = oneProto.odds[i].odds_1 / 10000f + "x";
                    txtOdds.transform.Find("TextOdds2").GetComponent<Text>().text = oneProto.odds[i].odds_2 / 10000f + "x";
                    txtOdds.transform.Find("TextOdds1").GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
                    txtOdds.transform.Find("TextOdds2").GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
                    txtOdds.alignment = TextAnchor.MiddleCenter;
                }
                else if (numType > 22)
                {
                    WriteAllCoinData.WriteCoin(txtOdds, oneProto.odds[i].odds);
                }
                else
                {
                    WriteAllCoinData.WriteCoin(txtOdds, oneProto.odds[i].odds);
                    // Keeps the current x position and resets y to 0.
                    txtOdds.transform.localPosition = new Vector3(txtOdds.transform.localPosition.x, 0, 0);
                }
                break;
            }
        }
        // Runs after the normal odds so a special per-number match overwrites them. It compares
        // against the raw num, including any position letter.
        ChangeA(oneProto, numType, num, txtOdds);
        // The two sub-odds texts look up their own special types: 28 and 29 for 4D, 26 and 27 for
        // 3D.
        if (numType == 21)
        {
            txtOdds.transform.Find("TextOdds1").gameObject.SetActive(true);
            txtOdds.transform.Find("TextOdds2").gameObject.SetActive(true);
            ChangeA(oneProto, 28, num, txtOdds.transform.Find("TextOdds1").GetComponent<Text>());
            ChangeA(oneProto, 29, num, txtOdds.transform.Find("TextOdds2").GetComponent<Text>());
        }
        else if (numType == 22)
        {
            txtOdds.transform.Find("TextOdds1").gameObject.SetActive(true);
            txtOdds.transform.Find("TextOdds2").gameObject.SetActive(true);
            ChangeA(oneProto, 26, num, txtOdds.transform.Find("TextOdds1").GetComponent<Text>());
            ChangeA(oneProto, 27, num, txtOdds.transform.Find("TextOdds2").GetComponent<Text>());
        }
    }
    public void Refush()
    {

    }
    void Update()
    {
   
    }
    void Start()
    {
     
    }

    /// <summary>
    /// Paired with OnEnable so that only one Close listener is attached at a time. Without the
    /// removal, each re-enable would add another and clearD would fire once per listener.
    /// </summary>
    void OnDisable()
    {
        btnClear.onClick.RemoveListener(Close);
    }

    /// <summary>
    /// Searches only the first specailOdds entry whose betType equals bType. If none of its details
    /// matches num, the text keeps whatever ChangeBet already wrote.
    /// </summary>
    void ChangeA(LotteryProto.oneRoom data, int bType, string num, Text odds)
    {
        
        for (int i = 0; i < data.specailOdds.Length; i++)
        {
            if (data.specailOdds[i].betType == bType)
            {
                for (int j = 0; j < data.specailOdds[i].detail.Length; j++)
                {
                    if (data.specailOdds[i].detail[j].specalNum == num)
                    {
                        WriteAllCoinData.WriteCoin(odds, data.specailOdds[i].detail[j].odds);
                        break;
                    }
                }
                break;
            }
        }
    }

    public void ReData()
    {
    }

    void CloseFlash()
    {
    }

    private void OnEnable()
    {
        btnClear.onClick.AddListener(Close);
    }

    private void Close()
    {
        clearD(curItemId);
    }
}
