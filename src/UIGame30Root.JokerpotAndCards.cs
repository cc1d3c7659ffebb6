/*
 * Runs the UI for a five-card poker table with a jackpot and a gamble round. Every widget exists
 * twice, once under a plain name and once under a name ending in S, and most steps update both
 * sets. Incoming data, either the lobby's room-enter record or server messages for game start,
 * save, gamble start, gamble select and leave, updates shared fields such as myMoney, myOdds,
 * myWinCoin, isAnimScend and cardRot, and then redraws from them. Outgoing requests are
 * CS_SUBS_GAME_START objects serialized with JsonUtility and sent through PageManager.bbb for game
 * "30" with sub-codes 12, 14 or 19. InitBG subscribes to global events and starts the jackpot
 * poll, and OnDisable detaches the button handlers.
 */
using System;
using ClientProto;
using DG.Tweening;
using JokerPokerProto;
using UnityEngine;
using UnityEngine.UI;

public partial class UIGame30Root : MonoBehaviour
{
    /// <summary>
    /// Rebuilds the table from the lobby's room-enter data: it parses roomInfo.fixRoomPrivate into
    /// a TableInfo, restores gamble money from the scene JSON, sets spectator or player mode, fills
    /// name, coins and room labels, and resets the controls. InitBG and HandleUpdateRoomDataEvent
    /// both call it right after HandleUpdateRoomEvent. It ends by passing the parsed table and game
    /// status to HandleBrocastRsetEventL.
    /// </summary>
    private void HandleLobbyJokerPot()
    {
        var com = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        var roomInfo = com.roomInfo;
        var tableInfo = JsonUtility.FromJson<TableInfo>(roomInfo.fixRoomPrivate);
        gameStatus gameStat = tableInfo.gameStatus;
        // Only a non-empty scene string is parsed. It carries the amount to restore into
        // myPlayer.gambleMoney.
        if (tableInfo.sceneInfo != string.Empty)
        {
            var scene_info = JsonUtility.FromJson<Gamble_Scene>(tableInfo.sceneInfo);
            myPlayer.gambleMoney = scene_info.GambleAmount;
        }

        // The first memberlist entry is taken as the seated player. If its id differs from the
        // logged-in account, this client is a viewer, so the S-set cashier, money and deal
        // controls are hidden. With an empty member list the client is treated as the player.
        if (com.memberlist.Length != 0 &&
            com.memberlist[0].id != Singleton<LoginManager>.GetInstance().mAccountBaseInfo.id) //是观众
        {
            Debug.Log("我是观众");
            cashierS.gameObject.SetActive(false);
            textMoneyS.transform.parent.gameObject.SetActive(false);
            dealOrDrwS.gameObject.SetActive(false);
            viewModeS.SetActive(true);
        }
        else
        {
            Debug.Log("我是玩家");
            viewModeS.SetActive(false);
        }

        winCardTypeS.SetActive(false);
        BigBounsS.gameObject.SetActive(false);
        winRayolS.SetActive(false);
        changeOddsS.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
        // The room label is shown only for a non-zero gameUniqueId, but its text is set either
        // way.
        roomPS.gameObject.SetActive(tableInfo.gameUniqueId != 0);
        roomPS.text = tableInfo.gameUniqueId.ToString();
        roomIdS.text = roomInfo.roomId.ToString();

        if (com.memberlist.Length > 0)
        {
            textNameS.text = com.memberlist[0].name;
            textMoneyS.text = CoinFormat.Grouped(com.memberlist[0].jetton);
            // Name and coins come from memberlist[0], while the head sprite index comes from
            // myPlayer.icon parsed as an integer.
            headImgS.sprite = PageManager.baz(int.Parse(myPlayer.icon));
        }

        // Resets the cursor, hold buttons, odds buttons, card state, odds numbers and deal button
        // sprite before the broadcast state is replayed, so the replay starts from a known layout.
        ClearCursor(false);
        Btnactive(false);
        SetOddsButtons(true);
        ControlCardState(true);
        RefreshOddsNum();
        dealOrDrwS.transform.Find("Image").GetComponent<Image>().sprite = dealOrDraw[0];
        HandleBrocastRsetEventL(tableInfo, gameStat);
    }

    /// <summary>
    /// Has the same body as OnReceiveSaveCoin and acts as a two-press toggle on isAnimScend. The
    /// first press counts the winning cell down to 0 and the money up to myMoney on both sets, then
    /// schedules StopTextJump. The second press stops that coroutine and the audio, writes the
    /// final values at once and hides the save buttons.
    /// </summary>
    void CancelCountJump()
    {
        Debug.Log("接收到保存钱币的消息");
        if (mCountJumpTweenLst != null)
        {
            // Running count tweens are killed first so that old and new tweens never write the
            // same Text at once.
            mCountJumpTweenLst.ForEach(delegate(Tween tween) { tween.Kill(); });
            mCountJumpTweenLst.Clear();
        }

        btnGmable.gameObject.SetActive(false);
        btnGmableS.gameObject.SetActive(false);
        if (!isAnimScend)
        {
            Debug.Log("第一次点击SAVE 保存钱数");
            if (state == SeatRole.mePlayer)
            {
                Singleton<SoundManager>.GetInstance().playHarmonyAudio(
                    Singleton<LocManager>.GetInstance().GetPokerSFX(SFXPoker.FivePoker_CHIPS_FLY));
            }

            // cardWinType is 1-based. For example, cardWinType 3 addresses the third pay-table
            // cell, cardTypeOdds[2].
            JumpScore(0,
                cardTypeOdds[cardWinType - 1].transform.Find("num").GetComponent<Text>(),
                true, false, 0f);
            JumpScore(myMoney,
                textMoney, true, false, 0f);
            JumpScore(0,
                cardTypeOddsS[cardWinType - 1].transform.Find("num").GetComponent<Text>(),
                true, false, 0f);
            var time = JumpScore(myMoney,
                textMoneyS, true, false, 0f);
            // Started by name with the duration returned by the last JumpScore, so that
            // StopCoroutine("StopTextJump") in the second press can stop it.
            StartCoroutine("StopTextJump", time); // 取消金钱动画
            isAnimScend = true;
        }
        else
        {
            Debug.Log("第二次点击SAVE 杀掉动画");
            StopCoroutine("StopTextJump"); // 取消金钱动画
            Singleton<SoundManager>.GetInstance().stopHarmonyAudio();
            isAnimScend = false;
            saveBtn.gameObject.SetActive(false);
            saveBtnS.gameObject.SetActive(false);
            textMoney.text = CoinFormat.Grouped(myMoney);
            cardTypeOdds[cardWinType - 1].transform.Find("num").GetComponent<Text>().text = "0";
            textMoneyS.text = CoinFormat.Grouped(myMoney);
            cardTypeOddsS[cardWinType - 1].transform.Find("num").GetComponent<Text>().text = "0";
        }

        // The input masks follow isAnimScend: they are shown while the count animation runs and
        // hidden after the second press. A viewer's masks are never touched here.
        if (state == SeatRole.mePlayer)
        {
            animMask.SetActive(isAnimScend);
            animMaskS.SetActive(isAnimScend);
        }
    }

    /// <summary>
    /// Shows or hides the ImageC child and the frame Image of the five S-set holds together.
    /// </summary>
    private void ShowAllCardImg(bool flag)
    {
        for (int i = 0; i < 5; i++)
        {
            fiveHoldS[i].transform.Find("ImageC").gameObject.SetActive(flag);
            fiveHoldS[i].GetComponent<Image>().enabled = flag;
        }
    }

    /// <summary>
    /// Detaches the click handlers from both widget sets and from the test panel. Odds buttons,
    /// cardArry buttons and the first five clickCard buttons drop all of their listeners instead of
    /// one named handler. clickCard needs at least five entries.
    /// </summary>
    void OnDisable()
    {
        lobby.onClick.RemoveListener(CheckExitToast);
        cashier.onClick.RemoveListener(OpenCashier);
        dealOrDrw.onClick.RemoveListener(OnClickDealOrDraw);
        btnGmable.onClick.RemoveListener(SendEnterGamble);
        saveBtn.onClick.RemoveListener(SaveScore);
        for (int i = 0; i < oddsContainer.transform.childCount; i++)
        {
            var obj = oddsContainer.transform.GetChild(i);
            obj.GetComponent<Button>().onClick.RemoveAllListeners();
        }

        openBtnMusic.onClick.RemoveListener(ToggleMusic);
        refreshCoin.onClick.RemoveListener(RefreshCoin);
        openRule.onClick.RemoveListener(OpenRule);

        lobbyS.onClick.RemoveListener(CheckExitToast);
        openRuleS.onClick.RemoveListener(OpenRule);
        cashierS.onClick.RemoveListener(OpenCashier);
        dealOrDrwS.onClick.RemoveListener(OnClickDealOrDraw);
        btnGmableS.onClick.RemoveListener(SendEnterGamble);
        saveBtnS.onClick.RemoveListener(SaveScore);
        openBtnMusicS.onClick.RemoveListener(ToggleMusic);
        refreshCoinS.onClick.RemoveListener(RefreshCoin);

        for (int i = 0; i < cardArry.Length; i++)
        {
            var obj = cardArry[i];
            obj.GetComponent<Button>().onClick.RemoveAllListeners();
        }

        for (int i = 0; i < 5; i++)
        {
            var obj = clickCard[i];
            obj.GetComponent<Button>().onClick.RemoveAllListeners();
        }

        send.onClick.RemoveListener(DoGmSendMsg);
        openBtn.onClick.RemoveListener(ClickOpen);
        closeBtn.onClick.RemoveListener(OnHideTestView);
        emptyBtn.onClick.RemoveListener(ClickOpen);
    }


    /// <summary>
    /// Sends a CS_SUBS_GAME_START with iBet 0 under sub-code 19. The message type is the same one
    /// the bet requests use; only the sub-code differs.
    /// </summary>
    private void SendQueryJokerpot()
    {
        Debug.Log("发送查询jokerpot的消息");
        var param = new CS_SUBS_GAME_START
        {
            iBet = 0
        };
        var stringToSend = JsonUtility.ToJson(param);
        PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, "30", 19, stringToSend);
    }


    /// <summary>
    /// Pushes the local and online jackpot values to JokerpotBoun and keeps them in localStart and
    /// onlineStart as the current base values.
    /// </summary>
    private void OnUpdateJackpot(int a, int b)
    {
        JokerpotBoun.SetLocalBonus(a);
        JokerpotBoun.SetOnlineBouns(b);

        localStart = a;
        onlineStart = b;
    }

    /// <summary>
    /// Pairs sprites by index, so smlCard must hold at least as many entries as cardArry.
    /// </summary>
    private void ShowBigIdleCardImg()
    {
        for (int i = 0; i < cardArry.Length; i++)
        {
            cardArry[i].GetComponent<Image>().sprite = smlCard[i];
        }
    }

    /// <summary>
    /// Closes page PageManager.sn before checking the result, so the page closes even when the
    /// leave failed. Everything else applies only when the leaving id equals this account.
    /// </summary>
    private void OnGameExit(SC_SUBS_LEAVE obj)
    {
        Debug.Log("收到返回房间的消息");
        PageManager.bas(PageManager.sn);
        if (!obj.result)
        {
            return;
        }

        if (Singleton<LoginManager>.GetInstance().mAccountBaseInfo.id.CompareTo(obj.levelPlayerId) == 0)
        {
            // Coins are updated only when jetton is above -999999999. Lower values leave the
            // stored coins unchanged.
            if (obj.jetton > -999999999)
            {
                Singleton<LoginManager>.GetInstance().SetAllCoin(obj.jetton);
            }

            // The back reason is set only when leaving from CStateGame. An empty reason or "0"
            // leaves it empty. A numeric reason such as "12" becomes GetText((LocKey)12), and any
            // other text is used verbatim.
            if (StateMachine.GetCurrentStateName() == "CStateGame")
            {
                StateMachine.ChangeState("CStateHome", false);
                Singleton<LobbyManager>.GetInstance().SetBackReason(string.Empty);
                if (!string.IsNullOrEmpty(obj.reason) && obj.reason != "0")
                {
                    int iType = 0;
                    if (int.TryParse(obj.reason, out iType))
                    {
                        Singleton<LobbyManager>.GetInstance().SetBackReason(Singleton<LocManager>.GetInstance()
                            .GetText((LocKey)iType));
                    }
                    else
                    {
                        Singleton<LobbyManager>.GetInstance().SetBackReason(obj.reason);
                    }
                }

                Debug.LogError("backReason444:" + Singleton<LobbyManager>.GetInstance().GetBackReason() + ":");
            }

            // The leave sound plays for this account's own leave, whether or not the state
            // changed.
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_GAME_OUT));
        }
    }

    /// <summary>
    /// Toggles the odds dropdown on openOdd. When opening, the height is 60 per bet capped at 300:
    /// 3 bets give 180, and 7 bets give 420, which is capped to 300. When closing, it shrinks to 0
    /// over 0.2 s, and only then does HideOddsScroll deactivate it.
    /// </summary>
    private void OnClickChangeOdds()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(
            Singleton<LocManager>.GetInstance().GetPokerSFX(SFXPoker.FivePoker_CLICK));
        if (!openOdd)
        {
            oddsScroll.SetActive(true);
            var height = betArry.Count * 60 > 300 ? 300 : betArry.Count * 60;
            (oddsScroll.transform as RectTransform).DOSizeDelta(new Vector2(143f, height), 0.2f);
            openOdd = true;
            changeOdds.transform.Find("UIarrow").localRotation = Quaternion.Euler(0f, 0f, 180f);
        }
        else
        {
            (oddsScroll.transform as RectTransform).DOSizeDelta(new Vector2(143f, 0f), 0.2f)
                .OnComplete(HideOddsScroll);
            changeOdds.transform.Find("UIarrow").localRotation = Quaternion.Euler(0f, 0f, 0f);
            openOdd = false;
        }
    }

    /// <summary>
    /// Handler for global event 6, subscribed in InitBG. It ignores msg and param and reruns the
    /// room refresh and the lobby rebuild in that order.
    /// </summary>
    private void HandleUpdateRoomDataEvent(int msg, object param)
    {
        Debug.Log("==========HandleUpdateRoomDataEvent=========");
        HandleUpdateRoomEvent();
        HandleLobbyJokerPot();
    }

    /// <summary>
    /// Shows or hides the hold button on each of the five plain-set cards.
    /// </summary>
    private void FiveHoldBtn(bool flag)
    {
        for (int i = 0; i < 5; i++)
        {
            fiveHold[i].transform.Find("Button").gameObject.SetActive(flag);
        }
    }

    /// <summary>
    /// 设置卡牌图片
    /// </summary>
    /// <param name="cardList">收牌列表</param>
    void SetCardImage(int[] cardList)
    {
        // Skips positions listed in myCard, so held cards keep their sprite. cardList needs at
        // least five entries.
        if (cardList == null) return;
        for (var i = 0; i < 5; i++)
        {
            if (myCard.Contains(i)) continue;
            // Code 66 is a special card that maps to the last sprite slot, bigCard[53].
            if (cardList[i] == 66)
            {
                Debug.Log("是大王派");
                fiveHold[i].transform.Find("poker").GetComponent<Image>().sprite = bigCard[53];
            }
            else
            {
                // The sprite index is code/16*13 + code%16. For example, code 35 gives 35/16=2,
                // 2*13=26, plus 35%16=3, which is sprite 29.
                fiveHold[i].transform.Find("poker").GetComponent<Image>().sprite =
                    bigCard[cardList[i] / 16 * 13 + cardList[i] % 16];
            }
        }
    }

    private void GetCurOdds(GameOddsUnit[] enableOdds)
    {
        // Both branches of the bound equal 12, so the first 12 odds are always copied into Ratio.
        // enableOdds needs at least 12 entries.
        for (var i = 0; i < (enableOdds.Length == 12 ? enableOdds.Length : 12); i++) Ratio[i] = enableOdds[i].odds;
    }

    private long GetRoomTypeBottom(long bottom)
    {
        long p = 0;
        // Uses integer division, which truncates: 1000/10 and 1005/10 both give 100. A curRoomType
        // of 0 throws DivideByZeroException.
        p = (bottom / curRoomType); 
        return p;
    }

    /// <summary>
    /// Selects the largest bet, the last entry of betArry, by running StartChangeOdds and then
    /// OverChangeOdds on that index. OnClickMaxOdds does the same.
    /// </summary>
    private void OnClickMaxBet()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(
            Singleton<LocManager>.GetInstance().GetPokerSFX(SFXPoker.FivePoker_GAME_coinend));
        StartChangeOdds(betArry.Count - 1);
        OverChangeOdds(betArry.Count - 1);
    }

    /// <summary>
    /// Kills a single tween. Its static signature fits an Action&lt;Tween&gt;, as killTween's does.
    /// </summary>
    static void KillTween1(Tween tween)
    {
        tween.Kill();
    }

    /// <summary>
    /// Handles the first deal of a hand. It stops money counting, takes the bet and wallet from the
    /// message, marks the game as Gaming, resets the holds and card backs, and starts the reveal
    /// and deal-or-draw coroutines for both sets.
    /// </summary>
    private void OnGameStart(SC_SUBS_GAME_START obj)
    {
        Debug.Log("游戏开始++++接收第一次卡牌++++++++");
        //取消金钱动画
        if (mCountJumpTweenLst != null)
        {
            mCountJumpTweenLst.ForEach(delegate(Tween tween) { tween.Kill(); });
            mCountJumpTweenLst.Clear();
        }

        changeOdds.transform.parent.Find("TextNum").GetComponent<Text>().text = obj.iBet.ToString();
        changeOddsS.transform.parent.Find("TextNum").GetComponent<Text>().text = obj.iBet.ToString();
        mGameState = GameState.Gaming;
        isDeal = true;
        myWinCoin = 0;
        myOdds = obj.iBet;
        myMoney = obj.allPacketJetton;
        // Setting mCardR true makes process() return false from here on.
        mCardR = true;
        //按钮显示和隐藏
        BigBouns.gameObject.SetActive(false);
        btnGmable.gameObject.SetActive(false);
        changeTitle.SetActive(true);
        changeTitleS.SetActive(true);
        winCardType.SetActive(false);
        RefreshOddsNum();
        for (var i = 0; i < 5; i++)
        {
            //卡牌透明度设置
            fiveHold[i].transform.Find("poker").GetComponent<Image>().color = new Color(1, 1, 1, 1);
            fiveHoldS[i].transform.Find("poker").GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }

        ShowAllHolds(false);
        ShowCardBack(false);
        ClearHoldCard();
        SetHoldCardBacks(true);
        ResetHold();
        if (state == SeatRole.mePlayer)
        {
            Singleton<SoundManager>.GetInstance().playHarmonyAudio(
                Singleton<LocManager>.GetInstance().GetPokerSFX(SFXPoker.FivePoker_CHIPS_FLY));
        }

        JumpScore(myMoney, textMoney, true, false, 0f);

        roomP.transform.parent.gameObject.SetActive(obj.periode != 0);
        roomPS.transform.parent.gameObject.SetActive(obj.periode != 0);
        roomP.text = obj.periode.ToString();
        roomPS.text = obj.periode.ToString();

        // cardRot is false only until the first deal in this instance. Only that deal resets and
        // refreshes UIGame30SitchFruits, and the reveal coroutines get the value from before it is
        // set true below.
        if (!cardRot)
        {
            //这里比大小算根据cardList 算出5个数每个牌型的最大可能性
            UIGame30SitchFruits.GetInstance().cancelSelect();
            UIGame30SitchFruits.GetInstance().refreshImage(obj.cardList);
        }

        // judge5joker ends true only if every code is 66. For example, {66,66,5,…} sets it false
        // at index 2 and breaks. An empty list leaves the previous value.
        for (int i = 0; i < obj.cardList.Length; i++)
        {
            if (obj.cardList[i] == 66)
            {
                judge5joker = true;
            }
            else
            {
                judge5joker = false;
                break;
            } //判断5个是不是拿到了5张大王派
        }

        StartCoroutine(CardRevealRoutine(cardRot, obj.cardList));
        StartCoroutine(CardRevealRoutineS(cardRot, obj.cardList));
        StartCoroutine(DealOrDrawRoutine());

        cardRot = true;
        // The jackpot values are stored as base values through OnUpdateJackpot and also passed to
        // SetJackpotStart.
        OnUpdateJackpot((int) obj.localJackpotScore, (int) obj.onlineJackpotScore);
        SetJackpotStart((int) obj.localJackpotScore, (int) obj.onlineJackpotScore);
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
        JumpScore(myMoney, textMoneyS, true, false, 0f);
        roomPS.text = obj.periode.ToString();
    }

    /// <summary>
    /// Reports the inverse of mCardR, which OnGameStart sets true.
    /// </summary>
    private bool process()
    {
        return !mCardR;
    }

    /// <summary>
    /// Opens the gamble page. Only if PageManager.baw returns an object does it hand the message,
    /// myPlayer and state to UIGame30Gamble. It then leaves the same final money and pay-cell
    /// values as a second save press. mGamble is kept for HandleGameGambleSelect.
    /// </summary>
    private void HandleGameGambleStart(SC_SUBS_GAMBLE_SELECT_START obj)
    {
        Debug.Log("接收Gamble开始+++++++++++++");
        mGamble = PageManager.baw(PageManager.vv, mr.xk);
        if (mGamble != null)
        {
            var gambleui = mGamble.GetComponent<UIGame30Gamble>();
            gambleui.RefreshUI(obj, myPlayer, state);
            //按钮显示和隐藏
            btnGmable.gameObject.SetActive(false);
            btnGmableS.gameObject.SetActive(false);
            saveBtn.gameObject.SetActive(false);
            saveBtnS.gameObject.SetActive(false);

            textMoney.text = CoinFormat.Grouped(myMoney);
            cardTypeOdds[cardWinType - 1].transform.Find("num").GetComponent<Text>().text = "0";
            textMoneyS.text = CoinFormat.Grouped(myMoney);
            cardTypeOddsS[cardWinType - 1].transform.Find("num").GetComponent<Text>().text = "0";
            animMask.SetActive(false);
            animMaskS.SetActive(false);
        }
    }

    /// <summary>
    /// Starts the looping background sound and entry sound, subscribes to global events 6, 9 and
    /// 14, and builds the initial room view. It then calls SendJokerpotScore every 10 s, starting
    /// after 10 s.
    /// </summary>
    public void InitBG()
    {
        //设置音效
        IsPlayBGEffectSound = true;
        //播放背景的音乐
        Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(
            Singleton<LocManager>.GetInstance().GetPokerSFX(SFXPoker.FivePoker_BG), true);
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(
            Singleton<LocManager>.GetInstance().GetPokerSFX(SFXPoker.FivePoker_GAME_IN));
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(6, HandleUpdateRoomDataEvent);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(9, OnCallBack);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(14, OnReconnect);
        HandleUpdateRoomEvent();
        HandleLobbyJokerPot();
        InvokeRepeating("SendJokerpotScore", 10f, 10f);
        ResetCardSprites();
    }

    private static void killTween(Tween t)
    {
        t.Kill();
    }

    /// <summary>
    /// Applies the gamble outcome: it kills the count tweens and writes leftMoney to both money
    /// labels without animation.
    /// </summary>
    public void DoGambleRelust(long leftMoney)
    {
        if (mCountJumpTweenLst != null)
        {
            mCountJumpTweenLst.ForEach(delegate(Tween tween) { tween.Kill(); });
            mCountJumpTweenLst.Clear();
        }

        myMoney = leftMoney;
        Debug.Log("gamble结束 我的钱为" + leftMoney);
        textMoney.text = CoinFormat.Grouped(myMoney);
        textMoneyS.text = CoinFormat.Grouped(myMoney);
    }

    private void OnClickMaxOdds()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(
            Singleton<LocManager>.GetInstance().GetPokerSFX(SFXPoker.FivePoker_GAME_coinend));
        StartChangeOdds(betArry.Count - 1);
        OverChangeOdds(betArry.Count - 1);
    }

    /// <summary>
    /// Sends the current win, cast to int, as iBet under sub-code 14. OnClickSendDouble sends the
    /// same payload under sub-code 12.
    /// </summary>
    private void OnClickSendWinCoin()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(
            Singleton<LocManager>.GetInstance().GetPokerSFX(SFXPoker.FivePoker_CLICK));
        var param = new CS_SUBS_GAME_START();
        //是赢的钱兑换筹码到gamble界面使用
        param.iBet = (int) myWinCoin;
        Debug.Log("进入GAMBLE 发送的钱为:" + myWinCoin);
        var stringToSend = JsonUtility.ToJson(param);
        PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, "30", 14, stringToSend);
    }

    private void HideOddsScroll()
    {
        oddsScroll.SetActive(false);
    }

    /// <summary>
    /// Same as FiveHoldBtn, but for the S-set holds.
    /// </summary>
    private void Btnactive(bool flag)
    {
        for (int i = 0; i < 5; i++)
        {
            fiveHoldS[i].transform.Find("Button").gameObject.SetActive(flag);
        }
    }

    private void OnClickSendDouble()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(
            Singleton<LocManager>.GetInstance().GetPokerSFX(SFXPoker.FivePoker_CLICK));
        var param = new CS_SUBS_GAME_START();
        param.iBet = (int) myWinCoin;
        Debug.Log("进入GAMBLE 发送的钱为:" + myWinCoin);
        var stringToSend = JsonUtility.ToJson(param);
        PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, "30", 12, stringToSend);
    }

    /// <summary>
    /// Acts only while a gamble page from HandleGameGambleStart exists. It records GambleAmount in
    /// myGambleCount before the page shows the result.
    /// </summary>
    private void HandleGameGambleSelect(SC_SUBS_GAMBLE_SELECT obj)
    {
        Debug.Log("接收Gamble选择的结果+++++++++++++");
        if (mGamble != null)
        {
            var gambleui = mGamble.GetComponent<UIGame30Gamble>();
            myGambleCount = obj.GambleAmount;
            gambleui.ShowSelectResult(obj);
        }
    }

    /// <summary>
    /// Shows or hides the ImageC child and the frame Image of the five plain-set holds.
    /// </summary>
    private void ShowBigCardImg(bool flag)
    {
        for (int i = 0; i < 5; i++)
        {
            fiveHold[i].transform.Find("ImageC").gameObject.SetActive(flag);
            fiveHold[i].GetComponent<Image>().enabled = flag;
        }
    }

    /// <summary>
    /// Shows or hides the Card_back child on the five plain-set holds.
    /// </summary>
    private void ShowAllCard(bool flag)
    {
        for (int i = 0; i < 5; i++)
        {
            fiveHold[i].transform.Find("Card_back").gameObject.SetActive(flag);
        }
    }

    /// <summary>
    /// Same two-press logic as CancelCountJump: the first call animates the win into myMoney, and
    /// the second snaps to the final values and hides the save buttons.
    /// </summary>
    private void OnReceiveSaveCoin()
    {
        Debug.Log("接收到保存钱币的消息");
        if (mCountJumpTweenLst != null)
        {
            mCountJumpTweenLst.ForEach(delegate(Tween tween) { tween.Kill(); });
            mCountJumpTweenLst.Clear();
        }

        btnGmable.gameObject.SetActive(false);
        btnGmableS.gameObject.SetActive(false);
        if (!isAnimScend)
        {
            Debug.Log("第一次点击SAVE 保存钱数");
            if (state == SeatRole.mePlayer)
            {
                Singleton<SoundManager>.GetInstance().playHarmonyAudio(
                    Singleton<LocManager>.GetInstance().GetPokerSFX(SFXPoker.FivePoker_CHIPS_FLY));
            }

            JumpScore(0,
                cardTypeOdds[cardWinType - 1].transform.Find("num").GetComponent<Text>(),
                true, false, 0f);
            JumpScore(myMoney,
                textMoney, true, false, 0f);
            JumpScore(0,
                cardTypeOddsS[cardWinType - 1].transform.Find("num").GetComponent<Text>(),
                true, false, 0f);
            var time = JumpScore(myMoney,
                textMoneyS, true, false, 0f);
            StartCoroutine("StopTextJump", time);
            isAnimScend = true;
        }
        else
        {
            Debug.Log("第二次点击SAVE 杀掉动画");
            StopCoroutine("StopTextJump");
            Singleton<SoundManager>.GetInstance().stopHarmonyAudio();
            isAnimScend = false;
            saveBtn.gameObject.SetActive(false);
            saveBtnS.gameObject.SetActive(false);
            textMoney.text = CoinFormat.Grouped(myMoney);
            cardTypeOdds[cardWinType - 1].transform.Find("num").GetComponent<Text>().text = "0";
            textMoneyS.text = CoinFormat.Grouped(myMoney);
            cardTypeOddsS[cardWinType - 1].transform.Find("num").GetComponent<Text>().text = "0";
        }

        if (state == SeatRole.mePlayer)
        {
            animMask.SetActive(isAnimScend);
            animMaskS.SetActive(isAnimScend);
        }
    }

    /// <summary>
    /// Sets myOdds from betArry[index] and then forces openOdd true, so that OnClickChangeOdds
    /// takes its closing branch and collapses the list.
    /// </summary>
    private void OnSelectOdds(int index)
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(
            Singleton<LocManager>.GetInstance().GetPokerSFX(SFXPoker.FivePoker_GAME_coinend));
        myOdds = betArry[index];
        changeOdds.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
        changeOddsS.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
        openOdd = true;
        OnClickChangeOdds();
    }

    /// <summary>
    /// Shows each pay-table cell on both sets as Ratio[i] times the bet, counted over 0.5 s. For
    /// example, a ratio of 25 at a bet of 10 shows 250. cardTypeOdds and cardTypeOddsS need at
    /// least Ratio.Length entries.
    /// </summary>
    private void ShowOdds()
    {
        for (var i = 0; i < Ratio.Length; i++)
        {
            MoneyNumJump(Ratio[i] * myOdds,
                cardTypeOdds[i].transform.Find("num").GetComponent<Text>(), false, true, null, -1, false, 0.5f);
            MoneyNumJump(Ratio[i] * myOdds,
                cardTypeOddsS[i].transform.Find("num").GetComponent<Text>(), false, true, null, -1, false, 0.5f);
        }
    }
}
