/*
 * Runs the client side of one slot table. It sends spin, free-spin, bet and auto-count requests to
 * the server, checks each reply against the local magicConchShellseq counter, and hands accepted
 * replies to the reel helper and to the text, button and animation components. Almost every visual
 * element exists twice, a horizontal set and a vertical set whose names end in V, and most steps
 * update both sets. When the reels settle, onScrollWinEvent reaches FreeGameReward. That method
 * starts the free-game intro, ends the free game, or queues the next spin in _fAutoNextTime for
 * Update to fire. MyStart wires the reel events and server subscriptions, then loads the table.
 */
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ClientProto;
using CashCoveProto;
using GameState = Evrolia.GameState;


namespace Lorvivio
{
    /// <summary>
    /// Only one instance is reachable at a time. Awake stores this object in the static _instance
    /// and OnDestroy sets it back to null, so GetInstance returns null before Awake and after
    /// destruction. The spin buttons receive this object through their Init call in MyStart.
    /// </summary>
    internal sealed class UIGame18Root : MonoBehaviour
    {
        #region UI Variable
        //Sub UIScp
        [SerializeField]
        private UIWhirlScp m_WhrilScp = null;

        /// <summary>
        /// Reel helper. Its scroll status (None, Scrolling, ScrollEnd, Settlement) decides what a
        /// spin-button press does. Its events are wired to this class in MyStart and removed again
        /// in OnDestroy.
        /// </summary>
        [SerializeField]
        private UIGame18ScrollWhirlScp m_ScrollWhirlScp = null;

        [Space(10)]
        [SerializeField]
        private UIGame18PlayerInfo m_PlayerInfoScp = null;

        /// <summary>
        /// Horizontal button panel. ConvertGameStatus, SpinWheel, UpdateLastAutoTimes and several
        /// server handlers call it without a null check, so it has to be assigned; the vertical
        /// panel m_GameButtonScpV is always checked before use.
        /// </summary>
        [SerializeField]
        private UIGame18Button m_GameButtonScp = null;

        [SerializeField]
        private UIGame18Text m_GameTextScp = null;

        /// <summary>
        /// Horizontal spin button. While its ClickStatus is LongStatus (held press),
        /// ScheduleNextAuto and Update keep queuing and sending spins even when auto mode is off.
        /// ConvertGameStatus and OnSpinButtonClick use it without a null check.
        /// </summary>
        [SerializeField]
        private UIGame18SpinButton m_SpinButton = null;


        //垂直横拉
        [Space(5)]
        [SerializeField]
        private UIGame18Button m_GameButtonScpV = null;

        /// <summary>
        /// Vertical spin button, kept in the same button status and click status as m_SpinButton by
        /// every method that changes either.
        /// </summary>
        [SerializeField]
        private UIGame18SpinButton m_SpinButtonV = null;



        //Main Game GameObject
        [Space(10)]
        [Header("Main Game")]
        [SerializeField]
        private GameObject m_MainGameRoot= null;

        /// <summary>
        /// Set to full scale whenever the common game is shown. The free-game ending grows it from
        /// zero to one while the free-game logo shrinks over the same time.
        /// </summary>
        [SerializeField]
        private GameObject m_MainGameLogo = null;

        [SerializeField]
        //横拉
        private GameObject m_MainGameRootV=null;

        [SerializeField]
        private GameObject m_MainGameLogoV=null;

        /// <summary>
        /// Main-game background. ConvertGameStatus first sets it to transparent black and then to
        /// opaque white when the common game is shown. The free-game ending fades it in from
        /// transparent white.
        /// </summary>
        [SerializeField]
        private Image m_MainGameBGImg = null;

        [SerializeField]
        private Image m_MainGameBGImgV = null;

        //FreeGame GameObject
        [Space(10)]
        [Header("Free Game")]
        [SerializeField]
        private GameObject m_FreeGameRoot = null;

        /// <summary>
        /// Free-game win panel. _HaveWinFreeGameOver plays its ending only when this object is
        /// assigned, and it deactivates the panel at the end.
        /// </summary>
        [SerializeField]
        private GameObject m_FreeWinRoot = null;

        [SerializeField]
        private GameObject m_FreeGameLogo = null;

        //Free Game Triggle Root
        [SerializeField]
        private GameObject m_FreeGameTriggerRoot = null;

        /// <summary>
        /// Backdrop shown at the start of the free-game intro and hidden once the intro has
        /// switched the layout to the free game.
        /// </summary>
        [SerializeField]
        private GameObject m_FreeGameTriggerSceneBGGo = null;

        /// <summary>
        /// Grows from scale zero to one with an OutBack ease during the intro, and is reset to zero
        /// once the intro has switched layouts.
        /// </summary>
        [SerializeField]
        private GameObject m_FreeGamesquare = null;

        /// <summary>
        /// Covers the layout switch during the intro. It fades from transparent black to opaque
        /// black, the layout changes behind it, and then it fades back to transparent.
        /// </summary>
        [SerializeField]
        private Image m_FreeGameTriggerSceneMaskImg = null;

        [SerializeField]
        private Image m_FreeGameBGImg = null;

        /// <summary>
        /// Multiplier text. ConvertGameStatus resets it with Init when the free game is shown, a
        /// free-spin result starts it with Start_Jump, and it is stopped with Stop_Jump when the
        /// reels are stopped, a win settles or the scene resets.
        /// </summary>
        [SerializeField]
        private UIGame18TextForMultiplier m_TextForMultiplierScp = null;

        //横拉
        [Space(5)]
        [SerializeField]
        private GameObject m_FreeGameRootV = null;

        [SerializeField]
        private GameObject m_FreeWinRootV = null;

        [SerializeField]
        private GameObject m_FreeGameLogoV = null;

        [SerializeField]
        private GameObject m_FreeGamesquareV = null;

        //Free Game Triggle Root
        [SerializeField]
        private GameObject m_FreeGameTriggerRootV = null;

        [SerializeField]
        private GameObject m_FreeGameTriggerSceneBGGoV = null;

        [SerializeField]
        private Image m_FreeGameTriggerSceneMaskImgV = null;

        [SerializeField]
        private Image m_FreeGameBGImgV = null;

        [SerializeField]
        private UIGame18TextForMultiplier m_TextForMultiplierScpV = null;



        /// <summary>
        /// Bet and free-game controls that only the seated player sees. SetShowSlotGameForMe
        /// activates them exactly when _bIsMyPlayNow is true.
        /// </summary>
        [Space(10)]
        [Header("Audience not have")]
        [SerializeField]
        private GameObject m_PlayerHaveMainGameBetRoot = null;

        [SerializeField]
        private GameObject m_PlayerHaveFreeGameRoot = null;

        /// <summary>
        /// Viewer-only root. It is active exactly when the player-only roots above are inactive.
        /// </summary>
        [SerializeField]
        private GameObject m_ViewRootGo = null;

        //横拉
        [Space(5)]
        [SerializeField]
        private GameObject m_PlayerHaveMainGameBetRootV = null;

        [SerializeField]
        private GameObject m_PlayerHaveFreeGameRootV = null;

        [SerializeField]
        private GameObject m_ViewRootGoV = null;




        /// <summary>
        /// Frame animators for both layouts. PlayFrameAni plays on both of them but returns only
        /// the horizontal result.
        /// </summary>
        [Space(10)]
        [Header("Animation")]
        [SerializeField]
        private UIGame18FrameAnimation m_FrameAniScp = null;

        [SerializeField]
        private UIGame18FrameAnimation m_FrameAniScpV = null;
        #endregion

        #region Common variable
        /// <summary>
        /// GlobalEventNotify ids. Game messages go to OnGameMessageEvent and room-info updates go
        /// to UIGame18Handler. The same constants are used to subscribe in MyStart and to
        /// unsubscribe in OnDestroy.
        /// </summary>
        private const int GAME_MESSAGE_EVENT = 9;
        private const int ROOM_INFO_UPDATE_EVENT = 14;

        //Local variable
        private bool _bIsMyPlayNow = false;
        /// <summary>
        /// The initial 30 only lasts until table data is read. OnUIGame18BeginInit and
        /// ProcessStartBet both set it to 1, so bet and chip amounts after table entry are computed
        /// for one line.
        /// </summary>
        private int _iLineCount = 30;

        /// <summary>
        /// Room multiplier from TableInfo. A server value of 0 is stored as 1, so the divisions by
        /// roomType in win displays never divide by zero. Chip amounts are multiplied by this value
        /// and displayed wins are divided by it.
        /// </summary>
        private float _roomType = 1f;

        /// <summary>
        /// Screen mode last set by ConvertGameStatus. Update, SpinWheel, FreeGameReward,
        /// ScheduleNextAuto and the back button all branch on it.
        /// </summary>
        private GameState _curGameStatus = GameState.enGameState_Init;
        private Evrolia.PlayerState _curPlayerStatus = Evrolia.PlayerState.enPlayerState_Init;

        /// <summary>
        /// Resend deadline, where -1 means no request is waiting. SpinWheel and Btn_FreeGameClick
        /// set it to now plus LORVIVIO_RESENTGOWENET_TIME. The start-result handlers and
        /// OnUIGame18BeginInit reset it to -1. While it is not -1, Update launches no queued spin.
        /// </summary>
        private float _fLocalResendOrRecetStartTime = -1f;

        /// <summary>
        /// Room-info update handler. It re-runs the full table setup, except when the update is a
        /// reconnect whose table logicSeq is non-zero and equal to the local counter. For example,
        /// a local counter of 12 with a table logicSeq of 12 returns early and keeps the current
        /// screen, while 13 re-initialises.
        /// </summary>
        void UIGame18Handler(int message, object wParam)
        {
            var info = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
            if (info == null)
            {
                return;
            }

            if (info.isReconnect == true)
            {
                ClientProto.FixRoomInfo rInfo = info.roomInfo;
                // fixRoomPrivate carries the table state as JSON in the TableInfo layout;
                // OnUIGame18BeginInit parses the same text.
                CashCoveProto.TableInfo tableInfo = JsonUtility.FromJson<CashCoveProto.TableInfo>(rInfo.fixRoomPrivate);
                if (tableInfo.logicSeq != 0 && tableInfo.logicSeq == magicConchShellseq)
                {
                    return;
                }
            }
            OnUIGame18BeginInit();
        }

        /// <summary>
        /// Sequence counter shared with the server. It starts from the table's logicSeq and is
        /// raised by one after each spin, free-spin, bet-change and auto-count request.
        /// CheckMessageSequen compares replies against it, and it becomes -1 when a mismatch forces
        /// a reconnect.
        /// </summary>
        internal int magicConchShellseq
        {
            get;
            private set;
        }

        /// <summary>
        /// Game id sent with every request and compared against the replayed last message; MyStart
        /// sets it to "18".
        /// </summary>
        internal string gameId
        {
            get;
            private set;
        }

        /// <summary>
        /// True while the reels scroll or settle. OnScrollStatusChange and FreeGameReward maintain
        /// it, and SpinWheel, Btn_FreeGameClick and the queued-spin check in Update refuse to start
        /// anything while it is set.
        /// </summary>
        internal bool IsOnGameing
        {
            get;
            set;
        }

        internal bool isMyPlayNow
        {
            get
            {
                return _bIsMyPlayNow;
            }
        }

        internal GameState curGameStatus
        {
            get
            {
                return _curGameStatus;
            }
        }

        internal Evrolia.PlayerState curPlayerStatus
        {
            get
            {
                return _curPlayerStatus;
            }
        }

        /// <summary>
        /// Bet per line in display units, which is the server bet divided by 10.
        /// </summary>
        internal float betCount
        {
            get
            {
                return _iBetCount;
            }
        }

        internal int freeTimes
        {
            get
            {
                return _iFreeTimes;
            }
        }

        internal int lineCount
        {
            get
            {
                return _iLineCount;
            }
        }

        /// <summary>
        /// Stops the coin effects on whichever frame animators are assigned.
        /// </summary>
        internal void StopAllSound()
        {
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.StopCoins();
            }
            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.StopCoins();
            }
        }

        /// <summary>
        /// Stops the firework effects on whichever frame animators are assigned.
        /// </summary>
        internal void StopAllAniTween()
        {
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.StopFireworks();
            }
            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.StopFireworks();
            }
        }

        /// <summary>
        /// Callback of the quit box opened by OnBackBuutonClick. OK leaves the room through
        /// Back_ButtonClick. Any other result closes the box page and forgets it, so the next back
        /// press opens a new one.
        /// </summary>
        void OnOfflineOk(MessageBoxResult rfs)
        {
            if (rfs == MessageBoxResult.OK)
            {
                Back_ButtonClick();
            }
            else
            {
                PageManager.bas(PageManager.zt());
                _gTuichuBox = null;
            }
        }

        /// <summary>
        /// Server timestamp of the last live spin or free-spin result. Replayed results leave it
        /// unchanged. It is read through LastBounsHorizontalShuGuanScrollTimestamp.
        /// </summary>
        private long _lLastServerTimestamp;

        /// <summary>
        /// Bet in display units. Server bets are ten times larger, so a server bet of 25 is stored
        /// as 2.5 and sent back as Convert.ToInt32(2.5 * 10) = 25.
        /// </summary>
        private float _iBetCount;


        /// <summary>
        /// Remaining automatic spins as last reported. SetAutoTime keeps it and _bIsAuto in step,
        /// so it is 0 whenever auto mode is off.
        /// </summary>
        private int _iAutoTimes = 0;

        private int _iFreeTimes = 0;

        private bool _bIsAuto = false;


        /// <summary>
        /// Total win of the current round in chip units, already multiplied by roomType. Displays
        /// divide it by roomType before showing it.
        /// </summary>
        private long _lCurTotalWin = 0;


        /// <summary>
        /// Allowed bets in server units, taken from the table's betArry. Bet-change requests always
        /// send one of these entries.
        /// </summary>
        int[] _iBetAray;

        #region Auto

        /// <summary>
        /// _fAutoNextTime is the realtime moment after which Update may start the next spin or free
        /// spin; -1 means nothing is queued.
        /// </summary>
        [Header("Auto time")]
        private float _fAutoNextTime;

        /// <summary>
        /// Set by BtnClick_PauseAuto, for example when a spin result announces a free game or a
        /// resend fails. In the common game ScheduleNextAuto then queues nothing unless the spin
        /// button is held.
        /// </summary>
        private bool _bIsAutoPasume = false;

        /// <summary>
        /// A positive count turns auto mode on with that many spins. Zero or a negative count turns
        /// it off and stores 0, so SetAutoTime(-3) leaves _bIsAuto false and _iAutoTimes 0.
        /// </summary>
        void SetAutoTime(int value)
        {
            if (value <= 0)
            {
                _bIsAuto = false;
                _iAutoTimes = 0;
            }
            else
            {
                _bIsAuto = true;
                _iAutoTimes = value;
            }
        }

        /// <summary>
        /// 自动局结束后 要继续刷新自动局按钮状态 大于0的按钮要变成可点击
        /// </summary>
        internal void UpdateLastAutoTimes()
        {
            // Re-enables the big-bet control and redraws the spin button from the current auto
            // state on both panels.
            m_GameButtonScp.set_big_bet_enable();
            m_GameButtonScp.Set_spin_button_model(_bIsAuto, _iAutoTimes, false);

            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.set_big_bet_enable();
                m_GameButtonScpV.Set_spin_button_model(_bIsAuto, _iAutoTimes, false);
            }

            // With spins left, auto play resumes after the normal delay, and ContinueAuto also
            // clears the pause flag. A held spin button queues the next spin even when no auto
            // spins remain.
            if (_iAutoTimes > 0)
            {
                ContinueAuto(false);
            }
            if (m_SpinButton != null && m_SpinButton.ClickStatus == UIGame18SpinButton.enClickStatus.LongStatus)
            {
                ScheduleNextAuto(false);
            }
        }

        /// <summary>
        /// Pausing keeps _iAutoTimes, so ContinueAuto can resume from the same count. It also
        /// cancels any queued spin.
        /// </summary>
        void BtnClick_PauseAuto()
        {
            _bIsAutoPasume = true;
            _fAutoNextTime = -1;
        }

        /// <summary>
        /// Clears the pause flag before scheduling; ScheduleNextAuto reads that flag to decide
        /// whether to queue anything.
        /// </summary>
        void ContinueAuto(bool bImmediately)
        {
            _bIsAutoPasume = false;
            ScheduleNextAuto(bImmediately);
        }

        /// <summary>
        /// Decides whether a spin is queued. In the free game it always queues. In the common game
        /// it queues only when auto play is not paused, and a held spin button forces a queue in
        /// any state. It does not look at _bIsAuto; Update decides what to start when the time
        /// comes. For example, a paused common game with the button released gives -1, while the
        /// free game with bImmediately true gives the current time.
        /// </summary>
        void ScheduleNextAuto(bool bImmediately)
        {
            bool bNeedNext = false;
            if (_curGameStatus == GameState.enGameState_In_SmallGame)
            {
                bNeedNext = true;
            }
            else if (_bIsAutoPasume)
            {
                bNeedNext = false;
            }
            else
            {
                bNeedNext = true;
            }

            if (m_SpinButton != null && m_SpinButton.ClickStatus == UIGame18SpinButton.enClickStatus.LongStatus)
            {
                bNeedNext = true;
            }

            if (bNeedNext)
            {
                if (bImmediately)
                {
                    // Immediate scheduling sets the current time, so the strict comparison in
                    // Update fires on a following frame.
                    _fAutoNextTime = Time.realtimeSinceStartup;
                }
                else
                {
                    _fAutoNextTime = Time.realtimeSinceStartup + ConstDefine.LORVIVIO_AUTONEXT_TIME;
                }
            }
            else
            {
                _fAutoNextTime = -1;
            }
        }

        #endregion

        #region free game
        /// <summary>
        /// _bIsFreeGameWill is set by ProcessStartBet from bHaveSmallGame. While it is true
        /// SpinWheel refuses. The end of the intro and StartFreeWinCor clear it.
        /// </summary>
        [Header("free game")]
        //为了在等待其余玩家的时候先不发送给服务器请求开始free game的 因为还没播放结算
        private bool _bIsFreeGameWill = false;

        private bool _bIsFreeGameAdd = false;

        /// <summary>
        /// Handles of the running intro and ending coroutines. Each starter stops its previous run
        /// first, and StopAndClearAllTweenerByList stops both and sets them to null.
        /// </summary>
        private Coroutine _freeGameTriggerCor = null;
        private Coroutine _freeGameWinCor = null;

        /// <summary>
        /// Free-game total win from the server. A new spin result, table initialisation and the
        /// return to the common game reset it to 0.
        /// </summary>
        private long _lFreeGameTotalWin = 0;

        //现在还可以进行几次free game
        private int _iFreeGameAllowTimes = 0;

        /// <summary>
        /// Tweens started by the free-game sequences, collected so they can all be killed at once.
        /// The list is created on first use, so StopAndClearAllTweenerByList checks it for null.
        /// </summary>
        private List<Tweener> _freeGameLst;

        /// <summary>
        /// Stops an intro that is already running before starting a new one, so only one intro runs
        /// at a time.
        /// </summary>
        void StartFreeGameTriggerCor(bool bIsTestMode)
        {
            if (_freeGameTriggerCor != null)
            {
                StopCoroutine(_freeGameTriggerCor);
            }
            _freeGameTriggerCor = StartCoroutine(_FreeGameTrigger(bIsTestMode));
        }

        /// <summary>
        /// Plays the free-game intro in timed steps. The square pops in, the trigger lights play,
        /// and the mask fades to black. Behind the mask the layout switches to the free game, the
        /// mask fades back, and the first free spin is queued. The whole sequence depends on
        /// m_FreeGameTriggerRoot; when that is unassigned the coroutine ends without clearing
        /// _bIsFreeGameWill.
        /// </summary>
        IEnumerator _FreeGameTrigger(bool bIsTestMode)
        {
            if (m_FreeGameTriggerRoot != null)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_FREE_TRIGER));
                if (m_FreeGameTriggerRoot != null)
                {
                    m_FreeGameTriggerRoot.SetActive(true);
                }
                if (m_FreeGameTriggerRootV != null)
                {
                    m_FreeGameTriggerRootV.SetActive(true);
                }

                if (m_FreeGameTriggerSceneBGGo != null)
                {
                    m_FreeGameTriggerSceneBGGo.SetActive(true);
                }
                if (m_FreeGameTriggerSceneBGGoV != null)
                {
                    m_FreeGameTriggerSceneBGGoV.SetActive(true);
                }
               

                // The mask starts fully transparent so it can fade to black later in the sequence.
                if (m_FreeGameTriggerSceneMaskImg != null)
                {
                    m_FreeGameTriggerSceneMaskImg.color = _hideBlackColor;
                }
                if (m_FreeGameTriggerSceneMaskImgV != null)
                {
                    m_FreeGameTriggerSceneMaskImgV.color = _hideBlackColor;
                }
               

                //停止之前可能会有的free动画
                if(_freeGameLst == null)
                {
                    _freeGameLst = new List<Tweener>();
                }
                // Kills tweens left over from an earlier sequence before the list is reused.
                // Kill(false) stops each tween where it is, without jumping to its end value.
                foreach (var v in _freeGameLst)
                {
                    v.Kill(false);
                }
                _freeGameLst.Clear();

                // Both spin buttons become CanNotClick for the intro. OnSpinButtonClick starts no
                // spin while the horizontal button is in that state.
                m_SpinButton.SetButtonStaus(UIGame18SpinButton.enButtonStatus.CanNotClick);
                m_SpinButtonV.SetButtonStaus(UIGame18SpinButton.enButtonStatus.CanNotClick);

                //播放动画
                if(m_FreeGamesquare!=null)
                {
                    // The squares start at scale zero and grow to full size over
                    // LORVIVIO_FREEGAMEFREEGAMEFREE_TIME with an overshooting OutBack ease. The
                    // wait below lasts the same time, so the tweens are finished when they are
                    // killed.
                    m_FreeGamesquare.transform.localScale = Vector3.zero;
                    _freeGameLst.Add(m_FreeGamesquare.transform.DOScale(1f, ConstDefine.LORVIVIO_FREEGAMEFREEGAMEFREE_TIME).SetEase(Ease.OutBack));
                }
                if (m_FreeGamesquareV != null)
                {
                    m_FreeGamesquareV.transform.localScale = Vector3.zero;
                    _freeGameLst.Add(m_FreeGamesquareV.transform.DOScale(1f, ConstDefine.LORVIVIO_FREEGAMEFREEGAMEFREE_TIME).SetEase(Ease.OutBack));
                }
              
                yield return new WaitForSeconds(ConstDefine.LORVIVIO_FREEGAMEFREEGAMEFREE_TIME);

                foreach (var v in _freeGameLst)
                {
                    v.Kill(false);
                }
                _freeGameLst.Clear();

                // The trigger lights run for LORVIVIO_FREEGAME_FREETRIGLE_TIME before the mask
                // starts darkening.
                if (m_FrameAniScp != null)
                {
                    m_FrameAniScp.PlayFreeTriggerLights();
                }
                if (m_FrameAniScpV != null)
                {
                   m_FrameAniScpV.PlayFreeTriggerLights();
                }


                yield return new WaitForSeconds(ConstDefine.LORVIVIO_FREEGAME_FREETRIGLE_TIME);

                // The mask fades from transparent to opaque black. The layout switch happens only
                // after this wait, while the screen is fully covered.
                if (m_FreeGameTriggerSceneMaskImg != null)
                {
                    _freeGameLst.Add(m_FreeGameTriggerSceneMaskImg.DOColor(Color.black, ConstDefine.LORVIVIO_FREEGAMEPLAY_TIME));
                }
                if (m_FreeGameTriggerSceneMaskImgV != null)
                {
                    _freeGameLst.Add(m_FreeGameTriggerSceneMaskImgV.DOColor(Color.black, ConstDefine.LORVIVIO_FREEGAMEPLAY_TIME));

                }
                
                yield return new WaitForSeconds(ConstDefine.LORVIVIO_FREEGAMEPLAY_TIME);

                if (m_FrameAniScp != null)
                {
                    m_FrameAniScp.StopFreeTriggerLights();
                }
                if (m_FrameAniScpV != null)
                {
                    m_FrameAniScpV.StopFreeTriggerLights();
                }

               
                foreach (var v in _freeGameLst)
                {
                    v.Kill(false);
                }
                _freeGameLst.Clear();

                // Switches to the free-game layout while the screen is covered. ConvertGameStatus
                // deactivates the trigger roots, so the lines below activate them again for the
                // fade back, and chips are resynced from the stored server value.
                ConvertGameStatus(GameState.enGameState_In_SmallGame);
                m_PlayerInfoScp.SyncChipsFromServer(true);

                // The free-game win counter starts rolling from 0.
                m_GameTextScp.PlayTotalWinRolling(0d, 0f, true);

                if (m_FreeGameTriggerRoot != null)
                {
                    m_FreeGameTriggerRoot.SetActive(true);
                }
                if (m_FreeGameTriggerRootV != null)
                {
                    m_FreeGameTriggerRootV.SetActive(true);
                }

                if (m_FreeGameTriggerSceneBGGo != null)
                {
                    m_FreeGameTriggerSceneBGGo.SetActive(false);
                }
                if (m_FreeGameTriggerSceneBGGoV != null)
                {
                    m_FreeGameTriggerSceneBGGoV.SetActive(false);
                }
                if (m_FreeGamesquare != null)
                {
                    m_FreeGamesquare.transform.localScale = Vector3.zero;
                }
                if (m_FreeGamesquareV != null)
                {
                    m_FreeGamesquareV.transform.localScale = Vector3.zero;
                }

                if (m_FreeGameTriggerSceneMaskImg != null)
                {
                    _freeGameLst.Add(m_FreeGameTriggerSceneMaskImg.DOColor(_hideBlackColor, ConstDefine.LORVIVIO_FREEGAMEPLAY_TIME));
                }
                if (m_FreeGameTriggerSceneMaskImgV != null)
                {
                    _freeGameLst.Add(m_FreeGameTriggerSceneMaskImgV.DOColor(_hideBlackColor, ConstDefine.LORVIVIO_FREEGAMEPLAY_TIME));
                }
               

                // The free-spin counter shows 1 and 12 here. ProcessStartSmallGame later
                // overwrites it with the server counts from the first free-spin result.
                m_GameTextScp.SetFreeGameTimes(1, 12);

                yield return new WaitForSeconds(ConstDefine.LORVIVIO_FREEGAMEPLAY_TIME);

                // Once the fade back is done, all collected tweens and the reel, text and
                // animation helpers are reset.
                StopAndClearAllTweenerByList();

                // FreeGameReward, the only caller here, passes true, so this branch runs for every
                // intro it starts. It sets _iFreeTimes to 1, which lets Update send the first
                // free-spin request.
                if (bIsTestMode)
                {
                    StopAndClearAllTweenerByList();
                    ConvertGameStatus(GameState.enGameState_In_SmallGame);
                    m_GameTextScp.SetFreeGameTimes(1, 12);
                    _iFreeTimes = 1;
                }

                _bIsFreeGameWill = false;
                // In the free game ScheduleNextAuto always queues. With _iFreeTimes at 1, the next
                // Update that finds the reels idle and no request pending calls Btn_FreeGameClick
                // without a player press.
                ScheduleNextAuto(true);
            }


            yield break;

        }

        /// <summary>
        /// Clears _bIsFreeGameWill before starting, then replaces any ending coroutine that is
        /// still running.
        /// </summary>
        void StartFreeWinCor()
        {
            _bIsFreeGameWill = false;
            if (_freeGameWinCor != null)
            {
                StopCoroutine(_freeGameWinCor);
            }
            _freeGameWinCor = StartCoroutine(_HaveWinFreeGameOver());
        }

        /// <summary>
        /// Free-game ending. After LORVIVIO_FREEGAMEPLAYOVER_TIME it hides the massive-win display
        /// and crossfades the free-game background and logo out and the main ones in. It then
        /// returns to the common game or keeps the free game. It runs only when m_FreeWinRoot
        /// passes Unity's object truth test.
        /// </summary>
        IEnumerator _HaveWinFreeGameOver()
        {
            if (m_FreeWinRoot)
            {
                yield return new WaitForSeconds(ConstDefine.LORVIVIO_FREEGAMEPLAYOVER_TIME);

                if (m_ScrollWhirlScp != null)
                {
                    m_ScrollWhirlScp.HideMassiveWin();
                }
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_FREE_OVER));

                if (_freeGameLst == null)
                {
                    _freeGameLst = new List<Tweener>();
                }
                foreach (var v in _freeGameLst)
                {
                    v.Kill(false);
                }
                _freeGameLst.Clear();

                // Crossfade over LORVIVIO_FREEGAMEPLAY_TIME: the free background goes from white
                // to transparent white, and the main background goes from transparent white to
                // white.
                if (m_FreeGameBGImg != null)
                {
                    m_FreeGameBGImg.color = Color.white;
                    _freeGameLst.Add(m_FreeGameBGImg.DOColor(_hideWhiteColor, ConstDefine.LORVIVIO_FREEGAMEPLAY_TIME));
                }
                if (m_FreeGameBGImgV != null)
                {
                    m_FreeGameBGImgV.color = Color.white;
                    _freeGameLst.Add(m_FreeGameBGImgV.DOColor(_hideWhiteColor, ConstDefine.LORVIVIO_FREEGAMEPLAY_TIME));
                }
            
                if (m_MainGameBGImg != null)
                {
                    m_MainGameBGImg.color = _hideWhiteColor;
                    _freeGameLst.Add(m_MainGameBGImg.DOColor(Color.white, ConstDefine.LORVIVIO_FREEGAMEPLAY_TIME));
                }
                if (m_MainGameBGImgV != null)
                {
                    m_MainGameBGImgV.color = _hideWhiteColor;
                    _freeGameLst.Add(m_MainGameBGImgV.DOColor(Color.white, ConstDefine.LORVIVIO_FREEGAMEPLAY_TIME));
                }
           

                // The main logo grows from 0 to 1 while the free-game logo shrinks from 1 to 0
                // over the same duration.
                if (m_MainGameLogo != null)
                {
                    m_MainGameLogo.SetActive(true);
                    m_MainGameLogo.transform.localScale = Vector3.zero;
                    _freeGameLst.Add(m_MainGameLogo.transform.DOScale(1f, ConstDefine.LORVIVIO_FREEGAMEPLAY_TIME));
                }
            
                if (m_MainGameLogoV != null)
                {
                    m_MainGameLogoV.SetActive(true);
                    m_MainGameLogoV.transform.localScale = Vector3.zero;
                    _freeGameLst.Add(m_MainGameLogoV.transform.DOScale(1f, ConstDefine.LORVIVIO_FREEGAMEPLAY_TIME));
                }
           

                if (m_FreeGameLogo != null)
                {
                    m_FreeGameLogo.SetActive(true);
                    m_FreeGameLogo.transform.localScale = Vector3.one;
                    _freeGameLst.Add(m_FreeGameLogo.transform.DOScale(0f, ConstDefine.LORVIVIO_FREEGAMEPLAY_TIME));
                }
            
                if (m_FreeGameLogoV != null)
                {
                    m_FreeGameLogoV.SetActive(true);
                    m_FreeGameLogoV.transform.localScale = Vector3.one;
                    _freeGameLst.Add(m_FreeGameLogoV.transform.DOScale(0f, ConstDefine.LORVIVIO_FREEGAMEPLAY_TIME));
                }
            
                yield return new WaitForSeconds(ConstDefine.LORVIVIO_FREEGAMEPLAY_TIME);

                // Both win panels are hidden and every collected tween is reset before the state
                // changes.
                if (m_FreeWinRoot != null)
                {
                    m_FreeWinRoot.SetActive(false);
                }
                if (m_FreeWinRootV != null)
                {
                    m_FreeWinRootV.SetActive(false);
                }
                StopAndClearAllTweenerByList();
                //smallgame还存在情况下 但是没有free可以玩了 这种情况发生在 想进行的时候 主场景的次数被quit了 
                if (_iFreeGameAllowTimes <= 0)
                {
                    // Back to the common game. Chips are resynced, the free-game total is reset,
                    // and the round total is shown divided by roomType; for example, 600 chips in
                    // a room of type 2 pass 300 to oj.bhsx.
                    m_PlayerInfoScp.SyncChipsFromServer(true);
                    _lFreeGameTotalWin = 0;
                    m_GameTextScp.SetTotalWin(oj.bhsx(_lCurTotalWin / roomType));

                    // ConvertGameStatus has to run before UpdateLastAutoTimes. ScheduleNextAuto
                    // always queues in the free game, but in the common game it respects the pause
                    // flag.
                    ConvertGameStatus(GameState.enGameState_In_CommonGame);

                    UpdateLastAutoTimes();
                    if (m_ScrollWhirlScp != null)
                    {
                        m_ScrollWhirlScp.ShowDefeatTex();
                    }
                    m_GameButtonScp.Set_spin_button_model(_bIsAuto, _iAutoTimes, false);

                    if (m_GameButtonScpV != null)
                    {
                        m_GameButtonScpV.Set_spin_button_model(_bIsAuto, _iAutoTimes, false);
                    }


                }
                else
                {
                    // Otherwise the free game stays on with one free spin counted as available.
                    ConvertGameStatus(GameState.enGameState_In_SmallGame);

                    _iFreeTimes = 1;
                }
                // A kick deferred by ProcessLeaveGame takes effect only after the ending has
                // played.
                if (_bKnickFromServerForGetoutAfterScroll == true)
                {
                    ShutDownNextGameSceneFromServer();
                }
            }
        }
        #endregion

        #region Rule
        //Rule panel
        [Header("Rule")]
        private GameObject m_RuleRoot;

        //退出面板
        private GameObject _gTuichuBox;


        /// <summary>
        /// 如果玩了自动游戏次数全部结束后 服务器会踢自己出去
        /// 所以先记录踢自己的原因 等自动脚本结束后 再显示这个回去大厅的提示
        /// </summary>
        private bool _bKnickFromServerForGetoutAfterScroll = false;
        /// <summary>
        /// Leave reason saved by ProcessLeaveGame. It is passed through
        /// GameManager.GetLocalizedText when ShutDownNextGameSceneFromServer leaves the scene, and
        /// cleared in OnDestroy.
        /// </summary>
        private string _sKnickReason = null;

        /// <summary>
        /// Reactivates the rule panel if it is already open. Otherwise it opens the panel through
        /// PageManager.baw with PageManager.vg and the CashCove game id, and keeps the returned
        /// object.
        /// </summary>
        internal void ShowRuleRoot()
        {
            if (m_RuleRoot != null)
            {
                m_RuleRoot.SetActive(true);
                return;
            }
            m_RuleRoot = PageManager.baw(PageManager.vg, GameDefine.GameId.CashCove.ToString());
        }

        /// <summary>
        /// Acts only when a panel was opened here, and forgets it so ShowRuleRoot creates a new one
        /// next time.
        /// </summary>
        internal void CloseRulePanel()
        {
            if (m_RuleRoot != null)
            {
                PageManager.bas(PageManager.vg);
                m_RuleRoot = null;
            }
        }
        #endregion

        #endregion

        #region Override Function


        /// <summary>
        /// Runs before Start, so GetInstance works for other components as soon as they start.
        /// </summary>
        void Awake()
        {
            _instance = this;
        }

        /// <summary>
        /// Forwards to MyStart, which is internal so it can also be called directly.
        /// </summary>
        void Start()
        {
            MyStart();
        }

        void OnEnable()
        {

        }

        /// <summary>
        /// Set-up order. Background music starts, the deferred-kick flag from an earlier table is
        /// cleared, the child components are started, and the reel events are wired. Then the
        /// game-message subscriptions are made before OnUIGame18BeginInit loads the table and
        /// replays its last message.
        /// </summary>
        internal void MyStart()
        {
            Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_BG_DRAGON), true);
            _bKnickFromServerForGetoutAfterScroll = false;

            if (m_GameButtonScp != null)
            {
                m_GameButtonScp.MyStart();
            }
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.MyStart();
            }
            if (m_ScrollWhirlScp != null)
            {
                m_ScrollWhirlScp.MyStart();
            }
            if (m_SpinButton != null)
            {
                m_SpinButton.Init(this);
            }
            if (m_SpinButtonV != null)
            {
                m_SpinButtonV.Init(this);
            }

            if (m_ScrollWhirlScp != null)
            {
                // Reel helper callbacks. Status changes drive IsOnGameing and the button states,
                // the settlement win goes to FreeGameReward, and animation and sound requests go
                // to the frame animators and SoundManager.
                m_ScrollWhirlScp.onScrollStatusChangeEvent += OnScrollStatusChange;
                m_ScrollWhirlScp.onScrollWinEvent += FreeGameReward;
                m_ScrollWhirlScp.onPlayScrollAniEvent += PlayFrameAni;
                m_ScrollWhirlScp.onPlaySound += OnPlaySound;
                m_ScrollWhirlScp.onStopSound += OnStopSound;
                m_ScrollWhirlScp.onStopFrameAniEvent += ClearAni;
            }

            gameId = "18";
            // Messages queued in the lobby before this screen existed are dropped; the table's
            // lastSubMessage is replayed during initialisation.
            Singleton<LobbyManager>.GetInstance().GetPendingMessages().Clear();
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(GAME_MESSAGE_EVENT, OnGameMessageEvent);
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(ROOM_INFO_UPDATE_EVENT, UIGame18Handler);

            // A rule panel left open is closed before the table is drawn.
            CloseRulePanel();
            OnUIGame18BeginInit();
            // The per-line win text starts empty.
            m_GameTextScp.SetSpecialWinText(string.Empty);

            if (m_WhrilScp != null)
            {
                // Layout changes only refresh the music button image on the panel for the new
                // orientation.
                m_WhrilScp.onWhirlChange += OnBGMButtonClick;
            }
        }

        /// <summary>
        /// Each frame does up to three things: it starts a queued spin whose time has passed,
        /// handles an expired resend deadline, and treats Escape as the back button.
        /// </summary>
        private void Update()
        {
            // A queued action fires only when its time has passed and the reels are idle. The
            // inner check also requires that no request is waiting for a reply.
            if (_fAutoNextTime != -1 && _fAutoNextTime < Time.realtimeSinceStartup && !IsOnGameing)
            {
                if (_fLocalResendOrRecetStartTime == -1)
                {
                    if (_curGameStatus == GameState.enGameState_In_CommonGame ||
                                        _curGameStatus == GameState.enGameState_Init)
                    {
                        //如果是自动局就拉回自动局的次数 小于0的时候只能是按了一次杠杆
                        if (_bIsAuto)
                        {
                            // The timer is cleared before the spin, so a refused SpinWheel does
                            // not retry every frame. SetAutoTime with the current count keeps the
                            // flag consistent: if _bIsAuto is true but _iAutoTimes is 0, auto mode
                            // turns off and the spin that follows is sent as a manual one.
                            _fAutoNextTime = -1;
                            SetAutoTime(_iAutoTimes);
                            SpinWheel();

                        }
                        else if (m_SpinButton != null && m_SpinButton.ClickStatus == UIGame18SpinButton.enClickStatus.LongStatus)
                        {
                            // Without auto mode, a held spin button keeps spinning for as long as
                            // it is held.
                            _fAutoNextTime = -1;
                            SpinWheel();
                        }
                    }
                    else if (_curGameStatus == GameState.enGameState_In_SmallGame)
                    {
                        // In the free game a free spin is sent only while free spins remain. With
                        // none left, the queued time stays in place and is checked again every
                        // frame.
                        if (_iFreeTimes > 0)
                        {
                            _fAutoNextTime = -1;
                            Btn_FreeGameClick();
                        }
                    }
                }
            }

            //重发机制
            if (_fLocalResendOrRecetStartTime != -1 &&
                _fLocalResendOrRecetStartTime < Time.realtimeSinceStartup)
            {
                // After the deadline passes the deadline itself stays set, so this block runs
                // every frame and the queued-spin block above stays blocked. That lasts until a
                // start reply or re-initialisation resets it to -1.
                if (_curGameStatus == GameState.enGameState_In_CommonGame ||
                                        _curGameStatus == GameState.enGameState_Init)
                {
                    //这里没有考虑连续停机的问题
                    //客户端这边什么都不用做 等服务器通知我们 重新 开始 新一局
                    _fAutoNextTime = -1;

                }
                else if (_curGameStatus == GameState.enGameState_In_SmallGame)
                {
                    if (_iFreeTimes > 0)
                    {
                        _fAutoNextTime = -1;
                    }
                }
            }

            // Escape behaves exactly like the on-screen back button, including the free-game
            // restriction.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                OnBackBuutonClick();
            }
        }

        /// <summary>
        /// Undoes everything MyStart attached. GlobalEventNotify is reached through
        /// GetInstanceWithoutCreate and skipped when that yields nothing.
        /// </summary>
        private void OnDestroy()
        {
            if (m_WhrilScp != null)
            {
                m_WhrilScp.onWhirlChange -= OnBGMButtonClick;
            }
            if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate())
            {
                Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(GAME_MESSAGE_EVENT, OnGameMessageEvent);
                Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(ROOM_INFO_UPDATE_EVENT, UIGame18Handler);
            }

            _gTuichuBox = null;

            _instance = null;

            if (m_ScrollWhirlScp != null)
            {
                m_ScrollWhirlScp.onScrollStatusChangeEvent -= OnScrollStatusChange;
                m_ScrollWhirlScp.onScrollWinEvent -= FreeGameReward;
                m_ScrollWhirlScp.onPlayScrollAniEvent -= PlayFrameAni;
                m_ScrollWhirlScp.onPlaySound -= OnPlaySound;
                m_ScrollWhirlScp.onStopSound -= OnStopSound;
                m_ScrollWhirlScp.onStopFrameAniEvent -= ClearAni;
            }

            _sKnickReason = null;
        }

        /// <summary>
        /// Maps the reel status to IsOnGameing and both spin buttons. None clears the flag and puts
        /// the buttons in their default state. Scrolling and Settlement set the flag and put the
        /// buttons into their stop modes. ScrollEnd and any other status leave both unchanged.
        /// </summary>
        private void OnScrollStatusChange(UIGame18ScrollWhirlScp.enScrollWhirlingStatus s)
        {
            if (s == UIGame18ScrollWhirlScp.enScrollWhirlingStatus.None)
            {
                IsOnGameing = false;
                if (m_SpinButton != null)
                {
                    m_SpinButton.SetButtonStaus(UIGame18SpinButton.enButtonStatus.Defalut);
                }
                if (m_SpinButtonV != null)
                {
                    m_SpinButtonV.SetButtonStaus(UIGame18SpinButton.enButtonStatus.Defalut);
                }
            }
            else if (s == UIGame18ScrollWhirlScp.enScrollWhirlingStatus.Scrolling)
            {
                IsOnGameing = true;
                if (m_SpinButton != null)
                {
                    m_SpinButton.SetButtonStaus(UIGame18SpinButton.enButtonStatus.StopScroll);
                }
                if (m_SpinButtonV != null)
                {
                    m_SpinButtonV.SetButtonStaus(UIGame18SpinButton.enButtonStatus.StopScroll);
                }
            }
            else if (s == UIGame18ScrollWhirlScp.enScrollWhirlingStatus.Settlement)
            {
                IsOnGameing = true;
                if (m_SpinButton != null)
                {
                    m_SpinButton.SetButtonStaus(UIGame18SpinButton.enButtonStatus.StopSettlement);
                }

                if (m_SpinButtonV != null)
                {
                    m_SpinButtonV.SetButtonStaus(UIGame18SpinButton.enButtonStatus.StopSettlement);
                }
            }
        }

        internal void OnPlaySound(SFXClipType sound, bool bIsClip)
        {
            if (bIsClip)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(sound));
            }
            else
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(sound));
            }
        }

        /// <summary>
        /// Stops the effect that LocManager maps to the given SFXClipType; bIsClip is ignored.
        /// </summary>
        internal void OnStopSound(SFXClipType sound, bool bIsClip)
        {
            Singleton<SoundManager>.GetInstance().StopSound(Singleton<LocManager>.GetInstance().GetCashcoveSFX(sound));
        }

        #endregion

        #region Public Function
        /// <summary>
        /// Sends a common-game spin request and returns whether one was sent. It refuses for
        /// viewers, while the reels move, and while a free-game intro is pending. The chip check
        /// uses bet * lines * roomType; for example, a bet of 2.5 with one line in room type 2
        /// needs Convert.ToInt64(5.0) = 5 chips.
        /// </summary>
        internal bool SpinWheel()
        {
            if (!_bIsMyPlayNow)
            {
                return false;
            }
            if (IsOnGameing)
            {
                return false;
            }
            if (_bIsFreeGameWill)
            {
                return false;
            }

            if (!m_PlayerInfoScp.HasEnoughChips(System.Convert.ToInt64(_iBetCount * _iLineCount * roomType)))
            {
                // Without enough chips, auto play is switched off and the server is told 0
                // remaining spins. A manual spin shows the coin-shortage tip instead.
                if (_bIsAuto)
                {
                    CloseAutoButton();
                }
                else
                {
                    ShowTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_TIPS_COIN_SHORTAGE));
                }
                return false;
            }

            CS_SUBS_GAME_START tempInfo = new CS_SUBS_GAME_START();
            // The bet goes back in server units. Convert.ToInt32 rounds to the nearest integer, so
            // a float product of 24.9999 still becomes 25.
            tempInfo.iBet = System.Convert.ToInt32(_iBetCount * 10f);
            tempInfo.bIsAuto = _bIsAuto;
            var tempJson = JsonUtility.ToJson(tempInfo);
            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, gameId, (int)CashCoveSubCmd.SUBS_GAME_START, tempJson);

            // Each state-changing request raises the counter by one, and CheckMessageSequen
            // accepts replies at most two ahead of it.
            IncreaseLogicSeq();
            // Manual spins gray out the spin button until the result arrives; auto spins leave it
            // unchanged.
            if (!_bIsAuto)
            {
                m_GameButtonScp.set_spin_button_gray();

                if (m_GameButtonScpV != null)
                {
                    m_GameButtonScpV.set_spin_button_gray();
                }
                    
            }
            // Starts the resend deadline. Until ProcessStartBet resets it, Update launches no
            // further queued spin.
            _fLocalResendOrRecetStartTime = Time.realtimeSinceStartup + ConstDefine.LORVIVIO_RESENTGOWENET_TIME;
            return true;
        }

        /// <summary>
        /// Requests one free spin by sending an empty CS_SUBS_GAME_START body under
        /// SUBS_GAME_SMALLGAME_START. Unlike SpinWheel it checks the remaining free spins, not
        /// chips or _bIsFreeGameWill. Update calls it when a queued free spin is due.
        /// </summary>
        internal void Btn_FreeGameClick()
        {
            if (!_bIsMyPlayNow)
            {
                return;
            }
            if (IsOnGameing)
            {
                return;
            }
            if (_iFreeTimes <= 0)
            {
                return;
            }

            CS_SUBS_GAME_START tempInfo = new CS_SUBS_GAME_START();
            var tempJson = JsonUtility.ToJson(tempInfo);
            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, gameId, (int)CashCoveSubCmd.SUBS_GAME_SMALLGAME_START, tempJson);
            IncreaseLogicSeq();
            _fLocalResendOrRecetStartTime = Time.realtimeSinceStartup + ConstDefine.LORVIVIO_RESENTGOWENET_TIME;
        }

        /// <summary>
        /// Balance reply: the server value is stored first and then applied with
        /// SyncChipsFromServer(false).
        /// </summary>
        void ProcessRefreshBalance(SC_SUBS_REFRESH_BALANCE info)
        {
            m_PlayerInfoScp.StoreServerChips(info.allPacketJetton);
            m_PlayerInfoScp.SyncChipsFromServer(false);
        }

        /// <summary>
        /// Server confirmation of the auto count. It updates the flag and both panels, then queues
        /// the next spin immediately; ContinueAuto also clears the pause. With autoTimes 0 the
        /// timer is still set, but Update spins only while the spin button is held.
        /// </summary>
        void ProccessCS_SUBS_SET_AUTO_TIMES(SC_SUBS_SET_AUTO_TIMES info)
        {
            SetAutoTime(info.autoTimes);
            m_GameButtonScp.Set_spin_button_model(_bIsAuto, info.autoTimes, false);
            m_GameButtonScp.set_big_bet_enable();
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.Set_spin_button_model(_bIsAuto, info.autoTimes, false);
                m_GameButtonScpV.set_big_bet_enable();
            }
            
            ContinueAuto(true);
        }

        //select bgm on or off
        private void OnBGMButtonClick(UIWhirlScp.EN_WhirlForward status)
        {
            // Subscribed to m_WhrilScp.onWhirlChange. The panel for the new orientation sets its
            // music button image from whether background music is playing.
            if(status == UIWhirlScp.EN_WhirlForward.Horizontal)
            {
                if (m_GameButtonScp != null)
                {
                    m_GameButtonScp.set_music_button_image(!Singleton<SoundManager>.GetInstance().IsBgPlaying());
                }
            }else if(status == UIWhirlScp.EN_WhirlForward.Vertical)
            {
                if (m_GameButtonScpV != null)
                {
                    m_GameButtonScpV.set_music_button_image(!Singleton<SoundManager>.GetInstance().IsBgPlaying());
                }

            }
        }

        /// <summary>
        /// Switches the whole layout. It hides every main, free, trigger and win root, resets all
        /// backgrounds to transparent black, records the status, and then shows the set for that
        /// status. Init and CommonGame show the main game and enable auto and spin. SmallGame shows
        /// the free game and disables auto. Any other status leaves everything hidden.
        /// </summary>
        void ConvertGameStatus(GameState status)
        {
            m_MainGameRoot.SetActive(false);
            // The parent of each main and free root is toggled as well, so those roots need a
            // parent object.
            m_MainGameRoot.transform.parent.gameObject.SetActive(false);

            if(m_MainGameRootV != null)
            {
                m_MainGameRootV.SetActive(false);
                m_MainGameRootV.transform.parent.gameObject.SetActive(false);
            }
            if (m_MainGameLogo != null)
            {
                m_MainGameLogo.SetActive(false);
            }
            if (m_MainGameLogoV != null)
            {
                m_MainGameLogoV.SetActive(false);
            }
            if (m_FreeGameLogo != null)
            {
                m_FreeGameLogo.SetActive(false);
            }
            if (m_FreeGameLogoV != null)
            {
                m_FreeGameLogoV.SetActive(false);
            }
            if (m_FreeGameRoot != null)
            {
                m_FreeGameRoot.SetActive(false);
            }
            if (m_FreeGameRootV != null)
            {
                m_FreeGameRootV.SetActive(false);

            }
            if (m_FreeGameTriggerRoot != null)
            {
                m_FreeGameTriggerRoot.SetActive(false);
            }
            if (m_FreeGameTriggerRootV != null)
            {
                m_FreeGameTriggerRootV.SetActive(false);

            }
            if (m_FreeWinRoot != null)
            {
                m_FreeWinRoot.SetActive(false);
            }
            if (m_FreeWinRootV != null)
            {
                m_FreeWinRootV.SetActive(false);
            }
            if (m_MainGameBGImg != null)
            {
                m_MainGameBGImg.color = _hideBlackColor;
            }
            if (m_MainGameBGImgV != null)
            {
                m_MainGameBGImgV.color = _hideBlackColor;
            }
            if (m_FreeGameBGImg != null)
            {
                m_FreeGameBGImg.color = _hideBlackColor;
            }
            if (m_FreeGameBGImgV != null)
            {
                m_FreeGameBGImgV.color = _hideBlackColor;
            }
         

            // The status is recorded before the switch, so code reached from here already sees the
            // new state.
            _curGameStatus = status;
            switch (status)
            {
                // Init shares the common-game layout; both play the main background music and
                // reset both logos to full scale.
                case GameState.enGameState_Init:
                case GameState.enGameState_In_CommonGame:
                    Singleton<SoundManager>.GetInstance().playBackgroundMusic(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_BG_DRAGON));
                    m_MainGameRoot.SetActive(true);
                    m_MainGameRoot.transform.parent.gameObject.SetActive(true);
                    if(m_MainGameRootV!= null)
                    {
                        m_MainGameRootV.SetActive(true);
                        m_MainGameRootV.transform.parent.gameObject.SetActive(true);
                    }
                    

                    m_GameButtonScp.set_auto_button_state(true);
                   
                    if (m_GameButtonScpV != null)
                    {
                        m_GameButtonScpV.set_auto_button_state(true);
                    }
                    
                    m_SpinButton.OnChangeToCanClick();
                    if (m_SpinButtonV != null)
                    {
                        m_SpinButtonV.OnChangeToCanClick();
                    }

                    if (m_MainGameLogo != null)
                    {
                        m_MainGameLogo.SetActive(true);
                        m_MainGameLogo.transform.localScale = Vector3.one;

                    }
                    if (m_MainGameLogoV != null)
                    {
                        m_MainGameLogoV.SetActive(true);
                        m_MainGameLogoV.transform.localScale = Vector3.one;
                    }
                    if (m_MainGameBGImg != null)
                    {
                        m_MainGameBGImg.color = _showColor;
                    }
                    if (m_MainGameBGImgV != null)
                    {
                        m_MainGameBGImgV.color = _showColor;
                    }
                    break;
                // The free game plays its own music, disables the auto button and restarts the
                // multiplier text from its initial state.
                case GameState.enGameState_In_SmallGame:

                    Singleton<SoundManager>.GetInstance().playBackgroundMusic(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_BG_FREEGAME));
                    m_FreeGameRoot.SetActive(true);
                    m_FreeGameRoot.transform.parent.gameObject.SetActive(true);
                    if(m_FreeGameRootV != null)
                    {
                        m_FreeGameRootV.SetActive(true);
                        m_FreeGameRootV.transform.parent.gameObject.SetActive(true);
                    }

                    m_GameButtonScp.set_auto_button_state(false);
                   
                    if (m_GameButtonScpV != null)
                    {
                        m_GameButtonScpV.set_auto_button_state(false);
                    }
                    
                    if (m_FreeGameLogo != null)
                    {
                        m_FreeGameLogo.SetActive(true);
                        m_FreeGameLogo.transform.localScale = Vector3.one;
                    }
                    if (m_FreeGameLogoV != null)
                    {
                        m_FreeGameLogoV.SetActive(true);
                        m_FreeGameLogoV.transform.localScale = Vector3.one;
                    }
                    if (m_TextForMultiplierScp != null)
                    {
                        m_TextForMultiplierScp.Init();
                    }
                    if (m_TextForMultiplierScpV != null)
                    {
                        m_TextForMultiplierScpV.Init();
                    }
                    if (m_FreeGameBGImg != null)
                    {
                        m_FreeGameBGImg.color = _showColor;
                    }
                    if (m_FreeGameBGImgV != null)
                    {
                        m_FreeGameBGImgV.color = _showColor;
                    }

                   
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Applies a seat state from the table. If m_PlayerInfoScp is missing, nothing changes,
        /// including _curPlayerStatus. The show states also restore the scene: CommonGame_Show
        /// restores the auto count, and Small_Game_Show restores the free-game counters.
        /// </summary>
        void ConvertPlayerStatus(Evrolia.PlayerState status, string sceneInfo)
        {
            if (!m_PlayerInfoScp)
            {
                return;
            }

            _curPlayerStatus = status;
            switch (status)
            {
                case Evrolia.PlayerState.enPlayerState_UnKnow:
                case Evrolia.PlayerState.enPlayerState_Init:
                    m_PlayerInfoScp.HidePlayer();
                    ConvertGameStatus(GameState.enGameState_In_CommonGame);
                    break;
                case Evrolia.PlayerState.enPlayerState_Sit:
                    m_PlayerInfoScp.RefreshChips(false);
                    ConvertGameStatus(GameState.enGameState_In_CommonGame);
                    break;
                case Evrolia.PlayerState.enPlayerState_Playing_CommonGame_Show:
                    m_PlayerInfoScp.RefreshChips(false);
                    ConvertGameStatus(GameState.enGameState_In_CommonGame);
                    ProcessCommonGameShowScene(sceneInfo);
                    break;
                case Evrolia.PlayerState.enPlayerState_Playing_Small_Game_Show:
                    m_PlayerInfoScp.RefreshChips(false);
                    ConvertGameStatus(GameState.enGameState_In_SmallGame);
                    ProcessFreeGameScene(sceneInfo);
                    break;
                // Going offline hides the player but keeps the current layout and game state.
                case Evrolia.PlayerState.enPlayerState_OffLine:
                    m_PlayerInfoScp.HidePlayer();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Reconnect into a common game. The remaining auto count comes from the server scene, and
        /// the next spin is queued after the normal delay.
        /// </summary>
        void ProcessCommonGameShowScene(string sceneInfo)
        {
            CommonGame_Show_Scene scene = JsonUtility.FromJson<CommonGame_Show_Scene>(sceneInfo);
            SetAutoTime(scene.remaindAutoTimes);
            ContinueAuto(false);
            m_GameButtonScp.Set_spin_button_model(_bIsAuto, scene.remaindAutoTimes, false);
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.Set_spin_button_model(_bIsAuto, scene.remaindAutoTimes, false);
            }
        }

        void ProcessFreeGameScene(string sceneInfo)
        {
            FreeGame_Scene scene = JsonUtility.FromJson<FreeGame_Scene>(sceneInfo);
            _lCurTotalWin = scene.totalWin;
            _lFreeGameTotalWin = scene.totalWin;
            m_GameTextScp.SetFreeGameTimes(scene.curFreeTimes, scene.TotalFreeTimes);
            // Remaining free spins come from the restored scene. Once the used count reaches the
            // total, the display returns to the common game right away.
            _iFreeTimes = scene.TotalFreeTimes - scene.curFreeTimes;
            // Resetting _iFreeGameAllowTimes makes a later free-game ending return to the common
            // game.
            _iFreeGameAllowTimes = 0;
            if (scene.curFreeTimes - scene.TotalFreeTimes >= 0)
            {
                ConvertGameStatus(GameState.enGameState_In_CommonGame);
            }
        }

        /// <summary>
        /// Called when a resend fails. Running auto play is paused and drawn as not auto, keeping
        /// its count so it can resume. Otherwise only the big-bet control is disabled. No request
        /// is sent again from here.
        /// </summary>
        internal void ResendError()
        {
            if (_bIsAutoPasume == false && _iAutoTimes != 0)
            {
                BtnClick_PauseAuto();

                m_GameButtonScp.Set_spin_button_model(false, _iAutoTimes, false);
                if (m_GameButtonScpV != null)
                {
                    m_GameButtonScpV.Set_spin_button_model(false, _iAutoTimes, false);
                }
                
            }
            else
            {
                m_GameButtonScp.set_big_bet_disable();
                if (m_GameButtonScpV != null)
                {
                    m_GameButtonScpV.set_big_bet_disable();
                }
               
            }
        }

        /// <summary>
        /// Disables the big-bet control on both panels without changing the auto count.
        /// </summary>
        internal void CloseAutoButtonState()
        {
            m_GameButtonScp.set_big_bet_disable();
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.set_big_bet_disable();
            }
        }

        /// <summary>
        /// Handler of onPlayScrollAniEvent. It plays on both animators but reports only whether the
        /// horizontal one showed something; without a horizontal animator the result is false.
        /// </summary>
        internal bool PlayFrameAni(int a, UIGame18FrameAnimation.ScrollType b)
        {
            bool isShow = false;
            if (m_FrameAniScp != null)
            {
                isShow = m_FrameAniScp.PlayScrollAnimation(a, b);
            }

            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.PlayScrollAnimation(a, b);
            }
            return isShow;
        }

        /// <summary>
        /// Vertical-only variant that returns the vertical animator's result, or false when it is
        /// missing.
        /// </summary>
        internal bool PlayFrameAniV(int a, UIGame18FrameAnimation.ScrollType b)
        {
            bool isShow = false;
            if (m_FrameAniScpV != null)
            {
                isShow = m_FrameAniScpV.PlayScrollAnimation(a, b);
            }
            return isShow;
        }

        /// <summary>
        /// Handler of onStopFrameAniEvent; it stops every frame animation on both layouts.
        /// </summary>
        internal void ClearAni()
        {
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.StopAll();
            }
            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.StopAll();
            }
        }

        /// <summary>
        /// Returns _lLastServerTimestamp, the timestamp of the last live spin or free-spin result.
        /// </summary>
        internal long LastBounsHorizontalShuGuanScrollTimestamp
        {
            get
            {
                return _lLastServerTimestamp;
            }
        }

        /// <summary>
        /// 设置是否显示自己可以操作的ui界面 其余玩家无法看 无法碰
        /// </summary>
        /// <param name="isShow"></param>
        internal void SetShowSlotGameForMe(bool isShow)
        {
            // Stores the flag that the request methods check first. Player-only and viewer-only
            // roots are then flipped in opposite directions. The vertical spin button follows the
            // horizontal panel's branch, and its bank and refresh state is set even when the
            // horizontal panel is missing.
            _bIsMyPlayNow = isShow;
            if (m_PlayerInfoScp != null)
            {
                m_PlayerInfoScp.SetChipsVisible(_bIsMyPlayNow);

            }
            

            if (m_PlayerHaveMainGameBetRoot != null)
            {
                m_PlayerHaveMainGameBetRoot.SetActive(_bIsMyPlayNow);
            }
            if (m_PlayerHaveMainGameBetRootV != null)
            {
                m_PlayerHaveMainGameBetRootV.SetActive(_bIsMyPlayNow);
            }
           

            if (m_PlayerHaveFreeGameRoot != null)
            {
                m_PlayerHaveFreeGameRoot.SetActive(_bIsMyPlayNow);
            }
            if (m_PlayerHaveFreeGameRootV != null)
            {
                m_PlayerHaveFreeGameRootV.SetActive(_bIsMyPlayNow);
            }
            


            if (m_ViewRootGo != null)
            {
                m_ViewRootGo.SetActive(!_bIsMyPlayNow);
            }
            if (m_ViewRootGoV != null)
            {
                m_ViewRootGoV.SetActive(!_bIsMyPlayNow);
            }
           

            if(m_GameButtonScp != null)
            {
                if (isShow == true)
                {
                    m_GameButtonScp.set_spin_button_double_check();
                    if (m_GameButtonScpV != null)
                    {
                        m_GameButtonScpV.set_spin_button_double_check();
                    }
                }
                else
                {
                    m_GameButtonScp.set_spin_button_gray();
                    if (m_GameButtonScpV != null)
                    {
                        m_GameButtonScpV.set_spin_button_gray();
                    }
                }

                m_GameButtonScp.set_bank_and_refresh_button_state(isShow);
            }
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.set_bank_and_refresh_button_state(isShow);

            }
         
        }

        /// <summary>
        /// betResult就是small game 开始时候的参数
        /// </summary>
        /// <param name="betResult"></param>
        /// <param name="bIsByReconnect"></param>
        void ProcessStartSmallGame(SC_SUBS_GAME_SMALLGAME_START betResult, bool bIsByReconnect)
        {
           
            // Free-spin result. A replayed result, where bIsByReconnect is true, keeps the last
            // live timestamp. Otherwise both kinds are handled the same way: stored chips first,
            // then running effects are cleared before the new reels start.
            m_PlayerInfoScp.StoreServerChips( betResult.curJetton);

            StopAndClearAllTweenerByList();

            _fLocalResendOrRecetStartTime = -1;

            if (!bIsByReconnect)
            {
                _lLastServerTimestamp = betResult.timestamp;
            }

            // Remaining free spins; for example, a total of 12 with 4 used gives 8.
            _iFreeTimes = betResult.curTotalFreeTimes - betResult.curUseFreeTimes;
            _lCurTotalWin =  betResult.iTotalWinScore;

            ConvertGameStatus(GameState.enGameState_In_SmallGame);

            m_GameTextScp.SetTotalBet(System.Convert.ToInt64(_iBetCount * _iLineCount));
            m_GameTextScp.SetLevel(1);
            m_GameTextScp.SetFreeGameTimes(betResult.curUseFreeTimes, betResult.curTotalFreeTimes);

            // Resetting this makes the later ending coroutine return to the common game.
            _iFreeGameAllowTimes = 0;

            // The result grid goes to the reel helper before the win data and the scroll start.
            string[,] iconTypes = IconsInt2String(betResult.iLineBolck);
            m_ScrollWhirlScp.SetIconFakeData(iconTypes);

            long tempCurWin = GetWinPayCoinsByWinscores(betResult.winPayLineInfo, betResult.iTimes);

            m_ScrollWhirlScp.SetCurWinData(betResult.winPayLineInfo, _lCurTotalWin, tempCurWin, betResult.iTimes);
            m_ScrollWhirlScp.StartWhirlScroll(betResult.timestamp);

            _bIsFreeGameAdd = betResult.bAddSmallGame;
            _lFreeGameTotalWin = betResult.iTotalWinScore;

            // The multiplier text jumps to iTimes - 1, so a 3x result calls Start_Jump(2).
            if (m_TextForMultiplierScp != null)
            {
                m_TextForMultiplierScp.Start_Jump(betResult.iTimes - 1);
            }
            if (m_TextForMultiplierScpV != null)
            {
                m_TextForMultiplierScpV.Start_Jump(betResult.iTimes - 1);
            }
            

            // Builds the per-line win text. Round Win is winScore * betCount * iTimes / 25
            // truncated to long, so 50 * 2 * 3 / 25 = 12. Total Win is the round total divided by
            // roomType.
            if (betResult.winPayLineInfo != null)
            {
                string tempInfoStr = string.Empty;
                for (int i = 0; i < betResult.winPayLineInfo.Length; i++)
                {
                    tempInfoStr += "Periode : - " + "\n";
                    tempInfoStr += "combination : " + IconSymbolsInfo2String(betResult.winPayLineInfo[i].symbolList) + "\n";
                    tempInfoStr += "Bet amount : " + betCount.ToString() + "\n";
                    tempInfoStr += "Odds : " + betResult.winPayLineInfo[i].winScore.ToString() + "\n";

                    tempInfoStr += "Times : " + betResult.iTimes.ToString() + "x\n";

                    tempInfoStr += "Round Win : " + ((long)(betResult.winPayLineInfo[i].winScore * betCount * betResult.iTimes / 25f)).ToString() + "\n";

                    tempInfoStr += "Total Win : " + oj.bhsx(_lCurTotalWin/roomType).ToString() + "\n";

                    tempInfoStr += "......................................" + "\n";
                }

                m_GameTextScp.SetSpecialWinText(tempInfoStr);

            }

           
        }

        /// <summary>
        /// True only for the seated player in the common game or Init, while the reels are idle.
        /// </summary>
        internal bool IsCanOperate()
        {
            bool bCanOperate = false;
            if (!isMyPlayNow)
            {
                return false;
            }
            if (curGameStatus == GameState.enGameState_Init || curGameStatus == GameState.enGameState_In_CommonGame)
            {
                if (m_ScrollWhirlScp.GetCurST() == UIGame18ScrollWhirlScp.enScrollWhirlingStatus.None)
                {
                    bCanOperate = true;
                }
            }
            return bCanOperate;
        }

        //button of change add or sub
        internal void ChushiClickMyJettonBtn(int ntimes)
        {
            // Steps the bet by ntimes entries of _iBetAray with wraparound and asks the server to
            // apply it. The local bet changes only when the reply reaches
            // _ProcessCS_SUBS_BROAD_CHANGE_BET.
            if (!_bIsMyPlayNow)
            {
                return;
            }

            //Smallgame不能按加注
            if (_curGameStatus == GameState.enGameState_In_SmallGame)
            {
                // In the free game the bet cannot change; the menus are only closed.
                m_GameButtonScp.set_bet_button_close();
                if (m_GameButtonScpV != null)
                {
                    m_GameButtonScpV.set_bet_button_close();
                }

                return;
            }
            if (!IsCanOperate())
            {
                return;
            }
           

            // Finds the current bet in server units and steps from it. With bets {10, 20, 50} and
            // a bet of 2.0 (20), +1 gives 50. +1 from 50 gives index 3, which wraps to 0. -1 from
            // 10 gives -1, which wraps to the last entry. A bet not in the list leaves index 0. A
            // step past the end always lands on index 0, whatever its size.
            int tempIndex = 0;
            for (int i = 0; i < _iBetAray.Length; i++)
            {
                if (System.Convert.ToInt64(_iBetCount * 10f) == _iBetAray[i])
                {
                    tempIndex = i + ntimes;
                    break;
                }

            }
            if (tempIndex < 0)
            {
                tempIndex = _iBetAray.Length - 1;
            }
            if (tempIndex >= _iBetAray.Length)
            {
                tempIndex = 0;
            }

            CS_SUBS_BROAD_CHANGE_BET info = new CS_SUBS_BROAD_CHANGE_BET();
            info.bet = _iBetAray[tempIndex];
            string tempJson = JsonUtility.ToJson(info);
            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, gameId, (int)CashCoveSubCmd.SUBS_BROAD_CHANGE_BET, tempJson);
            IncreaseLogicSeq();
        }

        internal void SelectBetByIndex(int index)
        {
            // Requests the bet at the given position in _iBetAray. Unlike the stepping method it
            // does not check IsCanOperate, so a bet change can be sent while the reels move.
            if (!_bIsMyPlayNow)
            {
                return;
            }
            if (_iBetAray == null)
            {
                return;
            }

            if (_curGameStatus == GameState.enGameState_In_SmallGame)
            {
                m_GameButtonScp.set_bet_button_close();
                if (m_GameButtonScpV != null)
                {
                    m_GameButtonScpV.set_bet_button_close();
                }
                return;
            }

            CS_SUBS_BROAD_CHANGE_BET info = new CS_SUBS_BROAD_CHANGE_BET();
            info.bet = _iBetAray[index];
            string tempJson = JsonUtility.ToJson(info);
            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, gameId, (int)CashCoveSubCmd.SUBS_BROAD_CHANGE_BET, tempJson);
            IncreaseLogicSeq();
        }

        /// <summary>
        /// Server-confirmed bet change. The bet is stored as bet / 10, so 50 becomes 5.0, both bet
        /// texts are refreshed, and the bet menus are closed.
        /// </summary>
        private void _ProcessCS_SUBS_BROAD_CHANGE_BET(SC_SUBS_BROAD_CHANGE_BET info)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_BET_CHANGE));
            _iBetCount = info.bet / 10f;
            m_GameTextScp.SetOneBet(_iBetCount, _iLineCount);
            m_GameTextScp.SetTotalBet(System.Convert.ToInt64(_iBetCount * _iLineCount));

            m_GameButtonScp.set_bet_button_close();
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.set_bet_button_close();
            }
           
        }

        
        /// <summary>
        /// Requests a balance refresh, which ProcessRefreshBalance handles. The counter is not
        /// raised for it, and CheckNeedRevert lets the reply pass unchecked.
        /// </summary>
        internal void GetGameFee()
        {
            SC_SUBS_REFRESH_BALANCE info = new SC_SUBS_REFRESH_BALANCE();

            string tempJson = JsonUtility.ToJson(info);
            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, gameId, (int)CashCoveSubCmd.SUBS_REFRESH_BALANCE, tempJson);

        }

        /// <summary>
        /// Tells the server the player stopped the reels early. Viewers that receive
        /// SUBS_STOP_SCROLL mirror the stop in ProcessStopScroll.
        /// </summary>
        internal void SendStopScroll()
        {
            CS_SUBS_SET_AUTO_TIMES info = new CS_SUBS_SET_AUTO_TIMES();

            string tempJson = JsonUtility.ToJson(info);
            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, gameId, (int)CashCoveSubCmd.SUBS_STOP_SCROLL, tempJson);
        }


        /// <summary>
        /// Turns auto off locally before telling the server there are 0 spins left. The server's
        /// reply comes back through ProccessCS_SUBS_SET_AUTO_TIMES.
        /// </summary>
        internal void CloseAutoButton()
        {
            SetAutoTime(0);
            m_GameButtonScp.set_big_bet_enable();


            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.set_big_bet_enable();

            }

            BtnClick_SetRemainderTimes(0);
        }

        /// <summary>
        /// Only the seated player may change the auto count. The local count changes when the
        /// server reply arrives.
        /// </summary>
        internal void BtnClick_SetRemainderTimes(int times)
        {
            if (!_bIsMyPlayNow)
            {
                return;
            }

            CS_SUBS_SET_AUTO_TIMES info = new CS_SUBS_SET_AUTO_TIMES();
            info.autoTimes = times;
            string tempJson = JsonUtility.ToJson(info);
            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, gameId, (int)CashCoveSubCmd.SUBS_SET_AUTO_TIMES, tempJson);
            IncreaseLogicSeq();
        }

        /// <summary>
        /// Clears running effects first, so no free-game tween keeps acting on the common-game
        /// layout.
        /// </summary>
        internal void ResetToCommonGame()
        {
            StopAndClearAllTweenerByList();
            ConvertGameStatus(GameState.enGameState_In_CommonGame);
        }

        /// <summary>
        /// Opens the page from PageManager.zx with PageManager.bax and, if that page carries a
        /// UITipsPage, shows the text with a second argument of 1f.
        /// </summary>
        internal void ShowTips(string tips)
        {
            GameObject tipsGo = PageManager.bax(PageManager.zx(), false);
            if (tipsGo != null)
            {
                UITipsPage tipsPage = tipsGo.GetComponent<UITipsPage>();
                if (tipsPage != null)
                {
                    tipsPage.SetContent(tips, 1f);
                }
            }
        }

        private void IncreaseLogicSeq()
        {
            magicConchShellseq = magicConchShellseq + 1;
        }

        /// <summary>
        /// Accepts a reply whose sequence equals the local counter or is one or two ahead of it,
        /// and adopts that value. With a local counter of 7, replies of 7, 8 or 9 pass and the
        /// counter becomes that value. A reply of 6 or 10 fails: the counter becomes -1 and a
        /// reconnect is scheduled two seconds later. It returns true when the message has to be
        /// dropped.
        /// </summary>
        private bool CheckMessageSequen(int iseq)
        {
            Debug.LogError("ISEQ:" + iseq + ":" + magicConchShellseq);
            if (magicConchShellseq != iseq && magicConchShellseq != iseq - 1 && magicConchShellseq != iseq - 2)
            {
                Debug.LogError("ProcessNeedRevertGame:" + iseq + ":" + magicConchShellseq);
                magicConchShellseq = -1;

                NetWorkManager.SetReconnectTime(Time.realtimeSinceStartup + 2f);
                NetWorkManager.Reconnect();
                return true;
            }
            else
            {
                magicConchShellseq = iseq;
            }
            return false;
        }
        #endregion

        #region Network
        /// <summary>
        /// Rebuilds the screen from the room-entry data. It stops all effects, resets local state
        /// from TableInfo, decides between player and viewer, sets texts and buttons, applies game
        /// and player status, and replays the last sub-message. It returns early with no change
        /// when the entry data, roomInfo or fixRoomPrivate is missing.
        /// </summary>
        void OnUIGame18BeginInit()
        {
            var info = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
            if (info == null)
            {
                return;
            }

            StopAndClearAllTweenerByList();

            ClientProto.FixRoomInfo rInfo = info.roomInfo;
            if (rInfo == null)
            {
                Debug.LogError("RoomInfo is null !!");
                return;
            }
            string privateInfo = rInfo.fixRoomPrivate;
            if (privateInfo == null)
            {
                Debug.LogError("fixRoomPrivate is null!!");
                return;
            }
            CashCoveProto.TableInfo tableInfo = JsonUtility.FromJson<CashCoveProto.TableInfo>(privateInfo);

            _bIsMyPlayNow = true;
            magicConchShellseq = tableInfo.logicSeq;
            // A roomType of 0 from the table is treated as 1.
            _roomType = tableInfo.roomType == 0f ? 1f : tableInfo.roomType;
            _iLineCount = 1;
            _iBetCount = tableInfo.betCnt / 10f;
            IsOnGameing = false;
            _bIsFreeGameWill = false;
            _bIsAutoPasume = false;
            _lFreeGameTotalWin = 0;
            _fLocalResendOrRecetStartTime = -1;
            _iBetAray = tableInfo.betArry;
            _lLastServerTimestamp = tableInfo.curTimestamp;

            // The first member owns the seat. If that id differs from the logged-in account, this
            // client becomes a viewer. With an empty list the client stays the player.
            if (info.memberlist.Length > 0)
            {
                m_PlayerInfoScp.Init(info.memberlist[0].icon, tableInfo.curJetton, info.memberlist[0].name);
                if (info.memberlist[0].id.CompareTo(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id) != 0)
                {
                    _bIsMyPlayNow = false;
                }
            }
            SetShowSlotGameForMe(_bIsMyPlayNow);

            m_GameTextScp.SetUniqueId(tableInfo.gameUniqueId.ToString());
            m_GameTextScp.SetRoomId(rInfo.roomId);
            long tempJetton = System.Convert.ToInt64(_iBetCount * _iLineCount);
            m_GameTextScp.SetTotalBet(tempJetton);
            m_GameTextScp.SetTotalWin(0);

            // Game status is applied first, then player status. The player status can switch the
            // layout again and restore auto or free-game state from sceneInfo, and the replay runs
            // last so it acts on the restored state.
            ConvertGameStatus(tableInfo.gameStatus);

            m_GameButtonScp.set_big_bet_enable();
            // Buttons start in non-auto mode and SetAutoTime(0) below matches that. Auto state
            // comes back only through the scene or replay steps.
            m_GameButtonScp.Set_spin_button_model(false, 0, false);
            m_GameButtonScp.set_bet_button_close();
            m_GameButtonScp.bet_add_menu(tableInfo.betArry);
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.set_big_bet_enable();
                m_GameButtonScpV.Set_spin_button_model(false, 0, false);
                m_GameButtonScpV.set_bet_button_close();
                m_GameButtonScpV.bet_add_menu(tableInfo.betArry);
            }

            SetAutoTime(0);
            m_GameTextScp.SetLevel(1);
            m_GameTextScp.SetOneBet(_iBetCount, _iLineCount);

            ConvertPlayerStatus((Evrolia.PlayerState)tableInfo.playerState, tableInfo.sceneInfo);
            ProcessLastSubMessage(tableInfo.lastSubMessage);

            GameObject tipsGo = PageManager.bax(PageManager.zx(), false);
            if (tipsGo != null)
            {
                UITipsPage tipsPage = tipsGo.GetComponent<UITipsPage>();
                if (tipsPage != null)
                {
                    // The opening tip is formatted with 1 and roomType as its arguments.
                    string tips = string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_OPEN_ROOM_TIPS), 1, roomType);
                    tipsPage.SetContent(tips, 2f);
                }
            }
        }

        /// <summary>
        /// Only CashCoveEvent payloads are handled. A message that fails the sequence check is
        /// dropped, because CheckMessageSequen has already scheduled a reconnect.
        /// </summary>
        void OnGameMessageEvent(int message, object wParam)
        {
            if (wParam.GetType() != typeof(CashCoveEvent))
            {
                return;
            }
            CashCoveEvent msg = (CashCoveEvent)wParam;
            if (CheckNeedRevert(msg))
            {
                return;
            }
            DispatchGameMessage(msg, false);
        }

        /// <summary>
        /// Only replies to counted requests are checked: game start, free-spin start and bet
        /// change. Balance refresh and every other sub-command pass unchecked.
        /// </summary>
        bool CheckNeedRevert(CashCoveEvent msg)
        {
            bool bNeedRevert = false;
            switch (msg.subCmd)
            {
                case (int)CashCoveSubCmd.SUBS_GAME_START:
                    bNeedRevert = CheckMessageSequen(msg.gameStart.logicSeq);
                    break;
                case (int)CashCoveSubCmd.SUBS_GAME_SMALLGAME_START:
                    bNeedRevert = CheckMessageSequen(msg.smallGameStart.logicSeq);
                    break;
                case (int)CashCoveSubCmd.SUBS_BROAD_CHANGE_BET:
                    bNeedRevert = CheckMessageSequen(msg.changeBet.logicSeq);
                    break;
                case (int)CashCoveSubCmd.SUBS_REFRESH_BALANCE:
                    break;
            }
            return bNeedRevert;
        }

        /// <summary>
        /// bIsByReconnect is true only for the replay from ProcessLastSubMessage, and the start
        /// handlers then keep the stored server timestamp.
        /// </summary>
        void DispatchGameMessage(CashCoveEvent msg, bool bIsByReconnect)
        {
            switch (msg.subCmd)
            {
                case (int)CashCoveSubCmd.SUBS_GAME_START:
                    ProcessStartBet(msg.gameStart, bIsByReconnect);
                    break;
                case (int)CashCoveSubCmd.SUBS_GAME_SMALLGAME_START:
                    ProcessStartSmallGame(msg.smallGameStart, bIsByReconnect);
                    break;
                case (int)CashCoveSubCmd.SUBS_LEAVE:
                    ProcessLeaveGame(msg.leave);
                    break;
                case (int)CashCoveSubCmd.SUBS_BROAD_CHANGE_BET:
                    _ProcessCS_SUBS_BROAD_CHANGE_BET(msg.changeBet);
                    break;
                case (int)CashCoveSubCmd.SUBS_SET_AUTO_TIMES:
                    ProccessCS_SUBS_SET_AUTO_TIMES(msg.setAutoTimes);
                    break;
                case (int)CashCoveSubCmd.SUBS_REFRESH_BALANCE:
                    ProcessRefreshBalance(msg.refreshBalance);
                    break;
                case (int)CashCoveSubCmd.SUBS_STOP_SCROLL:
                    ProcessStopScroll();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Replays the last server message stored in the table, so the screen matches the
        /// interrupted round. Messages for another game id are ignored. Parse or handler exceptions
        /// are logged with the sub-command instead of stopping initialisation.
        /// </summary>
        void ProcessLastSubMessage(string lastSubMessage)
        {
            if (string.IsNullOrEmpty(lastSubMessage))
            {
                return;
            }
            ClientProto.SC_CMD_GAME_MESSAGE gameMsg = JsonUtility.FromJson<ClientProto.SC_CMD_GAME_MESSAGE>(lastSubMessage);
            if (gameMsg.gameid.CompareTo(gameId) != 0)
            {
                return;
            }

            try
            {
                CashCoveEvent msg = new CashCoveEvent();
                msg.subCmd = gameMsg.subcmd;
                bool bNeedProcess = true;
                switch ((CashCoveSubCmd)gameMsg.subcmd)
                {
                    case CashCoveSubCmd.SUBS_GAME_START:
                        msg.gameStart = JsonUtility.FromJson<SC_SUBS_GAME_START>(gameMsg.body.privatedata);
                        // Without a small game the pay lines are dropped, so the replayed
                        // ProcessStartBet builds no per-line text and no line win.
                        if (!msg.gameStart.bHaveSmallGame)
                        {
                            msg.gameStart.winPayLineInfo = null;
                        }
                        // Chip adjustment before the replay: the bet is added back silently and
                        // the round's total win is passed to ReduceChips. The replayed
                        // ProcessStartBet then calls ReduceChips with the bet again, and the
                        // server balance is stored last.
                        m_PlayerInfoScp.AddChipsSilently(System.Convert.ToInt64(_iBetCount * _iLineCount * roomType));
                        m_PlayerInfoScp.ReduceChips(msg.gameStart.iTotalWinScore);
                        m_PlayerInfoScp.StoreServerChips(msg.gameStart.curJetton);
                        break;
                    case CashCoveSubCmd.SUBS_GAME_SMALLGAME_START:
                        msg.smallGameStart = JsonUtility.FromJson<SC_SUBS_GAME_SMALLGAME_START>(gameMsg.body.privatedata);
                        msg.smallGameStart.winPayLineInfo = null;
                        m_GameTextScp.SetTotalWin(oj.bhsx(msg.smallGameStart.iTotalWinScore / roomType));
                        // If every free spin was already used (for example 12 of 12), the replay
                        // is skipped and the screen goes straight back to the common game.
                        if (msg.smallGameStart.curUseFreeTimes - msg.smallGameStart.curTotalFreeTimes == 0)
                        {
                            msg.smallGameStart = null;
                            bNeedProcess = false;
                            ConvertGameStatus(GameState.enGameState_In_CommonGame);
                        }
                        else
                        {
                            m_PlayerInfoScp.ReduceChips(msg.smallGameStart.iTotalWinScore);
                        }
                        break;
                    case CashCoveSubCmd.SUBS_LEAVE:
                        msg.leave = JsonUtility.FromJson<SC_SUBS_LEAVE>(gameMsg.body.privatedata);
                        break;
                    case CashCoveSubCmd.SUBS_BROAD_CHANGE_BET:
                        msg.changeBet = JsonUtility.FromJson<SC_SUBS_BROAD_CHANGE_BET>(gameMsg.body.privatedata);
                        break;
                    case CashCoveSubCmd.SUBS_BROAD_CHANGE_LINE:
                        // Line changes are never replayed, and unknown sub-commands are skipped in
                        // the same way.
                        bNeedProcess = false;
                        break;
                    case CashCoveSubCmd.SUBS_SET_AUTO_TIMES:
                        msg.setAutoTimes = JsonUtility.FromJson<SC_SUBS_SET_AUTO_TIMES>(gameMsg.body.privatedata);
                        break;
                    default:
                        bNeedProcess = false;
                        break;
                }

                if (bNeedProcess)
                {
                    DispatchGameMessage(msg, true);
                }
            }
            catch (Exception e)
            {
                Debug.LogError("reverce last command error! " + e.Message + " " + gameMsg.subcmd);
            }
        }

        /// <summary>
        /// Common-game spin result. It stores the server chips, resets the resend deadline and all
        /// running effects, and takes the bet from the reply. It deducts bet * lines * roomType
        /// locally, hands the grid and wins to the reel helper, and starts scrolling.
        /// </summary>
        void ProcessStartBet(SC_SUBS_GAME_START info, bool bIsByReconnect)
        {
            m_PlayerInfoScp.StoreServerChips( info.curJetton);

            _lFreeGameTotalWin = 0;

            _fLocalResendOrRecetStartTime = -1;

            if (!bIsByReconnect)
            {
                _lLastServerTimestamp = info.timestamp;
            }

            StopAndClearAllTweenerByList();

            _iBetCount = info.iBet / 10f;

            _iLineCount = 1;
            _lCurTotalWin = info.iTotalWinScore;

            m_GameTextScp.SetTotalWin(0);

            ConvertGameStatus(GameState.enGameState_In_CommonGame);
            m_GameTextScp.SetTotalBet(System.Convert.ToInt64(_iBetCount * _iLineCount));
            m_PlayerInfoScp.ReduceChips(System.Convert.ToInt64(_iBetCount * _iLineCount * roomType));

            string[,] iconTypes = IconsInt2String(info.iLineBolck);
            m_ScrollWhirlScp.SetIconFakeData(iconTypes);

            // Common-game wins always use a multiplier of 1.
            long tempCurWin = GetWinPayCoinsByWinscores(info.winPayLineInfo, 1);

            m_ScrollWhirlScp.SetCurWinData(info.winPayLineInfo, _lCurTotalWin, tempCurWin,1);
            m_ScrollWhirlScp.StartWhirlScroll(info.timestamp);
            // A result that includes a small game blocks new spins through _bIsFreeGameWill and
            // pauses auto play, so no spin follows before the intro.
            _bIsFreeGameWill = info.bHaveSmallGame;
            if (_bIsFreeGameWill)
            {
                BtnClick_PauseAuto();
            }

            // The auto count comes from the server. The button is drawn as auto only when auto is
            // on and not paused.
            SetAutoTime(info.autoTimes);
            m_GameButtonScp.Set_spin_button_model(_bIsAuto && !_bIsAutoPasume, info.autoTimes, true);
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.Set_spin_button_model(_bIsAuto && !_bIsAutoPasume, info.autoTimes, true);

            }
            
            m_GameTextScp.SetUniqueId(info.periode.ToString());
            // Per-line text. Total Win here is winScore * betCount / 25 truncated to long, so 40 *
            // 2.5 / 25 = 4, without dividing by roomType.
            if (info.winPayLineInfo != null)
            {
                string tempInfoStr = string.Empty;
                for (int i = 0; i < info.winPayLineInfo.Length; i++)
                {
                    tempInfoStr += "Periode : " + info.periode.ToString() + "\n";
                    tempInfoStr += "combination : " + IconSymbolsInfo2String(info.winPayLineInfo[i].symbolList) + "\n";
                    tempInfoStr += "Bet amount : " + betCount.ToString() + "\n";
                    tempInfoStr += "Odds : " + info.winPayLineInfo[i].winScore.ToString() + "\n";

                    tempInfoStr += "Total Win : " + ((long)(info.winPayLineInfo[i].winScore * betCount / 25f)).ToString() + "\n";
                    tempInfoStr += "......................................" + "\n";
                }

                m_GameTextScp.SetSpecialWinText(tempInfoStr);

            }
        }

        /// <summary>
        /// Writes the first symbol's name once, followed by each entry's posY in parentheses. Three
        /// entries of symbol A at rows 0, 1 and 2 give A(0)(1)(2). Null or empty input gives an
        /// empty string.
        /// </summary>
        string IconSymbolsInfo2String(SymbolInfo[] symbols)
        {
            StringBuilder tempStr = new StringBuilder();
            if (symbols != null && symbols.Length > 0)
            {
                tempStr.Append(symbols[0].Symbol);
                for (int k = 0; k < symbols.Length; k++)
                {
                    tempStr.Append(string.Format("({0})", symbols[k].posY));
                }
            }

            return tempStr.ToString();
        }

        /// <summary>
        /// Builds the 5 x 3 reel grid indexed [posX, posY]. Entries with a null symbol or a
        /// position outside 0-4 by 0-2 are skipped and leave their cell null, and a later entry for
        /// the same cell overwrites an earlier one. Null input returns null.
        /// </summary>
        string[,] IconsInt2String(SymbolInfo[] symbols)
        {
            if (symbols == null)
            {
                return null;
            }

            string[,] iconTypes = new string[5, 3];
            for (int i = 0; i < symbols.Length; i++)
            {
                if (symbols[i].Symbol != null && 0 <= symbols[i].posX && symbols[i].posX <= 4 && 0 <= symbols[i].posY && symbols[i].posY <= 2)
                {
                    iconTypes[symbols[i].posX, symbols[i].posY] = symbols[i].Symbol;
                }
            }
            return iconTypes;
        }

        /// <summary>
        /// Sums the line wins and applies the multiplier. Each line contributes oj.bhsx(winScore *
        /// betCount / 25 / roomType), and the sum is passed to oj.bhsx as curwin * times *
        /// roomType. For example, winScore 10 at bet 5 in room type 1 feeds 2 into oj.bhsx for that
        /// line. Null lines feed 0.
        /// </summary>
        long GetWinPayCoinsByWinscores(winPayLine[] scores, int times)
        {
            long curwin = 0;
            if (scores != null)
            {
                for (int i = 0; i < scores.Length; i++)
                {
                    curwin += oj.bhsx(scores[i].winScore * betCount / 25f / roomType);
                }
            }
            return oj.bhsx(curwin * times * roomType);
        }

        /// <summary>
        /// Leave notice. If someone else left, the seat is cleared and this client takes over as
        /// player. If this client left with result true, coins are updated and the return to the
        /// lobby happens now or after the reels finish. With result false only the reason is shown.
        /// </summary>
        void ProcessLeaveGame(SC_SUBS_LEAVE info)
        {
            if (info.levelPlayerId.CompareTo(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id) != 0)
            {
                ConvertPlayerStatus(Evrolia.PlayerState.enPlayerState_Init, string.Empty);
                m_GameTextScp.SetTotalWin(0);
                m_GameTextScp.SetTotalBet(0);
                SetShowSlotGameForMe(true);
                return;
            }
            // The quit box and the page from PageManager.sn are closed before the result is
            // handled.
            PageManager.bas(PageManager.zt());
            _gTuichuBox = null;
            PageManager.bas(PageManager.sn);
            if (info.result == true)
            {
                // Coin values at or below -999999999 are not applied.
                if (info.jetton > -999999999)
                {
                    Singleton<LoginManager>.GetInstance().SetAllCoin(info.jetton);
                }
                // The reason is saved first, because every path below ends in
                // ShutDownNextGameSceneFromServer, now or later.
                _sKnickReason = info.reason;

                // While the reels move in the common or free game the kick waits. FreeGameReward
                // or the free-game ending then calls ShutDownNextGameSceneFromServer.
                if (m_ScrollWhirlScp.GetCurST() != UIGame18ScrollWhirlScp.enScrollWhirlingStatus.None)
                {
                    if (curGameStatus == GameState.enGameState_In_CommonGame ||
                        curGameStatus == GameState.enGameState_In_SmallGame)
                    {
                        _bKnickFromServerForGetoutAfterScroll = true;
                        return;
                    }
                }
                // With idle reels, bMustOut leaves at once. Otherwise the kick is deferred until
                // the next settlement.
                if (info.bMustOut == true)
                {
                    ShutDownNextGameSceneFromServer();
                }
                else
                {
                    _bKnickFromServerForGetoutAfterScroll = true;
                    return;
                }
            }
            else
            {
                // A failed leave only shows the server's reason as a tip; the table stays open.
                GameManager.ShowMessage(info.reason, GameManager.MessageType.enType_Tip, string.Empty);
            }
        }

        /// <summary>
        /// Mirrors the seated player's early stop on viewers. The seated player has already stopped
        /// locally, so it ignores the echo.
        /// </summary>
        void ProcessStopScroll()
        {
            if (isMyPlayNow)
            {
                return;
            }
            OnSpinButtonClick();
        }

        /// <summary>
        /// Leaves only while the state machine is in CStateGame, so later calls after the switch do
        /// nothing. The saved reason is localised for the lobby.
        /// </summary>
        void ShutDownNextGameSceneFromServer()
        {
            if (StateMachine.GetCurrentStateName() == "CStateGame")
            {
                StateMachine.ChangeState("CStateHome", false);
                Singleton<LobbyManager>.GetInstance().SetBackReason(GameManager.GetLocalizedText(_sKnickReason));
            }
        }

        /// <summary>
        /// Central reset used before a new result or a layout switch. It stops both free-game
        /// coroutines, the text tweens, the reel helper, the frame animations, the multiplier text
        /// and the collected tweens. Each part is null-checked.
        /// </summary>
        void StopAndClearAllTweenerByList()
        {
            if (_freeGameTriggerCor != null)
            {
                StopCoroutine(_freeGameTriggerCor);
            }
            _freeGameTriggerCor = null;
            if (_freeGameWinCor != null)
            {
                StopCoroutine(_freeGameWinCor);
            }
            _freeGameWinCor = null;

            if (m_GameTextScp != null)
            {
                m_GameTextScp.KillAllTweens();
            }
            if (m_ScrollWhirlScp != null)
            {
                m_ScrollWhirlScp.ClearAndResetScroll();
            }
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.StopAll();
            }
            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.StopAll();
            }
            if (m_TextForMultiplierScp != null)
            {
                m_TextForMultiplierScp.Stop_Jump();
            }
            if (m_TextForMultiplierScpV != null)
            {
                m_TextForMultiplierScpV.Stop_Jump();
            }
            if (_freeGameLst != null)
            {
                foreach (var v in _freeGameLst)
                {
                    v.Kill(false);
                }
                _freeGameLst.Clear();
            }
        }
        #endregion

        #region Game Button Click
       

        /// <summary>
        /// Leaves the room: it calls GameManager.bfo for CashCove, opens PageManager.sn through
        /// PageManager.bax, and sends a back-to-lobby command with cmd 32 directly through
        /// NetWorkManager.
        /// </summary>
        internal void Back_ButtonClick()
        {
            Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_CashCove);

            PageManager.bax(PageManager.sn, false);

            CS_CMD_ROOM_BACKLOBBY info = new CS_CMD_ROOM_BACKLOBBY();
            info.cmd = 32;
            string tempJson = JsonUtility.ToJson(info);
            NetWorkManager.Send(tempJson, false);
        }

        /// <summary>
        /// The back button toggles the quit box, so a second press closes it. During the free game
        /// the seated player gets a tip instead of the box.
        /// </summary>
        internal void OnBackBuutonClick()
        {
            if (isMyPlayNow && curGameStatus == GameState.enGameState_In_SmallGame)
            {
                ShowTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_FREEGAME_LEAVE_LIMIT));
                return;
            }

            if (_gTuichuBox != null)
            {
                PageManager.bas(PageManager.zt());
                _gTuichuBox = null;
            }
            else
            {
                // The box answers through OnOfflineOk, which either leaves or clears _gTuichuBox.
                _gTuichuBox = PageManager.bax(PageManager.zt(), false);
                UIMessageBoxPage quitPageScript = _gTuichuBox.GetComponent<UIMessageBoxPage>();
                if (quitPageScript != null)
                {
                    quitPageScript.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL,
                        Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE),
                        Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BACKPAGE_BACK_MAKESURE),
                        OnOfflineOk);
                }
            }
        }

        internal void OnClickSpin()
        {
            OnSpinButtonClick();
        }

        /// <summary>
        /// One button with four meanings, chosen by reel status. When idle in the common game it
        /// starts a spin, locking the buttons only if a request was sent. Scrolling stops the
        /// reels, informs the server if this client is the player, and stops the multiplier in the
        /// free game. ScrollEnd stops with the special stop. Settlement cuts the animations and
        /// advances the reel helper. When idle in the free game it does nothing, because free spins
        /// come from Update.
        /// </summary>
        internal void OnSpinButtonClick()
        {
            if (m_ScrollWhirlScp.GetCurST() == UIGame18ScrollWhirlScp.enScrollWhirlingStatus.None &&
                curGameStatus == GameState.enGameState_In_CommonGame &&
                m_SpinButton.ButtonStatus != UIGame18SpinButton.enButtonStatus.CanNotClick)
            {
                if (SpinWheel())
                {
                    m_SpinButton.SetButtonStaus(UIGame18SpinButton.enButtonStatus.CanNotClick);
                    if (m_SpinButtonV != null)
                    {
                        m_SpinButtonV.SetButtonStaus(UIGame18SpinButton.enButtonStatus.CanNotClick);
                    }
                }
            }
            else if (m_ScrollWhirlScp.GetCurST() == UIGame18ScrollWhirlScp.enScrollWhirlingStatus.Scrolling)
            {
                if (m_ScrollWhirlScp != null)
                {
                    m_ScrollWhirlScp.StopWhirlScroll();
                }
                if (isMyPlayNow)
                {
                    SendStopScroll();
                }
                if (curGameStatus == GameState.enGameState_In_SmallGame)
                {
                    if (m_TextForMultiplierScp != null)
                    {
                        m_TextForMultiplierScp.Stop_Jump();
                    }
                    if (m_TextForMultiplierScpV != null)
                    {
                        m_TextForMultiplierScpV.Stop_Jump();
                    }
                }
            }
            else if (m_ScrollWhirlScp.GetCurST() == UIGame18ScrollWhirlScp.enScrollWhirlingStatus.ScrollEnd)
            {
                if (m_ScrollWhirlScp != null)
                {
                    m_ScrollWhirlScp.StopWhirlScrollSetSpe();
                }
            }
            else if (m_ScrollWhirlScp.GetCurST() == UIGame18ScrollWhirlScp.enScrollWhirlingStatus.Settlement)
            {
                if (m_FrameAniScp != null)
                {
                    m_FrameAniScp.StopAll();
                }
                if (m_FrameAniScpV != null)
                {
                    m_FrameAniScpV.StopAll();
                }
                if (m_ScrollWhirlScp != null)
                {
                    m_ScrollWhirlScp.SetGameStatus();
                }
            }
        }

        /// <summary>
        /// A long press in the common game copies the click status to both buttons and spins at
        /// once. Update and ScheduleNextAuto then keep spinning while LongStatus lasts. In other
        /// states the change is ignored, including the click status itself.
        /// </summary>
        internal void _SpinButtonChangeStatus(UIGame18SpinButton.enClickStatus curstatus)
        {
            if (_curGameStatus == GameState.enGameState_In_CommonGame)
            {

                if (m_SpinButton != null)
                {
                    m_SpinButton.SetClickStatus(curstatus);
                }
                if (m_SpinButtonV != null)
                {
                    m_SpinButtonV.SetClickStatus(curstatus);
                }

                if (curstatus == UIGame18SpinButton.enClickStatus.LongStatus)
                {
                    SpinWheel();
                }
            }
        }
            
        #endregion


        /// <summary>
        /// Set in Awake and cleared in OnDestroy; read through GetInstance.
        /// </summary>
        private static UIGame18Root _instance = null;

        internal static UIGame18Root GetInstance()
        {
            return _instance;
        }

        #region WLL
        /// <summary>
        /// Exposed as double, so the divisions of long totals by roomType use floating point.
        /// </summary>
        internal double roomType
        {
            get
            {
                return _roomType;
            }
        }


        /// <summary>
        /// Fade endpoints: transparent black hides backgrounds in ConvertGameStatus and the intro
        /// mask, and transparent white is the start or end of the ending crossfade.
        /// </summary>
        private Color _showColor = Color.white;
        private Color _hideBlackColor = new Color(0, 0, 0, 0);
        private Color _hideWhiteColor = new Color(1, 1, 1, 0);
        #endregion


        /// <summary>
        /// Settlement callback from the reel helper, with the round win in chip units. It rolls the
        /// win text to winCoins / roomType and clears IsOnGameing. In the common game with a
        /// pending free game it adds the win and starts the intro. Otherwise it queues the next
        /// auto spin and resyncs chips on a win. In the free game it starts the ending when no free
        /// spins remain, and otherwise queues the next free spin.
        /// </summary>
        internal void FreeGameReward(long winCoins, long rewardCoins)
        {
            m_GameTextScp.KillAllTweens();
            if (m_TextForMultiplierScp != null)
            {
                m_TextForMultiplierScp.Stop_Jump();
            }
            if (m_TextForMultiplierScpV != null)
            {
                m_TextForMultiplierScpV.Stop_Jump();
            }
            

            long tempCurBonus = winCoins;
            m_GameTextScp.PlayTotalWinRolling(oj.bhsx(tempCurBonus / roomType), 0f, false);
            IsOnGameing = false;
            if (_curGameStatus == GameState.enGameState_In_CommonGame)
            {
                if (_bIsFreeGameWill)
                {
                    // The win is added locally before the intro; the intro's SyncChipsFromServer
                    // later applies the stored server value.
                    if (m_PlayerInfoScp != null && tempCurBonus > 0)
                    {
                        m_PlayerInfoScp.AddChips(tempCurBonus);
                    }

                    // The intro starts with true, which sets _iFreeTimes to 1 and queues the first
                    // free spin when it ends.
                    StartFreeGameTriggerCor(true);


                }
                else
                {
                    // Without a free game the next auto or held spin is queued after the normal
                    // delay, and both panels show the current auto count.
                    ScheduleNextAuto(false);
                    m_GameButtonScp.Set_spin_button_model(_bIsAuto, _iAutoTimes, false);
                    if (m_GameButtonScpV != null)
                    {
                        m_GameButtonScpV.Set_spin_button_model(_bIsAuto, _iAutoTimes, false);


                    }
                    
                    if (m_PlayerInfoScp != null && tempCurBonus > 0)
                    {
                        m_PlayerInfoScp.SyncChipsFromServer(true);
                    }

                   

                }
                    
                if (_bKnickFromServerForGetoutAfterScroll)
                {
                    ShutDownNextGameSceneFromServer();
                }

            }
            else if (_curGameStatus == GameState.enGameState_In_SmallGame)
            {
                // Last free spin settled: the massive-win display is fixed at the round win, and
                // the ending coroutine takes over, including any deferred kick.
                if (_iFreeTimes <= 0)
                {
                    if (m_ScrollWhirlScp != null)
                    {
                        m_ScrollWhirlScp.FixBigWinRoot(tempCurBonus);
                    }
                
                    StartFreeWinCor();
                }
                else
                {
                    // Free spins remain, so the next one is queued after the normal delay;
                    // ScheduleNextAuto always queues in the free game.
                    ScheduleNextAuto(false);
                  

                    if (_bKnickFromServerForGetoutAfterScroll)
                    {
                        ShutDownNextGameSceneFromServer();
                    }


                }
            }
            else
            {
                // In any other state only a deferred kick is carried out.
                if (_bKnickFromServerForGetoutAfterScroll)
                {
                    ShutDownNextGameSceneFromServer();
                }

            }
        }

        /// <summary>
        /// Clears the win text of the round when the win animations are stopped.
        /// </summary>
        internal void ClearWinRoundNumber()
        {
            m_GameTextScp.SetSpecialWinText(string.Empty);
        }

        /// <summary>
        /// Plays the massive-win sound when the massive-win celebration is shown.
        /// </summary>
        internal void SetDBConeByMassive()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_WIN_MASSIVE));
        }

        /// <summary>
        /// True while a request sent to the server still waits for its reply (the resend timer runs).
        /// </summary>
        internal bool is_refresh_state()
        {
            return _fLocalResendOrRecetStartTime != -1;
        }

        /// <summary>
        /// Plays the massive-win sound only for a level string that parses to 0 through 4. Anything
        /// else, including text that is not a number, is ignored.
        /// </summary>
        internal void PlayMusicForMassive(string level)
        {
            int tempLeval = -1;
            if (int.TryParse(level,out tempLeval))
            {
                if (0 <= tempLeval && tempLeval <= 4)
                {
                    Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_WIN_MASSIVE));
                }
            }
            
        }
    }
}
