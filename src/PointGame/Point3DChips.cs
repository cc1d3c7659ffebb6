/*
 * Keeps a player's chip total as a long and draws it as columns of 3D chip meshes, with an
 * optional UI text showing the grouped number, and flies chips to world targets with DOTween.
 * Setup or Init must run first: they create every list, take the controller whose CalcHeapChips
 * turns an amount into per-column meshes, and seed column 0 with the child MeshFilters. Each
 * change to the total ends in RefreshChips, which asks that controller for meshes and grows,
 * reuses or hides chip objects to match. A flight lowers the total at once, builds throwaway chips
 * for the sent amount, tweens each column to its own target, then StopFly destroys them, redraws
 * the pile and fires the stored callback once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
	internal sealed class Point3DChips : MonoBehaviour
	{
		/// <summary>
		/// animated is true when the callback comes from a finished or stopped flight, and false
		/// when the change was applied at once with no tween.
		/// </summary>
		internal delegate void ChipsFlyCallback(bool animated);

		/// <summary>
		/// When true, each new chip's collect offset gets its x and y scaled by a random factor, so
		/// stacks look untidy.
		/// </summary>
		[SerializeField]
		private bool m_IsNeedMessy;

		/// <summary>
		/// Local offset added once per column index: with the default, column 0 sits at x 0, column
		/// 1 at -0.17 and column 2 at -0.34.
		/// </summary>
		[SerializeField]
		private Vector3 m_HeapClipValue = new Vector3(-0.17f, 0f, 0f);

		/// <summary>
		/// Template for chips made at run time; copies are parented beside it under its own parent.
		/// </summary>
		[SerializeField]
		private GameObject m_ChipsPrefab;

		/// <summary>
		/// Step between chips in one column; chip j of a column is placed at j times this, possibly
		/// jittered.
		/// </summary>
		[SerializeField]
		private Vector3 m_CollectOffset;

		[SerializeField]
		private TextMesh m_CheckAndFoldShowText;

		[SerializeField]
		private Text m_UIChipsText;

		[SerializeField]
		private GameObject m_UIChipsRootGo;

		/// <summary>
		/// The amount the pile stands for; it can differ from what is drawn while a flight runs,
		/// since flights lower it before tweening.
		/// </summary>
		private long _curTotalChipsCount;

		/// <summary>
		/// Value array written out by CalcHeapChips on each refresh of the pile.
		/// </summary>
		private long[] _chipsValAry;

		/// <summary>
		/// Index of the last shown column, or -1 after a refresh that drew nothing; the position
		/// getters read at most _topGoIndex + 1 columns.
		/// </summary>
		private int _topGoIndex;

		private Point3DController _3DCtr;

		/// <summary>
		/// Pile chips by column, then bottom to top; when the amount shrinks the objects are hidden
		/// and kept, not destroyed.
		/// </summary>
		private List<List<MeshFilter>> _chipsGoLst;

		/// <summary>
		/// Chips built only for a flight; filled by the fly routine and emptied by DestroyFlyChips.
		/// </summary>
		private List<List<MeshFilter>> _chipsGoForFlyLst;

		/// <summary>
		/// Cached local positions per column and chip, so jittered chips keep their place across
		/// refreshes; shared by whatever stack list BuildChipStacks fills, so fly chips start at
		/// the pile's cached spots.
		/// </summary>
		private List<List<Vector3>> _chipsPstLst;

		/// <summary>
		/// One world target per fly column; column i tweens to entry i, so it needs at least as
		/// many entries as the sent amount has columns.
		/// </summary>
		private Vector3[] _flyTargetPst;

		/// <summary>
		/// Running flight coroutine; a new flight stops the old one before starting.
		/// </summary>
		private Coroutine _flyCor;

		private List<Tweener> _flyTweenerLst;

		/// <summary>
		/// Wait before the flight chips are built; the routine then waits _flyTime2 + _flyDelay
		/// more.
		/// </summary>
		private float _flyCacheTime = 0.1f;

		private float _flyTime1 = 0.3f;

		private float _flyTime2 = 0.5f;

		/// <summary>
		/// Spread of start delays across one column: chip j starts after j times _flyDelay divided
		/// by the column size.
		/// </summary>
		private float _flyDelay = 0.2f;

		/// <summary>
		/// Callback of the running flight; cleared once called so the StopFly after the routine
		/// does not call it again.
		/// </summary>
		private ChipsFlyCallback _callback;

		public Point3DChips()
			: base()
		{
		}

		/// <summary>
		/// Same steps as RefreshChips: sets the UI number, hides the UI root at zero, then redraws
		/// the 3D pile for count.
		/// </summary>
		private void RefreshChipsDisplay(long count)
		{
			if (m_UIChipsText != null && m_UIChipsRootGo != null)
			{
				if (count == 0L)
				{
					m_UIChipsRootGo.SetActive(false);
				}
				else
				{
					m_UIChipsRootGo.SetActive(true);
					m_UIChipsText.text = CoinFormat.Grouped(count);
				}
			}
			Mesh[][] chipsMeshes;
			int stackCount = _3DCtr.CalcHeapChips(count, out _chipsValAry, out chipsMeshes);
			// A non-positive result means nothing to draw: every column is hidden and the position
			// cache cleared, so chips placed later get fresh offsets.
			if (stackCount <= 0)
			{
				List<List<MeshFilter>> chipsGoLst = _chipsGoLst;
				chipsGoLst.ForEach(HideChipColumn);
				_chipsPstLst.Clear();
				_topGoIndex = -1;
			}
			else
			{
				BuildChipStacks(chipsMeshes, _chipsGoLst);
				// Last column index, which limits how many columns the position getters read.
				_topGoIndex = chipsMeshes.Length - 1;
			}
		}

		/// <summary>
		/// Deactivates the pile and its UI root and clears the action text; the total is kept.
		/// </summary>
		internal void Hide()
		{
			base.gameObject.SetActive(false);
			if (m_UIChipsRootGo != null)
			{
				m_UIChipsRootGo.SetActive(false);
			}
			if (m_CheckAndFoldShowText != null)
			{
				m_CheckAndFoldShowText.text = string.Empty;
			}
		}

		/// <summary>
		/// Moves in world space with an InQuad ease, starting after delay seconds.
		/// </summary>
		private Tweener CreateMoveTween(GameObject target, Vector3 destination, float duration, float delay = 0f)
		{
			Ease ease = Ease.InQuad;
			Tweener tween = target.transform.DOMove(destination, duration).SetEase(ease).SetDelay(delay);
			return tween;
		}

		/// <summary>
		/// Shows the UI root even at zero; the next refresh hides it again if the total is zero.
		/// </summary>
		internal void Show()
		{
			base.gameObject.SetActive(true);
			if (m_UIChipsRootGo != null)
			{
				m_UIChipsRootGo.SetActive(true);
			}
			if (m_CheckAndFoldShowText != null)
			{
				m_CheckAndFoldShowText.text = string.Empty;
			}
		}

		/// <summary>
		/// Sends the whole total away. With nothing to send it resets the pile and reports false at
		/// once; otherwise the total is zeroed before the flight so the routine redraws an empty
		/// pile while the saved amount flies.
		/// </summary>
		internal void FlyAllChips(bool animate, Vector3[] targets, ChipsFlyCallback callback)
		{
			if (_curTotalChipsCount <= 0L)
			{
				ShowActionText(JetType.NONE);
				ResetChips();
				if (callback != null)
				{
					callback(false);
				}
			}
			else
			{
				_flyTargetPst = targets;
				long allChipsCnt = _curTotalChipsCount;
				_curTotalChipsCount = 0L;
				if (animate)
				{
					_callback = callback;
					if (this._flyCor != null)
					{
						StopCoroutine(_flyCor);
					}
					_flyCor = StartCoroutine(FlyChipsRoutine(allChipsCnt));
				}
				else
				{
					// Without animation the pile just empties and the callback gets false.
					RefreshChips(0L);
					if (callback != null)
					{
						callback(false);
					}
				}
			}
		}

		/// <summary>
		/// Copies the prefab under the prefab's parent with zero local position and rotation and
		/// unit scale, and returns its MeshFilter.
		/// </summary>
		private MeshFilter InstantiateChip()
		{
			GameObject won = UnityEngine.Object.Instantiate(m_ChipsPrefab, m_ChipsPrefab.transform.parent);
			won.transform.localPosition = Vector3.zero;
			won.transform.localRotation = Quaternion.Euler(Vector3.zero);
			won.transform.localScale = Vector3.one;
			return won.GetComponent<MeshFilter>();
		}

		/// <summary>
		/// Sends away everything above remainingCount. Example: total 500, remaining 200 sends 300
		/// and leaves 200; remaining 600 gives -100 and remaining -1 gives 501, both returning
		/// false with no change.
		/// </summary>
		internal bool FlyChipsAway(long remainingCount, bool animate, Vector3[] targets, ChipsFlyCallback callback)
		{
			long newChips = _curTotalChipsCount - remainingCount;
			if (newChips < 0L || newChips > _curTotalChipsCount)
			{
				return false;
			}
			// The total drops before any animation, so GetTotalChipsCount already shows the
			// remainder during the flight.
			_curTotalChipsCount = remainingCount;
			_flyTargetPst = targets;
			long[] chipsValues;
			Mesh[][] chipsMeshes;
			int stackCount = _3DCtr.CalcHeapChips(newChips, out chipsValues, out chipsMeshes);
			if (animate)
			{
				_callback = callback;
				if (this._flyCor != null)
				{
					StopCoroutine(_flyCor);
				}
				_flyCor = StartCoroutine(FlyChipsRoutine(newChips));
			}
			else
			{
				RefreshChips(_curTotalChipsCount);
				if (callback != null)
				{
					callback(false);
				}
			}
			return true;
		}

		/// <summary>
		/// Deactivates each chip in one column, like HideChipColumn.
		/// </summary>
		private static void HideColumn(List<MeshFilter> column)
		{
			List<MeshFilter> list = column;
			list.ForEach(HideChip);
		}

		/// <summary>
		/// Ends a flight at any point: stops the coroutine, kills tweens where they are, destroys
		/// fly chips, redraws the pile from the current total and calls a pending callback with
		/// true once. The fly routine also ends through here.
		/// </summary>
		internal void StopFly()
		{
			if (this._flyCor != null)
			{
				StopCoroutine(_flyCor);
				_flyCor = null;
			}
			KillFlyTweens();
			DestroyFlyChips();
			RefreshChips(_curTotalChipsCount);
			if (_callback != null)
			{
				_callback(true);
				_callback = null;
			}
		}

		/// <summary>
		/// StopFly comes first so a pending flight callback fires and fly chips are gone before the
		/// total is zeroed.
		/// </summary>
		internal void Clear()
		{
			StopFly();
			_curTotalChipsCount = 0L;
			_topGoIndex = 0;
			if (m_CheckAndFoldShowText != null)
			{
				m_CheckAndFoldShowText.text = string.Empty;
			}
			// A fresh cache makes the next draw place chips anew instead of reusing old spots.
			_chipsPstLst = new List<List<Vector3>>();
			RefreshChips(0L);
		}

		/// <summary>
		/// Same steps as Clear; FlyAllChips and CollectAllChips use it when there is nothing to
		/// send.
		/// </summary>
		internal void ResetChips()
		{
			StopFly();
			_curTotalChipsCount = 0L;
			_topGoIndex = 0;
			if (this.m_CheckAndFoldShowText != null)
			{
				this.m_CheckAndFoldShowText.text = string.Empty;
			}
			_chipsPstLst = new List<List<Vector3>>();
			RefreshChips(0L);
		}

		/// <summary>
		/// Same algorithm as BuildChipStacks: columns grow or hide chips to fit meshes, positions
		/// come from the shared cache, and columns past meshes.Length are hidden.
		/// </summary>
		private void ApplyChipMeshes(Mesh[][] meshes, List<List<MeshFilter>> stacks)
		{
			if (meshes != null)
			{
				if(stacks == null){
					stacks = new List<List<MeshFilter>>();
				}
				for (int i = 0; i < meshes.Length; i++)
				{
					if (stacks.Count <= i)
					{
						stacks.Add(new List<MeshFilter>());
					}
					if (meshes[i].Length > stacks[i].Count)
					{
						for (int j = stacks[i].Count; j < meshes[i].Length; j++)
						{
							stacks[i].Add(CreateChip());
						}
					}
					else
					{
						for (int j = meshes[i].Length; j < stacks[i].Count; j++)
						{
							if (stacks[i][j] != null)
							{
								stacks[i][j].gameObject.SetActive(false);
							}
						}
					}
					if (_chipsPstLst.Count <= i)
					{
						_chipsPstLst.Add(new List<Vector3>());
					}
					else if (_chipsPstLst[i].Count > meshes[i].Length)
					{
						_chipsPstLst[i].RemoveRange(meshes[i].Length, _chipsPstLst[i].Count - meshes[i].Length);
					}
					for (int j = 0; j < meshes[i].Length; j++)
					{
						if (_chipsPstLst[i].Count <= j)
						{
							stacks[i][j].transform.localPosition = GetCollectOffset(1f) * j + m_HeapClipValue * i;
							_chipsPstLst[i].Add(stacks[i][j].transform.localPosition);
						}
						else
						{
							stacks[i][j].transform.localPosition = _chipsPstLst[i][j];
						}
						stacks[i][j].gameObject.SetActive(true);
						stacks[i][j].mesh = meshes[i][j];
						stacks[i][j].name = i + "-" + j;
					}
				}
				for (int i = meshes.Length; i < stacks.Count; i++)
				{
					HideChipColumn(stacks[i]);
				}
			}
		}

		private static void DeactivateChip(MeshFilter chip)
		{
			chip.gameObject.SetActive(false);
		}

		/// <summary>
		/// Returns the stored total, which a flight has already lowered, not what is drawn.
		/// </summary>
		internal long GetTotalChipsCount()
		{
			return _curTotalChipsCount;
		}

		/// <summary>
		/// Kill(false) stops the tween where it is without jumping to its end.
		/// </summary>
		private static void StopTween(Tweener tweener)
		{
			tweener.Kill(false);
		}

		/// <summary>
		/// Destroys each fly chip object and empties the list; pile chips are untouched.
		/// </summary>
		private void DestroyFlyChips()
		{
			if (_chipsGoForFlyLst.Count > 0)
			{
				for (int i = 0; i < _chipsGoForFlyLst.Count; i++)
				{
					for (int j = 0; j < _chipsGoForFlyLst[i].Count; j++)
					{
						UnityEngine.Object.Destroy(_chipsGoForFlyLst[i][j].gameObject);
					}
				}
				_chipsGoForFlyLst.Clear();
			}
		}

		private Tweener CreateFlyTween(GameObject target, Vector3 destination, float duration, float delay = 0f)
		{
			Ease ease = Ease.InQuad;
			Tweener tween = target.transform.DOMove(destination, duration).SetEase(ease).SetDelay(delay);
			return tween;
		}

		/// <summary>
		/// Central redraw: the UI number, when both UI references are set, and the 3D pile both
		/// follow count.
		/// </summary>
		private void RefreshChips(long count)
		{
			if (m_UIChipsText != null && m_UIChipsRootGo != null)
			{
				if (count == 0L)
				{
					m_UIChipsRootGo.SetActive(false);
				}
				else
				{
					m_UIChipsRootGo.SetActive(true);
					m_UIChipsText.text = CoinFormat.Grouped(count);
				}
			}
			Mesh[][] chipsMeshes;
			// The controller splits count into columns of meshes; its value array is kept in
			// _chipsValAry.
			int stackCount = _3DCtr.CalcHeapChips(count, out _chipsValAry, out chipsMeshes);
			if (stackCount <= 0)
			{
				List<List<MeshFilter>> chipsGoLst = _chipsGoLst;
				chipsGoLst.ForEach(HideChipColumn);
				_chipsPstLst.Clear();
				_topGoIndex = -1;
			}
			else
			{
				BuildChipStacks(chipsMeshes, _chipsGoLst);
				_topGoIndex = chipsMeshes.Length - 1;
			}
		}

		/// <summary>
		/// Kills each stored flight tween without completing it and forgets them.
		/// </summary>
		private void KillFlyTweens()
		{
			List<Tweener> flyTweenerLst = _flyTweenerLst;
			flyTweenerLst.ForEach(KillTween);
			_flyTweenerLst.Clear();
		}

		/// <summary>
		/// Returns m_CollectOffset, or when messy, with x and y each scaled by a random factor in
		/// [-messiness, messiness]; z is never changed. Example: (0.02, 0.1, 0) may become (-0.01,
		/// 0.07, 0).
		/// </summary>
		private Vector3 GetCollectOffset(float messiness = 1f)
		{
			Vector3 offset = m_CollectOffset;
			if (m_IsNeedMessy)
			{
				offset.x *= UnityEngine.Random.Range(-messiness, messiness);
				offset.y *= UnityEngine.Random.Range(-messiness, messiness);
			}
			return offset;
		}

		private static void HideChipColumn(List<MeshFilter> column)
		{
			List<MeshFilter> list = column;
			list.ForEach(HideChip);
		}

		private static void HideChip(MeshFilter chip)
		{
			chip.gameObject.SetActive(false);
		}

		private static void KillTween(Tweener tweener)
		{
			tweener.Kill(false);
		}

		/// <summary>
		/// Makes one chip from the prefab, reset to its parent's origin; BuildChipStacks then sets
		/// its place and mesh.
		/// </summary>
		private MeshFilter CreateChip()
		{
			GameObject go = UnityEngine.Object.Instantiate(m_ChipsPrefab, m_ChipsPrefab.transform.parent);
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.Euler(Vector3.zero);
			go.transform.localScale = Vector3.one;
			return go.GetComponent<MeshFilter>();
		}

		/// <summary>
		/// Returns one world point per requested target. A pile with no chip objects yields a single
		/// Vector3.zero whatever the count; a cleared pile gives every point from its base chip.
		/// </summary>
		internal Vector3[] GetStackPositions(int count)
		{
			// Nothing to place against: returns one zero point, not count points.
			if (count <= 0 || _chipsGoLst.Count <= 0 || _chipsGoLst[0].Count <= 0)
			{
				return new Vector3[1]
				{
					Vector3.zero
				};
			}
			List<Vector3> lstRtn = new List<Vector3>();
			int index = 0;
			Vector3 oldPst = Vector3.zero;
			Vector3 newPst = Vector3.zero;
			// Reads at most one point per shown column; with _topGoIndex at -1 this loop is
			// skipped.
			for (int i = Mathf.Min(count, _topGoIndex + 1), j = 0; j < i; j++)
			{
				if (_chipsGoLst[j].Count > 0)
				{
					// Uses the top shown chip of each shown column, moved by one collect offset.
					index = _chipsGoLst[j].Count - 1;
					// Index 0 is used even if inactive, so a non-empty column always yields a
					// point.
					while (index > 0 && !_chipsGoLst[j][index].gameObject.activeSelf)
					{
						index--;
					}
					oldPst = _chipsGoLst[j][index].transform.localPosition;
					// The chip is moved, its world position read, then put back, so the point is
					// one possibly jittered step above it.
					_chipsGoLst[j][index].transform.localPosition += GetCollectOffset();
					newPst = _chipsGoLst[j][index].transform.position;
					lstRtn.Add(newPst);
					_chipsGoLst[j][index].transform.localPosition = oldPst;
				}
				else
				{
					break;
				}
			}
			// Targets beyond the shown columns go where further columns would sit: the base chip
			// shifted by k times m_HeapClipValue. Example: count 3 with one shown column gives
			// column 0's top, then the base plus one and two column offsets.
			if (lstRtn.Count < count)
			{
				for (int k = lstRtn.Count; k < count; k++)
				{
					oldPst = _chipsGoLst[0][0].transform.localPosition + m_HeapClipValue * k;
					newPst = _chipsGoLst[0][0].transform.parent.InverseTransformPoint(oldPst);
					oldPst = _chipsGoLst[0][0].transform.localPosition;
					_chipsGoLst[0][0].transform.localPosition += m_HeapClipValue * k;
					newPst = _chipsGoLst[0][0].transform.position;
					lstRtn.Add(newPst);
					_chipsGoLst[0][0].transform.localPosition = oldPst;
				}
			}
			return lstRtn.ToArray();
		}

		/// <summary>
		/// Same flight as FlyChipsRoutine, which is what the flight methods start.
		/// </summary>
		private IEnumerator FlyRoutine(long count)
		{
			DestroyFlyChips();
			KillFlyTweens();
			yield return new WaitForSeconds(this._flyCacheTime);
			GameObject o = null;
			long[] chipsValues;
			Mesh[][] chipsArr;
			int maxIndex = _3DCtr.CalcHeapChips(count, out chipsValues, out chipsArr);
			BuildChipStacks(chipsArr, _chipsGoForFlyLst);
			RefreshChips(_curTotalChipsCount);
			if (_chipsGoForFlyLst.Count > 0)
			{
				Vector3 collectOffset = _chipsGoLst[0][0].transform.InverseTransformPoint(m_CollectOffset);
				float delay = 0f;
				for (int i = 0; i < _chipsGoForFlyLst.Count; i++)
				{
					delay = _flyDelay / _chipsGoForFlyLst[i].Count;
					_chipsGoForFlyLst[i].Reverse();
					for (int j = 0; j < _chipsGoForFlyLst[i].Count; j++)
					{
						o = _chipsGoForFlyLst[i][j].gameObject;
						_flyTweenerLst.Add(CreateMoveTween(o, _flyTargetPst[i], _flyTime2, delay * j));
					}
				}
				yield return new WaitForSeconds(this._flyTime2 + this._flyDelay);
			}
			if (_callback != null)
			{
				_callback(true);
				_callback = null;
			}
			StopFly();
		}

		private void StopFlyTweens()
		{
			List<Tweener> flyTweenerLst = _flyTweenerLst;
			flyTweenerLst.ForEach(KillTween);
			_flyTweenerLst.Clear();
		}

		internal void ShowChips()
		{
			base.gameObject.SetActive(true);
			if (m_UIChipsRootGo != null)
			{
				m_UIChipsRootGo.SetActive(true);
			}
			if (m_CheckAndFoldShowText != null)
			{
				m_CheckAndFoldShowText.text = string.Empty;
			}
		}

		/// <summary>
		/// A negative count is ignored with no change; zero still redraws and clears the action
		/// text.
		/// </summary>
		internal void AddChips(long count)
		{
			if (count >= 0)
			{
				_curTotalChipsCount += count;
				RefreshChips(_curTotalChipsCount);
				ShowActionText(JetType.NONE);
			}
		}

		/// <summary>
		/// Same algorithm as GetStackPositions: a point above each shown column's top chip, then
		/// base-chip points shifted by column offsets for the rest.
		/// </summary>
		internal Vector3[] GetStackTopPositions(int count)
		{
			if (count <= 0 || _chipsGoLst.Count <= 0 || _chipsGoLst[0].Count <= 0)
			{
				return new Vector3[1]
				{
					Vector3.zero
				};
			}
			List<Vector3> lstRtn = new List<Vector3>();
			int index = 0;
			Vector3 oldPst = Vector3.zero;
			Vector3 newPst = Vector3.zero;
			for (int i = Mathf.Min(count, _topGoIndex + 1), j = 0; j < i; j++)
			{
				if (_chipsGoLst[j].Count > 0)
				{
					index = _chipsGoLst[j].Count - 1;
					while (index > 0 && !_chipsGoLst[j][index].gameObject.activeSelf)
					{
						index--;
					}
					oldPst = _chipsGoLst[j][index].transform.localPosition;
					_chipsGoLst[j][index].transform.localPosition += GetCollectOffset();
					newPst = _chipsGoLst[j][index].transform.position;
					lstRtn.Add(newPst);
					_chipsGoLst[j][index].transform.localPosition = oldPst;
				}
				else
				{
					break;
				}
			}
			if (lstRtn.Count < count)
			{
				for (int k = lstRtn.Count; k < count; k++)
				{
					oldPst = _chipsGoLst[0][0].transform.localPosition + m_HeapClipValue * k;
					newPst = _chipsGoLst[0][0].transform.parent.InverseTransformPoint(oldPst);
					oldPst = _chipsGoLst[0][0].transform.localPosition;
					_chipsGoLst[0][0].transform.localPosition += m_HeapClipValue * k;
					newPst = _chipsGoLst[0][0].transform.position;
					lstRtn.Add(newPst);
					_chipsGoLst[0][0].transform.localPosition = oldPst;
				}
			}
			return lstRtn.ToArray();
		}

		/// <summary>
		/// Same as AddChips.
		/// </summary>
		internal void IncreaseChips(long count)
		{
			if (count >= 0)
			{
				_curTotalChipsCount += count;
				RefreshChips(_curTotalChipsCount);
				ShowActionText(JetType.NONE);
			}
		}
		
		/// <summary>
		/// Same steps as FlyAllChips.
		/// </summary>
		internal void CollectAllChips(bool animate, Vector3[] targets, ChipsFlyCallback callback)
		{
			if (_curTotalChipsCount <= 0L)
			{
				ShowActionText(JetType.NONE);
				ResetChips();
				if (callback != null)
				{
					callback(false);
				}
			}
			else
			{
				_flyTargetPst = targets;
				long allChipsCnt = _curTotalChipsCount;
				_curTotalChipsCount = 0L;
				if (animate)
				{
					_callback = callback;
					if (this._flyCor != null)
					{
						StopCoroutine(_flyCor);
					}
					_flyCor = StartCoroutine(FlyChipsRoutine(allChipsCnt));
				}
				else
				{
					RefreshChips(0L);
					if (callback != null)
					{
						callback(false);
					}
				}
			}
		}

		/// <summary>
		/// World position of the first chip of column 0; needs Setup and at least one chip there.
		/// </summary>
		internal Vector3 GetBasePosition()
		{
			return _chipsGoLst[0][0].gameObject.transform.position;
		}

		/// <summary>
		/// Must run before any other call: resets state, takes the controller and creates the lists
		/// the other methods use without null checks.
		/// </summary>
		internal void Setup(Point3DController controller)
		{
			_curTotalChipsCount = 0L;
			_topGoIndex = 0;
			_3DCtr = controller;
			_chipsGoLst = new List<List<MeshFilter>>();
			_chipsGoForFlyLst = new List<List<MeshFilter>>();
			_chipsPstLst = new List<List<Vector3>>();
			_flyTweenerLst = new List<Tweener>();
			if (m_CheckAndFoldShowText != null)
			{
				m_CheckAndFoldShowText.text = string.Empty;
			}
			// Column 0 starts as the MeshFilters already under this object, active ones only as
			// GetComponentsInChildren defaults, and its first entry is the base chip the position
			// getters use.
			MeshFilter[] ary = base.gameObject.GetComponentsInChildren<MeshFilter>();
			_chipsGoLst.Add(new List<MeshFilter>(ary));
		}

		/// <summary>
		/// Same as GetTotalChipsCount.
		/// </summary>
		internal long GetChipsCount()
		{
			return _curTotalChipsCount;
		}

		/// <summary>
		/// Same mapping as ShowActionText.
		/// </summary>
		private void SetActionText(JetType action)
		{
			if (m_CheckAndFoldShowText != null)
			{
				switch (action)
				{
				case JetType.MIN_BLIND:
				case JetType.BIG_BLIND:
					m_CheckAndFoldShowText.text = string.Empty;
					break;
				case JetType.CALL:
					m_CheckAndFoldShowText.text = string.Empty;
					break;
				case JetType.FOLD:
					m_CheckAndFoldShowText.text = "FOLD";
					break;
				case JetType.CHECK:
					m_CheckAndFoldShowText.text = "CHECK";
					break;
				case JetType.NONE:
				case JetType.RIASE:
				case JetType.ALLIN:
				default:
					m_CheckAndFoldShowText.text = string.Empty;
					break;
				}
			}
		}

		/// <summary>
		/// Flight of count chips: after _flyCacheTime it builds fly chips for count at the pile's
		/// cached positions, redraws the pile for the already lowered total, tweens each column to
		/// its target, waits for the last tween, then calls back with true and ends through
		/// StopFly.
		/// </summary>
		private IEnumerator FlyChipsRoutine(long count)
		{
			// Leftovers of an interrupted flight are removed first.
			DestroyFlyChips();
			KillFlyTweens();
			yield return new WaitForSeconds(this._flyCacheTime);
			long[] chipsValues;
			Mesh[][] chipsArr;
			int maxIndex = _3DCtr.CalcHeapChips(count, out chipsValues, out chipsArr);
			BuildChipStacks(chipsArr, _chipsGoForFlyLst);
			RefreshChips(_curTotalChipsCount);
			if (_chipsGoForFlyLst.Count > 0)
			{
				Vector3 collectOffset = _chipsGoLst[0][0].transform.InverseTransformPoint(m_CollectOffset);

				float delay = 0f;
				for (int i = 0; i < _chipsGoForFlyLst.Count; i++)
				{
					// Example: a column of 4 chips gives delay 0.05, so starts at 0, 0.05, 0.1 and
					// 0.15, and the last lands at 0.65, inside the 0.7 wait.
					delay = _flyDelay / _chipsGoForFlyLst[i].Count;
					// Reversing makes the highest-index chip, the last built, leave first.
					_chipsGoForFlyLst[i].Reverse();
					for (int j = 0; j < _chipsGoForFlyLst[i].Count; j++)
					{
						GameObject o = _chipsGoForFlyLst[i][j].gameObject;
						_flyTweenerLst.Add(CreateMoveTween(o, _flyTargetPst[i], _flyTime2, delay * j));
					}
				}
				// The latest start is always below _flyDelay, so this covers it plus one tween.
				yield return new WaitForSeconds(this._flyTime2 + this._flyDelay);
			}
			// Cleared here so the StopFly below does not call it a second time.
			if (_callback != null)
			{
				_callback(true);
				_callback = null;
			}
			StopFly();
		}

		/// <summary>
		/// Overwrites the total with count, without the sign check of AddChips, and shows the
		/// action's text.
		/// </summary>
		internal void SetChips(JetType action, long count)
		{
			ShowActionText(action);
			_curTotalChipsCount = count;
			RefreshChips(count);
		}

		/// <summary>
		/// Grows each column with new chips or hides the extra ones so that the column matches
		/// meshes[i], and hides the columns past meshes.Length. Positions are cached in _chipsPstLst
		/// per column, so repeated refreshes do not re-jitter chips that already exist.
		/// </summary>
		private void BuildChipStacks(Mesh[][] meshes, List<List<MeshFilter>> stacks)
		{
			if (meshes != null)
			{
				if (stacks == null){
					stacks = new List<List<MeshFilter>>();
				}
				for (int i = 0; i < meshes.Length; i++)
				{
					if (stacks.Count <= i)
					{
						stacks.Add(new List<MeshFilter>());
					}
					// Grow the column with new chips, or hide chips past its new height; hidden
					// ones keep their objects.
					if (meshes[i].Length > stacks[i].Count)
					{
						for (int j = stacks[i].Count; j < meshes[i].Length; j++)
						{
							stacks[i].Add(CreateChip());
						}
					}
					else
					{
						for (int j = meshes[i].Length; j < stacks[i].Count; j++)
						{
							if (stacks[i][j] != null)
							{
								stacks[i][j].gameObject.SetActive(false);
							}
						}
					}
					// The cache for column i is trimmed to the new height, so chips that return
					// later get fresh positions.
					if (_chipsPstLst.Count <= i)
					{
						_chipsPstLst.Add(new List<Vector3>());
					}
					else if (_chipsPstLst[i].Count > meshes[i].Length)
					{
						_chipsPstLst[i].RemoveRange(meshes[i].Length, _chipsPstLst[i].Count - meshes[i].Length);
					}
					for (int j = 0; j < meshes[i].Length; j++)
					{
						if (_chipsPstLst[i].Count <= j)
						{
							// Example: m_CollectOffset (0, 0.1, 0) without mess puts column 2 chip
							// 3 at (0, 0.3, 0) + (-0.34, 0, 0) = (-0.34, 0.3, 0).
							stacks[i][j].transform.localPosition = GetCollectOffset(1f) * j + m_HeapClipValue * i;
							_chipsPstLst[i].Add(stacks[i][j].transform.localPosition);
						}
						else
						{
							stacks[i][j].transform.localPosition = _chipsPstLst[i][j];
						}
						stacks[i][j].gameObject.SetActive(true);
						stacks[i][j].mesh = meshes[i][j];
						// Named column dash chip, such as "2-3".
						stacks[i][j].name = i + "-" + j;
					}
				}
				// Columns past this amount are hidden whole.
				for (int i = meshes.Length; i < stacks.Count; i++)
				{
					HideChipColumn(stacks[i]);
				}
			}
		}

		/// <summary>
		/// Same as DestroyFlyChips.
		/// </summary>
		private void ClearFlyChips()
		{
			if (_chipsGoForFlyLst.Count > 0)
			{
				for (int i = 0; i < _chipsGoForFlyLst.Count; i++)
				{
					for (int j = 0; j < _chipsGoForFlyLst[i].Count; j++)
					{
						UnityEngine.Object.Destroy(_chipsGoForFlyLst[i][j].gameObject);
					}
				}
				_chipsGoForFlyLst.Clear();
			}
		}

		/// <summary>
		/// Same as Setup.
		/// </summary>
		internal void Init(Point3DController controller)
		{
			_curTotalChipsCount = 0L;
			_topGoIndex = 0;
			_3DCtr = controller;
			_chipsGoLst = new List<List<MeshFilter>>();
			_chipsGoForFlyLst = new List<List<MeshFilter>>();
			_chipsPstLst = new List<List<Vector3>>();
			_flyTweenerLst = new List<Tweener>();
			if (m_CheckAndFoldShowText != null)
			{
				m_CheckAndFoldShowText.text = string.Empty;
			}
			MeshFilter[] ary = base.gameObject.GetComponentsInChildren<MeshFilter>();
			_chipsGoLst.Add(new List<MeshFilter>(ary));
		}

		/// <summary>
		/// Same as GetBasePosition.
		/// </summary>
		internal Vector3 GetChipsPosition()
		{
			return _chipsGoLst[0][0].gameObject.transform.position;
		}

		/// <summary>
		/// Same as Hide.
		/// </summary>
		internal void HideChips()
		{
			base.gameObject.SetActive(false);
			if (m_UIChipsRootGo != null)
			{
				m_UIChipsRootGo.SetActive(false);
			}
			if (m_CheckAndFoldShowText != null)
			{
				m_CheckAndFoldShowText.text = string.Empty;
			}
		}

		/// <summary>
		/// Same as GetCollectOffset.
		/// </summary>
		private Vector3 GetStackOffset(float messiness = 1f)
		{
			Vector3 offset = m_CollectOffset;
			if (m_IsNeedMessy)
			{
				offset.x *= UnityEngine.Random.Range(-messiness, messiness);
				offset.y *= UnityEngine.Random.Range(-messiness, messiness);
			}
			return offset;
		}

		/// <summary>
		/// Same steps as StopFly: a pending callback gets true even when the flight is cut short.
		/// </summary>
		internal void FinishFly(){
			if (_flyCor != null)
			{
				StopCoroutine(_flyCor);
				_flyCor = null;
			}
			KillFlyTweens();
			DestroyFlyChips();
			RefreshChips(_curTotalChipsCount);
			if (_callback != null)
			{
				_callback(true);
				_callback = null;
			}
		}

		/// <summary>
		/// Same as FlyChipsAway, including the false return when remainingCount is above the total
		/// or negative.
		/// </summary>
		internal bool SendChips(long remainingCount, bool animate, Vector3[] targets, ChipsFlyCallback callback)
		{
			long newChips = _curTotalChipsCount - remainingCount;
			if (newChips < 0L || newChips > _curTotalChipsCount)
			{
				return false;
			}
			_curTotalChipsCount = remainingCount;
			_flyTargetPst = targets;
			long[] chipsValues;
			Mesh[][] chipsMeshes;
			int stackCount = _3DCtr.CalcHeapChips(newChips, out chipsValues, out chipsMeshes);
			if (animate)
			{
				_callback = callback;
				if (this._flyCor != null)
				{
					StopCoroutine(_flyCor);
				}
				_flyCor = StartCoroutine(FlyChipsRoutine(newChips));
			}
			else
			{
				RefreshChips(_curTotalChipsCount);
				if (callback != null)
				{
					callback(false);
				}
			}
			return true;
		}

		/// <summary>
		/// Same as SetChips.
		/// </summary>
		internal void UpdateChips(JetType action, long count)
		{
			ShowActionText(action);
			_curTotalChipsCount = count;
			RefreshChips(count);
		}

		/// <summary>
		/// Only FOLD and CHECK show a word; every other action, including values outside the listed
		/// cases, clears the text. Does nothing without the text mesh.
		/// </summary>
		private void ShowActionText(JetType action)
		{
			if (m_CheckAndFoldShowText != null)
			{
				switch (action)
				{
				case JetType.MIN_BLIND:
				case JetType.BIG_BLIND:
					m_CheckAndFoldShowText.text = string.Empty;
					break;
				case JetType.CALL:
					m_CheckAndFoldShowText.text = string.Empty;
					break;
				case JetType.FOLD:
					m_CheckAndFoldShowText.text = "FOLD";
					break;
				case JetType.CHECK:
					m_CheckAndFoldShowText.text = "CHECK";
					break;
				case JetType.NONE:
				case JetType.RIASE:
				case JetType.ALLIN:
				default:
					m_CheckAndFoldShowText.text = string.Empty;
					break;
				}
			}
		}
	}
}
