using System;
using ClientProto;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Root of the Big2 table: holds the seats, the shared card, seat-number and arrow sprites, and
/// the hand controller (cardManager) that the players and pages reach through GetInstance().
/// </summary>
public class UIGame14Root : MonoBehaviour
{
    /// <summary>
    /// Suit names in the order of the card sprite blocks (1-13, 17-29, 33-45, 49-61).
    /// </summary>
    public static string[] CARD_TYPE_SHOW = new string[] { "♠", "♣", "♦", "♥" };

    public CardManager cardManager;

    /// <summary>
    /// The seated players; mCurPosition of each is its chair.
    /// </summary>
    public Game14.UIGame14Player[] mGame14PlayerArray;

    /// <summary>
    /// Seat number images, indexed by chair + 1 (index 0 is the empty seat).
    /// </summary>
    public Sprite[] SitNum;

    /// <summary>
    /// Win/lose arrows: 0 for a gain, 1 for a loss.
    /// </summary>
    public Sprite[] Arrows;

    /// <summary>
    /// Chair of the local player, -1 while watching.
    /// </summary>
    [HideInInspector] public int mCurSitNum = -1;

    [HideInInspector] public bool mIsSitDown;

    [SerializeField] private Sprite[] mCardSprites;
    [SerializeField] private Sprite[] mEmotionSprites;
    [SerializeField] private Transform[] mSitPos;
    [SerializeField] private Transform[] mSitPosS;
    [SerializeField] private Button mMenuButton;

    private int mLogicSeq;
    private bool mChatSelected = true;
    private bool mIsAutoPlay;

    private static UIGame14Root _instance;

    public static UIGame14Root GetInstance()
    {
        return _instance;
    }

    private void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// Each seat takes its chair number: seat i is chair i. The table is drawn from the room
    /// entered, and follows the round (event 9), players sitting down (12) and standing up (13),
    /// and the room entered again (14). Leaving it goes back to the Big2 room page.
    /// </summary>
    private void Start()
    {
        for (int i = 0; i < mGame14PlayerArray.Length; i++)
        {
            mGame14PlayerArray[i].InitData(i);
        }
        Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_Big2);
        mMenuButton.onClick.AddListener(OnClickMenu);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(9, HandleBig2Logic);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(12, OnSitdown);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(13, OnStandup);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(14, OnRoomEntered);
        cardManager.OnPlayerStartEndGame();
        LoadRoomInfo();
    }

    private void OnDestroy()
    {
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(9, HandleBig2Logic);
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(12, OnSitdown);
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(13, OnStandup);
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(14, OnRoomEntered);
        }
        if (_instance == this)
        {
            _instance = null;
        }
    }

    public int GetLogicSeq()
    {
        return mLogicSeq;
    }

    /// <summary>
    /// Seats are drawn by chair from the room's members. A seated player sees the others and the
    /// empty seats without sit buttons, and his own chips from the room's game status; a watcher
    /// sees the sit buttons of the empty seats.
    /// </summary>
    private void LoadRoomInfo()
    {
        SC_CMD_ROOM_ENTER_body enter = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        if (enter == null)
        {
            return;
        }
        mCurSitNum = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        mIsSitDown = mCurSitNum >= 0;
        enPlayerMode mode = mIsSitDown ? enPlayerMode.enPlayerMode_Game : enPlayerMode.enPlayerMode_Watch;
        for (int chair = 0; chair < mGame14PlayerArray.Length; chair++)
        {
            mGame14PlayerArray[chair].ShowOrHiden(mode);
            RoomMember member = Array.Find(enter.memberlist, m => m.chair == chair);
            SetSeat(chair, member, false);
        }
        Big2Proto.FixRoomBig2Info info = JsonUtility.FromJson<Big2Proto.FixRoomBig2Info>(enter.roomInfo.fixRoomPrivate);
        if (mIsSitDown)
        {
            UpdateGameStatus(LoginManager.GetInstance().GetAccountBaseInfo(), info.gameStatus);
        }
    }

    /// <summary>
    /// Shows the member on the chair, or empties it; isGrabFriend when he waits for the next round.
    /// </summary>
    private void SetSeat(int chair, RoomMember member, bool isGrabFriend)
    {
        Game14.UIGame14Player seat = mGame14PlayerArray[chair];
        if (member != null)
        {
            seat.SitDownPlayer(member, isGrabFriend);
        }
        else
        {
            seat.ClearPlayer();
            seat.PlayerLeave();
        }
    }

    private void OnRoomEntered(int eventId, object data)
    {
        LoadRoomInfo();
    }

    /// <summary>
    /// A player sat down: the member joins the room's list; the table is drawn again when it is
    /// this player, else the one seat shows him.
    /// </summary>
    private void OnSitdown(int eventId, object data)
    {
        SitDownEvent sitDown = (SitDownEvent)data;
        if (sitDown.resultCode < 0)
        {
            mIsSitDown = mCurSitNum >= 0;
            return;
        }
        SC_CMD_ROOM_ENTER_body enter = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        RoomMember member = sitDown.sitDownBody.member;
        System.Collections.Generic.List<RoomMember> members = new System.Collections.Generic.List<RoomMember>(enter.memberlist);
        members.RemoveAll(m => m.id == member.id);
        members.Add(member);
        enter.memberlist = members.ToArray();
        if (member.id == LoginManager.GetInstance().GetAccountBaseInfo().id)
        {
            LoadRoomInfo();
        }
        else
        {
            SetSeat(member.chair, member, sitDown.sitDownBody.isPlaying);
        }
    }

    /// <summary>
    /// A player stood up: the member leaves the room's list and the seat is emptied; when it is
    /// this player, his hand is cleared, the table drawn again for watching and his balance asked
    /// for again, as the round has changed it, so a seat's buy-in offers what he has.
    /// </summary>
    private void OnStandup(int eventId, object data)
    {
        RoomStandUpEvent standUp = (RoomStandUpEvent)data;
        SC_CMD_ROOM_ENTER_body enter = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        int chair = standUp.mw.chair;
        enter.memberlist = Array.FindAll(enter.memberlist, m => m.chair != chair);
        if (chair == mCurSitNum)
        {
            cardManager.OnPlayerStartEndGame();
            LoadRoomInfo();
            Singleton<LobbyManager>.GetInstance().SendCheckBalance();
        }
        else
        {
            SetSeat(chair, null, false);
        }
    }

    /// <summary>
    /// The menu button opens the options page: stand up or sit down, the rules, back to the room.
    /// </summary>
    private void OnClickMenu()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        GameObject page = PageManager.baw(PageManager.us, mr.xh);
        if (page != null)
        {
            page.GetComponent<UIGame14Options>().RefreshSeatStateAndSlideIn();
        }
    }

    /// <summary>
    /// The round's messages of event 9, each handed to the seats and the hand controller.
    /// </summary>
    private void HandleBig2Logic(int eventId, object data)
    {
        Big2Event big2 = data as Big2Event;
        if (big2 == null)
        {
            return;
        }
        switch (big2.subCmd)
        {
            case 5:
                ProcessGameStart(big2.gameStart);
                break;
            case 1:
                ProcessSendHandCard(big2.sendHandCard);
                break;
            case 2:
                ProcessNoticeBet(big2.noticeBet);
                break;
            case 3:
                ProcessSendBet(big2.sendBet);
                break;
            case 4:
                ProcessCompCards(big2.compCards);
                break;
            case 6:
                UpdateGameStatus(LoginManager.GetInstance().GetAccountBaseInfo(), big2.gameStatus);
                break;
            case 7:
                mLogicSeq = big2.willLobby.logicSeq;
                PageManager.bas(PageManager.sm);
                break;
            case 8:
                mLogicSeq = big2.willStandup.logicSeq;
                PageManager.bas(PageManager.sm);
                break;
        }
    }

    /// <summary>
    /// A round begins: the last round's plays, results and hand are cleared.
    /// </summary>
    private void ProcessGameStart(Big2Proto.SC_SUBS_GAME_START start)
    {
        mLogicSeq = start.logicSeq;
        PageManager.bas(PageManager.uy);
        for (int i = 0; i < mGame14PlayerArray.Length; i++)
        {
            mGame14PlayerArray[i].SetNoMyselfAndClear();
        }
        cardManager.OnPlayerStartEndGame();
    }

    /// <summary>
    /// The deal: each seat in the round shows its count, and the player's own cards fill his hand.
    /// </summary>
    private void ProcessSendHandCard(Big2Proto.SC_SUBS_SEND_HAND_CARD hand)
    {
        mLogicSeq = hand.logicSeq;
        foreach (Big2Proto.ChairStatus status in hand.chairStatusList)
        {
            mGame14PlayerArray[status.charId].SetPlayerState(false);
            mGame14PlayerArray[status.charId].UpdateChairStatus(status);
            if (status.charId == mCurSitNum)
            {
                cardManager.OnReceiveGameInfo(status);
                cardManager.SetMyCardNum(status.cardCount);
                cardManager.SetBtnFalse();
                cardManager.ShowStart(false);
                cardManager.ImInTheGame(true);
            }
        }
    }

    /// <summary>
    /// The chair whose turn it is shows its time; on the player's own turn his hand is rated
    /// against the last play (or the card he must lead with) and the buttons open.
    /// </summary>
    private void ProcessNoticeBet(Big2Proto.SC_SUBS_NOTICE_BET notice)
    {
        mLogicSeq = notice.logicSeq;
        BackToNull(true);
        mGame14PlayerArray[notice.charId].SetLeftTime(true, notice.totalTime, notice.restTime);
        if (notice.charId == mCurSitNum)
        {
            cardManager.MyHandCardIsNotPass(notice.canPass, notice.leftCards, notice.leftType, notice.mustCard);
            cardManager.GameStar(notice.restTime, notice.totalTime);
        }
    }

    /// <summary>
    /// A chair played or passed: its seat shows the cards or the pass, and the player's own play
    /// leaves his hand.
    /// </summary>
    private void ProcessSendBet(Big2Proto.SC_SUBS_SEND_BET bet)
    {
        mLogicSeq = bet.logicSeq;
        Game14.UIGame14Player seat = mGame14PlayerArray[bet.charId];
        seat.SetLeftTime(false);
        bool mine = bet.charId == mCurSitNum;
        if (bet.betType == Big2Proto.enTPBetState.enTPBetState_PLAY)
        {
            seat.SetPlayerPlayCard(bet.cardList, bet.leftCardNum);
            if (mine)
            {
                cardManager.OnPlayCards(false, bet.cardList, bet.leftCardNum);
            }
        }
        else
        {
            seat.SetPass(true);
            if (mine)
            {
                cardManager.MyHandCardIfIsPassOne(true);
            }
        }
    }

    /// <summary>
    /// The round's end: each seat shows its gain or loss and chips, the player's cards left are
    /// shown, and the result page lists everyone.
    /// </summary>
    private void ProcessCompCards(Big2Proto.SC_SUBS_COMP_CARDS_RES result)
    {
        mLogicSeq = result.logicSeq;
        BackToNull(true);
        int myLeft = 0;
        foreach (Big2Proto.CmpPlayer player in result.cmpPlayerList)
        {
            mGame14PlayerArray[player.CharId].SetGoldChange((int)player.winJetton, (int)player.totalJetton);
            if (player.CharId == mCurSitNum)
            {
                myLeft = player.leftCards.Length;
                cardManager.OnGameWinOrLost(player.winJetton > 0, player.leftCards, myLeft);
                cardManager.SetMyBet((int)player.winJetton, (int)player.totalJetton);
            }
        }
        GameObject page = PageManager.baw(PageManager.uy, mr.xh);
        if (page != null)
        {
            page.GetComponent<UIGame14Result>().initData(result.cmpPlayerList, Singleton<LobbyManager>.GetInstance().RoomEnterBody(), result.banker, myLeft);
        }
    }

    /// <summary>
    /// Card sprite by the server's card number: rank plus 16 per suit block.
    /// </summary>
    public Sprite GetCardSprite(int card)
    {
        if (mCardSprites == null || card < 0 || card >= mCardSprites.Length)
        {
            return null;
        }
        return mCardSprites[card];
    }

    /// <summary>
    /// Landscape position of a seat on the table.
    /// </summary>
    public Transform SitPosItem(int sit)
    {
        return mSitPos[sit];
    }

    /// <summary>
    /// Portrait position of a seat on the table.
    /// </summary>
    public Transform SitPosSItem(int sit)
    {
        return mSitPosS[sit];
    }

    /// <summary>
    /// True when a player already sits on the chair.
    /// </summary>
    public bool CheckSeatDownPlayer(int chairId)
    {
        for (int i = 0; i < mGame14PlayerArray.Length; i++)
        {
            if (mGame14PlayerArray[i].mCurPosition == chairId && !string.IsNullOrEmpty(mGame14PlayerArray[i].GetPlayerId()))
            {
                return true;
            }
        }
        return false;
    }

    public void ShowTips(string tips)
    {
        GameObject page = PageManager.bax(PageManager.zx(), false);
        if (page != null)
        {
            UITipsPage tipsPage = page.GetComponent<UITipsPage>();
            if (tipsPage != null)
            {
                tipsPage.SetContent(tips, 1f);
            }
        }
    }

    /// <summary>
    /// Shows a chat line or emoticon (content type 3) over the speaker's seat.
    /// </summary>
    public void ReceiveChat(SC_CMD_CHAT chat)
    {
        if (chat == null || chat.body == null || chat.body.content == null)
        {
            return;
        }
        bool isEmotion = chat.body.content.type == 3;
        if (chat.body.playerId == LoginManager.GetInstance().mAccountBaseInfo.id)
        {
            cardManager.ShowTalk(isEmotion, chat.body.content.tent, mEmotionSprites);
            return;
        }
        for (int i = 0; i < mGame14PlayerArray.Length; i++)
        {
            if (mGame14PlayerArray[i].GetPlayerId() == chat.body.playerId)
            {
                mGame14PlayerArray[i].ShowTalk(isEmotion, chat.body.content.tent, mEmotionSprites);
                return;
            }
        }
    }

    /// <summary>
    /// Remembers which tab of the chat page was chosen last, so it opens there again.
    /// </summary>
    public void SetChatSelected(bool chatSelected)
    {
        mChatSelected = chatSelected;
    }

    /// <summary>
    /// Refreshes the local player's hand from the room's game status.
    /// </summary>
    public void UpdateGameStatus(AccountBaseInfo accountInfo, Big2Proto.SC_SUBS_GAME_STATUS gameStatus)
    {
        cardManager.OnReceiveGameInfo(accountInfo, gameStatus);
    }

    /// <summary>
    /// Ends the current turn: with stopCountDown every seat's countdown is hidden.
    /// </summary>
    public void BackToNull(bool stopCountDown)
    {
        if (!stopCountDown)
        {
            return;
        }
        for (int i = 0; i < mGame14PlayerArray.Length; i++)
        {
            mGame14PlayerArray[i].SetLeftTime(false);
        }
    }

    /// <summary>
    /// After the played cards landed: while the server plays for this seat the buttons stay
    /// locked, otherwise they are rated again for the current selection.
    /// </summary>
    public void AutoPlayOrCancel()
    {
        if (mIsAutoPlay)
        {
            cardManager.UpAllBtnAreNotInteractable();
        }
        else
        {
            cardManager.RefreshPlayBtn();
        }
    }

    /// <summary>
    /// A seat's played cards have landed: as after the player's own, his buttons are rated again.
    /// </summary>
    public void SitDownForDown()
    {
        AutoPlayOrCancel();
    }

    /// <summary>
    /// Rolls tContent from primitiveGold to jetton over time seconds; isChangeMoney pads to nine
    /// digits, isShow formats with separators (and a plus sign for a gain when isShowAdd).
    /// </summary>
    public void RollNumber(long jetton, Text tContent, bool isChangeMoney, bool isShow, Action callBack = null, long primitiveGold = 0, bool isShowAdd = false, float time = 0.5f)
    {
        DOTween.To(setter =>
        {
            long value = (long)Mathf.Floor(setter);
            string price = value.ToString();
            if (isChangeMoney)
            {
                price = price.PadLeft(9, '0');
            }
            else if (isShow)
            {
                price = CoinFormat.Grouped(value);
            }
            tContent.text = price;
            if (callBack != null)
            {
                callBack();
            }
        }, primitiveGold, jetton, time).OnComplete(() =>
        {
            if (isChangeMoney)
            {
                tContent.text = jetton.ToString().PadLeft(9, '0');
            }
            else if (isShow)
            {
                tContent.text = (isShowAdd && jetton > 0) ? "+" + CoinFormat.Grouped(jetton) : CoinFormat.Grouped(jetton);
            }
            else
            {
                tContent.text = jetton.ToString();
            }
        });
    }
}
