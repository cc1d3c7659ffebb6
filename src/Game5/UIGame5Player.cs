/*
 * Drives one seat's display at the Game5 table, switching between a seated-player card view and an
 * onlooker card view, both of type UIGame5PlayerPoker, according to mMode. Most public methods
 * forward to whichever view matches the mode and do nothing when the mode matches neither or that
 * view is unassigned. The component keeps its own seat state (chair, id and name, chips committed
 * this turn, bet state, playing and fold flags), and forwarded calls read it, such as mIsPlaying
 * passed to ReceiveChips. Seat placement runs ResetPlayerPos first to record seat count and
 * position, then CheckPlayerMove animates along the seat anchors back to the home anchor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using DG.Tweening;
using DominoProto;
using UnityEngine;
using UnityEngine.UI;

namespace Game5
{
    /// <summary>
    /// Sits on a seat object whose name carries its seat number in parentheses after a space;
    /// IsMyself and OnClickSitdown both read that name, so renaming the object changes their
    /// results.
    /// </summary>
    public class UIGame5Player : MonoBehaviour
    {
        /// <summary>
        /// View used when mMode is Game; several methods compare it by reference with the watch
        /// view and treat the two as one when both fields hold the same component.
        /// </summary>
        [SerializeField]
        private UIGame5PlayerPoker mUIGame4PlayerPokerGame; //玩家牌

        /// <summary>
        /// View used when mMode is Watch; ReceiveSitDown and PlayLoseAnimation hide it whatever the
        /// mode is.
        /// </summary>
        [SerializeField]
        private UIGame5PlayerPoker mUIGame4PlayerPokerWatch; //旁观牌

        /// <summary>
        /// Hidden whenever the seat has no player, shown when SetPlayerInfo gets a member or
        /// ReceiveSitDown gets a record with bIsSet true.
        /// </summary>
        [SerializeField]
        private GameObject mPokerRootObj; //牌的根

        /// <summary>
        /// For an empty seat, the invite root and the sit-down root are shown one at a time: game
        /// mode shows invite, watch mode shows sit-down through SetSitdownObject.
        /// </summary>
        [SerializeField]
        private GameObject mInviteRootObj; //邀请好友的根

        [SerializeField]
        private GameObject mSitdownRootObj; //坐下的根

        [SerializeField]
        private Button mInviteButton; //邀请好友按钮

        [SerializeField]
        private Button mSitdownButton; //坐下按钮

        [SerializeField]
        private UIGame5Talk mTalk; //聊天UI

        /// <summary>
        /// Shows the amount as a JetType.FOLD chip when chips arrive while no card view is active,
        /// and is reset through Init when the seat is cleared.
        /// </summary>
        [SerializeField]
        private UIGame5PlayerChip mPlayerStartUpChip; //下注筹码后出现的筹码ICon

        /// <summary>
        /// Selects which card view every mode-dispatching method forwards to; SetPlayerMode changes
        /// it only after wiping the player data.
        /// </summary>
        [SerializeField]
        private enPlayerMode mMode; //该角色的类型

        private string mID = string.Empty; //玩家的ID

        private string mName = string.Empty; //玩家的Name

        private int mChairID = -1; //玩家的座位ID，从服务器获得
        private string mRoomID;
        private long mTurnAllChip = 0; //该玩家一轮投注的筹码

        /// <summary>
        /// Seat count for layout, set by ResetPlayerPos; only 5 and 7 have placement branches, and
        /// 5 selects the five-seat anchors everywhere else.
        /// </summary>
        private int mCurRoomCount = -1; //当前房间的人数
        /// <summary>
        /// Index of the seat anchor the object currently sits on; -1 means the home anchor and
        /// makes CheckPlayerMove return at once.
        /// </summary>
        private int mCurPosition = -1; //当前座位的位置
        /// <summary>
        /// Holds the integer value of enTPBetState written by AddTurnChip; ClearPlayerInfo resets
        /// it to 0.
        /// </summary>
        private int mBetState = 0;

        [SerializeField]
        private bool mIsPlaying = false;

        /// <summary>
        /// Home anchors for the 5-seat and 7-seat layouts; CheckPlayerMove stops collecting seats
        /// when it meets the one whose position equals the matching anchor exactly.
        /// </summary>
        [SerializeField]
        private Transform playerFivePosition;

        [SerializeField]
        private Transform playerSevenPosition;

        [SerializeField]
        bool isPlayerFold; //用于后期：当玩家弃牌后摆锅时不弃牌计算精度问题


        /// <summary>
        /// Stopped by ClearShowLooseCard when non-null.
        /// </summary>
        private UnityEngine.Coroutine mPlayerMoveCor;


        /// <summary>
        /// Total duration of one seat walk, split evenly over the collected seats; see
        /// CheckPlayerMove.
        /// </summary>
        private float PLAYER_MOVE_TIME = 0.5f;

        public bool IsPlayerFold
        {
            get { return isPlayerFold; }
            set { isPlayerFold = value; }
        }

        public int ChairID
        {
            get { return mChairID; }
        }

        /// <summary>
        /// True only in game mode and only for the object named exactly PlayerInfo_0 (0); ShowTips
        /// and ClearUIGame5PlayerPoker use the result.
        /// </summary>
        public bool IsMyself
        {
            get { return mMode == enPlayerMode.enPlayerMode_Game && gameObject.name == "PlayerInfo_0 (0)"; }
        }

        #region Event

        private void Start()
        {
        }

        /// <summary>
        /// Listeners are added here and removed in OnDisable as matching pairs, so repeated enable
        /// and disable cycles do not stack duplicate click handlers.
        /// </summary>
        private void OnEnable()
        {
            if (mInviteButton != null)
            {
                mInviteButton.onClick.AddListener(OnClickInvite);
            }
            if (mSitdownButton != null)
            {
                mSitdownButton.onClick.AddListener(OnClickSitdown);
            }
        }

        private void OnDisable()
        {
            if (mInviteButton != null)
            {
                mInviteButton.onClick.RemoveListener(OnClickInvite);
            }
            if (mSitdownButton != null)
            {
                mSitdownButton.onClick.RemoveListener(OnClickSitdown);
            }
        }

        private void OnDestroy()
        {
            mUIGame4PlayerPokerGame = null;
            mUIGame4PlayerPokerWatch = null;
            mPokerRootObj = null;
            mInviteRootObj = null;
            mSitdownRootObj = null;
            mInviteButton = null;
            mSitdownButton = null;
            mPlayerMoveCor = null;
        }

        #endregion

        #region Function

        /// <summary>
        /// Rebuilds the seat for a member or an empty chair. ClearShowLooseCard runs first so chips
        /// and card state of the previous occupant never carry over. A non-null member shows the
        /// poker root and the view matching mMode; in game mode IsPlayerFold is reset to false,
        /// which re-enables PreLookCardRefreshHaveType. A null member hides both views and shows
        /// invite in game mode or the sit-down prompt in watch mode, while mID and mName keep their
        /// earlier values.
        /// </summary>
        public void SetPlayerInfo(ClientProto.RoomMember member, int chairID, string roomID)
        {
            mChairID = chairID;
            mRoomID = roomID;
            ClearShowLooseCard();
            if (member != null)
            {
                mID = member.id;
                mName = member.name;
                if (mPokerRootObj != null)
                    mPokerRootObj.gameObject.SetActive(true);
                if (mInviteRootObj != null)
                    mInviteRootObj.gameObject.SetActive(false);
                if (mSitdownRootObj != null)
                    mSitdownRootObj.gameObject.SetActive(false);
                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
                    }
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        mUIGame4PlayerPokerGame.gameObject.SetActive(true);
                        mUIGame4PlayerPokerGame.SetPlayerInfo(member);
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
                        mUIGame4PlayerPokerWatch.SetPlayerInfo(member);
                    }
                }
            }
            else
            {
                if (mPokerRootObj != null)
                    mPokerRootObj.gameObject.SetActive(false);
                if (mUIGame4PlayerPokerGame != null)
                    mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                if (mUIGame4PlayerPokerWatch != null)
                    mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    if (mInviteRootObj != null)
                        mInviteRootObj.gameObject.SetActive(true);
                    if (mSitdownRootObj != null)
                        mSitdownRootObj.gameObject.SetActive(false);
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    if (mInviteRootObj != null)
                        mInviteRootObj.gameObject.SetActive(false);
                    // SetSitdownObject activates the root itself and decides the arrow hint from
                    // the coin check.
                    if (mSitdownRootObj != null)
                        SetSitdownObject();
                }
            }
        }

        /// <summary>
        /// With deal true, returns the SetJiaoDealerShow tween of the view matching the mode so
        /// callers can chain the dealing animation; null comes back when that view is missing or
        /// the mode is neither. With deal false both views get SetJiaoDealerShow(false, null)
        /// whatever the mode, and null is returned.
        /// </summary>
        public DG.Tweening.Tween Sendcard(bool deal, Transform targetPoint, bool isMyCard = false)
        {
            if (deal)
            {
                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        return mUIGame4PlayerPokerGame.SetJiaoDealerShow(true, targetPoint, isMyCard);
                    }
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        return mUIGame4PlayerPokerWatch.SetJiaoDealerShow(true, targetPoint, isMyCard);
                    }
                }
            }
            else
            {
                if (mUIGame4PlayerPokerGame != null)
                    mUIGame4PlayerPokerGame.SetJiaoDealerShow(false, null);
                if (mUIGame4PlayerPokerWatch != null)
                    mUIGame4PlayerPokerWatch.SetJiaoDealerShow(false, null);
            }
            return null;
        }

        /// <summary>
        /// 设置比牌的筹码数量
        /// </summary>
        /// <param name="turnAllChip"></param>
        public void SetTurnChip(long turnAllChip)
        {
            Debug.LogError("SetTurnChip：" + turnAllChip);

            // Overwrites the turn total; AddTurnChip then adds onto whatever value this leaves.
            this.mTurnAllChip = turnAllChip;
        }

        /// <summary>
        /// Accumulates the chips committed this turn and pushes the running total, not the
        /// increment, to the active view. Example: total 100 and chip 50 give 150 passed to
        /// SetPlayerBetState. When neither card view is active and chip is positive, the seat chip
        /// icon shows the amount as JetType.FOLD first.
        /// </summary>
        public void AddTurnChip(enTPBetState betState, long chip, bool isAnim = false)
        {
            bool noPokerShown = true;
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf)
            {
                noPokerShown = false;
            }
            if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf)
            {
                noPokerShown = false;
            }
            if (noPokerShown && chip > 0)
            {
                mPlayerStartUpChip.UpdateModeByType(JetType.FOLD, chip, false);
            }
            Debug.LogError("AddTurnChip：" + chip);
            mTurnAllChip += chip;
            // Stores the enum as an int so GetBetState and SetBetState can exchange it without the
            // enum type.
            mBetState = (int)betState;
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetPlayerBetState(betState, mTurnAllChip, isAnim);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetPlayerBetState(betState, mTurnAllChip, isAnim);
                }
            }
        }

        /// <summary>
        /// Swaps invite and sit-down prompts only when the prompt being replaced is currently
        /// active; if it is already hidden, both roots stay as they are.
        /// </summary>
        public void SetSitdownState(bool isSit)
        {
            if (isSit)
            {
                if (mInviteRootObj != null && mInviteRootObj.gameObject.activeSelf)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                    if (mSitdownRootObj != null)
                    {
                        SetSitdownObject();
                    }
                }
            }
            else
            {
                if (mSitdownRootObj != null && mSitdownRootObj.gameObject.activeSelf)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                    if (mInviteRootObj != null)
                        mInviteRootObj.gameObject.SetActive(true);
                }
            }
        }

        private void OnClickInvite()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            Debug.Log("邀请好友");
        }

        /// <summary>
        /// 坐下
        /// </summary>
        private void OnClickSitdown()
        {
            // Reads the room's private settings from JSON into FixRoomTexasInfo; its minGold and
            // maxGold gate the sit-down and bound the take-coin page.
            ClientProto.SC_CMD_ROOM_ENTER_body tmpBody = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
            FixRoomTexasInfo tmpPrivatePar = JsonUtility.FromJson<FixRoomTexasInfo>(tmpBody.roomInfo.fixRoomPrivate);

            // Coin below minGold stops here with a toast; equality passes. Example: coin 500 with
            // minGold 500 proceeds.
            if (Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin < tmpPrivatePar.minGold)
            {
                UIGame5Root.GetInstance().ShowToastTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH));
                return;
            }
            Debug.Log("坐下:" + mChairID);
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            long holdValue = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin;
            // Opens the take-coin page with the current coin, the room's gold range, the game id,
            // this room id, the constant 1 and this chair.
            GameObject buyPanel = PageManager.bax(PageManager.bac(), false);
            if (buyPanel != null)
            {
                UITakeCoinPage uiTexasBuyCoin = buyPanel.GetComponent<UITakeCoinPage>();
                if (uiTexasBuyCoin != null)
                {
                    uiTexasBuyCoin.OpenTakeCoinPage(holdValue, tmpPrivatePar.minGold, tmpPrivatePar.maxGold, tmpBody.gameid, mRoomID, 1, mChairID);
                }
            }

            // Derives the seat number from the object name: PlayerInfo_0 (3) splits on the space
            // to (3), loses its parentheses and parses to 3, written straight into mCurSitNum. The
            // name must contain a space with text after it, and on a failed parse TryParse still
            // writes 0 to that field.
            if (int.TryParse(gameObject.name.Split(' ')[1].Replace("(", string.Empty).Replace(")", string.Empty), out UIGame5Root.GetInstance().mCurSitNum))
            {
                print("cur Click is " + UIGame5Root.GetInstance().mCurSitNum);
            }
        }

        #endregion

        /// <summary>
        /// Forwards chat text and head sprites to the talk bubble; mTalk is used without a null
        /// check.
        /// </summary>
        public void ShowWords(bool isMy, string context, Sprite[] headSprite)
        {
            mTalk.bcha(isMy, context, headSprite);
        }

        #region UI操作

        /// <summary>
        /// Returns the send-card animation of the view matching the mode, or null; DoPeekCards and
        /// HidePeekCards rely on that null to skip.
        /// </summary>
        public UIGame5SendCardAnimation GetUIGame5SendCardAnimation()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.getSendCard();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.getSendCard();
                }
            }
            return null;
        }
        #endregion


        #region 战局刷新

        /// <summary>
        /// Calls ShowPoint only on the view matching the mode.
        /// </summary>
        public void UpdatePlayerMainUI()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ShowPoint();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ShowPoint();
                }
            }
        }

        /// <summary>
        /// Skips when mTurnAllChip is zero, so a seat that committed nothing this turn plays no
        /// chip animation; otherwise HideAllChip runs with animation on.
        /// </summary>
        public void ShowBetMove(JetType mMove)
        {
            if (mTurnAllChip != 0)
            {
                HideAllChip(mMove, true);
            }
        }

        /// <summary>
        /// Calls ShowPoint on both views regardless of mode or active state, unlike
        /// PlayWinAnimation, which picks only the active one.
        /// </summary>
        public void ShowThisRoundWin()
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowPoint();
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowPoint();
            }
        }

        /// <summary>
        /// Forwards the comparison data and the maxIndex array unchanged to OptimizationCards on
        /// the view matching the mode.
        /// </summary>
        public void RefreshComparePokerOptimization(CmpPlayer msg, int[] maxIndex)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.OptimizationCards(msg, maxIndex);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.OptimizationCards(msg, maxIndex);
                }
            }
        }

        /// <summary>
        /// Forwards the pot comparison result to UpdateCard on the view matching the mode.
        /// </summary>
        public void RefreshPotCompare(PotCmpRes msg)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.UpdateCard(msg);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.UpdateCard(msg);
                }
            }
        }

        /// <summary>
        /// Calls CloseInfo on the view matching the mode.
        /// </summary>
        public void RefreshCancelCompare()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.CloseInfo();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.CloseInfo();
                }
            }
        }

        #endregion

        private IEnumerator Delay()
        {
            yield return new WaitForSeconds(1f);
        }

        /// <summary>
        /// 当玩家掉线后，客户端不会收到SetCurrentHoldValue协议。则清除之前使用的筹码
        /// </summary>
        private void Clean()
        {
            // Wipes identity, turn chips and the playing flag but leaves mChairID, mBetState and
            // the fold flag, so a wiped seat keeps its chair until ResetChairID runs.
            mID = string.Empty;
            mName = string.Empty;
            mTurnAllChip = 0;
            mIsPlaying  = false;
        }

        /// <summary>
        /// Restores -1, the same value mChairID starts with before SetPlayerInfo supplies a chair.
        /// </summary>
        private void ResetChairID()
        {
            mChairID = -1;
        }

        /// <summary>
        /// Clean runs before the mode switch so data from the previous occupant never shows under
        /// the new mode; the object's active state is set last.
        /// </summary>
        public void SetPlayerMode(enPlayerMode mode, bool active)
        {
            Clean();
            mMode = mode;
            this.gameObject.SetActive(active);
        }

        /// <summary>
        /// Returns the chip count from the view matching the mode, or 0 when no view applies.
        /// </summary>
        public long GetTotalWinChip()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.GetPlayerChip();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.GetPlayerChip();
                }
            }
            return 0;
        }

        /// <summary>
        /// Rebuilds a seat from a history record and always goes through the game view: it
        /// activates the game view and hides the watch view whatever mMode is. bIsSet true shows
        /// the poker root and passes the record, showData and _mode to SetHistoryMemberInfo; false
        /// shows the invite prompt and clears the view's state. info and the game view must both be
        /// non-null.
        /// </summary>
        public void ReceiveSitDown(hisMemberInfo info, bool showData, bool _mode = true)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
            }
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.gameObject.SetActive(true);
            }
            if (info.bIsSet == true)
            {
                if (mPokerRootObj != null)
                    mPokerRootObj.gameObject.SetActive(true);
                if (mInviteRootObj != null)
                    mInviteRootObj.gameObject.SetActive(false);
                if (mSitdownRootObj != null)
                    mSitdownRootObj.gameObject.SetActive(false);
                mUIGame4PlayerPokerGame.SetHistoryMemberInfo(info, showData , _mode);
            }
            else
            {
                if (mPokerRootObj != null)
                    mPokerRootObj.gameObject.SetActive(false);
                if (mInviteRootObj != null)
                    mInviteRootObj.gameObject.SetActive(true);
                if (mSitdownRootObj != null)
                    mSitdownRootObj.gameObject.SetActive(false);
                mUIGame4PlayerPokerGame.ClearPlayerState();
            }
        }

        /// <summary>
        /// True only when the object itself is active and mIsPlaying is set; an inactive seat
        /// reports false even if its flag is still set.
        /// </summary>
        public bool GetPokerResult()
        {
            bool isPlaying = false;
            if (gameObject.activeSelf && mIsPlaying == true)
            {
                isPlaying = true;
            }
            return isPlaying;
        }

        public void RefreshDealCard(bool mVagueAnim)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetPlayerState(mVagueAnim);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetPlayerState(mVagueAnim);
                }
            }
        }

        /// <summary>
        /// For a seat that is not playing, only the local chip icon is hidden, and only when its y
        /// scale equals 1f exactly. A playing seat sends its chips to the pool through the view
        /// matching the mode, with a null target.
        /// </summary>
        public void HideAllChip(JetType move, bool animation = false)
        {
            if (!mIsPlaying)
            {
                if (mPlayerStartUpChip.transform.localScale.y == 1f)
                {
                    mPlayerStartUpChip.HideLocal();
                }
                return;
            }
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.PlayerChipToPool(null, animation);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.PlayerChipToPool(null, animation);
                }
            }
        }

        /// <summary>
        /// Activates the sit-down root and shows its jiantou child only when the account coin is at
        /// least twice the small blind. Example: small blind 50 hides it at coin 99 and shows it at
        /// coin 100. The button is enabled on both paths, and a child named jiantou must exist
        /// under the root because the Find result is used directly.
        /// </summary>
        public void SetSitdownObject()
        {
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(true);
                if (Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin < UIGame5Root.GetInstance().GetSmallBlind() * 2)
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
        /// Prefers the game view when it is active and falls back to the watch view, so at most one
        /// ShowPoint runs.
        /// </summary>
        public void PlayWinAnimation()
        {
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerGame.ShowPoint();
            }
            else if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerWatch.ShowPoint();
            }
        }

        /// <summary>
        /// 正在投注的筹码
        /// </summary>
        /// <returns></returns>
        public long GetTurnAllChip()
        {
            return mTurnAllChip;
        }

        /// <summary>
        /// Logs an error when both view fields hold the same object, then continues anyway. A
        /// folded seat returns before touching cards; IsPlayerFold is set by PlayerFold,
        /// ReadyPlayerState and StartRoundTimer and reset only by SetPlayerInfo in game mode. The
        /// chosen view must be assigned, because it is used without a null check.
        /// </summary>
        public void PreLookCardRefreshHaveType(int[] array, bool mIsPeepAnim = false, float v = 0f, bool mMeFlag = false, int mPeepWawaType = -1)
        {
            if (!IsInaccuracy())
            {
                Debug.LogError("该Player不是0的玩家:" + mChairID + ":" + mID + ":");
            }
            if (IsPlayerFold)
            {
                return; //弃牌的玩家不能搓牌
            }
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                mUIGame4PlayerPokerGame.SetHandCard(array, mIsPeepAnim, v, mMeFlag);
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                mUIGame4PlayerPokerWatch.SetHandCard(array, mIsPeepAnim, v, mMeFlag);
            }
        }

        public bool IsPlaying()
        {
            return mIsPlaying;
        }

        /// <summary>
        /// Compares the two view fields by reference: true for distinct components, false when they
        /// are the same component or both unassigned.
        /// </summary>
        public bool IsInaccuracy()
        {
            if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public string GetName()
        {
            return mName;
        }

        /// <summary>
        /// Walks the seat anchors from mCurPosition forward, wrapping to 0, and collects transforms
        /// until one sits exactly at this player's home anchor; 5 seats use GetPlayerFivePtn,
        /// others GetPlayerRoot. Element 0 is the seat already occupied, so tweens start at element
        /// 1. Example with 7 seats, mCurPosition 5 and home at root 1: the list is 5, 6, 0, 1,
        /// moveTime is 0.5 / 4 = 0.125, and three hops take 0.375 seconds.
        /// </summary>
        public void CheckPlayerMove()
        {
            if (mCurPosition < 0)
            {
                return;
            }
            List<Transform> listMove = new List<Transform>();
            bool isEnd = false;
            // The first loop covers mCurPosition up to the seat count and the second wraps from 0,
            // so if no anchor matches, every seat is collected.
            for (int i = mCurPosition; i < mCurRoomCount && !isEnd; i++)
            {
                listMove.Add(mCurRoomCount == 5 ? UIGame5Root.GetInstance().GetPlayerFivePtn(i).transform : UIGame5Root.GetInstance().GetPlayerRoot(i).transform);
                if (listMove[listMove.Count - 1].position == (mCurRoomCount == 5 ? playerFivePosition.position : playerSevenPosition.position))
                {
                    isEnd = true;
                }
            }

            for (int i = 0; i < mCurPosition && !isEnd; i++)
            {
                listMove.Add(mCurRoomCount == 5 ? UIGame5Root.GetInstance().GetPlayerFivePtn(i).transform : UIGame5Root.GetInstance().GetPlayerRoot(i).transform);
                if (listMove[listMove.Count - 1].position == (mCurRoomCount == 5 ? playerFivePosition.position : playerSevenPosition.position))
                {
                    isEnd = true;
                }
            }

            // A single element means the object is already home, so no tween is built.
            if (listMove.Count > 1)
            {
                float moveTime = PLAYER_MOVE_TIME / listMove.Count;

                Sequence seq = DOTween.Sequence();
                // The id Move plus the start index is what KillPlayerMove targets.
                seq.SetId("Move" + mCurPosition);
                seq.Append(transform.DOMove(listMove[1].position, moveTime).SetEase(Ease.Linear));

                // With one hop the layout refresh is attached directly as the completion callback.
                if (listMove.Count == 2)
                {
                    seq.OnComplete(() =>
                    {
                        if (mPlayerStartUpChip != null)
                        {
                            mPlayerStartUpChip.SetBetChipGameObjectPos(mCurRoomCount);
                        }
                        if (mUIGame4PlayerPokerGame != null)
                        {
                            mUIGame4PlayerPokerGame.SetPlayerButtonShow(mCurRoomCount, false);
                        }
                        if (mUIGame4PlayerPokerWatch != null)
                        {
                            mUIGame4PlayerPokerWatch.SetPlayerButtonShow(mCurRoomCount, false);
                        }
                    });
                }

                if (listMove.Count > 2)
                {
                    for (int i = 2; i < listMove.Count; i++)
                    {
                        // Copies the loop variable so each closure captures its own index.
                        int index = i;
                        bool isHidden = index == listMove.Count - 1;


                        // Append returns the sequence, so each OnComplete here sets the callback
                        // of the whole sequence and the later call replaces the earlier one. The
                        // callback left is the last, where isHidden is true, so chip and button
                        // layout refresh once after the final hop.
                        seq.Append(transform.DOMove(listMove[index].position, moveTime).SetEase(Ease.Linear)).OnComplete(() =>
                       {
                           if (isHidden)
                           {
                               if (mPlayerStartUpChip != null)
                               {
                                   mPlayerStartUpChip.SetBetChipGameObjectPos(mCurRoomCount);
                               }
                               if (mUIGame4PlayerPokerGame != null)
                               {
                                   mUIGame4PlayerPokerGame.SetPlayerButtonShow(mCurRoomCount, false);
                               }
                               if (mUIGame4PlayerPokerWatch != null)
                               {
                                   mUIGame4PlayerPokerWatch.SetPlayerButtonShow(mCurRoomCount, false);
                               }
                           }
                       });
                    }
                }
            }

            listMove.Clear();
            listMove = null;
        }

        /// <summary>
        /// Kills tweens with ids Move0 to Move6 through DOTween's global id lookup, which reaches
        /// sequences CheckPlayerMove started on any seat with those start positions, not only this
        /// one.
        /// </summary>
        public void KillPlayerMove()
        {
            DOTween.Kill("Move1");
            DOTween.Kill("Move2");
            DOTween.Kill("Move3");
            DOTween.Kill("Move4");
            DOTween.Kill("Move5");
            DOTween.Kill("Move6");
            DOTween.Kill("Move0");
        }


        /// <summary>
        /// Returns the GetZhuangJiaTransform result of the view matching the mode, or null.
        /// </summary>
        public Transform GetPokerPos()
        {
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
        /// Records the layout and places the object without animation. positionCount -1 falls back
        /// to the room's max player count. target -1 snaps to the home anchor and refreshes chip
        /// and button layout at once, passing IsPlaying; any other target snaps to that seat anchor
        /// and leaves the refresh to a later CheckPlayerMove. A missing anchor deactivates the
        /// object; counts other than 5 and 7 only log.
        /// </summary>
        public void ResetPlayerPos(int target = -1, int positionCount = -1)
        {
            mCurRoomCount = (positionCount == -1 ? UIGame5Root.GetInstance().GetMaxPlayer() : positionCount);
            mCurPosition = target;
            switch (mCurRoomCount)
            {
                case 5:
                    if (playerFivePosition == null)
                    {
                        this.gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.position = target == -1 ? playerFivePosition.position : UIGame5Root.GetInstance().GetPlayerFivePtn(target).transform.position;
                    }
                    break;

                case 7:
                    if (playerSevenPosition == null)
                    {
                        this.gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.position = target == -1 ? playerSevenPosition.position : UIGame5Root.GetInstance().GetPlayerRoot(target).transform.position;
                    }
                    break;

                default:
                    Debug.LogError("error player postion count :" + mCurRoomCount);
                    break;
            }


            if (target == -1)
            {
                if (mPlayerStartUpChip != null)
                {
                    mPlayerStartUpChip.SetBetChipGameObjectPos(mCurRoomCount);
                }
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetPlayerButtonShow(mCurRoomCount, IsPlaying());
                }
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetPlayerButtonShow(mCurRoomCount, IsPlaying());
                }
            }
        }

        /// <summary>
        /// Resets the seat chip icon through Init(true); ClearShowLooseCard calls this first.
        /// </summary>
        public void FlodRoundTotalWinChip()
        {
            mPlayerStartUpChip.Init(true);
        }

        /// <summary>
        /// Clears chips and both views before a new occupant. The watch view is cleared only when
        /// it is a different object from the game view, so a shared component is cleared once. A
        /// running move coroutine is stopped, then ShowPoint runs on both views.
        /// </summary>
        public void ClearShowLooseCard()
        {
            FlodRoundTotalWinChip();
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ClearPlayerState();
            }
            if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame && mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ClearPlayerState();
            }
            if (mPlayerMoveCor != null)
            {
                StopCoroutine(mPlayerMoveCor);
            }
            ShowThisRoundWin();
        }

        /// <summary>
        /// DoPeekCards and HidePeekCards call fra and frb on the send-card animation of the mode's
        /// view and do nothing when it is null.
        /// </summary>
        public void DoPeekCards()
        {
            UIGame5SendCardAnimation uIGame5SendCardAnimation = GetUIGame5SendCardAnimation();
            if (uIGame5SendCardAnimation != null)
            {
                uIGame5SendCardAnimation.fra();
            }
        }

        public void HidePeekCards()
        {
            UIGame5SendCardAnimation uIGame5SendCardAnimation = GetUIGame5SendCardAnimation();
            if (uIGame5SendCardAnimation != null)
            {
                uIGame5SendCardAnimation.frb();
            }
        }

        /// <summary>
        /// Resets the turn total to 0, so the next AddTurnChip starts from zero and ShowBetMove
        /// skips.
        /// </summary>
        public void ClearTurnAllChip()
        {
            mTurnAllChip = 0;
        }

        /// <summary>
        /// Passes mIsPlaying along with the new value, so the view receives this seat's playing
        /// flag together with the chips.
        /// </summary>
        public void SetCurrentHoldValue(long holdValue, bool isAnim = false)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ReceiveChips(holdValue, mIsPlaying, isAnim);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ReceiveChips(holdValue, mIsPlaying, isAnim);
                }
            }
        }

        /// <summary>
        /// Forwards the win amount to SetPlayerChip with the flag set to true.
        /// </summary>
        public void ShowWinChip(long winChip)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetPlayerChip(winChip, true);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetPlayerChip(winChip, true);
                }
            }
        }

        /// <summary>
        /// Passes the win, bet and hold amounts unchanged to GetChipsAnimationToGold on the view
        /// matching the mode.
        /// </summary>
        public void RefreshResultChip(long winChip, long betChip, long holdChip)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.GetChipsAnimationToGold(winChip, betChip, holdChip);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.GetChipsAnimationToGold(winChip, betChip, holdChip);
                }
            }
        }

        public void RefreshCardValue(int cardValue, int cardIndex)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetPlayerActionTime(cardValue, cardIndex);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetPlayerActionTime(cardValue, cardIndex);
                }
            }
        }

        /// <summary>
        /// Runs InitShieldPoker only for an active game view on the seat that IsMyself identifies.
        /// </summary>
        public void ClearUIGame5PlayerPoker()
        {
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf && IsMyself)
            {
                mUIGame4PlayerPokerGame.InitShieldPoker();
            }
        }

        public string GetID()
        {
            return mID;
        }

        /// <summary>
        /// A null or empty id counts as an empty seat; Clean and a fresh instance both leave the id
        /// empty.
        /// </summary>
        public bool HasPlayer()
        {
            return !string.IsNullOrEmpty(mID);
        }

        public bool IsWatch()
        {
            return mMode == enPlayerMode.enPlayerMode_Watch;
        }

        /// <summary>
        /// Stops the countdown on both views whatever the mode.
        /// </summary>
        public void StopCountDown()
        {
            if (mUIGame4PlayerPokerGame != null)
                mUIGame4PlayerPokerGame.CutdownTimeStop();
            if (mUIGame4PlayerPokerWatch != null)
                mUIGame4PlayerPokerWatch.CutdownTimeStop();
        }

        /// <summary>
        /// Sets IsPlayerFold only when the mode's view exists, so a seat without that view stays
        /// unfolded and PreLookCardRefreshHaveType keeps running for it.
        /// </summary>
        public void PlayerFold()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetPlayerState(true);
                    IsPlayerFold = true;
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetPlayerState(true);
                    IsPlayerFold = true;
                }
            }
        }

        /// <summary>
        /// Calls HideZhuangJia on the view matching the mode.
        /// </summary>
        public void ClearEndInfo()
        {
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

        /// <summary>
        /// Calls OnCuoPai on the view matching the mode.
        /// </summary>
        public void ForceOpenCard()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.OnCuoPai();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.OnCuoPai();
                }
            }
        }

        /// <summary>
        /// 是否在玩牌
        /// </summary>
        /// <param name="isEnable"></param>
        public void SetPlaying(bool isEnable)
        {
            // The only place mIsPlaying can become true; GetPokerResult, HideAllChip and
            // SetCurrentHoldValue read it.
            mIsPlaying = isEnable;
        }

        #region Watch

        /// <summary>
        /// Logs when the two views are distinct objects and continues anyway, the opposite log
        /// condition of PreLookCardRefreshHaveType; the array and mVagueAnim go unchanged to
        /// InitHandCard.
        /// </summary>
        public void RefreshWatchDealCard(int[] array, bool mVagueAnim)
        {
            if (IsInaccuracy())
            {
                Debug.LogError("该Player是0的玩家:" + mChairID + ":" + mID + ":");
            }
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.InitHandCard(array, mVagueAnim);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.InitHandCard(array, mVagueAnim);
                }
            }
        }

        /// <summary>
        /// Runs only in watch mode, and the watch view is used without a null check.
        /// </summary>
        public void RefreshWatchIndex(int index)
        {
            if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                mUIGame4PlayerPokerWatch.ColorZeroPoker(index);
            }
        }

        #endregion

        /// <summary>
        /// Stops both countdowns and resets the chip icon with Init() without an argument, unlike
        /// the Init(true) in FlodRoundTotalWinChip; player data is untouched.
        /// </summary>
        public void ClearChipAndPokerAndInfo()
        {
            if (mUIGame4PlayerPokerGame != null)
                mUIGame4PlayerPokerGame.CutdownTimeStop();
            if (mUIGame4PlayerPokerWatch != null)
                mUIGame4PlayerPokerWatch.CutdownTimeStop();
            if (mPlayerStartUpChip != null)
                mPlayerStartUpChip.Init();
        }

        /// <summary>
        /// Shows the wait text and marks the seat folded, which blocks PreLookCardRefreshHaveType
        /// until SetPlayerInfo resets the flag in game mode.
        /// </summary>
        public void ReadyPlayerState()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.IsWaitText(true);
                    IsPlayerFold = true;
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.IsWaitText(true);
                    IsPlayerFold = true;
                }
            }
        }

        /// <summary>
        /// Empties the seat after a loss. The prompts and ShowPoint run before Clean wipes id, name
        /// and turn chips, and the debt then appears on the chip icon with animation. Example:
        /// snulliDebt 200 shows 200 as a FOLD chip, 0 shows nothing. At the end the watch view is
        /// cleared and hidden, and the game view is cleared only when it is a different object.
        /// </summary>
        public void PlayLoseAnimation(long snulliDebt)
        {
            mIsPlaying = false;

            if (mPokerRootObj != null)
                mPokerRootObj.gameObject.SetActive(false);
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mInviteRootObj != null)
                    mInviteRootObj.gameObject.SetActive(true);
                if (mSitdownRootObj != null)
                    mSitdownRootObj.gameObject.SetActive(false);
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mInviteRootObj != null)
                    mInviteRootObj.gameObject.SetActive(false);
                if (mSitdownRootObj != null)
                    SetSitdownObject();
            }
            ShowThisRoundWin();
            Clean();
            Debug.LogError("iTurnJetton:" + snulliDebt);
            if (snulliDebt > 0)
            {
                mPlayerStartUpChip.UpdateModeByType(JetType.FOLD, snulliDebt, true);
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ClearPlayerState();
            }

            if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch)
            {
                mUIGame4PlayerPokerGame.ClearPlayerState();
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Calls WaitOpration on the mode's view and marks the seat folded, as ReadyPlayerState
        /// does.
        /// </summary>
        public void StartRoundTimer()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.WaitOpration();
                    IsPlayerFold = true;
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.WaitOpration();
                    IsPlayerFold = true;
                }
            }
        }

        /// <summary>
        /// Resets only the bet state; chips, identity and flags stay.
        /// </summary>
        public void ClearPlayerInfo()
        {
            mBetState = 0;
        }

        /// <summary>
        /// 设置玩家弃牌状态
        /// </summary>
        public void SetPlayerFold(float time = 0, int changeType =0)
        {
            // Passes time and changeType to SendHandCard, with the last flag true for the game
            // view and false for the watch view; the view must be assigned.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                mUIGame4PlayerPokerGame.SendHandCard(time, changeType, true, true);
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                mUIGame4PlayerPokerWatch.SendHandCard(time, changeType, true, false);
            }
        }

        /// <summary>
        /// Does nothing when both view fields hold the same object or the mode is not Game;
        /// otherwise shows mTimerDes with time, -1 by default, on the game view.
        /// </summary>
        public void StartTimer(string mTimerDes, float time = -1)
        {
            if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch)
            {
                if (mMode != enPlayerMode.enPlayerMode_Game)
                {

                    return;
                }
                mUIGame4PlayerPokerGame.SetCardTypeAndFeeShow(mTimerDes, time);
            }
        }

        /// <summary>
        /// Returns false for every seat.
        /// </summary>
        public bool IsRobot()
        {
            return false;
        }

        public int GetBetState()
        {
            return mBetState;
        }

        public void SetBetState(int betState)
        {
            mBetState = betState;
        }

        /// <summary>
        /// An active game view gets IsMyself, the watch view is always called with false, and with
        /// neither active nothing happens.
        /// </summary>
        internal void ShowTips(int clockWiseCount)
        {
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerGame.PaizhuoziSpeak(IsMyself, clockWiseCount);
            }
            else if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerWatch.PaizhuoziSpeak(false, clockWiseCount);
            }
        }
    }
}
