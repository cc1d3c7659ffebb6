/* 
 * 文件说明： 文字自适应背景
 * 使用说明： 将脚本挂载上具有背景的文字上，选择好适应模式，设置好边框偏移值，即可满足文字背景的适应效果
 * 
 * 策划配置： 描述
 * 场景/谁/条件/规则/结果：如 ，“小二：你的气泡框要根据文字的长度自适应”
 **/

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 1、功能描述： 文字自适应背景
/// 2、使用说明： 1、将脚本挂载上具有背景的文字上，选择好适应模式，设置好边框偏移值，即可满足文字背景的适应效果
/// </summary>
[AddComponentMenu("UI/背景根据字体自适应",777)]
[RequireComponent(typeof(Text), typeof(RectTransform))]
public class UGUITextAdaptBkg : MonoBehaviour
{
    /// <summary>
    /// 自适应模式
    /// </summary>
    private enum AdaptType
    {
        /// <summary>
        /// Horizontal keeps a fixed height and lets the width grow. Vertical keeps a fixed width
        /// and lets the height grow.
        /// </summary>
        Horizontal = 0,                 //横向
        Vertical = 1,                   //竖向
    }

    [SerializeField]
    [Tooltip("文字框横向/竖向扩张")]
    private AdaptType m_CurExpanDirectionType = AdaptType.Horizontal;

    [SerializeField]
    [Tooltip("最小的文字框宽度")]
    private float m_MinTextWidthSize = 80;             //最小的文字框宽度

    [SerializeField]
    [Tooltip("最小的文字框高度")]
    private float m_MinTextHeightSize = 24;            //最小的文字框高度

    [SerializeField]
    [Tooltip("最小的文字背景宽度")]
    private float m_MinBkgWidthSize = 100;             //最小的文字背景宽度

    [SerializeField]
    [Tooltip("最小的文字背景宽度")]
    private float m_MinBkgHeightSize = 24;          //最小的文字背景高度

    [SerializeField]
    [Tooltip("监控宽度变化的时间间隔")]
    [Range(0, 1)]
    private float m_MonitorTime = 0.5f;         //监控宽度变化的时间间隔

    [SerializeField]
    private RectTransform m_bkgRectTf;

    private Text m_CurText;                    //当前的Text
    private RectTransform m_CurRectTf;
    private float m_CurTime;                   //计时器
    /// <summary>
    /// Set once in Start as minimum background size minus minimum text size. With the defaults this
    /// is 100 - 80 = 20 for horizontal and 24 - 24 = 0 for vertical. Changing the minimums later
    /// does not update it.
    /// </summary>
    private float m_BkgOffsetValue;            //背景宽高为文本宽高偏移的值


    private void Awake()
    {
        m_CurText = GetComponent<Text>();
        m_CurRectTf = GetComponent<RectTransform>();
    }

    private void Start()
    {
        // Starting the timer at the current time makes the first size check run on the first
        // FixedUpdate after real time advances.
        m_CurTime = Time.realtimeSinceStartup;

        switch (m_CurExpanDirectionType)
        {
            case AdaptType.Horizontal:
                m_BkgOffsetValue = m_MinBkgWidthSize - m_MinTextWidthSize;
                break;
            case AdaptType.Vertical:
                m_BkgOffsetValue = m_MinBkgHeightSize - m_MinTextHeightSize;
                break;
        }
    }

    private void FixedUpdate()
    {
        // The check uses real time since startup, so it runs every m_MonitorTime seconds
        // regardless of the time scale, even though it sits in FixedUpdate.
        if (m_CurTime < Time.realtimeSinceStartup)
        {
            m_CurTime = Time.realtimeSinceStartup + m_MonitorTime;
            switch (m_CurExpanDirectionType)
            {
                case AdaptType.Horizontal:
                    float tempWidth = m_CurText.preferredWidth;
                    // When the preferred width is within 0.0375 of the current width, nothing is
                    // resized. This stops repeated resizing once the sizes have settled.
                    if (Mathf.Abs(tempWidth - m_CurText.rectTransform.sizeDelta.x) <= 0.0375f)
                        return;
                    // Short text snaps both the text and the background to their minimum sizes.
                    if (tempWidth <= m_MinTextWidthSize)
                    {
                        m_CurText.rectTransform.sizeDelta = new Vector2(m_MinTextWidthSize, m_MinTextHeightSize);
                        m_bkgRectTf.sizeDelta = new Vector2(m_MinBkgWidthSize, m_MinBkgHeightSize);
                    }
                    else
                    {
                        // With the defaults, a preferred width of 150 gives a 150x24 text box and
                        // a 170x24 background. m_bkgRectTf must be assigned in the Inspector.
                        m_CurText.rectTransform.sizeDelta = new Vector2(tempWidth, m_MinTextHeightSize);
                        m_bkgRectTf.sizeDelta = new Vector2(tempWidth + m_BkgOffsetValue, m_MinBkgHeightSize);
                    }
                    break;
                case AdaptType.Vertical:
                    float tempHeight = m_CurText.preferredHeight;
                    if (Mathf.Abs(tempHeight - m_CurText.rectTransform.sizeDelta.y) <= 0.0375f)
                        return;
                    if (tempHeight <= m_MinTextHeightSize)
                    {
                        m_CurText.rectTransform.sizeDelta = new Vector2(m_MinTextWidthSize, m_MinTextHeightSize);
                        m_bkgRectTf.sizeDelta = new Vector2(m_MinBkgWidthSize, m_MinBkgHeightSize);
                    }
                    else
                    {
                        // With the defaults, a preferred height of 60 gives an 80x60 text box and
                        // a 100x60 background, because the vertical offset is 0.
                        m_CurText.rectTransform.sizeDelta = new Vector2(m_MinTextWidthSize, tempHeight);
                        m_bkgRectTf.sizeDelta = new Vector2(m_MinBkgWidthSize, tempHeight + m_BkgOffsetValue);
                    }
                    break;
            }
        }
    }
}
