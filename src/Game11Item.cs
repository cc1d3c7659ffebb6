/*
 * Drives one numbered row of a two-choice betting panel: the player picks one of two type toggles,
 * focuses the stake button and types digits, and the row shows odds, discount and subtotal. Toggle
 * and stake-button clicks arrive through listeners added in OnEnable, while digits arrive through
 * SetBetData or SetNumber, which edit the curBet string and recompute through SetDisAndTotal.
 * Odds, discount rate and multiplier are pushed in from outside by WriteOdds, WriteDisNum and
 * WriteMultiple, and SetDisAndTotal reads whatever values they last stored. The row's index parity
 * decides which pair of bet-type codes it uses, and GetLosBet packs the selection into a
 * LotteryProto.oneBet. The LoopFlash coroutine blinks the focused button's prompt while no stake
 * is entered.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// The row prefab must contain children named TextTitle, TextType, TextDis and TextSubtotal, the
/// last two each with a Texth child; these are looked up by name with Transform.Find on every use,
/// so renaming them in the prefab breaks the lookups at run time.
/// </summary>
public class Game11Item : MonoBehaviour
{
    /// <summary>
    /// Parameterless callback that the row fires after every type toggle click.
    /// </summary>
    public delegate void WriteOddsHandler();

    /// <summary>
    /// Must be assigned before any toggle is clicked, because OnToggle invokes it without a null
    /// check.
    /// </summary>
    public WriteOddsHandler writeOdds;
    /// <summary>
    /// Only entries 0 and 1 take part in selection (the toggle loops stop at i &lt; 2), though
    /// every entry gets a listener; each button needs an Image child that serves as its selected
    /// mark.
    /// </summary>
    [SerializeField] private Button[] toogleType;
    /// <summary>
    /// Entry 0 shows the odds of toggle 0 and entry 1 those of toggle 1; the parent of entry 0 also
    /// carries a Text that SetTipVisable fills with the selected odds.
    /// </summary>
    [SerializeField] private Text[] txtOdds;
    [SerializeField] private Text txtDiscount;
    [SerializeField] private Text txtSubtotal;
    /// <summary>
    /// Stake input button; its children ImageBg, TextS, TextNum and Texth are the focus highlight,
    /// the blinking prompt, the typed stake and the empty placeholder.
    /// </summary>
    [SerializeField] private Button payBet;
    /// <summary>
    /// Zero-based row index; an even value makes the row use codes 703/704, an odd value codes
    /// 701/702.
    /// </summary>
    [HideInInspector] public int curItemId;

    /// <summary>
    /// Button currently receiving digits, or null when no input is focused.
    /// </summary>
    private GameObject curBtn;
    /// <summary>
    /// Discount rate in ten-thousandths: 500 becomes 0.05 inside SetDisAndTotal.
    /// </summary>
    private int curDisNum;
    /// <summary>
    /// Typed stake as decimal digits; SetBetData never lets it start with 0 or grow past the root's
    /// betCount.
    /// </summary>
    private string curBet = string.Empty;
    private int multiple;
    /// <summary>
    /// -1 when no type is chosen, otherwise the index 0 or 1 of the marked toggle.
    /// </summary>
    private int typeLast = -1;
    /// <summary>
    /// Decimal odds of toggle 0, the server integer divided by 10000; a negative value switches
    /// SetDisAndTotal to the enlarged-base formula.
    /// </summary>
    private float oddsN;
    private float oddsO;
    /// <summary>
    /// Discount amount and amount after discount from the last SetDisAndTotal call, in coins; the
    /// public getters return these truncated to long.
    /// </summary>
    private float discN;
    private float subtoN;


    /// <summary>
    /// Maps 0..3 to localized labels, in the order Big, Small, Odd, Even; any other value yields an
    /// empty string.
    /// </summary>
    private string GetBetTypeName(int type)
    {
        string str = string.Empty;
        switch (type)
        {
            case 0:
                str = LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_Big);
                break;
            case 1:
                str = LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_Small);
                break;
            case 2:
                str = LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_ODD);
                break;
            case 3:
                str = LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_Even);
                break;
        }

        return str;
    }

    /// <summary>
    /// The tip starts hidden until a type and a nonzero stake are both present.
    /// </summary>
    private void Start()
    {
        SetTipVisable(false);
    }

    private void Update()
    {
    }


    /// <summary>
    /// Stake times multiplier, or 0 with no stake; "25" with multiple 4 gives 100.
    /// </summary>
    public int GetBetNumber()
    {
        if (curBet == string.Empty)
        {
            return 0;
        }
        return int.Parse(curBet) * multiple;
    }

    /// <summary>
    /// Moves input focus: stops any blink, hides the stake prompt and notifies the root with this
    /// row's index before either highlighting the target or unfocusing the stake button.
    /// </summary>
    private void OnBet(Transform targetTrans)
    {
        StopCoroutine("LoopFlash");
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        UIGame40Root.GetInstance().hjx();
        UIGame40Root.GetInstance().hjr(curItemId);
        // A null target, as passed by toggle clicks, or any button not named ButtonBet takes the
        // unfocus path and restores the placeholder when no stake is typed.
        if (targetTrans != null && targetTrans.name == "ButtonBet")
        {
            UIGame40Root.GetInstance().hjo();
            targetTrans.Find("ImageBg").gameObject.SetActive(true);
            targetTrans.Find("Texth").gameObject.SetActive(false);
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

    /// <summary>
    /// Displays the one-based number, so id 0 shows "1.".
    /// </summary>
    public void InitItemNo(int id)
    {
        curItemId = id;
        transform.Find("TextTitle").GetComponent<Text>().text = curItemId + 1 + ".";
    }

    /// <summary>
    /// Runs one blink cycle on curBtn and then hands over to LoopFlash, so curBtn must be set
    /// before it starts.
    /// </summary>
    private IEnumerator FlashTip()
    {
        curBtn.transform.Find("TextS").gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        curBtn.transform.Find("TextS").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.7f);
        StartCoroutine("LoopFlash");
    }

    /// <summary>
    /// Clicking the marked toggle clears it; clicking the other marks it and clears the first, so
    /// at most one toggle is ever marked.
    /// </summary>
    private void OnToggle(int index)
    {
        for (int i = 0; i < 2; ++i)
        {
            if (index == i)
            {
                if (typeLast == index)
                {
                    typeLast = -1;
                    toogleType[index].transform.Find("Image").gameObject.SetActive(false);
                }
                else
                {
                    typeLast = index;
                    toogleType[index].transform.Find("Image").gameObject.SetActive(true);
                }
            }
            else
            {
                toogleType[i].transform.Find("Image").gameObject.SetActive(false);
            }
        }

        // Unfocuses the stake input first, then lets the owner react through writeOdds.
        OnBet(null);
        writeOdds();
    }

    /// <summary>
    /// Shows a dash placeholder at size 68; WriteOdds switches both texts to size 25 once real odds
    /// arrive.
    /// </summary>
    public void InitOdds()
    {
        txtOdds[0].text = "-";
        txtOdds[1].text = "-";
        txtOdds[0].fontSize = 68;
        txtOdds[1].fontSize = 68;
    }

    /// <summary>
    /// Adds the same listeners as OnEnable; index is copied inside the loop so each lambda keeps
    /// its own button index instead of the final loop value.
    /// </summary>
    private void InitClickListener()
    {
        for (int i = 0; i < toogleType.Length; ++i)
        {
            int index = i;
            toogleType[i].onClick.AddListener(() => OnToggle(index));
        }

        payBet.onClick.AddListener(() => OnClickNumber());
    }

    /// <summary>
    /// Drops input focus: stops the blink and removes the highlight, and for an empty stake on
    /// ButtonBet brings back the placeholder.
    /// </summary>
    public void RemoveBet()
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

    /// <summary>
    /// Packs the selection into a oneBet; betJetton is stake times multiplier, so "50" with
    /// multiple 2 sends 100. curBet must be non-empty here, because long.Parse throws on an empty
    /// string.
    /// </summary>
    public LotteryProto.oneBet GetLosBet()
    {
        LotteryProto.oneBet bet = new LotteryProto.oneBet();
        bet.countryType = UIGame40Root.GetInstance().curCountryId;
        // Game ids of 4 or more are sent as the room type directly; lower ids send the root's
        // speace4D value instead.
        if (UIGame40Root.GetInstance().curGameId >= 4)
        {
            bet.roomType = UIGame40Root.GetInstance().curGameId;
        }
        else
        {
            bet.roomType = UIGame40Root.GetInstance().speace4D;
        }

        bet.betType = GetBetType();
        bet.betNumber = "0";
        bet.betJetton = long.Parse(curBet) * multiple;
        bet.betType_2 = 0;
        return bet;
    }

    /// <summary>
    /// Stores and shows the odds of this row's code pair; odds 19500 becomes 1.95 in oddsN. Codes
    /// outside the pair are ignored, and a code absent from the array leaves the earlier value in
    /// place.
    /// </summary>
    public void WriteOdds(LotteryProto.roomOdds[] assetdata)
    {
        if (curItemId % 2 == 0)
        {
            Debug.Log("当前为第一个预制体");
            for (int i = 0; i < assetdata.Length; i++)
            {
                if (assetdata[i].betType == 703)
                {
                    oddsN = assetdata[i].odds / 10000f;
                    WriteAllCoinData.WritedibetOdds(txtOdds[0], assetdata[i].odds);
                }
                else if (assetdata[i].betType == 704)
                {
                    oddsO = assetdata[i].odds / 10000f;
                    WriteAllCoinData.WritedibetOdds(txtOdds[1], assetdata[i].odds);
                }
            }
        }
        else
        {
            for (int i = 0; i < assetdata.Length; i++)
            {
                if (assetdata[i].betType == 701)
                {
                    oddsN = assetdata[i].odds / 10000f;
                    WriteAllCoinData.WritedibetOdds(txtOdds[0], assetdata[i].odds);
                }
                else if (assetdata[i].betType == 702)
                {
                    oddsO = assetdata[i].odds / 10000f;
                    WriteAllCoinData.WritedibetOdds(txtOdds[1], assetdata[i].odds);
                }
            }
        }

        // The smaller size replaces the 68 used by the dash placeholder.
        txtOdds[0].fontSize = 25;
        txtOdds[1].fontSize = 25;
    }

    private void OnClickNumber()
    {
        OnClickNumber(payBet.transform);
    }
    


    /// <summary>
    /// Clears every listener so the next OnEnable does not stack a second copy on each button.
    /// </summary>
    private void OnDisable()
    {
        for (int i = 0; i < toogleType.Length; ++i)
        {
            int index = i;
            toogleType[i].onClick.RemoveAllListeners();
        }

        payBet.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// Stores only disc_normal; totals are not recalculated until a refresh or the next digit.
    /// </summary>
    public void WriteDisNum(LotteryProto.roomDisc data)
    {
        curDisNum = data.disc_normal;
    }

    /// <summary>
    /// Stored only; shown totals change on the next refresh or digit.
    /// </summary>
    public void WriteMultiple(int num)
    {
        multiple = num;
    }

    /// <summary>
    /// Discount from the last calculation, truncated toward zero, so 7.5 returns 7.
    /// </summary>
    public long GetSubtractAll()
    {
        return (long) discN;
    }

    public int GetBetNum()
    {
        if (curBet == string.Empty)
        {
            return 0;
        }
        return int.Parse(curBet) * multiple;
    }

    /// <summary>
    /// Paired with OnDisable, which removes these listeners; index is copied so each toggle's
    /// lambda passes its own position.
    /// </summary>
    private void OnEnable()
    {
        for (int i = 0; i < toogleType.Length; ++i)
        {
            int index = i;
            toogleType[i].onClick.AddListener(() => OnToggle(index));
        }

        payBet.onClick.AddListener(() => OnClickNumber());
    }

    /// <summary>
    /// Shows TextS for 0.7 s, hides it for 0.7 s, then starts a fresh copy of itself by name;
    /// starting by name is what lets StopCoroutine("LoopFlash") end the loop. It reads curBtn on
    /// every step, so curBtn must stay non-null while it runs.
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
    /// Focuses targetTrans for input: with a stake entered it shows the number, otherwise it starts
    /// the blinking prompt. OnBet runs first, so any earlier blink is stopped before a new one
    /// starts.
    /// </summary>
    private void OnClickNumber(Transform targetTrans)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.bet;

        OnBet(targetTrans);
        curBtn = targetTrans.gameObject;
        if (curBet != string.Empty)
        {
            targetTrans.Find("TextS").gameObject.SetActive(false);
            targetTrans.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            targetTrans.Find("TextNum").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Same steps as OnClickNumber(Transform): focus change through OnBet, then either the number
    /// or the blinking prompt.
    /// </summary>
    private void OnClickBet(Transform targetTrans)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.bet;

        OnBet(targetTrans);
        curBtn = targetTrans.gameObject;
        if (curBet != string.Empty)
        {
            targetTrans.Find("TextS").gameObject.SetActive(false);
            targetTrans.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            targetTrans.Find("TextNum").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Does nothing when the PlayerPrefs key Screen holds 1; a missing key reads as 0, so the tip
    /// is updated then.
    /// </summary>
    private void SetTipVisable(bool state, double discount = 0)
    {
        if (PlayerPrefs.GetInt("Screen") != 1)
        {
            txtDiscount.gameObject.SetActive(state);
            txtSubtotal.gameObject.SetActive(state);
            txtOdds[0].transform.parent.gameObject.SetActive(state);
            transform.Find("TextType").gameObject.SetActive(state);
            // Codes 701 and 703 belong to toggle 0 and use oddsN; 702, 704 and -1 all fall through
            // to oddsO.
            if (GetBetType() == 701 || GetBetType() == 703)
            {
                WriteAllCoinData.WritedibetOdds(txtOdds[0].transform.parent.GetComponent<Text>(), (int) (oddsN * 10000f));
            }
            else
            {
                WriteAllCoinData.WritedibetOdds(txtOdds[0].transform.parent.GetComponent<Text>(), (int) (oddsO * 10000f));
            }

            // Codes 701..704 map to 0..3; with no type num is 0, and 0 - 701 matches no case, so
            // the label is set to an empty string.
            int num = GetBetType() > 0 ? GetBetType() : 0;
            transform.Find("TextType").GetComponent<Text>().text = BetTypeString(num - 701);
        }
    }

    /// <summary>
    /// Removes every listener, including any added elsewhere, from all toggles and the stake
    /// button.
    /// </summary>
    private void RemoveClickListener()
    {
        for (int i = 0; i < toogleType.Length; ++i)
        {
            int index = i;
            toogleType[i].onClick.RemoveAllListeners();
        }

        payBet.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// Same selection rule as OnToggle: at most one of the first two toggles stays marked, then the
    /// input is unfocused and writeOdds fires.
    /// </summary>
    private void OnToggleType(int index)
    {
        for (int i = 0; i < 2; ++i)
        {
            if (index == i)
            {
                if (typeLast == index)
                {
                    typeLast = -1;
                    toogleType[index].transform.Find("Image").gameObject.SetActive(false);
                }
                else
                {
                    typeLast = index;
                    toogleType[index].transform.Find("Image").gameObject.SetActive(true);
                }
            }
            else
            {
                toogleType[i].transform.Find("Image").gameObject.SetActive(false);
            }
        }

        OnBet(null);
        writeOdds();
    }

    /// <summary>
    /// Restores the dash placeholder at size 68, ready for the next WriteOdds.
    /// </summary>
    public void ResetOdds()
    {
        txtOdds[0].text = "-";
        txtOdds[1].text = "-";
        txtOdds[0].fontSize = 68;
        txtOdds[1].fontSize = 68;
    }

    /// <summary>
    /// Swaps the value texts for their Texth placeholders and hides the tip.
    /// </summary>
    public void HideDetail()
    {
        transform.Find("TextDis").GetComponent<Text>().enabled = false;
        transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
        transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
        transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
        SetTipVisable(false);
    }

    /// <summary>
    /// Recomputes totals from the current stake and discount, for example after WriteDisNum or
    /// WriteMultiple; an empty stake yields zero totals and the placeholders.
    /// </summary>
    public void RefreshBetDetail()
    {
        if (curBet != string.Empty)
        {
            SetDisAndTotal(curDisNum, int.Parse(curBet));
        }
        else
        {
            SetDisAndTotal(0, 0);
        }
    }

    /// <summary>
    /// Same calculation and display rules as SetDisAndTotal, writing discN and subtoN.
    /// </summary>
    private void WriteBetDetail(float discount, int subtotal)
    {
        float num = subtotal * multiple;
        discN = discount / 10000f;
        subtoN = 0;
        if (GetBetType() % 2 == 0)
        {
            if (oddsO < 0)
            {
                discN = ((num * oddsO * -1) + num) * discN;
                subtoN = (num * oddsO * -1) + num - discN;
            }
            else
            {
                discN = num * discN;
                subtoN = num - discN;
            }
        }
        else
        {
            if (oddsN < 0)
            {
                discN = ((num * oddsN * -1) + num) * discN;
                subtoN = (num * oddsN * -1) + num - discN;
            }
            else
            {
                discN = num * discN;
                subtoN = num - discN;
            }
        }

        txtSubtotal.text = CoinFormat.Grouped((int) subtoN);
        txtDiscount.text = CoinFormat.Grouped((int) discN);

        if (typeLast < 0 || subtotal == 0)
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
            SetTipVisable(true, discount / 100f);
        }
    }

    /// <summary>
    /// -1 with no selection, otherwise the code of the marked toggle: even rows give 703 or 704,
    /// odd rows 701 or 702, matching the codes WriteOdds reads.
    /// </summary>
    public int GetBetType()
    {
        if (typeLast == -1)
        {
            return -1;
        }

        if (curItemId % 2 == 0)
        {
            return typeLast + 703;
        }

        return typeLast + 701;
    }

    /// <summary>
    /// Treats num as a keypad key: -1 deletes the last digit, any other value is appended as text.
    /// </summary>
    public void SetBetData(int num)
    {
        if (num == -1)
        {
            if (curBet != string.Empty)
            {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        }
        else
        {
            // The first digit may not be 0 and the length is capped at betCount; with betCount 5,
            // "12345" ignores further keys.
            if (curBet == string.Empty && num != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
            {
                curBet += num;
            }
            else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
            {
                curBet += num;
            }
        }

        // Without a focused button the digit is still stored, but totals and display wait for a
        // refresh call.
        if (curBtn != null)
        {
            if (curBet != string.Empty)
            {
                SetDisAndTotal(curDisNum, int.Parse(curBet));
                StopCoroutine("LoopFlash");
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                // Clearing the last digit brings back the blinking prompt and zeroes the totals.
                StartCoroutine("LoopFlash");
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                SetDisAndTotal(0, 0);
            }
        }
    }

    /// <summary>
    /// Same mapping as GetBetTypeName; SetTipVisable passes the code minus 701.
    /// </summary>
    private string BetTypeString(int type)
    {
        string str = string.Empty;
        switch (type)
        {
            case 0:
                str = LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_Big);
                break;
            case 1:
                str = LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_Small);
                break;
            case 2:
                str = LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_ODD);
                break;
            case 3:
                str = LocManager.GetInstance().GetText(LocKey.KEY_GAMETYPE_Even);
                break;
        }

        return str;
    }

    private void OnInit()
    {
    }

    /// <summary>
    /// Same effect as WriteDisNum: only disc_normal is kept.
    /// </summary>
    public void WriteDisNumber(LotteryProto.roomDisc assetdata)
    {
        curDisNum = assetdata.disc_normal;
    }

    /// <summary>
    /// Same steps as RemoveBet: stop blinking, unhighlight, restore the placeholder for an empty
    /// ButtonBet, clear focus.
    /// </summary>
    public void ReBetData()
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

    private void HideTip()
    {
        SetTipVisable(false);
    }

    /// <summary>
    /// Same as RefreshBetDetail: current stake with the stored discount, or zeros when empty.
    /// </summary>
    public void RefreshDetail()
    {
        if (curBet != string.Empty)
        {
            SetDisAndTotal(curDisNum, int.Parse(curBet));
        }
        else
        {
            SetDisAndTotal(0, 0);
        }
    }

    /// <summary>
    /// Shows placeholders in place of the discount and subtotal values and hides the tip.
    /// </summary>
    public void ResetDetail()
    {
        transform.Find("TextDis").GetComponent<Text>().enabled = false;
        transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
        transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
        transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
        SetTipVisable(false);
    }

    /// <summary>
    /// Same codes as GetBetType: -1, or 703/704 on even rows and 701/702 on odd rows.
    /// </summary>
    public int GetBetTypeId()
    {
        if (typeLast == -1)
        {
            return -1;
        }

        if (curItemId % 2 == 0)
        {
            return typeLast + 703;
        }

        return typeLast + 701;
    }

    /// <summary>
    /// Amount after discount, truncated toward zero; GetSubtotal returns the same value.
    /// </summary>
    public long GetAfterDiscount()
    {
        return (long) subtoN;
    }

    public long GetSubtotal()
    {
        return (long) subtoN;
    }

    /// <summary>
    /// Same as InitItemNo: stores the index and shows it one-based.
    /// </summary>
    public void InitItemNumber(int id)
    {
        curItemId = id;
        transform.Find("TextTitle").GetComponent<Text>().text = curItemId + 1 + ".";
    }

    /// <summary>
    /// Same behaviour as SetTipVisable, including the Screen check and the empty label for no type.
    /// </summary>
    private void SetTipVisabled(bool state, double discount = 0)
    {
        if (PlayerPrefs.GetInt("Screen") != 1)
        {
            txtDiscount.gameObject.SetActive(state);
            txtSubtotal.gameObject.SetActive(state);
            txtOdds[0].transform.parent.gameObject.SetActive(state);
            transform.Find("TextType").gameObject.SetActive(state);
            if (GetBetType() == 701 || GetBetType() == 703)
            {
                WriteAllCoinData.WritedibetOdds(txtOdds[0].transform.parent.GetComponent<Text>(), (int) (oddsN * 10000f));
            }
            else
            {
                WriteAllCoinData.WritedibetOdds(txtOdds[0].transform.parent.GetComponent<Text>(), (int) (oddsO * 10000f));
            }

            int num = GetBetType() > 0 ? GetBetType() : 0;
            transform.Find("TextType").GetComponent<Text>().text = BetTypeString(num - 701);
        }
    }

    /// <summary>
    /// Same keypad rules as SetBetData: -1 deletes, no leading 0, length capped at betCount.
    /// </summary>
    public void SetNumber(int num)
    {
        if (num == -1)
        {
            if (curBet != string.Empty)
            {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        }
        else
        {
            if (curBet == string.Empty && num != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
            {
                curBet += num;
            }
            else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
            {
                curBet += num;
            }
        }

        if (curBtn != null)
        {
            if (curBet != string.Empty)
            {
                SetDisAndTotal(curDisNum, int.Parse(curBet));
                StopCoroutine("LoopFlash");
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                StartCoroutine("LoopFlash");
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                SetDisAndTotal(0, 0);
            }
        }
    }

    /// <summary>
    /// Computes the discount and the amount after discount for the stake times multiplier and shows
    /// them.
    /// </summary>
    private void SetDisAndTotal(float discount, int subtotal)
    {
        float num = subtotal * multiple;
        discN = discount / 10000f;
        subtoN = 0;
        // Even codes 702 and 704 use oddsO; odd codes and -1 use oddsN, since -1 % 2 is -1 in C#.
        if (GetBetType() % 2 == 0)
        {
            // With negative odds the base is num × (1 + |odds|); num 100, odds -0.5 and discount
            // 500 give base 150, discN 7.5 and subtoN 142.5.
            if (oddsO < 0)
            {
                discN = ((num * oddsO * -1) + num) * discN;
                subtoN = (num * oddsO * -1) + num - discN;
            }
            else
            {
                discN = num * discN;
                subtoN = num - discN;
            }
        }
        else
        {
            if (oddsN < 0)
            {
                discN = ((num * oddsN * -1) + num) * discN;
                subtoN = (num * oddsN * -1) + num - discN;
            }
            else
            {
                discN = num * discN;
                subtoN = num - discN;
            }
        }

        // Casting to int drops fractions before grouping, so 142.5 shows as 142.
        txtSubtotal.text = CoinFormat.Grouped((int) subtoN);
        txtDiscount.text = CoinFormat.Grouped((int) discN);

        // Placeholders stay up until both a type is chosen and a nonzero stake is entered.
        if (typeLast < 0 || subtotal == 0)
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
            // Passes the rate as a percentage, so 500 becomes 5.
            SetTipVisable(true, discount / 100f);
        }
    }

    /// <summary>
    /// Same focus handling as OnBet, including the root notifications and the ButtonBet name check.
    /// </summary>
    private void OnClickNumer(Transform targetTrans)
    {
        StopCoroutine("LoopFlash");
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        UIGame40Root.GetInstance().hjx();
        UIGame40Root.GetInstance().hjr(curItemId);
        if (targetTrans != null && targetTrans.name == "ButtonBet")
        {
            UIGame40Root.GetInstance().hjo();
            targetTrans.Find("ImageBg").gameObject.SetActive(true);
            targetTrans.Find("Texth").gameObject.SetActive(false);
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

    /// <summary>
    /// Same as WriteMultiple: stored only, applied on the next calculation.
    /// </summary>
    public void WriteMultipleNum(int num)
    {
        multiple = num;
    }

    /// <summary>
    /// Same as GetSubtractAll: the last discount truncated to long.
    /// </summary>
    public long GetSubtract()
    {
        return (long) discN;
    }

    /// <summary>
    /// Same parity rule and scaling as WriteOdds, and the same font size switch to 25.
    /// </summary>
    public void WriteOdd(LotteryProto.roomOdds[] assetdata)
    {
        if (curItemId % 2 == 0)
        {
            Debug.Log("当前为第一个预制体");
            for (int i = 0; i < assetdata.Length; i++)
            {
                if (assetdata[i].betType == 703)
                {
                    oddsN = assetdata[i].odds / 10000f;
                    WriteAllCoinData.WritedibetOdds(txtOdds[0], assetdata[i].odds);
                }
                else if (assetdata[i].betType == 704)
                {
                    oddsO = assetdata[i].odds / 10000f;
                    WriteAllCoinData.WritedibetOdds(txtOdds[1], assetdata[i].odds);
                }
            }
        }
        else
        {
            for (int i = 0; i < assetdata.Length; i++)
            {
                if (assetdata[i].betType == 701)
                {
                    oddsN = assetdata[i].odds / 10000f;
                    WriteAllCoinData.WritedibetOdds(txtOdds[0], assetdata[i].odds);
                }
                else if (assetdata[i].betType == 702)
                {
                    oddsO = assetdata[i].odds / 10000f;
                    WriteAllCoinData.WritedibetOdds(txtOdds[1], assetdata[i].odds);
                }
            }
        }

        txtOdds[0].fontSize = 25;
        txtOdds[1].fontSize = 25;
    }

    /// <summary>
    /// Returns the row to its start state: clears marks, focus, stake, type and totals and shows
    /// the placeholders, while the odds, discount rate and multiplier are kept.
    /// </summary>
    public void RePutButton()
    {
        StopCoroutine("LoopFlash");
        for (int i = 0; i < toogleType.Length; ++i)
        {
            toogleType[i].transform.Find("Image").gameObject.SetActive(false);
        }

        payBet.transform.Find("ImageBg").gameObject.SetActive(false);
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        payBet.transform.Find("TextNum").gameObject.SetActive(false);
        payBet.transform.Find("Texth").gameObject.SetActive(true);
        // Runs before typeLast is cleared, so SetTipVisable still sees the old type while it hides
        // the tip.
        ResetDetail();
        curBtn = null;
        curBet = string.Empty;
        typeLast = -1;
        discN = 0;
        subtoN = 0;
    }

    /// <summary>
    /// Same reset as RePutButton, keeping the odds, discount rate and multiplier.
    /// </summary>
    public void ResetButton()
    {
        StopCoroutine("LoopFlash");
        for (int i = 0; i < toogleType.Length; ++i)
        {
            toogleType[i].transform.Find("Image").gameObject.SetActive(false);
        }

        payBet.transform.Find("ImageBg").gameObject.SetActive(false);
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        payBet.transform.Find("TextNum").gameObject.SetActive(false);
        payBet.transform.Find("Texth").gameObject.SetActive(true);
        ResetDetail();
        curBtn = null;
        curBet = string.Empty;
        typeLast = -1;
        discN = 0;
        subtoN = 0;
    }

    /// <summary>
    /// Routes to the Transform overload with the stake button, as the stake button's listener does.
    /// </summary>
    private void OnClickNumbers()
    {
        OnClickNumber(payBet.transform);
    }

    /// <summary>
    /// Same packing as GetLosBet; curBet must be non-empty for long.Parse to succeed.
    /// </summary>
    public LotteryProto.oneBet GetLosData()
    {
        LotteryProto.oneBet bet = new LotteryProto.oneBet();
        bet.countryType = UIGame40Root.GetInstance().curCountryId;
        if (UIGame40Root.GetInstance().curGameId >= 4)
        {
            bet.roomType = UIGame40Root.GetInstance().curGameId;
        }
        else
        {
            bet.roomType = UIGame40Root.GetInstance().speace4D;
        }

        bet.betType = GetBetType();
        bet.betNumber = "0";
        bet.betJetton = long.Parse(curBet) * multiple;
        bet.betType_2 = 0;
        return bet;
    }
    
}
