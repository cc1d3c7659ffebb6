/*
 * Drives one seat at the point game table. The seat holds two seat views, one for game mode and
 * one for watch mode, and most calls (cards, chips, timers, fold graying, win results) go only to
 * the view that mMode selects, skipping it if it is null. Occupancy comes in through RoomMemberChg
 * or normalPlayerExit: both clear the seat with Exit, then either bind a room member and show the
 * poker root, or show the invite control (game mode) or the sit-down control (watch mode).
 * Per-turn betting lives in mTurnAllChip and mBetState. SetPlayerMode should run before any
 * mode-dependent call, and SetCurPlayerRoomCount places the seat for a 5- or 7-seat table.
 */
namespace PointGame
{
    using DominoProto;
    using UnityEngine;
    using UnityEngine.UI;
    using DG.Tweening;
    using System.Collections;

    /// <summary>
    /// UIGame4Player
    /// </summary>
    public partial class UIPointPlayer : MonoBehaviour
    {
        /// <summary>
        /// Seat view used when mMode is game. It may be the same object as the watch view, so
        /// several methods compare the two references to avoid repeating work on one object.
        /// </summary>
        [SerializeField]
        private UIPointPlayerPoker mUIGame4PlayerPokerGame;
        /// <summary>
        /// Seat view used when mMode is watch. ExitGameInitPlayer and ShowOtherHCard hide it, and
        /// RoomMemberChg activates it only in watch mode.
        /// </summary>
        [SerializeField]
        private UIPointPlayerPoker mUIGame4PlayerPokerWatch;
        /// <summary>
        /// Container shown while a member is bound to the seat, and hidden when the seat is empty
        /// or reset.
        /// </summary>
        [SerializeField]
        private GameObject mPokerRootObj;
        /// <summary>
        /// Invite control root. For an empty seat it is shown in game mode and hidden in watch
        /// mode.
        /// </summary>
        [SerializeField]
        private GameObject mInviteRootObj;
        /// <summary>
        /// Sit-down control root, the counterpart of the invite root. It is shown through
        /// ShowSitdownButton so the button state is set too.
        /// </summary>
        [SerializeField]
        private GameObject mSitdownRootObj;
        /// <summary>
        /// Its click listener is added in OnEnable and removed in OnDisable.
        /// </summary>
        [SerializeField]
        private Button mInviteButton;
        /// <summary>
        /// Its click listener, OnClickSitdownBegin, is added in OnEnable and removed in OnDisable.
        /// </summary>
        [SerializeField]
        private Button mSitdownButton;
        /// <summary>
        /// Receives chat bubbles from ShowChatState. No null check is made before use.
        /// </summary>
        [SerializeField]
        private UIPointTalk mTalk;
        [SerializeField]
        private UIPointPlayerChip mPlayerStartUpChip;

        /// <summary>
        /// -1 means no chair assigned. RoomMemberChg and normalPlayerExit set it, and ResetChairID
        /// restores -1.
        /// </summary>
        private int mChairID = -1;
        /// <summary>
        /// Member id bound to the seat. HasPlayer treats an empty value as an empty seat;
        /// ResetPlayerInfo empties it.
        /// </summary>
        private string mID = string.Empty;
        private string mName = string.Empty;
        /// <summary>
        /// Room id kept from the last membership change and passed to the take-coin page when
        /// sitting down.
        /// </summary>
        private string mRoomID;

        /// <summary>
        /// Running chip sum for the current turn. SetBetActionWithShowFloatChip adds to it;
        /// SetNewRound, ClearTurnChip and ResetPlayerInfo zero it; SetTurnChip overwrites it.
        /// </summary>
        private long mTurnAllChip;
        /// <summary>
        /// Integer form of the last enTPBetState given to SetBetActionWithShowFloatChip, or the raw
        /// value from SetCurBetMode; 0 after ClearPlayerBetInfo.
        /// </summary>
        private int mBetState;

        /// <summary>
        /// Serialized so the inspector shows it. It is passed to SetSeatLayout and UpdateJetton,
        /// and it gates IsActivePlaying.
        /// </summary>
        [SerializeField]
        private bool mIsPlaying;
        /// <summary>
        /// Backing field for IsPlayerFold. It is set true by PlayerFold and
        /// OnClickSendChallengeBegin, and reset only when a game-mode member is bound.
        /// </summary>
        [SerializeField]
        private bool isPlayerFold;

        /// <summary>
        /// -1 until SetCurPlayerRoomCount runs; afterwards the table size used to pick anchors,
        /// normally 5 or 7.
        /// </summary>
        private int mCurRoomCount = -1;
        /// <summary>
        /// Last position index given to SetCurPlayerRoomCount; -1 means the seat's own anchor was
        /// used.
        /// </summary>
        private int mCurPosition = -1;

        /// <summary>
        /// Default anchor for a 5-seat table. If it is null, SetCurPlayerRoomCount hides the seat.
        /// </summary>
        [SerializeField]
        private Transform playerFivePosition;
        /// <summary>
        /// Default anchor for a 7-seat table. If it is null, SetCurPlayerRoomCount hides the seat.
        /// </summary>
        [SerializeField]
        private Transform playerSevenPosition;

        /// <summary>
        /// Chooses which of the two views the routing methods use. Values other than game or watch
        /// make those methods do nothing.
        /// </summary>
        [SerializeField]
        private enPlayerMode mMode;

        /// <summary>
        /// Handle of a running move coroutine. Exit stops it when it is non-null.
        /// </summary>
        private Coroutine mPlayerMoveCor;
        private float PLAYER_MOVE_TIME = 0.5f;

        /// <summary>
        /// 设置邀请-坐下按钮回调函数
        /// </summary>
        /// <param name="bInvite"></param>
        public void SetInviteOrSitdownCallback(bool bInvite)
        {
            // true moves from invite to sit-down, and false moves from sit-down to invite. Each
            // direction acts only when the source root is currently active, so a repeated call
            // with the same flag does nothing.
            if (bInvite)
            {
                if (mInviteRootObj != null && mInviteRootObj.gameObject.activeSelf)
                {
                    //双人坐下回调函数变化
                    mInviteRootObj.gameObject.SetActive(false);
                    if (mSitdownRootObj != null)
                    {
                        // Goes through ShowSitdownButton rather than a plain SetActive so that the
                        // sit-down button's enabled state is also set.
                        this.ShowSitdownButton();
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

        /// <summary>
        /// 是否开始过游戏
        /// </summary>
        /// <returns></returns>
        public bool IsStartGame()
        {
            return false;
        }

        /// <summary>
        /// 聊天
        /// </summary>
        /// <param name="words"></param>
        /// <param name="showtime"></param>
        public void OnChatText(string words, float showtime = -1)
        {
            // Words are shown only when the two views are distinct objects and the seat is in game
            // mode. In watch mode, or when one object serves both roles, the text is dropped.
            // showtime is passed through unchanged, with -1 as the default.
            if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch && mMode == enPlayerMode.enPlayerMode_Game)
            {
                mUIGame4PlayerPokerGame.SetCardTypeAndFeeStr(words, showtime);
            }
        }

        /// <summary>
        /// IsSelf
        /// </summary>
        public bool IsSelf
        {
            // The local seat is recognised by game mode plus an exact GameObject name match.
            // Renaming that object in the scene makes every seat report false.
            get { return mMode == enPlayerMode.enPlayerMode_Game && gameObject.name == "PlayerInfo_0 (0)"; }
        }

        /// <summary>
        /// ChairID
        /// </summary>
        public int ChairID
        {
            get { return mChairID; }
        }

        /// <summary>
        /// 玩家移动动画：开局发4张牌
        /// </summary>
        /// <returns></returns>
        private IEnumerator PlayerMoveAniRegStart4Pai()
        {
            yield return new WaitForSeconds(1f);
        }

        /// <summary>
        /// 是否创建多个UIPointPlayerPoker
        /// </summary>
        public bool IsCreateMultiPlayerPoker()
        {
            // Reports whether the game and watch fields reference different objects. Two nulls, or
            // one shared object, give false.
            if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// SendCards
        /// </summary>
        /// <param name="pCard"></param>
        /// <param name="cardIncludeLabel"></param>
        public void SendCards(DominoProto.CmpPlayer pCard, int[] cardIncludeLabel)
        {
            // Plays the ending animation on the current mode's view only. It does the same work as
            // ShowPlayerCards.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ShowEndingAni(pCard, cardIncludeLabel);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ShowEndingAni(pCard, cardIncludeLabel);
                }
            }
        }

        /// <summary>
        /// 获取开局发牌Transform
        /// </summary>
        /// <returns></returns>
        public Transform GetSendCardsPos()
        {
            // Returns the ZhuangJia transform of the current mode's view. It returns null when
            // that view is missing or the mode is neither game nor watch.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.GetZhuangJiaTransform();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.GetZhuangJiaTransform();
                }
            }
            return null;
        }

        /// <summary>
        /// 新的一轮设置
        /// </summary>
        public void SetNewRound()
        {
            // Clears only the turn chip sum. mBetState stays until ClearPlayerBetInfo or a new bet
            // overwrites it.
            mTurnAllChip = 0;
        }

        /// <summary>
        /// 新的一手，动画清掉筹码
        /// </summary>
        public void AniClearChip()
        {
        }

        /// <summary>
        /// UIGame4Player_OnDestroy
        /// </summary>
        private void OnDestroy()
        {
            // Drops the references to the views, roots, buttons and the coroutine handle. Unity
            // itself ends this component's coroutines when it is destroyed.
            mUIGame4PlayerPokerGame = null;
            mUIGame4PlayerPokerWatch = null;
            mPokerRootObj = null;
            mInviteRootObj = null;
            mSitdownRootObj = null;
            mInviteButton = null;
            mSitdownButton = null;
            mPlayerMoveCor = null;
        }

        /// <summary>
        /// ShowPlayerCards
        /// </summary>
        /// <param name="pCard"></param>
        /// <param name="cardIncludeLabel"></param>
        public void ShowPlayerCards(DominoProto.CmpPlayer pCard, int[] cardIncludeLabel)
        {
            // Same routing as SendCards: the ending animation plays on the mode's view with the
            // same card data and label array.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ShowEndingAni(pCard, cardIncludeLabel);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ShowEndingAni(pCard, cardIncludeLabel);
                }
            }
        }

        /// <summary>
        /// SetIsPlaying
        /// </summary>
        /// <param name="value"></param>
        public void SetIsPlaying(bool value)
        {
            // Sets the same flag as SetPlaying. Call it before SetCurPlayerRoomCount or
            // SetCurrentChips if those should see the new value.
            mIsPlaying = value;
        }

        /// <summary>
        /// IsPlayerFold
        /// </summary>
        public bool IsPlayerFold
        {
            get { return this.isPlayerFold; }
            set { this.isPlayerFold = value; }
        }

        /// <summary>
        /// GetName
        /// </summary>
        public string GetName()
        {
            return this.mName;
        }

        /// <summary>
        /// GetID
        /// </summary>
        public string GetID()
        {
            return this.mID;
        }

        /// <summary>
        /// Returns the same value as the ChairID property.
        /// </summary>
        public int GetCharId()
        {
            return this.mChairID;
        }

        public bool HasPlayer()
        {
            // A seat counts as occupied only while mID is non-empty. A member with an empty id
            // therefore reads as an empty seat.
            return !string.IsNullOrEmpty(this.mID);
        }

        public bool IsWatch()
        {
            return mMode == enPlayerMode.enPlayerMode_Watch;
        }

        /// <summary>
        /// ShowPlayerTurnAni
        /// </summary>
        /// <param name="b"></param>
        /// <param name="t"></param>
        /// <param name="force"></param>
        public Tween ShowPlayerTurnAni(bool b, Transform t, bool force = false)
        {
            // true shows the ZhuangJia marker on the current mode's view, relative to t, and
            // returns that view's tween, or null if the view is missing. false hides the marker on
            // both views regardless of mode and returns null.
            if (b)
            {
                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        return mUIGame4PlayerPokerGame.ShowZhuangJia(true, t, force);
                    }
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        return mUIGame4PlayerPokerWatch.ShowZhuangJia(true, t, force);
                    }
                }
            }
            else
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ShowZhuangJia(false, null, false);
                }

                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ShowZhuangJia(false, null, false);
                }
            }
            return null;
        }

        /// <summary>
        /// 开局退出初始化玩家
        /// </summary>
        public void ExitGameInitPlayer(long iTurnJetton)
        {
            // Turns the seat back into an empty seat at the end of a game: playing flag off, poker
            // root hidden, invite or sit-down shown by mode, poker state and player info reset,
            // both views force-cleared, and the watch view hidden. iTurnJetton is only logged.
            mIsPlaying = false;

            if (mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(false);
            }
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                //邀请
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(true);
                }
                //坐下
                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                //邀请
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                }
                //坐下
                if (mSitdownRootObj != null)
                {
                    ShowSitdownButton();
                }
            }

            // Runs before ResetPlayerInfo so both views are reset while the seat still holds its
            // id and name.
            ClearPokerState();

            ResetPlayerInfo();

            Debug.LogError("iTurnJetton:" + iTurnJetton);

            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ForceClear();
            }

            // When the two fields share one object, the watch-side ForceClear above already
            // cleared it, so this skips a second clear.
            if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch)
            {
                mUIGame4PlayerPokerGame.ForceClear();
            }


            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 显示坐下
        /// </summary>
        public void ShowSitdownButton()
        {
            // Shows the sit-down root. Either branch of the coin comparison enables the button, so
            // the button ends enabled whenever the root exists. mSitdownButton is dereferenced
            // without a null check.
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(true);
                if (LoginManager.GetInstance().GetAccountBaseInfo().coin < RootForPointGame.GetInstance().omh() * 2)
                {
                    mSitdownButton.enabled = true;
                }
                else
                {
                    mSitdownButton.enabled = true;
                }
            }
        }

        /// <summary>
        /// ClearPlayerCard
        /// </summary>
        public void ClearPlayerCard()
        {

        }

        /// <summary>
        /// 坐下点击
        /// </summary>
        void OnClickSitdownBegin()
        {
            // The room-enter body comes from the lobby, and its fixRoomPrivate JSON string is
            // parsed into FixRoomTexasInfo to get minGold and maxGold for the take-coin page.
            ClientProto.SC_CMD_ROOM_ENTER_body cmdBody = LobbyManager.GetInstance().RoomEnterBody();
            DominoProto.FixRoomTexasInfo roomInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(cmdBody.roomInfo.fixRoomPrivate);

            //金币不足
            if (LoginManager.GetInstance().GetAccountBaseInfo().coin < roomInfo.minGold)
            {
                // With fewer coins than minGold, the player gets a localized warning and no page
                // opens. For example, with minGold 1000 and 800 coins the method stops here.
                RootForPointGame.GetInstance().ShowWarning(LocManager.GetInstance().GetText(LocKey.KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH));
                return;
            }

            UnityEngine.Debug.Log("坐下:" + mChairID);
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            long LocalPlayerCoin = LoginManager.GetInstance().GetAccountBaseInfo().coin;
            // Opens a page through PageManager and, if it carries UITakeCoinPage, passes the
            // current coins, the gold range, the game id, mRoomID and mChairID so the player can
            // pick a buy-in.
            GameObject pPageObj = PageManager.bax(PageManager.bac(), false);
            if (pPageObj != null)
            {
                UITakeCoinPage takeCoin = pPageObj.GetComponent<UITakeCoinPage>();
                if (takeCoin != null)
                {
                    takeCoin.OpenTakeCoinPage(LocalPlayerCoin, roomInfo.minGold, roomInfo.maxGold, cmdBody.gameid, mRoomID, 1, mChairID, true, 0L);
                }
            }

            //for 4 person room Debug Challenge
            if(int.TryParse(this.gameObject.name.Split(' ')[1].Replace("(", string.Empty).Replace(")", string.Empty), out RootForPointGame.GetInstance().mCurSitNum))
            {
                // The seat number comes from the GameObject name: "PlayerInfo_0 (3)" splits on the
                // space to "(3)", loses its parentheses and parses as 3. A name with no space
                // throws, and a failed parse stores 0 in mCurSitNum.
                print("cur Click is " + RootForPointGame.GetInstance().mCurSitNum);
            }
        }

        /// <summary>
        /// ClearPlayerBetInfo
        /// </summary>
        public void ClearPlayerBetInfo()
        {
            // Resets only the bet state; the turn chip sum is cleared separately by ClearTurnChip
            // or SetNewRound.
            mBetState = 0;
        }

        /// <summary>
        /// ClearChip
        /// </summary>
        public void ClearChip()
        {
            // Clears chips on both views regardless of mode, so a later mode switch shows no
            // leftover chips.
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ClearChip();
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ClearChip();
            }
        }

        /// <summary>
        /// ClearPokerState
        /// </summary>
        public void ClearPokerState()
        {
            // Resets both views regardless of mode. Exit and ExitGameInitPlayer rely on this to
            // clear whichever view was in use.
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ResetPlayer();
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ResetPlayer();
            }
        }

        /// <summary>
        /// ShowOtherHCard
        /// </summary>
        /// <param name="pInfo"></param>
        /// <param name="bIsSelfSend"></param>
        /// <param name="isNewRound"></param>
        public void ShowOtherHCard(DominoProto.hisMemberInfo pInfo, bool bIsSelfSend, bool isNewRound = true)
        {
            // Always switches to the game view, whatever mMode is. bIsSet then decides between
            // showing history data and showing an empty seat with the invite control.
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
            }

            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.gameObject.SetActive(true);
            }

            if (pInfo.bIsSet)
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

                // History data is applied only to the game view, together with the self-send and
                // new-round flags. mUIGame4PlayerPokerGame is dereferenced without a null check.
                mUIGame4PlayerPokerGame.SetHistoryData(pInfo, bIsSelfSend, isNewRound);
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

                // An unset history entry resets the game view, so no stale cards or score remain
                // from an earlier hand.
                mUIGame4PlayerPokerGame.ResetPlayer();
            }
        }

        /// <summary>
        /// 设置弃牌
        /// </summary>
        public void SetFoldCard(bool value)
        {
            // Only changes the gray look. Unlike PlayerFold, it leaves IsPlayerFold unchanged.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetPlayerGray(value);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetPlayerGray(value);
                }
            }
        }

        /// <summary>
        /// ClearTurnChip
        /// </summary>
        public void ClearTurnChip()
        {
            // Same effect as SetNewRound: only the turn chip sum goes to 0.
            mTurnAllChip = 0;
        }

        /// <summary>
        /// 关闭思考动画
        /// </summary>
        public void CloseSpriteTimerAni()
        {
        }

        /// <summary>
        /// 开启思考动画
        /// </summary>
        public void OpenSpriteTimerAni()
        {

        }

        /// <summary>
        /// 只隐藏方框
        /// </summary>
        public void StupScene()
        {
            //stop tween
            DOTween.Kill("Move1");
            // DOTween.Kill with an id stops every tween carrying that id, not just this seat's, so
            // calling this on one seat halts the Move0 to Move6 tweens on all seats.
            DOTween.Kill("Move2");
            DOTween.Kill("Move3");
            DOTween.Kill("Move4");
            DOTween.Kill("Move5");
            DOTween.Kill("Move6");
            DOTween.Kill("Move0");
        }

        /// <summary>
        /// RegisterInput
        /// </summary>
        void OnEnable()
        {
            // Listeners are added here and removed in OnDisable, so enable and disable cycles
            // never stack duplicate click handlers.
            if (mInviteButton != null)
            {
                mInviteButton.onClick.AddListener(OnClickInviteFriend);
            }

            if (mSitdownButton != null)
            {
                mSitdownButton.onClick.AddListener(OnClickSitdownBegin);
            }
        }

        /// <summary>
        /// UnregisterInput
        /// </summary>
        void OnDisable()
        {
            // Removes exactly the delegates that OnEnable added, which keeps a disabled seat from
            // reacting to clicks.
            if (mInviteButton != null)
            {
                mInviteButton.onClick.RemoveListener(OnClickInviteFriend);
            }

            if (mSitdownButton != null)
            {
                mSitdownButton.onClick.RemoveListener(OnClickSitdownBegin);
            }
        }

        /// <summary>
        /// SetCurBetMode
        /// </summary>
        /// <param name="value"></param>
        public void SetCurBetMode(int value)
        {
            // Stores the raw integer with no range check; GetBetState returns it unchanged.
            mBetState = value;
        }

        // RankJackpotResult
        public void RankJackpotResult(DominoProto.PotCmpRes vbj)
        {
            // Passes the pot comparison result to the current mode's view only.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ShowWinResult(vbj);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ShowWinResult(vbj);
                }
            }
        }

        /// <summary>
        /// ClearEndInfo
        /// </summary>
        public void ClearEndInfo()
        {
            // Hides the marker on the current mode's view only. ShowPlayerTurnAni(false) hides it
            // on both views instead.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.HideZhuangJia();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.HideZhuangJia();
                }
            }
        }

        void OnClickInviteFriend()
        {
            // Plays the click sound and logs; no invite request is sent from here.
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            UnityEngine.Debug.Log("邀请好友");
        }

        /// <summary>
        /// SetInvite
        /// </summary>
        /// <param name="value"></param>
        public void SetInvite(bool value)
        {
            // Same toggle as SetInviteOrSitdownCallback: true swaps an active invite root for
            // sit-down, false swaps an active sit-down root for invite, and otherwise nothing
            // changes.
            if (value)
            {
                //邀请
                if (mInviteRootObj != null && mInviteRootObj.gameObject.activeSelf)
                {
                    mInviteRootObj.gameObject.SetActive(false);

                    //坐下
                    if (mSitdownRootObj != null)
                    {
                        ShowSitdownButton();
                    }
                }
            }
            else
            {
                //坐下
                if (mSitdownRootObj != null && mSitdownRootObj.gameObject.activeSelf)
                {
                    mSitdownRootObj.gameObject.SetActive(false);

                    //邀请
                    if (mInviteRootObj != null)
                    {
                        mInviteRootObj.gameObject.SetActive(true);
                    }
                }
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Start()
        {
        }

        /// <summary>
        /// Calls Clear on the current mode's view only. Exit uses ForceClear on both views instead.
        /// </summary>
        public void ClearCards()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.Clear();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.Clear();
                }
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        public void Exit()
        {
            // Tears down the seat display but keeps mID, mName, mChairID and mRoomID. Callers such
            // as RoomMemberChg overwrite or reuse those afterwards.
            ClearPlayerCard();
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ForceClear();
            }

            // Skips the watch view when it is the same object as the game view, which was already
            // force-cleared above.
            if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ForceClear();
                }
            }

            // Stops a running move coroutine so it cannot act on the freshly cleared seat.
            if (mPlayerMoveCor != null)
            {
                StopCoroutine(mPlayerMoveCor);
            }

            // Runs after the force clears so both views also return to their reset player state.
            ClearPokerState();
        }

        public void ClearPlayer()
        {
            // Same as Exit; the membership fields are left as they are.
            Exit();
        }

        /// <summary>
        /// 正常玩家退出，座位播放空位退出动画
        /// </summary>
        /// <param name="room"></param>
        /// <param name="chairID"></param>
        /// <param name="roomID"></param>
        public void normalPlayerExit(
            ClientProto.RoomMember room,
            int chairID,
            string roomID)
        {
            // Same steps as RoomMemberChg. Chair and room ids are stored before Exit, so they
            // survive the clear even when room is null.
            mChairID = chairID;
            mRoomID = roomID;

            Exit();
            if (room != null)
            {
                // id and name are copied only when a member is given. With a null room, the
                // previous mID stays and HasPlayer keeps reporting true until ResetPlayerInfo
                // runs.
                mID = room.id;
                mName = room.name;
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

                // Only the mode's view is activated and bound to the member, and the other view is
                // hidden, so exactly one view shows the player.
                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
                    }

                    if (mUIGame4PlayerPokerGame != null)
                    {
                        mUIGame4PlayerPokerGame.gameObject.SetActive(true);
                        mUIGame4PlayerPokerGame.SetPlayer(room);
                        // The fold flag is reset only on the game-mode path; in watch mode it
                        // keeps its earlier value.
                        IsPlayerFold = false;
                    }
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                    }
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        mUIGame4PlayerPokerWatch.gameObject.SetActive(true);
                        mUIGame4PlayerPokerWatch.SetPlayer(room);
                    }

                }
            }
            //邀请按钮播放
            else
            {
                // An empty seat hides the poker root and both views, then shows invite in game
                // mode or sit-down in watch mode.
                if (mPokerRootObj != null)
                {
                    mPokerRootObj.gameObject.SetActive(false);
                }
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                }

                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
                }

                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    //邀请
                    if (mInviteRootObj != null)
                    {
                        mInviteRootObj.gameObject.SetActive(true);
                    }
                    //坐下
                    if (mSitdownRootObj != null)
                    {
                        mSitdownRootObj.gameObject.SetActive(false);
                    }
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    //邀请
                    if (mInviteRootObj != null)
                    {
                        mInviteRootObj.gameObject.SetActive(false);
                    }
                    //坐下
                    if (mSitdownRootObj != null)
                    {
                        ShowSitdownButton();
                    }
                }
            }
        }

        /// <summary>
        /// get player's current turn all chip sum
        /// </summary>
        public long GetTurnAllChip()
        {
            // Cumulative chips for the current turn, as built up by SetBetActionWithShowFloatChip.
            return mTurnAllChip;
        }

        /// <summary>
        /// Turn上玩家下注状态
        /// </summary>
        public int GetBetState()
        {
            // Integer form of the last bet state; 0 after ClearPlayerBetInfo.
            return mBetState;
        }

        #region 玩家自己操作

        /// <summary>
        /// ChangePlayerStateToCheckRes
        /// </summary>
        /// <param name="fStartChipsSum"></param>
        /// <param name="fJoinPoolChipsSum"></param>
        /// <param name="betshowType"></param>
        public void ChangePlayerStateToCheckRes(long fStartChipsSum, long fJoinPoolChipsSum, long betshowType)
        {
        }

        /// <summary>
        /// ChangePlayerStateToFold
        /// </summary>
        public void ChangePlayerStateToFold()
        {

        }

        /// <summary>
        /// 更新轮换
        /// </summary>
        public void UpdateTurnChip(UIPointPlayerChip.EsBetShowUIPara para)
        {
            // StartChip is called, with the fake-bet flag, only when the turn sum is non-zero.
            // Right after SetNewRound nothing is passed on.
            if (mTurnAllChip != 0)
            {
                StartChip(para, true);
            }
        }

        /// <summary>
        /// StartChip
        /// </summary>
        /// <param name="para"></param>
        /// <param name="isFakeBet"></param>
        public void StartChip(UIPointPlayerChip.EsBetShowUIPara para, bool isFakeBet = false)
        {
        }

        /// <summary>
        /// RoomMemberChg 
        /// </summary>
        /// <param name="room"></param>
        /// <param name="chairID"></param>
        /// <param name="roomID"></param>
        public void RoomMemberChg(
            ClientProto.RoomMember room,
            int chairID,
            string roomID)
        {
            // Chair and room ids are stored first, then Exit clears the display. A later
            // RoomMemberChg for the same seat therefore always starts from a cleared view.
            mChairID = chairID;
            mRoomID = roomID;

            Exit();
            if (room != null)
            {
                // A new member's id and name replace the old ones. With a null room they are left
                // unchanged.
                mID = room.id;
                mName = room.name;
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

                // In game mode the watch view is hidden and the game view is shown, bound, and its
                // fold flag reset. In watch mode the reverse happens, but IsPlayerFold is not
                // touched.
                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
                    }

                    if (mUIGame4PlayerPokerGame != null)
                    {
                        mUIGame4PlayerPokerGame.gameObject.SetActive(true);
                        mUIGame4PlayerPokerGame.SetPlayer(room);
                        IsPlayerFold = false;
                    }
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                    }
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        mUIGame4PlayerPokerWatch.gameObject.SetActive(true);
                        mUIGame4PlayerPokerWatch.SetPlayer(room);
                    }
                }
            }
            //邀请按钮播放
            else
            {
                // For a null room, the poker root and both views are hidden before choosing
                // between the invite and sit-down controls.
                if (mPokerRootObj != null)
                {
                    mPokerRootObj.gameObject.SetActive(false);
                }

                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                }

                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
                }

                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    //邀请
                    if (mInviteRootObj != null)
                    {
                        mInviteRootObj.gameObject.SetActive(true);
                    }
                    //坐下
                    if (mSitdownRootObj != null)
                    {
                        mSitdownRootObj.gameObject.SetActive(false);
                    }
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    //邀请
                    if (mInviteRootObj != null)
                    {
                        mInviteRootObj.gameObject.SetActive(false);
                    }
                    //坐下
                    if (mSitdownRootObj != null)
                    {
                        ShowSitdownButton();
                    }
                }
            }
        }

        /// <summary>
        /// SetBetActionWithShowFloatChip
        /// </summary>
        /// <param name="betStatus"></param>
        /// <param name="fChipSum"></param>
        /// <param name="isAllIn"></param>
        public void SetBetActionWithShowFloatChip(enTPBetState betStatus, long fChipSum, bool isAllIn = false)
        {
            // The view receives the running total, not the single bet. For example, a sum of 100
            // followed by a call with 50 sends 150 to UpdateChipState.
            mTurnAllChip += fChipSum;

            // The latest bet state always overwrites the previous one, even if the chip amount was
            // 0.
            mBetState = (int)betStatus;

            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.UpdateChipState(betStatus, mTurnAllChip, isAllIn);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.UpdateChipState(betStatus, mTurnAllChip, isAllIn);
                }
            }
        }

        /// <summary>
        /// 玩家弃牌
        /// </summary>
        public void PlayerFold()
        {
            // Grays the mode's view and marks the fold flag. If that view is missing, neither
            // happens.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetPlayerGray(true);
                    IsPlayerFold = true;
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetPlayerGray(true);
                    IsPlayerFold = true;
                }
            }
        }

        /// <summary>
        /// 自己的前端计算
        /// </summary>
        public void SelfCompute()
        {
            // Gathers cards back through the send-card animation of the current mode's view; it
            // does nothing if there is none.
            UIPointSendCardAnimation uiSendAni = GetSendAni();
            if (uiSendAni != null)
            {
                uiSendAni.CollectCards();
            }
        }

        /// <summary>
        /// ShowSelfSendAni
        /// </summary>
        public void ShowSelfSendAni()
        {
            // Restores the sent cards through the same animation component that SelfCompute uses.
            UIPointSendCardAnimation uiSendAni = GetSendAni();
            if (uiSendAni != null)
            {
                uiSendAni.RecoverSendCard();
            }
        }

        /// <summary>
        /// 获取发牌动画组件
        /// </summary>
        public UIPointSendCardAnimation GetSendAni()
        {
            // Returns the current mode's send-card animation, or null when the view is missing or
            // the mode is neither game nor watch.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.GetSendCardAnimation();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.GetSendCardAnimation();
                }
            }
            return null;
        }

        /// <summary>
        /// 获取发牌点
        /// </summary>
        public Transform GetSendCardPoint()
        {
            // Same lookup as GetSendCardsPos: the ZhuangJia transform of the current mode's view,
            // or null.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.GetZhuangJiaTransform();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.GetZhuangJiaTransform();
                }
            }
            return null;
        }

        public void ShowChatState(bool bReverse, string szContext, Sprite[] photoArray)
        {
            // Forwards all three arguments to mTalk unchanged.
            mTalk.boau(bReverse, szContext, photoArray);
        }

        /// <summary>
        ///玩家开始倒计时
        /// </summary>
        public void ShowTimerAni(long timeout)
        {
            // The long timeout is cast to int and passed as both arguments; 15 becomes SetTime(15,
            // 15). Values outside the int range wrap under C#'s default unchecked conversion.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetTime((int)timeout, (int)timeout);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetTime((int)timeout, (int)timeout);
                }
            }
        }

        public void SetPlaying(bool isPlaying)
        {
            // Same flag as SetIsPlaying. IsPlaying and IsActivePlaying read it.
            mIsPlaying = isPlaying;
        }

        /// <summary>
        /// 是否正在玩
        /// </summary>
        public bool IsPlaying()
        {
            return mIsPlaying;
        }

        public void OnClickSendChallengeBegin()
        {
            // Marks the fold flag when the mode's view exists but does not gray it; PlayerFold
            // does both.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    IsPlayerFold = true;
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    IsPlayerFold = true;
                }
            }
        }

        /// <summary>
        /// 开始移动
        /// </summary>
        /// <returns></returns>
        private IEnumerator PlayerMove()
        {
            yield return new WaitForSeconds(1f);
        }

        public void SetMpPlayer(enPlayerMode mode, bool active)
        {
            // Same steps as SetPlayerMode. Player info is reset before the mode changes, so the
            // newly chosen view never reads an old id or chip sum.
            ResetPlayerInfo();
            mMode = mode;
            gameObject.SetActive(active);
        }

        /// <summary>
        /// SetPlayerMode
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="active"></param>
        public void SetPlayerMode(enPlayerMode mode, bool active)
        {
            // The mode is set before activation, so anything routed after the object is enabled
            // goes to the new mode's view. The chair id is kept.
            ResetPlayerInfo();
            mMode = mode;
            gameObject.SetActive(active);
        }

        /// <summary>
        /// 重置玩家信息
        /// </summary>
        private void ResetPlayerInfo()
        {
            // Clears identity, the turn chip sum and the playing flag. mChairID, mBetState and the
            // fold flag keep their values.
            mID = string.Empty;
            mName = string.Empty;
            mTurnAllChip = 0;
            mIsPlaying = false;
        }

        /// <summary>
        /// 重置座位号
        /// </summary>
        private void ResetChairID()
        {
            // Puts the chair id back to -1, the unassigned value.
            mChairID = -1;
        }

        /// <summary>
        /// 设置当前玩家有多少房间
        /// </summary>
        /// <param name="position">首先设置的是位置 position = -1</param>
        public void SetCurPlayerRoomCount(int position = -1,int roomCout = -1)
        {
            // A roomCout of -1 takes the table's maximum chair count from the root. For example,
            // SetCurPlayerRoomCount(2, 7) moves the seat to the root's seven-seat anchor at index
            // 2.
            mCurRoomCount = roomCout == -1 ? RootForPointGame.GetInstance().GetMaxChairCount() : roomCout;
            mCurPosition = position;
            switch (mCurRoomCount)
            {
                case 5:
                    {
                        if (playerFivePosition == null)
                        {
                            gameObject.SetActive(false);
                        }
                        else
                        {
                            // position -1 uses this seat's own anchor field. Any other value asks
                            // the root for the anchor at that index.
                            if (position == -1)
                                this.transform.position = playerFivePosition.position;
                            else
                                this.transform.position = RootForPointGame.GetInstance().GetPlayerPosFive(position).transform.position;
                        }
                    }
                    break;
                case 7:
                    {
                        if (playerSevenPosition == null)
                        {
                            gameObject.SetActive(false);
                        }
                        else
                        {
                            if (position == -1)
                                this.transform.position = playerSevenPosition.position;
                            else
                                this.transform.position = RootForPointGame.GetInstance().GetPlayerPosSeven(position).transform.position;
                        }
                    }
                    break;
                default:
                    // Counts other than 5 or 7 only log an error and leave the seat where it is.
                    // With position -1, the layout below is still set with that count.
                    Debug.LogError("error player postion count :" + mCurRoomCount);
                    break;
            }



            // Layout is refreshed only on a default-position call and uses the current mIsPlaying,
            // so set the playing flag first when it should affect the layout.
            if (position == -1 && mUIGame4PlayerPokerGame != null)
                mUIGame4PlayerPokerGame.SetSeatLayout(mCurRoomCount,mIsPlaying);

            if (position == -1 && mUIGame4PlayerPokerWatch != null)
                mUIGame4PlayerPokerWatch.SetSeatLayout(mCurRoomCount,mIsPlaying);
        }

        /// <summary>
        /// BeginSinglePlayerRegularShowUIAni
        /// </summary>
        public void BeginSinglePlayerRegularShowUIAni()
        {
        }

        /// <summary>
        /// 设置当前玩家筹码数量 是否从BottomPool动画飞出来
        /// </summary>
        public void SetCurrentChips(long fChipSum, bool bIsTimerKick = false)
        {
            // Shows the chip total on the current mode's view together with the playing flag and
            // the timer-kick flag. The total is not stored on this seat.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.UpdateJetton(fChipSum, mIsPlaying, bIsTimerKick);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.UpdateJetton(fChipSum, mIsPlaying, bIsTimerKick);
                }
            }
        }

        /// <summary>
        /// 获取当前显示的筹码数量
        /// </summary>
        public long GetChipShowNum()
        {
            // Reads the score shown on the current mode's view, or 0 when there is no such view.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.GetScore();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.GetScore();
                }
            }
            return 0;
        }

        /// <summary>
        /// SetTurnChip
        /// </summary>
        /// <param name="value"></param>
        public void SetTurnChip(long value)
        {
            // Replaces the turn sum outright instead of adding to it, so a following
            // SetBetActionWithShowFloatChip builds on this value.
            Debug.LogError("SetTurnChip：" + value);
            mTurnAllChip = value;
        }

        /// <summary>
        /// ShowPoints
        /// </summary>
        /// <param name="pointA"></param>
        /// <param name="pointB"></param>
        public void ShowPoints(int pointA, int pointB)
        {
            // Asks the current mode's view to redraw its point display from its own state.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.RefreshNewPointShow();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.RefreshNewPointShow();
                }
            }
        }

        /// <summary>
        /// ShowInteraction
        /// </summary>
        /// <param name="index"></param>
        internal void ShowInteraction(int index)
        {
            // Picks the view by which one is active rather than by mMode, trying the game view
            // first. The watch view is always told that this is not the local seat.
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerGame.SetNewPointShow(IsSelf, index);
            }
            else if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerWatch.SetNewPointShow(false, index);
            }
        }

        /// <summary>
        /// RefreshSelfInfo
        /// </summary>
        public void RefreshSelfInfo()
        {
            // Refreshes the point display only on the local seat, and only while its game view is
            // active.
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf && IsSelf)
            {
                mUIGame4PlayerPokerGame.RefreshNewPointShow();
            }
        }

        /// <summary>
        /// 是否显示并且正在玩
        /// </summary>
        public bool IsActivePlaying()
        {
            // Uses activeSelf, not activeInHierarchy, so a seat whose parent is hidden still
            // counts if its own object is active and it is playing.
            bool result = false;
            if (gameObject.activeSelf && mIsPlaying)
            {
                result = true;
            }
            return result;
        }
        #endregion

    }
}
