/*
 * Builds lottery bets from digits the player types and a set of combination toggles, lists them in
 * a scrolling view, and sends them after a confirm box. Keypad presses reach
 * CheangeDetailsColorNum or CheangeDetailsColorBet, which fill curFiveNums or curBetNum; which one
 * gets filled depends on the button last selected and held in curBtn. ComfirmBetList checks the
 * stake, expands the sorted digits into permutations in allTNums1, and sets openUp. While openUp
 * is set, Update redraws a small pool of row items and the totals every frame. SendMsgBuyOld turns
 * each string into a oneBet, and DealMessageBox sends the list as JSON once the player confirms.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Linq;
using LotteryProto;

public class Game3Combinations : GameIDManager
{
    /// <summary>
    /// Holds the indices (0 to 4) of the toggles that are switched on. It is sorted before
    /// generation, so the types always come out in index order.
    /// </summary>
    List<int> illegalItem = new List<int>(); //当前选取的不合法号码
    Dictionary<int, int[]> curBetList = new Dictionary<int, int[]>();//记录点击选中了那些按钮
    /// <summary>
    /// Digits only, at most seven, added and removed one at a time from the end.
    /// </summary>
    string curFiveNums = string.Empty; //记录玩家当前输入的整个号码
    /// <summary>
    /// Never starts with 0 and is never longer than the root's betCount, so parsing it yields a
    /// positive stake.
    /// </summary>
    string curBetNum = string.Empty; //记录玩家输入的最终赌注 在send时再次判断
    /// <summary>
    /// Entries are four digits, three digits, or two digits plus a trailing F, M or R letter;
    /// Contains checks keep it free of duplicates.
    /// </summary>
    List<string> allTNums1 = new List<string>(); //记录点击生成按钮后所有号码的集合

    [SerializeField]
    GameObject[] objItem; //显示numCom的滑动item
    [SerializeField]
    Button mask;
    [SerializeField]
    GameObject combinations; //点击生产玩家所筛选号码的面板
    [SerializeField]
    GameObject betList; //显示玩家筛选号码后阵容列表的面板
    [SerializeField]
    Button numCombination; //5个筛选按钮中的号码按钮
    [SerializeField]
    private Button curBet; //5个筛选按钮中的赌注按钮
    [SerializeField]
    Toggle[] toggleComb; //5个筛选按钮中的筛选数字按钮,toggle
    [SerializeField]
    Button maskObj;
    [SerializeField]
    Button generate; //生成阵容按钮
    /// <summary>
    /// Two shared buttons fetched from the root in OnEnable and toggled together by btnConrT.
    /// </summary>
    GameObject btnConbet;
    GameObject btnConbetS;
    [SerializeField]
    Button getBackGenerate; //返回阵容界面按钮
    [SerializeField]
    GameObject mContent; //生成阵容后的滑动界面
    /// <summary>
    /// Applied to every stake: the limit check, betJetton and all totals use curBetNum times this.
    /// </summary>
    int multiple = 0;//当前倍数
    int minCoin = 0; //当前单倍最小下注金额
    int maxCoin = 0; //当前单倍最大下注金额
    [SerializeField]
    Text txtMultiple; //（x1）组List
    [SerializeField]
    GameObject allMoney; //投注后显示投注金额，信用返点，投注金额的Object

    /// <summary>
    /// True only while the generated list is on screen; Update redraws the list only while it is
    /// set.
    /// </summary>
    bool openUp;
    /// <summary>
    /// Rebuilt by SendMsgBuyOld and read by SendBetMsg after the player confirms.
    /// </summary>
    List<LotteryProto.oneBet> oneBet = new List<LotteryProto.oneBet>(); //生成阵容按钮之后向后台发送消息的数组

    int ItemId; //玩家滑动列表颜色标识
    /// <summary>
    /// Holds the block list checked before sending and the disc_2d rate used in the totals.
    /// </summary>
    private LotteryProto.oneRoom curRoomList = new LotteryProto.oneRoom(); //当前房间的Odds、返点等
    /// <summary>
    /// The input button that keypad presses currently fill. Stays null until one is tapped and
    /// again after BackOld.
    /// </summary>
    private GameObject curBtn;

    /// <summary>
    /// Restores the previous button's grey placeholder "Texth" when its value is empty and stops
    /// its flash text; a filled button keeps its value instead. It acts on curBtn, so it must run
    /// before curBtn is moved to the new button.
    /// </summary>
    void setFovBtn(bool yuan)
    {
        if (yuan)
        {
            if (curFiveNums == string.Empty)
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
            }
            else
                curBtn.transform.Find("Texth").gameObject.SetActive(false);
        }
        else
        {
            if (curBetNum == string.Empty)
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
            }
            else
                curBtn.transform.Find("Texth").gameObject.SetActive(false);
        }
    }

    private void Start()
    {
        Reset();
        betList.SetActive(false);
        combinations.SetActive(true);
    }

    /// <summary>
    /// Each generated string becomes one oneBet. Its type comes from the length and the suffix
    /// letter: "12F" gives type 3 with number "12", "123" gives 2 and "1234" gives 1. Mode speace4D
    /// 2 shifts the type by 20, so "12F" becomes 23.
    /// </summary>
    public override void SendMsgBuyOld()
    {
        oneBet.Clear();
        for (int i = 0; i < allTNums1.Count; i++)
        {
            LotteryProto.oneBet aa = new LotteryProto.oneBet();
            aa.countryType = UIGame40Root.GetInstance().curCountryId;
            // Game ids 4 and above are sent as the room type themselves; lower ids send the
            // speace4D mode instead.
            if (UIGame40Root.GetInstance().curGameId >= 4)
            {
                aa.roomType = UIGame40Root.GetInstance().curGameId;
            }
            else
            {
                aa.roomType = UIGame40Root.GetInstance().speace4D;
            }

            if (allTNums1[i].Length == 3)
            {
                if (allTNums1[i].Contains("F"))
                {
                    aa.betType = 3;
                    aa.betNumber = allTNums1[i].ToString().Substring(0, 2);
                }
                else if (allTNums1[i].Contains("M"))
                {
                    aa.betType = 4;
                    aa.betNumber = allTNums1[i].ToString().Substring(0, 2);
                }
                else if (allTNums1[i].Contains("R"))
                {
                    aa.betType = 5;
                    aa.betNumber = allTNums1[i].ToString().Substring(0, 2);
                }
                else
                {
                    aa.betType = 2;
                    aa.betNumber = allTNums1[i].ToString();
                }
            }
            else if (allTNums1[i].Length == 4)
            {
                aa.betType = 1;
                aa.betNumber = allTNums1[i].ToString();
            }

            if (UIGame40Root.GetInstance().speace4D == 2)
            {
                aa.betType += 20;
            }

            // The block check compares against the type after the +20 shift and the number without
            // its letter, so block entries must use the same form.
            for (int a = 0; a < curRoomList.blockNum.Length; a++)
            {
                if (aa.betType == curRoomList.blockNum[a].betType)
                {
                    for (int j = 0; j < curRoomList.blockNum[a].detail.Length; j++)
                    {
                        if (aa.betNumber == curRoomList.blockNum[a].detail[j].specalNum)
                        {
                            string bbb = aa.betNumber + " is block";
                            UIGame40Root.GetInstance().hko(bbb);
                            // One blocked number stops the whole send with no confirm box. oneBet
                            // keeps the entries built so far until the next SendMsgBuyOld clears it.
                            return;
                        }
                    }
                }
            }


            aa.odds = 0;
            aa.odds_1 = 0;
            aa.odds_2 = 0;

            // The stake per bet is the typed amount times the room multiple. For example, stake 5
            // and multiple 3 give betJetton 15.
            aa.betJetton = (long.Parse(curBetNum) * multiple);
            oneBet.Add(aa);
        }
        // The confirm box is opened only for a non-empty list: opened for an empty one, it would
        // stay open with no handler attached.
        GameObject messageBox = oneBet.Count != 0 ? PageManager.bax(PageManager.zt(), false) : null;

        if (oneBet.Count != 0 && messageBox != null)
        {
            UIMessageBoxPage messageBoxPage = messageBox.GetComponent<UIMessageBoxPage>();
            if (messageBoxPage != null)
            {
                //给弹窗传入信息
                messageBoxPage.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL,
                    "Confirm",
                    UIGame40Root.GetInstance().sendText,
                    this.DealMessageBox);
            }
        }
    }

    /// <summary>
    /// The confirm box is closed first on both answers. Only OK sends, and on Cancel oneBet stays
    /// filled until the next SendMsgBuyOld rebuilds it.
    /// </summary>
    private void DealMessageBox(MessageBoxResult ret)
    {

        PageManager.bas(PageManager.zt());
        if (ret == MessageBoxResult.OK)
        {
            Debug.Log("向服务器发送 赌注信息");
            SendBetMsg();
        }
    }

    /// <summary>
    /// Layout used when PlayerPrefs "Screen" is 1: rows are 80 units tall and 8 at a time are in
    /// view. Update calls it every frame, and it relies on curBetNum being non-empty.
    /// </summary>
    void ShowMoney()
    {
        float updown = mContent.transform.localPosition.y;
        float up = updown < 0 ? 0 : updown;
        // The index of the first row in view is the scroll offset divided by the row height. An
        // offset of 250 gives row 3, so rows 3 to 10 are the ones in view.
        int us = (int)up / 80;
        int con = us + 8;
        // At most one pooled item per frame is released when it shows a row outside the view, so a
        // fast scroll frees items over several frames.
        for (int i = 0; i < 8; i++)
        {
            int cunt = objItem[i].GetComponent<Game3Item>().curItemId;
            if (cunt < us || cunt >= con)
            {
                objItem[i].gameObject.SetActive(false);
                break;
            }
        }

        string num = null;
        Game3Item itemaaa = null;
        // For each row in view, ShowMsgItem puts a free item on it unless an active one already
        // shows it.
        for (int i = us >= 0 ? us : 0; i < allTNums1.Count && i < con; i++)
        {
            num = allTNums1[i];
            if (num != null)
                ShowMsgItem(itemaaa, i, num, false);
        }
        // Lists shorter than 438 units keep a height of 438; longer ones get 160 extra units for
        // the totals panel. Three rows give 438, while ten rows give 800 + 160 = 960.
        mContent.GetComponent<RectTransform>().sizeDelta =
        new Vector2(300f, 
        allTNums1.Count * 80 < 438 ? 438 : allTNums1.Count * 80 + 160);
        // The totals panel is moved into the scrolling content and placed 60 units below the last
        // row, so it scrolls with the list.
        allMoney.transform.SetParent(mContent.transform);
        allMoney.SetActive(true);
        allMoney.transform.localPosition = new Vector2(529, -allTNums1.Count * 80 - 60);
        // The gross total is stake times multiple times the number of bets.
        allMoney.transform.Find("TextBet").GetComponent<Text>().text = CoinFormat.Grouped(long.Parse(curBetNum) * multiple * allTNums1.Count);
        // disc_2d is in ten-thousandths. The discount on one bet is cut to a whole number before
        // it is multiplied by the count, so stake 10, multiple 1, disc_2d 2500 and 3 bets give 2 ×
        // 3 = 6.
        allMoney.transform.Find("TextDis").GetComponent<Text>().text = CoinFormat.Grouped(((long)(long.Parse(curBetNum) * multiple * (curRoomList.disc.disc_2d / 10000f))) * allTNums1.Count);
        // The net is worked out on the whole total and then cut, so with the same numbers it is
        // (long)(10 × 0.75 × 3) = 22, while gross minus discount is 30 − 6 = 24.
        allMoney.transform.Find("TextSub").GetComponent<Text>().text = 
            CoinFormat.Grouped((long)(int.Parse(curBetNum) * multiple * (1 - (curRoomList.disc.disc_2d / 10000f)) * allTNums1.Count));
    }

    /// <summary>
    /// Points the shared keypad at the stake (btnData) and makes the stake button the target of key
    /// presses. A filled button shows its value; an empty one flashes its prompt.
    /// </summary>
    private void SetCurBet()
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.bet;
        downBtnState(curBet.transform);
        curBtn = curBet.gameObject;
        if (curBetNum != string.Empty)
        {
            curBet.transform.Find("TextS").gameObject.SetActive(false);
            curBet.transform.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            curBet.transform.Find("TextNum").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Highlights the newly tapped button and opens the keypad mask. It also resets the previous
    /// button, telling the two apart by the GameObject name "ButtonBet". Because any running flash
    /// loop is stopped here first, at most one flash loop runs after a button is tapped.
    /// </summary>
    private void downBtnState(Transform twoo)
    {
        StopCoroutine("LoopFlash");
        UIGame40Root.GetInstance().hjo();
        UIGame40Root.GetInstance().hjx();

        twoo.Find("ImageBg").gameObject.SetActive(true);
        twoo.Find("Texth").gameObject.SetActive(false);
        maskObj.gameObject.SetActive(true);
        if (curBtn != twoo.gameObject && curBtn != null)
        {
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            if (curBtn.name == "ButtonBet")
            {
                setFovBtn(false);
                Debug.Log("上一个按钮是钱");
            }
            else
            {
                setFovBtn(true);
                Debug.Log("上一个按钮是数字");
            }
        }
    }

    /// <summary>
    /// Both this override and GameidRestCur only store the room type in the inherited curRoomType.
    /// </summary>
    public override void SetCowboyBeginDataInit(int roomType)
    {
        curRoomType = roomType;
    }

    public void GameidRestCur(int List)
    {
        curRoomType = List;
    }

    /// <summary>
    /// 二组数字程序
    /// </summary>
    /// <param name="ThreeArray"></param>
    /// <param name="str"></param>
    void MultiTwoGroup(char[] ThreeArray, string str)
    {
        // Adds every ordered pair of two distinct positions from the sorted digits, each followed
        // by the given letter. With "123" and "F" it adds 12F, 13F, 21F, 23F, 31F and 32F.
        for (int i = 0; i < ThreeArray.Length; i++)
        {
            // On sorted input this skips a digit equal to the one before it. For "112" the result
            // is 11F, 12F and 21F, and the Contains check drops the second "21F".
            if ((i < ThreeArray.Length) && ((i - 1) >= 0) && (ThreeArray[i] == ThreeArray[i - 1]))
            {
                continue;
            }
            for (int j = 0; j < ThreeArray.Length; j++)
            {
                if (j == i)
                {
                    continue;
                }
                string aa = ThreeArray[i].ToString() + ThreeArray[j].ToString() + str;
                if (!allTNums1.Contains(aa))
                {
                    allTNums1.Add(aa);
                }
            }
        }
    }

    /// <summary>
    /// 7凑三写入程序
    /// </summary>
    /// <param name="ThreeArray"></param>
    void MultiThreeGroup(char[] ThreeArray)
    {
        // Adds every ordered triple of three distinct positions. Four digits give 4 × 3 × 2 = 24
        // strings, and two digits give none.
        for (int i = 0; i < ThreeArray.Length; i++)
        {
            if ((i < ThreeArray.Length) && ((i - 1) >= 0) && (ThreeArray[i] == ThreeArray[i - 1]))
            {
                continue;
            }
            for (int j = 0; j < ThreeArray.Length; j++)
            {
                if (j == i)
                {
                    continue;
                }
                for (int k = 0; k < ThreeArray.Length; k++)
                {
                    if (j == k || k == i)
                    {
                        continue;
                    }
                    string aa = ThreeArray[i].ToString() + ThreeArray[j].ToString() + ThreeArray[k].ToString();
                    if (!allTNums1.Contains(aa))
                    {
                        allTNums1.Add(aa);
                    }
                }
            }
        }
    }

    /// <summary>
    /// A value of -1 deletes the last digit; any other value is appended only while the input has
    /// fewer than seven characters. The result is shown on curBtn, so the number button must be the
    /// selected one.
    /// </summary>
    public override void CheangeDetailsColorNum(int b)
    {
        if (b == -1)
        {
            if (curFiveNums != string.Empty)
            {
                curFiveNums = curFiveNums.Substring(0, curFiveNums.Length - 1);
            }
        }
        else if (curFiveNums.Length < 7)
        {
            curFiveNums += b;
        }

        // A non-empty value replaces the flashing prompt; once the value is emptied again, the
        // prompt starts flashing.
        if (curFiveNums != string.Empty)
        {
            StopCoroutine("LoopFlash");
            curBtn.transform.Find("TextNum").GetComponent<Text>().text = curFiveNums;
            curBtn.transform.Find("TextS").gameObject.SetActive(false);
            curBtn.transform.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            curBtn.transform.Find("TextNum").gameObject.SetActive(false);
            StartCoroutine("LoopFlash");
        }
    }

    /// <summary>
    /// Turns the prompt on for 0.7 s and off for 0.7 s, then starts itself again by name, so
    /// StopCoroutine("LoopFlash") can end the loop at any step.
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
    /// Every listener added here is removed in OnDisable, so enabling and disabling several times
    /// does not stack handlers.
    /// </summary>
    private void OnEnable()
    {
        btnConbet = UIGame40Root.GetInstance().ButtonConbet.gameObject;
        btnConbetS = UIGame40Root.GetInstance().ButtonConbetS.gameObject;

        mask.onClick.AddListener(ResetInput);

        for (int i = 0; i < toggleComb.Length; i++)
        {
            // The index is copied for each lambda because all closures would otherwise share the
            // one loop variable and see its final value.
            int j = i;
            toggleComb[i].onValueChanged.AddListener((isClick) =>
            {
                ConfirmIllFig(isClick, j);
            });
        }

        numCombination.onClick.AddListener(SetCurFiv);
        curBet.onClick.AddListener(SetCurBet);

        maskObj.onClick.AddListener(this.ResetInput);
        generate.onClick.AddListener(ComfirmBetList);

        betList.SetActive(false);
        combinations.SetActive(true);

        illegalItem.Clear();
        for (int j = 0; j < objItem.Length; j++)
        {
            // Lets a row item report its own removal; WipeOut then deletes that entry and
            // refreshes the rows after it.
            objItem[j].GetComponent<Game3Item>().clearD += WipeOut;
        }
        // The shared buttons stay hidden while the selection panel is showing and appear again
        // once a list is generated.
        btnConrT(false);
        // The return button is taken from the root according to the screen mode, replacing
        // whatever the serialized field held.
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            getBackGenerate = UIGame40Root.GetInstance().btnReturnScend;
        }
        else
        {
            getBackGenerate = UIGame40Root.GetInstance().btnReturnScendS;
        }
        getBackGenerate.onClick.AddListener(ReturnCombinations);
    }

    /// <summary>
    /// 判断toggle是否被选中，并记录选中数量
    /// </summary>
    /// <param name="isOn"></param>
    /// <param name="returnInt"></param>
    private void ConfirmIllFig(bool isOn, int returnInt)
    {
        // Keeps illegalItem in step with the toggles. Turning one on also closes the keypad and
        // removes the highlight from the input button.
        if (isOn)
        {
            toggleComb[returnInt].transform.Find("Image").gameObject.SetActive(true);
            ResetInput();
            illegalItem.Add(returnInt);
            if (curBtn != null && curBtn.transform.Find("ImageBg") != null)
            {
                curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            }
            Debug.Log("当前写入:" + returnInt + "  当前长度为:" + illegalItem.Count);
        }
        else
        {
            toggleComb[returnInt].transform.Find("Image").gameObject.SetActive(false);
            illegalItem.Remove(returnInt);
            Debug.Log("当前移除:" + returnInt + "  当前长度为:" + illegalItem.Count);
        }
    }

    private void Update()
    {
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            if (openUp)
                ShowMoney();
        }
        else
        {
            if (openUp)
                ShowMoneyS();
        }
    }

    /// <summary>
    /// 当是筛选按钮时，改变按钮状态
    /// </summary>
    private void SetCurFiv()
    {
        // Same as SetCurBet but for the digits: the keypad is pointed at the number, and curBtn
        // becomes the number button after downBtnState has reset the previous one.
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.num;
        downBtnState(numCombination.transform);
        curBtn = numCombination.gameObject;
        if (curFiveNums != string.Empty)
        {
            numCombination.transform.Find("TextS").gameObject.SetActive(false);
            numCombination.transform.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            numCombination.transform.Find("TextNum").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Called through clearD with the removed row's index. Every active item showing that row or a
    /// later one is hidden, and the next frame redraws them shifted up by one.
    /// </summary>
    private void WipeOut(int itemIndex)
    {
        allTNums1.RemoveAt(itemIndex);

        for (int i = 0; i < 10; i++)
        {
            if (objItem[i].gameObject.activeSelf && objItem[i].GetComponent<Game3Item>().curItemId >= itemIndex)
            {
                objItem[i].SetActive(false);
            }
        }
    }

    void Reset()
    {
    }

    /// <summary>
    /// Goes back to the selection panel and stops the per-frame redraw. The generated strings stay
    /// until ComfirmBetList clears them on the next run.
    /// </summary>
    private void ReturnCombinations()
    {
        btnConrT(false);
        openUp = false;
        combinations.SetActive(true);
        betList.SetActive(false);
        if (getBackGenerate != null)
        {
            getBackGenerate.gameObject.SetActive(false);
        }

        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].SetActive(false);
        }
    }

    /// <summary>
    /// The toggle lambdas were never stored, so they can only be dropped with RemoveAllListeners.
    /// </summary>
    private void OnDisable()
    {
        mask.onClick.RemoveListener(ResetInput);
        for (int i = 0; i < toggleComb.Length; i++)
        {
            toggleComb[i].onValueChanged.RemoveAllListeners();
        }
        numCombination.onClick.RemoveListener(SetCurFiv);
        curBet.onClick.RemoveListener(SetCurBet);
        maskObj.onClick.RemoveListener(this.ResetInput);
        generate.onClick.RemoveListener(ComfirmBetList);
        for (int j = 0; j < objItem.Length; j++)
        {
            objItem[j].GetComponent<Game3Item>().clearD -= WipeOut;
        }
        // Leaving the view drops the generated list and shows the shared buttons again.
        allTNums1.Clear();
        getBackGenerate.onClick.RemoveListener(ReturnCombinations);
        btnConrT(true);
    }

    /// <summary>
    /// Closes the keypad through the root and hides the mask button. Tapping the mask does the
    /// same.
    /// </summary>
    public override void ResetInput()
    {
        UIGame40Root.GetInstance().hjp();
        maskObj.gameObject.SetActive(false);
    }

    /// <summary>
    /// Serializes the oneBet list built by SendMsgBuyOld with JsonUtility and sends it as a game
    /// message under id "40".
    /// </summary>
    private void SendBetMsg() //投注按钮发送给后台
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        LotteryProto.CS_SUBS_SEND_BET sendBetMsg = new LotteryProto.CS_SUBS_SEND_BET();
        sendBetMsg.betLists = oneBet.ToArray(); //发送的阵列
        string sendString = JsonUtility.ToJson(sendBetMsg);

        PageManager.bax(PageManager.sm, false);
        PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, "40", 1, sendString);
    }

    private void btnConrT(bool yv)
    {
        if (btnConbet != null)
        {
            btnConbet.SetActive(yv);
        }
        if (btnConbetS != null)
        {
            btnConbetS.SetActive(yv);
        }
    }

    /// <summary>
    /// Loads the room limits and multiple. ReceiveLDBase does the same assignments.
    /// </summary>
    public override void InitGameDate(LotteryProto.oneRoom curRoomConfig)
    {
        curRoomList = curRoomConfig;
        txtMultiple.text = "(x" + curRoomConfig.multiple + ")";
        minCoin = curRoomConfig.minBet; //当前单倍最小下注金额
        maxCoin = curRoomConfig.maxBet; //当前单倍最大下注金额
        multiple = curRoomConfig.multiple; //当前倍数
    }

    /// <summary>
    /// 三组数组的程序
    /// </summary>
    /// <param name="FourArray"></param>
    void MultiRowGroup(char[] FourArray)
    {
        // Adds every ordered arrangement of four distinct positions. Four digits give 24 strings
        // and seven digits give 840; fewer than four give none.
        for (int i = 0; i < FourArray.Length; i++)
        {
            if ((i < FourArray.Length) && ((i - 1) >= 0) && (FourArray[i] == FourArray[i - 1]))
            {
                continue;
            }
            for (int j = 0; j < FourArray.Length; j++)
            {
                if (j == i)
                {
                    continue;
                }
                for (int k = 0; k < FourArray.Length; k++)
                {
                    if (j == k || k == i)
                    {
                        continue;
                    }
                    for (int l = 0; l < FourArray.Length; l++)
                    {
                        if (k == l || l == j || l == i)
                        {
                            continue;
                        }
                        string aa = FourArray[i].ToString() + FourArray[j].ToString() + FourArray[k].ToString() + FourArray[l].ToString();
                        if (!allTNums1.Contains(aa))
                        {
                            allTNums1.Add(aa);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Layout for any "Screen" value other than 1: rows are 163 units tall and 9 at a time are in
    /// view, and it works otherwise as ShowMoney.
    /// </summary>
    private void ShowMoneyS()
    {
        float updown = mContent.transform.localPosition.y;
        float up = updown < 0 ? 0 : updown;
        // An offset of 400 gives first row 2, with rows 2 to 10 in view.
        int us = (int)up / 163;
        int con = us + 9;
        for (int i = 0; i < 9; i++)
        {
            int cunt = objItem[i].GetComponent<Game3Item>().curItemId;
            if (cunt < us || cunt >= con)
            {
                objItem[i].gameObject.SetActive(false);
                break;
            }
        }

        string num = null;
        Game3Item itemaaa = null;
        for (int i = us >= 0 ? us : 0; i < allTNums1.Count && i < con; i++)
        {
            num = allTNums1[i];
            if (num != null)
                ShowMsgItem(itemaaa, i, num, true);
        }
        // Long lists get 300 extra units for the totals panel. Five rows give 815 + 300 = 1115,
        // while two rows (326) stay at 438.
        mContent.GetComponent<RectTransform>().sizeDelta =
            new Vector2(1100f, allTNums1.Count * 163 < 438 ?
            438 : allTNums1.Count * 163 + 300);
        allMoney.transform.SetParent(mContent.transform);
        allMoney.SetActive(true);
        // The totals sit 80 units below the last row.
        allMoney.transform.localPosition = new Vector2(571.5f, -allTNums1.Count * 163 - 80);
        allMoney.transform.Find("TextBet").GetComponent<Text>().text = CoinFormat.Grouped(long.Parse(curBetNum) * multiple * allTNums1.Count);
        allMoney.transform.Find("TextDis").GetComponent<Text>().text = CoinFormat.Grouped(((long)(long.Parse(curBetNum) * multiple * (curRoomList.disc.disc_2d / 10000f))) * allTNums1.Count);
        allMoney.transform.Find("TextSub").GetComponent<Text>().text = CoinFormat.Grouped((long)(int.Parse(curBetNum) * multiple * (1 - (curRoomList.disc.disc_2d / 10000f)) * allTNums1.Count));
    }


    /// <summary>
    /// 个组数组的少组
    /// </summary>
    /// <param name="FourArray"></param>
    void MultiOneGroup(char[] FourArray)
    {
        // Toggle 0 adds the 4-digit arrangements and toggle 1 the 3-digit ones. With both on, the
        // 4-digit ones are added first, so they come first in the list.
        if (illegalItem.Contains(0) && illegalItem.Contains(1))
        {
            MultiRowGroup(FourArray);
            MultiThreeGroup(FourArray);
        }
        else if (illegalItem.Contains(1))
        {
            MultiThreeGroup(FourArray);
        }
        else if (illegalItem.Contains(0))
        {
            MultiRowGroup(FourArray);
        }
        // Toggles 2, 3 and 4 each add the 2-digit arrangements with a trailing F, M or R letter.
        // SendMsgBuyOld reads that letter to pick the bet type and strips it.
        for (int i = 0; i < illegalItem.Count; i++)
        {
            if (illegalItem[i] == 2)
            {
                MultiTwoGroup(FourArray, "F");
            }
            else if (illegalItem[i] == 3)
            {
                MultiTwoGroup(FourArray, "M");
            }
            else if (illegalItem[i] == 4)
            {
                MultiTwoGroup(FourArray, "R");
            }
        }
    }

    /// <summary>
    ///  生产按钮发送功能
    /// </summary>
    private void ComfirmBetList()
    {
        // Checks the input and builds the list, stopping at the first failure: no toggle or no
        // stake, then the stake limits, then a digit count the chosen toggles cannot use.
        string bbbb = "has the wrong type or amount";

        if (illegalItem.Count <= 0 || curBetNum == string.Empty)
        {
            UIGame40Root.GetInstance().hko(bbbb);
            return;
        }

        bbbb = "The bet must be >=" + minCoin
            + "and less than <=" + maxCoin;

        // The limits apply to stake times multiple. With min 1, max 1000 and multiple 2, a stake
        // of 600 gives 1200 and is refused.
        if (int.Parse(curBetNum) * multiple < minCoin
            || int.Parse(curBetNum) * multiple > maxCoin)
        {
            UIGame40Root.GetInstance().hko(bbbb);
            return;
        }


        // The list is rebuilt from scratch on each run.
        allTNums1.Clear();
        char[] charUp = curFiveNums.ToCharArray();
        // The generators rely on sorted digits to skip repeats, and sorting also puts the output
        // in ascending order: "321" expands the same way as "123".
        Array.Sort(charUp);
        LocKey illegalNO;
        illegalNO = LocKey.KEY_NONE;

        illegalNO = LocKey.KEY_NONE;
        illegalItem.Sort();

        // Two digits can feed the 2-digit types or only one of the 3- and 4-digit types. Three
        // digits can't feed the 4-digit type. One digit or none is refused outright.
        if (charUp.Length == 2)
        {
            if (!(illegalItem.Contains(0) && illegalItem.Contains(1)))
            {
                MultiOneGroup(charUp);
            }
            else
            {
                illegalNO = LocKey.KEY_GAMENAME_DONT4D;
            }
        }
        else if (charUp.Length == 3)
        {
            if (!(illegalItem.Contains(0)))
            {
                MultiOneGroup(charUp);
            }
            else
            {
                Debug.Log("数字错误");
                illegalNO = LocKey.KEY_GAMENAME_DONT3D;
            }
        }
        else if (charUp.Length >= 4)
        {
            // Four or more digits accept any toggle mix, so every arrangement of every size that
            // was chosen is added.
            MultiOneGroup(charUp);
        }
        else
        {
            illegalNO = LocKey.KEY_GAMENAME_DONTNumber;
        }

        // A refused mix shows a localized tip for one second and leaves the selection panel open.
        if (illegalNO != LocKey.KEY_NONE)
        {
            GameObject objTips = PageManager.bax(PageManager.zx(), false);
            if (objTips != null)
            {
                UITipsPage tipsPage = objTips.GetComponent<UITipsPage>();
                if (tipsPage != null)
                {
                    string sendText = Singleton<LocManager>.GetInstance().GetText(illegalNO);
                    tipsPage.SetContent(sendText, 1.0f);
                }
            }
            return;
        }

        // Opens the list panel and sets openUp, so from the next frame Update starts drawing rows
        // and totals. This also happens when the list is empty.
        btnConrT(true);
        betList.SetActive(true);
        combinations.SetActive(false);
        openUp = true;
        getBackGenerate.gameObject.SetActive(true);
    }

    /// <summary>
    /// A value of -1 deletes the last digit. A leading 0 is ignored, and later digits are added
    /// while the length is below betCount; with betCount 4, "1000" is the longest input.
    /// </summary>
    public override void CheangeDetailsColorBet(int d)
    {
        if (d == -1)
        {
            if (curBetNum != string.Empty)
            {
                curBetNum = curBetNum.Substring(0, curBetNum.Length - 1);
            }
        }
        else if (curBetNum == string.Empty && d != 0)
        {
            curBetNum += d;
        }
        else if (curBetNum != string.Empty && curBetNum.Length < UIGame40Root.GetInstance().betCount)
        {
            curBetNum += d;
        }

        if (curBetNum != string.Empty)
        {
            StopCoroutine("LoopFlash");
            curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBetNum;
            curBtn.transform.Find("TextS").gameObject.SetActive(false);
            curBtn.transform.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            curBtn.transform.Find("TextNum").gameObject.SetActive(false);
            StartCoroutine("LoopFlash");
        }
    }

    public override void BetMask(int cur)
    {

    }

    /// <summary>
    /// Puts a free pooled item on row moveCnt unless an active item already shows it. When no item
    /// is free, the row stays empty until one is released on a later frame.
    /// </summary>
    void ShowMsgItem(Game3Item shopItem, int moveCnt, string msg, bool isLand)
    {
        bool have = false;
        shopItem = null;
        for (int i = 0; i < objItem.Length; i++)
        {
            if (objItem[i].gameObject.activeSelf && objItem[i].GetComponent<Game3Item>().curItemId == moveCnt)
            {
                have = true;
                break;
            }
        }
        if (!have)
        {
            for (int i = 0; i < objItem.Length; i++)
            {
                if (!objItem[i].gameObject.activeSelf)
                {
                    shopItem = objItem[i].GetComponent<Game3Item>();
                    break;
                }
            }
            if (shopItem != null)
            {
                // Rows whose text is "0", empty or null are never drawn.
                if (msg != "0" && msg != string.Empty && msg != null)
                {
                    shopItem.gameObject.SetActive(true);
                    float posy = 0;
                    if (PlayerPrefs.GetInt("Screen") == 1)
                    {
                        // Items are centered in their row: row 2 sits at -2 × 80 − 40 = -200 in
                        // one layout and -2 × 163 − 82 = -408 in the other.
                        posy = moveCnt * -80 - 40;
                    }
                    else
                    {
                        posy = moveCnt * -163 - 82;
                    }
                    shopItem.GetComponent<Game3Item>().ChangeBet(moveCnt, curBetNum, allTNums1[moveCnt], curRoomList);
                    // The x position follows isLand, while the y spacing above follows PlayerPrefs
                    // "Screen". ShowMoney passes false and ShowMoneyS true, which keeps the two in
                    // step.
                    if (isLand)
                    {
                        shopItem.GetComponent<RectTransform>().anchoredPosition
                        = new Vector2(568, posy);
                    }
                    else
                    {
                        shopItem.GetComponent<RectTransform>().anchoredPosition
                        = new Vector2(538, posy);
                    }
                }
            }
        }
    }

    public override void SelectItem(int recordType)
    {
        UnityEngine.Debug.Log("当前点击的item为" + recordType);
    }

    public void ReceiveLDBase(LotteryProto.oneRoom curRoom)
    {
        curRoomList = curRoom;
        txtMultiple.text = "(x" + curRoom.multiple + ")";
        minCoin = curRoom.minBet; //当前单倍最小下注金额
        maxCoin = curRoom.maxBet; //当前单倍最大下注金额
        multiple = curRoom.multiple; //当前倍数
    }

    public void GetLotteryContentsS(int recordType)
    {
        UnityEngine.Debug.Log("当前点击的item为" + recordType);
    }

    public void SendMsgS()
    {
        SendMsgBuyOld();
    }

    public void MaskObjClickS()
    {
        ResetInput();
    }

    public void KeyInitNum(int b)
    {
        CheangeDetailsColorNum(b);
    }

    public void KeyInitBet(int d)
    {
        CheangeDetailsColorBet(d);
    }

    public void AmendNumS(int cur)
    {

    }

    public override void HideMask()
    {

    }

    public void InitRoom()
    {

    }

    public override void ChangeOportunity(bool isLand)
    {

    }

    public void SetLandscapeS(bool isLand)
    {

    }

    /// <summary>
    /// Returns the whole view to a blank state: both buttons show their placeholder and the toggles
    /// are switched off.
    /// </summary>
    public override void BackOld()
    {
        numCombination.transform.Find("TextNum").gameObject.SetActive(false);
        numCombination.transform.Find("ImageBg").gameObject.SetActive(false);
        numCombination.transform.Find("TextS").gameObject.SetActive(false);
        numCombination.transform.Find("Texth").gameObject.SetActive(true);
        curBet.transform.Find("TextNum").gameObject.SetActive(false);
        curBet.transform.Find("ImageBg").gameObject.SetActive(false);
        curBet.transform.Find("TextS").gameObject.SetActive(false);
        curBet.transform.Find("Texth").gameObject.SetActive(true);

        for (int i = 0; i < toggleComb.Length; i++)
        {
            if (toggleComb[i].isOn)
            {
                // While the listeners are attached, switching a toggle off here also runs
                // ConfirmIllFig, which removes it from illegalItem.
                toggleComb[i].isOn = false;
                toggleComb[i].transform.Find("Image").gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].SetActive(false);
        }

        // With curBtn null, the next downBtnState has no previous button to reset.
        curBtn = null;
        curFiveNums = string.Empty;
        curBetNum = string.Empty;
        allTNums1.Clear();
        openUp = false;
        ReturnCombinations();
    }

    public void ResetAllS()
    {
        BackOld();
    }
}
