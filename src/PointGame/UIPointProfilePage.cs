/*
 * Fills and animates a profile panel for one room member, showing the head icon, name and chip
 * count, plus a second chip figure only when the member is the logged-in account. UpdateUI sets
 * the content and slides the root image to x = 0, and Hide slides it back out by its own width and
 * then returns the page prefab to the UGUI helper pool. The close button and the close mask share
 * one handler, which is registered on enable and removed on disable so that a pooled page never
 * carries more than one registration per button.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
namespace PointGame
{
    public class UIPointProfilePage : MonoBehaviour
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

        public void UpdateUI(ClientProto.RoomMember member)
        {
            {
                int iconIndex = 0;
                // A null or empty icon string falls back to index 0; any other value must be a
                // plain integer, or int.Parse throws a FormatException before any text is set.
                if (member.icon == null || (member.icon != null && member.icon.Length == 0))
                {
                    iconIndex = 0;
                }
                else
                {
                    iconIndex = int.Parse(member.icon);
                }
                mHeadIconImage.sprite = PageManager.baz(iconIndex);
            }
            // Only the local account gets the extra total, which is its account coin minus the
            // chips this member holds, so coin 5000 and jetton 1200 display the formatted 3800.
            if (member.id == LoginManager.GetInstance().GetAccountBaseInfo().id)
            {
                mChipsAll.transform.parent.gameObject.SetActive(true);
                mChipsAll.text = CoinFormat.Kmb2(LoginManager.GetInstance().GetAccountBaseInfo().coin - member.jetton);
                OnReSizeTransform(mChipsAll);
            }
            else
            {
                mChipsAll.transform.parent.gameObject.SetActive(false);
            }

            mChips.text = CoinFormat.Kmb2(member.jetton);
            OnReSizeTransform(mChips);
            mNameText.text = member.name;

            // Moves the panel in over 0.4 s after a 0.1 s delay; Hide moves it back to the x equal
            // to its width.
            mRootImage.rectTransform.DOAnchorPosX(0, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuart).OnComplete(() =>
            {
            });
        }

        /// <summary>
        /// Widens a chip label and its "bkg" sibling to fit the text, and needs siblings named
        /// "bkg" and "Image" under the label's parent, because Find returns null otherwise and the
        /// call fails.
        /// </summary>
        private void OnReSizeTransform(Text txt)
        {
            // A preferred width of 80 gives the label 125 and the background 124; at 66 or below
            // both reset to fixed widths of 66 and 100, with the background height taken from the
            // "Image" sibling.
            if (txt.preferredWidth > 66)
            {
                txt.GetComponent<RectTransform>().sizeDelta = new Vector2(44 + txt.preferredWidth + 1, txt.GetComponent<RectTransform>().sizeDelta.y);
                txt.transform.parent.Find("bkg").GetComponent<RectTransform>().sizeDelta = new Vector2(44 + txt.preferredWidth, txt.transform.parent.Find("Image").GetComponent<RectTransform>().sizeDelta.y);
            }
            else
            {
                txt.GetComponent<RectTransform>().sizeDelta = new Vector2(66, txt.GetComponent<RectTransform>().sizeDelta.y);
                txt.transform.parent.Find("bkg").GetComponent<RectTransform>().sizeDelta = new Vector2(100, txt.transform.parent.Find("Image").GetComponent<RectTransform>().sizeDelta.y);
            }
        }

        private void RemoveButtonClickEvent()
        {
            mCloseMask.onClick.RemoveListener(OnCloseButtonClick);
            mCloseButton.onClick.RemoveListener(OnCloseButtonClick);
        }

        private void OnCloseButtonClick()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLOSE));

            Hide();
        }



        private void OnDisable()
        {
            mCloseMask.onClick.RemoveListener(OnCloseButtonClick);
            mCloseButton.onClick.RemoveListener(OnCloseButtonClick);
        }

        private void AddButtonClickEvent()
        {
            mCloseMask.onClick.AddListener(OnCloseButtonClick);
            mCloseButton.onClick.AddListener(OnCloseButtonClick);
        }

        public void Show()
        {
            mRootImage.rectTransform.DOAnchorPosX(mRootImage.rectTransform.sizeDelta.x, 0.3f).SetEase(Ease.OutQuart).OnComplete(() =>
            {
                UGUIHelper.ReturnToPool(Singleton<UGUIHelper>.GetInstance().PointGameProfilePagePrefab);
            });
        }

        public void Hide()
        {
            mRootImage.rectTransform.DOAnchorPosX(mRootImage.rectTransform.sizeDelta.x, 0.3f).SetEase(Ease.OutQuart).OnComplete(() =>
            {
                UGUIHelper.ReturnToPool(Singleton<UGUIHelper>.GetInstance().PointGameProfilePagePrefab);
            });
        }
        private void Start()
        {
        }

        private void OnEnable()
        {
            // Pairing this with OnDisable stops repeated pool activations from stacking duplicate
            // click handlers.
            mCloseMask.onClick.AddListener(OnCloseButtonClick);
            mCloseButton.onClick.AddListener(OnCloseButtonClick);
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
    }

}
