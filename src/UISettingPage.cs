/*
 * Settings page. It toggles music and sound flags stored in PlayerPrefs under mr.wu and mr.wt,
 * switches language through a dropdown, and asks for confirmation before logout. OnSettingPageOpen
 * must be called when the page opens: it subscribes RefreshAllPageText to LanguageChanged, fills
 * the dropdown, and sets the toggle sprites from the saved flags. Choosing a language saves it,
 * fires LanguageChanged, refreshes the scene's UGUILocText objects and calls LoginManager. The
 * subscription is removed on the back button or on destroy.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;
using FenbeNex;
using System.Collections.Generic;
using System;
public class UISettingPage : MonoBehaviour
{
    [SerializeField]
    private Sprite mOpenSprite;

    [SerializeField]
    private Sprite mCloseSprite;

    [SerializeField]
    private Image mMusicImage;

    [SerializeField]
    private Image mSoundImage;

    [SerializeField]
    private Button mBackButton;

    [SerializeField]
    private Button mMusicButton;

    [SerializeField]
    private Button mSoundButton;

    [SerializeField]
    private Button mLogoutButton;

    [SerializeField]
    private GameObject mSettingItemObj;

    [SerializeField]
    private GameObject mSettingRootObj;

    [SerializeField]
    private UIDropDown mSettingDropdown;

    [SerializeField]
    private Text mTitleText;

    [SerializeField]
    private Text mMusicText;

    [SerializeField]
    private Text mSoundText;

    [SerializeField]
    private Text mLanguageText;


    [SerializeField]
    private Text mLogOutText;

    /// <summary>
    /// Callback from the confirmation box. Only OK sends the logout request and switches the state
    /// machine to CStateLogin. Either answer then calls PageManager.bas with PageManager.zt(), the
    /// same argument used to open the box.
    /// </summary>
    void BackLoginClick(MessageBoxResult evt)
    {
        if (evt == MessageBoxResult.OK)
        {
            Singleton<LobbyManager>.GetInstance().RequestLogout();

            StateMachine.ChangeState("CStateLogin", false);
        }

        PageManager.bas(PageManager.zt());
    }
    void OnLogoutButtonClick()
    {

        Debug.Log("退出登录");
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);

        GameObject obj = PageManager.bax(PageManager.zt(), false);
        if (obj != null)
        {
            UIMessageBoxPage _page = obj.GetComponent<UIMessageBoxPage>();
            if (_page != null)
            {
                _page.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_REGISTER_LOCAL_TIPS_9), BackLoginClick);
            }
        }
    }


    void UpdateLanguage(int index)
    {
        // index is the dropdown position. It lines up with GetAllLocalizationItem because
        // InitSettingPageLanguageList adds entries in that same order. An out-of-range index
        // throws.
        string _language = Singleton<LocManager>.GetInstance().GetAllLocalizationItem()[index].mLanguage;
        PlayerPrefs.SetString(ConstDefine.PLAYER_PREFS_LANGUAGE, _language);
        // The preference is written before the event fires, so handlers such as RefreshAllPageText
        // run after the new language is saved.
        Singleton<GlobalEventNotify>.GetInstance().Fire(GlobalEventNotify.LanguageChanged, null);
        // FindObjectsOfType returns only active objects, so localized texts on inactive objects
        // are not refreshed here.
        UGUILocText[] _locTexts = FindObjectsOfType<UGUILocText>();
        for (int i = 0; i < _locTexts.Length; i++)
        {
            _locTexts[i].RefreshLoc();
        }
        Singleton<LoginManager>.GetInstance().ReqLanguageChoose();
    }

    /// <summary>
    /// The signature matches GlobalEventNotify handlers. Both arguments are ignored, and every
    /// label is reread from LocManager.
    /// </summary>
    private void RefreshAllPageText(int eventId, object netData)
    {
        mTitleText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_SETTING_TITLE);
        mMusicText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_SETTING_MUSIC);
        mSoundText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_SETTING_SOUND);
        mLanguageText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_SETTING_LANGUAGE);
        mLogOutText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_SETTING_LOG_OUT);
    }


    /// <summary>
    /// Clears the mark on every child of mSettingRootObj and then marks the chosen item, so exactly
    /// one stays marked. Each child is expected to carry UISettingPageItem. Unlike UpdateLanguage,
    /// this does not refresh UGUILocText objects or call LoginManager.
    /// </summary>
    void UISettingItemChangeLanguage(UISettingPageItem _item)
    {
        //先清除标记
        for (int i = 0; i < mSettingRootObj.transform.childCount; i++)
        {
            mSettingRootObj.transform.GetChild(i).GetComponent<UISettingPageItem>().SetItemMaskState(false);
        }

        _item.SetItemMaskState(true);
        PlayerPrefs.SetString(ConstDefine.PLAYER_PREFS_LANGUAGE, _item.GetTag());
        Singleton<GlobalEventNotify>.GetInstance().Fire(GlobalEventNotify.LanguageChanged, null);
    }




    void Start()
    {

    }

    void OnEnable()
    {
        mBackButton.onClick.AddListener(OnBackButtonClick);
        mLogoutButton.onClick.AddListener(OnLogoutButtonClick);
        mMusicButton.onClick.AddListener(OnMusicClick);
        mSoundButton.onClick.AddListener(OnSoundClick);
    }

    void OnMusicClick()
    {
        Debug.Log("音乐设置");
        // A stored value above 0 means music is off, so it flips to 0 and the open sprite is
        // shown. A value of 0 or no value flips to 1 with the close sprite. refreshBgMute is
        // called after the write in both branches.
        int _music = PlayerPrefs.GetInt(mr.wu, 0);
        if (_music > 0)
        {
            PlayerPrefs.SetInt(mr.wu, 0);
            mMusicImage.sprite = mOpenSprite;
            Singleton<SoundManager>.GetInstance().refreshBgMute();
        }
        else
        {
            PlayerPrefs.SetInt(mr.wu, 1);
            mMusicImage.sprite = mCloseSprite;
            Singleton<SoundManager>.GetInstance().refreshBgMute();
        }
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
    }



    void OnBackButtonClick()
    {
        Debug.Log("关闭设置页面");

        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xu);
        // The null check means nothing is unsubscribed when GetInstanceWithoutCreate returns no
        // notifier.
        if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(GlobalEventNotify.LanguageChanged, RefreshAllPageText);
        }
        PageManager.bas(PageManager.zy());
    }
    void OnSoundClick()
    {
        Debug.Log("音效设置");
        // Follows the same flag rule as music but under mr.wt. No SoundManager refresh is made
        // here.
        int _sound = PlayerPrefs.GetInt(mr.wt, 0);
        if (_sound > 0)
        {
            PlayerPrefs.SetInt(mr.wt, 0);
            mSoundImage.sprite = mOpenSprite;
        }
        else
        {
            PlayerPrefs.SetInt(mr.wt, 1);
            mSoundImage.sprite = mCloseSprite;
        }
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
    }

    void OnDestroy()
    {
        if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(GlobalEventNotify.LanguageChanged, RefreshAllPageText);
        }
        mOpenSprite = null;
        mCloseSprite = null;
        mMusicImage = null;
        mSoundImage = null;
        mBackButton = null;
        mMusicButton = null;
        mSoundButton = null;
        mLogoutButton = null;
        mSettingItemObj = null;
        mSettingRootObj = null;
        mTitleText = null;
        mMusicText = null;
        mSoundText = null;
        mLanguageText = null;
        mLogOutText = null;
    }

    public void OnSettingPageOpen()
    {
        // Unsubscribing first stops a repeated open from registering RefreshAllPageText twice.
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(GlobalEventNotify.LanguageChanged, RefreshAllPageText);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(GlobalEventNotify.LanguageChanged, RefreshAllPageText);
        InitSettingPageLanguageList();
        // Sprites follow the saved flags by the same rule as the click handlers: a value above 0
        // shows the close sprite, and 0 or no value shows the open sprite.
        int _sound = PlayerPrefs.GetInt(mr.wt, 0);
        if (_sound > 0)
        {
            mSoundImage.sprite = mCloseSprite;
        }
        else
        {
            mSoundImage.sprite = mOpenSprite;
        }
        int _music = PlayerPrefs.GetInt(mr.wu, 0);
        if (_music > 0)
        {
            mMusicImage.sprite = mCloseSprite;
        }
        else
        {
            mMusicImage.sprite = mOpenSprite;
        }
    }

    void OnDisable()
    {
        mBackButton.onClick.RemoveListener(OnBackButtonClick);
        mLogoutButton.onClick.RemoveListener(OnLogoutButtonClick);
        mMusicButton.onClick.RemoveListener(OnMusicClick);
        mSoundButton.onClick.RemoveListener(OnSoundClick);
    }

    public void InitSettingPageLanguageList()
    {
        // The label is set to the description of the item whose mLanguage equals
        // UIDropDown.GetLanguage(). It is left unchanged if none match.
        string localLanguage = UIDropDown.GetLanguage();
        List<FenbeNex.LocalizationItem> _mLocalizationItemList = Singleton<LocManager>.GetInstance().GetAllLocalizationItem();
        // This is an assignment, not an addition, so it replaces any earlier handler on the
        // dropdown.
        mSettingDropdown.onItemEvent = UpdateLanguage;
        for (int i = 0; i < _mLocalizationItemList.Count; i++)
        {
            mSettingDropdown.AddValueList(_mLocalizationItemList[i].mLanguageDes);
            if (localLanguage.Equals(_mLocalizationItemList[i].mLanguage))
            {
                mSettingDropdown.mCurText.text = _mLocalizationItemList[i].mLanguageDes;
            }
        }
    }
}
