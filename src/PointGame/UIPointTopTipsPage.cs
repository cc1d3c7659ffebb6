/*
 * Shows a top banner with a message and two buttons by sliding its root image down to a local Y of
 * 278. Either button plays a close sound and slides the banner back up to 368, then returns it to
 * the pool. The new-table button also asks the lobby to seat the player at a new table. Listeners
 * are added on enable and removed on disable, so a pooled instance that is shown again does not
 * register them twice.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace PointGame
{
	public class UIPointTopTipsPage : MonoBehaviour
	{
		private void OnEnable()
		{
			this.mNewTableButton.onClick.AddListener(new UnityAction(this.OnNewTableButtonClick));
			this.mCloseButton.onClick.AddListener(new UnityAction(this.OnCloseButtonClick));
		}

		private void OnCloseButtonClick()
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLOSE));
			// The banner leaves in 0.4 seconds after a 0.1 second delay, and only goes back to the
			// pool once it is out of view.
			TweenSettingsExtensions.SetEase<Tweener>(TweenSettingsExtensions.SetDelay<Tweener>(this.mRootImage.rectTransform.DOLocalMoveY(368f, 0.4f, false), 0.1f), Ease.OutQuad).OnComplete(delegate()
			{
				UGUIHelper.ReturnToPool(Singleton<UGUIHelper>.GetInstance().PointGameTopTipPagePrefab);
			});
		}

		private void OnDisable()
		{
			this.mNewTableButton.onClick.RemoveListener(new UnityAction(this.OnNewTableButtonClick));
			this.mCloseButton.onClick.RemoveListener(new UnityAction(this.OnCloseButtonClick));
		}

		private void OnDestroy()
		{
			this.mNewTableButton = null;
			this.mCloseButton = null;
			this.mContentText = null;
			this.mRootImage = null;
		}

		/// <summary>
		/// Sets the text first, so the banner slides in already showing the message.
		/// </summary>
		public void ShowWaitMessage(string message)
		{
			this.mContentText.text = message;
			TweenSettingsExtensions.SetEase<Tweener>(TweenSettingsExtensions.SetDelay<Tweener>(this.mRootImage.rectTransform.DOLocalMoveY(278f, 0.4f, false), 0.1f), Ease.OutQuad).OnComplete(delegate()
			{
			});
		}

		private void OnNewTableButtonClick()
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLOSE));
			TweenSettingsExtensions.SetEase<Tweener>(TweenSettingsExtensions.SetDelay<Tweener>(this.mRootImage.rectTransform.DOLocalMoveY(368f, 0.4f, false), 0.1f), Ease.OutQuad).OnComplete(delegate()
			{
				// The seating request runs after the slide-out finishes, using the room type of
				// the room the player entered.
				Singleton<LobbyManager>.GetInstance().autoMach = -1;
				Singleton<LobbyManager>.GetInstance().RequestAutoSitDown("5", Singleton<LobbyManager>.GetInstance().RoomEnterBody().roomInfo.roomtype, -1, -1);
				UGUIHelper.ReturnToPool(Singleton<UGUIHelper>.GetInstance().PointGameTopTipPagePrefab);
			});
		}

		private void Start()
		{
		}

		[SerializeField]
		private Button mNewTableButton;

		[SerializeField]
		private Button mCloseButton;

		[SerializeField]
		private Text mContentText;

		[SerializeField]
		private Image mRootImage;
	}
}
