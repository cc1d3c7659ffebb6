/*
 * Keeps a separate Scrollbar and the ScrollRect on the same object in step along one chosen axis.
 * Awake caches the ScrollRect, and Start locks scrolling to the configured axis and subscribes
 * each side to the other's change event, so moving either one moves both. InitializeToReset and
 * SetSliderValue set both to one value directly.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(ScrollRect))]
public sealed class UIGame12CustomizeSlide : MonoBehaviour
{
    public enum enScrollForwart
    {
        Horizontal,
        Vertical
    };
    /// <summary>
    /// Assigned in the inspector; the ScrollRect is fetched in Awake and is present because of
    /// RequireComponent.
    /// </summary>
    [SerializeField] UnityEngine.UI.Scrollbar m_ScrollBar = null;
    private UnityEngine.UI.ScrollRect m_ScrollRect = null; 
    [SerializeField] enScrollForwart m_enScrollForward = enScrollForwart.Vertical;
    [SerializeField] float m_StartValue = 1.0f;

    /// <summary>
    /// The scrollbar's 0..1 value is copied to the normalized position on the configured axis.
    /// </summary>
    private void mMethodScrollBar_Changed(float percent)
    {
        switch (m_enScrollForward)
        {
            case enScrollForwart.Horizontal:
                m_ScrollRect.horizontalNormalizedPosition = percent;
                break;
            case enScrollForwart.Vertical:
                m_ScrollRect.verticalNormalizedPosition = percent;
                break;
        }
    }

    /// <summary>
    /// Only the component of the normalized position for the configured axis is used.
    /// </summary>
    private void m_MethodScrollRect_Changed(Vector2 v2)
    {
        switch (m_enScrollForward)
        {
            case enScrollForwart.Horizontal:
                m_ScrollBar.value = v2.x;
                break;
            case enScrollForwart.Vertical:
                m_ScrollBar.value = v2.y;
                break;
        }
    }

    void Start()
    {
        switch (m_enScrollForward)
        {
            case enScrollForwart.Horizontal:
                m_ScrollRect.horizontal = true;
                m_ScrollRect.vertical = false;
                break;
            case enScrollForwart.Vertical:
                m_ScrollRect.horizontal = false;
                m_ScrollRect.vertical = true;
                break;
        }
        // Subscribed in Start, after Awake has cached m_ScrollRect.
        m_ScrollBar.onValueChanged.AddListener(mMethodScrollBar_Changed);
        m_ScrollRect.onValueChanged.AddListener(m_MethodScrollRect_Changed);
    }

    private void Awake()
    {
        m_ScrollRect = GetComponent<ScrollRect>();
    }

    private void OnDestroy()
    {
        m_ScrollBar = null;
        m_ScrollRect = null;
    }
    /// <summary>
    /// 设置滑动条效果程度
    /// </summary>
    /// <param name="ScrollForwardValue">请输入0或1</param>
    public void InitializeToReset(int ScrollForwardValue)
    {
        // Returns quietly before Awake or after OnDestroy, when the references are null.
        if (m_ScrollRect == null || m_ScrollBar == null)
        {
            return;
        }
        // The int parameter means only whole values reach the bar and the view; on the vertical
        // axis 1 is the top and 0 the bottom.
        m_ScrollBar.value = ScrollForwardValue;
        switch (m_enScrollForward)
        {
            case enScrollForwart.Horizontal:
                m_ScrollRect.horizontalNormalizedPosition = ScrollForwardValue;
                break;
            case enScrollForwart.Vertical:
                m_ScrollRect.verticalNormalizedPosition = ScrollForwardValue;
                break;
        }
    }

    /// <summary>
    /// Same steps as InitializeToReset.
    /// </summary>
    public void SetSliderValue(int value)
    {
        if (m_ScrollRect == null || m_ScrollBar == null)
        {
            return;
        }
        m_ScrollBar.value = value;
        switch (m_enScrollForward)
        {
            case enScrollForwart.Horizontal:
                m_ScrollRect.horizontalNormalizedPosition = value;
                break;
            case enScrollForwart.Vertical:
                m_ScrollRect.verticalNormalizedPosition = value;
                break;
        }
    }
}
