/*
 * Profile popup for a room member. ShowMemberInfo or ShowInfo fill in the avatar, name and chip
 * amounts, then slide the panel in. CloseClick or HideProfile slide it back out and call into
 * PageManager once that tween finishes. A panel whose name ends in h moves on X between 718 and
 * 418, and any other moves on Y between -888 and 0. The close button and the background mask share
 * one handler, attached in OnEnable and detached in OnDisable, that plays a sound and then closes.
 */
using ClientProto;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIGame4ProfilePage : MonoBehaviour
{
    [SerializeField]
    Image mRootImage;

    [SerializeField]
    Button mCloseButton;

    [SerializeField]
    Button mCloseMask;

    [SerializeField]
    Image mHeadIconImage;

    [SerializeField]
    Text mNameText;

    [SerializeField]
    Text mChips;

    [SerializeField]
    Text mChipsAll;

    private void AddButton()
    {
        mCloseMask = null;

        mRootImage = null;

        mCloseButton = null;

        mHeadIconImage = null;

        mNameText = null;

        mChips = null;
    }

    void Start()
    {

    }

    private static void DestoryMonos()
    {
        PageManager.bas(PageManager.uxx());
    }

    /// <summary>
    /// Shared by the close button and the mask, so both behave the same.
    /// </summary>
    private void DealMask()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        CloseClick();
    }

    private void OnEnable()
    {
        mCloseMask.onClick.AddListener(DealMask);
        mCloseButton.onClick.AddListener(DealMask);
    }

    private void OnDisable()
    {
        mCloseMask.onClick.RemoveListener(DealMask);
        mCloseButton.onClick.RemoveListener(DealMask);
    }

    private void OnDestroy()
    {
        mCloseMask = null;

        mRootImage = null;

        mCloseButton = null;

        mHeadIconImage = null;

        mNameText = null;

        mChips = null;
    }

    private static void CleanupUI()
    {
    }

    /// <summary>
    /// The slide direction is chosen by the object's name: a name ending in "h" (any case) slides
    /// along X toward 718, and any other name slides down to Y -888. The operating member is reset
    /// only when the tween finishes.
    /// </summary>
    public void CloseClick()
    {
        if (this.gameObject.name.ToLower().EndsWith("h"))
        {
            mRootImage.rectTransform.DOAnchorPosX(718f, 0.4f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                PageManager.bas(PageManager.uxx());
            });
        }
        else
        {
            mRootImage.rectTransform.DOAnchorPosY(-888, 0.4f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                PageManager.bas(PageManager.uxx());
            });
        }
    }

    private static void OnHideComplete()
    {
        PageManager.bas(PageManager.uxx());
    }

    public void ShowMemberInfo(ClientProto.RoomMember member)
    {
        int iconValue = 0;
        // A null or empty icon string falls back to 0. Any other value goes through int.Parse,
        // which throws on text that is not an integer.
        if (member.icon == null || (member.icon != null && member.icon.Length == 0))
        {
            iconValue = 0;
        }
        else
        {
            iconValue = int.Parse(member.icon);
        }
        mHeadIconImage.sprite = PageManager.baz(iconValue);
        // Only the local player's own profile shows the extra line. Its amount is the account's
        // coin minus this member's jetton, for example 5000 − 1200 gives 3800, grouped by
        // CoinFormat.
        if (member.id == LoginManager.GetInstance().GetAccountBaseInfo().id)
        {
            mChipsAll.gameObject.SetActive(true);
            mChipsAll.text = LocManager.GetInstance().GetText(LocKey.KEY_GAME4_PROFILE_ALLMONEY_PRE) +  CoinFormat.Grouped(LoginManager.GetInstance().GetAccountBaseInfo().coin - member.jetton);
        }
        else
        {
            mChipsAll.gameObject.SetActive(false);
        }
        mChips.text = CoinFormat.Grouped(member.jetton);
        mNameText.text = member.name;
        // Slides in after a 0.1 second delay to 418 on X or to 0 on Y, the counterparts of the
        // positions CloseClick moves to.
        if (this.gameObject.name.ToLower().EndsWith("h"))
        {
            mRootImage.rectTransform.DOAnchorPosX(418f, 0.4f).SetEase(Ease.OutQuad).SetDelay(0.1f).OnComplete(() =>
            {
                
            });
        }
        else
        {
            mRootImage.rectTransform.DOAnchorPosY(0, 0.4f).SetEase(Ease.OutQuad).SetDelay(0.1f).OnComplete(() =>
            {

            });
        }
        return;

    }

    private void InitButtons()
    {
        mCloseMask.onClick.AddListener(DealMask);
        mCloseButton.onClick.AddListener(DealMask);
    }

    private void DoSomethingInEachFrame()
    {

    }

    private void OnCloseButtonClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        CloseClick();
    }

    /// <summary>
    /// Runs the same slide-out and PageManager call as CloseClick.
    /// </summary>
    public void HideProfile()
    {
        if (this.gameObject.name.ToLower().EndsWith("h"))
        {
            mRootImage.rectTransform.DOAnchorPosX(718f, 0.4f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                PageManager.bas(PageManager.uxx());
            });
        }
        else
        {
            mRootImage.rectTransform.DOAnchorPosY(-888, 0.4f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                PageManager.bas(PageManager.uxx());
            });
        }
    }

    /// <summary>
    /// Performs the same steps as ShowMemberInfo.
    /// </summary>
    public void ShowInfo(RoomMember member)
    {
        int iconValue = 0;
        if(member.icon == null || (member.icon != null && member.icon.Length == 0))
        {
            iconValue = 0;
        }
        else
        {
            iconValue = int.Parse(member.icon);
        }
        mHeadIconImage.sprite = PageManager.baz(iconValue);
        if(member.id == LoginManager.GetInstance().GetAccountBaseInfo().id)
    {
            mChipsAll.gameObject.SetActive(true);
            mChipsAll.text = LocManager.GetInstance().GetText(LocKey.KEY_GAME4_PROFILE_ALLMONEY_PRE) + CoinFormat.Grouped(LoginManager.GetInstance().GetAccountBaseInfo().coin - member.jetton);
        }
        else
    {
            mChipsAll.gameObject.SetActive(false);
        }
        mChips.text = CoinFormat.Grouped(member.jetton);
        mNameText.text = member.name;
        if (this.gameObject.name.ToLower().EndsWith("h"))
    {
            mRootImage.rectTransform.DOAnchorPosX(418f, 0.4f).SetEase(Ease.OutQuad).SetDelay(0.1f).OnComplete(() =>
            {
                
            });
        }
    else
    {
            mRootImage.rectTransform.DOAnchorPosY(0, 0.4f).SetEase(Ease.OutQuad).SetDelay(0.1f).OnComplete(() =>
            {

            });
        }
        return;
    }

    private void ResetColors()
    {
        mCloseMask.onClick.RemoveListener(DealMask);
        mCloseButton.onClick.RemoveListener(DealMask);
    }

    private static void CheckComponentsInScript()
    {

    }
}
