/*
 * Registers and logs in accounts against the game server through NetWorkManager, and picks the
 * app's skin from the running bundle id. Requests are built as ClientProto objects, turned into
 * JSON with JsonUtility and sent. Init registers one reply handler per command id. Those handlers
 * store the account, game-list and server-list data, then move the StateMachine to the lobby or a
 * game, or open announcement, advert and message pages. The skin (Huanpi) is resolved once from
 * Application.identifier and cached in static fields, and several static flags and properties come
 * from it. Init has to run before any reply arrives, and OnDestroy removes the handlers it added.
 */
using UnityEngine;
using System;

using UnityEngine.UI;
using System.Security.Cryptography.X509Certificates;
using ClientProto;

/// <summary>
/// Holds the session data from the login, game-list and server-list replies, plus static skin flags
/// that other code reads without an instance.
/// </summary>
public sealed class LoginManager : Singleton<LoginManager>
{
    #region  一键登录
    public string mBackLoginReason = string.Empty;
    #endregion

    public float focusTime = -1;

    internal bool bGDKAccount;

    #region 打包变量

    /// <summary>
    /// 皮肤一标示
    /// </summary>
    public static bool IsSkin5 = false;

    /// <summary>
    /// 皮肤二标示
    /// </summary>
    public static bool IsSkin6 = false;

    public static bool IsVerticalMode = false;
    public static bool IsSkin12 = false;
    public static bool IsSkin11 = false;
    public static bool IsBankRequireRule = true;

    public static bool IsOpenDomino = false;
    public static bool IsOpen7Poker = false;

    public static bool isGetAdUrl = false;

    public static bool isDuoMiNo = false;

    /// <summary>
    /// Values 1 to 25 line up with HUANPI_APP_ID, entry i being value i + 1, so Huanpi_11_COPY (17)
    /// is the seventeenth entry. Normal_Live is -1. None is int.MinValue so it cannot clash with a
    /// real skin. End (26) is one past the last skin and bounds range checks.
    /// </summary>
    private enum Huanpi
    {
        None = int.MinValue,
        Normal_Live = Normal - 1,
        Normal = 0,
        Huanpi_1 = 1,
        Huanpi_2 = 2,
        Huanpi_3 = 3,
        Huanpi_4 = 4,
        Huanpi_5 = 5,
        Huanpi_6 = 6,
        Huanpi_7 = 7,
        Huanpi_8 = 8,
        Huanpi_9 = 9,
        Huanpi_10 = 10,
        Huanpi_11 = 11,
        Huanpi_12 = 12,
        Huanpi_13 = 13,
        Huanpi_14 = 14,
        Huanpi_15 = 15,
        Huanpi_16 = 16,
        Huanpi_11_COPY = 17,
        Huanpi_17 = 18,
        Huanpi_18 = 19,
        Huanpi_19 = 20,
        Huanpi_20 = 21,
        Huanpi_21 = 22,
        Huanpi_22 = 23,
        Huanpi_23 = 24,
        Huanpi_24 = 25,
        End = Huanpi_24 + 1,
    }

    /// <summary>
    /// Sent as the client version in both the register and the login request.
    /// </summary>
    public static int version = 218;

    public static bool isDownLoadFromWebSite = true;

    /// <summary>
    /// The first entry is also the fallback identity. Windows players send it as their app id, and
    /// it is the skin string when no list matches.
    /// </summary>
    public static string[] NORMAL_APP_ID = new string[]
    {
        "com.psnwer.nsp"
    };

    public static string NORMAL_APP_LIVE_ID = "com.CalriTia.THGameLive";

    /// <summary>
    /// Each entry is a comma-separated list of bundle ids sharing one skin. Its position gives the
    /// enum value, so inserting or reordering entries shifts every later skin number.
    /// </summary>
    private static string[] HUANPI_APP_ID = new string[]
    {
        "com.spi.soer,com.qlxq.lxgk,com.fixbig.fix,com.fixbig.fix2",            //Huanpi_1
        "com.cjscm.bcwo,com.hunsan.pr,com.erskin.er,com.erskin.er2",            //Huanpi_2
        "com.acpae.oer,com.haixing.bucuo,com.haixing.bucuo2",                   //Huanpi_3
        "com.mamin.sgcba,com.puset.bli,com.shangpin.hong,com.shangpin.hong2",   //Huanpi_4
        "com.tangkas.eig,com.tangkas.eig2",                                     //Huanpi_5
        "com.kuafen.ideb,com.fengkuang.bbb,com.fengkuang.bbb2",                 //Huanpi_6
        "com.sqq.be4,com.verydd.nnn,com.verydd.nnn2",                           //Huanpi_7
        "com.eighter.eiger,com.eighter.eiger2",                                 //Huanpi_8
        "com.giu.lakg,com.ggg.hong,com.ggg.hong2",                              //Huanpi_9
        "com.chidouzi.chi,com.chidouzi.chi2",                                   //Huanpi_10
        "com.huifeng.sss",                                                      //Huanpi_11
        "com.sonyoutu.bbd2222",                                                 //Huanpi_12
        "com.pabu.dsfz,com.sgp.swd,com.sgp.swd2",                               //Huanpi_13
        "com.willfine.fun,com.willfine.fun2",                                   //Huanpi_14
        "com.roul.ette,com.roul.tte",                                           //Huanpi_15
        "com.sixten.spl,com.sixten.spl2",                                       //Huanpi_16
        "com.sonyoutu.bbd",                                                     //Huanpi_11_COPY
        "com.svtm.fegw,com.svtm.fegw2",                                         //Huanpi_17
        "com.edwcs.fced,com.edwcs.fced2",                                       //Huanpi_18
        "net.hawkeagle.game,com.ndcb.fgcw,com.ndcb.fgcw2",                      //Huanpi_19
        "com.ttneg.fxg,com.ttneg.fxg2",                                         //Huanpi_20
        "net.games.mkv,com.dssg.cceg,com.dssg.cceg2",                           //Huanpi_21
        "com.wtgtc.hgtc,com.wttc.hghs,com.wttc.hghs2",                          //Huanpi_22
        "com.ecwt.begc,com.ecwt.begc2",                                         //Huanpi_23
        "com.wtca.gctw,com.wtca.gctw2"                                          //Huanpi_24
    };

    private static bool IsSkin5_1()
    {
        return Huanpi.Huanpi_5 == GetCurrenHuanpi;
    }

    private static bool IsSkin6_1()
    {
        return Huanpi.Huanpi_6 == GetCurrenHuanpi;
    }

    private static bool IsSkin11_1()
    {
        return Huanpi.Huanpi_11 == GetCurrenHuanpi;
    }

    private static bool IsSkin12_1()
    {
        return Huanpi.Huanpi_12 == GetCurrenHuanpi;
    }

    private static bool IsSkin15_1()
    {
        return Huanpi.Huanpi_15 == GetCurrenHuanpi;
    }

    private static bool IsSkin16_1()
    {
        return Huanpi.Huanpi_16 == GetCurrenHuanpi;
    }

    private static bool IsSkin11Copy()
    {
        return Huanpi.Huanpi_11_COPY == GetCurrenHuanpi;
    }

    /// <summary>
    /// Like the private IsSkin helpers, this compares the cached skin, so calling it resolves the
    /// skin on first use.
    /// </summary>
    public static bool IsSkin22()
    {
        return Huanpi.Huanpi_22 == GetCurrenHuanpi;
    }

    public static bool IsSkin3OrSkin7()
    {
        return Huanpi.Huanpi_3 == GetCurrenHuanpi || Huanpi.Huanpi_7 == GetCurrenHuanpi;
    }

    /// <summary>
    /// 获取玩家当前所在链接Id。
    /// </summary>
    public string AppIdentifier
    {
        // GetCurrenHuanpi is read first because resolving the skin is what fills
        // HUANPI_CUR_ID_Str. Resolution never ends in None, so in practice this always returns
        // that string.
        get
        {
            if (GetCurrenHuanpi != Huanpi.None)
            {
                return HUANPI_CUR_ID_Str;
            }

            return string.Empty;
        }
    }

    /// <summary>
    /// The matched id is not always the running bundle id. For skin lists it is the first id of the
    /// matched entry.
    /// </summary>
    private static string HUANPI_CUR_ID_Str = string.Empty;
    private static Huanpi HUANPI_CUR_ID = Huanpi.None;

    #endregion

    private static bool bNeedJump = false;

    /// <summary>
    /// Caches the resolved skin in HUANPI_CUR_ID on first read. Because _GetHuanpiIdByBundleId
    /// falls back to Normal and never returns None, the lookup runs only once per process.
    /// </summary>
    private static Huanpi GetCurrenHuanpi
    {
        get
        {
            if (HUANPI_CUR_ID == Huanpi.None)
            {
                HUANPI_CUR_ID = _GetHuanpiIdByBundleId();
            }
            return HUANPI_CUR_ID;
        }
    }

    /// <summary>
    /// Predicate for Array.FindIndex. It splits one comma-separated entry and reports whether any
    /// piece equals Application.identifier, using CompareTo with a result of zero.
    /// </summary>
    private static bool _IsCurrentIdentifier(string ids)
    {
        string[] idList = ids.Split(',');
        for (int i = 0; i < idList.Length; i++)
        {
            if (idList[i].CompareTo(Application.identifier) == 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Checks in order: the normal ids, then the live id, then the skin lists, then falls back to
    /// Normal. HUANPI_CUR_ID_Str is set in each branch as a side effect.
    /// </summary>
    private static Huanpi _GetHuanpiIdByBundleId()
    {
        Huanpi result = Huanpi.None;

        string identifier = Application.identifier;
        for (int i = 0; i < NORMAL_APP_ID.Length; i++)
        {
            if (identifier.CompareTo(NORMAL_APP_ID[i]) == 0)
            {
                result = Huanpi.Normal;
                HUANPI_CUR_ID_Str = NORMAL_APP_ID[i];
                break;
            }
        }

        // The live id is checked only when no normal id matched, and it gives Normal_Live (-1).
        if (result == Huanpi.None && identifier.CompareTo(NORMAL_APP_LIVE_ID) == 0)
        {
            result = Huanpi.Normal_Live;
            HUANPI_CUR_ID_Str = NORMAL_APP_LIVE_ID;
        }

        if (result == Huanpi.None && HUANPI_APP_ID != null)
        {
            // FindIndex returns -1 when no entry contains the bundle id, and the range check then
            // leaves result as None.
            int index = Array.FindIndex(HUANPI_APP_ID, _IsCurrentIdentifier);
            if (0 <= index && index < HUANPI_APP_ID.Length)
            {
                // Example: a bundle id listed in the third entry (index 2) gives (Huanpi)3, which
                // is Huanpi_3.
                result = (Huanpi)(1 + index);
                // Only the entry's first id is kept, even when a later id in the list matched.
                HUANPI_CUR_ID_Str = HUANPI_APP_ID[index].Split(',')[0];
            }
        }

        // An unknown bundle id is treated as the normal package, identified by NORMAL_APP_ID[0].
        if (result == Huanpi.None)
        {
            result = Huanpi.Normal;
            HUANPI_CUR_ID_Str = NORMAL_APP_ID[0];
        }

        Debug.Log("------get huanpi name is :::::  " + (int)result + " " + result);

        return result;
    }

    #region gamelist 返回的信息
    public ClientProto.AccountBaseInfo mAccountBaseInfo;
    public ClientProto.SC_CMD_GAMELIST_body mGameListBody;
    public ClientProto.SC_CMD_SERVERLIST_body mServerListBody;
    #endregion

    #region 字段
    /// <summary>
    /// 是否显示充值入口
    /// </summary>
    private bool mbIsShowCashier = true;
    #endregion

    /// <summary>
    /// 账号注册信息
    /// </summary>
    private string mAccount;
    private string mPassword;

    public AudioClip MainClip { get; private set; }

    public AudioClip SubClip { get; private set; }

    public void SetAudioClips(AudioClip mainClip, AudioClip subClip)
    {
        MainClip = mainClip;
        SubClip = subClip;
    }

    /// <summary>
    /// One of the two background tracks of the login scene, chosen at random.
    /// </summary>
    public AudioClip GetRandBgm()
    {
        // Random.Range with int bounds excludes the upper bound, so the result is 0 or 1 with
        // equal chance.
        return UnityEngine.Random.Range(0, 2) == 0 ? MainClip : SubClip;
    }

    /// <summary>
    /// Whether this package plays the login scene's own tracks (GetRandBgm) instead of named clips. No
    /// package id the client knows is marked for that.
    /// </summary>
    public bool isOppoId()
    {
        return false;
    }

    /// <summary>
    /// Whether this package is a portal build, whose accounts are made elsewhere (the login page then
    /// hides its register button). No package id the client knows is one.
    /// </summary>
    public bool AppIdIsPortalFunc()
    {
        return false;
    }

    /// <summary>
    /// Whether the player is on a trial (guest) account. The client logs in only with account and
    /// password (ReqLogin), so it never is.
    /// </summary>
    public bool IsGuest()
    {
        return false;
    }

    /// <summary>
    /// Whether the account is bound to registered user data, i.e. not a trial account.
    /// </summary>
    public bool IsBindUserData()
    {
        return !IsGuest();
    }

    /// <summary>
    /// Whether the player plays without a server login. Every login goes through the socket.
    /// </summary>
    public bool IsOfflineLogin()
    {
        return false;
    }

    /// <summary>
    /// Whether the store shows its packs in the one-hundredth amounts of skins 3, 6 and 7. No login
    /// field turns it on.
    /// </summary>
    public bool IsPuffOn()
    {
        return false;
    }

    /// <summary>
    /// The store channel that prefixes the product ids; the login reply names none, so the store
    /// uses its base ids.
    /// </summary>
    public string ChannelId
    {
        get { return string.Empty; }
    }

    /// <summary>
    /// Clears session data from an earlier login, hooks the reply handlers, then copies skin checks
    /// into the static flags. Those checks trigger the one-time skin resolution.
    /// </summary>
    public void Init()
    {
        mAccount = null;
        mPassword = null;
        mAccountBaseInfo = null;
        mGameListBody = null;
        mServerListBody = null;

        _RegisterMsgHandlers();

        IsSkin5 = IsSkin5_1();
        IsSkin6 = IsSkin6_1();
        IsVerticalMode = true;
        IsSkin12 = IsSkin12_1();
        IsSkin11 = IsSkin11_1();
        IsBankRequireRule = true;

        // True for Huanpi_17 through Huanpi_24, whose values are 18 to 25.
        IsNewSkinSeries = GetCurrenHuanpi >= Huanpi.Huanpi_17 && GetCurrenHuanpi <= Huanpi.Huanpi_24;
    }

    private void OnDestroy()
    {
        _UnregisterMsgHandlers();
    }

    /// <summary>
    /// Each command id maps to the method that parses its reply. Any handler added here needs a
    /// matching line in _UnregisterMsgHandlers.
    /// </summary>
    private void _RegisterMsgHandlers()
    {
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_REGISTER, new NetWorkManager.msghandler(_OnRegisterRes));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_LOGIN, new NetWorkManager.msghandler(_OnLoginRes));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_GAMELIST, new NetWorkManager.msghandler(__OnGameListRes));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_SERVERLIST, new NetWorkManager.msghandler(_OnServerListRes));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_CURRENTFIXROOM, new NetWorkManager.msghandler(__OnQueryFixRoomRes));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_ASSET_CHG, new NetWorkManager.msghandler(_OnAssetChangeRes));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_GET_URL_AD, new NetWorkManager.msghandler(_OnGetUrlADRes));
    }

    /// <summary>
    /// Names the same command and handler pairs as _RegisterMsgHandlers, in the same order.
    /// </summary>
    private void _UnregisterMsgHandlers()
    {
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_REGISTER, new NetWorkManager.msghandler(_OnRegisterRes));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_LOGIN, new NetWorkManager.msghandler(_OnLoginRes));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_GAMELIST, new NetWorkManager.msghandler(__OnGameListRes));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_SERVERLIST, new NetWorkManager.msghandler(_OnServerListRes));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_CURRENTFIXROOM, new NetWorkManager.msghandler(__OnQueryFixRoomRes));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_ASSET_CHG, new NetWorkManager.msghandler(_OnAssetChangeRes));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_GET_URL_AD, new NetWorkManager.msghandler(_OnGetUrlADRes));
    }

    /// <summary>
    /// Sends command 2. The account and password are kept so the success reply can save them and
    /// pre-fill the login page.
    /// </summary>
    public void ReqRegister(string strAccount, string strPassword, string email, string phone)
    {
        // Every request here calls PageManager.bax with sn, and the matching reply handlers call
        // bas with sn.
        PageManager.bax(PageManager.sn, false);

        mAccount = strAccount;
        mPassword = strPassword;

        ClientProto.CS_CMD_REGISTER actorLogin = new ClientProto.CS_CMD_REGISTER();

        actorLogin.cmd = 2;
        actorLogin.body = new ClientProto.CS_CMD_REGISTER_body();
        actorLogin.body.account = strAccount;
        actorLogin.body.password = strPassword;
        actorLogin.body.email = email;
        actorLogin.body.phone = phone;

        actorLogin.body.website = isDownLoadFromWebSite;
        // Windows players report NORMAL_APP_ID[0] as their app id. Every other platform reports
        // its real bundle id.
        actorLogin.body.appid = Application.platform == RuntimePlatform.WindowsPlayer ? LoginManager.NORMAL_APP_ID[0] : Application.identifier;
        actorLogin.body.version = version;
        actorLogin.body.media = "android";
        actorLogin.body.language = UIDropDown.GetLanguage();
        string msgStr = UnityEngine.JsonUtility.ToJson(actorLogin);

        NetWorkManager.Send(msgStr, false);
    }

    /// <summary>
    /// 登陆游戏
    /// </summary>
    public void ReqLogin(string username, string password, bool isLoginTwice = false)
    {
        Debug.LogError("APPiD:" + Application.identifier);
        // Clearing the current game id makes __OnGameListRes pick the lobby rather than a game
        // after this login.
        Singleton<LobbyManager>.GetInstance().SetCurrentGameId(null);     //避免连续登录，自动连接对局。

        PageManager.bax(PageManager.sn, false);

        ClientProto.CS_CMD_LOGIN actorLogin = new ClientProto.CS_CMD_LOGIN();

        actorLogin.cmd = 1;
        actorLogin.body = new ClientProto.CS_CMD_LOGIN_body();
        actorLogin.body.account = username;
        actorLogin.body.password = password;
        actorLogin.body.version = version;
        actorLogin.body.isLoginTwice = isLoginTwice;

        // The device token comes from Boot and goes out with every login, including a repeated one
        // flagged by isLoginTwice.
        actorLogin.body.deviceToken = Boot.GetInstance().DeviceToken;

        actorLogin.body.appId = Application.platform == RuntimePlatform.WindowsPlayer ? LoginManager.NORMAL_APP_ID[0] : Application.identifier;

        actorLogin.body.website = isDownLoadFromWebSite;
        actorLogin.body.media = "android";
        actorLogin.body.language = UIDropDown.GetLanguage();

        Debug.LogError("loginReq.body.deviceToken:" + actorLogin.body.deviceToken);

        string msgStr = UnityEngine.JsonUtility.ToJson(actorLogin);

        NetWorkManager.Send(msgStr, false);
    }

    #region 页面跳转--游戏、商城
    /// <summary>
    /// Switches to the home state, then asks the server whether the player is still seated in a
    /// fixed room. __OnQueryFixRoomRes handles the answer.
    /// </summary>
    public void EnterLobby()
    {
        PageManager.bax(PageManager.sn, false);

        Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_Default);

        StateMachine.ChangeState("CStateHome", false);

        // Goes through the singleton instance rather than this, and always queries game id "4".
        Singleton<LoginManager>.GetInstance().QueryCurrentFixRoom("4");
    }
    #endregion

    private bool mShowChat;

    public bool GetShowChat()
    {
        return mShowChat;
    }

    private bool mShowChat_game5;

    public bool GetShowChat_game5()
    {
        return mShowChat_game5;
    }

    /// <summary>
    /// 查询是否开启房间模式
    /// </summary>
    /// <param name="gameId"></param>
    public void QueryCurrentFixRoom(string gameId)
    {
        PageManager.bax(PageManager.sn, false);
        ClientProto.CS_CMD_QUERY_CURRENTFIXROOM csCmdQueryFixRoom = new ClientProto.CS_CMD_QUERY_CURRENTFIXROOM();
        csCmdQueryFixRoom.cmd = 46;
        csCmdQueryFixRoom.body = new ClientProto.CS_CMD_QUERY_CURRENTFIXROOM_body();
        csCmdQueryFixRoom.body.gameid = gameId;

        string msgStr = UnityEngine.JsonUtility.ToJson(csCmdQueryFixRoom);

        NetWorkManager.Send(msgStr, false);
    }

    /// <summary>
    /// Opens the announcement page. A missing page or component is skipped without error.
    /// __OnGameListRes passes null content.
    /// </summary>
    private void _ShowBulletin(string content)
    {
        GameObject go = PageManager.bax(PageManager.sq, false);

        if (go != null)
        {
            var announcementPage = go.GetComponent<UIAnnouncementPage>();
            if (announcementPage != null)
            {
                announcementPage.SetNewsActive(content);
            }
        }
    }

    /// <summary>
    /// 注册回调
    /// </summary>
    /// <param name="pack"></param>
    private void _OnRegisterRes(NetPacket pack)
    {
        // The bas call runs before the null check, so it happens even when no packet arrived.
        PageManager.bas(PageManager.sn);

        if (pack == null)
        {
            return;
        }

        ClientProto.SC_CMD_REGISTER registerRes = pack.Parse<ClientProto.SC_CMD_REGISTER>();
        if (registerRes.body.result)
        {
            // The success path shows a localized tip for one second, then calls bas with si before
            // handing the stored credentials on.
            GameObject go = PageManager.bax(PageManager.zx(), false);
            if (go != null)
            {
                var tipsPage = go.GetComponent<UITipsPage>();
                if (tipsPage != null)
                {
                    tipsPage.SetContent(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_REGISTER_SUCCESS), 1f);
                }
            }

            PageManager.bas(PageManager.si);
            // Saves the credentials from the earlier ReqRegister call. On failure nothing is
            // saved, and the server's error text is shown in a box.
            PlayerPrefs.SetString(ConstDefine.USERNAME, mAccount);
            PlayerPrefs.SetString(ConstDefine.PASSWORD, mPassword);
            UILoginPage.GetInstance().RegisterAccount(mAccount, mPassword);
            UILoginPage.GetInstance().gameObject.SetActive(true);
        }
        else
        {
            GameManager.ShowMessage(registerRes.body.errmsg, GameManager.MessageType.enType_Box, string.Empty);
        }
    }

    /// <summary>
    /// 查询房间回调
    /// </summary>
    /// <param name="pack"></param>
    private void __OnQueryFixRoomRes(NetPacket pack)
    {
        PageManager.bas(PageManager.sn);

        if (pack == null)
        {
            return;
        }
        ClientProto.SC_CMD_QUERY_CURRENTFIXROOM body = null;
        // Parsed straight from pack.json with JsonUtility. The other handlers in this class use
        // the same call, except _OnRegisterRes, which uses pack.Parse.
        body = UnityEngine.JsonUtility.FromJson<ClientProto.SC_CMD_QUERY_CURRENTFIXROOM>(pack.json);

        // A missing body, or isInRoom being false, ends the handler with no page change.
        if (body == null || body.body == null || !body.body.isInRoom)
        {
            return;
        }

        string gameid = body.body.gameid;
        string roomid = body.body.roomid;
        // Rejoins the room the server named, passing -1L as the third argument.
        Singleton<LobbyManager>.GetInstance().EnterRoomSetNetMessage(gameid, roomid, -1L);
    }

    /// <summary>
    /// Stores only the body. The stored value stays unchanged if the packet is null or fails to
    /// parse.
    /// </summary>
    private void _OnServerListRes(NetPacket pack)
    {
        if (pack == null)
        {
            return;
        }

        ClientProto.SC_CMD_SERVERLIST body = UnityEngine.JsonUtility.FromJson<ClientProto.SC_CMD_SERVERLIST>(pack.json);
        if (body != null)
        {
            mServerListBody = body.body;
        }
        else
        {
            Debug.LogError("Actor is not create !!!");
        }
    }

    private void _OnAssetChangeRes(NetPacket pack)
    {
    }

    /// <summary>
    /// Records the real time of the latest frame, so that OnApplicationFocus can measure how long
    /// the app went without frames.
    /// </summary>
    void Update()
    {
        focusTime = Time.realtimeSinceStartup;
    }

    private void OnApplicationFocus(bool focus)
    {
        Debug.LogError(string.Concat(new object[] { "applicationFocus:", focus, ":", focusTime, ":", Time.realtimeSinceStartup }));
        // Example: the last frame ran at 1000 s and focus returns at 1250 s, a gap of 250 s, which
        // is over 200. Outside CStateLogin that triggers bax with sn. focusTime starts at -1, so a
        // focus event before the first Update is ignored.
        if (focus && focusTime > 0f && Time.realtimeSinceStartup - focusTime > 200f && StateMachine.GetCurrentStateName() != "CStateLogin")
        {
            PageManager.bax(PageManager.sn, false);
        }
    }

    #region SS新增订阅回调消息注册

    public ClientProto.SC_CMD_GAMELIST_body GetGameInfo()
    {
        return mGameListBody;
    }

    public ClientProto.SC_CMD_SERVERLIST_body GetServerInfo()
    {
        return mServerListBody;
    }

    public ClientProto.AccountBaseInfo GetAccountBaseInfo()
    {
        return mAccountBaseInfo;
    }

    /// <summary>
    /// Overwrites the coin value in the account info stored by the last successful login.
    /// </summary>
    public void SetAllCoin(long allCoin)
    {
        Debug.LogError("SetAllCoin:" + allCoin);
        mAccountBaseInfo.coin = allCoin;
    }

    /// <summary>
    /// 显示充值入口否
    /// </summary>
    /// <returns></returns>
    public bool MbIsShowRecharge()
    {
        return mbIsShowCashier;
    }

    /// <summary>
    /// 显示充值入口否
    /// </summary>
    /// <returns></returns>
    public bool OnGetIsShowCashier()
    {
        // Either branch returns mbIsShowCashier. IsQYSkin only affects which return statement is
        // reached.
        if (mbIsShowCashier && IsQYSkin)
        {
            return true;
        }

        return mbIsShowCashier;
    }

    /// <summary>
    /// Handles the game-list reply. It stores the list, then chooses where the player goes. With
    /// the cashier hidden, it goes to a game if one is pending, otherwise to the lobby.
    /// </summary>
    private void __OnGameListRes(NetPacket pack)
    {
        PageManager.bas(PageManager.sn);
        if (pack != null)
        {
            ClientProto.SC_CMD_GAMELIST body = UnityEngine.JsonUtility.FromJson<ClientProto.SC_CMD_GAMELIST>(pack.json);

            if (body != null)
            {
                PageManager.bas(PageManager.sn);

                mGameListBody = body.body;

                // mbIsShowCashier comes from the login reply, so this handler depends on
                // _OnLoginRes having run first.
                if (!MbIsShowRecharge())
                {
                    if (Singleton<LobbyManager>.GetInstance().GetCurrentGameId() != null)
                    {
                        StateMachine.ChangeState("CStateGame", false);
                    }
                    else
                    {
                        Singleton<LoginManager>.GetInstance().EnterLobby();
                    }
                }
                else
                {
                    // The live package on a non-Windows platform takes the same game-or-lobby
                    // route as the hidden-cashier case.
                    if (Application.identifier == LoginManager.NORMAL_APP_LIVE_ID &&
                    Application.platform != RuntimePlatform.WindowsPlayer)
                    {
                        if (Singleton<LobbyManager>.GetInstance().GetCurrentGameId() != null)
                        {
                            StateMachine.ChangeState("CStateGame", false);
                        }
                        else
                        {
                            Singleton<LoginManager>.GetInstance().EnterLobby();
                        }

                    }
                    else if (IsShowRechargeAuto || IsSkin12_1() || IsSkin11_1() || IsSkin5_1() || IsSkin6_1() || IsSkin15_1() || IsSkin16_1())
                    {
                         // Enters the lobby when the login reply set isChips, or when the skin is
                         // 5, 6, 11, 12, 15 or 16. Every other skin gets the announcement page.
                         Singleton<LoginManager>.GetInstance().EnterLobby();
                    }
                    else
                    {
                        _ShowBulletin(null);
                    }
                }
            }
            else
            {
                Debug.LogError("Actor is not create !!!");
            }
        }
    }

    /// <summary>
    /// Sends command 102 with the language at the top level rather than in a body object. No reply
    /// handler is registered for it here.
    /// </summary>
    public void ReqLanguageChoose()
    {
        ClientProto.CS_LANGUAGE_CHOOSE req = new ClientProto.CS_LANGUAGE_CHOOSE();
        req.cmd = 102;
        req.language = UIDropDown.GetLanguage();
        string msgStr = UnityEngine.JsonUtility.ToJson(req);
        NetWorkManager.Send(msgStr, false);
    }
    #endregion

    #region 广告url

    /// <summary>
    /// 获取資料
    /// </summary>
    public void ReqGetUrlAD()
    {
        Singleton<LobbyManager>.GetInstance().SetCurrentGameId(null);     //避免连续登录，自动连接对局。

        PageManager.bax(PageManager.sn, false);

        ClientProto.CS_GET_URL_AD req = new ClientProto.CS_GET_URL_AD();

        req.appId = Application.platform == RuntimePlatform.WindowsPlayer ? LoginManager.NORMAL_APP_ID[0] : Application.identifier;
        req.cmd = 83;

        string msgStr = UnityEngine.JsonUtility.ToJson(req);

        NetWorkManager.Send(msgStr, false);
    }

    private void _OnGetUrlADRes(NetPacket pack)
    {
        PageManager.bas(PageManager.sn);

        if (pack == null)
        {
            return;
        }

        ClientProto.SC_GET_URL_AD res = UnityEngine.JsonUtility.FromJson<ClientProto.SC_GET_URL_AD>(pack.json);
        // Set once any reply arrives, whether or not an advert is shown.
        isGetAdUrl = true;

        // The advert page opens only when the server asks for it and gives a non-empty url.
        if (res.isShow && res.url != null && res.url != string.Empty)
        {
            GameObject go = PageManager.bax(PageManager.sy, false);
            if (go != null)
            {
                go.GetComponent<UIUrlAds>().ShowAds(res.url);
            }
        }
    }

    #endregion

    /// <summary>
    /// The login reply stores its data, and no page change happens here on success. On failure it
    /// shows either the version-update dialog or the server's error text.
    /// </summary>
    private void _OnLoginRes(NetPacket pack)
    {
        if (pack != null)
        {
            ClientProto.SC_CMD_LOGIN loginRes = UnityEngine.JsonUtility.FromJson<ClientProto.SC_CMD_LOGIN>(pack.json);

            // Stored before result is checked, so a failed login still updates GameDownloadUrl.
            GameDownloadUrl = loginRes.body.gameDownloadUrlBase;
            if (loginRes.body.result)
            {
                mAccountBaseInfo = loginRes.body.data;

                mbIsShowCashier = loginRes.body.isShowCashier;
                mShowChat = loginRes.body.isShowChat;
                mShowChat_game5 = loginRes.body.isShowChat_game5;

                HotGameIds = loginRes.body.gameId;

                // isChips later selects the lobby in __OnGameListRes, and it is persisted in the
                // next line.
                IsShowRechargeAuto = loginRes.body.isChips;

                NewIconGameIds = loginRes.body.newIconGameId;
                CenterGameId = loginRes.body.centerGameId;
                PlayerPrefs.SetString(ConstDefine.GAMELOGOURL, loginRes.body.logoUrl);
                // Saves CHECK_CASHIER or UNCHECK_CASHIER under SERVERCKECKTAG, depending on
                // isChips.
                PlayerPrefs.SetInt(ConstDefine.SERVERCKECKTAG, IsShowRechargeAuto ? ConstDefine.CHECK_CASHIER : ConstDefine.UNCHECK_CASHIER);
            }
            else
            {
                // Failure handling only runs when the page from PageManager.zt() and its
                // UIMessageBoxPage both exist. The log line below runs either way.
                PageManager.bas(PageManager.sn);

                GameObject go = PageManager.bax(PageManager.zt(), false);
                if (go != null)
                {
                    var messageBox = go.GetComponent<UIMessageBoxPage>();
                    if (messageBox != null)
                    {
                        // Error text "329" keeps the message box open with an OK button. It saves
                        // updateUrl for _OnLoginRED to open.
                        if (loginRes.body.errmsg == "329")
                        {
                            Debug.LogError("loginRes.body.updateUrl:" + loginRes.body.updateUrl);
                            updateUrl = loginRes.body.updateUrl;
                            messageBox.ShowMessage(MessageBoxType.enMessageBoxType_OK,
                                Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE),
                                Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_VERSION_IS_OLD),
                                new OnSelected(_OnLoginRED));
                        }
                        else
                        {
                            // For other errors, bas is called with zt() before the generic message
                            // box is shown.
                            PageManager.bas(PageManager.zt());
                            GameManager.ShowMessage(loginRes.body.errmsg, GameManager.MessageType.enType_Box, string.Empty);
                        }
                    }
                }

                Debug.LogError("Login Account Failed !!! Error Msg : " + loginRes.body.errmsg);
            }
        }
    }

    internal bool IsUpdateForce { get; private set; }

    internal string GameDownloadUrl { get; set; }

    public int[] HotGameIds { get; private set; }

    internal int[] NewIconGameIds { get; private set; }

    internal int CenterGameId { get; private set; }

    public bool IsShowRechargeAuto { get; private set; }

    internal bool IsNewSkinSeries { get; private set; }

    private string updateUrl = string.Empty;

    internal string UpdateUrl
    {
        get { return updateUrl; }
    }

    #region 网赚道场
    /// <summary>
    /// True for every skin list entry, values 1 through 25, and false for Normal (0) and
    /// Normal_Live (-1).
    /// </summary>
    public bool IsShowWebTask
    {
        get
        {
            if (GetCurrenHuanpi >= Huanpi.Huanpi_1 &&
                GetCurrenHuanpi < Huanpi.End)
            {
                return true;
            }
            return false;
        }
    }
    #endregion

    /// <summary>
    /// True only for Huanpi_11_COPY, not for Huanpi_11.
    /// </summary>
    public bool IsQYSkin
    {
        get { return IsSkin11Copy(); }
    }

    /// <summary>
    /// OK handler of the version dialog. It calls bas with zt(), then opens the update url saved
    /// from the failed login reply.
    /// </summary>
    private void _OnLoginRED(MessageBoxResult result)
    {
        PageManager.bas(PageManager.zt());
        UnityEngine.Application.OpenURL(updateUrl);
    }
}
