/*
 * Slide-in side menu for the point game that lets the player stand up or sit down, go back to the
 * room or the lobby after a confirmation box, and open the rules page. Set picks the stand or sit
 * look from whether the logged-in account id is in the current room's member list, then slides the
 * root image to anchor zero. ShowStandUpPage slides it off by its own size and returns the page
 * prefab to the pool when the tween ends. The axis of both slides depends on whether the
 * GameObject name ends in "v". The back flows share mConfirmToLobby, which must be set before
 * ShowConfirmBack because the message box callback reads it later.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ClientProto;
using System;
using UnityEngine.Events;
using DominoProto;

namespace PointGame
{
    /// <summary>
    /// Every serialized reference is expected to be assigned in the prefab, since OnEnable,
    /// OnDisable, Set and ShowStandUpPage use them without null checks.
    /// </summary>
    public class UIPointBackPage : MonoBehaviour
    {
        [SerializeField]
        Image mRootImage;
        [SerializeField]
        Button mCloseButton;
        [SerializeField]
        Button mCloseMask;
        [SerializeField]
        Button mStandOprButton;
        [SerializeField]
        Button mBackToRoomButton;
        [SerializeField]
        Button mRulesButton;
        [SerializeField]
        Button mRulesCloseButton;
        [SerializeField]
        Button mRulesColseButton2;
        [SerializeField]
        Image mStandOprUpImage;
        [SerializeField]
        Image mStandOprDownImage;
        [SerializeField]
        Text mStandOprText;
        // True while the confirmation shown is back-to-lobby's, false while it is back-to-room's.
        bool mConfirmToLobby;
        /// <summary>
        /// The scene switch and the client parameter are set only once the player confirms.
        /// </summary>
        void OnBackLobbyEventHandleBackRoomEvent()
        {
            Debug.LogError("BackLobbyEventHandleBackRoomEvent");
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            // Must be set before ShowConfirmBack, because the OK branch of onMsgConfirmReturn
            // reads it to pick enFunc_DominoPage and the game id held by RootForPointGame.
            mConfirmToLobby = false;
            ShowConfirmBack();
        }

        /// <summary>
        /// Alias for OnBackLobbyEventHandleBackRoomEvent, so it takes the back-to-room path.
        /// </summary>
        void BackRoomEvent()
        {
            OnBackLobbyEventHandleBackRoomEvent();
        }

        #region private function
        private void ShowConfirmBack()
        {
            // The returned object is queried for UIMessageBoxPage; if that component is missing,
            // no box appears, onMsgConfirmReturn is never called and nothing is sent.
            GameObject obj = PageManager.bax(PageManager.zt(), false);
            UIMessageBoxPage page = obj.GetComponent<UIMessageBoxPage>();
            if (page != null)
            {
                // OK/Cancel box whose answer arrives later through onMsgConfirmReturn, which reads
                // mConfirmToLobby when the answer comes, not when the box is opened.
                page.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL,
                    LocManager.GetInstance().GetText(LocKey.KEY_GAME5_NOTICE_TITLE),
                    LocManager.GetInstance().GetText(LocKey.KEY_GAME5_BACKPAGE_BACK_MAKESURE),
                    onMsgConfirmReturn);
            }
        }
        /// <summary>
        /// Forwards without touching mConfirmToLobby, so the value set most recently decides where
        /// OK leads.
        /// </summary>
        private void ShowConfirmBackMessage()
        {
            ShowConfirmBack();
        }
        private void onMsgConfirmReturn(MessageBoxResult _enType)
        {
            // The message box is closed for every answer. Only OK sets the page to go back to,
            // opens the main page and sends the back-lobby command.
            PageManager.bas(PageManager.zt());
            if (_enType == MessageBoxResult.OK)
            {
                // Example: after the lobby path mConfirmToLobby is true, so enFunc_Default and an
                // empty string are passed. After the room path, enFunc_DominoPage and the current
                // point game's mGameID are passed.
                GameManager.GetInstance().bfo(mConfirmToLobby ? eFuncEnterNames.enFunc_Default : eFuncEnterNames.enFunc_DominoPage);
                GameManager.GetInstance().bfm(mConfirmToLobby ? string.Empty : RootForPointGame.GetInstance().mGameID);
                PageManager.bax(PageManager.sn, false);
                // JsonUtility writes the public serializable fields, so cmd must be set to 32
                // before ToJson for it to be in the message.
                CS_CMD_ROOM_BACKLOBBY backLobby = new CS_CMD_ROOM_BACKLOBBY();
                backLobby.cmd = 32;
                string json = JsonUtility.ToJson(backLobby);
                NetWorkManager.Send(json);
            }
        }
        /// <summary>
        /// Passes the answer unchanged to onMsgConfirmReturn.
        /// </summary>
        private void OnConfirmBackMessageReturn(MessageBoxResult _enType)
        {
            onMsgConfirmReturn(_enType);
        }
        /// <summary>
        /// Tests GetInstanceWithoutCreate before unsubscribing, so no event calls are made when it
        /// yields no live instance. The same two handlers subscribed in Start are removed.
        /// </summary>
        void OnDestroy()
        {
            if (GlobalEventNotify.GetInstanceWithoutCreate())
            {
                GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(8, OnDelegateShowMyBackRoom);
                GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(7, OnDelegateShowMyBackLobby);
            }
            mCloseMask = null;
            mRootImage = null;
            mCloseButton = null;
            mStandOprButton = null;
            mBackToRoomButton = null;
            mStandOprUpImage = null;
            mStandOprDownImage = null;
            mStandOprText = null;

            mRulesButton = null;
            if (mRulesCloseButton != null)
            {
                mRulesCloseButton.onClick.RemoveAllListeners();
                mRulesColseButton2.onClick.RemoveAllListeners();
            }
            mRulesCloseButton = null;
            mRulesColseButton2 = null;
        }
        /// <summary>
        /// Same teardown as OnDestroy, but it can be called while the object is alive. After it
        /// runs, OnEnable, OnDisable, Set and ShowStandUpPage would meet null fields.
        /// </summary>
        void ClearReferences()
        {
            if (GlobalEventNotify.GetInstanceWithoutCreate())
            {
                GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(8, OnDelegateShowMyBackRoom);
                GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(7, OnDelegateShowMyBackLobby);
            }
            mCloseMask = null;
            mRootImage = null;
            mCloseButton = null;
            mStandOprButton = null;
            mBackToRoomButton = null;
            mStandOprUpImage = null;
            mStandOprDownImage = null;
            mStandOprText = null;

            mRulesButton = null;
            if (mRulesCloseButton != null)
            {
                mRulesCloseButton.onClick.RemoveAllListeners();
                mRulesColseButton2.onClick.RemoveAllListeners();
            }
            mRulesCloseButton = null;
            mRulesColseButton2 = null;
        }

        /// <summary>
        /// Works on the room body held by LobbyManager. A seated player gets the stand-up command.
        /// Otherwise sitting is refused when the room is full or the account's coin is below
        /// minGold. When sitting is allowed, the menu slides away and the take-coin page opens with
        /// the player's coins and the room limits.
        /// </summary>
        private void OnStandOprButtonClick()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            bool _hasSelfInRoom = false;
            bool _isRoomFull = false;
            string _roomIDDelegate = string.Empty;
            AccountBaseInfo _userInfo = LoginManager.GetInstance().GetAccountBaseInfo();
            if (_userInfo != null)
            {
                string _userID = _userInfo.id;
                SC_CMD_ROOM_ENTER_body myRoomBody = LobbyManager.GetInstance().RoomEnterBody();
                if (myRoomBody != null)
                {
                    _roomIDDelegate = myRoomBody.roomid;
                    int len = myRoomBody.memberlist.Length;
                    // The room counts as full only when the member count equals maxmember exactly.
                    if (len == LobbyManager.GetInstance().RoomEnterBody().roomInfo.maxmember)  //人数已满
                    {
                        _isRoomFull = true;
                    }
                    // The loop stops at the first member whose id matches the account id.
                    for (int i = 0; i < len; i++)
                    {
                        RoomMember member = myRoomBody.memberlist[i];
                        if (member.id == _userID)
                        {
                            _hasSelfInRoom = true;
                            break;
                        }
                    }
                }
            }
            // With no account or no room body, both flags stay false and control goes to the
            // sit-down branch.
            string json = string.Empty;
            if (_hasSelfInRoom) //站起
            {
                // cmd 30 is the only field set on the stand-up request before it is serialized.
                json = JsonUtility.ToJson(new CS_CMD_ROOM_STANDUP { cmd = 30 });
                PageManager.bax(PageManager.sn, false);
                NetWorkManager.Send(json);
            }
            else//坐下
            {
                if (_isRoomFull)//房间满
                {
                    GameObject _object = PageManager.bax(PageManager.zx(), false);
                    if (_object != null)
                    {
                        UITipsPage page = _object.GetComponent<UITipsPage>();
                        if (page != null)
                        {
                            string _tipsText = LocManager.GetInstance().GetText(LocKey.KEY_GAME5_SITDOWN_FAIL_FULL);
                            page.SetContent(_tipsText, 1f);
                        }
                    }
                }
                else
                {
                    var room = LobbyManager.GetInstance().RoomEnterBody();
                    // The room limits come from fixRoomPrivate, a JSON string in the room info
                    // parsed as FixRoomTexasInfo. Example: coin 500 with minGold 1000 shows the
                    // not-enough-money warning and returns; coin 5000 goes on to the take-coin
                    // page.
                    var mainOptions = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(room.roomInfo.fixRoomPrivate);
                    if (LoginManager.GetInstance().GetAccountBaseInfo().coin < mainOptions.minGold)
                    {
                        RootForPointGame.GetInstance().ShowWarning(LocManager.GetInstance().GetText(LocKey.KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH));
                        return;
                    }
                    // The coin count is read before the slide-out starts and becomes the first
                    // argument of OpenTakeCoinPage.
                    var localCoinCnt = LoginManager.GetInstance().GetAccountBaseInfo().coin;
                    // The hide tween runs on its own timeline, a 0.1 s delay plus 0.4 s, so the
                    // take-coin page is requested in this same frame, before
                    // OnHideBackMenuAnimationComplete pools this page.
                    ShowStandUpPage();

                    GameObject _obj = PageManager.bax(PageManager.bac(), false);
                    if (_obj != null)
                    {
                        UITakeCoinPage _uiTakeCoinPage = _obj.GetComponent<UITakeCoinPage>();
                        if (_uiTakeCoinPage != null)
                        {
                            _uiTakeCoinPage.OpenTakeCoinPage(localCoinCnt, mainOptions.minGold, mainOptions.maxGold,
                                room.gameid, room.roomid, 1, -1, true, 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Plays the close sound and runs the shared slide-out, so the page is pooled only after
        /// the tween ends.
        /// </summary>
        private void OnCloseButtonClick()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLOSE));
            ShowStandUpPage();
        }

        /// <summary>
        /// Scans chairs 0 through 8 in order and returns the first one no member sits on. Example:
        /// members on chairs 0, 1 and 3 give 2. If all nine chairs are taken, or there is no room
        /// body, the result stays 0, the same value a free chair 0 gives.
        /// </summary>
        private int GetMyOpid()
        {
            int opid = 0;
            SC_CMD_ROOM_ENTER_body myRoomBody = LobbyManager.GetInstance().RoomEnterBody();
            if (myRoomBody != null)
            {
                int len = myRoomBody.memberlist.Length;
                for (int i = 0; i < 9; i++)
                {
                    bool seatFlag = false;
                    for (int j = 0; j < len; j++)
                    {
                        RoomMember member = myRoomBody.memberlist[j];
                        int memberChair = member.chair;
                        if (i == memberChair)
                        {
                            seatFlag = true;
                            break;
                        }
                    }

                    if (!seatFlag)
                    {
                        opid = i;
                        break;
                    }
                }
            }
            return opid;
        }

        /// <summary>
        /// Returns the same value as GetMyOpid.
        /// </summary>
        private int GetFreeChair()
        {
            return GetMyOpid();
        }
        #endregion

        #region UIPointBackPage
        /// <summary>
        /// Refreshes the stand/sit button from room membership and slides the root image in. The
        /// images and text must already be assigned, since they are used without checks.
        /// </summary>
        public void Set()
        {
            bool _hasSelfInRoom = false;
            AccountBaseInfo _userInfo = LoginManager.GetInstance().GetAccountBaseInfo();
            if (_userInfo != null)
            {
                string _userID = _userInfo.id;
                SC_CMD_ROOM_ENTER_body myRoomBody = LobbyManager.GetInstance().RoomEnterBody();
                if (myRoomBody != null)
                {
                    int len = myRoomBody.memberlist.Length;
                    for (int i = 0; i < len; i++)
                    {
                        RoomMember member = myRoomBody.memberlist[i];
                        if (member.id == _userID)
                        {
                            _hasSelfInRoom = true;
                            break;
                        }
                    }
                }
            }
            if (_hasSelfInRoom)
            {
                mStandOprUpImage.gameObject.SetActive(true);
                mStandOprDownImage.gameObject.SetActive(false);
                mStandOprText.text = LocManager.GetInstance().GetText(LocKey.KEY_GAME5_STAND_UP);
            }
            else
            {
                mStandOprUpImage.gameObject.SetActive(false);
                mStandOprDownImage.gameObject.SetActive(true);
                mStandOprText.text = LocManager.GetInstance().GetText(LocKey.KEY_GAME5_SIT_DOWN);
            }
            // A name ending in "v", in any letter case, selects a slide on Y; any other name
            // slides on X. ShowStandUpPage uses the same test, so the slide in and the slide out
            // stay on one axis.
            if (gameObject.name.ToLower().EndsWith("v"))
            {
                // Tweens to anchor 0 over 0.4 s after a 0.1 s delay. The empty OnComplete does
                // nothing.
                mRootImage.rectTransform.DOAnchorPosY(0, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(() => { });
            }
            else
            {
                mRootImage.rectTransform.DOAnchorPosX(0, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(() => { });
            }
        }
        public void Show()
        {
            Set();
        }
        /// <summary>
        /// Event 8 hides the menu and event 7 goes to an empty handler. OnDestroy and
        /// ClearReferences remove both subscriptions.
        /// </summary>
        void Start()
        {
            GlobalEventNotify.GetInstance().Subscribe(8, OnDelegateShowMyBackRoom);
            GlobalEventNotify.GetInstance().Subscribe(7, OnDelegateShowMyBackLobby);
        }
        /// <summary>
        /// Runs the same subscriptions as Start.
        /// </summary>
        void RegisterEvents()
        {
            Start();
        }
        /// <summary>
        /// Listeners are added each time the object is enabled. OnDisable removes the mask, close,
        /// stand and back-to-room listeners, so a pooled page that is enabled again does not stack
        /// those handlers.
        /// </summary>
        void OnEnable()
        {
            mCloseMask.onClick.AddListener(OnCloseButtonClick);
            mCloseButton.onClick.AddListener(OnCloseButtonClick);
            mStandOprButton.onClick.AddListener(OnStandOprButtonClick);

            // This button uses the back-to-room path, which sets mConfirmToLobby to false before
            // showing the box.
            mBackToRoomButton.onClick.AddListener(OnBackLobbyEventHandleBackRoomEvent);

            mRulesButton.onClick.AddListener(GameRuleButtonClick);

        }
        /// <summary>
        /// Adds the same listeners as OnEnable.
        /// </summary>
        void AddButtonListeners()
        {
            OnEnable();
        }

        /// <summary>
        /// Slides the rules panel's "Root" image, found under the close button's parent, to local X
        /// -777 over 0.3 s, and returns the rules prefab to the pool only when that tween ends.
        /// Both rules close buttons lose their listeners and are set to null at once, before the
        /// tween finishes.
        /// </summary>
        void OnRulesClosePrssed()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLOSE));
            mRulesColseButton2.transform.parent.transform.Find("Root").GetComponent<Image>().rectTransform.DOLocalMoveX(-777, 0.3f).SetEase(Ease.OutQuad).OnComplete(
            () =>
            {
                UGUIHelper.ReturnToPool(Singleton<UGUIHelper>.GetInstance().PointGameRulesPagePrefab);
            });
            mRulesCloseButton.onClick.RemoveAllListeners();
            mRulesCloseButton = null;
            mRulesColseButton2.onClick.RemoveAllListeners();
            mRulesColseButton2 = null;
        }
        void OnRulesCloseClick()
        {
            OnRulesClosePrssed();
        }

        /// <summary>
        /// Spawns the rules prefab through UGUIHelper; OnRulesClosePrssed later returns the same
        /// prefab to the pool.
        /// </summary>
        void GameRuleButtonClick()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            UGUIHelper.SpawnObject(Singleton<UGUIHelper>.GetInstance().PointGameRulesPagePrefab);
        }
        void OnRulesButtonClick()
        {
            GameRuleButtonClick();
        }

        /// <summary>
        /// Same stand/sit logic as OnStandOprButtonClick, step for step, including the exact
        /// full-room test and the minGold check.
        /// </summary>
        void OnRulesComfrimClick()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            bool _hasSelfInRoom = false;
            bool _isRoomFull = false;
            string _roomIDDelegate = string.Empty;
            AccountBaseInfo _userInfo = LoginManager.GetInstance().GetAccountBaseInfo();
            if (_userInfo != null)
            {
                string _userID = _userInfo.id;
                SC_CMD_ROOM_ENTER_body myRoomBody = LobbyManager.GetInstance().RoomEnterBody();
                if (myRoomBody != null)
                {
                    _roomIDDelegate = myRoomBody.roomid;
                    int len = myRoomBody.memberlist.Length;
                    if (len == LobbyManager.GetInstance().RoomEnterBody().roomInfo.maxmember)  //人数已满
                    {
                        _isRoomFull = true;
                    }
                    for (int i = 0; i < len; i++)
                    {
                        RoomMember member = myRoomBody.memberlist[i];
                        if (member.id == _userID)
                        {
                            _hasSelfInRoom = true;
                            break;
                        }
                    }
                }
            }
            string json = string.Empty;
            if (_hasSelfInRoom) //站起
            {
                json = JsonUtility.ToJson(new CS_CMD_ROOM_STANDUP { cmd = 30 });
                PageManager.bax(PageManager.sn, false);
                NetWorkManager.Send(json);
            }
            else//坐下
            {
                if (_isRoomFull)//房间满
                {
                    GameObject _object = PageManager.bax(PageManager.zx(), false);
                    if (_object != null)
                    {
                        UITipsPage page = _object.GetComponent<UITipsPage>();
                        if (page != null)
                        {
                             string _tipsText =  LocManager.GetInstance().GetText(LocKey.KEY_GAME5_SITDOWN_FAIL_FULL);
                            page.SetContent(_tipsText, 1f);
                        }
                    }
                }
                else
                {
                    var room = LobbyManager.GetInstance().RoomEnterBody();
                    var mainOptions = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(room.roomInfo.fixRoomPrivate);
                    if (LoginManager.GetInstance().GetAccountBaseInfo().coin < mainOptions.minGold)
                    {
                        RootForPointGame.GetInstance().ShowWarning(LocManager.GetInstance().GetText(LocKey.KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH));
                        return;
                    }
                    var localCoinCnt = LoginManager.GetInstance().GetAccountBaseInfo().coin;
                    ShowStandUpPage();

                    GameObject obj = PageManager.bax(PageManager.bac(), false);
                    if (obj != null)
                    {
                        UITakeCoinPage _uiTakeCoinPage = obj.GetComponent<UITakeCoinPage>();
                        if (_uiTakeCoinPage != null)
                        {
                            _uiTakeCoinPage.OpenTakeCoinPage(localCoinCnt, mainOptions.minGold, mainOptions.maxGold,
                                room.gameid, room.roomid, 1, -1, true, 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes a button index and a parameter, ignores both, plays the close sound and hides the
        /// menu.
        /// </summary>
        void OnCloseMessageButtonClick(int iButtonIndex, object objButtonParam)
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLOSE));
            ShowStandUpPage();
        }

        /// <summary>
        /// Reads roomtype from the current room body, so a room must already have been entered.
        /// autoMach is set to -1 before the auto-sit request is made.
        /// </summary>
        void OnOpenRoomButtonClick()
        {
            LobbyManager.GetInstance().autoMach = -1;
            LobbyManager.GetInstance().RequestAutoSitDown("5", LobbyManager.GetInstance().RoomEnterBody().roomInfo.roomtype, -1, -1);
        }
        void QuickPlayRoom()
        {
            OnOpenRoomButtonClick();
        }

        void OnBackLobbyEvent()
        {
            Debug.LogError("BackLobbyEvent");
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            // Same as the room variant, but OK sets the default scene and an empty client
            // parameter.
            mConfirmToLobby = true;
            ShowConfirmBack();
        }
        /// <summary>
        /// Alias for OnBackLobbyEvent.
        /// </summary>
        void BackToLobby()
        {
            OnBackLobbyEvent();
        }

        /// <summary>
        /// Empty handler, so event 7 has no effect on this page.
        /// </summary>
        void OnDelegateShowMyBackLobby(int handler, object param)
        {
        }
        void OnDelegateIgnore(int handler, object param)
        {
        }
        /// <summary>
        /// Event 8 closes the menu the same way the close button does, sound included.
        /// </summary>
        void OnDelegateShowMyBackRoom(int handler, object param)
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLOSE));
            ShowStandUpPage();
        }
        /// <summary>
        /// This hides the menu: it slides the root image off by its own height or width and pools
        /// the page when the tween completes. Example: a 600-wide root on a page whose name does
        /// not end in "v" tweens anchor X to -600 over 0.4 s after a 0.1 s delay.
        /// </summary>
        void ShowStandUpPage()
        {
            // sizeDelta is read at call time, so the slide distance follows the root image's
            // current size.
            float fScreenWidthRatio = mRootImage.rectTransform.sizeDelta.x;

            float fScreenHeightRatio = mRootImage.rectTransform.sizeDelta.y;
            if (gameObject.name.ToLower().EndsWith("v"))
            {
                mRootImage.rectTransform.DOAnchorPosY(-(fScreenHeightRatio), 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(OnHideBackMenuAnimationComplete);
            }
            else
            {
                mRootImage.rectTransform.DOAnchorPosX(-(fScreenWidthRatio), 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(OnHideBackMenuAnimationComplete);
            }
        }
        /// <summary>
        /// Runs the same tween and completion callback as ShowStandUpPage.
        /// </summary>
        void ShowHideBackMenuAnimation()
        {
            float fScreenWidthRatio = mRootImage.rectTransform.sizeDelta.x;

            float fScreenHeightRatio = mRootImage.rectTransform.sizeDelta.y;
            if (gameObject.name.ToLower().EndsWith("v"))
            {
                mRootImage.rectTransform.DOAnchorPosY(-(fScreenHeightRatio), 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(OnHideBackMenuAnimationComplete);
            }
            else
            {
                mRootImage.rectTransform.DOAnchorPosX(-(fScreenWidthRatio), 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(OnHideBackMenuAnimationComplete);
            }
        }

        /// <summary>
        /// Runs only after the 0.5 s hide sequence ends, so anything started before it, such as
        /// opening the take-coin page, happens while this page is still visible.
        /// </summary>
        void OnHideBackMenuAnimationComplete()
        {
            UGUIHelper.ReturnToPool(Singleton<UGUIHelper>.GetInstance().PointGamePagePrefab);
        }

        /// <summary>
        /// Plays the close sound and starts the shared hide tween.
        /// </summary>
        void Clo()//隐藏界面的关闭方法
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLOSE));
            ShowStandUpPage();
        }

        /// <summary>
        /// Removes the mask, close, stand and back-to-room listeners added in OnEnable, so the next
        /// enable does not add them twice.
        /// </summary>
        void OnDisable()
        {
            mCloseMask.onClick.RemoveListener(OnCloseButtonClick);
            mCloseButton.onClick.RemoveListener(OnCloseButtonClick);
            mStandOprButton.onClick.RemoveListener(OnStandOprButtonClick);
            mBackToRoomButton.onClick.RemoveListener(OnBackLobbyEventHandleBackRoomEvent);
        }
        /// <summary>
        /// Removes the same listeners as OnDisable.
        /// </summary>
        void RemoveButtonListeners()
        {
            OnDisable();
        }
        #endregion
    }
}
