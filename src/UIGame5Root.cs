/*
 * Drives a card-table screen: it keeps the scene references, turns bet actions and results into
 * move-history lines from localized templates, and animates chip counts with DOTween. Chip stacks
 * for all-in bets are handed out by GetAllinChipsText, which uses each stack root's active flag as
 * its in-use marker. OnCountTest then scales a stack open, tweens its text to the bet and adds the
 * bet to the running total mAllGameChip, which the table text tweens to. PlayerChipsNumAniAdd
 * reads the current number back from the Text itself, so each count tween starts where the last
 * one left the display. OnDestroy removes the global event handlers, result-control callbacks and
 * Spine listener that this object registered.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DominoProto;
using DG.Tweening;
using Game5;
using Spine.Unity;

public partial class UIGame5Root : MonoBehaviour
{
    /// <summary>
    /// 隔壁UI
    /// </summary>
    [SerializeField] private UIGame5Root mAnotherGame5Root;

    [SerializeField] private List<Text> mCenterText;
    [SerializeField] private List<Text> mOtherText;
    // Jackpot动画表现
    public long mCurJumpValue;  // 当前值
    public long mToJumpValue;  // 目标值
    /// <summary>
    /// Only the sign of the gap is stored: a target of 150 from 100 gives +1, while an equal or
    /// lower target gives -1.
    /// </summary>
    private int mJumpSpeed;  // 跳动速度

    /// <summary>
    /// Handle of the running jump coroutine; SetJumpValue stops it before starting another, so two
    /// jumps never run at once.
    /// </summary>
    private Coroutine mJumpCor;

    /// <summary>
    /// Placeholder tokens inside localized templates; string.Replace swaps every occurrence of a
    /// token, so a template may use one more than once.
    /// </summary>
    public const string MOVEHIS_KEY_MONEY = "{MONEY}";
    public const string MOVEHIS_KEY_NAME = "{NAME}";
    public const string MOVEHIS_KEY_CARDTYPE = "{CARDTYPE}";
    public const string MOVEHIS_KEY_CARD = "{CARD}";
    public const string MOVEHIS_KEY_GAMENUM = "{GAMENUM}";
    public const string MOVEHIS_KEY_FEE = "{FEE}";

    public const string CHECK_CARD_KEY_TIME = "{TIME}";

    public const int MAX_HISTOYR_STR_COUNT = 190;  // 历史记录中保存信息的数量上限

    //玩家是否坐在座位上
    private bool mIsSitDown = false;

    private Text[,] mJackPotTexts;
    private List<Tween> mTextJumpTweenLst;

    //5人 7人对应资源
    //PLayer - 头像 - 手牌 - 手牌骨骼动画 - 弃牌区域 - 道具文本 - 称号 - RootObj(菜单、弃牌图标、手牌骨骼、手牌外框、头像外框父物体)- 手牌外框 - 头像外框父物体
    [SerializeField]
    private GameObject[] mPlayerFivePtn;
    /// <summary>
    /// GetPlayerRoot indexes this array with seats 0 to 6, so it needs at least seven entries.
    /// </summary>
    [SerializeField]
    private GameObject[] mPlayerSevenPtn;
    /// <summary>
    /// 全体Jackpot的跟结点
    /// </summary>
    [SerializeField]
    private GameObject mAllJackpotRoot;
    /// <summary>
    /// 上局买Jackpot的人数
    /// </summary>
    [SerializeField]
    private Text mLastTurnBuyJackPotValue;
    /// <summary>
    /// 全体Jackpot的金额
    /// </summary>
    [SerializeField]
    private Text mJackPotAllValue;
    /// <summary>
    /// 牌号信息文本，选牌与赔率信息
    /// </summary>
    [SerializeField]
    private Text mTypeText;
    /// <summary>
    /// 筹码信息文本
    /// </summary>
    [SerializeField]
    private Text mChipsText;
    /// <summary>
    /// 牌桌ID（浅黑色
    /// </summary>
    [SerializeField]
    private Text mRoomUniqueId;
    /// <summary>
    /// 查看公牌时间文本
    /// </summary>
    [SerializeField]
    private Text mCheckCardTimeText;
    /// <summary>
    /// 后退按钮
    /// </summary>
    [SerializeField]
    private Button mBackButton;
    /// <summary>
    /// 聊天界面按钮
    /// </summary>
    [SerializeField]
    private Button mChatButton;
    /// <summary>
    /// Jackpot界面按钮
    /// </summary>
    [SerializeField]
    private Button mJackpotButton;
    /// <summary>
    /// 添加筹码按钮
    /// </summary>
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
    [SerializeField]
    private UIGame5Player[] mGame4PlayerArray;
    [SerializeField]
    private GameObject mGame4CutdownRoot;
    [SerializeField]
    private Animator mGameCutdown;
    [SerializeField]
    private GameObject mGame4ChipsRoot;
    [SerializeField]
    private Text mGame4ChipsText;
    /// <summary>
    /// A stack whose root is active is in use; GetAllinChipsText assumes stacks are activated from
    /// index 0 upward with no gaps, and pairs each root with the Text at the same index of
    /// mGame5AllinChipsText.
    /// </summary>
    [SerializeField]
    private GameObject[] mGame5AllinChipsRoot;
    [SerializeField]
    private Text[] mGame5AllinChipsText;

    [SerializeField]
    private Game5.UIGame5TurnBar mTurnBar;
    [SerializeField]
    private Game5.UIGame5UserBar mUserBar;
    [SerializeField]
    private Button mHistoryButton;
    [SerializeField]
    private UIBroadcastForVertical mBroadcast;
    [SerializeField]
    private Game5.UIGame5BuyJackpot mGame4BuyJackpot;

    [SerializeField]
    private Game5.UIGame5ResultControl mGameResultControl;

    [SerializeField]
    private RectTransform mChipAniFather;

    [SerializeField]
    private SkeletonAnimation mGrilAni;
    [SerializeField]
    private Sprite[] mEmojAllSpriteLists;


    #region 动画变量
    [SerializeField]
    private Text[] mTableNum;

    [SerializeField]
    private Sprite[] cardFornt;
    [SerializeField]
    private Texture[] cardForntTexture;

    private float mCheckCardEndTime;
    private float mCurRandomDoStartTime;
    private float mCountAllTime;
    private float mCountSubTime;
    private Coroutine mCheckCardCor;
    private FixRoomTexasInfo mFixRoomTexasInfoCache;

    int grilAniDoTimes = 0;
    int grilAniDoMost = 5;

    private float mNextQueryJeackPotTime;

    [SpineAnimation]
    public string mGrilFaPaiAniName;
    [SpineAnimation]
    public string mGrilStandAniName;
    [SpineAnimation]
    public string mGrilWinkAniName;
    [SpineAnimation]
    public string mGrilHairAniName;
    [SpineAnimation]
    public string mGrilTableAniName;
    private bool mNowIsFaPaiAni;
    private bool mNowIsRandomDoAni;
    private bool mNowIsTableAni;

    // UI
    private int mOpenHistoryPageTimes;  // 记录点击打开显示历史记录的界面的次数，1：打开一次，2：大于一次
    #endregion

    [HideInInspector]
    public string mGameID;

    private string mRoomID;
    private int mMaxPlayer;
    private bool mIsStartPlayResult;//是否在播放结算
    /// <summary>
    /// 客户端全场下注
    /// </summary>
    [SerializeField]
    private long mAllGameChip;

    private bool mIsGameStart = false;
    private int mLogicSeq;

    private GameObject mEscapeMessageBox;

    [SerializeField]
    private Sprite[] mChipsImage;

    #region 动画对应变量

    [SerializeField]
    private Text mTableJackPotText;
    [SerializeField]
    private Animation mXipaiAnimation;
    //这四个是绑定了动画事件 动画播放完后消失设置为非激活状态
    [SerializeField]
    private GameObject mTable;
    [SerializeField]
    private GameObject[] mTableNumGo;
    [SerializeField]
    private Transform[] numFiveTrans;
    [SerializeField]
    private Transform[] numSevenTrans;
    /// <summary>
    /// Holds only the most recent count tween; a new call replaces the reference without killing
    /// the earlier tween.
    /// </summary>
    private Tweener mTablePotChange = null;
    private Coroutine chipsCoroutine = null;

    [SerializeField]
    private Animator mChipsAnimator;
    private int curChipsLevel = 0;//0彩池加 1桌面回 2弃牌回
    private Coroutine mChipTextChangeCor = null;
    /// <summary>
    /// Raised each time GetAllinChipsText activates a stack; nothing shown here lowers it.
    /// </summary>
    private int mCurChipsCount = 0;

    private long mMaxGold = 0;

    //准备抢付睡变量
    [SerializeField]
    private GameObject mTablePKGo;
    [SerializeField]
    private GameObject mTablePkTxt;

    [SerializeField]
    private Transform[] mPkGoTf;
    [SerializeField]
    private Transform[] mPkTxtTf;

	DG.Tweening.Tweener mPkGoTweener;
    DG.Tweening.Tweener mPkTxtTweener;

    private Coroutine pkCoroutine;
    //获取jackpot奖池弹出界面
    [SerializeField]
    private UIGame5JackpotWin m5JackpotWin;

    //两人洗牌的动画顺序
    private Coroutine xipaiCoroutine = null;

    private int textNum;


    #region 发牌变量

    static private UIGame5Root _instance = null;

    private int mSmallBlind = 0;

    private SC_SUBS_SEND_HAND_CARD mSendHandCard = null;
    private int valueIndex = 0;

    private int mCurFrame;
    private int mCurTestIndex;

    #endregion

    #endregion

    private void OnXipai () {

        // Clears every player slot, seated or not.
        for (int i = 0; i < mGame4PlayerArray.Length; i++) {
            mGame4PlayerArray[i].ClearPlayerInfo();
        }
    }

    /// <summary>
    /// 加入筹码文字移动表现
    /// </summary>
    /// <param name="name">玩家名称</param>
    /// <param name="type">上周类型</param>
    /// <param name="chip">jetton值</param>
    private void TextMove (string name, int type, long chip) {
        // Each bet type selects its own template; an unknown type is logged and the method
        // returns, so no history line is added.
        string zh = string.Empty;
        if (type == (int)PLAYER_BETTYPE.Fold) {
            zh = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_MOVEHISTORY_FORD);
        } else if (type == (int)PLAYER_BETTYPE.Check) {
            zh = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_MOVEHISTORY_CHECK);
        } else if (type == (int)PLAYER_BETTYPE.AllIn) {
            zh = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_MOVEHISTORY_ALLIN);
        } else if (type == (int)PLAYER_BETTYPE.Call) {
            zh = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_MOVEHISTORY_CALL);
        } else if (type == (int)PLAYER_BETTYPE.Raise) {
            zh = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_MOVEHISTORY_RAISE);
        } else if (type == (int)PLAYER_BETTYPE.Bet) {
            zh = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_MOVEHISTORY_BET);
        } else if (type == (int)PLAYER_BETTYPE.Blind) {
            zh = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_MOVEHISTORY_BLIND);
        } else {
            Debug.LogError("Wrong!!! no BetType:" + type);
            return;
        }
        // The name goes in first, then the amount as a plain ToString with no grouping, e.g. 12500
        // becomes "12500".
        zh = zh.Replace(MOVEHIS_KEY_NAME, name);
        zh = zh.Replace(MOVEHIS_KEY_MONEY, chip.ToString());

        PrivateShowHistoryString(zh);
    }

    /// <summary>
    /// 人数变化初始化，判断room界面与游戏界面人数，设置椅子状态
    /// </summary>
    /// <param name="minPlayer">隔壁Room界面的参数值</param>
    /// <param name="maxPlayer">隔壁Room界面的参数值</param>
    private void InitPlayerChangeSetting (int minPlayer, int maxPlayer) {

    }

    public GameObject GetPlayerRoot (int seatId) {
        // Any seat outside 0..6 falls back to seat 0, so -1 or 7 both return the first root, and
        // the seven-seat array is used whatever the table size.
        seatId = seatId >= 0 && seatId <= 6 ? seatId : 0;
        return mPlayerSevenPtn[seatId];
    }

    #region 筹码类

    /// <summary>
    /// 获取相应level的筹码
    /// </summary>
    public Sprite GetGameChipImg (int level) {
        // Levels above 5 are capped before the 1-based lookup: level 3 reads index 2, and level 9
        // becomes 5 and reads index 4.
        level = level > 5 ? 5 : level;
        return mChipsImage[level - 1] ?? mChipsImage[0];
    }

    /// <summary>
    /// 获取对应下标的牌面贴图
    /// </summary>
    public Texture GetCardFrontTexture (int index) {
        return cardForntTexture[index] ?? cardForntTexture[0];
    }

    /// <summary>
    /// 设置跳动的目标值并开始跳动
    /// </summary>
    public void SetJumpValue (long value) {
        // mCurJumpValue is not reset here, so the new jump continues from wherever the last one
        // stopped.
        mToJumpValue = value;
        long diff = mToJumpValue - mCurJumpValue;
        mJumpSpeed = diff > 0 ? 1 : -1;
        // Stopping first keeps an older coroutine from moving the value toward a stale target.
        if (mJumpCor != null) {
            StopCoroutine(mJumpCor);
        }
        mJumpCor = StartCoroutine(JumpNumberAnmi_2(value));
    }

    /// <summary>
    /// 获取全下筹码的文本，isAdd为true时激活一个新的筹码堆
    /// </summary>
    public Text GetAllinChipsText (bool isAdd = false) {
        // The first inactive stack marks the end of the active ones. Example with stacks 0 and 1
        // active: isAdd false returns text 1, the newest active stack; isAdd true activates stack
        // 2 and returns text 2.
        for (int i = 0; i < mGame5AllinChipsRoot.Length; i++) {
            if (!mGame5AllinChipsRoot[i].activeSelf) {
                if (!isAdd) {
                    // With no stack active yet, i is moved to 1 so that i - 1 still names stack 0.
                    if (i == 0) {
                        i++;
                    }
                    return mGame5AllinChipsText[i - 1];
                }
                // The counter goes up only when a stack is actually activated.
                mCurChipsCount++;
                mGame5AllinChipsRoot[i].SetActive(true);
                Transform root = mGame5AllinChipsRoot[i].transform;
                // The new stack starts with the first chip sprite and with "Chips" and "Chips (1)"
                // to "Chips (7)" hidden; Find returns null when a child of that name is missing,
                // so the stack prefab must contain all of them.
                root.Find("Chips").GetComponent<Image>().sprite = mChipsImage[0];
                root.Find("Chips").gameObject.SetActive(false);
                for (int j = 1; j <= 7; j++) {
                    root.Find("Chips (" + j + ")").gameObject.SetActive(false);
                }
                // A y-scale of 0 keeps the new stack collapsed until OnCountTest scales it back to
                // 1.
                mGame5AllinChipsRoot[i].GetComponent<RectTransform>().localScale = new Vector3(1f, 0f, 1f);
                return mGame5AllinChipsText[i];
            }
        }
        // When every stack is already active, the last one is the newest; with isAdd there is no
        // free stack left and null is returned, as it is when the array is empty.
        if (!isAdd && mGame5AllinChipsRoot.Length > 0) {
            return mGame5AllinChipsText[mGame5AllinChipsRoot.Length - 1];
        }
        return null;
    }
    #endregion

    /// <summary>
    /// 指定座位上是否有玩家
    /// </summary>
    public bool CheckIsHavePlayerInSeat (int seatId) {
        // Negative seat ids are rejected before the list is scanned.
        if (seatId < 0) {
            return false;
        }
        if (mGamePlayerList == null) {
            return false;
        }
        for (int i = 0; i < mGamePlayerList.Count; i++) {
            // A slot counts as taken only when its chair matches and it holds a non-empty id, so a
            // matching chair with an empty id reads as a free seat.
            if (mGamePlayerList[i].ChairID == seatId && !string.IsNullOrEmpty(mGamePlayerList[i].GetID())) {
                return true;
            }
        }
        return false;
    }

    #region 显示结果

    /// <summary>
    /// 玩家自己显示所赢的牌
    /// </summary>
    /// <param name="data"></param>
    /// <param name="isBest"></param>
    public void ShowResult (PotCmpRes data, bool isBest) {
        ShowPotCmpResult(data, 4.0f, isBest);
        // Which template is used depends on isBest, and its key is passed on as the history type.
        int type = isBest ? (int)LocKey.KEY_GAME5_WIN_MASKPOT_POINT : (int)LocKey.KEY_GAME5_WIN_NORMALPOT_POINT;
        // Only the first entry of CmpPlayerList is written to history, so the list must hold at
        // least one player.
        AddHistoryStr(data.CmpPlayerList[0].nickName, type, data.CmpPlayerList[0].winJetton, data.CmpPlayerList[0].feeJetton, data.CmpPlayerList[0].cardType, data.CmpPlayerList[0].cardList);
    }
    #endregion

    #region 不需设置的玩家椅子显示

    /// <summary>
    /// 设置玩家自己椅子上的位置显示
    /// </summary>
    private void OnSetUserPlayerChairAlpha () {
        for (int i = 0; i < mGame4PlayerArray.Length; i++) {
            // Every seat gets the same state here, unlike ChangeNormalPlayerChairShow, which
            // depends on whether the local player is a room member.
            mGame4PlayerArray[i].SetSitdownState(false);
        }
    }

    /// <summary>
    /// 打开历史记录界面
    /// </summary>
    private void BetInteractiveBtn () {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
        if (mHisdtoryAnimator != null) {
            // Playing from time 0 restarts the button animation even while it is still running.
            mHisdtoryAnimator.Play("ui_quan", 0, 0);
        }
        print("history page open start time : " + Time.realtimeSinceStartup);
        Debug.Log("openhistory:" + Time.realtimeSinceStartup);
        // The report log is written only on the first open; the counter keeps counting after that.
        if (mOpenHistoryPageTimes == 0) {
            Debug.Log("ReportOpenHistory");
        }
        ++mOpenHistoryPageTimes;
        GameObject go = PageManager.bax(PageManager.tj, false);
        PageManager.bax(PageManager.sn, false);
        // The history query is sent only when the returned page carries UIGame5HistoryPage;
        // otherwise the page opens without one.
        if (go != null) {
            UIGame5HistoryPage page = go.GetComponent<UIGame5HistoryPage>();
            if (page != null) {
                page.SendHistoryQuery();
            }
        }
    }
    #endregion

    private void OnDestroy () {
        // GetInstanceWithoutCreate is used so that a teardown after the notifier is gone does not
        // create a new one; each id and handler pair must match the one used at subscription, and
        // JackPotPush is removed under both 4 and 16.
        if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null) {
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(6, OnUpdateRoomDataEvent);
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(9, HandleTexasLogic);
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(10, StartGame);
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(12, OnSitdown);
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(13, HandleUpdateStandUpEvent);
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(14, HandleClosePanle);
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(4, JackPotPush);
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(16, JackPotPush);
        }

        // Removing these callbacks keeps the result control from calling into this destroyed
        // component.
        if (mGameResultControl != null) {
            mGameResultControl.OnShowPlayerCard -= SendHandCardsAni;
            mGameResultControl.OnShowPot -= ShowResult;
            mGameResultControl.OnEnd -= StopPlayResult;
            mGameResultControl.OnShowJackPotWin -= ShowJackPotWin;
            mGameResultControl.OnSetFinalJetton -= SetResultFinalJetton;
        }

        // Tracks are cleared before the Complete handler is removed, and both are skipped when the
        // skeleton has no animation state.
        if (mGrilAni != null && mGrilAni.AnimationState != null) {
            var state = mGrilAni.AnimationState;
            state.ClearTracks();
            state.Complete -= HandlerGrilAniEvent;
        }

        // These references are dropped only after the handlers above are removed.
        mPlayerFivePtn = null;
        mPlayerSevenPtn = null;
        mTypeText = null;
        mChipsText = null;
        mBackButton = null;
        mChatButton = null;
        mJackpotButton = null;
        mBackAnimator = null;
        mChatAnimator = null;
        mJackpotAnimator = null;
        mHisdtoryAnimator = null;
        mChipsAnimator = null;
        mTableChipsRootObj = null;
        mTableChipsText = null;
        mGame4PlayerArray = null;
        mGame4CutdownRoot = null;
        mGame4ChipsRoot = null;
        mGame5AllinChipsRoot = null;
        mTurnBar = null;
        mUserBar = null;
        mHistoryButton = null;
        mBroadcast = null;
        mGame4BuyJackpot = null;
        mXipaiAnimation = null;
        mTableNumGo = null;
        mTableJackPotText = null;
        mTablePotChange = null;
        chipsCoroutine = null;
        mTablePKGo = null;
        mTablePkTxt = null;
        mPkGoTf = null;
        mPkTxtTf = null;
        mPkGoTweener = null;
        mPkTxtTweener = null;
        pkCoroutine = null;
        mChipTextChangeCor = null;
        xipaiCoroutine = null;
	}

    /// <summary>
    /// 置顶 玩家加入筹码表现
    /// </summary>
    public void PlayerChipsNumAniAdd (
        long tarnum, UnityEngine.UI.Text textobj, bool needshow,
        bool ignoreturn, ObjectTouchDel end = null, float mTime = 0.5f
    ) {
        long p = tarnum;

        Text toText = textobj;
        long beginValue = 0;
        // The starting value is parsed from the displayed text with commas removed, e.g. "1,250"
        // gives 1250; when the text shows the localized all-in label, the tween starts from 0, and
        // any other non-numeric text makes long.Parse throw.
        if (toText.text != Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_USER_GOLD_ALLIN)) {
            beginValue = long.Parse(toText.text.Replace(",", string.Empty));
        }

        // The tween runs from the parsed value to tarnum over mTime seconds (0.5 by default),
        // writes each step back as grouped text, and calls end, if given, when it completes.
        mTablePotChange = DOTween.To(
            () => beginValue, (long value) => {
                // Tweened as a long, so any total ends on its exact amount.
                toText.text = CoinFormat.Grouped(value);
            }, p, mTime).OnComplete(delegate () {
                if (end != null) {
                    end();
                }
            });
    }

    private void OnEscapeMessageBoxResult (MessageBoxResult result) {
        // The dialog is closed first, whichever button was pressed; the rest runs only on OK.
        PageManager.bas(PageManager.zt());
        if (result == MessageBoxResult.OK) {
            Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_DominoPage);
            Singleton<GameManager>.GetInstance().bfm(mGameID);

            PageManager.bax(PageManager.sn, false);
            // The request is serialized with JsonUtility and sent over the network manager.
            string jsonstr = JsonUtility.ToJson(new ClientProto.CS_CMD_ROOM_BACKLOBBY() {
                cmd = 32
            });
            NetWorkManager.Send(jsonstr, false);
        }
    }

    private void SetSelfDirectOver (string nickname) {
        // Uses only the name token; no amount is filled in.
        string zh = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_MOVEHISTORY_STANDUP);
        zh = zh.Replace(MOVEHIS_KEY_NAME, nickname);
        PrivateShowHistoryString(zh);
    }

    /// <summary>
    /// 后退按钮
    /// </summary>
    private void AndroidBackButton () {
        // The dialog object is kept in mEscapeMessageBox so OnEscapeMessageBoxResult can act on
        // the choice.
        mEscapeMessageBox = PageManager.bax(PageManager.zt(), false);
        UIMessageBoxPage bp = mEscapeMessageBox.GetComponent<UIMessageBoxPage>();

        if (bp != null) {
            bp.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL,
                Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE),
                Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ESCAPE_TABLE), OnEscapeMessageBoxResult);
        }
    }
       
    /// <summary>
    /// 根据是否开启旁观更改房间所有玩家椅子显示
    /// </summary>
    private void ChangeNormalPlayerChairShow () {
        ClientProto.SC_CMD_ROOM_ENTER_body roomBodyCache = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        ClientProto.RoomMember[] roomMembers = roomBodyCache.memberlist;
        bool selfIsHere = false;
        // Checks whether the local account id appears in the room member list.
        string selfId = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id;
        for (int i = 0; i < roomMembers.Length; i++) {
            if (roomMembers[i].id == selfId) {
                selfIsHere = true;
                break;
            }
        }
        // A member gets SetSitdownState(false) on every seat and a non-member gets true; both read
        // from the member scan above.
        for (int i = 0; i < mGamePlayerList.Count; i++) {
            mGamePlayerList[i].SetSitdownState(!selfIsHere);
        }
    }

    /// <summary>
    /// 3人场时需要隐藏的椅子处理
    /// </summary>
    /// <param name="type"></param>
    /// <param name="vtype"></param>
    private void ChangeEmptyPlayerChairShow (int type, int vtype) {

    }

    /// <summary>
    /// 抢按钮事件
    /// </summary>
    private void ChoiceBuyBtnClick (int seatId, object data) {
        OpenTipsWindows(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_BUY_JACKPOT_TIPS_3));
    }

    /// <summary>
    /// 做玩家自己发牌的表现
    /// </summary>
    /// <param name="data"></param>
    public void SendHandCardsAni (SC_SUBS_COMP_CARDS_RES data) {
        // Stops every player's movement before any cards are revealed.
        CmpPlayer[] allPlayerCmpRes = data.AllPlayerCmpRes;
        int mycharid = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();

        for (int i = 0; i < mGamePlayerList.Count; i++) {
            mGamePlayerList[i].KillPlayerMove();
        }

        for (int i = 0; i < allPlayerCmpRes.Length; i++) {
            // The local seat is skipped; every other compared player plays the flip sound once and
            // has their hole cards revealed.
            if (mycharid != allPlayerCmpRes[i].CharId) {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_FLIPPING_CARDS));
                // The list is indexed by CharId, so mGamePlayerList positions must equal chair
                // ids.
                mGamePlayerList[allPlayerCmpRes[i].CharId].RefreshWatchDealCard(allPlayerCmpRes[i].holeCards, allPlayerCmpRes[i].directOver);
            }
        }
    }

    /// <summary>
    /// 停止结算表现
    /// </summary>
    private void StopPlayResult () {
        // The PK position is reset only when one of the two coroutines was actually running.
        if (mChipTextChangeCor != null) {
            StopCoroutine(mChipTextChangeCor);
            mChipTextChangeCor = null;
            SetPKPosition(0);
        }
        // Kill(true) jumps both tweens to their end state rather than leaving them halfway; the
        // text tweener is assumed to be set whenever the object tweener is.
        if (mPkGoTweener != null) {
            mPkGoTweener.Kill(true);
            mPkTxtTweener.Kill(true);
        }
        if (pkCoroutine != null) {
            StopCoroutine(pkCoroutine);
            pkCoroutine = null;
            SetPKPosition(0);
        }
        // The result control is stopped last, after the local animations have been ended.
        mGameResultControl.Stop();
    }

    /// <summary>
    /// 根据底池进入的场次类型和位置获取显示文字
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private string GetRoomTypeName (RoomType type) {
        // A room type without a case returns the empty string.
        string name = string.Empty;
        switch (type) {
            case RoomType.enRoomType_Smallest:
                name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_SAMLLEST);
                break;
            case RoomType.enRoomType_Small:
                name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_SAMLL);
                break;
            case RoomType.enRoomType_Medium:
                name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_MEDIUM);
                break;
            case RoomType.enRoomType_Large:
                name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_LARGE);
                break;
            case RoomType.enRoomType_VIP:
                name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_VIP);
                break;
        }

        return name;     
    }

    /// <summary>
    ///  CountText
    /// </summary>
    /// <param name="value"></param>
    public void OnCountTest (long value, Text CoutnText) {
        // The running total grows by each bet, e.g. 300 plus 200 gives 500, and the table pot text
        // tweens to it.
        mAllGameChip += value;
        CoutnText.transform.parent.GetComponent<Animator>().enabled = true;

        // Undoes the zero y-scale that GetAllinChipsText gives a newly activated stack.
        CoutnText.transform.parent.
            GetComponent<RectTransform>().DOScaleY(1, 0.4f);
        PlayAllinChip(value, CoutnText.transform.parent.gameObject, true, 0.1f);
        // The stack text tweens to this bet alone, while the next call tweens the table text to
        // the accumulated total.
        PlayerChipsNumAniAdd(
            value, CoutnText, false, true, delegate () { });
        PlayerChipsNumAniAdd(mAllGameChip, mTableJackPotText, true, false, null);
    }
}
