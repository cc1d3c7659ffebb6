/*
 * Fills one row of a 2D bet list. SetupBet or ShowBetDetails takes a row id, a bet amount string,
 * a two-digit number string, a position index and room data. It writes the type label, the bet
 * amount, the odds, the discount and the subtotal, and shows the two digits in the slots for the
 * chosen position. The odds are looked up by a bet type code built from the room-wide speace4D
 * value plus the position. Later special-odds lookups for the exact number overwrite the plain
 * odds text. The Clear button sends the row id back through the clearD delegate.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game4Item : MonoBehaviour
{
    /// <summary>
    /// The owner gets the row's curItemId, so it can tell which row's Clear button was pressed.
    /// </summary>
    public delegate void ClearCallback(int id);
    public ClearCallback clearD;
    /// <summary>
    /// The slot loops read indexes 0 to 3, so at least four buttons must be assigned, each with a
    /// child named TextNum.
    /// </summary>
    [SerializeField]
    Button[] numsBtn; //[0, 1, 2]  [0, 1, 2, 3]
    [SerializeField]
    Text txtType;
    [SerializeField]
    Text txtOdds;//赔率   [0, 1, 2]   [0, 1, 2, 3]
    [SerializeField]
    Text txtDiscount;//折扣      [0, 1, 2]     [0, 1, 2, 3]
    [SerializeField]
    Text txtSubtotal;//小计    [0, 1, 2]   [0, 1, 2, 3]
    [SerializeField]
    Button payBet;//下注按钮   [0, 1, 2]  [0, 1, 2, 3]
    [SerializeField]
    Button btnClear;
    [HideInInspector]
    public int curItemId = 0;
    bool openFlash = false;
    GameObject curBtn;
    int index = -1;
    int curLuckNum = 0;
    int[] numBet = { -1, -1, -1, -1 };
    string curBet = string.Empty;
    int multiple;

    int targetLuckNum = 9; //挑选目标数字
    string numType = string.Empty;//当前选择的类型


    /// <summary>
    /// Invokes clearD with no null check, so the owner must assign clearD before the Clear button
    /// can be clicked.
    /// </summary>
    void clickClearHandle()
    {
        clearD(curItemId);
    }
    /// <summary>
    /// Uses the first odds entry whose betType matches and ignores the rest. If none match, the
    /// odds, discount and subtotal texts keep their old values.
    /// </summary>
    void setOdds(LotteryProto.oneRoom infoHead, int type)
    {
        for (int i = 0; i < infoHead.odds.Length; i++)
        {
            if (infoHead.odds[i].betType == type)
            {
				Debug.Log("当前我的钱为 ：" + curBet+ " 当前的DISC ：" + infoHead.disc.disc_2d);
                WriteAllCoinData.WritedibetOdds(txtOdds, infoHead.odds[i].odds);
                // curBet must parse as a whole number, or long.Parse throws. Example: bet "100",
                // multiple 2, disc_2d 1500 gives 200 * 0.15 = 30 as the discount.
                txtDiscount.text = CoinFormat.Grouped((long)((long.Parse(curBet) * infoHead.multiple) * (infoHead.disc.disc_2d / 10000f)));
                // With the same numbers, the subtotal is 200 * (1 - 0.15) = 170. Both results are
                // cast to long, so any fraction is truncated before grouping.
                txtSubtotal.text = CoinFormat.Grouped((long)((long.Parse(curBet) * infoHead.multiple) * (1f - infoHead.disc.disc_2d / 10000f))); 
                break;
            }
        }
    }

    void Start()
    {
  
    }

    /// <summary>
    /// Adding the listener here and removing it in OnDisable keeps exactly one registration for
    /// each enabled period, even when the row object is reused.
    /// </summary>
    void OnEnable()
    {
        btnClear.onClick.AddListener(clickClearHandle);
    }
    /// <summary>
    /// type must hold at least two characters, because its first two are written into the digit
    /// slots at the end.
    /// </summary>
    public void SetupBet(int id, string bet, string type, int nowType, LotteryProto.oneRoom info)
    {
        curItemId = id;
        multiple = info.multiple;
        Debug.Log("当前ID为: " + (id + 1) + " 当前数字为：" + type);
        // When the stored Screen preference is 1, the type label is moved to a fixed position for
        // that layout. Otherwise its current position is kept.
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            RectTransform rect1 = txtType.GetComponent<RectTransform>();
            rect1.anchoredPosition = new Vector2(-110 + -20, 16);
        }
        txtType.transform.Find("TYPEM").gameObject.SetActive(true);
        txtType.text = "2D";
        curBet = bet;
        payBet.transform.Find("TextNum").GetComponent<Text>().text = bet;
        // The code is the sum of a base and an offset. The base is 20 when speace4D is 2 and 0
        // otherwise. The offset is 3, 4 or 5 for positions 0, 1 or 2. Example: speace4D 2 with
        // nowType 1 gives 24.
        int curNeedType = 0;
        if (UIGame40Root.GetInstance().speace4D == 2)
        {
            curNeedType += 20;
        }
        // Any other nowType only logs an error and adds no offset, so the code stays 0 or 20.
        switch (nowType)
        {
            case 0:
                txtType.transform.Find("TYPEM").GetComponent<Text>().text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_FRONT);
                curNeedType += 3;
                break;
            case 1:
                txtType.transform.Find("TYPEM").GetComponent<Text>().text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_MIDDLE1);
                curNeedType += 4;
                break;
            case 2:
                txtType.transform.Find("TYPEM").GetComponent<Text>().text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_REAR);
                curNeedType += 5;
                break;
            default:
                Debug.LogError("当前选择的类型不对");
                break;

        }
        // This call must come first. It also fills the discount and subtotal, and the special-odds
        // steps after it may replace only the odds text.
        setOdds(info, curNeedType);
        // Searches the special-odds group for this bet type and the exact digit string. A match
        // overwrites the plain odds just written, and a miss leaves them in place.
        for (int i = 0; i < info.specailOdds.Length; i++)
        {
            if (info.specailOdds[i].betType == curNeedType)
            {
                for (int k = 0; k < info.specailOdds[i].detail.Length; k++)
                {
                    if (info.specailOdds[i].detail[k].specalNum == type)
                    {
                        WriteAllCoinData.WritedibetOdds(txtOdds, info.specailOdds[i].detail[k].odds);
                        break;
                    }
                }
                break;
            }
        }
        // Runs the same group and number lookup through the shared helper, writing to txtOdds
        // again.
        setSpecailOdds(info, curNeedType, type, txtOdds);
        // For these two codes, two extra child texts are shown and filled from the special odds of
        // other bet types for the same number.
        if (curNeedType == 21)
        {
            txtOdds.transform.Find("TextOdds1").gameObject.SetActive(true);
            txtOdds.transform.Find("TextOdds2").gameObject.SetActive(true);
            setSpecailOdds(info, 28, type, txtOdds.transform.Find("TextOdds1").GetComponent<Text>());
            setSpecailOdds(info, 29, type, txtOdds.transform.Find("TextOdds2").GetComponent<Text>());
        } else if (curNeedType == 22)
        {
            txtOdds.transform.Find("TextOdds1").gameObject.SetActive(true);
            txtOdds.transform.Find("TextOdds2").gameObject.SetActive(true);
            setSpecailOdds(info, 26, type, txtOdds.transform.Find("TextOdds1").GetComponent<Text>());
            setSpecailOdds(info, 27, type, txtOdds.transform.Find("TextOdds2").GetComponent<Text>());
        }

        // Hides every digit slot first, so digits from an earlier setup on this row do not stay
        // visible.
        for (int i = 0; i < 4; i++)
        {
            numsBtn[i].transform.Find("TextNum").gameObject.SetActive(false);
        }
        // Shows the two digits starting at slot nowType. Example: nowType 2 with type "47" puts 4
        // in slot 2 and 7 in slot 3.
        for (int i = 0; i < 2; i++)
        {
            numsBtn[i + nowType].transform.Find("TextNum").GetComponent<Text>().text = type[i].ToString();
            numsBtn[i + nowType].transform.Find("TextNum").gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Writes to the given Text, which lets one lookup fill txtOdds or either extra odds text. Only
    /// the first matching group is searched. If the number is not found in it, nothing is written.
    /// </summary>
    private void setSpecailOdds(LotteryProto.oneRoom infoHead, int type, string num, Text txt)
    {
        for (int i = 0; i < infoHead.specailOdds.Length; i++)
        {
            if (infoHead.specailOdds[i].betType == type)
            {
                for (int k = 0; k < infoHead.specailOdds[i].detail.Length; k++)
                {
                    if (infoHead.specailOdds[i].detail[k].specalNum == num)
                    {
                        WriteAllCoinData.WritedibetOdds(txt, infoHead.specailOdds[i].detail[k].odds);
                        break;
                    }
                }
                break;
            }
        }
    }
    /// <summary>
    /// Does the same as the button handler and reports this row's id through clearD.
    /// </summary>
    void clearThis()
    {
        clearD(curItemId);
    }

    /// <summary>
    /// Pairs with OnEnable, so a disabled row no longer answers clicks on Clear.
    /// </summary>
    private void OnDisable()
    {
        btnClear.onClick.RemoveListener(clickClearHandle);
    }
    /// <summary>
    /// Removes the Clear handler by hand. RemoveListener does nothing if the handler is not
    /// currently registered.
    /// </summary>
    void nowListernRemove()
    {
        btnClear.onClick.RemoveListener(clickClearHandle);
    }

    void nowListern()
    {

    }
    void nowListernRemoveIteam()
    {

    }
    /// <summary>
    /// Adds the Clear handler by hand, separately from the add in OnEnable.
    /// </summary>
    void nowListernAdd()
    {
        btnClear.onClick.AddListener(clickClearHandle);
    }
    void Update()
    {
    }
    /// <summary>
    /// Same lookup as setSpecailOdds: the first group with a matching betType, then the first
    /// detail whose specalNum equals num.
    /// </summary>
    private void setSpecailOddsIn(LotteryProto.oneRoom infoHead, int type, string num, Text txt)
    {
        for (int i = 0; i < infoHead.specailOdds.Length; i++)
        {
            if (infoHead.specailOdds[i].betType == type)
            {
                for (int k = 0; k < infoHead.specailOdds[i].detail.Length; k++)
                {
                    if (infoHead.specailOdds[i].detail[k].specalNum == num)
                    {
                        WriteAllCoinData.WritedibetOdds(txt, infoHead.specailOdds[i].detail[k].odds);
                        break;
                    }
                }
                break;
            }
        }
    }
    /// <summary>
    /// Same lookup and discount math as setOdds, and it also writes to txtOdds, txtDiscount and
    /// txtSubtotal.
    /// </summary>
    private void setOddsIn(LotteryProto.oneRoom infoHead, int type)
    {
        for (int i = 0; i < infoHead.odds.Length; i++)
        {
            if (infoHead.odds[i].betType == type)
            {
                Debug.Log("当前我的钱为 ：" + curBet + " 当前的DISC ：" + infoHead.disc.disc_2d);
                WriteAllCoinData.WritedibetOdds(txtOdds, infoHead.odds[i].odds);
                txtDiscount.text = CoinFormat.Grouped((long)((long.Parse(curBet) * infoHead.multiple) * (infoHead.disc.disc_2d / 10000f)));
                txtSubtotal.text = CoinFormat.Grouped((long)((long.Parse(curBet) * infoHead.multiple) * (1f - infoHead.disc.disc_2d / 10000f)));
                break;
            }
        }
    }
    /// <summary>
    /// Carries out the same steps as SetupBet with the same inputs, so the same row layout and odds
    /// result.
    /// </summary>
    public void ShowBetDetails(int id, string bet, string type, int nowType, LotteryProto.oneRoom info)
    {
        curItemId = id;
        multiple = info.multiple;
        Debug.Log("当前ID为: " + (id + 1) + " 当前数字为：" + type);

        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            RectTransform rect1 = txtType.GetComponent<RectTransform>();
            rect1.anchoredPosition = new Vector2(-110 + -20, 16);
        }
        txtType.transform.Find("TYPEM").gameObject.SetActive(true);
        txtType.text = "2D";
        curBet = bet;
        payBet.transform.Find("TextNum").GetComponent<Text>().text = bet;
        int curNeedType = 0;
        if (UIGame40Root.GetInstance().speace4D == 2)
        {
            curNeedType += 20;
        }
        switch (nowType)
        {
            case 0:
                txtType.transform.Find("TYPEM").GetComponent<Text>().text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_FRONT);
                curNeedType += 3;
                break;
            case 1:
                txtType.transform.Find("TYPEM").GetComponent<Text>().text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_MIDDLE1);
                curNeedType += 4;
                break;
            case 2:
                txtType.transform.Find("TYPEM").GetComponent<Text>().text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_REAR);
                curNeedType += 5;
                break;
            default:
                Debug.LogError("当前选择的类型不对");
                break;

        }
        // The plain odds and the discount and subtotal are written here, before the special-odds
        // steps below can replace the odds text.
        setOdds(info, curNeedType);
        for (int i = 0; i < info.specailOdds.Length; i++)
        {
            if (info.specailOdds[i].betType == curNeedType)
            {
                for (int k = 0; k < info.specailOdds[i].detail.Length; k++)
                {
                    if (info.specailOdds[i].detail[k].specalNum == type)
                    {
                        WriteAllCoinData.WritedibetOdds(txtOdds, info.specailOdds[i].detail[k].odds);
                        break;
                    }
                }
                break;
            }
        }
        setSpecailOdds(info, curNeedType, type, txtOdds);
        if (curNeedType == 21)
        {
            txtOdds.transform.Find("TextOdds1").gameObject.SetActive(true);
            txtOdds.transform.Find("TextOdds2").gameObject.SetActive(true);
            setSpecailOdds(info, 28, type, txtOdds.transform.Find("TextOdds1").GetComponent<Text>());
            setSpecailOdds(info, 29, type, txtOdds.transform.Find("TextOdds2").GetComponent<Text>());
        }
        else if (curNeedType == 22)
        {
            txtOdds.transform.Find("TextOdds1").gameObject.SetActive(true);
            txtOdds.transform.Find("TextOdds2").gameObject.SetActive(true);
            setSpecailOdds(info, 26, type, txtOdds.transform.Find("TextOdds1").GetComponent<Text>());
            setSpecailOdds(info, 27, type, txtOdds.transform.Find("TextOdds2").GetComponent<Text>());
        }
        for (int i = 0; i < 4; i++)
        {
            numsBtn[i].transform.Find("TextNum").gameObject.SetActive(false);
        }
        for (int i = 0; i < 2; i++)
        {
            numsBtn[i + nowType].transform.Find("TextNum").GetComponent<Text>().text = type[i].ToString();
            numsBtn[i + nowType].transform.Find("TextNum").gameObject.SetActive(true);
        }
    }

}
