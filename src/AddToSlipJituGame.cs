/*
 * Drives a bet-entry panel for a four-slot number game. The player focuses one of four number
 * buttons or the stake button, enters a digit or a stake through keypad callbacks, and confirms to
 * append a bet to a list of slip rows. `curBtn` and `index` track the focused button, `numBet`
 * holds the chosen digits, and `curBet` holds the stake typed so far. `bets` is kept in step with
 * the shown slip rows. A room must be loaded through `InitGameDate` or `changeRoom` before stakes
 * are checked or replayed, and the submit methods serialize `bets` with `JsonUtility` and pass the
 * JSON to `PageManager`.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ClientProto;

public class AddToSlipJituGame : GameIDManager
{
    /// <summary>
    /// Stake digits typed so far, stored as text. An empty string means no stake has been entered,
    /// and keypad input never lets it begin with 0.
    /// </summary>
    string curBet = string.Empty;
    /// <summary>
    /// Slot of the focused number button, from 0 to 3, or -1 when no number button is focused. The
    /// pay button keeps whatever value was last set here.
    /// </summary>
    int index = -1;

    /// <summary>
    /// One digit per number slot, where -1 means unset. Setting a digit masks the other three
    /// buttons, so in practice only one slot holds a digit at a time.
    /// </summary>
    int[] numBet = new int[4] { -1, -1, -1, -1 };
    string betNum = string.Empty;
    List<LotteryProto.oneBet> bets = new List<LotteryProto.oneBet>();
    LotteryProto.roomDisc discT = new LotteryProto.roomDisc();
    LotteryProto.oneRoom roomDatas = new LotteryProto.oneRoom();
    /// <summary>
    /// Odds collected from each room passed to `InitGameDate` or `changeRoom`.
    /// </summary>
    List<LotteryProto.roomOdds> oddsT = new List<LotteryProto.roomOdds>();

    [SerializeField] private GameObject[] objSlip;
    [SerializeField] private Button[] numsBtn;
    [SerializeField] private Button payBet;
    [SerializeField] private Text txtType;
    [SerializeField] private Text[] odds;
    [SerializeField] private Text disc;
    [SerializeField] private Text txtMultiple;
    [SerializeField] private Text txtMultiple1;
    [SerializeField] private GameObject lastAmountAni;
    [SerializeField] private Button mask;
    [SerializeField] private GameObject allJetton;

    private GameObject curBtn;
    private int numType;
    private float curDisNum;
    private int multiple;
    /// <summary>
    /// Bounds checked against the stake times `multiple`, not against the raw keypad value.
    /// </summary>
    private int minCoin;
    private int maxCoin;

    /// <summary>
    /// Needs a focused number button, because `numBet[index]` is read directly. The animation runs
    /// from the current digit (0 if unset) to the pressed one. If the player presses the digit
    /// already shown, the target moves on by one so the animation still changes. For example, 4
    /// pressed on 4 animates to 5, 9 pressed on 9 goes to 0, and 0 pressed on 0 goes to 1.
    /// </summary>
    public override void BetMask(int _index)
    {
        int _i = 0;
        if (numBet[index] != -1)
        {
            _i = numBet[index];
        }
        if (_i == _index)
        {
            if (_index == 0)
            {
                _index = 1;
            }
            else if (_index == 9)
            {
                _index = 0;
            }
            else
            {
                _index++;
            }
        }
        curBtn.transform.Find("GameObject").
        GetComponent<CalendarAni>().StartCalendar(_i,_index);
    }
    /// <summary>
    /// Focuses the stake button. If no stake has been typed yet, the placeholder starts flashing;
    /// otherwise the typed stake text is shown.
    /// </summary>
    void bindBtnItem(Transform _trf)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.bet;
        CoinBlur(_trf);

        curBtn = _trf.gameObject;
        if (curBet != string.Empty)
        {
            _trf.Find("TextS").gameObject.SetActive(false);
            _trf.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            _trf.Find("TextNum").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Ends any flashing and highlights the newly focused button. It then restores the previously
    /// focused button to its idle look. Callers run this before they overwrite `curBtn` and
    /// `index`, so here both still describe the previous button.
    /// </summary>
    void CoinBlur(Transform _trf)
    {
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

        _trf.Find("ImageBg").gameObject.SetActive(true);
        _trf.Find("Texth").gameObject.SetActive(false);
        // The name "ButtonBet" marks the stake button. Any other name is handled as a number
        // button, whose empty check reads `numBet[index]` at the old `index`.
        if (curBtn != _trf.gameObject && curBtn != null)
        {
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            if (curBtn.name == "ButtonBet")
            {
                updateObjGameShowStata(false);
                Debug.Log("上一个按钮是钱");
            }
            else
            {
                updateObjGameShowStata(true);
                Debug.Log("上一个按钮是数字");
            }
        }
    }

    void OnPayList()
    {
        bindBtnItem(payBet.transform);
    }
    /// <summary>
    /// Runs `CoinBlur` before it sets `index`. This lets the previous number button be judged by
    /// its own slot before focus moves to slot `_i`.
    /// </summary>
    void bindBtnNums(Transform _trf, int _i)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.num;
        CoinBlur(_trf);

        index = _i;
        curBtn = _trf.gameObject;
        if (numBet[_i] != -1)
        {
            _trf.Find("TextS").gameObject.SetActive(false);
            _trf.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            _trf.Find("TextNum").gameObject.SetActive(false);
        }
    }

    public override void HideMask()
    {
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().Stop();
    }

    public void finishKeypadSlide()
    {
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().Stop();
    }

    /// <summary>
    /// Both arguments are taken from the fields at the time of the call. The odds panel is shown
    /// only when a number type is chosen (`numType` above 0) and a stake exists; otherwise it is
    /// hidden.
    /// </summary>
    void refreshUIPanelRightShowOddsDiscription(string _numbList, string _numBet)
    {
        if (numType > 0 && _numBet != string.Empty)
        {
            LotteryProto.roomOdds _oddItem = UIGame40Root.GetInstance().hku(numType, 3);
            // Writes the odds from `hku` for this type first. A non-zero value from `hkt` for the
            // actual digits then overwrites it, scaled by 10000. For example, 1.95 is written as
            // 19500.
            WriteAllCoinData.WritedibetOdds(odds[0], _oddItem.odds);
            double _odds = UIGame40Root.GetInstance().hkt(numType, _numbList);
            if (_odds != 0)
            {
                WriteAllCoinData.WritedibetOdds(odds[0], (int)(_odds * 10000));
            }

            odds[0].fontSize = 60;
            updateEveryCoinData(true);
            // The room's `disc_normal` value divided by 100 is shown with a percent sign.
            disc.text = discT.disc_normal / 100 + "%";
            UIGame40Root.GetInstance().hjy(true);
        }
        else
        {
            updateEveryCoinData(false);
            UIGame40Root.GetInstance().hjy(false);
        }
    }

    public override void AddBetData()
    {
        Debug.Log("写入当前的预制体数据");
        // Looks for the first inactive slip row. If every row is active, no bet is added, but the
        // reset below still runs.
        for (int i = 0; i < objSlip.Length; i++)
        {
            if (!objSlip[i].gameObject.activeSelf)
            {
                // The limit applies to the stake times the room multiple, so with multiple 10 and
                // minBet 100 a keypad entry of 9 (90) is rejected; an empty stake, as after the
                // last-amount replay clears it, is rejected the same way before long.Parse sees it.
                if (curBet == string.Empty || long.Parse(curBet) * multiple < minCoin || long.Parse(curBet) * multiple > maxCoin)
                {
                    string _str = "The bet Number must be >= " + minCoin + " and <= " + maxCoin;
                    UIGame40Root.GetInstance().hko(_str);
                    return;
                }
                // `hkx` is called twice with the same inputs. The list entry and the row therefore
                // each get their own result.
                bets.Add(UIGame40Root.GetInstance().hkx(roomDatas, betNum, curBet, numType, 0));
                objSlip[i].GetComponent<GameSlipItem>().Init(UIGame40Root.GetInstance().hkx(roomDatas, betNum, curBet, numType, 0), 3);
                break;
            }
        }
        UIGame40Root.GetInstance().hjp();
        initState();

        // Refreshes the `allJetton` display from the updated list.
        UIGame40Root.GetInstance().hla(allJetton, bets);
    }

    private void OnEnable()
    {
        for (int i = 0; i < 4; i++)
        {
            // A per-iteration copy is needed because a lambda that captured `i` directly would see
            // its final value of 4 in every listener.
            int temp = i;
            numsBtn[i].onClick.AddListener(delegate () { bindBtnNums(numsBtn[temp].transform, temp); });
        }
        payBet.onClick.AddListener(OnPayList);
        for (int num = 0; num < objSlip.Length; num++)
        {
            // Each row learns its slot number, which later comes back as the index given to
            // `_reomoveSlipItem`.
            objSlip[num].GetComponent<GameSlipItem>().SetUpPosId(num);
            objSlip[num].GetComponent<GameSlipItem>().ClearItem += _reomoveSlipItem;
        }
        // These subscriptions are undone in `OnDisable`, so re-enabling the panel does not stack
        // duplicate listeners.
        mask.onClick.AddListener(ResetInput);
    }
    /// <summary>
    /// Shows or hides the type label, the main odds text and the discount text together.
    /// </summary>
    private void updateEveryCoinData(bool state)
    {
        txtType.gameObject.SetActive(state);
        odds[0].gameObject.SetActive(state);
        disc.gameObject.SetActive(state);
    }

    /**
     *  清除键盘输入数据
     */
    public override void SetAmountAni()
    {
        // Does nothing when the slip is empty. Otherwise it divides the last bet's `betJetton` by
        // the room multiple, so the room multiple must be non-zero.
        if (bets.Count > 0)
        {
            lastAmountAni.gameObject.SetActive(true);
            long _int = bets[bets.Count - 1].betJetton / roomDatas.multiple;
            int _lastCoin = 0;
            if (curBet != string.Empty)
            {
                // Takes only the trailing digits of the typed stake so they match the length of
                // the last bet. For example, with `betJetton` 500 and multiple 10 the last bet is
                // 50, and a typed stake of "1234" becomes "34". The call is then `CountDown(2, 34,
                // 50)`.
                if (_int.ToString().Length >= curBet.Length)
                {
                    _lastCoin = int.Parse(curBet);
                }
                else
                {
                    _lastCoin = int.Parse(curBet.Remove(0, curBet.Length - _int.ToString().Length));
                }
            }
            // The stake is cleared before the animation starts, so a confirm made during it fails
            // the empty-stake check.
            curBet = string.Empty;
            lastAmountAni.GetComponent<LastAmountManager>().CountDown(_int.ToString().Length, _lastCoin, (int)_int);
        }
    }

    /// <summary>
    /// Keypad handler for the stake, matching `inputNumOneOnClick` step for step.
    /// </summary>
    public override void CheangeDetailsColorBet(int _pressInt)
    {
        // -1 acts as backspace and removes the last digit. A 0 is ignored when the stake is empty,
        // and input stops once the length reaches `betCount`. For example, with `betCount` 5 the
        // stake "12345" takes no more digits.
        if (_pressInt == -1)
        {
            if (curBet != string.Empty)
            {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        }
        else if (curBet == string.Empty && _pressInt != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
        {
            curBet += _pressInt;
        }
        else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
        {
            curBet += _pressInt;
        }

        // After each key press the focused button shows the current stake, or goes back to the
        // flashing placeholder when the stake is empty. Either way the odds panel is refreshed.
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            if (curBet != string.Empty)
            {
                refreshUIPanelRightShowOddsDiscription(betNum, curBet);
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
                refreshUIPanelRightShowOddsDiscription(betNum, curBet);
            }
        }
    }
    /// <summary>
    /// Keypad handler for a number slot, matching `bindNumOneOnClick` step for step. It writes into
    /// `numBet[index]`, so a number button must be focused.
    /// </summary>
    public override void CheangeDetailsColorNum(int _num)
    {
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            numBet[index] = _num;
            if (_num != -1)
            {
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = _num.ToString();
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
                // Moves focus to the stake button once a digit is chosen. Because `index` is not
                // reset, later reads of `numBet[index]` still refer to this slot.
                bindBtnItem(payBet.transform);   //修改之后相应的显示对应的钱
                for (int i = 0; i < 4; i++)
                {
                    if (i != index)
                    {
                        numsBtn[i].transform.Find("ImageMask").gameObject.SetActive(true);
                        numsBtn[i].GetComponent<Button>().enabled = false;
                    }
                }
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
                for (int i = 0; i < 4; i++)
                {
                    numsBtn[i].transform.Find("ImageMask").gameObject.SetActive(false);
                    numsBtn[i].GetComponent<Button>().enabled = true;
                }
            }
            //bindBtn数字   --   刷新数字显示情况
            refreshNumDisplay();
        }
    }

    /// <summary>
    /// Drops focus entirely. If the field that loses focus is empty, its placeholder text is shown.
    /// </summary>
    void UnMaskItem()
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
    /// A true value means the button losing focus is a number button and is checked through
    /// `numBet[index]`. A false value means it is the stake button and is checked through `curBet`.
    /// </summary>
    void updateObjGameShowStata(bool _isEmpty)
    {
        if (_isEmpty)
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
        else
        {
            if (curBet == string.Empty)
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
            }
            else
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Undoes every subscription made in `OnEnable`.
    /// </summary>
    void OnDisable()
    {
        for (int i = 0; i < 4; i++)
        {
            numsBtn[i].onClick.RemoveAllListeners();
        }
        payBet.onClick.RemoveAllListeners();
        // Uses `-=` with the same method group, which removes the handler added in `OnEnable`.
        for (int num = 0; num < objSlip.Length; num++)
        {
            objSlip[num].GetComponent<GameSlipItem>().ClearItem -= _reomoveSlipItem;
        }
        mask.onClick.RemoveListener(ResetInput);
    }
    /// <summary>
    /// Derives the bet type from the first slot that holds a digit. Slots 0 to 3 give 101 to 104,
    /// and each has its own label. For example, {-1,-1,7,-1} gives type 103 with the Head label and
    /// `betNum` "7". With no digit set, the type is -1 and `betNum` stays empty.
    /// </summary>
    void refreshNumDisplay()
    {
        string _all = "N/A";
        betNum = string.Empty;
        numType = 0;
        UIGame40Root.GetInstance().hjs(true);
        if (numBet[0] != -1)
        {
            _all = "As";
            numType = 101;
        }
        else if (numBet[1] != -1)
        {
            _all = "Kop";
            numType = 102;
        }
        else if (numBet[2] != -1)
        {
            _all = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Head);
            numType = 103;
        }
        else if (numBet[3] != -1)
        {
            _all = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Tail);
            numType = 104;
        }

        if (_all == "N/A")
        {
            numType = -1;
        }
        else
        {
            // Concatenates every set digit in slot order.
            for (int i = 0; i < numBet.Length; i++)
            {
                if (numBet[i] != -1)
                {
                    betNum += numBet[i];
                }
            }
        }
        refreshUIPanelRightShowOddsDiscription(betNum, curBet);
        txtType.text = _all;
    }
    /// <summary>
    /// Starts the panel with an empty slip and a reset input state.
    /// </summary>
    void Start()
    {
        BackOld();
    }

    /// <summary>
    /// Sends the whole slip in one message. It builds a `CS_SUBS_SEND_BET` from the current `bets`
    /// and serializes it to JSON before passing it to `PageManager`. The list itself is not cleared
    /// here.
    /// </summary>
    public override void SendMsgBuyOld()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        LotteryProto.CS_SUBS_SEND_BET _send = new LotteryProto.CS_SUBS_SEND_BET();
        _send.betLists = bets.ToArray();
        string _ss = JsonUtility.ToJson(_send);

        PageManager.bax(PageManager.sm, false);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "40", 1, _ss);
    }

    /// <summary>
    /// Does the same as `SendMsgBuyOld`.
    /// </summary>
    public void submitSlipBets()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        LotteryProto.CS_SUBS_SEND_BET _send = new LotteryProto.CS_SUBS_SEND_BET();
        _send.betLists = bets.ToArray();
        string _ss = JsonUtility.ToJson(_send);

        PageManager.bax(PageManager.sm, false);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "40", 1, _ss);
    }

    /// <summary>
    /// Removes the bet at the row's slot number. It then hides all rows and rebuilds them from the
    /// remaining bets, so the rows stay packed in list order. For example, removing row 1 out of
    /// three moves the old bet 2 into row 1. This relies on row order matching list order.
    /// </summary>
    void _reomoveSlipItem(int _index)
    {
        if (bets.Count > 0)
        {
            bets.RemoveAt(_index);
            // Assumes at least ten rows, independent of `objSlip.Length`.
            for (int j = 0; j < 10; j++)
            {
                objSlip[j].gameObject.SetActive(false);
            }
            for (int j = 0; j < bets.Count; j++)
            {
                objSlip[j].GetComponent<GameSlipItem>().Init(bets[j], 3);
            }
            UIGame40Root.GetInstance().hla(allJetton, bets);
        }
        else
        {
            allJetton.SetActive(false);
        }
    }

    public override void StopLastAmountAni()
    {
        lastAmountAni.GetComponent<LastAmountManager>().StartGameAni();
    }

    /**
     *  绑定全部数据
     */
    public override void InitGameDate(LotteryProto.oneRoom room)
    {
        roomDatas = room;
        multiple = room.multiple;
        txtMultiple.text = "(x" + room.multiple.ToString() + ")";
        txtMultiple1.text = "(x" + room.multiple.ToString() + ")";
        minCoin = room.minBet;
        maxCoin = room.maxBet;
        discT = room.disc;
        for (int i = 0; i < room.odds.Length; i++)
        {
            // Odds are appended, never replaced, so each call to InitGameDate or changeRoom adds to
            // the list kept before.
            oddsT.Add(room.odds[i]);
        }
    }

    /**
    *  清除键盘输入数据
    */
    public void cancelNumsBet()
    {
        if (bets.Count > 0)
        {
            lastAmountAni.gameObject.SetActive(true);
            long _int = bets[bets.Count - 1].betJetton / roomDatas.multiple;
            int _lastCoin = 0;
            if (curBet != string.Empty)
            {
                if (_int.ToString().Length >= curBet.Length)
                {
                    _lastCoin = int.Parse(curBet);
                }
                else
                {
                    _lastCoin = int.Parse(curBet.Remove(0, curBet.Length - _int.ToString().Length));
                }
            }
            curBet = string.Empty;
            lastAmountAni.GetComponent<LastAmountManager>().CountDown(_int.ToString().Length, _lastCoin, (int)_int);
        }
    }

    /// <summary>
    /// Blinks the focused button's placeholder with 0.7 s on and 0.7 s off. Each cycle starts a new
    /// coroutine with the same name, so `StopCoroutine("LoopFlash")` ends the chain. `curBtn` must
    /// stay non-null while it runs.
    /// </summary>
    private IEnumerator LoopFlash()
    {
        curBtn.transform.Find("TextS").gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        curBtn.transform.Find("TextS").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.7f);
        StartCoroutine("LoopFlash");
    }

    /**
     *  退出状态并返回
     */
    public override void ResetInput()
    {
        Debug.Log("退出按钮状态");
        UIGame40Root.GetInstance().hjp();
        UnMaskItem();
    }

    /**
     *  清除所有数据
     */
    public override void BackOld()
    {
        for (int i = 0; i < objSlip.Length; i++)
        {
            objSlip[i].gameObject.SetActive(false);
        }
        bets.Clear();
        initState();
    }

    void Update()
    {
        
    }

    /**
     *  赋值按钮注数并提交秘钥-号码
     */
    public void OnSubmitNumsConfim()
    {
        Debug.Log("写入当前的预制体数据");
        for (int i = 0; i < objSlip.Length; i++)
        {
            if (!objSlip[i].gameObject.activeSelf)
            {
                if (curBet == string.Empty || long.Parse(curBet) * multiple < minCoin || long.Parse(curBet) * multiple > maxCoin)
                {
                    string _str = "The bet Number must be >= " + minCoin + " and <= " + maxCoin;
                    UIGame40Root.GetInstance().hko(_str);
                    return;
                }
                bets.Add(UIGame40Root.GetInstance().hkx(roomDatas, betNum, curBet, numType, 0));
                objSlip[i].GetComponent<GameSlipItem>().Init(UIGame40Root.GetInstance().hkx(roomDatas, betNum, curBet, numType, 0), 3);
                break;
            }
        }
        UIGame40Root.GetInstance().hjp();
        initState();

        UIGame40Root.GetInstance().hla(allJetton, bets);
    }
    /**
     *  清除数据
     */
    public void OnDeleteBtnDealConfim()
    {
        BackOld();
    }

    /// <summary>
    /// Resets every input field and indicator to the unfocused, unset state. A fresh `numBet` array
    /// replaces the old one, all four number buttons are unmasked and enabled, and the odds and
    /// `allJetton` panels are hidden.
    /// </summary>
    void initState()
    {
        StopCoroutine("LoopFlash");

        betNum = string.Empty;
        curBet = string.Empty;
        numType = -1;
        updateEveryCoinData(false);
        // Iterates over `numsBtn.Length`, while other loops here assume exactly four buttons.
        for (int i = 0; i < numsBtn.Length; i++)
        {
            numsBtn[i].transform.Find("Texth").gameObject.SetActive(true);
            numsBtn[i].transform.Find("TextNum").gameObject.SetActive(false);
            numsBtn[i].transform.Find("ImageBg").gameObject.SetActive(false);
            numsBtn[i].transform.Find("TextS").gameObject.SetActive(false);
            numsBtn[i].transform.Find("ImageMask").gameObject.SetActive(false);
            numsBtn[i].GetComponent<Button>().enabled = true;
        }
        numBet = new int[4] { -1, -1, -1, -1 };
        payBet.transform.Find("Texth").gameObject.SetActive(true);
        payBet.transform.Find("TextNum").gameObject.SetActive(false);
        payBet.transform.Find("ImageBg").gameObject.SetActive(false);
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        allJetton.SetActive(false);
        curBtn = null;
        index = -1;
        UIGame40Root.GetInstance().hjz(false);
        UIGame40Root.GetInstance().hjy(false);

        odds[1].gameObject.SetActive(false);
        odds[2].gameObject.SetActive(false);
    }

    /// <summary>
    /// Digit handler matching `CheangeDetailsColorNum`. A value of -1 clears the focused slot and
    /// unlocks all four slots.
    /// </summary>
    public void bindNumOneOnClick(int _num)
    {
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            numBet[index] = _num;
            if (_num != -1)
            {
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = _num.ToString();
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
                bindBtnItem(payBet.transform);   //修改之后相应的显示对应的钱
                for (int i = 0; i < 4; i++)
                {
                    if (i != index)
                    {
                        numsBtn[i].transform.Find("ImageMask").gameObject.SetActive(true);
                        numsBtn[i].GetComponent<Button>().enabled = false;
                    }
                }
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
                for (int i = 0; i < 4; i++)
                {
                    numsBtn[i].transform.Find("ImageMask").gameObject.SetActive(false);
                    numsBtn[i].GetComponent<Button>().enabled = true;
                }
            }
            //bindBtn数字   --   刷新数字显示情况
            refreshNumDisplay();
        }
    }
    /**
        *  切换房间
        */
    public void changeRoom(LotteryProto.oneRoom roomData)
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

    /**
        *  数字按钮点击传入参数
        */
    public void inputNumOneOnClick(int _input)
    {
        if (_input == -1)
        {
            if (curBet != string.Empty)
            {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        }
        else if (curBet == string.Empty && _input != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
        {
            curBet += _input;
        }
        else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
        {
            curBet += _input;
        }

        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            if (curBet != string.Empty)
            {
                refreshUIPanelRightShowOddsDiscription(betNum, curBet);
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
                refreshUIPanelRightShowOddsDiscription(betNum, curBet);
            }
        }
    }

    /**
     *  退出状态并返回
     */
    public void exitButtonState()
    {
        Debug.Log("退出按钮状态");
        UIGame40Root.GetInstance().hjp();
        UnMaskItem();
    }

    /// <summary>
    /// Same as `StopLastAmountAni`.
    /// </summary>
    public void hideLastAmountLine()
    {
        lastAmountAni.GetComponent<LastAmountManager>().StartGameAni();
    }

    /// <summary>
    /// Same digit animation as `BetMask`. It also needs a focused number button.
    /// </summary>
    public void slideKeypadNum(int pressIndex)
    {
        int _i = 0;
        if (numBet[index] != -1)
        {
            _i = numBet[index];
        }
        if (_i == pressIndex)
        {
            if (pressIndex == 0)
            {
                pressIndex = 1;
            }
            else if (pressIndex == 9)
            {
                pressIndex = 0;
            }
            else
            {
                pressIndex++;
            }
        }
        curBtn.transform.Find("GameObject").
        GetComponent<CalendarAni>().StartCalendar(_i, pressIndex);
    }

    public override void SetCowboyBeginDataInit(int _num)
    {
        base.SetCowboyBeginDataInit(_num);
    }

    /// <summary>
    /// Forwards to the base implementation, just as the override above does.
    /// </summary>
    public void baseKeypadInput(int _num)
    {
        base.SetCowboyBeginDataInit(_num);
    }
}
