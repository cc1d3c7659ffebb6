/*
 * Drives a slide-in panel with a chat tab and a game-move log tab for the point game.
 * UpdateHelpString is the entry point: it picks which tabs show from a login flag, keeps the
 * caller's move list by reference, renders it, builds emoji and short-message buttons, and slides
 * the panel in. Element 0 of that list is a status string shared with its owner; Update redraws
 * the log whenever it reads UnDone there and flips it to Done. Closing or picking a message
 * returns the panel to a pool through UGUIHelper, the close button only after the slide-out tween
 * ends.
 */
using System.Linq;
using System.Collections.Generic;
using DG.Tweening;
using Firebase.Messaging;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
    public class UIPointChatPage : MonoBehaviour
    {
        /// <summary>
        /// Suit symbols indexed 0 to 3: diamond, heart, club, spade.
        /// </summary>
        public static string[] CARD_TYPE_SHOW = new string[] { "♦", "♥", "♣", "♠" };

        [SerializeField]
        private Image mRootImage;

        [SerializeField]
        private Button mCloseButton;

        [SerializeField]
        private Button mCloseMask;

        [SerializeField]
        private GameObject mEmotionRootObj;

        [SerializeField]
        private GameObject mEmotionPrefabObj;

        [SerializeField]
        private GameObject mShorMsgRootObj;

        [SerializeField]
        private GameObject mShorMsgPrefabObj;

        [SerializeField]
        private GameObject mChatTransFather;

        [SerializeField]
        private GameObject mGameMoveTransFather;

        [SerializeField]
        private Toggle mTapBarChat;

        [SerializeField]
        private Toggle mTapBarGameMove;

        [SerializeField]
        private Text mGameMoveText;

        [SerializeField]
        private ScrollRect mGameMoveScroll;

        /// <summary>
        /// Sprite table handed to every emoji item built in UpdateHelpString.
        /// </summary>
        [SerializeField]
        private Sprite[] mEmojItemSprite;

        /// <summary>
        /// Underline markers for the two tabs; SetTapContentShow lights one of them, and the
        /// chat-hidden layout in UpdateHelpString lights both.
        /// </summary>
        [SerializeField]
        private GameObject[] selectLine;

        [SerializeField]
        private GameObject mShugang;

        /// <summary>
        /// Active only in the layout where chat is hidden; while it is active, tab switches leave
        /// selectLine untouched.
        /// </summary>
        [SerializeField]
        private GameObject mOnlyChatText;

        /// <summary>
        /// The caller's list, held by reference: element 0 is a MoveListState name, the rest are
        /// log lines, and past 190 entries element 190 is read as a start index.
        /// </summary>
        private List<string> mOriginalGameMoveList;

        /// <summary>
        /// Lines in display order, rebuilt by ClearText; its Count before a rebuild tells how many
        /// lines are already in the text.
        /// </summary>
        private List<string> mShowContentList = new List<string>();

        /// <summary>
        /// Text height beyond the scroll view's height, set by UpdateScroll.
        /// </summary>
        private float mGameMoveTextHeight;

        /// <summary>
        /// Polled each frame; the owner of the list signals new moves by writing UnDone into
        /// element 0.
        /// </summary>
        private void Update()
        {
            if (this.mOriginalGameMoveList[0] == UIPointChatPage.MoveListState.UnDone.ToString())
            {
                this.UpdateGameMoveMsg(true);
            }
        }

        private void UpdateGameMoveMsg(bool needScrollToEnd = true)
        {
            // Marked Done before redrawing so the same change is drawn only once.
            this.mOriginalGameMoveList[0] = UIPointChatPage.MoveListState.Done.ToString();
            this.ClearText();
            this.UpdateScroll();
        }
        private void ClearText()
        {
            // The previous count: in the append case, lines below this index are already in the
            // text.
            int num = this.mShowContentList.Count;
            this.mShowContentList.Clear();
            int num2 = 0;
            if (this.mOriginalGameMoveList.Count <= 190)
            {
                for (int i = 1; i < this.mOriginalGameMoveList.Count; i++)
                {
                    this.mShowContentList.Add(this.mOriginalGameMoveList[i]);
                }
                num2 = this.mShowContentList.Count;
                if (num2 < num)
                {
                    num = 0;
                    this.mGameMoveText.text = string.Empty;
                }
            }
            else
            {
                // Past 190 entries, the stored start index gives a wrap-around order: from that
                // index through 190, then 1 up to it. That is always 190 lines in total, and they
                // replace the whole text.
                int num3 = int.Parse(this.mOriginalGameMoveList[190]);
                for (int j = num3; j <= 190; j++)
                {
                    this.mShowContentList.Add(this.mOriginalGameMoveList[j]);
                }
                for (int k = 1; k < num3; k++)
                {
                    this.mShowContentList.Add(this.mOriginalGameMoveList[k]);
                }
                num = 0;
                num2 = 190;
            }
            string text = string.Empty;
            // In the append case this walks only the new tail. If the list shrank below the
            // previous count, the text was emptied above and the whole list is redrawn.
            for (int l = num; l < num2; l++)
            {
                text = text + this.mShowContentList[l] + "\n";
            }
            // Append in the short case, full replace in the long case.
            if (this.mOriginalGameMoveList.Count <= 190)
            {
                this.mGameMoveText.text += text;
                return;
            }
            this.mGameMoveText.text = text;
        }

        private void UpdateScroll()
        {
            // Grows the text rect to its preferred height so the layout matches the content.
            this.mGameMoveText.GetComponent<RectTransform>().sizeDelta = new Vector2(this.mGameMoveText.GetComponent<RectTransform>().sizeDelta.x, this.mGameMoveText.preferredHeight);
            float preferredHeight = this.mGameMoveText.preferredHeight;
            float y = this.mGameMoveScroll.GetComponent<RectTransform>().sizeDelta.y;
            // Overflow, e.g. a preferred height of 900 in a 600-high view gives 300.
            this.mGameMoveTextHeight = preferredHeight - y;
            if (mGameMoveTextHeight > 0f)
            {
                // Shifting the text up by the overflow brings its last lines into view; with no
                // overflow the text stays put.
                this.mGameMoveText.GetComponent<RectTransform>().localPosition = new Vector3(this.mGameMoveText.GetComponent<RectTransform>().localPosition.x, this.mGameMoveTextHeight);
            }
        }

        /// <summary>
        /// Slides the panel out and returns it to the pool when the tween completes.
        /// </summary>
        private void UpdateRootImageOutScreenPosition()
        {
            float x2 = this.mRootImage.rectTransform.sizeDelta.x;
            float y = this.mRootImage.rectTransform.sizeDelta.y;
            // Object names ending in v take the vertical slide: anchored Y moves to minus the
            // width over 0.4 s. Others move anchored X to minus the height over 0.25 s.
            if (base.gameObject.name.ToLower().EndsWith("v"))
            {
                DG.Tweening.Tweener t = this.mRootImage.rectTransform.DOAnchorPosY(-x2, 0.4f, false).SetEase(DG.Tweening.Ease.OutQuad);
                TweenSettingsExtensions.OnComplete<DG.Tweening.Tweener>(t, () => UGUIHelper.ReturnToPool(Singleton<UGUIHelper>.GetInstance().PointGameChatPagePrefab));
                return;
            }
            DG.Tweening.Tweener t2 = this.mRootImage.rectTransform.DOAnchorPosX(-y, 0.25f, false).SetEase(DG.Tweening.Ease.OutQuad);
            TweenSettingsExtensions.OnComplete<DG.Tweening.Tweener>(t2, () => UGUIHelper.ReturnToPool(Singleton<UGUIHelper>.GetInstance().PointGameChatPagePrefab));
        }

        /// <summary>
        /// Only the chat toggle gets a listener; SetTapContentShow reads its isOn to choose between
        /// the tabs.
        /// </summary>
        private void OnEnable()
        {
            this.mCloseMask.onClick.AddListener(new UnityAction(this.OnClickClosePage));
            this.mCloseButton.onClick.AddListener(new UnityAction(this.OnClickClosePage));
            this.mTapBarChat.onValueChanged.AddListener(new UnityAction<bool>(this.OnTapValueChanged));
        }

        /// <summary>
        /// Removing a freshly created delegate still matches by target and method, so each
        /// listener added in OnEnable is removed here.
        /// </summary>
        private void OnDisable()
        {
            this.mCloseMask.onClick.RemoveListener(new UnityAction(this.OnClickClosePage));
            this.mCloseButton.onClick.RemoveListener(new UnityAction(this.OnClickClosePage));
            this.mTapBarChat.onValueChanged.RemoveListener(new UnityAction<bool>(this.OnTapValueChanged));
        }

        /// <summary>
        /// The sound plays first, then the slide-out; the pool return waits for the tween.
        /// </summary>
        private void OnClickClosePage()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLOSE));
            this.UpdateRootImageOutScreenPosition();
        }

        /// <summary>
        /// Picking a message returns the panel to the pool at once, with no slide-out, before the
        /// message is sent.
        /// </summary>
        public void OnShortMessageClick(GameObject targetButton, string text)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLOSE));
            UGUIHelper.ReturnToPool(Singleton<UGUIHelper>.GetInstance().PointGameChatPagePrefab);
            Singleton<LobbyManager>.GetInstance().SendChatMessage(false, text);
        }

        /// <summary>
        /// Quick picks (true for an emoji) play the close sound. The plain message and emote handlers below
        /// send false and play no sound.
        /// </summary>
        public void OnEmotionButtonClick(GameObject targetButton, string emotionId)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLOSE));
            UGUIHelper.ReturnToPool(Singleton<UGUIHelper>.GetInstance().PointGameChatPagePrefab);
            Singleton<LobbyManager>.GetInstance().SendChatMessage(true, emotionId);
        }

        public void OnMessageClick(GameObject targetButton, string text)
        {
            UGUIHelper.ReturnToPool(Singleton<UGUIHelper>.GetInstance().PointGameChatPagePrefab);
            Singleton<LobbyManager>.GetInstance().SendChatMessage(false, text);
        }

        public void OnEmotionClick(GameObject targetButton, string emotionId)
        {
            UGUIHelper.ReturnToPool(Singleton<UGUIHelper>.GetInstance().PointGameChatPagePrefab);
            Singleton<LobbyManager>.GetInstance().SendChatMessage(false, emotionId);
        }

        public void OnTapValueChanged(bool isOn)
        {
            // 1 - siblingIndex picks the other of the parent's first two children, so that sibling
            // refreshes too. SendMessage calls SetTapContentShow by name, even though it is
            // private.
            int siblingIndex = base.gameObject.transform.GetSiblingIndex();
            base.transform.parent.GetChild(1 - siblingIndex).SendMessage("SetTapContentShow");
            this.SetTapContentShow();
        }

        private void SetTapContentShow()
        {
            // Chat tab on: report chat mode to RootForPointGame and show the chat content; the
            // underline changes only when both tabs are shown.
            if (this.mTapBarChat.isOn)
            {
                RootForPointGame.GetInstance().SetIsChat(true);
                this.mChatTransFather.gameObject.SetActive(true);
                this.mGameMoveTransFather.gameObject.SetActive(false);
                if (!this.mOnlyChatText.activeSelf)
                {
                    this.selectLine[0].SetActive(false);
                    this.selectLine[1].SetActive(true);
                }
                return;
            }
            RootForPointGame.GetInstance().SetIsChat(false);
            this.mChatTransFather.gameObject.SetActive(false);
            this.mGameMoveTransFather.gameObject.SetActive(true);
            // 0 is the bottom of a ScrollRect, so the log opens at its newest lines.
            this.mGameMoveScroll.verticalNormalizedPosition = 0f;
            if (!this.mOnlyChatText.activeSelf)
            {
                this.selectLine[0].SetActive(true);
                this.selectLine[1].SetActive(false);
            }
        }

        public void UpdateHelpString(List<string> moveList, bool showChat)
        {
            // When LoginManager turns chat off for this game, showChat is forced false and both
            // tab toggles and mShugang are hidden. mOnlyChatText and both underlines are shown
            // instead.
            if (!Singleton<LoginManager>.GetInstance().GetShowChat_game5())
            {
                showChat = false;
                this.mTapBarChat.gameObject.SetActive(false);
                this.mShugang.SetActive(false);
                this.selectLine[0].SetActive(true);
                this.selectLine[1].SetActive(true);
                this.mOnlyChatText.SetActive(true);
                this.mTapBarGameMove.gameObject.SetActive(false);
            }
            else
            {
                this.mShugang.SetActive(true);
                this.mOnlyChatText.SetActive(false);
                this.mTapBarGameMove.gameObject.SetActive(true);
            }
            // Setting isOn raises onValueChanged when the value changes, so with OnEnable's
            // listener in place this can already run OnTapValueChanged.
            if (showChat)
            {
                this.mTapBarChat.isOn = true;
                this.mTapBarGameMove.isOn = false;
            }
            else
            {
                this.mTapBarChat.isOn = false;
                this.mTapBarGameMove.isOn = true;
            }
            // Kept by reference so Update sees the caller's later writes; drawing it now also
            // writes Done into the caller's element 0.
            this.mOriginalGameMoveList = moveList;
            this.UpdateGameMoveMsg(false);
            // Game id 4 selects this game's emoji set; each item gets this page as mFather so that
            // its click calls back into the handlers above.
            List<FenbeNex.ChatEmojItem> list = Singleton<LobbyManager>.GetInstance().GetEmojisByGame("4");
            for (int i = 0; i < list.Count; i++)
            {
                GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.mEmotionPrefabObj);
                if (gameObject != null)
                {
                    // SetParent keeps world values by default, so local scale and position are
                    // reset after it.
                    gameObject.transform.SetParent(this.mEmotionRootObj.transform);
                    gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                    gameObject.transform.localPosition = Vector3.zero;
                    UIPointChatEmotionItem component = gameObject.GetComponent<UIPointChatEmotionItem>();
                    if (component != null)
                    {
                        component.mFather = this;
                        component.UpdateInfo(list[i], this.mEmojItemSprite);
                    }
                }
            }
            // Short messages are built the same way as the emoji items.
            List<FenbeNex.ChatCommonItem> list2 = Singleton<LobbyManager>.GetInstance().GetChatCommonItemsByGame("4");
            for (int j = 0; j < list2.Count; j++)
            {
                GameObject gameObject2 = UnityEngine.Object.Instantiate<GameObject>(this.mShorMsgPrefabObj);
                if (gameObject2 != null)
                {
                    gameObject2.transform.SetParent(this.mShorMsgRootObj.transform);
                    gameObject2.transform.localScale = new Vector3(1f, 1f, 1f);
                    gameObject2.transform.localPosition = Vector3.zero;
                    UIPointChatShortMsgItem component2 = gameObject2.GetComponent<UIPointChatShortMsgItem>();
                    if (component2 != null)
                    {
                        component2.mFather = this;
                        component2.UpdateInfo(list2[j]);
                    }
                }
            }
            // Slides in to anchor 0 after 0.1 s, along the same axis the slide-out uses for this
            // object name.
            if (base.gameObject.name.ToLower().EndsWith("v"))
            {
                this.mRootImage.rectTransform.DOAnchorPosY(0f, 0.4f, false).SetDelay(0.1f).SetEase(DG.Tweening.Ease.OutQuad);
            }
            else
            {
                this.mRootImage.rectTransform.DOAnchorPosX(0f, 0.4f, false).SetDelay(0.1f).SetEase(DG.Tweening.Ease.OutQuad);
            }
            // Runs last so the tab content matches the toggles set above, even when no change
            // event fired.
            this.SetTapContentShow();
        }

        /// <summary>
        /// Drops the serialized references when the object is destroyed.
        /// </summary>
        private void OnDestroy()
        {
            this.mRootImage = null;
            this.mCloseButton = null;
            this.mCloseMask = null;
            this.mEmotionRootObj = null;
            this.mEmotionPrefabObj = null;
            this.mShorMsgRootObj = null;
            this.mShorMsgPrefabObj = null;
            this.mTapBarChat = null;
            this.mTapBarGameMove = null;
            this.mGameMoveText = null;
        }

        /// <summary>
        /// These names are stored as strings in element 0 of the move list; Update compares that
        /// element against UnDone.
        /// </summary>
        public enum MoveListState
        {
            UnDone,
            Done
        }
    }
}
