/*
 * Drives an in-game options panel that slides in from the left and holds two parallel button sets,
 * one under a landscape root and one under a portrait root, and Update collapses whichever root
 * does not match the screen shape. The seat button reads the room member list from LobbyManager.
 * If the account is listed, it sends a stand-up bet message; otherwise it either shows a room-full
 * tip or opens the buy-in page with the first free chair. The back button asks for confirmation
 * before sending a pass message. Button listeners and global events 14 and 8 are added in OnEnable
 * and removed in OnDisable, and RefreshSeatStateAndSlideIn sets the seat labels and plays the
 * slide-in.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
/// <summary>
/// UI20.游戏内的菜单功能界面
/// </summary>
public class UIGame14Options : MonoBehaviour {
    #region Data
    /// <summary>
    /// Only this RectTransform's local X is tweened: -418 is the shown position set by
    /// RefreshSeatStateAndSlideIn, and -718 is the hidden position used by the close and disconnect
    /// handlers.
    /// </summary>
    [SerializeField] Image mRootImage;                  //用于播放显示隐藏的动画的根节点
    [SerializeField] Button mCloseButton;               //关闭按鈕
    /// <summary>
    /// Shares OnClickCloseBtn with mCloseButton, so tapping outside the panel slides it out the
    /// same way the close button does.
    /// </summary>
    [SerializeField] Button mCloseMask;                 //关闭遮罩
    [SerializeField] Button RuleBtn;                    //玩法介绍
    [SerializeField] Button mStandOprButton;            //起立/坐下
    [SerializeField] Button mBackToRoomButton;          //返回房间

    /// <summary>
    /// Exactly one of the up and down images is active at a time; RefreshSeatStateAndSlideIn
    /// switches them together with the label on both button sets.
    /// </summary>
    [SerializeField] Image mStandOprUpImage;            //起立 img
    [SerializeField] Image mStandOprDownImage;          //坐下 img
    [SerializeField] Text mStandOprText;                //起立 坐下 文本

    /// <summary>
    /// Update keeps this root at Y scale 1 while the screen is wider than it is tall, and sets it
    /// to Y scale 0 otherwise; verticalRoot gets the opposite scale.
    /// </summary>
    [SerializeField] GameObject horizontalRoot;         //根据屏幕方向显示当前房间列表
    [SerializeField] GameObject verticalRoot;           //根据屏幕方向显示当前房间列表

    /// <summary>
    /// A second button set that mirrors the fields above, wired up in the second half of OnEnable.
    /// </summary>
    [SerializeField] Button mCloseButtonS;              //关闭按鈕
    [SerializeField] Button RuleBtnS;                   //玩法介绍
    [SerializeField] Button mStandOprButtonS;           //起立/坐下
    [SerializeField] Button mBackToRoomButtonS;         //返回房间

    [SerializeField] Image mStandOprUpImageS;            //起立 img
    [SerializeField] Image mStandOprDownImageS;          //坐下 img
    [SerializeField] Text mStandOprTextS;                //起立 坐下 文本
    #endregion


    #region Function
    /// <summary>
    /// 起立坐下操作回调
    /// </summary>
    void OnClickStandOpr()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        //是否已坐下
        bool isSitDown = false;
        //是否房间已满
        bool isRoomFull = false;
        //房间ID
        string roomID = String.Empty;

        // Seated means the logged-in account id appears in the room member list; with no account
        // or no room data, both flags stay false and the sit-down branch below is taken.
        ClientProto.AccountBaseInfo accountBaseInfo = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
        if( null != accountBaseInfo )
        {
            string id = accountBaseInfo.id;
            ClientProto.SC_CMD_ROOM_ENTER_body enterBody2 = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
            if( null != enterBody2 )
            {
                roomID = enterBody2.roomid;
                //总人数
                int countValue = enterBody2.memberlist.Length;
                // The room counts as full when the member count equals maxmember, e.g. 4 members
                // with maxmember 4; the flag is read only when the player is not seated.
                if(countValue == Singleton<LobbyManager>.GetInstance().RoomEnterBody().roomInfo.maxmember)
                {
                    isRoomFull = true;
                }
                for( int j = 0; j < countValue; j++ )
                {
                    ClientProto.RoomMember roomMember = enterBody2.memberlist[j];
                    if( roomMember.id == id )
                    {
                        isSitDown = true;
                        break;
                    }
                }
            }
        }
        PageManager.bas(PageManager.us);
        string data = string.Empty;
        //已经坐下则起立
        if(isSitDown )
        {
            //起立提交请求  本地不刷新UI
            Big2Proto.CS_SUBS_SEND_BET data10 = new Big2Proto.CS_SUBS_SEND_BET();
            //下注类型
            data10.betType = Big2Proto.enTPBetState.enTPBetState_WAIT;
            //出牌类型,下注默认为CT_INVALID
            data10.playCardType = Big2Proto.enCTCardType.CT_INVALID;
            data10.cardList = null;
            //转成Json
            data = JsonUtility.ToJson(data10);

            PageManager.bax(PageManager.sm, false);
            // Sent as a game message tagged "14" with code 8; the confirmed back action in ccOK
            // uses code 7 instead.
            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, "14", 8, data);
        }
        else
        {
            //房间满员则不能坐下
            if(isRoomFull)
            {
                // The tip text is set only when both the returned GameObject and its UITipsPage
                // exist.
                GameObject fullTipsGo = PageManager.bax(PageManager.zx(), false);
                if(null!= fullTipsGo)
                {
                    UITipsPage uITipsPage = fullTipsGo.GetComponent<UITipsPage>();
                    if(null!= uITipsPage)
                    {
                        string temp = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_SITDOWN_FAIL_FULL);
                        uITipsPage.SetContent(temp, 1f);
                    }
                }
                //Tips字体提示 Room is full
            }
            else
            {
                // The room's private settings are stored as a JSON string in fixRoomPrivate and
                // parsed here to read smallStake. The buy-in page receives that stake along with
                // the account's coin, the room id and the chair from GetIdleChair.
                ClientProto.SC_CMD_ROOM_ENTER_body enterBody = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
                ClientProto.FixRoomInfo roomInfo = enterBody.roomInfo;
                Big2Proto.FixRoomBig2Info roomBody = JsonUtility.FromJson<Big2Proto.FixRoomBig2Info>(roomInfo.fixRoomPrivate);
                long coin = Singleton<LoginManager>.GetInstance().mAccountBaseInfo.coin;
                Debug.Log("当前我的钱为++++++++++++++" + coin);

                GameObject go = PageManager.baw(PageManager.ux, mr.xh);
                if( null != go )
                {
                    UIGame14BuyIn uIGame14BuyIn = go.GetComponent<UIGame14BuyIn>();
                    if( null != uIGame14BuyIn )
                    {
                        //小盲注
                        uIGame14BuyIn.meb_VisbleSelf(coin, roomBody.smallStake, roomID, GetIdleChair(), false);
                    }
                }
            }
        }

    }
    /// <summary>
    /// 玩法介绍回调
    /// </summary>
    void OnClickRuleBtn()
    {
        PageManager.bas(PageManager.us);
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        PageManager.baw(PageManager.uu, mr.xh);
    }
    /// <summary>
    /// 返回房间回调
    /// </summary>
    void OnClickBackRoomBtn()
    {
        Debug.LogError("BackLobbyEventHandleBackRoomEvent");
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        ClientProto.SC_CMD_ROOM_ENTER_body enterbody = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        if( null != enterbody )
        {
            Singleton<GameManager>.GetInstance().bfq(enterbody.roomInfo.roomtype);
        }
        
        
        // The confirmation dialog opens whether or not room data was found above.
        OnShowBack();
    }
    void OnShowBack()
    {
        // The dialog is an OK/Cancel box with OnTrue as its result callback.
        GameObject messageBoxGo = PageManager.bax(PageManager.zt(), false);
        UIMessageBoxPage messageBoxPage = messageBoxGo.GetComponent<UIMessageBoxPage>();
        if( null != messageBoxPage )
        {
            messageBoxPage.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BACKPAGE_BACK_MAKESURE), OnTrue);
        }
    }
    /// <summary>
    /// Runs for either button: the dialog page is handled first, and only OK goes on to ccOK, so
    /// Cancel sends nothing.
    /// </summary>
    void OnTrue(MessageBoxResult result)
    {
        PageManager.bas(PageManager.zt());
        if(result == MessageBoxResult.OK)
        {
            ccOK();
        }
    }
    void ccOK()
    {
        PageManager.bax(PageManager.sm, false);
        // Unlike the stand-up request, this message uses the PASS state and the CT_SINGLE card
        // type, and it goes out with code 7.
        string data10 = JsonUtility.ToJson(new Big2Proto.CS_SUBS_SEND_BET()
        {
            cardList = null,
            betType = Big2Proto.enTPBetState.enTPBetState_PASS,
            playCardType = Big2Proto.enCTCardType.CT_SINGLE,
        });
        PageManager.bax(PageManager.sm, false);

        PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, "14", 7, data10);

    }
    /// <summary>
    /// 关闭界面回调
    /// </summary>
    void OnClickCloseBtn()
    {
        // Slides the root to -718 over 0.3 s, and the page call runs only in OnComplete, after the
        // animation ends.
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_Close));

        Tweener tweener = mRootImage.rectTransform.DOLocalMoveX(-718f, 0.3f).SetEase(Ease.OutQuad);
        tweener.OnComplete(() =>
        {
            PageManager.bas(PageManager.us);
        });
    }
    /// <summary>
    /// 更新起立坐下ui
    /// </summary>
    public void RefreshSeatStateAndSlideIn()
    {
        // Uses the same membership test as OnClickStandOpr, so given the same room data, the label
        // reads stand-up exactly when pressing the button would send the stand-up message.
        bool isSitDown = false;
        ClientProto.AccountBaseInfo accountBaseInfo = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();

        if (null != accountBaseInfo)
        {
            string id = accountBaseInfo.id;
            ClientProto.SC_CMD_ROOM_ENTER_body enterBody = Singleton<LobbyManager>.GetInstance().RoomEnterBody();

            if (null != enterBody)
            {
                int countValue = enterBody.memberlist.Length;
                for (int j = 0; j < countValue; j++)
                {
                    ClientProto.RoomMember roomMember = enterBody.memberlist[j];
                    if (roomMember.id == id)
                    {
                        isSitDown = true;
                        break;
                    }
                }
            }
        }

        // When seated, both button sets show the up image and the stand-up text; otherwise both
        // show the down image and the sit-down text.
        if (isSitDown)
        {
            mStandOprUpImage.gameObject.SetActive(true);
            mStandOprDownImage.gameObject.SetActive(false);
            mStandOprText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_STAND_UP);

            mStandOprUpImageS.gameObject.SetActive(true);
            mStandOprDownImageS.gameObject.SetActive(false);
            mStandOprTextS.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_STAND_UP);
        }
        else
        {
            mStandOprUpImage.gameObject.SetActive(false);
            mStandOprDownImage.gameObject.SetActive(true);
            mStandOprText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_SIT_DOWN);

            mStandOprUpImageS.gameObject.SetActive(false);
            mStandOprDownImageS.gameObject.SetActive(true);
            mStandOprTextS.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_SIT_DOWN);
        }

        // Slides in to -418 over 0.4 s after a 0.1 s delay; the OnComplete callback is empty.
        Tweener tweener = mRootImage.rectTransform.DOLocalMoveX(-418f, 0.4f).SetEase(Ease.OutQuad).SetDelay(0.1f);
        tweener.OnComplete(() => { });
    }
    /// <summary>
    /// 初始化
    /// </summary>
    void Start()
    {

    }

    /// <summary>
    /// 注册按钮与全局事件回调
    /// </summary>
    void OnEnable()
    {
        //关闭功能界面遮罩回调
        mCloseMask.onClick.AddListener(OnClickCloseBtn);
        //关闭功能界面按钮回调
        mCloseButton.onClick.AddListener(OnClickCloseBtn);
        //游戏介绍回调
        RuleBtn.onClick.AddListener(OnClickRuleBtn);
        //起立 坐下 按钮回调
        mStandOprButton.onClick.AddListener(OnClickStandOpr);
        //返回房间按钮回调
        mBackToRoomButton.onClick.AddListener(OnClickBackRoomBtn);

        // mCloseButtonS goes to OnCloseButtonS, which skips the slide-out tween; the other S
        // buttons share the main set's handlers.
        mCloseButtonS.onClick.AddListener(OnCloseButtonS);
        RuleBtnS.onClick.AddListener(OnClickRuleBtn);
        mStandOprButtonS.onClick.AddListener(OnClickStandOpr);
        mBackToRoomButtonS.onClick.AddListener(OnClickBackRoomBtn);

        // Event 14 maps to the disconnect handler and event 8 to the chair handler; OnDisable and
        // OnDestroy unsubscribe the same pair.
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(14, new SlotEventHandler(EventHandleOnOptDisconnect));
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(8, new SlotEventHandler(EventHandleOptSelectChair));
    }

    void OnDestroy()
    {
        // The notifier is looked up with GetInstanceWithoutCreate and skipped when that returns
        // null.
        if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(14, new SlotEventHandler(EventHandleOnOptDisconnect));
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(8, new SlotEventHandler(EventHandleOptSelectChair));
        }
        // Clears the serialized references; Unity calls OnDisable before OnDestroy on an enabled
        // object, so its RemoveListener calls still see these buttons.
        mCloseMask = null;
        mRootImage = null;
        mCloseButton = null;
        RuleBtn = null;
        mStandOprButton = null;
        mBackToRoomButton = null;
        mStandOprUpImage = null;
        mStandOprDownImage = null;
        mStandOprText = null;

        mStandOprUpImageS = null;
        mStandOprDownImageS = null;
        mStandOprTextS = null;
    }



    void OnDisable()
    {
        //关闭功能界面遮罩回调
        mCloseMask.onClick.RemoveListener(OnClickCloseBtn);
        //关闭功能界面按钮回调
        mCloseButton.onClick.RemoveListener(OnClickCloseBtn);
        //游戏介绍回调
        RuleBtn.onClick.RemoveListener(OnClickRuleBtn);
        //起立 坐下 按钮回调
        mStandOprButton.onClick.RemoveListener(OnClickStandOpr);
        //返回房间按钮回调
        mBackToRoomButton.onClick.RemoveListener(OnClickBackRoomBtn);

        mCloseButtonS.onClick.RemoveListener(OnCloseButtonS);
        RuleBtnS.onClick.RemoveListener(OnClickRuleBtn);
        mStandOprButtonS.onClick.RemoveListener(OnClickStandOpr);
        mBackToRoomButtonS.onClick.RemoveListener(OnClickBackRoomBtn);

        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(14, new SlotEventHandler(EventHandleOnOptDisconnect));
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(8, new SlotEventHandler(EventHandleOptSelectChair));
    }
    /// <summary>
    /// Closes the page immediately, without the slide-out tween that OnClickCloseBtn plays.
    /// </summary>
    void OnCloseButtonS()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_Close));
        PageManager.bas(PageManager.us);
    }
    /// <summary>
    /// Returns the lowest chair index from 0 to 3 that no member occupies; e.g. members in chairs 0
    /// and 2 give 1. If all four chairs are taken or there is no room data, it returns 0.
    /// </summary>
    int GetIdleChair()
    {
        //玩家要坐的位置
        int chairValue = 0;
        ClientProto.SC_CMD_ROOM_ENTER_body enterBody = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        if(null != enterBody )
        {
            //总人数
            int countValue = enterBody.memberlist.Length;
            for( int id = 0; id < 4; id++ )
            {
                bool isChair = false;
                for( int j = 0; j < countValue; j++ )
                {
                    ClientProto.RoomMember roomMember = enterBody.memberlist[j];
                    int chairId = roomMember.chair;
                    //存在该位置
                    if(id == chairId)
                    {
                        isChair = true;
                        break;
                    }
                }
                //该位置不存在
                if(!isChair)
                {
                    chairValue = id;
                    break;
                }
            }
        }
        return chairValue;
    }
    private void EventHandleOptSelectChair(int count, object param)
    {
    }

    /// <summary>
    /// On event 14 the panel slides out like OnClickCloseBtn, but faster, over 0.25 s.
    /// </summary>
    void EventHandleOnOptDisconnect(int count, object param)
    {
        Tweener tweener = mRootImage.rectTransform.DOLocalMoveX(-718f, 0.25f).SetEase(Ease.OutQuad);
        tweener.OnComplete(() =>
        {
            PageManager.bas(PageManager.us);
        });
    }

    /// <summary>
    /// Checked every frame, so rotating the device switches roots without any event; e.g. a
    /// 1920x1080 screen shows horizontalRoot. A Y scale of 0 hides a root while leaving it active.
    /// </summary>
    private void Update()
    {
        if( Screen.width > Screen.height )
        {
            horizontalRoot.transform.localScale = new Vector3( 1, 1, 1 );
            verticalRoot.transform.localScale = new Vector3( 1, 0, 1 );
        }
        else
        {
            horizontalRoot.transform.localScale = new Vector3( 1, 0, 1 );
            verticalRoot.transform.localScale = new Vector3( 1, 1, 1 );
        }
    }
    #endregion
}
