/*
 * Shows one player's bet chip on a game UI: an icon picked from mTypeArray by JetType, plus a
 * grouped amount text, with the panel widened to fit that text. bjuo or lkr set the type and
 * amount, lay out the panel and scale the chip root in. lkt or bjuq fly the chip root to
 * mTableChipRootTrans, after which it hides and snaps back. Init or bjul reset everything to
 * hidden with zero vertical scale. All three paths first stop chipTween through KillChipTween and
 * share mCachePos, the chip root's resting position captured on the first fly.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIGame4PlayerChip : MonoBehaviour
{
    private void Start()
    {
    }

    /// <summary>
    /// Stores type and amount for a later fly, shows only the icon for chipType, sizes the panel to
    /// the amount text, then places the icon and starts the scale-in. lkr has the same body.
    /// </summary>
    public void bjuo(JetType chipType, long chipCount, bool instant = false)
    {
        this.mChipType = chipType;
        this.mChipCount = chipCount;
        for (int i = 0; i < this.mTypeArray.Length; i++)
        {
            this.mTypeArray[i].gameObject.SetActive(false);
        }
        this.mTypeArray[(int)chipType].gameObject.SetActive(true);
        if (chipCount == 0L)
        {
            this.mValueText.gameObject.SetActive(false);
        }
        else
        {
            this.mValueText.gameObject.SetActive(true);
        }
        // The text is set even when the amount is zero and the text stays hidden, so
        // ResizeToValueText still measures a real string.
        this.mValueText.text = CoinFormat.Grouped(chipCount);
        base.gameObject.SetActive(true);
        // This must run before the icon placement below, which reads the panel width it sets.
        this.ResizeToValueText();
        if (chipCount == 0L)
        {
            this.mTypeArray[(int)chipType].transform.localPosition = new Vector3(0f, this.mTypeArray[(int)chipType].transform.localPosition.y, this.mTypeArray[(int)chipType].transform.localPosition.z);
            // A near-zero alpha keeps the chip root almost invisible without deactivating it.
            this.mPlayerChipRootImage.color = new Color(1f, 1f, 1f, 0.003921569f);
            this.mValueText.gameObject.SetActive(false);
        }
        else
        {
            // Pins the icon near the panel's left edge. For a panel 124 wide the icon x is -(62 -
            // 6) = -56; for the 100 minimum it is -(50 - 6) = -44.
            this.mTypeArray[(int)chipType].transform.localPosition = new Vector3(-1f * (base.transform.GetComponent<RectTransform>().sizeDelta.x / 2f - 6f), this.mTypeArray[(int)chipType].transform.localPosition.y, this.mTypeArray[(int)chipType].transform.localPosition.z);
            this.mPlayerChipRootImage.color = new Color(1f, 1f, 1f, 1f);
            this.mValueText.gameObject.SetActive(true);
        }
        // Stops any running scale or fly tween, so it cannot fight the new scale tween or finish
        // later and hide the chip.
        this.KillChipTween();
        if (instant)
        {
            this.mPlayerChipRootImage.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else
        {
            // Grows Y scale from its current value to 1 over 0.4 s; after Init that value is 0, so
            // the chip opens vertically.
            this.chipTween = this.mPlayerChipRootImage.rectTransform.DOScaleY(1f, 0.4f);
        }
    }

    private void KillChipTween()
    {
        if (this.chipTween != null)
        {
            // Kill(false) does not fire OnComplete, so OnChipMoveComplete never runs and the
            // position restore below stands in for it.
            this.chipTween.Kill(false);
            this.chipTween = null;
            // mCachePos stays zero until the first fly, so before that no position is restored.
            if (this.mCachePos != Vector3.zero)
            {
                this.mPlayerChipRootImage.rectTransform.anchoredPosition3D = this.mCachePos;
            }
        }
    }

    private void OnDestroy()
    {
        this.mTypeArray = null;
        this.mValueText = null;
        this.mTableChipRootTrans = null;
        this.mPlayerChipRootImage = null;
    }

    private void ResizeToValueText()
    {
        // Text wider than 66 widens both rects. For a preferred width of 80, the text rect becomes
        // 44 + 80 + 1 = 125 and the panel 124; otherwise they stay at 66 and 100.
        if (this.mValueText.preferredWidth > 66f)
        {
            this.mValueText.GetComponent<RectTransform>().sizeDelta = new Vector2(44f + this.mValueText.preferredWidth + 1f, this.mValueText.GetComponent<RectTransform>().sizeDelta.y);
            base.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(44f + this.mValueText.preferredWidth, base.transform.GetComponent<RectTransform>().sizeDelta.y);
        }
        else
        {
            this.mValueText.GetComponent<RectTransform>().sizeDelta = new Vector2(66f, this.mValueText.GetComponent<RectTransform>().sizeDelta.y);
            base.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(100f, base.transform.GetComponent<RectTransform>().sizeDelta.y);
        }
    }

    /// <summary>
    /// While the amount text is visible, shows only the icon at index 3, whatever mChipType holds;
    /// mChipType itself is not changed. bjum has the same body.
    /// </summary>
    public void lkp()
    {
        Debug.LogError("StartUp:" + this.mValueText.gameObject.activeSelf);
        if (this.mValueText.gameObject.activeSelf)
        {
            for (int i = 0; i < this.mTypeArray.Length; i++)
            {
                this.mTypeArray[i].gameObject.SetActive(false);
            }
            this.mTypeArray[3].gameObject.SetActive(true);
        }
    }

    public void lkr(JetType chipType, long chipCount, bool instant = false)
    {
        this.mChipType = chipType;
        this.mChipCount = chipCount;
        for (int i = 0; i < this.mTypeArray.Length; i++)
        {
            this.mTypeArray[i].gameObject.SetActive(false);
        }
        this.mTypeArray[(int)chipType].gameObject.SetActive(true);
        if (chipCount == 0L)
        {
            this.mValueText.gameObject.SetActive(false);
        }
        else
        {
            this.mValueText.gameObject.SetActive(true);
        }
        this.mValueText.text = CoinFormat.Grouped(chipCount);
        base.gameObject.SetActive(true);
        this.ResizeToValueText();
        if (chipCount == 0L)
        {
            this.mTypeArray[(int)chipType].transform.localPosition = new Vector3(0f, this.mTypeArray[(int)chipType].transform.localPosition.y, this.mTypeArray[(int)chipType].transform.localPosition.z);
            this.mPlayerChipRootImage.color = new Color(1f, 1f, 1f, 0.003921569f);
            this.mValueText.gameObject.SetActive(false);
        }
        else
        {
            this.mTypeArray[(int)chipType].transform.localPosition = new Vector3(-1f * (base.transform.GetComponent<RectTransform>().sizeDelta.x / 2f - 6f), this.mTypeArray[(int)chipType].transform.localPosition.y, this.mTypeArray[(int)chipType].transform.localPosition.z);
            this.mPlayerChipRootImage.color = new Color(1f, 1f, 1f, 1f);
            this.mValueText.gameObject.SetActive(true);
        }
        this.KillChipTween();
        if (instant)
        {
            this.mPlayerChipRootImage.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else
        {
            this.chipTween = this.mPlayerChipRootImage.rectTransform.DOScaleY(1f, 0.4f);
        }
    }

    public void bjum()
    {
        Debug.LogError("StartUp:" + this.mValueText.gameObject.activeSelf);
        if (this.mValueText.gameObject.activeSelf)
        {
            for (int i = 0; i < this.mTypeArray.Length; i++)
            {
                this.mTypeArray[i].gameObject.SetActive(false);
            }
            this.mTypeArray[3].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Flies the chip root from its resting position to the table chip root. bjuq has the same
    /// body.
    /// </summary>
    public void lkt()
    {
        this.KillChipTween();
        // Vector3.zero marks "not cached yet", so only the first call records the resting anchored
        // position.
        if (this.mCachePos == Vector3.zero)
        {
            this.mCachePos = this.mPlayerChipRootImage.rectTransform.anchoredPosition3D;
        }
        // A CHECK, or a FOLD with no amount, has nothing to move, so the chip root is just hidden
        // at its resting place.
        if (this.mChipType == JetType.CHECK || (this.mChipCount == 0L && this.mChipType == JetType.FOLD))
        {
            this.mPlayerChipRootImage.gameObject.SetActive(false);
            this.mPlayerChipRootImage.rectTransform.anchoredPosition3D = this.mCachePos;
        }
        else
        {
            // Resets to the resting position first, so a fly started mid-way still begins from the
            // player's spot.
            this.mPlayerChipRootImage.rectTransform.anchoredPosition3D = this.mCachePos;
            // DOMove targets the world position of mTableChipRootTrans as read now, over 0.6 s
            // with OutQuad easing.
            this.chipTween = this.mPlayerChipRootImage.rectTransform.DOMove(this.mTableChipRootTrans.position, 0.6f, false).SetEase(Ease.OutQuad).OnComplete(new TweenCallback(this.OnChipMoveComplete));
        }
    }

    /// <summary>
    /// Returns the chip to its hidden state. Zero Y scale makes the next non-instant bjuo or lkr
    /// animate in. bjul has the same body.
    /// </summary>
    public void Init()
    {
        this.KillChipTween();
        for (int i = 0; i < this.mTypeArray.Length; i++)
        {
            this.mTypeArray[i].gameObject.SetActive(false);
        }
        this.mPlayerChipRootImage.rectTransform.localScale = new Vector3(1f, 0f, 1f);
        this.mValueText.gameObject.SetActive(false);
        base.gameObject.SetActive(false);
    }

    public void bjuq()
    {
        this.KillChipTween();
        if (this.mCachePos == Vector3.zero)
        {
            this.mCachePos = this.mPlayerChipRootImage.rectTransform.anchoredPosition3D;
        }
        if (this.mChipType == JetType.CHECK || (this.mChipCount == 0L && this.mChipType == JetType.FOLD))
        {
            this.mPlayerChipRootImage.gameObject.SetActive(false);
            this.mPlayerChipRootImage.rectTransform.anchoredPosition3D = this.mCachePos;
        }
        else
        {
            this.mPlayerChipRootImage.rectTransform.anchoredPosition3D = this.mCachePos;
            this.chipTween = this.mPlayerChipRootImage.rectTransform.DOMove(this.mTableChipRootTrans.position, 0.6f, false).SetEase(Ease.OutQuad).OnComplete(new TweenCallback(this.OnChipMoveComplete));
        }
    }

    private void OnEnable()
    {
    }

    /// <summary>
    /// Resting anchored position of the chip root, also read by KillChipTween and
    /// OnChipMoveComplete.
    /// </summary>
    private Vector3 mCachePos = Vector3.zero;

    public void bjul()
    {
        this.KillChipTween();
        for (int i = 0; i < this.mTypeArray.Length; i++)
        {
            this.mTypeArray[i].gameObject.SetActive(false);
        }
        this.mPlayerChipRootImage.rectTransform.localScale = new Vector3(1f, 0f, 1f);
        this.mValueText.gameObject.SetActive(false);
        base.gameObject.SetActive(false);
    }

    /// <summary>
    /// Turns the icon on without turning the others off, so several icons can be visible at once.
    /// lkq has the same body.
    /// </summary>
    public void bjun(JetType chipType)
    {
        this.mTypeArray[(int)chipType].gameObject.SetActive(true);
    }

    public void lkq(JetType chipType)
    {
        this.mTypeArray[(int)chipType].gameObject.SetActive(true);
    }

    private void OnDisable()
    {
    }

    /// <summary>
    /// Runs only when a fly ends normally; hides the chip root and puts it back for the next round.
    /// </summary>
    private void OnChipMoveComplete()
    {
        this.mPlayerChipRootImage.gameObject.SetActive(false);
        this.mPlayerChipRootImage.rectTransform.anchoredPosition3D = this.mCachePos;
    }

    /// <summary>
    /// Indexed by (int)JetType and by the fixed index 3, so it needs an entry for each of those.
    /// </summary>
    [SerializeField]
    private GameObject[] mTypeArray;

    [SerializeField]
    private Text mValueText;

    [SerializeField]
    private Transform mTableChipRootTrans;

    [SerializeField]
    private Image mPlayerChipRootImage;

    private Tween chipTween;

    /// <summary>
    /// Last type and amount given to bjuo or lkr, used by lkt and bjuq to decide whether to fly.
    /// </summary>
    private JetType mChipType;

    private long mChipCount;
}
