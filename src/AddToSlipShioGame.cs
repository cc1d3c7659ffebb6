/*
 * Runs a betting panel where the player picks an entry from a dropdown, types an amount digit by
 * digit, and files each bet into the first hidden slip object. InitGameDate must run first because
 * it fills the room multiple, the limits, the odds and the dropdown entries that every later step
 * reads. The keypad handler CheangeDetailsColorBet builds curBet and feeds it to the active
 * button. Update polls the dropdown to set numType. AddBetData checks the amount against the
 * limits and appends it to bets, and SendMsgBuyOld serializes that whole list and sends it.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ClientProto;

public class AddToSlipShioGame : GameIDManager
{

    [SerializeField]
    private GameObject[] objSlip;                       //穿好的单子

    [SerializeField]
    private Dropdown type;                              //类型


    [SerializeField]
    private Button payBet;                              //确定下注按钮

    [SerializeField]
    private Text txtType;                               //类型

    [SerializeField]
    private Text[] odds;                                //赔率

    [SerializeField]
    private Text disc;                                  //退水

    [SerializeField]
    private Text txtMultiple;                           //倍率

    [SerializeField]
    private Text txtMultiple1;                           //倍率

    [SerializeField]
    private GameObject lastAmountAni;                    //上局金额动画

    [SerializeField]
    private Button mask;                 //遮罩

    [SerializeField]
    private GameObject allJetton;

    /// <summary>
    /// The button currently receiving keypad digits; null means typed digits change curBet but no
    /// button shows them.
    /// </summary>
    private GameObject curBtn;                                  //当前点击的按钮

    private int numType;

    /// <summary>
    /// Amount typed so far, as a string of digits; empty means no amount, and it never starts with
    /// 0.
    /// </summary>
    private string curBet = string.Empty;

    /// <summary>
    /// Bets in display order: entry i is drawn in objSlip[i], which OnDeleteClick relies on when it
    /// rebuilds.
    /// </summary>
    private List<LotteryProto.oneBet> bets = new List<LotteryProto.oneBet>();

    /// <summary>
    /// Last dropdown value Update acted on, so it reacts only when the value changes.
    /// </summary>
    private int recordValue;

    private LotteryProto.roomDisc discT = new LotteryProto.roomDisc();

    private LotteryProto.oneRoom roomDatas = new LotteryProto.oneRoom();

    private List<LotteryProto.roomOdds> oddsT = new List<LotteryProto.roomOdds>();

    /// <summary>
    /// Bet type for each non-empty dropdown option: option k maps to shioBt[k - 1].
    /// </summary>
    private List<int> shioBt = new List<int>();

    private float curDisNum;                        //玩家当前的退水

    private int multiple;

    private int minCoin, maxCoin;


    /// <summary>
    /// Resets the typed amount, the selection and the pay button to their idle look. Setting
    /// type.value and recordValue to 0 together keeps Update from treating the reset as a new
    /// choice.
    /// </summary>
    private void InitBetData()
    {
        StopCoroutine("LoopFlash");
        curBet = string.Empty;
        numType = -1;
        SetOddsAndDisc(false);
        type.value = 0;
        recordValue = 0;
        payBet.transform.Find("Texth").gameObject.SetActive(true);
        payBet.transform.Find("TextNum").gameObject.SetActive(false);
        payBet.transform.Find("ImageBg").gameObject.SetActive(false);
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        curBtn = null;
        allJetton.SetActive(false);
        UIGame40Root.GetInstance().hjz(false);
        UIGame40Root.GetInstance().hjy(false);
    }

    void Start()
    {
        InitBetData();
    }



    private void OnDisable()
    {
        // Undoes the subscriptions made in OnEnable, so enabling the panel again does not attach
        // each handler twice.
        payBet.onClick.RemoveListener(SetPayOnClick);
        mask.onClick.RemoveListener(ResetInput);
        for (int i = 0; i < objSlip.Length; i++)
        {
            objSlip[i].GetComponent<GameSlipItem>().ClearItem -= OnDeleteClick;
            
        }
    }

    /// <summary>
    /// 开始下注按钮
    /// </summary>
    public override void SendMsgBuyOld()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        // Every pending bet goes into one CS_SUBS_SEND_BET message, serialized by Unity's
        // JsonUtility.
        string sin = JsonUtility.ToJson(new LotteryProto.CS_SUBS_SEND_BET { betLists = bets.ToArray() });
        PageManager.bax(PageManager.sm, false);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "40", 1, sin);

    }


    void OnEnable()
    {
        payBet.onClick.AddListener(SetPayOnClick);
        mask.onClick.AddListener(ResetInput);
        for (int i = 0; i < objSlip.Length; i++)
        {
            // Gives each slip its array index before hooking its delete event.
            objSlip[i].GetComponent<GameSlipItem>().SetUpPosId(i);
            objSlip[i].GetComponent<GameSlipItem>().ClearItem += OnDeleteClick;
        }
    }

    /// <summary>
    /// Odds, rebate and type label appear only when a real type is chosen (numType above 0) and an
    /// amount is present; otherwise they are hidden.
    /// </summary>
    private void SetState(string a)
    {
        if (numType > 0 && a != string.Empty)
        {
            LotteryProto.roomOdds od = UIGame40Root.GetInstance().hku(numType, 7);
            WriteAllCoinData.WritedibetOdds(odds[0], od.odds);
            // The room's normal rebate is divided by 100 and shown with a percent sign.
            disc.text = (discT.disc_normal / 100) + "%";
            txtType.text = type.captionText.text;

            SetOddsAndDisc(true);
            UIGame40Root.GetInstance().hjy(true);
        }
        else
        {
            SetOddsAndDisc(false);
            UIGame40Root.GetInstance().hjy(false);
        }
    }

    /// <summary>
    /// 投注按钮点击事件
    /// </summary>
    private void SetPayOnClick()
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.bet;
        UIGame40Root.GetInstance().hjo();
        UIGame40Root.GetInstance().hjx();
        if (bets.Count > 0)
        {
            UIGame40Root.GetInstance().hjz(true);
        }
        else
        {
            UIGame40Root.GetInstance().hjz(false);
        }

        curBtn = payBet.gameObject;

        payBet.transform.Find("ImageBg").gameObject.SetActive(true);
        payBet.transform.Find("Texth").gameObject.SetActive(false);
        if (curBet != string.Empty)
        {
            payBet.transform.Find("TextS").gameObject.SetActive(false);
            payBet.transform.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            payBet.transform.Find("TextNum").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 上局金额处理
    /// </summary>
    public override void SetAmountAni()
    {
        if (bets.Count > 0)
        {
            lastAmountAni.gameObject.SetActive(true);

            // Worked example: betJetton 500 in a x5 room gives 100, which has three digits.
            long lastAni = bets[bets.Count - 1].betJetton / roomDatas.multiple;

            int curNum = 0;
            if (curBet != string.Empty)
            {
                // A curBet no longer than the last amount is used whole; a longer one keeps only
                // its last digits. For example, "12345" against 100 keeps "345", while "12" stays
                // 12.
                if (lastAni.ToString().Length >= curBet.Length)
                {
                    curNum = int.Parse(curBet);
                }
                else
                {
                    curNum = int.Parse(curBet.Remove(0, curBet.Length - lastAni.ToString().Length));

                }
            }

            // The typed amount is cleared once its value has been handed to the animation.
            curBet = string.Empty;

            lastAmountAni.GetComponent<LastAmountManager>().CountDown(lastAni.ToString().Length, curNum, (int)lastAni);


        }
    }

    /// <summary>
    /// 停止上局金额动画
    /// </summary>
    public override void StopLastAmountAni()
    {
        lastAmountAni.GetComponent<LastAmountManager>().StartGameAni();
    }

    /// <summary>
    /// 写入当前投注到单子
    /// </summary>
    public override void AddBetData()
    {
        Debug.Log("写入当前的预制体数据");
        // Only the first inactive slip takes the bet. If every slip is active, nothing is added,
        // but the input is still reset below.
        for (int i = 0; i < objSlip.Length; i++)
        {
            if (!objSlip[i].gameObject.activeSelf)
            {
                // Limits apply to the typed amount times the room multiple: with x5 and limits 100
                // to 5000, typing 20 to 1000 passes and 1001 fails. An empty curBet is rejected
                // the same way before long.Parse sees it.
                if (curBet == string.Empty || long.Parse(curBet) * multiple < minCoin || long.Parse(curBet) * multiple > maxCoin)
                {
                    string tips = "The bet Number must be >= " + minCoin + " and <= " + maxCoin;
                    UIGame40Root.GetInstance().hko(tips);
                    // Returning early keeps the typed amount so the player can correct it.
                    return;
                }

                // The new bet is appended, so its list index matches the slip index i, which is
                // the first free one.
                bets.Add(UIGame40Root.GetInstance().hkx(roomDatas, "0", curBet, numType, 0));
                objSlip[i].GetComponent<GameSlipItem>().Init(UIGame40Root.GetInstance().hkx(roomDatas, "0", curBet, numType, 0), 7);
                break;
            }
        }

        UIGame40Root.GetInstance().hjp();
        InitBetData();
        UIGame40Root.GetInstance().hla(allJetton, bets);
    }

    /// <summary>
    /// 清空所有投注
    /// </summary>
    public override void BackOld()
    {
        for (int i = 0; i < objSlip.Length; i++)
        {
            objSlip[i].gameObject.SetActive(false);
        }
        bets.Clear();
        InitBetData();
    }


    //设置游戏内容
    public override void InitGameDate(LotteryProto.oneRoom onneRoom)
    {
        // Keyed by the first comma-separated number of each special entry, so the dropdown lists
        // bet types in ascending order of that number.
        SortedDictionary<int, int> specalOds = new SortedDictionary<int, int>();
        roomDatas = onneRoom;
        multiple = onneRoom.multiple;
        txtMultiple.text = "(x" + onneRoom.multiple.ToString() + ")";
        txtMultiple1.text = "(x" + onneRoom.multiple.ToString() + ")";

        minCoin = onneRoom.minBet;
        maxCoin = onneRoom.maxBet;

        discT = onneRoom.disc;

        // Entries are appended, so each call adds the room's odds after any already held.
        for (int i = 0; i < onneRoom.odds.Length; i++)
        {
            oddsT.Add(onneRoom.odds[i]);
        }

        for (int i = 0; i < onneRoom.specailOdds.Length; i++)
        {
            specalOds.Add(int.Parse(onneRoom.specailOdds[i].detail[0].specalNum.Split(',')[0]), onneRoom.specailOdds[i].betType);
        }

        int index = 0;

        // Dropdown options are filled from index 1, because option 0 stands for no selection.
        foreach (var item in specalOds.Values)
        {
            // The bet type minus 501 serves as the offset into LocKey and the index into shioName.
            int t = item - 501;
            index++;

            type.options[index].text = Singleton<LocManager>.GetInstance().GetText((LocKey)(43 + t));
            type.options[index].image = UIGame40Root.GetInstance().shioName[t];

            // Stored in the same order as the options, which lets Update map an option back to its
            // bet type.
            shioBt.Add(item);
        }
    }

    //设置赔率和退水
    private void SetOddsAndDisc(bool isShow)
    {
        txtType.gameObject.SetActive(isShow);
        for (int i = 0; i < odds.Length; i++)
        {
            odds[i].gameObject.SetActive(isShow);
        }
        disc.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// 投注列表删除按钮
    /// </summary>
    /// <param name="index"></param>
    private void OnDeleteClick(int index)
    {
        if (bets.Count > 0)
        {
            bets.RemoveAt(index);

            for (int i = 0; i < 10; i++)
            {
                objSlip[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < bets.Count; i++)
            {
                objSlip[i].GetComponent<GameSlipItem>().Init(bets[i], 7);
            }

            UIGame40Root.GetInstance().hla(allJetton, bets);
        }
        else
        {
            allJetton.SetActive(false);
        }
    }



    /// <summary>
    /// No change listener is registered on the dropdown, so the selection is polled every frame.
    /// </summary>
    private void Update()
    {
        // Returning to option 0 is handled below like any other change, so recordValue follows it.
        if (type.value < 0)
        {
            return;
        }


        if (recordValue != type.value)
        {
            recordValue = type.value;
            // Option 0 means nothing is picked, so odds are hidden and paying is not allowed.
            if (type.value == 0)
            {
                numType = 0;
                SetOddsAndDisc(false);
                UIGame40Root.GetInstance().hjy(false);
            }
            else
            {
                // Example: option 2 selects shioBt[1], the second entry added in InitGameDate.
                numType = shioBt[recordValue - 1];

                // Odds are refreshed only when an amount exists, matching SetState's rule.
                if (curBet != string.Empty)
                {
                    SetState(curBet);
                }

            }

            UIGame40Root.GetInstance().hjp();
        }
    }


    /// <summary>
    /// Leaves keypad mode: the current button loses its highlight and stops receiving digits.
    /// </summary>
    public override void ResetInput()
    {
        Debug.Log("退出按钮状态");
        UIGame40Root.GetInstance().hjp();
        SetActive();
    }

    /// <summary>
    /// 数字键盘
    /// </summary>
    /// <param name="num"></param>

    public override void CheangeDetailsColorBet(int num)
    {
        if (num == -1)
        {
            //删除
            if (curBet != string.Empty)
            {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        }
        else
        {
            if (curBet == string.Empty && num != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
            {
                curBet = curBet + num;
            }
            else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
            {
                curBet = curBet + num;
            }

        }

        if (curBtn != null)
        {
            // Stops the flashing prompt before choosing between showing the number and restarting
            // the flash.
            StopCoroutine("LoopFlash");

            if (curBet != string.Empty)
            {

                SetState(curBet);

                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);

            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
                SetState(curBet);
            }


        }
    }

    /// <summary>
    /// Clears the highlight and detaches curBtn; with no amount typed, it restores the pay button's
    /// idle text.
    /// </summary>
    private void SetActive()
    {
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            if (curBet == string.Empty)
            {
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                payBet.transform.Find("Texth").gameObject.SetActive(true);

            }
            curBtn = null;
        }
    }

    /// <summary>
    /// Toggles the prompt every 0.7 seconds while curBtn is set. It is started and stopped by name,
    /// because StopCoroutine with a string only stops coroutines started with that same string.
    /// </summary>
    IEnumerator LoopFlash()
    {
        while (true)
        {
            curBtn.transform.Find("TextS").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.7f);
            curBtn.transform.Find("TextS").gameObject.SetActive(false);
            yield return new WaitForSeconds(0.7f);

        }
    }
}
