/*
 * Lays items out as a looping carousel with several items per row or column. Items are split into
 * groups of m_iConstraintCount consecutive children. Every item in a group shares one main-axis
 * percentage (velocityX) and takes a fixed cross-axis slot chosen by its index modulo the group
 * size. Init builds the slots and percentages, OnHorizontalMapping turns them into positions, and
 * OnListOrdering numbers the groups by position into yIndex, which button clicks and OnDragItem
 * then compare. With a group size of 1, or too few children, the overrides defer to the base
 * carousel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

internal sealed class InfiniteLoopViewForMultiline : InfiniteLoopView
{
	/// <summary>
	/// Init raises values below 1 to 1, and drops the value to 1 when there are no more children
	/// than one group holds.
	/// </summary>
	[SerializeField]
	private int m_iConstraintCount = 1;//每行或者列显示数量

	/// <summary>
	/// True only when there are more than two groups' worth of children; set by _CalcCanDrag and
	/// used to gate drags and OnDragItem.
	/// </summary>
	private bool _bCanDrag = true;

	/// <summary>
	/// When set and dragging is possible, clicking an item opens it at once instead of moving the
	/// carousel to it.
	/// </summary>
	[SerializeField]
	private bool m_bIsClickForOpen = false;

    /// <summary>
    /// Cross-axis coordinate for each slot in a group, built on the first multi-row Init, sorted
    /// largest first and read by GetYAxisValueByIndex.
    /// </summary>
    private float[] _fYAxisValueForPerGroup = null;

    /// <summary>
    /// Reversed ordering, so Array.Sort puts larger values first.
    /// </summary>
    private static int _CompareValue(float a, float b)
    {
        if(a > b)
        {
            return -1;
        }
        else if(a == b)
        {
            return 0;
        }
        else
        {
            return 1;
        }
    }

    /// <summary>
    /// Items in a group are consecutive children, so the remainder picks the slot: with 3 per
    /// group, item 7 takes slot 1.
    /// </summary>
    private float GetYAxisValueByIndex(int index)
    {
        return _fYAxisValueForPerGroup[index % m_iConstraintCount];
    }

    protected override void OnClickRight()
    {
        if (!_bCanChangeItemStatus)
        {
            return;
        }

        int nIndex = _GetTargetByDragDir(1);

        if (nIndex == -1)
        {
            return;
        }
        
        OnDragItem(m_ItemLst[nIndex]);
    }

    internal override void Init()
    {
        if(m_iConstraintCount <= 1)
        {
            m_iConstraintCount = 1;
        }

        _CalcCanDrag();

        if(m_iConstraintCount == 1)
        {
            base.Init();
            return;
        }

        // There are no more children than one group holds, so this runs as a single line with a
        // flat curve keyed to scale 1 at both ends.
        if(this.transform.childCount <= m_iConstraintCount)
        {
            m_iConstraintCount = 1;

            m_ScaleCurve = new AnimationCurve();
            m_ScaleCurve.AddKey(0, 1);
            m_ScaleCurve.AddKey(1, 1);

            base.Init();
            return;
        }

        // Slots are spread around the fixed cross-axis value in steps of half a cell. With 3 per
        // group on a 300-high horizontal panel, spaceSize is 50 and the slots are the fixed value,
        // +50 and -50, which sort to fixed+50, fixed, fixed-50. With 2 per group the slots are
        // ±75.
        if (_fYAxisValueForPerGroup == null)
        {
            float spaceSize = 0;
            float fMinOrMaxValue = 0;

            _fYAxisValueForPerGroup = new float[m_iConstraintCount];

            Vector2 vPanelSize = this.GetComponent<RectTransform>().sizeDelta;

            if(m_enSliderFace == SliderFace.Horizontal)
            {
                spaceSize = vPanelSize.y / m_iConstraintCount / 2;
                fMinOrMaxValue = m_fYFixedValue;
            }
            else
            {
                // Uses the panel width in this branch.
                spaceSize = vPanelSize.x / m_iConstraintCount / 2;
                fMinOrMaxValue = m_fXFixedValue;
            }

            int i = 1;
            int iCount = m_iConstraintCount / 2;

            int valIndex = -1;
            if(m_iConstraintCount % 2 != 0)
            {
                valIndex = 0;
                _fYAxisValueForPerGroup[0] = fMinOrMaxValue;
            }

            for ( ; i <= iCount; ++i)
            {
                _fYAxisValueForPerGroup[++valIndex] = fMinOrMaxValue + spaceSize * i; 
                _fYAxisValueForPerGroup[++valIndex] = fMinOrMaxValue - spaceSize * i; 
            }

            Array.Sort(_fYAxisValueForPerGroup, _CompareValue);

        }

        m_ItemLst.Clear();
        m_ItemLst.AddRange(this.GetComponentsInChildren<InfiniteLoopViewItem>());

        if(m_ItemLst.Count > 0)
        {
            doInitItemByFunctionDesign();
        }

        int count = m_ItemLst.Count;

        if (count <= 0)
        {
            return;
        }

        // An odd item count is padded by one before the step and centre index are derived;
        // m_ItemLst itself keeps its real count.
        if(m_iConstraintCount > 1 && count % 2 != 0)
        {
            count += 1;    // 偶数的话会出现二个居中的位置
        }

        // Step between neighbouring percentages, 1/count rounded to four decimals: 6 items give
        // 0.1667.
        _fFactor = Mathf.RoundToInt((1f / count) * 10000f) * 0.0001f;

		_iCurIndex = count / 2;

		if(count % 2 == 0)
        {
			_iCurIndex  = count / 2 - 1;
		}

		// Walking backwards, the last item gets offset 0. With 6 items _iCurIndex is 2, so items 5
		// down to 0 get 0.3334, 0.1667, 0, -0.1667, -0.3334, -0.5001.
		int _offsetIndex = 0;
		
		for (int i = m_ItemLst.Count - 1; i >= 0; i--)
		{
			m_ItemLst[i].chIndex = i;
			m_ItemLst[i].velocityX = _fFactor * (_iCurIndex - _offsetIndex);
			m_ItemLst[i].SetStatus(false);
			m_ItemLst[i].SetLoopView(this);
			_offsetIndex++;
		}

        // Each group then copies the percentage of its first item: with 2 per group the six items
        // above become -0.5001, -0.5001, -0.1667, -0.1667, 0.1667, 0.1667.
        if(m_iConstraintCount > 0)
        {
            for (int i = 0; i < m_ItemLst.Count; i += m_iConstraintCount) 
            {
                for (int j = 0; j < m_iConstraintCount; j++)
                {
                    if(i + j >= m_ItemLst.Count)
                    {
                        break;
                    }
                    // 根据最终效果，所有在同一行或者列的item，其横向百分比为0时状态相同
                    m_ItemLst[i + j].velocityX = m_ItemLst[i].velocityX;
                }
            }
        }

        m_iStartIndex = Mathf.Clamp(m_iStartIndex, 0, m_ItemLst.Count - 1);

        m_ItemSortedLst = new List<InfiniteLoopViewItem>(m_ItemLst.ToArray());

        // The loop is one interval long per group: 6 padded items, 2 per group and a 200 interval
        // give 600.
        if(m_enSliderFace == SliderFace.Horizontal)
        {
			_fTotalHorizontalWIdth = (m_fXIntervalWidth * count) / m_iConstraintCount;
        }
        else
        {
            _fTotalHorizontalWIdth = (m_fYIntervalWidth * count) / m_iConstraintCount;
        }

		_curItem = m_ItemLst[m_iStartIndex];
		// Chosen so the start item's velocityX plus this value equals 0.5; start index 0 in the
		// example above gives 1.0001.
		m_fCurHorizontalValue = 0.5f - _curItem.velocityX;

		OnSetHorizontalValue(0f, m_fCurHorizontalValue);

        // 少于等于一排时隐藏按钮
		if (m_ItemLst.Count <= m_iConstraintCount) 
        {
            if(m_LeftButton != null)
            {
			    m_LeftButton.gameObject.SetActive(false);
            }

            if(m_RightButton != null)
            {
			    m_RightButton.gameObject.SetActive(false);
            }
		}
        else
        {
            // Buttons are already null here when _CalcCanDrag turned dragging off, so no listeners
            // are added in that case.
            if(m_LeftButton != null)
            {
                m_LeftButton.onClick.AddListener(() => { OnClickLeft(); });
            }

            if(m_RightButton != null)
            {
                m_RightButton.onClick.AddListener(() => { OnClickRight(); });
            }
        }

        // Ordering reads the items' current local positions, so it runs last, after
        // OnSetHorizontalValue.
        OnListOrdering();
    }

    internal override void OnHorizontalMapping(float fScaleFactor)
    {
        if (m_iConstraintCount == 1)
        {
            base.OnHorizontalMapping(fScaleFactor);
            return;
        }

        // Scale and sorting depend only on velocityX, so a whole group shares them. The main-axis
        // value goes to x on a horizontal slider and to y on a vertical one, with the slot value
        // on the other axis.
        for (int i = 0; i < m_ItemLst.Count; ++i)
        {
            // 根据最终效果，所有在同一行或者列的item，其横向百分比为0时状态相同
            float velX = GetHorizontalValue(fScaleFactor, m_ItemLst[i].velocityX);
            float velY = GetYAxisValueByIndex(i);

            float fScale = GetLocalScaleValue(fScaleFactor, m_ItemLst[i].velocityX);
            float fSorting = Get_Local_z_value(fScaleFactor, m_ItemLst[i].velocityX);

            if(m_enSliderFace == SliderFace.Horizontal)
            {
                m_ItemLst[i].setLocalStatus(velX, velY, fScale, fSorting, m_ItemLst.Count);
            }
            else
            {
                m_ItemLst[i].setLocalStatus(velY, velX, fScale, fSorting, m_ItemLst.Count);
            }
        }
    }

    private void _CalcCanDrag()
    {
        // Example: 3 per group needs at least 7 children. When dragging is off, the buttons are
        // hidden and their references cleared, so the rest of Init treats them as absent.
        _bCanDrag = m_iConstraintCount * 2 < this.transform.childCount;

        if(!_bCanDrag)
        {
            if(m_LeftButton != null)
            {
                m_LeftButton.gameObject.SetActive(false);
            }

            if(m_RightButton != null)
            {
                m_RightButton.gameObject.SetActive(false);
            }

            m_LeftButton = null;
            m_RightButton = null;
        }
    }

    internal override void OnDragLoopView()
    {
        if(_bCanDrag)
        {
            base.OnDragLoopView();
        }
    }

    internal override void DragLoopView(Vector2 vec)
    {
        if(_bCanDrag)
        {
            base.DragLoopView(vec);
        }
    }

    protected override int _CompareItemValue(InfiniteLoopViewItem a, InfiniteLoopViewItem b)
    {
        if(m_iConstraintCount == 1)
        {
            return base._CompareItemValue(a, b);
        }
        else
        {
            return base._CompareItemValue(a, b) * 2;
        }
    }

    protected override void OnClickLeft()
    {
        if (!_bCanChangeItemStatus)
        {
            return;
        }

        int nIndex = _GetTargetByDragDir();

        if (nIndex == -1)
        {
            return;
        }
        
        OnDragItem(m_ItemLst[nIndex]);
    }

    /// <summary>
    /// Steps through m_ItemLst from the current item in direction nDir (-1 left, 1 right), wrapping
    /// at both ends, until it reaches an item with a different yIndex, that is, another group. It
    /// gives up with -1 when a step lands back on the current item's chIndex. It relies on chIndex
    /// equalling the item's position in m_ItemLst, as Init sets it.
    /// </summary>
    private int _GetTargetByDragDir(int nDir = -1)
    {
        int nTmpIndex = _curItem.chIndex + nDir;
        
        while (true)
        {
            // 过界判断
            if (nTmpIndex < 0)
            {
                nTmpIndex = m_ItemLst.Count - 1;
            }
                
            if (nTmpIndex >= m_ItemLst.Count)
            {
                nTmpIndex = 0;
            }

            if(m_ItemLst[nTmpIndex].yIndex != _curItem.yIndex)
            {
                break;
            }
            
            // 继续往前或者往后寻求不在同一行或者列item
            nTmpIndex = nTmpIndex + nDir;

            if (nTmpIndex == _curItem.chIndex)
            {
                nTmpIndex = -1;
                break;
            }
        }
        // nTmpIndex 即将被点击的选项索引

        return nTmpIndex;
    }

    /// <summary>
    /// Uses exact float comparison, so two items count as one group only when their main-axis
    /// coordinates are identical.
    /// </summary>
    private int _CompareItemPosition(InfiniteLoopViewItem a, InfiniteLoopViewItem b)
    {
        if(m_enSliderFace == SliderFace.Horizontal)
        {
            return (a.transform.localPosition).x.CompareTo((b.transform.localPosition).x);
        }

        return (a.transform.localPosition).y.CompareTo((b.transform.localPosition).y);
    }

    protected override void OnListOrdering()
    {
        if(m_iConstraintCount == 1)
        {
            base.OnListOrdering();
            return;
        }
        
        // Sorts by main-axis coordinate, then counts the distinct coordinates: positions -200,
        // -200, 0, 0, 200, 200 give yIndex 0, 0, 1, 1, 2, 2.
        if(m_enSliderFace == SliderFace.Horizontal)
        {
            m_ItemSortedLst.Sort((a, b) => {return ((a.transform.localPosition).x).CompareTo((b.transform.localPosition).x);});
        }
        else
        {
            m_ItemSortedLst.Sort((a, b) => {return ((a.transform.localPosition).y).CompareTo((b.transform.localPosition).y);});
        }
        
        int sortedIndex = 0;
        for(int i = 0; i < m_ItemSortedLst.Count; ++i)
        {
            if(i > 0 && _CompareItemPosition(m_ItemSortedLst[i], m_ItemSortedLst[i - 1]) != 0)
            {
                ++sortedIndex;
            }

            m_ItemSortedLst[i].yIndex = sortedIndex;
        }
    }

    /// <summary>
    /// Without dragging, or with m_bIsClickForOpen, a click opens the item directly and clears the
    /// tween flag. Otherwise, clicking an item in the current group opens it only when no tween is
    /// running, and an item in any other group is passed to the base class.
    /// </summary>
    internal override void OnDragItem(InfiniteLoopViewItem item)
    {
        if(!_bCanDrag)
        {
            m_bIsTweenNow = false;
            OnViewItemCloth(item.gameObject.name);
        }
        else
        {
            if(m_bIsClickForOpen)
            {
                m_bIsTweenNow = false;
                OnViewItemCloth(item.gameObject.name);
            }
            else
            {
                if (!_bCanChangeItemStatus)
                {
                    return;
                }

				if (_curItem.yIndex == item.yIndex)
				{
					if (!m_bIsTweenNow)
					{
                        OnViewItemCloth(item.gameObject.name);
					}

					return;
				}

				base.OnDragItem (item);
            }
        }
    }
}
