/*
 * Drives one seat of a card-table screen: the seat shows either a player panel, an invite prompt
 * or a sit-down prompt, and outside callers use its public methods to push bets, cards, timers and
 * results into it. It holds two panel components, and mMode (set by SetPlayerData before
 * InitPlayer) decides which one the forwarding methods drive. Those mode-branching methods do
 * nothing when mMode is neither Game nor Watch. The seat keeps its own chair, room, player
 * identity, running turn bet and bet state, and _initLogicData clears the identity and bet total
 * between rounds. The sit-down button checks the account's coins and opens a coin-taking page.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;

public class UIGame4Player : MonoBehaviour
{

   /// <summary>
   /// Game and watch panels for the seated player; the mode picks which one the forwarding methods
   /// drive. Both fields may reference the same component, and IsGamePlayer and the reset paths
   /// test for that by reference comparison.
   /// </summary>
   [SerializeField]
    UIGame4PlayerPoker mUIGame4PlayerPokerGame;

    [SerializeField]
    UIGame4PlayerPoker mUIGame4PlayerPokerWatch;

    /// <summary>
    /// Roots of the three seat layouts (occupied panel, invite prompt and sit-down prompt), toggled
    /// by InitPlayer, SetGameStart and SetActiveInvite.
    /// </summary>
    [SerializeField]
    GameObject mPokerRootObj;

    [SerializeField]
    GameObject mInviteRootObj;

    [SerializeField]
    GameObject mSitdownRootObj;

    [SerializeField]
    Button mInviteButton;

    [SerializeField]
    Button mSitdownButton;

    [SerializeField]
    UIGame4Talk mTalk;

    /// <summary>
    /// Bet display driven through bjuo, lkt and Init. Every use calls it without a null check, so
    /// it must be assigned in the scene.
    /// </summary>
    [SerializeField]
    UIGame4PlayerChip mPlayerStartUpChip;
    //-----------------------------------

    //玩家的椅子位置
    int mChairID = -1;

    //玩家的ID
    string mID = string.Empty;

    //玩家的名字
    string mName = string.Empty;

    //当前模式
    enPlayerMode mMode;

    //房间ID号
    string mRoomID;

    //轮下注额
    long mTurnAllChip;

    //当前押注状态
    int mBetState;

    //是否游戏中
    bool mIsPlaying;

    #region Unity回调

    private void Start()
    {

    }
    /// <summary>
    /// Paired with OnDisable: each enable adds one listener per button and each disable removes it,
    /// so toggling the seat object on and off does not register the same handler twice.
    /// </summary>
    private void OnEnable()
    {
        if (mInviteButton != null)
        {
            mInviteButton.onClick.AddListener(_onInviteButtonClick);
        }

        if (mSitdownButton != null)
        {
            mSitdownButton.onClick.AddListener(_onSitdownButtonClick);
        }

    }
    private void OnDisable()
    {
        if (mInviteButton != null)
        {
            mInviteButton.onClick.RemoveListener(_onInviteButtonClick);
        }

        if (mSitdownButton != null)
        {
            mSitdownButton.onClick.RemoveListener(_onSitdownButtonClick);
        }
    }
    /// <summary>
    /// Drops the scene references on teardown; mTalk and mPlayerStartUpChip are left as they are.
    /// </summary>
    void OnDestroy()
    {
        mUIGame4PlayerPokerGame = null;
        mUIGame4PlayerPokerWatch = null;
        mPokerRootObj = null;
        mInviteRootObj = null;
        mSitdownRootObj = null;
        mInviteButton = null;
        mSitdownButton = null;

    }
    #endregion

    #region 按钮回调

    //点击邀请好友
    void _onInviteButtonClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("邀请好友");
    }

    //玩家点击坐下
    void _onSitdownButtonClick()
    {
        // Room rules come from the room-enter body held by LobbyManager. Its fixRoomPrivate string
        // is parsed as JSON into FixRoomTexasInfo to get the minimum and maximum gold for taking a
        // seat.
        ClientProto.SC_CMD_ROOM_ENTER_body RoomInfo = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        ClientProto.FixRoomTexasInfo texasInfo = JsonUtility.FromJson<ClientProto.FixRoomTexasInfo>(RoomInfo.roomInfo.fixRoomPrivate);

        // Gate on the account balance: with 500 coins and minGold 1000, the localized not-enough
        // tip is shown and no page opens. With exactly 1000 coins the check passes.
        if (Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin < texasInfo.minGold)
        {
            UIGame4Root.GetInstance().ShowTipsText(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_SITDOWN_MONEY_NOT_ENOUGH));

            return;
        }

        Debug.Log("坐下:" + mChairID);
        // The click sound plays only after the balance check passes, so a rejected tap shows the
        // tip without the sound.
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);

        long coin = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin;

        // The coin-taking page is obtained through PageManager.bax with PageManager.bac. If either
        // the page object or its UITakeCoinPage component is missing, the click ends after the
        // sound with nothing opened.
        GameObject takeCoin = PageManager.bax(PageManager.bac(), false);
        if (takeCoin != null)
        {
            UITakeCoinPage take = takeCoin.GetComponent<UITakeCoinPage>();
            if (take != null)
            {
                // Passes the whole balance and the room's gold limits, together with the game id,
                // room id and this seat's chair id, so the page is tied to this particular seat.
                take.OpenTakeCoinPage(coin, texasInfo.minGold, texasInfo.maxGold, RoomInfo.gameid, mRoomID, 1, mChairID, true, 0);
            }
        }

    }
    #endregion

    #region 外部方法API

    //设置这个玩家相关数据
    public void SetPlayerData( enPlayerMode mode, bool active)
    {
        //初始化内部相关数据
        _initLogicData();

        // Mode is stored after the data reset and before InitPlayer runs, because InitPlayer and
        // the forwarding methods branch on mMode. Activating the object here fires OnEnable if it
        // was inactive, which registers the button listeners.
        mMode = mode;
        gameObject.SetActive(active);
    }

    //得到椅子的位置
    public int GetChairID()
    {
        return mChairID;
    }

    //得到玩家的Id
    public string GetID()
    {
        return mID;
    }

	public string GetName()
	{
		return mName;
	}

    //设置是否游戏中
    public void SetPlaying(bool isPlaying)
    {
        // Only the flag changes. UpdateHandChip reads it, while SetGameStart and _initLogicData
        // set it back to false.
        mIsPlaying = isPlaying;
    }

    //是否游戏中
    public bool IsPlaying()
    {
        return mIsPlaying;
    }

    //是否显示且游戏中
    public bool IsActivePlaying()
    {
        // Needs both the seat object itself active (activeSelf, not activeInHierarchy) and the
        // playing flag set.
        bool result = false;
        if (gameObject.activeSelf && mIsPlaying)
        {
            result = true;
        }
        return result;
    }

    public bool HasExtraState()
    {
        // Returns false in every case.
        return false;
    }

    //重置押注状态
    public void ResetBetState()
    {
        mBetState = 0;
    }

    //设置押注状态
    public void SetBetState(int state)
    {
        mBetState = state;
    }

    //得到轮下注额
    public long GetTurnChip()
    {
        return mTurnAllChip;
    }

    //设置玩家初始化
    public void InitPlayer(ClientProto.RoomMember data, int chairID, string roomid)
    {
        // Chair and room are stored first so the sit-down click can use them; ReadyDefault then
        // clears the bet display, both panels and highlights. mID and mName are only replaced when
        // data is non-null, so an empty seat keeps whatever identity was last set unless
        // _initLogicData cleared it.
        mChairID = chairID;
        mRoomID = roomid;
        ReadyDefault();
        // Occupied seat: the poker root is shown, both prompts are hidden, and only the panel
        // matching the mode is shown and filled with the member data. With any other mode, neither
        // panel is touched.
        if (data!=null)
        {
            mID = data.id;
            mName = data.name;
            if(mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(true);
            }
            if(mInviteRootObj != null)
            {
                mInviteRootObj.gameObject.SetActive(false);
            }
            if(mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(false);
            }
            
            //判断模式，那个位置隐藏
            if(mMode == enPlayerMode.enPlayerMode_Game)
            {
                if(mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
                }
                if(mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.gameObject.SetActive(true);
                mUIGame4PlayerPokerGame.InitPlayerInfo(data);

                }
            }
            else if(mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if(mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                }

                if(mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.gameObject.SetActive(true);
                    mUIGame4PlayerPokerWatch.InitPlayerInfo(data);

                }
                    
            }
        }
        else
        {
            // Empty seat: the poker root is hidden, while the game panel is set active and the
            // watch panel hidden.
            if(mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(false);
            }

            if(mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.gameObject.SetActive(true);
            }

            if(mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
            }
            
            // Game mode offers the invite prompt, and Watch mode offers the sit-down prompt with
            // its coin check. SetSitDownButtonPanel re-checks the root for null itself.
            if(mMode == enPlayerMode.enPlayerMode_Game)
            {
                if(mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(true);
                }
                if(mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }
            }
            else if(mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if(mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                }
                if(mSitdownRootObj != null)
                {
                    SetSitDownButtonPanel();
                }
            }
        }
        
    }

    //换牌操作
    public void ChangeCardOperate(int[] change, bool iscomplete = false, float delaytime = 0)
    {
        // The seat-type check only logs; the hand is shown anyway. The panel for the current mode
        // is called without a null check, so it must be assigned. iscomplete and delaytime pass
        // through unchanged.
        if (IsGamePlayer() == false)
        {
            Debug.LogError("该Player不是0的玩家:" + mChairID + ":" + mID + ":");
        }
        if (mMode == enPlayerMode.enPlayerMode_Game)
        {
            mUIGame4PlayerPokerGame.ShowHandCard(change, iscomplete, delaytime);
        }
        else if (mMode == enPlayerMode.enPlayerMode_Watch)
        {
            mUIGame4PlayerPokerWatch.ShowHandCard(change ,iscomplete,delaytime);
        }
    }

	//设置玩家数据
    public void InitPlayer(TexaspokerProto.hisMemberInfo data, bool isset)
    {
		// Rebuilds a seat for history display, where the game panel is always the one shown,
		// whatever mMode is. data must be non-null, and the game panel must be assigned, because
		// it is called directly in both branches.
		if (mUIGame4PlayerPokerWatch != null)
        {
            mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
        }

		if (mUIGame4PlayerPokerGame != null)
        {
            mUIGame4PlayerPokerGame.gameObject.SetActive(true);
        }
        // bIsSet picks the layout: a seated entry shows the poker root and the history info, while
        // an empty one shows the invite prompt and resets the game panel for the next round.
        if (data.bIsSet)
        {
            if (mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(true);
            }
            if (mInviteRootObj != null)
            {
                mInviteRootObj.gameObject.SetActive(false);
            }
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(false);
            }

			mUIGame4PlayerPokerGame.ShowHistoryPlayerInfo(data, isset);
        }
        else
        {
            if (mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(false);
            }

            if (mInviteRootObj != null)
            {
                mInviteRootObj.gameObject.SetActive(true);
            }
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(false);
            }
			mUIGame4PlayerPokerGame.ResetForNextRoun();
        }
    }

    //设置玩家面板显示玩家说话
    public void TalkShow(bool active, string text ,Sprite[] spriteArray)
    {
		// Forwards straight to mTalk, which must be assigned.
		mTalk.ShowGameTalk(active, text, spriteArray);
    }

    //设置已经拿到底牌
    public void SetHasGetRemainCard()
    {
        // Calls ShowHandCard with no arguments on the mode's panel, unlike ChangeCardOperate,
        // which passes the card array.
        if (mMode == enPlayerMode.enPlayerMode_Game)
        {
            if(mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowHandCard();
            }
        }
        else if(mMode == enPlayerMode.enPlayerMode_Watch)
        {
            if(mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowHandCard();
            }
        }
    }

    //设置玩家进入游戏
    public void SetGameStart(long iTurnJetton)
    {
        // Puts the seat back into its empty layout for a new round: poker root hidden, then the
        // invite prompt in Game mode or the sit-down prompt in Watch mode, followed by cleared
        // highlights and a reset of identity, bet total and playing flag. InitPlayer with member
        // data shows the poker root again.
        mIsPlaying = false;
        if(mPokerRootObj != null)
        {
            mPokerRootObj.gameObject.SetActive(false);
        }
        if (mMode == enPlayerMode.enPlayerMode_Game)
        {
            if(mInviteRootObj != null)
            {
                mInviteRootObj.gameObject.SetActive(true);
            }
            if(mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(false);
            }
        }
        else if (mMode == enPlayerMode.enPlayerMode_Watch)
        {
            if(mInviteRootObj != null)
            {
                mInviteRootObj.gameObject.SetActive(false);
            }
            if(mSitdownRootObj != null)
            {
                SetSitDownButtonPanel();
            }
        }
        ClearLightLight();
        _initLogicData();
        Debug.LogError("iTurnJetton:" + iTurnJetton);
        // A positive carried-over bet is replayed on the start-up chip display with the true flag;
        // zero or negative values leave it untouched.
        if(iTurnJetton > 0)
        {
            //此时需要重置UI
            mPlayerStartUpChip.bjuo(JetType.FOLD, iTurnJetton, true);
        }
        if (mUIGame4PlayerPokerWatch != null)
        {
            mUIGame4PlayerPokerWatch.ResetForNextRoun();
        }

        // Compares references instead of testing for null: when both fields point at the same
        // component, it was already reset just above, and when both are null the call is skipped.
        // The game panel must therefore be assigned whenever it differs from the watch panel.
        if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch)
        {
            mUIGame4PlayerPokerGame.ResetForNextRoun();
        }
        
        // The watch panel ends hidden regardless of mode.
        if(mUIGame4PlayerPokerWatch != null)
        {
            mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
        }

        


    }

    //显示弃牌结果
    public void ShowFoldEffect()
    {
        // Grays out the mode's panel with ShowLoseGray; no state field changes.
        if (mMode == enPlayerMode.enPlayerMode_Game)
        {
            if(mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowLoseGray();
            }
        }
        else if (mMode == enPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowLoseGray();
            }
        }
    }

    //显示当前操作玩家
    public void WaitingPlayerOperation(string id, float runtime)
    {
        // Only Game mode with two distinct panels reacts. In Watch mode, or when both fields share
        // one component, nothing is shown.
        if (mMode == enPlayerMode.enPlayerMode_Game)
        {
            if(mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch)
            {
                mUIGame4PlayerPokerGame.SetCardType(id, runtime);
            }
        }
    }

    //比牌展示组合
    public void ShowShowHand(int[] cards, bool isTurn)
    {
        // This check is the reverse of the one in ChangeCardOperate: it logs when the seat has
        // distinct panels. It only logs, and the cards are shown either way.
        if (IsGamePlayer())
        {
            Debug.LogError("该Player是0的玩家:" + mChairID + ":" + mID + ":");
        }
        if (mMode == enPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.TestMingPaiShow(cards, isTurn);
            }
        }
        else if (mMode == enPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.TestMingPaiShow(cards, isTurn);
            }
        }
    }

    //设置玩家停牌
    public void SetStopCard()
    {
        // Marks the stop by graying the head on the mode's panel; mBetState is not changed here.
        if (mMode == enPlayerMode.enPlayerMode_Game)
        {
            if(mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.SetHeadGray(true);
            }
        }
        else if (mMode == enPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.SetHeadGray(true);
            }
        }
    }

    //添加轮下注,enBet:类型  iother:数量
    public void AddTurnChip(enTPBetState betstat, long chip)
    {
        // bIsHasCirlce stays true only when neither panel object is active, meaning the seat shows
        // no player panel. In that case a positive chip amount is played on the start-up chip
        // display.
        var bIsHasCirlce = true;
        //这个地方---需要播放一个缩放的动画
        if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf)
        {
            bIsHasCirlce = false;
        }
        if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf)
        {
            bIsHasCirlce = false;
        }

        if (bIsHasCirlce && chip > 0)
        {
            mPlayerStartUpChip.bjuo(JetType.FOLD, chip, false);
        }

        Debug.LogError("AddTurnChip：" + chip);
        // The total accumulates across calls, and the panel receives the running total, not the
        // increment: AddTurnChip(x, 100) then AddTurnChip(y, 200) shows 100, then 300. The total
        // and bet state are updated whatever the mode.
        mTurnAllChip += chip;
        mBetState = (int)betstat;
        if (mMode == enPlayerMode.enPlayerMode_Game)
        {
            if(mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.PlayerBet(betstat, mTurnAllChip);
            }
        }
        else if (mMode == enPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.PlayerBet(betstat, mTurnAllChip);
            }
        }
    }

    //设置整个轮下注:用于刷新阶段展示，不用缩放动画
    public void SetTurnChip(long chip)
    {
        // Overwrites the total without touching any display. A following AddTurnChip adds to it,
        // so SetTurnChip(500) followed by a 100 bet shows 600.
        Debug.LogError("SetTurnChip：" + chip);
        mTurnAllChip = chip;
       


    }

    //设置下注额，
    public void SetChips(long ichip)
    {
        // Sets the chip text on the mode's panel; unlike UpdateHandChip, it does not pass the
        // playing flag.
        Debug.LogError("SetChips:" + GetChairID() + ":" + ichip);
        if (mMode == enPlayerMode.enPlayerMode_Game)
        {
            if(mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.SetChipsText(ichip);
            }
        }
        else if (mMode == enPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.SetChipsText(ichip);
            }
        }
    }

    //按游戏状态刷新手上筹码
    public void UpdateHandChip(long chip)
    {
        // Passes mIsPlaying along with the amount, so the panel receives both the chips and
        // whether the seat is currently in play.
        if (mMode == enPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.SetChips(chip, mIsPlaying);
            }
        }
        else if (mMode == enPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.SetChips(chip, mIsPlaying);
            }
        }
    }

    /// <summary>
    /// Forwards state and value unchanged to the mode panel's SetTimeCutdown.
    /// </summary>
    public void SetPokerState(int state, int value)
    {
        if (mMode == enPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.SetTimeCutdown(state, value);
            }
        }
        else if (mMode == enPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.SetTimeCutdown(state, value);
            }
        }
    }

    //清空轮下注面板
    public void ClearTurnChipPanel()
    {
        // lkt runs only when the start-up chip's vertical scale is exactly 1. At any other scale,
        // such as 0 or 0.5 partway through a tween, it is skipped. The mode panel's chips are then
        // cleared independently of that test.
        if (mPlayerStartUpChip.transform.localScale.y == 1f)
        {
            mPlayerStartUpChip.lkt();
        }

        if (mMode == enPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ClearChip();
            }
        }
        else if (mMode == enPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ClearChip();
            }
        }
    }

    //清除玩家头像光圈
    public void ClearLightLight()
    {
        // Hides results on both panels regardless of mode, so a highlight left on the inactive
        // panel is also cleared.
        if(mUIGame4PlayerPokerGame != null)
        {
            mUIGame4PlayerPokerGame.HideResult();
        }
        if(mUIGame4PlayerPokerWatch != null)
        {
            mUIGame4PlayerPokerWatch.HideResult();
        }
    }

    //等待时间进度
    public void StartWatBar(float runtime = 0)
    {
        // Starts the timeout display on the mode's panel without a null check, so that panel must
        // be assigned.
        if (mMode == enPlayerMode.enPlayerMode_Game)
        {
            mUIGame4PlayerPokerGame.StartPlayTimeOut();
        }
        else if (mMode == enPlayerMode.enPlayerMode_Watch)
        {
            mUIGame4PlayerPokerWatch.StartPlayTimeOut();
        }
    }

    //设置是否显示邀请
    public void SetActiveInvite(bool active)
    {
        // Swaps only away from a prompt that is currently visible: hiding the invite brings up the
        // sit-down panel, and showing the invite hides the sit-down one. If the prompt being
        // replaced is not active, nothing changes.
        if (!active)
        {
            if (mInviteRootObj != null && mInviteRootObj.gameObject.activeSelf)
            {
                mInviteRootObj.gameObject.SetActive(false);
                if (mSitdownRootObj != null)
                {
                    SetSitDownButtonPanel();
                }
            }
        }
        else
        {
            if (mSitdownRootObj != null && mSitdownRootObj.gameObject.activeSelf)
            {
                mSitdownRootObj.gameObject.SetActive(false);
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(true);
                }
            }
        }
    }

    //判断是否是游戏玩家
    public bool IsGamePlayer()
    {
        // True when the two panel fields reference different objects. Two nulls or one shared
        // component yield false, and one assigned panel with the other null yields true.
        if(mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame)
        {
            return true;
        }
        return false;
    }

	#endregion

	#region 内部方法

	//初始化玩家的相关数据
	void _initLogicData()
    {
        // Clears only identity, turn total and playing flag. Chair, room, mode and bet state
        // survive, so the seat keeps its position across rounds.
        mID = string.Empty;
		mName = string.Empty;
        mTurnAllChip = 0;
        mIsPlaying = false;
    }

    #endregion

    /// <summary>
    /// Only returns mBetState, the last enTPBetState stored as an int by AddTurnChip or
    /// SetBetState; it changes nothing.
    /// </summary>
    public int GetAndSetChangeBetState()
    {
        return mBetState;
    }

    /// <summary>
    /// Shows the sit-down root and sets the button enabled in both branches; the balance test
    /// against twice the small blind only toggles the direct child named jiantou. With a small
    /// blind of 50, 80 coins hides it and 100 coins shows it. The child must exist and
    /// mSitdownButton must be assigned, since both are used without null checks.
    /// </summary>
    public void SetSitDownButtonPanel()
    {
        if (mSitdownRootObj != null)
        {
            mSitdownRootObj.gameObject.SetActive(true);
            if(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin < (UIGame4Root.GetInstance().GetSmallBlind() *2))
            {
                mSitdownButton.enabled = true;
                mSitdownRootObj.transform.Find("jiantou").gameObject.SetActive(false);
            }
            else
            {
                mSitdownButton.enabled = true;
                mSitdownRootObj.transform.Find("jiantou").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 清空轮下注额-----轮下注额太多不好看，可以清空---下局游戏开始调用这个方法
    /// </summary>
    public void ClearTurnChip()
    {
        // Resets the running total only; no panel or chip display is touched.
        Debug.LogError("clearTurnChip");
        mTurnAllChip = 0;
    }

    //设置玩家准备
    public void ReadyDefault()
    {
        // Resets the start-up chip display first, then the game panel. The watch panel is reset
        // only when it is a separate, assigned component, so a shared component is not reset
        // twice. Highlights are cleared last.
        ResetPlayerChip();
        if (mUIGame4PlayerPokerGame != null)
        {
            mUIGame4PlayerPokerGame.ResetForNextRoun();
        }
        if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame && mUIGame4PlayerPokerWatch != null)
        {
            mUIGame4PlayerPokerWatch.ResetForNextRoun();
        }
        ClearLightLight();
    }
    //获取玩家面板的翻牌效果元素
    public UIGame4SendCardAnimation GetSendCardAnimation()
    {
        // Returns null when mMode is neither Game nor Watch or when the mode's panel is missing;
        // ShowSendCardAnimation null-checks the result.
        if (mMode == enPlayerMode.enPlayerMode_Game)
        {
            if(mUIGame4PlayerPokerGame != null)
            {
                return mUIGame4PlayerPokerGame.GetSendCardAnimation();
            }
        }
        else if (mMode == enPlayerMode.enPlayerMode_Watch)
        {
            if(mUIGame4PlayerPokerWatch != null)
            {
                return mUIGame4PlayerPokerWatch.GetSendCardAnimation();
            }
        }

        return null;
    }

    //播放玩家面板的翻牌效果
    public void ShowSendCardAnimation()
    {
        // Calls RestorePokers on the mode panel's animation element; nothing happens when there is
        // none.
        UIGame4SendCardAnimation sendCardAnimation = GetSendCardAnimation();
        if (sendCardAnimation != null)
        {
            sendCardAnimation.RestorePokers();
        }
    }

    /// <summary>
    /// Returns the mode panel's GetZhangJia transform, or null under the same conditions as
    /// GetSendCardAnimation.
    /// </summary>
    public Transform GetHeadTransform()
    {
        if (mMode == enPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                return mUIGame4PlayerPokerGame.GetZhangJia();
            }
        }
        else if (mMode == enPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                return mUIGame4PlayerPokerWatch.GetZhangJia();
            }
        }

        return null;
    }

    /// <summary>
    /// Returns 0 when no panel applies, which cannot be told apart from a panel really holding 0
    /// chips.
    /// </summary>
    public long GetCurHandChip()
    {
        if (mMode == enPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                return mUIGame4PlayerPokerGame.GetChips();
            }
        }
        else if (mMode == enPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                return mUIGame4PlayerPokerWatch.GetChips();
            }
        }
        return 0;
    }

    /// <summary>
    /// Showing returns the tween from the mode's panel for the caller to use. Hiding calls
    /// ShowZhangJia(false, null) on both panels regardless of mode and returns null, and showing
    /// also returns null when no panel applies.
    /// </summary>
    public DG.Tweening.Tween SetPlayerTween(bool active, Transform t, bool isinit = false)
    {
        if (active)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                   return mUIGame4PlayerPokerGame.ShowZhangJia(true, t,isinit);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                   return mUIGame4PlayerPokerWatch.ShowZhangJia(true, t,isinit);
                }
            }
        }
        else
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowZhangJia(false, null);
            }

            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowZhangJia(false, null);
            }
        }

        return null;


        
    }

    /// <summary>
    /// Refreshes the mode's panel through UpdateState.
    /// </summary>
    public void SetPlayerLightLight()
    {
        if (mMode == enPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.UpdateState();
            }
        }
        else if (mMode == enPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.UpdateState();
            }
        }
    }

    /// <summary>
    /// Plays ShowFirstTimeAnimator on the mode's panel only.
    /// </summary>
    public void ShowOperateEffect()
    {
        if (mMode == enPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowFirstTimeAnimator();
            }
        }
        else if (mMode == enPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowFirstTimeAnimator();
            }
        }
    }

	/// <summary>
	/// Passes the added amount, current money and player maximum unchanged to the mode panel's chip
	/// animation.
	/// </summary>
	public void SetTurnJettonAni(long attachValue,long currmoney, long playerMaxMoney)
    {
        if (mMode == enPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.GetChipsAnimation(attachValue, currmoney, playerMaxMoney);
            }
        }
        else if (mMode == enPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.GetChipsAnimation(attachValue, currmoney, playerMaxMoney);
            }
        }
    }

    /// <summary>
    /// isActive goes straight to ReadyPlay on the mode's panel.
    /// </summary>
    public void ShowDaoJiShi(bool isActive)
    {
        if (mMode == enPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ReadyPlay(isActive);
            }
        }
        else if (mMode == enPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ReadyPlay(isActive);
            }
        }
    }

    /// <summary>
    /// Hands the pot comparison result to ShowResultWin on the mode's panel; no seat fields change.
    /// </summary>
    public void ShowPotCmpRes(TexaspokerProto.PotCmpRes res)
    {
        if (mMode == enPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowResultWin(res);
            }
        }
        else if (mMode == enPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowResultWin(res);
            }
        }
    }

    //比牌结果动画
    public void SetCmpResultAni(TexaspokerProto.CmpPlayer res, int[] allCards)
    {
        // Forwards this player's comparison entry and the full card array to the mode panel's
        // ShowComparationCard.
        if (mMode == enPlayerMode.enPlayerMode_Game)
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowComparationCard(res, allCards);
            }
        }
        else if (mMode == enPlayerMode.enPlayerMode_Watch)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowComparationCard(res, allCards);
            }
        }
    }

	//设置玩家下注额为初始状态 
    public void ResetPlayerChip()
    {
        // Called first by ReadyDefault. Init runs without a null check, so mPlayerStartUpChip must
        // be assigned.
        mPlayerStartUpChip.Init();
        
    }
}
