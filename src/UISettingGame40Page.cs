/*
 * A MonoBehaviour settings page that handles music and sound switches, language choice, screen
 * orientation toggles and logout. OnEnable wires the four buttons and sets the two orientation
 * toggles from the saved "Screen" value, and OnDisable unwires the buttons again.
 * RefreshCurPageContent must be called separately: it subscribes to the LanguageChanged event,
 * rebuilds the language dropdown and sets both switch icons from their stored flags. Picking a
 * language saves it to PlayerPrefs and fires LanguageChanged, which makes OnLanguageLocalization
 * reload this page's labels. Music and sound are each stored as a PlayerPrefs int, and any value
 * above zero shows mCloseSprite.
 */
using System;
using System.Collections.Generic;
using FenbeNex;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Text;
using Spine.Unity;
using Spine;

/// <summary>
/// Its serialized fields are assigned in the inspector, and they are used by index and child name,
/// so the prefab's layout must match what the code reads.
/// </summary>
public class UISettingGame40Page : MonoBehaviour
{
    
    /// <summary>
    /// Both the music and sound icons use this sprite and mCloseSprite, and the code picks one by
    /// checking whether the stored flag is above zero.
    /// </summary>
    [SerializeField]
    private Sprite  mOpenSprite;

    [SerializeField]
    private Sprite mCloseSprite;

    [SerializeField]
    private Image   mMusicImage;

    [SerializeField]
    private Image   mSoundImage;

    [SerializeField]
    private Button  mBackButton;

    [SerializeField]
    private Button  mMusicButton;

    [SerializeField]
    private Button  mSoundButton;

    [SerializeField]
    private Button  mLogoutButton;

    [SerializeField]
    private GameObject mSettingItemObj;

    [SerializeField]
    private GameObject mSettingRootObj;

    /// <summary>
    /// InitLanguageSetting fills this dropdown, and its onItemEvent passes the chosen index to
    /// OnValueChanged.
    /// </summary>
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
    /// OnEnable reads children 0 and 1 by position, while OnClickHorizatol checks each toggle's
    /// name for "Vertical".
    /// </summary>
    [SerializeField]
    private ToggleGroup toggleG;
    private bool isHeng = true;

    private void Start()
    {
    }

    /// <summary>
    /// This matches the four AddListener calls in OnEnable, so repeated enable and disable cycles
    /// don't stack duplicate handlers.
    /// </summary>
    private void RemoveEventListeners()
    {
        mBackButton.onClick.RemoveListener(OnClickClose);
        mLogoutButton.onClick.RemoveListener(OnClickLogOut);
        mMusicButton.onClick.RemoveListener(OnClickMusicSetting);
        mSoundButton.onClick.RemoveListener(OnClickSoundSetting);
    }
    private void OnEnable()
    {
        mBackButton.onClick.AddListener(OnClickClose);
        mLogoutButton.onClick.AddListener(OnClickLogOut);
        mMusicButton.onClick.AddListener(OnClickMusicSetting);
        mSoundButton.onClick.AddListener(OnClickSoundSetting);
        // GetInt returns 0 for a missing key, so on a first run the else branch turns child 1 on.
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            toggleG.transform.GetChild(0).GetComponent<Toggle>().isOn = true;
            toggleG.transform.GetChild(1).GetComponent<Toggle>().isOn = false;
        }
        else
        {
            toggleG.transform.GetChild(0).GetComponent<Toggle>().isOn = false;
            toggleG.transform.GetChild(1).GetComponent<Toggle>().isOn = true;
        }
    }

    private void OnDisable()
    {
        RemoveEventListeners();
    }

    /// <summary>
    /// per indexes GetAllLocalizationItem, which is the same order used to fill the dropdown, so
    /// dropdown row 2 saves item 2's mLanguage code.
    /// </summary>
    private void OnValueChanged(int per)
    {
        string languageStr = Singleton<LocManager>.GetInstance().GetAllLocalizationItem()[per].mLanguage;
        PlayerPrefs.SetString(ConstDefine.PLAYER_PREFS_LANGUAGE, languageStr);
        Singleton<GlobalEventNotify>.GetInstance().Fire(GlobalEventNotify.LanguageChanged, null);

        // FindObjectsOfType only finds active objects, so inactive UGUILocText labels are not
        // refreshed here.
        UGUILocText[] tempTextArray = FindObjectsOfType<UGUILocText>();
        foreach (var tempItem in tempTextArray)
        {
            tempItem.RefreshText();
        }
    }

    /// <summary>
    /// Each child of mSettingRootObj must carry a UISettingPageItem. Every mask is cleared before
    /// the chosen item is marked, so only one stays highlighted, and that item's tag is saved as
    /// the language.
    /// </summary>
    private void OnPageItemChanged(UISettingPageItem pItem)
    {
        for (int i = 0; i < mSettingRootObj.transform.childCount; ++i)
        {
            mSettingRootObj.transform.GetChild(i).GetComponent<UISettingPageItem>().SetItemMaskState(false);
        }

        pItem.SetItemMaskState(true);
        PlayerPrefs.SetString(ConstDefine.PLAYER_PREFS_LANGUAGE, pItem.GetTag());
        Singleton<GlobalEventNotify>.GetInstance().Fire(GlobalEventNotify.LanguageChanged, null);
    }

    public void OnClickHorizatol()
    {
        // Only the first toggle that is on is handled, because the loop breaks after it.
        foreach (var item in toggleG.ActiveToggles())//返回处于打开状态的开关，返回值是typeof(Toggle)。
        {
            if (item.isOn)//只留处于打开状态的开关
            {

                // A toggle named "Vertical" sets isHeng to false, and any other name sets it to
                // true.
                if (item.name == "Vertical")
                {
                    isHeng = false;
                    Debug.Log("当前竖版");

                }
                else
                {
                    isHeng = true;
                    Debug.Log("当前横版");
                }
                // The chosen value is sent to every active UIWhirlSet in the scene.
                UIWhirlSet[] mpuil2 = FindObjectsOfType<UIWhirlSet>();
                if (mpuil2.Length>0)
                {
                    for (int j = 0; j < mpuil2.Length; j++)
                    {
                        mpuil2[j].OpenWhirl(isHeng);
                    }
                }
                break;
            }
        }
    }
    private void Update()
    {
    }

    private void OnDestroy()
    {
        // GetInstanceWithoutCreate is used so tearing down the page doesn't create the notifier
        // just to unsubscribe from it.
        if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(GlobalEventNotify.LanguageChanged, OnLanguageLocalization);
        }

        mOpenSprite         = null;
        mCloseSprite        = null;

        mMusicImage         = null;
        mSoundImage         = null;

        mBackButton         = null;
        mMusicButton        = null;
        mSoundButton        = null;

        mLogoutButton       = null;

        mSettingItemObj     = null;
        mSettingRootObj     = null;

        mTitleText          = null;
        mMusicText          = null;
        mSoundText          = null;
        mLanguageText       = null;
        mLogOutText         = null;
    }

    public void InitLanguageSetting()
    {
        // 语言切换
        string tempLanguage = PlayerPrefs.GetString(ConstDefine.PLAYER_PREFS_LANGUAGE, "EN");
        List<LocalizationItem> tempLocalizationItemArray = Singleton<LocManager>.GetInstance().GetAllLocalizationItem();
        // The options are cleared first, so calling this more than once does not add the list to
        // the dropdown again.
        mSettingDropdown.onItemEvent = OnValueChanged;
        mSettingDropdown.ClearAllList();
        
        // Each item's mLanguageDes is added in list order. If no mLanguage matches the saved code,
        // mCurText keeps whatever text it already showed.
        for(int idx = 0; idx < tempLocalizationItemArray.Count; idx++ )
        {
            mSettingDropdown.AddValueList(tempLocalizationItemArray[idx].mLanguageDes);
            if (tempLanguage.Equals(tempLocalizationItemArray[idx].mLanguage))
            {
                mSettingDropdown.mCurText.text = tempLocalizationItemArray[idx].mLanguageDes;
            }
        }
    }
    /// <summary>
    /// OK requests a logout and then switches to CStateLogin. Any result then calls
    /// PageManager.bas(PageManager.wh), the same call OnClickClose makes.
    /// </summary>
    private void OnConfirmLogOut(MessageBoxResult result)
    {
        if (result == MessageBoxResult.OK)
        {
            Singleton<LobbyManager>.GetInstance().RequestLogout();
            StateMachine.ChangeState("CStateLogin", false);
        }
        PageManager.bas(PageManager.wh);
    }
    /// <summary>
    /// The signature fits the GlobalEventNotify callback. Both arguments are ignored, and the five
    /// labels are read again from LocManager.
    /// </summary>
    private void OnLanguageLocalization(int eventType, object combatEntity)
    {
        mTitleText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_SETTING_TITLE);
        mMusicText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_SETTING_MUSIC);
        mSoundText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_SETTING_SOUND);
        mLanguageText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_SETTING_LANGUAGE);
        mLogOutText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_SETTING_LOG_OUT);
    }

    /// <summary>
    /// Calling Unsubscribe before Subscribe means repeated refreshes leave just one subscription.
    /// OnEnable doesn't subscribe or set the icons, so this has to be called after the page is
    /// shown.
    /// </summary>
    public void RefreshCurPageContent()
    {
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(GlobalEventNotify.LanguageChanged, OnLanguageLocalization);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(GlobalEventNotify.LanguageChanged, OnLanguageLocalization);

        InitLanguageSetting();
        // A stored value above zero, for example 1, shows mCloseSprite. A value of 0 or a missing
        // key shows mOpenSprite.
        int flag = PlayerPrefs.GetInt(mr.wt, 0);
        if (flag > 0)
        {
            mSoundImage.sprite  = mCloseSprite;
        }
        else
        {
            mSoundImage.sprite = mOpenSprite;
        }

        flag = PlayerPrefs.GetInt(mr.wu, 0);
        if (flag > 0)
        {
            mMusicImage.sprite  = mCloseSprite;
        }
        else
        {
            mMusicImage.sprite = mOpenSprite;
        }
    }

    /// <summary>
    /// This flips the flag. 1 becomes 0, shows the open sprite and calls StopBackground. 0 becomes
    /// 1, shows the close sprite and calls refreshBgMute.
    /// </summary>
    private void OnClickMusicSetting()
    {
        Debug.Log("音乐设置");
        int flag = PlayerPrefs.GetInt(mr.wu, 0);
        if (flag > 0)
        {
            PlayerPrefs.SetInt(mr.wu, 0);
            mMusicImage.sprite = mOpenSprite;
            Singleton<SoundManager>.GetInstance().StopBackground();
        }
        else
        {
            PlayerPrefs.SetInt(mr.wu, 1);
            mMusicImage.sprite = mCloseSprite; 
            Singleton<SoundManager>.GetInstance().refreshBgMute();
        }
        // The click sound plays after the preference has been written, in both branches.
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));
    }
    private void OnClickClose()
    {
        Debug.Log("关闭设置页面");
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));
        // The listener is removed here, with the same guard as OnDestroy, before the page is left.
        if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(GlobalEventNotify.LanguageChanged, OnLanguageLocalization);
        }
        PageManager.bas(PageManager.wh);
    }

    private void OnClickLogOut()
    {
        Debug.Log("退出登录");
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));
        // If no page object comes back, or it has no UIMessageBoxPage, nothing is shown and logout
        // never starts.
        GameObject pObj = PageManager.bax(PageManager.zt(), false);
        if (pObj != null)
        {
            UIMessageBoxPage pPage = pObj.GetComponent<UIMessageBoxPage>();
            if (pPage != null)
            {
                // OnConfirmLogOut receives the player's answer from the message box.
                pPage.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), 
                			Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_REGISTER_LOCAL_TIPS_9),OnConfirmLogOut);
            }
        }
    }

    /// <summary>
    /// This flips mr.wt the same way music flips mr.wu, but only the icon and preference change,
    /// plus the click sound.
    /// </summary>
    private void OnClickSoundSetting()
    {
        Debug.Log("音效设置");
        int flag = PlayerPrefs.GetInt(mr.wt, 0);
        if (flag > 0)
        {
            PlayerPrefs.SetInt(mr.wt, 0);
            mSoundImage.sprite = mOpenSprite;
        }
        else
        {
            PlayerPrefs.SetInt(mr.wt, 1);
            mSoundImage.sprite = mCloseSprite;
        }
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));
    }
}
