/*
 * Runs a five-reel bonus wheel that is drawn twice, once on the m_Scroll reels and once on the
 * m_ScrollV reels, which get the same sprites, timing and highlights. MyStart loads symbol tables
 * from LocManager and shows random icons. StartWhirlScroll, or StopWhirlScroll and ForceEndGame
 * for a short stop, refills every reel with random filler and runs a raise, roll, drop and rebound
 * tween chain per reel, each reel delayed by timeClip. Only the fifth horizontal reel ends in
 * DoThingsForWin, which starts a coroutine that animates the winning cells, flickers the pay lines
 * and may show a big-win panel before JudgeEndGame resets the status and raises onScrollWinEvent.
 * SetIconFakeData and SetCurWinData must supply the result grid and the wins before the reels
 * stop. Running tweens are tracked in _curTweenerList and _massiveWinTwLst so that ClearStaus can
 * kill them.
 */
namespace Lorvivio
{
    using System.Collections;
    using System.Collections.Generic;
    using DG.Tweening;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// MyStart has to run before any spin entry point, because the dictionaries, the tween lists
    /// and _rdmNum stay null until it does. OnEnable only touches the serialized reels and texts.
    /// </summary>
    internal sealed class UIGame18ScrollWhirlScp : MonoBehaviour
    {
        /// <summary>
        /// Raised with Scrolling when a spin starts, with Settlement when DoThingsForWin begins,
        /// and with None from JudgeEndGame. ScrollEnd is written by SetWhirlMove without raising
        /// this event.
        /// </summary>
        internal delegate void OnScrollStatusChangeHandler(enScrollWhirlingStatus status);
        /// <summary>
        /// JudgeEndGame invokes this with _lCurTotalWin passed in both argument positions.
        /// </summary>
        internal delegate void OnScrollWinHandler(long totalWin, long roundWin);
        /// <summary>
        /// The index is posX * 3 + posY, so cells are counted column by column: column 2, row 1
        /// gives 7. PlayFishAni hides the static reel icon only when this returns true.
        /// </summary>
        internal delegate bool OnPlayScrollAniHandler(int index, UIGame18FrameAnimation.ScrollType aniType);
        /// <summary>
        /// The same signature serves both playing and stopping. Every stop call here passes loop as
        /// false.
        /// </summary>
        internal delegate void OnPlaySoundHandler(SFXClipType sound, bool loop = false);

        /// <summary>
        /// OnDestroy nulls this and onScrollWinEvent. The other callbacks are left assigned.
        /// </summary>
        internal OnScrollStatusChangeHandler onScrollStatusChangeEvent;
        internal OnScrollWinHandler onScrollWinEvent;
        internal OnPlayScrollAniHandler onPlayScrollAniEvent;
        internal OnPlaySoundHandler onPlaySound;
        internal OnPlaySoundHandler onStopSound;
        /// <summary>
        /// Invoked near the end of the win coroutine, just before the reels are scaled back and the
        /// game is judged over.
        /// </summary>
        internal System.Action onStopFrameAniEvent;
        internal System.Action onScatterWinEvent;

        #region serialized field
        [Header("Resource")]
        [SerializeField] private Sprite[] m_BothScrollIcon;
        [Header("Scroll")]
        [SerializeField] private ScrollRect[] m_Scroll;
        [SerializeField] private ScrollRect[] m_ScrollV;

        [Header("Special Text for show win info")]
        [SerializeField] private Text m_SymbolWinText;
        [SerializeField] private Text m_FreeSpinText;
        [SerializeField] private Text m_GameStatusText;
        [SerializeField] private Text m_DefeatText;
        [SerializeField] private Text m_SymbolWinTextV;
        [SerializeField] private Text m_FreeSpinTextV;
        [SerializeField] private Text m_GameStatusTextV;
        [SerializeField] private Text m_DefeatTextV;

        [Header("Config")]
        [SerializeField] private float m_ItemScale = 1.0f;
        [SerializeField] private float m_ItemScaleV = 0.7f;

        [Header("Massive win")]
        [SerializeField] private GameObject m_MassiveWinRoot;
        [SerializeField] private Transform m_MassiveWinTopTextTF;
        [SerializeField] private Transform m_MassiveWinValueBgTF;
        [SerializeField] private Transform m_BigWinTopTextTF;
        [SerializeField] private UIGame18ImageNumberText m_MassiveWinValueText;
        [SerializeField] private Button m_MassiveOverButton;
        [SerializeField] private GameObject m_MassiveWinRootV;
        [SerializeField] private Transform m_MassiveWinTopTextTFV;
        [SerializeField] private Transform m_MassiveWinValueBgTFV;
        [SerializeField] private Transform m_BigWinTopTextTFV;
        [SerializeField] private UIGame18ImageNumberText m_MassiveWinValueTextV;
        [SerializeField] private Button m_MassiveOverButtonV;
        #endregion

        /// <summary>
        /// Numeric values are fixed explicitly. Listeners receive these values through
        /// onScrollStatusChangeEvent.
        /// </summary>
        internal enum enScrollWhirlingStatus
        {
            None = 0,
            Scrolling = 1,
            ScrollEnd = 2,
            Settlement = 3
        }
        /// <summary>
        /// Written by StartWhirlScroll, SetWhirlMove, DoThingsForWin and JudgeEndGame. Read by
        /// GetCurST and ScrollWhirlingStatus.
        /// </summary>
        private enScrollWhirlingStatus _enCurWhirlStatus;

        internal enScrollWhirlingStatus GetCurST()
        {
            return _enCurWhirlStatus;
        }
        /// <summary>
        /// Maps a symbol key to its icon data. Only mainWheelIconName and bitmapAliasName are
        /// filled, in MyStart.
        /// </summary>
        private Dictionary<string, symbolIcon> _symbolToIconDataDic;
        /// <summary>
        /// Maps a sprite name to a sprite. GetScrollIconByScatter resolves symbol, then icon name,
        /// then sprite through this table and _symbolToIconDataDic.
        /// </summary>
        private Dictionary<string, Sprite> _scrollIconDic;
        private struct symbolIcon
        {
            internal string mainWheelIconName;
            internal string luckyWheelIconName;
            internal string reelIconName1;
            internal string reelIconName2;
            internal string length;
            internal string width;
            internal string fixlength;
            internal string bitmapAliasName;
        }
        /// <summary>
        /// Remaining placements per symbol for each of the five reels, in the normal game
        /// (mainReel) and the free game (freeReel). InitialSymbolPool rebuilds it before every
        /// fill. FillScrollItems subtracts from it through the dictionary indexer. That works even
        /// though the value is a struct copy, because the copy still points to the same int arrays.
        /// </summary>
        private Dictionary<string, symbolPool> _symbolPoolDataDic;
        private struct symbolPool
        {
            internal int[] mainReel;
            internal int[] freeReel;
        }
        /// <summary>
        /// Symbol keys from LocManager. Random indices into this array choose the idle icons and
        /// the filler symbols.
        /// </summary>
        private string[] _symbolSortName;
        private System.Random _rdmNum;
        /// <summary>
        /// Result grid indexed [column, row]. The code reads columns 0 to 4 and rows 0 to 2.
        /// SetIconFakeData sets it, and DoThingsForWin does nothing while it is null.
        /// </summary>
        private string[,] _curWinSymbol = null;
        private CashCoveProto.winPayLine[] _curWinPayLineInfo = null;
        private long _lCurTotalWin = 0;
        private long _lCurRoundWin = 0;
        /// <summary>
        /// Free-game multiplier, clamped by SetCurWinData to the range 1 to 10.
        /// </summary>
        private int _iTimes = 1;

        /// <summary>
        /// Tween endpoints are normalized scroll positions and times are in seconds. raise0 to
        /// raise1 is the lift, roll0 to roll1 is one loop of the spin, and downAxisY is how far the
        /// content drops before it rebounds. Reels start timeClip seconds apart. Because these
        /// fields are public, Unity serializes them, so inspector values replace these defaults.
        /// </summary>
        public float raise0;
        public float raise1;
        public float roll0;
        public float roll1 = 1.0f;
        public float down0 = 1.0f;
        public float down1 = 1.1f;
        public float downAxisY = -120f;
        public float timeRaise;
        public float timeRoll = 2.5f;
        public float timeDown = 0.18f;
        public float timeRebound = 0.32f;
        public float timeClip = 0.5f;
        /// <summary>
        /// Number of roll loops that StartWhirlMove and StopWhirlMove spread over timeRoll plus the
        /// reel's delay. With the defaults, reel 0 loops every 2.5 / 3, about 0.83 seconds.
        /// </summary>
        public int quanshu = 3;
        /// <summary>
        /// _eachWhirlTime is a full spin's time budget. StartWhirlScroll caps the timestamp lag at
        /// _eachWhirlTime + 5 * _eachDelayTime, which is 6 + 5 * 0.4 = 8 with the defaults.
        /// </summary>
        public float _eachWhirlTime = 6.0f;
        public float _eachDelayTime = 0.4f;
        /// <summary>
        /// One flicker scales over _cubeFlickerTime, holds the frame for _cubeFlickerTimeDelay,
        /// then scales back. The whole pay-line cycle repeats _cubeFlickerTimes times.
        /// </summary>
        private float _cubeFlickerTime = 0.02f;
        private float _cubeFlickerTimeDelay = 0.7f;
        private int _cubeFlickerTimes = 3;
        /// <summary>
        /// Symbol keys for the fish, scatter and wind signs, filled in MyStart. The win coroutine
        /// compares pay-line symbols against them.
        /// </summary>
        private string _sGoldenFish = string.Empty;
        private string _sGreenFish = string.Empty;
        private string _sBlueFish = string.Empty;
        private string _sPurpleFish = string.Empty;
        private string _sScatter = string.Empty;
        private string _sWind = string.Empty;
        /// <summary>
        /// Every reel-motion tween and flicker tween is added here so ClearStaus can kill them
        /// together. Completed reel tweens remove themselves.
        /// </summary>
        private List<Tweener> _curTweenerList;
        private Coroutine _doThingsForWinCor;
        /// <summary>
        /// Big-win panel tweens. They are kept apart from the reel tweens so the panel can be
        /// skipped or hidden without stopping the reels.
        /// </summary>
        private List<Tweener> _massiveWinTwLst;
        /// <summary>
        /// These defaults are replaced by localized strings at the end of MyStart. The {0}, {1} and
        /// {2} slots are filled by ShowDefeatTex and ShowWinInfo.
        /// </summary>
        private string _whrilingStatusText = "Playing 243 ways with a bet multiplier of {0}...";
        private string _whrilingOverText = "Game Over";
        private string _whrilingLuckText = "Good Luck";
        private string _whrilingSymbolThreeText = "Symbol_Win Pays {0} x {1} x {2}";
        private string _whrilingSymbolTwoText = "Symbol_Win Pays {0} x {1}";
        private string _whrilingSpinText = "Free Spin Pays {0}";
        private string _whrilingStartText = "PRESS BUTTON TO START THE BONUS!";
        private string _whrilingStartFreeText = "WAIT FOR FREE GAME START!";
        /// <summary>
        /// Reset to 0 at the start of each spin.
        /// </summary>
        private int _iWindCount;

        internal void MyStart()
        {
            _enCurWhirlStatus = enScrollWhirlingStatus.None;

            //initial val
            int seed = System.BitConverter.ToInt32(System.Guid.NewGuid().ToByteArray(), 0);
            // _rdmNum drives the idle icons, the filler counts, the filler symbols and the run
            // lengths.
            _rdmNum = new System.Random(seed);
            _symbolSortName = Singleton<LocManager>.GetInstance().GetCashcoveReelSignShorthand();
            _symbolToIconDataDic = new Dictionary<string, symbolIcon>();
            _symbolPoolDataDic = new Dictionary<string, symbolPool>();
            _scrollIconDic = new Dictionary<string, Sprite>();
            _curTweenerList = new List<Tweener>();
            _massiveWinTwLst = new List<Tweener>();

            //load data
            CashcoveReelSign gameVals1StartNum = CashcoveReelSign.KEY_GOLDENFISH;
            // Each sign is read by adding i to KEY_GOLDENFISH, so the signs must form an unbroken
            // run of enum values. tmpInfo[0] is the key, [1] the wheel icon name and [2] the
            // alias. An entry that throws, such as a short array or a duplicate key, is logged and
            // skipped.
            int gameVals1Cnt = Singleton<LocManager>.GetInstance().GetCashcoveReelSignAmount();
            for (int i = 0; i < gameVals1Cnt; i++)
            {
                try
                {
                    symbolIcon tmpSymbolIcon = new symbolIcon();
                    string[] tmpInfo = Singleton<LocManager>.GetInstance().FetchCashcoveReelSignInfo((CashcoveReelSign)((int)gameVals1StartNum + i));
                    tmpSymbolIcon.mainWheelIconName = tmpInfo[1];
                    tmpSymbolIcon.bitmapAliasName = tmpInfo[2];
                    _symbolToIconDataDic.Add(tmpInfo[0], tmpSymbolIcon);
                }
                catch (System.Exception ex)
                {
                    Debug.LogError("Load data error. " + i + " " + ex.Message);
                }
            }

            for (int i = 0; i < m_BothScrollIcon.Length; i++)
            {
                _scrollIconDic.Add(m_BothScrollIcon[i].name, m_BothScrollIcon[i]);
            }

            // Fifteen indices fill five reels with three slots each. Reel r uses entries 3r to 3r
            // + 2, so reel 2 takes entries 6, 7 and 8. Both layouts reuse the same indices so they
            // show identical idle icons.
            int[] tmpStr = new int[15];
            for (int i = 0; i < 15; i++)
            {
                tmpStr[i] = _rdmNum.Next(0, _symbolSortName.Length);
            }

            SetScrollBothIcon(m_Scroll[0], GetScrollIconByScatter(_symbolSortName[tmpStr[0]]), GetScrollIconByScatter(_symbolSortName[tmpStr[1]]), GetScrollIconByScatter(_symbolSortName[tmpStr[2]]), false);
            SetScrollBothIcon(m_Scroll[1], GetScrollIconByScatter(_symbolSortName[tmpStr[3]]), GetScrollIconByScatter(_symbolSortName[tmpStr[4]]), GetScrollIconByScatter(_symbolSortName[tmpStr[5]]), false);
            SetScrollBothIcon(m_Scroll[2], GetScrollIconByScatter(_symbolSortName[tmpStr[6]]), GetScrollIconByScatter(_symbolSortName[tmpStr[7]]), GetScrollIconByScatter(_symbolSortName[tmpStr[8]]), false);
            SetScrollBothIcon(m_Scroll[3], GetScrollIconByScatter(_symbolSortName[tmpStr[9]]), GetScrollIconByScatter(_symbolSortName[tmpStr[10]]), GetScrollIconByScatter(_symbolSortName[tmpStr[11]]), false);
            SetScrollBothIcon(m_Scroll[4], GetScrollIconByScatter(_symbolSortName[tmpStr[12]]), GetScrollIconByScatter(_symbolSortName[tmpStr[13]]), GetScrollIconByScatter(_symbolSortName[tmpStr[14]]), false);

            SetScrollBothIcon(m_ScrollV[0], GetScrollIconByScatter(_symbolSortName[tmpStr[0]]), GetScrollIconByScatter(_symbolSortName[tmpStr[1]]), GetScrollIconByScatter(_symbolSortName[tmpStr[2]]), false);
            SetScrollBothIcon(m_ScrollV[1], GetScrollIconByScatter(_symbolSortName[tmpStr[3]]), GetScrollIconByScatter(_symbolSortName[tmpStr[4]]), GetScrollIconByScatter(_symbolSortName[tmpStr[5]]), false);
            SetScrollBothIcon(m_ScrollV[2], GetScrollIconByScatter(_symbolSortName[tmpStr[6]]), GetScrollIconByScatter(_symbolSortName[tmpStr[7]]), GetScrollIconByScatter(_symbolSortName[tmpStr[8]]), false);
            SetScrollBothIcon(m_ScrollV[3], GetScrollIconByScatter(_symbolSortName[tmpStr[9]]), GetScrollIconByScatter(_symbolSortName[tmpStr[10]]), GetScrollIconByScatter(_symbolSortName[tmpStr[11]]), false);
            SetScrollBothIcon(m_ScrollV[4], GetScrollIconByScatter(_symbolSortName[tmpStr[12]]), GetScrollIconByScatter(_symbolSortName[tmpStr[13]]), GetScrollIconByScatter(_symbolSortName[tmpStr[14]]), false);

            // Each call takes element 0 of a sign's info, the same symbol key used as the
            // dictionary key above.
            _sGoldenFish = Singleton<LocManager>.GetInstance().FetchCashcoveReelSignInfo(CashcoveReelSign.KEY_GOLDENFISH)[0];
            _sGreenFish = Singleton<LocManager>.GetInstance().FetchCashcoveReelSignInfo(CashcoveReelSign.KEY_GREENFISH)[0];
            _sBlueFish = Singleton<LocManager>.GetInstance().FetchCashcoveReelSignInfo(CashcoveReelSign.KEY_BLUEFISH)[0];
            _sPurpleFish = Singleton<LocManager>.GetInstance().FetchCashcoveReelSignInfo(CashcoveReelSign.KEY_PURPLEFISH)[0];
            _sScatter = Singleton<LocManager>.GetInstance().FetchCashcoveReelSignInfo(CashcoveReelSign.KEY_SCATTER)[0];
            _sWind = Singleton<LocManager>.GetInstance().FetchCashcoveReelSignInfo(CashcoveReelSign.KEY_WIND)[0];

            // Both skip buttons call the same handler. OnDestroy removes the listeners again.
            if (m_MassiveOverButton != null)
            {
                m_MassiveOverButton.onClick.AddListener(SkipMassiveWinAnimation);
            }
            if (m_MassiveOverButtonV != null)
            {
                m_MassiveOverButtonV.onClick.AddListener(SkipMassiveWinAnimation);
            }

            // load langs.
            _whrilingStatusText = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_LORVIVIO_TEXT_WHIRL_STATUS);
            _whrilingOverText = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_LORVIVIO_TEXT_WHIRL_OVER);
            _whrilingLuckText = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_LORVIVIO_TEXT_WHIRL_LUCK);
            _whrilingSymbolThreeText = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_LORVIVIO_TEXT_WHIRL_SYMBOL_THREE);
            _whrilingSymbolTwoText = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_LORVIVIO_TEXT_WHIRL_SYMBOL_TWO);
            _whrilingSpinText = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_LORVIVIO_TEXT_WHIRL_SPINE);
            _whrilingStartText = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_LORVIVIO_TEXT_WHIRL_START);
            _whrilingStartFreeText = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_LORVIVIO_TEXT_WHIRL_START_FREE);
        }

        private void OnEnable()
        {
            // Runs on each enable, which can be before MyStart. It resets the reel scale, the reel
            // position, the idle prompt and the panel visibility.
            ScaleBackScrollItem();
        }

        private void OnDestroy()
        {
            if (m_MassiveOverButton != null)
            {
                m_MassiveOverButton.onClick.RemoveListener(SkipMassiveWinAnimation);
            }
            if (m_MassiveOverButtonV != null)
            {
                m_MassiveOverButtonV.onClick.RemoveListener(SkipMassiveWinAnimation);
            }
            onScrollStatusChangeEvent = null;
            onScrollWinEvent = null;
        }

        /// <summary>
        /// Flickers one result cell: it scales the icon and shows the cell frame, then after
        /// _cubeFlickerTimeDelay scales again, sets the scale directly and hides the frame. Only
        /// the first tween is returned to the caller.
        /// </summary>
        private Tweener DoCubeFlickerInScroll(int indexOfScroll, int indexOfIcon, ScrollRect scroll, float iScaleTo)
        {
            Tweener kill_flick = null;
            // The child index is childCount - 3 + indexOfIcon, one of the last three children,
            // which are the result slots. With 30 children, row 0 is 27 and row 2 is 29. The count
            // always comes from m_Scroll, even when scroll is a V reel.
            int indexOfItem = Mathf.Clamp(m_Scroll[indexOfScroll].content.childCount - 2 + indexOfIcon - 1, 0, scroll.content.childCount);
            Transform iconItemTF = scroll.content.GetChild(indexOfItem);
            Transform icon = iconItemTF.GetChild(0);
            Image frame = iconItemTF.GetComponent<Image>();
            // Scaling to the same iScaleTo the icon already has gives a timed step rather than a
            // visible pulse. The visible change is the frame being switched on and off.
            kill_flick = icon.DOScale(iScaleTo, _cubeFlickerTime).OnStart(delegate
            {
                if (frame != null)
                {
                    frame.enabled = true;
                }
            }).OnComplete(delegate
            {
                icon.DOScale(iScaleTo, _cubeFlickerTime).OnComplete(delegate
                {
                    icon.localScale = new Vector3(iScaleTo, iScaleTo, iScaleTo);
                    if (frame != null)
                    {
                        frame.enabled = false;
                    }
                }).SetDelay(_cubeFlickerTimeDelay);
            });
            return kill_flick;
        }

        /// <summary>
        /// Starts a spin. The status is raised first, then every reel is refilled with random
        /// filler, then all ten reels are put in motion.
        /// </summary>
        internal void StartWhirlScroll(long timeStamp)
        {
            _enCurWhirlStatus = enScrollWhirlingStatus.Scrolling;
            if (onScrollStatusChangeEvent != null)
            {
                onScrollStatusChangeEvent(_enCurWhirlStatus);
            }

            ClearScrollOldData();
            // tDifference is the server timestamp minus the caller's, clamped to 0 through 8 with
            // the defaults. For example, 1002 minus 1000 gives 2. A positive lag shortens or skips
            // the early motion of reels whose delay it has already passed.
            long serverTimeStamp = UIGame18Root.GetInstance().LastBounsHorizontalShuGuanScrollTimestamp;
            float tDifference = serverTimeStamp - timeStamp;
            float waittime = _eachWhirlTime + 5 * _eachDelayTime;
            tDifference = Mathf.Clamp(tDifference, 0, waittime);
            if (onPlaySound != null)
            {
                onPlaySound(SFXClipType.CASHCOVE_WHIRL_START, true);
            }
            ShowDefeatTex();
            _iWindCount = 0;
            // Reels start with delays of 0, 0.5, 1, 1.5 and 2 times timeClip. Only the last
            // horizontal reel carries DoThingsForWin, so settlement runs once, after the reel that
            // stops last.
            StartWhirlMove(m_Scroll[0], tDifference, 0.0f * timeClip);
            StartWhirlMove(m_Scroll[1], tDifference, 1 * timeClip);
            StartWhirlMove(m_Scroll[2], tDifference, 2 * timeClip);
            StartWhirlMove(m_Scroll[3], tDifference, 3 * timeClip);
            StartWhirlMove(m_Scroll[4], tDifference, 4 * timeClip, DoThingsForWin);

            StartWhirlMove(m_ScrollV[0], tDifference, 0.0f * timeClip);
            StartWhirlMove(m_ScrollV[1], tDifference, 1 * timeClip);
            StartWhirlMove(m_ScrollV[2], tDifference, 2 * timeClip);
            StartWhirlMove(m_ScrollV[3], tDifference, 3 * timeClip);
            StartWhirlMove(m_ScrollV[4], tDifference, 4 * timeClip);
        }

        /// <summary>
        /// The pool must be rebuilt before filling, because FillScrollByProbability consumes the
        /// counts as it places symbols.
        /// </summary>
        private void ClearScrollOldData()
        {
            InitialSymbolPool();
            FillScrollByProbability(0, ReelType.KEY_REEL1);
            FillScrollByProbability(1, ReelType.KEY_REEL2);
            FillScrollByProbability(2, ReelType.KEY_REEL3);
            FillScrollByProbability(3, ReelType.KEY_REEL4);
            FillScrollByProbability(4, ReelType.KEY_REEL5);
            // Rescales the reels and clears any win highlight left from the previous spin.
            ScaleBackScrollItem();
        }

        /// <summary>
        /// Stores the wins for the coming settlement. times is clamped to 1 through 10, so 0
        /// becomes 1 and 15 becomes 10.
        /// </summary>
        internal void SetCurWinData(CashCoveProto.winPayLine[] winPayLineInfo, long totalWin, long roundWin, int times)
        {
            _curWinPayLineInfo = winPayLineInfo;
            _lCurTotalWin = totalWin;
            _lCurRoundWin = roundWin;
            _iTimes = Mathf.Clamp(times, 1, 10);
        }

        /// <summary>
        /// A static method group, so List.ForEach can kill every tween in a list.
        /// </summary>
        private static void DOTweenerKill(Tweener twr)
        {
            twr.Kill();
        }

        /// <summary>
        /// Final drop and rebound. downPos is the drop duration in seconds and downTime is the time
        /// budget left. The content moves by downAxisY from its current Y, then returns, then snaps
        /// to zero before stopCallbackAct runs.
        /// </summary>
        private void SetWhirlMove(ScrollRect scroll, float downPos, float downTime, TweenCallback stopCallbackAct = null)
        {
            if (scroll == m_Scroll[0] && downPos >= 0)
            {
                if (onPlaySound != null)
                {
                    onPlaySound(SFXClipType.CASHCOVE_WHIRL_END, false);
                }
            }

            // Marks the reel as ending. Unlike the other status changes, this one is not announced
            // to listeners.
            _enCurWhirlStatus = enScrollWhirlingStatus.ScrollEnd;

            float axisY = scroll.content.anchoredPosition.y;
            float eva_eachownPos = axisY + downAxisY;
            Tweener doMoveTwr = null;
            doMoveTwr = scroll.content.DOAnchorPosY(eva_eachownPos, downPos, false).SetEase(Ease.OutCubic).OnComplete(delegate
            {
                // Rebound duration: after timeDown is subtracted, it is timeRebound, or
                // timeRebound minus the leftover when less than timeRebound remains, or 0 when
                // nothing remains. From StopWhirlMove, 0.5 - 0.18 = 0.32, which gives the full
                // 0.32 rebound.
                downTime -= timeDown;
                downPos = downTime < timeRebound ? (timeRebound - downTime) : timeRebound;
                downPos = downTime <= 0 ? 0 : downPos;
                if (_curTweenerList.Contains(doMoveTwr))
                {
                    _curTweenerList.Remove(doMoveTwr);
                }
                Tweener reboundTwr = null;
                reboundTwr = scroll.content.DOAnchorPosY(axisY, downPos, false).SetEase(Ease.OutCubic).OnComplete(delegate
                {
                    // The reset to position zero keeps the result slots aligned for the next
                    // flicker or fill.
                    scroll.verticalNormalizedPosition = 0;
                    scroll.content.anchoredPosition = Vector2.zero;
                    if (_curTweenerList.Contains(reboundTwr))
                    {
                        _curTweenerList.Remove(reboundTwr);
                    }
                    if (stopCallbackAct != null)
                    {
                        stopCallbackAct();
                    }
                });
                // The rebound tween is tracked only after it is created inside the drop tween's
                // callback. Each phase removes itself from the list when it completes.
                _curTweenerList.Add(reboundTwr);
            });
            _curTweenerList.Add(doMoveTwr);
        }

        /// <summary>
        /// Stops every spin and win sound and the win coroutine, kills all tracked tweens in both
        /// lists, clears the root's round number, and kills any tween whose id is this object's
        /// name. Reel sprites and positions are not changed here.
        /// </summary>
        internal void ClearStaus()
        {
            if (onStopSound != null)
            {
                onStopSound(SFXClipType.CASHCOVE_WHIRL_START, false);
                onStopSound(SFXClipType.CASHCOVE_WHIRL_END, false);
                onStopSound(SFXClipType.CASHCOVE_WIN_MASSIVE, false);
                onStopSound(SFXClipType.CASHCOVE_WIN_FISH, false);
                onStopSound(SFXClipType.CASHCOVE_WIN_LINE, false);
            }
            if (_doThingsForWinCor != null)
                StopCoroutine(_doThingsForWinCor);

            _curTweenerList.ForEach(DOTweenerKill);
            _curTweenerList.Clear();

            _massiveWinTwLst.ForEach(DOTweenerKill);
            _massiveWinTwLst.Clear();

            UIGame18Root.GetInstance().ClearWinRoundNumber();
            DOTween.Kill(gameObject.name);
        }

        /// <summary>
        /// Jumps the big-win panel to its final state. Tweens are killed, scales are set to one,
        /// the background rotation is reset, and both value texts show _lCurRoundWin as adjusted by
        /// FixSpeRoot or FixBigWinRoot. Both skip buttons call this.
        /// </summary>
        internal void SkipMassiveWinAnimation()
        {
            _massiveWinTwLst.ForEach(DOTweenerKill);
            _massiveWinTwLst.Clear();
            m_BigWinTopTextTF.localScale = Vector3.one;
            m_BigWinTopTextTFV.localScale = Vector3.one;
            m_MassiveWinTopTextTF.localScale = Vector3.one;
            m_MassiveWinTopTextTFV.localScale = Vector3.one;
            m_MassiveWinValueText.transform.localScale = Vector3.one;
            m_MassiveWinValueTextV.transform.localScale = Vector3.one;
            m_MassiveWinValueBgTF.localRotation = Quaternion.Euler(0, 0, 0);
            m_MassiveWinValueBgTFV.localRotation = Quaternion.Euler(0, 0, 0);
            m_MassiveWinValueText.text = _lCurRoundWin.ToString();
            m_MassiveWinValueTextV.text = _lCurRoundWin.ToString();
        }

        /// <summary>
        /// Kills the panel tweens and hides both panel roots, without snapping the panel values
        /// first.
        /// </summary>
        internal void HideMassiveWin()
        {
            _massiveWinTwLst.ForEach(DOTweenerKill);
            _massiveWinTwLst.Clear();
            m_MassiveWinRoot.SetActive(false);
            m_MassiveWinRootV.SetActive(false);
        }

        /// <summary>
        /// Writes the first three reel items, indices 0 to 2, unlike SetScrollBothIcon, which
        /// writes the last three. With this, a refilled reel starts on the previous result. A reel
        /// with fewer than three items is logged with itemCnt still at 0.
        /// </summary>
        private void ResetScrollIcons(ScrollRect scroll, Sprite iconSptA, Sprite iconSptB, Sprite iconSptC, bool isUseOtherType = false)
        {
            int itemCnt = 0;
            try
            {
                UIGame18ScrollWhirlItem[] items = scroll.content.GetComponentsInChildren<UIGame18ScrollWhirlItem>();
                scroll.verticalNormalizedPosition = 0;
                scroll.content.anchoredPosition = Vector2.zero;
                items[0].sprite = iconSptA;
                items[1].sprite = iconSptB;
                items[2].sprite = iconSptC;
            }
            catch (System.Exception ex)
            {
                Debug.Log(ex.Message + " " + itemCnt + " " + scroll.name);
            }
        }

        /// <summary>
        /// Shows the massive-win variant of the panel. The win is divided by the root's roomType
        /// and passed through oj.bhsx, then kept in _lCurRoundWin for a later skip. Every tween
        /// goes into _massiveWinTwLst, which is cleared first so earlier panel tweens stop.
        /// </summary>
        internal void FixSpeRoot(long roundWin)
        {
            if (m_MassiveWinRoot == null)
            {
                return;
            }
            roundWin = oj.bhsx(roundWin / UIGame18Root.GetInstance().roomType);
            _lCurRoundWin = roundWin;

            m_MassiveWinRoot.SetActive(true);
            m_MassiveWinRootV.SetActive(true);

            _massiveWinTwLst.ForEach(DOTweenerKill);
            _massiveWinTwLst.Clear();

            m_BigWinTopTextTF.gameObject.SetActive(false);
            m_BigWinTopTextTFV.gameObject.SetActive(false);
            m_MassiveWinTopTextTF.gameObject.SetActive(true);
            m_MassiveWinTopTextTFV.gameObject.SetActive(true);
            if (m_MassiveWinTopTextTF != null)
            {
                m_MassiveWinTopTextTF.localScale = Vector3.one * 0.5f;
                // A yoyo tween with three loops goes 0.5 to 1, back to 0.5, then to 1, so the text
                // ends at full size.
                _massiveWinTwLst.Add(m_MassiveWinTopTextTF.DOScale(1f, oj.ccd).SetLoops(3, LoopType.Yoyo));

                m_MassiveWinTopTextTFV.localScale = Vector3.one * 0.5f;
                _massiveWinTwLst.Add(m_MassiveWinTopTextTFV.DOScale(1f, oj.ccd).SetLoops(3, LoopType.Yoyo));
            }
            if (m_MassiveWinValueText != null)
            {
                // The oj.bhss tween animates the number display from 0 to roundWin while the
                // display scales up from zero.
                _massiveWinTwLst.Add(oj.bhss(m_MassiveWinValueText, 0, roundWin, oj.cce));
                m_MassiveWinValueText.transform.localScale = Vector3.zero;
                _massiveWinTwLst.Add(m_MassiveWinValueText.transform.DOScale(1f, oj.ccf));

                _massiveWinTwLst.Add(oj.bhss(m_MassiveWinValueTextV, 0, roundWin, oj.cce));
                m_MassiveWinValueTextV.transform.localScale = Vector3.zero;
                _massiveWinTwLst.Add(m_MassiveWinValueTextV.transform.DOScale(1f, oj.ccf));
            }
            if (m_MassiveWinValueBgTF != null)
            {
                m_MassiveWinValueBgTF.localRotation = Quaternion.Euler(0, 0, 0);
                // The background turns to 180 degrees three times at a constant speed, starting
                // from an angle reset to 0.
                _massiveWinTwLst.Add(m_MassiveWinValueBgTF.DOLocalRotate(new Vector3(0, 0, 180), oj.ccg, RotateMode.Fast).SetLoops(3).SetEase(Ease.Linear));
                m_MassiveWinValueBgTFV.localRotation = Quaternion.Euler(0, 0, 0);
                _massiveWinTwLst.Add(m_MassiveWinValueBgTFV.DOLocalRotate(new Vector3(0, 0, 180), oj.ccg, RotateMode.Fast).SetLoops(3).SetEase(Ease.Linear));
            }

            UIGame18Root.GetInstance().SetDBConeByMassive();
        }

        /// <summary>
        /// Same sequence as FixSpeRoot, except that the big-win top text is shown and the
        /// massive-win top text is hidden.
        /// </summary>
        internal void FixBigWinRoot(long roundWin)
        {
            if (m_MassiveWinRoot == null)
            {
                return;
            }
            roundWin = oj.bhsx(roundWin / UIGame18Root.GetInstance().roomType);
            _lCurRoundWin = roundWin;
            m_MassiveWinRoot.SetActive(true);
            m_MassiveWinRootV.SetActive(true);
            _massiveWinTwLst.ForEach(DOTweenerKill);
            _massiveWinTwLst.Clear();
            m_BigWinTopTextTF.gameObject.SetActive(true);
            m_BigWinTopTextTFV.gameObject.SetActive(true);
            m_MassiveWinTopTextTF.gameObject.SetActive(false);
            m_MassiveWinTopTextTFV.gameObject.SetActive(false);
            if (m_BigWinTopTextTF != null)
            {
                m_BigWinTopTextTF.localScale = Vector3.one * 0.5f;
                _massiveWinTwLst.Add(m_BigWinTopTextTF.DOScale(1f, oj.ccd).SetLoops(3, LoopType.Yoyo));
                m_BigWinTopTextTFV.localScale = Vector3.one * 0.5f;
                _massiveWinTwLst.Add(m_BigWinTopTextTFV.DOScale(1f, oj.ccd).SetLoops(3, LoopType.Yoyo));
            }
            if (m_MassiveWinValueText != null)
            {
                _massiveWinTwLst.Add(oj.bhss(m_MassiveWinValueText, 0, roundWin, oj.cce));
                m_MassiveWinValueText.transform.localScale = Vector3.zero;
                _massiveWinTwLst.Add(m_MassiveWinValueText.transform.DOScale(1f, oj.ccf));
                _massiveWinTwLst.Add(oj.bhss(m_MassiveWinValueTextV, 0, roundWin, oj.cce));
                m_MassiveWinValueTextV.transform.localScale = Vector3.zero;
                _massiveWinTwLst.Add(m_MassiveWinValueTextV.transform.DOScale(1f, oj.ccf));
            }
            if (m_MassiveWinValueBgTF != null)
            {
                m_MassiveWinValueBgTF.localRotation = Quaternion.Euler(0, 0, 0);
                _massiveWinTwLst.Add(m_MassiveWinValueBgTF.DOLocalRotate(new Vector3(0, 0, 180), oj.ccg, RotateMode.Fast).SetLoops(3).SetEase(Ease.Linear));
                m_MassiveWinValueBgTFV.localRotation = Quaternion.Euler(0, 0, 0);
                _massiveWinTwLst.Add(m_MassiveWinValueBgTFV.DOLocalRotate(new Vector3(0, 0, 180), oj.ccg, RotateMode.Fast).SetLoops(3).SetEase(Ease.Linear));
            }
            UIGame18Root.GetInstance().SetDBConeByMassive();
        }

        private void ScaleBackScrollItem()
        {
            // Restores the idle look of both layouts: base scale, visible result icons, and
            // content at the rest position.
            for (int i = 0; i < m_Scroll.Length; i++)
            {
                if (m_Scroll[i] != null)
                {
                    // The first three children of each reel go back to the layout's base scale.
                    // The three visible result slots show their symbol again.
                    m_Scroll[i].content.GetChild(0).localScale = new Vector3(m_ItemScale, m_ItemScale, m_ItemScale);
                    m_Scroll[i].content.GetChild(1).localScale = new Vector3(m_ItemScale, m_ItemScale, m_ItemScale);
                    m_Scroll[i].content.GetChild(2).localScale = new Vector3(m_ItemScale, m_ItemScale, m_ItemScale);
                    // Without includeInactive, hidden filler is skipped, so the last three entries
                    // found are the result slots that PlayRockFishAni may have hidden.
                    UIGame18ScrollWhirlItem[] tmpItems = m_Scroll[i].content.GetComponentsInChildren<UIGame18ScrollWhirlItem>();
                    if (tmpItems != null)
                    {
                        tmpItems[tmpItems.Length - 1].ShowImage();
                        tmpItems[tmpItems.Length - 2].ShowImage();
                        tmpItems[tmpItems.Length - 3].ShowImage();
                    }
                    // Setting both the normalized position and the anchored position makes sure
                    // the content rests at zero.
                    m_Scroll[i].verticalNormalizedPosition = 0;
                    m_Scroll[i].content.anchoredPosition = Vector2.zero;
                }
            }
            for (int i = 0; i < m_ScrollV.Length; i++)
            {
                if (m_ScrollV[i] != null)
                {
                    m_ScrollV[i].content.GetChild(0).localScale = new Vector3(m_ItemScaleV, m_ItemScaleV, m_ItemScaleV);
                    m_ScrollV[i].content.GetChild(1).localScale = new Vector3(m_ItemScaleV, m_ItemScaleV, m_ItemScaleV);
                    m_ScrollV[i].content.GetChild(2).localScale = new Vector3(m_ItemScaleV, m_ItemScaleV, m_ItemScaleV);
                    UIGame18ScrollWhirlItem[] tmpItems = m_ScrollV[i].content.GetComponentsInChildren<UIGame18ScrollWhirlItem>();
                    if (tmpItems != null)
                    {
                        tmpItems[tmpItems.Length - 1].ShowImage();
                        tmpItems[tmpItems.Length - 2].ShowImage();
                        tmpItems[tmpItems.Length - 3].ShowImage();
                    }
                    m_ScrollV[i].verticalNormalizedPosition = 0;
                    m_ScrollV[i].content.anchoredPosition = Vector2.zero;
                }
            }
            // Replaces the spin texts with the start prompt and hides both big-win panels.
            ShowDefeatTexPay();
            if (m_MassiveWinRoot != null)
            {
                m_MassiveWinRoot.SetActive(false);
            }
            if (m_MassiveWinRootV != null)
            {
                m_MassiveWinRootV.SetActive(false);
            }
        }

        /// <summary>
        /// Performs the same steps as StopWhirlScroll: it clears everything, then runs the short
        /// stop sequence on all reels.
        /// </summary>
        internal void ForceEndGame()
        {
            ClearStaus();
            StopWhirlMove(m_Scroll[0], 0.0f * timeClip);
            StopWhirlMove(m_Scroll[1], 1 * timeClip);
            StopWhirlMove(m_Scroll[2], 2 * timeClip);
            StopWhirlMove(m_Scroll[3], 3 * timeClip);
            StopWhirlMove(m_Scroll[4], 4 * timeClip, DoThingsForWin);

            StopWhirlMove(m_ScrollV[0], 0.0f * timeClip);
            StopWhirlMove(m_ScrollV[1], 1 * timeClip);
            StopWhirlMove(m_ScrollV[2], 2 * timeClip);
            StopWhirlMove(m_ScrollV[3], 3 * timeClip);
            StopWhirlMove(m_ScrollV[4], 4 * timeClip);
        }

        /// <summary>
        /// Static method group for reversing each combination list in place with ForEach.
        /// </summary>
        private static void MyReverse(List<int> arr)
        {
            arr.Reverse();
        }

        /// <summary>
        /// Expands one pay line into every combination of winning rows across consecutive columns.
        /// Columns are grouped first, then combinations are built backward from the highest column
        /// and reversed, so element k is the row in column k. Example: (0,0), (1,1), (1,2) and
        /// (2,2) become [0,1,2] and [0,2,2].
        /// </summary>
        private List<List<int>> GetSameItemIndex(CashCoveProto.SymbolInfo[] sameInSymbol)
        {
            List<List<int>> retV = new List<List<int>>();
            Dictionary<int, List<int>> indexDics = new Dictionary<int, List<int>>();
            if (sameInSymbol != null)
            {
                int lenSptIcon = sameInSymbol.Length;
                for (int i = 0; i < lenSptIcon; i++)
                {
                    if (!indexDics.ContainsKey(sameInSymbol[i].posX))
                    {
                        indexDics.Add(sameInSymbol[i].posX, new List<int>());
                    }

                    indexDics[sameInSymbol[i].posX].Add(sameInSymbol[i].posY);
                }
            }

            List<List<int>> tmpList = new List<List<int>>();
            List<List<int>> newList = new List<List<int>>();

            List<int> tmpArr = new List<int>();
            // The highest column is taken as key count minus one, so the keys must be 0 to n-1
            // with no gap. A null or empty list throws KeyNotFoundException at this lookup.
            int iMaxLvSameItem = indexDics.Keys.Count - 1;
            for (int i = 0; i < indexDics[iMaxLvSameItem].Count; i++)
            {
                tmpArr = new List<int>();
                tmpArr.Add(indexDics[iMaxLvSameItem][i]);
                newList.Add(tmpArr);
            }

            iMaxLvSameItem--;
            // For each lower column, every existing combination is copied once per row in that
            // column. For example, with 1, 2 and 1 rows the result has 2 combinations.
            for (; iMaxLvSameItem >= 0; iMaxLvSameItem--)
            {
                tmpList = new List<List<int>>();
                for (int i = 0; i < indexDics[iMaxLvSameItem].Count; i++)
                {
                    for (int j = 0; j < newList.Count; j++)
                    {
                        tmpArr = new List<int>();
                        newList[j].ForEach(delegate (int obj)
                        {
                            tmpArr.Add(obj);
                        });
                        tmpArr.Add(indexDics[iMaxLvSameItem][i]);
                        tmpList.Add(tmpArr);
                    }
                }
                newList = tmpList;
            }

            retV = newList;

            retV.ForEach(MyReverse);
            return retV;
        }

        /// <summary>
        /// The win coroutine. It animates the winning symbol cells and the scatter cells, picks a
        /// win sound or the massive panel, flickers the pay lines, waits out any remaining panel
        /// time, then resets the reels and ends the game. DoThingsForWin starts it only when pay
        /// lines exist.
        /// </summary>
        private IEnumerator doThingsForWin()
        {
            int[] winLines = new int[_curWinPayLineInfo.Length];
            // Elements 0 to 4 count the fish and wind symbols per column on the current line, and
            // element 5 is the line total. winSpineSymbol2 marks every cell on any line that
            // should play a symbol animation.
            int[] winSpineSymbol = new int[6];
            bool[,] winSpineSymbol2 = new bool[5, 3];
            bool bHasFish = false;
            int lBestWinLine = 0;
            List<CashCoveProto.SymbolInfo> lstScatterSymbol = new List<CashCoveProto.SymbolInfo>();
            for (int i = 0; i < _curWinPayLineInfo.Length; i++)
            {
                foreach (CashCoveProto.SymbolInfo symbolInfo in _curWinPayLineInfo[i].symbolList)
                {
                    if (symbolInfo.Symbol.Equals(_sWind) || symbolInfo.Symbol.Equals(_sGoldenFish) || symbolInfo.Symbol.Equals(_sPurpleFish) || symbolInfo.Symbol.Equals(_sGreenFish) || symbolInfo.Symbol.Equals(_sBlueFish))
                    {
                        winSpineSymbol[symbolInfo.posX]++;
                        winSpineSymbol[5]++;
                        winSpineSymbol2[symbolInfo.posX, symbolInfo.posY] = true;
                        bHasFish = true;
                    }
                    else if (symbolInfo.Symbol.Equals(_sScatter))
                    {
                        //scatter
                        lstScatterSymbol.Add(symbolInfo);
                    }
                }
                // A line's value is the product of its nonzero column counts, its number of ways.
                // Counts of 1, 2 and 1 give 2, and a line with none gives 0. The counts are zeroed
                // for the next line, and lBestWinLine keeps the highest winScore among lines that
                // have symbols.
                if (winSpineSymbol[5] == 0)
                {
                    winLines[i] = 0;
                }
                else
                {
                    winLines[i] = 1;
                    for (int j = 0; j < winSpineSymbol.Length - 1; j++)
                    {
                        if (winSpineSymbol[j] > 0)
                            winLines[i] *= winSpineSymbol[j];
                        winSpineSymbol[j] = 0;
                    }
                    winSpineSymbol[5] = 0;
                    lBestWinLine = Mathf.Max(lBestWinLine, _curWinPayLineInfo[i].winScore);
                }
            }

            //rockfish
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    if (winSpineSymbol2[i, j])
                    {
                        PlayFishAni(i, j);
                    }
                }
            }
            //scatter
            if (lstScatterSymbol.Count >= 3)
            {
                foreach (CashCoveProto.SymbolInfo symbolInfo in lstScatterSymbol)
                {
                    if (onPlayScrollAniEvent != null)
                    {
                        onPlayScrollAniEvent(symbolInfo.posX * 3 + symbolInfo.posY, UIGame18FrameAnimation.ScrollType.Television);
                    }
                }
            }

            float defDelay = 0;
            // The massive panel needs the round win and the best line to both reach their oj
            // thresholds, and needs the panel to exist. Otherwise a fish sound plays when any fish
            // or wind won, else the line sound.
            if (_lCurRoundWin >= oj.cca && lBestWinLine >= oj.ccb && m_MassiveWinRoot != null)
            {
                if (onPlaySound != null)
                {
                    onPlaySound(SFXClipType.CASHCOVE_WIN_MASSIVE, false);
                }
                FixSpeRoot(_lCurRoundWin);
                defDelay = oj.ccc;
            }
            else if (bHasFish)
            {
                if (onPlaySound != null)
                {
                    onPlaySound(SFXClipType.CASHCOVE_WIN_FISH, false);
                }
            }
            else if (onPlaySound != null)
            {
                onPlaySound(SFXClipType.CASHCOVE_WIN_LINE, false);
            }
            // The combinations are computed up front, one list per line, so each flicker pass
            // reuses them.
            if (_curWinPayLineInfo != null && _curWinPayLineInfo.Length > 0)
            {
                List<List<int>>[] sameItems = new List<List<int>>[_curWinPayLineInfo.Length];
                for (int i = 0; i < _curWinPayLineInfo.Length; i++)
                {
                    sameItems[i] = GetSameItemIndex(_curWinPayLineInfo[i].symbolList);
                }

                List<List<int>> listFlickerCubeIndex = null;
                int boxToX = 0;
                int boxToY = 0;
                int cntFlicker = 0;
                // Each pass shows lines in order, capped at oj.cbz lines. For each combination,
                // its cells flicker in both layouts, then the coroutine waits one second.
                for (cntFlicker = 0; cntFlicker < _cubeFlickerTimes; cntFlicker++)
                {
                    for (int i = 0; i < _curWinPayLineInfo.Length && i < oj.cbz; i++)
                    {
                        ShowWinInfo(_curWinPayLineInfo[i].winScore, winLines[i], _iTimes);
                        listFlickerCubeIndex = sameItems[i];

                        if (listFlickerCubeIndex.Count > 0)
                        {
                            for (int j = 0; j < listFlickerCubeIndex.Count; j++)
                            {
                                for (int k = 0; k < listFlickerCubeIndex[j].Count; k++)
                                {
                                    // Because each combination is reversed, its position k is the
                                    // column and its value is the row.
                                    boxToX = k;
                                    boxToY = listFlickerCubeIndex[j][k];
                                    _curTweenerList.Add(DoCubeFlickerInScroll(boxToX, boxToY, m_Scroll[boxToX], m_ItemScale));
                                    _curTweenerList.Add(DoCubeFlickerInScroll(boxToX, boxToY, m_ScrollV[boxToX], m_ItemScaleV));
                                }

                                yield return new WaitForSeconds(1);
                                // Every second spent flickering is deducted, so after the loop
                                // only the unused part of the panel time is waited out.
                                defDelay -= 1;
                            }
                        }
                    }
                }
            }
            // After the remaining time, the panel is snapped to its final values and hidden. With
            // no massive win, defDelay starts at 0 and this is skipped.
            if (defDelay > 0)
            {
                yield return new WaitForSeconds(defDelay);
                SkipMassiveWinAnimation();
                m_MassiveWinRoot.SetActive(false);
                m_MassiveWinRootV.SetActive(false);
            }
            // Ends the frame animations before ScaleBackScrollItem shows the static icons again.
            if (onStopFrameAniEvent != null)
            {
                onStopFrameAniEvent();
            }
            ScaleBackScrollItem();
            JudgeEndGame();
        }

        /// <summary>
        /// Ends the round immediately by delegating to EndGameDirectly.
        /// </summary>
        internal void SetGameStatus()
        {
            EndGameDirectly();
        }

        internal void StopWhirlScrollSetSpe()
        {
        }

        /// <summary>
        /// Stops all sounds, tweens and the coroutine, then restores the idle reels. No end-of-game
        /// callbacks are raised.
        /// </summary>
        internal void ClearAndResetScroll()
        {
            ClearStaus();
            ScaleBackScrollItem();
        }

        /// <summary>
        /// Same as ClearAndResetScroll, followed by JudgeEndGame, so the None status and the win
        /// callback still fire.
        /// </summary>
        private void EndGameDirectly()
        {
            ClearAndResetScroll();
            JudgeEndGame();
        }

        /// <summary>
        /// Stores the grid as _curWinSymbol for FillLastSymbol, PlayFishAni and the DoThingsForWin
        /// gate. It also writes column i into the first three items of reel i in both layouts.
        /// itemY stays 0, so rows 0 to 2 are read.
        /// </summary>
        internal void SetIconFakeData(string[,] _Cloumn)
        {
            int itemX = 0;
            int itemY = 0;
            _curWinSymbol = _Cloumn;
            for (int i = 0; i < m_Scroll.Length; i++)
            {
                ResetScrollIcons(m_Scroll[i], GetScrollIconByScatter(_Cloumn[itemX, itemY]), GetScrollIconByScatter(_Cloumn[itemX, itemY + 1]), GetScrollIconByScatter(_Cloumn[itemX, itemY + 2]), false);
                ResetScrollIcons(m_ScrollV[i], GetScrollIconByScatter(_Cloumn[itemX, itemY]), GetScrollIconByScatter(_Cloumn[itemX, itemY + 1]), GetScrollIconByScatter(_Cloumn[itemX, itemY + 2]), false);
                itemX++;
            }
        }

        /// <summary>
        /// Copies the stored result grid into the last three items of every reel in both layouts.
        /// The first reel's roll end calls it, so all reels receive their results at once. If the
        /// grid is smaller than the reel count, the column reached is logged.
        /// </summary>
        private void FillLastSymbol()
        {
            if (_curWinSymbol == null)
            {
                return;
            }
            int itemX = 0;
            int itemY = 0;
            try
            {
                for (int i = 0; i < m_Scroll.Length; i++)
                {
                    SetScrollBothIcon(m_Scroll[i], GetScrollIconByScatter(_curWinSymbol[itemX, itemY]), GetScrollIconByScatter(_curWinSymbol[itemX, itemY + 1]), GetScrollIconByScatter(_curWinSymbol[itemX, itemY + 2]), false);
                    SetScrollBothIcon(m_ScrollV[i], GetScrollIconByScatter(_curWinSymbol[itemX, itemY]), GetScrollIconByScatter(_curWinSymbol[itemX, itemY + 1]), GetScrollIconByScatter(_curWinSymbol[itemX, itemY + 2]), false);
                    itemX++;
                }
            }
            catch (System.Exception ex)
            {
                Debug.Log(itemX.ToString() + "  " + ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the placement counts from LocManager for each symbol. Reel index 0 to 4 maps to
        /// mMainReel1 to mMainReel5 and mFreeReel1 to mFreeReel5. A duplicate symbol in the pool
        /// throws on Add.
        /// </summary>
        private void InitialSymbolPool()
        {
            _symbolPoolDataDic.Clear();
            FenbeNex.CashCove_SymbolPoolItem[] poolItems = Singleton<LocManager>.GetInstance().GetCashcoveSymbolPool();
            if (poolItems != null)
            {
                for (int i = 0; i < poolItems.Length; i++)
                {
                    symbolPool t;
                    t = new symbolPool();
                    t.mainReel = new int[5];
                    t.mainReel[0] = poolItems[i].mMainReel1;
                    t.mainReel[1] = poolItems[i].mMainReel2;
                    t.mainReel[2] = poolItems[i].mMainReel3;
                    t.mainReel[3] = poolItems[i].mMainReel4;
                    t.mainReel[4] = poolItems[i].mMainReel5;
                    t.freeReel = new int[5];
                    t.freeReel[0] = poolItems[i].mFreeReel1;
                    t.freeReel[1] = poolItems[i].mFreeReel2;
                    t.freeReel[2] = poolItems[i].mFreeReel3;
                    t.freeReel[3] = poolItems[i].mFreeReel4;
                    t.freeReel[4] = poolItems[i].mFreeReel5;
                    _symbolPoolDataDic.Add(poolItems[i].mSymbol, t);
                }
            }
            else
            {
                Debug.LogError("Get symbol pool error !!!!!");
            }
        }

        /// <summary>
        /// Sets the last three active items, the result slots. With 30 items found, these are 27,
        /// 28 and 29. Any failure is logged with the item count and the reel name.
        /// </summary>
        private void SetScrollBothIcon(ScrollRect scroll, Sprite iconSptA, Sprite iconSptB, Sprite iconSptC, bool isUseOtherType = false)
        {
            int itemCnt = 0;
            try
            {
                UIGame18ScrollWhirlItem[] items = scroll.content.GetComponentsInChildren<UIGame18ScrollWhirlItem>();
                itemCnt = items.Length;
                scroll.verticalNormalizedPosition = 0;
                scroll.content.anchoredPosition = Vector2.zero;
                items[itemCnt - 3].sprite = iconSptA;
                items[itemCnt - 2].sprite = iconSptB;
                items[itemCnt - 1].sprite = iconSptC;
            }
            catch (System.Exception ex)
            {
                Debug.Log(ex.Message + " " + itemCnt + " " + scroll.name);
            }
        }

        /// <summary>
        /// Returns the alias for a symbol, or an empty string if the symbol is unknown.
        /// </summary>
        internal string GetIconNameBySymbol(string symbol)
        {
            string strIconName = string.Empty;
            if (_symbolToIconDataDic.ContainsKey(symbol))
            {
                strIconName = _symbolToIconDataDic[symbol].bitmapAliasName;
            }
            return strIconName;
        }

        #region fill Icon event.
        /// <summary>
        /// Prepares one reel in both layouts. It draws a filler count, makes sure count + 6 items
        /// exist, then fills items 3 up to count + 2. For example, a count of 20 needs 26 items and
        /// fills indices 3 to 22. Items 0 to 2 keep the start icons and the last three stay as
        /// result slots.
        /// </summary>
        private void FillScrollByProbability(int scrollIndex, ReelType _iKey)
        {
            FenbeNex.CashCove_ReelProbabilityItem tIt = Singleton<LocManager>.GetInstance().GetCashcoveReelProbability(_iKey);
            if (tIt != null)
            {
                UIGame18ScrollWhirlItem[] tItems = m_Scroll[scrollIndex].content.GetComponentsInChildren<UIGame18ScrollWhirlItem>(true);
                UIGame18ScrollWhirlItem[] tItemsV = m_ScrollV[scrollIndex].content.GetComponentsInChildren<UIGame18ScrollWhirlItem>(true);
                if (tItems == null)
                {
                    Debug.LogError("get reel child error !!!!!!!!! " + m_Scroll[scrollIndex].name);
                    return;
                }

                int itemCnt = GetScrollItemCountByProbability(tIt);
                // -1 means the random draw fell into no probability band on every try, so the reel
                // is left as it is.
                if (itemCnt == -1)
                {
                    Debug.LogError("will child count error");
                    return;
                }
                itemCnt = itemCnt + 6;
                CreateScrlItem(ref tItems, itemCnt);
                CreateScrlItem(ref tItemsV, itemCnt);
                itemCnt = itemCnt - 3;
                FillScrollItems(tItems, tItemsV, itemCnt, tIt, _iKey);

                // This loop hides items between the filled range and the last three. It uses the
                // array CreateScrlItem handed back, grown to the needed count.
                for (int i = itemCnt; i < tItems.Length - 3; i++)
                {
                    tItems[i].gameObject.SetActive(false);
                }
            }
        }
        #endregion

        /// <summary>
        /// Picks a filler count from three cumulative bands on a 0 to 99 draw. With probabilities
        /// 0.5, 0.3 and 0.1, the bands are 0 to 49, 50 to 79 and 80 to 89, so a draw of 85 gives
        /// mFakeSymbol2. A draw of 90 or higher retries, up to oj.cci times, then returns -1.
        /// </summary>
        private int GetScrollItemCountByProbability(FenbeNex.CashCove_ReelProbabilityItem tIt)
        {
            int realC = -1;
            for (int i = 0; i < oj.cci; i++)
            {
                int ranK = _rdmNum.Next(0, 100);
                float proVal0 = tIt.mProbability0 * 100;
                float proVal1 = (tIt.mProbability0 + tIt.mProbability1) * 100;
                float proVal2 = (tIt.mProbability0 + tIt.mProbability1 + tIt.mProbability2) * 100;
                if (0 <= ranK && ranK < proVal0)
                {
                    realC = tIt.mFakeSymbol0;
                    break;
                }
                else if (proVal0 <= ranK && ranK < proVal1)
                {
                    realC = tIt.mFakeSymbol1;
                    break;
                }
                else if (proVal1 <= ranK && ranK < proVal2)
                {
                    realC = tIt.mFakeSymbol2;
                    break;
                }
                else
                {
                    realC = -1;
                }
            }
            return realC;
        }

        /// <summary>
        /// Resolves a symbol to its sprite through the wheel icon name. Both handled game states
        /// use mainWheelIconName. A null or empty symbol returns null. Any name with no matching
        /// sprite is logged and returns null.
        /// </summary>
        private Sprite GetScrollIconByScatter(string symbol)
        {
            if (string.IsNullOrEmpty(symbol))
            {
                return null;
            }
            string sptName = string.Empty;
            if (_symbolToIconDataDic.ContainsKey(symbol))
            {
                switch (UIGame18Root.GetInstance().curGameStatus)
                {
                    case Evrolia.GameState.enGameState_Init:
                    case Evrolia.GameState.enGameState_In_CommonGame:
                        sptName = _symbolToIconDataDic[symbol].mainWheelIconName;
                        break;
                    case Evrolia.GameState.enGameState_In_SmallGame:
                        sptName = _symbolToIconDataDic[symbol].mainWheelIconName;
                        break;
                    default:
                        Debug.LogError("error to load get symbol icon at unuseful scene !!!!");
                        break;
                }
            }
            if (_scrollIconDic.ContainsKey(sptName))
            {
                return _scrollIconDic[sptName];
            }
            else
            {
                Debug.Log("sptname " + sptName + " is null!!!!!!!!!" + symbol);
                return null;
            }
        }

        /// <summary>
        /// Fills the win texts for one pay line. tmpMul is betCount * lineCount / 25, truncated, so
        /// 2 * 25 / 25 gives 2. The payout shown is lineWin * times * tmpMul, for example 40 * 3 *
        /// 2 = 240. Outside the small game, the multiplier is left out of the text and the status
        /// shows the game-over text.
        /// </summary>
        internal void ShowWinInfo(long lineWin, int itemCount, int times)
        {
            // Here times is clamped to 0 through 10, while SetCurWinData clamps its stored copy to
            // 1 through 10.
            times = Mathf.Clamp(times, 0, 10);
            if (m_DefeatText != null)
            {
                m_DefeatText.text = string.Empty;
            }
            if (m_DefeatTextV != null)
            {
                m_DefeatTextV.text = string.Empty;
            }
            string winNowText = string.Empty;
            string winLuckText = string.Empty;
            long betPerLine = 0;
            int tmpMul = (int)(UIGame18Root.GetInstance().betCount * UIGame18Root.GetInstance().lineCount / 25f);
            if (UIGame18Root.GetInstance().curGameStatus != Evrolia.GameState.enGameState_In_SmallGame)
            {
                winNowText = string.Format(_whrilingSymbolTwoText, lineWin.ToString(), tmpMul.ToString());

                winLuckText = _whrilingOverText;
            }
            else
            {
                winNowText = string.Format(_whrilingSymbolThreeText, lineWin.ToString(), tmpMul.ToString(), times.ToString());
                winLuckText = string.Empty;
            }
            betPerLine = lineWin * times * tmpMul;

            if (m_SymbolWinText != null)
            {
                m_SymbolWinText.text = winNowText;
            }
            if (m_SymbolWinTextV != null)
            {
                m_SymbolWinTextV.text = winNowText;
            }
            if (m_FreeSpinText != null)
            {
                m_FreeSpinText.text = string.Format(_whrilingSpinText, betPerLine);
            }
            if (m_FreeSpinTextV != null)
            {
                m_FreeSpinTextV.text = string.Format(_whrilingSpinText, betPerLine);
            }
            if (m_GameStatusText != null)
            {
                m_GameStatusText.text = winLuckText;
            }
            if (m_GameStatusTextV != null)
            {
                m_GameStatusTextV.text = winLuckText;
            }
        }

        /// <summary>
        /// Kills every running tween and sound, then gives each reel a short stop. The reels are
        /// delayed by 0 to 4 times timeClip, and the last horizontal reel triggers DoThingsForWin.
        /// </summary>
        internal void StopWhirlScroll()
        {
            ClearStaus();
            StopWhirlMove(m_Scroll[0], 0.0f * timeClip);
            StopWhirlMove(m_Scroll[1], 1 * timeClip);
            StopWhirlMove(m_Scroll[2], 2 * timeClip);
            StopWhirlMove(m_Scroll[3], 3 * timeClip);
            StopWhirlMove(m_Scroll[4], 4 * timeClip, DoThingsForWin);

            StopWhirlMove(m_ScrollV[0], 0.0f * timeClip);
            StopWhirlMove(m_ScrollV[1], 1 * timeClip);
            StopWhirlMove(m_ScrollV[2], 2 * timeClip);
            StopWhirlMove(m_ScrollV[3], 3 * timeClip);
            StopWhirlMove(m_ScrollV[4], 4 * timeClip);
        }

        /// <summary>
        /// Grows the reel to itemCnt items by cloning the first item under the same parent. The
        /// clones get unit scale and zero rotation and are placed at sibling index 4, before the
        /// result slots. An array already large enough is left as it is. For example, 20 items and
        /// a need for 26 gives 6 clones.
        /// </summary>
        private void CreateScrlItem(ref UIGame18ScrollWhirlItem[] tItems, int itemCnt)
        {
            if (itemCnt > tItems.Length)
            {
                UIGame18ScrollWhirlItem[] tmpArr = new UIGame18ScrollWhirlItem[itemCnt];
                tItems.CopyTo(tmpArr, 0);

                for (int i = tItems.Length; i < itemCnt; i++)
                {
                    GameObject itemGo = tmpArr[0].gameObject;
                    GameObject tmpGo = Object.Instantiate(itemGo, itemGo.transform.parent);
                    tmpGo.transform.localScale = Vector3.one;
                    tmpGo.transform.rotation = Quaternion.Euler(Vector3.zero);
                    tmpGo.transform.SetSiblingIndex(4);
                    tmpArr[i] = tmpGo.GetComponent<UIGame18ScrollWhirlItem>();
                }

                // The grown array goes back to the caller through the ref parameter, read again
                // from the content so it follows the children's order, the result slots last.
                tItems = tmpArr[0].transform.parent.GetComponentsInChildren<UIGame18ScrollWhirlItem>(true);
            }
        }

        /// <summary>
        /// Texts shown while the reels spin: the win texts are cleared, the status shows the
        /// good-luck text, and the other text shows the multiplier. The multiplier is truncated to
        /// an integer, so 3 * 25 / 25 shows 3.
        /// </summary>
        internal void ShowDefeatTex()
        {
            if (m_SymbolWinText != null)
            {
                m_SymbolWinText.text = string.Empty;
            }
            if (m_SymbolWinTextV != null)
            {
                m_SymbolWinTextV.text = string.Empty;
            }
            if (m_FreeSpinText != null)
            {
                m_FreeSpinText.text = string.Empty;
            }
            if (m_FreeSpinTextV != null)
            {
                m_FreeSpinTextV.text = string.Empty;
            }
            if (m_GameStatusText != null)
            {
                m_GameStatusText.text = _whrilingLuckText;
            }
            if (m_GameStatusTextV != null)
            {
                m_GameStatusTextV.text = _whrilingLuckText;
            }
            float ShowLineCount = (int)(UIGame18Root.GetInstance().betCount * UIGame18Root.GetInstance().lineCount / 25f);
            if (m_DefeatText != null)
            {
                m_DefeatText.text = string.Format(_whrilingStatusText, ShowLineCount);
            }
            if (m_DefeatTextV != null)
            {
                m_DefeatTextV.text = string.Format(_whrilingStatusText, ShowLineCount);
            }
        }

        /// <summary>
        /// Idle prompt. Outside the small game it shows the start text. In the small game it shows
        /// the free-game wait text, or nothing once freeTimes is 0.
        /// </summary>
        internal void ShowDefeatTexPay()
        {
            if (m_SymbolWinText != null)
            {
                m_SymbolWinText.text = string.Empty;
            }
            if (m_SymbolWinTextV != null)
            {
                m_SymbolWinTextV.text = string.Empty;
            }
            if (m_FreeSpinText != null)
            {
                m_FreeSpinText.text = string.Empty;
            }
            if (m_FreeSpinTextV != null)
            {
                m_FreeSpinTextV.text = string.Empty;
            }
            if (m_GameStatusText != null)
            {
                m_GameStatusText.text = string.Empty;
            }
            if (m_GameStatusTextV != null)
            {
                m_GameStatusTextV.text = string.Empty;
            }
            string opInfo = string.Empty;
            if (UIGame18Root.GetInstance().curGameStatus != Evrolia.GameState.enGameState_In_SmallGame)
            {
                opInfo = _whrilingStartText;
            }
            else
            {
                opInfo = UIGame18Root.GetInstance().freeTimes == 0 ? string.Empty : _whrilingStartFreeText;
            }
            if (m_DefeatText != null)
            {
                m_DefeatText.text = opInfo;
            }
            if (m_DefeatTextV != null)
            {
                m_DefeatTextV.text = opInfo;
            }
        }

        #region Rock rish Ani event.
        /// <summary>
        /// Starts the frame animation for one result cell, at index 3 * column + row, so column 3,
        /// row 2 gives 11. The cell's symbol comes from _curWinSymbol and is compared against each
        /// sign's key. The static icon is hidden only when the listener reports that the animation
        /// started.
        /// </summary>
        private void PlayFishAni(int indexOfScroll, int indexOfIcon)
        {
            int aniIndex = 3 * indexOfScroll + indexOfIcon;
            string curSymbol = _curWinSymbol[indexOfScroll, indexOfIcon];
            if (curSymbol.Equals(Singleton<LocManager>.GetInstance().FetchCashcoveReelSignInfo(CashcoveReelSign.KEY_GOLDENFISH)[0]))
            {
                if (onPlayScrollAniEvent(aniIndex, UIGame18FrameAnimation.ScrollType.GoldnFish))
                {
                    PlayRockFishAni(indexOfScroll, indexOfIcon);
                }
            }
            else if (curSymbol.Equals(Singleton<LocManager>.GetInstance().FetchCashcoveReelSignInfo(CashcoveReelSign.KEY_PURPLEFISH)[0]))
            {
                if (onPlayScrollAniEvent(aniIndex, UIGame18FrameAnimation.ScrollType.GreenFish))
                {
                    PlayRockFishAni(indexOfScroll, indexOfIcon);
                }
            }
            else if (curSymbol.Equals(Singleton<LocManager>.GetInstance().FetchCashcoveReelSignInfo(CashcoveReelSign.KEY_BLUEFISH)[0]))
            {
                if (onPlayScrollAniEvent(aniIndex, UIGame18FrameAnimation.ScrollType.BlueFish))
                {
                    PlayRockFishAni(indexOfScroll, indexOfIcon);
                }
            }
            else if (curSymbol.Equals(Singleton<LocManager>.GetInstance().FetchCashcoveReelSignInfo(CashcoveReelSign.KEY_GREENFISH)[0]))
            {
                if (onPlayScrollAniEvent(aniIndex, UIGame18FrameAnimation.ScrollType.PurpleFish))
                {
                    PlayRockFishAni(indexOfScroll, indexOfIcon);
                }
            }
            else if (curSymbol.Equals(Singleton<LocManager>.GetInstance().FetchCashcoveReelSignInfo(CashcoveReelSign.KEY_SCATTER)[0]))
            {
                if (onPlayScrollAniEvent(aniIndex, UIGame18FrameAnimation.ScrollType.Television))
                {
                    PlayRockFishAni(indexOfScroll, indexOfIcon);
                }
            }
            else if (curSymbol.Equals(Singleton<LocManager>.GetInstance().FetchCashcoveReelSignInfo(CashcoveReelSign.KEY_WIND)[0]) && onPlayScrollAniEvent(aniIndex, UIGame18FrameAnimation.ScrollType.MoveText))
            {
                PlayRockFishAni(indexOfScroll, indexOfIcon);
            }
        }

        /// <summary>
        /// Plays the rock fish animation.
        /// </summary>
        /// <param name="indexOfScroll">Index of scroll.</param>
        /// <param name="indexOfIcon">Index of icon.</param>
        void PlayRockFishAni(int indexOfScroll, int indexOfIcon)
        {
            try
            {
                ScrollRect tmpScroll = m_Scroll[indexOfScroll];
                UIGame18ScrollWhirlItem[] tmpItem = tmpScroll.content.GetComponentsInChildren<UIGame18ScrollWhirlItem>();

                // Length - 3 + indexOfIcon selects the result slot among the active items. With 30
                // active items, row 1 is item 28. The V reel is handled the same way.
                tmpItem[tmpItem.Length - 3 + indexOfIcon].HideImage();

                tmpScroll = m_ScrollV[indexOfScroll];
                tmpItem = tmpScroll.content.GetComponentsInChildren<UIGame18ScrollWhirlItem>();

                tmpItem[tmpItem.Length - 3 + indexOfIcon].HideImage();
            }
            catch (System.Exception ex)
            {
                Debug.Log("Hide spcial count error!!!!!!!" + ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Runs one reel through the raise, roll and drop phases for StartWhirlScroll. waittime is
        /// the timestamp lag and curRunTime is the reel's delay. whirlDurTime is a budget that each
        /// phase subtracts from. A full spin starts with 6 seconds; with a lag, a short budget of
        /// 0.4 seconds or less is used instead.
        /// </summary>
        private void StartWhirlMove(ScrollRect scroll, float waittime, float curRunTime, TweenCallback stopCallbackAct = null)
        {
            float restTime = waittime - curRunTime;
            float whirlDurTime = 0f;

            if (restTime > 0)
            {
                // A lag larger than the reel's delay shrinks the budget. For example, a lag of 2
                // on reel 0 gives clamp(0.4 - 2, 0, 0.4) = 0, so every phase after it runs with
                // zero duration and the reel lands at once.
                whirlDurTime = Mathf.Clamp((_eachDelayTime - restTime), 0f, _eachDelayTime);
            }
            else
            {
                whirlDurTime = _eachWhirlTime;
            }

            Tweener doMoveTwr = null;
            // Raise duration is timeRaise, shortened when the budget is smaller, and 0 when the
            // budget is empty. With timeRaise at its default of 0, the raise takes no time.
            float duTime = whirlDurTime < timeRaise ? (timeRaise - whirlDurTime) : timeRaise;
            duTime = whirlDurTime <= 0 ? 0 : duTime;
            doMoveTwr = DOTween.To(settar =>
            {
                scroll.verticalNormalizedPosition = settar;
            }, raise0, raise1, duTime).SetEase(Ease.InOutCubic).OnComplete(delegate
            {
                if (_curTweenerList.Contains(doMoveTwr))
                {
                    _curTweenerList.Remove(doMoveTwr);
                }
                whirlDurTime -= timeRaise;
                float lastTime = (timeRoll) + curRunTime;
                // The roll length is timeRoll plus the reel's delay, split into quanshu loops. For
                // reel 0 with the defaults, that is 2.5 seconds in 3 loops of about 0.83 seconds.
                // Later reels roll longer, so they stop later.
                float eachWhirlTime = (lastTime) / quanshu;
                duTime = whirlDurTime < lastTime ? (lastTime - whirlDurTime) : lastTime;
                duTime = whirlDurTime <= 0 ? 0 : duTime;
                // The loop count rounds up: ceil(2.5 / 0.833) = 3 loops for a full budget.
                int roundTime = Mathf.CeilToInt(duTime / eachWhirlTime);
                scroll.verticalNormalizedPosition = raise1;
                Tweener rollTwr = null;
                rollTwr = DOTween.To(settar =>
                {
                    scroll.verticalNormalizedPosition = settar;
                }, roll0, roll1, eachWhirlTime).SetEase(Ease.Linear).SetLoops(roundTime).OnComplete(delegate
                {
                    if (_curTweenerList.Contains(rollTwr))
                    {
                        _curTweenerList.Remove(rollTwr);
                    }
                    // After the roll, a full 6 second budget has 3.5 left, so the drop gets the
                    // full timeDown of 0.18.
                    whirlDurTime -= lastTime;
                    duTime = whirlDurTime < timeDown ? (timeDown - whirlDurTime) : timeDown;
                    duTime = whirlDurTime <= 0 ? 0 : duTime;
                    // Only the first horizontal reel stops the spin sound and loads the result
                    // sprites into every reel. It rolls the shortest time, so the results are in
                    // place before any reel drops.
                    if (scroll == m_Scroll[0])
                    {
                        if (onStopSound != null)
                        {
                            onStopSound(SFXClipType.CASHCOVE_WHIRL_START, false);
                        }
                        FillLastSymbol();
                    }
                    scroll.verticalNormalizedPosition = 0;

                    SetWhirlMove(scroll, duTime, (whirlDurTime), stopCallbackAct);

                });
                _curTweenerList.Add(rollTwr);
            });
            _curTweenerList.Add(doMoveTwr);
        }

        /// <summary>
        /// Short stop used by StopWhirlScroll and ForceEndGame. The reel finishes one loop of the
        /// roll, loads the results through reel 0, then drops and rebounds at their standard times.
        /// stopTime is the reel's delay.
        /// </summary>
        private void StopWhirlMove(ScrollRect scroll, float stopTime, TweenCallback stopCallbackAct = null)
        {
            // The loop time is (timeRoll + stopTime) / quanshu. For reel 3, that is (2.5 + 1.5) /
            // 3, about 1.33 seconds.
            float eachWhirlTime = (timeRoll + stopTime) / quanshu;
            float curPos = scroll.verticalNormalizedPosition;
            // The factor of 0 makes toEndTime 0, so the catch-up tween completes at once and
            // restTime equals stopTime.
            float toEndTime = (1f - curPos) * eachWhirlTime * 0f;
            Tweener toEndTwr = null;
            toEndTwr = DOTween.To(settar =>
            {
                scroll.verticalNormalizedPosition = settar;
            }, curPos, roll1, toEndTime).SetEase(Ease.Linear).OnComplete(delegate
            {
                if (_curTweenerList.Contains(toEndTwr))
                {
                    _curTweenerList.Remove(toEndTwr);
                }
                toEndTwr = null;
                float restTime = stopTime - toEndTime;
                restTime = restTime <= 0 ? 0 : restTime;
                int roundTime = 1;
                // A single loop is cut down to the reel's delay when that delay is shorter. Reel 0
                // has a delay of 0, so it rolls instantly, while reel 3 keeps its 1.33 seconds.
                if (restTime < eachWhirlTime)
                {
                    eachWhirlTime = restTime;
                }
                Tweener rollTwr = null;
                rollTwr = DOTween.To(settar =>
                {
                    scroll.verticalNormalizedPosition = settar;
                }, roll0, roll1, eachWhirlTime).SetEase(Ease.Linear).SetLoops(roundTime).OnComplete(delegate
                {
                    if (_curTweenerList.Contains(rollTwr))
                    {
                        _curTweenerList.Remove(rollTwr);
                    }
                    rollTwr = null;
                    scroll.verticalNormalizedPosition = 0;
                    if (scroll == m_Scroll[0])
                    {
                        FillLastSymbol();
                    }
                    restTime = timeDown;
                    // Passing timeDown + timeRebound leaves exactly timeRebound after the drop, so
                    // the rebound always gets its full length.
                    SetWhirlMove(scroll, restTime, timeDown + timeRebound, stopCallbackAct);
                });
                _curTweenerList.Add(rollTwr);
            });
            _curTweenerList.Add(toEndTwr);
        }

        /// <summary>
        /// Called when the last horizontal reel stops. Settlement is announced only once a result
        /// grid exists. With no pay lines the game ends at once. Otherwise any earlier win
        /// coroutine is stopped and a new one is started.
        /// </summary>
        private void DoThingsForWin()
        {
            if (_curWinSymbol != null)
            {
                _enCurWhirlStatus = enScrollWhirlingStatus.Settlement;
                if (onScrollStatusChangeEvent != null)
                {
                    onScrollStatusChangeEvent(_enCurWhirlStatus);
                }
                if (_curWinPayLineInfo == null || _curWinPayLineInfo.Length == 0)
                {
                    JudgeEndGame();
                }
                else
                {
                    if (_doThingsForWinCor != null)
                        StopCoroutine(_doThingsForWinCor);
                    _doThingsForWinCor = StartCoroutine(doThingsForWin());
                }
            }
        }

        /// <summary>
        /// Ends the spin. It stops the spin sounds, shows the idle prompt, sets and announces None,
        /// then reports the total win.
        /// </summary>
        private void JudgeEndGame()
        {
            onStopSound(SFXClipType.CASHCOVE_WHIRL_START, false);
            onStopSound(SFXClipType.CASHCOVE_WHIRL_END, false);
            ShowDefeatTexPay();
            _enCurWhirlStatus = enScrollWhirlingStatus.None;
            if (onScrollStatusChangeEvent != null)
            {
                onScrollStatusChangeEvent(_enCurWhirlStatus);
            }
            if (onScrollWinEvent != null)
            {
                onScrollWinEvent(_lCurTotalWin, _lCurTotalWin);
            }
        }

        /// <summary>
        /// Fills filler items with symbols drawn from the remaining pool. The same sprite goes to
        /// both layouts. A random run can repeat the symbol over the next 1 to 3 items, and each
        /// placement is subtracted from that reel's pool count.
        /// </summary>
        private void FillScrollItems(UIGame18ScrollWhirlItem[] tItems, UIGame18ScrollWhirlItem[] tItemsV, int itemCnt, FenbeNex.CashCove_ReelProbabilityItem tIt, ReelType _iKey)
        {
            for (int i = 3; i < itemCnt; i++)
            {
                tItems[i].gameObject.SetActive(true);
                tItemsV[i].gameObject.SetActive(true);
                string tmpStr = string.Empty;
                int maxLen = -1;

                int dealCnt = 0;
                for (int j = 0; j < oj.cci; j++)
                {
                    maxLen = -1;
                    // Redraws until a symbol with a positive count for this reel and game state is
                    // found, up to oj.cci tries. If it still fails, the rest of the reel is left
                    // unfilled.
                    for (int tryCnt = 0; tryCnt < oj.cci && maxLen <= 0; tryCnt++)
                    {
                        int ranK = _rdmNum.Next(0, Singleton<LocManager>.GetInstance().GetCashcoveReelSignAmount());
                        tmpStr = _symbolSortName[ranK];
                        if (_symbolPoolDataDic.ContainsKey(tmpStr))
                        {
                            if (UIGame18Root.GetInstance().curGameStatus == Evrolia.GameState.enGameState_In_CommonGame)
                            {
                                // The ReelType value is cast straight to an array index, so
                                // KEY_REEL1..KEY_REEL5 are expected to map to 0..4.
                                maxLen = _symbolPoolDataDic[tmpStr].mainReel[(int)_iKey];
                            }
                            else if (UIGame18Root.GetInstance().curGameStatus == Evrolia.GameState.enGameState_In_SmallGame)
                            {
                                maxLen = _symbolPoolDataDic[tmpStr].freeReel[(int)_iKey];
                            }
                            else
                            {
                                maxLen = -1;
                            }
                        }
                        else
                        {
                            maxLen = -1;
                        }
                    }
                    if (maxLen == -1)
                    {
                        Debug.LogError("fill texture error !!!");
                        return;
                    }

                    tItems[i].sprite = GetScrollIconByScatter(tmpStr);
                    tItemsV[i].sprite = tItems[i].sprite;
                    dealCnt = 1;

                    // A symbol whose sprite matches the item above is redrawn, up to oj.cci times,
                    // so neighbouring filler rarely repeats by accident.
                    if (tItems[i].sprite == tItems[i - 1].sprite || string.IsNullOrEmpty(tmpStr))
                    {
                        continue;
                    }
                    else break;
                }

                // One draw from 0 to 99 is tested against the four-run, three-run and two-run
                // chances in that order. Each chance is checked on its own, not added to the
                // others. With 0.1, 0.2 and 0.3, a draw of 15 gives a run of three, provided
                // enough items remain and the symbol's count is at least 3.
                int isSameX = _rdmNum.Next(0, 100);
                if (itemCnt - i >= 4 && isSameX < tIt.mFourSameSymbol * 100 && maxLen >= 4)
                {
                    tItems[i + 1].sprite = tItems[i].sprite;
                    tItems[i + 2].sprite = tItems[i].sprite;
                    tItems[i + 3].sprite = tItems[i].sprite;

                    tItemsV[i + 1].sprite = tItems[i].sprite;
                    tItemsV[i + 2].sprite = tItems[i].sprite;
                    tItemsV[i + 3].sprite = tItems[i].sprite;
                    i += 3;
                    dealCnt = 4;
                }
                else if (itemCnt - i >= 3 && isSameX < tIt.mThreeSameSymbol * 100 && maxLen >= 3)
                {
                    tItems[i + 1].sprite = tItems[i].sprite;
                    tItems[i + 2].sprite = tItems[i].sprite;

                    tItemsV[i + 1].sprite = tItems[i].sprite;
                    tItemsV[i + 2].sprite = tItems[i].sprite;
                    i += 2;
                    dealCnt = 3;
                }
                else if (itemCnt - i >= 2 && isSameX < tIt.mTwoSameSymbol * 100 && maxLen >= 2)
                {
                    tItems[i + 1].sprite = tItems[i].sprite;

                    tItemsV[i + 1].sprite = tItems[i].sprite;
                    i += 1;
                    dealCnt = 2;
                }

                // The whole run is subtracted from the pool. For example, a run of three lowers
                // the count by 3, and a later draw for this reel needs the count to stay above 0.
                if (_symbolPoolDataDic.ContainsKey(tmpStr))
                {
                    if (UIGame18Root.GetInstance().curGameStatus == Evrolia.GameState.enGameState_In_CommonGame)
                    {
                        _symbolPoolDataDic[tmpStr].mainReel[(int)_iKey] -= dealCnt;
                    }
                    else if (UIGame18Root.GetInstance().curGameStatus == Evrolia.GameState.enGameState_In_SmallGame)
                    {
                        _symbolPoolDataDic[tmpStr].freeReel[(int)_iKey] -= dealCnt;
                    }
                }
            }
        }

        /// <summary>
        /// Read-only property with the same value as GetCurST.
        /// </summary>
        internal enScrollWhirlingStatus ScrollWhirlingStatus
        {
            get { return _enCurWhirlStatus; }
        }
    }
}
