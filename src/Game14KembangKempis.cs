/*
 * Drives a betting panel of rows, each a Game14Item held in objItem. Room data passed to
 * InitGameDate or InitNewRoomData sets each row's multiple and odds and the inclusive per-row bet
 * bounds. Row selection (SelectItem, SwitchItem) then sets ItemId, which every amount, number,
 * discount and flash call targets, and each amount change refreshes the totals panel through
 * CoinAmount. Confirming runs SendMsgBuyOld, which checks rows against the bounds, fills the
 * shared bets list and opens a confirm box; only an OK there reaches SendConfirmReq, which
 * serializes that same list to JSON and sends it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ClientProto;

public class Game14KembangKempis : GameIDManager
{
    /// <summary>
    /// Rows in display order. Each element must carry a Game14Item, and its array index is the row
    /// index given by SetCurItem and later stored in ItemId.
    /// </summary>
    [SerializeField] private GameObject[] objItem;
    /// <summary>
    /// A click calls ResetInput. The listener is added in OnEnable and removed in OnDisable, so
    /// re-enabling the object does not stack handlers.
    /// </summary>
    [SerializeField] private Button mask;
    [SerializeField] private GameObject conbet;
    [SerializeField] private GameObject contentAll;
    [SerializeField] private Text txtMultiple; //赔率备注
    [SerializeField] private Transform objAllMoney; //金额面板

    /// <summary>
    /// Inclusive bounds taken from the room's minBet and maxBet. A row with a positive bet outside
    /// them blocks the whole submission.
    /// </summary>
    private int minCoin;
    private int maxCoin;

    /// <summary>
    /// Row indexes currently flagged as not legal. ChangeOportunity and LegalityDis keep each index
    /// in it at most once.
    /// </summary>
    List<int> illegalItem = new List<int>();
    Dictionary<int, int[]> curBetList = new Dictionary<int, int[]>();
    LotteryProto.oneRoom curRoomList = new LotteryProto.oneRoom(); //保存数据对象
    /// <summary>
    /// Rebuilt on every SendMsgBuyOld and read later by SendConfirmReq, so it holds whatever the
    /// last check collected.
    /// </summary>
    List<LotteryProto.oneBet> bets = new List<LotteryProto.oneBet>(); //押注信息

    /// <summary>
    /// Index of the selected row, zero until a selection is made. Every single-row call indexes
    /// objItem with it, so it must stay below objItem.Length.
    /// </summary>
    private int ItemId;

    IEnumerator InsSrollBar()
    {
        // Waits 0.1 s before tweening, then slides the content to anchored Y 435 over 0.2 s.
        yield return new WaitForSeconds(0.1f);
        Debug.Log("111111111111111");
        contentAll.GetComponent<RectTransform>().DOAnchorPosY(435, 0.2f);
    }

    public override void InitGameDate(LotteryProto.oneRoom dataList)
    {
        curRoomList = dataList;
        // Initialize runs first, so rows know their indexes and the totals panel shows dashes
        // before the new multiple and odds are applied.
        Initialize();
        txtMultiple.text = "(x" + dataList.multiple + ")";
        minCoin = dataList.minBet;
        maxCoin = dataList.maxBet;
        for (int i = 0; i < objItem.Length; i++)
        {

            objItem[i].GetComponent<Game14Item>().SetMultiple(dataList.multiple);
            // Odds come from hku called with the row's bet type and 12, and are handed to the row
            // through SetOdds.
            objItem[i].GetComponent<Game14Item>().SetOdds(UIGame40Root.GetInstance()
                .hku(objItem[i].GetComponent<Game14Item>().GetBetType(), 12).odds);
        }
    }
    void Initialize()
    {
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game14Item>().SetCurItem(i);
            objItem[i].GetComponent<Game14Item>().writeOdds += IsSameTypeNums;
        }

        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-"; //押注总金额
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-"; //金额总折扣
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-"; //金额小计
    }

    void IsSameTypeNums()
    {
        for (int i = 0; i < curRoomList.odds.Length; i++)
        {
            for (int j = 0; j < objItem.Length; j++)
            {
            }
        }
    }

    /// <summary>
    /// A room change runs the same setup as InitGameDate.
    /// </summary>
    public void InitNewRoomData(LotteryProto.oneRoom dataList)
    {
        curRoomList = dataList;
        Initialize();
        txtMultiple.text = "(x" + dataList.multiple + ")";
        minCoin = dataList.minBet;
        maxCoin = dataList.maxBet;
        for (int i = 0; i < objItem.Length; i++)
        {

            objItem[i].GetComponent<Game14Item>().SetMultiple(dataList.multiple);
            objItem[i].GetComponent<Game14Item>().SetOdds(UIGame40Root.GetInstance()
                .hku(objItem[i].GetComponent<Game14Item>().GetBetType(), 12).odds);
        }
    }

    private void Start()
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

 
    /// <summary>
    /// 手动押注   变更金额   点击别的item进行切换  切换金额数
    /// </summary>
    public override void CheangeDetailsColorBet(int num)
    {
        // The room discount is set on the row before ChangeMoney1, then CoinAmount re-sums every
        // row so the panel reflects the new amount.
        objItem[ItemId].GetComponent<Game14Item>().SetDiscount(curRoomList.disc);
        objItem[ItemId].GetComponent<Game14Item>().ChangeMoney1(num);
        CoinAmount();
    }

 

    /// <summary>
    /// 切合法性  玩家手动倍数
    /// </summary>
    /// <param name="isRight"></param>
    public override void ChangeOportunity(bool isRight)
    {
        // Membership changes only when the result changes: a legal result removes a flagged row,
        // and an illegal one adds an unflagged row. Repeating the same result leaves the list as
        // it is, so no index appears twice.
        if (illegalItem.Contains(ItemId))
        {
            if (isRight)
            {
                illegalItem.Remove(ItemId);
            }
        }
        else
        {
            if (!isRight)
            {
                illegalItem.Add(ItemId);
            }
        }
    }

    /// <summary>
    /// 切换行
    /// </summary>
    /// <param name="itemid"></param>
    public void SwitchItem(int itemid)
    {
        // Rows from index 6 on start the delayed scroll in InsSrollBar, but only when the saved
        // Screen preference equals 1. Other rows or settings do not scroll.
        if (itemid >= 6)
        {
            if (PlayerPrefs.GetInt("Screen") == 1)
            {
                StartCoroutine("InsSrollBar");
            }
        }

        // The previous row stops flashing before ItemId moves. Reselecting the same row keeps its
        // flash.
        if (ItemId != itemid)
        {
            objItem[ItemId].GetComponent<Game14Item>().StopFlash();
            ItemId = itemid;
        }

        Debug.Log("当前点击的item为" + itemid);
    }

    public override void BetMask(int itemid)
    {
    }

    public void ChangeRow(int num)
    {
    }

    /// <summary>
    /// 玩家手动改值按钮
    /// </summary>
    /// <param name="type"></param>
    public override void CheangeDetailsColorNum(int type)
    {
        // Passes the value to the selected row's ChangeNum1. Unlike the amount paths, it does not
        // refresh the totals panel.
        objItem[ItemId].GetComponent<Game14Item>().ChangeNum1(type);
    }

    public void ChangeItemValue(int num)
    {
        objItem[ItemId].GetComponent<Game14Item>().ChangeNum1(num);
    }

    /// <summary>
    /// 切换押注金额
    /// </summary>
    public void LegalityChange(int num)
    {
        // Same steps as CheangeDetailsColorBet: discount first, then the amount, then the totals
        // refresh.
        objItem[ItemId].GetComponent<Game14Item>().SetDiscount(curRoomList.disc);
        objItem[ItemId].GetComponent<Game14Item>().ChangeMoney1(num);
        CoinAmount();
    }

    /// <summary>
    /// 双方点击提示合法性
    /// </summary>
    public void LegalityDis(bool isRight)
    {
        // Same membership rule as ChangeOportunity, applied to the selected row.
        if (illegalItem.Contains(ItemId))
        {
            if (isRight)
            {
                illegalItem.Remove(ItemId);
            }
        }
        else
        {
            if (!isRight)
            {
                illegalItem.Add(ItemId);
            }
        }
    }

    /// <summary>
    /// 点击确定按钮
    /// </summary>
    public override void SendMsgBuyOld()
    {
        // Cleared first so bets from an earlier check do not carry into this one.
        bets.Clear();
        for (int i = 0; i < objItem.Length; i++)
        {
            if (objItem[i].GetComponent<Game14Item>().GetBetMoney() > 0)
            {
                if (objItem[i].GetComponent<Game14Item>().GetBetMoney() >= minCoin
                    && objItem[i].GetComponent<Game14Item>().GetBetMoney() <= maxCoin)
                {
                    bets.Add(objItem[i].GetComponent<Game14Item>().GetPlayerBet());
                }
                else
                {
                    string str = ("Line " + (i + 1) + " The bet must be >=" +
                                  minCoin + "and less than <=" + maxCoin + "in row" + (i + 1));

                    UIGame40Root.GetInstance().hko(str);
                    return;
                }
            }
        }

        // The page object is fetched once and reused by both branches. Either box is skipped if
        // the object or its UIMessageBoxPage is missing.
        GameObject obj = PageManager.bax(PageManager.zt(), false);

        // Reaching here means every positive row passed. An empty list means no row had a bet,
        // which shows the OK-only prompt instead of the confirm box.
        if (bets.Count != 0)
        {
            Debug.Log("没有不合法的 押注");

            if (obj != null)
            {
                UIMessageBoxPage page = obj.GetComponent<UIMessageBoxPage>();
                if (page != null)
                {
                    // BetEventListener receives the player's choice, and nothing is sent until it
                    // sees OK.
                    page.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL,
                        "Confirm", UIGame40Root.GetInstance().sendText, BetEventListener);
                }
            }
        }
        else
        {
            string illegalItemBet = ",";

            if (obj != null)
            {
                UIMessageBoxPage page = obj.GetComponent<UIMessageBoxPage>();
                if (page != null)
                {
                    page.ShowMessage(MessageBoxType.enMessageBoxType_OK,
                        "Title",
                        "Please check again the detail", CloseEventListener);
                }
            }


            Debug.Log("不合法的押注为：" + illegalItemBet);
        }
    }

    public void ConfirmBet()
    {
        SendMsgBuyOld();
    }

    void BetEventListener(MessageBoxResult type)
    {
        // The page is closed for both OK and Cancel before the result is checked.
        PageManager.bas(PageManager.zt());

        if (type == MessageBoxResult.OK)
        {
            Debug.Log("向服务器发送 赌注信息");
            SendConfirmReq();
        }
    }

    static void CloseEventListener(MessageBoxResult type)
    {
        // Only OK closes the page here.
        if (type == MessageBoxResult.OK)
        {
            PageManager.bas(PageManager.zt());
        }
    }

    /// <summary>
    /// 向服务器发送押注信息
    /// 在这儿跳转押注信息
    /// </summary>
    void SendConfirmReq()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        // The payload is the bets array exactly as the last SendMsgBuyOld left it.
        string jsonString =
            JsonUtility.ToJson(new LotteryProto.CS_SUBS_SEND_BET() {betLists = bets.ToArray()});
        PageManager.bax(PageManager.sm, false);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "40", 1, jsonString); //非http请求动作
    }

    // Update is called once per frame
    private void Update()
    {
    }



    /// <summary>
    /// 清除Item投注
    /// </summary>
    public override void HideMask()
    {
        // Calls NoCloseFlash on the selected row only; other rows keep their state.
        objItem[ItemId].GetComponent<Game14Item>().NoCloseFlash();
    }

    

    

    /// <summary>
    /// 双方点击切换 总金额
    /// </summary>
    void CoinAmount()
    {
        // Sums only rows with both a positive bet and a positive bet type. Example: rows betting
        // 100 and 200 give a total of 300, shown through CoinFormat.Grouped, and their discount
        // and subtotal values are summed alongside.
        int totalBetCoin = 0;

        // Discount and subtotal are summed as long, while the bet total is an int.
        long totalDis = 0;

        long Subtotal = 0; //小计值
        for (int i = 0; i < objItem.Length; i++)
        {
            if (objItem[i].GetComponent<Game14Item>().GetBetMoney() > 0)
            {
                if (objItem[i].GetComponent<Game14Item>().GetBetType() > 0)
                {
                    totalBetCoin += objItem[i].GetComponent<Game14Item>().GetBetMoney();
                    totalDis += objItem[i].GetComponent<Game14Item>().GetDiscN();
                    Subtotal += objItem[i].GetComponent<Game14Item>().GetSubtoN();
                }
            }
        }

        // With no counted row, all three fields revert to dashes and the method returns before the
        // discount and subtotal lines.
        if (totalBetCoin > 0)
        {
            objAllMoney.Find("TextNum").GetComponent<Text>().text = CoinFormat.Grouped(totalBetCoin);
        }
        else
        {
            objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
            objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
            objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
            return;
        }


        objAllMoney.Find("TextDis").GetComponent<Text>().text = CoinFormat.Grouped(totalDis);

        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = CoinFormat.Grouped(Subtotal);
    }

    public void ClearBetData()
    {
        objItem[ItemId].GetComponent<Game14Item>().NoCloseFlash();
    }
    /// <summary>
    /// 切换行 0步长
    /// </summary>
    /// <param name="itemid"></param>
    public override void SelectItem(int itemid)
    {
        // Same scroll and selection rules as SwitchItem.
        if (itemid >= 6)
        {
            if (PlayerPrefs.GetInt("Screen") == 1)
            {
                StartCoroutine("InsSrollBar");
            }
        }

        if (ItemId != itemid)
        {
            objItem[ItemId].GetComponent<Game14Item>().StopFlash();
            ItemId = itemid;
        }

        Debug.Log("当前点击的item为" + itemid);
    }

    public override void BackOld()
    {
        // Every row is reset through Init, not just the selected one, and the totals panel goes
        // back to dashes. ItemId and illegalItem are left as they were.
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game14Item>().Init();
        }

        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-"; //押注总金额
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-"; //金额总折扣
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-"; //金额小计
    }

    public void MachineRecording()
    {
        // Same full reset as BackOld.
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game14Item>().Init();
        }

        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-"; //押注总金额
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-"; //金额总折扣
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-"; //金额小计
    }

    /// <summary>
    /// 切换押注金额
    /// </summary>
    public override void SetCowboyBeginDataInit(int num)
    {
        // Only stores the value in the inherited curRoomType; no row or panel is updated here.
        curRoomType = num;
    }

    public override void ResetInput()
    {
        // Runs hjp on UIGame40Root, then stops the selected row's flash. This is what a click on
        // mask triggers.
        UIGame40Root.GetInstance().hjp();

        objItem[ItemId].GetComponent<Game14Item>().StopFlash();
    }

    public void HideBalanceObj()
    {
        // Same two steps as ResetInput.
        UIGame40Root.GetInstance().hjp();

        objItem[ItemId].GetComponent<Game14Item>().StopFlash();
    }

    public void UpdateCurType(int num)
    {
        // Same as SetCowboyBeginDataInit.
        curRoomType = num;
    }
}
