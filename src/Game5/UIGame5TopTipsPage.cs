/*
 * Drives a top banner that slides down to show a message and slides back up when dismissed. frf
 * and bbwi set the text and move the banner to local y 278. The close and new-table buttons move
 * it to y 368, and only when that slide finishes do they call PageManager.bas; the new-table path
 * first requests a seat at another table. Button listeners are added in OnEnable and removed in
 * OnDisable, so they are bound only while the object is active and never stack up.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


namespace Game5
{
    public class UIGame5TopTipsPage : MonoBehaviour
    {
        [SerializeField]
        private Button mNewTableButton;
        [SerializeField]
        private Button mCloseButton;
        [SerializeField]
        private Text mContentText;
        [SerializeField]
        private Image mRootImage;


        private void OnDisable()
        {
            mNewTableButton.onClick.RemoveListener(OnNewTableButtonClick);
            mCloseButton.onClick.RemoveListener(OnCloseButtonClick);
        }

        private void OnEnable()
        {
            mNewTableButton.onClick.AddListener(OnNewTableButtonClick);
            mCloseButton.onClick.AddListener(OnCloseButtonClick);
        }

        private void OnNewTableButtonClick()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLOSE));
            DG.Tweening.TweenCallback tweenCallback;
            // Slides the banner up to y 368 (hidden) and only switches tables once it is fully out
            // of view; a second click during the slide kills the first, so only one switch runs.
            mRootImage.rectTransform.DOKill();
            DG.Tweening.Tweener tweener = mRootImage.rectTransform.DOLocalMoveY(368, 0.4f, false).SetDelay(0.1f).SetEase(Ease.InOutQuad).OnComplete(tweenCallback =   () =>
            {
                SwitchTable();
            });
        }

        /// <summary>
        /// Runs from the tween's OnComplete after the banner is out of view; the room type comes
        /// from the current room-enter data, so the auto sit-down stays in the same room type.
        /// </summary>
        private static void SwitchTable()
        {
            Singleton<LobbyManager>.GetInstance().SetState(-1);
            Singleton<LobbyManager>.GetInstance().RequestAutoSitDown("5", Singleton<LobbyManager>.GetInstance().RoomEnterBody().roomInfo.roomtype, -1, -1);
            PageManager.bas(PageManager.th);
        }

        /// <summary>
        /// Uses the same upward slide as the new-table button, then calls Hide once the banner is
        /// out of view.
        /// </summary>
        private void OnCloseButtonClick()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLOSE));
            DG.Tweening.TweenCallback tweenCallback;
            DG.Tweening.Tweener tweener = mRootImage.rectTransform.DOLocalMoveY(368, 0.4f, false).SetDelay(0.1f).SetEase(Ease.InOutQuad).OnComplete(tweenCallback =   () =>
            {
                Hide();
            });
        }


        private static void Hide()
        {
            PageManager.bas(PageManager.th);
        }

        /// <summary>
        /// Sets the message and slides the banner into view at y 278, starting after a 0.1 second
        /// delay and taking 0.4 seconds; the completion callback is empty.
        /// </summary>
        public void frf(string _str)
        {
            mContentText.text = _str;
            DG.Tweening.TweenCallback tweenCallback;
            DG.Tweening.Tweener tweener = mRootImage.rectTransform.DOLocalMoveY(278, 0.4f, false).SetDelay(0.1f).SetEase(Ease.InOutQuad).OnComplete(tweenCallback =   () =>
            {
            });
        }

        private void Start()
        {
        }

        /// <summary>
        /// Same as frf.
        /// </summary>
        public void bbwi(string _str)
        {
            mContentText.text = _str;
            DG.Tweening.TweenCallback tweenCallback;
            DG.Tweening.Tweener tweener = mRootImage.rectTransform.DOLocalMoveY(278, 0.4f, false).SetDelay(0.1f).SetEase(Ease.InOutQuad).OnComplete(tweenCallback =  () =>
            {

            });
        }

        /// <summary>
        /// Drops the serialized references when the page is destroyed.
        /// </summary>
        private void OnDestroy()
        {
            mNewTableButton = null;
            mCloseButton = null;
            mContentText = null;
            mRootImage = null;
        }
    }
}
