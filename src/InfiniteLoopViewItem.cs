/*
 * Acts as one carousel cell. It turns Unity pointer events into calls on its InfiniteLoopView,
 * stores the index, group and percentage the view assigns, and applies the position, scale and
 * draw order the view computes. Drags and clicks are told apart by _fStartDragTime, which is set
 * on begin drag and reset to -1 on end drag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

internal sealed class InfiniteLoopViewItem : MonoBehaviour,IEndDragHandler, IPointerClickHandler , IBeginDragHandler , IDragHandler
{
    [SerializeField]
    private RectTransform m_NewImageRT;
    [SerializeField]
    private float m_NewOnOneLineTextY = 0f;
    [SerializeField]
    private float m_NewOnTwoLineTextY = -36f;
    // 这个主要是判断是否是两行文本的，如果是两行，那么new标记应该搁置在右边，否则左上方，如果为null,就动态获得
    [SerializeField]
    private Text m_SecondText;
    
    /// <summary>
    /// -1 means no drag is recorded; drags lasting up to 0.05 seconds are treated like taps.
    /// </summary>
    private float _fStartDragTime = -1f;
    private float _TOTAL_DRAG_VALID_TIME_ = 0.05f;

    private InfiniteLoopView _infiniteLoopView;

    [SerializeField]
    private GameObject[] m_OnlySelectShowGo = null;
    [SerializeField]
    private GameObject[] m_OnlySelectHideGo = null;

    /// <summary>
    /// Position in the view's item list, set by the view's Init.
    /// </summary>
    internal int chIndex { get; set; }

    /// <summary>
    /// Group number along the slider axis, assigned from position by the view's ordering.
    /// </summary>
    internal int yIndex { get; set; }

    /// <summary>
    /// Main-axis percentage offset given by the view; items of one group share it.
    /// </summary>
    internal float velocityX { get; set; }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Only a drag longer than the threshold notifies the view; shorter ones leave it
        // untouched.
        if((Time.time - _fStartDragTime) > _TOTAL_DRAG_VALID_TIME_)
        {
            if(_infiniteLoopView != null)
            {
                _infiniteLoopView.OnDragLoopView();
            }
        }

        _fStartDragTime = -1f;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // A click is dropped while a recorded drag started more than 0.05 seconds ago; taps and
        // short drags select the item.
        if(_fStartDragTime != -1f && (Time.time - _fStartDragTime) > _TOTAL_DRAG_VALID_TIME_)
        {
            return;
        }
        
        _infiniteLoopView.OnDragItem(this);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if(_infiniteLoopView != null)
        {
            _infiniteLoopView.DragLoopView(eventData.delta);
        }
    }

    /// <summary>
    /// True shows m_OnlySelectShowGo and hides m_OnlySelectHideGo, and false does the reverse; null
    /// arrays and null entries are skipped.
    /// </summary>
    internal void SetStatus(bool bShow)
    {
        if(m_OnlySelectShowGo != null)
        {
            for(int i = 0; i < m_OnlySelectShowGo.Length; ++i)
            {
                if(m_OnlySelectShowGo[i] != null)
                {
                    m_OnlySelectShowGo[i].gameObject.SetActive(bShow);
                }
            }
        }

        if(m_OnlySelectHideGo != null)
        {
            for(int i = 0; i < m_OnlySelectHideGo.Length; ++i)
            {
                if(m_OnlySelectHideGo[i] != null)
                {
                    m_OnlySelectHideGo[i].gameObject.SetActive(!bShow);
                }
            }
        }
    }

    internal void InitNew(bool bShow)
    {
        if (m_NewImageRT)
        {
            try
            {
                if (bShow)
                {
                    Vector2 vec = m_NewImageRT.anchoredPosition;
                    // The text that is found is cached in m_SecondText. The badge uses the
                    // one-line height only when a text exists and is empty or disabled; otherwise,
                    // including when no text is found, it uses the two-line height.
                    if (m_SecondText == null)
                    {
                        m_SecondText = m_NewImageRT.GetComponentInParent<Text>();
                    }
                    
                    if (m_SecondText != null && (string.IsNullOrEmpty(m_SecondText.text) || !m_SecondText.enabled))
                    {
                        vec.y = m_NewOnOneLineTextY;
                    }
                    else
                    {
                        vec.y = m_NewOnTwoLineTextY;
                    }
                    m_NewImageRT.anchoredPosition = vec;
                    m_NewImageRT.gameObject.SetActive(true);
                }
                else
                {
                    m_NewImageRT.gameObject.SetActive(false);
                }
            }
            catch (System.Exception e)
            {
                Debug.LogError("error at init loop view item : " + this.name + " " + e.Message);
            }
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        _fStartDragTime = Time.time;
    }

    internal void setLocalStatus(float x, float y, float fScale, float nSortingOrder, int total)
    {
        // z truncates toward zero: sorting 0.5 with 6 items gives 3. The same value is used as
        // both local z and sibling index, and later siblings draw over earlier ones in uGUI.
        int z = (int)(nSortingOrder * total);
        this.transform.localPosition = new Vector3(x, y, (float)z);

        this.transform.localScale = new Vector3(fScale, fScale, fScale);

        this.transform.SetSiblingIndex(z);
    }

    internal void SetLoopView(InfiniteLoopView item)
    {
        _infiniteLoopView = item;
    }
}
