/*
 * Drives a five-card poker table screen. Server game events arrive through OnCallBack (registered
 * in handleRegistorCallBack) or HandleGameMessage. An event is dropped when ProcessNeedRevertGame
 * rejects its logicSeq; otherwise its subCmd routes it to the deal, result, gamble, balance or
 * jackpot handler. After a reconnect, OnCallbackDisConnect decides whether a refresh is needed,
 * and ReciveInfo rebuilds the table from the JSON snapshots in TableInfo according to the saved
 * game status. Shared fields link the steps: myCard holds held card positions, myOdds and
 * myWinCoin the bet and win, cardWinType the winning hand row, mCardR whether a live result was
 * shown, and localStart and onlineStart the last jackpot values. Most visual changes are made
 * twice, to an object and to its S-suffixed twin, and a card-picking panel builds a hand in
 * sendCard.
 */
using ClientProto;
using JokerPokerProto;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class UIGame30Root : MonoBehaviour {
    /// <summary>
    /// Only subCmds 1, 2, 12, 13 and 18 carry a logicSeq that is checked. When
    /// ProcessNeedRevertGame returns true the event is dropped before dispatch, while every other
    /// subCmd always reaches the second switch. OnCallBack repeats the same routing.
    /// </summary>
    void HandleGameMessage(int cmd, object body) {
        JokerPokerEvent rRet = (JokerPokerEvent)body;
        bool bIsBack = false;
        switch (rRet.subCmd) {
            case 1: bIsBack = ProcessNeedRevertGame(rRet.gameStart.logicSeq); break;
            case 2: bIsBack = ProcessNeedRevertGame(rRet.holdCard.logicSeq); break;
            case 12: bIsBack = ProcessNeedRevertGame(rRet.gambleSelectStart.logicSeq); break;
            case 13: bIsBack = ProcessNeedRevertGame(rRet.gambleSelect.logicSeq); break;
            case 18: bIsBack = ProcessNeedRevertGame(rRet.refreshBalance.logicSeq); break;
            default: break;
        }
        if (bIsBack) {
            return;
        }
        // Subcommand 19 is the id SendJokerpotScore sends, and events with it hand their jackpot
        // payload to ProcessJackpotRefresh; unknown subCmds are ignored.
        switch (rRet.subCmd) {
            case 1: PRS_GameStart(rRet.gameStart); break;
            case 2: onRecv_Result(rRet.holdCard); break;
            case 12: on_SC_SUBS_GAMBLE_SELECT_START(rRet.gambleSelectStart); break;
            case 13: PRS_GambleSelect(rRet.gambleSelect); break;
            case 14: GambleCloseOnCallBack(); break;
            case 8: on_SC_LEAVE(rRet.leave); break;
            case 16: on_SC_SUBS_GM_MESSAGE(rRet.gmMessage); break;
            case 17: OnReceiveSaveCoin(); break;
            case 18: on_SC_REFLASH_BALANCE(rRet.refreshBalance); break;
            case 19: ProcessJackpotRefresh(rRet.jackpot); break;
            default: break;
        }
    }

    /// <summary>
    /// Reapplies the cached localStart and onlineStart through SetFivePotValue, so the jackpot
    /// display shows the values last set without waiting for a server refresh.
    /// </summary>
    void OnLandscapeToPortrait()//切换横竖版
    {
        Debug.Log("切换到横版了 当前的本地大奖为: " + localStart + " 在线大奖为：" + onlineStart);
        //系统大奖刷新
        SetFivePotValue(localStart, onlineStart);
    }

    /// <summary>
    /// Closes the page PageManager.vv, the same page id that ReciveInfo opens into mGamble when it
    /// restores a gamble in progress.
    /// </summary>
    void GambleCloseOnCallBack() {
        Debug.Log("接收Gamble关闭+++++++++++++");
        PageManager.bas(PageManager.vv);
    }

    /// <summary>
    /// Returns at once when the lobby holds no room-enter body. Otherwise it may skip the refresh
    /// (see below); if not, it stops the harmony audio and then runs HandleUpdateRoomEvent before
    /// HandleIndivEnterRoomEvent.
    /// </summary>
    void OnCallbackDisConnect(int cmd, object body) {
        SC_CMD_ROOM_ENTER_body gameObj = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        if (gameObj == null) {
            return;
        }
        FixRoomInfo info = gameObj.roomInfo;
        TableInfo tableInfo = JsonUtility.FromJson<TableInfo>(info.fixRoomPrivate);
        // A saved logicSeq of 0 never counts as a match, so such a table always refreshes. For
        // example, a reconnect with saved 42 and mLogicSeq 42 returns here, while 0 and 0 falls
        // through to the refresh.
        if (gameObj.isReconnect && tableInfo.logicSeq != 0 && tableInfo.logicSeq == mLogicSeq) {
            return;
        }
        Debug.Log("断线重连");
        Singleton<SoundManager>.GetInstance().stopHarmonyAudio();
        HandleUpdateRoomEvent();
        HandleIndivEnterRoomEvent();
    }

    /// <summary>
    /// Animates textMoney from myMoney to myMoney + score, so a 500 win with myMoney 1000 counts up
    /// to 1500. Types 1 and 2 play different sounds but start the same SetOnlineBouns coroutine on
    /// both winBigBouns and winBigBounsS. Any other type only logs.
    /// </summary>
    void GotGetOnlineJokerInfo(int iWinType, long score, long onlineScore, long localScore) {
        JumpScore(myMoney + score, textMoney, true, false, 0f, -1f);
        Debug.Log("当前触发大奖的钱数为:+" + score);
        Debug.Log("当前我的钱为: " + myMoney);
        switch (iWinType) {
            case 1:
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPokerSFX(SFXPoker.FivePoker_Fulsh));
                StartCoroutine(winBigBouns.SetOnlineBouns(score.ToString()));
                StartCoroutine(winBigBounsS.SetOnlineBouns(score.ToString()));
                break;
            case 2:
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPokerSFX(SFXPoker.FivePoker_Bouns));
                StartCoroutine(winBigBouns.SetOnlineBouns(score.ToString()));
                StartCoroutine(winBigBounsS.SetOnlineBouns(score.ToString()));
                break;
            default:
                Debug.Log("当前奖励没有任何触发大奖 奖励类型为 " + iWinType);
                break;
        }
    }

    /// <summary>
    /// Runs when the bonus animation finishes. It plays the coin-end sound, then starts and ends an
    /// odds change at the last index of betArry (Count - 1). openOdd is set before
    /// OnClickChangeOddsS runs, so that call sees the new flag value.
    /// </summary>
    private void BounsPlayEnd() {
        //开启竞猜
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPokerSFX(SFXPoker.FivePoker_GAME_coinend));
        StartChangeOdds(betArry.Count - 1);
        OverChangeOdds(betArry.Count - 1);
        openOdd = true;
        OnClickChangeOddsS();

    }

    /// <summary>
    /// Opens the message box page with OK and cancel buttons and passes OPenBiWhe as the callback.
    /// If the page has no UIMessageBoxPage component, nothing is shown.
    /// </summary>
    void OnClickExchange() {
        GameObject pageObj = PageManager.bax(PageManager.zt(), false);
        UIMessageBoxPage messageBox = pageObj.GetComponent<UIMessageBoxPage>();
        if (messageBox != null) {
            messageBox.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BACKPAGE_BACK_MAKESURE), OPenBiWhe);
        }

    }

    /// <summary>
    /// Stores this component in _instance; a later call from another instance replaces it.
    /// </summary>
    void SetInstance() {
        _instance = this;
    }


    /// <summary>
    /// Handles the hold-card result that ends a round. Gamble options are rebuilt from scratch and
    /// the held positions from clientHoldSeq are marked on both card rows. All hold and deal
    /// controls are then locked and the card reveal coroutines start. mCardR becomes true, which
    /// makes HaveOpenHelp return false.
    /// </summary>
    void onRecv_Result(SC_SUBS_HOLD_CARD gameResult) {
        Debug.Log("接收第二次卡牌+++++同时游戏结束++++++++");
        // A fresh list drops the gamble options of the previous round, even when this result
        // carries none.
        myPlayer.canZhuanZhuanList = new List<int>();
        myPlayer.allpacketJetton = gameResult.allPacketJetton;
        mGameState = GameState.GameEnd;

        // clientHoldSeq values are card positions that index fiveHold and fiveHoldS, so each must
        // be in 0 to 4. When the array is empty, myCard keeps its previous contents.
        if (gameResult.clientHoldSeq.Length > 0) {
            myCard.Clear();
            for (int i = 0; i < gameResult.clientHoldSeq.Length; i++) {
                myCard.Add(gameResult.clientHoldSeq[i]);
                fiveHold[gameResult.clientHoldSeq[i]].transform.Find("ImageC").gameObject.SetActive(true);
                fiveHoldS[gameResult.clientHoldSeq[i]].transform.Find("ImageC").gameObject.SetActive(true);
            }
        }
        isDeal = false;
        changeTitle.SetActive(false);
        changeTitleS.SetActive(false);
        myOdds = gameResult.iBet;
        mCardR = true;
        // gambleButton may be null or empty for a losing hand; both leave canZhuanZhuanList empty.
        if (gameResult.gambleButton != null && gameResult.gambleButton.Length > 0) {
            for (int j = 0; j < gameResult.gambleButton.Length; j++) {
                myPlayer.canZhuanZhuanList.Add(gameResult.gambleButton[j]);
            }
        }

        SetHoldClick(false);
        ShowCardBack(true);
        FiveHoldBtn(false);

        StartCoroutine(CardRevealRoutine(cardRot, gameResult.cardList));
        SetODClickBtn(false);
        SetOddsButtons(true);

        ControlFullELse(false);
        StartCoroutine(CardRevealRoutineS(cardRot, gameResult.cardList));

        // A positive iWinScore takes the win path. CancelInvoke stops any pending invocation of
        // SendJokerpotScore scheduled by name, cardWinType is stored, and the prize coroutines
        // start on both layouts. A zero or negative score only runs the mask routines.
        if (gameResult.iWinScore > 0) {//
            myWinCoin = gameResult.iWinScore;
            Debug.Log("我赢钱了");
            CancelInvoke("SendJokerpotScore");
            cardWinType = gameResult.winCardType;
            StartCoroutine(BigPrizeRoutine(gameResult));
            StartCoroutine(BigPrizeRoutineS(gameResult));
        } else {
            Debug.Log("我输钱了");
            StartCoroutine(MaskShowRoutine(false));
            StartCoroutine(MaskShowRoutineS(false));
        }


    }

    /// <summary>
    /// Resets the card-picking panel. It clears sendCard, restores the label prefixes, and puts
    /// placeholder btnCirlImag[0] in each of the five chosen slots and btnCirlImag[1] in each
    /// received slot.
    /// </summary>
    void OnclickReset() {
        testObj.SetActive(true);

        sendTxt.text = "Send : ";
        reciveTxt.text = "RECIVE : /n";
        cardTypeTxt.text = "CardType : /n";
        sendCard.Clear();

        winCardType.SetActive(false);
        for (int i = 0; i < 5; i++) {
            clickCard[i].sprite = btnCirlImag[0];
            reciveCard[i].sprite = btnCirlImag[1];
        }
    }

    /// <summary>
    /// For each position i in cardColorArry, a value found in reciveCardIndex raises fiveHoldS[i]
    /// to y -10 and enables its Image. A value with no match drops it to y -26 and tints its poker
    /// image grey (0.57). Positions come from cardColorArry, so it must not be longer than
    /// fiveHoldS.
    /// </summary>
    void CardColorgray(int[] cardColorArry, int[] reciveCardIndex) {

        for (int i = 0; i < cardColorArry.Length; i++) {
            for (int j = 0; j < reciveCardIndex.Length; j++) {
                if (cardColorArry[i] == reciveCardIndex[j]) {
                    fiveHoldS[i].transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(fiveHoldS[i].transform.GetComponent<RectTransform>().anchoredPosition.x, -10f);
                    fiveHoldS[i].GetComponent<Image>().enabled = true;
                    break;
                }
                // The no-match branch runs only after the last comparison and only when
                // cardColorArry has fewer than six entries. With an empty reciveCardIndex the
                // inner loop never runs and nothing changes.
                if (j == reciveCardIndex.Length - 1 && cardColorArry.Length < 6) {
                    fiveHoldS[i].transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(fiveHoldS[i].transform.GetComponent<RectTransform>().anchoredPosition.x, -26f);
                    fiveHoldS[i].transform.Find("poker").GetComponent<Image>().color = new Color(0.57f, 0.57f, 0.57f, 1f);
                }

            }
        }


    }

    /// <summary>
    /// Removes the entry at index a when it exists; an out-of-range a removes nothing. It then
    /// redraws all five slots: filled slots show their card and the rest get the btnCirlImag[0]
    /// placeholder. If sendCard is already empty, it returns before touching the display.
    /// </summary>
    void RemoveCard(int a) {
        if (sendCard.Count == 0) return;
        if (sendCard.Count > a) {
            sendCard.RemoveAt(a);
        }
        string str = null;
        for (int i = 0; i < 5; i++) {
            if (i < sendCard.Count) {
                if (sendCard[i] == 66) {
                    clickCard[i].sprite = smlCard[52];
                } else {
                    // Reverses the encoding made in SelectCard: 17 gives 17/16*13 + 17%16 - 1 = 13
                    // + 1 - 1 = 13, so smlCard[13]. The value 66 is handled above with
                    // smlCard[52].
                    clickCard[i].sprite = smlCard[sendCard[i] / 16 * 13 + sendCard[i] % 16 - 1];
                }

                str += " " + sendCard[i];
            } else {
                clickCard[i].sprite = btnCirlImag[0];
            }
        }
        sendTxt.text = "Send : /n" + str;
    }

    /// <summary>
    /// Sends subcommand 19 for "30" with a game-start body whose iBet is 0; events that come back
    /// with subCmd 19 are routed to ProcessJackpotRefresh.
    /// </summary>
    void SendJokerpotScore() {
        Debug.Log("发送查询jokerpot的消息");
        string retJson = JsonUtility.ToJson(new CS_SUBS_GAME_START() {
            iBet = 0  //随便填一个就行了
        });
        PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, "30", 19, retJson);
    }

    /// <summary>
    /// Joins every element of path except the last with no separator, then appends ": " and
    /// content. path {"A","B","C"} with content "5" gives "AB: 5". A single element shows content
    /// alone, and an empty array gives ": 5".
    /// </summary>
    void ShowMoney(string[] path, Text text, string content) {

        if (path.Length != 1) {
            text.text = string.Empty;
            for (int i = 0; i < path.Length - 1; i++) {
                text.text += path[i];
            }
            text.text = text.text + ": " + content;
        } else {
            text.text = content;
        }
    }


    /// <summary>
    /// Reads audio.name first, so a null clip throws before anything plays. When
    /// IsPlayBGEffectSound is set, the background sound is paused. The clip then replaces whatever
    /// mEffectAudioSource was playing.
    /// </summary>
    void IsPlayAudio(AudioClip audio) {
        Debug.Log("当前音乐名称： " + audio.name);
        if (IsPlayBGEffectSound == true) {
            Singleton<SoundManager>.GetInstance().SetPause();
        }
        mEffectAudioSource.clip = audio;
        mEffectAudioSource.Play();
    }

    //进入游戏的时候 判断当前游戏的状态
    void ReciveInfo(TableInfo gameSceneInfo, gameStatus state) {
        // Each restore case parses the saved string twice: first as SC_CMD_GAME_MESSAGE, then its
        // body.privatedata as the payload type. recive and nextDeal start as empty objects, so
        // paths that skip parsing still hold non-null values.
        SC_SUBS_HOLD_CARD recive = new SC_SUBS_HOLD_CARD();
        SC_SUBS_HOLD_CARD nextDeal = new SC_SUBS_HOLD_CARD();
        switch (state) {
            case gameStatus.enGameState_Init:
                //初始化桌子信息
                Debug.Log("此时游戏应该是在初始状态");
                // Only a non-empty saved hold message restores a finished hand; otherwise the
                // table returns to its start view through switchTab.
                if (gameSceneInfo.mLastHoldMsg != string.Empty) {
                    SC_CMD_GAME_MESSAGE jsonToBean = JsonUtility.FromJson<SC_CMD_GAME_MESSAGE>(gameSceneInfo.mLastHoldMsg);
                    recive = JsonUtility.FromJson<SC_SUBS_HOLD_CARD>(jsonToBean.body.privatedata);
                    //如果当前的手牌类型为0 表示是进来显示规则页面状态的
                    if (recive.cardList == null || recive.cardList.Length == 0) {
                        Debug.Log("当前断线重连没有 收到卡牌信息 显示初始卡牌动画");
                        UIGame30SitchFruits.GetInstance().switchTab();
                        return;
                    }
                    cardRot = true;
                    myOdds = recive.iBet;
                    myWinCoin = recive.iWinScore;
                    int[] card = new int[recive.cardList.Length];
                    for (int i = 0; i < recive.cardList.Length; i++) {
                        card[i] = recive.cardList[i];
                    }
                    // This log reads card[0], card[1] and card[4], so the saved hand must hold at
                    // least five cards for the restore to continue.
                    Debug.Log("当前卡牌的长度" + card.Length + "第一个：" + card[0] + "第二个" + card[1] + "最后一个" + card[4]);
                    // The period label's parent is shown only for a non-zero periode.
                    roomP.transform.parent.gameObject.SetActive(recive.periode == 0 ? false : true);
                    roomP.text = recive.periode.ToString();
                    changeOdds.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
                    changeTitle.SetActive(false);
                    changeTitleS.SetActive(false);
                    FiveHoldBtn(false);
                    SetODClickBtn(false);
                    SetHoldClick(false);
                    // Jackpot values arrive as longs and are cast to int before SetFivePotValue
                    // caches them and SetJackpotStart receives them.
                    SetFivePotValue((int)(recive.localJackpotScore), (int)(recive.onlineJackpotScore));
                    SetJackpotStart((int)(recive.localJackpotScore), (int)(recive.onlineJackpotScore));
                    //设置卡牌界面
                    UIGame30SitchFruits.GetInstance().refreshImage(card);
                    // Setting mCardR to false makes HaveOpenHelp return true after a restore, the
                    // opposite of a live result in onRecv_Result.
                    mCardR = false;
                    // Here a win is detected from a non-empty gambleButton list, not from
                    // iWinScore as in onRecv_Result.
                    if (recive.gambleButton != null && recive.gambleButton.Length > 0) {
                        Debug.Log("我赢钱了");
                        cardWinType = recive.winCardType;
                        ShowWinCardType();
                        MarkHeldCards(recive.cardList, recive.winCardList);
                        winCardType.SetActive(true);
                        winCardTypeS.SetActive(true);
                    } else {
                        Debug.Log("我输钱了  HHHHHHHH" + mCardR);
                        StartCoroutine(MaskShowRoutine(false));
                    }
                    // This indexes by winCardType - 1, so a losing hand (winCardType 0) has no
                    // row and is skipped.
                    if (recive.winCardType > 0) {
                        cardTypeOdds[recive.winCardType - 1].transform.Find("num").GetComponent<Text>().text = "0";
                        cardTypeOddsS[recive.winCardType - 1].transform.Find("num").GetComponent<Text>().text = "0";
                    }
                } else {  //各不相等应该是重连方式

                    UIGame30SitchFruits.GetInstance().switchTab();
                    return;
                }

                break;
            case gameStatus.enGameState_In_DRAW:  //重连之后应该是发牌阶段 可以发送卡牌或者兑换互动
                // Restores a hand still in the draw phase. The last game-start message supplies
                // the bet and period, and Draw_Scene from sceneInfo supplies the cards. Hold and
                // deal controls are re-enabled so cards can be picked to keep.
                mGameState = GameState.Gaming;

                SC_SUBS_GAME_START GameStart = new SC_SUBS_GAME_START();
                // With no saved game-start message, GameStart keeps its defaults, so myOdds
                // becomes 0 and the period label is hidden.
                if (gameSceneInfo.lastSubMessage != string.Empty) {
                    SC_CMD_GAME_MESSAGE jsonToBean = JsonUtility.FromJson<SC_CMD_GAME_MESSAGE>(gameSceneInfo.lastSubMessage);
                    GameStart = JsonUtility.FromJson<SC_SUBS_GAME_START>(jsonToBean.body.privatedata);
                }
                Draw_Scene Draw_Scene = JsonUtility.FromJson<Draw_Scene>(gameSceneInfo.sceneInfo);
                isDeal = true;
                cardRot = true;
                myOdds = GameStart.iBet;
                // card1 always has five slots; a Draw_Scene list with more entries throws on copy,
                // and a shorter one leaves trailing zeros.
                int[] card1 = new int[5];
                for (int i = 0; i < Draw_Scene.cardList.Length; i++) {
                    card1[i] = Draw_Scene.cardList[i];
                }
                Debug.Log("当前卡牌的长度" + card1.Length + "第一个：" + card1[0] + "第二个" + card1[1] + "最后一个" + card1[4]);

                changeTitle.SetActive(true);
                changeTitleS.SetActive(true);
                roomP.transform.parent.gameObject.SetActive(GameStart.periode == 0 ? false : true);
                roomP.text = GameStart.periode.ToString();
                changeOdds.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
                // dealOrDraw[1] gives the deal button its second sprite for the draw step.
                dealOrDrw.transform.Find("Image").GetComponent<Image>().sprite = dealOrDraw[1];
                FiveHoldBtn(true);
                SetODClickBtn(false);
                ShowCardBack(false);
                SetHoldClick(true);
                UIGame30SitchFruits.GetInstance().refreshImage(card1);
                break;
            // Restores a finished hand. mLastHoldMsg gives the cards and the win. The last sub
            // message is read both as the envelope whose subcmd decides the ending and again as an
            // SC_SUBS_HOLD_CARD, nextDeal, for the gamble options.
            case gameStatus.enGameState_In_RESULT:
                if (gameSceneInfo.lastSubMessage != string.Empty) {
                    SC_CMD_GAME_MESSAGE jsonToBean = JsonUtility.FromJson<SC_CMD_GAME_MESSAGE>(gameSceneInfo.lastSubMessage);
                    SC_CMD_GAME_MESSAGE jsonToBean2 = JsonUtility.FromJson<SC_CMD_GAME_MESSAGE>(gameSceneInfo.mLastHoldMsg);
                    recive = JsonUtility.FromJson<SC_SUBS_HOLD_CARD>(jsonToBean2.body.privatedata);
                    nextDeal = JsonUtility.FromJson<SC_SUBS_HOLD_CARD>(jsonToBean.body.privatedata);
                    //如果当前的手牌类型为0 表示是进来显示规则页面状态的
                    if (recive.cardList == null || recive.cardList.Length == 0) {
                        Debug.Log("当前断线重连没有 收到卡牌信息 显示初始卡牌动画");
                        UIGame30SitchFruits.GetInstance().switchTab();
                        return;
                    }

                    cardRot = true;
                    myOdds = recive.iBet;

                    myWinCoin = recive.iWinScore;
                    int[] card = new int[recive.cardList.Length];
                    for (int i = 0; i < recive.cardList.Length; i++) {
                        card[i] = recive.cardList[i];
                    }
                    Debug.Log("当前卡牌的长度" + card.Length + "第一个：" + card[0] + "第二个" + card[1] + "最后一个" + card[4]);
                    roomP.transform.parent.gameObject.SetActive(recive.periode == 0 ? false : true);
                    roomP.text = recive.periode.ToString();
                    changeOdds.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
                    changeTitle.SetActive(false);
                    changeTitleS.SetActive(false);
                    FiveHoldBtn(false);
                    SetODClickBtn(false);
                    SetHoldClick(false);
                    SetFivePotValue((int)(recive.localJackpotScore), (int)(recive.onlineJackpotScore));
                    SetJackpotStart((int)(recive.localJackpotScore), (int)(recive.onlineJackpotScore));
                    UIGame30SitchFruits.GetInstance().refreshImage(card);
                    mCardR = false;
                    if ((int)state == 0) {
                        animMask.SetActive(true);
                        animMaskS.SetActive(true);
                    }
                    if (recive.gambleButton != null && recive.gambleButton.Length > 0) {
                        Debug.Log("我赢钱了");
                        cardWinType = recive.winCardType;
                        ShowWinCardType();
                        MarkHeldCards(recive.cardList, recive.winCardList);
                        winCardType.SetActive(true);

                        if ((int)state == 0) {
                            btnGmable.gameObject.SetActive(true);
                            saveBtn.gameObject.SetActive(true);
                        }
                    } else {
                        Debug.Log("我输钱了  HHHHHHHH" + mCardR);
                        animMask.SetActive(false);
                        StartCoroutine(MaskShowRoutine(false));
                    }
                    // Subcommand 17 is the id the dispatch routes to OnReceiveSaveCoin. When it
                    // was the last message, the gamble and save buttons stay hidden and the odds
                    // cell of a won hand is zeroed.
                    if (jsonToBean.subcmd == 17) {
                        animMask.SetActive(false);
                        btnGmable.gameObject.SetActive(false);
                        saveBtn.gameObject.SetActive(false);
                        // cardWinType is set above only on the winning path. On a losing path it
                        // keeps whatever value it already had, so the cell is zeroed only after a win.
                        if (recive.gambleButton != null && recive.gambleButton.Length > 0) {
                            cardTypeOdds[cardWinType - 1].transform.Find("num").GetComponent<Text>().text = "0";
                            cardTypeOddsS[cardWinType - 1].transform.Find("num").GetComponent<Text>().text = "0";
                        }
                    } else {
                        // Otherwise the balance comes from the hold result. canZhuanZhuanList is
                        // replaced only when nextDeal carries gamble options, so an empty list
                        // there keeps the previous options.
                        myMoney = recive.allPacketJetton;

                        textMoney.text = CoinFormat.Grouped(recive.allPacketJetton);
                        if (nextDeal.gambleButton != null && nextDeal.gambleButton.Length > 0) {
                            myPlayer.canZhuanZhuanList = new List<int>();
                            for (int i = 0; i < nextDeal.gambleButton.Length; i++) {
                                myPlayer.canZhuanZhuanList.Add(nextDeal.gambleButton[i]);
                            }
                        }
                    }
                }
                break;
            // Restores an open gamble. The gamble page is created once, kept in mGamble, and given
            // the raw sceneInfo and myPlayer before the hand is rebuilt, so the page is already
            // open even if the card check below returns early.
            case gameStatus.enGameState_In_GAMBOL:
                if (mGamble == null) {
                    mGamble = PageManager.baw(PageManager.vv, mr.xk);
                }
                if (mGamble != null) {
                    UIGame30Gamble gScript = mGamble.GetComponent<UIGame30Gamble>();
                    gScript.SetWinScoreAndMoney(gameSceneInfo.sceneInfo, myPlayer);
                }
                SC_CMD_GAME_MESSAGE jn = JsonUtility.FromJson<SC_CMD_GAME_MESSAGE>(gameSceneInfo.mLastHoldMsg);
                recive = JsonUtility.FromJson<SC_SUBS_HOLD_CARD>(jn.body.privatedata);

                //如果当前的手牌类型为0 表示是进来显示规则页面状态的
                if (recive.cardList == null || recive.cardList.Length == 0) {
                    Debug.Log("当前断线重连没有 收到卡牌信息 显示初始卡牌动画");
                    UIGame30SitchFruits.GetInstance().switchTab();
                    return;
                }
                cardRot = true;
                myOdds = recive.iBet;
                myWinCoin = recive.iWinScore;
                int[] shuffleCard = new int[recive.cardList.Length];
                for (int i = 0; i < recive.cardList.Length; i++) {
                    shuffleCard[i] = recive.cardList[i];
                }
                roomP.transform.parent.gameObject.SetActive(recive.periode == 0 ? false : true);
                roomP.text = recive.periode.ToString();
                changeOdds.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
                changeTitle.SetActive(false);
                changeTitleS.SetActive(false);
                FiveHoldBtn(false);
                SetODClickBtn(false);
                SetHoldClick(false);
                SetFivePotValue((int)(recive.localJackpotScore), (int)(recive.onlineJackpotScore));
                SetJackpotStart((int)(recive.localJackpotScore), (int)(recive.onlineJackpotScore));
                UIGame30SitchFruits.GetInstance().refreshImage(shuffleCard);
                mCardR = false;
                if (recive.gambleButton != null && recive.gambleButton.Length > 0) {
                    Debug.Log("我赢钱了");
                    cardWinType = recive.winCardType;
                    ShowWinCardType();
                    MarkHeldCards(recive.cardList, recive.winCardList);
                    winCardType.SetActive(true);
                }
                // All mask, gamble and save objects are hidden on both layouts while the gamble
                // page is open.
                animMask.SetActive(false);
                btnGmable.gameObject.SetActive(false);
                saveBtn.gameObject.SetActive(false);
                animMaskS.SetActive(false);
                btnGmableS.gameObject.SetActive(false);
                saveBtnS.gameObject.SetActive(false);
                // Zeroes the odds row at cardWinType - 1. In this case cardWinType is updated only
                // when gambleButton is non-empty; otherwise it keeps its earlier value.
                cardTypeOdds[cardWinType - 1].transform.Find("num").GetComponent<Text>().text = "0";
                cardTypeOddsS[cardWinType - 1].transform.Find("num").GetComponent<Text>().text = "0";
                break;
            default: break;
        }
    }

    /// <summary>
    /// Each branch opens its page through PageManager.bax and looks up the expected component. A
    /// missing page or component leaves the click with only the sound and the log.
    /// </summary>
    void OnClickCashExchange() {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("现金兑换");
        // The regular bank page is used off the live app ID or on the Windows player.
        // IsBankRequireRule chooses the vertical variant. The live app on other platforms uses the
        // Gartaro bank page.
        if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID ||
            Application.platform == RuntimePlatform.WindowsPlayer) {
            GameObject go = PageManager.bax(PageManager.baf(), false);
            if (go != null) {
                if (LoginManager.IsBankRequireRule)  // 判断银行弹框是否按照新的配置
                {
                    UIBankPageForVertical script = go.GetComponent<UIBankPageForVertical>();
                    if (script != null) {
                        script.OpenBankPage(true, false, "30", false);
                    }
                } else {
                    UIBankPage script = go.GetComponent<UIBankPage>();
                    if (script != null) {
                        script.OpenBankPage(true, false, "30");
                    }
                }
            }
        } else {
            GameObject go = PageManager.bax(PageManager.bae(), false);
            if (go != null) {
                UIBankGartaroPage script = go.GetComponent<UIBankGartaroPage>();
                if (script != null) {
                    script.OpenBankPage(true, false, "30");
                }
            }
        }
    }

    /// <summary>
    /// Clears myCard and returns all five fiveHold slots to y -26, with ImageC hidden and the Image
    /// disabled. Only fiveHold is reset here, while onRecv_Result also marks ImageC on fiveHoldS.
    /// </summary>
    void WhiteCircleC() {
        myCard.Clear();
        for (int i = 0; i < 5; i++) {
            fiveHold[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(fiveHold[i].GetComponent<RectTransform>().anchoredPosition.x, -26f);
            fiveHold[i].transform.Find("ImageC").gameObject.SetActive(false);
            fiveHold[i].GetComponent<Image>().enabled = false;
        }
    }


    //注册系统事件回调
    void handleRegistorCallBack() {
        // If GetInstanceWithoutCreate yields null, no handler is registered and none of the three
        // events reach this class.
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null) {

            GlobalEventNotify.GetInstanceWithoutCreate().Subscribe(
                6
                , new SlotEventHandler(HandleIndivEnterRoomSecondaryEvent));

            GlobalEventNotify.GetInstanceWithoutCreate().Subscribe(
                9
                , new SlotEventHandler(OnCallBack));

            GlobalEventNotify.GetInstanceWithoutCreate().Subscribe(
                14
                , new SlotEventHandler(OnReconnect));

        }
    }

    /// <summary>
    /// Exposes mLogicSeq, the step number that OnCallbackDisConnect compares with the table's saved
    /// logicSeq.
    /// </summary>
    public int CommandCL() {
        return mLogicSeq;
    }

    /// <summary>
    /// Appends the encoded card only while sendCard has fewer than five entries; a sixth pick is
    /// ignored, but the display is still redrawn. a = 14 gives (13/13)*16 + 14%13 = 16 + 1 = 17, a
    /// = 13 gives 0*16 + 13 = 13, and a = 53 is stored as 66.
    /// </summary>
    void SelectCard(int a) {
        if (sendCard.Count < 5) {//按钮赢
            if (a == 53) { //暂时取54(代表一张大王牌 ， 由于服务器 不支持 有王玩法  暂时写死为常数 66)
                sendCard.Add(66);
            } else {
                int SCJ = ((a - 1) / 13) * 16 + (a % 13 == 0 ? 13 : a % 13);
                sendCard.Add(SCJ);
            }
        }

        string str = null;
        // Only the first Count slots are redrawn; later slots keep their current sprite, unlike in
        // RemoveCard, which resets them.
        for (int i = 0; i < sendCard.Count; i++) {
            if (sendCard[i] == 66) { //暂时取54(代表一张大王牌 ， 由于服务器 不支持 有王玩法  暂时写死为常数 66)
                clickCard[i].sprite = smlCard[52];
            } else {
                clickCard[i].sprite = smlCard[sendCard[i] / 16 * 13 + sendCard[i] % 16 - 1];
            }

            str += " " + sendCard[i];
        }
        sendTxt.text = "Send : /n" + str;
    }

    /// <summary>
    /// Uses the same encoding, five-card cap and redraw as SelectCard.
    /// </summary>
    void AddCard(int a) {
        if (sendCard.Count < 5) {
            if (a == 53) { //暂时取54(代表一张大王牌 ， 由于服务器 不支持 有王玩法  暂时写死为常数 66)
                sendCard.Add(66);
            } else {
                int SCJ = ((a - 1) / 13) * 16 + (a % 13 == 0 ? 13 : a % 13);
                sendCard.Add(SCJ);
            }
        }

        string str = null;
        for (int i = 0; i < sendCard.Count; i++) {
            if (sendCard[i] == 66) { //暂时取54(代表一张大王牌 ， 由于服务器 不支持 有王玩法  暂时写死为常数 66)
                clickCard[i].sprite = smlCard[52];
            } else {
                clickCard[i].sprite = smlCard[sendCard[i] / 16 * 13 + sendCard[i] % 16 - 1];
            }

            str += " " + sendCard[i];
        }
        sendTxt.text = "Send : /n" + str;
    }

    //传入本地大奖跟在线大奖
    void SetFivePotValue(int a, int b) {
        JokerpotBoun.SetOnlineBouns(b);
        JokerpotBoun.SetLocalBonus(a);
        localStart = a;
        onlineStart = b;
    }

    /// <summary>
    /// padZero wins over useComma: 1234 with padZero gives "000001234", and a value longer than
    /// nine digits is left unpadded rather than cut. A non-empty keyPath routes the text through
    /// ShowMoney with its label; otherwise the number alone is shown.
    /// </summary>
    void TextMoneyTest(long a, Text b, bool useComma, bool padZero, string[] keyPath) {
        string str = string.Empty;
        if (padZero) {
            str = a.ToString().PadLeft(9, '0');
        } else if (useComma) {
            str = CoinFormat.Grouped(a);
        } else {
            str = a.ToString();
        }
        if (keyPath != null && keyPath.Length != 0) {
            ShowMoney(keyPath, b, str);
        } else {
            b.text = str;
        }
    }

    /// <summary>
    /// 根据ID来播放不同的音效
    /// </summary>
    internal void PlayMusic(int home) {
        // A home value of 0 returns before logging. Only 8 to 12 map to clips; any other value
        // only logs.
        if (home == 0) {
            return;
        }

        UnityEngine.Debug.Log("当前游戏类型为：" + home);
        switch (home) {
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
            default:
                break;
        }
    }


    /// <summary>
    /// While mGameState is Gaming and the state field is 0, leaving is refused with a one-second
    /// tip and the method returns. Otherwise it plays the exit sound, opens the page PageManager.sn
    /// and sends the leave request.
    /// </summary>
    void GameIsOverwhere() {
        //游戏中的话  客户端返回大厅视为游戏逃跑
        if (mGameState == GameState.Gaming && (int)state == 0) {

            GameObject go = PageManager.bax(PageManager.zx(), false);
            if (go != null) {
                UITipsPage messageBox = go.GetComponent<UITipsPage>();
                if (messageBox != null) {

                    string backTip = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5POKER_BACKTITLE);
                    messageBox.SetContent(backTip, 1f);
                }
            }
            return;
        }

        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPokerSFX(SFXPoker.FivePoker_GAME_OUT));
        PageManager.bax(PageManager.sn, false);

        SendLeaveRoom();
    }//退出游戏

    /// <summary>
    /// Returns the inverse of mCardR, so it is false after onRecv_Result shows a result and true
    /// after ReciveInfo restores a hand.
    /// </summary>
    bool HaveOpenHelp() { //检测回退 有没有开帮助
        return !mCardR;
    }

    bool GetAnimEnd() {
        return animaEnd;
    }

    /// <summary>
    /// Handler registered for event 9 in handleRegistorCallBack. It applies the same logicSeq check
    /// and subCmd routing as HandleGameMessage.
    /// </summary>
    void OnCallBack(int cmd, object body) {
        JokerPokerEvent rRet = (JokerPokerEvent)body;
        bool bIsBack = false;
        switch (rRet.subCmd) {
            case 1: bIsBack = ProcessNeedRevertGame(rRet.gameStart.logicSeq); break;
            case 2: bIsBack = ProcessNeedRevertGame(rRet.holdCard.logicSeq); break;
            case 12: bIsBack = ProcessNeedRevertGame(rRet.gambleSelectStart.logicSeq); break;
            case 13: bIsBack = ProcessNeedRevertGame(rRet.gambleSelect.logicSeq); break;
            case 18: bIsBack = ProcessNeedRevertGame(rRet.refreshBalance.logicSeq); break;
            default: break;
        }
        if (bIsBack) {
            return;
        }
        switch (rRet.subCmd) {
            case 1: PRS_GameStart(rRet.gameStart); break;
            case 2: onRecv_Result(rRet.holdCard); break;
            case 12: on_SC_SUBS_GAMBLE_SELECT_START(rRet.gambleSelectStart); break;
            case 13: PRS_GambleSelect(rRet.gambleSelect); break;
            case 14: GambleCloseOnCallBack(); break;
            case 8: on_SC_LEAVE(rRet.leave); break;
            case 16: on_SC_SUBS_GM_MESSAGE(rRet.gmMessage); break;
            case 17: OnReceiveSaveCoin(); break;
            case 18: on_SC_REFLASH_BALANCE(rRet.refreshBalance); break;
            case 19: ProcessJackpotRefresh(rRet.jackpot); break;
            default: break;
        }
    }

    /// <summary>
    /// Replaces the card image only at positions not held in myCard, so held cards stay as they
    /// are; ysHold needs at least five entries. This index has no -1: code 17 gives 17/16*13 +
    /// 17%16 = 14 in bigCard, while 66 uses bigCard[53].
    /// </summary>
    void ColorOverlay(int[] ysHold) {//真正执行变色层叠的地方
        if (ysHold == null) {
            return;
        }
        for (int i = 0; i < 5; i++) {
            if (!myCard.Contains(i)) {
                if (ysHold[i] == 66) {  // 66 大王牌的特殊显示处理
                    UnityEngine.Debug.Log("是大王派");
                    fiveHoldS[i].transform.Find("poker").GetComponent<Image>().sprite = bigCard[53];
                } else {
                    fiveHoldS[i].transform.Find("poker").GetComponent<Image>().sprite = bigCard[ysHold[i] / 16 * 13 + ysHold[i] % 16];
                }

            }
        }
    }

    /// <summary>
    /// Opens the page PageManager.vy; the returned object is not kept, unlike the gamble page in
    /// ReciveInfo.
    /// </summary>
    void ShowSubPage() {
        PageManager.baw(PageManager.vy, mr.xk);
    }
}
