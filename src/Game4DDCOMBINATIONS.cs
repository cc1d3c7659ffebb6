/*
 * Runs a two-digit number betting screen. The player types a stake on a keypad, picks a round and
 * optional odd/even and big/small filters, and then presses generate. Generate expands the filters
 * into a list of numbers from 0 to 99, shown in a scroll list. While that item page is open,
 * Update places a fixed pool of item objects by the scroll offset and recomputes the totals.
 * Button listeners are added in OnEnable and removed in OnDisable. Confirming through a message
 * box sends one bet per remaining number.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ClientProto;

public class Game4DDCOMBINATIONS : GameIDManager
{
    [SerializeField]
    private Button betNums;         //下注金额

    [SerializeField]
    private Button Generate;        //快速生成按钮

    [SerializeField]
    private Button[] toogleType;    //Round选择按钮

    [SerializeField]
    private Button[] oddEvent;      //奇偶选择按钮

    [SerializeField]
    private Button[] bigSmall;      //大小选择按钮

    [SerializeField]
    private GameObject mainPage;    //主页面

    [SerializeField]
    private Button returnBtn;       //返回按钮

    [SerializeField]
    private GameObject itemPage;    //Item页面

    [SerializeField]
    private GameObject[] objItem;   //滑动页面的子物体

    [SerializeField]
    private GameObject mContent;    //滑动页面

    [SerializeField]
    private Text txtMultiple;       //乘以的倍率

    [SerializeField]
    private GameObject allMoney;    //总计

    /// <summary>
    /// Looked up from UIGame40Root on every OnEnable; showOkBet toggles both, so null checks cover
    /// a missing one.
    /// </summary>
    private GameObject btnConbet;       //横屏的确认btn
    private GameObject btnConbetS;      //竖屏的确认btn
    //数据游戏
    private int multiple;               //随机的倍率
    private int minCoin;                //自己下注最小的数目
    private int maxCoin;                //自己下注最大的数目
    private GameObject curBtn;          //当前选中的Toogle
    /// <summary>
    /// -1 means no round is selected; clicking the selected button again returns it to -1.
    /// </summary>
    private int typeLast = -1;          //记录Round
    private int oELast = -1;            //记录奇偶
    private int bSLast = -1;            //记录大小
    /// <summary>
    /// Digit string typed on the keypad; CheangeDetailsColorBet never lets it start with '0', and
    /// it is parsed whenever totals or bets are computed.
    /// </summary>
    private string curBetNum = string.Empty;        //当前的筹码数
    /// <summary>
    /// Unpadded strings such as "7" or "42"; a number's position in this list is the curItemId of
    /// the pooled item that shows it.
    /// </summary>
    private List<string> myNumsBet = new List<string>();    //自己选填的数字
    /// <summary>
    /// Set by onGenerateFun and cleared by backPage; Update only lays out the item list while it is
    /// true.
    /// </summary>
    private bool openUp;                //当前的操作是否唤起 ItemPage
    private LotteryProto.oneRoom curRoomList = new LotteryProto.oneRoom();  //游戏的配置
    private List<LotteryProto.oneBet> onebtes = new List<LotteryProto.oneBet>();        //发向服务器的 myNumsBet

    public override void ResetInput() { }
    public override void HideMask() { }
    public override void SelectItem(int curId) { }
    public void beel() { }
    public override void CheangeDetailsColorNum(int curId) { }
    public override void BetMask(int curId) { }
    public void beeg(int curId) { }
    public void beeh(bool val) { }
    public void beei(int curId) { }
    public void beee(int curId) { }
    public void beej() { }
    public override void ChangeOportunity(bool val) { }

    public override void SetCowboyBeginDataInit(int curId)
    {
        curRoomType = curId;
    }

    public void beed(int curId)
    {
        SetCowboyBeginDataInit(curId);
    }

    /// <summary>
    /// Keypad handler: -1 deletes the last digit and any other value appends a digit. A leading
    /// zero is ignored, and the length is capped at betCount. Example: "" plus 0 stays "", but "5"
    /// plus 0 gives "50".
    /// </summary>
    public override void CheangeDetailsColorBet(int curId)
    {
        if (curId == -1)
        {
            if (curBetNum != string.Empty)
                curBetNum = curBetNum.Substring(0, curBetNum.Length - 1);
        }
        else
        {
            if (curBetNum == string.Empty && curId != 0)
                curBetNum += curId;

            else if (curBetNum != string.Empty && curBetNum.Length < UIGame40Root.GetInstance().betCount)
                curBetNum += curId;
        }

        // A non-empty stake stops the blinking placeholder and shows the digits; an empty one
        // restarts LoopFlash so the field blinks again.
        if (curBetNum != string.Empty)
        {
            StopCoroutine("LoopFlash");
            betNums.transform.Find("TextNum").GetComponent<Text>().text = curBetNum;
            betNums.transform.Find("TextS").gameObject.SetActive(false);
            betNums.transform.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            betNums.transform.Find("TextNum").gameObject.SetActive(false);
            StartCoroutine("LoopFlash");
        }
    }

    public void beef(int curId)
    {
        CheangeDetailsColorBet(curId);
    }

    /// <summary>
    /// The stake is later multiplied by multiple, and onGenerateFun checks that product against
    /// minBet and maxBet.
    /// </summary>
    public override void InitGameDate(LotteryProto.oneRoom roomList)
    {
        curRoomList = roomList;
        txtMultiple.text = "(" + roomList.multiple.ToString() + ")";
        minCoin = roomList.minBet;
        maxCoin = roomList.maxBet;
        multiple = roomList.multiple;
    }

    public void been(LotteryProto.oneRoom roomList)
    {
        InitGameDate(roomList);
    }

    /// <summary>
    /// Only opens an OK/Cancel box; the actual send happens in MsgCallBack once the player answers.
    /// </summary>
    public override void SendMsgBuyOld()
    {
        GameObject page = PageManager.bax(PageManager.zt(), false);
        Debug.Log("没有不合法的 押注");
        if (page != null)
        {
            UIMessageBoxPage box = page.GetComponent<UIMessageBoxPage>();
            if (box != null)
                box.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, "Confirm", UIGame40Root.GetInstance().sendText, new OnSelected(MsgCallBack));
        }
    }

    public void beek()
    {
        SendMsgBuyOld();
    }

    /// <summary>
    /// Clears every selection mark and the stake display, resets all filter state to -1 and empties
    /// the stake, then leaves the item page through backPage.
    /// </summary>
    public override void BackOld()
    {
        for (int i = 0; i < toogleType.Length; i++)
        {
            toogleType[i].transform.Find("Image").gameObject.SetActive(false);
            toogleType[i].transform.Find("Checkmark").gameObject.SetActive(false);
        }
        for (int i = 0; i < oddEvent.Length; i++)
        {
            oddEvent[i].transform.Find("Image").gameObject.SetActive(false);
        }
        for (int i = 0; i < bigSmall.Length; i++)
        {
            bigSmall[i].transform.Find("Image").gameObject.SetActive(false);
        }

        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].SetActive(false);
        }
        betNums.transform.Find("TextNum").gameObject.SetActive(false);
        betNums.transform.Find("ImageBg").gameObject.SetActive(false);
        betNums.transform.Find("TextS").gameObject.SetActive(false);
        betNums.transform.Find("Texth").gameObject.SetActive(true);

        typeLast = -1;
        oELast = -1;
        bSLast = -1;
        curBetNum = string.Empty;
        curBtn = null;
        backPage();
    }

    public void beem()
    {
        BackOld();
    }

    /// <summary>
    /// Leaves myNumsBet as it is; onGenerateFun clears it before the next fill. Clearing openUp
    /// stops Update from laying out items.
    /// </summary>
    private void backPage()
    {
        mainPage.SetActive(true);
        itemPage.SetActive(false);
        openUp = false;
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].SetActive(false);
        }

        showOkBet(false);
        if (returnBtn != null)
            returnBtn.gameObject.SetActive(false);
     }
    private void showOkBet(bool show)
    {
        if (btnConbet != null)
            btnConbet.gameObject.SetActive(show);
        if (btnConbetS != null)
            btnConbetS.gameObject.SetActive(show);
    }

    /// <summary>
    /// Mirrors OnEnable so that re-enabling does not stack duplicate listeners or clearD
    /// subscriptions. It also leaves both shared confirm buttons visible.
    /// </summary>
    private void OnDisable()
    {
        for (int i = 0; i < toogleType.Length; i++)
        {
            toogleType[i].onClick.RemoveAllListeners();
        }
        for (int i = 0; i < oddEvent.Length; i++)
        {
            oddEvent[i].onClick.RemoveAllListeners();
        }
        for (int i = 0; i < bigSmall.Length; i++)
        {
            bigSmall[i].onClick.RemoveAllListeners();
        }
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game4Item>().clearD -= OnRemove;
        }
        showOkBet(true);
        Generate.onClick.RemoveListener(onGenerateFun);
        betNums.onClick.RemoveListener(onBetNumFun);
        // Removes from the same returnBtn reference OnEnable chose, so the orientation must not
        // change the field between enable and disable.
        returnBtn.onClick.RemoveListener(backPage);
    }
    private void OnEnable()
    {
        #region All Of Addlisterns
        btnConbet = UIGame40Root.GetInstance().ButtonConbet.gameObject;
        btnConbetS = UIGame40Root.GetInstance().ButtonConbetS.gameObject;
        for (int i = 0; i < toogleType.Length; i++)
        {
            // The copy gives each lambda its own index; a for loop's variable is shared across
            // iterations, so capturing i would pass the final value to every button.
            int vals = i;
            toogleType[i].onClick.AddListener(() =>
            {
                RoomSelectFun(vals);
            });
        }
        for (int i = 0; i < oddEvent.Length; i++)
        {
            int vals = i;
            oddEvent[i].onClick.AddListener(() =>
            {
                OddOrEvenFun(vals);
            });
        }
        for (int i = 0; i < bigSmall.Length; i++)
        {
            int vals = i;
            bigSmall[i].onClick.AddListener(() =>
            {
                OrSmalToBigFun(vals);
            });
        }
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game4Item>().clearD += OnRemove;
        }

        showOkBet(false);

        Generate.onClick.AddListener(onGenerateFun);
        betNums.onClick.AddListener(onBetNumFun);

        //解析返回按钮
        if (PlayerPrefs.GetInt("Screen") == 1)
            returnBtn = UIGame40Root.GetInstance().btnReturnScend;
        else
            returnBtn = UIGame40Root.GetInstance().btnReturnScendS;

        // returnBtn is picked just above by the "Screen" preference, one button per layout; the
        // same preference picks the row size in Update.
        returnBtn.onClick.AddListener(backPage);

        mainPage.SetActive(true);
        itemPage.SetActive(false);

        #endregion
    }
    private void Start()
    {

    }
    //业务逻辑脚本
    #region commonfunction
    private void Update()
    {
        // Screen == 1 uses the 80-unit row layout with 8 visible rows; any other value uses
        // 163-unit rows with 9.
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            if (openUp == true)
                UpdateMyNums();
        }
        else
        {
            if (openUp == true)
                UpdateMyNumsOr();
        }
    }
    /// <summary>
    /// Manages a pooled, virtual list: only a window of rows starting at the first visible one gets
    /// item objects, and those are reused as the content scrolls.
    /// </summary>
    private void UpdateMyNums()
    {
        float contentY = mContent.transform.localPosition.y;
        // First visible row is the scroll offset divided by the row height, with negative offsets
        // clamped to 0. Example: y = 250 gives row 3, so the window is rows 3 to 10.
        int mChooseName = (int)(contentY < 0 ? 0 : contentY) / 80;
        int mSettupIndex = mChooseName + 8;

        #region Content is Move
        // Hides at most one pooled item per frame whose row is outside the window, which frees it
        // for reuse.
        for (int i = 0; i < 8; i++)
        {
            int curID = objItem[i].GetComponent<Game4Item>().curItemId;
            if (curID < mChooseName || curID >= mSettupIndex)
            {
                objItem[i].SetActive(false);
                break;
            }
        }
        string _str = null;
        Game4Item _game4 = null;
        // Draws each row of the window that exists in myNumsBet; rows already on screen are
        // skipped inside choosePrefabItemFun.
        for (int i = mChooseName >= 0 ? mChooseName : 0; i < myNumsBet.Count && i < mSettupIndex; i++)
        {
            _str = myNumsBet[i];
            choosePrefabItemFun(_game4, i, _str, 540);
        }
        #endregion
        //总计的文本
        mContent.GetComponent<RectTransform>().sizeDelta = new Vector2(300, myNumsBet.Count * 80 < 438 ? 438 : myNumsBet.Count * 80 + 160);
        allMoney.transform.SetParent(mContent.transform);
        allMoney.SetActive(true);
        // Puts the totals panel 60 units below the last row, for example at y = -4060 for 50
        // numbers. The totals below it take the full total as stake × multiple × count, and the
        // discount as disc_2d / 10000 of that. Example: stake 10, multiple 2, disc_2d 500 and 50
        // numbers give 1000 total, 50 discount and 950 payable.
        allMoney.transform.localPosition = new Vector2(529, -myNumsBet.Count * 80 - 60);
        //总下注
        allMoney.transform.Find("TextBet").GetComponent<Text>().text = CoinFormat.Grouped(long.Parse(curBetNum) * multiple * myNumsBet.Count);
        //优惠
        allMoney.transform.Find("TextDis").GetComponent<Text>().text = CoinFormat.Grouped((long)(long.Parse(curBetNum) * multiple * (curRoomList.disc.disc_2d / 10000f)) * myNumsBet.Count);
        //应付
        allMoney.transform.Find("TextSub").GetComponent<Text>().text = CoinFormat.Grouped((long)(int.Parse(curBetNum) * multiple * (1 - curRoomList.disc.disc_2d / 10000f) * myNumsBet.Count));
    }
    /// <summary>
    /// Same virtual list and totals as UpdateMyNums, with 163-unit rows, a 9-row window, a wider
    /// content area and a different panel position.
    /// </summary>
    private void UpdateMyNumsOr()
    {
        float contentY = mContent.transform.localPosition.y;
        int mChooseName = (int)(contentY < 0 ? 0 : contentY) / 163;
        int mSettupIndex = mChooseName + 9;

        #region Content is Move
        for (int i = 0; i < 9; i++)
        {
            int curID = objItem[i].GetComponent<Game4Item>().curItemId;
            if (curID < mChooseName || curID >= mSettupIndex)
            {
                objItem[i].SetActive(false);
                break;
            }
        }
        string _str = null;
        Game4Item _game4 = null;
        for (int i = mChooseName >= 0 ? mChooseName : 0; i < myNumsBet.Count && i < mSettupIndex; i++)
        {
            _str = myNumsBet[i];
            choosePrefabItemFun(_game4, i, _str, 570);
        }
        #endregion
        //总计的文本
        mContent.GetComponent<RectTransform>().sizeDelta = new Vector2(1100, myNumsBet.Count * 163 < 438 ? 438 : myNumsBet.Count * 163 + 230);
        allMoney.transform.SetParent(mContent.transform);
        allMoney.SetActive(true);
        allMoney.transform.localPosition = new Vector2(571.5f, -myNumsBet.Count * 163 - 80);
        //总下注
        allMoney.transform.Find("TextBet").GetComponent<Text>().text = CoinFormat.Grouped(long.Parse(curBetNum) * multiple * myNumsBet.Count);
        //优惠
        allMoney.transform.Find("TextDis").GetComponent<Text>().text = CoinFormat.Grouped((long)(long.Parse(curBetNum) * multiple * (curRoomList.disc.disc_2d / 10000f)) * myNumsBet.Count);
        //应付
        allMoney.transform.Find("TextSub").GetComponent<Text>().text = CoinFormat.Grouped((long)(int.Parse(curBetNum) * multiple * (1 - curRoomList.disc.disc_2d / 10000f) * myNumsBet.Count));
    }
    /// <summary>
    /// bSLast picks the range: -1 uses all of 0 to 99, 0 uses 0 to 49, and 1 uses 50 to 99.
    /// getResolves then filters each candidate by parity.
    /// </summary>
    private void resolveData()
    {
        switch (bSLast)
        {
            case -1:
                for (int i = 0; i <= 99; i++)
                    getResolves(i);
                break;
            case 0:
                for (int i = 0; i <= 49; i++)
                    getResolves(i);
                break;
            case 1:
                for (int i = 50; i <= 99; i++)
                    getResolves(i);
                break;
        }
    }
    /// <summary>
    /// oELast 0 keeps odd numbers and 1 keeps even ones, while -1 keeps all. Example: bSLast 1 with
    /// oELast 0 gives 51, 53 through 99, 25 numbers.
    /// </summary>
    private void getResolves(int index)
    {
        string getStr = string.Empty;
        getStr = index.ToString();
        switch (oELast)
        {
            case -1:
                myNumsBet.Add(getStr);
                break;
            case 0:
                if (index % 2 != 0)
                    myNumsBet.Add(getStr);
                break;
            case 1:
                if (index % 2 == 0)
                    myNumsBet.Add(getStr);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// The game4Item argument is overwritten at once, so callers' values are ignored. Numbers below
    /// 10 get a leading "0" for display.
    /// </summary>
    private void choosePrefabItemFun(Game4Item game4Item, int curId, string text, int xdot)
    {
        bool boolls = false;
        game4Item = null;

        if (int.Parse(text) < 10)
            text = "0" + text;

        // If an active item already shows this row, the row is already placed and nothing changes.
        for (int i = 0; i < objItem.Length; i++)
        {
            if (objItem[i].gameObject.activeSelf && objItem[i].GetComponent<Game4Item>().curItemId == curId)
            {
                boolls = true;
                break;
            }
        }
        if (!boolls)
        {
            // Otherwise the first inactive pooled object is used; if every one is active, the row
            // stays undrawn until a later frame frees one.
            for (int i = 0; i < objItem.Length; i++)
            {
                if (!objItem[i].gameObject.activeSelf)
                {
                    game4Item = objItem[i].GetComponent<Game4Item>();
                    break;
                }
            }
            if (game4Item != null && text != string.Empty && text != null)
            {
                game4Item.gameObject.SetActive(true);
                float powLimits = 0f;
                // Centres the item in its row. Example: row 3 at 80 units gives y = -3 × 80 - 40 =
                // -280.
                if (PlayerPrefs.GetInt("Screen") == 1)
                    powLimits = curId * -80 - 40;
                else
                    powLimits = curId * -163 - 82;
                game4Item.GetComponent<Game4Item>().SetupBet(curId, curBetNum, text, typeLast, curRoomList);
                game4Item.GetComponent<RectTransform>().anchoredPosition = new Vector2(xdot, powLimits);
            }
        }
    }
    #endregion
    #region MoneyChoose
    /// <summary>
    /// A target named "ButtonBet" puts the stake field into its highlighted editing look. Any other
    /// target, including null from the filter buttons, takes the highlight off and shows the hint
    /// text again when no stake has been typed.
    /// </summary>
    private void compToPage(Transform target)
    {
        StopCoroutine("LoopFlash");
        betNums.transform.Find("TextS").gameObject.SetActive(false);
        UIGame40Root.GetInstance().hjx();

        if (target != null && target.name == "ButtonBet")
        {
            UIGame40Root.GetInstance().hjo();
            target.Find("ImageBg").gameObject.SetActive(true);
            target.Find("Texth").gameObject.SetActive(false);
        }
        else
        {
            UIGame40Root.GetInstance().hjp();
            betNums.transform.Find("ImageBg").gameObject.SetActive(false);
            if (curBetNum == string.Empty)
                betNums.transform.Find("Texth").gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Sets btnData to bet before compToPage so that later keypad input is routed to the stake.
    /// </summary>
    private void onBetNumFun()
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.bet;
        compToPage(betNums.transform);

        if (curBetNum != string.Empty)
        {
            betNums.transform.Find("TextS").gameObject.SetActive(false);
            betNums.transform.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            betNums.transform.Find("TextNum").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Blinks the "TextS" placeholder 0.7 s on and 0.7 s off, then restarts itself by name, so
    /// StopCoroutine("LoopFlash") elsewhere can end the loop.
    /// </summary>
    private IEnumerator LoopFlash()
    {
        betNums.transform.Find("TextS").gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        betNums.transform.Find("TextS").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.7f);
        StartCoroutine("LoopFlash");
    }
    #endregion
    #region RadioEvents
    /// <summary>
    /// Radio group with deselect: selecting a button clears the other two, and clicking the
    /// selected one again sets typeLast back to -1. The loop assumes three round buttons.
    /// </summary>
    private void RoomSelectFun(int curid)
    {
        for (int i = 0; i < 3; i++)
        {
            if (curid == i)
            {
                if (typeLast == curid)
                {
                    typeLast = -1;
                    toogleType[curid].transform.Find("Image").gameObject.SetActive(false);
                    toogleType[i].transform.Find("Checkmark").gameObject.SetActive(false);
                }
                else
                {
                    typeLast = curid;
                    toogleType[curid].transform.Find("Image").gameObject.SetActive(true);
                    toogleType[i].transform.Find("Checkmark").gameObject.SetActive(true);
                }
            }
            else
            {
                toogleType[i].transform.Find("Image").gameObject.SetActive(false);
                toogleType[i].transform.Find("Checkmark").gameObject.SetActive(false);
            }
        }
        compToPage(null);
    }
    /// <summary>
    /// Same radio pattern for two buttons storing oELast; -1 means no parity filter for
    /// resolveData.
    /// </summary>
    private void OddOrEvenFun(int curid)
    {
        for (int i = 0; i < 2; i++)
        {
            if (curid == i)
            {
                if (oELast == curid)
                {
                    oELast = -1;
                    oddEvent[curid].transform.Find("Image").gameObject.SetActive(false);
                }
                else
                {
                    oELast = curid;
                    oddEvent[curid].transform.Find("Image").gameObject.SetActive(true);
                }
            }
            else
            {
                oddEvent[i].transform.Find("Image").gameObject.SetActive(false);
            }
        }
        compToPage(null);
    }
    /// <summary>
    /// Same radio pattern storing bSLast; -1 makes resolveData use the full 0 to 99 range.
    /// </summary>
    private void OrSmalToBigFun(int curid)
    {
        for (int i = 0; i < 2; i++)
        {
            if (curid == i)
            {
                if (bSLast == curid)
                {
                    bSLast = -1;
                    bigSmall[curid].transform.Find("Image").gameObject.SetActive(false);
                }
                else
                {
                    bSLast = curid;
                    bigSmall[curid].transform.Find("Image").gameObject.SetActive(true);
                }
            }
            else
            {
                bigSmall[i].transform.Find("Image").gameObject.SetActive(false);
            }
        }
        compToPage(null);
    }
    #endregion
    #region BtnFun
    private void onGenerateFun()
    {
        string errStr = "has the wrong type or amount";

        // The return button is shown before validation, so it stays visible even when an error
        // message is raised.
        returnBtn.gameObject.SetActive(true);

        // A round and a non-empty stake are required; without a stake the int.Parse calls below
        // and in Update would have no digits to parse.
        if (typeLast == -1 || curBetNum == string.Empty)
        {
            UIGame40Root.GetInstance().hko(errStr);
            return;
        }
        // The stake scaled by the room multiple must lie within the room's bounds. Example: stake
        // 10 with multiple 2 gives 20, which must be between minCoin and maxCoin.
        if ((int.Parse(curBetNum) * multiple) < minCoin || (int.Parse(curBetNum) * multiple) > maxCoin)
        {
            UIGame40Root.GetInstance().hko(errStr);
            return;
        }
        //开启确认
        showOkBet(true);
        // Cleared before refilling, so generating again replaces the list instead of appending to
        // it.
        myNumsBet.Clear();
        resolveData();
        for (int i = 0; i < myNumsBet.Count; i++)
        {
            Debug.Log("当前数字为: " + myNumsBet[i]);
        }
        mainPage.SetActive(false);
        itemPage.SetActive(true);
        openUp = true;
    }
    /// <summary>
    /// Called through an item's clearD with its row index. Later rows shift up by one, so every
    /// active item at that index or after is hidden, and Update redraws those rows at their new
    /// positions.
    /// </summary>
    private void OnRemove(int index)
    {
        myNumsBet.RemoveAt(index);
        for (int i = 0; i < 10; i++)
        {
            if (objItem[i].gameObject.activeSelf
                && objItem[i].GetComponent<Game4Item>().curItemId >= index)
            {
                objItem[i].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// The box is closed first, whatever the answer; only OK goes on to sendToService.
    /// </summary>
    private void MsgCallBack(MessageBoxResult flags)
    {
        PageManager.bas(PageManager.zt());
        if (flags == MessageBoxResult.OK)
        {
            Debug.Log("向服务器发送 赌注信息");
            sendToService();
        }
    }
    /// <summary>
    /// Builds one oneBet per number left in myNumsBet, each carrying the full scaled stake.
    /// </summary>
    private void sendToService()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        LotteryProto.CS_SUBS_SEND_BET sendBet = new LotteryProto.CS_SUBS_SEND_BET();
        onebtes.Clear();
        for (int i = 0; i < myNumsBet.Count; i++)
        {
            LotteryProto.oneBet bet = new LotteryProto.oneBet();
            bet.countryType = UIGame40Root.GetInstance().curCountryId;
            bet.roomType = UIGame40Root.GetInstance().speace4D;
            // typeLast 0, 1 and 2 map to 3, 4 and 5, and 20 is added when speace4D is 2.
            int betType = typeLast == 0 ? 3 : typeLast == 1 ? 4 : 5;
            bet.betType = UIGame40Root.GetInstance().speace4D == 2 ? betType + 20 : betType;
            // Pads single digits the same way the item list displays them, for example "7" becomes
            // "07".
            bet.betNumber = int.Parse(myNumsBet[i]) < 10 ? "0" + myNumsBet[i] : myNumsBet[i];
            bet.betJetton = long.Parse(curBetNum) * multiple;
            onebtes.Add(bet);
        }
        sendBet.betLists = onebtes.ToArray();
        string json = JsonUtility.ToJson(sendBet);
        PageManager.bax(PageManager.sm, false);
        // The whole bet list goes out as one JsonUtility string under CMD_GAME_MESSAGE.
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "40", 1, json);
    }
    #endregion
}
