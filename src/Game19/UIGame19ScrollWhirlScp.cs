/*
 * Runs a three-reel slot display. StartWhirl marks every reel as scrolling and hands the spin to
 * the attached reel animator. That animator's status callbacks, or the ScrollDown tween
 * completions, count each reel as it stops. When the third reel is counted and a win symbol set is
 * present, the reels enter settlement. They either finish at once or run a coroutine that counts
 * up the win, flashes the winning items and enlarges the win-type marker before FinishWhirl
 * reports the total. Manual and timed stops kill a reel's tweens and recount stopped reels, while
 * StopAll and the skip buttons tear down sounds, tweens and coroutines; MyStart must run first
 * because it creates the state the other methods read.
 */
namespace Game19
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using DG.Tweening;
    using UnityEngine;
    using UnityEngine.UI;

    #endregion
    /// <summary>
    /// Drives the three reels of game19 and the win display after they stop.
    /// </summary>
    internal sealed class UIGame19ScrollWhirlScp : MonoBehaviour
    {
        /// <summary>
        /// Raised with the lowest reel status when a spin starts, settles or finishes.
        /// </summary>
        internal ScrollStatusChangeHandler onScrollStatusChangeEvent;
        /// <summary>
        /// Raised by FinishWhirl with the stored total win passed as both arguments.
        /// </summary>
        internal ScrollWinHandler onScrollWinEvent;
        /// <summary>
        /// Invoked by PlayWinTypeAni with the win type and the Fire animation kind; its bool result
        /// is not read here.
        /// </summary>
        internal PlayScrollAniHandler onPlayScrollAniEvent;
        /// <summary>
        /// onStopSound is called without a null check in FinishWhirl, so it must be assigned before
        /// any spin can finish.
        /// </summary>
        internal SoundHandler onPlaySound;
        internal SoundHandler onStopSound;
        /// <summary>
        /// Raised from ResetWinTypeRoots each time the win-type markers are shrunk back.
        /// </summary>
        internal Action onStopFrameAniEvent;
        /// <summary>
        /// The play hook fires only when the stored win type is 1; the stop hook fires on every
        /// StopAllTweens.
        /// </summary>
        internal Action onBigWinAniPlay;
        internal Action onBigWinAniStop;

        [Header("Resource")]
        [SerializeField]
        private Sprite[] m_BothScrollIcon;

        [Header("Scroll")]
        [SerializeField]
        private ScrollRect[] m_Scroll;

        [SerializeField]
        private ScrollRect[] m_ScrollV;

        [Header("New Scroll Listener")]
        [SerializeField]
        private UIGame19SpecialAniForScroll m_NewAniForScroll;

        [SerializeField]
        private Game20.UIGame20ScrollReal m_NewAniForScroll2;

        [Header("Win Ani")]
        [SerializeField]
        private GameObject m_WinRoot;

        [SerializeField]
        private Lorvivio.UIGame18ImageNumberText m_WinText;

        [SerializeField]
        private Button m_WinSkipButton;

        [SerializeField]
        private GameObject m_WinRootV;

        [SerializeField]
        private Lorvivio.UIGame18ImageNumberText m_WinTextV;

        [SerializeField]
        private Button m_WinSkipButtonV;

        [Tooltip("Index must be same with enWinSuperDragonDeluxeType")]
        [SerializeField]
        private GameObject[] m_WinTypeRoot;

        [SerializeField]
        private GameObject[] m_WinTypeRootV;

        [Header("Config")]
        [SerializeField]
        private float m_ItemScale = 1f;

        [SerializeField]
        private float m_ItemScaleV = 1f;

        /// <summary>
        /// Item flashes fade to the hide colour, transparent white by default, then back to the
        /// show colour.
        /// </summary>
        [SerializeField]
        private Color m_ItemFLickShowCol = Color.white;

        [SerializeField]
        private Color m_ItemFlickHideCol = new Color(1f, 1f, 1f, 0f);

        private Dictionary<int, string[]> _scrollSymbolDic;
        private System.Random _rdmNum;
        /// <summary>
        /// Stays null until SetWinSymbol; while null, OnAllScrollEnd does nothing, so the reels
        /// stop but never settle or report a win.
        /// </summary>
        private int[][] _curWinSymbol;
        /// <summary>
        /// Null or empty means no win display: settlement goes straight to FinishWhirl.
        /// </summary>
        private int[] _curWinPayLineInfo;
        /// <summary>
        /// Raw total win; the displayed count divides it by the root's OddsMul first.
        /// </summary>
        private long _lCurTotalWin;
        /// <summary>
        /// A value of 1 selects the big-win hook and sound; the value also indexes m_WinTypeRoot
        /// and m_WinTypeRootV.
        /// </summary>
        private int _iCurWinType;

        /// <summary>
        /// Written every frame by Update from reels 0, 1 and 2.
        /// </summary>
        public float v1;
        public float v2;
        public float v3;
        /// <summary>
        /// raise1 is the position ScrollRoll sets just before its roll tween starts; roll0 and
        /// roll1 bound the roll tweens.
        /// </summary>
        public float raise0;
        public float raise1;
        public float roll0;
        /// <summary>
        /// ScrollRoll subtracts timeRaise and timeDown from its time budget; ScrollUniform passes
        /// timeDown on to ScrollDown.
        /// </summary>
        public float timeRaise;
        public float timeDown;
        /// <summary>
        /// Per-reel normalized stop targets; when a reel lands, ScrollDown copies its end value
        /// into the start value, so the next spin begins where the last one stopped.
        /// </summary>
        public float[] _scrollEndValue;
        public float[] _scrollStartValue;

        /// <summary>
        /// Win-display tweens, meaning the number counters and the item flashes; StopAllTweens
        /// kills and clears them.
        /// </summary>
        private List<Tweener> _curTweenerList;
        /// <summary>
        /// One list of live position tweens per reel; completion callbacks remove their own entry,
        /// and tweens killed through KillTweener never run those callbacks.
        /// </summary>
        private List<Tweener>[] _tweenerForScrollLst;
        private Coroutine _doThingsForWinCor;
        /// <summary>
        /// Reels counted as stopped this spin; reaching 3 triggers OnAllScrollEnd, and once it is
        /// 2, the next reel to slow down also stops the looping start sound.
        /// </summary>
        public int _curStopScrollCount;
        private Coroutine _autoStopCor;
        private int _iWindCount;

        /// <summary>
        /// Status of reels 0, 1 and 2; CurWhirlStatus reads these three slots directly.
        /// </summary>
        private WhirlStatus[] _enCurWhirlStatus = new WhirlStatus[3];

        public float roll1 = 1.005f;
        public float down0 = 0.005f;
        public float down1 = 0.005f;
        public float downAxisY = -120f;
        /// <summary>
        /// Roll seconds per reel; quanshu divides the roll duration into loops and caps the loop
        /// count.
        /// </summary>
        public float[] timeRoll = new float[] { 9f, 9f, 9f };
        public float timeRebound = 1.3f;
        public float timeClip = 0.5f;
        public int quanshu = 1;
        /// <summary>
        /// ScrollRoll measures elapsed spin time against _eachWhirlTime.
        /// </summary>
        public float _eachWhirlTime = 12f;
        public float _eachDelayTime = 0.4f;

        /// <summary>
        /// Win-type markers grow from the default size to the play size while shown. Each item
        /// flash fades for _cubeFlickerTime, waits _cubeFlickerTimeDelay and fades back.
        /// IE_DoThingsForWin repeats _cubeFlickerTimes rounds, spaced _cubeFlickerWaiteTime apart.
        /// </summary>
        private Vector3 _cubeFilkDefeatSize = Vector3.one;
        private Vector3 _cubeFickPlaySize = new Vector3(1.1f, 1.1f, 1.1f);
        private float _cubeFlickerTime = 0.02f;
        private float _cubeFlickerTimeDelay = 0.16f;
        private float _cubeFlickerWaiteTime = 0.5f;
        private int _cubeFlickerTimes = 5;

        private int[][] _reelSymbolData = new int[][] { new int[] { 7, 13, 23, 3 }, new int[] { 6, 14, 22, 4 }, new int[] { 8, 15, 20, 2 } };
        private int _reelMaxFakeCount = 15;
        public Ease _reallEase = Ease.InCubic;
        /// <summary>
        /// Seconds IE_AutoStop waits before holding the next reel that is still scrolling.
        /// </summary>
        private float _eachScrollStopClipTime = 3f;

        private string _whrilingStatusText = "Playing 243 ways with a bet multiplier of {0}...";
        private string _whrilingOverText = "Game Over";
        private string _whrilingLuckText = "Good Luck";
        /// <summary>
        /// ShowSymbolWinText fills these with the pay, the optional multiplier and the count.
        /// </summary>
        private string _whrilingSymbolThreeText = "Symbol_Win Pays {0} x {1} x {2}";
        private string _whrilingSymbolTwoText = "Symbol_Win Pays {0} x {1}";
        private string _whrilingSpinText = "Free Spin Pays {0}";
        private string _whrilingStartText = "PRESS BUTTON TO START THE BONUS!";

        /// <summary>
        /// Lowest status of the three reels.
        /// </summary>
        internal WhirlStatus CurWhirlStatus
        {
            get
            {
                // The enum rises from None to Settlement, so the minimum is the least advanced
                // reel: reels at Scrolling, ScrollEnd and ScrollEnd give Scrolling.
                return (WhirlStatus)Mathf.Min((int)_enCurWhirlStatus[0], (int)_enCurWhirlStatus[1], (int)_enCurWhirlStatus[2]);
            }
        }

        /// <summary>
        /// Callback from the reel animator in which only StartSlowdown and ScrollEnd act.
        /// StartSlowdown plays the stop sound and, with two reels already counted, also stops the
        /// looping start sound. ScrollEnd marks the reel as ended and counts it, and the third
        /// count settles the spin.
        /// </summary>
        private void OnScrollRealStatusChange(int scrollIndex, Game20.UIGame20ScrollReal.ScrollStatus status)
        {
            switch (status)
            {
                case Game20.UIGame20ScrollReal.ScrollStatus.Default:
                    break;
                case Game20.UIGame20ScrollReal.ScrollStatus.StartAccelerate:
                    break;
                case Game20.UIGame20ScrollReal.ScrollStatus.FullSpeed:
                    break;
                case Game20.UIGame20ScrollReal.ScrollStatus.StartSlowdown:
                    if (onPlaySound != null)
                    {
                        onPlaySound(SFXSuperDragon.SUPERDRAGON_REELSTOP, false);
                    }
                    if (_curStopScrollCount >= 2 && onStopSound != null)
                    {
                        onStopSound(SFXSuperDragon.SUPERDRAGON_REELSTART, false);
                    }
                    break;
                case Game20.UIGame20ScrollReal.ScrollStatus.ScrollEnd:
                    _enCurWhirlStatus[scrollIndex] = WhirlStatus.ScrollEnd;
                    _curStopScrollCount++;
                    if (_curStopScrollCount >= 3)
                    {
                        OnAllScrollEnd();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Must be called once before anything else; it creates the tween lists, random source,
        /// position arrays and win tween list that the spin and stop methods dereference.
        /// </summary>
        internal void MyStart()
        {
            for (int i = 0; i < _enCurWhirlStatus.Length; i++)
            {
                _enCurWhirlStatus[i] = WhirlStatus.None;
            }
            _tweenerForScrollLst = new List<Tweener>[] { new List<Tweener>(), new List<Tweener>(), new List<Tweener>() };
            // The seed is the first four bytes of a new Guid.
            int seed = BitConverter.ToInt32(Guid.NewGuid().ToByteArray(), 0);
            _rdmNum = new System.Random(seed);
            _scrollStartValue = new float[3];
            _scrollEndValue = new float[] { 1f, 1f, 1f };
            _scrollSymbolDic = new Dictionary<int, string[]>();
            _curTweenerList = new List<Tweener>();

            // Next(1, 4) yields 1 to 3, so no middle symbol is 0 and InitScrollEndValue sets every
            // end value to 0 here.
            int[][] symbols = new int[][] { new int[3], new int[3], new int[3] };
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    symbols[i][j] = _rdmNum.Next(1, 4);
                }
            }

            if (m_NewAniForScroll2 != null)
            {
                m_NewAniForScroll2.MyStart();
                // Unsubscribed in OnDestroy.
                m_NewAniForScroll2.onStatusChange += OnScrollRealStatusChange;
            }

            InitScrollEndValue(symbols);
            // Start equals end, so ResetScrollPosition places each reel at its resting position.
            _scrollStartValue = _scrollEndValue.Clone() as float[];
            ResetScrollPosition(0);
            ResetScrollPosition(1);
            ResetScrollPosition(2);

            if (m_WinRoot != null)
            {
                m_WinRoot.gameObject.SetActive(false);
            }
            if (m_WinRootV != null)
            {
                m_WinRootV.gameObject.SetActive(false);
            }
            if (m_WinSkipButton != null)
            {
                m_WinSkipButton.onClick.AddListener(OnSkipButtonClick);
            }
            if (m_WinSkipButtonV != null)
            {
                m_WinSkipButtonV.onClick.AddListener(OnSkipButtonClick);
            }
        }

        /// <summary>
        /// Stops the first reel still scrolling after a while.
        /// </summary>
        private IEnumerator IE_AutoStop()
        {
            yield return new WaitForSeconds(_eachScrollStopClipTime);

            // Only the first scrolling reel is held per run; StopScrollManual starts a fresh timer
            // each time it runs.
            for (int i = 0; i < 3; i++)
            {
                if (_enCurWhirlStatus[i] == WhirlStatus.Scrolling)
                {
                    UIGame19Root.GetInstance().RequestHoldReel(i, false);
                    break;
                }
            }
            _autoStopCor = null;
        }

        /// <summary>
        /// Every index must be between 0 and 2. A null array does nothing; an empty array still
        /// recounts the stopped reels and restarts the auto-stop timer.
        /// </summary>
        internal void StopScrollManual(params int[] scrollIndex)
        {
            if (scrollIndex == null)
            {
                return;
            }
            if (_autoStopCor != null)
            {
                // Cancelled so the timer always counts from the latest manual stop.
                StopCoroutine(_autoStopCor);
            }
            // Recounted from scratch: reels that are no longer scrolling count as stopped at once,
            // listed or not (a reel that ended on its own is not in a later, single-reel list),
            // and scrolling reels add themselves later on ScrollEnd.
            _curStopScrollCount = 0;
            for (int i = 0; i < _enCurWhirlStatus.Length; i++)
            {
                // Example: statuses ScrollEnd, Scrolling, Scrolling and a call with {1}. Reel 0
                // counts here, giving 1. Reel 1 is killed below and counts later on ScrollEnd, and
                // reel 2 keeps scrolling. A listed reel that is not scrolling is skipped here and
                // counted in the next loop instead.
                if (_enCurWhirlStatus[i] != WhirlStatus.Scrolling && Array.IndexOf(scrollIndex, i) < 0)
                {
                    _curStopScrollCount++;
                }
            }
            int index = -1;
            for (int i = 0; i < scrollIndex.Length; i++)
            {
                index = scrollIndex[i];
                if (_enCurWhirlStatus[index] == WhirlStatus.Scrolling)
                {
                    // Killing without completion skips these tweens' OnComplete callbacks, so this
                    // reel is counted only through the animator's later ScrollEnd status.
                    _tweenerForScrollLst[index].ForEach(KillTweener);
                    m_NewAniForScroll2.TrimScrollBuffer(index);
                }
                else
                {
                    // A listed reel that has already stopped counts at once; an index listed twice
                    // is counted twice.
                    _curStopScrollCount++;
                }
            }
            _autoStopCor = StartCoroutine(IE_AutoStop());
        }

        internal void SetWinSymbol(int[][] winSymbol)
        {
            _curWinSymbol = winSymbol;
            if (m_NewAniForScroll2 != null)
            {
                m_NewAniForScroll2.SetWinningData(_curWinSymbol);
            }
        }

        /// <summary>
        /// Tears down what a spin or win display started but leaves reel statuses and the stop
        /// count untouched, so OnSkipButtonClick can still check CurWhirlStatus afterwards.
        /// Requires MyStart to have created _curTweenerList.
        /// </summary>
        internal void StopAllTweens()
        {
            if (onStopSound != null)
            {
                onStopSound(SFXSuperDragon.SUPERDRAGON_REELSTART, false);
                onStopSound(SFXSuperDragon.SUPERDRAGON_REELSTOP, false);
                onStopSound(SFXSuperDragon.SUPERDRAGON_WIN, false);
                onStopSound(SFXSuperDragon.SUPERDRAGON_WINBIG, false);
                onStopSound(SFXSuperDragon.SUPERDRAGON_COINFLY, false);
            }
            if (_tweenerForScrollLst != null)
            {
                for (int i = 0; i < _tweenerForScrollLst.Length; i++)
                {
                    _tweenerForScrollLst[i].ForEach(KillTweener);
                }
            }
            if (_autoStopCor != null)
            {
                StopCoroutine(_autoStopCor);
            }
            if (_doThingsForWinCor != null)
            {
                StopCoroutine(_doThingsForWinCor);
            }
            _curTweenerList.ForEach(KillTweener);
            _curTweenerList.Clear();
            if (onBigWinAniStop != null)
            {
                onBigWinAniStop();
            }
            // Also kills any DOTween tweens whose id equals this GameObject's name.
            DOTween.Kill(gameObject.name, false);
            ResetWinTypeRoots();
        }

        internal void StopAll()
        {
            // Stopping first means no tween moves a reel after ResetScrollView has placed it.
            StopAllTweens();
            ResetScrollView();
        }

        private void ResetScrollPosition(int scrollIndex)
        {
            m_Scroll[scrollIndex].verticalNormalizedPosition = _scrollStartValue[scrollIndex];
        }

        internal void Refresh()
        {
        }

        internal void SetScrollPosition(int scrollIndex, float value)
        {
            // Sets the full normalized position, forcing the horizontal axis to 0.
            m_Scroll[scrollIndex].normalizedPosition = new Vector2(0f, value);
        }

        /// <summary>
        /// Reels are done, reset status and report the win.
        /// </summary>
        private void FinishWhirl()
        {
            onStopSound(SFXSuperDragon.SUPERDRAGON_REELSTART, false);
            onStopSound(SFXSuperDragon.SUPERDRAGON_REELSTOP, false);
            ClearScrollState();
            // Statuses return to None before the event, so listeners always receive None from this
            // call.
            for (int i = 0; i < _enCurWhirlStatus.Length; i++)
            {
                _enCurWhirlStatus[i] = WhirlStatus.None;
            }
            if (onScrollStatusChangeEvent != null)
            {
                onScrollStatusChangeEvent(CurWhirlStatus);
            }
            if (onScrollWinEvent != null)
            {
                onScrollWinEvent(_lCurTotalWin, _lCurTotalWin);
            }
        }

        /// <summary>
        /// Moves one reel through a zero-length raise, then a linear roll lasting at most
        /// delayTime, then ScrollDown. Example with timeRoll 9, delayTime 0.4 and quanshu 1:
        /// eachLoopTime is 9.4 and rollTime 0.4, so the roll lasts 0.4 seconds. ScrollDown then
        /// receives timeDown plus timeRebound as remaining time, and its settle has zero length
        /// whenever timeDown is not negative.
        /// </summary>
        private void ScrollUniform(int scrollIndex, ScrollRect scroll, float delayTime, TweenCallback onComplete = null)
        {
            float eachLoopTime = (timeRoll[scrollIndex] + delayTime) / quanshu;
            float startValue = 0.2f;
            // The factor 0 makes the raise zero-length whatever the other factors are.
            float raiseTime = (1f - startValue) * eachLoopTime * 0f;
            Tweener raiseTweener = null;
            raiseTweener = DOTween.To(value => scroll.verticalNormalizedPosition = value, startValue, roll1, raiseTime)
                .SetEase(Ease.Linear)
                .OnComplete(() =>
                {
                    // The reel is marked ScrollEnd before its roll and down tweens run, so
                    // StopScrollManual and IE_AutoStop no longer treat it as scrolling.
                    _enCurWhirlStatus[scrollIndex] = WhirlStatus.ScrollEnd;
                    if (_tweenerForScrollLst[scrollIndex].Contains(raiseTweener))
                    {
                        _tweenerForScrollLst[scrollIndex].Remove(raiseTweener);
                    }
                    raiseTweener = null;

                    float rollTime = delayTime - raiseTime;
                    rollTime = rollTime <= 0f ? 0f : rollTime;
                    int loops = 1;
                    // The roll never runs longer than the remaining delay.
                    if (rollTime < eachLoopTime)
                    {
                        eachLoopTime = rollTime;
                    }
                    Tweener rollTweener = null;
                    rollTweener = DOTween.To(value => scroll.verticalNormalizedPosition = value, roll0, roll1, eachLoopTime)
                        .SetEase(Ease.Linear)
                        .SetLoops(loops)
                        .OnComplete(() =>
                        {
                            if (_tweenerForScrollLst[scrollIndex].Contains(rollTweener))
                            {
                                _tweenerForScrollLst[scrollIndex].Remove(rollTweener);
                            }
                            rollTweener = null;
                            scroll.verticalNormalizedPosition = down0;
                            OnScrollStepEnd(scrollIndex);
                            rollTime = timeDown;
                            ScrollDown(scrollIndex, scroll, rollTime, timeDown + timeRebound, onComplete);
                        });
                    _tweenerForScrollLst[scrollIndex].Add(rollTweener);
                });
            // Each tween joins the reel's list so a manual stop or StopAllTweens can kill it
            // mid-flight.
            _tweenerForScrollLst[scrollIndex].Add(raiseTweener);
        }

        /// <summary>
        /// OnAllScrollEnd and IE_DoThingsForWin read these values when the last reel stops, so they
        /// must be set before then.
        /// </summary>
        internal void SetWinInfo(int[] payLineInfo, long totalWin, int winType)
        {
            _curWinPayLineInfo = payLineInfo;
            _lCurTotalWin = totalWin;
            _iCurWinType = winType;
        }

        /// <summary>
        /// Clones the first item until the array holds count items.
        /// </summary>
        private UIGame19ScrollWhirlItem[] ExpandItems(UIGame19ScrollWhirlItem[] items, int count)
        {
            // Example: five items and a count of 8 create three clones. A count not above the
            // length returns the array unchanged, and expanding needs at least one item to clone.
            if (count > items.Length)
            {
                UIGame19ScrollWhirlItem[] newItems = new UIGame19ScrollWhirlItem[count];
                items.CopyTo(newItems, 0);
                for (int i = items.Length; i < count; i++)
                {
                    GameObject template = newItems[0].gameObject;
                    GameObject clone = Instantiate(template, template.transform.parent);
                    clone.transform.localScale = Vector3.one;
                    clone.transform.rotation = Quaternion.Euler(Vector3.zero);
                    // Each clone moves to child index 4, so later clones land before earlier ones
                    // in the hierarchy.
                    clone.transform.SetSiblingIndex(4);
                    newItems[i] = clone.GetComponent<UIGame19ScrollWhirlItem>();
                }
                items = newItems.Clone() as UIGame19ScrollWhirlItem[];
            }
            return items;
        }

        internal string GetSymbolName(string key)
        {
            string symbolName = string.Empty;
            return symbolName;
        }

        /// <summary>
        /// Undoes PlayWinTypeAni for every marker, not only the enlarged one, then raises
        /// onStopFrameAniEvent.
        /// </summary>
        private void ResetWinTypeRoots()
        {
            if (m_WinTypeRoot != null)
            {
                for (int i = 0; i < m_WinTypeRoot.Length; i++)
                {
                    if (m_WinTypeRoot[i] != null)
                    {
                        m_WinTypeRoot[i].transform.localScale = _cubeFilkDefeatSize;
                    }
                }
            }
            if (m_WinTypeRootV != null)
            {
                for (int i = 0; i < m_WinTypeRootV.Length; i++)
                {
                    if (m_WinTypeRootV[i] != null)
                    {
                        m_WinTypeRootV[i].transform.localScale = _cubeFilkDefeatSize;
                    }
                }
            }
            if (onStopFrameAniEvent != null)
            {
                onStopFrameAniEvent();
            }
        }

        /// <summary>
        /// Shows the win amount and flashes the winning items.
        /// </summary>
        private IEnumerator IE_DoThingsForWin()
        {
            yield return new WaitForSeconds(0.5f);

            if (_iCurWinType == 1)
            {
                if (onBigWinAniPlay != null)
                {
                    onBigWinAniPlay();
                }
                if (onPlaySound != null)
                {
                    onPlaySound(SFXSuperDragon.SUPERDRAGON_WINBIG, false);
                }
            }
            else if (onPlaySound != null)
            {
                onPlaySound(SFXSuperDragon.SUPERDRAGON_WIN, false);
            }

            if (m_WinRoot != null)
            {
                m_WinRoot.SetActive(true);
            }
            if (m_WinRootV != null)
            {
                m_WinRootV.SetActive(true);
            }
            if (m_WinText != null)
            {
                m_WinText.text = "0";
            }
            if (m_WinTextV != null)
            {
                m_WinTextV.text = "0";
            }

            float waitTime = 0f;
            if (m_WinText != null)
            {
                // Raw win is divided by the root's OddsMul before oj.bhsx; both counters then
                // tween from 0 to that value.
                long winCoin = oj.bhsx(_lCurTotalWin / UIGame19Root.GetInstance().OddsMul);
                _curTweenerList.Add(oj.bhss(m_WinText, 0L, winCoin, oj.NumberTweenTime));
                if (m_WinTextV != null)
                {
                    _curTweenerList.Add(oj.bhss(m_WinTextV, 0L, winCoin, oj.NumberTweenTime));
                }
                // waitTime starts as the count-up length, each flash round subtracts its wait, and
                // any remainder is waited out after the rounds. Example: a 3-second count-up and
                // five 0.5-second rounds leave 0.5 seconds more before FinishWhirl.
                waitTime = waitTime + oj.NumberTweenTime;
            }

            // Groups 0 and 1 are the two item sets that ResetScrollView scales with m_ItemScale
            // and m_ItemScaleV.
            GameObject[][] winItems = m_NewAniForScroll2.GetScrollGameObjects();
            PlayWinTypeAni(_iCurWinType);

            for (int times = 0; times < _cubeFlickerTimes; times++)
            {
                if (winItems != null)
                {
                    if (winItems[0] != null)
                    {
                        for (int i = 0; i < winItems[0].Length; i++)
                        {
                            // Only the first fade of each flash is kept in the list.
                            _curTweenerList.Add(FlickItem(winItems[0][i], m_ItemFlickHideCol, m_ItemFLickShowCol));
                        }
                    }
                    if (winItems[1] != null)
                    {
                        for (int i = 0; i < winItems[1].Length; i++)
                        {
                            _curTweenerList.Add(FlickItem(winItems[1][i], m_ItemFlickHideCol, m_ItemFLickShowCol));
                        }
                    }
                }
                waitTime = waitTime - _cubeFlickerWaiteTime;
                yield return new WaitForSeconds(_cubeFlickerWaiteTime);
            }

            if (waitTime > 0f)
            {
                yield return new WaitForSeconds(waitTime);
            }

            // The win is reported before the panels close; the counters stay visible for one more
            // NumberTweenTime, then reset to 0 and hide.
            FinishWhirl();
            yield return new WaitForSeconds(oj.NumberTweenTime);

            if (m_WinText != null)
            {
                m_WinText.text = "0";
            }
            if (m_WinTextV != null)
            {
                m_WinTextV.text = "0";
            }
            if (m_WinRoot != null)
            {
                m_WinRoot.SetActive(false);
            }
            if (m_WinRootV != null)
            {
                m_WinRootV.SetActive(false);
            }
            ResetWinTypeRoots();
        }

        /// <summary>
        /// Final settle of a reel. It plays the stop sound, jumps to down1 and eases out to the
        /// reel's end value. On completion it stores that value as the next start, counts the reel,
        /// settles the spin on the third count and then calls onComplete. The downTime argument
        /// only gates the sound; the tween length is rebuilt from remainTime.
        /// </summary>
        private void ScrollDown(int scrollIndex, ScrollRect scroll, float downTime, float remainTime, TweenCallback onComplete = null)
        {
            if (onPlaySound != null)
            {
                onPlaySound(SFXSuperDragon.SUPERDRAGON_REELSTOP, false);
            }
            if (_curStopScrollCount >= 2 && downTime >= 0f && onStopSound != null)
            {
                onStopSound(SFXSuperDragon.SUPERDRAGON_REELSTART, false);
            }
            _enCurWhirlStatus[scrollIndex] = WhirlStatus.ScrollEnd;
            scroll.verticalNormalizedPosition = down0;
            // Example with timeRebound 1.3: remainTime 0.5 gives 0.8 seconds, remainTime 2 gives
            // 0, and any remainTime of 0 or less gives 0.
            downTime = remainTime < timeRebound ? timeRebound - remainTime : 0f;
            downTime = remainTime <= 0f ? 0f : downTime;
            scroll.verticalNormalizedPosition = down1;
            Tweener downTweener = null;
            downTweener = DOTween.To(value => scroll.verticalNormalizedPosition = value, down1, _scrollEndValue[scrollIndex], downTime)
                .SetLoops(1)
                .SetEase(Ease.OutCubic)
                .OnComplete(() =>
                {
                    // Snapped explicitly so the stored start value matches the exact end position.
                    scroll.verticalNormalizedPosition = _scrollEndValue[scrollIndex];
                    _scrollStartValue[scrollIndex] = _scrollEndValue[scrollIndex];
                    OnScrollStepEnd(scrollIndex);
                    if (_tweenerForScrollLst[scrollIndex].Contains(downTweener))
                    {
                        _tweenerForScrollLst[scrollIndex].Remove(downTweener);
                    }
                    _curStopScrollCount++;
                    if (_curStopScrollCount >= 3)
                    {
                        OnAllScrollEnd();
                    }
                    if (onComplete != null)
                    {
                        onComplete();
                    }
                });
            _tweenerForScrollLst[scrollIndex].Add(downTweener);
        }

        /// <summary>
        /// Returns only the first fade. The return fade is created inside its callback after
        /// _cubeFlickerTimeDelay, and the end colour is forced when that fade completes. A null
        /// image yields null.
        /// </summary>
        private Tweener FlickImage(Image image, Color flickColor, Color endColor)
        {
            Tweener tweener = null;
            if (image != null)
            {
                tweener = image.DOColor(flickColor, _cubeFlickerTime).OnComplete(() =>
                {
                    image.DOColor(endColor, _cubeFlickerTime)
                        .OnComplete(() => { image.color = endColor; })
                        .SetDelay(_cubeFlickerTimeDelay);
                });
            }
            return tweener;
        }

        /// <summary>
        /// Takes the same path as the skip buttons.
        /// </summary>
        internal void SkipWin()
        {
            OnSkipButtonClick();
        }

        /// <summary>
        /// A middle symbol of 0 copies the top symbol and aims at 1 / (15 + 6) * 0.15, about
        /// 0.0071, with the default fake count. Any other middle symbol aims at 0. symbols needs at
        /// least three rows of two entries.
        /// </summary>
        private void InitScrollEndValue(int[][] symbols)
        {
            for (int i = 0; i < _scrollEndValue.Length; i++)
            {
                if (symbols[i][1] == 0)
                {
                    symbols[i][1] = symbols[i][0];
                    _scrollEndValue[i] = 1f / (_reelMaxFakeCount + 6) * 0.15f;
                }
                else
                {
                    _scrollEndValue[i] = 0f;
                }
            }
        }

        /// <summary>
        /// The looping start sound begins first, and the animator then starts with the root's
        /// LastServerTimestamp minus cost as a float. Only after that do all reels become
        /// Scrolling, the stop count return to 0 and listeners hear Scrolling.
        /// </summary>
        internal void StartWhirl(long cost)
        {
            long curCoin = UIGame19Root.GetInstance().LastServerTimestamp;
            float remainCoin = curCoin - cost;
            if (onPlaySound != null)
            {
                onPlaySound(SFXSuperDragon.SUPERDRAGON_REELSTART, true);
            }
            PrepareWhirl();
            _iWindCount = 0;
            m_NewAniForScroll2.BeginSpinByTime(remainCoin);
            for (int i = 0; i < _enCurWhirlStatus.Length; i++)
            {
                _enCurWhirlStatus[i] = WhirlStatus.Scrolling;
            }
            _curStopScrollCount = 0;
            if (onScrollStatusChangeEvent != null)
            {
                onScrollStatusChangeEvent(CurWhirlStatus);
            }
        }

        /// <summary>
        /// Hides the icon of one of the last three items: with 20 items, itemIndex 1 hits item 18.
        /// A failure such as too few items is logged instead of thrown.
        /// </summary>
        private void HideSpecialCount(int scrollIndex, int itemIndex)
        {
            try
            {
                ScrollRect scroll = m_Scroll[scrollIndex];
                UIGame19ScrollWhirlItem[] items = scroll.content.GetComponentsInChildren<UIGame19ScrollWhirlItem>();
                items[items.Length - 3 + itemIndex].HideIcon();
            }
            catch (Exception e)
            {
                Debug.Log("Hide spcial count error!!!!!!!" + e.Message);
            }
        }

        private Tweener FlickItem(GameObject item, Color flickColor, Color endColor)
        {
            Image image = item.GetComponent<Image>();
            return FlickImage(image, flickColor, endColor);
        }

        /// <summary>
        /// Puts each non-null reel back at its start value, hides the win panels and restores item
        /// scales. m_Scroll must hold no more entries than _scrollStartValue.
        /// </summary>
        private void ResetScrollView()
        {
            for (int i = 0; i < m_Scroll.Length; i++)
            {
                if (m_Scroll[i] != null)
                {
                    m_Scroll[i].verticalNormalizedPosition = _scrollStartValue[i];
                }
            }
            ClearScrollState();
            if (m_WinRoot != null)
            {
                m_WinRoot.gameObject.SetActive(false);
            }
            if (m_WinRootV != null)
            {
                m_WinRootV.gameObject.SetActive(false);
            }
            GameObject[][] winItems = m_NewAniForScroll2.GetScrollGameObjects();
            if (winItems != null)
            {
                if (winItems[0] != null)
                {
                    for (int i = 0; i < winItems[0].Length; i++)
                    {
                        winItems[0][i].transform.localScale = Vector3.one * m_ItemScale;
                    }
                }
                if (winItems[1] != null)
                {
                    for (int i = 0; i < winItems[1].Length; i++)
                    {
                        winItems[1][i].transform.localScale = Vector3.one * m_ItemScaleV;
                    }
                }
            }
        }

        internal void ClearScrollState()
        {
        }

        /// <summary>
        /// With complete false the tween stops where it is and its OnComplete does not run, so a
        /// killed down tween never reaches the counting code in ScrollDown.
        /// </summary>
        private static void KillTweener(Tweener tweener)
        {
            tweener.Kill(false);
        }

        /// <summary>
        /// Skipping clears everything and still reports the win through FinishWhirl, unless the
        /// spin has already finished and reported it.
        /// </summary>
        private void OnSkipButtonClick()
        {
            StopAll();
            // StopAll does not touch reel statuses, so this check still sees the spin's state.
            if (CurWhirlStatus != WhirlStatus.None)
            {
                FinishWhirl();
            }
        }

        /// <summary>
        /// Enlarges the marker for winType in both layouts and moves it to the end of its parent's
        /// children so it draws over its siblings. A type without a marker is skipped, and the
        /// frame animation event fires either way.
        /// </summary>
        private void PlayWinTypeAni(int winType)
        {
            int siblingIndex = 0;
            if (m_WinTypeRoot != null && m_WinTypeRoot.Length > winType && m_WinTypeRoot[winType] != null)
            {
                m_WinTypeRoot[winType].transform.localScale = _cubeFickPlaySize;
                siblingIndex = m_WinTypeRoot[winType].transform.parent.childCount;
                m_WinTypeRoot[winType].transform.SetSiblingIndex(siblingIndex);
            }
            if (m_WinTypeRootV != null && m_WinTypeRootV.Length > winType && m_WinTypeRootV[winType] != null)
            {
                m_WinTypeRootV[winType].transform.localScale = _cubeFickPlaySize;
                siblingIndex = m_WinTypeRootV[winType].transform.parent.childCount;
                m_WinTypeRootV[winType].transform.SetSiblingIndex(siblingIndex);
            }
            if (onPlayScrollAniEvent != null)
            {
                onPlayScrollAniEvent(winType, UIGame19FrameAnimation.AniSpeceType.Fire);
            }
        }

        /// <summary>
        /// Unhooks the animator callback and the button listeners; of the events, only the status
        /// and win events are cleared.
        /// </summary>
        private void OnDestroy()
        {
            if (m_NewAniForScroll2 != null)
            {
                m_NewAniForScroll2.onStatusChange -= OnScrollRealStatusChange;
            }
            if (m_WinSkipButton != null)
            {
                m_WinSkipButton.onClick.RemoveAllListeners();
            }
            if (m_WinSkipButtonV != null)
            {
                m_WinSkipButtonV.onClick.RemoveAllListeners();
            }
            onScrollStatusChangeEvent = null;
            onScrollWinEvent = null;
        }

        private void Update()
        {
            // Needs m_Scroll to hold three non-null reels, or this throws every frame.
            v1 = m_Scroll[0].verticalNormalizedPosition;
            v2 = m_Scroll[1].verticalNormalizedPosition;
            v3 = m_Scroll[2].verticalNormalizedPosition;
        }

        /// <summary>
        /// passedTime is how much of _eachWhirlTime has already elapsed, and waitTime is the
        /// shortfall. Example with totalTime 5, delayTime 0.4, _eachWhirlTime 12, timeRaise 0,
        /// timeRoll 9 and quanshu 1: passedTime 4.6, waitTime 7.4, remainTime 4.6, rollDuration
        /// 9.4, rollTime 4.8 and loops 1, so one 9.4-second roll.
        /// </summary>
        private void ScrollRoll(int scrollIndex, ScrollRect scroll, float totalTime, float delayTime, TweenCallback onComplete = null)
        {
            _enCurWhirlStatus[scrollIndex] = WhirlStatus.Scrolling;
            float passedTime = totalTime - delayTime;
            float extraTime = delayTime;
            float waitTime = 0f;
            if (passedTime >= _eachWhirlTime)
            {
                waitTime = 0f;
            }
            else
            {
                waitTime = _eachWhirlTime - passedTime;
            }
            float remainTime = _eachWhirlTime - waitTime;
            float rollTime = remainTime > timeRaise ? 0f : timeRaise - remainTime;
            remainTime = remainTime - timeRaise;
            float rollDuration = timeRoll[scrollIndex] + extraTime;
            float eachLoopTime = rollDuration / quanshu;
            rollTime = remainTime > rollDuration ? 0f : rollDuration - remainTime;
            // Loops never exceed quanshu, and a loop count of 0 also sets the loop length to 0.
            int loops = Mathf.CeilToInt(rollTime / eachLoopTime);
            loops = loops > quanshu ? quanshu : loops;
            eachLoopTime = loops <= 0 ? 0f : eachLoopTime;
            scroll.verticalNormalizedPosition = raise1;
            float startValue = _scrollStartValue[scrollIndex];
            Tweener rollTweener = null;
            rollTweener = DOTween.To(value => scroll.verticalNormalizedPosition = value, startValue, roll1, eachLoopTime)
                .SetEase(_reallEase)
                .SetLoops(loops)
                .OnComplete(() =>
                {
                    if (_tweenerForScrollLst[scrollIndex].Contains(rollTweener))
                    {
                        _tweenerForScrollLst[scrollIndex].Remove(rollTweener);
                    }
                    remainTime = remainTime - rollDuration;
                    // Continuing the example with timeDown 0: remainTime becomes -4.8, rollTime
                    // becomes -7.4 and remainTime is clamped to 0. ScrollDown therefore skips the
                    // start-sound stop and settles in 0 seconds.
                    rollTime = remainTime > timeDown ? 0f : timeDown - waitTime;
                    remainTime = remainTime <= 0f ? 0f : remainTime;
                    scroll.verticalNormalizedPosition = down0;
                    OnScrollStepEnd(scrollIndex);
                    ScrollDown(scrollIndex, scroll, rollTime, remainTime, onComplete);
                });
            _tweenerForScrollLst[scrollIndex].Add(rollTweener);
        }

        /// <summary>
        /// Resets the reel to its start value and sets the first three items found under the
        /// content; fewer than three items is logged, not thrown.
        /// </summary>
        private void SetScrollSprites(int scrollIndex, ScrollRect scroll, Sprite top = null, Sprite middle = null, Sprite bottom = null, bool isSpecial = false)
        {
            int index = 0;
            try
            {
                UIGame19ScrollWhirlItem[] items = scroll.content.GetComponentsInChildren<UIGame19ScrollWhirlItem>();
                scroll.verticalNormalizedPosition = _scrollStartValue[scrollIndex];
                items[0].sprite = top;
                items[1].sprite = middle;
                items[2].sprite = bottom;
            }
            catch (Exception e)
            {
                Debug.Log(mr.bed(4, e.Message + " " + index + " " + scroll.name));
            }
        }

        /// <summary>
        /// Runs when the third reel is counted and does nothing without a win symbol set. Otherwise
        /// all reels move to Settlement and listeners hear it. The spin then finishes at once when
        /// there are no pay lines, or starts the win display, replacing any display still running.
        /// </summary>
        private void OnAllScrollEnd()
        {
            if (_curWinSymbol != null)
            {
                for (int i = 0; i < _enCurWhirlStatus.Length; i++)
                {
                    _enCurWhirlStatus[i] = WhirlStatus.Settlement;
                }
                if (onScrollStatusChangeEvent != null)
                {
                    onScrollStatusChangeEvent(CurWhirlStatus);
                }
                if (_curWinPayLineInfo == null || _curWinPayLineInfo.Length == 0)
                {
                    FinishWhirl();
                }
                else
                {
                    if (_doThingsForWinCor != null)
                    {
                        StopCoroutine(_doThingsForWinCor);
                    }
                    _doThingsForWinCor = StartCoroutine(IE_DoThingsForWin());
                }
            }
        }

        /// <summary>
        /// Fills the fake items with random symbols, mostly different from the previous one.
        /// </summary>
        private int[] CreateRandomSymbols(UIGame19ScrollWhirlItem[] items, UIGame19ScrollWhirlItem[] itemsV, int count, int[] symbolCounts)
        {
            // Cloned so the caller's counts stay intact. A pick decrements its symbol's count even
            // when rejected and is kept only while the result stays above 0. So symbol s appears
            // at most symbolCounts[s-1] - 1 times: counts of 5 allow four of each.
            int[] remainCounts = symbolCounts.Clone() as int[];
            // Only indexes 3 to count - 1 are filled; the first three and last three stay 0, and
            // items must hold at least count entries.
            int[] symbols = new int[count + 3];
            int lastSymbol = _rdmNum.Next(1, 4);
            for (int i = 3; i < count; i++)
            {
                items[i].gameObject.SetActive(true);
                int remain;
                do
                {
                    int chance = _rdmNum.Next(0, 100);
                    if (chance < 80)
                    {
                        do
                        {
                            symbols[i] = _rdmNum.Next(1, 4);
                        } while (symbols[i] == lastSymbol);
                    }
                    else
                    {
                        symbols[i] = lastSymbol;
                    }
                    remain = --remainCounts[symbols[i] - 1];
                } while (remain <= 0);
                lastSymbol = symbols[i];
                items[i].sprite = null;
            }
            return symbols;
        }

        internal void PrepareWhirl()
        {
        }

        private int GetMaxFakeCount()
        {
            int count = _reelMaxFakeCount;
            return count;
        }

        /// <summary>
        /// index counts from the last child: with 10 children, index 0 scales child 9's first
        /// child. A null reel or an index at or past the child count is ignored.
        /// </summary>
        private void SetItemScale(ScrollRect scroll, int index, Vector2 scale)
        {
            if (scroll == null || index >= scroll.content.childCount)
            {
                return;
            }
            int childIndex = scroll.content.childCount - index - 1;
            scroll.content.GetChild(childIndex).GetChild(0).localScale = scale;
        }

        /// <summary>
        /// count is clamped to 0..10, and a multiplier of 0 or less uses the two-factor text.
        /// Example: pay 5, count 12 and multiplier 0 give count 10 and a win of 50; multiplier 2
        /// gives 100.
        /// </summary>
        internal void ShowSymbolWinText(long symbolPay, int multiplier, int count)
        {
            count = Mathf.Clamp(count, 0, 10);
            string text = string.Empty;
            long win = 0L;
            if (multiplier <= 0)
            {
                text = string.Format(_whrilingSymbolTwoText, symbolPay.ToString(), count.ToString());
                win = symbolPay * count;
            }
            else
            {
                text = string.Format(_whrilingSymbolThreeText, symbolPay.ToString(), multiplier.ToString(), count.ToString());
                win = symbolPay * count * multiplier;
            }
        }

        private void OnScrollStepEnd(int scrollIndex)
        {
        }

        private void OnEnable()
        {
        }

        /// <summary>
        /// Values rise in spin order, and CurWhirlStatus relies on that order when it takes the
        /// minimum.
        /// </summary>
        internal enum WhirlStatus
        {
            None = 0,
            Scrolling = 1,
            ScrollEnd = 2,
            Settlement = 3,
        }

        internal delegate void ScrollStatusChangeHandler(WhirlStatus status);

        internal delegate void ScrollWinHandler(long win, long totalWin);

        internal delegate bool PlayScrollAniHandler(int index, UIGame19FrameAnimation.AniSpeceType aniType);

        /// <summary>
        /// StartWhirl passes loop true for the reel-start sound, which keeps it playing until a
        /// stop call ends it.
        /// </summary>
        internal delegate void SoundHandler(SFXSuperDragon sound, bool loop = false);
    }
}
