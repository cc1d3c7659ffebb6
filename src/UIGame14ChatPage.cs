/*
 * Drives a panel that exists in two copies: a landscape layout, whose fields have no S suffix, and
 * a portrait layout, whose fields end in S. Both copies are kept in step, and the one that doesn't
 * match the screen's aspect is hidden by squashing its Y scale to zero. Show keeps a reference to
 * a queue of move strings, builds emoji and short-message buttons for both layouts, slides the
 * panels in and picks a tab. On every tenth frame, Update copies the queue into mShowContentList
 * if it changed, then repaints both lists from small pools of items, drawing only a 14-row window
 * around the scroll position. Emoji and short-message items get this page as mFather, and
 * SendEmotion and SendShortMsg close the page through PageManager before sending through
 * LobbyManager.
 */
using System;using System.Collections.Generic;using System.Reflection;using UnityEngine;using System.Linq;using DG.Tweening;using FenbeNex;using UnityEngine.SceneManagement;using UnityEngine.UI;using System.Text;using System.IO;

public class UIGame14ChatPage : UnityEngine.MonoBehaviour
{
    public enum State
    {
        UnDone = 0,
        Done = 1,
    }

    [UnityEngine.SerializeField]
    private UnityEngine.UI.Image mRootImage;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Button mCloseButton;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Button mCloseMask;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject mEmotionRootObj;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject mEmotionPrefabObj;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject mShorMsgRootObj;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject mShorMsgPrefabObj;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject mChatTransFather;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject mGameMoveTransFather;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Button mTapBarChat;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Button mTapBarGameMove;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Text mGameMoveText;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.ScrollRect mGameMoveScroll;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject mHisObj;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject mPlayerRootObj;
    [UnityEngine.SerializeField]
    private UIBig2GameMoveItem[] objItem;
    [UnityEngine.SerializeField]
    private UIBig2CardItem[] cardItem;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Scrollbar sBar;
    [UnityEngine.SerializeField]
    private UnityEngine.Sprite[] mEmojItemSprite;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Image mRootImageS;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Button mCloseButtonS;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Button mCloseMaskS;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject mEmotionRootObjS;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject mShorMsgRootObjS;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject mChatTransFatherS;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject mGameMoveTransFatherS;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Button mTapBarChatS;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Button mTapBarGameMoveS;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Text mGameMoveTextS;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.ScrollRect mGameMoveScrollS;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject mHisObjS;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject mPlayerRootObjS;
    [UnityEngine.SerializeField]
    private UIBig2GameMoveItem[] objItemS;
    [UnityEngine.SerializeField]
    private UIBig2CardItem[] cardItemS;
    [UnityEngine.SerializeField]
    private UnityEngine.UI.Scrollbar sBarS;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject horizontalRoot;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject verticalRoot;

    /// <summary>
    /// True while the chat tab is selected; it is set by Show and by the two tab handlers, and it
    /// is passed on to UIGame14Root.
    /// </summary>
    private bool chatBtn;
    /// <summary>
    /// Holds the caller's queue itself rather than a copy, so entries the caller adds later are
    /// picked up by the periodic SyncContentList in Update.
    /// </summary>
    private System.Collections.Generic.Queue<string> mOriginalGameMoveList;
    private float lastStartIndex;
    /// <summary>
    /// Snapshot of the queue in dequeue order, head first; list rows are indexed into this list,
    /// never into the queue.
    /// </summary>
    private System.Collections.Generic.List<string> mShowContentList = new System.Collections.Generic.List<string>();
    private float startIdx = -70f;
    private float maxHight = 400f;

    public static int MAX_LENGTH = 90;

    private void Start()
    {
    }

    private void Update()
    {
        // Syncing and repainting run on one frame in ten, so a new entry can take up to ten frames
        // to appear, while the orientation switch below runs every frame.
        if (UnityEngine.Time.frameCount % 10 == 0)
        {
            SyncContentList(true);
            RefreshLandscapeList();
            RefreshPortraitList();
        }

        // A Y scale of zero hides a layout while leaving it active, so both copies keep being
        // refreshed and whichever matches the current aspect is the one seen.
        bool landscape = UnityEngine.Screen.width > UnityEngine.Screen.height;
        horizontalRoot.transform.localScale = new UnityEngine.Vector3(1f, landscape ? 1f : 0f, 1f);
        verticalRoot.transform.localScale = new UnityEngine.Vector3(1f, landscape ? 0f : 1f, 1f);
    }

    private void OnEnable()
    {
        // Both layouts share the same handlers, so a click in either one updates both. OnDisable
        // removes exactly these eight listeners, so a disable and enable cycle doesn't register
        // them twice.
        mCloseMask.onClick.AddListener(OnCloseClicked);
        mCloseButton.onClick.AddListener(OnCloseClicked);
        mTapBarChat.onClick.AddListener(OnChatTabClicked);
        mTapBarGameMove.onClick.AddListener(OnGameMoveTabClicked);
        mCloseMaskS.onClick.AddListener(OnCloseClicked);
        mCloseButtonS.onClick.AddListener(OnCloseClicked);
        mTapBarChatS.onClick.AddListener(OnChatTabClicked);
        mTapBarGameMoveS.onClick.AddListener(OnGameMoveTabClicked);
    }

    private void OnDisable()
    {
        mCloseMask.onClick.RemoveListener(OnCloseClicked);
        mCloseButton.onClick.RemoveListener(OnCloseClicked);
        mTapBarChat.onClick.RemoveListener(OnChatTabClicked);
        mTapBarGameMove.onClick.RemoveListener(OnGameMoveTabClicked);
        mCloseMaskS.onClick.RemoveListener(OnCloseClicked);
        mCloseButtonS.onClick.RemoveListener(OnCloseClicked);
        mTapBarChatS.onClick.RemoveListener(OnChatTabClicked);
        mTapBarGameMoveS.onClick.RemoveListener(OnGameMoveTabClicked);
    }

    private void OnDestroy()
    {
        // Releases the references to the main landscape and portrait widgets when this object is
        // destroyed.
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
        mRootImageS = null;
        mCloseButtonS = null;
        mCloseMaskS = null;
        mEmotionRootObjS = null;
        mShorMsgRootObjS = null;
        mTapBarChatS = null;
        mTapBarGameMoveS = null;
        mGameMoveTextS = null;
    }

    public void Show(System.Collections.Generic.Queue<string> gameMoves, bool showChat)
    {
        // When the login settings hide chat, the requested tab is overridden and both chat tab
        // buttons are hidden, so the page opens on the move history.
        if (!Singleton<LoginManager>.GetInstance().GetShowChat())
        {
            showChat = false;
            mTapBarChat.gameObject.SetActive(false);
            mTapBarChatS.gameObject.SetActive(false);
        }
        chatBtn = showChat;
        mOriginalGameMoveList = gameMoves;

        // All four pools are indexed with objItem's length, so each must be at least that long;
        // every pooled row is hidden before the first repaint.
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].gameObject.SetActive(false);
            cardItem[i].gameObject.SetActive(false);
            objItemS[i].gameObject.SetActive(false);
            cardItemS[i].gameObject.SetActive(false);
        }
        // Copies without comparing, because mShowContentList may still hold the rows from an
        // earlier call to Show.
        SyncContentList(false);

        // Each emoji gets one instance per layout, at scale 1 under the landscape root and scale 2
        // under the portrait root, and the short messages below are built the same way.
        System.Collections.Generic.List<FenbeNex.ChatEmojItem> emotions = Singleton<LobbyManager>.GetInstance().GetEmojisByGame("4");
        foreach (FenbeNex.ChatEmojItem emotion in emotions)
        {
            UnityEngine.GameObject landscapeObj = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(mEmotionPrefabObj);
            UnityEngine.GameObject portraitObj = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(mEmotionPrefabObj);
            if (landscapeObj == null)
            {
                continue;
            }
            SetupEmotionItem(landscapeObj, mEmotionRootObj, 1f, emotion);
            SetupEmotionItem(portraitObj, mEmotionRootObjS, 2f, emotion);
        }

        System.Collections.Generic.List<FenbeNex.ChatCommonItem> shortMessages = Singleton<LobbyManager>.GetInstance().GetChatCommonItemsByGame("4");
        foreach (FenbeNex.ChatCommonItem shortMessage in shortMessages)
        {
            UnityEngine.GameObject landscapeObj = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(mShorMsgPrefabObj);
            if (landscapeObj != null)
            {
                SetupShortMsgItem(landscapeObj, mShorMsgRootObj, 1f, shortMessage);
            }
            UnityEngine.GameObject portraitObj = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(mShorMsgPrefabObj);
            if (portraitObj != null)
            {
                SetupShortMsgItem(portraitObj, mShorMsgRootObjS, 2f, shortMessage);
            }
        }

        // Both panels slide to fixed X positions, -337 for landscape and 2 for portrait, over 0.4
        // s after a 0.1 s delay.
        mRootImage.rectTransform.DOLocalMoveX(-337f, 0.4f).SetDelay(0.1f).SetEase(DG.Tweening.Ease.OutQuad);
        mRootImageS.rectTransform.DOLocalMoveX(2f, 0.4f).SetDelay(0.1f).SetEase(DG.Tweening.Ease.OutQuad);

        // Selecting the tab also sets the checkmarks and tells UIGame14Root which tab is active.
        if (chatBtn)
        {
            OnChatTabClicked();
        }
        else
        {
            OnGameMoveTabClicked();
        }
        // BottomContent is invoked by its name as a string after 0.2 s, so renaming that method
        // breaks this call without any compile error.
        Invoke("BottomContent", 0.2f);
    }

    /// <summary>
    /// Parents obj under root, sets a uniform X and Y scale, and puts it at the parent's local
    /// origin.
    /// </summary>
    private void PlaceUnder(UnityEngine.GameObject obj, UnityEngine.GameObject root, float scale)
    {
        obj.transform.SetParent(root.transform);
        obj.transform.localScale = new UnityEngine.Vector3(scale, scale, 1f);
        obj.transform.localPosition = UnityEngine.Vector3.zero;
    }

    /// <summary>
    /// Only objects that carry a UIGame14ChatEmotionItem are wired up; the item receives this page
    /// as mFather together with the emoji data and the sprite set.
    /// </summary>
    private void SetupEmotionItem(UnityEngine.GameObject obj, UnityEngine.GameObject root, float scale, FenbeNex.ChatEmojItem emotion)
    {
        PlaceUnder(obj, root, scale);
        UIGame14ChatEmotionItem item = obj.GetComponent<UIGame14ChatEmotionItem>();
        if (item != null)
        {
            item.mFather = this;
            item.SetEmotion(emotion, mEmojItemSprite);
        }
    }

    /// <summary>
    /// Only objects that carry a UIGame14ChatShortMsgItem are wired up, with this page as mFather
    /// and the message data passed to SetItemData.
    /// </summary>
    private void SetupShortMsgItem(UnityEngine.GameObject obj, UnityEngine.GameObject root, float scale, FenbeNex.ChatCommonItem shortMessage)
    {
        PlaceUnder(obj, root, scale);
        UIGame14ChatShortMsgItem item = obj.GetComponent<UIGame14ChatShortMsgItem>();
        if (item != null)
        {
            item.mFather = this;
            item.SetItemData(shortMessage);
        }
    }

    private void OnCloseClicked()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_Close));
        // Each of the two close tweens calls PageManager.bas(PageManager.uv) when it finishes, so the call runs once
        // per tween.
        mRootImage.rectTransform.DOLocalMoveX(-800f, 0.25f).SetEase(DG.Tweening.Ease.OutQuad).OnComplete(() => PageManager.bas(PageManager.uv));
        mRootImageS.rectTransform.DOLocalMoveX(2f, 0.25f).SetEase(DG.Tweening.Ease.OutQuad).OnComplete(() => PageManager.bas(PageManager.uv));
    }

    private void OnChatTabClicked()
    {
        chatBtn = true;
        mChatTransFather.SetActive(true);
        mGameMoveTransFather.SetActive(false);
        mChatTransFatherS.SetActive(true);
        mGameMoveTransFatherS.SetActive(false);
        RefreshTabCheckmarks(chatBtn);
    }

    public void OnGameMoveTabClicked()
    {
        chatBtn = false;
        mChatTransFather.SetActive(false);
        mGameMoveTransFather.SetActive(true);
        // Normalized position 0 is the bottom of a vertical ScrollRect, so switching to the move
        // history shows the last rows of the list.
        mGameMoveScroll.verticalNormalizedPosition = 0f;
        mChatTransFatherS.SetActive(false);
        mGameMoveTransFatherS.SetActive(true);
        mGameMoveScrollS.verticalNormalizedPosition = 0f;
        RefreshTabCheckmarks(chatBtn);
    }

    /// <summary>
    /// The root receives chatBtn rather than the parameter, and the two are equal at both call
    /// sites. Each tab button needs a child named Checkmark, or Find returns null and the next call
    /// throws.
    /// </summary>
    private void RefreshTabCheckmarks(bool chatSelected)
    {
        UIGame14Root.GetInstance().SetChatSelected(chatBtn);
        mTapBarChat.transform.Find("Checkmark").gameObject.SetActive(chatSelected);
        mTapBarChatS.transform.Find("Checkmark").gameObject.SetActive(chatSelected);
        mTapBarGameMove.transform.Find("Checkmark").gameObject.SetActive(!chatSelected);
        mTapBarGameMoveS.transform.Find("Checkmark").gameObject.SetActive(!chatSelected);
    }

    /// <summary>
    /// Closes the page before sending. SendEmotion passes true and SendShortMsg passes false as the
    /// first argument of SendChatMessage, and only SendEmotion plays the close sound.
    /// </summary>
    public void SendEmotion(UnityEngine.GameObject item, string content)
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_Close));
        PageManager.bas(PageManager.uv);
        Singleton<LobbyManager>.GetInstance().SendChatMessage(true, content);
    }

    public void SendShortMsg(UnityEngine.GameObject item, string content)
    {
        PageManager.bas(PageManager.uv);
        Singleton<LobbyManager>.GetInstance().SendChatMessage(false, content);
    }

    /// <summary>
    /// When onlyIfChanged is true, the list is copied only if the counts differ or some position
    /// differs in the queue's head-first order. For example, queue [a,b,c] against list [a,b,x]
    /// copies, while against [a,b,c] it returns early. Expects Show to have set
    /// mOriginalGameMoveList.
    /// </summary>
    private void SyncContentList(bool onlyIfChanged = true)
    {
        if (onlyIfChanged)
        {
            bool changed = mShowContentList.Count != mOriginalGameMoveList.Count;
            if (!changed)
            {
                string[] moves = mOriginalGameMoveList.ToArray();
                for (int i = 0; i < mShowContentList.Count; i++)
                {
                    if (mShowContentList[i] != moves[i])
                    {
                        changed = true;
                        break;
                    }
                }
            }
            if (!changed)
            {
                return;
            }
        }
        mShowContentList.Clear();
        mShowContentList.AddRange(mOriginalGameMoveList);
    }

    public void RefreshLandscapeList()
    {
        // Landscape rows are 70 units apart, with move items at x 60 and card items at x 0, and
        // the content is at least 563 tall.
        RefreshList(mPlayerRootObj, objItem, cardItem, 70, 563, 60f, 0f);
    }

    public void RefreshPortraitList()
    {
        // Portrait rows are 110 units apart, with move items at x -150 and card items at x -310,
        // and the content is at least 920 tall.
        RefreshList(mPlayerRootObjS, objItemS, cardItemS, 110, 920, -150f, -310f);
    }

    private void RefreshList(UnityEngine.GameObject root, UIBig2GameMoveItem[] moveItems, UIBig2CardItem[] cardItems, int rowHeight, int minHeight, float moveX, float cardX)
    {
        // The window starts at the row scrolled to the top. With landscape and root y 350,
        // firstRow is 350 / 70 = 5 and lastRow is 19. A negative y is clamped to 0, and the cast
        // applies before the integer division.
        float rootY = root.transform.localPosition.y;
        int firstRow = (int)(rootY < 0f ? 0f : rootY) / rowHeight;
        int lastRow = firstRow + 14;

        // Each pass hides at most one move item and one card item whose row has left the window,
        // because of the break; the rest are recycled on later passes ten frames apart. Both loops
        // assume pools of at least 10.
        for (int i = 0; i < 10; i++)
        {
            int num = moveItems[i].mCurNum;
            if (num < firstRow || num >= lastRow)
            {
                moveItems[i].gameObject.SetActive(false);
                break;
            }
        }
        for (int i = 0; i < 10; i++)
        {
            int num = cardItems[i].mCurNum;
            if (num < firstRow || num >= lastRow)
            {
                cardItems[i].gameObject.SetActive(false);
                break;
            }
        }
        // At 100 or more entries, every pooled item is hidden on each refresh, so the loop below
        // places the visible rows again from scratch.
        if (mShowContentList.Count >= 100)
        {
            for (int i = 0; i < 10; i++)
            {
                cardItems[i].gameObject.SetActive(false);
                moveItems[i].gameObject.SetActive(false);
            }
        }

        // Entries that contain a question mark are drawn with a card item and all others with a
        // move item; rows past the end of the list or past the 14-row window are skipped.
        for (int row = firstRow; row < mShowContentList.Count && row < lastRow; row++)
        {
            string content = mShowContentList[row];
            if (content.Contains("?"))
            {
                ShowCardItem(cardItems, row, content, rowHeight, cardX);
            }
            else
            {
                ShowMoveItem(moveItems, row, content, rowHeight, moveX);
            }
        }

        int count = mShowContentList.Count;
        // Short lists keep minHeight and longer ones get count * rowHeight + 10. In landscape, 5
        // entries give 450 < 563, so 563; 8 entries give 660 >= 563, so 570.
        int height = count * rowHeight + 100 < minHeight ? minHeight : count * rowHeight + 10;
        root.GetComponent<UnityEngine.RectTransform>().sizeDelta = new UnityEngine.Vector2(300f, height);
    }

    private void ShowMoveItem(UIBig2GameMoveItem[] items, int row, string content, int rowHeight, float x)
    {
        // A row already shown by an active item with a matching mCurNum is left alone, so repeated
        // refreshes don't draw it twice.
        foreach (UIBig2GameMoveItem item in items)
        {
            if (item.gameObject.activeSelf && item.mCurNum == row)
            {
                return;
            }
        }

        UIBig2GameMoveItem free = null;
        foreach (UIBig2GameMoveItem item in items)
        {
            if (!item.gameObject.activeSelf)
            {
                free = item;
                break;
            }
        }
        // Nothing is drawn if the pool is used up or the entry is empty or "0"; the row stays
        // blank until a later refresh frees an item.
        if (free == null || string.IsNullOrEmpty(content) || content == "0")
        {
            return;
        }

        free.gameObject.SetActive(true);
        // Rows stack downward from the top, so landscape row 3 sits at y -210 and portrait row 3
        // at y -330.
        startIdx = row * -rowHeight;
        free.edj(content, row);
        free.GetComponent<UnityEngine.RectTransform>().anchoredPosition = new UnityEngine.Vector2(x, startIdx);
        maxHight = startIdx * -1f + 100f;
    }

    /// <summary>
    /// Follows the same skip, pool and placement rules as ShowMoveItem, but for the card pool and
    /// filled through SetInfo.
    /// </summary>
    private void ShowCardItem(UIBig2CardItem[] items, int row, string content, int rowHeight, float x)
    {
        foreach (UIBig2CardItem item in items)
        {
            if (item.gameObject.activeSelf && item.mCurNum == row)
            {
                return;
            }
        }

        UIBig2CardItem free = null;
        foreach (UIBig2CardItem item in items)
        {
            if (!item.gameObject.activeSelf)
            {
                free = item;
                break;
            }
        }
        if (free == null || string.IsNullOrEmpty(content) || content == "0")
        {
            return;
        }

        free.gameObject.SetActive(true);
        startIdx = row * -rowHeight;
        free.SetInfo(content, row);
        free.GetComponent<UnityEngine.RectTransform>().anchoredPosition = new UnityEngine.Vector2(x, startIdx);
        maxHight = startIdx * -1f + 100f;
    }

    /// <summary>
    /// Scrolls each list toward its last rows. The landscape offset grows by 70 for each entry
    /// beyond 8, so 10 entries give 700 - 560 = 140 and 8 or fewer stay at 0.
    /// </summary>
    private void BottomContent()
    {
        int count = mShowContentList.Count;
        mPlayerRootObj.GetComponent<UnityEngine.RectTransform>().anchoredPosition = new UnityEngine.Vector2(0f, count * 70 > 560 ? count * 70 - 560 : 0);
        // For the portrait list, 10 entries give 1100 - 920 = 180, and 8 or fewer stay at 0.
        mPlayerRootObjS.GetComponent<UnityEngine.RectTransform>().anchoredPosition = new UnityEngine.Vector2(0f, count * 110 > 920 ? count * 110 - 920 : 0);
    }
}
