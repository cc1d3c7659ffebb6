/*
 * Shows a win banner made of a text label, whose wording comes from a numeric win type, and a
 * particle effect. PlayResult picks the label through GetResultStr, shrinks the font according to
 * label length relative to a size captured once by CheckWinTextOriginalSize, and starts the
 * particles. PlaySingleWinText shows or hides just the plain label, and ClosePlayResult hides
 * both. Every change to fontSize is preceded by a CheckWinTextOriginalSize call, so the cached
 * baseline is the size the Text had before this component touched it. The methods ending in 2
 * repeat their counterparts.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGame4PlayerResult : MonoBehaviour
{

    [SerializeField]
    private GameObject mWinTextGameObject;
    [SerializeField]
    private Text mWinText;
    [SerializeField]
    private GameObject mWinParticale;
    public const string TYPE_WIN_SINGLE = "Winner";
    public const string TYPE_WIN_SPLIT_POT = "Split Pot Winner";
    public const string TYPE_WIN_BIG_CHIP = "Big Chip Winner";
    public const string TYPE_WIN_SIDE_POT = "Side Pot Winner";
    public const string TYPE_WIN_SPLIT_SIDE_POT = "Split Side Pot Winner";
    public const string TYPE_WIN_MAIN = "Main Pot Winner";
    public const string TYPE_WIN_SPLIT_MAIN_POT = "Split Main Pot Winner";
    // Use this for initialization
    void Start()
    {
        // Capturing in Start records the designed size even if nothing is shown yet.
        CheckWinTextOriginalSize();
    }
    public void PlayResult(int type)
    {
        string resultStr = GetResultStr(type);
        CheckWinTextOriginalSize();
        if (mWinTextGameObject != null)
        {
            mWinTextGameObject.SetActive(true);
        }
        if (mWinText != null)
        {
            mWinText.text = resultStr;
            // 11 to 20 characters lose 12 points and more than 20 lose 8: "Big Chip Winner" (15)
            // gets original−12, "Split Main Pot Winner" (21) gets original−8, and "Winner" (6)
            // keeps the original size.
            if (resultStr.Length > 20)
            {
                mWinText.fontSize = mOriginalWinTextSize - 8;
            }
            else if (resultStr.Length > 10)
            {
                mWinText.fontSize = mOriginalWinTextSize - 12;
            }
            else
            {
                mWinText.fontSize = mOriginalWinTextSize;
            }
        }
        if (mWinParticale != null)
        {
            mWinParticale.SetActive(true);
            // If the object has no ParticleSystem, it is only activated.
            ParticleSystem pa = mWinParticale.GetComponent<ParticleSystem>();
            if (pa != null)
            {
                pa.Play();
            }
        }
    }
    /// <summary>
    /// Maps 1 to 7 onto the seven labels; 0, negatives and anything above 7 fall back to "Winner",
    /// the same as 1.
    /// </summary>
    public static string GetResultStr(int a)
    {
        if (a == 7)
            return TYPE_WIN_SPLIT_MAIN_POT;
        else if (a == 6)
            return TYPE_WIN_MAIN;
        else if (a == 5)
            return TYPE_WIN_SPLIT_SIDE_POT;
        else if (a == 4)
            return TYPE_WIN_SIDE_POT;
        else if (a == 3)
            return TYPE_WIN_BIG_CHIP;
        else if (a == 2)
            return TYPE_WIN_SPLIT_POT;
        else if (a == 1)
            return TYPE_WIN_SINGLE;
        return TYPE_WIN_SINGLE;
    }
    void OnDestroy()
    {
        // References are dropped on destroy; nothing else is cleaned up.
        mWinTextGameObject = null;
        mWinText = null;
        mWinParticale = null;
    }
    public void PlaySingleWinText(bool isActive)
    {
        if (isActive)
        {
            // Always the plain "Winner" label, which at 6 characters keeps the full size, and
            // unlike PlayResult it leaves the particles alone.
            string strResult = TYPE_WIN_SINGLE;
            CheckWinTextOriginalSize();
            if (mWinTextGameObject != null)
            {
                mWinTextGameObject.SetActive(true);
            }
            if (mWinText != null)
            {
                mWinText.text = strResult;
                if (strResult.Length > 20)
                {
                    mWinText.fontSize = mOriginalWinTextSize - 8;
                }
                else if (strResult.Length > 10)
                {
                    mWinText.fontSize = mOriginalWinTextSize - 12;
                }
                else
                {
                    mWinText.fontSize = mOriginalWinTextSize;
                }
            }
        }
        else
        {
            // Hiding affects only the text object, so a running particle effect keeps going.
            if (mWinTextGameObject != null)
            {
                mWinTextGameObject.SetActive(false);
            }
        }
    }
    void OnEnable()
    {
        
    }
    void CheckWinTextOriginalSize()
    {
        // -1 marks the size as not yet captured, so the first call stores the Text's current size
        // and later calls leave it alone, which keeps the reductions from stacking.
        if (mOriginalWinTextSize < 0)
        {
            mOriginalWinTextSize = mWinText.fontSize;
        }
    }
    /// <summary>
    /// Same steps as PlayResult.
    /// </summary>
    public void PlayResult2(int type)
    {
        string resultStr = GetResultStr(type);
        CheckWinTextOriginalSize();
        if (mWinTextGameObject != null)
        {
            mWinTextGameObject.SetActive(true);
        }
        if (mWinText != null)
        {
            mWinText.text = resultStr;
            if (resultStr.Length > 20)
            {
                mWinText.fontSize = mOriginalWinTextSize - 8;
            }
            else if (resultStr.Length > 10)
            {
                mWinText.fontSize = mOriginalWinTextSize - 12;
            }
            else
            {
                mWinText.fontSize = mOriginalWinTextSize;
            }
        }
        if (mWinParticale != null)
        {
            mWinParticale.SetActive(true);
            ParticleSystem pa = mWinParticale.GetComponent<ParticleSystem>();
            if (pa != null)
            {
                pa.Play();
            }
        }
    }
    void OnDisable()
    {
        
    }
    /// <summary>
    /// Baseline font size, -1 until CheckWinTextOriginalSize runs.
    /// </summary>
    int mOriginalWinTextSize = -1;
    /// <summary>
    /// Same steps as PlaySingleWinText.
    /// </summary>
    public void PlaySingleWinText2(bool isActive)
    {
        if (isActive)
        {
            string strResult = TYPE_WIN_SINGLE;
            CheckWinTextOriginalSize();
            if (mWinTextGameObject != null)
            {
                mWinTextGameObject.SetActive(true);
            }
            if (mWinText != null)
            {
                mWinText.text = strResult;
                if (strResult.Length > 20)
                {
                    mWinText.fontSize = mOriginalWinTextSize - 8;
                }
                else if (strResult.Length > 10)
                {
                    mWinText.fontSize = mOriginalWinTextSize - 12;
                }
                else
                {
                    mWinText.fontSize = mOriginalWinTextSize;
                }
            }
        }
        else
        {
            if (mWinTextGameObject != null)
            {
                mWinTextGameObject.SetActive(false);
            }
        }
    }
    public void ClosePlayResult()
    {
        // Called here too, so a close before any play still fixes the baseline before anything can
        // shrink the font.
        CheckWinTextOriginalSize();
        if (mWinTextGameObject != null)
        {
            mWinTextGameObject.SetActive(false);
        }
        if (mWinParticale != null)
        {
            mWinParticale.SetActive(false);
        }
    }
    /// <summary>
    /// Same mapping as GetResultStr.
    /// </summary>
    public static string GetResultStr2(int a)
    {
        if (a == 7)
            return TYPE_WIN_SPLIT_MAIN_POT;
        else if (a == 6)
            return TYPE_WIN_MAIN;
        else if (a == 5)
            return TYPE_WIN_SPLIT_SIDE_POT;
        else if (a == 4)
            return TYPE_WIN_SIDE_POT;
        else if (a == 3)
            return TYPE_WIN_BIG_CHIP;
        else if (a == 2)
            return TYPE_WIN_SPLIT_POT;
        else if (a == 1)
            return TYPE_WIN_SINGLE;
        return TYPE_WIN_SINGLE;
    }
    /// <summary>
    /// Same steps as ClosePlayResult.
    /// </summary>
    public void ClosePlayResult2()
    {
        CheckWinTextOriginalSize();
        if (mWinTextGameObject != null)
        {
            mWinTextGameObject.SetActive(false);
        }
        if (mWinParticale != null)
        {
            mWinParticale.SetActive(false);
        }
    }
}
