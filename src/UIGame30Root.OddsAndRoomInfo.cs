/*
 * Runs the client side of a five-card draw poker table. It reads the room-enter snapshot, builds
 * the selectable bet lists, sends start and hold requests, and reacts to game-start, gamble,
 * jackpot and balance packets. Most of the UI exists twice, as a plain set and an "S"-suffixed
 * set, and most handlers update both. Shared fields such as myOdds, myMoney, isDeal, openOdd,
 * cardRot and mLogicSeq carry state between the click handlers and the packet handlers.
 * InitRoomInfo fills betArry and Ratio, which the bet lists, the payout labels and the default bet
 * depend on.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ClientProto;
using Debug = UnityEngine.Debug;

public partial class UIGame30Root : MonoBehaviour
{
    /// <summary>
    /// Uses GetInstanceWithoutCreate so that teardown does not create a notifier when none exists.
    /// It removes the three handlers registered under event ids 6, 9 and 14.
    /// </summary>
    private void OnDestroy()
    {
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(6, HandleIndivEnterRoomSecondaryEvent);
            GlobalEventNotify
                    .GetInstanceWithoutCreate()
                    .Unsubscribe(
                        9,
                        OnCallBack
                    );
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(14, OnReconnect);
        }
    }

    /// <summary>
    /// Exposes the current logic sequence. It is -1 after ProcessNeedRevertGame has forced a
    /// reconnect.
    /// </summary>
    public int GetLogicSeq()
    {
        return mLogicSeq;
    }

/// <summary>
/// Removes the entry at removeIndex from sendCard and then redraws the five card slots and the
/// sendTxt label from what remains. An out-of-range index removes nothing but still redraws. An
/// already empty list returns before any redraw.
/// </summary>
private void RefreshCardList(int removeIndex)
    {
        if (sendCard.Count == 0) return;
        if (sendCard.Count > removeIndex) sendCard.RemoveAt(removeIndex);
        string strCard = null;
        for (int i = 0; i < 5; i++)
        {
            
            if (i < sendCard.Count)
            {
                // Card codes map to smlCard as high nibble times 13 plus low nibble minus one; for
                // example, 18 gives 1*13+2-1 = 14. Code 66 is special-cased to index 52, which
                // lies past the 0 to 51 range the formula gives for high nibbles 0 to 3 and low
                // nibbles 1 to 13.
                if (sendCard[i] == 66) clickCard[i].sprite = smlCard[52];
                else clickCard[i].sprite = smlCard[(sendCard[i] / 16) * 13 + sendCard[i] % 16 - 1];
                strCard = strCard + " " + sendCard[i];
            }
            else
            {
                // Slots beyond the end of the list show the empty placeholder sprite.
                clickCard[i].sprite = btnCirlImag[0];
            }
        }

        sendTxt.text = "Send : /n" + strCard;
    }

    /// <summary>
    /// Toggles the cursor child and the background image together on all five S-side hold slots.
    /// </summary>
    private void ClearCursor(bool a)
    {
        for (int i = 0; i < 5; i++)
        {
            fiveHoldS[i].transform.Find("ImageC").gameObject.SetActive(a);
            fiveHoldS[i].GetComponent<Image>().enabled = a;
        }
    }

    //赔率相关
    private void InitOdds(JokerPokerProto.GameOddsUnit[] _oddsList)
    {
        // Copies at most the first 12 odds into Ratio. A shorter list leaves the remaining Ratio
        // entries unchanged.
        for (int i = 0; i < (_oddsList.Length < 12 ? _oddsList.Length : 12); i++)
        {
            Ratio[i] = _oddsList[i].odds;
        }
    }

    private void OddsScollEnd()
    {
        oddsScroll.SetActive(false);
    }

    /// <summary>
    /// Empties the held-card selection. Each plain-side slot returns to the resting y of -26 with
    /// its marker and image hidden; ShowHoldCard uses -10 for a raised card.
    /// </summary>
    private void ClearHoldCard()
    {
        myCard.Clear();
        for (int i = 0; i < 5; i++)
        {
            fiveHold[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(fiveHold[i].GetComponent<RectTransform>().anchoredPosition.x, -26);
            fiveHold[i].transform.Find("ImageC").gameObject.SetActive(false);
            fiveHold[i].GetComponent<Image>().enabled = false;
        }
    }

    void ProcessJackpotRefresh(JokerPokerProto.SC_SUBS_QUERY_JACKPOT kPack_body)
    {
        Debug.Log("接收到刷新jokerpot的协议");
        // Jackpot scores are cast to int before they are displayed and used as the jackpot
        // starting values.
        SetFivePotValue((int)kPack_body.localJackpotScore, (int)kPack_body.onlineJackpotScore);
        SetJackpotStart((int)kPack_body.localJackpotScore, (int)kPack_body.onlineJackpotScore);
    }

    void ProcessJackpotChange(JokerPokerProto.SC_SUBS_REFRESH_BALANCE kPack_body)
    {
        PageManager.bas(PageManager.sm);
        // Updates the shown balance from the packet's total chips.
        RefreshAllMoney(kPack_body.allPacketJetton);
    }

    /// <summary>
    /// For each position in changeArry, raises and shows the S-side slot if its value appears
    /// anywhere in sendList. If no match is found by the last sendList entry and changeArry has at
    /// most six items, the slot is lowered to -26 and its card is tinted gray. A match on the last
    /// entry breaks out before that check, so that card is not dimmed. An empty sendList leaves
    /// every slot unchanged.
    /// </summary>
    void ShowHoldCard(int[] changeArry, int[] sendList)
    {
        for (int i = 0; i < changeArry.Length; i++)
        {
            for (int j = 0; j < sendList.Length; j++)
            {
                if (changeArry[i] == sendList[j])
                {
                    fiveHoldS[i].transform.GetComponent<RectTransform>()
                            .anchoredPosition = new Vector2(fiveHoldS[i].transform.GetComponent<RectTransform>().anchoredPosition.x, -10);
                    fiveHoldS[i].GetComponent<Image>().enabled = true;
                    break;
                }

                if (j == sendList.Length - 1 && changeArry.Length < 5 + 1)
                {
                    fiveHoldS[i].transform.GetComponent<RectTransform>()
                            .anchoredPosition = new Vector2(fiveHoldS[i].transform.GetComponent<RectTransform>().anchoredPosition.x, -26);
                    fiveHoldS[i].transform.Find("poker").GetComponent<Image>().color = new Color(0.57f, 0.57f, 0.57f, 1);
                }
            }
        }
    }

    #region Page Btn Event

    /// <summary>
    /// Opens or closes the S-side bet list based on openOdd. It animates the list's height over 0.2
    /// seconds and flips the arrow to match.
    /// </summary>
    private void OnClickOdds()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetPokerSFX(
                SFXPoker.FivePoker_CLICK));
        if (!openOdd)
        {
            oddsScrollS.SetActive(true);
            // If the bet count times 60 exceeds 565, the height is capped at 565; otherwise it is
            // the count times 90. With 5 bets, 300 is not above 565, so the height is 450. With 10
            // bets, 600 is above 565, so the height is 565.
            int num = Math.Ceiling((float)betArry.Count) * 60 > 565 ? 565 : (int)Math.Ceiling((float)betArry.Count) * 90;
            (oddsScrollS.transform as RectTransform).DOSizeDelta(new Vector2(200, num), 0.2f);
            openOdd = true;
            changeOddsS.transform.Find("UIarrow").localRotation = Quaternion.Euler(0, 0, 180);
        }
        else
        {
            (oddsScrollS.transform as RectTransform).DOSizeDelta(new Vector2(200, 0), 0.2f).OnComplete(HideOddsScrollS);
            openOdd = false;
            changeOddsS.transform.Find("UIarrow").localRotation = Quaternion.Euler(0, 0, 0);
        }
    }

    void StartJackpotEvent()
    {
        // Replays the jackpot start from the stored localStart and onlineStart values.
        SetJackpotStart(localStart, onlineStart);
    }

    void OpenReward()
    {
        // Runs only for a nonzero cardWinType. Type 12 uses a larger banner with the frame image
        // hidden, and every other type uses the wide framed banner.
        if (cardWinType != 0)
        {
            winCardTypeS.transform.Find("WIN").GetComponent<Image>().sprite = txtType[cardWinType];
            if (cardWinType == 12)
            {
                winCardTypeS.GetComponent<Image>().enabled = false;
                winCardTypeS.transform.Find("WIN").GetComponent<RectTransform>().sizeDelta = new Vector2(805, 212);
            }
            else
            {
                winCardTypeS.GetComponent<Image>().enabled = true;
                winCardTypeS.transform.Find("WIN").GetComponent<RectTransform>().sizeDelta = new Vector2(1043, 133);
            }

            // The payout row at cardWinType - 1 gets its outlines and marker only while isDeal is
            // false. cardWinType must therefore lie between 1 and the number of payout rows.
            cardTypeOddsS[cardWinType - 1].transform.Find("name").GetComponent<Outline>().enabled = !isDeal;
            cardTypeOddsS[cardWinType - 1].transform.Find("num").GetComponent<Outline>().enabled = !isDeal;
            cardTypeOddsS[cardWinType - 1].transform.Find("Image").gameObject.SetActive(!isDeal);
        }
    }

    private bool ProcessNeedRevertGame(int processSeqNumber)
    {
        Debug.LogError("ISEQ:" + processSeqNumber + ":" + mLogicSeq);
        // Accepts processSeqNumber when it equals the stored sequence or is up to two ahead of it.
        // For example, with mLogicSeq at 5, the values 5, 6 and 7 are stored and false is
        // returned. Any other value sets mLogicSeq to -1, schedules the reconnect two seconds
        // ahead of real time, starts it, and returns true.
        if (mLogicSeq != processSeqNumber && mLogicSeq != processSeqNumber - 1 && mLogicSeq != processSeqNumber - 2)
        {
            Debug.LogError("ProcessNeedRevertGame:" + processSeqNumber + ":" + mLogicSeq);
            mLogicSeq = -1;
            NetWorkManager.SetReconnectTime(Time.realtimeSinceStartup + 2f);
            NetWorkManager.Reconnect();
            return true;
        }
        mLogicSeq = processSeqNumber;
        return false;
    }

    private void InitChangeOdds()
    {
        // Builds one button for each bet in both lists, in betArry order, and labels and names
        // each button with its bet value.
        for (int i = 0; i < betArry.Count; i++)
        {
            // A per-iteration copy, so each click closure passes its own index rather than the
            // final loop value.
            int index = i;
            GameObject startChangeOdds = GameObject.Instantiate(betOddsPerfbe);
            GameObject overChangeOdds = GameObject.Instantiate(betOddsPerfbeS);
            startChangeOdds.transform.SetParent(oddsContainer.transform);
            startChangeOdds.transform.localPosition = new Vector3(0, 0, 0);
            startChangeOdds.transform.localScale = new Vector3(1, 1, 0);
            startChangeOdds.SetActive(true);
            startChangeOdds.transform.Find("Text").GetComponent<Text>().text = betArry[index].ToString();
            startChangeOdds.name = betArry[index].ToString();

            overChangeOdds.transform.SetParent(oddsContainerS.transform);
            overChangeOdds.transform.localPosition = new Vector3(0, 0, 0);
            overChangeOdds.transform.localScale = new Vector3(1, 1, 0);
            overChangeOdds.SetActive(true);
            overChangeOdds.transform.Find("Text").GetComponent<Text>().text = betArry[index].ToString();
            overChangeOdds.name = betArry[index].ToString();
            startChangeOdds.GetComponent<Button>().onClick.AddListener(() =>
            {
                StartChangeOdds(index);
            });
            overChangeOdds.GetComponent<Button>().onClick.AddListener(() =>
            {
                OverChangeOdds(index);
            });
            // Rows with an even index get a faint white tint, which gives the lists alternating
            // row shading.
            if (index % 2 == 0)
            {
                startChangeOdds.GetComponent<Image>().color = new Color(1, 1, 1, 0.1f);
                overChangeOdds.GetComponent<Image>().color = new Color(1, 1, 1, 0.1f);
                startChangeOdds.GetComponent<Image>().color = new Color(1, 1, 1, 0.1f);
                overChangeOdds.GetComponent<Image>().color = new Color(1, 1, 1, 0.1f);
            }
        }
    }

    private void OverChangeOdds(int index)
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetPokerSFX(
                SFXPoker.FivePoker_GAME_coinend));

        // Stores the bet chosen from the S-side list and writes it to both bet labels. Setting
        // openOdd to true makes OnClickChangeOddsS take its closing branch, which collapses the
        // list.
        myOdds = betArry[index];
        changeOdds.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
        changeOddsS.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
        openOdd = true;
        OnClickChangeOddsS();
    }

    void PRS_GambleSelect(JokerPokerProto.SC_SUBS_GAMBLE_SELECT kPack_body)
    {
        Debug.Log("接收Gamble选择的结果+++++++++++++");
        // Acts only while a gamble view exists. It stores the gamble amount before handing the
        // packet to that view.
        if (mGamble != null)
        {
            UIGame30Gamble gamble = mGamble.GetComponent<UIGame30Gamble>();
            myGambleCount = kPack_body.GambleAmount;
            gamble.ShowSelectResult(kPack_body);
        }
    }

    private void StartChangeOdds(int index)
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetPokerSFX(
                SFXPoker.FivePoker_GAME_coinend));

        // Does the same selection as OverChangeOdds but finishes through OnClickChangeOdds, which
        // handles the plain-side list.
        myOdds = betArry[index];
        changeOdds.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
        changeOddsS.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
        openOdd = true;
        OnClickChangeOdds();
    }

    private void OnClickDealOrDraw()
    {
        // Before a deal (isDeal false), a bet larger than the balance only shows a tip and sends
        // nothing.
        if (!isDeal && myMoney < myOdds)
        {
            string tip = LocManager.GetInstance().GetText(LocKey.KEY_GAME5POKER_BALANCENT);
            ShowTip(tip);
            return;
        }

        animMask.SetActive(true);
        animMaskS.SetActive(true);
        // The logic sequence advances once per request, on both the start path and the hold path,
        // before anything is sent.
        mLogicSeq++;
        if (!isDeal)
        {
            Debug.Log("发送游戏开始");
            // An open bet list is collapsed before the start request goes out.
            if (openOdd)
            {
                (oddsScroll.transform as RectTransform).DOSizeDelta(new Vector2(143, 0), 0.2f);
                openOdd = false;
            }

            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetPokerSFX(
                    SFXPoker.FivePoker_GAME_START));
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetPokerSFX(
                    SFXPoker.FivePoker_GAME_BET));
            string json = JsonUtility.ToJson(new JokerPokerProto.CS_SUBS_GAME_START() { iBet = myOdds });
            // Game message subcommand 1 carries the bet for a new hand.
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "30", 1, json);
        }
        else
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetPokerSFX(
                    SFXPoker.FivePoker_CLICK));
            JokerPokerProto.CS_SUBS_HOLD_CARD holdCard = new JokerPokerProto.CS_SUBS_HOLD_CARD();
            // The hold request carries the slot indices collected in myCard. Subcommand 2 is used
            // after a deal.
            holdCard.holdCardIndexList = myCard.ToArray();
            for (int i = 0; i < myCard.Count; i++)
            {
                Debug.Log("当前我Hold的牌为" + myCard[i]);
            }

            Debug.Log("一共Hold了" + myCard.Count);
            string json = JsonUtility.ToJson(holdCard);
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "30", 2, json);
        }
    }

    private void ShowCardBack(bool show)
    {
        // Shows or hides the back face on all five plain-side slots.
        for (int i = 0; i < 5; i++)
        {
            fiveHold[i].transform.Find("Card_back").gameObject.SetActive(show);
        }
    }

    private void OnClickChangeOddsS()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetPokerSFX(
                SFXPoker.FivePoker_CLICK));
        // Works the same toggle as OnClickOdds, but returns early after the closing branch.
        if (openOdd)
        {
            (oddsScrollS.transform as RectTransform).DOSizeDelta(new Vector2(200, 0), 0.2f).OnComplete(HideOddsScrollS);
            openOdd = false;
            changeOddsS.transform.Find("UIarrow").localRotation = Quaternion.Euler(0, 0, 0);
            return;
        }

        oddsScrollS.SetActive(true);
        int height = Math.Ceiling((float)betArry.Count) * 60 > 565 ? 565 : (int)Math.Ceiling((float)betArry.Count) * 90;
        (oddsScrollS.transform as RectTransform).DOSizeDelta(new Vector2(200, height), 0.2f);
        openOdd = true;
        changeOddsS.transform.Find("UIarrow").localRotation = Quaternion.Euler(0, 0, 180);
    }

    //游戏进程相关
    void PRS_GameStart(JokerPokerProto.SC_SUBS_GAME_START kPack_body)
    {
        Debug.Log("游戏开始++++接收第一次卡牌++++++++");
        // Kills and forgets any count-up tweens left from earlier rounds before the balance is
        // animated again below.
        if (mCountJumpTweenLst != null)
        {
            mCountJumpTweenLst.ForEach((t) =>
            {
                t.Kill();
            });
            mCountJumpTweenLst.Clear();
        }


        //***游戏***layoutStuts
        changeOdds.transform.parent.Find("TextNum").GetComponent<Text>().text = kPack_body.iBet.ToString();
        changeOddsS.transform.parent.Find("TextNum").GetComponent<Text>().text = kPack_body.iBet.ToString();
        // Applies the new round. The bet and balance come from the packet, the win resets to 0,
        // and isDeal becomes true, so the next Deal/Draw click sends holds.
        mGameState = GameState.Gaming;
        isDeal = true;
        myWinCoin = 0;
        myOdds = kPack_body.iBet;
        myMoney = kPack_body.allPacketJetton;
        mCardR = true;

        BigBouns.gameObject.SetActive(false);
        btnGmable.gameObject.SetActive(false);
        changeTitle.SetActive(true);
        changeTitleS.SetActive(true);

        winCardType.SetActive(false);
        RefreshOddsNum();
        // Restores full brightness on every card in both sets, undoing the gray tint ShowHoldCard
        // gives unheld cards.
        for (int i = 0; i < 5; i++)
        {
            fiveHold[i].transform.Find("poker").GetComponent<Image>().color = new Color(1, 1, 1, 1);
            fiveHoldS[i].transform.Find("poker").GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }

        ShowAllHolds(false);
        ShowCardBack(false);
        ClearHoldCard();
        SetHoldCardBacks(true);
        ResetHold();


        // The chip sound plays only for the seated player, not for audience members.
        if (state == SeatRole.mePlayer)
        {
            SoundManager.GetInstance()
                    .playSoundBasedOnVolume(LocManager.GetInstance().GetPokerSFX(
                            SFXPoker.FivePoker_CHIPS_FLY));
        }

        JumpScore(myMoney, textMoney, true, false, 0f, -1f);

        // A periode of 0 hides the round number labels.
        roomP.transform.parent.gameObject.SetActive(kPack_body.periode == 0 ? false : true);
        roomPS.transform.parent.gameObject.SetActive(kPack_body.periode == 0 ? false : true);
        roomP.text = kPack_body.periode.ToString();
        roomPS.text = kPack_body.periode.ToString();

        // cardRot is false only on the first start after InitRoomInfo, so the fruit selector is
        // reset and refreshed once. The reveal coroutines receive cardRot before it is set to true
        // below.
        if (!cardRot)
        {
            UIGame30SitchFruits.GetInstance().cancelSelect();
            UIGame30SitchFruits.GetInstance().refreshImage(kPack_body.cardList);
        }

        // judge5joker ends true only when every card is 66. The first other code sets it false and
        // stops the loop. An empty card list leaves it unchanged.
        for (int i = 0; i < kPack_body.cardList.Length; i++)
        {
            if (kPack_body.cardList[i] == 66)
            {
                judge5joker = true;
            }
            else
            {
                judge5joker = false;
                break;
            }
        }

        StartCoroutine(CardRevealRoutine(cardRot, kPack_body.cardList));
        StartCoroutine(CardRevealRoutineS(cardRot, kPack_body.cardList));
        StartCoroutine(DealOrDrawRoutine());
        cardRot = true;

        //***游戏***上面状态栏
        SetFivePotValue((int)kPack_body.localJackpotScore, (int)kPack_body.onlineJackpotScore);
        SetJackpotStart((int)kPack_body.localJackpotScore, (int)kPack_body.onlineJackpotScore);
        BigBounsS.gameObject.SetActive(false);
        btnGmableS.gameObject.SetActive(false);
        changeTitleS.SetActive(true);
        winCardTypeS.SetActive(false);
        RefreshOddsNum();
        StartCoroutine(DealOrDrawRoutineS(true));
        ClearCursor(false);
        ControlCardState(false);
        OpenReward();
        ControlDealMask(true);

        JumpScore(myMoney, textMoneyS, true, false, 0f, -1f);
        roomPS.text = kPack_body.periode.ToString();
    }


    #endregion

    /// <summary>
    /// Formats gold for a label. Animated values are zero-padded to nine digits, so 1234 becomes
    /// 000001234. Winning values use CoinFormat.Grouped, and all others are plain digits. isAni
    /// takes precedence over isWin. A non-empty precentArry routes the text through SetLabelText
    /// instead of assigning it directly.
    /// </summary>
    void RefreshMoney(long gold, Text text, bool isWin, bool isAni, string[] precentArry)
    {
        string str = "";
        if (isAni)
        {
            str = gold.ToString().PadLeft(9, '0');
        }
        else if (isWin)
        {
            str = CoinFormat.Grouped(gold);
        }
        else
        {
            str = gold.ToString();
        }

        if (precentArry != null && precentArry.Length > 0)
        {
            SetLabelText(precentArry, text, str);
        }
        else
        {
            text.text = str;
        }
    }

    internal void PlayCardTypeAudio(int cardType)
    {
        // Type 0 returns at once. Only types 8 to 12 have a clip; any other type plays nothing.
        if (cardType == 0) return;
        Debug.Log("当前游戏类型为：" + cardType);
        switch (cardType)
        {
            case 8:
                IsPlayAudio(m4kAudioClip);
                break;
            case 10:
                IsPlayAudio(m5kAudioClip);
                break;
            case 9:
                IsPlayAudio(mStrFlushAudioClip);
                break;
            case 11:
                IsPlayAudio(mRoyalFlushAudioClip);
                break;
            case 12:
                IsPlayAudio(mHappyRoyalAudioClip);
                break;
        }
    }

    private void OnEnable()
    {
        // Registers click handlers for both UI sets each time the component is enabled.
        lobby.onClick.AddListener(CheckExitToast);
        cashier.onClick.AddListener(OpenCashier);
        dealOrDrw.onClick.AddListener(OnClickDealOrDraw);
        btnGmable.onClick.AddListener(SendEnterGamble);
        saveBtn.onClick.AddListener(SaveScore);
        openRule.onClick.AddListener(OpenRule);
        openBtnMusic.onClick.AddListener(ToggleMusic);
        refreshCoin.onClick.AddListener(RefreshCoin);
        lobbyS.onClick.AddListener(CheckExitToast);
        cashierS.onClick.AddListener(OpenCashier);
        dealOrDrwS.onClick.AddListener(OnClickDealOrDraw);
        btnGmableS.onClick.AddListener(SendEnterGamble);
        saveBtnS.onClick.AddListener(SaveScore);
        openRuleS.onClick.AddListener(OpenRule);
        openBtnMusicS.onClick.AddListener(ToggleMusic);
        refreshCoinS.onClick.AddListener(RefreshCoin);
        for (int i = 0; i < cardArry.Length; i++)
        {
            // Card buttons pass i + 1, so SelectCard receives 1-based numbers. The five send slots
            // below pass 0-based indices to RemoveCard.
            int index = i + 1;
            cardArry[i].GetComponent<Button>().onClick.AddListener(() =>
            {
                SelectCard(index);
            });
        }

        for (int i = 0; i < 5; i++)
        {
            int index = i;
            clickCard[i].GetComponent<Button>().onClick.AddListener(() =>
            {
                RemoveCard(index);
            });
        }

        send.onClick.AddListener(DoGmSendMsg);
        openBtn.onClick.AddListener(ClickOpen);
        emptyBtn.onClick.AddListener(ClickOpen);
        closeBtn.onClick.AddListener(OnHideTestView);
    }

    private void InitRoomInfo()
    {
        // Builds the table from the stored room-enter body. Its private room data is JSON parsed
        // into TableInfo.
        ClientProto.SC_CMD_ROOM_ENTER_body roomEnter = LobbyManager.GetInstance().RoomEnterBody();
        ClientProto.FixRoomInfo roomInfo = roomEnter.roomInfo;
        JokerPokerProto.TableInfo tableInfo = JsonUtility.FromJson<JokerPokerProto.TableInfo>(roomInfo.fixRoomPrivate);
        var gameStatus = tableInfo.gameStatus;
        if (mCountJumpTweenLst != null)
        {
            mCountJumpTweenLst.ForEach((t) =>
            {
                t.Kill();
            });
            mCountJumpTweenLst.Clear();
        }

        // The sequence restarts from the server snapshot. Clearing cardRot makes the next game
        // start refresh the fruit selector.
        mLogicSeq = tableInfo.logicSeq;
        Debug.Log("当前我的心跳" + mLogicSeq);
        cardRot = false;
        curRoomType = tableInfo.roomType;
        // The local user counts as audience when the first member's id differs from the logged-in
        // account. Audience members lose the cashier, balance, deal and refresh controls. An empty
        // member list counts as a seated player.
        if (roomEnter.memberlist.Length != 0 && roomEnter.memberlist[0].id != LoginManager.GetInstance().mAccountBaseInfo.id)
        {
            Debug.Log("我是观众");
            cashier.gameObject.SetActive(false);
            textMoney.transform.parent.gameObject.SetActive(false);
            dealOrDrw.gameObject.SetActive(false);
            refreshCoin.gameObject.SetActive(false);
            viewMode.gameObject.SetActive(true);
            state = SeatRole.meAudience;
        }
        else
        {
            state = SeatRole.mePlayer;
            mGameState = GameState.GameEnd;
            viewMode.gameObject.SetActive(false);
            Debug.Log("我是玩家");
        }

        winCardType.SetActive(false);
        BigBouns.gameObject.SetActive(false);
        winRayol.SetActive(false);
        localStart = 0;
        onlineStart = 0;
        // betArry is filled in reverse, so its last entry is tableInfo.betArry[0]. That entry
        // becomes the default bet when betCnt is not positive, which requires at least one bet.
        for (int i = tableInfo.betArry.Length - 1; i >= 0; i--)
        {
            betArry.Add(tableInfo.betArry[i]);
        }

        InitChangeOdds();
        InitOdds(tableInfo.gameOddsList);
        if (tableInfo.betCnt > 0)
        {
            myOdds = tableInfo.betCnt;
        }
        else
        {
            myOdds = betArry[betArry.Count - 1];
        }

        // Each payout label shows the ratio times the current bet; for example, ratio 4 with a bet
        // of 50 shows 200. The loop runs over Ratio.Length, so both label arrays need at least
        // that many entries.
        for (int i = 0; i < Ratio.Length; i++)
        {
            cardTypeOdds[i].transform.Find("num").GetComponent<Text>().text = (Ratio[i] * myOdds) + "";
            cardTypeOddsS[i].transform.Find("num").GetComponent<Text>().text = (Ratio[i] * myOdds) + "";
        }

        changeOdds.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
        // A gameUniqueId of 0 hides the round label, just as a periode of 0 does in PRS_GameStart.
        roomP.transform.parent.gameObject.SetActive(tableInfo.gameUniqueId == 0 ? false : true);
        roomP.text = tableInfo.gameUniqueId.ToString();
        roomId.text = roomInfo.roomId.ToString();
        if (roomEnter.memberlist.Length > 0)
        {
            myPlayer.name = roomEnter.memberlist[0].name;
            myPlayer.jetton = roomEnter.memberlist[0].jetton;
            myPlayer.icon = roomEnter.memberlist[0].icon;
            textName.text = roomEnter.memberlist[0].name;
            myMoney = roomEnter.memberlist[0].jetton;
            // icon must hold an integer string, because int.Parse throws otherwise.
            headImg.sprite = PageManager.baz(int.Parse(myPlayer.icon));
        }

        textMoney.text = CoinFormat.Grouped(myMoney);
        animMask.SetActive(false);
        animMaskS.SetActive(false);
        SetFivePotValue((int)tableInfo.localJackpotScore, (int)tableInfo.onlineJackpotScore);
        SetJackpotStart((int)tableInfo.localJackpotScore, (int)tableInfo.onlineJackpotScore);
        ShowAllHolds(false);
        SetODClickBtn(false);
        SetHoldClick(true);
        ShowCardBack(true);
        RefreshOddsNum();
        dealOrDrw.transform.Find("Image").GetComponent<Image>().sprite = dealOrDraw[0];
        // Stops coroutines left from any earlier round before OnSCTableInfo applies the snapshot's
        // game status.
        StopAllCoroutines();
        // A reset flag in the snapshot clears any selection in the fruit selector.
        if (tableInfo.bIsReset)
        {
            UIGame30SitchFruits.GetInstance().cancelSelect();
        }

        OnSCTableInfo(tableInfo, gameStatus);
    }

    private void SetHoldClick(bool enable)
    {
        // When enable is true and the user is a seated player, adds a hold listener to each slot
        // and to its extra button. Otherwise it clears all their listeners, so audience members
        // never get hold clicks.
        for (int i = 0; i < fiveHold.Length; i++)
        {
            if (enable && state == SeatRole.mePlayer)
            {
                int index = i;
                fiveHold[i].onClick.AddListener(() =>
                {
                    holdCard(index);
                });
                fiveHoldBtn[i].onClick.AddListener(() =>
                {
                    holdCard(index);
                });
            }
            else
            {
                fiveHold[i].onClick.RemoveAllListeners();
                fiveHoldBtn[i].onClick.RemoveAllListeners();
            }
        }
    }
}
