/*
 * Shows one win-line marker on the board: either a tinted highlight frame with one short
 * right-side line, or one of six long line segments, plus an optional number label. Callers pass a
 * color, a line type and a position to SetWinLine or ApplyWinLine, which record the type and hand
 * off to the frame, short-line or long-line helpers. Those helpers enable the chosen Image and
 * activate its parent root. The show path only turns things on, so images enabled earlier stay
 * visible until ResetLine or ClearLine deactivates both roots, disables every image and empties
 * the label. HideSortLines and CloseSortLines remove only the short lines, leaving the frame, the
 * long lines and the recorded type as they are.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 盤面獎圖腳本
/// </summary>
internal sealed class UIGame17WinLineItem : MonoBehaviour
{
    /// <summary>
    /// Position of a line segment. Long lines respond to LeftTop, LeftMid, LeftBot, RightTop,
    /// RightMid and RightBot, while short lines respond only to RightTop, RightMid and RightBot.
    /// None and the four Max values enable no image on either path, but the parent root is still
    /// activated.
    /// </summary>
    internal enum WinNumType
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

    /// <summary>
    /// Chooses which drawing path SetWinLine takes. None records the type and draws nothing.
    /// </summary>
    internal enum EnWinLineType
    {
        None,
        Box,//框框
        LongLine//長線段
    }

    /// <summary>
    /// Highlight frame used by the Box path. It is read without a null check, so it must be
    /// assigned in the Inspector before any show or reset call.
    /// </summary>
    [SerializeField]
    private Image m_LightBoxImg;

    /// <summary>
    /// Parents of the long-line and short-line images. The show helpers activate them and the reset
    /// methods deactivate them, with no null check.
    /// </summary>
    [Space(10)]
    [Header("Line root")]
    [SerializeField]
    private GameObject m_BigLineRoot;
    [SerializeField]
    private GameObject m_SortLineRoot;

    /// <summary>
    /// Short-line images for RightTop, RightMid and RightBot. Each is null-checked, so any of them
    /// may be left unassigned.
    /// </summary>
    [Space(10)]
    [Header("Sort line")]
    [SerializeField]
    private Image m_SortLineTopImg;
    [SerializeField]
    private Image m_SortLineMidImg;
    [SerializeField]
    private Image m_SortLineBotImg;

    /// <summary>
    /// Long-line images, one for each non-Max position from LeftTop to RightBot. Each is
    /// null-checked before use.
    /// </summary>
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

    /// <summary>
    /// Label for the line number. It is skipped whenever it is unassigned.
    /// </summary>
    [Space(10)]
    [Header("Line count")]
    [SerializeField]
    private Text m_LineCountText;

    //獎圖線種類
    private EnWinLineType _enWinLineStatus = EnWinLineType.None;

    /// <summary>
    /// Removes only the short lines by deactivating their root and also disabling each image, so
    /// activating the root later does not bring back an old segment. The frame, the long lines and
    /// the recorded type are left untouched.
    /// </summary>
    internal void HideSortLines()
    {
        m_SortLineRoot.SetActive(false);
        DisableSortLineImages();
    }


    /// <summary>
    /// Turns off each assigned short-line image and skips any that are unassigned.
    /// </summary>
    private void DisableSortLineImages()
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
    /// Turns off each of the six long-line images that is assigned.
    /// </summary>
    private void DisableLongLineImages()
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


    /// <summary>
    /// 設定獎圖線
    /// </summary>
    internal void SetWinLine(Color color, EnWinLineType enWinLineType, WinNumType enBigWinNumType = WinNumType.None, int winLineNum = -1)
    {
        // The type is recorded before anything is drawn, even for None, so GetWinLineType reports
        // it whether or not anything became visible. Nothing already enabled is switched off here.
        // For example, two Box calls with RightTop and then RightBot leave both short lines lit,
        // so call ResetLine first when only the new marker should show.
        _enWinLineStatus = enWinLineType;
        switch (enWinLineType)
        {
            case EnWinLineType.None:
                break;
            case EnWinLineType.Box:
                {
                    // Box tints the frame and then adds a short line. A position such as LeftTop
                    // shows the frame and activates the short-line root with no line inside it.
                    ShowLightBox(color);
                    ShowSortLine(color, enBigWinNumType);
                }
                break;
            case EnWinLineType.LongLine:
                {
                    ShowLongLine(color, enBigWinNumType);
                }
                break;
        }

        // A negative winLineNum, such as the default -1, leaves the label's current text as it is.
        // A value of 0 or above is written in decimal, so 7 shows as "7".
        if (m_LineCountText != null && winLineNum >= 0)
        {
            m_LineCountText.text = winLineNum.ToString();
        }
    }


    //長線段
    private void ShowLongLine(Color color, WinNumType enBigWinNumType = WinNumType.None)
    {
        // The root is activated before the position is checked, so None or a Max value still shows
        // the root with no segment enabled. The chosen image is both enabled and recolored, so a
        // reused segment takes the newest color.
        m_BigLineRoot.SetActive(true);

        switch (enBigWinNumType)
        {
            case WinNumType.None:
                break;
            case WinNumType.LeftTop:
                {
                    if (m_LongLineLeftTopImg != null)
                    {
                        m_LongLineLeftTopImg.enabled = true;
                        m_LongLineLeftTopImg.color = color;
                    }
                }
                break;
            case WinNumType.LeftMid:
                {
                    if (m_LongLineLeftMidImg != null)
                    {
                        m_LongLineLeftMidImg.enabled = true;
                        m_LongLineLeftMidImg.color = color;
                    }
                }
                break;
            case WinNumType.LeftBot:
                {
                    if (m_LongLineLeftBotImg != null)
                    {
                        m_LongLineLeftBotImg.enabled = true;
                        m_LongLineLeftBotImg.color = color;
                    }
                }
                break;
            case WinNumType.RightTop:
                {
                    if (m_LongLineRightTopImg != null)
                    {
                        m_LongLineRightTopImg.enabled = true;
                        m_LongLineRightTopImg.color = color;
                    }
                }
                break;
            case WinNumType.RightMid:
                {
                    if (m_LongLineRightMidImg != null)
                    {
                        m_LongLineRightMidImg.enabled = true;
                        m_LongLineRightMidImg.color = color;
                    }
                }
                break;
            case WinNumType.RightBot:
                {
                    if (m_LongLineRightBotImg != null)
                    {
                        m_LongLineRightBotImg.enabled = true;
                        m_LongLineRightBotImg.color = color;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Returns the item to its blank state: type None, frame hidden, both roots inactive, every
    /// line image disabled and the label emptied. The images are disabled as well as their roots
    /// because the show helpers enable only the one image asked for, and any image left enabled
    /// would reappear the next time its root is activated.
    /// </summary>
    internal void ResetLine()
    {
        _enWinLineStatus = EnWinLineType.None;
        m_LightBoxImg.enabled = false;
        m_BigLineRoot.SetActive(false);
        m_SortLineRoot.SetActive(false);

        DisableSortLineImages();
        DisableLongLineImages();

        if (m_LineCountText != null)
        {
            m_LineCountText.text = string.Empty;
        }
    }

    /// <summary>
    /// Does the same as HideSortLines: deactivates the short-line root and disables its three
    /// images.
    /// </summary>
    internal void CloseSortLines()
    {
        m_SortLineRoot.SetActive(false);
        DisableSortLineImages();
    }

    //單框框
    private void ShowSortLine(Color color, WinNumType enBigWinNumType = WinNumType.None)
    {
        // Maps RightTop, RightMid and RightBot to the top, middle and bottom images. Every other
        // value leaves the root active and empty.
        m_SortLineRoot.SetActive(true);
        switch (enBigWinNumType)
        {
            case WinNumType.RightTop:
                {
                    if (m_SortLineTopImg != null)
                    {
                        m_SortLineTopImg.enabled = true;
                        m_SortLineTopImg.color = color;
                    }
                }
                break;
            case WinNumType.RightMid:
                {
                    if (m_SortLineMidImg != null)
                    {
                        m_SortLineMidImg.enabled = true;
                        m_SortLineMidImg.color = color;
                    }
                }
                break;
            case WinNumType.RightBot: 
                {
                    if (m_SortLineBotImg != null)
                    {
                        m_SortLineBotImg.enabled = true;
                        m_SortLineBotImg.color = color;
                    }
                }break;
        }
    }

    /// <summary>
    /// Disables the six long-line images in the same way as DisableLongLineImages, which is the one
    /// the reset methods call.
    /// </summary>
    private void ClearLongLineImages()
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

    /// <summary>
    /// Returns the type last passed to SetWinLine or ApplyWinLine. It is None before any call and
    /// after a reset.
    /// </summary>
    internal EnWinLineType GetWinLineType()
    {
        return _enWinLineStatus;
    }

    /// <summary>
    /// Returns the same recorded value as GetWinLineType.
    /// </summary>
    internal EnWinLineType GetWinLineStatus()
    {
        return _enWinLineStatus;
    }

    //單框框
    private void ApplySortLine(Color color, WinNumType enBigWinNumType = WinNumType.None)
    {
        // Uses the same mapping as ShowSortLine: only the three Right positions enable an image,
        // and the root is activated for any value.
        m_SortLineRoot.SetActive(true);
        switch (enBigWinNumType)
        {
            case WinNumType.RightTop:
                {
                    if (m_SortLineTopImg != null)
                    {
                        m_SortLineTopImg.enabled = true;
                        m_SortLineTopImg.color = color;
                    }
                }
                break;
            case WinNumType.RightMid:
                {
                    if (m_SortLineMidImg != null)
                    {
                        m_SortLineMidImg.enabled = true;
                        m_SortLineMidImg.color = color;
                    }
                }
                break;
            case WinNumType.RightBot:
                {
                    if (m_SortLineBotImg != null)
                    {
                        m_SortLineBotImg.enabled = true;
                        m_SortLineBotImg.color = color;
                    }
                }
                break;
        }
    }

    //長線段
    private void ApplyLongLine(Color color, WinNumType enBigWinNumType = WinNumType.None)
    {
        // Uses the same mapping as ShowLongLine: the root is activated first, then one of the six
        // non-Max positions is enabled and tinted.
        m_BigLineRoot.SetActive(true);

        switch (enBigWinNumType)
        {
            case WinNumType.None:
                break;
            case WinNumType.LeftTop:
                {
                    if (m_LongLineLeftTopImg != null)
                    {
                        m_LongLineLeftTopImg.enabled = true;
                        m_LongLineLeftTopImg.color = color;
                    }
                }
                break;
            case WinNumType.LeftMid:
                {
                    if (m_LongLineLeftMidImg != null)
                    {
                        m_LongLineLeftMidImg.enabled = true;
                        m_LongLineLeftMidImg.color = color;
                    }
                }
                break;
            case WinNumType.LeftBot:
                {
                    if (m_LongLineLeftBotImg != null)
                    {
                        m_LongLineLeftBotImg.enabled = true;
                        m_LongLineLeftBotImg.color = color;
                    }
                }
                break;
            case WinNumType.RightTop:
                {
                    if (m_LongLineRightTopImg != null)
                    {
                        m_LongLineRightTopImg.enabled = true;
                        m_LongLineRightTopImg.color = color;
                    }
                }
                break;
            case WinNumType.RightMid:
                {
                    if (m_LongLineRightMidImg != null)
                    {
                        m_LongLineRightMidImg.enabled = true;
                        m_LongLineRightMidImg.color = color;
                    }
                }
                break;
            case WinNumType.RightBot:
                {
                    if (m_LongLineRightBotImg != null)
                    {
                        m_LongLineRightBotImg.enabled = true;
                        m_LongLineRightBotImg.color = color;
                    }
                }
                break;
        }
    }

    internal void ApplyWinLine(Color color, EnWinLineType enWinLineType, WinNumType enBigWinNumType = WinNumType.None, int winLineNum = -1)
    {
        // Follows the same steps as SetWinLine. It routes through ShowLightBox, ShowSortLine and
        // ShowLongLine, leaves earlier images lit, and updates the label only for winLineNum 0 or
        // above.
        _enWinLineStatus = enWinLineType;
        switch (enWinLineType)
        {
            case EnWinLineType.None:
                break;
            case EnWinLineType.Box:
                {
                    ShowLightBox(color);
                    ShowSortLine(color, enBigWinNumType);
                }
                break;
            case EnWinLineType.LongLine:
                {
                    ShowLongLine(color, enBigWinNumType);
                }
                break;
        }

        if (m_LineCountText != null && winLineNum >= 0)
        {
            m_LineCountText.text = winLineNum.ToString();
        }
    }

    /// <summary>
    /// Enables and tints the frame. The color is set on every call, so the last Box call decides
    /// the frame color.
    /// </summary>
    private void ShowLightBox(Color color)
    {
        m_LightBoxImg.enabled = true;
        m_LightBoxImg.color = color;
    }

    /// <summary>
    /// Has the same effect as ShowLightBox: the frame is enabled and recolored.
    /// </summary>
    private void ApplyLightBox(Color color)
    {
        m_LightBoxImg.enabled = true;
        m_LightBoxImg.color = color;
    }

    /// <summary>
    /// Disables the three short-line images in the same way as DisableSortLineImages.
    /// </summary>
    private void ClearSortLineImages()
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
    /// Performs the same steps as ResetLine, in the same order, leaving type None, both roots
    /// inactive, all images off and the label empty.
    /// </summary>
    internal void ClearLine()
    {
        _enWinLineStatus = EnWinLineType.None;
        m_LightBoxImg.enabled = false;
        m_BigLineRoot.SetActive(false);
        m_SortLineRoot.SetActive(false);

        DisableSortLineImages();
        DisableLongLineImages();

        if (m_LineCountText != null)
        {
            m_LineCountText.text = string.Empty;
        }
    }
}
