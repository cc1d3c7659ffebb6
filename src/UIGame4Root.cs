using ClientProto;
using TexaspokerProto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Root of the Texas table (game "4"). It holds the seats and the table state the widgets ask for:
/// the logic sequence, the small blind, the dealer chair and the pre-selection.
/// </summary>
public class UIGame4Root : MonoBehaviour
{
    /// <summary>
    /// Rows are indexed by player count from 0 to 7, and a 1 marks an open seat among seven
    /// positions. Row 0 is a placeholder.
    /// </summary>
    public static int[,] mSetOpenSet = new int[,]
        {
            {0,0,0,0,0,0,0}, /**< just for check,not to do */
            {0,0,1,0,0,0,0},
            {1,0,1,0,0,0,0},
            {0,1,1,1,0,0,0},
            {1,1,1,1,0,0,0},
            {1,1,1,1,1,0,0},
            {1,1,1,1,1,1,0},
            {1,1,1,1,1,1,1}
        };

    static private UIGame4Root _instance = null;

    [SerializeField] private UIGame4Player[] mGame4PlayerArray;     //座位
    [SerializeField] private GameObject mChatRedPoint;              //聊天红点
    [SerializeField] private Sprite[] mEmojAllSpriteLists;          //表情
    [SerializeField] private Image[] mPublicCardArray;              //公牌
    [SerializeField] private Text mPotText;                         //底池
    [SerializeField] private Button mBackButton;
    [SerializeField] private UIGameResultControl mGameResultControl;
    [SerializeField] private UIGame4BuyJackpot mGame4BuyJackpot;
    [SerializeField] private UIGame4UserBar mUserBar;

    private int mLogicSeq;
    private int mSmallBlind = 0;
    private int mButton = -1;          //庄家座位
    int mPreSelectIndex = -1;
    private long mMyChips;
    private int[] mPublicCards = new int[0];

    public static UIGame4Root GetInstance()
    {
        return _instance;
    }

    void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// Lays the table out from the room entered and listens to the table's messages: the hand
    /// (event 9), players sitting down (12) and standing up (13), and the room entered again (14).
    /// </summary>
    void Start()
    {
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(9, HandleTexasLogic);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(12, OnSitdown);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(13, OnStandup);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(14, OnRoomEntered);
        mGameResultControl.OnShowPlayerCard += ShowPlayerCards;
        mGameResultControl.OnShowPot += ShowPot;
        mGameResultControl.OnSetFinalJetton += SetFinalJetton;
        mGameResultControl.OnEnd += OnResultEnd;
        mBackButton.onClick.AddListener(OnClickBack);
        LoadRoomInfo();
    }

    void OnDestroy()
    {
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(9, HandleTexasLogic);
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(12, OnSitdown);
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(13, OnStandup);
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(14, OnRoomEntered);
        }
        if (_instance == this)
        {
            _instance = null;
        }
        mGame4PlayerArray = null;
        mChatRedPoint = null;
        mEmojAllSpriteLists = null;
    }

    public int GetLogicSeq()
    {
        return mLogicSeq;
    }

    public int GetSmallBlind()
    {
        return mSmallBlind;
    }

    //是否庄家
    public bool IsZhuangPlayer(int chair)
    {
        return chair == mButton;
    }

    public int GetPreAllySelectIndex()
    {
        return mPreSelectIndex;
    }

    /// <summary>
    /// Keeps the pick and sends it to the server as the pre-selection (sub 9 of game "4").
    /// </summary>
    public void SendPreAllySelResult(int selectIndex)
    {
        mPreSelectIndex = selectIndex;
        TexaspokerProto.CS_SUBS_PRE_SELECTION req = new TexaspokerProto.CS_SUBS_PRE_SELECTION();
        req.selectRes = selectIndex;
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "4", 9, JsonUtility.ToJson(req));
    }

    /// <summary>
    /// A seat counts as taken when its player has an id; an empty seat has none.
    /// </summary>
    public bool CheckIsHavePlayerInSeat(int chair)
    {
        if (mGame4PlayerArray == null || chair < 0 || chair >= mGame4PlayerArray.Length)
        {
            return false;
        }
        return !string.IsNullOrEmpty(mGame4PlayerArray[chair].GetID());
    }

    public void ShowTipsText(string tips)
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

    public void SetChatRedPoint(bool show)
    {
        if (mChatRedPoint != null)
        {
            mChatRedPoint.SetActive(show);
        }
    }

    /// <summary>
    /// 接收聊天回调: the seated player who sent it shows the text in a talk bubble.
    /// </summary>
    public void ReceiveChat(SC_CMD_CHAT body)
    {
        for (int i = 0; i < mGame4PlayerArray.Length; i++)
        {
            if (mGame4PlayerArray[i].gameObject.activeSelf && mGame4PlayerArray[i].GetID() == body.body.playerId)
            {
                mGame4PlayerArray[i].TalkShow(true, body.body.content.tent, mEmojAllSpriteLists);
            }
        }
    }

    /// <summary>
    /// Seats are shown by chair. A seated player sees the others as players and empty seats as
    /// invites; a watcher sees the sit-down buttons. The jackpot panel gets the room's three buys.
    /// </summary>
    void LoadRoomInfo()
    {
        SC_CMD_ROOM_ENTER_body enter = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        if (enter == null)
        {
            return;
        }
        FixRoomTexasInfo texasInfo = JsonUtility.FromJson<FixRoomTexasInfo>(enter.roomInfo.fixRoomPrivate);
        mGame4BuyJackpot.SetBuyText(texasInfo.buyjackpot1, texasInfo.buyjackpot2, texasInfo.buyjackpot3);
        enPlayerMode mode = Singleton<LobbyManager>.GetInstance().GetMySeatIndex() >= 0 ? enPlayerMode.enPlayerMode_Game : enPlayerMode.enPlayerMode_Watch;
        for (int chair = 0; chair < mGame4PlayerArray.Length; chair++)
        {
            mGame4PlayerArray[chair].SetPlayerData(mode, chair < enter.roomInfo.maxmember);
            RoomMember member = System.Array.Find(enter.memberlist, m => m.chair == chair);
            mGame4PlayerArray[chair].InitPlayer(member, chair, enter.roomid);
            if (member != null)
            {
                mGame4PlayerArray[chair].SetChips(member.jetton);
            }
        }
    }

    void OnRoomEntered(int eventId, object data)
    {
        LoadRoomInfo();
    }

    /// <summary>
    /// A player sat down: the member joins the room's list; the table is laid out again when it
    /// is this player, else the one seat shows the player.
    /// </summary>
    void OnSitdown(int eventId, object data)
    {
        SitDownEvent sitDown = (SitDownEvent)data;
        if (sitDown.resultCode < 0)
        {
            ShowTipsText(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_SITDOWN_FAIL_FULL));
            return;
        }
        SC_CMD_ROOM_ENTER_body enter = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        RoomMember member = sitDown.sitDownBody.member;
        System.Collections.Generic.List<RoomMember> members = new System.Collections.Generic.List<RoomMember>(enter.memberlist);
        members.RemoveAll(m => m.id == member.id);
        members.Add(member);
        enter.memberlist = members.ToArray();
        if (member.id == Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id)
        {
            LoadRoomInfo();
        }
        else
        {
            mGame4PlayerArray[member.chair].InitPlayer(member, member.chair, enter.roomid);
            mGame4PlayerArray[member.chair].SetChips(member.jetton);
        }
    }

    /// <summary>
    /// A player stood up: the member leaves the room's list and the seat is emptied.
    /// </summary>
    void OnStandup(int eventId, object data)
    {
        RoomStandUpEvent standUp = (RoomStandUpEvent)data;
        SC_CMD_ROOM_ENTER_body enter = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        int chair = standUp.mw.chair;
        bool mine = chair == Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        enter.memberlist = System.Array.FindAll(enter.memberlist, m => m.chair != chair);
        if (mine)
        {
            mUserBar.SnapRootHidden();
            LoadRoomInfo();
        }
        else
        {
            mGame4PlayerArray[chair].InitPlayer(null, chair, enter.roomid);
        }
    }

    /// <summary>
    /// The back button opens the back page: stand up, quick seat, back to the room list or lobby.
    /// </summary>
    void OnClickBack()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        GameObject page = PageManager.bax(PageManager.uxq(), false);
        if (page != null)
        {
            page.GetComponent<UIGame4BackPage>().Show();
        }
    }

    void HandleTexasLogic(int eventId, object data)
    {
        TexasEvent texas = data as TexasEvent;
        if (texas == null)
        {
            return;
        }
        switch (texas.nc)
        {
            case 7:
                ProcessGameStart(texas.ni);
                break;
            case 1:
                ProcessSendHandCard(texas.nd);
                break;
            case 2:
                ProcessPublicCards(texas.ne);
                break;
            case 3:
                ProcessNoticeBet(texas.nf);
                break;
            case 4:
                ProcessSendBet(texas.ng);
                break;
            case 12:
                ProcessUpdatePotList(texas.nm);
                break;
            case 5:
                ProcessCompCards(texas.nh);
                break;
            case 9:
                mPreSelectIndex = texas.nk.selectRes;
                mUserBar.ApplySyncSelection(texas.nk);
                break;
        }
    }

    /// <summary>
    /// A hand begins: the table is cleared, the players of the hand are marked and the blinds
    /// shown.
    /// </summary>
    void ProcessGameStart(SC_SUBS_GAME_START start)
    {
        mLogicSeq = start.logicSeq;
        mSmallBlind = start.smallBlind;
        mButton = start.button;
        mPreSelectIndex = 0;
        mGameResultControl.Stop();
        PageManager.bas(PageManager.su);
        mPublicCards = new int[0];
        for (int i = 0; i < mPublicCardArray.Length; i++)
        {
            mPublicCardArray[i].gameObject.SetActive(false);
        }
        mPotText.text = "0";
        for (int i = 0; i < mGame4PlayerArray.Length; i++)
        {
            mGame4PlayerArray[i].SetPlaying(false);
        }
        int mySeat = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        foreach (ChairStatus status in start.playerIdList)
        {
            UIGame4Player player = mGame4PlayerArray[status.charId];
            player.ReadyDefault();
            player.ClearTurnChip();
            player.SetPlaying(true);
            player.SetChips(status.totalJetton);
            player.SetBetState(status.betType);
            if (status.iTurnJetton > 0)
            {
                player.AddTurnChip((enTPBetState)status.betType, status.iTurnJetton);
            }
            if (status.charId == mySeat)
            {
                mMyChips = status.totalJetton;
                Singleton<LoginManager>.GetInstance().SetAllCoin(status.allPacketJetton);
            }
        }
    }

    /// <summary>
    /// The player's own two cards face up; the others' backs.
    /// </summary>
    void ProcessSendHandCard(SC_SUBS_SEND_HAND_CARD hand)
    {
        mLogicSeq = hand.logicSeq;
        int mySeat = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        for (int i = 0; i < mGame4PlayerArray.Length; i++)
        {
            if (i == mySeat)
            {
                mGame4PlayerArray[i].ChangeCardOperate(hand.cardList, true);
            }
            else if (mGame4PlayerArray[i].IsPlaying())
            {
                mGame4PlayerArray[i].SetHasGetRemainCard();
            }
        }
    }

    /// <summary>
    /// The public cards so far; the street's bets go to the pot.
    /// </summary>
    void ProcessPublicCards(SC_SUBS_SEND_PUBLIC_CARDS cards)
    {
        mLogicSeq = cards.logicSeq;
        mPublicCards = cards.publicCardList;
        for (int i = 0; i < mPublicCardArray.Length; i++)
        {
            bool dealt = i < mPublicCards.Length;
            mPublicCardArray[i].gameObject.SetActive(dealt);
            if (dealt)
            {
                mPublicCardArray[i].sprite = Game1Help.GetCardSprite(mPublicCards[i]);
            }
        }
        for (int i = 0; i < mGame4PlayerArray.Length; i++)
        {
            mGame4PlayerArray[i].ClearTurnChip();
            mGame4PlayerArray[i].ClearTurnChipPanel();
        }
    }

    /// <summary>
    /// The seat whose turn it is shows its time; on the player's own turn the user bar hides (its
    /// pick is spent) and the bet page opens, with check when there is nothing to call, else call.
    /// On another seat's turn a player still in the hand gets the user bar for what the player
    /// faces: check or bet, a call, or a call that takes all the player's chips.
    /// </summary>
    void ProcessNoticeBet(SC_SUBS_NOTICE_BET notice)
    {
        mLogicSeq = notice.logicSeq;
        mGame4PlayerArray[notice.iCharId].SetPokerState(notice.remaindSec, notice.remaindSec);
        int mySeat = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        int myState = mySeat >= 0 ? mGame4PlayerArray[mySeat].GetAndSetChangeBetState() : -1;
        if (mySeat >= 0 && notice.iCharId != mySeat && mGame4PlayerArray[mySeat].IsPlaying() && myState != (int)enTPBetState.enTPBetState_FOLD && myState != (int)enTPBetState.enTPBetState_ALLIN)
        {
            long maxBet = 0;
            foreach (UIGame4Player player in mGame4PlayerArray)
            {
                maxBet = System.Math.Max(maxBet, player.GetTurnChip());
            }
            long toCall = maxBet - mGame4PlayerArray[mySeat].GetTurnChip();
            mUserBar.ApplyActionType(toCall >= mMyChips ? UIGame4UserBar.TYPE_OPEN_ALLIN : toCall > 0 ? UIGame4UserBar.TYPE_OPEN_CALL : UIGame4UserBar.TYPE_OPEN_BET);
        }
        if (notice.iCharId == mySeat)
        {
            mUserBar.TweenRootHideWithCallback();
            mPreSelectIndex = 0;
            GameObject page = PageManager.bax(PageManager.sj, false);
            if (page != null)
            {
                page.GetComponent<UIGame4ConfirmPage>().OnOpenConfirm(notice.bShowCheck ? "BetButton" : "RaiseButton", notice);
            }
        }
    }

    void ProcessSendBet(SC_SUBS_SEND_BET bet)
    {
        mLogicSeq = bet.logicSeq;
        UIGame4Player player = mGame4PlayerArray[bet.iCharId];
        player.SetPokerState(0, 0);
        player.AddTurnChip((enTPBetState)bet.betType, bet.betCount);
        player.SetChips(bet.totalJetton);
        if (bet.betType == (int)enTPBetState.enTPBetState_FOLD)
        {
            player.ShowFoldEffect();
        }
        if (bet.iCharId == Singleton<LobbyManager>.GetInstance().GetMySeatIndex())
        {
            mMyChips = bet.totalJetton;
            if (!UIGame4ConfirmPage.sClosing)
            {
                PageManager.bas(PageManager.sj);
            }
            Singleton<LoginManager>.GetInstance().SetAllCoin(bet.allPacketJetton);
        }
    }

    void ProcessUpdatePotList(SC_SUBS_UPDATE_POTLIST pots)
    {
        mLogicSeq = pots.logicSeq;
        long pot = 0;
        foreach (long value in pots.potList)
        {
            pot += value;
        }
        mPotText.text = CoinFormat.Grouped(pot);
    }

    void ProcessCompCards(SC_SUBS_COMP_CARDS_RES result)
    {
        mLogicSeq = result.logicSeq;
        if (!UIGame4ConfirmPage.sClosing)
        {
            PageManager.bas(PageManager.sj);
        }
        mUserBar.TweenRootHideWithCallback();
        mGameResultControl.Play(result, this);
    }

    /// <summary>
    /// At the showdown each hand still in is shown and named by the client's own hand logic.
    /// </summary>
    void ShowPlayerCards(SC_SUBS_COMP_CARDS_RES result)
    {
        int mySeat = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        foreach (CmpPlayer cmp in result.AllPlayerCmpRes)
        {
            if (cmp.directOver)
            {
                continue;
            }
            UIGame4Player player = mGame4PlayerArray[cmp.CharId];
            if (cmp.CharId != mySeat)
            {
                player.ShowShowHand(cmp.holeCards, false);
            }
            player.WaitingPlayerOperation(CardTypeEvaluator.GetCardTypeName(cmp.holeCards, mPublicCards), -1);
        }
    }

    /// <summary>
    /// One pot: the result page shows the winning hand's cards and the winners their win.
    /// </summary>
    void ShowPot(PotCmpRes pot, bool isLast)
    {
        GameObject page = PageManager.bax(PageManager.su, false);
        if (page != null)
        {
            page.GetComponent<UIGame4ResultPage>().ShowResult(pot, 0f);
        }
        foreach (int winner in pot.WinnerList)
        {
            mGame4PlayerArray[winner].ShowPotCmpRes(pot);
        }
    }

    /// <summary>
    /// Each seat's chips after the hand, and the player's balance.
    /// </summary>
    void SetFinalJetton(CmpPlayer[] results, bool valid)
    {
        int mySeat = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        foreach (CmpPlayer cmp in results)
        {
            mGame4PlayerArray[cmp.CharId].SetChips(cmp.totalJetton);
            if (cmp.CharId == mySeat)
            {
                Singleton<LoginManager>.GetInstance().SetAllCoin(cmp.allPacketJetton);
            }
        }
    }

    /// <summary>
    /// The hand is over: the jackpot bought for it is spent, so the panel's choice is cleared.
    /// </summary>
    void OnResultEnd()
    {
        mGame4BuyJackpot.Init();
        for (int i = 0; i < mGame4PlayerArray.Length; i++)
        {
            mGame4PlayerArray[i].ClearTurnChip();
            mGame4PlayerArray[i].ClearTurnChipPanel();
        }
    }
}
