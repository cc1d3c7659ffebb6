/*
 * Drives one betting row of a lottery screen: the player picks one of two bet types, keys in a bet
 * count and sees the resulting discount and subtotal. Type buttons set numType to 601 or 602, and
 * digit input grows the curBet string. showSubDis turns curBet, the multiple and the room discount
 * into discN and subtoN, then func_HideImage refreshes the labels. Odds, discount and multiple
 * come from outside through SetRoomOdds, SetDis or SetOdds, and SetMultiple, so they should be set
 * before input starts. getoneBet and GetBetMoney read the same state to build the outgoing bet,
 * and ClearAllGameEnd returns the row to its unselected state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Game10Item : MonoBehaviour
{
    /// <summary>
    /// Digits typed for this row, kept as text so digits can be appended and removed; empty means
    /// no bet, and every check compares against it.
    /// </summary>
    private string curBet = string.Empty;
    /// <summary>
    /// Index of the type button currently toggled on, or -1; clicking the same index again uses it
    /// to toggle off.
    /// </summary>
    private int typeLast = -1;
    public delegate void WriteOddsHandler();
    /// <summary>
    /// Invoked after every type button click so the owner can react to the new numType.
    /// </summary>
    public WriteOddsHandler writeOdds;
    [SerializeField]
    Button[] toogleType;
    [SerializeField]
    Text[] txtOdds;
    [SerializeField]
    Text txtDiscount;
    [SerializeField]
    Text txtSubtotal;
    [SerializeField]
    Text txtDiscountS;
    [SerializeField]
    Button payBet;
    [HideInInspector]
    public int curItemId;

    /// <summary>
    /// Selected bet type: 601 or 602 from typeClickListener, or -1 when none is chosen.
    /// </summary>
    private int numType = -1;
    /// <summary>
    /// Button last clicked through btnClickListener; the flashing coroutine and the digit display
    /// act on it, so both need it non-null.
    /// </summary>
    GameObject curBtn;
    private LotteryProto.roomDisc discT = new LotteryProto.roomDisc();
    /// <summary>
    /// Discount taken from disc_normal, in ten-thousandths: 300 becomes a 0.03 rate in showSubDis
    /// and "3%" on screen.
    /// </summary>
    float curDisNum = 0f;
    //实际倍数
    int multiple = 0;
    //大小计算用
    double oddsN = 0;
    //单双计算用
    double oddsO = 0;
    //计算用折扣
    float discN = 0;
    /// <summary>
    /// Amount after discount; stays 0 when the chosen type's odds are negative or nothing is bet.
    /// </summary>
    float subtoN = 0;

    public int GetnumType()
    {
        return numType;
    }
    public int GetCurNumType()
    {
        return numType;
    }
    private void Start()
    {
        func_HideImage(false);
    }
    /// <summary>
    /// Same label refresh as func_HideImage; disc is shown as a percentage, and subtotal and
    /// discount are truncated to int for display.
    /// </summary>
    void showBuy(bool aa, double disc = 0)
    {
        if (PlayerPrefs.GetInt("Screen") != 1)
        {
            txtDiscount.gameObject.SetActive(aa);
            txtSubtotal.gameObject.SetActive(aa);
            txtDiscountS.gameObject.SetActive(aa);
            txtOdds[0].gameObject.SetActive(aa);
            transform.Find("TextType").gameObject.SetActive(aa);

            txtDiscount.text = disc + "%";
            txtSubtotal.text = "Subtotal: " + CoinFormat.Grouped((int)subtoN);
            txtDiscountS.text = "Discount: " + CoinFormat.Grouped((int)discN);
            int oo = 0;
            // 601 shows oddsN and any other numType, including -1, shows oddsO; odds are scaled
            // back to ten-thousandths, so 1.95 is passed as 19500.
            if (numType == 601)
            {
                transform.Find("TextType").GetComponent<Text>().text = LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_MIDDLE);
                oo = (int)(oddsN * 10000);
                WriteAllCoinData.WritedibetOdds(txtOdds[0], oo);
            }
            else
            {
                transform.Find("TextType").GetComponent<Text>().text = LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_Edge);
                oo = (int)(oddsO * 10000);
                WriteAllCoinData.WritedibetOdds(txtOdds[0], oo);
            }
        }
    }
    /// <summary>
    /// Same calculation and label switching as showSubDis.
    /// </summary>
    void calcSubDis(float num, int lotteryNum)
    {
        long tmp_betMoney = lotteryNum * multiple;
        discN = num / 10000;

        subtoN = 0;
        if (numType % 2 == 0)
        {
            //单双是否能中奖
            if (oddsO < 0)
            {
                //不计入受益计算
            }
            else
            {
                discN = tmp_betMoney * discN;
                subtoN = tmp_betMoney - discN;
            }
        }
        else
        {
            //大小是否能中奖
            if (oddsN < 0)
            {
                //不计入受益计算
            }
            else
            {
                discN = tmp_betMoney * discN;
                subtoN = tmp_betMoney - discN;
            }
        }

        txtSubtotal.text = CoinFormat.Grouped((long)subtoN);
        txtDiscount.text = CoinFormat.Grouped((long)discN);

        if (numType <= 0 || lotteryNum == 0)
        {
            transform.Find("TextDis").GetComponent<Text>().enabled = false;
            transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
            transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
            transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
            func_HideImage(false);
        }
        else
        {
            transform.Find("TextDis").GetComponent<Text>().enabled = true;
            transform.Find("TextSubtotal").GetComponent<Text>().enabled = true;
            transform.Find("TextDis/Texth").GetComponent<Text>().enabled = false;
            transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = false;
            func_HideImage(true, num / 100);
        }
    }
    void showRemoveEvent()
    {

    }

    /// <summary>
    /// Stores the room discount but reads only disc_normal; nothing is recalculated until
    /// RefreshSubDis or the next digit.
    /// </summary>
    public void SetDis(LotteryProto.roomDisc oo1)
    {
        discT = oo1;
        curDisNum = oo1.disc_normal;
    }

    /// <summary>
    /// Hides the discount and subtotal values and shows their placeholders, leaving curBet and
    /// numType untouched.
    /// </summary>
    public void Clear4Balls()
    {
        transform.Find("TextDis").GetComponent<Text>().enabled = false;
        transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
        transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
        transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
        func_HideImage(false);
    }


    /// <summary>
    /// These getters truncate toward zero, so a subtotal of 4850.6 is returned as 4850.
    /// </summary>
    public long Getsubtotal()
    {
        return (long)subtoN;
    }
    public long GetSubtotalMoney()
    {
        return (long)subtoN;
    }
    public long GetDis()
    {
        return (long)discN;
    }
    /// <summary>
    /// Stops the flashing hint and notifies UIGame40Root with this row's id. A transform named
    /// ButtonBet is then highlighted; anything else, including null, clears the pay button
    /// highlight and restores its placeholder when nothing has been typed.
    /// </summary>
    void setBtnSelect(Transform btn)
    {
        StopCoroutine("LoopFlash");
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        UIGame40Root.GetInstance().hjx();
        UIGame40Root.GetInstance().hjr(curItemId);
        if (btn != null && btn.name=="ButtonBet")
        {
            UIGame40Root.GetInstance().hjo();
            btn.Find("ImageBg").gameObject.SetActive(true);
            btn.Find("Texth").gameObject.SetActive(false);
        }
        else
        {
            UIGame40Root.GetInstance().hjp();
            payBet.transform.Find("ImageBg").gameObject.SetActive(false);
            if (curBet == string.Empty)
            {
                payBet.transform.Find("Texth").gameObject.SetActive(true);
            }
        }
    }
    void setBtnSelected(Transform btn)
    {
        setBtnSelect(btn);
    }
    void Update()
    {

    }
    /// <summary>
    /// Removes the highlight from the last clicked button, restores the placeholder only for
    /// ButtonBet with no digits, then clears curBtn so later input updates no button.
    /// </summary>
    public void BtnClickReSet()
    {
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            if (curBet == string.Empty && curBtn.name == "ButtonBet")
            {
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
            }
            curBtn = null;
        }
    }
    public void BtnReset()
    {
        BtnClickReSet();
    }
    private void RemoveListener()
    {
        payBet.onClick.RemoveAllListeners();
        for (int i = 0; i < toogleType.Length; i++)
        {
            toogleType[i].onClick.RemoveAllListeners();
        }
    }
    /// <summary>
    /// Blinks TextS on curBtn, 0.7 s on and 0.7 s off, then starts a new copy by name; that is why
    /// every stop call uses StopCoroutine("LoopFlash") with the string.
    /// </summary>
    IEnumerator LoopFlash()
    {
        curBtn.transform.Find("TextS").gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        curBtn.transform.Find("TextS").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.7f);
        StartCoroutine("LoopFlash");



    }
    /*** 结束按钮，，清空数据 */
    public void ClearAllGameEnd()
    {
        // Clears type highlights, pay button visuals, selection, digits and amounts; multiple,
        // odds, discount and item id are kept for the next round.
        for (int i = 0; i < toogleType.Length; i++)
        {
            toogleType[i].transform.Find("Image").gameObject.SetActive(false);
        }
        payBet.transform.Find("ImageBg").gameObject.SetActive(false);
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        payBet.transform.Find("TextNum").gameObject.SetActive(false);
        payBet.transform.Find("Texth").gameObject.SetActive(true);
        ClearAllGameTimeout();
        StopCoroutine("LoopFlash");
        curBtn = null;
        curBet = string.Empty;
        typeLast = -1;
        numType = -1;
        discN = 0;
        subtoN = 0;
    }
    public void ClearAllData()
    {
        ClearAllGameEnd();
    }
    public void SetOdds(LotteryProto.roomDisc roomDiscs)
    {
        discT = roomDiscs;
        curDisNum = roomDiscs.disc_normal;
    }

    /*点击前选择按钮*/
    void btnClickListener(Transform aa)
    {
        // Marks the bet button as the active target in UIGame40Root before selecting it.
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.bet;

        setBtnSelect(aa);
        curBtn = aa.gameObject;
        // With digits already typed the number shows at once; otherwise the button flashes until
        // input arrives.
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
    void btnSelectListener(Transform aa)
    {
        btnClickListener(aa);
    }
    /// <summary>
    /// Skipped entirely when the stored Screen preference is 1; otherwise toggles the discount,
    /// subtotal, odds and type labels together and rewrites them from subtoN, discN and the
    /// selected type's odds.
    /// </summary>
    void func_HideImage(bool bool_switch, double Double_Discount = 0)
    {
        if (PlayerPrefs.GetInt("Screen") != 1)
        {
            txtDiscount.gameObject.SetActive(bool_switch);
            txtSubtotal.gameObject.SetActive(bool_switch);
            txtDiscountS.gameObject.SetActive(bool_switch);
            txtOdds[0].gameObject.SetActive(bool_switch);
            transform.Find("TextType").gameObject.SetActive(bool_switch);

            // Double_Discount is already a percentage, since showSubDis passes num / 100.
            txtDiscount.text = Double_Discount + "%";
            txtSubtotal.text = "Subtotal: " + CoinFormat.Grouped((int)subtoN);
            txtDiscountS.text = "Discount: " + CoinFormat.Grouped((int)discN);
            int odds = 0;
            if (numType == 601)
            {
                transform.Find("TextType").GetComponent<Text>().text = LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_MIDDLE);
                odds = (int)(oddsN * 10000);
                WriteAllCoinData.WritedibetOdds(txtOdds[0], odds);
            }
            else
            {
                transform.Find("TextType").GetComponent<Text>().text = LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_Edge);
                odds = (int)(oddsO * 10000);
                WriteAllCoinData.WritedibetOdds(txtOdds[0], odds);
            }
        }
    }
    /*输入下注数字，-1为删除*/
    public void InputBetNum(int num)
    {
        // -1 removes the last digit; on an empty string it does nothing.
        if (num == -1)
        {
            if (curBet != string.Empty)
            {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        }
        else if (curBet == string.Empty && num != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
        {
            // A first digit of 0 is rejected, so curBet never has a leading zero, and its length
            // never exceeds betCount from UIGame40Root.
            curBet += num;
        }
        else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
        {
            curBet += num;
        }
        // Totals refresh only while a button is selected; without one, digits are stored silently
        // until RefreshSubDis.
        if (curBtn != null)
        {
            if (curBet != string.Empty)
            {
                StopCoroutine("LoopFlash");
                showSubDis(curDisNum, int.Parse(curBet));
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                StartCoroutine("LoopFlash");
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                showSubDis(0f, 0);
            }
        }
    }
    public void NumClick(int num)
    {
        InputBetNum(num);
    }
    /// <summary>
    /// Recomputes amounts after the discount, multiple or odds change; with no digits they are
    /// reset to zero and hidden.
    /// </summary>
    public void RefreshSubDis()
    {
        if (curBet != string.Empty)
        {
            showSubDis(curDisNum, int.Parse(curBet));
        }
        else
        {
            showSubDis(0f, 0);
        }
    }
    public void UpdateSubDis()
    {
        RefreshSubDis();
    }
    /// <summary>
    /// ii copies the loop index so each lambda keeps its own button index.
    /// </summary>
    private void AddListener()
    {
        for (int i = 0; i < toogleType.Length; i++)
        {
            int ii = i;
            toogleType[i].onClick.AddListener(delegate () { typeClickListener(ii); });
        }
        payBet.onClick.AddListener(delegate () { btnClickListener(payBet.transform); });
    }
    /*减折扣，舍去后面*/
    public long GetDisc()
    {
        // Drops any fraction, so a discount of 150.9 becomes 150.
        return (long)discN;
    }

    /// <summary>
    /// One blink cycle like LoopFlash, but it hands over to LoopFlash instead of repeating itself.
    /// </summary>
    IEnumerator LoopFlash4()
    {
        curBtn.transform.Find("TextS").gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        curBtn.transform.Find("TextS").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.7f);
        StartCoroutine("LoopFlash");
    }
    /*发送网络包时使用，获取数据*/
    public LotteryProto.oneBet getoneBet()
    {

        // curBet must hold digits here, as long.Parse throws on an empty string.
        LotteryProto.oneBet oneBet_data = new LotteryProto.oneBet();
        oneBet_data.countryType = UIGame40Root.GetInstance().curCountryId;
        // Game ids of 4 and above are sent as the room type directly; lower ids use speace4D from
        // UIGame40Root.
        if (UIGame40Root.GetInstance().curGameId >= 4)
        {
            oneBet_data.roomType = UIGame40Root.GetInstance().curGameId;
        }
        else
        {
            oneBet_data.roomType = UIGame40Root.GetInstance().speace4D;
        }
        oneBet_data.betType = numType;
        oneBet_data.betNumber = "0";
        // Stake is the typed count times the multiple: "50" with multiple 100 gives 5000;
        // betNumber is always "0" and betType_2 always 0.
        oneBet_data.betJetton = long.Parse(curBet) * multiple ;
        oneBet_data.betType_2 = 0;

        return oneBet_data;
    }
    public LotteryProto.oneBet GetOneBetData()
    {
        return getoneBet();
    }
    void payBtnAni()
    {
        btnClickListener(payBet.transform);
    }
    void payBtnClick()
    {
        payBtnAni();
    }
    private void TextWrite()
    {
        func_HideImage(false);
    }
    //单双大小判定
    void typeClickListener(int aa)
    {
        // Only the first two type buttons take part; clicking the selected one clears it to -1,
        // while clicking the other selects it as index + 601 and turns off the rest.
        for (int i = 0; i < 2; i++)
        {
            if (aa == i)
            {
                if (typeLast == aa)
                {
                    typeLast = -1;
                    numType = -1;
                    toogleType[aa].transform.Find("Image").gameObject.SetActive(false);
                }
                else
                {
                    typeLast = aa;
                    numType = aa + 601;
                    toogleType[aa].transform.Find("Image").gameObject.SetActive(true);
                }
            }
            else
            {
                toogleType[i].transform.Find("Image").gameObject.SetActive(false);
            }
        }
        // Null takes the non-ButtonBet branch of setBtnSelect, clearing the pay button highlight
        // after a type change.
        setBtnSelect(null);
        writeOdds();
    }
    void typeSelect(int aa)
    {
        typeClickListener(aa);
    }

    public void SetMultiple(int aa)
    {
        multiple = aa;
    }
    public void SetBetMultiple(int aa)
    {
        multiple = aa;
    }
    public void SetCurItemid(int aa)
    {
        curItemId = aa;
        // Titles are one-based: item id 0 shows "1.".
        transform.Find("TextTitle").GetComponent<Text>().text = curItemId + 1 + ".";
    }
    public void SetItemId(int aa)
    {
        SetCurItemid(aa);
    }
    /*各玩法赔率*/
    public void SetRoomOdds(LotteryProto.roomOdds[] odds)
    {
        // Odds arrive in ten-thousandths, so 19500 is stored as 1.95. betType 601 fills oddsN and
        // the first label; every other betType fills oddsO and the second label, and a later entry
        // overwrites an earlier one.
        for (int i = 0; i < odds.Length; i++)
        {
            if (odds[i].betType == 601)
            {
                oddsN = odds[i].odds / 10000f;
                WriteAllCoinData.WritedibetOdds(txtOdds[0], odds[i].odds);
            }
            else
            {
                oddsO = odds[i].odds / 10000f;
                WriteAllCoinData.WritedibetOdds(txtOdds[1], odds[i].odds);
            }
        }
    }
    public void SetOddsList(LotteryProto.roomOdds[] odds)
    {
        SetRoomOdds(odds);
    }
    /*折扣计算 大小 单双；主要用于减法*/
    void showSubDis(float num, int lotteryNum)
    {
        // Example: 50 typed, multiple 100 and num 300 give 5000 staked, a rate of 0.03, a discount
        // of 150 and a subtotal of 4850.
        long tmp_betMoney = lotteryNum * multiple;
        discN = num / 10000;

        subtoN = 0;
        // Even numType (602) checks oddsO; anything else, including -1, checks oddsN. Negative
        // odds leave subtoN at 0 and discN at the bare rate.
        if (numType % 2 == 0)
        {
            //单双是否能中奖
            if (oddsO < 0)
            {
                //不计入受益计算
            }
            else
            {
                discN = tmp_betMoney * discN;
                subtoN = tmp_betMoney - discN;
            }
        }
        else
        {
            //大小是否能中奖
            if (oddsN < 0)
            {
                //不计入受益计算
            }
            else
            {
                discN = tmp_betMoney * discN;
                subtoN = tmp_betMoney - discN;
            }
        }

        txtSubtotal.text = CoinFormat.Grouped((long)subtoN);
        txtDiscount.text = CoinFormat.Grouped((long)discN);

        // With no type chosen or a zero count, the values hide behind placeholders; otherwise they
        // show with the percentage num / 100.
        if (numType <= 0 || lotteryNum == 0)
        {
            transform.Find("TextDis").GetComponent<Text>().enabled = false;
            transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
            transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
            transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
            func_HideImage(false);
        }
        else
        {
            transform.Find("TextDis").GetComponent<Text>().enabled = true;
            transform.Find("TextSubtotal").GetComponent<Text>().enabled = true;
            transform.Find("TextDis/Texth").GetComponent<Text>().enabled = false;
            transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = false;
            func_HideImage(true, num / 100);
        }
    }
    /// <summary>
    /// Listeners are added on every enable and all removed in OnDisable, so the two must stay
    /// paired to avoid duplicate handlers.
    /// </summary>
    private void OnEnable()
    {
        for (int i = 0; i < toogleType.Length; i++)
        {
            int ii = i;
            toogleType[i].onClick.AddListener(delegate () { typeClickListener(ii); });
        }
        payBet.onClick.AddListener(delegate () { btnClickListener(payBet.transform); });
    }


    //游戏倒计时结束
    public void ClearAllGameTimeout()
    {
        // Unlike ClearAllGameEnd, this keeps the typed digits and the selected type.
        transform.Find("TextDis").GetComponent<Text>().enabled = false;
        transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
        transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
        transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
        func_HideImage(false);
    }
    private void OnDisable()
    {
        payBet.onClick.RemoveAllListeners();
        for (int i = 0; i < toogleType.Length; i++)
        {
            toogleType[i].onClick.RemoveAllListeners();
        }
    }
    //send
    public int GetBetMoney()
    {
        // Returns 0 without digits; otherwise the same product getoneBet sends, computed as int.
        if (curBet == string.Empty)
        {
            return 0;
        }
        return int.Parse(curBet) * multiple;
    }
    public int GetBetTotal()
    {
        return GetBetMoney();
    }
}
