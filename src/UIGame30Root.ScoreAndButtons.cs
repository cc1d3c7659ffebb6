/*
 * Drives the five-card poker table screen: it wires the buttons, sends the start, hold, save,
 * gamble and refresh requests to the server, applies the hold result, and animates score counters.
 * Most controls come in pairs, one field plus a twin whose name ends in S, and each handler
 * updates both. Shared state such as myCard (held card indexes), myOdds (current bet), myWinCoin,
 * isDeal and mLogicSeq links the request methods to the result handlers. Start subscribes to
 * server events and begins a repeating jackpot call, and Update keeps the background music and
 * effect sounds from playing over each other every frame.
 */
using System;
using System.Collections.Generic;
using ClientProto;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using JokerPokerProto;

public partial class UIGame30Root : MonoBehaviour
{
    /// <summary>
    /// Hooks both button sets to the same handlers, so the twin controls behave alike; calling this
    /// more than once would stack duplicate listeners, since nothing here removes them first.
    /// </summary>
    private void BindButtons()
    {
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
        // Each lambda captures its own copy of the loop index, as a shared loop variable would
        // make every button report the last index; cardArry buttons pass a one-based value to
        // SelectCard.
        for (int i = 0; i < cardArry.Length; i++)
        {
            int index = i;
            cardArry[i].GetComponent<Button>().onClick.AddListener(() => SelectCard(index + 1));
        }
        // clickCard must hold at least five entries; these pass the zero-based index to
        // RemoveCard, unlike the cardArry loop above.
        for (int i = 0; i < 5; i++)
        {
            var index = i;
            clickCard[i].GetComponent<Button>().onClick.AddListener(() => RemoveCard(index));
        }
        send.onClick.AddListener(DoGmSendMsg);
        openBtn.onClick.AddListener(ClickOpen);
        emptyBtn.onClick.AddListener(ClickOpen);
        closeBtn.onClick.AddListener(OnHideTestView);
    }
    /// <summary>
    /// Returns the shared _instance; GetRoot below returns the same field.
    /// </summary>
    public static UIGame30Root GetInstance()
    {
        return _instance;
    }
    /// <summary>
    /// musicD true means muted: it mutes mEffectAudioSource and shows musicImg[1] on both buttons,
    /// while false unmutes and shows musicImg[0].
    /// </summary>
    private void ToggleMusic()
    {
        musicD = !musicD;
        mEffectAudioSource.mute = musicD;
        if (musicD)
        {
            openBtnMusic.transform.Find("Image").GetComponent<Image>().sprite = musicImg[1];
            openBtnMusicS.transform.Find("Image").GetComponent<Image>().sprite = musicImg[1];

        }
        else
        {
            openBtnMusic.transform.Find("Image").GetComponent<Image>().sprite = musicImg[0];
            openBtnMusicS.transform.Find("Image").GetComponent<Image>().sprite = musicImg[0];

        }
    }//音效开关设置
    private void OpenCashier()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("现金兑换");
        // Every build except the live app id, and every Windows player, opens the bank27 page.
        // Only the live app on other platforms opens the UIBankGartaroPage.
        if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            // If PageManager.bax gives null, or the expected page component is absent, nothing
            // opens and no message is shown.
            var bank27 = PageManager.bax(PageManager.baf(), false);
            if (bank27 != null)
            {
                // LoginManager.IsBankRequireRule picks which page component receives the call;
                // both get "30" as this game's id.
                if (LoginManager.IsBankRequireRule)
                {
                    var verticalScript=bank27.GetComponent<UIBankPageForVertical>();
                    if (verticalScript!=null)
                    {
                        verticalScript.OpenBankPage(true,false,"30",false);
                    }
                }
                else
                {
                    var bankPage = bank27.GetComponent<UIBankPage>();
                    if (bankPage != null)
                    {
                        bankPage.OpenBankPage(true, false,"30");
                    }
                }
                
            }
        }
        else
        {
            var cur = PageManager.bax(PageManager.bae(), false);
            if (cur != null)
            {
                var bankPage = cur.GetComponent<UIBankGartaroPage>();
                if (bankPage != null)
                {
                    bankPage.OpenBankPage(true, false,"30");
                }
            }
        }
        
    }
    /// <summary>
    /// Handles the server's answer to the hold request, which also ends the round: it records held
    /// cards, the bet and any win, then runs the card reveal and either the prize or the loss
    /// routine.
    /// </summary>
    private void OnHoldCardResult(JokerPokerProto.SC_SUBS_HOLD_CARD mBody)
    {
        Debug.Log("接收第二次卡牌+++++同时游戏结束++++++++");
        // The gamble list is replaced, not cleared, so entries from the previous round never carry
        // over even when gambleButton is empty.
        myPlayer.canZhuanZhuanList = new List<int>();

        myPlayer.allpacketJetton = mBody.allPacketJetton;
        mGameState = GameState.GameEnd;
        // Every index in clientHoldSeq must be within fiveHold and fiveHoldS (0 to 4 here), or the
        // loop throws partway, leaving myCard partly filled.
        if (mBody.clientHoldSeq.Length > 0)
        {
            myCard.Clear();
            for (int j = 0; j < mBody.clientHoldSeq.Length; j++)
            {
                myCard.Add(mBody.clientHoldSeq[j]);

                fiveHold[mBody.clientHoldSeq[j]].transform.Find("ImageC").gameObject.SetActive(true);
                fiveHoldS[mBody.clientHoldSeq[j]].transform.Find("ImageC").gameObject.SetActive(true);

            }

        }
        // Clearing isDeal makes the next DealOrDraw send a new game start instead of another hold.
        isDeal = false;
        changeTitle.SetActive(false);
        changeTitleS.SetActive(false);
        myOdds = mBody.iBet;
        mCardR = true;

        if (mBody.gambleButton != null && mBody.gambleButton.Length > 0)
        {
            for (int i = 0; i < mBody.gambleButton.Length; i++)
            {
                myPlayer.canZhuanZhuanList.Add(mBody.gambleButton[i]);
            }
        }

        SetHoldClick(false);
        ShowCardBack(true);
        FiveHoldBtn(false);
        // The reveal coroutines for both layouts run side by side with the same card list and
        // rotation.
        StartCoroutine(CardRevealRoutine(cardRot, mBody.cardList));
        SetODClickBtn(false);
        SetOddsButtons(true);
        ControlFullELse(false);
        StartCoroutine(CardRevealRoutineS(cardRot, mBody.cardList));
        // On a win the repeating SendJokerpotScore call started in Start is cancelled; on a loss
        // only the mask routines run and the repeating call keeps going.
        if (mBody.iWinScore > 0)
        {
            myWinCoin = mBody.iWinScore;
            Debug.Log("我赢钱了");
            CancelInvoke("SendJokerpotScore");
            cardWinType = mBody.winCardType;
            StartCoroutine(BigPrizeRoutine(mBody));
            StartCoroutine(BigPrizeRoutineS(mBody));
        }
        else
        {
            Debug.Log("我输钱了");
            StartCoroutine(MaskShowRoutine(false));
            StartCoroutine(MaskShowRoutineS(false));
        }
    }

    /// <summary>
    /// Subscriptions are made before the two room handlers run, so server events 6, 9 and 14
    /// arriving during setup are not missed.
    /// </summary>
    public void Start()
    {

        IsPlayBGEffectSound = true;
        SoundManager.GetInstance().playLoopBackgroundingEffectSound(LocManager.GetInstance().GetPokerSFX(SFXPoker.FivePoker_BG), true);
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetPokerSFX(SFXPoker.FivePoker_GAME_IN));
#region 服务器监听
        GlobalEventNotify.GetInstance().Subscribe(6, HandleIndivEnterRoomSecondaryEvent);
        GlobalEventNotify.GetInstance().Subscribe(9, OnCallBack);
        GlobalEventNotify.GetInstance().Subscribe(14, OnReconnect);
#endregion
        HandleUpdateRoomEvent();
        HandleIndivEnterRoomEvent();

        // SendJokerpotScore first runs 10 seconds after Start, then every 10 seconds until
        // CancelInvoke stops it.
        InvokeRepeating("SendJokerpotScore", 10, 10);
        ResetCardSprites();

    }
    /// <summary>
    /// Adds the odds listeners only when enable is true and state is 0; any other case removes
    /// them. SetOddsButtons further down takes the same steps.
    /// </summary>
    private void ToggleOddsButtons(bool enable)
    {
        if (enable && state == 0)
        {
            changeOddsS.onClick.AddListener(OnClickChangeOddsS);
            maxOddsS.onClick.AddListener(SelectLastBet);

        }
        else
        {
            changeOddsS.onClick.RemoveListener(OnClickChangeOddsS);
            maxOddsS.onClick.RemoveListener(SelectLastBet);
        }
    }
    /// <summary>
    /// Shows or hides the card back only on the five S-layout hold buttons; fiveHoldS needs at
    /// least five entries.
    /// </summary>
    private void SetHoldCardBacks(bool flag)
    {
        for (int i = 0; i < 5; i++)
        {
            fiveHoldS[i].transform.Find("Card_back").gameObject.SetActive(flag);
        }
    }

    /// <summary>
    /// When enabled with state 0, each hold button and its twin toggle that index in myCard; they
    /// change only the list, not the hold visuals that ToggleHold updates.
    /// </summary>
    private void SetHoldButtonsSelectable(bool enable)
    {
        for (int i = 0; i < fiveHoldS.Length; i++)
        {
            if (enable && state == 0)
            {
                var num = i;
                fiveHoldS[i].onClick.AddListener(() =>
                {
                    if (myCard.Contains(num))
                    {
                        myCard.Remove(num);
                    }
                    else
                    {
                        myCard.Add(num);
                    }
                });
                fiveHoldBtnS[i].onClick.AddListener(() =>
                {
                    if (myCard.Contains(num))
                    {
                        myCard.Remove(num);
                    }
                    else
                    {
                        myCard.Add(num);
                    }
                });
            }
            else
            {
                // RemoveAllListeners drops every listener added from code on these buttons, not
                // only the toggles added above.
                fiveHoldS[i].onClick.RemoveAllListeners();
                fiveHoldBtnS[i].onClick.RemoveAllListeners();
            }
        }
    }

    //弹出错误信息
    public void ShowTip(string message)
    {
        // The message shows only if the object from PageManager.bax exists and carries a
        // UITipsPage; otherwise it is silently dropped.
        GameObject ps = PageManager.bax(PageManager.zx(), false);
        if (ps != null)
        {
            UITipsPage dels = ps.GetComponent<UITipsPage>();
            if (dels != null)
            {
                dels.SetContent(message, 1f);
            }
        }
    }//客户端显示提示数据


/// <summary>
/// Re-applies the last jackpot values stored by SetJackpotStart.
/// </summary>
private void RefreshJackpotStart()
    {
        SetJackpotStart(localStart,onlineStart);
    }
    /// <summary>
    /// Runs every frame from Update: while IsPlayBGEffectSound is set, the SoundManager background
    /// pauses whenever mEffectAudioSource is playing and resumes when it stops; with the flag off
    /// the background is only ever resumed. CheckBgMusic takes the same steps.
    /// </summary>
    private void UpdateBgMusic()
    {
        if (mEffectAudioSource == null)
        {
            return;
        }
        if (IsPlayBGEffectSound)
        {
            if (mEffectAudioSource.isPlaying)
            {
                if (SoundManager.GetInstance().IsBgPlaying())
                {
                    SoundManager.GetInstance().SetPause();
                }
            }
            else
            {
                if (!SoundManager.GetInstance().IsBgPlaying())
                {
                    SoundManager.GetInstance().SetResume();
                }
            }
        }
        else
        {
            if (!SoundManager.GetInstance().IsBgPlaying())
            {
                SoundManager.GetInstance().SetResume();
            }
        }

    }
    private void HideOddsScrollS()
    {
        oddsScrollS.SetActive(false);
    }
    /// <summary>
    /// Sends a game start when no hand is dealt, and the held card list when one is.
    /// </summary>
    private void DealOrDraw()
    {
        // The balance check applies only to a new deal; a hold request goes out whatever myMoney
        // is. On failure it returns before the mask shows or mLogicSeq changes.
        if (!isDeal && myMoney < myOdds)
        {
            var lackmsg = LocManager.GetInstance().GetText(LocKey.KEY_GAME5POKER_BALANCENT);
            ShowTip(lackmsg);
            return;
        }

        animMask.SetActive(true);
        animMaskS.SetActive(true);

        // mLogicSeq grows on every request sent from here; OnReconnect compares it with the
        // server's logicSeq to decide whether to reload.
        mLogicSeq++;
        if (!isDeal)
        {
            Debug.Log("发送游戏开始");
            // An open odds list is collapsed to a height of 0 over 0.2 seconds before the round
            // starts, and openOdd is cleared to match.
            if (openOdd)
            {
                (oddsScroll.transform as RectTransform).DOSizeDelta(new Vector2(143, 0), 0.2f);
                openOdd = false;
            }
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetPokerSFX(SFXPoker.FivePoker_GAME_START));
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetPokerSFX(SFXPoker.FivePoker_GAME_BET));
            JokerPokerProto.CS_SUBS_GAME_START msg = new JokerPokerProto.CS_SUBS_GAME_START();
            msg.iBet = myOdds;
            string sendString = UnityEngine.JsonUtility.ToJson(msg);
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE,"30",1,sendString);
        }
        else
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetPokerSFX(SFXPoker.FivePoker_CLICK));
            JokerPokerProto.CS_SUBS_HOLD_CARD body = new JokerPokerProto.CS_SUBS_HOLD_CARD();
            // Held indexes are sent in the order they were selected, not sorted.
            body.holdCardIndexList = myCard.ToArray();
            for (int i = 0; i < myCard.Count; i++)
            {
                Debug.Log("当前我Hold的牌为" + myCard[i]);
            }
            Debug.Log("一共Hold了" + myCard.Count);
            string sendString = UnityEngine.JsonUtility.ToJson(body);
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE,"30",2,sendString);

        }
    }

    /// <summary>
    /// Toggles one card's hold on both layouts: a held card is released, its marker hidden, and it
    /// is lowered to local y -26 with the hold button shown again; otherwise it is added, marked,
    /// and raised to -10 with the hold button hidden.
    /// </summary>
    private void ToggleHold(int a)
    {
        if (myCard.Contains(a))
        {
            myCard.Remove(a);

            fiveHold[a].transform.Find("ImageC").gameObject.SetActive(false);
            fiveHold[a].GetComponent<Image>().enabled = false;

            fiveHold[a].transform.DOLocalMoveY(-26, 0.1f);

            fiveHoldS[a].transform.Find("ImageC").gameObject.SetActive(false);
            fiveHoldS[a].GetComponent<Image>().enabled = false;

            fiveHoldS[a].transform.DOLocalMoveY(-26, 0.1f);

            Debug.Log("隐藏hold 放下卡牌");

            fiveHoldBtn[a].gameObject.SetActive(true);
            fiveHoldBtnS[a].gameObject.SetActive(true);

        }
        else
        {
            myCard.Add(a);

            fiveHold[a].transform.Find("ImageC").gameObject.SetActive(true);
            fiveHold[a].GetComponent<Image>().enabled = true;

            fiveHold[a].transform.DOLocalMoveY(-10, 0.1f);

            fiveHoldS[a].transform.Find("ImageC").gameObject.SetActive(true);
            fiveHoldS[a].GetComponent<Image>().enabled = true;

            fiveHoldS[a].transform.DOLocalMoveY(-10, 0.1f);

            Debug.Log("显示hold 抬起卡牌");

            fiveHoldBtn[a].gameObject.SetActive(false);
            fiveHoldBtnS[a].gameObject.SetActive(false);
        }
        
    }

    /// <summary>
    /// Pushes the values to the jackpot display and keeps them in localStart and onlineStart so
    /// RefreshJackpotStart can re-apply them; note that a is the local value and b the online one.
    /// </summary>
    private void SetJackpotStart(int a,int b)
    {
        JokerpotBounS.SetOnlineBouns(b);
        JokerpotBounS.SetLocalBonus(a);
        localStart = a;
        onlineStart = b;
    }

    /// <summary>
    /// Reuses the game start message type, carrying myWinCoin narrowed to int in iBet, with a
    /// different sub-command from the deal; the value must fit in int.
    /// </summary>
    private void SaveScore()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetPokerSFX(SFXPoker.FivePoker_CLICK));
        JokerPokerProto.CS_SUBS_GAME_START body = new JokerPokerProto.CS_SUBS_GAME_START();

        body.iBet = (int)myWinCoin;
        Debug.Log("发送保存钱币的消息:" + myWinCoin);
        string sendString = UnityEngine.JsonUtility.ToJson(body);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE,"30",17,sendString);
        
    }
    /// <summary>
    /// Rolls scoreText from the number it currently shows to showScore and returns the roll length
    /// in seconds; it returns 0 and starts nothing when the text after the last colon, with commas
    /// removed, is not a number.
    /// </summary>
    public float JumpScore(long showScore, Text scoreText, bool tweenShow, bool showWin, float delayStart, float duration = -1)
    {
        DG.Tweening.Tween bgMusicTween;
        long lastScore = -1;
        string[] keysj = scoreText.text.Split(':');
        float time = 0;
        if (long.TryParse(keysj[keysj.Length - 1].Replace(",", string.Empty), out lastScore))
        {
            // The absolute gap between the shown and target numbers decides the roll length.
            long scoreOffset = lastScore - showScore > 0 ? lastScore - showScore : showScore - lastScore;
            List<float> timeArr = new List<float>();

            // A gap under 100 gives one segment of gap/100 seconds, so a gap of 50 rolls for 0.5
            // seconds, and a gap of 0 gives a zero-length tween.
            if (scoreOffset < 100)
            {
                time = (float)scoreOffset / 100;
                timeArr.Add(time);
            }
            else
            {
                // Larger gaps are split into segments, each worth its value / 100 seconds. For a
                // gap of 1234: 1234 % 1000 = 234 gives 2.34 s, leaving 1000, divided by 10 to 100;
                // then 100 gives 1.0 s and the loop ends, so timeArr is [2.34, 1.0] and time is
                // 3.34.
                for (; scoreOffset > 0; scoreOffset /= 10)
                {
                    long scoreNum = scoreOffset % 1000;
                    // A remainder under 100 is widened by 1000 while the gap is still at least
                    // 1000: for 1050 the segment becomes 1050, 10.5 seconds, in one step.
                    if (scoreNum < 100)
                    {
                        scoreNum = scoreOffset >= 1000 ? 1000 + scoreNum : 0;
                    }

                    time += (float)scoreNum / 100;
                    timeArr.Add((float)scoreNum / 100);
                    scoreOffset -= scoreNum;
                }
            }
            if (timeArr.Count <= 0)
            {
                SoundManager.GetInstance().harmonious();
                RefreshMoney(showScore, scoreText, tweenShow, showWin, null);
                return 0;
            }

            print("all time is " + time);
            if (mCountJumpTweenLst == null)
                mCountJumpTweenLst = new List<DG.Tweening.Tween>();
            //初始时长
            long startTime = 0;

            // The outer linear tween runs from 0 to time over time seconds after delayStart; at
            // each step it starts an inner tween for a segment whose start point has been reached.
            bgMusicTween = DOTween.To(
                p =>
                {

                    for (int i = 0; i < timeArr.Count; i++)
                    {
                        int a = i;
                        if (startTime <= timeArr[i] && p >= startTime)
                        {
                            // spliceTime holds the segment length and its start offset; the offset
                            // is added to startTime as a whole number, so fractional parts of each
                            // segment are dropped.
                            var spliceTime = new[] { timeArr[a], startTime };
                            var count = 0;
                            startTime += (long)timeArr[a];
                            Debug.Log($"id is {a} _______ spliceTime is {spliceTime[0]} _____ {spliceTime[1]}");

                            var scoreNum = Math.Abs(lastScore - showScore) - spliceTime[1];
                            var trueNum = showScore > lastScore ? showScore - scoreNum : showScore + scoreNum;

                            DOTween.To(
                                p1 =>
                                {
                                    // The shown value is showScore minus p1 × 100 when the score
                                    // rises, and plus it otherwise, with p1 running from 0 to the
                                    // segment length.
                                    var j = showScore > lastScore ? showScore - Convert.ToInt64(p1 * 100) : showScore + Convert.ToInt64(p1 * 100);
                                    if (! Mathf.Approximately(0, p1)) { count++; }
                                    var str = showWin ? "Win : " + j : j.ToString();
                                    var lastIndex = showScore > lastScore ? trueNum : lastScore;

                                    // While effects are playing, the roll sound plays only when
                                    // calcRollingTicketDataNum gives a multiple of 5 or the step
                                    // count is even; with no effect playing it plays on every
                                    // step.
                                    if (mEffectAudioSource != null && mEffectAudioSource.isPlaying)
                                    {
                                        if (calcRollingTicketDataNum(lastIndex, j) % 5 == 0 || count % 2 == 0)
                                        {
                                            SoundManager.GetInstance().playBackgroundMusicVolume(LocManager.GetInstance().GetPokerSFX(SFXPoker.FivePoker_BG));
                                        }
                                    }
                                    else
                                    {
                                        SoundManager.GetInstance().playBackgroundMusicVolume(LocManager.GetInstance().GetPokerSFX(SFXPoker.FivePoker_BG));
                                    }

                                    // With tweenShow the label before the last colon is kept and
                                    // the number is wrapped in a color tag; otherwise the text
                                    // becomes just the number, prefixed "Win : " when showWin is
                                    // set.
                                    scoreText.text = tweenShow ? string.Format("{0}: <color=#FFE491FF>{1:N0}</color>", keysj[keysj.Length - 2], str) : str;
                                }, 0f, spliceTime[0], spliceTime[0]);
                        }
                    }
                },
                0, time, time).SetDelay(delayStart).SetEase(Ease.Linear).OnComplete(() =>
                {
                    // RefreshMoney writes the final value once the outer tween finishes, so the
                    // end text does not depend on the inner tweens.
                    RefreshMoney(showScore, scoreText, tweenShow, showWin, null);
                });
            // The outer tween is kept in mCountJumpTweenLst, which is created on first use.
            mCountJumpTweenLst.Add(bgMusicTween);
        }
        return time;
    } //数字跳动


   /// <summary>
   /// 设置六种选择样式
   /// </summary>
   /// <param name="a"></param>
    private void SelectOdds(int a)
    {
        // Sets the bet from betArry[a], so a must be a valid index; both bet labels are updated
        // and openOdd is set before OnClickChangeOdds runs.
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetPokerSFX(SFXPoker.FivePoker_GAME_coinend));
        myOdds = betArry[a];
        changeOdds.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
        changeOddsS.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();

        openOdd = true;
        OnClickChangeOdds();
    }
    private void OnBackLobbyResult(MessageBoxResult a)
    {
        // The call on PageManager.zt() runs for any result; only OK goes on to leave the game and
        // send command 32 to the server.
        PageManager.bas(PageManager.zt());
        if(a == MessageBoxResult.OK)
        {
            PageManager.bax(PageManager.sm, false);

            GameManager.GetInstance().bfo(eFuncEnterNames.enFunc_5Joker);
            GameManager.GetInstance().bfm("30");
            var msg = new CS_CMD_ROOM_BACKLOBBY();
            msg.cmd = 32;
            string sendString1 = JsonUtility.ToJson(msg);
            NetWorkManager.Send(sendString1, false);
        }
    }



    /// <summary>
    /// Takes the same steps as JumpScore, with shorter parameter names; the roll starts after delay
    /// seconds and the return value is the roll length.
    /// </summary>
    public float JumpScoreDelayed(long show, Text text, bool tween, bool win, float delay, float dur = -1)
    {
        DG.Tweening.Tween bgm;
        long last = -1;
        string[] keysj = text.text.Split(new[] { ':' });
        float time = 0;
        // A text that does not parse as a number after the last colon returns 0 and leaves the
        // text unchanged.
        if (long.TryParse(keysj[keysj.Length - 1].Replace(",", string.Empty), out last))
        {
            long scoreOffset = last - show > 0 ? last - show : show - last;
            List<float> timeArr = new List<float>();
            if (scoreOffset < 100)
            {
                time = (float)scoreOffset / 100;
                timeArr.Add(time);
            }
            else
            {
                // Segments are cut as in JumpScore: a gap of 150 gives a single 1.5-second
                // segment.
                for (; scoreOffset > 0; scoreOffset /= 10)
                {
                    long scoreNum = scoreOffset % 1000;
                    if (scoreNum < 100)
                    {
                        scoreNum = scoreOffset >= 1000 ? 1000 + scoreNum : 0;
                    }

                    time += (float)scoreNum / 100;
                    timeArr.Add((float)scoreNum / 100);
                    scoreOffset -= scoreNum;
                }
            }
            if (timeArr.Count <= 0)
            {
                SoundManager.GetInstance().harmonious();
                RefreshMoney(show, text, tween, win, null);
                return 0;
            }

            print("all time is " + time);
            if (mCountJumpTweenLst == null)
                mCountJumpTweenLst = new List<DG.Tweening.Tween>();
            //初始时长
            long startTime = 0;

            bgm = DOTween.To(
                p =>
                {

                    for (int i = 0; i < timeArr.Count; i++)
                    {
                        int a = i;
                        if (startTime <= timeArr[i] && p >= startTime)
                        {
                            float[] spliceTime = new float[] { timeArr[a], startTime };
                            int count = 0;
                            // Only the whole-second part of each segment advances startTime.
                            startTime += (long)timeArr[a];
                            Debug.Log(string.Format("id is {0} _______ spliceTime is {1} _____ {2}", a, spliceTime[0], spliceTime[1]));

                            var scoreNum = Math.Abs(last - show) - spliceTime[1];
                            var trueNum = show > last ? show - scoreNum : show + scoreNum;

                            DOTween.To(
                                p1 =>
                                {
                                    // Rising scores count with show minus p1 × 100, falling ones
                                    // with show plus it.
                                    var scores = show > last ? show - Convert.ToInt64(p1 * 100) : show + Convert.ToInt64(p1 * 100);
                                    if (!Mathf.Approximately(0, p1)) { count++; }
                                    var str = win ? "Win : " + scores : scores.ToString();
                                    var lastIndex = show > last ? trueNum : last;

                                    if (mEffectAudioSource != null && mEffectAudioSource.isPlaying)
                                    {
                                        if (calcRollingTicketDataNum(lastIndex, scores) % 5 == 0 || count % 2 == 0)
                                        {
                                            SoundManager.GetInstance().playBackgroundMusicVolume(LocManager.GetInstance().GetPokerSFX(SFXPoker.FivePoker_BG));

                                        }
                                    }
                                    else
                                    {
                                        SoundManager.GetInstance().playBackgroundMusicVolume(LocManager.GetInstance().GetPokerSFX(SFXPoker.FivePoker_BG));
                                    }

                                    text.text = tween ? string.Format("{0}: <color=#FFE491FF>{1:N0}</color>", keysj[keysj.Length - 2], str) : str;
                                }, 0f, spliceTime[0], spliceTime[0]);
                        }
                    }
                },
                0, time, time).SetDelay(delay).SetEase(Ease.Linear).OnComplete(() =>
                {
                    // The final value is written here when the outer tween completes.
                    RefreshMoney(show, text, tween, win, null);
                });
            mCountJumpTweenLst.Add(bgm);
        }
        return time;
    } //数字跳动


    /// <summary>
    /// smlCard must have at least as many sprites as cardArry has cards, matched by index.
    /// </summary>
    private void ResetCardSprites()
    {
        for (int i = 0; i < cardArry.Length; i++)
        {
            cardArry[i].GetComponent<Image>().sprite = smlCard[i];
        }
    }//虚拟的牌发生改变

    /// <summary>
    /// Same steps as UpdateBgMusic: it pauses the background while effects play and resumes it
    /// otherwise.
    /// </summary>
    private void CheckBgMusic()
    {
        if (mEffectAudioSource == null)
        {
            return;
        }
        if (IsPlayBGEffectSound)
        {
            if (mEffectAudioSource.isPlaying)
            {
                if (SoundManager.GetInstance().IsBgPlaying())
                {
                    SoundManager.GetInstance().SetPause();
                }
            }
            else
            {
                if (!SoundManager.GetInstance().IsBgPlaying())
                {
                    SoundManager.GetInstance().SetResume();
                }
            }
        }
        else
        {
            if (!SoundManager.GetInstance().IsBgPlaying())
            {
                SoundManager.GetInstance().SetResume();
            }
        }
    }
    /// <summary>
    /// As in ToggleOddsButtons, listeners are added only for true with state 0; each such call adds
    /// another copy.
    /// </summary>
    private void SetOddsButtons(bool a)
    {
        if (a&& state==0)
        {
            changeOddsS.onClick.AddListener(OnClickChangeOddsS);
            maxOddsS.onClick.AddListener(SelectLastBet);
        }
        else
        {
            changeOddsS.onClick.RemoveListener(OnClickChangeOddsS);
            maxOddsS.onClick.RemoveListener(SelectLastBet);
        }
    }
    /// <summary>
    /// Updates only the main hold layout; the S twins are left unchanged.
    /// </summary>
    private void ShowAllHolds(bool a)
    {
        for (int i = 0; i < 5; i++)
        {
            fiveHold[i].transform.Find("ImageC").gameObject.SetActive(a);
            fiveHold[i].GetComponent<Image>().enabled = a;
        }

    }
    /// <summary>
    /// Sends myWinCoin as iBet in a game start message under the gamble sub-command; like SaveScore
    /// it needs the value to fit in int.
    /// </summary>
    internal void Gamble()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetPokerSFX(SFXPoker.FivePoker_CLICK));
        JokerPokerProto.CS_SUBS_GAME_START body = new JokerPokerProto.CS_SUBS_GAME_START();
        body.iBet = (int)myWinCoin;
        Debug.Log("进入GAMBLE 发送的钱为:" + myWinCoin);
        string sendString = UnityEngine.JsonUtility.ToJson(body);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE,"30",14,sendString);
    }
    /// <summary>
    /// PageManager.bax is called with PageManager.sm before the refresh request is sent.
    /// </summary>
    private void RefreshScore()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetPokerSFX(SFXPoker.FivePoker_CLICK));


PageManager.bax(PageManager.sm, false);
        JokerPokerProto.CS_SUBS_GAME_START body = new JokerPokerProto.CS_SUBS_GAME_START();
        body.iBet =(int) myWinCoin;
        Debug.Log("发送刷新钱币的消息");
        string sendString = UnityEngine.JsonUtility.ToJson(body);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE,"30",18,sendString);
    }

    private void Update()
    {
        UpdateBgMusic();
    }

    public static UIGame30Root GetRoot()
    {
        return _instance;
    }

    /// <summary>
    /// Joins every part except the last with no separator, then appends ": " and value: ["Win",
    /// "5"] gives "Win: value" and ["a", "b", "c"] gives "ab: value"; a single part is replaced by
    /// value.
    /// </summary>
    private void SetLabelText(string[] parts, Text label, string value)
    {
        if (parts.Length != 1)
        {
            label.text = string.Empty;
            for (int i = 0; i < parts.Length - 1; i++)
            {
                label.text += parts[i];
            }
            label.text = label.text + ": " + value;
        }
        else
        {
            label.text = value;
        }
    }

    /// <summary>
    /// Rebuilds the table after a reconnect unless the server reports the same nonzero logicSeq as
    /// the local mLogicSeq, in which case the state is treated as current and left alone.
    /// </summary>
    private void OnReconnect(int cmd, object data)
    {
        SC_CMD_ROOM_ENTER_body enterBody = LobbyManager.GetInstance().RoomEnterBody();
        if (enterBody == null)
        {
            return;
        }
        FixRoomInfo roomInfo = enterBody.roomInfo;
        // The table state arrives as JSON in fixRoomPrivate and is parsed into TableInfo before
        // the sequence check.
        JokerPokerProto.TableInfo tableInfo = JsonUtility.FromJson<JokerPokerProto.TableInfo>(roomInfo.fixRoomPrivate);
        if (enterBody.isReconnect && tableInfo.logicSeq != 0 && tableInfo.logicSeq == mLogicSeq)
        {
            return;
        }
        Debug.Log("断线重连");
        // Harmony audio is stopped before the room handlers run again, in the same order as in
        // Start.
        SoundManager.GetInstance().stopHarmonyAudio();
        HandleUpdateRoomEvent();
        HandleIndivEnterRoomEvent();
    }
}
