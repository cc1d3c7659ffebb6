/*
 * Drives a three-reel slot display. It starts a spin through m_NewAniForScroll2, tracks each
 * reel's status, and when three reels have stopped it settles the result and plays the win
 * presentation. MyStart must run first, because it builds the per-reel tween lists, the random
 * generator and the start and end scroll positions that the other methods read. Results arrive
 * through SetWheelFreeGameData and SetWheelBaseGameData, and StartWhirl then starts the spin.
 * StopScroll and the IeAutoStopScroll timer stop the reels one by one, and each ScrollEnd report
 * raises _curStopScrollCount until _show2WaysWin runs. The win path ends at once in
 * ShowWinFinalResult or runs through IeDoThingsForWin, and KillTween with ResetScrollAction stops
 * any running animation and restores the board.
 */
namespace Game20
{
    using System.Collections;
    using UnityEngine;
    using UnityEngine.UI;
    using System.Collections.Generic;
    using DG.Tweening;
    using System;
    using System.Linq;

    /// <summary>
    /// The three-element arrays below are indexed by reel number 0 to 2, matching m_Scroll and the
    /// per-reel tween lists.
    /// </summary>
    internal sealed class UIGame20ScrollWhirlScp : MonoBehaviour
    {
        #region 事件

        internal delegate void OnScrollStatusChange(ScrollWhirlStatus status);

        internal delegate void OnScrollWin(long curWin, long totalWin);

        internal delegate bool OnPlayScrollAni(int point, UIGame20FrameAnimation.FrameAniType type);

        /// <summary>
        /// Raised with the combined GetWhirlStatus() result, not a single reel's status. This
        /// happens when a spin starts, when all reels enter Settlement, and when ShowWinFinalResult
        /// returns them to None.
        /// </summary>
        internal OnScrollStatusChange onScrollStatusChangeEvent;
        /// <summary>
        /// Raised only from ShowWinFinalResult, with _lCurTotalWin passed as both the current and
        /// the total win.
        /// </summary>
        internal OnScrollWin onScrollWinEvent;

        internal OnPlayScrollAni onPlayScrollAniEvent;

        internal delegate void OnPlaySound(SFXSDDeluxe clip, bool isLoop = false);

        /// <summary>
        /// Sound hooks raised at spin start, at slowdown and during the win display. KillTween uses
        /// onStopSound to silence every whirl and win clip.
        /// </summary>
        internal OnPlaySound onPlaySound;
        internal OnPlaySound onStopSound;

        internal System.Action onStopFrameAniEvent;

        /// <summary>
        /// The play hook is raised by IeDoThingsForWin when the win type is 5; the stop hook is
        /// raised by KillTween on every reset.
        /// </summary>
        internal System.Action onBigWinAniPlay = null;
        internal System.Action onBigWinAniStop = null;

        #endregion

        #region 枚舉

        /// <summary>
        /// The declared order matters because GetWhirlStatus returns the numerically largest of the
        /// three reel statuses, so later members outrank earlier ones (None 0, Scrolling 1,
        /// ScrollEnd 2, Settlement 3).
        /// </summary>
        internal enum ScrollWhirlStatus
        {
            None,
            Scrolling,
            ScrollEnd,
            Settlement
        }

        #endregion

        #region 序列化變數

        [Header("Resource")]
        [SerializeField] private Sprite[] m_BothScrollIcon = null;

        /// <summary>
        /// ResetScrollAction restores these scales on the two wild item groups: group 0 gets
        /// m_ItemScale and group 1 gets m_ItemScaleV.
        /// </summary>
        [Header("Config")]
        [SerializeField] private float m_ItemScale = 1.0f;
        [SerializeField] private float m_ItemScaleV = 1.0f;
        /// <summary>
        /// Flicker colours. Wild items blink to the hide colour and back to the show colour, while
        /// the win-type image blinks the other way.
        /// </summary>
        [SerializeField] private Color m_ItemFLickShowCol = Color.white;
        [SerializeField] private Color m_ItemFlickHideCol = new Color(1, 1, 1, 0);

        /// <summary>
        /// Two reel sets moved together. Update and _setStartPos index m_Scroll at 0 to 2, so it
        /// needs at least three entries.
        /// </summary>
        [Header("Scroll")] [SerializeField]
        private ScrollRect[] m_Scroll = null;
        [SerializeField]
        private ScrollRect[] m_ScrollV = null;


        [Header("New Scroll Listener")] [SerializeField]
        private UIGame20SpecialAniForScroll m_NewAniForScroll = null;

        /// <summary>
        /// Runs the spin animation. MyStart subscribes to its status events, and StartWhirl,
        /// StopScroll and ResetScrollAction call it without a null check, so it must be assigned.
        /// </summary>
        [SerializeField]
        private UIGame20ScrollReal m_NewAniForScroll2 = null;

        /// <summary>
        /// Win panel and counter. Each has a second copy (the V fields) that is shown, reset and
        /// hidden alongside it.
        /// </summary>
        [Header("Win Ani")] [SerializeField]
        private GameObject m_WinRoot = null;

        [SerializeField] private Lorvivio.UIGame18ImageNumberText m_WinText = null;
        [SerializeField] private Button m_WinSkipButton = null;
        [SerializeField] private GameObject m_WinRootV = null;

        [SerializeField]
        private Lorvivio.UIGame18ImageNumberText m_WinTextV = null;
        [SerializeField]
        private Button m_WinSkipButtonV = null;

        /// <summary>
        /// Indexed by _iCurWinType. ResetScrollAction sets entries from index 1 upward to the hide
        /// colour and leaves element 0 as it is.
        /// </summary>
        [Tooltip("Index must be same with enWinSuperDragonDeluxeType")] [SerializeField]
        private Image[] m_WinTypeFlickImg = null;
        [SerializeField]
        private Image[] m_WinTypeFlickImgV = null;
        #endregion

        #region 常用變數

        private Dictionary<int, string[]> _scrollSymbolDic = null;
        /// <summary>
        /// Seeded in MyStart from the first four bytes of a new Guid.
        /// </summary>
        private System.Random _rdmNum;
        /// <summary>
        /// Final symbols from SetWheelFreeGameData. While this is null, _show2WaysWin does nothing,
        /// so the spin never reaches Settlement.
        /// </summary>
        private int[][] _curWinSymbol = null;
        /// <summary>
        /// Pay line data. Null or empty means settlement skips the win animation and goes straight
        /// to ShowWinFinalResult.
        /// </summary>
        private int[] _curWinPayLineInfo = null;
        private ScrollWhirlStatus[] _enCurWhirlStatus = new ScrollWhirlStatus[3];
        private long _lCurTotalWin = 0;
        /// <summary>
        /// Win type from SetWheelBaseGameData. The value 5 selects the big-win hook and the wild
        /// sound, and the value also indexes the win-type flicker images.
        /// </summary>
        private int _iCurWinType = 0;

        /// <summary>
        /// v1-3分別是第1-3轉軸的垂直定位
        /// </summary>
        public float v1, v2, v3;
        /// <summary>
        /// _showScrollMove writes raise1 to the reel position before its roll tween takes over.
        /// </summary>
        public float raise0;
        public float raise1;
        /// <summary>
        /// 捲軸轉動動畫起始位置
        /// </summary>
        public float roll0;
        /// <summary>
        /// 捲軸轉動動畫終止位置
        /// </summary>
        public float roll1 = 1.005f;
        /// <summary>
        /// 捲軸下拉前的位置
        /// </summary>
        public float down0 = 0.005f;
        /// <summary>
        /// 捲軸下拉動畫起始位置
        /// </summary>
        public float down1 = 0.005f;
        /// <summary>
        /// 捲軸下拉終止時的縱軸位置
        /// </summary>
        public float downAxisY = -120f;
        /// <summary>
        /// 捲軸轉動動畫持續時間
        /// </summary>
        public float[] timeRoll = new[] { 9.0f, 9.0f, 9.0f };
        /// <summary>
        /// 捲軸下拉回彈時間
        /// </summary>
        public float timeRebound = 1.3f;
        /// <summary>
        /// 捲軸依序下拉間隔時間
        /// </summary>
        public float timeClip = 0.5f;
        /// <summary>
        /// 捲軸轉動圈數
        /// </summary>
        public int quanshu = 1;

        /// <summary>
        /// 控制老虎機捲軸轉動時間間隔
        /// </summary>
        public float _eachWhirlTime = 12.0f;
        /// <summary>
        /// 控制老虎機捲軸實際轉動時間間隔
        /// </summary>
        public float _eachDelayTime = 0.4f;

        /// <summary>
        /// _showScrollMove subtracts timeRaise from the round time, and timeDown feeds the settle
        /// step in both move paths.
        /// </summary>
        public float timeRaise;
        public float timeDown;

        /// <summary>
        /// Normalized positions per reel. Each settle tween ends at _scrollEndValue and then copies
        /// it into _scrollStartValue, so the next spin and any reset begin where the reel stopped.
        /// </summary>
        public float[] _scrollEndValue = null;
        public float[] _scrollStartValue = null;

        /// <summary>
        /// 閃爍時間
        /// </summary>
        private float _cubeFlickerTime = 0.02f;

        /// <summary>
        /// Pause between the two colour steps of ChangeToShowWinResult. With the two 0.02 s steps,
        /// one blink lasts 0.2 s, which fits inside the 0.5 s wait of each flicker round.
        /// </summary>
        private float _cubeFlickerTimeDelay = 0.16f;

        /// <summary>
        /// 等待時間
        /// </summary>
        private float _cubeFlickerWaiteTime = 0.5f;
        /// <summary>
        /// 閃爍次數
        /// </summary>
        private int _cubeFlickerTimes = 5;

        /// <summary>
        /// Tweens of the win display; KillTween kills and clears them.
        /// </summary>
        private List<Tweener> _curTweenerList;
        /// <summary>
        /// 老虎機捲軸的Ease類型
        /// </summary>
        public Ease _reallEase = Ease.InCubic;

        /// <summary>
        /// 用於捲軸假符號設置
        /// </summary>
        private int[][] _reelSymbolData = new int[3][] {
            new int[4] { 7, 13, 23, 3 },
            new int[4]{ 6,14,22,4 },
            new int[4]{ 8,15,20,2 }
        };

        /// <summary>
        /// 捲軸假符號最大數,可修改
        /// </summary>
        public int _reelMaxFakeCount = 15;

        private float _eachScrollStopClipTime = 3.0f;
        private string _whrilingStatusText = "Playing 243 ways with a bet multiplier of {0}...";
        private string _whrilingOverText = "Game Over";
        private string _whrilingLuckText = "Good Luck";
        /// <summary>
        /// Format strings used by ShowSymbolWinText: three placeholders for win, count and
        /// multiple, or two when there is no count.
        /// </summary>
        private string _whrilingSymbolThreeText = "Symbol_Win Pays {0} x {1} x {2}";
        private string _whrilingSymbolTwoText = "Symbol_Win Pays {0} x {1}";
        private string _whrilingSpinText = "Free Spin Pays {0}";
        private string _whrilingStartText = "PRESS BUTTON TO START THE BONUS!";

        /// <summary>
        /// Handle for IeDoThingsForWin, so a new settlement or KillTween can stop the running one.
        /// </summary>
        private Coroutine _doThingsForWinCor = null;

        #endregion



        #region 解構子

        /// <summary>
        /// Detaches from the spin component and the skip buttons so no callback reaches this
        /// destroyed object, then drops the outward status and win listeners.
        /// </summary>
        private void OnDestroy()
        {
            if (m_NewAniForScroll2 != null)
            {
                m_NewAniForScroll2.onStatusChange -= (On2ScrollStatusChange);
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

        #endregion

        #region 自訂函式

        #region 設定結果
        /// <summary>
        /// 設定免費遊戲Bonus資訊
        /// </summary>
        /// <param name="array2d">最終符號</param>
        internal void SetWheelFreeGameData(int[][] array2d)
        {
            // Must be set before the reels finish, because _show2WaysWin checks this field when
            // the third stop arrives.
            _curWinSymbol = array2d;

            if (m_NewAniForScroll2 != null)
            {
                m_NewAniForScroll2.SetWinningData(_curWinSymbol);
            }
        }

        internal void SetWheelBaseGameData(int[] payLines, long win, int numType)
        {
            // Only stored here. IeDoThingsForWin and ShowWinFinalResult read these values once the
            // reels settle.
            _curWinPayLineInfo = payLines;
            _lCurTotalWin = win;
            _iCurWinType = numType;
        }

        internal void ShowSymbolWinText(long symbolWin, int symbolCount, int multiple)
        {
            // The multiple is limited to 0..10. Example: symbolWin 50, symbolCount 3 and multiple
            // 12 give "Symbol_Win Pays 50 x 3 x 10" and a win of 1500. A count of 0 or less uses
            // the two-factor text, so 50 with multiple 2 gives a win of 100.
            multiple = Mathf.Clamp(multiple, 0, 10);
            string text = string.Empty;
            long win = 0;

            if (symbolCount <= 0)
            {
                text = string.Format(_whrilingSymbolTwoText, symbolWin.ToString(), multiple.ToString());
                win = symbolWin * multiple;
            }
            else
            {
                text = string.Format(_whrilingSymbolThreeText, symbolWin.ToString(), symbolCount.ToString(), multiple.ToString());
                win = symbolWin * multiple * symbolCount;
            }
        }

        #endregion

        #region 初次啟動

        /// <summary>
        /// Must run before any other member, because the tween lists, the random generator, the
        /// position arrays and _curTweenerList used elsewhere are all created here.
        /// </summary>
        internal void MyStart()
        {
            for (int i = 0; i < _enCurWhirlStatus.Length; i++)
            {
                _enCurWhirlStatus[i] = ScrollWhirlStatus.None;
            }

            // One live-tween list per reel. Tween callbacks remove themselves on completion, so
            // KillTween and StopScroll only find running tweens in these lists.
            _tweenerForScrollLst = new List<Tweener>[3] { new List<Tweener>(), new List<Tweener>(), new List<Tweener>() };
            int ss = BitConverter.ToInt32(Guid.NewGuid().ToByteArray(), 0);
            _rdmNum = new System.Random(ss);
            _scrollStartValue = new float[3];
            _scrollEndValue = new float[3] { 1, 1, 1 };
            _scrollSymbolDic = new Dictionary<int, string[]>();
            _curTweenerList = new List<Tweener>();
            int[][] _scrollLongData = new int[3][] { new int[3], new int[3], new int[3] };

            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    // Next(1, 5) yields 1 to 4 and never 0, so _SetScrollLongData below always
                    // takes its else branch here and every end value becomes 0.
                    _scrollLongData[i][j] = _rdmNum.Next(1, 5);
                }
            }
            if (m_NewAniForScroll2 != null)
            {
                m_NewAniForScroll2.MyStart();
                m_NewAniForScroll2.onStatusChange += (On2ScrollStatusChange);
            }
            _SetScrollLongData(_scrollLongData);
            // Start positions copy the end positions, so each reel opens at the spot a finished
            // spin would leave it.
            _scrollStartValue = _scrollEndValue.Clone() as float[];
            _setStartPos(0);
            _setStartPos(1);
            _setStartPos(2);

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
                // Both skip buttons share OnClickSkipWinShow; OnDestroy removes these listeners.
                m_WinSkipButton.onClick.AddListener(OnClickSkipWinShow);
            }
            if (m_WinSkipButtonV != null)
            {
                m_WinSkipButtonV.onClick.AddListener(OnClickSkipWinShow);
            }
        }

        /// <summary>
        /// A zero in a reel's middle entry copies the first entry into it and gives a small end
        /// offset; with _reelMaxFakeCount 15 that is 1/21*0.15, about 0.0071. Any other value ends
        /// the reel at 0.
        /// </summary>
        private void _SetScrollLongData(int[][] scrollData)
        {
            for (int i = 0; i < _scrollEndValue.Length; i++)
            {
                if (scrollData[i][1] == 0)
                {
                    scrollData[i][1] = scrollData[i][0];
                    _scrollEndValue[i] = 1f / (_reelMaxFakeCount + 6) * 0.15f;
                }
                else
                {
                    _scrollEndValue[i] = 0f;
                }
            }
        }
        #endregion

        #region 開始轉動

        internal void StartWhirl(long startTime)
        {
            // passTime is the server timestamp minus startTime and is handed to BeginSpinByTime,
            // in whatever unit LastServerTimestamp uses.
            long curTime = UIGame20Root.GetInstance().LastServerTimestamp;
            float passTime = curTime - startTime;

            if (onPlaySound != null)
            {
                onPlaySound(SFXSDDeluxe.SDDELUXE_WHIRL_START, true);
            }

            ResetWhirlInfo();
            _iWindCount = 0;
            m_NewAniForScroll2.BeginSpinByTime(passTime);

            // All reels are marked Scrolling and the stop counter is reset before the status
            // event, so listeners see Scrolling.
            for (int i = 0; i < _enCurWhirlStatus.Length; i++)
            {
                _enCurWhirlStatus[i] = ScrollWhirlStatus.Scrolling;
            }

            _curStopScrollCount = 0;

            if (onScrollStatusChangeEvent != null)
            {
                onScrollStatusChangeEvent(GetWhirlStatus());
            }
        }

        internal void StopScroll(params int[] scrollIndex)
        {
            // A null array returns before the auto-stop timer is touched.
            if (scrollIndex == null)
            {
                return;
            }

            // Any pending auto-stop is cancelled and a fresh one is started at the end, so the 3 s
            // wait restarts on every stop request.
            if (_autoStopCor != null)
            {
                StopCoroutine(_autoStopCor);
            }

            // The stop counter is rebuilt from scratch. Reels already stopped and not requested
            // count once, and requested reels that are not Scrolling count as well. Requested
            // Scrolling reels have their tweens killed and their buffer trimmed, and their later
            // ScrollEnd report adds them. Example: reel 0 ended, reel 1 requested while Scrolling
            // and reel 2 still Scrolling give a count of 1. Every index must lie in 0 to 2.
            _curStopScrollCount = 0;
            for (int i = 0; i < _enCurWhirlStatus.Length; i++)
            {
                if (_enCurWhirlStatus[i] != ScrollWhirlStatus.Scrolling && Array.IndexOf(scrollIndex, i) < 0)
                {
                    _curStopScrollCount++;
                }
            }
            int point = -1;

            for (int i = 0; i < scrollIndex.Length; i++)
            {
                point = scrollIndex[i];

                if (_enCurWhirlStatus[point] == ScrollWhirlStatus.Scrolling)
                {
                    _tweenerForScrollLst[point].ForEach(x => { x.Kill(); });
                    m_NewAniForScroll2.TrimScrollBuffer(point);
                }
                else
                {
                    _curStopScrollCount++;
                }
            }

            _autoStopCor = StartCoroutine(IeAutoStopScroll());
        }

        /// <summary>
        /// Sets only m_Scroll, with x fixed at 0; the V set is not moved.
        /// </summary>
        internal void SetScrollPos(int point, float value)
        {
            m_Scroll[point].normalizedPosition = new Vector2(0f, value);
        }

        internal void ClearWinInfo()
        {
        }

        internal void ResetWhirlInfo()
        {
        }

        #endregion

        #region 重置

        /// <summary>
        /// 停止捲動動畫並重置捲軸
        /// </summary>
        internal void ScrollResetTweenClick()
        {
            // Tweens are killed first so no completion callback moves a reel after
            // ResetScrollAction has placed it.
            KillTween();
            ResetScrollAction();
        }

        internal void SkipWinShow()
        {
            OnClickSkipWinShow();
        }

        private void OnClickSkipWinShow()
        {
            // After the reset, a spin that is not yet idle is finished through ShowWinFinalResult,
            // so listeners still get the status and win events when the win display is skipped.
            ScrollResetTweenClick();
            if (GetWhirlStatus() != ScrollWhirlStatus.None)
            {
                ShowWinFinalResult();
            }
        }

        internal void ResetBoardState()
        {
        }

        /// <summary>
        /// Places the reel at its start position and assigns the three given sprites to the first
        /// three items under its content. Fewer than three items throw, and the exception is caught
        /// and logged with the reel name.
        /// </summary>
        private void _resetScrollSprite(int point, ScrollRect sRect, Sprite first = null, Sprite second = null,
            Sprite third = null, bool isForClip = false)
        {
            int cc = 0;

            try
            {
                UIGame20ScrollWhirlItem[] uaa = sRect.content.GetComponentsInChildren<UIGame20ScrollWhirlItem>();
                sRect.verticalNormalizedPosition = _scrollStartValue[point];
                uaa[0].sprite = first;
                uaa[1].sprite = second;
                uaa[2].sprite = third;

            }
            catch (Exception e)
            {
                Debug.Log("_resetScrollSprite" + e.Message + " " + cc + " " + sRect.name);
            }

        }

        private void _updateScrollSprite(int point)
        {
        }

        private void _setScrollFakeSymbol(int point)
        {
        }

        /// <summary>
        /// Returns the array unchanged when it already holds count items; otherwise it clones the
        /// first item into the new slots, so items must not be empty. With 3 items and count 5,
        /// indices 3 and 4 get clones. Each clone is moved to sibling index 4, so the later clone
        /// ends up before the earlier one in the hierarchy.
        /// </summary>
        private UIGame20ScrollWhirlItem[] _addScrollItems(UIGame20ScrollWhirlItem[] items, int count)
        {
            if (count > items.Length)
            {
                UIGame20ScrollWhirlItem[] newItems = new UIGame20ScrollWhirlItem[count];
                items.CopyTo(newItems, 0);

                for (int i = items.Length; i < count; i++)
                {
                    GameObject source = newItems[0].gameObject;
                    GameObject clone = Instantiate(source, source.transform.parent);
                    // Scale and rotation are reset so clones do not keep the source's transform.
                    clone.transform.localScale = Vector3.one;
                    clone.transform.rotation = Quaternion.Euler(Vector3.zero);
                    clone.transform.SetSiblingIndex(4);
                    newItems[i] = clone.GetComponent<UIGame20ScrollWhirlItem>();
                }

                items = newItems.Clone() as UIGame20ScrollWhirlItem[];
            }

            return items;
        }

        /// <summary>
        /// Fills positions 3 to count-1 with symbols 1 to 4; the first three entries and the last
        /// three stay 0. Each pick repeats the previous symbol with a 20% chance and otherwise
        /// draws a different one. A pick is retried until that symbol's remaining budget stays
        /// above zero.
        /// </summary>
        private int[] _randomFakeSymbol(UIGame20ScrollWhirlItem[] items, UIGame20ScrollWhirlItem[] itemsV, int count, int[] symbolCounts)
        {
            int[] remainCounts = symbolCounts.Clone() as int[];
            int[] symbols = new int[count + 3];
            int lastSymbol = _rdmNum.Next(1, 5);

            for (int i = 3; i < count; i++)
            {
                items[i].gameObject.SetActive(true);
                itemsV[i].gameObject.SetActive(true);
                int remain;

                do
                {
                    int rdm = _rdmNum.Next(0, 100);

                    if (rdm < 80)
                    {
                        do
                        {
                            symbols[i] = _rdmNum.Next(1, 5);
                        } while (symbols[i] == lastSymbol);
                    }
                    else
                    {
                        symbols[i] = lastSymbol;
                    }

                    // The budget drops on every try, rejected ones included, so symbolCounts needs
                    // at least four entries and enough budget left, or the loop keeps retrying.
                    // Example: a budget of 2 for symbol 1 allows one pick of it; the next try
                    // drops it to 0 and is redrawn.
                    remain = --remainCounts[symbols[i] - 1];
                } while (remain <= 0);

                lastSymbol = symbols[i];
                items[i].sprite = null;
                itemsV[i].sprite = null;
            }

            return symbols;
        }

        internal string adf(string a)
        {
            string sdf = string.Empty;
            return sdf;
        }

        /// <summary>
        /// Stops everything this script started: the looping sounds, every reel tween, both
        /// coroutines, the win-display tweens, the big-win animation, and any tween whose id or
        /// target is this object's name. The per-reel lists are not cleared here.
        /// </summary>
        internal void KillTween()
        {
            if (onStopSound != null)
            {
                onStopSound(SFXSDDeluxe.SDDELUXE_WHIRL_START);
                onStopSound(SFXSDDeluxe.SDDELUXE_WHIRL_END);
                onStopSound(SFXSDDeluxe.SDDELUXE_WIN_WILD);
                onStopSound(SFXSDDeluxe.SDDELUXE_WIN_LINE);
                onStopSound(SFXSDDeluxe.SDDELUXE_WIN_COIN_FLY);
            }

            if (_tweenerForScrollLst != null)
            {
                for (int i = 0; i < _tweenerForScrollLst.Length; i++)
                {
                    List<Tweener> vv = _tweenerForScrollLst[i];
                    vv.ForEach(x => { x.Kill(); });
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

            _curTweenerList.ForEach(x => { x.Kill(); });
            _curTweenerList.Clear();

            if (onBigWinAniStop != null)
            {
                onBigWinAniStop();
            }

            DOTween.Kill(gameObject.name);
        }

        /// <summary>
        /// The index counts back from the last child: with 10 children, index 0 scales the first
        /// child of child 9. The Vector2 becomes a Vector3 with z set to 0. A null rect, or an
        /// index at or past the child count, does nothing.
        /// </summary>
        private void Hide6PartHelp(ScrollRect sr, int index, Vector2 vec2)
        {
            if (sr == null || index >= sr.content.childCount)
            {
                return;
            }

            int childIndex = sr.content.childCount - index - 1;
            sr.content.GetChild(childIndex).GetChild(0).transform.localScale = vec2;
        }
        #endregion

        #region 捲軸初始化

        /// <summary>
        /// Places only m_Scroll; MyStart calls this for reels 0 to 2.
        /// </summary>
        void _setStartPos(int point)
        {
            m_Scroll[point].verticalNormalizedPosition = _scrollStartValue[point];
        }

        private void _NotAutoOperate()
        {
        }

        #endregion

        #region 狀態
        /// <summary>
        /// 判斷捲動是否結束
        /// </summary>
        /// <returns>The scroll whirl finished.</returns>
        internal ScrollWhirlStatus GetWhirlStatus()
        {
            // Example: statuses {ScrollEnd, Scrolling, None} give ScrollEnd. Only when all three
            // are None does it return None.
            return (ScrollWhirlStatus)
                Mathf.Max(
                    (int)_enCurWhirlStatus[0],
                    (int)_enCurWhirlStatus[1],
                    (int)_enCurWhirlStatus[2]
                );
        }

        /// <summary>
        /// Receives reel events from m_NewAniForScroll2, subscribed in MyStart.
        /// </summary>
        private void On2ScrollStatusChange(int point, UIGame20ScrollReal.ScrollStatus status)
        {
            switch (status)
            {
                case UIGame20ScrollReal.ScrollStatus.Default:
                    break;
                case UIGame20ScrollReal.ScrollStatus.StartAccelerate:
                    break;
                case UIGame20ScrollReal.ScrollStatus.FullSpeed:
                    break;
                case UIGame20ScrollReal.ScrollStatus.StartSlowdown:
                    // When a slowdown starts with at least two reels already counted as stopped,
                    // the looping start sound is cut as the end sound plays.
                    if (onPlaySound != null)
                    {
                        onPlaySound(SFXSDDeluxe.SDDELUXE_WHIRL_END);
                    }

                    if (_curStopScrollCount >= 2 && onStopSound != null)
                    {
                        onStopSound(SFXSDDeluxe.SDDELUXE_WHIRL_START);
                    }
                    break;
                case UIGame20ScrollReal.ScrollStatus.ScrollEnd:
                    // Every ScrollEnd report adds one stop, and the third one triggers settlement.
                    // Because StopScroll rebuilds this count, reels that stopped earlier are not
                    // lost.
                    _enCurWhirlStatus[point] = ScrollWhirlStatus.ScrollEnd;
                    _curStopScrollCount++;

                    if (_curStopScrollCount >= 3)
                    {
                        _show2WaysWin();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// state 0 to 2 picks one of the last three items of reel value in both m_Scroll and
        /// m_ScrollV. An index out of range is caught and logged.
        /// </summary>
        void UpdateScrollState(int value, int state)
        {
            try
            {
                ScrollRect sr = m_Scroll[value];
                UIGame20ScrollWhirlItem[] uaa = sr.content.GetComponentsInChildren<UIGame20ScrollWhirlItem>();
                uaa[uaa.Length - 3 + state].HideIcon();
                sr = m_ScrollV[value];
                uaa = sr.content.GetComponentsInChildren<UIGame20ScrollWhirlItem>();
                uaa[uaa.Length - 3 + state].HideIcon();
            }
            catch (Exception e)
            {
                Debug.Log("Hide spcial count error!!!!!!!" + e.Message);
            }
        }

        private void _hideSpecialCount(int point, int state)
        {
        }

        #endregion

        /// <summary>
        /// All reels go to Settlement and listeners are told before the win is shown.
        /// </summary>
        void _show2WaysWin()
        {
            if (_curWinSymbol != null)
            {
                for (int i = 0; i < _enCurWhirlStatus.Length; i++)
                {
                    _enCurWhirlStatus[i] = ScrollWhirlStatus.Settlement;
                }

                if (onScrollStatusChangeEvent != null)
                {
                    onScrollStatusChangeEvent(GetWhirlStatus());
                }

                if (_curWinPayLineInfo == null || _curWinPayLineInfo.Length == 0)
                {
                    ShowWinFinalResult();
                }
                else
                {
                    // A running win coroutine is stopped first so only one drives the display.
                    if (_doThingsForWinCor != null)
                    {
                        StopCoroutine(_doThingsForWinCor);
                    }

                    _doThingsForWinCor = StartCoroutine(IeDoThingsForWin());
                }
            }
        }

        /// <summary>
        /// Uses the same _scrollStartValue for both reel sets, so neither set may have more entries
        /// than that three-element array.
        /// </summary>
        private void ResetScrollAction()
        {
            for (int i = 0; i < m_Scroll.Length; i++)
            {
                if (m_Scroll[i] != null)
                {
                    m_Scroll[i].verticalNormalizedPosition = _scrollStartValue[i];
                }
            }

            for (int i = 0; i < m_ScrollV.Length; i++)
            {
                if (m_ScrollV[i] != null)
                {
                    m_ScrollV[i].verticalNormalizedPosition = _scrollStartValue[i];
                }
            }

            ResetBoardState();

            if (m_WinRoot != null)
            {
                m_WinRoot.gameObject.SetActive(false);
            }

            if (m_WinRootV != null)
            {
                m_WinRootV.gameObject.SetActive(false);
            }

            // Group 0 gets m_ItemScale and group 1 gets m_ItemScaleV; a null group is skipped.
            GameObject[][] wildItems = m_NewAniForScroll2.GetScrollGameObjects();
            if (wildItems != null)
            {
                if (wildItems[0] != null)
                {
                    for (int i = 0; i < wildItems[0].Length; i++)
                    {
                        wildItems[0][i].transform.localScale = Vector3.one * m_ItemScale;
                    }
                }

                if (wildItems[1] != null)
                {
                    for (int i = 0; i < wildItems[1].Length; i++)
                    {
                        wildItems[1][i].transform.localScale = Vector3.one * m_ItemScaleV;
                    }
                }
            }

            if (m_WinTypeFlickImg != null)
            {
                for (int i = 1; i < m_WinTypeFlickImg.Length; i++)
                {
                    m_WinTypeFlickImg[i].color = m_ItemFlickHideCol;
                }
            }

            if (m_WinTypeFlickImgV != null)
            {
                for (int i = 1; i < m_WinTypeFlickImgV.Length; i++)
                {
                    m_WinTypeFlickImgV[i].color = m_ItemFlickHideCol;
                }

            }
        }

        /// <summary>
        /// Copies the three reel positions into v1 to v3 every frame.
        /// </summary>
        void Update()
        {
            v1 = m_Scroll[0].verticalNormalizedPosition;
            v2 = m_Scroll[1].verticalNormalizedPosition;
            v3 = m_Scroll[2].verticalNormalizedPosition;
        }

        int _getReelMaxCount()
        {
          int cc = _reelMaxFakeCount;
            return cc;
        }

        /// <summary>
        /// Returns every reel to None, raises the status event (now None), then raises the win
        /// event.
        /// </summary>
        private void ShowWinFinalResult()
        {
            onStopSound(SFXSDDeluxe.SDDELUXE_WHIRL_START);
            onStopSound(SFXSDDeluxe.SDDELUXE_WHIRL_END);
            ResetBoardState();

            for (int i = 0; i < _enCurWhirlStatus.Length; i++)
            {
                _enCurWhirlStatus[i] = ScrollWhirlStatus.None;
            }

            if (onScrollStatusChangeEvent != null)
            {
                onScrollStatusChangeEvent(GetWhirlStatus());
            }

            if (onScrollWinEvent != null)
            {
                onScrollWinEvent(_lCurTotalWin, _lCurTotalWin);
            }
        }

        #endregion

        #region 私有部分

        private void OnEnable()
        {
        }


        #endregion

        #region 協程

        private IEnumerator IeAutoStopScroll()
        {
            // The wait is _eachScrollStopClipTime (3 s) after the last stop request. Only the
            // lowest-index reel still Scrolling is stopped; going through UIGame20Root.SendHoldReel
            // asks the server to hold it, and the hold reply leads back into StopScroll and starts
            // the next timer.
            yield return new WaitForSeconds(_eachScrollStopClipTime);
            for (int i = 0; i < 3; i++)
            {
                if (_enCurWhirlStatus[i] == ScrollWhirlStatus.Scrolling)
                {
                    UIGame20Root.GetInstance().SendHoldReel(i, false);
                    break;
                }
            }

            _autoStopCor = null;
        }

        /// <summary>
        /// Timing example with _eachWhirlTime 12, timeRaise 0, timeRoll 9 and quanshu 1. curEndPos
        /// 0 and curValue 2 give deltaValue -2, waitTime 14, round time -2 and _roll1T 11. The
        /// remaining time is then 13, so ceil(13/11) gives 2 loops, clamped to 1 loop of 11 s. With
        /// curEndPos 5 and curValue 2 instead, waitTime is 0, the round time 12 and the remaining
        /// time 0, which gives a zero-length tween.
        /// </summary>
        void _showScrollMove(int point, ScrollRect sRect, float curEndPos, float curValue, TweenCallback endCalback = null)
        {   //上拉
            _enCurWhirlStatus[point] = ScrollWhirlStatus.Scrolling;//老虎机状态
            float deltaValue = curEndPos - curValue;
            float distanceValue = curValue;
            float waitTime = 0;
            if (deltaValue > 0)
            {
                waitTime = 0f;
            }
            else
            {
                waitTime = _eachWhirlTime - deltaValue;
            }

            float _roundTime = _eachWhirlTime - waitTime;

            float _endRallyTime = _roundTime > timeRaise ? 0f : timeRaise - _roundTime;

            _roundTime = _roundTime - timeRaise;

            float _roll1T = timeRoll[point] + distanceValue;


            var quanshuTime = _roll1T / quanshu;
            _endRallyTime = _roundTime > _roll1T ? 0f : _roll1T - _roundTime;

            int tempCirle = Mathf.CeilToInt(_endRallyTime / quanshuTime);
            tempCirle = tempCirle > quanshu ? quanshu : tempCirle;

            quanshuTime = tempCirle <= 0 ? 0 : quanshuTime;

            sRect.verticalNormalizedPosition = raise1; //贴肉设置位置

            float aaa = _scrollStartValue[point];
            Tweener _curTweener = null;
            _curTweener = DOTween.To(v =>
            {
                sRect.verticalNormalizedPosition = v;
            }, aaa, roll1, quanshuTime
            ).SetEase(_reallEase).SetLoops(tempCirle).OnComplete(() =>
            {
                // Completed tweens remove themselves so the reel list holds only live tweens.
                if (_tweenerForScrollLst[point].Contains(_curTweener))
                {
                    _tweenerForScrollLst[point].Remove(_curTweener);
                }

                // The round time left decides the settle duration passed on, and waitTime becomes
                // the rebound input of _showScrollDown.
                _roundTime = _roundTime - _roll1T;
                _endRallyTime = _roundTime > timeDown ? 0f : timeDown - waitTime;
                _roundTime = _roundTime > 0 ? _roundTime : 0f;

                sRect.verticalNormalizedPosition = down0;

                _updateScrollSprite(point);
                _showScrollDown(point, sRect, _endRallyTime, waitTime, endCalback);
            });

            _tweenerForScrollLst[point].Add(_curTweener);
        }

        void _showScrollDown(int point, ScrollRect sRect, float curEndPos, float curValue, TweenCallback endCalback = null)
        {
            if (onPlaySound != null)
            {
                onPlaySound(SFXSDDeluxe.SDDELUXE_WHIRL_END);
            }

            if (_curStopScrollCount >= 2 && curEndPos >= 0 && onStopSound != null)
            {
                onStopSound(SFXSDDeluxe.SDDELUXE_WHIRL_START);
            }

            // The reel is marked ScrollEnd at the start of the settle, before its tween finishes.
            _enCurWhirlStatus[point] = ScrollWhirlStatus.ScrollEnd;//老虎机状态

            sRect.verticalNormalizedPosition = down0; //贴肉设置位置
            float yValue = sRect.content.anchoredPosition.y;
            float targetY = yValue + downAxisY;
            // Rebound length is timeRebound minus curValue, and zero when curValue is at least
            // timeRebound or not positive. With timeRebound 1.3, curValue 0.5 gives 0.8 s and
            // curValue 2 gives 0.
            float _roundTime = curValue < timeRebound ? timeRebound - curValue : 0;
            _roundTime = curValue <= 0 ? 0 : _roundTime;
            sRect.verticalNormalizedPosition = down1;

            Tweener _curTweener = null;
            _curTweener = DOTween.To(v =>
            {
                sRect.verticalNormalizedPosition = v;
            }, down1, _scrollEndValue[point], _roundTime
            ).SetEase(Ease.OutCubic).SetLoops(1).OnComplete(() =>
            {
                sRect.verticalNormalizedPosition = _scrollEndValue[point];
                // Copying the end into the start makes the next spin begin from here.
                _scrollStartValue[point] = _scrollEndValue[point];
                _updateScrollSprite(point);

                if (_tweenerForScrollLst[point].Contains(_curTweener))
                {
                    _tweenerForScrollLst[point].Remove(_curTweener);
                }

                // The third completed settle triggers _show2WaysWin before the caller's callback
                // runs.
                _curStopScrollCount++;

                if (_curStopScrollCount >= 3)
                {
                    _show2WaysWin();
                }

                if (endCalback != null)
                {
                    endCalback();
                }

            });

            _tweenerForScrollLst[point].Add(_curTweener);
        }

        /// <summary>
        /// The raise time is multiplied by 0, so for finite inputs the first tween finishes at
        /// once. One roll of at most eachRollTime follows, then the settle.
        /// </summary>
        void _showScrollMoveFirst(int point, ScrollRect sRect, float endTime, TweenCallback endCalback = null)
        {
            float eachRollTime = (timeRoll[point] + endTime) / quanshu;
            float startValue = sRect.verticalNormalizedPosition;
            float raiseTime = (1f - startValue) * eachRollTime * 0f;

            Tweener raiseTweener = null;
            raiseTweener = DOTween.To(v =>
            {
                sRect.verticalNormalizedPosition = v;
            }, startValue, roll1, raiseTime
            ).SetEase(Ease.Linear).OnComplete(() =>
            {
                _enCurWhirlStatus[point] = ScrollWhirlStatus.ScrollEnd;

                if (_tweenerForScrollLst[point].Contains(raiseTweener))
                {
                    _tweenerForScrollLst[point].Remove(raiseTweener);
                }

                raiseTweener = null;

                float remainTime = endTime - raiseTime;
                remainTime = remainTime <= 0 ? 0f : remainTime;
                int loops = 1;

                // The roll is cut to the time left. Example: endTime 4 with timeRoll 9 and quanshu
                // 1 gives eachRollTime 13, which is cut to 4.
                if (remainTime < eachRollTime)
                {
                    eachRollTime = remainTime;
                }

                Tweener rollTweener = null;
                rollTweener = DOTween.To(v =>
                {
                    sRect.verticalNormalizedPosition = v;
                }, roll0, roll1, eachRollTime
                ).SetEase(Ease.Linear).SetLoops(loops).OnComplete(() =>
                {
                    if (_tweenerForScrollLst[point].Contains(rollTweener))
                    {
                        _tweenerForScrollLst[point].Remove(rollTweener);
                    }

                    rollTweener = null;
                    sRect.verticalNormalizedPosition = down0;
                    _updateScrollSprite(point);
                    remainTime = timeDown;
                    // Because timeDown + timeRebound is passed as curValue, the rebound time in
                    // _showScrollDown is 0 whenever timeDown is 0 or more.
                    _showScrollDown(point, sRect, remainTime, timeDown + timeRebound, endCalback);
                });

                _tweenerForScrollLst[point].Add(rollTweener);
            });

            _tweenerForScrollLst[point].Add(raiseTweener);
        }

        private IEnumerator IeDoThingsForWin()
        {
            float timeCount = 0.5f;
            yield return new WaitForSeconds(0.5f);

            // Win type 5 starts the big-win animation with the wild sound; any other type plays
            // the line sound.
            if (_iCurWinType == 5)
            {
                if (onBigWinAniPlay != null)
                {
                    onBigWinAniPlay();
                }

                if (onPlaySound != null)
                {
                    onPlaySound(SFXSDDeluxe.SDDELUXE_WIN_WILD);
                }
            }
            else
            {
                if (onPlaySound != null)
                {
                    onPlaySound(SFXSDDeluxe.SDDELUXE_WIN_LINE);
                }
            }

            yield return new WaitForSeconds(0.5f);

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

            timeCount = 0f;

            if (m_WinText != null)
            {
                // _lCurTotalWin is divided by the root's RoomType before being passed on. The
                // returned tweeners are kept in _curTweenerList so KillTween can stop them.
                long finalWinCount = oj.bhsx(_lCurTotalWin / UIGame20Root.GetInstance().RoomType);

                _curTweenerList.Add(oj.bhss(m_WinText, 0, finalWinCount, oj.NumberTweenTime));
                if (m_WinTextV != null)
                {
                    _curTweenerList.Add(oj.bhss(m_WinTextV, 0, finalWinCount, oj.NumberTweenTime));

                }
                // timeCount now holds the counter time, and each flicker round below subtracts its
                // wait from it.
                timeCount += oj.NumberTweenTime;
            }

            UnityEngine.GameObject[][] wildItems = m_NewAniForScroll2.GetScrollGameObjects();

            // Five rounds 0.5 s apart; each round blinks every wild item and the current win-type
            // image once.
            for (int i = 0; i < _cubeFlickerTimes; i++)
            {
                if (wildItems != null)
                {
                    if (wildItems[0] != null)
                    {
                        for (int j = 0; j < wildItems[0].Length; j++)
                        {
                            _curTweenerList.Add(ChangeToShowWinResult(wildItems[0][j], m_ItemFlickHideCol, m_ItemFLickShowCol));
                        }
                    }

                    if (wildItems[1] != null)
                    {
                        for (int j = 0; j < wildItems[1].Length; j++)
                        {
                            _curTweenerList.Add(ChangeToShowWinResult(wildItems[1][j], m_ItemFlickHideCol, m_ItemFLickShowCol));
                        }
                    }

                    if (m_WinTypeFlickImg != null && m_WinTypeFlickImg.Length > _iCurWinType)
                    {
                        _curTweenerList.Add(ChangeToShowWinResult(m_WinTypeFlickImg[_iCurWinType], m_ItemFLickShowCol, m_ItemFlickHideCol));
                    }

                    if (m_WinTypeFlickImgV != null && m_WinTypeFlickImgV.Length > _iCurWinType)
                    {
                        _curTweenerList.Add(ChangeToShowWinResult(m_WinTypeFlickImgV[_iCurWinType], m_ItemFLickShowCol,m_ItemFlickHideCol));
                    }
                }

                timeCount -= _cubeFlickerWaiteTime;
                yield return new WaitForSeconds(_cubeFlickerWaiteTime);
            }

            // Counter time the flicker rounds did not cover is waited out. If oj.NumberTweenTime
            // were 3 s, the five 0.5 s rounds would leave 0.5 s.
            if (timeCount > 0)
            {
                yield return new WaitForSeconds(timeCount);
            }

            // Settles first, then keeps the panel up for one more counter duration before clearing
            // the texts and hiding it.
            ShowWinFinalResult();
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

        }


        /// <summary>
        /// Returns null when the object has no Image.
        /// </summary>
        Tweener ChangeToShowWinResult(GameObject obj, Color final, Color newColor)
        {
            Image image = obj.GetComponent<Image>();
            return ChangeToShowWinResult(image, final, newColor);
        }

        /// <summary>
        /// 點亮圖片
        /// </summary>
        /// <param name="preColor">起始顏色</param>
        /// <param name="newColor">亮起來之後顏色</param>
        Tweener ChangeToShowWinResult(Image image, Color preColor, Color newColor)
        {
            // Only the first colour tween is returned. The second one, started on its completion
            // after _cubeFlickerTimeDelay, is not, and the final assignment pins the exact colour.
            Tweener tw = null;
            if (image != null)
            {
                tw = image.DOColor(preColor, _cubeFlickerTime).OnComplete((() =>
                {
                    image.DOColor(newColor, _cubeFlickerTime).SetDelay(_cubeFlickerTimeDelay).OnComplete(() =>
                    {
                        image.color = newColor;
                    });
                }));
            }

            return tw;
        }
        #endregion

        #region 局部不用變數
        /// <summary>
        /// Live tweens per reel, created in MyStart.
        /// </summary>
        private List<Tweener>[] _tweenerForScrollLst = null;
        /// <summary>
        /// Pending IeAutoStopScroll run; the coroutine clears this itself when it finishes.
        /// </summary>
        private Coroutine _autoStopCor = null;
        /// <summary>
        /// Reels counted as stopped in this spin. Reaching 3 settles the result, and a value of 2
        /// or more cuts the looping start sound at slowdown.
        /// </summary>
        public int _curStopScrollCount = 0;
        private int _iWindCount = 0;
        #endregion
    }
}
