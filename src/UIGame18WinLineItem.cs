/*
 * Drives one win-line marker made of a highlight box, a short-line group with top, middle and
 * bottom segments, a long-line group with left and right versions of those, and a line-count
 * label. Show_WinLine records the requested LineType and turns pieces on: Box lights the box plus
 * one short segment, and LongLine lights one long segment. Show_WinLine never turns anything off,
 * so segments from earlier calls stay lit until Clear_WinLine runs. Clear_WinLine hides every
 * piece, blanks the label and resets the status to None. GetWinLineStatus reports the last
 * recorded type.
 */
using UnityEngine;
using UnityEngine.UI;

internal sealed class UIGame18WinLineItem : MonoBehaviour
{
    /// <summary>
    /// Clear_WinLine and Show_WinLine use the box image and both roots without null checks, so
    /// these must be assigned; every segment image and the count label may be left empty.
    /// </summary>
    [SerializeField]
    private Image m_LightBoxImg;

    [Space(10)]
    [Header("Line root")]
    [SerializeField]
    private GameObject m_BigLineRoot;
    [SerializeField]
    private GameObject m_SortLineRoot;

    [Space(10)]
    [Header("Sort line")]
    [SerializeField]
    private Image m_SortLineTopImg;
    [SerializeField]
    private Image m_SortLineMidImg;
    [SerializeField]
    private Image m_SortLineBotImg;

    [Space(10)]
    [Header("Long line")]
    [SerializeField]
    private Image m_LongLineLeftTopImg;
    [SerializeField]
    private Image m_LongLineLeftMidImg;
    [SerializeField]
    private Image m_LongLineLeftBotImg;
    [SerializeField]
    private Image m_LongLineRightTopImg;
    [SerializeField]
    private Image m_LongLineRightMidImg;
    [SerializeField]
    private Image m_LongLineRightBotImg;

    [Space(10)]
    [Header("Line count")]
    [SerializeField]
    private Text m_LineCountText;

    /// <summary>
    /// None of the switches here has a case for the Max values, so those values enable a root
    /// without lighting any segment.
    /// </summary>
    internal enum SortLineType
    {
        None, 
        LeftTopMax,
        LeftTop, 
        LeftMid, 
        LeftBot, 
        LeftBotMax, 
        
        RightTopMax, 
        RightTop, 
        RightMid, 
        RightBot, 
        RightBotMax, 
    }

    internal enum LineType
    {
        None,
        Box, 
        LongLine
    }

    /// <summary>
    /// Holds the last type given to Show_WinLine, or None after Clear_WinLine; Hide_SortLine leaves
    /// it unchanged.
    /// </summary>
    private  LineType _enWinLineStatus = LineType.None;
    internal LineType GetWinLineStatus()
    {
        return _enWinLineStatus;
    }
    /// <summary>
    /// Activates the long-line root even for None, then lights in tragColor the one segment that
    /// matches tragSortLine; both Left and Right positions are handled here.
    /// </summary>
    private  void Show_LongLine(Color tragColor, SortLineType tragSortLine = SortLineType.None)
    {
        m_BigLineRoot.SetActive(true);
        switch (tragSortLine)
        {
            case SortLineType.None:
                break;
            case SortLineType.LeftTop:
                if (m_LongLineLeftTopImg != null)
                {
                    m_LongLineLeftTopImg.enabled = true;
                    m_LongLineLeftTopImg.color = tragColor;
                }
                break;
            case SortLineType.LeftMid:
                if (m_LongLineLeftMidImg != null)
                {
                    m_LongLineLeftMidImg.enabled = true;
                    m_LongLineLeftMidImg.color = tragColor;
                }
                break;
            case SortLineType.LeftBot:
                if (m_LongLineLeftBotImg != null)
                {
                    m_LongLineLeftBotImg.enabled = true;
                    m_LongLineLeftBotImg.color = tragColor;
                }
                break;
            case SortLineType.RightTop:
                if (m_LongLineRightTopImg != null)
                {
                    m_LongLineRightTopImg.enabled = true;
                    m_LongLineRightTopImg.color = tragColor;
                }
                break;
            case SortLineType.RightMid:
                if (m_LongLineRightMidImg != null)
                {
                    m_LongLineRightMidImg.enabled = true;
                    m_LongLineRightMidImg.color = tragColor;
                }
                break;
            case SortLineType.RightBot:
                if (m_LongLineRightBotImg != null)
                {
                    m_LongLineRightBotImg.enabled = true;
                    m_LongLineRightBotImg.color = tragColor;
                }
                break;
            default:
                break;
        }
    }

    // <---- 公開函式
    internal void Clear_WinLine()
    {
        // The status is reset first; the rest hides the box, both roots and every segment one by
        // one, so a later show starts from a blank item.
        _enWinLineStatus = LineType.None;
        m_LightBoxImg.enabled = false;
        m_BigLineRoot.SetActive(false);
        m_SortLineRoot.SetActive(false);
        Hide_SortLineImg();
        Hide_LongLineImg();

        if (m_LineCountText != null)
            m_LineCountText.text = string.Empty;
    }

    /// <summary>
    /// Hides only the short-line group; the box, long lines, count and recorded status stay, so
    /// GetWinLineStatus can still report Box.
    /// </summary>
    internal void Hide_SortLine()
    {
        m_SortLineRoot.SetActive(false);
        Hide_SortLineImg();
    }

    /// <summary>
    /// LineType.None records None but changes nothing on screen, so it does not clear a previous
    /// line.
    /// </summary>
    internal void Show_WinLine(Color thisColor, LineType tragLineType, SortLineType tragSortLine = SortLineType.None, int thisLineNum = -1)
    {
        _enWinLineStatus = tragLineType;
        switch (tragLineType)
        {
            case LineType.None:
                break;
            case LineType.Box:
                Show_Box(thisColor);
                // A Box is always paired with a short segment; Show_ByShort activates the short
                // root even when tragSortLine is None.
                Show_ByShort(thisColor, tragSortLine);                
                break;
            case LineType.LongLine:
                Show_LongLine(thisColor, tragSortLine);                
                break;
            default:
                break;
        }
        // A negative thisLineNum, including the default -1, keeps whatever text the label already
        // had.
        if( m_LineCountText != null && 0 <= thisLineNum )
            m_LineCountText.text = thisLineNum.ToString();
    }

    // 公開函式 ---->
    private void Show_Box(Color thisColor)
    {
        m_LightBoxImg.enabled = true;
        m_LightBoxImg.color = thisColor;
    }

    /// <summary>
    /// Only the Right positions light a short segment: Right top, mid and bot map to the top,
    /// middle and bottom images, and any Left position just activates the root.
    /// </summary>
    private void Show_ByShort(Color thisColor, SortLineType tragSortLine = SortLineType.None)
    {
        m_SortLineRoot.SetActive(true);
        switch (tragSortLine)
        {
            case SortLineType.None:
                break;
            case SortLineType.RightTop:
                if (m_SortLineTopImg != null)
                {
                    m_SortLineTopImg.enabled = true;
                    m_SortLineTopImg.color = thisColor;
                }
                break;
            case SortLineType.RightMid:
                if (m_SortLineMidImg != null)
                {
                    m_SortLineMidImg.enabled = true;
                    m_SortLineMidImg.color = thisColor;
                }
                break;
            case SortLineType.RightBot:
                if (m_SortLineBotImg != null)
                {
                    m_SortLineBotImg.enabled = true;
                    m_SortLineBotImg.color = thisColor;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Segments are disabled rather than their root deactivated, so a later show that activates the
    /// root displays only the segments it enables itself.
    /// </summary>
    private void Hide_SortLineImg()
    {
        if (m_SortLineTopImg != null)
        {
            m_SortLineTopImg.enabled = false;
        }

        if (m_SortLineMidImg != null)
        {
            m_SortLineMidImg.enabled = false;
        }

        if (m_SortLineBotImg != null)
        {
            m_SortLineBotImg.enabled = false;
        }
    }

    /// <summary>
    /// Uses the same pattern for all six long-line segments, each skipped when unassigned.
    /// </summary>
    private void Hide_LongLineImg()
    {
        if (m_LongLineLeftTopImg != null)
        {
            m_LongLineLeftTopImg.enabled = false;
        }
        if (m_LongLineLeftMidImg != null)
        {
            m_LongLineLeftMidImg.enabled = false;
        }
        if (m_LongLineLeftBotImg != null)
        {
            m_LongLineLeftBotImg.enabled = false;
        }
        if (m_LongLineRightTopImg != null)
        {
            m_LongLineRightTopImg.enabled = false;
        }
        if (m_LongLineRightMidImg != null)
        {
            m_LongLineRightMidImg.enabled = false;
        }
        if (m_LongLineRightBotImg != null)
        {
            m_LongLineRightBotImg.enabled = false;
        }
    }
}
