/*
 * Drives an animated grid of falling symbols and keeps two parallel sets of images (the plain and
 * the V-suffixed fields) in step by applying every change to both. Init or ResetBuffers runs first
 * and allocates the tween arrays and rest heights; SetShowData or LoadShowData then fills a
 * per-column symbol cache. StartSymbolDrop drops the whole board in. EliminateSequence then clears
 * each scoring group, refills the hit columns through DropColumn and DropSprite, and adds up the
 * round win. FinishDrop rebuilds the layout at rest and either plays the big-win sequence or ends
 * the round; onDropStatusChange reports each phase.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BirdsPartyProto;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game21
{
    /// <summary>
    /// All state lives in this component. Animations run on its coroutines and on DOTween tweens
    /// whose handles are kept in the arrays below, so they can be killed before a cell is moved
    /// again.
    /// </summary>
    internal class UIGame21MidSprite : MonoBehaviour
    {
        #region Enums

        /// <summary>
        /// Round phases in order: Drop while StartSymbolDrop's fall runs, Explosion while groups
        /// are cleared, Settlement after FinishDrop, and back to Default once EndSettlement has
        /// fired onDropOver or the grid has been hidden.
        /// </summary>
        internal enum DropStatus
        {
            Default = 1,
            Drop = 2,
            Explosion = 4,
            Settlement = 8,
        }

        /// <summary>
        /// The four level values are 1 &lt;&lt; 1 through 1 &lt;&lt; 4, so GetLeafSprites and
        /// ShowLeafEffectAt turn a kind number k into (FrameKind)(1 &lt;&lt; k); for example k = 2
        /// gives 4, Level2ForYellow. No case in PlayFrameAnimation handles Level3ForNone, and
        /// GetLeafSprites treats it as green.
        /// </summary>
        internal enum FrameKind
        {
            Level1ForGreen = 2,
            Level2ForYellow = 4,
            Level3ForNone = 8,
            Level4ForBlue = 16,

            Eliminate = 32,
            Explosion = 64,
            RightWin = 128,
        }

        #endregion

        #region Sprites

        [SerializeField]
        private RectTransform m_LeavesRootRt;
        [SerializeField]
        private RectTransform m_LeavesRootRtV;

        /// <summary>
        /// Grid cell images stored in column blocks, so cell index = column * m_SpriteVerticalMax +
        /// slot. Each image's parent RectTransform carries the position and the landing squash,
        /// while the image itself carries the tilt and the explosion shrink.
        /// </summary>
        [SerializeField]
        private Image[] m_SpriteImg;
        /// <summary>
        /// Second set of cell images, updated in lockstep with m_SpriteImg. The methods here index
        /// both arrays with the same value, so they must have equal length and matching order.
        /// </summary>
        [SerializeField]
        private Image[] m_SpriteImgV;
        /// <summary>
        /// Frame-animation slots. The first m_SpriteImg.Length belong to grid cells, the next
        /// m_LeavesMaxCount are leaves, and slot m_SpriteImg.Length + m_LeavesMaxCount plays the
        /// right-win effect. The V array is assumed to be as long, because only this array's length
        /// is checked before indexing both.
        /// </summary>
        [SerializeField]
        private UISpriteAnimation[] m_SpriteFrameAniScp;
        [SerializeField]
        private UISpriteAnimation[] m_SpriteFrameAniScpV;

        #endregion

        #region Sub-ElementNodes

        /// <summary>
        /// Right-win panels in both sets. ShowRightWin fills them; HideFrameAnimations hides them,
        /// and so does EliminateSequence after each group.
        /// </summary>
        [Header("Right Win")]
        [SerializeField]
        private GameObject m_RightWinRoot;
        [SerializeField]
        private Image m_RightWinSpriteImg;
        [SerializeField]
        private Text m_RightWinCountText;
        [SerializeField]
        private Text m_RightWinScoreText;
        [SerializeField]
        private GameObject m_RightWinRootV;
        [SerializeField]
        private Image m_RightWinSpriteImgV;
        [SerializeField]
        private Text m_RightWinCountTextV;
        [SerializeField]
        private Text m_RightWinScoreTextV;

        /// <summary>
        /// Big-win panels driven by BigWinSequence. Their titles scale in before the number texts
        /// appear.
        /// </summary>
        [Header("Big Win")]
        [SerializeField]
        private GameObject m_BigWinRootGo;
        [SerializeField]
        private RectTransform m_BigWinTitleRT;
        [SerializeField]
        private Lorvivio.UIGame18ImageNumberText m_BigWinText;
        [SerializeField]
        private GameObject m_BigWinRootGoV;
        [SerializeField]
        private RectTransform m_BigWinTitleRTV;
        [SerializeField]
        private Lorvivio.UIGame18ImageNumberText m_BigWinTextV;
        #endregion

        #region Splits

        [Header("Resource")]
        [SerializeField]
        private Sprite[] m_SpriteRes;
        [SerializeField]
        private Sprite[] m_CloverRes;

        [SerializeField]
        private List<Sprite> m_FrameAniEliminateSpts;
        [SerializeField]
        private List<Sprite> m_FrameAniExplosionSpts;
        /// <summary>
        /// These tree frame lists also act as static leaf sprites: GetLeafSprites takes their first
        /// and last frames, so each list needs at least one frame.
        /// </summary>
        [SerializeField]
        private List<Sprite> m_FrameAniTreeGreen;
        [SerializeField]
        private List<Sprite> m_FrameAniTreeYellow;
        [SerializeField]
        private List<Sprite> m_FrameAniTreeBlue;
        [SerializeField]
        private List<Sprite> m_FrameAniRightWin;

        #endregion

        #region Config

        [Header("Config")]
        [SerializeField]
        private float m_SpriteStartYPst;
        /// <summary>
        /// Added to every drop start and landing height and to BeginExplosion's snap, but not to
        /// the rest heights that ResetSpriteLayout applies.
        /// </summary>
        private float m_SpriteHalfHeight;
        [SerializeField]
        private float m_SpriteSpaceYPst = 80f;
        /// <summary>
        /// How far above a slot's rest height new symbols start. With start Y 0, slot 0 drops from
        /// 512 plus the half height.
        /// </summary>
        [SerializeField]
        private float m_SpriteDropDistanceYPst = 512f;
        [SerializeField]
        private Vector3 m_SpriteScaleDefualt = Vector3.one;
        /// <summary>
        /// Squash target for the landing bounce. TweenSpriteDrop yoyos the parent scale to this
        /// value and back, which takes 2 * m_SpriteDropScaleTime.
        /// </summary>
        [SerializeField]
        private Vector3 m_SpriteScaleDrop = new Vector3(1f, 0.8f, 1f);

        [SerializeField]
        private float m_SpriteDropTime = 0.5f;
        [SerializeField]
        private float m_SpriteDropScaleTime = 0.1f;
        /// <summary>
        /// Extra wait after m_SpriteDropTime before DropSequence and EliminateSequence move on.
        /// With the defaults, 0.5 s covers the 0.2 s squash.
        /// </summary>
        [SerializeField]
        private float m_SpriteDropScaleDelayTime = 0.5f;
        /// <summary>
        /// Upper bound of the random gap added between successive slots of a column, both in
        /// DropSequence and in DropColumn.
        /// </summary>
        [SerializeField]
        private float m_SpriteDropSpaceTime = 0.2f;

        [SerializeField]
        private float m_SpriteEliminateTime = 0.1f;
        [SerializeField]
        private float m_SpriteDropAfterEliminateTime = 0.2f;

        [SerializeField]
        private float m_SpriteExplosionTime = 0.4f;
        /// <summary>
        /// Gap between consecutive cells in ExplosionSequence; inactive cells add no gap.
        /// </summary>
        [SerializeField]
        private float m_SpriteExplosionSpaceTime = 0.05f;
        /// <summary>
        /// Starting delay of the first refilled slot in DropColumn. Later slots add random gaps on
        /// top of it.
        /// </summary>
        [SerializeField]
        private float m_SpriteDropAfterExplosionDelayTime = 0.2f;

        [SerializeField]
        private float m_LeavesDropSpaceTime = 0.2f;
        [SerializeField]
        private float m_LeavesDropFromTopTime = 0.5f;

        [SerializeField]
        private float m_SpriteRotateMax = 90f;

        [SerializeField]
        private float m_BigWinTitleChangeTime = 1f;
        [SerializeField]
        private float m_BigWinTextJumpTime = 1.5f;
        [SerializeField]
        private float m_BigWinShowTime = 2f;

        /// <summary>
        /// Number of column blocks. With m_SpriteVerticalMax slots per block, m_SpriteImg must hold
        /// at least their product.
        /// </summary>
        [SerializeField]
        private int m_SpriteHorizontalMax = 6;
        [SerializeField]
        private int m_SpriteVerticalMax = 6;

        [SerializeField]
        private int m_FrameFPSEliminate = 15;
        [SerializeField]
        private int m_FrameFPSExplosion = 15;
        [SerializeField]
        private int m_FrameFPSTree = 15;
        [SerializeField]
        private int m_FrameFPSRightWin = 16;

        /// <summary>
        /// Number of leaf slots after the grid cells in the frame-animation arrays, and the size of
        /// the two leaf tween arrays.
        /// </summary>
        [SerializeField]
        private int m_LeavesMaxCount = 30;
        /// <summary>
        /// Not serialized. Leaves are laid out in two passes of this many rows, so leaf i and leaf
        /// i + 15 share a height; the leaf height arrays are sized to this value.
        /// </summary>
        private int m_LeavesHalfCount = 15;

        [SerializeField]
        private Vector2 m_LeaveRootDefaultPst = new Vector2(0f, 32f * 0.5f);
        [SerializeField]
        private Vector2 m_LeaveRootDefaultPstV = new Vector2(0f, 32f * 0.5f);

        #endregion

        #region Animation

        /// <summary>
        /// Big-win tweens: slots 0 and 2 scale the two titles, and slots 1 and 3 hold the tweens
        /// returned for the two number texts.
        /// </summary>
        private DG.Tweening.Tweener[] _bigwinTw;
        private DG.Tweening.Tweener[] _leavesRootDropFromTopTw;
        private DG.Tweening.Tweener[] _leavesRootDropFromTopTwV;
        /// <summary>
        /// Per-cell tweens, one slot per grid cell. Each OnComplete nulls its own slot, so a
        /// non-null entry means a live tween for StopSpriteTweens to kill.
        /// </summary>
        private DG.Tweening.Tweener[] _spriteMoveTw;
        private DG.Tweening.Tweener[] _spriteRotateTw;
        private DG.Tweening.Tweener[] _spriteScaleTw;
        private DG.Tweening.Tweener[] _spriteMoveTwV;
        private DG.Tweening.Tweener[] _spriteRotateTwV;
        private DG.Tweening.Tweener[] _spriteScaleTwV;

        private Coroutine _startDropCor;
        private Coroutine _bigwinCor;
        private Coroutine[] _spriteDropCor;
        private Coroutine _explosionCor;

        /// <summary>
        /// Rest height per slot, m_SpriteStartYPst + slot * m_SpriteSpaceYPst. The will-drop array
        /// adds m_SpriteDropDistanceYPst and the half height, so new symbols start above the board.
        /// </summary>
        private float[] _spriteRTFDefaultPstY;
        private float[] _spriteRTFWillDropPstY;

        /// <summary>
        /// Leaf rest and start heights, one per leaf row, shared by both halves of the leaves.
        /// </summary>
        private float[] _leavesRTDefaultPstY;
        private float[] _leavesRTWillDropPstY;

        #endregion

        #region Params

        private DropStatus _curSpriteStatus = DropStatus.Default;

        /// <summary>
        /// Visible side length, taken from the number of columns given to SetShowData. Cells at or
        /// beyond it are hidden by RefreshSprite, and every drop loop stops at it, so the visible
        /// board is square.
        /// </summary>
        private int _sideMax;
        private int _curGameSymbol;
        /// <summary>
        /// Running total passed to onSpriteExplosion. It starts from StartSymbolDrop's
        /// _cacheTotalScore and gains each group's winScore.
        /// </summary>
        private long _curTotalWin;
        private long _curHavenWin;
        /// <summary>
        /// _curRoundWin sums the group scores of this round and feeds the big-win number.
        /// _curRoundWinOdds keeps the largest winScore / bet ratio of the round.
        /// </summary>
        private long _curRoundWin, _curRoundWinOdds;
        private long _curBetCount;
        /// <summary>
        /// Symbol ids per column, bottom slot first. Entries beyond _sideMax wait above the board
        /// and slide into view when EliminateSequence removes the -1 markers it writes for cleared
        /// cells.
        /// </summary>
        private List<int>[] _curShowDataCache;
        /// <summary>
        /// Scoring groups for the current round. StartSymbolDrop replaces them, and
        /// EliminateSequence reads each group's winScore and allPoint.
        /// </summary>
        private List<DelSymbolList> _curDelDataCache;
        private int[,] _indexCacheForExplosion;

        #endregion

        #region Action

        /// <summary>
        /// Raised by EndSettlement after the status returns to Default, either straight from
        /// FinishDrop or at the end of BigWinSequence.
        /// </summary>
        internal Action onDropOver;
        /// <summary>
        /// Receives the running total after adding the group's winScore, the symbol of the group's
        /// lowest point, and the number of cells cleared.
        /// </summary>
        internal Action<long, int, int> onSpriteExplosion;
        /// <summary>
        /// Raised after each status change. Init and ResetBuffers set Default silently, but then
        /// fire it through HideAllSprites.
        /// </summary>
        internal Action<DropStatus> onDropStatusChange;

        #endregion

        #region Interface

        /// <summary>
        /// Scans columns from 0 for the first list containing 9 and converts that position into a
        /// cell index (column * m_SpriteVerticalMax + position). It hides that cell in both sets
        /// and returns both world positions. Call it only when such a symbol exists: otherwise
        /// index stays -1 and the array access throws.
        /// </summary>
        internal Tuple<Vector3, Vector3> PeekFirstSymbolPositions()
        {
            int index = -1;
            for (int c = 0; c < _curShowDataCache.Length; ++c)
            {
                index = _curShowDataCache[c].IndexOf(9);
                if (index != -1)
                {
                    index = c * m_SpriteVerticalMax + index;
                    break;
                }
            }

            m_SpriteImg[index].gameObject.SetActive(false);
            m_SpriteImgV[index].gameObject.SetActive(false);

            return new Tuple<Vector3, Vector3>(m_SpriteImg[index].transform.position, m_SpriteImgV[index].transform.position);
        }

        /// <summary>
        /// Same as PeekFirstSymbolPositions, including hiding the cell it finds.
        /// </summary>
        internal Tuple<Vector3, Vector3> FindFirstSymbolPositions()
        {
            return PeekFirstSymbolPositions();
        }

        internal DropStatus GetDropStatus()
        {
            return _curSpriteStatus;
        }

        internal DropStatus ReadDropStatus()
        {
            return _curSpriteStatus;
        }

        /// <summary>
        /// Bounds the first argument by m_SpriteHorizontalMax and the second by
        /// m_SpriteVerticalMax. The drop and elimination helpers pass (column, slot), so this
        /// rejects cells outside the configured grid but not cells past _sideMax.
        /// </summary>
        private bool IsValidCell(int _row, int _col)
        {
            if (0 <= _row && _row < m_SpriteHorizontalMax && 0 <= _col && _col < m_SpriteVerticalMax)
                return true;
            return false;
        }

        /// <summary>
        /// Fills both right-win panels with the group's symbol sprite, the count as "x" plus the
        /// number, and the win formatted by CoinFormat.Grouped. It then plays the right-win frames
        /// in the slot after the last leaf. Symbols above 5 return early and show nothing.
        /// </summary>
        private void ShowRightWin(int _sk, int _elcount, long _elwin)
        {
            if (_sk > 5)
                return;

            m_RightWinSpriteImg.sprite = GetSymbolSprite(_sk);
            m_RightWinSpriteImgV.sprite = m_RightWinSpriteImg.sprite;
            m_RightWinCountText.text = "x" + _elcount.ToString();
            m_RightWinCountTextV.text = m_RightWinCountText.text;
            m_RightWinScoreText.text = CoinFormat.Grouped(_elwin);
            m_RightWinScoreTextV.text = m_RightWinScoreText.text;

            m_RightWinRoot.SetActive(true);
            m_RightWinRootV.SetActive(true);

            PlayFrameAnimation(m_SpriteImg.Length + m_LeavesMaxCount, FrameKind.RightWin);
        }

        /// <summary>
        /// Symbol ids are one-based, so id 3 reads m_SpriteRes[2]. Ids that fall outside the array,
        /// including 0 and the -1 marker, get the first sprite.
        /// </summary>
        private Sprite GetSymbolSprite(int _sprIdx)
        {
            _sprIdx -= 1;
            if (0 <= _sprIdx && _sprIdx < m_SpriteRes.Length)
                return m_SpriteRes[_sprIdx];
            return m_SpriteRes[0];
        }

        /// <summary>
        /// Sets the status to Default and stops all drop, explosion, leaf and big-win animation. It
        /// then hides every cell by zeroing its parent scale. The GameObjects stay active, and the
        /// next DropSprite or ResetSpriteLayout restores the scale.
        /// </summary>
        internal void ResetDropState()
        {
            _curSpriteStatus = DropStatus.Default;
            if (onDropStatusChange != null)
                onDropStatusChange(_curSpriteStatus);

            if (m_SpriteImg != null)
            {
                StopDropAnimations();

                for (int i = 0; i < m_SpriteImg.Length; ++i)
                    m_SpriteImg[i].rectTransform.parent.localScale = Vector3.zero;
            }
            if (m_SpriteImgV != null)
            {
                StopDropAnimations();

                for (int i = 0; i < m_SpriteImgV.Length; ++i)
                    m_SpriteImgV[i].rectTransform.parent.localScale = Vector3.zero;
            }
        }

        /// <summary>
        /// Copies each column into a new list, so EliminateSequence's edits never reach the
        /// caller's arrays, and sets _sideMax from the column count. It then refreshes the whole
        /// configured grid: with 4 columns on a 6 by 6 grid, column blocks 4 and 5 and slots 4 and
        /// 5 are hidden. A null argument leaves everything unchanged.
        /// </summary>
        internal void SetShowData(int[][] _initData)
        {
            if (_initData == null)
                return;

            _sideMax = _initData.Length;
            _curShowDataCache = new List<int>[_sideMax];
            for (int i = 0; i < _sideMax; ++i)
            {
                _curShowDataCache[i] = new List<int>();
                _curShowDataCache[i].AddRange(_initData[i]);
            }

            // index grows with the inner loop, so it equals r * m_SpriteVerticalMax + c, the same
            // column-block layout that DropSprite computes.
            int index = 0;
            for (int r = 0; r < m_SpriteHorizontalMax; ++r)
            {
                for (int c = 0; c < m_SpriteVerticalMax; ++c)
                {
                    RefreshSprite(index, r, c);
                    ++index;
                }
            }
        }

        /// <summary>
        /// Same steps as SetShowData.
        /// </summary>
        internal void LoadShowData(int[][] a)
        {
            if (a == null)
                return;

            _sideMax = a.Length;
            _curShowDataCache = new List<int>[_sideMax];
            for (int i = 0; i < _sideMax; ++i)
            {
                _curShowDataCache[i] = new List<int>();
                _curShowDataCache[i].AddRange(a[i]);
            }

            int index = 0;
            for (int r = 0; r < m_SpriteHorizontalMax; ++r)
            {
                for (int c = 0; c < m_SpriteVerticalMax; ++c)
                {
                    RefreshSprite(index, r, c);
                    ++index;
                }
            }
        }

        /// <summary>
        /// Drops every visible cell from its will-drop height, column by column, each with a random
        /// tilt. Within a column the delays accumulate by random amounts below
        /// m_SpriteDropSpaceTime, so higher slots land later; with the 0.2 default, six slots all
        /// start within 1.2 s. The wait covers the slowest column plus the fall and landing time.
        /// After that, groups are cleared and FinishDrop settles the round.
        /// </summary>
        private IEnumerator DropSequence()
        {
            float maxTime = 0f;
            float lastSum = 0f;

            for (int c = 0; c < _sideMax; ++c)
            {
                lastSum = 0f;
                for (int r = 0; r < _sideMax; ++r)
                {
                    lastSum += UnityEngine.Random.Range(0f, m_SpriteDropSpaceTime);
                    DropSprite(c, r, _spriteRTFWillDropPstY[r], lastSum, true);
                }

                maxTime = Mathf.Max(lastSum, maxTime);
            }

            yield return new WaitForSeconds(maxTime + m_SpriteDropTime + m_SpriteDropScaleDelayTime);

            // Explosion
            if (_curDelDataCache != null)
            {
                _curSpriteStatus = DropStatus.Explosion;
                if (onDropStatusChange != null)
                    onDropStatusChange(_curSpriteStatus);
                // Yielding the nested enumerator runs the whole elimination cascade inside this
                // coroutine, so FinishDrop runs only after the cascade ends.
                yield return EliminateSequence();
            }

            // Check End
            FinishDrop();
            _startDropCor = null;
        }

        /// <summary>
        /// Kills every move, rotate and scale tween of one cell in both sets with Kill(false),
        /// which leaves values wherever the tween had reached. Callers set positions and scales
        /// themselves afterwards. The entries are nulled so later checks see no live tween.
        /// </summary>
        private void StopSpriteTweens(int _ind)
        {
            if (_spriteDropCor[_ind] != null)
            {
                StopCoroutine(_spriteDropCor[_ind]);
                _spriteDropCor[_ind] = null;
            }

            if (_spriteMoveTw[_ind] != null)
            {
                _spriteMoveTw[_ind].Kill(false);
                _spriteMoveTw[_ind] = null;
            }

            if (_spriteMoveTwV[_ind] != null)
            {
                _spriteMoveTwV[_ind].Kill(false);
                _spriteMoveTwV[_ind] = null;
            }

            if (_spriteScaleTw[_ind] != null)
            {
                _spriteScaleTw[_ind].Kill(false);
                _spriteScaleTw[_ind] = null;
            }

            if (_spriteScaleTwV[_ind] != null)
            {
                _spriteScaleTwV[_ind].Kill(false);
                _spriteScaleTwV[_ind] = null;
            }

            if (_spriteRotateTw[_ind] != null)
            {
                _spriteRotateTw[_ind].Kill(false);
                _spriteRotateTw[_ind] = null;
            }

            if (_spriteRotateTwV[_ind] != null)
            {
                _spriteRotateTwV[_ind].Kill(false);
                _spriteRotateTwV[_ind] = null;
            }
        }

        /// <summary>
        /// StopDropAnimations also hides frame effects, resets the leaves and stops any big win.
        /// ResetSpriteLayout then rebuilds every cell at rest from the show cache. The round's best
        /// odds ratio, compared with oj.ccb, decides whether the big-win sequence runs; otherwise
        /// EndSettlement returns to Default at once.
        /// </summary>
        private void FinishDrop()
        {
            // Bigwin?
            StopDropAnimations();
            ResetSpriteLayout();

            // To settlement status
            _curSpriteStatus = DropStatus.Settlement;
            if (onDropStatusChange != null)
                onDropStatusChange(_curSpriteStatus);

            Debug.Log(mr.bed(11, " --------------- Odds is " + _curRoundWinOdds.ToString()));
            if (_curRoundWinOdds >= oj.ccb)
                _bigwinCor = StartCoroutine(BigWinSequence());
            else
                EndSettlement();
        }

        /// <summary>
        /// Last step of a finished round: the status goes back to Default, then onDropOver fires.
        /// </summary>
        private void EndSettlement()
        {
            _curSpriteStatus = DropStatus.Default;
            if (onDropStatusChange != null)
                onDropStatusChange(_curSpriteStatus);

            if (onDropOver != null)
                onDropOver();
        }

        /// <summary>
        /// Kills the tweens of every active cell and snaps it to its rest height plus half height,
        /// with default scale and no tilt, then starts ExplosionSequence. Here c is a slot height,
        /// and the inner loop steps ind by m_SpriteVerticalMax to visit that slot in every column
        /// block. The return value is one cell's shrink time plus one gap (0.45 s with the
        /// defaults), not the length of the whole sequence.
        /// </summary>
        internal float BeginExplosion()
        {
            if (_explosionCor != null)
                StopCoroutine(_explosionCor);

            int ind = 0;
            float x = 0f;

            for (int c = m_SpriteVerticalMax - 1; c >= 0; --c)
            {
                ind = c;
                for (int r = m_SpriteHorizontalMax - 1; r >= 0; --r)
                {
                    if (m_SpriteImg[ind].gameObject.activeSelf)
                    {
                        StopSpriteTweens(ind);

                        x = (m_SpriteImg[ind].rectTransform.parent as RectTransform).anchoredPosition.x;

                        // MainSprite
                        (m_SpriteImg[ind].rectTransform.parent as RectTransform).anchoredPosition = new Vector2(x, _spriteRTFDefaultPstY[c] + m_SpriteHalfHeight);
                        m_SpriteImg[ind].rectTransform.parent.localScale = m_SpriteScaleDefualt;
                        m_SpriteImg[ind].rectTransform.localScale = m_SpriteScaleDefualt;
                        m_SpriteImg[ind].rectTransform.localRotation = Quaternion.Euler(Vector3.zero);

                        // MainSpriteV
                        (m_SpriteImgV[ind].rectTransform.parent as RectTransform).anchoredPosition = new Vector2(x, _spriteRTFDefaultPstY[c] + m_SpriteHalfHeight);
                        m_SpriteImgV[ind].rectTransform.parent.localScale = m_SpriteScaleDefualt;
                        m_SpriteImgV[ind].rectTransform.localScale = m_SpriteScaleDefualt;
                        m_SpriteImgV[ind].rectTransform.localRotation = Quaternion.Euler(Vector3.zero);

                    }

                    ind += m_SpriteVerticalMax;
                }
            }
            _explosionCor = StartCoroutine(ExplosionSequence());
            return m_SpriteExplosionTime + m_SpriteExplosionSpaceTime;
        }

        internal float PlayExplosion()
        {
            return BeginExplosion();
        }

        /// <summary>
        /// Shrinks active cells one at a time in snake order, starting from the highest slot index.
        /// Even slots run from column 0 upward and odd slots run back from the last column, so with
        /// six slots the first pass (slot 5) starts at the last column. Each cell shrinks its image
        /// to zero and plays the explosion frames, then waits m_SpriteExplosionSpaceTime. Cell
        /// indices come from _indexCacheForExplosion.
        /// </summary>
        private IEnumerator ExplosionSequence()
        {
            int lastCol = m_SpriteHorizontalMax - 1;
            int curCol = 0;
            int colDir = 0;
            int spriteIndex = 0;

            for (int rowIndex = m_SpriteVerticalMax - 1; rowIndex >= 0; --rowIndex)
            {
                // The direction alternates each slot; colsLeft only counts iterations, and curCol
                // carries the actual column.
                if (rowIndex % 2 == 0)
                {
                    curCol = 0;
                    colDir = 1;
                }
                else
                {
                    curCol = lastCol;
                    colDir = -1;
                }

                for (int colsLeft = m_SpriteHorizontalMax - 1; colsLeft >= 0; --colsLeft)
                {
                    spriteIndex = _indexCacheForExplosion[curCol, rowIndex];
                    if (m_SpriteImg[spriteIndex].gameObject.activeSelf)
                    {
                        _spriteScaleTw[spriteIndex] = m_SpriteImg[spriteIndex].rectTransform.DOScale(0f, m_SpriteExplosionTime);
                        _spriteScaleTwV[spriteIndex] = m_SpriteImgV[spriteIndex].rectTransform.DOScale(0f, m_SpriteExplosionTime);
                        PlayFrameAnimation(spriteIndex, FrameKind.Explosion);
                        yield return new WaitForSeconds(m_SpriteExplosionSpaceTime);
                    }

                    curCol += colDir;
                }
            }

            _explosionCor = null;
        }

        /// <summary>
        /// Loads the kind's frame list and FPS into both slots with looping off, then activates and
        /// plays them if the list has frames. Level3ForNone and any other kind assign nothing, so
        /// the slot keeps whatever list it had; after RefillLeafSlots has set it to null, nothing
        /// plays. A null array or an index past its end does nothing.
        /// </summary>
        private void PlayFrameAnimation(int _explosionIndex, FrameKind _spriteKind)
        {
            if (m_SpriteFrameAniScp == null || m_SpriteFrameAniScp.Length <= _explosionIndex)
                return;

            switch (_spriteKind)
            {
                case FrameKind.Eliminate:
                    m_SpriteFrameAniScp[_explosionIndex].SpriteFrames = m_FrameAniEliminateSpts;
                    m_SpriteFrameAniScp[_explosionIndex].FPS = m_FrameFPSEliminate;
                    m_SpriteFrameAniScp[_explosionIndex].Loop = false;
                    m_SpriteFrameAniScpV[_explosionIndex].SpriteFrames = m_FrameAniEliminateSpts;
                    m_SpriteFrameAniScpV[_explosionIndex].FPS = m_FrameFPSEliminate;
                    m_SpriteFrameAniScpV[_explosionIndex].Loop = false;
                    break;
                case FrameKind.Explosion:
                    m_SpriteFrameAniScp[_explosionIndex].SpriteFrames = m_FrameAniExplosionSpts;
                    m_SpriteFrameAniScp[_explosionIndex].FPS = m_FrameFPSExplosion;
                    m_SpriteFrameAniScp[_explosionIndex].Loop = false;
                    m_SpriteFrameAniScpV[_explosionIndex].SpriteFrames = m_FrameAniExplosionSpts;
                    m_SpriteFrameAniScpV[_explosionIndex].FPS = m_FrameFPSExplosion;
                    m_SpriteFrameAniScpV[_explosionIndex].Loop = false;
                    break;
                case FrameKind.Level1ForGreen:
                    m_SpriteFrameAniScp[_explosionIndex].SpriteFrames = m_FrameAniTreeGreen;
                    m_SpriteFrameAniScp[_explosionIndex].FPS = m_FrameFPSTree;
                    m_SpriteFrameAniScp[_explosionIndex].Loop = false;
                    m_SpriteFrameAniScpV[_explosionIndex].SpriteFrames = m_FrameAniTreeGreen;
                    m_SpriteFrameAniScpV[_explosionIndex].FPS = m_FrameFPSTree;
                    m_SpriteFrameAniScpV[_explosionIndex].Loop = false;
                    break;
                case FrameKind.Level2ForYellow:
                    m_SpriteFrameAniScp[_explosionIndex].SpriteFrames = m_FrameAniTreeYellow;
                    m_SpriteFrameAniScp[_explosionIndex].FPS = m_FrameFPSTree;
                    m_SpriteFrameAniScp[_explosionIndex].Loop = false;
                    m_SpriteFrameAniScpV[_explosionIndex].SpriteFrames = m_FrameAniTreeYellow;
                    m_SpriteFrameAniScpV[_explosionIndex].FPS = m_FrameFPSTree;
                    m_SpriteFrameAniScpV[_explosionIndex].Loop = false;
                    break;
                case FrameKind.Level4ForBlue:
                    m_SpriteFrameAniScp[_explosionIndex].SpriteFrames = m_FrameAniTreeBlue;
                    m_SpriteFrameAniScp[_explosionIndex].FPS = m_FrameFPSTree;
                    m_SpriteFrameAniScp[_explosionIndex].Loop = false;
                    m_SpriteFrameAniScpV[_explosionIndex].SpriteFrames = m_FrameAniTreeBlue;
                    m_SpriteFrameAniScpV[_explosionIndex].FPS = m_FrameFPSTree;
                    m_SpriteFrameAniScpV[_explosionIndex].Loop = false;
                    break;
                case FrameKind.RightWin:
                    m_SpriteFrameAniScp[_explosionIndex].SpriteFrames = m_FrameAniRightWin;
                    m_SpriteFrameAniScp[_explosionIndex].FPS = m_FrameFPSRightWin;
                    m_SpriteFrameAniScp[_explosionIndex].Loop = false;
                    m_SpriteFrameAniScpV[_explosionIndex].SpriteFrames = m_FrameAniRightWin;
                    m_SpriteFrameAniScpV[_explosionIndex].FPS = m_FrameFPSRightWin;
                    m_SpriteFrameAniScpV[_explosionIndex].Loop = false;
                    break;
                default:
                    break;
            }

            if (m_SpriteFrameAniScp[_explosionIndex].SpriteFrames != null
                && m_SpriteFrameAniScp[_explosionIndex].SpriteFrames.Count > 0)
            {
                m_SpriteFrameAniScp[_explosionIndex].gameObject.SetActive(true);
                m_SpriteFrameAniScp[_explosionIndex].Play_FromAToBToBTransform(false);
                m_SpriteFrameAniScpV[_explosionIndex].gameObject.SetActive(true);
                m_SpriteFrameAniScpV[_explosionIndex].Play_FromAToBToBTransform(false);
            }
        }

        /// <summary>
        /// Refills one column from slot _r upward after eliminations. For each slot it picks a
        /// source: the next cell above that is not shrinking falls from that cell's rest height.
        /// Once the sources run out, new symbols start from the will-drop heights in order. Sprites
        /// come from _cacheData, the compacted column. Returns the accumulated delay, which starts
        /// at m_SpriteDropAfterExplosionDelayTime.
        /// </summary>
        private float DropColumn(int _c, int _r, int[] _cacheData)
        {
            if (!IsValidCell(_c, _r))
                return 0f;

            int dataIdx = 1;
            int ind = _r + _c * m_SpriteVerticalMax;
            float startPst = 0f;
            bool isDropNewPos = false;
            float x = m_SpriteDropAfterExplosionDelayTime;

            // Example with _sideMax 6, slots 1 and 2 cleared and _r = 1. Slot 2 is skipped, so
            // slot 1 falls from slot 3's height, slot 2 from slot 4's and slot 3 from slot 5's. At
            // slot 4, dataIdx + _r reaches 6, so slots 4 and 5 come from will-drop heights 0 and
            // 1.
            while (_r < _sideMax)
            {
                // Only Sprite that not drop should drop
                if (!isDropNewPos)
                {
                    // From bottom to top's count
                    if (dataIdx + _r >= _sideMax)
                    {
                        isDropNewPos = true;
                        dataIdx = 0;
                        continue;
                    }

                    // A parent scale other than default marks a cell that EliminateSprite is
                    // shrinking (default minus 0.05, tweening to zero). Such a cell cannot be a
                    // source, so the search moves one slot higher.
                    if (m_SpriteImg[ind + dataIdx].transform.parent.localScale != m_SpriteScaleDefualt)
                    {
                        ++dataIdx;
                        continue;
                    }

                    // Set DefaultPosition
                    startPst = _spriteRTFDefaultPstY[dataIdx + _r] + m_SpriteHalfHeight;
                }
                else
                {
                    // Set willDropPosition
                    startPst = _spriteRTFWillDropPstY[dataIdx] + m_SpriteHalfHeight;
                    ++dataIdx;
                }

                // _cacheData[_r] is the compacted column, so this symbol matches the source chosen
                // above, whose old symbol slid down by the hit count.
                m_SpriteImg[ind].sprite = GetSymbolSprite(_cacheData[_r]);
                m_SpriteImgV[ind].sprite = GetSymbolSprite(_cacheData[_r]);
                ++ind;

                // Drop
                DropSprite(_c, _r, startPst, x, isDropNewPos);

                ++_r;
                // Each later slot waits a further random amount, so the returned x is one random
                // step beyond the last slot's delay.
                x += UnityEngine.Random.Range(0f, m_SpriteDropSpaceTime);
            }

            return x;
        }

        /// <summary>
        /// Runs StopFrameAnimation on every frame slot, which always hides grid-cell slots but
        /// hides leaf slots only while they are playing. It then hides both right-win panels.
        /// </summary>
        internal void HideFrameAnimations()
        {
            if (m_SpriteFrameAniScp != null)
            {
                for (int i = 0; i < m_SpriteFrameAniScp.Length; ++i)
                    StopFrameAnimation(i);
            }

            m_RightWinRoot.SetActive(false);
            m_RightWinRootV.SetActive(false);
        }

        internal void ClearFrameAnimations()
        {
            HideFrameAnimations();
        }

        /// <summary>
        /// Places a cell at _startY, keeping its x, resets both scales, and sets either a random
        /// tilt within ±m_SpriteRotateMax or none. It then tweens the cell to slot _r's landing
        /// height, m_SpriteStartYPst + m_SpriteSpaceYPst * _r + m_SpriteHalfHeight; with start 0
        /// and spacing 80, slot 2 lands at 160 plus the half height.
        /// </summary>
        private void DropSprite(int _c, int _r, float _startY, float _delay, bool _randomRotate)
        {
            if (!IsValidCell(_c, _r))
                return;

            int ind = _c * m_SpriteVerticalMax + _r;
            StopSpriteTweens(ind);

            float y = m_SpriteStartYPst + m_SpriteSpaceYPst * _r + m_SpriteHalfHeight;
            float x = (m_SpriteImg[ind].rectTransform.parent as RectTransform).anchoredPosition.x;
            Quaternion rotation = _randomRotate
                ? Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(-m_SpriteRotateMax, m_SpriteRotateMax))
                : Quaternion.Euler(Vector3.zero);

            // MainSprite
            (m_SpriteImg[ind].rectTransform.parent as RectTransform).anchoredPosition = new Vector2(x, _startY);
            m_SpriteImg[ind].rectTransform.parent.localScale = m_SpriteScaleDefualt;
            m_SpriteImg[ind].rectTransform.localScale = m_SpriteScaleDefualt;
            m_SpriteImg[ind].rectTransform.localRotation = rotation;

            // MainSpriteV
            (m_SpriteImgV[ind].rectTransform.parent as RectTransform).anchoredPosition = new Vector2(x, _startY);
            m_SpriteImgV[ind].rectTransform.parent.localScale = m_SpriteScaleDefualt;
            m_SpriteImgV[ind].rectTransform.localScale = m_SpriteScaleDefualt;
            m_SpriteImgV[ind].rectTransform.localRotation = rotation;

            TweenSpriteDrop(ind, y, _delay, _spriteRTFDefaultPstY[_r]);
        }

        /// <summary>
        /// Move and rotate run together for m_SpriteDropTime with InQuad easing after _delay. The
        /// squash starts at _delay + m_SpriteDropTime and yoyos over two loops, so the scale ends
        /// back at its start value. Both sets get identical tweens, and each OnComplete clears only
        /// its own slot.
        /// </summary>
        private void TweenSpriteDrop(int _index, float _y, float _delay, float saveDefaultY)
        {
            _spriteMoveTw[_index] = (m_SpriteImg[_index].rectTransform.parent as RectTransform).DOAnchorPosY(_y, m_SpriteDropTime).SetEase(Ease.InQuad).SetDelay(_delay).OnComplete(() =>
            {
                _spriteMoveTw[_index] = null;
            });

            _spriteRotateTw[_index] = m_SpriteImg[_index].rectTransform.DORotate(Vector3.zero, m_SpriteDropTime).SetEase(Ease.InQuad).SetDelay(_delay).OnComplete(() =>
            {
                _spriteRotateTw[_index] = null;
            });

            _spriteMoveTwV[_index] = (m_SpriteImgV[_index].rectTransform.parent as RectTransform).DOAnchorPosY(_y, m_SpriteDropTime).SetEase(Ease.InQuad).SetDelay(_delay).OnComplete(() =>
            {
                _spriteMoveTwV[_index] = null;
            });

            _spriteRotateTwV[_index] = m_SpriteImgV[_index].rectTransform.DORotate(Vector3.zero, m_SpriteDropTime).SetEase(Ease.InQuad).SetDelay(_delay).OnComplete(() =>
            {
                _spriteRotateTwV[_index] = null;
            });

            _spriteScaleTw[_index] = m_SpriteImg[_index].rectTransform.parent.DOScale(m_SpriteScaleDrop, m_SpriteDropScaleTime).SetLoops(2, LoopType.Yoyo).SetDelay(m_SpriteDropTime + _delay).OnComplete(() =>
            {
                _spriteScaleTw[_index] = null;
            });

            _spriteScaleTwV[_index] = m_SpriteImgV[_index].rectTransform.parent.DOScale(m_SpriteScaleDrop, m_SpriteDropScaleTime).SetLoops(2, LoopType.Yoyo).SetDelay(m_SpriteDropTime + _delay).OnComplete(() =>
            {
                _spriteScaleTwV[_index] = null;
            });
        }

        /// <summary>
        /// Shows the first _count leaves (clamped to 0..m_LeavesMaxCount) at the chosen colour's
        /// first tree frame, with the clover child visible. Every later slot to the end of
        /// m_SpriteFrameAniScp gets the last frame with the child hidden. _fps goes to
        /// GetLeafSprites as the kind number. Returns an absolute slot index: with 36 cells and
        /// _count 10, slots 36 to 45 get the first frame, 46 onward the last, and 46 is returned.
        /// </summary>
        internal int RefillLeafSlots(int _count, int _fps)
        {
            _count = Mathf.Clamp(_count, 0, m_LeavesMaxCount);

            Sprite[] cache = GetLeafSprites(_fps);
            int Index = m_SpriteImg.Length + _count;

            for (int i = m_SpriteImg.Length; i < Index; ++i)
            {
                StopFrameAnimation(i);

                // Clearing the frame lists makes a later PlayFrameAnimation with an unhandled kind
                // play nothing on these slots.
                m_SpriteFrameAniScp[i].SpriteFrames = null;
                m_SpriteFrameAniScpV[i].SpriteFrames = null;
                m_SpriteFrameAniScp[i].GetComponent<Image>().sprite = cache[0];
                m_SpriteFrameAniScpV[i].GetComponent<Image>().sprite = cache[0];

                if (m_SpriteFrameAniScp[i].transform.childCount > 0)
                {
                    m_SpriteFrameAniScp[i].transform.GetChild(0).gameObject.SetActive(true);
                    m_SpriteFrameAniScp[i].transform.GetChild(0).GetComponent<Image>().sprite = cache[2];
                    m_SpriteFrameAniScpV[i].transform.GetChild(0).gameObject.SetActive(true);
                    m_SpriteFrameAniScpV[i].transform.GetChild(0).GetComponent<Image>().sprite = cache[2];
                }
            }
            for (int i = Index; i < m_SpriteFrameAniScp.Length; ++i)
            {
                StopFrameAnimation(i);

                m_SpriteFrameAniScp[i].SpriteFrames = null;
                m_SpriteFrameAniScpV[i].SpriteFrames = null;
                m_SpriteFrameAniScp[i].GetComponent<Image>().sprite = cache[1];
                m_SpriteFrameAniScpV[i].GetComponent<Image>().sprite = cache[1];

                if (m_SpriteFrameAniScp[i].transform.childCount > 0)
                {
                    m_SpriteFrameAniScp[i].transform.GetChild(0).gameObject.SetActive(false);
                    m_SpriteFrameAniScpV[i].transform.GetChild(0).gameObject.SetActive(false);
                }
            }

            return Index;
        }

        /// <summary>
        /// Same as RefillLeafSlots.
        /// </summary>
        internal int RefillLeaves(int _count, int _fps)
        {
            return RefillLeafSlots(_count, _fps);
        }

        /// <summary>
        /// Plays the tree frames for kind (FrameKind)(1 &lt;&lt; _kind) on leaf _leafIndex and
        /// hides its clover child; _kind 4 gives Level4ForBlue. The index is offset past the grid
        /// cells, so 0 is the first leaf, and negative values return early.
        /// </summary>
        internal void ShowLeafEffectAt(int _leafIndex, int _kind)
        {
            if (_leafIndex < 0 || _leafIndex > m_LeavesMaxCount)
                return;

            _leafIndex += m_SpriteImg.Length;
            StopFrameAnimation(_leafIndex);
            PlayFrameAnimation(_leafIndex, (FrameKind)(1 << _kind));

            if (m_SpriteFrameAniScp[_leafIndex].transform.childCount > 0)
            {
                m_SpriteFrameAniScp[_leafIndex].transform.GetChild(0).gameObject.SetActive(false);
                m_SpriteFrameAniScpV[_leafIndex].transform.GetChild(0).gameObject.SetActive(false);
            }
        }

        internal void ShowLeafEffect(int _leafIndex, int _kind)
        {
            ShowLeafEffectAt(_leafIndex, _kind);
        }

        /// <summary>
        /// Stops the cell's tweens and frames and pins it at its landing height. It sets the parent
        /// scale 0.05 below default and tweens it to zero over m_SpriteEliminateTime with InExpo,
        /// then plays the eliminate frames. DropColumn checks that reduced scale to skip this cell
        /// as a source.
        /// </summary>
        private void EliminateSprite(int _c, int _r)
        {
            if (!IsValidCell(_c, _r))
                return;

            // Eliminate
            int ind = _c * m_SpriteVerticalMax + _r;
            StopSpriteTweens(ind);
            StopFrameAnimation(ind);

            float y = m_SpriteStartYPst + m_SpriteSpaceYPst * _r + m_SpriteHalfHeight;
            float x = (m_SpriteImg[ind].rectTransform.parent as RectTransform).anchoredPosition.x;

            // MainSprite)
            (m_SpriteImg[ind].rectTransform.parent as RectTransform).anchoredPosition = new Vector2(x, y);
            m_SpriteImg[ind].rectTransform.parent.localScale = m_SpriteScaleDefualt - new Vector3(0.05f, 0.05f, 0.05f);
            _spriteScaleTw[ind] = m_SpriteImg[ind].rectTransform.parent.DOScale(Vector3.zero, m_SpriteEliminateTime).SetEase(Ease.InExpo);

            // MainSpriteV
            (m_SpriteImgV[ind].rectTransform.parent as RectTransform).anchoredPosition = new Vector2(x, y);
            m_SpriteImgV[ind].rectTransform.parent.localScale = m_SpriteScaleDefualt - new Vector3(0.05f, 0.05f, 0.05f);
            _spriteScaleTwV[ind] = m_SpriteImgV[ind].rectTransform.parent.DOScale(Vector3.zero, m_SpriteEliminateTime).SetEase(Ease.InExpo);

            PlayFrameAnimation(ind, FrameKind.Eliminate);
        }

        /// <summary>
        /// For slots that have frames, stops and hides both sets only if either one is playing.
        /// Grid-cell slots (index below m_SpriteImg.Length) are hidden regardless, while an idle
        /// leaf slot stays visible with its static sprite.
        /// </summary>
        private void StopFrameAnimation(int _ind)
        {
            if (m_SpriteFrameAniScp != null
                && m_SpriteFrameAniScp.Length > _ind)
            {
                if (m_SpriteFrameAniScp[_ind].SpriteFrames != null
                    && m_SpriteFrameAniScp[_ind].GetFrameCount() > 0)
                {
                    if (m_SpriteFrameAniScp[_ind].IsPlaying
                        || m_SpriteFrameAniScpV[_ind].IsPlaying)
                    {
                        m_SpriteFrameAniScp[_ind].Stop();
                        m_SpriteFrameAniScpV[_ind].Stop();
                        m_SpriteFrameAniScp[_ind].gameObject.SetActive(false);
                        m_SpriteFrameAniScpV[_ind].gameObject.SetActive(false);
                    }
                }
                if (_ind < m_SpriteImg.Length)
                {
                    m_SpriteFrameAniScp[_ind].gameObject.SetActive(false);
                    m_SpriteFrameAniScpV[_ind].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Rebuilds every cell at rest. It refreshes each sprite from the show cache (hiding cells
        /// past _sideMax), sets the slot's rest height without the half height, and applies zero
        /// rotation and Vector3.one rather than m_SpriteScaleDefualt. The x of each column block is
        /// read from its first cell and reused for the whole block.
        /// </summary>
        internal void ResetSpriteLayout()
        {
            int index = 0;
            Vector2 v2Cache = Vector2.zero;
            Vector3 v3Cache = Vector3.one;
            Quaternion qdnCache = Quaternion.identity;

            for (int x = 0; x < m_SpriteHorizontalMax; ++x)
            {
                v2Cache = (m_SpriteImg[index].rectTransform.parent as RectTransform).anchoredPosition;

                for (int y = 0; y < m_SpriteVerticalMax; ++y)
                {
                    RefreshSprite(index, x, y);

                    v2Cache.y = _spriteRTFDefaultPstY[y];
                    (m_SpriteImg[index].rectTransform.parent as RectTransform).anchoredPosition = v2Cache;
                    (m_SpriteImgV[index].rectTransform.parent as RectTransform).anchoredPosition = v2Cache;

                    m_SpriteImg[index].rectTransform.localRotation = qdnCache;
                    m_SpriteImgV[index].rectTransform.localRotation = qdnCache;

                    m_SpriteImg[index].rectTransform.parent.localScale = v3Cache;
                    m_SpriteImgV[index].rectTransform.parent.localScale = v3Cache;
                    m_SpriteImg[index].rectTransform.localScale = v3Cache;
                    m_SpriteImgV[index].rectTransform.localScale = v3Cache;

                    ++index;
                }
            }
        }

        /// <summary>
        /// Same as ResetSpriteLayout.
        /// </summary>
        internal void ResetSpriteLayoutAll()
        {
            ResetSpriteLayout();
        }

        /// <summary>
        /// _r picks the column list and _c the position within it. Both must be below _sideMax for
        /// the cell to show, and that list then needs more than _c entries. Otherwise both images
        /// are cleared and deactivated, which makes BeginExplosion and ExplosionSequence skip them.
        /// </summary>
        private void RefreshSprite(int _index, int _r, int _c)
        {
            if (_r < _sideMax && _c < _sideMax)
            {
                m_SpriteImg[_index].sprite = GetSymbolSprite(_curShowDataCache[_r][_c]);
                m_SpriteImg[_index].gameObject.SetActive(true);
                m_SpriteImgV[_index].sprite = m_SpriteImg[_index].sprite;
                m_SpriteImgV[_index].gameObject.SetActive(true);
            }
            else
            {
                m_SpriteImg[_index].sprite = null;
                m_SpriteImg[_index].gameObject.SetActive(false);
                m_SpriteImgV[_index].sprite = null;
                m_SpriteImgV[_index].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Stops the main drop coroutine, every cell's tweens, all frame effects and the explosion
        /// coroutine. It snaps the leaves to rest and stops the big win, hiding its panels. Needs
        /// the arrays allocated by Init.
        /// </summary>
        internal void StopDropAnimations()
        {
            if (_startDropCor != null)
            {
                StopCoroutine(_startDropCor);
                _startDropCor = null;
            }

            for (int i = 0; i < _spriteMoveTw.Length; ++i)
                StopSpriteTweens(i);

            HideFrameAnimations();

            if (_explosionCor != null)
            {
                StopCoroutine(_explosionCor);
                _explosionCor = null;
            }
            ResetLeavesPosition();

            StopBigWin(true);
        }

        /// <summary>
        /// Same as StopDropAnimations.
        /// </summary>
        internal void StopAllDrops()
        {
            StopDropAnimations();
        }

        /// <summary>
        /// Returns the first tree frame, the last tree frame and the clover for kind (FrameKind)(1
        /// &lt;&lt; k): k 4 is blue, k 2 is yellow, and anything else, including 1 and 3, is green.
        /// </summary>
        private Sprite[] GetLeafSprites(int _cacheSymbolCDX)
        {
            FrameKind key = (FrameKind)(1 << _cacheSymbolCDX);
            Sprite[] value = new Sprite[3];

            switch (key)
            {
                case FrameKind.Level4ForBlue:
                    value[0] = m_FrameAniTreeBlue[0];
                    value[1] = m_FrameAniTreeBlue[m_FrameAniTreeBlue.Count - 1];
                    value[2] = m_CloverRes[2];
                    break;
                case FrameKind.Level2ForYellow:
                    value[0] = m_FrameAniTreeYellow[0];
                    value[1] = m_FrameAniTreeYellow[m_FrameAniTreeYellow.Count - 1];
                    value[2] = m_CloverRes[1];
                    break;
                case FrameKind.Level1ForGreen:
                default:
                    value[0] = m_FrameAniTreeGreen[0];
                    value[1] = m_FrameAniTreeGreen[m_FrameAniTreeGreen.Count - 1];
                    value[2] = m_CloverRes[0];
                    break;
            }

            return value;
        }

        /// <summary>
        /// Kills both leaf drop tweens and puts every leaf at its rest height. count wraps at
        /// m_LeavesHalfCount, so leaves 0 and 15 share row 0 at Y -240. x is 2 for even i and 1 for
        /// odd i, so those two leaves differ in x.
        /// </summary>
        private void ResetLeavesPosition()
        {
            int index = m_SpriteImg.Length;
            int count = 0;
            Vector2 v2 = Vector2.zero;

            for (int i = 0; i < m_LeavesMaxCount; ++i)
            {
                if (count == m_LeavesHalfCount)
                    count = 0;

                // Kill
                if (_leavesRootDropFromTopTw[i] != null)
                {
                    _leavesRootDropFromTopTw[i].Kill(false);
                    _leavesRootDropFromTopTw[i] = null;
                }
                if (_leavesRootDropFromTopTwV[i] != null)
                {
                    _leavesRootDropFromTopTwV[i].Kill(false);
                    _leavesRootDropFromTopTwV[i] = null;
                }

                // Set Position
                v2.x = i % 2 == 0 ? 2 : 1;
                v2.y = _leavesRTDefaultPstY[count];
                m_SpriteFrameAniScp[index].transform.GetComponent<RectTransform>().anchoredPosition = v2;
                m_SpriteFrameAniScpV[index].transform.GetComponent<RectTransform>().anchoredPosition = v2;

                ++index;
                ++count;
            }
        }

        /// <summary>
        /// Coroutine that places each leaf at its start height (rest + 600), shows it, and tweens
        /// it down to rest after a random cumulative delay, each step below m_LeavesDropSpaceTime.
        /// The sum restarts when count wraps, so the two halves fall in parallel. The final wait
        /// covers only the second half's sum plus the fall time; ResetLeavesPosition then snaps any
        /// leaf still moving. It must run through StartCoroutine.
        /// </summary>
        internal IEnumerator StartLeavesDrop()
        {
            float maxTime = 0f;
            float lastSum = 0f;

            int index = m_SpriteImg.Length;
            int count = 0;
            RectTransform rt = null;
            Vector2 v2Cache = Vector2.zero;

            for (int i = 0; i < m_LeavesMaxCount; ++i)
            {
                if (count == m_LeavesHalfCount)
                {
                    count = 0;
                    maxTime = lastSum;
                    lastSum = 0f;
                }

                // Kill
                if (_leavesRootDropFromTopTw[i] != null)
                {
                    _leavesRootDropFromTopTw[i].Kill(false);
                    _leavesRootDropFromTopTw[i] = null;
                }
                if (_leavesRootDropFromTopTwV[i] != null)
                {
                    _leavesRootDropFromTopTwV[i].Kill(false);
                    _leavesRootDropFromTopTwV[i] = null;
                }

                rt = m_SpriteFrameAniScp[index].gameObject.GetComponent<RectTransform>();

                v2Cache.x = i % 2 == 0 ? 2 : 1;
                v2Cache.y = _leavesRTWillDropPstY[count];
                rt.anchoredPosition = v2Cache;

                lastSum += UnityEngine.Random.Range(0f, m_LeavesDropSpaceTime);
                rt.gameObject.SetActive(true);
                // Both sets use the same delay and duration, so mirrored leaves land together.
                _leavesRootDropFromTopTw[i] = rt.DOAnchorPosY(_leavesRTDefaultPstY[count], m_LeavesDropFromTopTime).SetDelay(lastSum);

                rt = m_SpriteFrameAniScpV[index].gameObject.GetComponent<RectTransform>();
                rt.anchoredPosition = v2Cache;
                rt.gameObject.SetActive(true);
                _leavesRootDropFromTopTwV[i] = rt.DOAnchorPosY(_leavesRTDefaultPstY[count], m_LeavesDropFromTopTime).SetDelay(lastSum);

                ++index;
                ++count;
            }

            yield return new WaitForSeconds(lastSum + m_LeavesDropFromTopTime);
            ResetLeavesPosition();
        }

        /// <summary>
        /// Returns a new StartLeavesDrop enumerator for the caller to run.
        /// </summary>
        internal IEnumerator CreateLeavesDropRoutine()
        {
            return StartLeavesDrop();
        }

        /// <summary>
        /// Stops the big-win coroutine and kills its four tweens. _flag true also hides both
        /// panels, which StopDropAnimations always requests.
        /// </summary>
        private void StopBigWin(bool _flag = true)
        {
            if (_bigwinCor != null)
            {
                StopCoroutine(_bigwinCor);
                _bigwinCor = null;
            }
            for (int i = 0; i < _bigwinTw.Length; ++i)
            {
                if (_bigwinTw[i] != null)
                {
                    _bigwinTw[i].Kill(false);
                    _bigwinTw[i] = null;
                }
            }

            if (_flag)
            {
                m_BigWinRootGo.gameObject.SetActive(false);
                m_BigWinRootGoV.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Plays the big-win sound and shows both panels with the titles at zero scale and the
        /// texts hidden. It scales the titles to one with OutBack over m_BigWinTitleChangeTime,
        /// then shows the texts at "0" and passes each text, 0, _curRoundWin and
        /// m_BigWinTextJumpTime to oj.bhss. Only the first set's tweens are awaited, and both sets
        /// share durations. After m_BigWinShowTime, _bigwinCor is cleared before EndSettlement.
        /// </summary>
        private IEnumerator BigWinSequence()
        {
            // BGM------------------------
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBirdsPartySound(SFXBirdsparty.BIRDSPARTY_WIN_BIG));
            m_BigWinRootGo.SetActive(true);
            m_BigWinRootGoV.SetActive(true);
            m_BigWinTitleRT.localScale = Vector3.zero;
            m_BigWinTitleRTV.localScale = Vector3.zero;
            m_BigWinText.gameObject.SetActive(false);
            m_BigWinTextV.gameObject.SetActive(false);

            // m_BigWinTitle--------------
            _bigwinTw[0] = m_BigWinTitleRT.DOScale(Vector3.one, m_BigWinTitleChangeTime).SetEase(Ease.OutBack);
            _bigwinTw[2] = m_BigWinTitleRTV.DOScale(Vector3.one, m_BigWinTitleChangeTime).SetEase(Ease.OutBack);
            yield return _bigwinTw[0].WaitForCompletion();
            _bigwinTw[0] = null;
            _bigwinTw[2] = null;

            // m_BigWinText---------------
            m_BigWinText.gameObject.SetActive(true);
            m_BigWinTextV.gameObject.SetActive(true);
            m_BigWinText.text = "0";
            m_BigWinTextV.text = "0";
            _bigwinTw[1] = oj.bhss(m_BigWinText, 0L, _curRoundWin, m_BigWinTextJumpTime);
            _bigwinTw[3] = oj.bhss(m_BigWinTextV, 0L, _curRoundWin, m_BigWinTextJumpTime);
            yield return _bigwinTw[1].WaitForCompletion();
            _bigwinTw[1] = null;
            _bigwinTw[3] = null;

            // Show some time-----------------------
            yield return new WaitForSeconds(m_BigWinShowTime);
            _bigwinCor = null;
            EndSettlement();
        }

        /// <summary>
        /// Clears scoring groups one at a time in a cascade. A group's visible points are
        /// eliminated and marked -1, and each hit column is compacted and refilled through
        /// DropColumn. Then the round win, best odds and running total are updated and announced
        /// before the drops are awaited. The group's cleared points are removed and the scan
        /// restarts from the first group, so points that have fallen into view are handled on a
        /// later pass.
        /// </summary>
        private IEnumerator EliminateSequence()
        {
            Dictionary<int, int> columnHits = new Dictionary<int, int>();
            int hitIndex = 0;
            float maxDelay = 0f;
            _curRoundWin = 0;
            int totalHit = 0;
            int dropIndex = 0;

            // Sort every list from bottom to top
            List<SymbolInfo>[] dropLists = new List<SymbolInfo>[_curDelDataCache.Count];
            for (dropIndex = 0; dropIndex < _curDelDataCache.Count; ++dropIndex)
            {
                // Array.Sort works in place, so allPoint[0], read later for the group's symbol, is
                // its lowest point. dropLists hold the same SymbolInfo objects, and the shift
                // below changes them in both places.
                Array.Sort(_curDelDataCache[dropIndex].allPoint, (x, y) => x.posy.CompareTo(y.posy));
                dropLists[dropIndex] = new List<SymbolInfo>();
                dropLists[dropIndex].AddRange(_curDelDataCache[dropIndex].allPoint);
            }

            int guardCounter = 0;
            int lastIndex = 0;
            // guardCounter caps the outer loop at 300 passes. This method never removes entries
            // from _curDelDataCache, so the count test alone does not end the loop while the cache
            // holds groups.
            while (_curDelDataCache.Count != 0 && guardCounter < 300)
            {
                ++guardCounter;
                dropIndex = 0;

                while (dropIndex < _curDelDataCache.Count)
                {
                    columnHits.Clear();
                    totalHit = 0;
                    lastIndex = dropLists[dropIndex].Count - 1;
                    // A group is passed over when it is empty, or when its highest point has a
                    // symbol below 5 and still lies at or beyond _sideMax.
                    if (lastIndex < 0
                        || dropLists[dropIndex][lastIndex].symbol < 5 && dropLists[dropIndex][lastIndex].posy >= _sideMax)
                    {
                        ++dropIndex;
                        continue;
                    }

                    // Eliminate visible symbols
                    foreach (SymbolInfo info in dropLists[dropIndex])
                    {
                        // Points at posy >= _sideMax are above the board. They stay in the list
                        // until the shift below brings them into view.
                        if (info.posy < _sideMax)
                        {
                            EliminateSprite(info.posx, info.posy);
                            _curShowDataCache[info.posx][info.posy] = -1;
                            if (columnHits.ContainsKey(info.posx))
                                columnHits[info.posx]++;
                            else
                                columnHits.Add(info.posx, 1);
                            ++totalHit;
                        }
                    }

                    // A group with no visible point is passed over for now and can be taken on a
                    // later pass after the shift moves it down.
                    if (totalHit == 0)
                    {
                        ++dropIndex;
                        continue;
                    }

                    // Refill columns
                    foreach (KeyValuePair<int, int> pair in columnHits)
                    {
                        // hitIndex is the lowest cleared slot in the column. Removing the -1
                        // markers slides the symbols above it, including those waiting past
                        // _sideMax, into the gap, and the first _sideMax values become the
                        // refilled column. GetRange throws when fewer than _sideMax remain; the
                        // catch logs it and that column gets no drop.
                        hitIndex = _curShowDataCache[pair.Key].IndexOf(-1);
                        _curShowDataCache[pair.Key].RemoveAll(v => v == -1);
                        try
                        {
                            maxDelay = Mathf.Max(maxDelay, DropColumn(pair.Key, hitIndex, _curShowDataCache[pair.Key].GetRange(0, _sideMax).ToArray()));
                        }
                        catch (Exception ex)
                        {
                            Debug.Log("-----------error" + ex.Message);
                        }

                        // Lists whose first point has a symbol above 5 move their points in this
                        // column at or beyond _sideMax down by the column's hit count, matching
                        // the compaction, and are re-sorted. For example, 2 hits in column 3 move
                        // a point at posy 7 to 5, inside a 6-slot board.
                        foreach (List<SymbolInfo> list in dropLists)
                        {
                            if (list.Count > 0 && list[0].symbol > 5)
                            {
                                foreach (SymbolInfo info in list)
                                {
                                    if (info.posy >= _sideMax && info.posx == pair.Key)
                                        info.posy -= columnHits[pair.Key];
                                }
                                list.Sort((x, y) => x.posy.CompareTo(y.posy));
                            }
                        }
                    }

                    Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBirdsPartySound(SFXBirdsparty.BIRDSPARTY_ELIMINATE));
                    _curRoundWin += _curDelDataCache[dropIndex].winScore;
                    // The ratio uses long division and keeps the round's maximum: winScore 250
                    // with bet 100 gives 2. A bet count of zero throws.
                    _curRoundWinOdds = Math.Max(_curRoundWinOdds, _curDelDataCache[dropIndex].winScore / _curBetCount);
                    _curHavenWin += _curDelDataCache[dropIndex].winScore;
                    if (onSpriteExplosion != null)
                        onSpriteExplosion(_curHavenWin, _curDelDataCache[dropIndex].allPoint[0].symbol, totalHit);
                    // ShowRightWin returns early for symbols above 5, so such groups show no panel
                    // but still score.
                    ShowRightWin(_curDelDataCache[dropIndex].allPoint[0].symbol, totalHit, _curDelDataCache[dropIndex].winScore);

                    // maxDelay is never reset inside this method, so each wait is at least as long
                    // as the slowest refill so far, plus the fall and landing time.
                    yield return new WaitForSeconds(maxDelay + m_SpriteDropTime + m_SpriteDropScaleDelayTime);

                    // The panels are hidden before the next group, so each group shows only its
                    // own count and win.
                    m_RightWinRoot.SetActive(false);
                    m_RightWinRootV.SetActive(false);
                    // RemoveRange drops the first totalHit entries, the lowest posy values after
                    // sorting. Resetting dropIndex to 0 rechecks every group against the changed
                    // board.
                    dropLists[dropIndex].RemoveRange(0, totalHit);
                    dropIndex = 0;
                }
            }
        }

        /// <summary>
        /// Starts a round. It replaces the group cache, which Init must have created; a null array
        /// throws in AddRange. It resets the best odds, stores the totals and bet, sets Drop, and
        /// restarts DropSequence, stopping any run already in progress. SetShowData must have run
        /// first, since the drop reads _sideMax and _curShowDataCache.
        /// </summary>
        internal void StartSymbolDrop(BirdsPartyProto.DelSymbolList[] _cacheDelList, long _cacheWinScore, int _cacheSymbol, long _cacheTotalScore, long _cacheBetCount)
        {
            _curDelDataCache.Clear();
            _curDelDataCache.AddRange(_cacheDelList);

            _curRoundWinOdds = 0;
            _curTotalWin = _cacheWinScore;
            _curHavenWin = _cacheTotalScore;
            _curGameSymbol = _cacheSymbol;
            _curBetCount = _cacheBetCount;

            _curSpriteStatus = DropStatus.Drop;
            if (onDropStatusChange != null)
                onDropStatusChange(_curSpriteStatus);

            if (_startDropCor != null)
                StopCoroutine(_startDropCor);
            _startDropCor = StartCoroutine(DropSequence());
        }

        /// <summary>
        /// Same as StartSymbolDrop.
        /// </summary>
        internal void BeginSymbolDrop(BirdsPartyProto.DelSymbolList[] _cacheDelList, long _cacheWinScore, int _cacheSymbol, long _cacheTotalScore, long _cacheBetCount)
        {
            StartSymbolDrop(_cacheDelList, _cacheWinScore, _cacheSymbol, _cacheTotalScore, _cacheBetCount);
        }

        #endregion

        #region Proto Methods

        /// <summary>
        /// Same steps as ResetDropState.
        /// </summary>
        internal void HideAllSprites()
        {
            _curSpriteStatus = DropStatus.Default;
            if (onDropStatusChange != null)
                onDropStatusChange(_curSpriteStatus);

            if (m_SpriteImg != null)
            {
                StopDropAnimations();

                for (int i = 0; i < m_SpriteImg.Length; ++i)
                    m_SpriteImg[i].rectTransform.parent.localScale = Vector3.zero;
            }

            if (m_SpriteImgV != null)
            {
                StopDropAnimations();

                for (int i = 0; i < m_SpriteImgV.Length; ++i)
                    m_SpriteImgV[i].rectTransform.parent.localScale = Vector3.zero;
            }
        }

        /// <summary>
        /// Must run before the other methods. It allocates per-cell tween arrays sized to
        /// m_SpriteImg.Length, the four big-win tweens, the leaf tween arrays and the group cache,
        /// computes the rest and start heights, and builds the explosion index table. It then hides
        /// all cells and effects. That hiding reaches ResetLeavesPosition, so m_SpriteFrameAniScp
        /// needs at least m_SpriteImg.Length + m_LeavesMaxCount slots.
        /// </summary>
        internal void Init()
        {
            int cacheSpriteCount = m_SpriteImg.Length;
            _bigwinTw = new Tweener[4];
            _spriteMoveTw = new Tweener[cacheSpriteCount];
            _spriteRotateTw = new Tweener[cacheSpriteCount];
            _spriteScaleTw = new Tweener[cacheSpriteCount];
            _spriteMoveTwV = new Tweener[cacheSpriteCount];
            _spriteRotateTwV = new Tweener[cacheSpriteCount];
            _spriteScaleTwV = new Tweener[cacheSpriteCount];
            _spriteDropCor = new Coroutine[cacheSpriteCount];

            _spriteRTFDefaultPstY = new float[m_SpriteVerticalMax];
            _spriteRTFWillDropPstY = new float[m_SpriteVerticalMax];
            _leavesRTDefaultPstY = new float[m_LeavesHalfCount];
            _leavesRTWillDropPstY = new float[m_LeavesHalfCount];
            _leavesRootDropFromTopTw = new Tweener[m_LeavesMaxCount];
            _leavesRootDropFromTopTwV = new Tweener[m_LeavesMaxCount];
            _curDelDataCache = new List<DelSymbolList>();

            _curSpriteStatus = DropStatus.Default;

            // DefaultPositionY
            float dflstPstY = m_SpriteStartYPst;
            for (int r = 0; r < m_SpriteVerticalMax; ++r)
            {
                _spriteRTFDefaultPstY[r] = dflstPstY;
                _spriteRTFWillDropPstY[r] = dflstPstY + m_SpriteDropDistanceYPst + m_SpriteHalfHeight;
                dflstPstY += m_SpriteSpaceYPst;
            }
            int i = 0;

            // Leaf rows start at -240 and rise 30 per row, and each drops from 600 higher: row 14
            // rests at 180 and starts at 780.
            dflstPstY = -240f;
            for (i = 0; i < m_LeavesHalfCount; ++i)
            {
                _leavesRTDefaultPstY[i] = dflstPstY;
                _leavesRTWillDropPstY[i] = dflstPstY + 600f;
                dflstPstY += 30f;
            }

            // Entry [k, i] holds cell index ((k - 1 + H) mod H) * m_SpriteVerticalMax + i, where H
            // = m_SpriteHorizontalMax: blocks 1 to H-1 take indices from 0 up and block 0 takes
            // the last ones. On a 6 by 6 grid, [1,0] is 0, [5,5] is 29 and [0,0] is 30.
            _indexCacheForExplosion = new int[m_SpriteHorizontalMax, m_SpriteVerticalMax];
            int r1 = 1;
            int index1 = 0;
            for (; r1 < m_SpriteHorizontalMax; ++r1)
            {
                for (i = 0; i < m_SpriteVerticalMax; ++i)
                    _indexCacheForExplosion[r1, i] = index1++;
            }
            r1 = 0;
            for (i = 0; i < m_SpriteVerticalMax; ++i)
                _indexCacheForExplosion[r1, i] = index1++;

            // Init
            HideAllSprites();
            HideFrameAnimations();
        }

        /// <summary>
        /// Repeats Init step for step, rebuilding every buffer and height table and then hiding all
        /// cells and effects.
        /// </summary>
        internal void ResetBuffers()
        {
            int cacheSpriteCount = m_SpriteImg.Length;
            _bigwinTw = new Tweener[4];
            _spriteMoveTw = new Tweener[cacheSpriteCount];
            _spriteRotateTw = new Tweener[cacheSpriteCount];
            _spriteScaleTw = new Tweener[cacheSpriteCount];
            _spriteMoveTwV = new Tweener[cacheSpriteCount];
            _spriteRotateTwV = new Tweener[cacheSpriteCount];
            _spriteScaleTwV = new Tweener[cacheSpriteCount];
            _spriteDropCor = new Coroutine[cacheSpriteCount];

            _spriteRTFDefaultPstY = new float[m_SpriteVerticalMax];
            _spriteRTFWillDropPstY = new float[m_SpriteVerticalMax];
            _leavesRTDefaultPstY = new float[m_LeavesHalfCount];
            _leavesRTWillDropPstY = new float[m_LeavesHalfCount];
            _leavesRootDropFromTopTw = new Tweener[m_LeavesMaxCount];
            _leavesRootDropFromTopTwV = new Tweener[m_LeavesMaxCount];
            _curDelDataCache = new List<DelSymbolList>();

            _curSpriteStatus = DropStatus.Default;

            // DefaultPositionY
            float dflstPstY = m_SpriteStartYPst;
            for (int r = 0; r < m_SpriteVerticalMax; ++r)
            {
                _spriteRTFDefaultPstY[r] = dflstPstY;
                _spriteRTFWillDropPstY[r] = dflstPstY + m_SpriteDropDistanceYPst + m_SpriteHalfHeight;
                dflstPstY += m_SpriteSpaceYPst;
            }
            int i = 0;

            dflstPstY = -240f;
            for (i = 0; i < m_LeavesHalfCount; ++i)
            {
                _leavesRTDefaultPstY[i] = dflstPstY;
                _leavesRTWillDropPstY[i] = dflstPstY + 600f;
                dflstPstY += 30f;
            }

            _indexCacheForExplosion = new int[m_SpriteHorizontalMax, m_SpriteVerticalMax];
            int r1 = 1;
            int index1 = 0;
            for (; r1 < m_SpriteHorizontalMax; ++r1)
            {
                for (i = 0; i < m_SpriteVerticalMax; ++i)
                    _indexCacheForExplosion[r1, i] = index1++;
            }
            r1 = 0;
            for (i = 0; i < m_SpriteVerticalMax; ++i)
                _indexCacheForExplosion[r1, i] = index1++;

            // Init
            HideAllSprites();
            HideFrameAnimations();
        }

        #endregion
    }
}
