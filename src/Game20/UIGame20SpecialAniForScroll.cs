/*
 * Animates three reels built on ScrollRects by swapping dragon sprite frames into their images
 * whenever a reel's vertical scroll position changes. Callers supply symbol codes: Init and
 * SetScrollDragonFirstWinInfo set what is shown, SetScrollCenterDragonNumData stores a new result
 * and moves the previous one into the shown data, and SetScrollFakeDragonNumSeq supplies a longer
 * strip for one reel. Each reel's strip starts with its shown codes and ends with its result
 * codes, so scrolling from position 0 to position 1 moves from one set to the other.
 * GetDragonSprite picks codes for the position, and GetScale picks frames and x-scales that
 * SetScrollImageAplha applies to two parallel image arrays.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Game20
{
    internal sealed class UIGame20SpecialAniForScroll : MonoBehaviour
    {
        internal enum DragonType
        {
            Gold,
            Blue,
            Gray,
            Red,

            DragonEnd,
        }

        [SerializeField]
        private int m_FPS = 60;
        /// <summary>
        /// The image arrays are indexed as reel * m_PerScrollImgCount + slot, so with 3 images per
        /// reel, reel 1 uses slots 3, 4 and 5.
        /// </summary>
        [SerializeField]
        private int m_PerScrollImgCount = 3;

        /// <summary>
        /// Animation frames for each dragon color. GetScale reads frames from these arrays by their
        /// position in the array.
        /// </summary>
        [SerializeField]
        private Sprite[] m_DragonSptGold;
        [SerializeField]
        private Sprite[] m_DragonSptBlue;
        [SerializeField]
        private Sprite[] m_DragonSptGray;
        [SerializeField]
        private Sprite[] m_DragonSptRed;

        [SerializeField]
        private ScrollRect[] m_ScrollTarget;
        /// <summary>
        /// For every slot, m_ScrollImg and m_ScrollImgV receive the same sprite and x-scale.
        /// </summary>
        [SerializeField]
        private Image[] m_ScrollImg;
        [SerializeField]
        private Image[] m_ScrollImgV;

        /// <summary>
        /// The default curve is flat at 1, so slots keep a scale of 1 unless the curve is edited.
        /// Reel 1 uses curve 1 and the other reels use curve 2.
        /// </summary>
        [SerializeField]
        private AnimationCurve m_ScaleCurver1 = new AnimationCurve(new Keyframe[] { new Keyframe(0, 1), new Keyframe(1, 1) });
        [SerializeField]
        private AnimationCurve m_ScaleCurver2 = new AnimationCurve(new Keyframe[] { new Keyframe(0, 1), new Keyframe(1, 1) });

        /// <summary>
        /// Indexed by reel. The child-count cache drives the per-item offset, and the position
        /// cache lets Update skip reels that have not moved.
        /// </summary>
        private int[] _scrollChildCountCache;
        private float[] _curScrollPositionValueCache;
        private float[] _scrollPerItemOffset;

        /// <summary>
        /// Per-reel code rows: the codes currently shown, the strip read while drawing, and the
        /// latest result.
        /// </summary>
        private int[][] _scrollCurShowDragonTypeData;
        private int[][] _scrollFakeDragonTypeData;
        private int[][] _scrollWinDragonTypeData;

        /// <summary>
        /// Reassigned from the strips each time UpdateFakeDragonTypeData runs, so they refer to the
        /// live arrays.
        /// </summary>
        public int[] m_FakeFake0;
        public int[] m_FakeFake1;
        public int[] m_FakeFake2;

        /// <summary>
        /// The last value passed to GetDragonSprite, and that value multiplied by the strip length
        /// minus three.
        /// </summary>
        public float m_CurIndex;
        public float m_CurClip;

        private void Update()
        {
            // Does nothing until Init has allocated the caches. Otherwise it redraws a reel only
            // when its y position differs from the cached one.
            UpdateScrollControlEachFrame(0, m_ScrollTarget[0].normalizedPosition);
            UpdateScrollControlEachFrame(1, m_ScrollTarget[1].normalizedPosition);
            UpdateScrollControlEachFrame(2, m_ScrollTarget[2].normalizedPosition);
        }

        internal void Init(int[][] randomData)
        {
            Debug.Log("------" + gameObject.name);
            _scrollChildCountCache = new int[m_PerScrollImgCount];
            _curScrollPositionValueCache = new float[m_PerScrollImgCount];
            _scrollPerItemOffset = new float[m_PerScrollImgCount];

            _scrollCurShowDragonTypeData = new int[3][];
            _scrollFakeDragonTypeData = new int[3][];

            InitFakeDragon(randomData);

            // Replaces the outer array allocated above with the caller's array. randomData needs
            // at least three rows of at least three codes, because each row is copied three
            // entries at a time.
            _scrollCurShowDragonTypeData = randomData;

            for (int i = 0; i < 3; i++)
            {

                // The shown codes fill both halves of the strip, so the reel shows the same
                // symbols at either end of its scroll.
                UpdateFakeDragonTypeData(i, _scrollCurShowDragonTypeData[i], _scrollCurShowDragonTypeData[i]);
                // Draws directly because the position cache starts at 0, so Update would skip a
                // reel resting at y = 0.
                SetScrollImageAplha(i, m_ScrollTarget[i].normalizedPosition);
            }
        }

        /// <summary>
        /// 开始随机前设置滚轮初始正确值
        /// </summary>
        /// <param name="index"></param>
        /// <param name="type"></param>
        internal void SetScrollDragonFirstWinInfo(int index, int[] type)
        {
            if (type == null)
            {
                return;
            }
            // Passing the same row as both halves makes the reel show these codes at either end of
            // its scroll.
            _scrollCurShowDragonTypeData[index] = type;

            UpdateFakeDragonTypeData(index, _scrollCurShowDragonTypeData[index], _scrollCurShowDragonTypeData[index]);
        }

        /// <summary>
        /// 设置开始随机后的假滚轮数据序列
        /// </summary>
        /// <param name="index"></param>
        /// <param name="randomNumSeq"></param>
        internal void SetScrollFakeDragonNumSeq(int index, int[] randomNumSeq)
        {
            // The array is kept by reference and the next line overwrites its first three and last
            // three entries, so the caller's array changes too. SetScrollCenterDragonNumData must
            // already have set the result row, because it is read here.
            _scrollFakeDragonTypeData[index] = randomNumSeq;

            UpdateFakeDragonTypeData(index, this._scrollCurShowDragonTypeData[index], this._scrollWinDragonTypeData[index]);
        }

        /// <summary>
        /// 设置每次随机的结果，就是服务器返回的滚轮的正确结果
        /// </summary>
        /// <param name="randomdragoninfo"></param>
        internal void SetScrollCenterDragonNumData(int[][] randomdragoninfo)
        {
            // On every call after the first, the previous result becomes the shown data. Clone
            // copies only the outer array, so the rows stay shared with the old result.
            if (_scrollWinDragonTypeData != null)
            {
                _scrollCurShowDragonTypeData = _scrollWinDragonTypeData.Clone() as int[][];
            }
            _scrollWinDragonTypeData = randomdragoninfo;

            for (int i = 0; i < 3; i++)
            {
                // Each strip now runs from the previous result at position 0 to the new result at
                // position 1.
                UpdateFakeDragonTypeData(i, this._scrollCurShowDragonTypeData[i], this._scrollWinDragonTypeData[i]);
            }
        }

        /// <summary>
        /// 获取每个滚轮中间位置的图片对象
        /// </summary>
        internal GameObject[][] GetCenterScrollImageObjects()
        {
            // With three images per reel, indices 1, 4 and 7 are the middle slots of reels 0, 1
            // and 2. Row 0 comes from m_ScrollImg and row 1 from m_ScrollImgV.
            GameObject[][] objects = new GameObject[][]
            {
                new GameObject[] { m_ScrollImg[1].gameObject, m_ScrollImg[4].gameObject, m_ScrollImg[7].gameObject },
                new GameObject[] { m_ScrollImgV[1].gameObject, m_ScrollImgV[4].gameObject, m_ScrollImgV[7].gameObject }
            };
            return objects;
        }

        private AnimationCurve GetCurver(int srotIndex)
        {
            return srotIndex == 1 ? m_ScaleCurver1 : m_ScaleCurver2;
        }
        private Sprite[] GetDragonSprite(int type)
        {
            // Codes 1 to 4 map to blue, gray, red and gold.
            switch (type)
            {
                case 1:
                    return m_DragonSptBlue;
                case 2:
                    return m_DragonSptGray;
                case 3:
                    return m_DragonSptRed;
                case 4:
                    return m_DragonSptGold;
            }

            // Any other code gets null sprites matching gold's frame count, so GetScale's frame
            // indices stay in range and SetScrollImageAplha hides those images.
            return new Sprite[m_DragonSptGold.Length];
        }

        /// <summary>
        /// 设置滚轮图片与缩放
        /// </summary>
        /// <param name="v">原始滚轮的value值</param>
        private void SetScrollImageAplha(int index, Vector2 v)
        {
            // Recomputed only when the content's child count changes. For example, 10 children
            // give an offset of 0.1 per item.
            if (_scrollChildCountCache[index] != m_ScrollTarget[index].content.childCount)
            {
                _scrollChildCountCache[index] = m_ScrollTarget[index].content.childCount;
                _scrollPerItemOffset[index] = 1.0f / _scrollChildCountCache[index];
            }

            // Cached before drawing, so Update skips this reel until its y position moves again.
            _curScrollPositionValueCache[index] = v.y;

            int spt = index * m_PerScrollImgCount;

            Tuple<Sprite[], float[]> sptEntity = GetScale(index, v.y);

            if (sptEntity == null || sptEntity.Item1 == null)
                return;

            for (int idx = 0; idx < sptEntity.Item1.Length; idx++)
            {
                m_ScrollImg[spt + idx].sprite = sptEntity.Item1[idx];
                m_ScrollImg[spt + idx].gameObject.transform.localScale = new Vector3(sptEntity.Item2[idx], 1, 1);
                // Images whose sprite is null are disabled rather than drawn blank.
                if (m_ScrollImg[spt + idx].sprite == null)
                    m_ScrollImg[spt + idx].enabled = false;
                else
                    m_ScrollImg[spt + idx].enabled = true;
                //---------
                m_ScrollImgV[spt + idx].sprite = sptEntity.Item1[idx];
                m_ScrollImgV[spt + idx].gameObject.transform.localScale = new Vector3(sptEntity.Item2[idx], 1, 1);

                if (m_ScrollImgV[spt + idx].sprite == null)
                    m_ScrollImgV[spt + idx].enabled = false;
                else
                    m_ScrollImgV[spt + idx].enabled = true;
            }
        }

        private void UpdateScrollControlEachFrame(int index, Vector2 position)
        {
            if (_curScrollPositionValueCache == null || _curScrollPositionValueCache.Length <= index)
            {
                return;
            }
            // Any change in y, however small, triggers a redraw.
            if (Mathf.Abs(_curScrollPositionValueCache[index] - position.y) == 0f)
                return;
            SetScrollImageAplha(index, position);
        }

        internal void InitFakeDragon(int[][] randomData)
        {
            if (randomData == null)
            {
                return;
            }
        }

        /// <summary>
        /// 强制更新滚轮显示
        /// </summary>
        private void ForceUpdateScrollUIValue()
        {
            // Goes through the same change check as Update, so only reels whose y differs from the
            // cache are redrawn.
            UpdateScrollControlEachFrame(0, m_ScrollTarget[0].normalizedPosition);
            UpdateScrollControlEachFrame(1, m_ScrollTarget[1].normalizedPosition);
            UpdateScrollControlEachFrame(2, m_ScrollTarget[2].normalizedPosition);
        }

        private void UpdateFakeDragonTypeData(int index, int[] fackData, int[] realData)
        {
            // A row shorter than six entries is replaced with a new six-entry array. A longer
            // sequence keeps its middle entries between the two copied halves.
            if (_scrollFakeDragonTypeData[index] == null || _scrollFakeDragonTypeData[index].Length < 6)
            {
                _scrollFakeDragonTypeData[index] = new int[6];
            }
            // For example, shown codes {1,2,3} and result {4,4,2} give the strip {1,2,3,4,4,2}.
            Array.Copy(realData, 0, _scrollFakeDragonTypeData[index], _scrollFakeDragonTypeData[index].Length - 3, 3);
            Array.Copy(fackData, 0, _scrollFakeDragonTypeData[index], 0, 3);
            m_FakeFake0 = _scrollFakeDragonTypeData[0];
            m_FakeFake1 = _scrollFakeDragonTypeData[1];
            m_FakeFake2 = _scrollFakeDragonTypeData[2];
        }

        private Sprite[][] GetDragonSprite(int index, float value)
        {
            #region 得到v1 v2 v3
            // The sequence holds six entries: the first three come from the shown symbols and the
            // last three from the winning symbols. Subtracting three keeps value 1 mapping to index
            // 3, so three consecutive reads end at the last entry of the array.
            int fakenumLen = _scrollFakeDragonTypeData[index].Length - 3;//实际滚轮长度 不包含三个首位尾位图片

            // For example, 0.4 * 3 = 1.2 rounds to 1, and 0.5 gives 1.5, which rounds to 2. A
            // value of -0.2 gives -1, which throws inside the try.
            int v1Index = Mathf.RoundToInt(value * fakenumLen);//v1 假滚轮图片中的索引值

            int index1 = v1Index;
            //当前滚轮值
            m_CurClip = value;
            m_CurIndex = value * fakenumLen;

            Sprite[][] s = new Sprite[m_PerScrollImgCount][];

            try
            {
                // Slots are filled from the last one down. With index1 = 3 in {1,2,3,4,4,2}, slot
                // 2 gets code 4, slot 1 gets 4 and slot 0 gets 2. A read past the end wraps to
                // entry 0.
                for (int i = m_PerScrollImgCount - 1; i >= 0; --i)
                {
                    s[i] = GetDragonSprite(_scrollFakeDragonTypeData[index][index1]);
                    index1 = ++index1 >= _scrollFakeDragonTypeData[index].Length ? 0 : index1;
                }
            }
            catch
            {
                // Any exception, such as a negative index, is logged along with the reached index,
                // and three slots fall back to gold frames.
                Debug.Log("error at get dragon type -------" + index1);
                s = new Sprite[][] { m_DragonSptGold, m_DragonSptGold, m_DragonSptGold };
            }
            #endregion

            return s;
        }

        private Tuple<Sprite[], float[]> GetScale(int index, float value)
        {
            Sprite[] current = new Sprite[m_PerScrollImgCount];
            // The fraction of the way through the current item. With an offset of 0.1 and a value
            // of 0.25, 0.05 / 0.1 gives 0.5.
            float currentIndex = Mathf.Clamp01(value % _scrollPerItemOffset[index] / _scrollPerItemOffset[index]);

            Sprite[][] shows = GetDragonSprite(index, value);

            AnimationCurve c = GetCurver(index);

            // Slots are spaced an equal share of the frame cycle apart. With 12 frames and 3 slots
            // the step is 4, and at 0.5 the first frame is 6, so the slots use frames 6, 10 and 14
            // - 12 = 2.
            int shtcnt = shows[0].Length / m_PerScrollImgCount;
            int firstIndex = (int)(shows[0].Length * currentIndex);
            int[] indexs = new int[m_PerScrollImgCount];
            indexs[0] = firstIndex;
            current[0] = shows[0][firstIndex];

            for (int i = 1; i < m_PerScrollImgCount; i++)
            {
                firstIndex += shtcnt;
                // Wraps by subtracting the length of the slot's own frame array once.
                firstIndex = firstIndex >= shows[i].Length ? firstIndex - shows[i].Length : firstIndex;
                indexs[i] = firstIndex;
                current[i] = shows[i][firstIndex];
            }

            float[] scales = new float[m_PerScrollImgCount];
            for (int i = 0; i < m_PerScrollImgCount; i++)
            {
                // Each slot's scale is the curve evaluated at its frame's phase, for example 6/12
                // = 0.5, 10/12 ≈ 0.83 and 2/12 ≈ 0.17.
                scales[i] = c.Evaluate((float)indexs[i] / shows[i].Length);
            }

            return new Tuple<Sprite[], float[]>(current, scales);
        }
    }
}
