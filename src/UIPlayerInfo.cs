/*
 * Shows the logged-in player's name, avatar and chip balance, and reacts to avatar clicks. Start
 * fills the widgets from LoginManager's AccountBaseInfo. OnEnable subscribes RefreshIcon to
 * GlobalEventNotify event 3 and RefreshCoin to event 18 and hooks the head button, and OnDisable
 * removes exactly those pairs. Avatar sprites come from PageManager.baz with the account's icon
 * string parsed as a number, and a null or empty string becomes 0. Balances are divided by 100
 * when CurId equals gameCoinType.USDT and are then formatted by CoinFormat.Grouped.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 玩家信息
/// </summary>
public class UIPlayerInfo : MonoBehaviour {
    #region 属性
    [SerializeField]
    Button mHeadButton;
    [SerializeField]
    Image mHeadImage;
    [SerializeField]
    Text mNameText;
    [SerializeField]
    Text mChipsText;
    /// <summary>
    /// When equal to gameCoinType.USDT, shown balances are divided by 100 using long division, so
    /// 9999 becomes 99.
    /// </summary>
    [SerializeField]
    int CurId = 0;
    #endregion

    #region 事件

    void OnEnable () {
        // The ids 3 and 18 must match the values passed to Unsubscribe in OnDisable, or the
        // handlers stay registered.
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(3, RefreshIcon);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(18, RefreshCoin);
        mHeadButton.onClick.AddListener(OnShowMyHead);
    }
    void AddListeners () {
        // Performs the same registrations as OnEnable; calling both would add the click listener
        // twice.
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(3, RefreshIcon);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(18, RefreshCoin);
        mHeadButton.onClick.AddListener(OnShowMyHead);
    }
    void RefreshIcon(int id ,object obj)
    {
        // Starting at 0 gives a null account info or an empty icon string the default avatar 0.
        int icon = 0;
        ClientProto.AccountBaseInfo info = LoginManager.GetInstance().GetAccountBaseInfo();
        if (info != null)
        {
            string t = info.icon;
            if (t == null || (t != null && t.Length == 0))
            {
                icon = 0;
            }
            else
            {
                // Non-numeric text makes int.Parse throw a FormatException, which stops the
                // handler before the image or name changes.
                icon = int.Parse(t);
            }
        }
        // Also reached when info is null; the request is then for icon 0.
        Sprite tSprite = PageManager.baz(icon);

        // The image is left unchanged when no sprite comes back or the reference has been cleared.
        if (tSprite != null && mHeadImage != null)
        {
            mHeadImage.sprite = tSprite;
        }
        if (info != null)
        {
            mNameText.text = info.name;
        }
    }
    void Start()
    {
        
        // Runs once, so the initial display reflects the account info present at that moment;
        // later updates rely on events 3 and 18.
        ClientProto.AccountBaseInfo info = LoginManager.GetInstance().GetAccountBaseInfo();
        if (info != null)
        {
            string name = info.name;
            mNameText.text = name;

            long coins = info.coin;
            if (CurId == (int)gameCoinType.USDT)
            {
                // Example: 350 stored coins under USDT display as 3.
                coins = coins / 100;
            }
            mChipsText.text = CoinFormat.Grouped((long)coins);
            int icon = 0;
            string t = info.icon;
            if (t == null || (t != null && t.Length == 0) )
            {
                icon = 0;
            }
            else
            {
                icon = int.Parse(t);
            }
            Sprite tSprite = PageManager.baz(icon);

            if (tSprite != null)
            {
                mHeadImage.sprite = tSprite;
            }
        }
    }
    void OnShowMyHead()
    {
        Debug.Log("弹出用户详情");
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        // If PageManager.bax returns nothing or the object has no UIProfilePage, the click only
        // plays the sound.
        GameObject tMyInfo = PageManager.bax(PageManager.zw(), false);
        if (tMyInfo != null)
        {
            var tPlayerCom = tMyInfo.GetComponent<UIProfilePage>();
            if (tPlayerCom != null)
            {
                tPlayerCom.Init();
            }
        }
    }
    protected void OnDestroy()
    {
        // OnDisable has already run by the time Unity destroys an enabled component, so the
        // subscriptions are gone before these become null.
        mHeadButton = null;
        mHeadImage = null;
        mNameText = null;
        mChipsText = null;
    }
    void RefreshCoin(int id,object obj)
    {
        ClientProto.AccountBaseInfo info = LoginManager.GetInstance().GetAccountBaseInfo();
        if (info != null)
        {
            long coins = info.coin;
            if (CurId == (int)gameCoinType.USDT)
            {
                coins = coins / 100;
            }
            mChipsText.text = CoinFormat.Grouped((long)coins);
        }
    }

    protected void OnDisable()
    {
        // The singleton is fetched without creating it, and unsubscribing is skipped when it does
        // not exist.
        if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(3, RefreshIcon);
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(18, RefreshCoin);
        }
        // Runs even when the notifier is gone, and requires mHeadButton to still be set.
        mHeadButton.onClick.RemoveListener(OnShowMyHead);
    }
    void RemoveListeners()
    {
        if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(3, RefreshIcon);
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(18, RefreshCoin);
        }
        mHeadButton.onClick.RemoveListener(OnShowMyHead);
    }
    void RefreshInfo()
    {
        // Repeats Start's refresh of name, balance and avatar from the current account info.
        ClientProto.AccountBaseInfo info = LoginManager.GetInstance().GetAccountBaseInfo();
        if (info != null)
        {
            string name = info.name;
            mNameText.text = name;

            long coins = info.coin;
            if (CurId == (int)gameCoinType.USDT)
            {
                coins = coins / 100;
            }
            mChipsText.text = CoinFormat.Grouped((long)coins);
            int icon = 0;
            string t = info.icon;
            if (t == null || (t != null && t.Length == 0))
            {
                icon = 0;
            }
            else
            {
                icon = int.Parse(t);
            }
            Sprite tSprite = PageManager.baz(icon);

            if (tSprite != null)
            {
                mHeadImage.sprite = tSprite;
            }
        }
    }
    #endregion


    #region 新增接口
    protected void ReleaseReferences()
    {
        // Clears the same fields as OnDestroy; the refresh methods and OnDisable's button cleanup
        // need them reassigned first.
        mHeadButton = null;
        mHeadImage = null;
        mNameText = null;
        mChipsText = null;
    }
    #region 函数

    /// <summary>
    /// 显示我的头像
    /// </summary>
    void ShowMyProfile()
    {
        // Does the same as OnShowMyHead but is not wired to the button here.
        Debug.Log("弹出用户详情");
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        GameObject tMyInfo = PageManager.bax(PageManager.zw(), false);
        if (tMyInfo != null)
        {
            var tPlayerCom = tMyInfo.GetComponent<UIProfilePage>();
            if (tPlayerCom != null)
            {
                tPlayerCom.Init();
            }
        }
    }


    /// <summary>
    /// 整理筹码有变化
    /// </summary>
    void RefreshCoinChange(int a ,object b)
    {
        // Converts the balance as RefreshCoin does; the parameters only fit the handler signature
        // and are ignored.
        ClientProto.AccountBaseInfo info = LoginManager.GetInstance().GetAccountBaseInfo();
        if (info != null)
        {
            long coins = info.coin;
            if (CurId == (int)gameCoinType.USDT)
            {
                coins = coins / 100;
            }
            mChipsText.text = CoinFormat.Grouped((long)coins);
        }
    }

    /// <summary>
    /// 刷新对头像的引用
    /// </summary>
    void RefreshIconReference(int id, object obj)
    {
        // Matches RefreshIcon step for step but is not subscribed by this class.
        int icon = 0;
        ClientProto.AccountBaseInfo info = LoginManager.GetInstance().GetAccountBaseInfo();
        if (info != null)
        {
            string t = info.icon;
            if (t == null || (t != null && t.Length == 0))
            {
                icon = 0;
            }
            else
            {
                icon = int.Parse(t);
            }
        }
        Sprite tSprite = PageManager.baz(icon);

        if (tSprite != null && mHeadImage != null)
        {
            mHeadImage.sprite = tSprite;
        }
        if (info != null)
        {
            mNameText.text = info.name;
        }
    }
    #endregion
    #endregion
}
