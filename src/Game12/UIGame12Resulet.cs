/*
 * Displays the outcome of a round. SetResult puts the three result sprites into the middle and
 * left image sets and, when asked, shows the middle panel with the signed, grouped amount and a
 * win or lose sprite. ShowWinResultAlt activates the object and any current win images and, when
 * isH is true, tweens fly-chip objects from a win image to the m_FlyChip targets with DOTween.
 * HideResultAlt hides everything. Both begin with Kill, so tweens started by an earlier call never
 * overlap new ones.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Game12
{
/// <summary>
/// the resulet of Game12 lottery
/// </summary>
public class UIGame12Resulet : MonoBehaviour
{

    /// <summary>
    /// the 3 item of mid resulet
    /// </summary>
    [SerializeField]
    private Text m_MidWinValueText;
    /// <summary>
    /// SetResult writes indices 0 to 2, so this array and m_LeftWinImg need at least three
    /// elements.
    /// </summary>
    [SerializeField]
    private Image[] m_MidWInImg;
    /// <summary>
    /// the 3 item of left resulet
    /// </summary>
    [SerializeField]
    private Image[] m_LeftWinImg;
    /// <summary>
    /// the mid info of resulet
    /// </summary>
    [SerializeField]
    private Image m_MidInfoImg;

    [SerializeField]
    private Image m_LeftWinValBgImgH;
    [SerializeField]
    private Sprite m_WinInfoSpt;
    [SerializeField]
    private Sprite m_LoseInfoSpt;

    [SerializeField]
    private Transform m_FlyChipH;
    [SerializeField]
    private Transform m_FlyChipV;
    /// <summary>
    /// the tween of fly chip
    /// </summary>
    private Tweener ChipFlyHTweener;
    private Tweener ChipFlyVTweener;
    /// <summary>
    /// current win image
    /// </summary>
    private Image CurWinImgH;
    private Image CurWinImgV;

    /// <summary>
    /// These are the chips that move; m_FlyChipH and m_FlyChipV are read only for their positions
    /// as tween destinations.
    /// </summary>
    private Transform mFlyChipH;
    private Transform mFlyChipV;

    private bool IsWin;
    void OnDestroy()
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
    /// <summary>
    /// set the cur resulet lottery state 
    /// </summary>
    public void SetResult(bool isWin,int[] LotteryResult,long WinValue,bool IsMid)
    {
        // Anything other than exactly three results is logged and rejected before any field or
        // image changes.
        if (LotteryResult == null || LotteryResult.Length != 3)
        {
            Debug.LogError("error in set result + " + LotteryResult);
            return;
        }
        IsWin = isWin;
        for (int i = 0; i < LotteryResult.Length; i++)
        {
            // Both the middle and left rows show the same sprite for each result id.
            m_MidWInImg[i].sprite = UIGame12Root.GetInstance().GetSpriteByConfigId(LotteryResult[i]);
            m_LeftWinImg[i].sprite = UIGame12Root.GetInstance().GetSpriteByConfigId(LotteryResult[i]);
        }
        if (IsMid)
        {
            m_MidInfoImg.transform.parent.gameObject.SetActive(true);
            m_MidWinValueText.gameObject.SetActive(true);
            // Negative amounts group the magnitude and prefix a minus sign, for example -1500
            // becomes "-" followed by the grouped form of 1500.
            if (WinValue < 0)
            {
                m_MidWinValueText.text = ("-" + CoinFormat.Grouped(-WinValue));
            }
            else
            {
                m_MidWinValueText.text = (CoinFormat.Grouped(WinValue));
            }
            // The rect width is set to the text's preferred width so it matches the new amount,
            // while the height is kept.
            m_MidWinValueText.rectTransform.sizeDelta = new Vector2(m_MidWinValueText.preferredWidth,
                m_MidWinValueText.rectTransform.sizeDelta.y);
            m_MidInfoImg.sprite = isWin ? m_WinInfoSpt : m_LoseInfoSpt;
        }
        else
        {
            m_MidInfoImg.transform.parent.gameObject.SetActive(false);
            m_MidWinValueText.gameObject.SetActive(false);
        }
    }
    private void Start () {
	}

    /// <summary>
    /// stop the chip fly tweens and hide the chips
    /// </summary>
    private void Kill()
    {
        // Killing a tweener without completing it skips its OnComplete callback, which is why the
        // chips are hidden explicitly below.
        if (ChipFlyHTweener != null)
        {
            ChipFlyHTweener.Kill();
        }

        if (ChipFlyVTweener != null)
        {
            ChipFlyVTweener.Kill();
        }
        // Dropping the references makes a later Kill a no-op for the tweens.
        ChipFlyHTweener = null;
        ChipFlyVTweener = null;

        // The Unity object truth check is also false for destroyed objects, not just null ones.
        if (mFlyChipH)
        {
            mFlyChipH.gameObject.SetActive(false);
        }

        if (mFlyChipV)
        {
            mFlyChipV.gameObject.SetActive(false);
        }
    }

    public void HideResultAlt()
    {
        gameObject.SetActive(false);
        Kill();
        if (CurWinImgH != null)
        {
            CurWinImgH.gameObject.SetActive(false);
        }
        if (CurWinImgV != null)
        {
            CurWinImgV.gameObject.SetActive(false);
        }
        if (mFlyChipH != null)
        {
            mFlyChipH.gameObject.SetActive(false);
        }
        if (mFlyChipV != null)
        {
            mFlyChipV.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// With isH true, each chip starts at its win image and, after a 0.5 second delay, moves to its
    /// target over NumberFormat.FadeOutTime with OutQuad easing, hiding itself when done; with isH
    /// false the chip is hidden instead.
    /// </summary>
    public void ShowWinResultAlt(bool isH)
    {
        gameObject.SetActive(true);
        Kill();

        if (CurWinImgH != null)
        {
            CurWinImgH.gameObject.SetActive(true);
            if (mFlyChipH)
            {
                if (isH)
                {
                    // The start position is set before activation so the chip first appears at the
                    // win image.
                    mFlyChipH.transform.position = CurWinImgH.transform.position;
                    mFlyChipH.gameObject.SetActive(true);

                    // The tweener is stored so the next show or hide can stop it mid-flight
                    // through Kill.
                    ChipFlyHTweener = mFlyChipH.DOMove(m_FlyChipH.position, NumberFormat.FadeOutTime)
                       .SetDelay(0.5f).SetEase(Ease.OutQuad).OnComplete(delegate
                       {
                           mFlyChipH.gameObject.SetActive(false);
                       });
                }
                else
                {
                    mFlyChipH.gameObject.SetActive(false);
                }
            }
        }
        if (CurWinImgV != null)
        {
            CurWinImgV.gameObject.SetActive(true);
            if (mFlyChipH)
            {
                if (isH)
                {
                    mFlyChipV.transform.position = CurWinImgV.transform.position;
                    mFlyChipV.gameObject.SetActive(true);

                    ChipFlyVTweener = mFlyChipV.DOMove(m_FlyChipV.position, NumberFormat.FadeOutTime)
                        .SetDelay(0.5f).SetEase(Ease.OutQuad).OnComplete(delegate
                        {
                            mFlyChipV.gameObject.SetActive(false);
                        });
                }
                else
                {
                    mFlyChipV.gameObject.SetActive(false);
                }
            }
        }
    }
}
}
