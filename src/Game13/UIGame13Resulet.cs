/*
 * Shows a round's result panel. SetResult fills two rows of three card-type images through
 * UIGame13Root and can show the signed win amount with a win or lose banner. ShowResult then
 * activates the panel and stops any earlier chip flights. When the win flag is set, it tweens the
 * chip transforms from the current win images to the serialized anchors with DOTween. ClearCards
 * hides the panel and everything on it. The tweeners, current win images and chip transforms are
 * the state these calls share.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game13{
public class UIGame13Resulet: MonoBehaviour
{
    [SerializeField] private Text m_MidWinValueText;
    [SerializeField] private Image[] m_MidWInImg;
    [SerializeField] private Image[] m_LeftWinImg;
    [SerializeField] private Image m_MidInfoImg;
    [SerializeField] private Image m_LeftWinValBgImgH;

    [SerializeField] private Sprite m_WinInfoSpt;
    [SerializeField] private Sprite m_LoseInfoSpt;


    [SerializeField] private Transform m_FlyChipH;
    [SerializeField] private Transform m_FlyChipV;

    /// <summary>
    /// The tweeners are kept so that ClearRes can kill a flight that is still running before a new
    /// result is shown or the panel is cleared.
    /// </summary>
    private Tweener ChipFlyHTweener;
    private Tweener ChipFlyVTweener;
    private Image CurWinImgH;
    private Image CurWinImgV;
    private Transform mFlyChipH;
    private Transform mFlyChipV;
    private bool IsWin = false;


    /// <summary>
    /// Activates the panel before calling ClearRes, so earlier flights are stopped and chips hidden
    /// before new ones start. isWinV chooses between flying a chip and keeping it hidden.
    /// </summary>
    public void ShowResult(bool isWinV)
    {
        gameObject.SetActive(true);
        ClearRes();
        if (null != CurWinImgH)
        {
            CurWinImgH.gameObject.SetActive(true);
            if (mFlyChipH)
            {
                if (isWinV)
                {
                    // The chip starts on the current win image and, after a 0.5 second delay,
                    // moves to the serialized anchor over UIGame7Config.TWEEN_CHIP_FLYTIME. MFVa
                    // hides it when it arrives.
                    mFlyChipH.transform.position = CurWinImgH.transform.position;
                    mFlyChipH.gameObject.SetActive(true);
                    ChipFlyHTweener = mFlyChipH.DOMove(m_FlyChipH.position, Obsato.UIGame7Config.TWEEN_CHIP_FLYTIME)
                                               .SetDelay(0.5f).SetEase(Ease.OutQuad).OnComplete(MFVa);
                }
                else
                {
                    mFlyChipH.gameObject.SetActive(false);
                }
            }

        }

        if (null != CurWinImgV)
        {
            CurWinImgV.gameObject.SetActive(true);
            if (mFlyChipH)
            {
                if (isWinV)
                {
                    mFlyChipV.transform.position = CurWinImgV.transform.position;
                    mFlyChipV.gameObject.SetActive(true);
                    ChipFlyVTweener = mFlyChipV.DOMove(m_FlyChipV.position, Obsato.UIGame7Config.TWEEN_CHIP_FLYTIME)
                                               .SetDelay(0.5f).SetEase(Ease.OutQuad).OnComplete(MFVb);

                }
                else
                {
                    mFlyChipV.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Completion callbacks for the two flights. Each hides only the chip whose tween finished.
    /// </summary>
    private void MFVa()
    {
        mFlyChipH.gameObject.SetActive(false);
    }
    private void MFVb()
    {
        mFlyChipV.gameObject.SetActive(false);
    }

    /// <summary>
    /// Kills each tweener and then sets it to null, so a later call does not touch a finished
    /// tween. It also hides both chips.
    /// </summary>
    private void ClearRes()
    {
        if (null != ChipFlyHTweener)
        {
            ChipFlyHTweener?.Kill();
        }

        if (null != ChipFlyVTweener)
        {
            ChipFlyVTweener?.Kill();
        }

        ChipFlyHTweener = null;
        ChipFlyVTweener = null;
        if (mFlyChipH)
        {
            mFlyChipH.gameObject.SetActive(false);
        }

        if (mFlyChipV)
        {
            mFlyChipV.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Needs exactly three points. Otherwise it logs and returns with nothing changed. Each point
    /// sets the sprite at the same index in both rows, so both image arrays need at least three
    /// entries.
    /// </summary>
    public void SetResult(bool isWinH, int[] points, long winValue, bool showResult)
    {
        if (null == points || points.Length != 3)
        {
            Debug.LogError("error in set result + " + points);
            return;
        }

        IsWin = isWinH;
        for (int i = 0, length = points.Length; i < length; i++)
        {
            m_MidWInImg[i].sprite = UIGame13Root.GetInstance().GetCardTypeSprite(points[i]);
            m_LeftWinImg[i].sprite = UIGame13Root.GetInstance().GetCardTypeSprite(points[i]);
        }

        if (showResult)
        {
            m_MidInfoImg.transform.parent.gameObject.SetActive(true);
            m_MidWinValueText.gameObject.SetActive(true);
            // The sign is added by hand and only the magnitude is formatted. For example, -1500
            // becomes "-" followed by CoinFormat.Grouped(1500).
            if (winValue < 0)
            {
                m_MidWinValueText.text = "-" + CoinFormat.Grouped(-winValue);

            }
            else
            {
                m_MidWinValueText.text = CoinFormat.Grouped(winValue);
            }

            // Sets the width to the text's preferred width so the rect fits the new string, and
            // keeps the current height.
            m_MidWinValueText.rectTransform.sizeDelta =
                new Vector2(m_MidWinValueText.preferredWidth, m_MidWinValueText.rectTransform.sizeDelta.y);
            m_MidInfoImg.sprite = isWinH ? m_WinInfoSpt : m_LoseInfoSpt;
        }
        else
        {
            // With showResult false, the banner and value are hidden, but the card sprites above
            // have already been updated.
            m_MidInfoImg.transform.parent.gameObject.SetActive(false);
            m_MidWinValueText.gameObject.SetActive(false);
        }

    }


    /// <summary>
    /// Deactivates the panel root first, then stops the flights and hides the win images and chips
    /// one by one.
    /// </summary>
    public void ClearCards()
    {
        gameObject.SetActive(false);
        ClearRes();
        if (null != CurWinImgH)
        {
            CurWinImgH.gameObject.SetActive(false);
        }
        if (null != CurWinImgV)
        {
            CurWinImgV.gameObject.SetActive(false);
        }

        if (null != mFlyChipH)
        {
            mFlyChipH.gameObject.SetActive(false);
        }

        if (null != mFlyChipV)
        {
            mFlyChipV.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Drops the references to serialized objects when the component is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        m_MidWinValueText = null;
        m_MidWInImg = null;
        m_LeftWinImg = null;
        m_MidInfoImg = null;
        m_LeftWinValBgImgH = null;
        m_WinInfoSpt = null;
        m_LoseInfoSpt = null;
        m_FlyChipH = null;
        m_FlyChipV = null;
    }
}
}
