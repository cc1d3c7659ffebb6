/*
 * Drives the table screen of a Unity point card game, in 2D seat views and a 3D table.
 * RefreshRoomInfo reads the stored room-enter body from LobbyManager, resets the running UI,
 * parses the room's private JSON into FixRoomTexasInfo, and passes layout and status on to
 * ProcessPlayerLayout and ProcessGameStatus. OnScGameStart clears the pot and all-in stacks, marks
 * listed players as playing, replays all-in bets through ProcessSendBet, and animates the dealer
 * button to the new seat. OnScGameWait shows the countdown and, on the local player's turn, the
 * turn options. Stacks, the dealer icon and desk chips go to both the UIPointPlayer views and the
 * Point3DController so the two stay in step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Linq;
using UnityEngine.EventSystems;
using PointGame;

public partial class RootForPointGame : MonoBehaviour
{
    private Text[,] mJackPotTexts;
    public long mCurJumpValue = 0;
    public long mToJumpValue = 0;

    /// <summary>
    /// Sign picks the roll direction in SetText: above zero, new digits start one slot height above
    /// and old ones leave downward; zero or below, the reverse.
    /// </summary>
    private int mJumpSpeed = 0;

    [SerializeField, Header("Player head texture")]
    Texture[] m_HeadTextureAry;
    [SerializeField]
    Point3DController m_3DController;

    /// <summary>
    /// Visible digit slots, index 0 holding the ones digit. SetText swaps entries with mOtherText
    /// as digits roll, so an index names a position, not a fixed Text object.
    /// </summary>
    [SerializeField]
    private List<Text> mCenterText;

    /// <summary>
    /// Hidden partner for each mCenterText slot. SetText reads it with the same index, so it needs
    /// at least as many entries as mCenterText.
    /// </summary>
    [SerializeField]
    private List<Text> mOtherText;

    private Coroutine mJumpCor;
    private List<Tween> mTextJumpTweenLst;

    #region Hash variable




    public const string MOVEHIS_KEY_MONEY = "{MONEY}";
    public const string MOVEHIS_KEY_NAME = "{NAME}";
    public const string MOVEHIS_KEY_CARDTYPE = "{CARDTYPE}";
    public const string MOVEHIS_KEY_CARD = "{CARD}";
    public const string MOVEHIS_KEY_GAMENUM = "{GAMENUM}";
    public const string MOVEHIS_KEY_FEE = "{FEE}";

    public const string CHECK_CARD_KEY_TIME = "{TIME}";
    public const int MAX_HISTOYR_STR_COUNT = 190;
    /// <summary>
    /// Read and cleared by RefreshRoomInfo. When true, seat views are rotated around the local
    /// seat, and the table size and auto-check setup are skipped.
    /// </summary>
    private bool mIsSitDown = false;
    #endregion Hash variable

    //5
    [SerializeField]
    private GameObject[] mPlayerFivePtn;


    //7
    [SerializeField]
    private GameObject[] mPlayerSevenPtn;


    [SerializeField]
    private GameObject mAllJackpotRoot;
    [SerializeField]
    private Text mLastTurnBuyJackPotValue;

    [SerializeField]
    private Text mJackPotAllValue;
    [SerializeField]
    private Text mTypeText;
    [SerializeField]
    private Text mChipsText;
    [SerializeField]
    private Text mRoomUniqueId;
    [SerializeField]
    private TextMesh mCheckCardTimeText;
    [SerializeField]
    private Button mBackButton;
    [SerializeField]
    private Button mChatButton;
    [SerializeField]
    private Button mJackpotButton;
    [SerializeField]
    private Button mAddChipsButton;
    [SerializeField]
    private Animator mBackAnimator;
    [SerializeField]
    private Animator mChatAnimator;
    [SerializeField]
    private Animator mJackpotAnimator;
    [SerializeField]
    private Animator mHisdtoryAnimator;
    [SerializeField]
    private GameObject mTableChipsRootObj;
    [SerializeField]
    private Text mTableChipsText;
    /// <summary>
    /// Seat views by position. The same index is the column read in each mSetOpenSet row to decide
    /// which views are shown and which are reset on room entry.
    /// </summary>
    [SerializeField]
    private UIPointPlayer[] mGame4PlayerArray;
    [SerializeField]
    private GameObject mGame4CutdownRoot;
    [SerializeField]
    private GameObject mGame4ChipsRoot;
    [SerializeField]
    private Text mGame4ChipsText;
    /// <summary>
    /// Parallel to mGame5AllinChipsText. The reset loops index the text array with this array's
    /// index, so the text array must be at least this long.
    /// </summary>
    [SerializeField]
    private GameObject[] mGame5AllinChipsRoot;
    [SerializeField]
    private Text[] mGame5AllinChipsText;
    [SerializeField]
    private UIPointTurnBar mTurnBar;
    [SerializeField]
    private UIPointUserBar mUserBar;
    [SerializeField]
    private Button mHistoryButton;
    [SerializeField]
    private UIBroadcastForVertical mBroadcast;
    [SerializeField]
    private UIGamePointBuyJackpot mGame4BuyJackpot;
    [SerializeField]
    private UIPointResultControl mGameResultControl;
    [SerializeField]
    private RectTransform mChipAniFather;
    [SerializeField]
    private Sprite[] mEmojAllSpriteLists;
    [HideInInspector]
    public string mGameID;

    [SerializeField]
    private TextMesh[] mTableNum;

    /// <summary>
    /// OnScGameWait sets this one second before the current real time, so it already lies in the
    /// past when the turn notice arrives.
    /// </summary>
    float mCheckCardEndTime;
    float mCountAllTime;
    float mCountSubTime;
    Coroutine mCheckCardCor;

    string mRoomID;
    DominoProto.FixRoomTexasInfo mFixRoomTexasInfoCache;
    float mNextQueryJeackPotTime;

    int mOpenHistoryPageTimes = 0;
    int mMaxPlayer;

    bool mIsStartPlayResult = false;

    /// <summary>
    /// Running pot total. Zeroed at game start, raised by PlayerLeft, and shown in
    /// mTableJackPotText and on the 3D desk.
    /// </summary>
    [SerializeField]
    private long mAllGameChip = 0;

    [SerializeField]
    private Sprite[] cardFornt;
    /// <summary>
    /// Get3DCardRes indexes this array. A null entry falls back to entry 0.
    /// </summary>
    [SerializeField]
    private Texture[] cardForntTexture;

    bool mIsGameStart = false;
    /// <summary>
    /// Copied from the room's gameStatus.logicSeq on each room refresh, before ProcessGameStatus
    /// runs.
    /// </summary>
    int mLogicSeq;

    GameObject mEscapeMessageBox;
    [SerializeField]
    private Sprite[] mChipsImage;
    [SerializeField]
    private Text mTableJackPotText;
    [SerializeField]
    private Animation mXipaiAnimation;
    [SerializeField]
    private GameObject mTable;
    [SerializeField]
    private GameObject[] mTableNumGo;
    [SerializeField]
    private Transform[] numFiveTrans;
    [SerializeField]
    private Transform[] numSevenTrans;


    private Tweener mTablePotChange;
    Coroutine chipsCoroutine;

    [SerializeField]
    Animator mChipsAnimator;
    int curChipsLevel;
    Coroutine mChipTextChangeCor;
    private static RootForPointGame _instance;
    int mCurChipsCount;
    private int mSmallBlind;
    DominoProto.SC_SUBS_SEND_HAND_CARD mSendHandCard;
    /// <summary>
    /// Taken from the room JSON's maxGold on each refresh.
    /// </summary>
    long mMaxGold;

    [SerializeField]
    private GameObject mTablePKGo;
    [SerializeField]
    private GameObject mTablePkTxt;
    [SerializeField]
    private Transform[] mPkGoTf;
    [SerializeField]
    private Transform[] mPkTxtTf;
    Tweener mPkGoTweener;
    Tweener mPkTxtTweener;

    Coroutine pkCoroutine;
    [SerializeField]
    UIPointJackpotWin m5JackpotWin;
    Coroutine xipaiCoroutine;
    int textNum;

    /// <summary>
    /// Rejects negative ids first, so a -1 "no seat" never counts as the dealer even if
    /// mZhuangJiaChair is also -1. Otherwise it matches against the button seat stored by
    /// OnScGameStart.
    /// </summary>
    public bool IsDealerChair(int chairId)
    {
        if (chairId < 0)
        {
            return false;
        }
        if (chairId == mZhuangJiaChair)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Adds the chips to the pot, re-enables the Animator on the text's parent and scales its Y to
    /// 1 over 0.4 s, then sends a chip animation from that parent. The parent must carry an
    /// Animator and a RectTransform, or GetComponent returns null and the call throws.
    /// </summary>
    public void PlayerLeft(long chips, Text getChildText)
    {
        mAllGameChip += chips;
        getChildText.transform.parent.GetComponent<Animator>().enabled = true;
        getChildText.transform.parent.GetComponent<RectTransform>().DOScaleY(1f, 0.4f);
        SetSoloChipsAni(chips, getChildText.transform.parent.gameObject, true, 0.1f, false);
        TweenNumberText(chips, getChildText, false, true, () =>
        {
        }, 0.5f);
        // Uses the total after the addition above: a pot of 500 plus 200 chips animates the table
        // text to 700 over 0.5 s.
        TweenNumberText(mAllGameChip, mTableJackPotText, true, false, null, 0.5f);

    }

    /// <summary>
    /// Set from result.roomid by RefreshRoomInfo. As an unset string field it is null before the
    /// first refresh.
    /// </summary>
    internal string RoomID
    {
        get { return mRoomID; }
    }

    /// <summary>
    /// True turns every 3D seat to the front; false stops the 3D wait bar. Each branch does nothing
    /// if no controller is assigned.
    /// </summary>
    private void _UpateStartGameUI(bool bGameStart)
    {
        if (bGameStart)
        {
            if (m_3DController != null)
                m_3DController.m_RotationAllToFront();
        }
        else
        {
            if (m_3DController != null)
            {
                m_3DController.StopWaitBar();
            }
        }
    }

    /// <summary>
    /// Same branching as _UpateStartGameUI. RefreshRoomInfo and OnScGameStart call this one to
    /// match the countdown state.
    /// </summary>
    private void _SetGameStart(bool a)
    {
        if (a)
        {
            if (m_3DController != null)
                m_3DController.m_RotationAllToFront();
        }
        else
        {
            if (m_3DController != null)
            {
                m_3DController.StopWaitBar();
            }
        }
    }
    /// <summary>
    /// Does nothing when LobbyManager holds no room-enter body. The order is: flush pending
    /// history, refresh seat views, reset bars, stop animations and coroutines, clear all-in stacks
    /// and pooled pages, then parse the room JSON and apply name, stakes, seats, layout and status.
    /// </summary>
    private void RefreshRoomInfo()
    {
        ClientProto.SC_CMD_ROOM_ENTER_body result = Singleton<LobbyManager>.GetInstance().RoomEnterBody();


        if (result != null)
        {
            //解决重连刷新消息的问题
            if (!string.IsNullOrEmpty(PlayerWinHisStr))
            {
                // Cleared right after use, so a later refresh does not add the same history line
                // again.
                this.AddMoveHistory(PlayerWinHisStr);
                PlayerWinHisStr = null;
            }

            if (mIsSitDown)
            {
                mIsSitDown = false;

                // 向右移动UI
                int iChairID = mCurSitNum;
                // Starting at the local seat, view i gets chair mCurSitNum+i, wrapped at
                // mMaxTableCapatily. With capacity 5 and seat 3, views 0..4 get chairs 3,4,0,1,2.
                // Both loops are skipped when mCurSitNum is -1.
                for (int i = 0; i < mGame4PlayerArray.Length && mCurSitNum != -1; i++)
                {
                    mGame4PlayerArray[i].SetCurPlayerRoomCount(iChairID, -1);
                    iChairID++;
                    iChairID = iChairID > (mMaxTableCapatily - 1) ? 0 : iChairID;
                }
                // This loop is bounded by mMaxTableCapatily yet indexes mGame4PlayerArray, so the
                // capacity must not exceed the array length.
                for (int i = 0; i < mMaxTableCapatily && mCurSitNum != -1; i++)
                {
                    mGame4PlayerArray[i].RefreshSelfInfo();
                }
            }
            else
            {
                for (int i = 0; i < mMaxTableCapatily && mCurSitNum != -1; i++)
                {
                    mGame4PlayerArray[i].RefreshSelfInfo();
                }
                // Only the normal refresh path resizes the table and may set up the auto-check
                // seat count.
                SetMaxTableNum(result.roomInfo.maxmember);
                CheckAutoCheck();
            }
            // set turn bar index
            if (mTurnBar != null)
            {
                mTurnBar.ResetBarPosition();
            }
            if (mUserBar != null)
            {
                mUserBar.PlayInRoomShow();
            }

            // Result animations and the three coroutines are stopped before any new state is
            // applied, so older animations do not overwrite it.
            StopResultAnimation();

            if (mCheckCardCor != null)
            {
                StopCoroutine(mCheckCardCor);
                mCheckCardCor = null;
            }

            if (chipsCoroutine != null)
            {
                StopCoroutine(chipsCoroutine);
                chipsCoroutine = null;
            }
            if (mTablePKGo != null)
            {
                _ResetTablePKButton(0);
            }
            if (mChipTextChangeCor != null)
            {
                StopCoroutine(mChipTextChangeCor);
                mChipTextChangeCor = null;
                _ResetTablePKButton(0);
            }
            if (mGame5AllinChipsRoot != null)
            {
                // For each active all-in stack, the base chip sprite is restored, the seven extra
                // chip images are hidden, and the stack is hidden. Texts are zeroed even for
                // inactive stacks. A missing child makes Find return null and the line throws.
                for (int i = 0; i < mGame5AllinChipsRoot.Length; ++i)
                {
                    if (mGame5AllinChipsRoot[i] != null)
                    {
                        if (mGame5AllinChipsRoot[i].activeSelf)
                        {
                            mGame5AllinChipsRoot[i].transform.Find("Chips").GetComponent<Image>().sprite = mChipsImage[0];
                            mGame5AllinChipsRoot[i].transform.Find("Chips (1)").gameObject.SetActive(false);
                            mGame5AllinChipsRoot[i].transform.Find("Chips (2)").gameObject.SetActive(false);
                            mGame5AllinChipsRoot[i].transform.Find("Chips (3)").gameObject.SetActive(false);
                            mGame5AllinChipsRoot[i].transform.Find("Chips (4)").gameObject.SetActive(false);
                            mGame5AllinChipsRoot[i].transform.Find("Chips (5)").gameObject.SetActive(false);
                            mGame5AllinChipsRoot[i].transform.Find("Chips (6)").gameObject.SetActive(false);
                            mGame5AllinChipsRoot[i].transform.Find("Chips (7)").gameObject.SetActive(false);
                            mGame5AllinChipsRoot[i].SetActive(false);
                        }
                    }
                    if (mGame5AllinChipsText[i] != null)
                    {
                        mGame5AllinChipsText[i].text = "0";
                    }
                }
            }

            PageManager.bas(PageManager.sn);
            // Pooled profile and confirm pages are returned before the new room state is applied.
            PointGame.UGUIHelper.ReturnToPool(Singleton<PointGame.UGUIHelper>.GetInstance().PointGameProfilePagePrefab);
            PointGame.UGUIHelper.ReturnToPool(Singleton<PointGame.UGUIHelper>.GetInstance().PointGameConfirmPagePrefab);
            //7 重连处理
            if (result.isReconnect)
            {
                ShowTip(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_REVERT_OVER));
            }
            // table info
            ClientProto.FixRoomInfo roomInfo = result.roomInfo;

            // Each guard logs and returns early. The resets above stay applied, but the room name,
            // stakes and seat state are left as they were.
            if (roomInfo == null)
            {
                Debug.LogError("RoomInfo is null !!");
                return;
            }
            var dataStr = roomInfo.fixRoomPrivate;
            if (dataStr == null)
            {
                Debug.LogError("fixRoomPrivate is null !!");
                return;
            }
            // JsonUtility fills FixRoomTexasInfo fields by name. Values absent from the JSON keep
            // their defaults.
            DominoProto.FixRoomTexasInfo fixRoomTexasInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(dataStr);
            mFixRoomTexasInfoCache = fixRoomTexasInfo;
            mMaxGold = fixRoomTexasInfo.maxGold;
            if (fixRoomTexasInfo == null)
            {
                Debug.LogError("fixRoomTexasInfo is null !!");
                return;
            }


            //房间号
            int value = int.Parse(roomInfo.roomId);

            string idValue = string.Empty;
            if (value < 10)
            {
                idValue = "00" + value.ToString();
            }
            else if (value >= 10 && value < 100)
            {
                idValue = "0" + value.ToString();
            }
            else
            {
                idValue = value.ToString();
            }
            mTypeText.text = GetRoomName((RoomType)roomInfo.roomtype) + " " + idValue;
            // chips text
            mChipsText.text = CoinFormat.Grouped(fixRoomTexasInfo.smallStake);
            // Kept for later use alongside the grouped small-stake text shown just above.
            mSmallBlind = fixRoomTexasInfo.smallStake;
            // round info
            mMaxPlayer = roomInfo.maxmember;
            // check if enter wind start count down state
            bool bCutStart = result.isCountDownStart;
            int cutDownCount = result.countDownTime;

            mGameID = result.gameid;
            mRoomID = result.roomid;



            // init 3D models state
            if (mGame4BuyJackpot != null)
            {
                mGame4BuyJackpot.SetBuyJackpot(fixRoomTexasInfo.buyjackpot1, fixRoomTexasInfo.buyjackpot2, fixRoomTexasInfo.buyjackpot3);
            }
            // start wind country down
            if (result.isCountDownStart)
            {
                _SetGameStart(true);
            }
            else
            {
                _SetGameStart(false);
            }

            // mMaxPlayer picks the mSetOpenSet row, so it must be a valid row index. A 1 in a
            // column puts that seat view in default mode.
            for (int i = 0; i < mGame4PlayerArray.Length; i++)
            {
                if (mSetOpenSet[mMaxPlayer, i] == 1)
                {
                    mGame4PlayerArray[i].SetPlayerMode(enPlayerMode.enPlayerMode_Default, false);
                }
            }

            m_3DController.SetTableState(enPlayerMode.enPlayerMode_Default);

            // Stored before ProcessGameStatus runs, so that call sees this room's sequence.
            mLogicSeq = fixRoomTexasInfo.gameStatus.logicSeq;
            ProcessPlayerLayout(result);

            Debug.LogError("isContDownStart:" + result.isCountDownStart);
            ProcessGameStatus(fixRoomTexasInfo.gameStatus, result.isCountDownStart);

            // Sit-down state is refreshed last, after layout and game status are applied.
            RefreshSitDownState();
        }
    }

    /// <summary>
    /// Resets the table for a new hand, then seeds it from the start message: dealer seat, playing
    /// flags, local coin and jackpot choices, all-in bets, stacks, and the dealer-button tween.
    /// </summary>
    private void OnScGameStart(DominoProto.SC_SUBS_GAME_START data)
    {
        if (mUserBar != null)
        {
            mUserBar.PlayCloseShow();
        }
        if (mTurnBar != null)
        {
            mTurnBar.HideTurnBar();
        }
        oly();

        AddMoveHistory(string.Empty);

        mIsStartPlayResult = false;
        // Used by IsDealerChair and by MoveDealerIcon at the end of this method.
        mZhuangJiaChair = data.button;
        Debug.Log("========================ProcessGameStart============================");
        SetInteractable(mAddChipsButton, false);
        mGameResultControl.Stop();

        m_3DController.StopWaitBar();
        m_3DController.m_RestoreValueForGameThirdQZ(true);
        m_3DController.m_RotationAllToFront();

        SetPreSelect(0);
        StopResultAnimation();
        mIsGameStart = true;
        mRoomUniqueId.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_ROOMID_PRE) + data.gameUniqueId.ToString();
        // The label text is set either way. It is only hidden when the hand id is zero or
        // negative.
        if (data.gameUniqueId <= 0)
        {
            mRoomUniqueId.gameObject.SetActive(false);
        }
        else
        {
            mRoomUniqueId.gameObject.SetActive(true);
        }

        if (mGame4CutdownRoot != null)
        {
            _SetGameStart(true);
        }
        if (mGame4ChipsText != null)
        {
            mGame4ChipsText.text = "0";
        }
        if (mTablePotChange != null)
        {
            // Kill(true) completes the running pot tween first, so its final update cannot
            // overwrite the zero text set next.
            mTablePotChange.Kill(true);
        }
        if (mTableJackPotText != null)
        {
            mTableJackPotText.text = "000000000";
        }
        if (mGame5AllinChipsRoot != null)
        {
            for (int i = 0; i < mGame5AllinChipsRoot.Length; ++i)
            {
                if (mGame5AllinChipsRoot[i] != null)
                {
                    if (mGame5AllinChipsRoot[i].activeSelf)
                    {
                        mGame5AllinChipsRoot[i].transform.Find("Chips").GetComponent<Image>().sprite = mChipsImage[0];
                        mGame5AllinChipsRoot[i].transform.Find("Chips (1)").gameObject.SetActive(false);
                        mGame5AllinChipsRoot[i].transform.Find("Chips (2)").gameObject.SetActive(false);
                        mGame5AllinChipsRoot[i].transform.Find("Chips (3)").gameObject.SetActive(false);
                        mGame5AllinChipsRoot[i].transform.Find("Chips (4)").gameObject.SetActive(false);
                        mGame5AllinChipsRoot[i].transform.Find("Chips (5)").gameObject.SetActive(false);
                        mGame5AllinChipsRoot[i].transform.Find("Chips (6)").gameObject.SetActive(false);
                        mGame5AllinChipsRoot[i].transform.Find("Chips (7)").gameObject.SetActive(false);
                        mGame5AllinChipsRoot[i].SetActive(false);
                    }
                }
                if (mGame5AllinChipsText[i] != null)
                {
                    mGame5AllinChipsText[i].text = "0";
                }
            }
        }
        // The pot total is zeroed before being pushed to the 3D desk, so the desk shows an empty
        // pot.
        mAllGameChip = 0;
        curChipsLevel = 0;
        onk(mGame4ChipsText);
        m_3DController.Sync_deskchips(mAllGameChip);
        mLastTurnBuyJackPotValue.gameObject.SetActive(false);

        OnGameStart(data.gameUniqueId);

        int mychairId = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        bool IsSelfPlay = false;

        if (mGame4BuyJackpot != null)
        {
            mGame4BuyJackpot.Init();
        }

        for (int i = 0; i < data.playerIdList.Length; ++i)
        {
            // mGamePlayerList is indexed by chair id, so it must cover every charId in the list.
            mGamePlayerList[data.playerIdList[i].charId].SetPlaying(true);

            // Only for the local seat: sync the coin total, show last turn's jackpot purchase only
            // when above zero, and preselect this turn's jackpot choice only when above zero.
            if (mychairId == data.playerIdList[i].charId)
            {
                IsSelfPlay = true;
                Singleton<LoginManager>.GetInstance().SetAllCoin(data.playerIdList[i].allPacketJetton);
                Debug.LogError("myJackPot:" + data.playerIdList[i].lastTurnBuyJackpot + ":" + data.playerIdList[i].thisTurnBuyJackpot);

                if (data.playerIdList[i].lastTurnBuyJackpot > 0)
                {

                    mLastTurnBuyJackPotValue.gameObject.SetActive(true);
                    mLastTurnBuyJackPotValue.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_BOUGHT_JACKPOT) + data.playerIdList[i].lastTurnBuyJackpot.ToString();
                }
                else
                {
                    mLastTurnBuyJackPotValue.gameObject.SetActive(false);
                }

                if (data.playerIdList[i].thisTurnBuyJackpot > 0)
                {

                    mGame4BuyJackpot.SetChoiceBtn(data.playerIdList[i].thisTurnBuyJackpot);
                }
            }
        }
        // One bet message is overwritten for each all-in player, so each ProcessSendBet call gets
        // that player's values at call time.
        DominoProto.SC_SUBS_SEND_BET OnBetModel = new DominoProto.SC_SUBS_SEND_BET();

        int j, indexRemain = 0;
        for (j = 0; j < data.playerIdList.Length; ++j)
        {
            m_3DController.SyncPlayerStack(data.playerIdList[j].charId, data.playerIdList[j].totalJetton);
            if (data.playerIdList[j].betType == (int)PLAYER_BETTYPE.AllIn)
            {
                OnBetModel.betType = (int)PLAYER_BETTYPE.AllIn;
                OnBetModel.betCount = data.playerIdList[j].iTurnJetton;
                OnBetModel.totalJetton = data.playerIdList[j].totalJetton;
                OnBetModel.iCharId = data.playerIdList[j].charId;
                OnBetModel.allPacketJetton = data.playerIdList[j].allPacketJetton;
                ProcessSendBet(OnBetModel, false);

                // indexRemain lets only the first all-in player add a history line. Three all-in
                // players give three ProcessSendBet calls but one history entry.
                if (indexRemain == 0)
                {
                    AddBetHistory(string.Empty, OnBetModel.betType, OnBetModel.betCount);
                    indexRemain = 1;
                }
            }
        }

        // Runs after the all-in replay, so every seat ends showing the message's totalJetton
        // whatever the replay changed.
        for (int i = 0; i < data.playerIdList.Length; ++i)
        {
            mGamePlayerList[data.playerIdList[i].charId].SetCurrentChips(data.playerIdList[i].totalJetton, false);
            m_3DController.SyncPlayerStack(data.playerIdList[i].charId, data.playerIdList[i].totalJetton);
        }

        for (int i = 0; i < data.playerIdList.Length; ++i)
        {
            mGamePlayerList[data.playerIdList[i].charId].GetComponent<UIPointPlayer>().SetFoldCard(false);
        }
        Debug.Log("-----------D切换位置开始-----------");
        // Finds the first seat that reports a send-cards position. Its transform becomes the start
        // point of the button tween; with none found, souceId stays -1.
        int souceId = -1;
        Transform oldButtonTrans = null;
        for (int i = 0; i < mGamePlayerList.Count; ++i)
        {
            oldButtonTrans = mGamePlayerList[i].GetSendCardsPos();
            if (oldButtonTrans != null)
            {
                souceId = i;
                break;
            }
        }

        // Turn animations are cleared on every seat before the new button seat is shown.
        for (int i = 0; i < mGamePlayerList.Count; ++i)
        {
            mGamePlayerList[i].ShowPlayerTurnAni(false, null, false);
        }
        //正常座位 有小牙子
        if (souceId >= 0)
        {
            // Both branches call OnChangeLocationTweenComplete when the tween ends and differ only
            // in the start transform. ShowPlayerTurnAni must return a tween, or OnComplete throws.
            Tween t = mGamePlayerList[data.button].ShowPlayerTurnAni(true, oldButtonTrans, false);
            t.OnComplete(() =>
            {
                Debug.Log("---btnUi dOTween End____");
                Debug.Log("-----------D切换位置结束-----------");
                //箭头跟踪 位置更新
                OnChangeLocationTweenComplete();
            });
        }
        else
        {
            Tween t = mGamePlayerList[data.button].ShowPlayerTurnAni(true, null, false);
            t.OnComplete(() =>
            {
                Debug.Log("---btnUi dOTween End____");
                Debug.Log("-----------D切换位置结束-----------");
                //箭头跟踪 位置更新
                OnChangeLocationTweenComplete();
            });
        }

        // The 3D dealer icon moves while the 2D button tween is still running.
        m_3DController.MoveDealerIcon(data.button, true);
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_GAME_START));
    }

    /// <summary>
    /// Plays the click sound, restarts the "ui_quan" state from time 0 on layer 0, then spawns the
    /// back page from its pooled prefab and shows it if it carries UIPointBackPage.
    /// </summary>
    private void OnSendButtonClick()
    {

        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));

        if (mBackAnimator != null)
        {
            mBackAnimator.Play("ui_quan", 0, 0.0f);
        }
        GameObject quit_page = UGUIHelper.SpawnObject(Singleton<UGUIHelper>.GetInstance().PointGamePagePrefab);
        if (quit_page != null)
        {
            UIPointBackPage tmp = quit_page.GetComponent<UIPointBackPage>();
            if (tmp != null)
            {
                tmp.Show();
            }
        }
    }

    /// <summary>
    /// Expects digits most significant first and reverses a copy, so slot 0 gets the ones digit.
    /// "305" fills slots 5,0,3, and the rest show "0". With 5 slots, "1234567" shows only
    /// 7,6,5,4,3, the five lowest digits.
    /// </summary>
    void SetText(char[] value, bool isUseAni)
    {
        char[] nValue = new char[value.Length];
        value.CopyTo(nValue, 0);
        Array.Reverse(nValue);

        string newValue = new string(nValue);

        if (isUseAni == false)
        {
            for (int i = 0; i < mCenterText.Count; ++i)
            {
                if (i < newValue.Count())
                {
                    mCenterText[i].text = newValue[i] + string.Empty;
                }
                else
                {
                    mCenterText[i].text = "0";
                }
            }
        }
        else
        {
            // Pending jump tweens are completed before new ones start, so each Text sits at its
            // final position before being placed again.
            while (mJumpTweenerLst.Count > 0)
            {
                mJumpTweenerLst[0].Complete();
                mJumpTweenerLst.RemoveAt(0);
            }

            float centerHeight = mCenterText[0].rectTransform.sizeDelta.y;
            for (int i = 0; i < mCenterText.Count; ++i)
            {
                if (i < newValue.Count())
                {
                    mOtherText[i].text = newValue[i] + string.Empty;
                }
                else
                {
                    mOtherText[i].text = "0";
                }

                // Each visible digit goes to y 0 and its partner one slot height away on the side
                // mJumpSpeed picks.
                mCenterText[i].rectTransform.anchoredPosition = new Vector2(mCenterText[i].rectTransform.anchoredPosition.x, 0.0f);
                mOtherText[i].rectTransform.anchoredPosition = new Vector2(mCenterText[i].rectTransform.anchoredPosition.x, (mJumpSpeed > 0 ? 1 : -1) * centerHeight);
                // Unchanged digits get no tween, and their partner stays out of view. A changed
                // slot tweens both Texts with delay mJumpDelay*i, so digits roll one after another
                // from the ones digit up, then swaps them so mCenterText again points at the
                // visible one.
                if (mCenterText[i].text != mOtherText[i].text)
                {
                    CreateJumpTween(mCenterText[i], (mJumpSpeed > 0 ? -1 : 1) * centerHeight, mJumpDelay * i);
                    CreateJumpTween(mOtherText[i], 0.0f, mJumpDelay * i);

                    Text tmp;
                    tmp = mCenterText[i];
                    mCenterText[i] = mOtherText[i];
                    mOtherText[i] = tmp;
                }
            }
        }
    }


    /// <summary>
    /// Shows the card on the given 3D seat and passes whether that seat belongs to the local
    /// player.
    /// </summary>
    private void OnScGameAsk_Model(DominoProto.SC_SUBS_SHOW_LAST_CARD data)
    {
        int iMyCard = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        bool bMySelf = iMyCard == data.iCharId;
        m_3DController.ShowPlayerCard(data.iCharId, data.card, true, true, bMySelf);

    }

    public GameObject GetPlayerUIModel(int iChildID)
    {
        // Ids outside 0..6 map to 0, and the seven-seat array is always used: 9 returns entry 0.
        iChildID = iChildID >= 0 && iChildID <= 6 ? iChildID : 0;


        return mPlayerSevenPtn[iChildID];
    }

    /// <summary>
    /// A zero in the current table size's mSetOpenSet row hides that seat view; any other value
    /// shows it.
    /// </summary>
    private void ChangeGameModel()
    {
        for (int i = 0; i < mGame4PlayerArray.Length; ++i)
        {
            if (mSetOpenSet[mMaxPlayer, i] == 0)
            {
                mGame4PlayerArray[i].gameObject.SetActive(false);
            }
            else
            {
                mGame4PlayerArray[i].gameObject.SetActive(true);
            }
        }
    }

    public Texture Get3DCardRes(int a)
    {
        // The index must be in range or this throws. A null entry returns entry 0 instead.
        return cardForntTexture[a] ?? cardForntTexture[0];
    }

    /// <summary>
    /// Runs only while mMaxTableChairNum is negative. It counts open seats in columns 0 to 3, and
    /// at the first open column from 4 on, sets the value to maxMember minus that count. With open
    /// columns 0,1,2,5 this gives maxMember-3; with no open column from 4 on it stays 0.
    /// </summary>
    void CheckAutoCheck()
    {
        if (Singleton<LobbyManager>.GetInstance().mMaxTableChairNum < 0)
        {
            int maxMember = Singleton<LobbyManager>.GetInstance().RoomEnterBody().roomInfo.maxmember;
            int i = 0;
            Singleton<LobbyManager>.GetInstance().mMaxTableChairNum = 0;
            for (int j = 0; j < mSetOpenSet.GetLength(1); j++)
            {
                if (mSetOpenSet[maxMember, j] > 0)
                {
                    if (j >= 4)
                    {
                        Singleton<LobbyManager>.GetInstance().mMaxTableChairNum = maxMember - i;
                        break;
                    }
                    i++;
                }
            }
        }
    }

    /// <summary>
    /// Must be started with StartCoroutine. It waits 3.2 s before applying the compare results to
    /// every player's chips.
    /// </summary>
    IEnumerator OnGameOverUpdateUser(DominoProto.SC_SUBS_COMP_CARDS_RES a)
    {
        yield return new WaitForSeconds(3.2f);
        UpdatePlayersJetton(a.AllPlayerCmpRes);
    }

    /// <summary>
    /// Stops the result animation, the 3D wait bar and the first seat's timer before showing the
    /// new turn.
    /// </summary>
    void OnScGameWait(DominoProto.SC_SUBS_NOTICE_BET a)
    {

        StopResultAnimation();
        m_3DController.StopWaitBar();
        mGame4PlayerArray[0].CloseSpriteTimerAni();
        int iChairID = a.iCharId;
        int remaindTime = a.remaindSec;


        int myChairID = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        Debug.LogError("MyChairId:" + myChairID + ":" + a.iCharId);
        mCheckCardEndTime = Time.realtimeSinceStartup - 1;
        if (myChairID == iChairID)
        {
            ShowTip(_GetNoticeBetText(a));

        }
        // The progress bar shows for whichever seat is to act, with total and remaining time both
        // set to remaindSec. A zero or negative time shows no bar.
        if (remaindTime > 0)
        {
            m_3DController.ShowProgressbar(iChairID, remaindTime, remaindTime);
        }
        if (myChairID == iChairID)
        {
            if (mUserBar != null)
            {
                mUserBar.PlayCloseShow();
            }

            if (mTurnBar != null)
            {
                // The turn bar gets the seat's total chips and the amount it brought, both read
                // from the 2D player view, alongside the notice.
                long allPacketValue = mGamePlayerList[iChairID].GetTurnAllChip();
                long curBringValue = mGamePlayerList[iChairID].GetChipShowNum();
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_TRUN_ON));
                mTurnBar.ShowTurnOptions(a, allPacketValue, curBringValue);
            }
        }
        else
        {
            // On any other seat's turn the local turn bar is hidden.
            if (mTurnBar != null)
            {
                mTurnBar.HideTurnBar();
            }
        }
    }

}
