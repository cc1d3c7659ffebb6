/*
 * Drives one row of a lottery bet slip: four digit slots and a stake button, each a Button whose
 * named child objects are switched on and off to show a highlight, a placeholder, a blinking hint
 * or the entered value. Clicking a button gives it focus through ClickType, which runs BtnFlashT
 * to restore the previously focused button and, for an empty value, starts the LoopFlash and
 * DownAni coroutines. Keypad input arrives through ChangeNum and ChangeBet, which write numBet or
 * curBet and move focus. They then call CountDown to classify the filled slots into a bet type, or
 * ChangeCountT to recompute discount and subtotal. Odds, discount rates and the multiplier are
 * pushed in from outside, and SendToServer, GetNumType and the Get...Jetton methods read the
 * accumulated state back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Focus is tracked by curBtn together with index; focusing the stake button leaves index at the
/// last digit slot.
/// </summary>
public class Game2Item : MonoBehaviour {

    #region 变量

    /// <summary>
    /// The digit-slot buttons, slot 0 first; OnEnable wires indices 0 to 3 and ChangeNum advances
    /// index by one into this array, so it needs at least four entries.
    /// </summary>
    [SerializeField]
    Button[] numsBtn;
    [SerializeField]
    Text txtType;
    [SerializeField]
    Text txtOdds;
    [SerializeField]
    Text txtDiscount;
    [SerializeField]
    Text txtSubtotal;
    [SerializeField]
    Button payBet;

    int curItemId;
    GameObject curBtn;
    /// <summary>
    /// Digit per slot, -1 meaning empty; for example {-1,3,7,-1} is a 2D middle bet that GetNumS
    /// renders as "37".
    /// </summary>
    int[] numBet=new int[]{-1,-1,-1,-1};
    /// <summary>
    /// Stake typed so far as a decimal string with no leading zero; empty means no stake, and the
    /// string is passed to long.Parse wherever a total is needed.
    /// </summary>
    string curBet=string.Empty;
    int curLuckNum;
    /// <summary>
    /// Digit that ChangeLuckNum avoids showing in a filled slot; ResetItem restores it to 9.
    /// </summary>
    int targetLuckNum=9;
    int numType;
    /// <summary>
    /// Discount rate copied from discT by CountDown, in parts per ten thousand: every total divides
    /// it by 10000, so 500 means 5%.
    /// </summary>
    float curDisNum;
    int multiple;

    /// <summary>
    /// Discount table stored by CacheDiscount; CountDown reads disc_4d, disc_3d or disc_2d from it.
    /// </summary>
    LotteryProto.roomDisc discT=new LotteryProto.roomDisc();

    int stopLucklyNum;

    bool isBlock;

    #endregion

    void Start()
    {
    }

    void Update()
    {
    }

    void OnEnable()
    {
        for (int i = 0; i < 4; i++)
        {
            int temI = i;
            // temI copies the loop variable so each listener keeps its own slot index rather than
            // the value i ends with.
            numsBtn[i].onClick.AddListener(delegate { ClickType(numsBtn[temI].transform,temI); });
        }
        // Listeners added here are removed in OnDisable, so disabling and re-enabling the row does
        // not stack duplicate handlers.
        payBet.onClick.AddListener(() => ClickType(payBet.transform));
    }

    #region 點選事件~~
    /// <summary>
    /// Focuses digit slot targetIndex; BtnFlashT runs before index is updated so that it restores
    /// the previous slot using the previous index.
    /// </summary>
    void ClickType(Transform targetBtn,int targetIndex)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.num;
        BtnFlashT(targetBtn);

        index = targetIndex;
        curBtn = targetBtn.gameObject;
        // A filled slot shows its digit; an empty one starts the blinking and random-digit
        // animation instead.
        if (numBet[targetIndex] != -1)
        {
            targetBtn.Find("TextS").gameObject.SetActive(false);
            targetBtn.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            targetBtn.Find("TextNum").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Focuses the stake button, using curBet rather than numBet to decide between showing the
    /// value and starting the blink.
    /// </summary>
    void ClickType(Transform targetBtn)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.bet;
        BtnFlashT(targetBtn);
        curBtn = targetBtn.gameObject;
        if (curBet != string.Empty)
        {
            targetBtn.Find("TextS").gameObject.SetActive(false);
            targetBtn.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            targetBtn.Find("TextNum").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Stops both animation coroutines, calls hjo, hjx and hjr with this row's id on UIGame40Root,
    /// and highlights nowBtn. If focus moves from a different button, that button is unhighlighted
    /// and its placeholder restored by name: "ButtonBet" is treated as the stake button, any other
    /// name as a digit slot.
    /// </summary>
    void BtnFlashT(Transform nowBtn)
    {
        StopCoroutine("LoopFlash");
        StopCoroutine("DownAni");
        UIGame40Root.GetInstance().hjo();
        UIGame40Root.GetInstance().hjx();
        UIGame40Root.GetInstance().hjr(curItemId);
        nowBtn.Find("ImageBg").gameObject.SetActive(true);
        nowBtn.Find("Texth").gameObject.SetActive(false);
        if (curBtn != nowBtn.gameObject && curBtn!=null)
        {
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            if (curBtn.name == "ButtonBet")
            {
                ChangeBetStateT(false);
                Debug.Log("上一个按钮是钱");
            }
            else
            {
                ChangeBetStateT(true);
                Debug.Log("上一个按钮是数字");
            }
        }
    }

    /// <summary>
    /// Acts on curBtn, which at this point is still the button losing focus. When its value is
    /// empty the placeholder Texth returns and TextS is hidden, otherwise only the placeholder
    /// stays hidden; isNum picks whether emptiness is read from numBet[index] or curBet.
    /// </summary>
    void ChangeBetStateT(bool isNum)
    {
        if (isNum)
        {
            if (numBet[index] == -1)
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
            }
            else
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(false);
            }
        }
        else
        {
            if (curBet == string.Empty)
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
            }
            else
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(false);
            }
        }
    }
    #endregion

    /// <summary>
    /// Stores the row id later passed to hjr and shows it one-based, e.g. itemId 0 gives the title
    /// "1.".
    /// </summary>
    public void InitItem(int itemId)
    {
        curItemId = itemId;
        transform.Find("TextTitle").GetComponent<Text>().text = curItemId + 1 + ".";

    }
    /// <summary>
    /// Classifies the filled slots, slot 0 first. All four gives 4D type 1, slots 1 to 3 give 3D
    /// type 2, slots 0 and 1 give 2D front type 3, slots 1 and 2 give 2D middle type 4, and slots 2
    /// and 3 give 2D rear type 5. Each 2D type uses disc_2d.
    /// </summary>
    void CountDown()
    {
        string numT = "N/A";
        numType = 0;
        curDisNum = 0;
        UIGame40Root.GetInstance().hjs(true);
        if (numBet[3] != -1 && numBet[2] != -1 && numBet[1] != -1 && numBet[0] != -1)
        {
            numT = "4D";
            numType = 1;
            curDisNum = discT.disc_4d;
            
            
        }
        else if (numBet[3] != -1 && numBet[2] != -1 && numBet[1] != -1 && numBet[0] == -1)
        {
            numT = "3D";
            numType = 2;
            curDisNum = discT.disc_3d;
            
        }
        else if (numBet[3] != -1 && numBet[2] != -1 && numBet[1] == -1 && numBet[0] == -1)
        {
            numT = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DREAR);
            numType = 5;
            curDisNum = discT.disc_2d;
            

        }
        else if (numBet[3] == -1 && numBet[2] != -1 && numBet[1] != -1 && numBet[0] == -1)
        {
            numT = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DMIDDLE);
            numType = 4;
            curDisNum = discT.disc_2d;
            
        }
        else if (numBet[3] == -1 && numBet[2] == -1 && numBet[1] != -1 && numBet[0] != -1)
        {
            numT = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DFRONT);
            numType = 3;
            curDisNum = discT.disc_2d;
        }
        else
        {
            // All slots empty: the type label goes back to its placeholder and the method returns
            // early, leaving numType 0 and skipping the totals refresh. Any other mix, such as
            // slots 0 and 2 only, calls hjs(false) and continues as N/A.
            if (numBet[0] == -1 && numBet[1] == -1 && numBet[2] == -1 && numBet[3] == -1)
            {
                txtType.GetComponent<Text>().enabled = false;
                txtType.transform.Find("Texth").gameObject.SetActive(true);
                return;
            }
            else
            {
                UIGame40Root.GetInstance().hjs(false);
            }
        }
        // Unrecognised patterns end with numType -1, so GetNumType returns -1 or 19.
        if (numT == "N/A")
        {
            numType = -1;
        }
        Debug.Log("当前的折扣为："+curDisNum+" 类型为："+numT+"  "+numType);
        // Totals are refreshed only when a stake exists, because long.Parse needs digits.
        if (curBet != string.Empty)
            ChangeCountT(curDisNum, long.Parse(curBet));
        txtType.GetComponent<Text>().enabled = true;
        txtType.transform.Find("Texth").gameObject.SetActive(false);
        txtType.text = numT;
        // The 2D labels come from LocManager, so the smaller font applies only when the returned
        // text contains "2D".
        if (numT.Contains("2D"))
        {
            txtType.fontSize = 20;
        }
        else
        {
            txtType.fontSize = 30;
        }
    }

    public int GetNumType()
    {
        // Adds 20 to the type unless speace4D is 1, e.g. a 3D bet gives 2 there and 22 otherwise;
        // SendToServer applies the same rule.
        return UIGame40Root.GetInstance().speace4D == 1 ? numType : numType + 20;

    }

    /// <summary>
    /// Concatenates filled digits in slot order, skipping empty slots, so {-1,3,7,-1} gives "37"
    /// and a row with no digits gives an empty string.
    /// </summary>
    public string GetNumS()
    {
        string str = string.Empty;
        for (int i = 0; i < numBet.Length; i++)
        {
            if (numBet[i] != -1)
            {
                str += numBet[i];
            }
        }
        return str;
    }

    /// <summary>
    /// Writes keypad digit num into the focused slot, or clears it when num is -1; without a
    /// focused button nothing happens.
    /// </summary>
    public void ChangeNum(int num)
    {
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            StopCoroutine("DownAni");
            numBet[index] = num;
            if (num != -1)
            {
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = num.ToString();
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
                // After a digit, focus advances: slot 3 passes to the stake button, any other slot
                // to the next one. ClickType's BtnFlashT then restores the slot just filled.
                if (index == 3)
                {
                    ClickType(payBet.transform);
                }
                else
                {
                    ClickType(numsBtn[index + 1].transform, index + 1);
                }
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
            }
            // CountDown runs after focus has moved, so the type label and totals reflect the new
            // digit.
            CountDown();
        }
    }

    /// <summary>
    /// Stake keypad input: -1 deletes the last character, and any other digit is appended while
    /// curBet is shorter than betCount, except that 0 cannot start the string. With betCount 3,
    /// "12" plus 5 gives "125", and a further digit is ignored.
    /// </summary>
    public void ChangeBet(int numN)
    {

        if (numN == -1)
        {
            if (curBet != string.Empty)
                curBet = curBet.Substring(0,curBet.Length-1);
        }
        else if(curBet == string.Empty&&numN!=0&&curBet.Length< UIGame40Root.GetInstance().betCount)
        {
            curBet += numN;
        }else if(curBet!=string.Empty&&curBet.Length< UIGame40Root.GetInstance().betCount)
        {
            curBet += numN;
        }
        // The display refresh applies to whichever button has focus; an emptied stake restarts the
        // blinking and passes 0 to ChangeCountT, which shows placeholders.
        if(curBtn!=null)
        {
        StopCoroutine("LoopFlash");
        StopCoroutine("DownAni");
            if (curBet != string.Empty)
            {
                Debug.Log("当前的折扣为：" + curDisNum + " 钱数为：" + curBet);
                ChangeCountT(curDisNum, long.Parse(curBet));
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
                ChangeCountT(curDisNum, 0);
            }
        }
    }

    /// <summary>
    /// Writes normalNum into the main odds text for type 1, TextOdds2 for type 2 and TextOdds3 for
    /// type 3; any other type changes nothing.
    /// </summary>
    public void ShowTextNum(int normalNum,int type)
    {
        switch (type)
        {
            case 1:
                WriteAllCoinData.WritedibetOdds(txtOdds, normalNum);
                break;
            case 2:
                WriteAllCoinData.WritedibetOdds(txtOdds.transform.Find("TextOdds2").GetComponent<Text>(), normalNum);
                break;
            case 3:
                WriteAllCoinData.WritedibetOdds(txtOdds.transform.Find("TextOdds3").GetComponent<Text>(), normalNum);
                break;   
        }
    }

    /// <summary>
    /// Clears the BLOCK state and shows the main odds. With speace4D 2 the offset is 20, and
    /// betType 21 or 22 switches to the raised layout that also shows odds_1 and odds_2. Every
    /// other case uses the single-value layout and hides the extra texts.
    /// </summary>
    public void ShowOdds(LotteryProto.roomOdds roomOdds)
    {
        isBlock = false;
        txtOdds.GetComponent<Text>().enabled = true;
        WriteAllCoinData.WritedibetOdds(txtOdds, roomOdds.odds);
        txtOdds.transform.Find("Texth").gameObject.SetActive(false);
        int typeOffset = UIGame40Root.GetInstance().speace4D != 2 ? 0 : 20;
        if (roomOdds.betType >= 1 + typeOffset && roomOdds.betType <= 2 + typeOffset && typeOffset == 20)
        {
            txtOdds.transform.localPosition = new Vector3(-33f, 20f, 0f);
            txtOdds.transform.Find("Texth").localPosition = new Vector3(0f, -3f, 0f);
            txtOdds.transform.Find("TextOdds2").gameObject.SetActive(true);
            txtOdds.transform.Find("TextOdds3").gameObject.SetActive(true);
            WriteAllCoinData.WritedibetOdds(txtOdds.transform.Find("TextOdds2").GetComponent<Text>(), roomOdds.odds_1);
            WriteAllCoinData.WritedibetOdds(txtOdds.transform.Find("TextOdds3").GetComponent<Text>(), roomOdds.odds_2);
        }
        else
        {
            txtOdds.transform.localPosition = new Vector3(-33f, 0f, 0f);
            txtOdds.transform.Find("Texth").localPosition = new Vector3(0f, 17f, 0f);
            txtOdds.transform.Find("TextOdds2").gameObject.SetActive(false);
            txtOdds.transform.Find("TextOdds3").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Marks the row blocked, as reported by GetBlockState, until the next ShowOdds clears it.
    /// </summary>
    public void OnBlockT()
    {
        isBlock = true;
        txtOdds.text = "BLOCK";
        txtOdds.transform.Find("TextOdds2").gameObject.SetActive(false);
        txtOdds.transform.Find("TextOdds3").gameObject.SetActive(false);
    }


    /// <summary>
    /// The multiplier used by GetBetJetton, GetDiscountJetton, GetActualJetton and SendToServer.
    /// </summary>
    public void ShowMultiple(int multiple)
    {
        this.multiple = multiple;
    }
    public bool GetBlockState()
    {
        return isBlock;
    }

    public void CacheDiscount(LotteryProto.roomDisc roomDisc)
    {
        discT = roomDisc;
    }

    #region 没有數據時ＵＩ設定　ＢＬＯＣＫ　＝　Ｔｅｘｔｈ　＝　Ｔｅｘｔｓ　＝　超時連線處理
    /// <summary>
    /// Hides the odds, discount and subtotal values and shows their placeholders; TextHT does the
    /// same and is the one ResetItem calls.
    /// </summary>
    public void BlockStateT()
    {
        txtOdds.GetComponent<Text>().enabled = false;
        txtOdds.transform.Find("TextOdds2").gameObject.SetActive(false);
        txtOdds.transform.Find("TextOdds3").gameObject.SetActive(false);
        txtOdds.transform.Find("Texth").gameObject.SetActive(true);
        transform.Find("TextDis").GetComponent<Text>().enabled = false;
        transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
        transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
        transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;

        

    }
    public void TextHT()
    {
        txtOdds.GetComponent<Text>().enabled = false;
        txtOdds.transform.Find("TextOdds2").gameObject.SetActive(false);
        txtOdds.transform.Find("TextOdds3").gameObject.SetActive(false);
        txtOdds.transform.Find("Texth").gameObject.SetActive(true);
        transform.Find("TextDis").GetComponent<Text>().enabled = false;
        transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
        transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
        transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
    }
    /// <summary>
    /// Returns the same digit string as GetNumS.
    /// </summary>
    public string SaveBets()
    {
        string str = string.Empty;
        for (int i = 0; i < numBet.Length; i++)
        {
            if (numBet[i] != -1)
            {
                str += numBet[i];
            }
        }
        return str;

    }
    #endregion

    /// <summary>
    /// Returns the row to its empty state: every slot and the stake button show only placeholders,
    /// animations stop, index becomes -1 and the stake is cleared. curDisNum, multiple, discT and
    /// isBlock keep their values.
    /// </summary>
    public void ResetItem()
    {
        for (int i = 0; i < numsBtn.Length; i++)
        {
            numBet[i] = -1;
            numsBtn[i].transform.Find("ImageBg").gameObject.SetActive(false);
            numsBtn[i].transform.Find("TextS").gameObject.SetActive(false);
            numsBtn[i].transform.Find("TextNum").gameObject.SetActive(false);
            numsBtn[i].transform.Find("Texth").gameObject.SetActive(true);
        }
        txtType.GetComponent<Text>().enabled = false;
        txtType.transform.Find("Texth").gameObject.SetActive(true);
        txtOdds.GetComponent<Text>().enabled = false;
        txtOdds.transform.Find("Texth").gameObject.SetActive(true);
        payBet.transform.Find("ImageBg").gameObject.SetActive(false);
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        payBet.transform.Find("TextNum").gameObject.SetActive(false);
        payBet.transform.Find("Texth").gameObject.SetActive(true);
        TextHT();
        StopCoroutine("LoopFlash");
        StopCoroutine("DownAni");
        curBtn = null;
        index = -1;
        for (int i = 0; i < numBet.Length; i++)
        {
            numBet[i] = -1;
        }
        curBet = string.Empty;
        curLuckNum = 0;
        targetLuckNum = 9;
        numType = 0;
    }

    /// <summary>
    /// betCount is multiplied by 1000 and num is read per ten thousand. For betCount 2 and num 1500
    /// the discount is 2000 × 0.15 = 300 and the subtotal 1700; a stake of 0 or less swaps both
    /// texts for placeholders.
    /// </summary>
    void ChangeCountT(float num,long betCount)
    {
        txtSubtotal.text =CoinFormat.Grouped((long) (betCount*1000-betCount * 1000 *(num/10000)));
        txtDiscount.text = CoinFormat.Grouped((long)(betCount *1000*(num / 10000)));
        if(betCount<=0)
        {
            transform.Find("TextDis").GetComponent<Text>().enabled = false;
            transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
            transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
            transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
        }
        else
        {
            transform.Find("TextDis").GetComponent<Text>().enabled = true;
            transform.Find("TextSubtotal").GetComponent<Text>().enabled = true;
            transform.Find("TextDis/Texth").GetComponent<Text>().enabled = false;
            transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = false;
        }

    }

    /// <summary>
    /// Stake times multiplier, or 0 when no stake has been entered.
    /// </summary>
    public long GetBetJetton()
    {
        if (curBet == string.Empty)
        {
            return 0;
        }
        return long.Parse(curBet) * multiple;
    }

    /// <summary>
    /// Expects a non-empty curBet; for stake 10, multiple 3 and curDisNum 500, 30 × 0.05 = 1.5
    /// truncates to 1.
    /// </summary>
    public long GetDiscountJetton()
    {
        return (long)(long.Parse(curBet) * multiple * (curDisNum / 10000));
    }

    /// <summary>
    /// Truncated on its own: with stake 10, multiple 3 and curDisNum 500, 30 − 1.5 = 28.5 gives 28.
    /// </summary>
    public long GetActualJetton()
    {
        return (long)(long.Parse(curBet) * multiple - long.Parse(curBet) * multiple * (curDisNum / 10000));
    }
    
    /// <summary>
    /// Builds the bet record and expects curBet to hold digits. roomType is curGameId when that is
    /// 4 or more, otherwise speace4D. betType follows the GetNumType rule, betNumber is the GetNumS
    /// string, and disc is curDisNum truncated to int.
    /// </summary>
    public LotteryProto.oneBet SendToServer()
    {
        LotteryProto.oneBet serverData = new LotteryProto.oneBet();
        serverData.countryType = UIGame40Root.GetInstance().curCountryId;
        if (UIGame40Root.GetInstance().curGameId >= 4)
        {
            serverData.roomType = UIGame40Root.GetInstance().curGameId;
        }
        else
        {
            serverData.roomType = UIGame40Root.GetInstance().speace4D;
        }
        

        if (UIGame40Root.GetInstance().speace4D == 1)
        {
            serverData.betType = numType;
        }
        else
        {
            serverData.betType = numType+20;
        }
        string strN= string.Empty;
        for (int i = 0; i < numBet.Length; i++)
        {
            if (numBet[i] != -1)
            {
                strN += numBet[i];
            }
        }
        
        serverData.betNumber = strN;
        serverData.disc = (int)curDisNum;
        serverData.betJetton = long.Parse(curBet)*multiple;
        serverData.betType_2 = 0;

        // Same formula as GetActualJetton, computed in float before being truncated to long.
        float doubleN = (long.Parse(curBet)*multiple) - (long.Parse(curBet)*multiple) * (curDisNum/10000);
        serverData.betActualJetton =(long)doubleN;
        Debug.Log("当前传入服务器真实的钱数为："+doubleN);
        return serverData;
    }

    /// <summary>
    /// Toggles the focused button's TextS every 0.7 s and reads curBtn at each step. It must
    /// therefore be stopped before focus changes, as BtnFlashT, ChangeNum, ChangeBet and OnRecord
    /// do.
    /// </summary>
    IEnumerator DownAni()
    {
        curBtn.transform.Find("TextS").gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        curBtn.transform.Find("TextS").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.7f);
        StartCoroutine("DownAni");
    }
    IEnumerator LoopFlash()
    {
        // DownAni blinks TextS beside this loop and restarts itself every 1.4 s.
        // StopCoroutine("LoopFlash") stops every instance started by name; a pending DownAni is
        // stopped with it, or it would restart the blink on a slot that has lost focus.
        StartCoroutine("DownAni");
        while (true)
        {
            // Every 0.4 s the CalendarAni on the focused button's child "GameObject" plays the
            // digit ChangeLuckNum picks.
            ChangeLuckNum();

            curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().PlayFlash(curLuckNum);

            
            yield return new WaitForSeconds(0.4f);
        }
    }

    /// <summary>
    /// An empty slot shows a random digit; Random.Range with int bounds excludes the maximum, so 0
    /// to 8. A filled slot shows its own digit unless it equals targetLuckNum: with the default 9,
    /// digit 9 shows as 8, and a target of 0 would turn 0 into 9.
    /// </summary>
    void ChangeLuckNum()
    {
        if (numBet[index] == -1)
        {
            curLuckNum = Random.Range(0, 9);
        }
        else
        {
            curLuckNum = numBet[index];
            if (curLuckNum == targetLuckNum)
            {
                if (curLuckNum != 0)
                {
                    curLuckNum--;
                }
                else
                {
                    curLuckNum = 9;
                }
            }
        }
    }

    #region tmp

    /// <summary>
    /// Focused digit slot, -1 when none; ChangeBetStateT, ChangeLuckNum and StopLuckyNum index
    /// numBet with it.
    /// </summary>
    int index=-1;

    private void OnDisable()
    {
        for (int i = 0; i < 4; i++)
        {
          numsBtn[i].onClick.RemoveAllListeners();
        }
        payBet.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// Drops focus: stops animations, removes the highlight, restores the placeholder when the
    /// focused digit slot or stake is empty, then clears index and curBtn.
    /// </summary>
    public void OnRecord()
    {
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            StopCoroutine("DownAni");
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);

            if (index!=-1 && numBet[index] == -1 && curBtn.name != "ButtonBet")
            {
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
            }
            else if (curBet == string.Empty && curBtn.name == "ButtonBet")
            {
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
            }
            index = -1;
            curBtn = null;

        }
    }
    /// <summary>
    /// Stops the CalendarAni on the focused button; curBtn must be set.
    /// </summary>
    public void pennyKong()
    {


        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().Stop();
    }

    /// <summary>
    /// Runs the calendar from the slot's digit, or 0 if the slot is empty, to target. A target
    /// equal to the start is moved on: 0 becomes 1, 9 becomes 0, and any other value goes up by
    /// one, so start 4 with target 4 runs from 4 to 5. The final target is kept in stopLucklyNum.
    /// </summary>
    public void StopLuckyNum(int target)
    {
        int startN = 0;
        if (numBet[index] != -1)
        {
            startN = numBet[index];
        }
        if (startN == target)
        {
            if (target == 0)
            {
                target = 1;
            }else if (target == 9)
            {
                target = 0;
            }
            else
            {
                target++;
                
            }
            
        }
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().StartCalendar(startN, target);
        stopLucklyNum = target;

    }
    //取得目類型的號碼
    public int GetNumIndex()
    {
        // Same rule as GetNumType: numType unchanged when speace4D is 1, otherwise plus 20.
        return UIGame40Root.GetInstance().speace4D==1 ? numType : numType + 20;
    }

    #endregion
}
