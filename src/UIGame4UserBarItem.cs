/*
 * A single button of the user bar that keeps its own selected flag and recolors its mark image,
 * button image and text between a highlight color and opaque white. UIGame4UserBar drives it
 * through MarkSelected, Unhighlight, IsSelected and PlayPressAnimation.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 用户操作条Item
/// </summary>

public class UIGame4UserBarItem : MonoBehaviour 
{
    [SerializeField]
    private Image mButtonImage;
    [SerializeField]
    private Text mButtonText;
    [SerializeField]
    private Image mMarkImage;
    [SerializeField]
    private Animator mAnimator;

    /// <summary>
    /// Set only by MarkSelected and Unhighlight; UIGame4UserBar reads it through IsSelected to
    /// decide whether a click turns the item off.
    /// </summary>
    private bool mIsSelected;

    private void Start()
    {

    }

    /// <summary>
    /// 播放动画
    /// </summary>
    public void PlayPressAnimation()
    {
        if(mAnimator != null)
        {
            // Restarts the ui_quan state on layer 0 at normalized time 0, so repeated clicks
            // replay it from the start.
            mAnimator.Play("ui_quan",0,0);   
        }
    }

    /// <summary>
    /// 鼠标 or 手指按下 高亮
    /// </summary>
    public void MarkSelected()
    {
        mIsSelected = true;

        // Each part is null-checked, so an item missing an image or text still records the flag.
        if(mMarkImage != null)
        {
            mMarkImage.color = new Color(253.0f/255.0f,222.0f/255.0f,15.0f/255.0f,255.0f/255.0f);
        }

        if(mButtonImage != null)
        {
            mButtonImage.color = new Color(253.0f/255.0f,222.0f/255.0f,15.0f/255.0f,255.0f/255.0f);
        }

        if(mButtonText != null)
        {
            mButtonText.color = new Color(253.0f/255.0f,222.0f/255.0f,15.0f/255.0f,255.0f/255.0f);
        }
    }

    private void OnEnable()
    {

    }

    private void OnDisable()
    {

    }

    private void OnDestroy()
    {
        mButtonImage = null;
        mButtonText = null;
        mMarkImage = null;
        mAnimator = null;
    }

    /// <summary>
    /// 取消选择
    /// </summary>
    public void Unhighlight()
    {
        mIsSelected = false;

        if (mMarkImage != null)
        {
            // Components of 1 give opaque white.
            mMarkImage.color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
        }

        if (mButtonImage != null)
        {
            mButtonImage.color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
        }

        if (mButtonText != null)
        {
            mButtonText.color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
        }
    }

    public bool IsSelected()
    {
        return mIsSelected;
    }
}
