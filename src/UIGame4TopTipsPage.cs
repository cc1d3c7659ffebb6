/*
 * Slides a top notice panel into view with a message and, on either button, slides it back out
 * before acting. The new-table button ends by requesting an automatic seat in game "4" for the
 * current room type and then calling PageManager.bas with PageManager.sv. The close button and
 * OnNewBtnClickedWithNoAni end with only the PageManager call.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIGame4TopTipsPage : MonoBehaviour
{

    [SerializeField] private Button mNewTableButton;     //新局开始.
    [SerializeField] private Button mCloseButton;        //关闭.
    [SerializeField] private Text mContentText;        //提示
    [SerializeField] private Image mRootImage;        //根节点，用于动画.

    /// <summary>
    /// Completion callbacks are cached in static fields, so each delegate is created once and
    /// shared by all instances; the methods they point to are static and use no instance state.
    /// </summary>
    private static TweenCallback sAppearOverCallBack;
    private static TweenCallback sNewBtnOverCallBack;
    private static TweenCallback sCloseBtnOverCallBack;

    private void OnDisable()
    {
        mNewTableButton.onClick.RemoveListener(OnNewBtnClicked);
        mCloseButton.onClick.RemoveListener(onCloseBtnClicked);
    }


    void OnDestroy()
    {
        mNewTableButton = null;
        mCloseButton = null;
        mContentText = null;
        mRootImage = null;
    }

    public void Show(string content)
    {
        mContentText.text = content;
        // Moves the panel to local Y 278 over 0.4s after a 0.1s delay; ShowContent does the same.
        Tweener tweener = mRootImage.rectTransform.DOLocalMoveY(278, 0.4f).SetDelay(0.1f).SetEase(Ease.OutCubic);
        if (sAppearOverCallBack == null) {
            sAppearOverCallBack = onFirstAppearOverCallBack;
        }
        tweener.OnComplete(sAppearOverCallBack);
    }

    private void OnNewBtnClicked()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        // The request runs only after the slide-out finishes; a second click during the 0.5s kills
        // the first slide, so only one request goes.
        mRootImage.rectTransform.DOKill();
        // Local Y 368 is the hidden position used by every slide-out.
        Tweener tweener = mRootImage.rectTransform.DOLocalMoveY(368, 0.4f).SetDelay(0.1f).SetEase(Ease.OutCubic);
        if (sNewBtnOverCallBack == null) {
            sNewBtnOverCallBack = onNewBtnDisappearOverCallBack;
        }
        tweener.OnComplete(sNewBtnOverCallBack);
    }

    private void onCloseBtnClicked()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        Tweener tweener = mRootImage.rectTransform.DOLocalMoveY(368, 0.4f).SetDelay(0.1f).SetEase(Ease.OutCubic);
        if (sCloseBtnOverCallBack == null) {
            sCloseBtnOverCallBack = onCloseBtnDisappearOverCallBack;
        }
        tweener.OnComplete(sCloseBtnOverCallBack);
    }

    private void Start()
    {
    }

    /// <summary>
    /// Adds the same listeners as OnEnable.
    /// </summary>
    void AddEvent()
    {
        mNewTableButton.onClick.AddListener(OnNewBtnClicked);
        mCloseButton.onClick.AddListener(onCloseBtnClicked);
    }

    void OnNewBtnClickedWithNoAni()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        Tweener tweener = mRootImage.rectTransform.DOLocalMoveY(368, 0.4f).SetDelay(0.1f).SetEase(Ease.OutCubic);
        // Uses the close callback, so this path slides out without requesting a seat.
        if (sCloseBtnOverCallBack == null) {
            sCloseBtnOverCallBack = onCloseBtnDisappearOverCallBack;
        }
        tweener.OnComplete(sCloseBtnOverCallBack);
    }

    public void ShowContent(string content)
    {
        mContentText.text = content;
        Tweener tweener = mRootImage.rectTransform.DOLocalMoveY(278, 0.4f).SetDelay(0.1f).SetEase(Ease.OutCubic);
        if (sAppearOverCallBack == null)
        {
            sAppearOverCallBack = onFirstAppearOverCallBack;
        }
        tweener.OnComplete(sAppearOverCallBack);
    }

    /// <summary>
    /// Paired with OnDisable, so the handlers are registered once for each period the page is
    /// enabled.
    /// </summary>
    void OnEnable()
    {
        mNewTableButton.onClick.AddListener(OnNewBtnClicked);
        mCloseButton.onClick.AddListener(onCloseBtnClicked);
    }

    private static void onFirstAppearOverCallBack()
    {
    }


    private static void onNewBtnDisappearOverCallBack()
    {
        // Runs after the slide-out has finished; the seat request reads the room type from the
        // lobby's current room entry.
        Singleton<LobbyManager>.GetInstance().SetState(-1);
        Singleton<LobbyManager>.GetInstance().RequestAutoSitDown("4", Singleton<LobbyManager>.GetInstance().RoomEnterBody().roomInfo.roomtype, -1, -1);
        PageManager.bas(PageManager.sv);
    }


    private static void onCloseBtnDisappearOverCallBack()
    {
        PageManager.bas(PageManager.sv);
    }
}
