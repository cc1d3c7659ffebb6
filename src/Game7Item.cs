/*
 * Drives one row of a two-digit bet form made of two digit buttons and an amount button. Selecting
 * a button highlights it, tells UIGame40Root whether digits or an amount are being entered, and
 * blinks a cursor through the LoopFlash coroutine until a value arrives. Outside callers push
 * input through ApplySelectedNumber and AppendBetDigit; a filled digit moves focus from the first
 * slot to the second and then to the amount. Each change recomputes subtotal and discount from
 * curBet, multiple and the room discount rate, while numType decides whether real totals and odds
 * or placeholders are shown. BuildBetRequest and the Get methods read this state, and
 * ResetBetState empties it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Game7Item : MonoBehaviour
{
    /// <summary>
    /// Only the first two entries are wired in OnEnable; they map to numBet slots 0 and 1.
    /// </summary>
    [SerializeField] private Button[] numsBtn; //各个号码按钮
    /// <summary>
    /// Three odds labels, indexed 0 to 2 for bet types 301, 302 and 303 in ApplyOdds and
    /// ShowSpecialOdds.
    /// </summary>
    [SerializeField] private Text[] txtOdds; //赔率显示文字
    [SerializeField] private Text txtDiscount; //优惠金额
    [SerializeField] private Text txtSubtotal; //小计
    [SerializeField] private Button payBet; //投注金额按钮

    private int curItemId; //当前是第几个目录
    /// <summary>
    /// -1 means no digit slot is selected; otherwise 0 or 1, the numBet slot that
    /// ApplySelectedNumber writes to.
    /// </summary>
    private int index = -1; //当前是输入的哪个框
    /// <summary>
    /// -1 marks an empty slot; numType and BuildBetRequest treat the pair as a bet number only when
    /// both slots are filled.
    /// </summary>
    private int[] numBet = new int[] {-1, -1}; //当前号码组合
    /// <summary>
    /// Digit string built by AppendBetDigit; empty means no amount has been typed.
    /// </summary>
    private string curBet = string.Empty; //当前投注金额
    private bool openFlash; //开始计时的按钮（只允许一个开关）
    /// <summary>
    /// Button currently receiving input; null when nothing is selected, in which case the input
    /// methods skip updating a button's text.
    /// </summary>
    private GameObject curBtn;

    private int curLuckNum; //点击随机生成的数字
    private int targetLuckNum = 9; //不能显示的数字 

    /// <summary>
    /// 0 when both slots are empty, -1 when exactly one is filled, 301 when both are filled;
    /// SetAmount shows placeholders for any value of 0 or below.
    /// </summary>
    private int numType = 0; //号码类型

    /// <summary>
    /// Discount rate, divided by 10000 in every amount calculation, so 500 takes 5 percent off.
    /// </summary>
    private float curDisNum;

    /// <summary>
    /// Multiplier applied to the typed amount in all totals; set from outside through SetMultiple.
    /// </summary>
    private int multiple;

    private LotteryProto.roomDisc discT = new LotteryProto.roomDisc();

    public void SetRoomDiscount(LotteryProto.roomDisc par)
    {
        // The whole room discount record is kept, but only its normal rate feeds the amount
        // calculations.
        discT = par;
        curDisNum = par.disc_normal;
    }

    /// <summary>
    /// 第几个项目重置
    /// </summary>
    public void SetItemIndex(int a)
    {
        curItemId = a;
        // Title shows a one-based number: item 0 displays "1.".
        transform.Find("TextTitle").GetComponent<Text>().text = (curItemId + 1) + ".";
    }

    //ButtonEvent
    private void OnEnable()
    {
        for (int i = 0; i < 2; i++)
        {
            // Copying the loop variable gives each listener its own slot number; capturing i
            // directly would make both handlers see 2 after the loop ends.
            var a = i;
            numsBtn[a].onClick.AddListener(delegate() { SeclectNumBtn(numsBtn[a].transform, a); });
        }

        payBet.onClick.AddListener(() => { SeclectBetBtn(payBet.transform); });
    }

    private void OnDisable()
    {
        for (int i = 0; i < 2; i++)
        {
            // Removing all listeners balances OnEnable, so re-enabling does not stack duplicate
            // handlers.
            numsBtn[i].onClick.RemoveAllListeners();
        }

        payBet.onClick.RemoveAllListeners();
    }

    private void Start()
    {
        ShowPlaceholderOdds();
    }

    /// <summary>
    /// 点击设置
    /// </summary>
    private void SeclectNumBtn(Transform a, int b)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.num;
        // SeclepBtnState runs before index and curBtn change, so it still sees the previously
        // selected button and slot when restoring that button's underline.
        SeclepBtnState(a);
        index = b;
        curBtn = a.gameObject;

        // A filled slot shows its digit at once; an empty one starts the blinking cursor instead.
        if (numBet[b] != -1)
        {
            a.Find("TextS").gameObject.SetActive(false);
            a.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            a.Find("TextNum").gameObject.SetActive(false);
        }
    }

    //选取金额
    private void SeclectBetBtn(Transform a)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.bet;
        // Unlike SeclectNumBtn, index is left unchanged here, so it keeps pointing at the last
        // selected digit slot.
        SeclepBtnState(a);
        curBtn = a.gameObject;
        if (curBet != string.Empty)
        {
            a.Find("TextS").gameObject.SetActive(false);
            a.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            a.Find("TextNum").gameObject.SetActive(false);
        }
    }

    //输入
    public void ApplySelectedNumber(int par)
    {
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            // Writes into the selected slot; -1 clears it and restarts the cursor below.
            numBet[index] = par;

            if (par != -1)
            {
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = par.ToString();
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);

                // After a digit is entered, focus moves from slot 0 to slot 1 and from slot 1 to
                // the amount button.
                if (index == 0)
                    SeclectNumBtn(numsBtn[index + 1].transform, index + 1);
                else
                    SeclectBetBtn(payBet.transform);
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
            }

            //有且仅有投号码
            if (numBet[0] != -1 && numBet[1] != -1)
            {
                numType = 301;
            }
            else
            {
                numType = -1;
            }

            // This check overrides -1 with 0 when both slots are empty, so slots (3,-1) give -1,
            // (3,7) give 301 and (-1,-1) give 0.
            if (numBet[0] == -1 && numBet[1] == -1)
            {
                numType = 0;
            }
        }
        //投注金额变了但是选中的按钮不是金额的按钮的时候。还是需要进行金额的变动的
        if (curBet != string.Empty)
        {
            SetAmount(curDisNum, int.Parse(curBet));
        }
        else
        {
            SetAmount(curDisNum, 0);
        }
    }

    //数字随机
    private void SelectNumOnLoop()
    {
        if (numBet[index] == -1)
        {
            // Random.Range with int arguments excludes the upper bound, so an empty slot yields 0
            // to 8.
            curLuckNum = Random.Range(0, 9);
        }
        else
        {
            curLuckNum = numBet[index];
            // A filled slot equal to targetLuckNum is moved one lower, so 9 becomes 8; 0 wraps to
            // 9 only when targetLuckNum is 0.
            if (curLuckNum == targetLuckNum)
            {
                if (curLuckNum != 0)
                {
                    curLuckNum -= 1;
                }
                else
                {
                    curLuckNum = 9;
                }
            }
        }
    }

    //选择之后状态
    private void SeclepBtnState(Transform targetTrans)
    {
        // Stops any running cursor before the highlight moves, then makes the three root calls,
        // passing this row's curItemId to hjr.
        StopCoroutine("LoopFlash");
        //点击的时候先答应是哪个项目选中
        UIGame40Root.GetInstance().hjo();
        UIGame40Root.GetInstance().hjx();
        UIGame40Root.GetInstance().hjr(curItemId);
        //关闭sign框  选中框的开启
        targetTrans.Find("ImageBg").gameObject.SetActive(true);
        //下划线关闭
        targetTrans.Find("Texth").gameObject.SetActive(false);
        
        
        //清理按钮状态
        if (curBtn != targetTrans.gameObject && curBtn != null)
        {
            //按钮背景关闭
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            // The previous button counts as the amount button only by its object name "ButtonBet";
            // any other name is handled as a digit button.
            if (curBtn.name == "ButtonBet")
            {
                PushBetIsNull(false);
                Debug.Log("上一个按钮是钱");
            }
            else
            {
                PushBetIsNull(true);
                Debug.Log("上一个按钮是数字");
            }
        }
    }

    //选择按钮隐藏时调用
    public void ResetSelection()
    {
        // Clears the highlight and, when the selected digit slot or the amount is still empty,
        // hides the cursor and restores the underline; filled buttons keep their value. The
        // selection is then forgotten.
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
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

    /// <summary>
    /// Shows the cursor for 0.7 s, hides it for 0.7 s, then starts a new copy of itself by name;
    /// starting by name is what lets StopCoroutine("LoopFlash") end the loop. It reads curBtn on
    /// each step, so curBtn must be set before it starts.
    /// </summary>
    IEnumerator LoopFlash()
    {
        curBtn.transform.Find("TextS").gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        curBtn.transform.Find("TextS").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.7f);
        StartCoroutine("LoopFlash");
    }

    /// <summary>
    /// 小计变灰
    /// </summary>
    /// <param name="par">是否下划线需要显示</param>
    private void PushBetIsNull(bool par)
    {
        // Applies to the outgoing button: when its value is empty the underline returns and the
        // cursor hides, otherwise the underline stays hidden. With par true it reads
        // numBet[index], which still refers to the outgoing slot because callers change index
        // afterwards.
        if (par)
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

    //赔率和小计的初始化 赔率背景
    public void ShowPlaceholderOdds(bool a = true)
    {
        // Swaps the discount and subtotal texts for their Texth placeholders. With a false, the
        // odds labels keep their text and layout, which SetAmount uses when both digits are set
        // but the amount is zero.
        transform.Find("TextDis").GetComponent<Text>().enabled = false;
        transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
        transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
        transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;

        if (a)
        {
            txtOdds[0].text = "-";
            txtOdds[1].text = "-";
            txtOdds[2].text = "-";
            txtOdds[0].fontSize = 80;
            txtOdds[1].fontSize = 80;
            txtOdds[2].fontSize = 80;
            txtOdds[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(-81.9f, 2f);
            txtOdds[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(-24f, 2);
            txtOdds[2].GetComponent<RectTransform>().anchoredPosition = new Vector2(30.3f, 2);
            txtOdds[0].alignment = TextAnchor.MiddleCenter;
            txtOdds[1].alignment = TextAnchor.MiddleCenter;
            txtOdds[2].alignment = TextAnchor.MiddleCenter;
        }
    }

    #region 原本方法

    public void ApplyOdds(LotteryProto.roomOdds a)
    {
        // Bet types 301 to 303 choose the label to write; any other type writes nothing, yet all
        // three labels still switch to the compact 24-point layout.
        switch (a.betType)
        {
            case 301:
                WriteAllCoinData.WritedibetOdds(txtOdds[0], a.odds);
                break;
            case 302:
                WriteAllCoinData.WritedibetOdds(txtOdds[1], a.odds);
                break;
            case 303:
                WriteAllCoinData.WritedibetOdds(txtOdds[2], a.odds);
                break;
        }

        txtOdds[0].fontSize = 24;
        txtOdds[1].fontSize = 24;
        txtOdds[2].fontSize = 24;
        txtOdds[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(-76.1f, 0f);
        txtOdds[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(-23.9f, 0);
        txtOdds[2].GetComponent<RectTransform>().anchoredPosition = new Vector2(30.3f, 0);
    }

    public void ShowSpecialOdds(int a, int b)
    {
        Debug.Log("当前是特殊类型odd: " + b);
        // Same mapping as ApplyOdds, but writes b directly and places the labels 12 units lower.
        switch (a)
        {
            case 301:
                WriteAllCoinData.WritedibetOdds(txtOdds[0], b);
                break;
            case 302:
                WriteAllCoinData.WritedibetOdds(txtOdds[1], b);
                break;
            case 303:
                WriteAllCoinData.WritedibetOdds(txtOdds[2], b);
                break;
        }

        txtOdds[0].fontSize = 24;
        txtOdds[1].fontSize = 24;
        txtOdds[2].fontSize = 24;
        txtOdds[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(-76.1f, -12f);
        txtOdds[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(-23.9f, -12f);
        txtOdds[2].GetComponent<RectTransform>().anchoredPosition = new Vector2(30.3f, -12f);
    }

    /// <summary>
    /// 返回所有信息
    /// </summary>
    /// <returns>所有信息</returns>
    public LotteryProto.oneBet BuildBetRequest()
    {
        LotteryProto.oneBet betData = new LotteryProto.oneBet();
        betData.countryType = UIGame40Root.GetInstance().curCountryId;

        // Game ids of 4 and above are sent as the room type directly; smaller ids are replaced by
        // speace4D.
        if (UIGame40Root.GetInstance().curGameId >= 4) betData.roomType = UIGame40Root.GetInstance().curGameId;
        else betData.roomType = UIGame40Root.GetInstance().speace4D;

        betData.betType = 301;
        if (numBet[0] != -1 && numBet[1] != -1)
        {
            // int plus string concatenates: slots 3 and 7 give "37", slots 0 and 5 give "05". Left
            // unset when a slot is empty.
            betData.betNumber = numBet[0] + numBet[1].ToString();
        }

        // Typed amount times multiple: "120" with multiple 3 gives 360.
        betData.betJetton = long.Parse(curBet) * multiple;
        betData.betType_2 = 0;

        return betData;
    }

    /// <summary>
    /// 返回当前选项数字
    /// </summary>
    public int[] GetNumBets()
    {
        // Returns the live array rather than a copy, so callers see later changes and can alter
        // this row's slots.
        return numBet;
    }

    /// <summary>
    /// 获取下注总金额
    /// </summary>
    public int GetBetAmount()
    {
        // An empty amount counts as zero here.
        if (curBet == string.Empty)
        {
            return 0;
        }

        return int.Parse(curBet) * multiple;
    }
    
    /// <summary>
    /// 获取实际支付
    /// </summary>
    public long GetNetBetAmount()
    {
        // Amount times multiple minus the discount, truncated: 100 × 2 at rate 500 gives 200 − 10
        // = 190.
        return (long)((int.Parse(curBet) * multiple) - (int.Parse(curBet) * multiple * (curDisNum / 10000f)));
    }
    
    /// <summary>
    /// 获取优惠金额
    /// </summary>
    public long GetDiscountValue()
    {
        // Discount alone; the same example gives 10.
        return (long)(int.Parse(curBet) * multiple * (curDisNum / 10000f));
    }

    /// <summary>
    /// 设置计算后的金额
    /// </summary>
    private void SetAmount(float par, int perbet)
    {
        // Same formulas as GetNetBetAmount and GetDiscountValue but cast to int: perbet 10,
        // multiple 2, rate 500 give subtotal 19 and discount 1.
        txtSubtotal.text = CoinFormat.Grouped((int) ((perbet * multiple) - (perbet * multiple * (par / 10000f))));
        txtDiscount.text = CoinFormat.Grouped((int) (perbet * multiple * (par / 10000f)));
        // Real subtotal and discount texts appear only when both digits are set and the amount is
        // positive; otherwise placeholders are shown.
        if (numType <= 0)
        {
            ShowPlaceholderOdds();
        }
        else if (perbet <= 0)
        {
            //paybet为0时候进行的赔率的背景的
            ShowPlaceholderOdds(false); 
        }
        else
        {
            transform.Find("TextDis").GetComponent<Text>().enabled = true;
            transform.Find("TextSubtotal").GetComponent<Text>().enabled = true;
            transform.Find("TextDis/Texth").GetComponent<Text>().enabled = false;
            transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = false;
        }
    }

    public void ResetBetState()
    {
        // Returns every digit button and the amount button to showing only the underline, then
        // puts all input state back to its initial values.
        for (int i = 0; i < numsBtn.Length; i++)
        {
            numBet[i] = -1;
            numsBtn[i].transform.Find("ImageBg").gameObject.SetActive(false);
            numsBtn[i].transform.Find("TextS").gameObject.SetActive(false);
            numsBtn[i].transform.Find("TextNum").gameObject.SetActive(false);
            numsBtn[i].transform.Find("Texth").gameObject.SetActive(true);
        }

        payBet.transform.Find("ImageBg").gameObject.SetActive(false);
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        payBet.transform.Find("TextNum").gameObject.SetActive(false);
        payBet.transform.Find("Texth").gameObject.SetActive(true);
        ShowPlaceholderOdds(); //赔率也是不给显示的 设置为输入框

        openFlash = false; //开一个都关都有可能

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

    public int GetNumTypeValue()
    {
        return numType;
    }

    /// <summary>
    /// 点击button事件
    /// </summary>
    public void AppendBetDigit(int pos)
    {
        // -1 deletes the last character and 0 to 9 append. A leading zero is refused, since in
        // case 0 the first condition cannot hold, and length stops at betCount. From empty: 0
        // gives "", 5 gives "5", 0 gives "50", -1 gives "5".
        switch (pos)
        {
            case -1:
                if (curBet != string.Empty)
                    curBet = curBet.Substring(0, curBet.Length - 1);
                break;
            case 0:
                if (curBet == string.Empty && pos != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
                    curBet += pos;
                else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
                    curBet += pos;
                break;
            default:
                if (curBet == string.Empty && pos != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
                    curBet += pos;
                else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
                    curBet += pos;
                break;
        }

        // With a button selected, the new amount is shown on it and totals refresh; an emptied
        // amount restarts the cursor and zeroes the totals.
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            //输入按钮

            if (curBet != string.Empty)
            {
                SetAmount(curDisNum, int.Parse(curBet));
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
                SetAmount(curDisNum,0);
            }
        }
    }

    //投注金额变动的时候调用
    public void SetMultiple(int par)
    {
        multiple = par;
    }

    #endregion

    public void ApplyLuckyNumberValue(int pas)
    {
        int a = 0;
        // Animation starts from the selected slot's value, or 0 when the slot is empty; index and
        // curBtn must both be set.
        if (numBet[index] != -1)
        {
            a = numBet[index]; //当前数值
        }

        // A target equal to the start is bumped so the animation always changes: 4 becomes 5, 9
        // becomes 0, 0 becomes 1.
        if (a == pas)
        {
            if (pas == 0)
            {
                pas = 1;
            }
            else if (pas == 9)
            {
                pas = 0;
            }
            else
            {
                pas++;
            }
        }

        stopLucklyNum = pas;

        // The CalendarAni on the selected button's child "GameObject" animates from a to pas.
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().StartCalendar(a, pas);
    }

    public void RestartCalendarAnimation()
    {
        // Calls Stop on the selected button's CalendarAni; curBtn must be set.
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().Stop();
    }

    /// <summary>
    /// Final value from the last ApplyLuckyNumberValue call.
    /// </summary>
    private int stopLucklyNum = 0; //固定结束的数值
}
