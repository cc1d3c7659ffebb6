/*
 * Shows three spinning reels by mirroring each ScrollRect's vertical position onto a fixed set of
 * images, m_PerScrollImgCount per reel, drawn twice (m_ScrollImg and m_ScrollImgV). Each reel
 * keeps a symbol strip in _scrollFakeDragonTypeData: the first three entries hold the symbols
 * currently shown and the last three hold the incoming win. FixedUpdate polls each reel's
 * position, and when it changes, ProcessScroll maps it to a strip slot and a frame, then sets
 * sprites and x-scale. Init or FirstInitialize must run first to allocate the caches; until then
 * the poll returns early. BSetWinData or SetTestWinData then turns the previous win into the
 * current data and loads the next win.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

using DG.Tweening;

using UnityEngine.UI;

namespace Game19
{
	// 滾輪外層
	internal sealed class UIGame19SpecialAniForScroll : MonoBehaviour
	{
		[SerializeField] private int m_FPS = 60;

		/// <summary>
		/// Frame sequences for each dragon color, picked by GetDragonTypeSpt from a strip value and
		/// indexed by how far the reel sits inside one item.
		/// </summary>
		[SerializeField] private Sprite[] m_DragonSptGold;
		[SerializeField] private Sprite[] m_DragonSptBlue;
		[SerializeField] private Sprite[] m_DragonSptGray;
		[SerializeField] private Sprite[] m_DragonSptRed;

		/// <summary>
		/// One ScrollRect per reel, indexed 0 to 2; its content child count sets the size of one
		/// item in normalized position.
		/// </summary>
		[SerializeField] private ScrollRect[] m_ScrollTarget;
		/// <summary>
		/// Images are grouped per reel: reel r owns entries r*m_PerScrollImgCount onward, so with 3
		/// per reel, reel 1 uses 3, 4 and 5.
		/// </summary>
		[SerializeField] private Image[] m_ScrollImg;
		[SerializeField] private Image[] m_ScrollImgV;
		[SerializeField] private int m_PerScrollImgCount = 3;

		[SerializeField] private AnimationCurve m_ScaleCurver1 = new AnimationCurve(new Keyframe[] {new Keyframe(0, 1), new Keyframe(1, 1)});
		[SerializeField] private AnimationCurve m_ScaleCurver2 = new AnimationCurve(new Keyframe[] {new Keyframe(0, 1), new Keyframe(1, 1)});

		/// <summary>
		/// These caches are sized by m_PerScrollImgCount but indexed by reel id 0 to 2, so that
		/// count must be at least three.
		/// </summary>
		[NonSerialized] private int[] _scrollChildCountCache;
		[NonSerialized] private float[] _curScrollPositionValueCache;
		[NonSerialized] private float[] _scrollPerItemOffset;
		[NonSerialized] private int[][] _scrollCurShowDragonTypeData;
		/// <summary>
		/// Per-reel symbol strip, at least six long: current symbols at the start, win symbols in
		/// the last three slots.
		/// </summary>
		[NonSerialized] private int[][] _scrollFakeDragonTypeData;
		[NonSerialized] private int[][] _scrollWinDragonTypeData;

		/// <summary>
		/// Expose the same strip arrays as the private cache, reassigned each time a strip is
		/// rebuilt.
		/// </summary>
		public int[] m_FakeFake0;
		public int[] m_FakeFake1;
		public int[] m_FakeFake2;

		internal void SetTestData(int[][] DataList)
		{
			if (DataList == null)
			{
				return;
			}
		}

		/// <summary>
		/// The previous win set becomes the current set through a shallow clone of the outer array,
		/// so inner arrays stay shared. On the first call the current set is still the one Init
		/// stored. DataList needs three reels of at least three values.
		/// </summary>
		internal void SetTestWinData(int[][] DataList)
		{
			if (_scrollWinDragonTypeData != null)
			{
				_scrollCurShowDragonTypeData = _scrollWinDragonTypeData.Clone() as int[][];
			}
			_scrollWinDragonTypeData = DataList;

			for (int i = 0; i < 3; i++)
			{
				SetTestScrollInitData(i, _scrollCurShowDragonTypeData[i], _scrollWinDragonTypeData[i]);
			}
		}

		internal void SetTestWinData(int reelId, int[] dataList)
		{
			if (dataList == null)
			{
				return;
			}

			// Stores the caller's array and passes it as both halves, so the strip starts and ends
			// with the same three symbols. A null array is ignored.
			_scrollCurShowDragonTypeData[reelId] = dataList;

			SetTestScrollInitData(reelId, _scrollCurShowDragonTypeData[reelId], _scrollCurShowDragonTypeData[reelId]);
		}

		internal GameObject[][] GetTestView()
		{
			// Picks the middle image of each reel: indices 1, 4 and 7 when each reel has three
			// images.
			GameObject[][] result = new GameObject[][]
			{
				new GameObject[]
				{
					m_ScrollImg[1].gameObject,
					m_ScrollImg[4].gameObject,
					m_ScrollImg[7].gameObject
				},
				new GameObject[]
				{
					m_ScrollImgV[1].gameObject,
					m_ScrollImgV[4].gameObject,
					m_ScrollImgV[7].gameObject
				}
			};

			return result;
		}

		internal GameObject[][] GetScrollView()
		{
			GameObject[][] views = new GameObject[][]
			{
				new GameObject[]
				{
					m_ScrollImg[1].gameObject,
					m_ScrollImg[4].gameObject,
					m_ScrollImg[7].gameObject
				},
				new GameObject[]
				{
					m_ScrollImgV[1].gameObject,
					m_ScrollImgV[4].gameObject,
					m_ScrollImgV[7].gameObject
				}
			};

			return views;
		}

		private void SetTestWinData(int reelId, int[] dataList, int[] dataList2)
		{
			// Same strip rebuild as SetTestScrollInitData.
			if (_scrollFakeDragonTypeData[reelId] == null || _scrollFakeDragonTypeData[reelId].Length < 6)
			{
				_scrollFakeDragonTypeData[reelId] = new int[6];
			}

			Array.Copy(dataList2, 0, _scrollFakeDragonTypeData[reelId], _scrollFakeDragonTypeData[reelId].Length - 3, 3);
			Array.Copy(dataList, 0, _scrollFakeDragonTypeData[reelId], 0, 3);


			m_FakeFake0 = _scrollFakeDragonTypeData[0];
			m_FakeFake1 = _scrollFakeDragonTypeData[1];
			m_FakeFake2 = _scrollFakeDragonTypeData[2];
		}

		private Tuple<Sprite[], float[]> GetSmallDragonTypeByReelId(int reelId, float posValue)
		{
			Sprite[] curDragonSpt = new Sprite[m_PerScrollImgCount];
			// The position modulo one item's size, divided by that size, gives the progress
			// through the current item, from 0 up to just under 1.
			float limitValue = Mathf.Clamp01((posValue % _scrollPerItemOffset[reelId]) / _scrollPerItemOffset[reelId]);
			Sprite[][] curShowDragonSpt = GetCurShowDragonId(reelId, posValue);

			AnimationCurve curCurver = GetCurver(reelId);
			// Same frame selection as GetBigDragonTypeByReelId.
			int maxOffsetLen = curShowDragonSpt[0].Length / m_PerScrollImgCount; //固定取第一隻龍的偏移
			int firstValue = (int)(curShowDragonSpt[0].Length * limitValue);
			int[] drIndex = new int[m_PerScrollImgCount];

			drIndex[0] = firstValue;
			curDragonSpt[0] = curShowDragonSpt[0][firstValue];

			for(int i = 1; i < m_PerScrollImgCount; i ++)
			{
				firstValue += maxOffsetLen;
				firstValue = (firstValue >= curShowDragonSpt[i].Length) ? firstValue - curShowDragonSpt[i].Length : firstValue;
				drIndex[i] = firstValue;
				curDragonSpt[i] = curShowDragonSpt[i][firstValue];
			}

			float[] resultFloatArr = new float[m_PerScrollImgCount];
			for(int i = 0; i < m_PerScrollImgCount; i ++)
			{
				resultFloatArr[i] = curCurver.Evaluate((float)(drIndex[i]) / (float)(curShowDragonSpt[i].Length));
			}

			return new Tuple<Sprite[], float[]>(curDragonSpt, resultFloatArr);
		}

		private AnimationCurve GetCurver(int reelId)
		{
			// Reel 1 gets m_ScaleCurver1. Reels 0 and 2 share m_ScaleCurver2. The default curves
			// stay at 1, so the scale is unchanged until they are edited.
			if (reelId == 1)
			{
				return m_ScaleCurver1;
			}

			return m_ScaleCurver2;
		}

		private AnimationCurve GetScaleCurver(int reelId)
		{
			if (reelId == 1)
			{
				return m_ScaleCurver1;
			}

			return m_ScaleCurver2;
		}

		internal enum DragonType
		{
			/// <summary>
			/// Values 0 to 3 match the strip integers. DragonEnd and any other value take the
			/// default branch.
			/// </summary>
			Gold,
			Blue,
			Gray,
			Red,
			DragonEnd
		}

		/// <summary>
		/// 0=gold 1=blue 2=gray 3=red
		/// </summary>
		private Sprite[] GetDragonTypeSpt(int winDrdata)
		{
			// Blue, Gray and Red return the shared serialized arrays. Gold and any unlisted value
			// return a new array of nulls with the gold array's length, so ProcessScroll disables
			// those images.
			switch (winDrdata)
			{
				case (int)(DragonType.Blue):
					return m_DragonSptBlue;
				case (int)(DragonType.Gray):
					return m_DragonSptGray;
				case (int)(DragonType.Red):
					return m_DragonSptRed;
				case (int)(DragonType.Gold):
				default:
					return new Sprite[m_DragonSptGold.Length];
			}
		}

		private Sprite[] GetDragonSprites(int dragonType)
		{
			// Same mapping as GetDragonTypeSpt.
			switch (dragonType)
			{
				case (int)(DragonType.Blue):
					return m_DragonSptBlue;
				case (int)(DragonType.Gray):
					return m_DragonSptGray;
				case (int)(DragonType.Red):
					return m_DragonSptRed;
				case (int)(DragonType.Gold):
				default:
					return new Sprite[m_DragonSptGold.Length];
			}
		}

		internal void BSetWinData(int[][] BackDataF)
		{
			if (_scrollWinDragonTypeData != null)
			{
				// Same rotation as SetTestWinData: the last win becomes the current symbols before
				// the new win is stored and each strip is rebuilt.
				_scrollCurShowDragonTypeData = _scrollWinDragonTypeData.Clone() as int[][];
			}
			_scrollWinDragonTypeData = BackDataF;

			for (int j = 0; j < 3; j++)
			{
				SetTestScrollInitData(j, _scrollCurShowDragonTypeData[j], _scrollWinDragonTypeData[j]);
			}
		}

		internal void SetTestCurData(int[][] backData)
		{
			if (backData == null)
			{
				return;
			}
		}

		internal void SetTestCurData(int reelId, int[] backData)
		{
			if (backData == null)
			{
				return;
			}

			// Replaces this reel's current symbols and rebuilds its strip with them in both
			// halves.
			_scrollCurShowDragonTypeData[reelId] = backData;

			SetTestScrollInitData(reelId, _scrollCurShowDragonTypeData[reelId], _scrollCurShowDragonTypeData[reelId]);
		}

		internal void SetFakeData(int reelId, int[] fakeData)
		{
			// The given array becomes the strip. If it has at least six entries, the rebuild then
			// writes into the caller's array: the first three and last three slots are
			// overwritten, and any middle slots are kept. A shorter array is replaced by a new
			// six-slot one.
			_scrollFakeDragonTypeData[reelId] = fakeData;
			SetTestScrollInitData(reelId, _scrollCurShowDragonTypeData[reelId], _scrollWinDragonTypeData[reelId]);
		}

		internal void SetTestFakeData(int reelId, int[] fakeData)
		{
			_scrollFakeDragonTypeData[reelId] = fakeData;
			SetTestScrollInitData(reelId, _scrollCurShowDragonTypeData[reelId], _scrollWinDragonTypeData[reelId]);
		}

		private void SetTestScrollInitData(int dragonId, int[] curDragonData, int[] dragonWinData)
		{
			// A missing or short strip is replaced by six slots, so the two three-value copies
			// below never overlap.
			if (_scrollFakeDragonTypeData[dragonId] == null || _scrollFakeDragonTypeData[dragonId].Length < 6)
			{
				_scrollFakeDragonTypeData[dragonId] = new int[6];
			}
			// Win symbols go to the tail, for example slots 3 to 5 of a six-slot strip or 5 to 7
			// of an eight-slot one. Current symbols go to the head. Both sources need at least
			// three values, or Array.Copy throws.
			Array.Copy(dragonWinData, 0, _scrollFakeDragonTypeData[dragonId], _scrollFakeDragonTypeData[dragonId].Length - 3, 3);
			Array.Copy(curDragonData, 0, _scrollFakeDragonTypeData[dragonId], 0, 3);


			m_FakeFake0 = _scrollFakeDragonTypeData[0];
			m_FakeFake1 = _scrollFakeDragonTypeData[1];
			m_FakeFake2 = _scrollFakeDragonTypeData[2];
		}

		private Sprite[][] GetCurShowDragonId(int reealId, float normalizedPosition)
		{
			// 動態偏移滾的資訊，看起來像是循環的滾動
			int lenValue = _scrollFakeDragonTypeData[reealId].Length - 2;
			// With a six-slot strip the range is 4, so position 0.5 starts at slot 2. Images 2, 1
			// and 0 then get slots 2, 3 and 4. At position 1 they get slots 4, 5 and then 0 after
			// the wrap.
			int firstIndex = Mathf.RoundToInt(normalizedPosition * lenValue);
			int findValue = firstIndex;
			Sprite[][] drData = new Sprite[m_PerScrollImgCount][];
			try
			{
				for (int i = m_PerScrollImgCount - 1; i >= 0; i--)
				{
					drData[i] = GetDragonTypeSpt(_scrollFakeDragonTypeData[reealId][findValue]);
					findValue++;
					findValue = (findValue >= _scrollFakeDragonTypeData[reealId].Length) ? 0 : findValue;
				}
			}
			catch
			{
				Debug.Log("error at get dragon type -------" + findValue);
				drData = new Sprite[][] { m_DragonSptGold, m_DragonSptGold, m_DragonSptGold };
			}

			return drData;
		}

		private Sprite[][] GetShowDragonSprites(int reelId, float normalizedPosition)
		{
			// Same slot walk as GetCurShowDragonId, with an explicit wrap check.
			int rangeLength = _scrollFakeDragonTypeData[reelId].Length - 2;
			int dataIndex = Mathf.RoundToInt(normalizedPosition * rangeLength);
			Sprite[][] sprites = new Sprite[m_PerScrollImgCount][];
			try
			{
				for (int i = m_PerScrollImgCount - 1; i >= 0; i--)
				{
					sprites[i] = GetDragonTypeSpt(_scrollFakeDragonTypeData[reelId][dataIndex]);
					dataIndex++;
					if (dataIndex >= _scrollFakeDragonTypeData[reelId].Length)
					{
						dataIndex = 0;
					}
				}
			}
			catch
			{
				Debug.Log("error at get dragon type -------" + dataIndex);
				sprites = new Sprite[][] { m_DragonSptGold, m_DragonSptGold, m_DragonSptGold };
			}

			return sprites;
		}

		private void OnScrollValueChanged(int value, Vector2 endValue)
		{
			// 持續取值
			if (_curScrollPositionValueCache == null || _curScrollPositionValueCache.Length <= value)
			{
				return;
			}

			// Abs of the difference is 0 only when the new y is exactly the cached one, so any
			// movement, however small, redraws the reel.
			if (Mathf.Abs(_curScrollPositionValueCache[value] - endValue.y) == 0)
			{
				return;
			}

			ProcessScroll(value, endValue);
		}

		internal void Init(int[][] backData)
		{
			Debug.Log("------" + gameObject.name);

			// Child counts start at 0, so the first ProcessScroll for each reel always computes
			// the per-item offset.
			_scrollChildCountCache = new int[m_PerScrollImgCount];
			_curScrollPositionValueCache = new float[m_PerScrollImgCount];
			_scrollPerItemOffset = new float[m_PerScrollImgCount];

			_scrollCurShowDragonTypeData = new int[3][];
			_scrollFakeDragonTypeData = new int[3][];

			SetTestData(backData);

			// Stores the caller's array itself. Later per-reel setters and the first win rotation
			// start from these arrays.
			_scrollCurShowDragonTypeData = backData;

			for (int i = 0; i < 3; i++)
			{
				SetTestScrollInitData(i, _scrollCurShowDragonTypeData[i], _scrollCurShowDragonTypeData[i]);

				// Draws each reel once at its current position, so the images match before any
				// poll runs.
				ProcessScroll(i, m_ScrollTarget[i].normalizedPosition);
			}
		}

		internal void FirstInitialize(int[][] backData)
		{
			Debug.Log("------" + gameObject.name);

			_scrollChildCountCache = new int[m_PerScrollImgCount];
			_curScrollPositionValueCache = new float[m_PerScrollImgCount];
			_scrollPerItemOffset = new float[m_PerScrollImgCount];

			_scrollCurShowDragonTypeData = new int[3][];
			_scrollFakeDragonTypeData = new int[3][];

			SetTestData(backData);

			// Same setup as Init.
			_scrollCurShowDragonTypeData = backData;

			for (int i = 0; i < 3; i++)
			{
				SetTestScrollInitData(i, _scrollCurShowDragonTypeData[i], _scrollCurShowDragonTypeData[i]);

				ProcessScroll(i, m_ScrollTarget[i].normalizedPosition);
			}
		}

		private void ProcessScrollTick()
		{
			// Same three-reel poll as FixedUpdate.
			OnScrollValueChanged2(0, m_ScrollTarget[0].normalizedPosition);
			OnScrollValueChanged2(1, m_ScrollTarget[1].normalizedPosition);
			OnScrollValueChanged2(2, m_ScrollTarget[2].normalizedPosition);
		}

		private void OnScrollValueChanged2(int value, Vector2 endValue)
		{
			// 持續取值
			if (_curScrollPositionValueCache == null || _curScrollPositionValueCache.Length <= value)
			{
				return;
			}


			if (Mathf.Abs(_curScrollPositionValueCache[value] - endValue.y) == 0)
			{
				return;
			}

			ProcessScroll(value, endValue);
		}

		private void FixedUpdate()
		{
			// Polls all three reels at the fixed-update rate and redraws only the reels whose y
			// position moved since the last draw.
			OnScrollValueChanged2(0, m_ScrollTarget[0].normalizedPosition);
			OnScrollValueChanged2(1, m_ScrollTarget[1].normalizedPosition);
			OnScrollValueChanged2(2, m_ScrollTarget[2].normalizedPosition);
		}

		private Tuple<Sprite[], float[]> GetBigDragonTypeByReelId(int reelId, float posValue)
		{
			Sprite[] curDragonSpt = new Sprite[m_PerScrollImgCount];
			float limitValue = Mathf.Clamp01(posValue % _scrollPerItemOffset[reelId] / _scrollPerItemOffset[reelId]);
			Sprite[][] curShowDragonSpt = GetCurShowDragonId(reelId, posValue);

			AnimationCurve curCurver = GetCurver(reelId);
			int maxOffsetLen = curShowDragonSpt[0].Length / m_PerScrollImgCount; //固定取第一隻龍的偏移
			// Example: 10 content children give an item size of 0.1. Position 0.35 gives progress
			// 0.5, so with 20 frames the first image shows frame 10. The step is 20/3 = 6, so the
			// others show frames 16 and then 22-20 = 2.
			int firstValue = (int)(curShowDragonSpt[0].Length * limitValue);
			int[] drIndex = new int[m_PerScrollImgCount];

			drIndex[0] = firstValue;
			curDragonSpt[0] = curShowDragonSpt[0][firstValue];

			for (int i = 1; i < m_PerScrollImgCount; i++)
			{
				firstValue += maxOffsetLen;
				// The wrap subtracts the i-th array's length once, so an index past the end comes
				// back to the start.
				firstValue = (firstValue >= curShowDragonSpt[i].Length) ? firstValue - curShowDragonSpt[i].Length : firstValue;
				drIndex[i] = firstValue;
				curDragonSpt[i] = curShowDragonSpt[i][firstValue];
			}

			float[] resultFloatArr = new float[m_PerScrollImgCount];
			for (int i = 0; i < m_PerScrollImgCount; i++)
			{
				// Each image's x-scale is the reel's curve at its frame fraction. In the example
				// above those fractions are 0.5, 0.8 and 0.1.
				resultFloatArr[i] = curCurver.Evaluate((float)(drIndex[i]) / (float)(curShowDragonSpt[i].Length));
			}

			return new Tuple<Sprite[], float[]>(curDragonSpt, resultFloatArr);
		}

		/// <summary>
		/// 處理scroll
		/// </summary>
		private void ProcessScroll(int reelId, Vector2 endValue)
		{
			// 這個是位移量，取值需要判斷此時格子有增加才進行計算
			if (_scrollChildCountCache[reelId] != m_ScrollTarget[reelId].content.childCount)
			{
				_scrollChildCountCache[reelId] = m_ScrollTarget[reelId].content.childCount;
				_scrollPerItemOffset[reelId] = 1f / (float)   (_scrollChildCountCache[reelId]);
			}

			// Caching y here lets the next poll skip this reel until it moves again.
			_curScrollPositionValueCache[reelId] = endValue.y;

			float showValue = Mathf.Clamp01(endValue.y);
			// The first image slot for this reel, for example 6 for reel 2 with three images per
			// reel.
			int curIndex = reelId * m_PerScrollImgCount;

			Tuple<Sprite[], float[]> curShowDragonInfo = GetBigDragonTypeByReelId(reelId, endValue.y);

			if (curShowDragonInfo != null && curShowDragonInfo.Item1 != null)
			{
				for (int j = 0; j < curShowDragonInfo.Item1.Length; j++)
				{
					m_ScrollImg[curIndex + j].sprite = curShowDragonInfo.Item1[j];
					// Only x is scaled by the curve, and y and z stay at 1. Both image sets get
					// the same sprite and scale.
					m_ScrollImg[curIndex + j].gameObject.transform.localScale = new Vector3(curShowDragonInfo.Item2[j], 1f, 1f);

					// A null sprite comes from the gold or default case, and the image is hidden
					// instead of drawn blank.
					if (m_ScrollImg[curIndex + j].sprite == null)
					{
						m_ScrollImg[curIndex + j].enabled = false;
					}
					else
					{
						m_ScrollImg[curIndex + j].enabled = true;
					}

					m_ScrollImgV[curIndex + j].sprite = curShowDragonInfo.Item1[j];
					m_ScrollImgV[curIndex + j].gameObject.transform.localScale = new Vector3(curShowDragonInfo.Item2[j], 1f, 1f);

					if (m_ScrollImgV[curIndex + j].sprite == null)
					{
						m_ScrollImgV[curIndex + j].enabled = false;
					}
					else
					{
						m_ScrollImgV[curIndex + j].enabled = true;
					}
				}
			}
		}

		private void ProcessScrollView(int reelId, Vector2 endValue)
		{
			// Same redraw as ProcessScroll, with the enabled flag set straight from the sprite
			// null check.
			if (_scrollChildCountCache[reelId] != m_ScrollTarget[reelId].content.childCount)
			{
				_scrollChildCountCache[reelId] = m_ScrollTarget[reelId].content.childCount;
				_scrollPerItemOffset[reelId] = 1f / (float)(_scrollChildCountCache[reelId]);
			}

			_curScrollPositionValueCache[reelId] = endValue.y;

			float clampedValue = Mathf.Clamp01(endValue.y);
			int startIndex = reelId * m_PerScrollImgCount;

			Tuple<Sprite[], float[]> dragonInfo = GetBigDragonTypeByReelId(reelId, endValue.y);

			if (dragonInfo != null && dragonInfo.Item1 != null)
			{
				for (int j = 0; j < dragonInfo.Item1.Length; j++)
				{
					Image frontImage = m_ScrollImg[startIndex + j];
					frontImage.sprite = dragonInfo.Item1[j];
					frontImage.gameObject.transform.localScale = new Vector3(dragonInfo.Item2[j], 1f, 1f);
					frontImage.enabled = frontImage.sprite != null;

					Image backImage = m_ScrollImgV[startIndex + j];
					backImage.sprite = dragonInfo.Item1[j];
					backImage.gameObject.transform.localScale = new Vector3(dragonInfo.Item2[j], 1f, 1f);
					backImage.enabled = backImage.sprite != null;
				}
			}
		}
	}
}
