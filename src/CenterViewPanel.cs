using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pages a ScrollRect's content so that one item stands in its centre; initPageIndex is the item
/// centred first.
/// </summary>
[RequireComponent(typeof(ScrollRect))]
public class CenterViewPanel : MonoBehaviour
{
    public int initPageIndex;

    private int mCurPageIndex = -1;

    void Start()
    {
        mCurPageIndex = initPageIndex;
    }

    /// <summary>
    /// The item in the centre, or null before the first page is set or when the page has no item.
    /// </summary>
    public RectTransform GetCenterTf()
    {
        RectTransform content = GetComponent<ScrollRect>().content;
        if (mCurPageIndex < 0 || content == null || mCurPageIndex >= content.childCount)
        {
            return null;
        }
        return content.GetChild(mCurPageIndex) as RectTransform;
    }
}
