/*
 * Drives a multi-line betting panel in which each objItem entry carries a Game15Item, and ItemId
 * marks the line that receives chip input, odds refreshes and click resets. Room data arrives
 * through InitGameDate or WriteRoomList, which store the bet limits, push the multiple to every
 * line and subscribe updateOdds to each line's writeOdds event. Input setters change the active
 * line, and updateAllMoney re-sums the footer from all lines. On confirm, SendMsgBuyOld validates
 * every line into the shared bets list and opens an OK/Cancel box; only after OK does sendMessage
 * serialize bets to JSON and send it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 淘汰赛： 15。Kombinasi
/// </summary>
public class Game15Kombinasi : GameIDManager
{
    /// <summary>
    /// Each element must carry a Game15Item; ItemId and the loop counters index into this array,
    /// and the line numbers in error captions are index + 1.
    /// </summary>
    [SerializeField]
    private GameObject[] objItem;       // 放着 item的数组
    /// <summary>
    /// Clicking this button runs ResetInput; the listener is added in OnEnable and removed in
    /// OnDisable, so enabling and disabling the object keep the two calls paired.
    /// </summary>
    [SerializeField]
    private Button mask;
    [SerializeField]
    private GameObject conbet;
    /// <summary>
    /// InsSrollBar tweens its RectTransform to anchored Y 435 when a line at index 6 or higher is
    /// picked while the Screen preference is 1.
    /// </summary>
    [SerializeField]
    private GameObject contentAll;
    [SerializeField]
    private Text txtMultiple;
    /// <summary>
    /// Its children TextNum, TextDis and TextSubtotal show the summed stake, discount and total
    /// bet, and each shows "-" when no line has a qualifying stake.
    /// </summary>
    [SerializeField]
    private Transform objAllMoney;
    /// <summary>
    /// Copied from the room in InitGameDate/WriteRoomList. SendMsgBuyOld accepts a line only if
    /// its stake is within minCoin..maxCoin inclusive.
    /// </summary>
    private int minCoin;   // 最小投注，上限坐位数
    private int maxCoin;   // 最大投注，上限坐位数
    /// <summary>
    /// Defaults to 0, so until SelectItem or ItemClickAll changes it, every per-line call acts on
    /// objItem[0].
    /// </summary>
    private int ItemId;   //当前点击的是哪个ITEM;
    /// <summary>
    /// Holds each line index at most once, because ChangeOportunity and GetIllegalClick add an
    /// index only when it is absent and remove it only when it is present.
    /// </summary>
    private List<int> illegalItem = new List<int>();
    private Dictionary<int, int[]> curBetList = new Dictionary<int, int[]>();                   // <id , odds>
    /// <summary>
    /// Starts as an empty room and is replaced by InitGameDate or WriteRoomList; updateOdds reads
    /// its disc, odds[0] and specailOdds.
    /// </summary>
    private LotteryProto.oneRoom curRoomList = new LotteryProto.oneRoom();
    /// <summary>
    /// Rebuilt from scratch by each validation pass and read later by sendMessage when the confirm
    /// box returns OK, so the list sent is the one from the latest validation.
    /// </summary>
    private List<LotteryProto.oneBet> bets = new List<LotteryProto.oneBet>();       // 当前发送的投注项
    // 更新底部计算金额
    private void updateAllMoney()
    {
        // 计算三个总值

        int disMoney = 0;
        // Only lines with a positive stake and a type count of 2 are summed; any other line is
        // ignored even if it holds a stake. Example: stakes of 100 and 50 on two such lines give
        // TextNum 150 after CoinFormat.Grouped, while TextDis and TextSubtotal get the sums of
        // those lines' GetDiscount and GetAllBet values.
        long disRate = 0;
        long subRate = 0;
        for (int i = 0; i < objItem.Length; i++)
        {
            if (objItem[i].GetComponent<Game15Item>().GetCurBetCoin() > 0 && objItem[i].GetComponent<Game15Item>().GetTypeOnCount() == 2)
            {
                disMoney = disMoney + objItem[i].GetComponent<Game15Item>().GetCurBetCoin();
                disRate = disRate + objItem[i].GetComponent<Game15Item>().GetDiscount();
                subRate = subRate + objItem[i].GetComponent<Game15Item>().GetAllBet();
            }

        }
        // With no qualifying stake all three fields are reset to "-", and the early return skips
        // the discount and subtotal writes below.
        if (disMoney > 0)
        {
            objAllMoney.Find("TextNum").GetComponent<Text>().text = CoinFormat.Grouped(disMoney);
        }
        else
        {
            objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
            objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
            objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
            return;
        }
        objAllMoney.Find("TextDis").GetComponent<Text>().text = CoinFormat.Grouped(disRate);
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = CoinFormat.Grouped(subRate);
    }

    // 更新底部计算金额
    private void updateAllMoney2()
    {
        // Computes the same three sums and footer text as updateAllMoney, but fetches each
        // Game15Item once per line instead of once per call.
        int totalMoney = 0;
        long totalDis = 0;
        long totalSub = 0;
        for (int i = 0; i < objItem.Length; i++)
        {
            Game15Item item = objItem[i].GetComponent<Game15Item>();
            if (item.GetCurBetCoin() > 0 && item.GetTypeOnCount() == 2)
            {
                totalMoney += item.GetCurBetCoin();
                totalDis += item.GetDiscount();
                totalSub += item.GetAllBet();
            }
        }
        if (totalMoney <= 0)
        {
            objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
            objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
            objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
            return;
        }
        objAllMoney.Find("TextNum").GetComponent<Text>().text = CoinFormat.Grouped(totalMoney);
        objAllMoney.Find("TextDis").GetComponent<Text>().text = CoinFormat.Grouped(totalDis);
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = CoinFormat.Grouped(totalSub);
    }


    /// <summary>
    /// 确认框关闭之后
    /// </summary>
    /// <param name="result"></param>
    private void sendMessage(MessageBoxResult result)
    {
        // This call runs for both OK and Cancel before the result is checked; only OK goes on to
        // send the bets gathered by the last validation pass.
        PageManager.bas(PageManager.zt());
        if (result == MessageBoxResult.OK)
        {
            UnityEngine.Debug.Log("向服务器发送 赌注信息");
            // 如果是点击的发送值 那么发送 每一项的数据
            sendMessage();  // 向服务器发送赌注
        }
    }

    /// <summary>
    /// 确认框关闭之后
    /// </summary>
    /// <param name="result"></param>
    private void sendMessage2(MessageBoxResult result)
    {
        // Behaves the same as sendMessage(MessageBoxResult), written with an early return for any
        // result other than OK.
        PageManager.bas(PageManager.zt());
        if (result != MessageBoxResult.OK)
        {
            return;
        }
        UnityEngine.Debug.Log("向服务器发送 赌注信息");
        sendMessage();
    }

    public override void SelectItem(int id)
    {
        // 0.1s 之后实现滚动条的滚动和动画  只在手机端运行 
        if (id >= 6)
        {
            if (PlayerPrefs.GetInt("Screen") == 1)
            {
                // StartCoroutine with a string finds the coroutine by name, so renaming
                // InsSrollBar breaks this call without any compile error.
                StartCoroutine("InsSrollBar");
            }
        }

        if (ItemId != id)
        {
            objItem[ItemId].GetComponent<Game15Item>().ResetClickState();
            ItemId = id;
        }

        Debug.Log("当前点击的item为" + id);
    }

    // 滚动条延时
    IEnumerator InsSrollBar()
    {
        // Waits 0.1 seconds, then uses DOTween to move contentAll's anchored Y to 435 over 0.2
        // seconds.
        yield return new WaitForSeconds(0.1f);
        UnityEngine.Debug.Log("111111111111111");
        contentAll.GetComponent<RectTransform>().DOAnchorPosY(435, 0.2f);
    }

    // 滚动条延时
    IEnumerator InsSrollBar2()
    {
        yield return new WaitForSeconds(0.1f);
        UnityEngine.Debug.Log("111111111111111");
        // Uses the same delay and tween as InsSrollBar; SelectItem and ItemClickAll start
        // InsSrollBar by name, not this one.
        RectTransform rect = contentAll.GetComponent<RectTransform>();
        rect.DOAnchorPosY(435, 0.2f);
    }


    /// <summary>
    /// Keeps illegalItem in step with a toggle for the active line: ison true removes ItemId, ison
    /// false adds it, and the membership check prevents a duplicate add or the removal of an absent
    /// index.
    /// </summary>
    public override void ChangeOportunity(bool ison)
    {
        if (illegalItem.Contains(ItemId))
        {
            if (ison)
            {
                illegalItem.Remove(ItemId);
            }
        }
        else
        {
            if (!ison)
            {
                illegalItem.Add(ItemId);
            }
        }

    }



    /// <summary>
    /// Feeds the value to the active line's InputBetNum and then recomputes the footer, so the
    /// totals follow the new stake.
    /// </summary>
    public override void CheangeDetailsColorBet(int value)
    {
        objItem[ItemId].GetComponent<Game15Item>().InputBetNum(value);
        updateAllMoney();
    }

    /// <summary>
    /// Does the same as CheangeDetailsColorBet, including the footer refresh.
    /// </summary>
    public void GetPanNumAll(int value)
    {
        Game15Item item = objItem[ItemId].GetComponent<Game15Item>();
        item.InputBetNum(value);
        updateAllMoney();
    }

    /// <summary>
    /// Unlike CheangeDetailsColorBet, this does not call updateAllMoney, so the footer keeps its
    /// old totals until another path refreshes it.
    /// </summary>
    public override void CheangeDetailsColorNum(int value)
    {
        objItem[ItemId].GetComponent<Game15Item>().SetBetCoin(value);
    }

    /// <summary>
    /// Does the same as CheangeDetailsColorNum, with no footer refresh.
    /// </summary>
    public void GetChipNumAll(int value)
    {
        Game15Item item = objItem[ItemId].GetComponent<Game15Item>();
        item.SetBetCoin(value);
    }

    /// <summary>
    /// 发送赌注；
    /// </summary>
    private void sendMessage()
    {
        // Plays the click sound, wraps the bets list in a CS_SUBS_SEND_BET and serializes it with
        // JsonUtility, then sends it as a CMD_GAME_MESSAGE with the arguments "40" and 1. It sends
        // whatever bets holds at that moment, so it relies on SendMsgBuyOld or ConfirmBettingAll
        // having filled the list.
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        string cmd_ChampionRace = JsonUtility.ToJson(new LotteryProto.CS_SUBS_SEND_BET
        {
            betLists = bets.ToArray()
        });

        PageManager.bax(PageManager.sm, false);
        PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, "40", 1, cmd_ChampionRace);
    }

    /// <summary>
    /// 发送赌注；
    /// </summary>
    private void sendMessage2()
    {
        // Builds and sends the same JSON message as sendMessage, one step per line.
        string sound = Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK);
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(sound);
        LotteryProto.CS_SUBS_SEND_BET sendBet = new LotteryProto.CS_SUBS_SEND_BET();
        sendBet.betLists = bets.ToArray();
        string json = JsonUtility.ToJson(sendBet);
        PageManager.bax(PageManager.sm, false);
        PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, "40", 1, json);
    }

    /// <summary>
    /// Paired with OnEnable, so each enable adds one ResetInput listener and each disable removes
    /// it.
    /// </summary>
    private void OnDisable()
    {
        mask.onClick.RemoveListener(ResetInput);
    }

    /// <summary>
    /// Performs the same removal as OnDisable, callable outside the enable cycle.
    /// </summary>
    private void RemoveMaskEvent()
    {
        mask.onClick.RemoveListener(ResetInput);
    }

    public override void HideMask()
    {

    }

    public override void BetMask(int id)
    {
    }

    public void BoardClickAll(int id)
    {
    }

    private void OnEnable()
    {
        mask.onClick.AddListener(ResetInput);
    }

    /// <summary>
    /// Performs the same add as OnEnable.
    /// </summary>
    private void AddMaskEvent()
    {
        mask.onClick.AddListener(ResetInput);
    }

    /// <summary>
    /// 遮罩点击；
    /// </summary>
    public override void ResetInput()
    {
        // 取消各种时间 
        UIGame40Root.GetInstance().hjp();

        // Only the active line is reset; every other line keeps its click state.
        objItem[ItemId].GetComponent<Game15Item>().ResetClickState();
    }

    /// <summary>
    /// Applies the same toggle as ChangeOportunity to the active line.
    /// </summary>
    public void GetIllegalClick(bool ison)
    {
        if (illegalItem.Contains(ItemId))
        {
            if (ison)
            {
                illegalItem.Remove(ItemId);
            }
        }
        else
        {
            if (!ison)
            {
                illegalItem.Add(ItemId);
            }
        }
    }

    public void ButtonReset()
    {
    }

    /// <summary>
    /// 点击了确认按钮；
    /// </summary>
    public override void SendMsgBuyOld()
    {
        // Clearing bets first keeps lines from an earlier rejected attempt out of this pass. Lines
        // are checked in index order, and the pass stops at the first bad one, showing its caption
        // through UIGame40Root.hko and sending nothing. A staked line whose type count is not 2 is
        // rejected, an empty type-2 line is rejected, and a staked type-2 line is accepted only
        // within minCoin..maxCoin; empty lines of other types are skipped.
        bets.Clear();
        for (int i = 0; i < objItem.Length; i++)
        {
            if (objItem[i].GetComponent<Game15Item>().GetCurBetCoin() > 0 && objItem[i].GetComponent<Game15Item>().GetTypeOnCount() != 2)
            {
                string caption = "Line " + (i + 1) + " has the wrong type";  // 不合法的类型 
                UIGame40Root.GetInstance().hko(caption);
                return;
            }
            else if (objItem[i].GetComponent<Game15Item>().GetCurBetCoin() == 0 && objItem[i].GetComponent<Game15Item>().GetTypeOnCount() == 2)
            {
                string caption = "Line " + (i + 1) + " The bet must be >=" + minCoin + "and less than <=" + maxCoin + "in row" + (i + 1);  // 不合法的类型 
                UIGame40Root.GetInstance().hko(caption);
                return;
            }
            else if (objItem[i].GetComponent<Game15Item>().GetCurBetCoin() > 0 && objItem[i].GetComponent<Game15Item>().GetTypeOnCount() == 2)
            {
                // 范围内合法押注
                if (objItem[i].GetComponent<Game15Item>().GetCurBetCoin() >= minCoin && objItem[i].GetComponent<Game15Item>().GetCurBetCoin() <= maxCoin)
                {
                    // GetOneBet supplies the line's bet entry, and only lines that pass every
                    // check reach this list.
                    bets.Add(objItem[i].GetComponent<Game15Item>().GetOneBet());
                }
                else // 范围外不合法押注
                {
                    string caption = "Line " + (i + 1) + " The bet must be >=" + minCoin + "and less than <=" + maxCoin + "in row" + (i + 1);  // 不合法的类型 
                    UIGame40Root.GetInstance().hko(caption);
                    return;
                }
            }
        }

        // One message box handle serves both the confirm branch and the nothing-to-send branch;
        // the null checks mean no box is shown when the page or its UIMessageBoxPage is missing.
        var msgBox = PageManager.bax(PageManager.zt(), false);
        if (bets.Count != 0)
        {
            Debug.Log("没有不合法的 押注");
            if (msgBox != null)
            {
                var cmp = msgBox.GetComponent<UIMessageBoxPage>();
                if (cmp != null)
                {
                    // Passing the sendMessage method group binds the overload that takes a
                    // MessageBoxResult, so the bets go out only after the user picks OK.
                    cmp.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, "Confirm", UIGame40Root.GetInstance().sendText, sendMessage);
                }
            }
        }
        else
        {
            string illegalList = ",";

            if (msgBox != null)
            {
                var cmp = msgBox.GetComponent<UIMessageBoxPage>();
                if (cmp != null)
                {
                    // This branch is reached when every line was skipped and bets is empty; the
                    // OK-only box calls PageManager.bas on OK and sends nothing.
                    cmp.ShowMessage(MessageBoxType.enMessageBoxType_OK, "Title", "Please check again the detail ", (MessageBoxResult result) =>
                    {
                        if (result == MessageBoxResult.OK)
                        {
                            PageManager.bas(PageManager.zt());
                        }
                    });
                }
            }

            Debug.Log("不合法的押注为：" + illegalList);
        }
    }

    public override void BackOld()
    {
        // updateOdds runs first, on the active line only, and then every line is cleared; the
        // footer totals that updateOdds writes are overwritten by the dashes below.
        updateOdds();
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game15Item>().ClearItemState();
        }
        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
    }

    public void ClearAllGambleAreaAll()
    {
        // Performs the same reset as BackOld.
        updateOdds();
        foreach (GameObject item in objItem)
        {
            item.GetComponent<Game15Item>().ClearItemState();
        }
        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
    }

    private void InitUI()
    {
    }

    private void InitData()
    {
    }

    private void Update()
    {
    }

    private void Start()
    {
    }

    private void updateOdds()
    {
        // Refreshes only the active line, and only when its type count is 2: it sets the room's
        // discount, the first odds entry and the special odds, so curRoomList.odds needs at least
        // one element. The footer is recomputed in either case.
        if (objItem[ItemId].GetComponent<Game15Item>().GetTypeOnCount() == 2)//第一次赔率值、折扣为0
        {
            objItem[ItemId].GetComponent<Game15Item>().SetDiscount(curRoomList.disc);
            objItem[ItemId].GetComponent<Game15Item>().SetOdds(curRoomList.odds[0].odds);
            objItem[ItemId].GetComponent<Game15Item>().SetSpecialOdds(curRoomList.specailOdds);
        }
        updateAllMoney();
    }

    private void updateOdds2()
    {
        // Does the same work as updateOdds with the item fetched once; the writeOdds events are
        // wired to updateOdds, not to this method.
        Game15Item item = objItem[ItemId].GetComponent<Game15Item>();
        if (item.GetTypeOnCount() == 2)
        {
            item.SetDiscount(curRoomList.disc);
            item.SetOdds(curRoomList.odds[0].odds);
            item.SetSpecialOdds(curRoomList.specailOdds);
        }
        updateAllMoney();
    }

    void OnwriteOdds()
    {
        // Applies the same wiring as OnwriteOdds2.
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game15Item>().SetItemId(i);
            objItem[i].GetComponent<Game15Item>().writeOdds += updateOdds;
        }
        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
    }

    #region writeOdds
    void OnwriteOdds2()
    {
        // Gives each line its array index, subscribes updateOdds to its writeOdds event and then
        // blanks the footer. The subscription uses +=, so each call adds one more handler per
        // line; because updateOdds recomputes from the stored room each time, repeated runs
        // produce the same footer.
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game15Item>().SetItemId(i);
            objItem[i].GetComponent<Game15Item>().writeOdds += updateOdds;
        }
        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
    }

    public override void InitGameDate(LotteryProto.oneRoom ods)
    {
        // Stores the room and its limits before wiring, so they are in place by the time a line
        // raises writeOdds. Example: minBet 10 and maxBet 500 make stakes from 10 to 500 valid in
        // SendMsgBuyOld.
        curRoomList = ods;
        minCoin = ods.minBet;
        // 下注的最大值；
        maxCoin = ods.maxBet;

        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game15Item>().SetMultiple(ods.multiple);
        }
        OnwriteOdds2();
    }
    #endregion

    /// <summary>
    /// Uses the same selection and scroll logic as SelectItem.
    /// </summary>
    public void ItemClickAll(int id)
    {
        // 0.1s 之后实现滚动条的滚动和动画  只在手机端运行 
        if (id >= 6)
        {
            if (PlayerPrefs.GetInt("Screen") == 1)
            {
                StartCoroutine("InsSrollBar");
            }
        }
        if (ItemId != id)
        {
            objItem[ItemId].GetComponent<Game15Item>().ResetClickState();
            ItemId = id;
        }

        Debug.Log("当前点击的item为" + id);
    }

    /// <summary>
    /// Same validation and confirm flow as SendMsgBuyOld.
    /// </summary>
    public void ConfirmBettingAll()
    {
        // Clearing bets first keeps entries from a rejected earlier attempt from being sent with
        // this one.
        bets.Clear();
        for (int i = 0; i < objItem.Length; i++)
        {
            if (objItem[i].GetComponent<Game15Item>().GetCurBetCoin() > 0 && objItem[i].GetComponent<Game15Item>().GetTypeOnCount() != 2)
            {
                string caption = "Line " + (i + 1) + " has the wrong type";  // 不合法的类型 
                UIGame40Root.GetInstance().hko(caption);
                return;
            }
            else if (objItem[i].GetComponent<Game15Item>().GetCurBetCoin() == 0 && objItem[i].GetComponent<Game15Item>().GetTypeOnCount() == 2)
            {
                string caption = "Line " + (i + 1) + " The bet must be >=" + minCoin + "and less than <=" + maxCoin + "in row" + (i + 1);  // 不合法的类型 
                UIGame40Root.GetInstance().hko(caption);
                return;
            }
            else if (objItem[i].GetComponent<Game15Item>().GetCurBetCoin() > 0 && objItem[i].GetComponent<Game15Item>().GetTypeOnCount() == 2)
            {
                // 范围内合法押注
                if (objItem[i].GetComponent<Game15Item>().GetCurBetCoin() >= minCoin && objItem[i].GetComponent<Game15Item>().GetCurBetCoin() <= maxCoin)
                {
                    bets.Add(objItem[i].GetComponent<Game15Item>().GetOneBet());
                }
                else // 范围外不合法押注
                {
                    string caption = "Line " + (i + 1) + " The bet must be >=" + minCoin + "and less than <=" + maxCoin + "in row" + (i + 1);  // 不合法的类型 
                    UIGame40Root.GetInstance().hko(caption);
                    return;
                }
            }
        }

        var msgBox = PageManager.bax(PageManager.zt(), false);
        if (bets.Count != 0)
        {
            Debug.Log("没有不合法的 押注");
            if (msgBox != null)
            {
                var cmp = msgBox.GetComponent<UIMessageBoxPage>();
                if (cmp != null)
                {
                    cmp.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, "Confirm", UIGame40Root.GetInstance().sendText, sendMessage);
                }
            }
        }
        else
        {
            string illegalList = ",";
            if (msgBox != null)
            {
                var cmp = msgBox.GetComponent<UIMessageBoxPage>();
                if (cmp != null)
                {
                    cmp.ShowMessage(MessageBoxType.enMessageBoxType_OK, "Title", "Please check again the detail ", (MessageBoxResult result) =>
                    {
                        if (result == MessageBoxResult.OK)
                        {
                            PageManager.bas(PageManager.zt());
                        }
                    });
                }
            }

            Debug.Log("不合法的押注为：" + illegalList);
        }
    }

    public override void SetCowboyBeginDataInit(int curRoomType)
    {
        // Stores the room type in the curRoomType field inherited from GameIDManager.
        this.curRoomType = curRoomType;
    }

    /// <summary>
    /// Makes the same assignment as SetCowboyBeginDataInit.
    /// </summary>
    public void setCurgGameType(int curRoomType)
    {
        this.curRoomType = curRoomType;
    }

    /// <summary>
    /// Same steps as InitGameDate: store the room and limits, push the multiple, then rewire the
    /// lines.
    /// </summary>
    public void WriteRoomList(LotteryProto.oneRoom roomlist)
    {
        curRoomList = roomlist;
        minCoin = roomlist.minBet;
        // 下注的最大值；
        maxCoin = roomlist.maxBet;

        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game15Item>().SetMultiple(roomlist.multiple);
        }
        OnwriteOdds2();
    }

    /// <summary>
    /// Does the same as ResetInput: it calls hjp, then resets the active line's click state.
    /// </summary>
    public void PanClickAll()
    {
        // 取消各种时间 
        UIGame40Root.GetInstance().hjp();

        objItem[ItemId].GetComponent<Game15Item>().ResetClickState();
    }
}
