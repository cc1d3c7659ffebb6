/*
 * Animates three slot-machine reels, each a strip of symbol codes drawn through a fixed row of UI
 * images that are mirrored into a second image set. MyStart must run first; it allocates every
 * per-reel array and shows random symbols. SetWinningData then supplies the outcome and
 * BeginSpinByTime builds each strip and starts it. Update advances each playing reel at a rate and
 * interval taken from a progress curve, raising onStatusChange as the reel passes through the
 * phases. A reel stops on the winning symbols, which are then copied to the head of its strip so
 * the next spin starts from what is on screen.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;

namespace Game20
{
    /// <summary>
    /// Reel index r owns images r*3 .. r*3+2 in both image arrays, because the reel count is used
    /// as the stride; GetScrollGameObjects reads slots 1, 4 and 7, so each array needs at least
    /// nine entries.
    /// </summary>
    internal sealed class UIGame20ScrollReal : MonoBehaviour
    {
        /// <summary>
        /// Update picks among the middle three values by comparing the curve value with the _AC_
        /// thresholds; ResetCurScrollImgDataToTargetIndex reports Default and ResetScrollImgData
        /// reports ScrollEnd.
        /// </summary>
        internal enum ScrollStatus
        {
            Default = 0,
            StartAccelerate,
            FullSpeed,
            StartSlowdown,
            ScrollEnd
        }

        /// <summary>
        /// Number of visible images per reel, and the length of each winning-data row that is
        /// copied into and out of a strip.
        /// </summary>
        [SerializeField] private int m_PerScrollImgCount = 3;

        [Header("Resource")]
        [SerializeField] private Sprite[] m_DragonSptGold;
        [SerializeField] private Sprite[] m_DragonSptBlue;
        [SerializeField] private Sprite[] m_DragonSptGray;
        [SerializeField] private Sprite[] m_DragonSptRed;

        [Header("Target")]
        [Tooltip("index bot to up")]
        [SerializeField]    
        private Image[] m_ScrollImg;

        [SerializeField]    private Image[] m_ScrollImgV;

        [Header("Config")]
        [Tooltip("It can't more than 45")]

        [SerializeField]    private int m_TotalFakeCount = 45;

        /// <summary>
        /// BeginSpinByTime divides its argument by this value, so 10 or more starts the strip at
        /// its head.
        /// </summary>
        private float m_TotalWhrilTime = 10f;
        

        /// <summary>
        /// Per-reel settings are indexed by reel number, so each array needs one entry per reel.
        /// </summary>
        [SerializeField]    private float[] m_EachWhirlTime = new float[] { 16f, 16f, 16f };
        [SerializeField]    private float[] m_EachWhrilInterval = new float[] { 0.1f, 0.1f, 0.1f };
        /// <summary>
        /// Frames advanced per Update step before the curve reduces it; see the calculation in
        /// Update.
        /// </summary>
        [SerializeField]    private int[] m_EachWhrilFPS = new int[] { 3, 3, 3 };

        /// <summary>
        /// Sampled at reel progress (current strip index divided by stop index); its value picks
        /// the phase, lowers the step size and lengthens the delay between steps.
        /// </summary>
        [SerializeField]    private AnimationCurve m_ScrollTimeClipAC = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1));

        private float _AC_START_ACCELE_VALUE_ = 0.085f;
        private float _AC_START_SLOW_VALUE_ = 0.85f;
        private float _AC_STOP_VALUE_ = 1f;

        /// <summary>
        /// Called with the reel index and its new status, but only when that status actually
        /// changes.
        /// </summary>
        internal Action<int, ScrollStatus> onStatusChange; 
        private ScrollStatus[] _curRealStatus;
        private float _curCurveValue;
        private float _AC_DEFAULT_VALUE_;
        
        /// <summary>
        /// Time.time at which each reel may step next; it is set to -1 once the reel stops.
        /// </summary>
        public float[] _curScrollTime;

        private int _totalScrollCount = 3;

        /// <summary>
        /// Strip index at which the winning symbols begin; the reel stops once its first visible
        /// index reaches this value.
        /// </summary>
        private int[] _scrollStopDataIndex;
        /// <summary>
        /// Sub-symbol frame that must also be reached before stopping: 0 normally, or half an
        /// interval when BeginSpinByTime finds an empty middle winning symbol.
        /// </summary>
        private int[] _scrollStopFrameIndex;
        
        /// <summary>
        /// Per-reel symbol codes: shown holds the symbols on screen, win holds the reversed
        /// outcome, and fake is the full strip the reel runs along.
        /// </summary>
        private int[][] _curShowDataScroll;
        private int[][] _curWinDataScroll;
        private int[][] _fakeDataScroll;
        
        /// <summary>
        /// For each visible image, the strip position it shows and its frame offset; every method
        /// rebuilds these from element 0.
        /// </summary>
        private int[][] _curDataIndex;
        private int[][] _curFrameIndex;
        
        /// <summary>
        /// One row per reel with one count per symbol code 1 to 4; GenerateFakeShowData rerolls any
        /// code whose count is not positive.
        /// </summary>
        private int[][] _SYMBOL_IN_CONFIG_ = new int[][]{
            new int[] { 7, 13, 23, 3 },
            new int[] { 6, 14, 22, 4 },
            new int[] { 8, 15, 20, 2 }
        };

        /// <summary>
        /// Frames per symbol: the Blue sprite count divided by the visible image count. For
        /// example, 30 sprites give 10.
        /// </summary>
        private int _dragonIndexInterval;
        private bool[] _isPlaying;

        private Random _rdmNum;

        private int tempFps;

        #region Methods ------------------------------------------------------

        /// <summary>
        /// Draws one reel. Image i shows the strip entry at data index i, using the frame list in
        /// reverse order, so image 0 takes the largest offset. A code outside 1 to 4 or a frame
        /// past the sprite array gives a null sprite and hides the image. Any exception hides the
        /// whole reel.
        /// </summary>
        private void ResetScrollImgOne(int scn)
        {
            ResetScrollImg(scn);

            try
            {
                int[] tempList = null;

                int idx = 0;
                int frameIdx = 0;


                tempList = _fakeDataScroll[scn];

                for (int i = 0; i < m_PerScrollImgCount; i++)
                {
                    idx = _curDataIndex[scn][i];
                    frameIdx = _curFrameIndex[scn][m_PerScrollImgCount - 1 - i];

                    var spt = GetDragonSpt(tempList[idx], frameIdx);

                    m_ScrollImg[i + _totalScrollCount * scn].sprite = spt.Item1;
                    m_ScrollImg[i + _totalScrollCount * scn].enabled = spt.Item1 != null;

                    m_ScrollImgV[i + _totalScrollCount * scn].sprite = spt.Item1;
                    m_ScrollImgV[i + _totalScrollCount * scn].enabled = spt.Item1 != null;
                }
            }
            catch (Exception e)
            {
                Debug.Log("Error : " + e.Message);
                ResetScrollImg(scn);
            }
        }

        /// <summary>
        /// Must run before SetWinningData or BeginSpinByTime, and before Update can animate
        /// anything, since Update skips all work while _isPlaying is null.
        /// </summary>
        internal void MyStart()
        {
            _isPlaying = new bool[_totalScrollCount];
            _curScrollTime = new float[_totalScrollCount];

            _scrollStopDataIndex = new int[_totalScrollCount];
            _scrollStopFrameIndex = new int[_totalScrollCount];

            _curShowDataScroll = new int[_totalScrollCount][];
            _curWinDataScroll = new int[_totalScrollCount][];
            _fakeDataScroll = new int[_totalScrollCount][];

            _curDataIndex = new int[_totalScrollCount][];
            _curFrameIndex = new int[_totalScrollCount][];

            _curRealStatus = new ScrollStatus[_totalScrollCount];

            for (int i = 0; i < _totalScrollCount; i++)
            {
                _curDataIndex[i] = new int[m_PerScrollImgCount];
                _curFrameIndex[i] = new int[m_PerScrollImgCount];

                _isPlaying[i] = false;

                _curRealStatus[i] = ScrollStatus.Default;
            }

            // Seeds from the first four bytes of a new Guid, so each start gets a different
            // sequence.
            _rdmNum = new Random(BitConverter.ToInt32(Guid.NewGuid().ToByteArray(), 0));

            // Must be set before the loop below, because each reset uses it to spread frame
            // offsets across the three images.
            _dragonIndexInterval = m_DragonSptBlue.Length / m_PerScrollImgCount;
            ClearAllScrollHaveNum();


            for (int i = 0; i < _totalScrollCount; i++)
            {
                ResetCurScrollImgDataToTargetIndex(i);
            }
        }

        #endregion


        /// <summary>
        /// Builds each reel's strip. The head holds the symbols now shown, so the spin starts
        /// without a jump. The tail, from m_TotalFakeCount minus the image count, holds the winning
        /// symbols. The entries between are random codes 1 to 4.
        /// </summary>
        private void GenerateFakeShowData()
        {
            int frmIdx = m_TotalFakeCount - m_PerScrollImgCount;
            int lastIdx = -1;
            int ran = -1;

            int[] sysInCon = null;

            for (int scrollIdx = 0; scrollIdx < _totalScrollCount; scrollIdx++)
            {
                sysInCon = _SYMBOL_IN_CONFIG_[scrollIdx].Clone() as int[];

                lastIdx = _curShowDataScroll[scrollIdx][m_PerScrollImgCount - 1];

                // The fill starts at index 3, which is right only while m_PerScrollImgCount is 3;
                // the copy below overwrites the head anyway.
                for (int i = 3; i < frmIdx; i++)
                {
                    do
                    {
                        // A draw of 0 to 79 (80 of 101 values) forces a code different from the
                        // previous one; otherwise the previous code repeats, which gives runs of
                        // equal symbols.
                        ran = _rdmNum.Next(0, 101);
                        if (ran < 80)
                        {
                            do
                            {
                                _fakeDataScroll[scrollIdx][i] = _rdmNum.Next(1, 5);
                            } while (_fakeDataScroll[scrollIdx][i] == lastIdx);
                        }
                        else
                        {
                            _fakeDataScroll[scrollIdx][i] = lastIdx;
                        }

                    } while (sysInCon[_fakeDataScroll[scrollIdx][i] - 1] <= 0);

                    lastIdx = _fakeDataScroll[scrollIdx][i];
                }

                // Head and tail are copied after the random fill, so they override anything placed
                // there.
                Array.ConstrainedCopy(_curShowDataScroll[scrollIdx], 0, _fakeDataScroll[scrollIdx], 0, m_PerScrollImgCount);
                Array.ConstrainedCopy(_curWinDataScroll[scrollIdx], 0, _fakeDataScroll[scrollIdx], frmIdx, m_PerScrollImgCount);
            }
        }

        /// <summary>
        /// Places reel a so that its first visible strip index is b, wrapping past the end. Its
        /// frame comes from _scrollStopFrameIndex while that still holds the previous spin's value,
        /// so the reel keeps the offset it stopped at.
        /// </summary>
        private void ResetShowData(int a, int b)
        {
            for (int i = 0; i < m_PerScrollImgCount; i++)
            {
                _curDataIndex[a][i] = DragonIndexCap(b + i, 0, _fakeDataScroll[a].Length);
                _curFrameIndex[a][i] = _scrollStopFrameIndex[a] + _dragonIndexInterval * i;
            }

            ResetScrollImgOne(a);
        }

        /// <summary>
        /// Shows the strip head with the stopped frame offset and reports Default.
        /// </summary>
        private void ResetCurScrollImgDataToTargetIndex(int sce)
        {
            for (int i = 0; i < m_PerScrollImgCount; i++)
            {
                _curDataIndex[sce][i] = DragonIndexCap(i, 0, _fakeDataScroll[sce].Length);
                _curFrameIndex[sce][i] = _scrollStopFrameIndex[sce] + _dragonIndexInterval * i;
            }

            ResetScrollImgOne(sce);

            _curRealStatus[sce] = ScrollStatus.Default;

            if (null != onStatusChange)
            {
                onStatusChange.Invoke(sce, _curRealStatus[sce]);
            }
        }

        /// <summary>
        /// Reverses each row in place, so the caller's arrays are changed. Each row is assumed to
        /// have m_PerScrollImgCount entries, ordered top to bottom if the images are bottom to top.
        /// </summary>
        internal void SetWinningData(int[][] scy)
        {
            _curWinDataScroll = scy;
            for (int i = 0; i < _curWinDataScroll.Length; i++)
            {
                Array.Reverse(_curWinDataScroll[i]);
            }
        }

        /// <summary>
        /// Ends a spin. The winning row becomes the shown data and the strip head, and the view is
        /// reset to index 0. This gives the same picture the reel stopped on, and the next
        /// GenerateFakeShowData starts from it.
        /// </summary>
        private void ResetScrollImgData(int scj)
        {
            _curShowDataScroll[scj] = _curWinDataScroll[scj].Clone() as int[];
            Array.ConstrainedCopy(_curShowDataScroll[scj], 0, _fakeDataScroll[scj], 0, m_PerScrollImgCount);

            for (int i = 0; i < m_PerScrollImgCount; i++)
            {
                _curDataIndex[scj][i] = DragonIndexCap(i, 0, _fakeDataScroll[scj].Length);
                _curFrameIndex[scj][i] = _scrollStopFrameIndex[scj] + _dragonIndexInterval * i;
            }

            ResetScrollImgOne(scj);

            _curRealStatus[scj] = ScrollStatus.ScrollEnd;

            if (null != onStatusChange)
            {
                onStatusChange.Invoke(scj, _curRealStatus[scj]);
            }

            Debug.Log($"stop time {Time.time}");
        }

        /// <summary>
        /// Skips a playing reel forward to just before its winning window. The three symbols now
        /// visible are copied to stop index minus 3, and the reel jumps there, so the screen does
        /// not change. For example, with a strip of 45 it jumps to index 39 and has three symbols
        /// left to roll.
        /// </summary>
        internal void TrimScrollBuffer(int a)
        {
            if ((a < 0) || (_totalScrollCount <= a))
            {
                return;
            }

            if (false == _isPlaying[a])
            {
                return;
            }

            var curIndex = _curDataIndex[a][0];
            var stopIndex = _scrollStopDataIndex[a] - 3;
            if (curIndex < stopIndex)
            {
                _fakeDataScroll[a][stopIndex] = _fakeDataScroll[a][curIndex];
                _fakeDataScroll[a][stopIndex + 1] = _fakeDataScroll[a][curIndex + 1];
                _fakeDataScroll[a][stopIndex + 2] = _fakeDataScroll[a][curIndex + 2];

                // Only element 0 moves; UpdateCurScrollImg rebuilds the other two from it on the
                // next step.
                _curDataIndex[a][0] = DragonIndexCap(stopIndex, 0, _fakeDataScroll[a].Length);
            }
        }

        /// <summary>
        /// Moves reel scd forward by sce frames. Crossing a whole interval moves one strip position
        /// and keeps the remainder; only one position can be gained per call.
        /// </summary>
        private void UpdateCurScrollImg(int scd, int sce = 1)
        {
            int idx = 0;
            int frameIdx = 0;

            idx = _curDataIndex[scd][0];
            frameIdx = _curFrameIndex[scd][0];

            frameIdx += sce;

            // For example, with an interval of 10, frame 9 plus 3 gives frame 2 at the next strip
            // index.
            if (frameIdx >= _dragonIndexInterval)
            {
                frameIdx -= _dragonIndexInterval;
                if (++idx >= _fakeDataScroll[scd].Length)
                {
                    idx -= _fakeDataScroll[scd].Length;
                }
            }

            for (int i = 0; i < m_PerScrollImgCount; i++)
            {
                _curDataIndex[scd][i] = DragonIndexCap(idx + i, 0, _fakeDataScroll[scd].Length);
                _curFrameIndex[scd][i] = frameIdx + _dragonIndexInterval * i;
            }

            ResetScrollImgOne(scd);
        }

        /// <summary>
        /// The argument sets how far into the strip each reel starts, so a larger value means a
        /// shorter spin.
        /// </summary>
        internal void BeginSpinByTime(float a)
        {
            // For example, 5 / 10 * 45 = 22.5, which floors to 22, so the reel starts at index 22
            // and has 20 symbols to roll before the stop index 42.
            int fke = Mathf.FloorToInt(Mathf.Clamp01(a / m_TotalWhrilTime) * m_TotalFakeCount);

            GenerateFakeShowData();

            int tempIdx = 0;
            for (int i = 0; i < _totalScrollCount; i++)
            {
                ResetShowData(i, fke);

                _curScrollTime[i] = Time.time;
                // Marks the first winning symbol, for example 45 - 3 = 42.
                _scrollStopDataIndex[i] = _fakeDataScroll[i].Length - m_PerScrollImgCount;

                // Second-to-last strip entry, which is the middle winning symbol. If its code is 0
                // it would draw nothing, so the neighbouring symbol is copied in and the reel
                // stops half a symbol early. The winning row's middle is changed to match, because
                // ResetScrollImgData redraws from that row.
                tempIdx = _fakeDataScroll[i].Length - 2;
                if (_fakeDataScroll[i][tempIdx] == 0)
                {
                    _fakeDataScroll[i][tempIdx] = _fakeDataScroll[i][tempIdx - 1];

                    _scrollStopFrameIndex[i] = _dragonIndexInterval / 2;
                    _curWinDataScroll[i][1] = _curWinDataScroll[i][0];
                }
                else
                {
                    _scrollStopFrameIndex[i] = 0;
                }

                _isPlaying[i] = true;
            }
        }

        /// <summary>
        /// Creates each reel's strip at m_TotalFakeCount entries and fills only the head with
        /// random codes 1 to 4. GenerateFakeShowData relies on the arrays being created here.
        /// </summary>
        private void ClearAllScrollHaveNum()
        {
            for (int i = 0; i < _totalScrollCount; i++)
            {
                _fakeDataScroll[i] = new int[m_TotalFakeCount];
                _curShowDataScroll[i] = new int[m_PerScrollImgCount];
                for (int j = 0; j < m_PerScrollImgCount; j++)
                {
                    _fakeDataScroll[i][j] = _rdmNum.Next(1, 5);
                    _curShowDataScroll[i][j] = _fakeDataScroll[i][j];
                }
            }
        }

        /// <summary>
        /// Returns the middle image of each reel, first from the main set and then from the
        /// mirrored set.
        /// </summary>
        internal GameObject[][] GetScrollGameObjects()
        {
            var gameObjects = new[]{
                new GameObject[]{
                    m_ScrollImg[1].gameObject,
                    m_ScrollImg[4].gameObject,
                    m_ScrollImg[7].gameObject,
                },

                new GameObject[] {
                    m_ScrollImgV[1].gameObject,
                    m_ScrollImgV[4].gameObject,
                    m_ScrollImgV[7].gameObject,
                }
            };

            return gameObjects;
        }

        /// <summary>
        /// Wraps a into the range [b, c) when it is off by less than one range length. For example,
        /// with b 0 and c 45, 46 becomes 1 and -1 becomes 44.
        /// </summary>
        private int DragonIndexCap(int a, int b, int c)
        {
            if (a < b)
            {
                a = c - (b - a);
            }
            else if (a >= c)
            {
                a = a - c + b;
            }

            return a;
        }

        /// <summary>
        /// Each playing reel steps only after its scheduled time has passed, so a step can span
        /// several rendered frames.
        /// </summary>
        private void Update()
        {
            if (null != _isPlaying)
            {
                for (int i = 0; i < _totalScrollCount; i++)
                {
                    if (_isPlaying[i])
                    {
                        if (_curScrollTime[i] < Time.time)
                        {
                            // Progress runs from the start offset to 1 at the stop index. With the
                            // default flat curve the value is always 1, so no phase event fires
                            // and each step moves one frame.
                            _curCurveValue = m_ScrollTimeClipAC.Evaluate((float)_curDataIndex[i][0] / (float)_scrollStopDataIndex[i]);

                            // _AC_DEFAULT_VALUE_ is never assigned, so it is 0. A curve value of
                            // 0, or of 1 and above, matches no phase and leaves the status
                            // unchanged.
                            if (_AC_DEFAULT_VALUE_ < _curCurveValue && _curCurveValue <= _AC_START_ACCELE_VALUE_)
                            {
                                if (_curRealStatus[i] != ScrollStatus.StartAccelerate)
                                {
                                    _curRealStatus[i] = ScrollStatus.StartAccelerate;
                                    if (null != onStatusChange)
                                    {
                                        onStatusChange.Invoke(i, _curRealStatus[i]);
                                    }
                                }
                            }
                            else if (_AC_START_ACCELE_VALUE_ < _curCurveValue && _curCurveValue <= _AC_START_SLOW_VALUE_)
                            {
                                if (_curRealStatus[i] != ScrollStatus.FullSpeed)
                                {
                                    _curRealStatus[i] = ScrollStatus.FullSpeed;
                                    if (null != onStatusChange)
                                    {
                                        onStatusChange.Invoke(i, _curRealStatus[i]);
                                    }
                                }
                            }
                            else if (_AC_START_SLOW_VALUE_ < _curCurveValue && _curCurveValue < _AC_STOP_VALUE_)
                            {
                                if (_curRealStatus[i] != ScrollStatus.StartSlowdown)
                                {
                                    _curRealStatus[i] = ScrollStatus.StartSlowdown;
                                    if (null != onStatusChange)
                                    {
                                        onStatusChange.Invoke(i, _curRealStatus[i]);
                                    }
                                }
                            }
                            
                            // A higher curve value means fewer frames per step, with at least 1.
                            // For example, with fps 3 and curve 0.5, 3 - (int)1.5 = 2.
                            tempFps = m_EachWhrilFPS[i] - (int)(_curCurveValue * m_EachWhrilFPS[i]);
                            tempFps = tempFps > 0 ? tempFps : 1;

                            UpdateCurScrollImg(i, tempFps);
                            // The delay scales with the curve, so at curve 0 the reel steps on
                            // every Update.
                            _curScrollTime[i] = Time.time + (_curCurveValue * m_EachWhrilInterval[i]);

                            // The reel stops only once both the strip position and the frame
                            // offset reach the target set by BeginSpinByTime.
                            if (_curDataIndex[i][0] >= _scrollStopDataIndex[i])
                            {
                                if (_curFrameIndex[i][0] >= _scrollStopFrameIndex[i])
                                {
                                    ResetScrollImgData(i);
                                    _isPlaying[i] = false;
                                    _curScrollTime[i] = -1f;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves reel scu back by one frame, wrapping to the end of the strip when the first index
        /// goes below 0, and redraws it.
        /// </summary>
        private void UpdateLastOne(int scu)
        {
            var firstIndex = _curDataIndex[scu][0];
            var curFrameIndex = _curFrameIndex[scu][0];
            
            if (--curFrameIndex < 0)
            {
                curFrameIndex += _dragonIndexInterval;
                if (--firstIndex < 0)
                {
                    firstIndex += _fakeDataScroll[scu].Length;
                }
            }

            for (int i = 0; i < m_PerScrollImgCount; i++)
            {
                _curDataIndex[scu][i] = DragonIndexCap(firstIndex + i, 0, _fakeDataScroll[scu].Length);
                _curFrameIndex[scu][i] = curFrameIndex + _dragonIndexInterval * i;
            }

            ResetScrollImgOne(scu);
        }

        /// <summary>
        /// Item2 is the length of the chosen sprite array, or 0 when the code or frame is invalid.
        /// </summary>
        private Tuple<Sprite, int> GetDragonSpt(int scs, int sct)
        {
            Sprite[] tempSptList = null;

            switch (scs)
            {
                case 1:
                    tempSptList = m_DragonSptBlue;
                    break;
                case 2:
                    tempSptList = m_DragonSptGray;
                    break;
                case 3:
                    tempSptList = m_DragonSptRed;
                    break;
                case 4:
                    tempSptList = m_DragonSptGold;
                    break;
                default:
                    tempSptList = null;
                    break;
            }

            if ((null != tempSptList) && (0 <= sct) && (sct < tempSptList.Length))
            {
                return new Tuple<Sprite, int>(tempSptList[sct], tempSptList.Length);
            }

            return new Tuple<Sprite, int>(null, 0);
        }


        /// <summary>
        /// The bounds check compares the reel index with the image array length, and each image
        /// slot is checked for null before it is hidden.
        /// </summary>
        private void ResetScrollImg(int b)
        {
            if ((b < 0) || (m_ScrollImg.Length <= b))
            {
                return;
            }

            int scrollImgIndex = 0;
            for (int i = 0; i < m_PerScrollImgCount; i++)
            {
                scrollImgIndex = i + _totalScrollCount * b;

                if ((null != m_ScrollImg) && (null != m_ScrollImg[scrollImgIndex]))
                {
                    m_ScrollImg[scrollImgIndex].enabled = false;
                }

                if ((null != m_ScrollImgV) && (null != m_ScrollImgV[scrollImgIndex]))
                {
                    m_ScrollImgV[scrollImgIndex].enabled = false;
                }
            }
        }
    }
}
