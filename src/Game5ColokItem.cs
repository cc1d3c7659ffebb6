/*
 * Drives one row of a four-position digit bet, where the player selects one of four position
 * buttons or the amount button and an external keypad fills the selection through SetNumber (one
 * digit) or Num (amount keystrokes). The selected button is held in curBtn, and for digit buttons
 * its slot is held in index. While the selection is empty, its TextS child blinks through the
 * LoopFlash coroutine, which is always started and stopped by name. Once one position holds a
 * digit, GetDiscount derives the bet type and discount rate that PayValue uses to show discount
 * and subtotal. GetThisClass and the cost getters read the row back scaled by multiple, and
 * ReSetThisClass returns everything to the empty state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LotteryProto;

/// <summary>
/// Buttons are expected to have children named ImageBg, TextS, TextNum and Texth, and digit buttons
/// also ImageMask and GameObject (the latter carrying CalendarAni); Transform.Find returns null for
/// a missing name, so a renamed child throws at its first access.
/// </summary>
public class Game5ColokItem : MonoBehaviour
{
    /// <summary>
    /// 四个数字按钮
    /// </summary>
    [SerializeField]
    Button[] numsBtn;
    /// <summary>
    /// 赌注类型
    /// </summary>
    [SerializeField]
    Text txtType;
    /// <summary>
    /// 赔率
    /// </summary>
    [SerializeField]
    Text txtOdds;
    /// <summary>
    /// 折扣
    /// </summary>
    [SerializeField]
    Text txtDiscount;
    /// <summary>
    /// 小计
    /// </summary>
    [SerializeField]
    Text txtSubtotal;
    /// <summary>
    /// 押注按钮
    /// </summary>
    [SerializeField]
    Button payBet;
    /// <summary>
    /// 上层传入的序列ID
    /// </summary>
    [HideInInspector]
    public int curItemId = 0;

    bool openFlash;
    //当前正在操作的按钮
    GameObject curBtn;
    int curLuckNum = 0;
    int numType;
    /// <summary>
    /// Discount rate in parts per 10000, set by GetDiscount; 500 means 5%.
    /// </summary>
    float curDisNum;
    /// <summary>
    /// Stop value for the reel animation after SetLuckNum has adjusted it.
    /// </summary>
    int stopLucklyNum;
    /// <summary>
    /// Factor applied to the typed amount in GetThisClass and the cost getters; it stays 0 until
    /// AddMulitple is called, and those amounts are then 0.
    /// </summary>
    int multiple;
    //数据字段
    int index = -1;
    /// <summary>
    /// One digit per position, with -1 meaning empty; slots line up with numsBtn by index.
    /// </summary>
    int[] numBet = new int[] { -1, -1, -1, -1 };
    /// <summary>
    /// Typed amount kept as digits so Num can append or remove one keystroke at a time; empty means
    /// no amount.
    /// </summary>
    string curBet = string.Empty;
    int targetLuckNum = 9;
    //折扣集合
    roomDisc discT = new roomDisc();

    //按钮监听
    void OnEnable()
    {
        for (int i = 0; i < 4; i++)
        {
            // Copies the loop variable so each listener keeps its own position; a lambda capturing
            // i directly would share the one loop variable and see 4 when clicked.
            int a = i;
            numsBtn[i].onClick.AddListener(delegate { ChoseNum(numsBtn[a].transform, a); });
        }
        payBet.onClick.AddListener(OnClickPayBet);
    }

    void OnDisable()
    {
        for (int i = 0; i < 4; i++)
        {
            // Removing all listeners here pairs with OnEnable, so re-enabling the row does not
            // register the same handlers twice.
            numsBtn[i].onClick.RemoveAllListeners();
        }
        payBet.onClick.RemoveAllListeners();
    }

    void Start()
    {
    }

    void Update()
    {
    }

    void OnClickPayBet()
    {
        ChoseBet(payBet.transform);
    }

    private System.Collections.IEnumerator LoopFlash()
    {
        // One WaitForSeconds is reused for both halves, giving a 1.4 s blink cycle.
        var waitSeconds = new WaitForSeconds(0.7f);
        while (true)
        {
            // curBtn is read on every half-cycle, so the blink follows whichever button is current
            // when the coroutine wakes.
            curBtn.transform.Find("TextS").gameObject.SetActive(true);
            yield return waitSeconds;
            curBtn.transform.Find("TextS").gameObject.SetActive(false);
            yield return waitSeconds;
        }
    }

    //主方法-------------------------------------------------------------------------------------------------------------------
    //设置值
    public void SetUp(int a)
    {
        this.curItemId = a;
        // The title is 1-based, e.g. curItemId 0 shows "1.".
        this.transform.Find("TextTitle").GetComponent<Text>().text = (curItemId + 1) + ".";
    }
    //获取赔率
    public void GetOdds(int b)
    {
        WriteAllCoinData.WritedibetOdds(txtOdds, b);
        txtOdds.GetComponent<Text>().enabled = true;
        // Hides the Texth placeholder once the odds text has been written.
        txtOdds.transform.Find("Texth").gameObject.SetActive(false);
    }

    void PayValue(float dixcountNum, int curBetNum)
    {
        Debug.Log("当前的：" + dixcountNum + "  当前押注的钱数为" + curBetNum);
        // With no bet type (numType 0, no digit chosen), the labels are left as they were.
        if (numType == 0)
        {
            Debug.Log("需要写入当前的类型");
            return;
        }
        //写入小计和折扣
        txtSubtotal.text = CoinFormat.Grouped((int)((1000 * curBetNum) - (1000 * curBetNum * (dixcountNum / 10000f))));
        txtDiscount.text = CoinFormat.Grouped((int)((1000 * curBetNum) * (dixcountNum / 10000f)));
        // A zero amount swaps the figures for their Texth placeholders; Num passes 0 when the
        // amount is erased.
        if (curBetNum == 0)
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

    //获取编号
    public int GetCountType()
    {
        return numType;
    }
    //设置折扣
    public void SetDiscounntInfo(roomDisc a)
    {
        discT = a;
    }

    //初始化
    public void ReSetThisClass()
    {
        // numsBtn must hold four buttons to match numBet and the fixed four-step loops in OnEnable
        // and OnDisable.
        for (int i = 0; i < numsBtn.Length; i++)
        {
            // Slots are cleared before SetNumBtnInterable(false) below, which touches only empty
            // slots, so every button ends up unmasked and enabled.
            numBet[i] = -1;
            numsBtn[i].transform.Find("ImageBg").gameObject.SetActive(false);
            numsBtn[i].transform.Find("TextS").gameObject.SetActive(false);
            numsBtn[i].transform.Find("TextNum").gameObject.SetActive(false);
            numsBtn[i].transform.Find("ImageMask").gameObject.SetActive(false);
            numsBtn[i].transform.Find("GameObject").gameObject.SetActive(false);
            numsBtn[i].transform.Find("Texth").gameObject.SetActive(true);
        }
        txtType.GetComponent<Text>().enabled = false;
        txtType.transform.Find("Texth").gameObject.SetActive(true);
        txtOdds.GetComponent<Text>().enabled = false;
        txtOdds.transform.Find("Texth").gameObject.SetActive(true);
        //重置押注按键
        payBet.transform.Find("ImageBg").gameObject.SetActive(false);
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        payBet.transform.Find("TextNum").gameObject.SetActive(false);
        payBet.transform.Find("Texth").gameObject.SetActive(true);
        PayValueNoBet();
        SetNumBtnInterable(false);
        openFlash = false;
        curBtn = null;
        index = -1;
        for (int i = 0; i < numBet.Length; i++)
        {
            numBet[i] = -1;
        }
        curBet = string.Empty;
        curLuckNum = 0;
        targetLuckNum = 9;
        // numType 0 marks the row as having no bet type, which PayValue and GetThisClass rely on.
        numType = 0;
    }

    //隐藏赔率、折扣和小计
    public void PayValueNoBet()
    {
        txtOdds.GetComponent<Text>().enabled = false;
        txtOdds.transform.Find("Texth").gameObject.SetActive(true);
        transform.Find("TextDis").GetComponent<Text>().enabled = false;
        transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
        transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
        transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
    }

    //获取押注数据
    public oneBet GetThisClass()
    {
        oneBet temp = new oneBet();
        temp.countryType = UIGame40Root.GetInstance().curCountryId;
        // betNumber joins only the filled positions, so a single 7 in position 2 gives "7", with
        // the position carried by betType as 103.
        temp.roomType = 3;
        temp.betType = numType;
        string bet = string.Empty;
        for (int i = 0; i < numBet.Length; i++)
        {
            if (numBet[i] != -1)
            {
                bet += numBet[i];
            }
        }
        temp.betNumber = bet;
        // Requires a typed amount, because long.Parse throws FormatException on an empty curBet.
        temp.betJetton = long.Parse(curBet) * multiple;
        temp.betType_2 = 0;
        temp.betActualJetton = 0;
        return temp;
    }

    /// <summary>
    /// 获取当前押注的金额
    /// </summary>
    /// <returns></returns>
    public int GetCurBetdCost()
    {
        if (curBet == string.Empty)
        {
            return 0;
        }
        // The result is amount times multiple, e.g. "25" with multiple 2 gives 50.
        return int.Parse(curBet) * multiple;
    }

    //获取折扣金额
    public long GetDiscountCost()
    {
        // Needs a non-empty curBet for int.Parse; "25", multiple 2 and rate 500 give 50 × 0.05 =
        // 2.5, which truncates to 2.
        return (long)(int.Parse(curBet) * multiple * (curDisNum / 10000f));
    }

    //获取小计金额
    public long GetSubtotalCost()
    {
        // With the same inputs, 50 - 2.5 = 47.5 truncates to 47.
        return (long)(int.Parse(curBet) * multiple - int.Parse(curBet) * multiple * (curDisNum / 10000f));
    }

    //数据缓存
    public int[] GetnumBet()
    {
        // Returns the live array rather than a copy, so a caller's writes change this row's
        // selection.
        return numBet;
    }

    //外部调用方法-------------------------------------------------------------------------------------------------------------------

    //添加押注倍数
    public void AddMulitple(int a)
    {
        multiple = a;
    }

    public void SetNumber(int num)
    {
        // Acts only when a button is selected and writes numBet[index], so index must point at a
        // digit slot.
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            numBet[index] = num;
            if (num != -1)
            {
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = num.ToString();
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
                // A filled digit moves the selection to the amount button, then masks and disables
                // the positions that are still empty, leaving one position carrying a digit.
                ChoseBet(payBet.transform);
                //关闭对应未被选中的按键
                SetNumBtnInterable(true);
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                // Clearing the digit restarts the blink and unmasks the empty positions so another
                // can be picked.
                StartCoroutine("LoopFlash");
                //开起数字按键
                SetNumBtnInterable(false);
            }
            GetDiscount();
        }
    }

    //数字按键
    public void Num(int a)
    {
        // -1 acts as backspace and removes the last typed digit.
        if (a == -1)
        {
            if (curBet != string.Empty)
            {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        }
        else
        {
            // A leading 0 is ignored and length is capped at the root's betCount; with betCount 3,
            // typing 0,5,0,0,0 yields "500".
            if (curBet == string.Empty && a != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
            {
                curBet = curBet + a;
            }
            else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
            {
                curBet = curBet + a;
            }
        }
        // The amount is written to curBtn, whichever button is selected.
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            if (curBet != string.Empty)
            {
                PayValue(curDisNum, int.Parse(curBet));
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
                PayValue(0, 0);
            }
        }
    }

    //猜数字结束
    public void SetLuckNum(int target)
    {
        int curNum = 0;
        // Needs index to be a digit slot; an empty slot counts as 0.
        if (numBet[index] != -1)
        {
            curNum = numBet[index];
        }
        // When the stop value equals the current digit it is shifted so the reel lands elsewhere:
        // 0 becomes 1, 9 wraps to 0, and 4 becomes 5.
        if (curNum == target)
        {
            if (target == 0)
            {
                target = 1;
            }
            else if (target == 9)
            {
                target = 0;
            }
            else
            {
                target++;
            }
        }
        stopLucklyNum = target;
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().StartCalendar(curNum, target);
    }

    //停止猜数字动画
    public void StopLuckNum()
    {
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().Stop();
    }

    public void SetOpenFalse()
    {
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            // The Texth placeholder comes back only for an empty digit slot or an empty amount;
            // filled buttons keep showing their value.
            if (index != -1 && numBet[index] == -1 && curBtn.name != "ButtonBet")
            {
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
            }
            if (curBet == string.Empty && curBtn.name == "ButtonBet")
            {
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
            }
            index = -1;
            curBtn = null;
        }
    }

    void ChoseNum(Transform aa, int n)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.num;
        // Runs before index is updated, so ChangeLastOneBtn still sees the previously selected
        // slot.
        LastBtnIsBet(aa);
        index = n;
        curBtn = aa.gameObject;
        // A filled slot shows its digit; an empty one blinks until a digit arrives.
        if (numBet[n] != -1)
        {
            aa.Find("TextS").gameObject.SetActive(false);
            aa.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            aa.Find("TextNum").gameObject.SetActive(false);
        }
    }

    //开启押注模块
    void ChoseBet(Transform aa)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.bet;
        LastBtnIsBet(aa);

        curBtn = aa.gameObject;
        if (curBet != string.Empty)
        {
            aa.Find("TextS").gameObject.SetActive(false);
            aa.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            aa.Find("TextNum").gameObject.SetActive(false);
        }
    }

    void LastBtnIsBet(Transform aa)
    {
        StopCoroutine("LoopFlash");
        UIGame40Root.GetInstance().hjo();
        UIGame40Root.GetInstance().hjx();
        UIGame40Root.GetInstance().hjr(curItemId);
        aa.Find("ImageBg").gameObject.SetActive(true);
        aa.Find("Texth").gameObject.SetActive(false);
        // Reselecting the same button skips the cleanup of the previous one.
        if (curBtn != aa.gameObject && curBtn != null)
        {
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            // The amount button is recognised only by its object name ButtonBet, and every other
            // name counts as a digit button, so ChangeLastOneBtn receives true for digit buttons.
            if (curBtn.name == "ButtonBet")
            {
                ChangeLastOneBtn(false);
                Debug.Log("上一个按钮是钱");
            }
            else
            {
                ChangeLastOneBtn(true);
                Debug.Log("上一个按钮是数字");
            }
        }
    }

    //如果之前的按键是押注则添加数据判断
    void ChangeLastOneBtn(bool hasBet)
    {
        // True here means the previous button was a digit button, judged by numBet[index] for its
        // slot.
        if (hasBet)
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
            return;
        }
        // The previous button was the amount button, so its placeholder depends on whether an
        // amount was typed.
        if (curBet == string.Empty)
        {
            curBtn.transform.Find("Texth").gameObject.SetActive(true);
            curBtn.transform.Find("TextS").gameObject.SetActive(false);
            return;
        }
        curBtn.transform.Find("Texth").gameObject.SetActive(false);
    }

    //获取折扣
    void GetDiscount()
    {
        // The type follows the first filled position in order 0 to 3, giving 101–104; every branch
        // takes disc_normal as the rate.
        curDisNum = 0;
        string type = "-";
        numType = 0;
        txtType.fontSize = 30;
        if (numBet[0] != -1)
        {
            type = "As";
            numType = 101;
            curDisNum = discT.disc_normal;
        }
        else if (numBet[1] != -1)
        {
            type = "Kop";
            numType = 102;
            curDisNum = discT.disc_normal;
        }
        else if (numBet[2] != -1)
        {
            // Positions 2 and 3 use localized labels, and position 2 uses a smaller font.
            type = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Head);
            txtType.fontSize = 25;
            numType = 103;
            curDisNum = discT.disc_normal;
        }
        else if (numBet[3] != -1)
        {
            type = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Tail);
            numType = 104;
            curDisNum = discT.disc_normal;
        }
        else
        {
            // With no digit, the label is hidden, numType and curDisNum stay 0, and PayValue is
            // skipped.
            txtType.GetComponent<Text>().enabled = false;
            txtType.transform.Find("Texth").gameObject.SetActive(true);
            return;
        }
        txtType.GetComponent<Text>().enabled = true;
        txtType.transform.Find("Texth").gameObject.SetActive(false);
        txtType.text = type;
        // Figures refresh only when an amount is typed, since int.Parse needs digits.
        if (curBet != string.Empty)
        {
            PayValue(curDisNum, int.Parse(curBet));
        }
    }

    //设置数字按键
    void SetNumBtnInterable(bool inter)
    {
        for (int i = 0; i < numBet.Length; i++)
        {
            if (numBet[i] == -1)
            {
                // true masks and disables the empty slots, and false unmasks and enables them;
                // filled slots are left untouched either way.
                numsBtn[i].transform.Find("ImageMask").gameObject.SetActive(inter);
                numsBtn[i].GetComponent<Button>().enabled = !inter;
            }
        }
    }
}
