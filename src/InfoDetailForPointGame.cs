/*
 * Fills and animates a player profile panel for the point game from a RoomMember. It picks a head
 * icon and shows the member's name and jetton. Only for the logged-in account, it also shows a
 * line with the account coin minus that jetton. The panel slides in along Y or X depending on
 * whether the GameObject's name ends in "v", and closing slides it out by its own size before the
 * panel goes back to the pool. Close clicks from the button and the mask are wired in OnEnable and
 * unwired in OnDisable, so a pooled panel holds one listener per button each time it is shown.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using ClientProto;
using DG.Tweening;
using PointGame;

public class InfoDetailForPointGame : MonoBehaviour
{
    /// <summary>
    /// The panel whose rect transform is tweened; its sizeDelta also gives the slide-out distance
    /// in OnClose.
    /// </summary>
    [SerializeField]
    private Image mRootImage;
    [SerializeField]
    private Button mCloseButton;
    [SerializeField]
    private Button mCloseMask;
    [SerializeField]
    private Image mHeadIconImage;
    [SerializeField]
    private Text mNameText;
    [SerializeField]
    private Text mChips;
    /// <summary>
    /// Shown only when the member is the logged-in account, and hidden otherwise so a reused panel
    /// does not keep an earlier total.
    /// </summary>
    [SerializeField]
    private Text mChipsAll;

    private void OnDisable()
    {
        mCloseMask.onClick.RemoveListener(OnCloseButtonClick);
        mCloseButton.onClick.RemoveListener(OnCloseButtonClick);
    }

    /// <summary>
    /// The slide starts from wherever the anchor currently is; OnClose leaves it offset by the
    /// panel's size, which is what makes the next call slide visibly into place.
    /// </summary>
    public void UpdateInfo(RoomMember info)
    {
        int _headIconIndex = 0;
        // A null or empty icon falls back to index 0; any other value goes through int.Parse,
        // which throws FormatException for text that is not an integer.
        if (info.icon == null || (info.icon != null && info.icon.Length == 0))
        {
            _headIconIndex = 0;
        }
        else
        {
            _headIconIndex = int.Parse(info.icon);
        }

        mHeadIconImage.sprite = PageManager.baz(_headIconIndex);

        // Matching the logged-in account's id decides whether the total line appears. Example:
        // account coin 5000 and info.jetton 1200 show the localized prefix followed by 3800 in
        // grouped form.
        if (info.id == LoginManager.GetInstance().GetAccountBaseInfo().id)
        {
            mChipsAll.gameObject.SetActive(true);

            mChipsAll.text = LocManager.GetInstance().GetText(LocKey.KEY_GAME4_PROFILE_ALLMONEY_PRE) + CoinFormat.Grouped(LoginManager.GetInstance().GetAccountBaseInfo().coin - info.jetton);
        }
        else
        {
            mChipsAll.gameObject.SetActive(false);
        }

        mChips.text = CoinFormat.Grouped(info.jetton);

        mNameText.text = info.name;

        // The suffix check ignores case, so a name such as "ProfileV" slides vertically to y 0 and
        // any other name slides horizontally to x 0; the tween waits 0.1 s and then runs for 0.4
        // s.
        if (gameObject.name.ToLower().EndsWith("v"))
        {
            mRootImage.rectTransform.DOAnchorPosY(0f, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(delegate ()
            {

            });
        }
        else
        {
            mRootImage.rectTransform.DOAnchorPosX(0f, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(delegate ()
            {
                
            });
        }  
    }

    void Start()
    {
    }

    /// <summary>
    /// Slides the panel out by its full size: down by its height on the vertical layout, right by
    /// its width otherwise. For example, a panel 600 units tall ends at y -600. The pool return
    /// runs only in the tween's completion callback, so the panel stays on screen for the 0.5 s of
    /// delay plus motion.
    /// </summary>
    public void OnClose()
    {
        float _maxWidth = mRootImage.rectTransform.sizeDelta.x;
        float _maxHeighth = mRootImage.rectTransform.sizeDelta.y;

        if (gameObject.name.ToLower().EndsWith("v"))
        {
            mRootImage.rectTransform.DOAnchorPosY(-_maxHeighth, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(delegate ()
            {
                UGUIHelper.ReturnToPool(Singleton<UGUIHelper>.GetInstance().PointGameProfilePagePrefab);
            });
        }
        else
        {
            mRootImage.rectTransform.DOAnchorPosX(_maxWidth, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(delegate ()
            {
                UGUIHelper.ReturnToPool(Singleton<UGUIHelper>.GetInstance().PointGameProfilePagePrefab);
            });
        }

    }

    /// <summary>
    /// Performs the same steps as UpdateInfo, with the same icon fallback, total line and slide-in.
    /// </summary>
    public void BaseUpdateInfo(RoomMember info)
    {
        int _headIconIndex = 0;
        if (info.icon == null || (info.icon != null && info.icon.Length == 0))
        {
            _headIconIndex = 0;
        }
        else
        {
            _headIconIndex = int.Parse(info.icon);
        }

        mHeadIconImage.sprite = PageManager.baz(_headIconIndex);

        if (info.id == LoginManager.GetInstance().GetAccountBaseInfo().id)
        {
            mChipsAll.gameObject.SetActive(true);

            mChipsAll.text = LocManager.GetInstance().GetText(LocKey.KEY_GAME4_PROFILE_ALLMONEY_PRE) + CoinFormat.Grouped(LoginManager.GetInstance().GetAccountBaseInfo().coin - info.jetton);
        }
        else
        {
            mChipsAll.gameObject.SetActive(false);
        }

        mChips.text = CoinFormat.Grouped(info.jetton);

        mNameText.text = info.name;

        if (gameObject.name.ToLower().EndsWith("v"))
        {
            mRootImage.rectTransform.DOAnchorPosY(0f, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(delegate ()
            {

            });
        }
        else
        {
            mRootImage.rectTransform.DOAnchorPosX(0f, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(delegate ()
            {

            });
        }
    }

    /// <summary>
    /// Adds the close handler each time the panel is enabled, and OnDisable removes both. Without
    /// that pairing, each reuse would add another listener and one click would run OnClose several
    /// times.
    /// </summary>
    private void OnEnable()
    {
        mCloseMask.onClick.AddListener(OnCloseButtonClick);
        mCloseButton.onClick.AddListener(OnCloseButtonClick);

    }

    /// <summary>
    /// Same slide-out and pool return as OnClose; the close buttons wired in this class call
    /// OnClose, not this method.
    /// </summary>
    public void BaseOnClose()
    {
        float _maxWidth = mRootImage.rectTransform.sizeDelta.x;
        float _maxHeighth = mRootImage.rectTransform.sizeDelta.y;

        if (gameObject.name.ToLower().EndsWith("v"))
        {
            mRootImage.rectTransform.DOAnchorPosY(-_maxHeighth, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(delegate ()
            {
                UGUIHelper.ReturnToPool(Singleton<UGUIHelper>.GetInstance().PointGameProfilePagePrefab);
            });
        }
        else
        {
            mRootImage.rectTransform.DOAnchorPosX(_maxWidth, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(delegate ()
            {
                UGUIHelper.ReturnToPool(Singleton<UGUIHelper>.GetInstance().PointGameProfilePagePrefab);
            });
        }

    }

    /// <summary>
    /// Plays the close sound through SoundManager before starting the slide-out.
    /// </summary>
    private void OnCloseButtonClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLOSE));

        OnClose();
    }

    void OnDestroy()
    {
        mCloseMask = null;
        mRootImage = null;
        mCloseButton = null;
        mHeadIconImage = null;
        mNameText = null;
        mChips = null;
    }

}
