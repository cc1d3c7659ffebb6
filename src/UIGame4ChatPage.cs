/*
 * Drives an in-game panel with two tabs: a chat tab of emoji and quick-message buttons fetched
 * from LobbyManager for game "4", and a game-move tab showing a text log. UpdateGameMoveData is
 * the entry point: it picks the starting tab, stores the move list, renders it once, spawns the
 * buttons and slides the panel in. Update then re-renders the log every tenth frame if the stored
 * list's contents differ from what was last shown. Spawned buttons call back into
 * OnClickShortMsgBtn and OnClickEmojBtn, which send through LobbyManager. A GameObject name ending
 * in "v" (any case) slides the panel vertically; any other name slides it horizontally.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

using FenbeNex;

/// <summary>
/// 牌局内的聊天页面
/// </summary>
public class UIGame4ChatPage : MonoBehaviour {
    //===常规变量=====================================================

    [SerializeField]
    private Image mRootImage;//背景面板

    [SerializeField]
    private Button mCloseButton;//关闭按钮

    [SerializeField]
    private Button mCloseMask;//遮罩，用来关闭

    [SerializeField]
    private GameObject mEmotionRootObj;//表情根节点

    [SerializeField]
    private GameObject mEmotionPrefabObj;//表情预制件

    [SerializeField]
    private GameObject mShorMsgRootObj;//快捷消息根节点

    [SerializeField]
    private GameObject mShorMsgPrefabObj;//快捷消息预制件

    [SerializeField]
    private GameObject mChatTransFather;//对话框的父节点

    [SerializeField]
    private GameObject mGameMoveTransFather;//牌局的父节点

    [SerializeField]
    private Toggle mTapBarChat;//聊天-标签按钮

    [SerializeField]
    private Toggle mTapBarGameMove;//牌局-标签按钮

    [SerializeField]
    private Text mGameMoveText;//牌局的文本框
    [SerializeField]
    private ScrollRect mGameMoveScroll;
    [SerializeField]
    private Sprite[] mEmojItemSprite;//表情表单

    /*  牌局的卡片类型表示  */
    public static string[] CARD_TYPE_SHOW = new string[4] { "♦", "♥", "♣", "♠" };//分别代表  方块 红桃 梅花 黑桃

    /// <summary>
    /// Holds the caller's list by reference, so later changes the caller makes to that list are
    /// picked up by the periodic comparison in RefreshGameMoveData.
    /// </summary>
    private List<string> mOriginalGameMoveList;

    /// <summary>
    /// Only the last MAX_LENGTH entries are joined into the text; with 200 entries, the entries at
    /// indices 20 through 199 are shown.
    /// </summary>
    public static int MAX_LENGTH = 180;//只展示180条记录

    /// <summary>
    /// Copy of the move list as last rendered, compared element by element against
    /// mOriginalGameMoveList to decide whether the text must be rebuilt.
    /// </summary>
    private List<string> mShowContentList = new List<string>();

    /// <summary>
    /// The close listeners added here are removed in OnDisable, so re-enabling the page does not
    /// register them twice.
    /// </summary>
    void OnEnable() {
        mCloseMask.onClick.AddListener(OnClosePageBtnClick);
        mCloseButton.onClick.AddListener(OnClosePageBtnClick);
        mTapBarChat.onValueChanged.AddListener(OnValueChange);
    }

    #region 打开或关闭聊天页面  
    /// <summary>
    /// 点击了关闭聊天页面
    /// </summary>
    void OnClosePageBtnClick() {
        //===播放音效===================================================
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);

        //===进行特效动画=================================================
        if (gameObject.name.ToLower().EndsWith("v") == true) {
            //竖版时，执行消失的动画
            mRootImage.rectTransform.DOAnchorPosY(-244f, 0.4f).SetEase(Ease.OutQuad).OnComplete(delegate {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
            });
        }
        else {
            // Horizontal layout slides the panel to x = -778 over 0.25 s, and the vertical branch
            // moves it to y = -244 over 0.4 s; these are the counterparts of the opening positions
            // set in UpdateGameMoveData.
            mRootImage.rectTransform.DOAnchorPosX(-778f, 0.25f).SetEase(Ease.OutQuad).OnComplete(delegate {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
            });
        }
    }
    #endregion

    void OnDisable() {
        mCloseMask.onClick.RemoveListener(OnClosePageBtnClick);
        mCloseButton.onClick.RemoveListener(OnClosePageBtnClick);
    }

    /// <summary>
    /// When LoginManager reports chat as disabled, the chat toggle is hidden and the game-move tab
    /// is forced on, whatever bShowChatFirst says.
    /// </summary>
    public void UpdateGameMoveData(List<string> list, bool bShowChatFirst) {
        if (Singleton<LoginManager>.GetInstance().GetShowChat() == false) {
            bShowChatFirst = false;
            mTapBarChat.gameObject.SetActive(false);
        }

        if (bShowChatFirst == true) {
            mTapBarChat.isOn = true;
            mTapBarGameMove.isOn = false;
        }
        else {
            mTapBarChat.isOn = false;
            mTapBarGameMove.isOn = true;
        }

        mOriginalGameMoveList = list;
        // Passing false skips the change check, so the text is rebuilt at once even if the
        // contents equal what was shown before.
        RefreshGameMoveData(false);

        List<ChatEmojItem> emojItemList = Singleton<LobbyManager>.GetInstance().GetEmojisByGame("4");
        for (int i = 0; i < emojItemList.Count; i++) {
            // A null instance is skipped. Otherwise the instance is parented under the emoji root
            // with scale 1 and position zero, then given this page as its callback target along
            // with its emoji data and the sprite table.
            GameObject tempGameObj = GameObject.Instantiate(mEmotionPrefabObj);
            if (tempGameObj == null) {
                continue;
            }
            tempGameObj.transform.SetParent(mEmotionRootObj.transform);
            tempGameObj.transform.localScale = new Vector3(1, 1, 1);
            tempGameObj.transform.localPosition = Vector3.zero;

            UIGame4ChatEmotionItem tempEmotionItem = tempGameObj.GetComponent<UIGame4ChatEmotionItem>();
            if (tempEmotionItem != null) {
                tempEmotionItem.mFather = this;
                tempEmotionItem.SetIconImage(emojItemList[i], mEmojItemSprite);
            }
        }

        List<ChatCommonItem> commonItemList = Singleton<LobbyManager>.GetInstance().GetChatCommonItemsByGame("4");
        for (int i = 0; i < commonItemList.Count; i++) {
            GameObject tempGameObj = GameObject.Instantiate(mShorMsgPrefabObj);
            if (tempGameObj == null) {
                continue;
            }
            tempGameObj.transform.SetParent(mShorMsgRootObj.transform);
            tempGameObj.transform.localScale = new Vector3(1, 1, 1);
            tempGameObj.transform.localPosition = Vector3.zero;

            UIGame4ChatShortMsgItem tempMsgItem = tempGameObj.GetComponent<UIGame4ChatShortMsgItem>();
            if (tempMsgItem != null) {
                tempMsgItem.mFather = this;
                tempMsgItem.SetText(commonItemList[i]);
            }
        }

        if (gameObject.name.ToLower().EndsWith("v") == true) {//竖版时，执行往上出现的动画

            // Slides in after a 0.1 s delay, to y = 244 in vertical layout or x = -358 in
            // horizontal layout.
            mRootImage.rectTransform.DOAnchorPosY(244f, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(delegate {
            
            });
        }
        else {
            mRootImage.rectTransform.DOAnchorPosX(-358f, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(delegate {

            });
        }
        // Runs last, so the visible container matches the isOn values set above.
        SetTapContentShow();
    }

    /// <summary>
    /// 点击了哪个快捷消息 进行发送
    /// </summary>
    /// <param name="go"></param>
    /// <param name="str"></param>
    public void OnClickShortMsgBtn(GameObject go, string str) {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        // The first argument tells the two kinds apart: true for quick-message text here, false
        // for emoji in OnClickEmojBtn.
        Singleton<LobbyManager>.GetInstance().SendChatMessage(true, str);
    }

    /// <summary>
    /// 点击了某个emoj
    /// </summary>
    /// <param name="go"></param>
    /// <param name="str"></param>
    public void OnClickEmojBtn(GameObject go, string str) {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        Singleton<LobbyManager>.GetInstance().SendChatMessage(false, str);
    }

    void Start() {

    }

    /// <summary>
    /// Shows the container of the tab that is on. The chat tab passes true to SetChatRedPoint and
    /// the game-move tab passes false. Switching to game moves sets verticalNormalizedPosition to
    /// 0, the bottom, so the newest entries at the end of the log are visible.
    /// </summary>
    internal void SetTapContentShow() {
        if (mTapBarChat.isOn == true) {
            UIGame4Root.GetInstance().SetChatRedPoint(true);
            mChatTransFather.gameObject.SetActive(true);
            mGameMoveTransFather.gameObject.SetActive(false);
        }
        else {
            UIGame4Root.GetInstance().SetChatRedPoint(false);
            mChatTransFather.gameObject.SetActive(false);
            mGameMoveTransFather.gameObject.SetActive(true);
            mGameMoveScroll.verticalNormalizedPosition = 0;
        }
    }

    /// <summary>
    /// With isNeedAnalysis true (the default, used by Update), a rebuild happens only if the counts
    /// differ or any element differs; otherwise the method returns without touching the text.
    /// </summary>
    private void RefreshGameMoveData(bool isNeedAnalysis = true) {
        if (isNeedAnalysis == true) {
            bool isNeedRefresh = false;
            if (mShowContentList.Count == mOriginalGameMoveList.Count) {//如果牌局信息有变化 则刷新 否则不刷新
                for (int i = 0; i < mShowContentList.Count; i++) {
                    if (mShowContentList[i] != mOriginalGameMoveList[i]) {
                        isNeedRefresh = true;
                        break;
                    }
                }
            }
            else {
                isNeedRefresh = true;
            }
            if (isNeedRefresh == false) {
                return;
            }
        }

        mShowContentList.Clear();
        mShowContentList.AddRange(mOriginalGameMoveList);

        string str = string.Empty;
        int startIndex = mShowContentList.Count > MAX_LENGTH ? mShowContentList.Count - MAX_LENGTH : 0;
        for (int i = startIndex; i < mShowContentList.Count; i++) {
            // Every entry is followed by a newline, so the text also ends with "\n".
            str = str + mShowContentList[i] + "\n";
        }

        // The rect's height is then set to preferredHeight, keeping its width, so the scroll
        // content grows to fit all lines.
        mGameMoveText.text = str;

        //用这个自适应文本
        mGameMoveText.GetComponent<RectTransform>().sizeDelta = new Vector2(mGameMoveText.GetComponent<RectTransform>().sizeDelta.x, mGameMoveText.preferredHeight);
    }

    public void OnValueChange(bool isOn) {

        // This page and its counterpart are assumed to sit at indices 0 and 1 under the same
        // parent. 1 - index picks the other one (0 gives 1, 1 gives 0), which is told through
        // SendMessage to update its tab contents before this page updates its own. The isOn value
        // is not used, since both pages read their toggles directly.
        int siblin_index = gameObject.transform.GetSiblingIndex();
        base.transform.parent.GetChild(1 - siblin_index).SendMessage("SetTapContentShow");
        SetTapContentShow();
    }

    void Update() {
        // Runs only when frameCount is divisible by 10, so list changes show within ten frames
        // without a comparison on every frame.
        if (Time.frameCount % 10 == 0) {
            RefreshGameMoveData();
        }
    }

    void OnDestroy() {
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
