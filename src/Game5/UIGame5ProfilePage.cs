/*
 * Slides a player profile panel in from the side, filled with a room member's icon, name and
 * jetton, and slides it back out when closed. Show sets the texts and sprite, sizes each chip
 * field's badge, then tweens the root image's local X to 418. The close button and the mask both
 * lead to Hide, which tweens X to 718 and on completion calls PageManager.bas with PageManager.tg.
 * Listeners are added in OnEnable and removed in OnDisable, so repeated activation does not stack
 * them.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
namespace Game5
{
	public class UIGame5ProfilePage : MonoBehaviour
	{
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
		[SerializeField]
		private Text mChipsAll;
		private void Start()
		{
		}
		private void OnEnable()
		{
			mCloseMask.onClick.AddListener(OnCloseClick);
			mCloseButton.onClick.AddListener(OnCloseClick);
		}
		private void OnDisable()
		{
			mCloseMask.onClick.RemoveListener(OnCloseClick);
			mCloseButton.onClick.RemoveListener(OnCloseClick);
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
		public void Show(ClientProto.RoomMember member)
		{
			// An empty or null icon falls back to index 0; otherwise the icon must be an integer
			// string, or int.Parse throws before anything is shown.
			int iconIndex = 0;
			if (string.IsNullOrEmpty(member.icon))
			{
				iconIndex = 0;
			}
			else
			{
				iconIndex = int.Parse(member.icon);
			}
			mHeadIconImage.sprite = PageManager.baz(iconIndex);
			// The total row is shown only for the logged-in account; its value is account coin
			// minus the jetton in this room, e.g. coin 5000 and jetton 1200 give 3800.
			if (member.id == Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id)
			{
				mChipsAll.transform.parent.gameObject.SetActive(true);
				mChipsAll.text = CoinFormat.Grouped(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin - member.jetton);
				ResizeChipsText(mChipsAll);
			}
			else
			{
				mChipsAll.transform.parent.gameObject.SetActive(false);
			}
			mChips.text = CoinFormat.Grouped(member.jetton);
			ResizeChipsText(mChips);
			mNameText.text = member.name;
			mRootImage.rectTransform.DOLocalMoveX(418f, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(OnShowComplete);
		}
		public void Hide()
		{
			mRootImage.rectTransform.DOLocalMoveX(718f, 0.3f).SetEase(Ease.OutQuad).OnComplete(OnHideComplete);
		}
		private void OnCloseClick()
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLOSE));
			Hide();
		}
		private static void OnShowComplete()
		{
		}
		private static void OnHideComplete()
		{
			PageManager.bas(PageManager.tg);
		}
		/// <summary>
		/// Widens the text and its sibling "bkg" badge to fit the number. Above 66 units of
		/// preferred width, the badge is 44 plus that width (80 gives 124) and the text is one unit
		/// wider; otherwise they stay fixed at 66 and 100. The badge height copies the sibling
		/// "Image".
		/// </summary>
		private void ResizeChipsText(Text text)
		{
			RectTransform textRect = text.GetComponent<RectTransform>();
			RectTransform backgroundRect = text.transform.parent.Find("bkg").GetComponent<RectTransform>();
			float imageHeight = text.transform.parent.Find("Image").GetComponent<RectTransform>().sizeDelta.y;
			if (text.preferredWidth > 66f)
			{
				textRect.sizeDelta = new Vector2(44f + text.preferredWidth + 1f, textRect.sizeDelta.y);
				backgroundRect.sizeDelta = new Vector2(44f + text.preferredWidth, imageHeight);
			}
			else
			{
				textRect.sizeDelta = new Vector2(66f, textRect.sizeDelta.y);
				backgroundRect.sizeDelta = new Vector2(100f, imageHeight);
			}
		}
	}
}
