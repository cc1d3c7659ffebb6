/*
 * Rebuilds the poker table UI from a reconnect snapshot and handles table messages and button
 * clicks. The two restore methods switch on the server's game state. Each parses JSON strings held
 * in TableInfo: an outer SC_CMD_GAME_MESSAGE whose body.privatedata is itself JSON for the inner
 * payload. They then set odds, period label, card faces, win highlights and buttons.
 * on_SC_SUBS_HOLD_CARD works on the widgets suffixed S, and OnSCTableInfo mainly on the unsuffixed
 * ones. Both share fields such as myOdds, myWinCoin, myMoney and cardWinType with the save,
 * gamble, bonus and balance handlers below, which read whatever values were last stored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ClientProto;
using JokerPokerProto;
using DG.Tweening;

public partial class UIGame30Root : MonoBehaviour
{
    /// <summary>
    /// 处理发牌后的状态
    /// </summary>
    /// <param name="resultInfo">Result info.</param>
    /// <param name="state">State.</param>
    void on_SC_SUBS_HOLD_CARD(JokerPokerProto.TableInfo resultInfo, gameStatus state)
    {
        // holdCards starts as an empty payload and is overwritten from JSON by each case that
        // parses one; the draw case never touches it.
        JokerPokerProto.SC_SUBS_HOLD_CARD holdCards = new JokerPokerProto.SC_SUBS_HOLD_CARD();
        // Inside this method the bare name state is the gameStatus parameter, which hides the
        // SeatRole field of the same name; the seat role is reached as this.state.
        switch (state)
        {
            //场景恢复--init
            case gameStatus.enGameState_Init:

                // Only a non-empty mLastHoldMsg is parsed, in two steps: first as the outer
                // message, then its privatedata as the hold payload. An empty string only switches
                // the tab in the else branch.
                if (resultInfo.mLastHoldMsg != string.Empty)
                {
                    ClientProto.SC_CMD_GAME_MESSAGE holdInfo;
                    holdInfo = JsonUtility.FromJson<ClientProto.SC_CMD_GAME_MESSAGE>(resultInfo.mLastHoldMsg);
                    holdCards = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_HOLD_CARD>(holdInfo.body.privatedata);
                    // With no cards the restore ends here after switchTab, so odds, buttons and
                    // money are left as they were.
                    if (holdCards.cardList == null || holdCards.cardList.Length == 0)//当收到的卡牌数组长度为0或者null
                    {
                        Debug.Log("当前断线重连没有 收到卡牌信息 显示初始卡牌动画");
                        UIGame30SitchFruits.GetInstance().switchTab();
                        return;
                    }

                    // myOdds and myWinCoin are restored here; the draw case below reads myOdds
                    // without setting it, so it shows whatever value is already held.
                    cardRot = true;
                    this.myOdds = holdCards.iBet;
                    this.myWinCoin = holdCards.iWinScore;
                    // mCard is a copy of cardList with the same length and order, passed to
                    // refreshImage.
                    int[] mCard = new int[holdCards.cardList.Length];
                    for (int z = 0; z < holdCards.cardList.Length; z++)
                    {
                        mCard[z] = holdCards.cardList[z];
                    }
                    Debug.Log("当前卡牌的长度" + mCard.Length + "第一个：" + mCard[0] + "第二个" + mCard[1] + "最后一个" + mCard[4]);
                    // The period label is shown only for a non-zero periode; for example, periode
                    // 0 hides it and periode 3 shows "3".
                    roomPS.gameObject.SetActive(holdCards.periode == 0 ? false : true);
                    roomPS.text = holdCards.periode.ToString();
                    // The odds text lives on a child named TextNum under changeOddsS's parent,
                    // looked up by name on every restore, so renaming that child breaks this line.
                    changeOddsS.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
                    changeTitleS.SetActive(false);
                    Btnactive(false);
                    SetOddsButtons(false);
                    ControlFullELse(false);
                    UIGame30SitchFruits.GetInstance().refreshImage(mCard);
                    // A non-empty gambleButton list is what marks the hand as a win here. The win
                    // type is stored, OpenReward runs and ShowHoldCard marks the winning cards;
                    // otherwise MaskShowRoutine(false) starts as a coroutine.
                    if (holdCards.gambleButton != null && holdCards.gambleButton.Length > 0)
                    {
                        Debug.Log("我赢钱了");

                        // cardWinType is kept in a field because later code, such as
                        // on_SC_SUBS_GAMBLE_SELECT_START, indexes the odds tables with cardWinType
                        // - 1.
                        cardWinType = holdCards.winCardType;
                        OpenReward();
                        ShowHoldCard(holdCards.cardList, holdCards.winCardList);
                        winCardTypeS.SetActive(true);
                    }
                    else
                    {
                        Debug.Log("我输钱了  HHHHHHHH" + mCardR);
                        StartCoroutine(MaskShowRoutine(false));
                    }

                }
                else
                {
                    UIGame30SitchFruits.GetInstance().switchTab();
                }
                break;
            case gameStatus.enGameState_In_DRAW:

                // If lastSubMessage is empty, drawStart keeps the default values of a new object,
                // and those drive the period label and card loop below.
                JokerPokerProto.SC_SUBS_GAME_START drawStart = new JokerPokerProto.SC_SUBS_GAME_START();

                if (resultInfo.lastSubMessage != string.Empty)
                {
                    ClientProto.SC_CMD_GAME_MESSAGE drawInfo;
                    drawInfo = JsonUtility.FromJson<ClientProto.SC_CMD_GAME_MESSAGE>(resultInfo.lastSubMessage);
                    drawStart = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_GAME_START>(drawInfo.body.privatedata);
                }

                // Of the four cases, only the draw state turns the title, Btnactive and
                // ControlFullELse back on; the odds buttons stay off in every case.
                changeTitleS.SetActive(true);
                Btnactive(true);
                SetOddsButtons(false);
                ControlCardState(false);
                ControlFullELse(true);

                changeOddsS.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
                roomPS.gameObject.SetActive(drawStart.periode == 0 ? false : true);
                roomPS.text = drawStart.periode.ToString();
                // mCardd always has five slots; cards are copied by index, so any slot past the
                // received list stays 0.
                int[] mCardd = new int[5];
                for (int z = 0; z < drawStart.cardList.Length; z++)
                {
                    mCardd[z] = drawStart.cardList[z];

                }
                UIGame30SitchFruits.GetInstance().refreshImage(mCardd);
                // Index 1 of dealOrDraw is the sprite set for the draw state, here and in
                // OnSCTableInfo's draw restore.
                dealOrDrwS.transform.Find("Image").GetComponent<Image>().sprite = dealOrDraw[1];

                break;
            case gameStatus.enGameState_In_RESULT:

                // The result restore reads two messages. lastSubMessage (holdInfo) only supplies
                // subcmd, while cards, win data and balance all come from mLastHoldMsg
                // (holdInfoOld).
                if (resultInfo.lastSubMessage != string.Empty)
                {
                    ClientProto.SC_CMD_GAME_MESSAGE holdInfo;
                    ClientProto.SC_CMD_GAME_MESSAGE holdInfoOld;
                    holdInfo = JsonUtility.FromJson<ClientProto.SC_CMD_GAME_MESSAGE>(resultInfo.lastSubMessage);
                    holdInfoOld = JsonUtility.FromJson<ClientProto.SC_CMD_GAME_MESSAGE>(resultInfo.mLastHoldMsg);
                    holdCards = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_HOLD_CARD>(holdInfoOld.body.privatedata);
                    // Unlike the init case, an empty card list here returns without calling
                    // switchTab.
                    if (holdCards.cardList == null || holdCards.cardList.Length == 0)//当收到的卡牌数组长度为0或者null
                    {

                        Debug.Log("当前断线重连没有 收到卡牌信息 显示初始卡牌动画");

                        return;
                    }

                    changeTitleS.SetActive(false);
                    Btnactive(false);
                    SetOddsButtons(false);
                    ControlFullELse(false);
                    changeOddsS.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
                    roomPS.gameObject.SetActive(holdCards.periode == 0 ? false : true);
                    roomPS.text = holdCards.periode.ToString();
                    int[] mCard = new int[holdCards.cardList.Length];
                    for (int z = 0; z < holdCards.cardList.Length; z++)
                    {
                        mCard[z] = holdCards.cardList[z];
                    }
                    Debug.Log("当前卡牌的长度" + mCard.Length + "第一个：" + mCard[0] + "第二个" + mCard[1] + "最后一个" + mCard[4]);
                    if (holdCards.gambleButton != null && holdCards.gambleButton.Length > 0)
                    {
                        Debug.Log("我赢钱了");

                        cardWinType = holdCards.winCardType;
                        OpenReward();
                        ShowHoldCard(holdCards.cardList, holdCards.winCardList);
                        winCardTypeS.SetActive(true);
                        // Only the seated player (this.state == SeatRole.mePlayer) gets the gamble
                        // and save buttons; for anyone else the gamble button is hidden.
                        if (this.state == SeatRole.mePlayer) {

                            btnGmableS.gameObject.SetActive(true);
                            saveBtnS.gameObject.SetActive(true);

                        } else {

                            btnGmableS.gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        Debug.Log("我输钱了  SSSSSS" + mCardR);
                        // On a loss animMaskS is hidden at once, and MaskShowRoutineS(false) then
                        // runs as a coroutine.
                        animMaskS.SetActive(false);
                        StartCoroutine(MaskShowRoutineS(false));
                    }


                    // subcmd 17 is the same number OnSaveBtnClick sends. When the latest message
                    // carries it, the mask, gamble and save buttons are hidden; otherwise the
                    // balance text and myMoney are restored.
                    if (holdInfo.subcmd == 17)
                    {

                        animMaskS.SetActive(false);
                        btnGmableS.gameObject.SetActive(false);
                        saveBtnS.gameObject.SetActive(false);
                    }
                    else
                    {
                        textMoneyS.text = CoinFormat.Grouped(holdCards.allPacketJetton);
                        // The text shows the packet total alone, but myMoney adds the held
                        // myWinCoin; for example, allPacketJetton 1000 and myWinCoin 200 show 1000
                        // and set myMoney to 1200.
                        myMoney = holdCards.allPacketJetton + myWinCoin;
                    }
                }
                break;


            case gameStatus.enGameState_In_GAMBOL:


                ClientProto.SC_CMD_GAME_MESSAGE holdInfoS;

                // The gamble-state restore always parses mLastHoldMsg and, unlike the other cases,
                // shows the win display without testing gambleButton.
                holdInfoS = JsonUtility.FromJson<ClientProto.SC_CMD_GAME_MESSAGE>(resultInfo.mLastHoldMsg);
                holdCards = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_HOLD_CARD>(holdInfoS.body.privatedata);
                if (holdCards.cardList == null || holdCards.cardList.Length == 0)//当收到的卡牌数组长度为0或者null
                {

                    Debug.Log("当前断线重连没有 收到卡牌信息 显示初始卡牌动画");

                    return;
                }

                changeTitleS.SetActive(false);
                Btnactive(false);
                SetOddsButtons(false);
                ControlFullELse(false);
                changeOddsS.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();

                roomPS.gameObject.SetActive(holdCards.periode == 0 ? false : true);
                roomPS.text = holdCards.periode.ToString();
                int[] mCardS = new int[holdCards.cardList.Length];
                for (int z = 0; z < holdCards.cardList.Length; z++)
                {
                    mCardS[z] = holdCards.cardList[z];

                }
                Debug.Log("我赢钱了");

                cardWinType = holdCards.winCardType;
                OpenReward();
                ShowHoldCard(holdCards.cardList, holdCards.winCardList);
                winCardTypeS.SetActive(true);

                break;
        }
    }

    /// <summary>
    /// Hides the test panel and the win-type panel; on_Pick_View makes the same two calls.
    /// </summary>
    void OnHideTestView()
    {
        testObj.SetActive(false);
        winCardType.SetActive(false);
    }

    void OnBackBtnClick()
    {
        // During a game, the seated player is not allowed to leave: the method only shows a
        // localized tip and returns. In every other case it plays the exit sound, calls
        // PageManager.bax with sn and sends the leave request.
        if (mGameState == GameState.Gaming && state == SeatRole.mePlayer)
        {
            // If no object or no UITipsPage comes back, the tip is skipped, but the method still
            // returns without leaving.
            GameObject tipsObj = PageManager.bax(PageManager.zx(), false);
            if (tipsObj != null)
            {
                UITipsPage tipsPage = tipsObj.GetComponent<UITipsPage>();
                if (tipsPage != null)
                {
                    // The tip text comes from LocManager under KEY_GAME5POKER_BACKTITLE, so
                    // changing the message means changing that localization entry.
                    string tips = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5POKER_BACKTITLE);
                    tipsPage.SetContent(tips, 1f);
                }
            }
            return;
        }
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPokerSFX(SFXPoker.FivePoker_GAME_OUT));
        PageManager.bax(PageManager.sn, false);
        SendLeaveRoom();
    }

    /// <summary>
    /// The save request reuses CS_SUBS_GAME_START, with iBet carrying the held win cast to int; for
    /// example, myWinCoin 350 sends iBet 350. It goes out with subcommand 17, the value the result
    /// restore checks in subcmd.
    /// </summary>
    void OnSaveBtnClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPokerSFX(SFXPoker.FivePoker_CLICK));
        JokerPokerProto.CS_SUBS_GAME_START saveMsg = new JokerPokerProto.CS_SUBS_GAME_START();
        saveMsg.iBet = (int)myWinCoin;
        Debug.Log("发送保存钱币的消息:" + myWinCoin);
        string reqContent = JsonUtility.ToJson(saveMsg);
        PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, "30", 17, reqContent);
    }

    /// <summary>
    /// After PageManager.bas is called with sm, the new total goes through RefreshAllMoney, which
    /// also stops running money tweens.
    /// </summary>
    void on_SC_REFLASH_BALANCE(JokerPokerProto.SC_SUBS_REFRESH_BALANCE resultInfo)
    {
        PageManager.bas(PageManager.sm);
        RefreshAllMoney(resultInfo.allPacketJetton);
    }

    void on_Pick_View()
    {
        testObj.SetActive(false);
        winCardType.SetActive(false);
    }

    /// <summary>
    /// Sends the cards collected in sendCard with subcommand 16; sendCard is emptied only when the
    /// GM reply reaches on_SC_SUBS_GM_MESSAGE.
    /// </summary>
    void OnGMSendClick()
    {
        string reqContent = JsonUtility.ToJson(new JokerPokerProto.CS_SUBS_GM_MESSAGE() { wantCardList = sendCard.ToArray() });
        PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, "30", 16, reqContent);
    }

    void OnBigBounsMsg(int TriggerType, long bonusScore, long myTotalCoins, long othersRan)
    {

        // The money text animates from the current total toward myMoney + bonusScore; for example,
        // 5000 plus a bonus of 1200 jumps toward 6200. myMoney itself is not changed here.
        JumpScore(myMoney + bonusScore, textMoney, true, false, 0f, -1f);
        Debug.Log("当前触发大奖的钱数为:+" + bonusScore);
        Debug.Log("当前我的钱为: " + myMoney);
        // Trigger types 1 and 2 differ only in the sound played; both start the bonus display on
        // winBigBouns and winBigBounsS. Any other type only logs.
        switch (TriggerType)
        {
            case 1:
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPokerSFX(SFXPoker.FivePoker_Fulsh));
                StartCoroutine(winBigBouns.SetOnlineBouns(bonusScore.ToString()));
                StartCoroutine(winBigBounsS.SetOnlineBouns(bonusScore.ToString()));
                break;
            case 2:
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPokerSFX(SFXPoker.FivePoker_Bouns));
                StartCoroutine(winBigBouns.SetOnlineBouns(bonusScore.ToString()));
                StartCoroutine(winBigBounsS.SetOnlineBouns(bonusScore.ToString()));
                break;
            default:
                Debug.Log("当前奖励没有任何触发大奖 奖励类型为 " + TriggerType);
                break;
        }

    }

    void on_SoundChange(AudioClip audio)
    {
        // audio must not be null, because its name is read before anything else.
        Debug.Log("当前音乐名称： " + audio.name);
        // When IsPlayBGEffectSound is set, SoundManager is paused first; the clip then replaces
        // whatever mEffectAudioSource held and starts playing.
        if (IsPlayBGEffectSound)
        {
            Singleton<SoundManager>.GetInstance().SetPause();
        }
        mEffectAudioSource.clip = audio;
        mEffectAudioSource.Play();
    }

    /// <summary>
    /// Each card of myCard found in winCard is raised to y -15 and its Image is enabled. A card
    /// matching nothing is lowered to y -26 and its poker child is greyed. For example, with myCard
    /// {5,18,33,40,60} and winCard {18,33}, positions 1 and 2 are raised and the other three
    /// greyed.
    /// </summary>
    void on_flicker(int[] myCard, int[] winCard)
    {
        // fiveHold is indexed by the card's position in myCard, so it needs at least myCard.Length
        // entries. An empty winCard leaves every card unchanged.
        for (int i = 0; i < myCard.Length; i++)
        {
            for (int j = 0; j < winCard.Length; j++)
            {
                if (myCard[i] == winCard[j])
                {
                    fiveHold[i].transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(fiveHold[i].transform.GetComponent<RectTransform>().anchoredPosition.x, -15);
                    fiveHold[i].GetComponent<Image>().enabled = true;
                    break;
                }
                else if (j == winCard.Length - 1 && myCard.Length < 6)
                {
                    fiveHold[i].transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(fiveHold[i].transform.GetComponent<RectTransform>().anchoredPosition.x, -26);
                    fiveHold[i].transform.Find("poker").GetComponent<Image>().color = new Color(0.57f, 0.57f, 0.57f, 1f);

                }
            }
        }
    }

    void on_HoldStyle(bool isShow)
    {
        for (int k = 0; k < fiveHold.Length; k++)
        {
            // Listeners are added only when isShow is true and the viewer is the seated player;
            // every other call strips all listeners from both fiveHold and fiveHoldBtn.
            if (isShow && state == SeatRole.mePlayer)
            {
                int num = k;
                fiveHold[k].onClick.AddListener(() =>
                {
                });
                fiveHoldBtn[k].onClick.AddListener(() =>
                {
                });
            }
            else
            {
                fiveHold[k].onClick.RemoveAllListeners();
                fiveHoldBtn[k].onClick.RemoveAllListeners();
            }
        }

    }

    void on_SC_SUBS_GM_MESSAGE(JokerPokerProto.SC_SUBS_GM_MESSAGE resultInfo)
    {
        Debug.Log("接收GM的结果+++++++++++++");
        // gmStr starts null, and string concatenation treats null as empty, so the result is a
        // space-separated list with a leading space.
        string gmStr = null;
        for (int k = 0; k < resultInfo.keyCardList.Length; k++)
        {
            gmStr = gmStr + " " + resultInfo.keyCardList[k];
            // Card codes map to smlCard indexes as (code / 16) * 13 + code % 16 - 1, and code 66
            // goes to index 52; for example, code 35 gives 2 * 13 + 3 - 1 = 28.
            if (resultInfo.keyCardList[k] == 66)
            { reciveCard[k].sprite = smlCard[52]; }
            else
                reciveCard[k].sprite = smlCard[(resultInfo.keyCardList[k] / 16) * 13 + resultInfo.keyCardList[k] % 16 - 1];
        }

        // txtType is indexed directly by cardType, while the odds rows elsewhere use the type
        // minus 1.
        winCardType.transform.Find("WIN").GetComponent<Image>().sprite = txtType[resultInfo.cardType];
        winCardType.SetActive(true);
        // sendCard is cleared so the next GM request starts from an empty list.
        sendCard.Clear();
        reciveTxt.text = "RECIVE : /n" + gmStr;
        cardTypeTxt.text = "CardType : /n" + resultInfo.cardType;
    }

    void OnSuffleCancel()
    {
        // Clears myCard and resets the first five fiveHoldS entries: each is lowered to y -26, its
        // ImageC child hidden and its Image disabled. fiveHoldS needs at least five entries.
        myCard.Clear();
        for (int i = 0; i < 5; i++)
        {
            fiveHoldS[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(fiveHoldS[i].GetComponent<RectTransform>().anchoredPosition.x, -26);
            fiveHoldS[i].transform.Find("ImageC").gameObject.SetActive(false);
            fiveHoldS[i].GetComponent<Image>().enabled = false;
        }

    }

    void OnSCTableInfo(JokerPokerProto.TableInfo resultInfo, gameStatus state)
    {
        // Same state switch as on_SC_SUBS_HOLD_CARD, but it also restores the jackpot values, the
        // hold buttons and the gamble page, and it updates both the plain and the S widgets.
        JokerPokerProto.SC_SUBS_HOLD_CARD holdCards = new JokerPokerProto.SC_SUBS_HOLD_CARD();
        JokerPokerProto.SC_SUBS_HOLD_CARD holdCardsR = new JokerPokerProto.SC_SUBS_HOLD_CARD();
        switch (state)
        {
            //场景恢复--init
            case gameStatus.enGameState_Init:
                Debug.Log("此时游戏应该是在初始状态");
                if (resultInfo.mLastHoldMsg != string.Empty)
                {
                    ClientProto.SC_CMD_GAME_MESSAGE holdInfo;
                    holdInfo = JsonUtility.FromJson<ClientProto.SC_CMD_GAME_MESSAGE>(resultInfo.mLastHoldMsg);
                    holdCards = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_HOLD_CARD>(holdInfo.body.privatedata);
                    if (holdCards.cardList == null || holdCards.cardList.Length == 0)//当收到的卡牌数组长度为0或者null
                    {

                        Debug.Log("当前断线重连没有 收到卡牌信息 显示初始卡牌动画");
                        UIGame30SitchFruits.GetInstance().switchTab();

                        return;
                    }


                    cardRot = true;
                    this.myOdds = holdCards.iBet;
                    this.myWinCoin = holdCards.iWinScore;
                    int[] mCard = new int[holdCards.cardList.Length];
                    for (int z = 0; z < holdCards.cardList.Length; z++)
                    {
                        mCard[z] = holdCards.cardList[z];
                    }
                    Debug.Log("当前卡牌的长度" + mCard.Length + "第一个：" + mCard[0] + "第二个" + mCard[1] + "最后一个" + mCard[4]);
                    // Here the whole parent of roomP is toggled, not the label alone as in the S
                    // version.
                    roomP.transform.parent.gameObject.SetActive(holdCards.periode == 0 ? false : true);
                    roomP.text = holdCards.periode.ToString();
                    changeOdds.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
                    changeTitle.SetActive(false);
                    changeTitleS.SetActive(false);
                    FiveHoldBtn(false);
                    SetODClickBtn(false);
                    on_HoldStyle(false);
                    // The local and online jackpot scores are both cast to int and passed to
                    // SetFivePotValue and to SetJackpotStart.
                    SetFivePotValue((int)holdCards.localJackpotScore, (int)holdCards.onlineJackpotScore);
                    SetJackpotStart((int)holdCards.localJackpotScore, (int)holdCards.onlineJackpotScore);
                    UIGame30SitchFruits.GetInstance().refreshImage(mCard);
                    // mCardR is cleared before the losing branch logs it, so that log always
                    // prints False on this path.
                    mCardR = false;
                    if (holdCards.gambleButton != null && holdCards.gambleButton.Length > 0)
                    {
                        Debug.Log("我赢钱了");

                        cardWinType = holdCards.winCardType;
                        ShowWinCardType();
                        // This method marks winning cards with on_flicker, where the S version
                        // calls ShowHoldCard.
                        on_flicker(holdCards.cardList, holdCards.winCardList);
                        winCardType.SetActive(true);
                        winCardTypeS.SetActive(true);
                    }
                    else
                    {
                        Debug.Log("我输钱了  HHHHHHHH" + mCardR);
                        StartCoroutine(MaskShowRoutine(false));
                    }
                    // The odds row for the winning hand is set to "0". It uses winCardType minus
                    // 1, so a losing hand (winCardType 0) has no row and is skipped.
                    if (holdCards.winCardType > 0)
                    {
                        cardTypeOdds[holdCards.winCardType - 1].transform.Find("num").GetComponent<Text>().text = "0";
                        cardTypeOddsS[holdCards.winCardType - 1].transform.Find("num").GetComponent<Text>().text = "0";
                    }


                }
                else
                {
                    UIGame30SitchFruits.GetInstance().switchTab();
                }
                break;
            case gameStatus.enGameState_In_DRAW:
                // The draw restore sets mGameState to Gaming, the condition OnBackBtnClick checks
                // before refusing to leave.
                mGameState = GameState.Gaming;
                JokerPokerProto.SC_SUBS_GAME_START drawStart = new JokerPokerProto.SC_SUBS_GAME_START();

                if (resultInfo.lastSubMessage != string.Empty)
                {
                    ClientProto.SC_CMD_GAME_MESSAGE drawInfo;
                    drawInfo = JsonUtility.FromJson<ClientProto.SC_CMD_GAME_MESSAGE>(resultInfo.lastSubMessage);
                    drawStart = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_GAME_START>(drawInfo.body.privatedata);
                }



                // The cards come from sceneInfo parsed as Draw_Scene; drawStart supplies only iBet
                // and periode.
                JokerPokerProto.Draw_Scene draCards = JsonUtility.FromJson<JokerPokerProto.Draw_Scene>(resultInfo.sceneInfo);
                isDeal = true;
                cardRot = true;

                myOdds = drawStart.iBet;

                // As in the S version, five slots are always allocated, and slots past
                // draCards.cardList stay 0.
                int[] mCardd = new int[5];
                for (int z = 0; z < draCards.cardList.Length; z++)
                {
                    mCardd[z] = draCards.cardList[z];

                }
                Debug.Log("当前卡牌的长度" + mCardd.Length + "第一个：" + mCardd[0] + "第二个" + mCardd[1] + "最后一个" + mCardd[4]);

                changeTitle.SetActive(true);
                changeTitleS.SetActive(true);
                roomP.transform.parent.gameObject.SetActive(drawStart.periode == 0 ? false : true);
                roomP.text = drawStart.periode.ToString();
                changeOdds.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
                dealOrDrw.transform.Find("Image").GetComponent<Image>().sprite = dealOrDraw[1];
                // Hold buttons are enabled and on_HoldStyle(true) attaches card listeners, but
                // only when the viewer is the seated player.
                FiveHoldBtn(true);
                SetODClickBtn(false);
                ShowCardBack(false);
                on_HoldStyle(true);
                UIGame30SitchFruits.GetInstance().refreshImage(mCardd);

                break;
            case gameStatus.enGameState_In_RESULT:

                if (resultInfo.lastSubMessage != string.Empty)
                {
                    ClientProto.SC_CMD_GAME_MESSAGE holdInfo;
                    ClientProto.SC_CMD_GAME_MESSAGE holdInfoOld;
                    holdInfo = JsonUtility.FromJson<ClientProto.SC_CMD_GAME_MESSAGE>(resultInfo.lastSubMessage);
                    holdInfoOld = JsonUtility.FromJson<ClientProto.SC_CMD_GAME_MESSAGE>(resultInfo.mLastHoldMsg);
                    holdCards = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_HOLD_CARD>(holdInfoOld.body.privatedata);
                    // holdCardsR is the latest step's payload; only its gambleButton list is used,
                    // to fill the double-up choices in myPlayer.canZhuanZhuanList.
                    holdCardsR = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_HOLD_CARD>(holdInfo.body.privatedata);
                    if (holdCards.cardList == null || holdCards.cardList.Length == 0)//当收到的卡牌数组长度为0或者null
                    {

                        Debug.Log("当前断线重连没有 收到卡牌信息 显示初始卡牌动画");
                        UIGame30SitchFruits.GetInstance().switchTab();

                        return;
                    }


                    // Unlike the S version's result case, this one restores myOdds and myWinCoin
                    // from the hold payload.
                    cardRot = true;
                    this.myOdds = holdCards.iBet;
                    this.myWinCoin = holdCards.iWinScore;
                    int[] mCard = new int[holdCards.cardList.Length];
                    for (int z = 0; z < holdCards.cardList.Length; z++)
                    {
                        mCard[z] = holdCards.cardList[z];
                    }
                    Debug.Log("当前卡牌的长度" + mCard.Length + "第一个：" + mCard[0] + "第二个" + mCard[1] + "最后一个" + mCard[4]);
                    roomP.transform.parent.gameObject.SetActive(holdCards.periode == 0 ? false : true);
                    roomP.text = holdCards.periode.ToString();

                    changeOdds.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
                    changeTitle.SetActive(false);
                    changeTitleS.SetActive(false);
                    FiveHoldBtn(false);
                    SetODClickBtn(false);
                    on_HoldStyle(false);
                    SetFivePotValue((int)holdCards.localJackpotScore, (int)holdCards.onlineJackpotScore);
                    SetJackpotStart((int)holdCards.localJackpotScore, (int)holdCards.onlineJackpotScore);
                    UIGame30SitchFruits.GetInstance().refreshImage(mCard);
                    mCardR = false;
                    // The masks are shown for the seated player before the win test; the losing
                    // branch and the subcmd 17 branch then hide animMask again.
                    if (this.state == SeatRole.mePlayer)
                    {
                        animMask.SetActive(true);

                        animMaskS.SetActive(true);
                    }
                    if (holdCards.gambleButton != null && holdCards.gambleButton.Length > 0)
                    {
                        Debug.Log("我赢钱了");

                        cardWinType = holdCards.winCardType;
                        ShowWinCardType();
                        on_flicker(holdCards.cardList, holdCards.winCardList);
                        winCardType.SetActive(true);
                        if (this.state == SeatRole.mePlayer)
                        {
                            btnGmable.gameObject.SetActive(true);
                            saveBtn.gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        Debug.Log("我输钱了  HHHHHHHH" + mCardR);
                        animMask.SetActive(false);
                        StartCoroutine(MaskShowRoutine(false));
                    }

                    // With subcmd 17 the buttons and mask are cleared. Otherwise myMoney becomes
                    // allPacketJetton alone, without the myWinCoin the S version adds, and the
                    // gamble choices are copied.
                    if (holdInfo.subcmd == 17)
                    {

                        animMask.SetActive(false);
                        btnGmable.gameObject.SetActive(false);
                        saveBtn.gameObject.SetActive(false);
                        // This uses cardWinType, which is set only on the winning branch above; on
                        // a loss it keeps an older value, so the cell is zeroed only after a win.
                        if (holdCards.gambleButton != null && holdCards.gambleButton.Length > 0)
                        {
                            cardTypeOdds[cardWinType - 1].transform.Find("num").GetComponent<Text>().text = "0";
                            cardTypeOddsS[cardWinType - 1].transform.Find("num").GetComponent<Text>().text = "0";
                        }
                    }
                    else
                    {
                        myMoney = holdCards.allPacketJetton;

                        textMoney.text = CoinFormat.Grouped(holdCards.allPacketJetton);
                        if (holdCardsR.gambleButton != null && holdCardsR.gambleButton.Length > 0)
                        {
                            // A fresh list replaces canZhuanZhuanList, so no choices from a prior
                            // restore remain. It is left untouched when holdCardsR has no
                            // gambleButton entries.
                            myPlayer.canZhuanZhuanList = new List<int>();
                            for (int k = 0; k < holdCardsR.gambleButton.Length; k++)
                            {
                                myPlayer.canZhuanZhuanList.Add(holdCardsR.gambleButton[k]);

                            }
                        }
                    }

                }
                break;

            case gameStatus.enGameState_In_GAMBOL:
                // An existing mGamble is reused; otherwise it is taken from PageManager.baw. The
                // page then receives the raw sceneInfo string and myPlayer.
                if (mGamble == null)
                {
                    mGamble = PageManager.baw(PageManager.vv, mr.xk);
                }
                if (mGamble != null)
                {
                    UIGame30Gamble tGamblePage = mGamble.GetComponent<UIGame30Gamble>();
                    tGamblePage.SetWinScoreAndMoney(resultInfo.sceneInfo, myPlayer);
                }
                ClientProto.SC_CMD_GAME_MESSAGE holdInfoS;

                holdInfoS = JsonUtility.FromJson<ClientProto.SC_CMD_GAME_MESSAGE>(resultInfo.mLastHoldMsg);
                holdCards = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_HOLD_CARD>(holdInfoS.body.privatedata);
                if (holdCards.cardList == null || holdCards.cardList.Length == 0)//当收到的卡牌数组长度为0或者null
                {

                    Debug.Log("当前断线重连没有 收到卡牌信息 显示初始卡牌动画");
                    UIGame30SitchFruits.GetInstance().switchTab();

                    return;
                }


                cardRot = true;
                this.myOdds = holdCards.iBet;
                this.myWinCoin = holdCards.iWinScore;
                int[] mCardS = new int[holdCards.cardList.Length];
                for (int z = 0; z < holdCards.cardList.Length; z++)
                {
                    mCardS[z] = holdCards.cardList[z];

                }
                roomP.transform.parent.gameObject.SetActive(holdCards.periode == 0 ? false : true);
                roomP.text = holdCards.periode.ToString();
                changeOdds.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
                changeTitle.SetActive(false);
                changeTitleS.SetActive(false);
                FiveHoldBtn(false);
                SetODClickBtn(false);
                on_HoldStyle(false);
                SetFivePotValue((int)holdCards.localJackpotScore, (int)holdCards.onlineJackpotScore);
                SetJackpotStart((int)holdCards.localJackpotScore, (int)holdCards.onlineJackpotScore);
                UIGame30SitchFruits.GetInstance().refreshImage(mCardS);
                mCardR = false;
                // The cards show as a win only when gambleButton is non-empty. The odds cells
                // below are zeroed in every case, which requires cardWinType to be at least 1,
                // from this win or an earlier one.
                if (holdCards.gambleButton != null && holdCards.gambleButton.Length > 0)
                {
                    Debug.Log("我赢钱了");

                    cardWinType = holdCards.winCardType;
                    ShowWinCardType();
                    on_flicker(holdCards.cardList, holdCards.winCardList);
                    winCardType.SetActive(true);
                }
                // All six gamble, save and mask widgets in both sets are hidden, whatever the win
                // test found.
                animMask.SetActive(false);
                btnGmable.gameObject.SetActive(false);
                saveBtn.gameObject.SetActive(false);
                animMaskS.SetActive(false);
                btnGmableS.gameObject.SetActive(false);
                saveBtnS.gameObject.SetActive(false);

                cardTypeOdds[cardWinType - 1].transform.Find("num").GetComponent<Text>().text = "0";
                cardTypeOddsS[cardWinType - 1].transform.Find("num").GetComponent<Text>().text = "0";

                break;
        }
    }

    /// <summary>
    /// 处理Gamble
    /// </summary>
    /// <param name="resultInfo">Result info.</param>
    void on_SC_SUBS_GAMBLE_SELECT_START(JokerPokerProto.SC_SUBS_GAMBLE_SELECT_START resultInfo)
    {
        Debug.Log("接收Gamble开始+++++++++++++");

        // Unlike the gamble-state restore, this always calls baw again and replaces mGamble;
        // everything below runs only if a page object comes back.
        mGamble = PageManager.baw(PageManager.vv, mr.xk);
        if (mGamble != null)
        {
            UIGame30Gamble tGamblePage = mGamble.GetComponent<UIGame30Gamble>();
            tGamblePage.RefreshUI(resultInfo, myPlayer, state);

            btnGmable.gameObject.SetActive(false);
            btnGmableS.gameObject.SetActive(false);
            saveBtn.gameObject.SetActive(false);
            saveBtnS.gameObject.SetActive(false);
            // Both money texts show myMoney as held, and the odds cells at cardWinType - 1 are
            // zeroed, so cardWinType must be at least 1 from an earlier win.
            textMoney.text = CoinFormat.Grouped(myMoney);
            cardTypeOdds[cardWinType - 1].transform.Find("num").GetComponent<Text>().text = "0";
            textMoneyS.text = CoinFormat.Grouped(myMoney);
            cardTypeOddsS[cardWinType - 1].transform.Find("num").GetComponent<Text>().text = "0";
            animMask.SetActive(false);
            animMaskS.SetActive(false);
        }
    }

    public void RefreshAllMoney(long money)
    {
        // Tweens in mCountJumpTweenLst are killed and the list emptied before the new balance is
        // written to myMoney and to both money texts.
        if (mCountJumpTweenLst != null)
        {
            mCountJumpTweenLst.ForEach(tween => tween.Kill());
            mCountJumpTweenLst.Clear();
        }
        myMoney = money;

        Debug.Log("gamble结束 我的钱为" + money);
        textMoney.text = CoinFormat.Grouped(myMoney);
        textMoneyS.text = CoinFormat.Grouped(myMoney);
    }

    void on_SC_LEAVE(JokerPokerProto.SC_SUBS_LEAVE resultInfo)
    {
        Debug.Log("收到返回房间的消息");
        // This call runs before the result test, so it happens even when the leave fails.
        PageManager.bax(PageManager.sn, false);
        if (resultInfo.result == false)
        {
            return;
        }
        else
        {
            // Only a leave by the local account updates coins and state. A jetton at or below
            // -999999999 leaves the coin total unchanged.
            if (LoginManager.GetInstance().mAccountBaseInfo.id.CompareTo(resultInfo.levelPlayerId) == 0)
            {
                if (resultInfo.jetton > -999999999)
                {
                    LoginManager.GetInstance().SetAllCoin(resultInfo.jetton);
                }

                var curState = StateMachine.GetCurrentStateName();
                // The return home happens only from CStateGame. The back reason is first reset to
                // empty, then set from reason: a numeric reason is looked up as a LocKey, and any
                // other non-empty text except "0" is stored as it is. For example, "12" gives the
                // text for LocKey 12, while "abc" is stored verbatim.
                if (curState == "CStateGame")
                {
                    StateMachine.ChangeState("CStateHome", false);
                    LobbyManager.GetInstance().SetBackReason(string.Empty);
                    if (!string.IsNullOrEmpty(resultInfo.reason) && resultInfo.reason != "0")
                    {
                        int reasonId = 0;
                        if (Int32.TryParse(resultInfo.reason, out reasonId))
                        {
                            LobbyManager.GetInstance().SetBackReason(LocManager.GetInstance().GetText((LocKey)reasonId));
                        }
                        else
                        {
                            LobbyManager.GetInstance().SetBackReason(resultInfo.reason);
                        }
                    }
                    Debug.LogError("backReason444:" + LobbyManager.GetInstance().GetBackReason() + ":");
                }
                // The exit sound plays for the local player's leave even when the state is not
                // CStateGame.
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_GAME_OUT));
            }
        }
    }
}
