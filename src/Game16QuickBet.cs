/*
 * A quick-bet panel for a lottery game with five bet groups: every room passed to InitGameDate is
 * stored in allRoomList and its odds are pushed into the item components at fixed index ranges,
 * while each group header shows the room discount. The player picks an item with SelectItem, types
 * digits through CheangeDetailsColorBet to build curBet, and sees the discounted cost and payout.
 * ConfirmBet checks the amount against the matching room's limits and sends it as JSON. Add grows
 * the layout heights, which OnEnable applies, so groups must be added before the panel is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ClientProto;

public class Game16QuickBet : GameIDManager
{
    [SerializeField]
    GameObject[] objItem;
    [SerializeField]
    GameObject payBtn;
    [SerializeField]
    Button confirmBet;
    [SerializeField]
    GameObject obj50;
    [SerializeField]
    GameObject objDasar;
    [SerializeField]
    GameObject objTT;
    [SerializeField]
    GameObject objSH;
    [SerializeField]
    GameObject objKK;
    [SerializeField]
    GameObject content;

    /// <summary>
    /// Looked up in OnEnable for the current screen layout; a click on it calls BackOld to cancel
    /// the entry.
    /// </summary>
    private Button maskObj;
    private object item;
    /// <summary>
    /// -1 means no item is selected; otherwise an index into objItem that GetGameType maps to a
    /// room type.
    /// </summary>
    private int ItemId = -1;
    /// <summary>
    /// Digits typed on the keypad; the bet amount is this number times the room's multiple.
    /// </summary>
    private string curBet = string.Empty;
    private int gameType;
    private Text pay;
    private Text payOut;
    /// <summary>
    /// Every call to InitGameDate appends here, duplicates included; GetGameType uses the first
    /// room whose type matches.
    /// </summary>
    private List<LotteryProto.oneRoom> allRoomList = new List<LotteryProto.oneRoom>();
    private LotteryProto.oneRoom curRoomOne = new LotteryProto.oneRoom();
    private List<LotteryProto.oneBet> bets = new List<LotteryProto.oneBet>();

    /// <summary>
    /// Summed by Add and applied to the content height in OnEnable; ClEAR and Init set them back to
    /// zero.
    /// </summary>
    private int contenHeightHor;
    private int contenHeightVer;

    public override void SetCowboyBeginDataInit(int ouc)
    {
        curRoomType = ouc;
    }

    void GetSensitivity()
    {
        // Sets the root's button data, then gives each item its own index.
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.bet;
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<IItem>().Type1Choose(i);
        }
    }

    public override void SelectItem(int a)
    {
        if (ItemId != a)
        {
            // When coming from no selection, item 0 is reset instead. Example: the first
            // SelectItem(5) resets item 0, then stores 5.
            if (ItemId == -1)
            {
                ItemId = 0;
            }
            objItem[ItemId].GetComponent<IItem>().ResetBetType();
            ItemId = a;
        }
        // Refreshes gameType and curRoomOne for the newly selected item.
        GetGameType();
        Debug.Log("当前点击的item为" + a);
    }

    /// <summary>
    /// 获取50的倍率
    /// </summary>
    void Init50(LotteryProto.oneRoom a)
    {
        List<LotteryProto.roomOdds> listRoomOdds = new List<LotteryProto.roomOdds>();
        for (int i = 0; i < a.odds.Length; i++)
        {
            listRoomOdds.Add(a.odds[i]);
        }

        // Items 0 to 3 are the 50-50 items; each gets the full odds list plus its own index.
        for (int i = 0; i < 4; i++)
        {
            objItem[i].GetComponent<Game16Item1>().initItemOdds(listRoomOdds, i);
        }
        // The label divides disc_normal by 100, while the cost divides it by 10000f, so 1500 shows
        // as 15% and takes 0.15 off.
        obj50.transform.Find("ImageNmae50/TextSubtotal").GetComponent<Text>().text = "50-50(Disc " + a.disc.disc_normal / 100 + "%)";
    }

    public void Change1(int a)
    {
        curRoomType = a;
    }

    public override void CheangeDetailsColorBet(int num)
    {
        // -1 works as backspace and drops the last digit.
        if (num == -1)
        {
            if (curBet != string.Empty)
            {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        }
        else if (curBet == string.Empty && num != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
        {
            // Reached only when curBet is empty and num is not 0, so a bet never starts with 0;
            // the length is capped by betCount.
            curBet += num;
        }
        else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
        {
            // Appends to a started bet until betCount digits are reached; any further digit is
            // ignored.
            curBet += num;
        }

        if (curBet != string.Empty)
        {
            StopCoroutine("LoopFlash");
            payBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
            payBtn.transform.Find("TextNum").gameObject.SetActive(true);
            payBtn.transform.Find("TextS").gameObject.SetActive(false);
            // Odds of the selected item; a negative value returns early and leaves the pay texts
            // as they were.
            float observerRate = objItem[ItemId].GetComponent<IItem>().GetOdds();
            int money = curRoomOne.multiple;
            Debug.Log("当前的倍率：" + money + " 当前的钱数：" + curBet + " 当前的DISC：" + curRoomOne.disc.disc_normal / 10000f);
            if (observerRate < 0)
            {
                return;
            }
            // Example: curBet "5", multiple 1000, disc_normal 1500 gives 5*1000*(1-0.15) = 4250 as
            // the cost.
            long a1 = (long)((int.Parse(curBet) * money) * (1 - curRoomOne.disc.disc_normal / 10000f));
            pay.text = CoinFormat.Grouped(a1);
            string a2 = ((long)(int.Parse(curBet) * money * observerRate)).ToString();
            // Payout is the stake times the odds plus the cost. With odds 1.9: 9500 + 4250 =
            // 13750.
            payOut.text = CoinFormat.Grouped((int.Parse(a2) + a1));
        }
        else
        {
            // With no digits left, the number is hidden, the prompt flashes again and both amounts
            // are cleared.
            payBtn.transform.Find("TextNum").gameObject.SetActive(false);
            StartCoroutine("LoopFlash");
            pay.text = string.Empty;
            payOut.text = string.Empty;
        }
    }

    /// <summary>
    /// 获取十字的倍率
    /// </summary>
    void InitSH(LotteryProto.oneRoom a)
    {
        List<LotteryProto.roomOdds> listRoomOdds = new List<LotteryProto.roomOdds>();
        for (int i = 0; i < a.odds.Length; i++)
        {
            listRoomOdds.Add(a.odds[i]);
        }
        // Items 6 to 8 receive the odds with a local index of 0 to 2.
        for (int i = 6; i < 9; i++)
        {
            objItem[i].GetComponent<Game16Item4>().UpdateOdds(listRoomOdds, i - 6);
        }
        objSH.transform.Find("ImageNmaeSH/TextSubtotal").GetComponent<Text>().text = "SILANG HOMO(Disc " + a.disc.disc_normal / 100 + "%)";
    }
    /// <summary>
    /// 获取空空的倍率
    /// </summary>
    void InitKK(LotteryProto.oneRoom a)
    {
        List<LotteryProto.roomOdds> listRoomOdds = new List<LotteryProto.roomOdds>();
        for (int i = 0; i < a.odds.Length; i++)
        {
            listRoomOdds.Add(a.odds[i]);
        }
        // Items 9 to 11 receive the odds with a local index of 0 to 2.
        for (int i = 9; i < 12; i++)
        {
            objItem[i].GetComponent<Game16Item5>().UpdateOdds(listRoomOdds, i - 9);
        }
        objKK.transform.Find("ImageNmaeKK/TextSubtotal").GetComponent<Text>().text = "KEMBANG KEMPIS(Disc " + a.disc.disc_normal / 100 + "%)";
    }
    /// <summary>
    /// 获取中间的倍率
    /// </summary>
    void InitTT(LotteryProto.oneRoom a)
    {
        // Item 5 takes the whole room rather than an odds list.
        objItem[5].GetComponent<Game16Item3>().UpdateOdds(a);
        objTT.transform.Find("ImageNmaeTT/TextSubtotal").GetComponent<Text>().text = "TENGAH TEPI(Disc " + a.disc.disc_normal / 100 + "%)";
    }
    /// <summary>
    /// 取消下注
    /// </summary>
    public override void BackOld()
    {
        maskObj.gameObject.SetActive(false);
        // ItemId is kept, so the same item stays current after the reset.
        objItem[ItemId].GetComponent<IItem>().ResetBetType();
        pay.text = string.Empty;
        payOut.text = string.Empty;
        curBet = string.Empty;
        payBtn.transform.Find("TextNum").gameObject.SetActive(false);
        payBtn.transform.Find("TextS").gameObject.SetActive(true);
        StartCoroutine("LoopFlash");
    }

    public override void CheangeDetailsColorNum(int sum)
    {
    }

    /// <summary>
    /// 添加需要的item项
    /// </summary>
    public void Add(int a)
    {
        // Cases match room types: 10 is 50-50, 9 Dasar, 8 TT, 11 SH, 12 KK. Heights add up for
        // both layouts, so adding a group twice counts it twice.
        switch (a)
        {
            case 10:
                obj50.SetActive(true);
                contenHeightHor += 382;
                contenHeightVer += 826;
                break;
            case 9:
                objDasar.SetActive(true);
                contenHeightHor += 147;
                contenHeightVer += 272;
                break;
            case 8:
                objTT.SetActive(true);
                contenHeightHor += 143;
                contenHeightVer += 248;
                break;
            case 11:
                objSH.SetActive(true);
                contenHeightHor += 302;
                contenHeightVer += 563;
                break;
            case 12:
                objKK.SetActive(true);
                contenHeightHor += 277;
                contenHeightVer += 421;
                break;
        }
    }

    public void AddGroup(int a)
    {
        Add(a);
    }

    /// <summary>
    /// 重置item
    /// </summary>
    public override void ResetInput()
    {
        // Skips the reset when nothing has been selected.
        if (ItemId != -1)
        {
            objItem[ItemId].GetComponent<IItem>().ResetBetType();
        }
    }

    public void ClearSelect()
    {
        ResetInput();
    }

    // Use this for initialization
    void Start()
    {
        // GetInt returns 0 for a missing key, so the vertical RootV layout is used unless "Screen"
        // is 1.
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            payBtn = UIGame40Root.GetInstance().transform.Find("RootH/Game/KeyS/GameObjectPay/ButtonBet").gameObject;
            pay = UIGame40Root.GetInstance().transform.Find("RootH/Game/KeyS/GameObjectPay/TextPay").GetComponent<Text>();
            payOut = UIGame40Root.GetInstance().transform.Find("RootH/Game/KeyS/GameObjectPay/TextPayOut").GetComponent<Text>();
        }
        else
        {
            payBtn = UIGame40Root.GetInstance().transform.Find("RootV/GamePage/KeyS/GameObjectPay/ButtonBet").gameObject;
            pay = UIGame40Root.GetInstance().transform.Find("RootV/GamePage/KeyS/GameObjectPay/TextPay").GetComponent<Text>();
            payOut = UIGame40Root.GetInstance().transform.Find("RootV/GamePage/KeyS/GameObjectPay/TextPayOut").GetComponent<Text>();
        }
        pay.text = string.Empty;
        payOut.text = string.Empty;
    }

    public override void InitGameDate(LotteryProto.oneRoom a)
    {
        // Stored so that GetGameType can later find the room for the selected item.
        allRoomList.Add(a);
        Debug.Log("走了热几次 " + a.roomType);
        switch (a.roomType)
        {
            case 8:
                InitTT(a);
                break;
            case 9:
                Init9(a);
                break;
            case 10:
                Init50(a);
                break;
            case 11:
                InitSH(a);
                break;
            case 12:
                InitKK(a);
                break;
        }
        // Runs after each room, so every item is indexed again.
        GetSensitivity();
    }

    public void AddRoom(LotteryProto.oneRoom a)
    {
        InitGameDate(a);
    }

    /// <summary>
    /// 下注
    /// </summary>
    void ConfirmBet()
    {
        // Makes curRoomOne match the selected item before the limits are checked.
        GetGameType();
        bets.Clear();
        // An empty bet fails before int.Parse runs. Example: "3" with multiple 100 and minBet 500
        // gives 300, below the minimum, so the message is shown.
        if (curBet == string.Empty || int.Parse(curBet) * curRoomOne.multiple < curRoomOne.minBet || int.Parse(curBet) * curRoomOne.multiple > curRoomOne.maxBet)
        {
            string value = "The bet Number must be >= " + curRoomOne.minBet + " and <= " + curRoomOne.maxBet;
            UIGame40Root.GetInstance().hko(value);
            return;
        }
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        LotteryProto.CS_SUBS_SEND_BET data = new LotteryProto.CS_SUBS_SEND_BET();
        LotteryProto.oneBet m_bets = new LotteryProto.oneBet();
        m_bets.countryType = UIGame40Root.GetInstance().curCountryId;
        m_bets.roomType = gameType;
        m_bets.betType = objItem[ItemId].GetComponent<IItem>().GetBetType();
        // The sent amount is the digits times the multiple, computed as long here but as int in
        // the check above.
        m_bets.betJetton = long.Parse(curBet) * curRoomOne.multiple;
        m_bets.betNumber = "0";
        bets.Add(m_bets);
        data.betLists = bets.ToArray(); ;
        // JsonUtility serializes the fields of the request object, and the JSON is sent as a game
        // message tagged "40".
        string json = JsonUtility.ToJson(data);
        PageManager.bax(PageManager.sm, false);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "40", 1, json);
    }

    public void BetSuccess(int a)
    {
    }

    public void ChooseItem(int a)
    {
        SelectItem(a);
    }

    public void ClEAR()
    {
        obj50.SetActive(false);
        objDasar.SetActive(false);
        objTT.SetActive(false);
        objSH.SetActive(false);
        objKK.SetActive(false);
        contenHeightHor = 0;
        contenHeightVer = 0;
    }
    /// <summary>
    /// 获取Dasar的倍率
    /// </summary>
    void Init9(LotteryProto.oneRoom a)
    {
        objItem[4].GetComponent<Game16Item2>().UpdateOdds(a);
        objDasar.transform.Find("ImageNmaeDasar/TextSubtotal").GetComponent<Text>().text = "Dasar(Disc " + a.disc.disc_normal / 100 + "%)";
    }
    /// <summary>
    /// 下注按钮
    /// </summary>
    public override void SendMsgBuyOld()
    {
        ConfirmBet();
    }

    public void SendBet()
    {
        ConfirmBet();
    }

    public override void ChangeOportunity(bool a)
    {
    }

    public void ShowRoom(bool a)
    {
    }

    public void InputKey(int num)
    {
        CheangeDetailsColorBet(num);
    }

    public void CancelBet()
    {
        BackOld();
    }

    /// <summary>
    /// 初始化参数以及按钮值
    /// </summary>
    public void Init()
    {
        obj50.SetActive(false);
        objDasar.SetActive(false);
        objTT.SetActive(false);
        objSH.SetActive(false);
        objKK.SetActive(false);
        contenHeightHor = 0;
        contenHeightVer = 0;
    }

    void OnEnable()
    {
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            maskObj = UIGame40Root.GetInstance().transform.Find("RootH/Game/ImageMask").GetComponent<Button>();
            // Uses the heights summed when the panel is enabled, plus 100; groups added later only
            // take effect on the next enable.
            content.GetComponent<RectTransform>().sizeDelta = new Vector2(1077, contenHeightHor + 100);
        }
        else
        {
            maskObj = UIGame40Root.GetInstance().transform.Find("RootV/GamePage/ImageMask").GetComponent<Button>();
            content.GetComponent<RectTransform>().sizeDelta = new Vector2(1077, contenHeightVer + 100);
        }

        // This listener is removed in OnDisable, so repeated enables do not stack BackOld calls.
        maskObj.onClick.AddListener(BackOld);
        // Stops any flashing left over from before the panel was disabled.
        StopCoroutine("LoopFlash");
    }

    /// <summary>
    /// 获取游戏种类
    /// </summary>
    public void GetGameType()
    {
        // An ItemId outside 0 to 11, such as -1, leaves gameType at its previous value.
        switch (ItemId)
        {
            case 0:
            case 1:
            case 2:
            case 3:
                gameType = 10;
                break;
            case 4:
                gameType = 9;
                break;
            case 5:
                gameType = 8;
                break;
            case 6:
            case 7:
            case 8:
                gameType = 11;
                break;
            case 9:
            case 10:
            case 11:
                gameType = 12;
                break;
        }
        // If no stored room matches, curRoomOne keeps its previous room, which starts as an empty
        // oneRoom.
        for (int i = 0; i < allRoomList.Count; i++)
        {
            if (allRoomList[i].roomType == gameType)
            {
                curRoomOne = allRoomList[i];
                break;
            }
        }
    }

    public void UpdateGameType()
    {
        GetGameType();
    }

    public override void BetMask(int score)
    {
    }

    public override void HideMask()
    {
    }

    void OnDisable()
    {
        // Pairs with the AddListener in OnEnable.
        maskObj.onClick.RemoveListener(BackOld);
    }

    public void Rest()
    {
    }

    void Update()
    {
    }

    public void ShowSelect(int a)
    {
    }

    /// <summary>
    /// 恢复闪烁
    /// </summary>
    IEnumerator LoopFlash()
    {
        // Shows and hides TextS every 0.7 seconds, a 1.4 second cycle, until StopCoroutine ends
        // it.
        while (true)
        {
            payBtn.transform.Find("TextS").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.7f);
            payBtn.transform.Find("TextS").gameObject.SetActive(false);
            yield return new WaitForSeconds(0.7f);
        }
    }
}
