/*
 * Runs a countdown ring. RefreshCutdown takes the remaining and total time in milliseconds and
 * back-dates a start time so the image fill equals the elapsed share. Update then advances the
 * fill from real time and recolors it, and once the total has passed it hides the image and
 * itself. CloseCutdown stops the countdown early by deactivating the object, which halts Update.
 */
using UnityEngine;
using UnityEngine.UI;




public class UIGame4PlayerTimeCutdown : MonoBehaviour
{

    [SerializeField]
    private Image mCutTimeImage2;
    private float mStartChangeTime;
    private float mTotalTime;
    private bool mIsStartFillAmount;
    /// <summary>
    /// Colors by fill: blueColor below 0.25, blended toward yellowColor until 0.5, plain
    /// yellowColor up to 0.625, blended toward redColor until 0.75, and red from there on. At fill
    /// 0.7 the yellow-to-red factor is (0.7−0.625)/0.125 = 0.6.
    /// </summary>
    static Color redColor = new Color(229.0f / 255.0f, 77.0f / 255.0f, 77.0f / 255.0f);
    static Color yellowColor = new Color(234.0f / 255.0f, 222.0f / 255.0f, 62.0f / 255.0f);
    static Color blueColor = new Color(97.0f / 255.0f, 236.0f / 255.0f, 110.0f / 255.0f);
    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        if (mIsStartFillAmount)
        {
            // realtimeSinceStartup ignores Time.timeScale, so pausing or slowing game time does
            // not slow the ring.
            if (Time.realtimeSinceStartup - mStartChangeTime > mTotalTime)
            {
                mIsStartFillAmount = false;
                mCutTimeImage2.gameObject.SetActive(false);
                gameObject.SetActive(false);
                return;
            }
            mCutTimeImage2.fillAmount = (Time.realtimeSinceStartup - mStartChangeTime) / mTotalTime;
            UpdateColor();
        }
    }
    public void RefreshCutdown(int remainTime,int totoalTime)
    {
        mIsStartFillAmount = true;
        // With total 15000 and remaining 6000, the start lands 9 s in the past, so the fill begins
        // at 0.6 and Update reaches the 15 s total 6 s later.
        mStartChangeTime = Time.realtimeSinceStartup - (totoalTime - remainTime)/1000f;
        mTotalTime = totoalTime / 1000f;
        gameObject.SetActive(true);
        mCutTimeImage2.gameObject.SetActive(true);
        mCutTimeImage2.fillAmount = 1 - ((float)remainTime / (float)totoalTime) * 1f;
        UpdateColor();
    }
    public void UpdateColor()
    {
        if (mCutTimeImage2.fillAmount >= 0.75f)
        {
            mCutTimeImage2.color = redColor;
        }else if(mCutTimeImage2.fillAmount >= 0.5f)
        {
            mCutTimeImage2.color = yellowColor;
            mCutTimeImage2.color = Color.Lerp(yellowColor, redColor, mCutTimeImage2.fillAmount < 0.625f ? 0 : (mCutTimeImage2.fillAmount - 0.625f) / 0.125f);
        }
        else
        {
            mCutTimeImage2.color = blueColor;
            mCutTimeImage2.color = Color.Lerp(blueColor, yellowColor, mCutTimeImage2.fillAmount < 0.25f ? 0 : (mCutTimeImage2.fillAmount - 0.25f) / 0.25f);
        }
    }
    /// <summary>
    /// 关闭倒计时
    /// </summary>
    public void CloseCutdown()
    {
        // Kills any DOTween tweens on the image before hiding.
        DG.Tweening.ShortcutExtensions.DOKill(mCutTimeImage2);
        gameObject.SetActive(false);
    }
    void OnDestroy()
    {
        mCutTimeImage2 = null;
    }
    /// <summary>
    /// Same steps as RefreshCutdown.
    /// </summary>
    public void RefreshCutdown2(int remainTime, int totoalTime)
    {
        mIsStartFillAmount = true;
        mStartChangeTime = Time.realtimeSinceStartup - (totoalTime - remainTime) / 1000f;
        mTotalTime = totoalTime / 1000f;
        gameObject.SetActive(true);
        mCutTimeImage2.gameObject.SetActive(true);
        mCutTimeImage2.fillAmount = 1 - ((float)remainTime / (float)totoalTime) * 1f;
        UpdateColor();
    }
    /// <summary>
    /// Same steps as UpdateColor.
    /// </summary>
    public void UpdateColor2()
    {
        if (mCutTimeImage2.fillAmount >= 0.75f)
        {
            mCutTimeImage2.color = redColor;
        }else if(mCutTimeImage2.fillAmount >= 0.5f)
        {
            mCutTimeImage2.color = yellowColor;
            mCutTimeImage2.color = Color.Lerp(yellowColor, redColor, mCutTimeImage2.fillAmount < 0.625f ? 0 : (mCutTimeImage2.fillAmount - 0.625f) / 0.125f);
        }
        else
        {
            mCutTimeImage2.color = blueColor;
            mCutTimeImage2.color = Color.Lerp(blueColor, yellowColor, mCutTimeImage2.fillAmount < 0.25f ? 0 : (mCutTimeImage2.fillAmount - 0.25f) / 0.25f);
        }
    }
    /// <summary>
    /// 关闭倒计时
    /// </summary>
    public void CloseCutdown2()
    {
        DG.Tweening.ShortcutExtensions.DOKill(mCutTimeImage2);
        gameObject.SetActive(false);
    }
}
