/*
 * Pages a ScrollRect one screen at a time with left and right buttons. Every seventh frame, Update
 * measures how many viewport-sized pages the content holds; if that number has changed, it
 * rebuilds the table of normalized scroll positions, one per page, and works out the current page
 * from the scroll position. A click, at most one per cooldown window, re-reads the current page,
 * steps it by one, clamps it to the page range and jumps the ScrollRect to that page's position.
 * When the content fits on one page, both buttons are hidden.
 */
using UnityEngine;
using UnityEngine.UI;

/*
 * 文件说明： 用于ScrollRect的翻页
 * 使用说明： 将脚本挂载上要左滑动或右滑动的滑动条上，传入要左滑动或右滑动的按钮即可
 * 
 * 策划配置： 描述
 * 场景/谁/条件/规则/结果：如“邮件/玩家/点击右滑按钮，左滑按钮/向左或向右滑动出新面板/显示当前操作的面板”
 **/

/// <summary>
/// 1、功能描述： 用于ScrollRect的翻页
/// 2、使用说明： 1、将脚本挂载上要左滑动或右滑动的滑动条上，传入要左滑动或右滑动的按钮即可
/// </summary>
public class UGUIScrollTurnBtnScp : MonoBehaviour
{
    [SerializeField]
    private ScrollRect m_ScrollRect;        // 传入滚动条
    [SerializeField]
    private Button m_LeftBtn;               // 向左滑动
    [SerializeField]
    private Button m_RightBtn;              // 向右滑动

    private RectTransform _scrollRectTF;    // 滚动条的坐标信息
    private int _pageIndex;                 // 页码的索引值 0是第一页，依次类推
    private int _pageTotal;                 // 总页数
    private float _clickColdTime = 0.1f;    // 点击冷却时间
    private float _lastClickTime;           // 上一次点击时间
    /// <summary>
    /// Holds one normalized scroll position per page. It starts with a single slot, and
    /// SetPageTotal replaces it whenever the page count changes.
    /// </summary>
    private float[] _pageValInScroll = new float[1];          // 0,0.33,0.66,1 0,0.25,0.5,0.75,1等等

    /// <summary>
    /// 每隔几帧检测总页数，只有一页时隐藏左滑动和右滑动按钮
    /// 2个面板相互切换的时候，只是使得ContentSize的值发生变化而已
    /// </summary>
    private void Update()
    {
        // Checking only every seventh frame keeps the size measurement out of most frames.
        if (Time.frameCount % 7 == 0)
        {
            int curTotal = GetTotalPage();
            // -1 means the page count is unchanged, so nothing is recomputed until the content
            // size changes.
            if (curTotal != -1)
            {
                if (curTotal == 1)
                {
                    HideBtn();
                    _pageIndex = 0;
                    _pageTotal = 1;
                }
                else
                {
                    ShowBtn();
                    SetPageTotal(curTotal);

                    CurrentPage();
                }
            }
        }
    }

    private void Start()
    {
        // Cached here because GetTotalPage divides by this viewport size, and Unity runs Start
        // before the first Update.
        _scrollRectTF = m_ScrollRect.transform.GetComponent<RectTransform>();
        m_LeftBtn.onClick.AddListener(OnLeftBtnClick);
        m_RightBtn.onClick.AddListener(OnRightBtnClick);
    }

    /// <summary>
    /// 当前在哪一页
    /// </summary>
    private void CurrentPage()
    {
        // Horizontal: the first threshold above x marks the page after the current one. With 4
        // pages the thresholds are 0, 0.333, 0.667 and 1, so x = 0.5 stops at index 2 and gives
        // page 1. If x is not below any threshold, as at x = 1, the last page is kept.
        _pageIndex = _pageTotal - 1;
        for (int index = 0; index < _pageTotal; ++index)
        {
            if (m_ScrollRect.horizontal && m_ScrollRect.normalizedPosition.x < _pageValInScroll[index])
            {
                _pageIndex = index - 1;
                if (_pageIndex < 0)
                    _pageIndex = 0;
                break;
            }
            else if (m_ScrollRect.vertical && m_ScrollRect.normalizedPosition.y > _pageValInScroll[index])
            {
                _pageIndex = index - 1;
                if (_pageIndex < 0)
                    _pageIndex = 0;
                break;
            }
        }
    }

    /// <summary>
    /// 初始化总页数
    /// </summary>
    private void SetPageTotal(int totalPage)
    {
        // At least two pages are required, because index 1 is written unconditionally below.
        if (totalPage <= 1)
            return;

        _pageTotal = totalPage;
        _pageValInScroll = new float[_pageTotal];
        _pageValInScroll[0] = 0;
        _pageValInScroll[1] = (float) 1 / (totalPage - 1);
        _pageValInScroll[_pageTotal - 1] = 1;

        for (int index = 2; index < _pageTotal - 1; ++index)
        {
            // Each step adds 1/(n-1). For n = 4 this yields 0, 0.333, 0.667 and 1.
            _pageValInScroll[index] = _pageValInScroll[index - 1] + _pageValInScroll[1];
        }
        
        if (m_ScrollRect.vertical)
        {
            for (int i = 0; i < _pageTotal; i++)
            {
                // A vertical ScrollRect has normalized y = 1 at the top, so the table is flipped
                // to keep page 0 at the top.
                _pageValInScroll[i] = 1 - _pageValInScroll[i];
            }
        }
    }

    /// <summary>
    /// 计算总页数，与当前总页数相同时返回-1
    /// </summary>
    /// <returns></returns>
    private int GetTotalPage()
    {
        int totalPage = 0;
        if (m_ScrollRect.horizontal)
        {
            // Content 1000 wide in a 400-wide viewport gives 2.5, which rounds up to 3 pages.
            float xDir = Mathf.CeilToInt(m_ScrollRect.content.sizeDelta.x / _scrollRectTF.sizeDelta.x);
            totalPage = Mathf.CeilToInt(xDir);
        }
        else if (m_ScrollRect.vertical)
        {
            float yDir = Mathf.CeilToInt(m_ScrollRect.content.sizeDelta.y / _scrollRectTF.sizeDelta.y);
            totalPage = Mathf.CeilToInt(yDir);
        }

        return totalPage == _pageTotal ? -1 : totalPage;
    }

    /// <summary>
    /// 向左、向右滚动的按钮隐藏
    /// </summary>
    private void HideBtn()
    {
        m_LeftBtn.gameObject.SetActive(false);
        m_RightBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// 向左、向右滚动的按钮显示
    /// </summary>
    private void ShowBtn()
    {
        m_LeftBtn.gameObject.SetActive(true);
        m_RightBtn.gameObject.SetActive(true);
    }

    /// <summary>
    /// 向左滑动
    /// </summary>
    private void OnLeftBtnClick()
    {
        if (!CheckStatusOfBtnColor())
            return;
        // The click time is stored as the moment the cooldown ends, so any click within 0.1 s is
        // ignored.
        _lastClickTime = Time.time + _clickColdTime;

        PageIndexSub(-1);
    }

    /// <summary>
    /// 向右滑动
    /// </summary>
    private void OnRightBtnClick()
    {
        if (!CheckStatusOfBtnColor())
            return;
        _lastClickTime = Time.time + _clickColdTime;
        PageIndexSub(1);
    }

    /// <summary>
    /// 滚动到第几页
    /// </summary>
    private void PageIndexSub(int val)
    {
        // The current page is re-read first, so a manual drag since the last click is taken into
        // account.
        CurrentPage();
        _pageIndex += val;
        // Clamping keeps the index inside the table, so stepping past the first or last page
        // leaves the position where it is.
        _pageIndex = Mathf.Clamp(_pageIndex, 0, _pageTotal - 1);

        if (m_ScrollRect.horizontal)
            m_ScrollRect.normalizedPosition = new Vector2(_pageValInScroll[_pageIndex], m_ScrollRect.normalizedPosition.y);
        else if (m_ScrollRect.vertical)
            m_ScrollRect.normalizedPosition = new Vector2(m_ScrollRect.normalizedPosition.x, _pageValInScroll[_pageIndex]);
        CurrentPage();
    }

    /// <summary>
    /// 是否可以左滑或右滑，在速度快到这样的时候，可能会出现故障，可以做一个冷却函数，确保不能太快点击
    /// </summary>
    private bool CheckStatusOfBtnColor()
    {
        return _lastClickTime < Time.time;
    }

    /// <summary>
    /// 监听事件注销
    /// </summary>
    private void OnDestroy()
    {
        m_LeftBtn.onClick.RemoveListener(OnLeftBtnClick);
        m_RightBtn.onClick.RemoveListener(OnRightBtnClick);
    }
}
