/*
 * Drives one row of a three-digit betting panel: three digit buttons, a stake button, two odds
 * labels, and discount and subtotal labels. A click makes a button the current one (curBtn, index)
 * and, while that button is empty, blinks it with LoopFlash. SetNumBet stores a digit in numBet
 * and moves the selection through the digit buttons to the stake button, while AddTotalBet builds
 * the stake as a digit string in curBet. Each change recomputes the bet type in FlashNumType and
 * the subtotal and discount from curBet, multiple and curDisNum in UpdateSubt. GetOneBet packs the
 * row into a oneBet message, StopRotate starts the digit animation, and InitGame clears the row;
 * several public methods only forward to another with the same job.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LotteryProto;

public class Game8Item : MonoBehaviour
{
    [SerializeField]
    UnityEngine.UI.Button[] numsBtn;    //数字按钮
    [SerializeField]
    UnityEngine.UI.Text[] txtOdds;   //赔率
    [SerializeField]
    UnityEngine.UI.Text txtDiscount;   //优惠
    [SerializeField]
    UnityEngine.UI.Text txtSubtotal;   //小计
    [SerializeField]
    UnityEngine.UI.Button payBet;       //押注按钮

    int curItemId = 0;
    bool openFlash;          //闪烁打开

    /// <summary>
    /// Position of the selected digit button, or -1 when none is selected; it stays on the last
    /// digit position while the stake button is selected, because UpdateBet does not change it.
    /// </summary>
    int index = -1;
    /// <summary>
    /// One digit per position, with -1 meaning that position has no digit yet; FlashNumType,
    /// GetOneBet and the placeholder logic all test for -1.
    /// </summary>
    int[] numBet = { -1, -1, -1 };
    /// <summary>
    /// Stake typed so far, as a string of digits, empty when no stake is entered; it is parsed with
    /// int.Parse or long.Parse wherever totals are computed.
    /// </summary>
    string curBet = string.Empty;
    int curLuckNum = 0;     //当下的幸运数字
    int targetLuckNum = 9;  //目标幸运数字
    /// <summary>
    /// Null until a button is clicked, and null again after IsReserveItem or InitGame; every
    /// animation and placeholder update acts on this button.
    /// </summary>
    GameObject curBtn;      //上一次点击的按钮

    /// <summary>
    /// 0 with no digits, -1 with some but not all three, and 401 with all three, as set by
    /// FlashNumType.
    /// </summary>
    int numType = 0;    //当前押注的类型  
    /// <summary>
    /// Discount scaled by 10000, so 500 takes 0.05 of the amount off; copied from disc_normal in
    /// UpdateDisNum.
    /// </summary>
    int curDisNum = 0;  //当前的折扣数
    /// <summary>
    /// Multiplies the stake in every total and in the message built by GetOneBet.
    /// </summary>
    int multiple = 0;   //管子数
    int stopLucklyNum;  //当前需停止的数

    LotteryProto.roomDisc discT = new LotteryProto.roomDisc();

    //停止转动
    public void StopRotate(int num)
    {
        // The animation starts from the digit stored at index, or from 0 when that position is
        // empty. When the requested end digit equals the start, it moves one step on and wraps 9
        // to 0, so start and end always differ: start 3 and num 3 give 4, start 9 and num 9 give
        // 0, and an empty position with num 0 gives 1.
        int curNum = 0;
        if (numBet[index] != -1)
        {
            curNum = numBet[index];
        }
        if (curNum == num)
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
                num += 1;
            }
        }
        stopLucklyNum = num;

        // The animation runs on the CalendarAni under curBtn's child named GameObject, so a button
        // must be selected first.
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().StartCalendar(curNum, num);
    }

    /// <summary>
    /// 设置倍数
    /// </summary>
    /// <param name="num"></param>
    public void ShowMultiple(int num)
    {
        // Only stores the value; the labels change at the next UpdateSubt call.
        multiple = num;
    }

    /// <summary>
    /// 设置倍数
    /// </summary>
    /// <param name="num"></param>
    public void SetMultiple(int num)
    {
        ShowMultiple(num);
    }

    private void Start()
    {
        // Shows the '-' placeholders in both odds labels until odds arrive.
        NoUpdateOdds();
    }

    private void OnEnable()
    {
        for (int i = 0; i < 3; ++i)
        {
            // Copy of the loop variable, so each listener keeps its own position instead of every
            // listener seeing the final value of i.
            int n = i;
            numsBtn[n].onClick.AddListener(() => { UpdateByBtn(numsBtn[n].transform, n); });
        }
        // Listeners are added on each enable and removed in OnDisable, so a disable and enable
        // cycle does not stack duplicate handlers.
        payBet.onClick.AddListener(() => { UpdateBet(payBet.transform); });
    }

    #region 更新赔率
    public void UpdateOdds(int state, int num)
    {
        // State 401 writes the first odds label and 402 the second; any other state leaves the
        // text unchanged and only resets the size and position below.
        switch (state)
        {
            case 401:
                WriteAllCoinData.WritedibetOdds(txtOdds[0], num);
                break;
            case 402:
                WriteAllCoinData.WritedibetOdds(txtOdds[1], num);
                break;
        }

        //对齐
        txtOdds[0].fontSize = 24;
        // Size 24 is used for real odds, against 80 for the '-' placeholder in NoUpdateOdds; the
        // positions match those set there.
        txtOdds[1].fontSize = 24;
        txtOdds[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(-23.9f, 0f);
        txtOdds[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(30.3f, 0f);
    }

    #endregion

    //停止转动
    public void RoSop(int num)
    {
        // Same steps as StopRotate: the end digit is bumped when it equals the stored digit, and
        // then the animation starts on curBtn.
        int curNum = 0;
        if (numBet[index] != -1)
        {
            curNum = numBet[index];
        }
        if (curNum == num)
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
                num += 1;
            }
        }
        stopLucklyNum = num;

        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().StartCalendar(curNum, num);
    }

    //按钮事件&&每个数字按钮更新下一个btn
    private void UpdateByBtn(Transform t, int index)
    {
        // Records on the shared root that a digit button, not the stake button, is now active.
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.num;
        // IsOpenFlash runs before index and curBtn are reassigned, so it still sees the previously
        // selected button and its position when it restores that button's placeholder.
        IsOpenFlash(t);
        this.index = index;
        curBtn = t.gameObject;
        // A position that already has a digit shows it; an empty one hides the digit text and
        // blinks TextS.
        if (numBet[index] != -1)
        {
            t.Find("TextS").gameObject.SetActive(false);
            t.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            t.Find("TextNum").gameObject.SetActive(false);
        }
    }
    //bet按钮更新
    private void UpdateBet(Transform t)
    {
        // Records on the shared root that the stake button is active; index is left on the last
        // digit position.
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.bet;
        IsOpenFlash(t);
        curBtn = t.gameObject;
        //上一次点击的如果押注了就取消押注
        if (curBet != string.Empty)
        {
            // With a stake already entered, the stake text is shown; otherwise the button blinks.
            t.Find("TextS").gameObject.SetActive(false);
            t.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            t.Find("TextNum").gameObject.SetActive(false);
        }
    }

    //上个按钮关闭闪烁，设置当前按钮闪烁
    private void IsOpenFlash(Transform t)
    {
        // StopCoroutine by name ends every LoopFlash started by name on this behaviour, including
        // the copy that each pass starts of itself.
        StopCoroutine("LoopFlash");

        UIGame40Root.GetInstance().hjo();
        UIGame40Root.GetInstance().hjx();
        UIGame40Root.GetInstance().hjr(curItemId);

        // The newly selected button gets its highlight and loses its Texth placeholder.
        t.Find("ImageBg").gameObject.SetActive(true);
        t.Find("Texth").gameObject.SetActive(false);

        // Only a previous button that is different and still exists is restored, so clicking the
        // same button twice skips this. The cast to UnityEngine.Object uses Unity's null check,
        // which also treats a destroyed object as null.
        if (curBtn != t.gameObject && (Object)curBtn != null)
        {
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            // The stake button is recognised by its object name, ButtonBet; any other name is
            // treated as a digit button.
            if (curBtn.name == "ButtonBet")
            {
                IsDefalutBtnOpenFlash(false);
                Debug.Log("上一个按钮是钱");
            }
            else
            {
                IsDefalutBtnOpenFlash(true);
                Debug.Log("上一个按钮是数字");
            }
        }
    }
    //设置是否默认按钮闪烁
    private void IsDefalutBtnOpenFlash(bool a)
    {
        // For a digit button the test is numBet[index], where index still names the previous
        // button's position; for the stake button the test is curBet. An empty button gets its
        // Texth placeholder back and its blink text hidden, while a filled one keeps its value and
        // only hides Texth.
        if (a)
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
    //默认按钮闪烁
    private IEnumerator LoopFlash()
    {
        // Each pass shows TextS for 0.7 seconds, hides it for 0.7 seconds, then starts a new
        // LoopFlash and ends, so the blink repeats until StopCoroutine("LoopFlash") is called. It
        // must be started by name for that call to stop it.
        while (true)
        {
            curBtn.transform.Find("TextS").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.7f);
            curBtn.transform.Find("TextS").gameObject.SetActive(false);
            yield return new WaitForSeconds(0.7f);
            StartCoroutine("LoopFlash");
            break;
        }
    }
    //设置每条的状态
    public void BetNumberState(int curItemId)
    {
        // Stores the row id used in IsOpenFlash and shows it one-based in TextTitle: id 0 shows
        // "1.".
        this.curItemId = curItemId;
        transform.Find("TextTitle").GetComponent<Text>().text = curItemId + 1 + ".";

    }

    //设置每条的状态
    public void SetItemState(int curItemId)
    {
        BetNumberState(curItemId);
    }

    //刷新控件
    public void RefreshOdds(int type, int roomOdds)
    {
        // Same label update as UpdateOdds(int, int): 401 goes to the first label, 402 to the
        // second.
        switch (type)
        {
            case 401:
                WriteAllCoinData.WritedibetOdds(txtOdds[0], roomOdds);
                break;
            case 402:
                WriteAllCoinData.WritedibetOdds(txtOdds[1], roomOdds);
                break;
        }


        //对齐
        txtOdds[0].fontSize = 24;
        txtOdds[1].fontSize = 24;
        txtOdds[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(-23.9f, 0f);
        txtOdds[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(30.3f, 0f);
    }

    private void Update()
    {
    }

    //获取当前的投注数字
    public int[] GetNumBet()
    {
        // Returns the field itself, so callers see later changes and their writes reach this row.
        return numBet;
    }

    //获取当前的投注数字
    public int[] GetBetNumbers()
    {
        return GetNumBet();
    }

    private void OnDisable()
    {
        for (int i = 0; i < 3; ++i)
        {
            // Clears the listeners added with AddListener, so the next OnEnable starts from none.
            numsBtn[i].onClick.RemoveAllListeners();
        }
        payBet.onClick.RemoveAllListeners();
    }

    //根据数字按钮设置押注类型
    private void FlashNumType()
    {
        // Some but not all positions filled gives -1, and all three gives 401; the second test
        // then sets 0 when none are filled. {3,-1,-1} gives -1, {3,5,7} gives 401, and {-1,-1,-1}
        // gives 0.
        if (numBet[0] == -1 || numBet[1] == -1 || numBet[2] == -1)
        {
            numType = -1;
        }
        else
        {
            numType = 401;
        }
        if (numBet[0] == -1 && numBet[1] == -1 && numBet[2] == -1)
        {
            numType = 0;
        }
    }

    //设置当前按钮的数字
    public void SetNumBet(int num)
    {
        // With no selected button, the digit is dropped.
        if ((Object)curBtn != null)
        {
            StopCoroutine("LoopFlash");
            numBet[index] = num;
            // -1 clears the position instead of setting a digit, and the button blinks again.
            if (num != -1)
            {
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = num.ToString();
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
                // A digit moves the selection on: position 0 to 1, 1 to 2, and 2 to the stake
                // button, so three presses fill the row and end on the stake.
                if (index < 2)
                {
                    UpdateByBtn(numsBtn[index + 1].transform, index + 1);
                }
                else
                {
                    UpdateBet(payBet.transform);
                }
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
            }
            // The bet type is recomputed after every change so UpdateSubt can decide whether to
            // show the totals; an empty stake counts as 0.
            FlashNumType();
            if (curBet != string.Empty)
            {
                UpdateSubt(curDisNum, int.Parse(curBet));
            }
            else
            {
                UpdateSubt(curDisNum, 0);
            }
        }
    }

    //设置当前按钮的数字
    public void UpdateNumBet(int num)
    {
        SetNumBet(num);
    }

    //显示小计和优惠
    public void IsShowInfo(bool show)
    {
        // Each label and its Texth child are toggled in opposite ways, so either the value or its
        // placeholder is visible.
        transform.Find("TextSubtotal").GetComponent<Text>().enabled = show;
        transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = !show;
        transform.Find("TextDis").GetComponent<Text>().enabled = show;
        transform.Find("TextDis/Texth").GetComponent<Text>().enabled = !show;
    }

    //显示小计和优惠
    public void ShowInfo(bool show)
    {
        IsShowInfo(show);
    }

    //获取待上传的下注
    public oneBet GetOneBet()
    {
        oneBet bet = new oneBet();
        // roomType takes curGameId when it is 4 or more; otherwise it takes speace4D.
        bet.countryType = UIGame40Root.GetInstance().curCountryId;
        if (UIGame40Root.GetInstance().curGameId >= 4)
        {
            bet.roomType = UIGame40Root.GetInstance().curGameId;
        }
        else
        {
            bet.roomType = UIGame40Root.GetInstance().speace4D;
        }
        // betType is 401 whatever numType is; betNumber stays unset unless all three digits are
        // chosen, and {1,2,3} gives "123".
        bet.betType = 401;
        if (numBet[0] != -1 && numBet[1] != -1 && numBet[2] != -1)
        {
            bet.betNumber = numBet[0].ToString() + numBet[1].ToString() + numBet[2].ToString();
        }
        bet.odds = 0;   //一开始是0
        bet.odds_1 = 0; //一开始是0
        bet.odds_2 = 0; //一开始是0
        bet.disc = curDisNum;
        // The stake times multiple, before the discount: stake 100 and multiple 2 give 200.
        bet.betJetton = long.Parse(curBet) * multiple;   //金币数
        bet.betType_2 = 0;  //一开始是0
        // The discount is divided in floating point, as in GetActuBet. Here stake 100, multiple 2
        // and curDisNum 500 give 190, the same as GetActuBet.
        long tmp = (long)(long.Parse(curBet) * multiple - long.Parse(curBet) * multiple * (curDisNum / 10000f));
        bet.betActualJetton = tmp;
        Debug.Log("当前传入服务器真实的钱数为：" + tmp);

        return bet;
    }

    //获取待上传的下注
    public oneBet GetBet()
    {
        return GetOneBet();
    }

    //播放开奖动画
    public void ShowRes()
    {
        // Stops the animation on the current button, so curBtn must be set.
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().Stop();
    }

    //播放开奖动画
    public void PlayRes()
    {
        ShowRes();
    }

    #region 和小计相关的计算方法
    /// <summary>
    /// 增加下注
    /// </summary>
    /// <param name="num"></param>
    public void AddTotalBet(int num)
    {
        // -1 deletes the last typed digit; any other value is appended while the stake is shorter
        // than the root's betCount, and a leading 0 is refused. With betCount 3, the presses 0, 5,
        // 0, 0, 7 give "500".
        if (num == -1)  //点击删除时
        {
            if (curBet != string.Empty)
            {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        }
        else
        {
            if (curBet == string.Empty)
            {
                if (num != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
                {
                    curBet += num;
                }
            }
            else
            {
                if (curBet.Length < UIGame40Root.GetInstance().betCount)
                {
                    curBet += num;
                }
            }
        }

        Debug.Log("当前我押注了：" + num);


        // The stake is written into the current button's TextNum and the totals follow; an empty
        // stake restarts the blink and sets the totals to 0.
        if ((Object)curBtn != null)
        {
            StopCoroutine("LoopFlash");
            if (curBet != string.Empty)
            {
                UpdateSubt(curDisNum, int.Parse(curBet));

                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;

                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
                UpdateSubt(curDisNum, 0);
            }
        }
    }

    /// <summary>
    /// 增加下注
    /// </summary>
    /// <param name="num"></param>
    public void AddBet(int num)
    {
        AddTotalBet(num);
    }

    //押注后刷新优惠和小计
    public void UpdateSubt(float disNum, int betNum)
    {
        // The subtotal is stake × multiple less the discount, and the discount is stake × multiple
        // × disNum/10000, both cut to int: stake 100, multiple 2 and disNum 500 give a subtotal of
        // 190 and a discount of 10.
        txtSubtotal.text = CoinFormat.Grouped((int)(betNum * multiple - betNum * multiple * (disNum / 10000)));
        txtDiscount.text = CoinFormat.Grouped((int)(betNum * multiple * (disNum / 10000)));

        float tmp = betNum * multiple - betNum * multiple * (disNum / 10000);
        Debug.Log("押注后 实际钱数为：" + tmp);

        // Without all three digits (numType 0 or -1), the odds return to '-' and the totals are
        // hidden; with all three, the totals show only for a positive stake.
        if (numType <= 0)
        {
            NoUpdateOdds();
            IsShowInfo(false);
        }
        else
        {
            if (betNum <= 0)
            {
                IsShowInfo(false);
            }
            else
            {
                IsShowInfo(true);
            }
        }
    }

    //押注后刷新优惠和小计
    public void UpdateSubtotal(float disNum, int betNum)
    {
        UpdateSubt(disNum, betNum);
    }

    //获取总的优惠数
    public int GetDisPri()
    {
        // Same discount formula as UpdateSubt: stake 100, multiple 2 and discount 500 give 10.
        return (int)(int.Parse(curBet) * multiple * (curDisNum / 10000f));
    }

    //获取总的优惠数
    public int GetDiscountPri()
    {
        return GetDisPri();
    }

    //获取总的赔率数
    public int GetOddsPri()
    {
        // Returns the bet type from FlashNumType, not an odds value.
        return numType;
    }

    //获取当前押注的类型
    public int GetNumType()
    {
        return GetOddsPri();
    }

    //获取总的需投注数
    public int GetTotalBet()
    {
        // An empty stake gives 0; otherwise the result is the stake times multiple, so "50" with
        // multiple 3 gives 150.
        if (curBet == string.Empty)
        {
            return 0;
        }
        return int.Parse(curBet) * multiple;
    }

    //获取总的需投注数
    public int GetBetTotal()
    {
        return GetTotalBet();
    }

    //获取总的实际钱数
    public int GetActuBet()
    {
        // The stake times multiple, less the discount, cut to int: stake 30, multiple 1 and
        // discount 1500 give (int)(30 - 4.5) = 25.
        return (int)(int.Parse(curBet) * multiple - int.Parse(curBet) * multiple * (curDisNum / 10000f));
    }

    //获取总的实际钱数
    public int GetActualBet()
    {
        return GetActuBet();
    }
    #endregion

    #region 还原条目
    public void IsReserveItem()
    {
        if ((Object)curBtn != null)
        {
            // Deselects the row: the blink stops, the highlight goes, and an empty current button
            // gets its Texth placeholder back.
            StopCoroutine("LoopFlash");
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            // The digit test needs a valid index; the stake button is handled by the second test.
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
            // After this, the next click restores no previous button, SetNumBet ignores digits,
            // and AddTotalBet changes curBet without touching any button.
            this.index = -1;
            curBtn = null;
        }
    }

    public void ResetItem()
    {
        IsReserveItem();
    }
    #endregion


    #region 刷新赔率
    public void UpdateOdds(LotteryProto.roomOdds oddsData)
    {
        Debug.Log("当前的类型为：" + oddsData.betType + " 当前的odds: " + oddsData.odds / 10000f);
        switch (oddsData.betType)
        {
            case 401:
                WriteAllCoinData.WritedibetOdds(txtOdds[0], oddsData.odds);
                break;
            case 402:
                WriteAllCoinData.WritedibetOdds(txtOdds[1], oddsData.odds);
                break;

        }
        //对齐
        txtOdds[0].fontSize = 24;
        txtOdds[1].fontSize = 24;
        txtOdds[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(-23.9f, 0f);
        txtOdds[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(30.3f, 0f);
    }

    public void RefreshOdds(LotteryProto.roomOdds oddsData)
    {
        UpdateOdds(oddsData);
    }
    #endregion

    //刷新折扣
    public void UpdateDisNum(LotteryProto.roomDisc discData)
    {
        // Only the stored value changes; the labels use it at the next UpdateSubt.
        curDisNum = discData.disc_normal;
    }

    //刷新折扣
    public void SetDisNum(LotteryProto.roomDisc discData)
    {
        UpdateDisNum(discData);
    }

    #region 重置游戏
    public void InitGame()
    {
        // Each button returns to unhighlighted with its Texth placeholder shown; multiple,
        // curDisNum and curItemId are kept.
        StopCoroutine("LoopFlash");
        for (int i = 0; i < numsBtn.Length; ++i)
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

        IsShowInfo(false);
        NoUpdateOdds();
        openFlash = false;
        curBtn = null;
        this.index = -1;
        //numBet数组进行状态的还原
        for (int i = 0; i < numBet.Length; ++i)
        {
            numBet[i] = -1;
        }
        curBet = string.Empty;
        curLuckNum = 0;
        targetLuckNum = 9;
        numType = 0;
    }

    public void ResetGame()
    {
        InitGame();
    }
    #endregion

    #region 还原赔率
    public void NoUpdateOdds()
    {
        // A centred '-' at size 80 marks odds not yet known; the odds methods switch to size 24
        // when real values arrive.
        txtOdds[0].text = "-";
        txtOdds[1].text = "-";

        txtOdds[0].fontSize = 80;
        txtOdds[1].fontSize = 80;
        txtOdds[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(-23.9f, 0f);
        txtOdds[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(30.3f, 0f);

        txtOdds[0].alignment = TextAnchor.MiddleCenter;
        txtOdds[1].alignment = TextAnchor.MiddleCenter;
    }

    public void ResetOdds()
    {
        NoUpdateOdds();
    }
    #endregion
}
