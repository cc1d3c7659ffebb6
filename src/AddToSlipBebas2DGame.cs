/*
 * Drives a two-digit lottery bet entry panel. The player picks a digit on each of two number
 * buttons and types a stake of up to four digits, and the panel shows odds and discount once both
 * digits and a stake are present. Shared state ties the steps together: curBtn and index name the
 * button being edited, numBet holds the two digits (-1 for unset) and curBet holds the stake text,
 * while CalcOdds turns numBet into betNum and numType. AddBetData checks the stake against the
 * room limits, appends a bet to bets, fills the first free slip slot and then resets the entry
 * through Init1, and SendMsgBuyOld serialises bets to JSON and hands it to PageManager.
 * InitGameDate or SetRoomDatas must run before bets are added, because they supply multiple,
 * minCoin, maxCoin and roomDatas.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ClientProto;
/// <summary>
/// Overrides GameIDManager hooks so that shared UI code can drive digit entry, stake entry, the
/// slip and sending for this panel.
/// </summary>
public class AddToSlipBebas2DGame : GameIDManager
{
    [SerializeField]
    private GameObject[] objSlip;
    [SerializeField]
    private UnityEngine.UI.Button[] numsBtn;
    [SerializeField]
    private UnityEngine.UI.Button payBet;
    [SerializeField]
    private UnityEngine.UI.Text txtType;
    [SerializeField]
    private UnityEngine.UI.Text[] odds;
    [SerializeField]
    private UnityEngine.UI.Text disc;
    [SerializeField]
    private UnityEngine.UI.Text txtMultiple;
    [SerializeField]
    private UnityEngine.UI.Text txtMultiple1;
    [SerializeField]
    private GameObject lastAmountAni;
    [SerializeField]
    private UnityEngine.UI.Button mask;
    [SerializeField]
    private GameObject allJetton;

    /// <summary>
    /// Button currently being edited, or null when none is selected; most handlers skip their work
    /// while it is null.
    /// </summary>
    private GameObject curBtn;
    /// <summary>
    /// Stake typed so far as decimal text, at most four digits and never starting with 0; empty
    /// means no stake.
    /// </summary>
    private string curBet = string.Empty;
    /// <summary>
    /// Which numBet entry the selected digit button edits (0 or 1), or -1 after a reset. Selecting
    /// the stake button leaves it at the last digit index.
    /// </summary>
    private int index = -1;
    /// <summary>
    /// Bet type code set by CalcOdds: 301 when both digits are set, otherwise -1. ShowOdds shows
    /// odds only when it is above 0.
    /// </summary>
    private int numType;
    private float curDisNum;
    /// <summary>
    /// Chosen digit per number button, with -1 meaning unset; index 0 belongs to numsBtn[0].
    /// </summary>
    private int[] numBet = new int[2] { -1, -1 };
    /// <summary>
    /// The set digits joined in button order, for example {4, 7} gives "47".
    /// </summary>
    private string betNum = string.Empty;
    private int multiple;
    private int minCoin;
    private int maxCoin;

    private List<LotteryProto.oneBet> bets = new List<LotteryProto.oneBet>();
    /// <summary>
    /// Discount settings from the room; ShowOdds displays disc_normal divided by 100 as a
    /// percentage.
    /// </summary>
    private LotteryProto.roomDisc discT = new LotteryProto.roomDisc();
    /// <summary>
    /// Room set by InitGameDate or SetRoomDatas. Its multiple divides betJetton in SetAmountAni,
    /// and it is passed to hkx for each bet.
    /// </summary>
    private LotteryProto.oneRoom roomDatas = new LotteryProto.oneRoom();
    private List<LotteryProto.roomOdds> oddsT = new List<LotteryProto.roomOdds>();

    /// <summary>
    /// Plays the click sound, wraps every bet in the slip into a CS_SUBS_SEND_BET message,
    /// serialises it with JsonUtility and passes the JSON to PageManager.bbb with CMD_GAME_MESSAGE
    /// and "40". The bets list is left as it is; BackOld or MyInitListener empties it.
    /// </summary>
    public override void SendMsgBuyOld()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        string strBet = JsonUtility.ToJson(new LotteryProto.CS_SUBS_SEND_BET
        {
            betLists = bets.ToArray()
        });
        PageManager.bax(PageManager.sm, false);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "40", 1, strBet);
    }

    /// <summary>
    /// Empties the slip: hides every slot, drops all bets and resets the entry panel through Init1.
    /// </summary>
    public override void BackOld()
    {
        for (int i = 0; i < objSlip.Length; i++)
        {
            objSlip[i].gameObject.SetActive(false);
        }

        bets.Clear();
        Init1();

    }

    /// <summary>
    /// Edits the stake text one key at a time: -1 deletes the last digit and any other value is
    /// appended. A leading 0 is ignored and input stops at four digits, so a non-empty curBet lies
    /// in 1..9999. Example: keys 0, 2, 5 give "25", then -1 gives "2".
    /// </summary>
    public override void CheangeDetailsColorBet(int num)
    {
        if (num == -1)
        {
            if (curBet != string.Empty)
                curBet = curBet.Substring(0, curBet.Length - 1);
        }
        else
        {
            if (curBet == string.Empty && num != 0 && curBet.Length < 4)
                curBet += num;
            else if (curBet != string.Empty && curBet.Length < 4)
                curBet += num;
        }
        // With a button selected, the display follows the new text. A non-empty stake is shown
        // steadily in TextNum; an empty one hides TextNum and flashes the placeholder again.
        if (curBtn != null)
        {
            // Stopping by name first keeps at most one flash loop alive, because the else branch
            // starts a new one.
            StopCoroutine("LoopFlash");
            if (curBet != string.Empty)
            {
                ShowOdds(betNum, curBet);
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
                ShowOdds(betNum, curBet);
            }
        }
    }

    /// <summary>
    /// Stops the CalendarAni roll that BetMask started on the selected button; curBtn must not be
    /// null.
    /// </summary>
    public override void HideMask()
    {
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().Stop();
    }
    /// <summary>
    /// Undoes every subscription made in OnEnable, so a disable and enable cycle leaves one handler
    /// per button rather than stacking them.
    /// </summary>
    void OnDisable()
    {
        for (int i = 0; i < numsBtn.Length; i++)
        {
            numsBtn[i].onClick.RemoveAllListeners();
        }
        payBet.onClick.RemoveAllListeners();
        for (int i = 0; i < objSlip.Length; i++)
        {
            objSlip[i].GetComponent<GameSlipItem>().ClearItem -= MyDestoryOnClick;
        }
        mask.onClick.RemoveListener(ResetInput);
    }

    public override void SetCowboyBeginDataInit(int a)
    {
        base.SetCowboyBeginDataInit(a);
    }

    /// <summary>
    /// Derives the bet type from numBet. Only when both digits are set does numType end as 301,
    /// with type text 2DX and betNum holding the digits in order; every other case ends with
    /// numType -1, type N/A and an empty betNum. Example: {3, -1} gives -1 and N/A, while {3, 8}
    /// gives 301, 2DX and "38". It then refreshes the odds and the type label.
    /// </summary>
    void CalcOdds()
    {
        string type = "N/A";
        betNum = string.Empty;
        if (numBet[0] == -1 || numBet[1] == -1)
            numType = -1;
        else
        {
            numType = 301;
            type = "2DX";
        }
        if (numBet[0] == -1 && numBet[1] == -1)
            numType = 0;
        if (type == "N/A")
            numType = -1;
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
        ShowOdds(betNum, curBet);
        txtType.text = type;
    }

    /// <summary>
    /// Moves the highlight to trans. It must run before the caller updates curBtn and index,
    /// because the restore branch reads them as the previous selection and CanSelect decides from
    /// that button's value whether to show its placeholder again.
    /// </summary>
    void ChangeButton(Transform trans)
    {
        // Stops the previous button's flash; the caller starts a new one if the new button has no
        // value.
        base.StopCoroutine("LoopFlash");
        UIGame40Root.GetInstance().hjo();
        UIGame40Root.GetInstance().hjx();
        // hjz is told whether the slip already holds bets.
        if (bets.Count > 0)
        {
            UIGame40Root.GetInstance().hjz(true);
        }
        else
        {
            UIGame40Root.GetInstance().hjz(false);
        }

        trans.Find("ImageBg").gameObject.SetActive(true);
        trans.Find("Texth").gameObject.SetActive(false);
        // Nothing needs restoring when there was no selection or the same button is pressed again.
        if (curBtn != trans.gameObject && curBtn != null)
        {
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            // The stake button is recognised by its name. Its emptiness is then judged by curBet,
            // while a digit button's emptiness is judged by numBet[index].
            if (curBtn.name == "ButtonBet")
            {
                CanSelect(false);
                Debug.Log("上一个按钮是钱");
            }
            else
            {
                CanSelect(true);
                Debug.Log("上一个按钮是数字");
            }
        }
    }

    /// <summary>
    /// Selects digit button num (0 or 1). A digit already chosen is shown steadily, and an unset
    /// one flashes its TextS placeholder through LoopFlash.
    /// </summary>
    void ChangeNumButton(Transform trans, int num)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.num;
        ChangeButton(trans);
        // index and curBtn change only after ChangeButton has used their old values.
        index = num;
        curBtn = trans.gameObject;
        if (numBet[num] != -1)
        {
            trans.Find("TextS").gameObject.SetActive(false);
            trans.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            trans.Find("TextNum").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Blinks TextS on curBtn, 0.7 s on and 0.7 s off, then starts itself again by name. Starting
    /// it by its string name is what lets StopCoroutine("LoopFlash") end the chain. It reads curBtn
    /// on every cycle, so it is stopped before curBtn is cleared.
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
    /// Shows odds and discount only when the type is known (numType above 0) and a stake is
    /// entered; otherwise it hides them and passes false to hjy. Odds values are stored scaled by
    /// 10000, so 925000 displays as "2D 92.5x". num goes with numType to hkt, and a non-zero result
    /// is multiplied by 10000, truncated to int and passed with the 2D text to
    /// WriteAllCoinData.WritedibetOdds. The bet argument is only tested for emptiness.
    /// </summary>
    void ShowOdds(string num, string bet)
    {
        if (numType > 0 && bet != string.Empty)
        {
            LotteryProto.roomOdds odds2D = UIGame40Root.GetInstance().hku(numType, 5);
            LotteryProto.roomOdds odds3D = UIGame40Root.GetInstance().hku(302, 5);
            LotteryProto.roomOdds odds4D = UIGame40Root.GetInstance().hku(303, 5);
            odds[0].text = "2D " + (float)odds2D.odds / 10000 + "x";
            odds[1].text = "3D " + (float)odds3D.odds / 10000 + "x";
            odds[2].text = "4D " + (float)odds4D.odds / 10000 + "x";
            double disCoin = UIGame40Root.GetInstance().hkt(numType, num);
            if (disCoin != 0)
                WriteAllCoinData.WritedibetOdds(odds[0], (int)(disCoin * 10000));
            ActiveDisc(true);
            disc.text = discT.disc_normal / 100 + "%";
            UIGame40Root.GetInstance().hjy(true);
        }
        else
        {
            ActiveDisc(false);
            UIGame40Root.GetInstance().hjy(false);
        }
    }

    /// <summary>
    /// Same steps as ShowOdds, one for one.
    /// </summary>
    void RefreshOdds(string num, string bet)
    {
        if (numType > 0 && bet != string.Empty)
        {
            LotteryProto.roomOdds odds2D = UIGame40Root.GetInstance().hku(numType, 5);
            LotteryProto.roomOdds odds3D = UIGame40Root.GetInstance().hku(302, 5);
            LotteryProto.roomOdds odds4D = UIGame40Root.GetInstance().hku(303, 5);
            odds[0].text = "2D " + (float)odds2D.odds / 10000 + "x";
            odds[1].text = "3D " + (float)odds3D.odds / 10000 + "x";
            odds[2].text = "4D " + (float)odds4D.odds / 10000 + "x";
            double coin = UIGame40Root.GetInstance().hkt(numType, num);
            if (coin != 0)
                WriteAllCoinData.WritedibetOdds(odds[0], (int)(coin * 10000));
            ActiveDisc(true);
            disc.text = discT.disc_normal / 100 + "%";
            UIGame40Root.GetInstance().hjy(true);
        }
        else
        {
            ActiveDisc(false);
            UIGame40Root.GetInstance().hjy(false);
        }
    }

    /// <summary>
    /// Plays the count animation for the last bet in the slip. The per-unit stake is betJetton
    /// divided by the room multiple, and the typed stake is trimmed to that many trailing digits
    /// before the count starts from it. Example: a last bet of 2500 with multiple 10 gives 250
    /// (three digits), curBet "1234" becomes 234, and CountDown(3, 234, 250) runs. An empty curBet
    /// starts the count from 0, and curBet is cleared afterwards.
    /// </summary>
    public override void SetAmountAni()
    {
        if (bets.Count > 0)
        {
            lastAmountAni.gameObject.SetActive(true);
            long temp = bets[bets.Count - 1].betJetton / roomDatas.multiple;

            int num = 0;
            if (curBet != string.Empty)
            {
                if (temp.ToString().Length >= curBet.Length)
                {
                    num = int.Parse(curBet);
                }
                else
                {
                    num = int.Parse(curBet.Remove(0, curBet.Length - temp.ToString().Length));
                }
            }
            curBet = string.Empty;
            lastAmountAni.GetComponent<LastAmountManager>().CountDown(temp.ToString().Length, num, (int)temp);
        }
    }

    /// <summary>
    /// Same computation as SetAmountAni, with the digit count held in length.
    /// </summary>
    public void OpenSlipListener()
    {
        if (bets.Count > 0)
        {
            lastAmountAni.gameObject.SetActive(true);
            long lastAmount = bets[bets.Count - 1].betJetton / roomDatas.multiple;

            int num = 0;
            if (curBet != string.Empty)
            {
                int length = lastAmount.ToString().Length;
                if (length >= curBet.Length)
                    num = int.Parse(curBet);
                else
                    num = int.Parse(curBet.Remove(0, curBet.Length - length));
            }
            curBet = string.Empty;
            lastAmountAni.GetComponent<LastAmountManager>().CountDown(lastAmount.ToString().Length, num, (int)lastAmount);
        }
    }

    /// <summary>
    /// Shows or hides the type label, all odds texts and the discount text together.
    /// </summary>
    void ActiveDisc(bool active)
    {
        txtType.gameObject.SetActive(active);
        for (int i = 0; i < odds.Length; i++)
        {
            odds[i].gameObject.SetActive(active);
        }
        disc.gameObject.SetActive(active);
    }

    /// <summary>
    /// Restores the look of the previously selected button when the highlight leaves it. true means
    /// it was a digit button, judged by numBet[index]; false means the stake button, judged by
    /// curBet. An empty value brings back Texth and hides TextS, while a filled one keeps Texth
    /// hidden. It is called from ChangeButton while curBtn and index still refer to that previous
    /// button.
    /// </summary>
    void CanSelect(bool num)
    {
        if (num)
        {
            if (numBet[index] == -1)
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
            }
            else
                curBtn.transform.Find("Texth").gameObject.SetActive(false);
        }
        else
        {
            if (curBet == string.Empty)
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
            }
            else
                curBtn.transform.Find("Texth").gameObject.SetActive(false);
        }
    }

    void Update()
    {
    }

    /// <summary>
    /// Same send path as SendMsgBuyOld.
    /// </summary>
    public void MyAddMask()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        string strBet = JsonUtility.ToJson(new LotteryProto.CS_SUBS_SEND_BET
        {
            betLists = bets.ToArray()
        });
        PageManager.bax(PageManager.sm, false);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "40", 1, strBet);
    }

    public override void StopLastAmountAni()
    {
        lastAmountAni.GetComponent<LastAmountManager>().StartGameAni();
    }

    /// <summary>
    /// Wires the digit buttons, stake button, slip slots and mask. Each slot gets its position
    /// through SetUpPosId, and its ClearItem event calls MyDestoryOnClick, which treats that
    /// position as the index into bets.
    /// </summary>
    void OnEnable()
    {
        for (int i = 0; i < numsBtn.Length; i++)
        {
            // A copy per iteration is needed because the lambda captures the variable itself, and
            // a for loop's i is shared by all iterations; without the copy every button would pass
            // numsBtn.Length.
            int a = i;
            numsBtn[i].onClick.AddListener(() =>
            {
                ChangeNumButton(numsBtn[a].transform, a);
            });
        }
        payBet.onClick.AddListener(MyChangeButton);
        for (int i = 0; i < objSlip.Length; i++)
        {
            objSlip[i].GetComponent<GameSlipItem>().SetUpPosId(i);
            objSlip[i].GetComponent<GameSlipItem>().ClearItem += MyDestoryOnClick;
        }
        mask.onClick.AddListener(ResetInput);
    }
    /// <summary>
    /// Starts with an empty slip and a reset entry panel.
    /// </summary>
    void Start()
    {
        MyInitListener();
    }

    /// <summary>
    /// Performs the same reset as Init1.
    /// </summary>
    void DisOdds()
    {
        base.StopCoroutine("LoopFlash");
        betNum = string.Empty;
        curBet = string.Empty;
        numType = -1;
        ActiveDisc(false);
        for (int i = 0; i < numsBtn.Length; i++)
        {
            numsBtn[i].transform.Find("Texth").gameObject.SetActive(true);
            numsBtn[i].transform.Find("TextNum").gameObject.SetActive(false);
            numsBtn[i].transform.Find("ImageBg").gameObject.SetActive(false);
            numsBtn[i].transform.Find("TextS").gameObject.SetActive(false);
        }
        numBet = new int[] { -1, -1 };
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
    /// Same as HideMask.
    /// </summary>
    public void MyRemoveChip()
    {
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().Stop();
    }

    /// <summary>
    /// Copies the room settings used elsewhere: multiple for the limit check and the "(xN)" labels,
    /// minBet and maxBet as the limits, and disc for the discount text. Odds are appended to oddsT,
    /// which is not cleared here, so a second call adds to the existing entries.
    /// </summary>
    public override void InitGameDate(LotteryProto.oneRoom roomData)
    {
        roomDatas = roomData;
        multiple = roomData.multiple;
        txtMultiple.text = "(x" + roomData.multiple.ToString() + ")";
        txtMultiple1.text = "(x" + roomData.multiple.ToString() + ")";
        minCoin = roomData.minBet;
        maxCoin = roomData.maxBet;
        discT = roomData.disc;
        for (int i = 0; i < roomData.odds.Length; i++)
        {
            oddsT.Add(roomData.odds[i]);
        }
    }

    /// <summary>
    /// Does the same as InitGameDate, building the multiplier label once.
    /// </summary>
    public void SetRoomDatas(LotteryProto.oneRoom room)
    {
        roomDatas = room;
        multiple = room.multiple;
        string multipleText = "(x" + room.multiple.ToString() + ")";
        txtMultiple.text = multipleText;
        txtMultiple1.text = multipleText;
        minCoin = room.minBet;
        maxCoin = room.maxBet;
        discT = room.disc;
        foreach (LotteryProto.roomOdds item in room.odds)
        {
            oddsT.Add(item);
        }
    }

    public void MyCloseSlipListener()
    {
        lastAmountAni.GetComponent<LastAmountManager>().StartGameAni();
    }

    /// <summary>
    /// Same stake editing as CheangeDetailsColorBet.
    /// </summary>
    public void ChipNumSetting(int num)
    {
        if (num == -1)
        {
            if (curBet != string.Empty)
                curBet = curBet.Substring(0, curBet.Length - 1);
        }
        else
        {
            if (curBet == string.Empty && num != 0 && curBet.Length < 4)
                curBet += num;
            else if (curBet != string.Empty && curBet.Length < 4)
                curBet += num;
        }
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            if (curBet != string.Empty)
            {
                ShowOdds(betNum, curBet);
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
                ShowOdds(betNum, curBet);
            }
        }
    }

    /// <summary>
    /// Click handler for the stake button: selects payBet.
    /// </summary>
    void MyChangeButton()
    {
        ChangeButton2(payBet.transform);
    }

    /// <summary>
    /// Leaves editing mode: calls hjp, then deselects the current button through DestroyChip1.
    /// Values already in numBet and curBet are kept.
    /// </summary>
    public override void ResetInput()
    {
        Debug.Log("退出按钮状态");
        UIGame40Root.GetInstance().hjp();
        DestroyChip1();
    }

    /// <summary>
    /// Same steps as ChangeButton.
    /// </summary>
    void ChangeButton1(Transform trans)
    {
        base.StopCoroutine("LoopFlash");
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

        trans.Find("ImageBg").gameObject.SetActive(true);
        trans.Find("Texth").gameObject.SetActive(false);
        if (curBtn != trans.gameObject && curBtn != null)
        {
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            if (curBtn.name == "ButtonBet")
            {
                CanSelect(false);
                Debug.Log("上一个按钮是钱");
            }
            else
            {
                CanSelect(true);
                Debug.Log("上一个按钮是数字");
            }
        }

    }

    /// <summary>
    /// Same removals as OnDisable.
    /// </summary>
    void RemoveAllListener()
    {

        for (int i = 0; i < numsBtn.Length; i++)
        {
            numsBtn[i].onClick.RemoveAllListeners();
        }
        payBet.onClick.RemoveAllListeners();
        for (int i = 0; i < objSlip.Length; i++)
        {
            objSlip[i].GetComponent<GameSlipItem>().ClearItem -= MyDestoryOnClick;
        }
        mask.onClick.RemoveListener(ResetInput);
    }

    /// <summary>
    /// Removes bet a and repacks the slots. The first ten slots are hidden, then slots 0 to Count-1
    /// are filled from bets in order, so slot i shows bets[i] and the positions from SetUpPosId
    /// line up with list indices. Example: with three bets, removing 1 leaves slot 0 with the old
    /// bet 0 and slot 1 with the old bet 2. The list then goes to hla with allJetton; with no bets,
    /// allJetton is hidden instead.
    /// </summary>
    void MyDestoryOnClick(int a)
    {
        if (bets.Count > 0)
        {
            bets.RemoveAt(a);
            for (int i = 0; i < 10; i++)
            {
                objSlip[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < bets.Count; i++)
            {
                objSlip[i].GetComponent<GameSlipItem>().Init(bets[i], 5);
            }
            UIGame40Root.GetInstance().hla(allJetton, bets);
        }
        else
            allJetton.SetActive(false);
    }

    /// <summary>
    /// Same as MyDestoryOnClick.
    /// </summary>
    private void MyOnClickChips(int a)
    {
        if (bets.Count > 0)
        {
            bets.RemoveAt(a);
            for (int i = 0; i < 10; i++)
            {
                objSlip[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < bets.Count; i++)
            {
                objSlip[i].GetComponent<GameSlipItem>().Init(bets[i], 5);
            }
            UIGame40Root.GetInstance().hla(allJetton, bets);
        }
        else
            allJetton.SetActive(false);
    }

    /// <summary>
    /// Stores digit a, or -1 to clear it, for the selected digit button and moves the cursor on.
    /// After button 0 it selects button 1, and after button 1 it selects the stake button, so
    /// picking two digits leads straight into stake entry. It expects index to be 0 or 1 whenever
    /// curBtn is set. CalcOdds runs last so that the type and odds reflect the new digit.
    /// </summary>
    public override void CheangeDetailsColorNum(int a)
    {
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            numBet[index] = a;

            if (a != -1)
            {
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = a.ToString();
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
                // The automatic advance calls ChangeButton, which restores this button while index
                // still points at it.
                if (index == 1)
                {
                    ChangeButton2(payBet.transform);
                }
                else
                {
                    ChangeNumButton(numsBtn[index + 1].transform, index + 1);
                }
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
            }
            CalcOdds();
        }
    }
    public void MySetChipList(int num)
    {
        base.SetCowboyBeginDataInit(num);

    }

    /// <summary>
    /// Resets the entry panel for a new bet. It stops the flash, clears betNum, curBet and both
    /// digits, sets numType to -1 and hides the odds. Every button goes back to its Texth
    /// placeholder without highlight, allJetton is hidden and the selection is cleared. bets and
    /// the slip slots are untouched, so callers that need an empty slip clear them first.
    /// </summary>
    void Init1()
    {
        base.StopCoroutine("LoopFlash");
        betNum = string.Empty;
        curBet = string.Empty;
        numType = -1;
        ActiveDisc(false);
        for (int i = 0; i < numsBtn.Length; i++)
        {
            numsBtn[i].transform.Find("Texth").gameObject.SetActive(true);
            numsBtn[i].transform.Find("TextNum").gameObject.SetActive(false);
            numsBtn[i].transform.Find("ImageBg").gameObject.SetActive(false);
            numsBtn[i].transform.Find("TextS").gameObject.SetActive(false);
        }
        numBet = new int[] { -1, -1 };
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
    /// Adds the same handlers as OnEnable, so calling it while the component is enabled registers
    /// each handler a second time.
    /// </summary>
    void Init()
    {
        for (int i = 0; i < numsBtn.Length; i++)
        {
            int a = i;
            numsBtn[i].onClick.AddListener(() =>
            {
                ChangeNumButton(numsBtn[a].transform, a);
            });
        }
        payBet.onClick.AddListener(MyChangeButton);
        for (int i = 0; i < objSlip.Length; i++)
        {
            objSlip[i].GetComponent<GameSlipItem>().SetUpPosId(i);
            objSlip[i].GetComponent<GameSlipItem>().ClearItem += MyDestoryOnClick;
        }
        mask.onClick.AddListener(ResetInput);
    }

    /// <summary>
    /// Empties the slip and resets the entry; same as BackOld.
    /// </summary>
    public void MyInitListener()
    {
        for (int i = 0; i < objSlip.Length; i++)
        {
            objSlip[i].gameObject.SetActive(false);
        }

        bets.Clear();
        Init1();
    }

    void MyInit1()
    {
        MyInitListener();
    }

    /// <summary>
    /// Starts the digit roll animation on the selected button, from its current digit (0 when
    /// unset) to a. When a equals the current digit, the target moves one step on and 9 wraps to 0,
    /// so start and target never match. Examples: current 3 with a 3 rolls 3 to 4, current 9 with a
    /// 9 rolls 9 to 0, and unset with a 0 rolls 0 to 1. A digit button must be selected, since it
    /// reads numBet[index].
    /// </summary>
    public override void BetMask(int a)
    {
        int num = 0;
        if (numBet[index] != -1)
            num = numBet[index];
        if (num == a)
        {
            if (a == 0)
                a = 1;
            else if (a == 9)
                a = 0;
            else
                a++;
        }
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().StartCalendar(num, a);
    }

    /// <summary>
    /// Same rule as BetMask, written with a conditional expression.
    /// </summary>
    public void SetButtonState(int target)
    {
        int current = numBet[index] != -1 ? numBet[index] : 0;
        if (current == target)
        {
            if (target == 0)
                target = 1;
            else if (target == 9)
                target = 0;
            else
                target++;
        }
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().StartCalendar(current, target);
    }

    void MyChange()
    {
        ChangeButton2(payBet.transform);
    }

    /// <summary>
    /// Selects the stake button. btnData is set before ChangeButton, and curBtn is set after it so
    /// that the previous button is restored first. index is left as it was and still names the last
    /// digit button. A stake already typed is shown steadily; otherwise the placeholder flashes.
    /// </summary>
    void ChangeButton2(Transform trans)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.bet;
        ChangeButton(trans);
        curBtn = trans.gameObject;
        if (curBet != string.Empty)
        {
            trans.Find("TextS").gameObject.SetActive(false);
            trans.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            trans.Find("TextNum").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Same selection as ChangeButton2. When no stake is typed, TextS is left in whatever state
    /// LoopFlash gives it; otherwise it is hidden.
    /// </summary>
    void ChangeBetButton(Transform trans)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.bet;
        ChangeButton(trans);
        curBtn = trans.gameObject;
        bool hasBet = curBet != string.Empty;
        if (!hasBet)
            StartCoroutine("LoopFlash");
        trans.Find("TextS").gameObject.SetActive(hasBet ? false : trans.Find("TextS").gameObject.activeSelf);
        trans.Find("TextNum").gameObject.SetActive(hasBet);
    }

    /// <summary>
    /// Commits the current entry as a bet in the first inactive slip slot. If the stake fails the
    /// limit check, the message goes to hko and the method returns with the entry left in place.
    /// hkx is called twice with the same arguments, once for the list and once for the slot
    /// display. If every slot is active, nothing is added but the entry is still reset. Afterwards
    /// hjp runs, Init1 clears the entry and hla receives allJetton with the updated list.
    /// </summary>
    public override void AddBetData()
    {
        Debug.Log("写入当前的预制体数据");
        for (int i = 0; i < objSlip.Length; i++)
        {
            if (objSlip[i].gameObject.activeSelf == false)
            {
                // Stake limits are checked on the total, curBet times the room multiple, against
                // minBet and maxBet. Example: curBet "25" with multiple 10 gives 250, which must
                // lie between minCoin and maxCoin. The long cast keeps the product from
                // overflowing int. An empty curBet is rejected the same way before long.Parse
                // sees it.
                if (curBet == string.Empty || long.Parse(curBet) * multiple < minCoin || long.Parse(curBet) * (long)multiple > maxCoin)
                {
                    // The limits shown are totals: with multiple 10 and a minimum of 100, the
                    // typed stake must be at least 10.
                    string msg = string.Format("The bet Number must be >= {0} and <= {1}", minCoin, maxCoin);
                    UIGame40Root.GetInstance().hko(msg);
                    return;
                }

                bets.Add(UIGame40Root.GetInstance().hkx(roomDatas, betNum, curBet, numType, 0));

                objSlip[i].GetComponent<GameSlipItem>().Init(UIGame40Root.GetInstance().hkx(roomDatas, betNum, curBet, numType, 0), 5);
                break;
            }
        }
        UIGame40Root.GetInstance().hjp();
        Init1();
        UIGame40Root.GetInstance().hla(allJetton, bets);
    }

    /// <summary>
    /// Same commit as AddBetData.
    /// </summary>
    public void SendChip()
    {
        Debug.Log("写入当前的预制体数据");
        for (int i = 0; i < objSlip.Length; i++)
        {
            if (objSlip[i].gameObject.activeSelf == false)
            {
                // Same limit check as AddBetData, empty curBet included, but here curBet times
                // multiple is long times int, which widens to long without an explicit cast.
                if (curBet == string.Empty || long.Parse(curBet) * multiple < minCoin || long.Parse(curBet) * multiple > maxCoin)
                {
                    string msg = string.Format("The bet Number must be >= {0} and <= {1}", minCoin, maxCoin);
                    UIGame40Root.GetInstance().hko(msg);
                    return;
                }
                bets.Add(UIGame40Root.GetInstance().hkx(roomDatas, betNum, curBet, numType, 0));
                objSlip[i].GetComponent<GameSlipItem>().Init(UIGame40Root.GetInstance().hkx(roomDatas, betNum, curBet, numType, 0), 5);
                break;
            }
        }
        UIGame40Root.GetInstance().hjp();
        Init1();
        UIGame40Root.GetInstance().hla(allJetton, bets);
    }

    /// <summary>
    /// Drops the current selection. It stops the flash, removes the highlight and shows the Texth
    /// placeholder again if the button still has no value: an unset digit on a digit button, or an
    /// empty stake on ButtonBet. index and curBtn are then cleared, and nothing happens when no
    /// button is selected.
    /// </summary>
    void DestroyChip1()
    {
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");

            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            // Checking index against -1 first keeps the numBet lookup inside the array.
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
    /// Same as ResetInput.
    /// </summary>
    public void MyCancel()
    {
        Debug.Log("退出按钮状态");
        UIGame40Root.GetInstance().hjp();
        DestroyChip1();
    }

    /// <summary>
    /// Same deselection as DestroyChip1, with the two conditions given names.
    /// </summary>
    void DestoryPayCheck()
    {
        if (curBtn == null)
            return;

        StopCoroutine("LoopFlash");
        curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
        bool isBetButton = curBtn.name == "ButtonBet";
        bool emptyNum = index != -1 && numBet[index] == -1 && !isBetButton;
        bool emptyBet = curBet == string.Empty && isBetButton;
        if (emptyNum || emptyBet)
        {
            curBtn.transform.Find("TextS").gameObject.SetActive(false);
            curBtn.transform.Find("Texth").gameObject.SetActive(true);
        }
        index = -1;
        curBtn = null;
    }

    /// <summary>
    /// Same steps as ChangeNumButton.
    /// </summary>
    void AddNumButton(Transform trans, int num)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.num;
        ChangeButton(trans);
        index = num;
        curBtn = trans.gameObject;
        if (numBet[num] != -1)
        {
            trans.Find("TextS").gameObject.SetActive(false);
            trans.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            trans.Find("TextNum").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// One blink like LoopFlash, but the restart names LoopFlash, so after the first cycle the
    /// chain continues as LoopFlash.
    /// </summary>
    private IEnumerator LoopFlash1()
    {
        curBtn.transform.Find("TextS").gameObject.SetActive(true);

        yield return new WaitForSeconds(0.7f);

        curBtn.transform.Find("TextS").gameObject.SetActive(false);

        yield return new WaitForSeconds(0.7f);

        StartCoroutine("LoopFlash");
    }

    /// <summary>
    /// Same as CheangeDetailsColorNum.
    /// </summary>
    public void MyGetNums(int a)
    {
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            numBet[index] = a;
            if (a != -1)
            {
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = a.ToString();
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
                if (index == 1)
                {
                    ChangeButton2(payBet.transform);
                }
                else
                {
                    ChangeNumButton(numsBtn[index + 1].transform, index + 1);
                }
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
            }
            CalcOdds();
        }

    }

    /// <summary>
    /// Gives the same result as CalcOdds.
    /// </summary>
    void CalcType()
    {
        string type = "N/A";
        betNum = string.Empty;
        bool hasFirst = numBet[0] != -1;
        bool hasSecond = numBet[1] != -1;
        if (hasFirst && hasSecond)
        {
            numType = 301;
            type = "2DX";
        }
        else
        {
            numType = -1;
        }
        if (!hasFirst && !hasSecond)
            numType = 0;
        if (type == "N/A")
        {
            numType = -1;
        }
        else
        {
            foreach (int n in numBet)
            {
                if (n != -1)
                    betNum += n;
            }
        }
        ShowOdds(betNum, curBet);
        txtType.text = type;
    }

    /// <summary>
    /// Same as ActiveDisc.
    /// </summary>
    void SetType(bool a)
    {
        txtType.gameObject.SetActive(a);
        for (int i = 0; i < odds.Length; i++)
        {
            odds[i].gameObject.SetActive(a);
        }
        disc.gameObject.SetActive(a);
    }

    /// <summary>
    /// Same as CanSelect.
    /// </summary>
    private void SetBool(bool a)
    {
        if (a)
        {
            if (numBet[index] == -1)
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
            }
            else
                curBtn.transform.Find("Texth").gameObject.SetActive(false);
        }
        else
        {
            if (curBet == string.Empty)
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
            }
            else
                curBtn.transform.Find("Texth").gameObject.SetActive(false);
        }
    }

    void GetInfo()
    {

    }
}
