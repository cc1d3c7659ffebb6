/*
 * Drives the game's chat panel, which has two tabs: emoji and common-phrase buttons, and a
 * scrolling log of past card moves. InitShowChatView builds the buttons and stores the caller's
 * move list. It then shows the log, picks the starting tab and slides the panel in. Entry 0 of
 * that list is a status flag. Update polls the flag each frame and rebuilds the log text when it
 * reads UnDone, and the rebuild sets it back to Done. Tab changes go through SetTapContentShow,
 * which also tells UIGame5Root which tab is active. Closing slides the panel back out.
 */
using System.Collections.Generic;
using DG.Tweening;
using FenbeNex;
using UnityEngine;
using UnityEngine.UI;

namespace Game5
{
    public class UIGame5ChatPage : MonoBehaviour
    {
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
        //Short Message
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
        [SerializeField]
        private Sprite[] mEmojItemSprite;
        [SerializeField]
        private GameObject[] selectLine;
        [SerializeField]
        private GameObject mShugang;
        [SerializeField]
        private GameObject mOnlyChatText;

        /// <summary>
        /// The caller's list, held by reference: entry 0 is the status flag, and move lines start
        /// at index 1.
        /// </summary>
        private List<string> mOriginalGameMoveList;
        private float mGameMoveTextHeight;

        /// <summary>
        /// Suit symbols indexed 0 to 3: diamond, heart, club, spade.
        /// </summary>
        public static string[] CARD_TYPE_SHOW = new string[] { "♦", "♥", "♣", "♠" };

        /// <summary>
        /// The enum names are compared as strings against entry 0 of the move list.
        /// </summary>
        public enum StateShowType
        {
            UnDone,
            Done
        }

        /// <summary>
        /// 激活View
        /// </summary>
        private void OnEnable()
        {
            // The close button and the background mask both run the same close animation.
            mCloseMask.onClick.AddListener(OnClickCloseView);
            mCloseButton.onClick.AddListener(OnClickCloseView);
            mTapBarChat.onValueChanged.AddListener(ShowOtherTapButtonIsOn);
        }

        /// <summary>
        /// Only the two close listeners are removed here.
        /// </summary>
        private void OnDisable()
        {
            mCloseMask.onClick.RemoveListener(OnClickCloseView);
            mCloseButton.onClick.RemoveListener(OnClickCloseView);
        }

        /// <summary>
        /// 初始化聊天界面：表情、常用词汇和历史出牌路线。
        /// </summary>
        public void InitShowChatView(List<string> listInfo, bool IsOn)
        {
            // When the login settings turn chat off, both tab toggles are hidden and the move log
            // is forced open. Both select lines stay lit, because SetTapContentShow leaves them
            // alone while mOnlyChatText is active.
            if (!LoginManager.GetInstance().GetShowChat_game5())
            {
                IsOn = false;
                mTapBarChat.gameObject.SetActive(false);
                mShugang.SetActive(false);
                selectLine[0].SetActive(true);
                selectLine[1].SetActive(true);
                mOnlyChatText.SetActive(true);
                mTapBarGameMove.gameObject.SetActive(false);
            }
            else
            {
                mShugang.SetActive(true);
                mOnlyChatText.SetActive(false);
                mTapBarGameMove.gameObject.SetActive(true);
            }
            if (IsOn)
            {
                mTapBarChat.isOn = true;
                mTapBarGameMove.isOn = false;
            }
            else
            {
                mTapBarChat.isOn = false;
                mTapBarGameMove.isOn = true;
            }
            // Update reads entry 0 of this list every frame, so it must be assigned here before
            // the first frame. Later changes the caller makes to the same list, such as setting
            // entry 0 to UnDone, trigger a refresh.
            mOriginalGameMoveList = listInfo;
            RefreshGameMovetText(false);
            // Each call creates a new set of items under the roots and does not remove items made
            // by earlier calls.
            var tChatEmotionList = LobbyManager.GetInstance().GetEmojisByGame("4");
            for (var i = 0; i < tChatEmotionList.Count; i++)
            {
                var tEmotionItem = Instantiate(mEmotionPrefabObj);
                if (tEmotionItem != null)
                {
                    // SetParent keeps the world transform by default, so scale and position are
                    // reset to local values after parenting.
                    tEmotionItem.transform.SetParent(mEmotionRootObj.transform);
                    tEmotionItem.transform.localScale = new Vector3(1f, 1f, 1f);
                    tEmotionItem.transform.localPosition = Vector3.zero;
                    var tEmotionScript = tEmotionItem.GetComponent<UIGame5ChatEmotionItem>();
                    if (tEmotionScript != null)
                    {
                        tEmotionScript.mFather = this;
                        tEmotionScript.Init(tChatEmotionList[i], mEmojItemSprite);
                    }
                }
            }
            var tChatCommonList = LobbyManager.GetInstance().GetChatCommonItemsByGame("4");
            for (var i = 0; i < tChatCommonList.Count; i++)
            {
                var tShortMsgItem = Instantiate(mShorMsgPrefabObj);
                if (tShortMsgItem != null)
                {
                    tShortMsgItem.transform.SetParent(mShorMsgRootObj.transform);
                    tShortMsgItem.transform.localScale = new Vector3(1f, 1f, 1f);
                    tShortMsgItem.transform.localPosition = Vector3.zero;
                    var tShortMsgScript = tShortMsgItem.GetComponent<UIGame5ChatShortMsgItem>();
                    if (tShortMsgScript != null)
                    {
                        tShortMsgScript.mFather = this;
                        tShortMsgScript.Init(tChatCommonList[i]);
                    }
                }
            }

            //播放一个过场动画
            if (gameObject.name.ToLower().EndsWith("v")) {
                // An object name ending in "v", in any case, slides the panel vertically to y 244;
                // any other name slides it horizontally to x -358. Both wait 0.1 s and run for 0.4
                // s.
                mRootImage.rectTransform.DOAnchorPosY(244f, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad)
                    .OnComplete(() => { });
            }
            else
            {
                mRootImage.rectTransform.DOAnchorPosX(-358f, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad)
                    .OnComplete(() => { });
            }
            SetTapContentShow();
        }


        /// <summary>
        /// The lines built by the last refresh; its count marks how many lines are already in the
        /// text.
        /// </summary>
        List<string> mShowContentList = new List<string>();

        /// <summary>
        /// 刷新历史出牌记录
        /// </summary>
        private void RefreshGameMovetText(bool IsLongText = true)//播放最近历史出牌记录的刷新文字函数
        {
            // Marking the flag Done first stops Update from rebuilding again on the next frame.
            mOriginalGameMoveList[0] = StateShowType.Done.ToString();
            // 先清空
            var preTextCount = mShowContentList.Count;
            // The old count is saved above before clearing, so only lines added since the last
            // refresh get appended.
            mShowContentList.Clear();
            int endIndex = 0;
            // Incremental mode: if 5 lines were shown and the list now has 8 entries, indices 5
            // and 6 are appended to the existing text.
            if (mOriginalGameMoveList.Count <= 190)
            {
                for (int i = 1, count = mOriginalGameMoveList.Count; i < count; i++)
                {
                    mShowContentList.Add(mOriginalGameMoveList[i]);
                }
                endIndex = mShowContentList.Count;
            }
            else
            {
                // Past 190 entries, entry 190 is read as an integer start index. The 190 shown
                // lines run from that index up to 190, then wrap around from 1 up to the index
                // minus one. The whole text is replaced rather than appended.
                int indexLimits = int.Parse(mOriginalGameMoveList[190]);
                for (int i = indexLimits; i <= 190; i++)
                {
                    mShowContentList.Add(mOriginalGameMoveList[i]);
                }
                for (int i = 1; i < indexLimits; i++)
                {
                    mShowContentList.Add(mOriginalGameMoveList[i]);
                }
                preTextCount = 0;
                endIndex = 190;
            }
            var tContentInfo = string.Empty;
            // In incremental mode preTextCount can equal endIndex, and then nothing is appended.
            for (int i = preTextCount; i < endIndex; i++)//按照List容量大小来取值显示
            {
                tContentInfo += mShowContentList[i] + "\n";
            }
            if (mOriginalGameMoveList.Count <= 190)
            {
                mGameMoveText.text += tContentInfo;
            }
            else
            {
                mGameMoveText.text = tContentInfo;
            }

            SetGameMoveText();
        }

        private void Update()
        {
            // Polling the shared flag lets other code ask for a refresh just by writing UnDone
            // into entry 0.
            if (mOriginalGameMoveList[0] == StateShowType.UnDone.ToString())
            {
                RefreshGameMovetText();
            }
        }

        private void SetGameMoveText()
        {
            //重新设置一下ChatListLayout的高度
            mGameMoveText.GetComponent<RectTransform>().sizeDelta = new Vector2(mGameMoveText.GetComponent<RectTransform>().sizeDelta.x, mGameMoveText.preferredHeight);
            // The text rect is first stretched to its preferred height. Any part taller than the
            // scroll viewport becomes the y offset: a 900-high text in a 600-high viewport is
            // placed at y 300, which brings the latest lines into view.
            float textHight = mGameMoveText.preferredHeight;
            float scrollHight = mGameMoveScroll.GetComponent<RectTransform>().sizeDelta.y;
            mGameMoveTextHeight = textHight - scrollHight;
            if (mGameMoveTextHeight > 0)
            {
                mGameMoveText.GetComponent<RectTransform>().localPosition = new Vector3(
                          mGameMoveText.GetComponent<RectTransform>().localPosition.x, mGameMoveTextHeight);
            }
        }

        /// <summary>
        /// 点击真正关闭按钮
        /// </summary>
        public void TapCloseRealBtn(GameObject button, string _worldPos)
        {
            //make close sound
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLOSE));
            // The close sound and then the click sound both play.
            ChatBtnFingerBlinkImg();
            // Passing false here (a short message), and true in TapRealCloseBtn (an emoji), is the only difference between the
            // two handlers besides the sound.
            LobbyManager.GetInstance().SendChatMessage(false, _worldPos);
        }

        /// <summary>
        /// 点击真正关闭按钮
        /// </summary>
        public void TapRealCloseBtn(GameObject button, string _worldPos)
        {
            // Unlike TapCloseRealBtn, this plays only the click sound.
            ChatBtnFingerBlinkImg();
            LobbyManager.GetInstance().SendChatMessage(true, _worldPos);
        }

        /// <summary>
        /// 关闭界面
        /// </summary>
        private void OnClickCloseView()
        {
            //make close sound
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLOSE));
            // The exit moves mirror the entry: vertical panels go to y -244 in 0.4 s, and
            // horizontal ones to x -778 in 0.25 s. The click sound plays when the move finishes.
            // The object itself is not deactivated here.
            if (gameObject.name.ToLower().EndsWith("v"))
            {
                mRootImage.rectTransform.DOAnchorPosY(-244f, 0.4f).SetEase(Ease.OutQuad)
                    .OnComplete(ChatBtnFingerBlinkImg);
            }
            else
            {
                mRootImage.rectTransform.DOAnchorPosX(-778f, 0.25f).SetEase(Ease.OutQuad).OnComplete(ChatBtnFingerBlinkImg);
            }

        }
        private static void ChatBtnFingerBlinkImg() {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
        }

        /// <summary>
        /// 按钮状态转换
        /// </summary>
        public void ShowOtherTapButtonIsOn(bool IsOn)
        {
            // The IsOn argument is ignored; the toggle states are read again instead. The sibling
            // at index 1 minus this one's index (0 to 1, 1 to 0) gets SetTapContentShow by
            // SendMessage, which can reach a private method. This needs the parent to have a
            // second child that handles that message.
            var tTapObjInfo = gameObject.transform.GetSiblingIndex();
            transform.parent.GetChild(1 - tTapObjInfo).SendMessage("SetTapContentShow");
            SetTapContentShow();
        }

        /// <summary>
        /// 点击Bar显示相应的东西
        /// </summary>
        private void SetTapContentShow()
        {
            // The chat tab shows the emoji and phrase content, and the other tab shows the move
            // log. The select lines swap only when the tab bar is visible.
            if (mTapBarChat.isOn)
            {
                UIGame5Root.GetInstance().SwitchChatState(true);
                mChatTransFather.gameObject.SetActive(true);
                mGameMoveTransFather.gameObject.SetActive(false);
                if (!mOnlyChatText.activeSelf) {
                    selectLine[0].SetActive(false);
                    selectLine[1].SetActive(true);
                }
            }
            else
            {
                UIGame5Root.GetInstance().SwitchChatState(false);
                mChatTransFather.gameObject.SetActive(false);
                mGameMoveTransFather.gameObject.SetActive(true);
                // A normalized position of 0 scrolls the log to the bottom, where the newest lines
                // are.
                mGameMoveScroll.verticalNormalizedPosition = 0;
                if (!mOnlyChatText.activeSelf) {
                    selectLine[0].SetActive(true);
                    selectLine[1].SetActive(false);
                }
            }
        }

        /// <summary>
        /// 释放掉资源
        /// </summary>
        private void OnDestroy()
        {
            // The serialized references are cleared when the object is destroyed.
            mRootImage = null;
            mCloseButton = null;
            mCloseMask = null;
            mEmotionRootObj = null;
            mEmotionPrefabObj = null;
            mShorMsgRootObj = null;
            mShorMsgPrefabObj = null;
            mTapBarChat = null;
            mTapBarGameMove = null;
            mGameMoveText = null;
        }
    }
}
