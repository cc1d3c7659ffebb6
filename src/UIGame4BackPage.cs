/*
 * Drives a slide-in menu panel for a game room. It offers a stand-up/sit-down toggle, quick seat,
 * back to lobby and back to room. Show and Refresh check whether the logged-in account is in the
 * room's member list, then set the toggle's images and text and tween the panel into view; Hide
 * tweens it back out. The object's name picks the slide axis. Button listeners are added in
 * OnEnable and removed in OnDisable. Global events 7 and 8 are subscribed in Start and
 * unsubscribed in OnDestroy. Both back actions go through one OK/cancel box, and only OK sends the
 * back-to-lobby command.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIGame4BackPage : MonoBehaviour
{
    /// <summary>
    /// Its rectTransform is what every tween moves: X between -418 (shown) and -718 (hidden) for
    /// the horizontal variant, and Y between 0 (shown) and -888 (hidden) otherwise.
    /// </summary>
    [SerializeField]
    private Image mRootImage;
    [SerializeField]
    private Button mCloseButton;
    [SerializeField]
    private Button mCloseMask;
    [SerializeField]
    private Button mBackToLobbyButton;
    /// <summary>
    /// One button serves both stand up and sit down; the up/down images and the text below say
    /// which action a click will take.
    /// </summary>
    [SerializeField]
    private Button mStandOprButton;
    [SerializeField]
    private Button mQuickSeatButton;
    [SerializeField]
    private Button mBackToRoomButton;
    [SerializeField]
    private Image mStandOprUpImage;
    [SerializeField]
    private Image mStandOprDownImage;
    [SerializeField]
    private Text mStandOprText;

    /// <summary>
    /// Callback handed to the message box by ShowBackConfirm. PageManager.bas is called with the
    /// same PageManager.zt() value used to open the box, for both OK and cancel; the network
    /// request goes out only on OK.
    /// </summary>
    void OnBackMessageBoxClick(MessageBoxResult msgBoxType)
    {
        PageManager.bas(PageManager.zt());
        if (msgBoxType == MessageBoxResult.OK)
        {
            PageManager.bax(PageManager.sm, false);
            ClientProto.CS_CMD_ROOM_BACKLOBBY backMsg = new ClientProto.CS_CMD_ROOM_BACKLOBBY();
            // Command 32 identifies the back-to-lobby request; JsonUtility serializes the object's
            // public fields into the JSON text that is sent.
            backMsg.cmd = 32;
            string backJson = JsonUtility.ToJson(backMsg);
            NetWorkManager.Send(backJson, false);
        }
    }
    /// <summary>
    /// Sets the toggle from the current seat state, then starts the slide-in tween.
    /// </summary>
    public void Show()
    {
        // Stays false when there is no account info or no room-enter data, so the toggle then
        // shows sit down.
        bool hasseat = false;
        ClientProto.AccountBaseInfo acoinfo = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
        if (acoinfo != null)
        {
            string accountId = acoinfo.id;
            ClientProto.SC_CMD_ROOM_ENTER_body msgroom = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
            if (msgroom != null)
            {
                // Linear search of the member list by account id, stopping at the first match.
                int total = msgroom.memberlist.Length;
                for (int i = 0; i < total; i++)
                {
                    ClientProto.RoomMember mb = msgroom.memberlist[i];
                    if (mb.id == accountId)
                    {
                        hasseat = true;
                        break;
                    }
                }
            }
        }
        if (hasseat)
        {
            mStandOprUpImage.gameObject.SetActive(true);
            mStandOprDownImage.gameObject.SetActive(false);
            mStandOprText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_STAND_UP);
        }
        else
        {
            mStandOprUpImage.gameObject.SetActive(false);
            mStandOprDownImage.gameObject.SetActive(true);
            mStandOprText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_SIT_DOWN);
        }

        //where to stop
        if (gameObject.name.ToLower().EndsWith("h"))
        {
            //horizontal
            Tweener t = mRootImage.rectTransform.DOAnchorPosX(-418, 0.4f, false).SetDelay(0.1f).SetEase(Ease.OutQuad);
            // An object name ending in "h" or "H" (the name is lowercased first) slides along X to
            // -418 after a 0.1 s delay, over 0.4 s with OutQuad easing.
            t.OnComplete(PlayAudioAtPosOnCompleteH);
        }
        else
        {
            //vertical
            Tweener t = mRootImage.rectTransform.DOAnchorPosY(0, 0.4f, false).SetDelay(0.1f).SetEase(Ease.OutQuad);
            // Any other name slides along Y to 0 with the same delay, duration and easing.
            t.OnComplete(PlayAudioAtPosOnCompleteV);
        }
    }

    static void PlayAudioAtPosOnCompleteH()
    {

    }
    static void PlayAudioAtPosOnCompleteV()
    {

    }

    /// <summary>
    /// Runs when the horizontal hide tween finishes; HideOnCompleteV makes the same PageManager
    /// call.
    /// </summary>
    static void HideOnCompleteH()
    {
        PageManager.bas(PageManager.zu());
    }

    static void HideOnCompleteV()
    {
        PageManager.bas(PageManager.zu());
    }

    /// <summary>
    /// Sets the lobby state to -1 before requesting an automatic seat. The request uses "4" and the
    /// room type of the current room-enter data. Unlike the other buttons, it plays no sound.
    /// </summary>
    void OnQuickSeatClick()
    {
        Singleton<LobbyManager>.GetInstance().SetState(-1);
        Singleton<LobbyManager>.GetInstance().RequestAutoSitDown("4", Singleton<LobbyManager>.GetInstance().RoomEnterBody().roomInfo.roomtype, -1, -1);
    }

    /// <summary>
    /// Shared by the close button and the background mask.
    /// </summary>
    void OnCloseClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xu);
        Hide();
    }

    /// <summary>
    /// Recomputes seat and fullness at click time instead of trusting the toggle's visuals. This
    /// gives three outcomes: stand up if seated, a "room full" tip if not seated and full,
    /// otherwise a coin check and the take-coin page.
    /// </summary>
    void OnStandOprClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        bool hasseat = false;
        bool bfull = false;
        string roomid = string.Empty;
        ClientProto.AccountBaseInfo acoinfo = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
        if (acoinfo != null)
        {
            string accountId = acoinfo.id;
            ClientProto.SC_CMD_ROOM_ENTER_body msgroom = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
            if (msgroom != null)
            {
                roomid = msgroom.roomid;
                int total = msgroom.memberlist.Length;
                // Full means the member count equals maxmember; for example, 9 members in a room
                // with maxmember 9.
                if(total==Singleton<LobbyManager>.GetInstance().RoomEnterBody().roomInfo.maxmember)
                {
                    bfull = true;
                }
                for (int i = 0; i < total; i++)
                {
                    ClientProto.RoomMember mb = msgroom.memberlist[i];
                    if (mb.id == accountId)
                    {
                        hasseat = true;
                        break;
                    }
                }
            }
        }
        string sitDownMsg = string.Empty;
        // Seated: build command 30 and send it. PageManager.bax(PageManager.sm, false) is called
        // before sending, as in the back-to-lobby path.
        if (hasseat)
        {
            ClientProto.CS_CMD_ROOM_STANDUP standUpMsg = new ClientProto.CS_CMD_ROOM_STANDUP();
            standUpMsg.cmd = 30;
            sitDownMsg = JsonUtility.ToJson(standUpMsg);
            PageManager.bax(PageManager.sm, false);
            NetWorkManager.Send(sitDownMsg, false);
        }
        else
        {
            // Full is only checked when not seated, so a seated player can always stand up.
            if(bfull)
            {
                GameObject tipsObj = PageManager.bax(PageManager.zx(), false);
                if (tipsObj != null)
                {
                    UITipsPage tipspage = tipsObj.GetComponent<UITipsPage>();
                    if (tipspage != null)
                    {
                        string strContent = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_SITDOWN_FAIL_FULL);
                        // The tip shows the localized full-room text, with 1.0f passed as the
                        // second argument.
                        tipspage.SetContent(strContent, 1.0f);
                    }
                }
            }
            else
            {
                ClientProto.SC_CMD_ROOM_ENTER_body msgroom = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
                // fixRoomPrivate holds a JSON string, parsed here for the room's minGold and
                // maxGold.
                ClientProto.FixRoomTexasInfo ftInfo = JsonUtility.FromJson<ClientProto.FixRoomTexasInfo>(msgroom.roomInfo.fixRoomPrivate);
                // The comparison is strict, so a balance equal to minGold may sit. For example,
                // coin 500 against minGold 1000 shows the not-enough tip, while 1000 against 1000
                // continues.
                if (Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin < ftInfo.minGold)
                {
                    UIGame4Root.GetInstance().ShowTipsText(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_SITDOWN_MONEY_NOT_ENOUGH));
                }
                else
                {
                    // The coin is read before Hide starts the slide-out. That value, min/max gold,
                    // game id and room id are then passed to the take-coin page.
                    long curRoomCoin = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin;
                    Hide();
                    GameObject heroTakeCoinObj = PageManager.bax(PageManager.bac(), false);
                    if (heroTakeCoinObj != null)
                    {
                        UITakeCoinPage takeCoinPage = heroTakeCoinObj.GetComponent<UITakeCoinPage>();
                        if (takeCoinPage != null)
                        {
                            takeCoinPage.OpenTakeCoinPage(curRoomCoin, ftInfo.minGold, ftInfo.maxGold, msgroom.gameid, msgroom.roomid, 1, -1, true, 0);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Calls GameManager.bfo with enFunc_Default and opens the confirm box; nothing is sent until
    /// the player presses OK.
    /// </summary>
    void OnBackToLobbyClick()
    {
        Debug.LogError("BackLobbyEvent");
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_Default);
        ShowBackConfirm();
    }

    /// <summary>
    /// Like the lobby path, but passes enFunc_RoomPage, and also the current room type when
    /// room-enter data exists. It ends in the same confirm box and, on OK, the same command 32.
    /// </summary>
    void OnBackToRoomClick()
    {
        Debug.LogError("BackLobbyEventHandleBackRoomEvent");
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_RoomPage);
        ClientProto.SC_CMD_ROOM_ENTER_body roomenterMsg = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        if (roomenterMsg != null)
        {
            Singleton<GameManager>.GetInstance().bfq(roomenterMsg.roomInfo.roomtype);
        }
        ShowBackConfirm();
    }

    /// <summary>
    /// Opens an OK/cancel box with the notice title and the back-confirm text, routing the choice
    /// to OnBackMessageBoxClick.
    /// </summary>
    void ShowBackConfirm()
    {
        GameObject msgBoxObj = PageManager.bax(PageManager.zt(), false);
        UIMessageBoxPage msgBoxPage = msgBoxObj.GetComponent<UIMessageBoxPage>();
        if (msgBoxPage != null)
        {
            msgBoxPage.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL,
                Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE),
                Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BACKPAGE_BACK_MAKESURE),
                new OnSelected(OnBackMessageBoxClick));
        }
    }
    /// <summary>
    /// Listeners are added on every enable and removed on every disable, so repeated enable/disable
    /// cycles do not stack duplicate handlers.
    /// </summary>
    void OnEnable()
    {
        mCloseMask.onClick.AddListener(OnCloseClick);
        mCloseButton.onClick.AddListener(OnCloseClick);
        mBackToLobbyButton.onClick.AddListener(OnBackToLobbyClick);
        mStandOprButton.onClick.AddListener(OnStandOprClick);
        mQuickSeatButton.onClick.AddListener(OnQuickSeatClick);
        mBackToRoomButton.onClick.AddListener(OnBackToRoomClick);
    }
    /// <summary>
    /// Runs the same seat check, toggle update and slide-in tween as Show.
    /// </summary>
    public void Refresh()
    {
        bool hasseat = false;
        ClientProto.AccountBaseInfo acoinfo = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
        if (acoinfo != null)
        {
            string accountId = acoinfo.id;
            ClientProto.SC_CMD_ROOM_ENTER_body msgroom = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
            if (msgroom != null)
            {
                int total = msgroom.memberlist.Length;
                for (int i = 0; i < total; i++)
                {
                    ClientProto.RoomMember mb = msgroom.memberlist[i];
                    if (mb.id == accountId)
                    {
                        hasseat = true;
                        break;
                    }
                }
            }
        }
        if (hasseat)
        {
            mStandOprUpImage.gameObject.SetActive(true);
            mStandOprDownImage.gameObject.SetActive(false);
            mStandOprText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_STAND_UP);
        }
        else
        {
            mStandOprUpImage.gameObject.SetActive(false);
            mStandOprDownImage.gameObject.SetActive(true);
            mStandOprText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_SIT_DOWN);
        }
        
        //where to stop
        if(gameObject.name.ToLower().EndsWith("h"))
        {
            //horizontal
            Tweener t = mRootImage.rectTransform.DOAnchorPosX(-418, 0.4f, false).SetDelay(0.1f).SetEase(Ease.OutQuad);
            t.OnComplete(PlayAudioAtPosOnCompleteH);
        }
        else
        {
            //vertical
            Tweener t = mRootImage.rectTransform.DOAnchorPosY(0, 0.4f, false).SetDelay(0.1f).SetEase(Ease.OutQuad);
            t.OnComplete(PlayAudioAtPosOnCompleteV);
        }
    }

    /// <summary>
    /// Slides the panel off screen to -718 on X or -888 on Y, with the same 0.1 s delay, 0.4 s
    /// duration and easing. Its completion callback then runs the PageManager call.
    /// </summary>
    void Hide()
    {
        //where to stop
        if (gameObject.name.ToLower().EndsWith("h"))
        {
            //horizontal
            Tweener t = mRootImage.rectTransform.DOAnchorPosX(-718, 0.4f, false).SetDelay(0.1f).SetEase(Ease.OutQuad);
            t.OnComplete(HideOnCompleteH);
        }
        else
        {
            //vertical
            Tweener t = mRootImage.rectTransform.DOAnchorPosY(-888, 0.4f, false).SetDelay(0.1f).SetEase(Ease.OutQuad);
            t.OnComplete(HideOnCompleteV);
        }
    }
    void OnDisable()
    {
        mCloseMask.onClick.RemoveListener(OnCloseClick);
        mCloseButton.onClick.RemoveListener(OnCloseClick);
        mBackToLobbyButton.onClick.RemoveListener(OnBackToLobbyClick);
        mStandOprButton.onClick.RemoveListener(OnStandOprClick);
        mQuickSeatButton.onClick.RemoveListener(OnQuickSeatClick);
        mBackToRoomButton.onClick.RemoveListener(OnBackToRoomClick);
    }

    /// <summary>
    /// GetInstanceWithoutCreate is used so teardown does not create the notifier just to
    /// unsubscribe. The new delegates compare equal to the ones subscribed in Start because they
    /// share target and method.
    /// </summary>
    void OnDestroy()
    {
        if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate())
        {
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(7, new SlotEventHandler(OnBackLobbyEvent));
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(8, new SlotEventHandler(OnBackRoomEvent));
        }
        // The serialized references are cleared only after the unsubscribes above.
        mCloseMask = null;
        mRootImage = null;
        mCloseButton = null;
        mBackToLobbyButton = null;
        mStandOprButton = null;
        mQuickSeatButton = null;
        mBackToRoomButton = null;
        mStandOprUpImage = null;
        mStandOprDownImage = null;
        mStandOprText = null;
    }
    /// <summary>
    /// These subscriptions last for the object's lifetime: they are removed in OnDestroy, not
    /// OnDisable, so the handlers can run while the object is disabled.
    /// </summary>
    void Start()
    {
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(7, new SlotEventHandler(OnBackLobbyEvent));
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(8, new SlotEventHandler(OnBackRoomEvent));
    }
    /// <summary>
    /// Event 7 plays the same sound as the close button and slides the panel out; both event
    /// arguments are ignored.
    /// </summary>
    void OnBackLobbyEvent(int a, object b)
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xu);
        Hide();
    }
    void OnBackRoomEvent(int a, object b)
    {

    }
}
