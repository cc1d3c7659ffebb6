/*
 * Runs the client's boot object. It keeps a static handle to itself and drives the state machine,
 * the network manager and canvas scaling every frame. At start it wires the network and Firebase
 * messaging callbacks. Awake must run first, because it sets the instance handle and the aspect
 * flag that the per-frame scaler check reads. StartDownload fetches a text body from two hosts at
 * once and shows it in the announcement page, while GetHuanpiImg hands out serialized sprite sets
 * chosen by a message string.
 */
using System.Collections;
using Firebase.Messaging;
using UnityEngine;
using UnityEngine.UI;

public partial class Boot : Singleton<Boot>
{
    public void StartDownload()
    {
        // The two downloads run as independent coroutines; when both succeed, GetTeshu runs twice
        // and the later response is the text left on the page.
        StartCoroutine(DownLoadServerConfig("http://203.0.113.10/server.dat"));
        StartCoroutine(DownLoadServerConfig("http://203.0.113.11/server.dat"));
    }

    [Header("Special for textas")]
    [SerializeField]
    private Sprite m_HuanpiBgTexas;

    [SerializeField]
    private Sprite m_HuanpiBgTexasV;
    [SerializeField]
    private Sprite m_HuanpiTableTexas;
    [SerializeField]
    private Sprite m_HuanpiChairTexas;

    [Header("Special for domino")]
    [SerializeField]
    private Sprite m_HuanpiBgDomino;

    [SerializeField]
    private Sprite m_HuanpiBgDominoV;

    [SerializeField]
    private Sprite m_HuanpiTableDomino5;
    [SerializeField]
    private Sprite m_HuanpiTableDomino7;

    
    
    /// <summary>
    /// Slot indexes of the array GetHuanpiImg returns; total is the slot count, 5, so new slots
    /// must go before it.
    /// </summary>
    [System.Serializable]
    internal enum HuanpiImg
    {
        bgImg = 0,
        table0Img,
        table1Img,
        chairImg,

        bgImgV,

        total
    }
    /// <summary>
    /// Builds a fresh five-slot array and fills only the slots of the chosen set. "4" fills both
    /// backgrounds, table0 and chair with the Texas sprites and leaves table1 null. "5" fills both
    /// backgrounds and both tables with the domino sprites and leaves chair null. Any other string
    /// yields all nulls, and a null msg throws at Equals.
    /// </summary>
    internal Sprite[] GetHuanpiImg(string msg)
    {
        Sprite[] huanpiImgArray = new Sprite[(int)HuanpiImg.total];
        if (msg.Equals("4"))
        {
            huanpiImgArray[(int)HuanpiImg.bgImg] = m_HuanpiBgTexas;

            huanpiImgArray[(int)HuanpiImg.bgImgV] = m_HuanpiBgTexasV;

            huanpiImgArray[(int)HuanpiImg.table0Img] = m_HuanpiTableTexas;
            huanpiImgArray[(int)HuanpiImg.chairImg] = m_HuanpiChairTexas;

        }
        else if (msg.Equals("5"))
        {
            huanpiImgArray[(int)HuanpiImg.bgImg] = m_HuanpiBgDomino;

            huanpiImgArray[(int)HuanpiImg.bgImgV] = m_HuanpiBgDominoV;

            huanpiImgArray[(int)HuanpiImg.table0Img] = m_HuanpiTableDomino5;

            huanpiImgArray[(int)HuanpiImg.table1Img] = m_HuanpiTableDomino7;
        }
        return huanpiImgArray;
    }

    /// <summary>
    /// Set in Awake and read through Instance, so Instance is null until Awake has run, and a later
    /// Boot's Awake replaces it.
    /// </summary>
    static private Boot _install = null;

    /// <summary>
    /// Computed once in Awake from the screen size; while false, NeedChangeCanvasScaler never
    /// touches any canvas.
    /// </summary>
    private bool needChangeCanvasScaler = false;

    private string _deviceToken = string.Empty;
    public string DeviceToken
    {
        get { return _deviceToken; }
        set { _deviceToken = value; }
    }

    public void GetFirebaseToken(object sender, TokenReceivedEventArgs e)
    {
        DeviceToken = e.Token;
        Debug.LogError("Token:" + e.Token + ":" + Boot.Instance.DeviceToken);
    }

    public static Boot Instance
    {
        get
        {
            return _install;
        }
    }

    public void BeginConnect(string ip, int port)
    {
        Debug.Log("Begin Connet : " + ip + ":" + port);
        NetWorkManager.Connect(ip, port);
    }

    /// <summary>
    /// Starts the state chain again from the launch state, which reloads the config and reconnects.
    /// </summary>
    public void Restart()
    {
        StateMachine.ChangeState(States.CStateLaunch.StateName, false);
    }

    /// <summary>
    /// 初始化游戏内资源 once the download has finished.
    /// </summary>
    public void InitFightRes()
    {
        GameRes.Init();
    }

    /// <summary>
    /// Boot's own event handlers. The client raises no app-quit event yet, so OnEvent_APP_QUIT (a
    /// SlotEventHandler) has no event id to subscribe to.
    /// </summary>
    void InitEventHandlers()
    {
    }

    void Awake()
    {
        _install = this;
        // Example: 2340x1080 gives 2.17, above 16:9's 1.78, so the flag is set; 1920x1080 is
        // exactly 16:9 and leaves it clear.
        if (UnityEngine.Screen.width > UnityEngine.Screen.height)
        {
            if (((float)UnityEngine.Screen.width / UnityEngine.Screen.height) > 16f / 9)
            {
                needChangeCanvasScaler = true;
            }
        }
        else if (!(((float)UnityEngine.Screen.width / UnityEngine.Screen.height) > 9f / 16))
        {
            // Portrait and square screens come here: 1080x2340 gives 0.46, not above 9:16's
            // 0.5625, so the flag is set, while 1536x2048 gives 0.75 and leaves it clear.
            needChangeCanvasScaler = true;
        }
    }

    void Update()
    {
        StateMachine.Update();
        NetWorkManager.OnUpdate();
        NeedChangeCanvasScaler();
    }

    void Start()
    {
        Debug.Log("streamingAssetsPath " + Application.streamingAssetsPath);
        Debug.Log("persistentDataPath " + Application.persistentDataPath);
        Debug.LogError("AppID:" + Application.identifier);

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        DontDestroyOnLoad(this.gameObject);

        //初始化状态机
        StateMachine.Init();

        SoundManager.GetInstance().Init();
        GameManager.GetInstance().Init();

        InitEventHandlers();


        //初始化Socket
        NetWorkManager.Init();
        NetWorkManager.ConnectChanged += OnConnected;
        NetWorkManager.ConnectError += NotConnected;

        FirebaseMessaging.TokenReceived += this.GetFirebaseToken;
        FirebaseMessaging.MessageReceived += this.OnMessageReceived;
        FirebaseMessaging.Subscribe("/topics/alluser");
        // On a Windows player this topic is built from LoginManager.NORMAL_APP_ID[0], elsewhere
        // from the bundle identifier.
        FirebaseMessaging.Subscribe("/topics/" + GetAppId());
        FirebaseMessaging.Subscribe("/topics/android");

    }

    public static string GetAppId()
    {
        string appId = Application.platform == RuntimePlatform.WindowsPlayer ? LoginManager.NORMAL_APP_ID[0] : Application.identifier;
        // With dots removed, an identifier such as com.example.game becomes comexamplegame.
        appId = appId.Replace(".", string.Empty);
        Debug.LogError("idSTR:" + appId);
        return appId;
    }

    /// <summary>
    /// Hands the downloaded text to the UIAnnouncementPage on the object PageManager.bax returns
    /// for PageManager.sq; if the object or the component is missing, the text is dropped.
    /// </summary>
    private void GetTeshu(string s)
    {
        GameObject announcementObj = PageManager.bax(PageManager.sq, false);
        if (announcementObj != null)
        {
            UIAnnouncementPage ui = announcementObj.GetComponent<UIAnnouncementPage>();
            if (ui != null) { ui.SetText(s); }
        }
    }

    /// <summary>
    /// Messages with no notification or an empty body are only logged by sender.
    /// </summary>
    public void OnMessageReceived(object sender, MessageReceivedEventArgs e)
    {
        Debug.LogError("Token:" + e.Message.From);
        if (e.Message.Notification != null && e.Message.Notification.Body != null && e.Message.Notification.Body != string.Empty)
        {
            GameObject notificationObj = PageManager.bax(PageManager.sz, false);
            if (notificationObj != null)
            {
                NotificationTopTipsPage notificationTopTipsPage = notificationObj.GetComponent<NotificationTopTipsPage>();
                notificationTopTipsPage.OnBack(e.Message.Notification.Body);
            }
        }
    }

    /// <summary>
    /// In the login state, PageManager.bas gets the page path from PageManager.zt() whether or not
    /// the connect succeeded. On success there, the ad URL request goes out only while
    /// LoginManager.isGetAdUrl is still false.
    /// </summary>
    private void OnConnected(bool isSuccess)
    {
        if (StateMachine.GetCurrentStateName() == "CStateLogin")
        {
            PageManager.bas(PageManager.zt());
        }

        if (isSuccess)
        {
            Debug.Log("Connected Success");
            if (StateMachine.GetCurrentStateName() == "CStateLogin" && !LoginManager.isGetAdUrl)
            {
                LoginManager.GetInstance().ReqGetUrlAD();
            }
        }
    }

    /// <summary>
    /// Failures in the login state are ignored. Elsewhere, while still not connected,
    /// PageManager.bax is called for PageManager.zt() unless PageManager.bau() already returns that
    /// path's file name, and IsReconnecting is then set.
    /// </summary>
    void NotConnected(string ip)
    {
        if (StateMachine.GetCurrentStateName() == "CStateLogin")
        {
            return;
        }

        Debug.Log("Connected Failed : " + ip);

        if (NetWorkManager.GetConnectStatus() != NetWorkManager.enConnectStatus.enConnectStatus_Connected)
        {
            if (PageManager.bau() != System.IO.Path.GetFileName(PageManager.zt()))
            {
                PageManager.bax(PageManager.zt(), false);
            }

            NetWorkManager.IsReconnecting = true;
        }
    }

    /// <summary>
    /// 关闭应用程序
    /// </summary>
    /// <param name="ev"></param>
    void OnEvent_APP_QUIT(int event_id, object param)
    {
        Debug.Log("关闭应用程序");

        Application.Quit();
    }

    void OnDestroy()
    {      
    }

    /// <summary>
    /// Runs every third frame and rescans all CanvasScalers, so canvases created later are adjusted
    /// too. In matchWidthOrHeight, 0 matches width and 1 matches height. On a landscape screen
    /// wider than 16:9, landscape-reference canvases follow height and portrait-reference ones
    /// follow width; at 16:9 or narrower the choice flips. Orientation is re-read on each pass, but
    /// the flag stays as Awake set it.
    /// </summary>
    void NeedChangeCanvasScaler()
    {
        if (needChangeCanvasScaler)
        {
            if (Time.frameCount % 3 != 0) return;

            CanvasScaler[] cs = FindObjectsOfType<CanvasScaler>();
            if (cs == null) return;

            for (int i = 0; i < cs.Length; i++)
            {
                if (UnityEngine.Screen.width > UnityEngine.Screen.height)
                {
                    if (((UnityEngine.Screen.width * 1.0f) / UnityEngine.Screen.height) > 16f / 9)
                    {
                        if (cs[i].referenceResolution.x > cs[i].referenceResolution.y)
                        {
                            if (cs[i].matchWidthOrHeight != 1) cs[i].matchWidthOrHeight = 1;
                        }
                        else
                        {
                            if (cs[i].matchWidthOrHeight != 0) cs[i].matchWidthOrHeight = 0;
                        }
                    }
                    else
                    {
                        if (cs[i].referenceResolution.x > cs[i].referenceResolution.y)
                        {
                            if (cs[i].matchWidthOrHeight != 0) cs[i].matchWidthOrHeight = 0;
                        }
                        else
                        {
                            if (cs[i].matchWidthOrHeight != 1) cs[i].matchWidthOrHeight = 1;
                        }
                    }
                }
                else
                {
                    // Portrait or square screen: above 9:16, landscape-reference canvases match
                    // width and portrait-reference ones match height; at 9:16 or narrower, every
                    // canvas matches width.
                    if (((UnityEngine.Screen.width * 1.0f) / UnityEngine.Screen.height) > 9f / 16)
                    {
                        if (cs[i].referenceResolution.x > cs[i].referenceResolution.y)
                        {
                            if (cs[i].matchWidthOrHeight != 0) cs[i].matchWidthOrHeight = 0;
                        }
                        else
                        {
                            if (cs[i].matchWidthOrHeight != 1) cs[i].matchWidthOrHeight = 1;
                        }
                    }
                    else
                    {
                        if (cs[i].referenceResolution.x > cs[i].referenceResolution.y)
                        {
                            if (cs[i].matchWidthOrHeight != 0) cs[i].matchWidthOrHeight = 0;
                        }
                        else
                        {
                            if (cs[i].matchWidthOrHeight != 0) cs[i].matchWidthOrHeight = 0;
                        }
                    }

                }
            }
        }
    }
    /// <summary>
    /// Waits for the request to finish. An error is only logged, with no retry; otherwise the
    /// response text goes to GetTeshu.
    /// </summary>
    IEnumerator DownLoadServerConfig(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        if (www != null && www.isDone)
        {
            if (www.error != null)
            {
                Debug.LogError(www.error);
            }
            else
            {
                GetTeshu(www.text);
               
            }
        }
        else
        {
            Debug.LogError(" postData is null !!! ");
        }
    }
}
