/*
 * Drives one numbered betting row: two digit slots and a typed stake, each edited through buttons
 * that highlight and blink while selected. A click goes through GetMoney1 or ClickNum1, which call
 * currentBtn to restore the previously selected button before curBtn is replaced; keypad input
 * then reaches ChangeMoney1 or ChangeNum1, which write into the selected slot, and StopFlash ends
 * the selection. Stake changes recompute discount and subtotal in ChangeDiscountOdds from
 * multiple, oddsN and curDisNum, so SetMultiple, SetOdds and SetDiscount need calling before
 * input. GetPlayerBet and the getters read the resulting state, and Init clears it.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Game14Item : MonoBehaviour
{
    public delegate void WriteOddsHandler();

    public WriteOddsHandler writeOdds;

    /// <summary>
    /// Slot of numBet being edited (0 or 1), or -1 when no digit button is selected; set in
    /// ClickNum1 and reset to -1 by StopFlash and Init.
    /// </summary>
    private int index = -1;
    /// <summary>
    /// 第一个是个位例如Numq，第二个位例如Numw,Numw为-1，则表示Numq的数
    /// </summary>
    private int[] numBet = new int[2] { -1, -1 };
    /// <summary>
    /// 当前的下注额
    /// </summary>
    private string curBet = string.Empty;
    /// <summary>
    /// 当前选择的子条目ID
    /// </summary>
    private int curItemId;
    [SerializeField]
    private Text txtDiscount;
    [SerializeField]
    private Text txtSubtotal;
    [SerializeField]
    private Text txtOdds;
    [SerializeField]
    private Button payBet;

    /// <summary>
    /// 是否是幸运码
    /// </summary>
    private bool openFlash = false;
    /// <summary>
    /// 当前点击的按钮
    /// </summary>
    private GameObject curBtn = null;

    /// <summary>
    /// 当前要变化的随机数
    /// </summary>
    private int curLuckNum = 0;
    /// <summary>
    /// 最后的等于的数
    /// </summary>
    private int targetLuckNum = 9;
    /// <summary>
    /// 当前的下注类型
    /// </summary>
    private int numType;
    /// <summary>
    /// 当前的折扣数
    /// </summary>
    private int curDisNum;
    /// <summary>
    /// 当前的倍率
    /// </summary>
    private int multiple;
    /// <summary>
    /// 当前赔率
    /// </summary>
    private float oddsN;
    /// <summary>
    /// 实际扣除折扣
    /// </summary>
    private double discN;
    /// <summary>
    /// 总投注金额
    /// </summary>
    private double subtoN;
    /// <summary>
    /// 停止的幸运数
    /// </summary>
    private int stopLucklyNum;

    void Start()
    {
        Init();
    }

    void Update()
    {

    }

    /// <summary>
    /// Shows the TextS child for 0.7 s, hides it for 0.7 s, then restarts itself by name, so it
    /// blinks until StopCoroutine("LoopFlash"); starting it by string is what lets that by-name
    /// stop reach it.
    /// </summary>
    private IEnumerator LoopFlash()
    {
        curBtn.transform.Find("TextS").gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        curBtn.transform.Find("TextS").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.7f);
        StartCoroutine("LoopFlash");
    }
    /// <summary>
    /// 停止闪烁
    /// </summary>
    public void StopFlash()
    {
        // Removes the highlight and, for a digit button whose slot is unset or the stake button
        // with an empty stake, brings back the Texth placeholder before clearing the selection.
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            if (index != -1)
            {
                if (numBet[index] == -1)
                {
                    curBtn.transform.Find("TextS").gameObject.SetActive(false);
                    curBtn.transform.Find("Texth").gameObject.SetActive(true);
                }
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
    public void FlashChange(int num)
    {
        // The animation starts from the stored digit, or from 0 when the slot is unset.
        int flashNum = 0;
        if (numBet[index] == -1)
        {
            flashNum = 0;
        }
        else
        {
            flashNum = numBet[index];
        }
        // A target equal to the start is moved on by one with wrap-around, so the animation always
        // changes digit: start 3, target 3 gives 4; start 9, target 9 gives 0; start 0, target 0
        // gives 1.
        if (flashNum == num)
        {
            if (num == 0)
            {
                num = 1;
            }
            else if (num == 9)
            {
                num = 0;
            }
            else
            {
                num++;
            }
        }
        stopLucklyNum = num;
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().StartCalendar(flashNum, num);
    }
    public void NoCloseFlash()
    {
        // Needs curBtn to be set, since it is dereferenced without a check.
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().Stop();
    }
    /// <summary>
    /// 最开始的幸运值
    /// </summary>
    private void BeginLuckNum()
    {
        // Unity's integer Random.Range excludes its upper bound, so an unset slot starts at a
        // random 0 to 8.
        if (numBet[index] == -1)
        {
            curLuckNum = UnityEngine.Random.Range(0, 9);
        }
        else
        {
            curLuckNum = numBet[index];
            // A stored digit equal to targetLuckNum is stepped back by one, with 0 wrapping to 9;
            // with the default target 9, a stored 9 starts at 8.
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


    /// <summary>
    /// 是否显示下注按钮
    /// </summary>
    private void OpenPayBet()
    {
        // Passes true to hjs only when both digit slots hold a value.
        if (numBet[0] == -1 || numBet[1] == -1)
        {
            UIGame40Root.GetInstance().hjs(false);
        }
        else
        {
            UIGame40Root.GetInstance().hjs(true);
        }
    }

    #region 数钱游戏
    /// <summary>
    /// 点击按钮
    /// </summary>
    /// <param name="trans"></param>
    private void GetMoney1(Transform trans)
    {
        // currentBtn must run before curBtn is reassigned, because it reads the old curBtn to
        // restore that button's text.
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.bet;
        currentBtn(trans);
        curBtn = trans.gameObject;
        if (curBet != string.Empty)
        {
            curBtn.transform.Find("TextS").gameObject.SetActive(false);
            curBtn.transform.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            curBtn.transform.Find("TextNum").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 改变数钱的值
    /// </summary>
    /// <param name="money"></param>
    public void ChangeMoney1(int money)
    {
        // -1 acts as backspace, dropping the last character if any; other values are appended as a
        // digit while the string is shorter than betCount.
        if (money == -1)
        {
            if (curBet != string.Empty)
            {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        }
        else
        {
            // A 0 typed into an empty stake is ignored, so no leading zeros appear; with betCount
            // 3, "12" then 5 gives "125", and further digits are ignored.
            if (curBet == string.Empty && money != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
            {
                curBet += money;
            }
            else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
            {
                curBet += money;
            }
        }

        // curBet is updated even with no button selected, but the display and totals are refreshed
        // only when one is.
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            if (curBet != string.Empty)
            {
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);

                // Totals use the parsed stake with the row's discount; an emptied stake instead
                // calls ChangeDiscountOdds(0, 0), which zeroes them and shows the placeholders.
                ChangeDiscountOdds(curDisNum, int.Parse(curBet));

            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");

                ChangeDiscountOdds(0, 0);
            }
        }
    }
    #endregion

    #region 数字游戏
    /// <summary>
    /// 点击按钮
    /// </summary>
    /// <param name="num"></param>
    private void ClickNum1(Transform trans, int num)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.num;
        currentBtn(trans);
        // index is set after currentBtn, so currentBtn still sees the previously edited slot.
        index = num;
        curBtn = trans.gameObject;

        if (numBet[num] != -1)
        {
            trans.Find("TextS").gameObject.SetActive(false);
            trans.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            trans.Find("TextNum").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 改变数字的值
    /// </summary>
    public void ChangeNum1(int num)
    {
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            // Stores -1 as well, which clears the slot and restarts blinking; OpenPayBet is then
            // re-evaluated either way.
            numBet[index] = num;
            if (num != -1)
            {
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = num.ToString();
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
            }
            OpenPayBet();

        }
    }
    #endregion

    #region public调用

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Returns the stake button to its placeholder look and clears digits, stake and totals;
        // multiple, oddsN, curDisNum and numType are left as they were.
        payBet.transform.Find("ImageBg").gameObject.SetActive(false);
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        payBet.transform.Find("TextNum").gameObject.SetActive(false);
        payBet.transform.Find("Texth").gameObject.SetActive(true);

        SetPayDiscount();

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

        discN = 0f;
        subtoN = 0f;

    }
    /// <summary>
    /// 设置编号
    /// </summary>
    public void SetCurItem(int item)
    {
        curItemId = item;
        // The title is 1-based, so item 0 shows "1.".
        transform.Find("TextTitle").GetComponent<Text>().text = (curItemId + 1) + ".";
        // Item ids 0 to 8 map to bet types in column order (0, 1, 2 give 1001, 1004, 1007); any
        // other id leaves numType unchanged.
        switch (curItemId)
        {
            case 0: numType = 1001; break;
            case 1: numType = 1004; break;
            case 2: numType = 1007; break;
            case 3: numType = 1002; break;
            case 4: numType = 1005; break;
            case 5: numType = 1008; break;
            case 6: numType = 1003; break;
            case 7: numType = 1006; break;
            case 8: numType = 1009; break;
        }
    }
    /// <summary>
    /// 设置折扣数
    /// </summary>
    /// <param name="roomDes"></param>
    public void SetDiscount(LotteryProto.roomDisc roomDes)
    {
        // The value is used as parts per 10000 in ChangeDiscountOdds, so 500 means a 5% discount.
        curDisNum = (int)roomDes.disc_normal;
    }
    /// <summary>
    /// 设置赔率
    /// </summary>
    /// <param name="odds"></param>
    public void SetOdds(int odds)
    {
        // Odds arrive scaled by 10000, so 19500 becomes 1.95; the raw integer is what gets
        // displayed.
        oddsN = odds / 10000f;
        WriteAllCoinData.WritedibetOdds(txtOdds, odds);
    }
    /// <summary>
    /// 设置倍率
    /// </summary>
    /// <param name="mul"></param>
    public void SetMultiple(int mul)
    {
        multiple = mul;
    }
    /// <summary>
    /// 获取当前投注额
    /// </summary>
    /// <returns></returns>
    public int GetBetMoney()
    {
        // Stake times multiple, for example "25" with multiple 3 gives 75; an empty stake gives 0.
        if (curBet == string.Empty)
        {
            return 0;
        }
        else
        {
            return int.Parse(curBet) * multiple;
        }
    }
    /// <summary>
    /// 获取优惠额
    /// </summary>
    /// <returns></returns>
    public long GetDiscN()
    {
        // The cast truncates the fractional part kept in discN.
        return (long)discN;
    }
    /// <summary>
    /// 获取投注额
    /// </summary>
    /// <returns></returns>
    public long GetSubtoN()
    {
        return (long)subtoN;
    }
    /// <summary>
    /// 获得投注类型
    /// </summary>
    /// <returns></returns>
    public int GetBetType()
    {
        return numType;
    }
    /// <summary>
    /// 获取下注数据
    /// </summary>
    /// <returns></returns>
    public LotteryProto.oneBet GetPlayerBet()
    {
        // Expects a non-empty stake, since curBet is parsed directly; GetBetMoney is the variant
        // that returns 0 for an empty stake.
        LotteryProto.oneBet bet = new LotteryProto.oneBet();

        bet.countryType = UIGame40Root.GetInstance().curCountryId;
        // Game ids of 4 and above are sent as the room type; lower ids use speace4D instead.
        if (UIGame40Root.GetInstance().curGameId >= 4)
        {
            bet.roomType = UIGame40Root.GetInstance().curGameId;
        }
        else
        {
            bet.roomType = UIGame40Root.GetInstance().speace4D;
        }
        bet.betType = numType;
        // The bet number is always sent as "0"; the chosen digits are not included.
        bet.betNumber = 0 + "";
        bet.betJetton = (long.Parse(curBet) * multiple);
        bet.betType_2 = 0;

        return bet;
    }
    #endregion
    #region private调用
    /// <summary>
    /// 当前处在的按钮
    /// </summary>
    /// <param name="trans"></param>
    private void currentBtn(Transform trans)
    {
        // Stops any blink, calls hjo, hjx and hjr with this row's id, then highlights the clicked
        // button and hides its placeholder.
        StopCoroutine("LoopFlash");
        UIGame40Root.GetInstance().hjo();
        UIGame40Root.GetInstance().hjx();
        UIGame40Root.GetInstance().hjr(curItemId);
        trans.Find("ImageBg").gameObject.SetActive(true);
        trans.Find("Texth").gameObject.SetActive(false);
        // When another button was selected, its highlight is removed and its text restored; the
        // name "ButtonBet" decides whether it is treated as the stake button or a digit button.
        if (curBtn != trans.gameObject && curBtn != null)
        {
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            if (curBtn.name == "ButtonBet")
            {
                ShowText(false);
                Debug.Log("上一个按钮是钱");
            }
            else
            {
                ShowText(true);
                Debug.Log("上一个按钮是数字");
            }
        }
    }
    /// <summary>
    /// 根据状态变化上一个预制体的sprite
    /// </summary>
    private void ShowText(bool isnum)
    {
        // An empty value gets the Texth placeholder back with the blink text hidden; a filled one
        // only keeps Texth hidden so its number stays visible.
        if (isnum)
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
    /// <summary>
    /// 监听投注按钮
    /// </summary>
    private void ClickPayBet()
    {
        // Registered in OnEnable as the stake button's click handler.
        GetMoney1(payBet.transform);
    }

    /// <summary>
    /// 设置折扣显示
    /// </summary>
    public void SetPayDiscount()
    {
        // Hides the discount and subtotal amounts and shows their Texth placeholders in their
        // place.
        transform.Find("TextDis").GetComponent<Text>().enabled = false;
        transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
        transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
        transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;

        transform.Find("TextDis/Texth").gameObject.SetActive(true);
        transform.Find("TextSubtotal/Texth").gameObject.SetActive(true);
    }
    /// <summary>
    /// 设置折扣
    /// </summary>
    /// <param name="dis"></param>
    /// <param name="bet"></param>
    private void ChangeDiscountOdds(float dis, int bet)
    {
        // The total is bet times multiple; with non-negative odds, discount = total × dis / 10000
        // and subtotal = total − discount, for example bet 100, multiple 2, dis 500 gives 200, 10
        // and 190.
        float curBet = (bet * multiple);
        UnityEngine.Debug.Log("当前的Odds为" + oddsN);
        if (oddsN >= 0)
        {
            txtDiscount.text = CoinFormat.Grouped((long)((curBet) * (dis / 10000)));
            txtSubtotal.text = CoinFormat.Grouped((long)(curBet - (curBet) * (dis / 10000)));
            discN = (curBet) * (dis / 10000);
            subtoN = curBet - (curBet) * (dis / 10000);
        }
        else
        {
            // With negative odds the base becomes total × (1 − oddsN): oddsN −0.5 turns 200 into
            // 300, giving a discount of 15 and a subtotal of 285.
            txtDiscount.text = CoinFormat.Grouped((long)((curBet * oddsN * -1 + curBet) * (dis / 10000f)));
            txtSubtotal.text = CoinFormat.Grouped((long)(curBet * oddsN * -1 + curBet - (curBet * oddsN * -1 + curBet) * (dis / 10000)));
            // The fields keep fractions; only the displayed text and the getters truncate to long.
            discN = (curBet * oddsN * -1 + curBet) * (dis / 10000f);
            subtoN = curBet * oddsN * -1 + curBet - (curBet * oddsN * -1 + curBet) * (dis / 10000f);
        }

        // A zero bet shows the placeholders instead of the amounts.
        if (bet == 0)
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
    #endregion

    private void OnEnable()
    {
        // Paired with OnDisable so that re-enabling the object does not stack duplicate handlers;
        // RemoveAllListeners clears only listeners added from code, not ones set in the Inspector.
        payBet.onClick.AddListener(ClickPayBet);
    }

    private void OnDisable()
    {
        payBet.onClick.RemoveAllListeners();
    }
}
