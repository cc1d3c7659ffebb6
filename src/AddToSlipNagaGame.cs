/*
 * Drives a bet-entry panel where the player picks three digits and a stake, queues bets into slip
 * slots and sends them all as one JSON message. The digit buttons and the stake button share one
 * selection state (curBtn, index). Picking a digit through CheangeDetailsColorNum moves the
 * selection to the next digit and then to the stake button, and CheangeDetailsColorBet adds or
 * removes stake digits. SetBetNum builds the number string once all three digits are set, and
 * SetMoney refreshes the odds texts. AddBetData checks the stake against the room limits, adds the
 * bet to a free slip and resets the entry, and DeleteSlip rebuilds the slips from the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ClientProto;

public class AddToSlipNagaGame : GameIDManager
{
    [SerializeField] GameObject[] objSlip;   //投注单队列
    [SerializeField] Button[] numsBtn;       //三个数字

    [SerializeField] Button payBet;

    [SerializeField] Text txtType;
    [SerializeField] Text[] odds;
    [SerializeField] Text disc;
    [SerializeField] Text txtMultiple;
    [SerializeField] Text txtMultiple1;

    [SerializeField] GameObject lastAmountAni;

    [SerializeField] Button mask;
    [SerializeField] GameObject allJetton;  //所有筹码对象

    private GameObject curBtn; //当前选中的文本按钮
    /// <summary>
    /// Stake typed so far, as a digit string; empty means no stake yet.
    /// </summary>
    private string curBet = string.Empty;
    private int index = -1;               //当前选中的按钮index
    /// <summary>
    /// Digit chosen for each of the three number buttons, indexed by index; -1 marks an unset slot.
    /// </summary>
    private int[] numBet = new int[] { -1, -1, -1 };
    /// <summary>
    /// The three digits joined, e.g. {4,0,7} gives "407"; it is filled only when every slot is set.
    /// </summary>
    private string betNum = string.Empty;
    private int numType = -1;             //E_SUBTYPE
    /// <summary>
    /// Queued bets; after DeleteSlip rebuilds the slips, slip i shows bets[i].
    /// </summary>
    List<LotteryProto.oneBet> bets = new List<LotteryProto.oneBet>();
    float curDisNum = 0;
    LotteryProto.roomDisc discT = new LotteryProto.roomDisc();
    LotteryProto.oneRoom roomDatas = new LotteryProto.oneRoom();
    List<LotteryProto.roomOdds> oddsT = new List<LotteryProto.roomOdds>();
    int multiple = 0;//倍数
    /// <summary>
    /// Room bet limits, compared in AddBetData against the stake multiplied by multiple.
    /// </summary>
    int minCoin = 0;
    int maxCoin = 0;

    // Use this for initialization
    void Start()
    {
        BackOld();
    }

    void OnEnable()
    {
        for (int i = 0; i < numsBtn.Length; i++)
        {
            // Copy of the loop variable, so each listener captures its own button index rather
            // than the final value of i.
            int k = i;
            numsBtn[i].onClick.AddListener(() => BtnOnClick(numsBtn[k].transform, k));
        }
        payBet.onClick.AddListener(() => BtnOnClick(payBet.transform));

        for (int i = 0; i < objSlip.Length; i++)
        {
            // Each slip knows its position, so its ClearItem event can hand that position to
            // DeleteSlip as an index into bets.
            objSlip[i].GetComponent<GameSlipItem>().curItemId = i;
            objSlip[i].GetComponent<GameSlipItem>().ClearItem += DeleteSlip;
        }
        mask.onClick.AddListener(ResetInput);
    }

    void OnDisable()
    {
        // OnEnable adds these listeners again on every enable, so they are removed here to keep
        // one handler per click.
        for (int i = 0; i < numsBtn.Length; i++)
        {
            numsBtn[i].onClick.RemoveAllListeners();
        }
        payBet.onClick.RemoveAllListeners();

        for (int i = 0; i < objSlip.Length; i++)
        {
            objSlip[i].GetComponent<GameSlipItem>().ClearItem -= DeleteSlip;
        }
        mask.onClick.RemoveListener(ResetInput);
    }

    void Update()
    {

    }

    #region interface
    /// <summary>
    /// Selects a digit button. It stops the blink, refreshes the shared panel through the root,
    /// highlights this button and restores the label of the previous button. It then shows the
    /// stored digit, or starts blinking when the slot is still -1.
    /// </summary>
    private void BtnOnClick(Transform obj, int num)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.num;
        StopCoroutine("LoopFlash");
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

        obj.Find("ImageBg").gameObject.SetActive(true);
        obj.Find("Texth").gameObject.SetActive(false);

        // SetTxtStatus reads curBtn and index before they are reassigned below, so it still works
        // on the previously selected button.
        if (curBtn != obj.gameObject && curBtn != null)
        {
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            if (curBtn.name == "ButtonBet")
            {
                SetTxtStatus(false);
                Debug.Log("上一个按钮是钱");
            }
            else
            {
                SetTxtStatus(true);
                Debug.Log("上一个按钮是数字");
            }
        }

        // A digit slot is assigned to index only here; the stake button leaves index as it was.
        index = num;
        curBtn = obj.gameObject;

        if (numBet[num] != -1)
        {
            obj.Find("TextS").gameObject.SetActive(false);
            obj.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            obj.Find("TextNum").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Same flow as the digit overload, for the stake button. Whether a value is shown depends on
    /// curBet instead of numBet, and index is not changed.
    /// </summary>
    private void BtnOnClick(Transform obj)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.bet;
        StopCoroutine("LoopFlash");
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

        obj.Find("ImageBg").gameObject.SetActive(true);
        obj.Find("Texth").gameObject.SetActive(false);

        if (curBtn != obj.gameObject && curBtn != null)
        {
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            if (curBtn.name == "ButtonBet")
            {
                SetTxtStatus(false);
                Debug.Log("上一个按钮是钱");
            }
            else
            {
                SetTxtStatus(true);
                Debug.Log("上一个按钮是数字");
            }
        }

        curBtn = obj.gameObject;

        if (curBet != string.Empty)
        {
            obj.Find("TextS").gameObject.SetActive(false);
            obj.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            obj.Find("TextNum").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Restores the label of the button being left: the hint text Texth comes back only when that
    /// button still has no value.
    /// </summary>
    private void SetTxtStatus(bool isNum)
    {
        if (isNum)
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
        else if (curBet == string.Empty)
        {
            curBtn.transform.Find("Texth").gameObject.SetActive(true);
            curBtn.transform.Find("TextS").gameObject.SetActive(false);
        }
        else
        {
            curBtn.transform.Find("Texth").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Caches the room settings. The odds are appended to oddsT, not replacing what it already
    /// holds.
    /// </summary>
    public override void InitGameDate(LotteryProto.oneRoom data)
    {
        roomDatas = data;
        multiple = data.multiple;
        txtMultiple.text = "(x" + data.multiple.ToString() + ")";
        txtMultiple1.text = "(x" + data.multiple.ToString() + ")";
        minCoin = data.minBet;
        maxCoin = data.maxBet;
        discT = data.disc;
        for (int i = 0; i < data.odds.Length; i++)
        {
            oddsT.Add(data.odds[i]);
        }
    }

    /// <summary>
    /// The parameter is the picked digit (-1 clears it), and this.index is the selected slot. A
    /// digit moves the selection forward, 0 to 1 to 2 to the stake button. For example, picking 7
    /// with slot 2 selected sets numBet[2]=7 and selects payBet. SetBetNum runs last, so it sees
    /// the updated slot.
    /// </summary>
    public override void CheangeDetailsColorNum(int index)
    {
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            numBet[this.index] = index;
            if (index != -1)
            {
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = index.ToString();
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
                if (this.index == 2)
                {
                    BtnOnClick(payBet.transform);
                }
                else
                {
                    BtnOnClick(numsBtn[this.index + 1].transform, this.index + 1);
                }
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
            }
            SetBetNum();
        }

    }

    /// <summary>
    /// Starts the flip animation on the selected button, from its current digit (0 if unset) to the
    /// target. When the two are equal the target is shifted so the animation still changes: 0
    /// becomes 1, 9 becomes 0, and 4 becomes 5.
    /// </summary>
    public override void BetMask(int index)
    {
        int num = 0;
        if (numBet[this.index] != -1)
        {
            num = numBet[this.index];
        }
        if (num == index)
        {
            if (index == 0)
            {
                index = 1;
            }
            else if (index == 9)
            {
                index = 0;
            }
            else
            {
                index = index + 1;
            }
        }
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().StartCalendar(num, index);
    }

    /// <summary>
    /// -1 deletes the last stake digit, and other values append a digit until betCount digits are
    /// reached. A 0 is ignored while the string is empty, so the keys 0, 5, 0 give "50".
    /// </summary>
    public override void CheangeDetailsColorBet(int index)
    {
        if (index == -1)
        {
            if (curBet != string.Empty)
            {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        }
        else if (curBet == string.Empty && index != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
        {
            curBet += index;
        }
        else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
        {
            curBet += index;
        }
        // curBet is edited even with no selection, but the button text and odds refresh only when
        // a button is selected.
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            if (curBet != string.Empty)
            {
                SetMoney(betNum, curBet);
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
                SetMoney(betNum, curBet);
            }
        }
    }

    public override void HideMask()
    {
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().Stop();
    }

    /// <summary>
    /// With all three slots set, numType is 401 and betNum holds the joined digits, e.g. {1,2,3}
    /// gives "123". With any slot at -1, numType ends at -1 and betNum stays empty, which makes
    /// SetMoney hide the odds.
    /// </summary>
    private void SetBetNum()
    {
        string lxType = string.Empty;
        betNum = string.Empty;
        if (numBet[0] == -1 || numBet[1] == -1 || numBet[2] == -1)
        {
            numType = 0;
        }
        else
        {
            numType = 401;
            lxType = "3DX";
        }
        if (lxType == string.Empty)
        {
            numType = -1;
        }
        else
        {
            for (int i = 0; i < numBet.Length; i++)
            {
                if (numBet[i] != -1)
                {
                    betNum += numBet[i];
                }
            }
        }
        
        SetMoney(betNum, curBet);
        txtType.text = lxType;
    }

    /// <summary>
    /// The odds block shows only when both a full number (numType &gt; 0) and a stake exist. Odds
    /// from the root are scaled by 10000, so 6500000 shows as 650x. A non-zero per-number odd from
    /// hkt is scaled back up and written into the 3D text.
    /// </summary>
    private void SetMoney(string type, string value)
    {
        if (numType > 0 && value != string.Empty)
        {
            var item = UIGame40Root.GetInstance().hku(numType, 6);
            var item2 = UIGame40Root.GetInstance().hku(402, 6);
            odds[0].text = "3D " + item.odds / 10000f + "x";
            odds[1].text = "4D " + item2.odds / 10000f + "x";
            double odd = UIGame40Root.GetInstance().hkt(numType, type);
            if (odd != 0)
            {
                WriteAllCoinData.WritedibetOdds(odds[0], (int)(odd * 10000));
            }
            SetTextStatus(true);
            // disc_normal is divided by 100 and shown as a percentage.
            disc.text = discT.disc_normal / 100 + "%";
            UIGame40Root.GetInstance().hjy(true);
        }
        else
        {
            SetTextStatus(false);
            UIGame40Root.GetInstance().hjy(false);
        }
    }

    private void SetTextStatus(bool b)
    {
        txtType.gameObject.SetActive(b);
        for (int i = 0; i < odds.Length; i++)
        {
            odds[i].gameObject.SetActive(b);
        }
        disc.gameObject.SetActive(b);
    }

    /// <summary>
    /// Blinks the selected button's placeholder, 0.7 s on and 0.7 s off, then restarts itself. It
    /// is always started by its string name, because StopCoroutine("LoopFlash") only stops
    /// coroutines started with that same string.
    /// </summary>
    IEnumerator LoopFlash()
    {
        curBtn.transform.Find("TextS").gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        curBtn.transform.Find("TextS").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.7f);
        StartCoroutine("LoopFlash");
    }

    public override void SetCowboyBeginDataInit(int index)
    {
        base.SetCowboyBeginDataInit(index);
    }
    #region lastAmount
    public override void StopLastAmountAni()
    {
        lastAmountAni.GetComponent<LastAmountManager>().StartGameAni();
    }

    /// <summary>
    /// Counts down the last queued bet. str is that bet's jetton divided by the room multiple. num
    /// is curBet cut to str's digit count from the right, e.g. str 250 and curBet "12345" give num
    /// 345. curBet is cleared afterwards.
    /// </summary>
    public override void SetAmountAni()
    {
        if (bets.Count > 0)
        {
            lastAmountAni.gameObject.SetActive(true);
            long str = bets[bets.Count - 1].betJetton / roomDatas.multiple;
            int num = 0;
            if (curBet != string.Empty)
            {
                if (str.ToString().Length >= curBet.Length)
                {
                    num = int.Parse(curBet);
                }
                else
                {
                    num = int.Parse(curBet.Remove(0, curBet.Length - str.ToString().Length));
                }
            }
            curBet = string.Empty;
            lastAmountAni.GetComponent<LastAmountManager>().CountDown(str.ToString().Length, num, (int)str);
        }
    }
    #endregion
    /// <summary>
    /// Bound to the mask button: leaves the current selection.
    /// </summary>
    public override void ResetInput()
    {
        Debug.Log("退出按钮状态");
        UIGame40Root.GetInstance().hjp();
        NameBjgj();
    }

    /// <summary>
    /// Deselects the current button and puts its hint text back when it holds no value. It then
    /// clears index and curBtn, so later digit or stake input skips the curBtn-guarded paths.
    /// </summary>
    private void NameBjgj()
    {
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            if (index != -1 && numBet[index] == -1 && curBtn.name != "ButtonBet")
            {
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
            }
            else if (curBet == string.Empty && curBtn.name == "ButtonBet")
            {
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
            }
            index = -1;
            curBtn = null;
        }
    }

    /// <summary>
    /// Queues the current entry into the first hidden slip. The stake times multiple must lie
    /// within [minCoin, maxCoin]; e.g. stake "5" with multiple 100 is 500. On failure a message
    /// goes to the root and the entry is kept. If every slip is visible, nothing is added but the
    /// entry is still reset.
    /// </summary>
    public override void AddBetData()
    {
        Debug.Log("写入当前的预制体数据");
        for (int i = 0; i < objSlip.Length; i++)
        {
            if (!objSlip[i].gameObject.activeSelf)
            {
                // Int64.Parse keeps the stake times multiple in 64-bit arithmetic.
                if (curBet == string.Empty || System.Int64.Parse(curBet) * multiple < minCoin || System.Int64.Parse(curBet) * multiple > maxCoin)
                {
                    string str = "The bet Number must be >= " + minCoin + " and <= " + maxCoin;
                    UIGame40Root.GetInstance().hko(str);
                    return;
                }
                bets.Add(UIGame40Root.GetInstance().hkx(roomDatas, betNum, curBet, numType, 0));
                objSlip[i].GetComponent<GameSlipItem>().Init(UIGame40Root.GetInstance().hkx(roomDatas, betNum, curBet, numType, 0), 6);
                break;
            }
        }
        UIGame40Root.GetInstance().hjp();
        BtnStateReset();
        UIGame40Root.GetInstance().hla(allJetton, bets);
    }

    /// <summary>
    /// Plays the click sound and serialises all queued bets as one CS_SUBS_SEND_BET through
    /// JsonUtility. It then passes the string to PageManager with CMD_GAME_MESSAGE and "40". bets
    /// is not cleared here.
    /// </summary>
    public override void SendMsgBuyOld()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));

        string value = JsonUtility.ToJson(new LotteryProto.CS_SUBS_SEND_BET
        {
            betLists = bets.ToArray()
        });

        PageManager.bax(PageManager.sm, false);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "40", 1, value);
    }

    /// <summary>
    /// Puts every button back in its hint state and clears digits, stake, subtype and selection.
    /// bets and the slips are kept, so queued bets survive the reset.
    /// </summary>
    private void BtnStateReset()
    {
        StopCoroutine("LoopFlash");
        betNum = string.Empty;
        curBet = string.Empty;
        numType = -1;
        SetTextStatus(false);

        for (int i = 0; i < numsBtn.Length; i++)
        {
            numsBtn[i].transform.Find("Texth").gameObject.SetActive(true);
            numsBtn[i].transform.Find("TextNum").gameObject.SetActive(false);
            numsBtn[i].transform.Find("ImageBg").gameObject.SetActive(false);
            numsBtn[i].transform.Find("TextS").gameObject.SetActive(false);
        }
        // A fresh array with every slot back at -1 (unset).
        numBet = new int[] { -1, -1, -1 };

        payBet.transform.Find("Texth").gameObject.SetActive(true);
        payBet.transform.Find("TextNum").gameObject.SetActive(false);
        payBet.transform.Find("ImageBg").gameObject.SetActive(false);
        payBet.transform.Find("TextS").gameObject.SetActive(false);

        allJetton.SetActive(false);
        curBtn = null;
        index = -1;
        UIGame40Root.GetInstance().hjz(false);
        UIGame40Root.GetInstance().hjy(false);
    }

    /// <summary>
    /// Removes the bet at the slip's position and hides the slips. It then re-initialises them in
    /// list order, so later bets move up one slip. With an empty list it only hides the chip
    /// display.
    /// </summary>
    private void DeleteSlip(int index)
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
                objSlip[i].GetComponent<GameSlipItem>().Init(bets[i], 6);
            }
            UIGame40Root.GetInstance().hla(allJetton, bets);
        }
        else
        {
            allJetton.SetActive(false);
        }
    }
    #endregion

    /// <summary>
    /// Hides all slips, drops the queued bets and resets the entry. Start calls it, so the panel
    /// opens empty.
    /// </summary>
    public override void BackOld()
    {
        for (int i = 0; i < objSlip.Length; i++)
        {
            objSlip[i].gameObject.SetActive(false);
        }
        bets.Clear();
        BtnStateReset();
    }
}
