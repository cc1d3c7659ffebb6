/*
 * Runs a betting panel whose rows are the Game13Item components on objItem, for one lottery room.
 * Room data from InitGameDate or bdpv sets the multiple, the min and max bet, and each row's odds,
 * matched by bet type. ItemId marks the one current row: entry, discount, mask and reset calls go
 * to it, and RefreshTotals sums every row into the objAllMoney labels. Submitting checks each
 * row's amount against the room limits, collects the bets and shows a message box. Only an OK in
 * that box serializes the bets and sends them. The public methods with short letter names repeat
 * the steps of the overrides.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ClientProto;

public class Game13SilangHomo : GameIDManager
{
    /// <summary>
    /// Rows of the panel; each must carry a Game13Item, and a row's array index is both its ItemId
    /// and the id InitItems gives it.
    /// </summary>
    [SerializeField] private GameObject[] objItem;
    /// <summary>
    /// The listener is added in OnEnable and removed in OnDisable, so enable/disable cycles keep a
    /// single subscription to ResetInput.
    /// </summary>
    [SerializeField] private Button mask;
    [SerializeField] private GameObject conbet;
    [SerializeField] private GameObject contentAll;
    [SerializeField] private Text txtMultiple;
    /// <summary>
    /// Parent of the TextNum, TextDis and TextSubtotal labels, which show "-" whenever no row
    /// counts toward the totals.
    /// </summary>
    [SerializeField] private Transform objAllMoney;
    /// <summary>
    /// Inclusive per-row bounds taken from the room; both stay zero until room data arrives, so any
    /// positive amount fails the submit check before then.
    /// </summary>
    private int minCoin;
    private int maxCoin;

    //用来存放不合法item的ID
    List<int> illegalItem = new List<int>();


    //当前的item
    private int ItemId;


    private Dictionary<int, int[]> curBetList = new Dictionary<int, int[]>();

    private LotteryProto.oneRoom curRoomList = new LotteryProto.oneRoom();

    /// <summary>
    /// Rebuilt on every submit and read later by SendBets, so its contents must survive until the
    /// confirm callback fires.
    /// </summary>
    List<LotteryProto.oneBet> bets = new List<LotteryProto.oneBet>();

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void OnEnable()
    {
        mask.onClick.AddListener(ResetInput);
    }

    private void OnDisable()
    {
        mask.onClick.RemoveListener(ResetInput);
    }

    public override void CheangeDetailsColorNum(int a)
    {
    }

    public override void SelectItem(int a)
    {
        // The scroll tween runs only for row index 6 or above with PlayerPrefs "Screen" equal to
        // 1; the coroutine is started by its string name, so renaming InsSrollBar breaks this
        // call.
        if (a >= 6 && PlayerPrefs.GetInt("Screen") == 1)
        {
            StartCoroutine("InsSrollBar");
        }

        // Switching rows resets the previous row with SetStart before ItemId moves; reselecting
        // the same row leaves it as it is.
        if (ItemId != a)
        {
            objItem[ItemId].GetComponent<Game13Item>().SetStart();
            ItemId = a;
        }

        Debug.Log("当前点击的item为" + a);
    }

    public override void BetMask(int a)
    {
        objItem[ItemId].GetComponent<Game13Item>().LuckType(a);
    }

    public override void CheangeDetailsColorBet(int a)
    {
        // Gives the current row the room discount before adding the amount, then recomputes the
        // totals over all rows.
        objItem[ItemId].GetComponent<Game13Item>().SetDiscount(curRoomList.disc);
        objItem[ItemId].GetComponent<Game13Item>().SetAddBetting(a);
        RefreshTotals();
    }

    public override void ChangeOportunity(bool a)
    {
        // Keeps illegalItem free of duplicates: true removes the current row, false adds it only
        // if absent, so two false calls for row 3 leave one entry.
        if (illegalItem.Contains(ItemId))
        {
            if (a)
                illegalItem.Remove(ItemId);
        }
        else
        {
            if (!a)
                illegalItem.Add(ItemId);
        }
    }

    IEnumerator InsSrollBar()
    {
        yield return new WaitForSeconds(0.1f);

        Debug.Log("111111111111111");
        // Waits 0.1 s, then tweens the content's anchored Y to 435 over 0.2 s.
        contentAll.GetComponent<RectTransform>().DOAnchorPosY(435f, 0.2f);
    }

    public override void HideMask()
    {

        objItem[ItemId].GetComponent<Game13Item>().GetNowStop();
    }

    public override void BackOld()
    {
        // Clears every row and sets the three total labels to "-" directly, without going through
        // RefreshTotals.
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game13Item>().ButtonClearAll();
        }

        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
    }

    public override void InitGameDate(LotteryProto.oneRoom a)
    {
        // The room is stored first, so the odds lookup below reads the same data as a.
        curRoomList = a;
        InitItems();
        txtMultiple.text = "(x" + a.multiple.ToString() + ")";
        minCoin = a.minBet;
        maxCoin = a.maxBet;
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game13Item>().SetMultiple(a.multiple);

            //  handle foreach each case ，find item betType 
            for (int j = 0; j < a.odds.Length; j++)
            {
                // Each row takes the odds of the first entry whose betType equals its own; e.g.
                // with odds types {2, 5} a type-5 row stops at j = 1. A row with no match keeps
                // its earlier odds.
                if (a.odds[j].betType == objItem[i].GetComponent<Game13Item>().GetBetType())
                {
                    objItem[i].GetComponent<Game13Item>().SetOddsPer(curRoomList.odds[j].odds);
                    break;
                }
            }
        }
    }

    public override void SendMsgBuyOld()
    {
        bets.Clear();
        for (int i = 0; i < objItem.Length; i++)
        {
            if (objItem[i].GetComponent<Game13Item>().CheckBetNum() > 0)
            {
                if (objItem[i].GetComponent<Game13Item>().CheckBetNum() >= minCoin &&
                    objItem[i].GetComponent<Game13Item>().CheckBetNum() <= maxCoin)
                {
                    bets.Add(objItem[i].GetComponent<Game13Item>().GetBet());
                }
                else
                {
                    string aa = "Line " + (i + 1) + " The bet must be >=" + minCoin + "and less than <=" + maxCoin +
                                "in row" + (i + 1);
                    UIGame40Root.GetInstance().hko(aa);
                    return;
                }
            }
        }

        // Both branches use this one lookup; if it or its UIMessageBoxPage is null, no box appears
        // and nothing can be sent.
        GameObject bb = PageManager.bax(PageManager.zt());
        // No row has a positive amount, so an OK-only box is shown with OnNoBetClosed and nothing
        // is sent.
        if (bets.Count == 0)
        {
            string ee = ",";

            if (bb != null)
            {
                UIMessageBoxPage bCom = bb.GetComponent<UIMessageBoxPage>();
                if (bCom != null)
                {
                    bCom.ShowMessage(MessageBoxType.enMessageBoxType_OK, "Title", UIGame40Root.GetInstance().sendText, OnNoBetClosed);
                }
            }

            Debug.Log("不合法的押注为：" + ee);
        }
        else
        {
            Debug.Log("没有不合法的 押注");
            if (bb != null)
            {
                UIMessageBoxPage bCom = bb.GetComponent<UIMessageBoxPage>();
                if (bCom != null)
                {
                    // OK/cancel box; the bets are sent only through OnConfirmBet on OK.
                    bCom.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, "Confirm", UIGame40Root.GetInstance().sendText, OnConfirmBet);
                }
            }
        }
    }

    public override void ResetInput()
    {
        UIGame40Root.GetInstance().hjp();
        objItem[ItemId].GetComponent<Game13Item>().SetStart();
    }

    public override void SetCowboyBeginDataInit(int a)
    {
        // Stores the room type in the inherited curRoomType.
        curRoomType = a;
    }

    /// <summary>
    /// 统计当前下注信息 ；当台面没有下注的时候，不进行统计
    /// </summary>
    private void RefreshTotals()
    {
        // Only rows with a positive amount and a bet type above zero count. Amounts add up as an
        // int, while discounts and subtotals add up as longs; e.g. rows with 100 and 50 give 150
        // for TextNum, formatted by CoinFormat.Grouped.
        int curCount = 0;
        long lastDis = 0;
        long lastMoney = 0;
        for (int i = 0; i < objItem.Length; i++)
        {
            if (
                objItem[i].GetComponent<Game13Item>().CheckBetNum() > 0
                && objItem[i].GetComponent<Game13Item>().GetBetType() > 0
            )
            {
                curCount += objItem[i].GetComponent<Game13Item>().CheckBetNum();
                lastDis += objItem[i].GetComponent<Game13Item>().GetDiscount();
                lastMoney += objItem[i].GetComponent<Game13Item>().GetSubTotal();
            }
        }

        // A zero count blanks all three labels and returns early, so discount and subtotal are
        // never shown without a count.
        if (curCount > 0)
        {
            objAllMoney.Find("TextNum").GetComponent<Text>().text = CoinFormat.Grouped(curCount);
        }
        else
        {
            objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
            objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
            objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
            return;
        }


        objAllMoney.Find("TextDis").GetComponent<Text>().text = CoinFormat.Grouped(lastDis);
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = CoinFormat.Grouped(lastMoney);
    }

    private void OnWriteOdds()
    {
    }

    /// <summary>
    /// Same as SetCowboyBeginDataInit.
    /// </summary>
    public void bdpk(int orb)
    {
        curRoomType = orb;
    }

    public void bdpl(int orc)
    {
    }

    /// <summary>
    /// Same steps as CheangeDetailsColorBet: discount first, then the amount, then the totals.
    /// </summary>
    public void bdpm(int ord)
    {
        objItem[ItemId].GetComponent<Game13Item>().SetDiscount(curRoomList.disc);
        objItem[ItemId].GetComponent<Game13Item>().SetAddBetting(ord);
        RefreshTotals();
    }

    /// <summary>
    /// Same steps as SelectItem.
    /// </summary>
    public void bdpn(int ore)
    {
        if (ore >= 6 && PlayerPrefs.GetInt("Screen") == 1)
        {
            StartCoroutine("InsSrollBar");
        }

        if (ItemId != ore)
        {
            objItem[ItemId].GetComponent<Game13Item>().SetStart();
            ItemId = ore;
        }

        Debug.Log("当前点击的item为" + ore);
    }

    /// <summary>
    /// Same set rule as ChangeOportunity for illegalItem.
    /// </summary>
    public void bdpp(bool orf)
    {
        if (illegalItem.Contains(ItemId))
        {
            if (orf)
                illegalItem.Remove(ItemId);
        }
        else
        {
            if (!orf)
                illegalItem.Add(ItemId);
        }
    }

    /// <summary>
    /// Same validation and message-box flow as SendMsgBuyOld, sharing the bets list.
    /// </summary>
    public void bdpq()
    {
        bets.Clear();
        for (int i = 0; i < objItem.Length; i++)
        {
            if (objItem[i].GetComponent<Game13Item>().CheckBetNum() > 0)
            {
                if (objItem[i].GetComponent<Game13Item>().CheckBetNum() >= minCoin &&
                    objItem[i].GetComponent<Game13Item>().CheckBetNum() <= maxCoin)
                {
                    bets.Add(objItem[i].GetComponent<Game13Item>().GetBet());
                }
                else
                {
                    string aa = "Line " + (i + 1) + " The bet must be >=" + minCoin + "and less than <=" + maxCoin +
                                "in row" + (i + 1);
                    UIGame40Root.GetInstance().hko(aa);
                    return;
                }
            }
        }

        GameObject bb = PageManager.bax(PageManager.zt());
        if (bets.Count == 0)
        {
            string ee = ",";

            if (bb != null)
            {
                UIMessageBoxPage bCom = bb.GetComponent<UIMessageBoxPage>();
                if (bCom != null)
                {
                    bCom.ShowMessage(MessageBoxType.enMessageBoxType_OK, "Title", UIGame40Root.GetInstance().sendText, OnNoBetClosed);
                }
            }

            Debug.Log("不合法的押注为：" + ee);
        }
        else
        {
            Debug.Log("没有不合法的 押注");
            if (bb != null)
            {
                UIMessageBoxPage bCom = bb.GetComponent<UIMessageBoxPage>();
                if (bCom != null)
                {
                    bCom.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, "Confirm", UIGame40Root.GetInstance().sendText, OnConfirmBet);
                }
            }
        }
    }

    /// <summary>
    /// Plays the click sound, wraps the collected bets in a CS_SUBS_SEND_BET through JsonUtility,
    /// and passes the JSON to PageManager.bbb with CMD_GAME_MESSAGE and "40".
    /// </summary>
    private void SendBets()
    {

        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));

        var jsons = JsonUtility.ToJson(new LotteryProto.CS_SUBS_SEND_BET()
        {
            betLists = this.bets.ToArray(),
        });

        PageManager.bax(PageManager.sm, false);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "40", 1, jsons);
    }

    /// <summary>
    /// Same as HideMask: forwards to the current row.
    /// </summary>
    public void bdpr()
    {
        objItem[ItemId].GetComponent<Game13Item>().GetNowStop();
    }

    /// <summary>
    /// Same as BetMask: forwards the value to the current row.
    /// </summary>
    public void bdps(int org)
    {
        objItem[ItemId].GetComponent<Game13Item>().LuckType(org);
    }

    /// <summary>
    /// Same steps as ResetInput.
    /// </summary>
    public void bdpt()
    {
        UIGame40Root.GetInstance().hjp();
        objItem[ItemId].GetComponent<Game13Item>().SetStart();
    }

    /// <summary>
    /// Same steps as BackOld.
    /// </summary>
    public void bdpu()
    {
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game13Item>().ButtonClearAll();
        }

        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
    }

    /// <summary>
    /// Same steps as InitGameDate.
    /// </summary>
    public void bdpv(LotteryProto.oneRoom orh)
    {
        curRoomList = orh;
        InitItems();
        txtMultiple.text = "(x" + orh.multiple.ToString() + ")";
        minCoin = orh.minBet;
        maxCoin = orh.maxBet;
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game13Item>().SetMultiple(orh.multiple);

            //  handle foreach each case ，find item betType 
            for (int j = 0; j < orh.odds.Length; j++)
            {
                if (orh.odds[j].betType == objItem[i].GetComponent<Game13Item>().GetBetType())
                {
                    objItem[i].GetComponent<Game13Item>().SetOddsPer(curRoomList.odds[j].odds);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Numbers each row with its array index, hooks its writeOdds event and blanks the totals; it
    /// runs on every room load.
    /// </summary>
    private void InitItems()
    {
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game13Item>().SetItemId(i);
            objItem[i].GetComponent<Game13Item>().writeOdds += OnWriteOdds;
        }

        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
    }

    /// <summary>
    /// PageManager.bas is called for any result, and SendBets runs only on OK; a cancel leaves the
    /// rows and their amounts unchanged.
    /// </summary>
    private void OnConfirmBet(MessageBoxResult a)
    {
        PageManager.bas(PageManager.zt());
        if (a == MessageBoxResult.OK)
        {
            Debug.Log("向服务器发送 赌注信息");
            SendBets();
        }
    }

    private static void OnNoBetClosed(MessageBoxResult a)
    {
        // Only an OK result calls PageManager.bas; other results do nothing here.
        if (a == MessageBoxResult.OK)
        {
            PageManager.bas(PageManager.zt());
        }
    }
}
