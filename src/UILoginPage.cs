/*
 * Drives the login screen: it fills the credential fields (optionally from saved PlayerPrefs),
 * checks the connection and the input, then passes the username and password to
 * LoginManager.ReqLogin. The username is kept lower-case by a value-changed listener and by Update
 * whenever the field loses focus, with a frame-count marker so the listener does not re-run on its
 * own edit. It also picks which logo and register button to show by app identifier, platform and
 * skin, loads an optional logo image from a saved URL, offers a language dropdown, and asks for
 * confirmation before quitting on Escape. Other code reaches the single instance through the
 * static _install set in Awake.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FenbeNex;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UILoginPage : MonoBehaviour
{
    [SerializeField] private InputField mUserNameInputField;
    [SerializeField] private InputField mPasswordInputField;
    [SerializeField] private Toggle mRemembermeToggle;
    [SerializeField] private Button mRegisterButton;
    [SerializeField] private Button mLoginButton;
    [SerializeField] private UIDropDown mSettingDropdown;
    [SerializeField] private Text mVersionText;
    [SerializeField] private GameObject mGLXLogoImg;
    [SerializeField] private GameObject mOldLogoImg;
    [SerializeField] private GameObject m_URLLogo;
    [SerializeField] private UIRegisterPage mRegisterPage;
    [SerializeField] private UIRegisterPage mRegisterPageOtherFace;

    private Coroutine m_GetLogoCor;
    /// <summary>
    /// Frame on which the username was last lowered in code; -1 means never, so the first user edit
    /// is always checked.
    /// </summary>
    private int mValueChangeFrameCount = -1;
    /// <summary>
    /// Set the first time Escape opens the quit box, after which a further Escape quits at once.
    /// </summary>
    private GameObject mEscapeMessageBox;
    public UILoginPage() { }

    private void Start()
    {
        // Registered once here, while the button listeners are added in OnEnable and removed in
        // OnDisable so that re-enabling the page never doubles them.
        mUserNameInputField.onValueChanged.AddListener(LowerCaseWithoutValueChangeCheckUpdate);
        if(mRemembermeToggle.isOn)
        {
            mUserNameInputField.text = PlayerPrefs.GetString(ConstDefine.USERNAME, string.Empty);
            mPasswordInputField.text = PlayerPrefs.GetString(ConstDefine.PASSWORD, string.Empty);
        }
        // A reason left by LoginManager is shown once and then cleared, so re-entering the page
        // does not show it again; it stays set if no dialog object comes back.
        if (LoginManager.GetInstance().mBackLoginReason != string.Empty && LoginManager.GetInstance().mBackLoginReason != null) 
        {
            GameObject dialogBoxObj = PageManager.bax(PageManager.zt(), false);
            if(dialogBoxObj != null)
            {
                UIMessageBoxPage messageboxpage = dialogBoxObj.GetComponent<UIMessageBoxPage>();
                if(messageboxpage != null)
                {
                    messageboxpage.ShowMessage(MessageBoxType.enMessageBoxType_OK,LocManager.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), LoginManager.GetInstance().mBackLoginReason, OKButtonClicked);
                }
                LoginManager.GetInstance().mBackLoginReason = string.Empty;
            }
        }
        InitSettingDropdown();

        if (m_URLLogo != null)
        {
            m_GetLogoCor = StartCoroutine(GetLogo());
        }
    }

    private void UserLogoClicked()
    {
        // The name is lowered before anything else so that the saved and sent username are always
        // lower-case.
        LowerCaseWithoutValueChangeCheck();

        // When not connected the login is dropped after starting a reconnect; the user has to
        // press login again.
        if (NetWorkManager.GetConnectStatus() != NetWorkManager.enConnectStatus.enConnectStatus_Connected)
        {
            PageManager.bax(PageManager.sm, false);
            NetWorkManager.Reconnect();
            return;
        }

        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);

        string szTitle = "NOTICE";
        string szMsg = string.Empty;
        if (null == mUserNameInputField || null == mPasswordInputField)
            szMsg = "App is Error !!!";
        if ((0 >= mUserNameInputField.text.Length) || (0 >= mPasswordInputField.text.Length))
            szMsg = LocManager.GetInstance().GetText(LocKey.KEY_LOGIN_USENAMENULL);
        // An empty szMsg means both checks passed; only a message longer than one character blocks
        // the login.
        if (null != szMsg && 1 < szMsg.Length)
        {
            ShowMessageBox(MessageBoxType.enMessageBoxType_OK, szTitle, szMsg, OKButtonClicked);
            return;
        }

        // The password is saved in plain PlayerPrefs next to the name and is read back in Start
        // when the toggle is on.
        if (mRemembermeToggle.isOn)
        {
            PlayerPrefs.SetString(ConstDefine.USERNAME, mUserNameInputField.text);
            PlayerPrefs.SetString(ConstDefine.PASSWORD, mPasswordInputField.text);
        }
        Singleton<LoginManager>.GetInstance().ReqLogin(mUserNameInputField.text, mPasswordInputField.text, false);
    }

    private IEnumerator GetLogo()
    {
        // With no saved URL the request gets an empty string; any failure is logged and the
        // current sprite is kept.
        string url = PlayerPrefs.GetString(ConstDefine.GAMELOGOURL, string.Empty);
        using (WWW www = new WWW(url))
        {
            yield return www;
            if (www.error != null)
            {
                Debug.Log("获取自定义logo失败:" + www.error);
                yield break;
            }
            // The sprite covers the whole downloaded texture, and Vector2.zero puts its pivot at
            // the bottom-left corner.
            m_URLLogo.GetComponent<Image>().sprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), Vector2.zero);
        }
    }

    public static UILoginPage GetThis() { return _install; }

    
    private void Awake()
    {
        // The live app identifier hides registration and shows mOldLogoImg, except on the Windows
        // player; every other build shows mGLXLogoImg instead.
        if (Application.identifier == LoginManager.NORMAL_APP_LIVE_ID && Application.platform != RuntimePlatform.WindowsPlayer)
        {
            mRegisterButton.gameObject.SetActive(false);
            if (mGLXLogoImg)
            {
                mGLXLogoImg.SetActive(false);
            }
            if (mOldLogoImg)
            {
                mOldLogoImg.SetActive(true);
            }
        }
        else
        {
            if (mGLXLogoImg)
            {
                mGLXLogoImg.SetActive(true);
            }
            if (mOldLogoImg)
            {
                mOldLogoImg.SetActive(false);
            }
        }
        // Set here, before any Start runs, so GetThis and GetInstance return this page from then
        // on.
        _install = this;
        // For example, version 23 downloaded from the website gives "1.0.23p", and gives "1.0.23"
        // otherwise.
        mVersionText.text = string.Concat("1.0.", LoginManager.version, LoginManager.isDownLoadFromWebSite ? "p" : string.Empty);

        // These skins and portal app identifiers hide registration even when the check above left
        // the button visible.
        if (LoginManager.IsSkin11 || LoginManager.IsSkin12 || Singleton<LoginManager>.GetInstance().AppIdIsPortalFunc()) 
        {
            mRegisterButton.gameObject.SetActive(false);
        }
    }

    private void OnBackKeyClicked() 
    {
        mEscapeMessageBox = PageManager.bax(PageManager.zt(), false);
        UIMessageBoxPage messageBoxPage = mEscapeMessageBox.GetComponent<UIMessageBoxPage>();
        if (messageBoxPage != null)
        {
            messageBoxPage.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL,
            LocManager.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE),
            LocManager.GetInstance().GetText(LocKey.KEY_ESCAPE_GAME), (ButtonLogicFunction) =>
            {
                OKClicked(ButtonLogicFunction);
            });
        }
    }

    /// <summary>
    /// OK quits the application and CANCEL hands the dialog back to PageManager.bas; any other
    /// result does nothing.
    /// </summary>
    private void OKClicked(MessageBoxResult buttonType) 
    {
        if (buttonType == MessageBoxResult.OK)
        {
            Application.Quit();
        }
        if (buttonType == MessageBoxResult.CANCEL)
        {
            PageManager.bas(PageManager.zt());
        }   
    }

    public void ClickClearMailPanel() 
    {
        if (mRegisterPage != null) {
            mRegisterPage.ClearData();
        }
        if (mRegisterPageOtherFace != null)
        {
            mRegisterPageOtherFace.ClearData();
        }
    }

    private void OnDisable() 
    {
        if (mRegisterButton != null)
        {
            mRegisterButton.onClick.RemoveListener(OnRegisterClicked);
        }
        if (mLoginButton != null)
        {
            mLoginButton.onClick.RemoveListener(UserLogoClicked);
        }
    }

    static UILoginPage _install;

    public static UILoginPage GetInstance() { return _install; }

    /// <summary>
    /// Items are added in GetAllLocalizationItem order, so a dropdown index maps straight back to
    /// the same list in OnSettingDropdownItemClicked. The shown text is the description whose
    /// language code matches the stored language.
    /// </summary>
    public void InitSettingDropdown() 
    {
        string defaultLanguage = UIDropDown.GetLanguage();

        List<LocalizationItem> list = LocManager.GetInstance().GetAllLocalizationItem();
        //initialize the popup delegate
        mSettingDropdown.onItemEvent = OnSettingDropdownItemClicked;
        //add data
        for (int i = 0; i < list.Count; i++)
        {
            mSettingDropdown.AddValueList(list[i].mLanguageDes);

            if (defaultLanguage.Equals(list[i].mLanguage))
            {
                mSettingDropdown.mCurText.text = list[i].mLanguageDes;
            }
        }
    }

    private void OnSettingDropdownItemClicked(int index)
    {
        // The index is expected to lie within the list that InitSettingDropdown added.
        string newLanguage = LocManager.GetInstance().GetAllLocalizationItem()[index].mLanguage;
        PlayerPrefs.SetString(ConstDefine.PLAYER_PREFS_LANGUAGE, newLanguage);
        GlobalEventNotify.GetInstance().Fire(GlobalEventNotify.LanguageChanged, null);

        // Existing UGUILocText components are refreshed by hand so that visible labels switch
        // language at once; the server is told only after that.
        UGUILocText[] allGameObjLocText = FindObjectsOfType<UGUILocText>();
        foreach (UGUILocText uguiComout in allGameObjLocText)
        {
            uguiComout.RefreshText();
        }

        LoginManager.GetInstance().ReqLanguageChoose();
    }

    private void OnEnable()
    {
        string defaultLanguage = UIDropDown.GetLanguage();
        // This puts the raw value from GetLanguage in the label, while InitSettingDropdown, called
        // later from Start, replaces it with the matching description.
        mSettingDropdown.mCurText.text = defaultLanguage;

        if (mRegisterButton != null)
        {
            mRegisterButton.onClick.AddListener(OnRegisterClicked);
        }
        if (mLoginButton != null)
        {
            mLoginButton.onClick.AddListener(UserLogoClicked);
        }
    }

    /// <summary>
    /// Fills the fields and starts the same deferred login as RegisterAccount, with true as the
    /// third ReqLogin argument.
    /// </summary>
    public void LoginCusAccount(string uname, string pwd)
    {
        mUserNameInputField.text = uname;
        mPasswordInputField.text = pwd;
        PageManager.bax(PageManager.sn, false);
        // WaitForSeconds(0) still resumes no earlier than a later frame, so the login is sent
        // after the page passed to bax has had a frame.
        StartCoroutine(CusLoginForDelayTime(0));
    }

    private void LowerCaseWithoutValueChangeCheck()
    {
        string lowerCaseName = mUserNameInputField.text;
        // Example: "Alice" becomes "alice". The frame is recorded before the assignment because
        // setting text fires onValueChanged, and LowerCaseWithoutValueChangeCheckUpdate skips a
        // call made on that same frame.
        if (lowerCaseName.ToLower() != lowerCaseName)
        {
            mValueChangeFrameCount = Time.frameCount;
            mUserNameInputField.text = lowerCaseName.ToLower();
        }
    }

    private void OnDestroy()
    {
        mUserNameInputField = null;
        mPasswordInputField = null;
        mRemembermeToggle = null;
        mRegisterButton = null;
        mLoginButton = null;
        if (m_GetLogoCor != null)
        {
            StopCoroutine(m_GetLogoCor);
            m_GetLogoCor = null;
        }
    }

    public void RegisterAccount(string unameRegister, string pwdRegister)
    {
        mUserNameInputField.text = unameRegister;
        mPasswordInputField.text = pwdRegister;
        PageManager.bax(PageManager.sn, false);
        StartCoroutine(CusLoginForDelayTime(0));
    }

    private IEnumerator CusLoginForDelayTime(float time)
    {
        yield return new WaitForSeconds(time);
        // Passes the same page to bas that LoginCusAccount and RegisterAccount passed to bax
        // before starting this coroutine.
        PageManager.bas(PageManager.sn);
        LoginManager.GetInstance().ReqLogin(mUserNameInputField.text, mPasswordInputField.text, true);
    }

    private void OnRegisterClicked()
    {
        if (NetWorkManager.GetConnectStatus() != NetWorkManager.enConnectStatus.enConnectStatus_Connected)
        {
            PageManager.bax(PageManager.sm, false);
            NetWorkManager.Reconnect();
            return;
        }

        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);

        // Without an embedded register page one is obtained through PageManager and started with
        // no callback; otherwise the embedded pages are shown.
        if (mRegisterPage == null)
        {
            GameObject registroPage = PageManager.bax(PageManager.si, false);
            if (registroPage != null)
            {
                UIRegisterPage registerPage = registroPage.GetComponent<UIRegisterPage>();
                if (registerPage != null)
                {
                    registerPage.Init(null);
                }
            }
        }
        else 
        {
            mRegisterPage.gameObject.SetActive(true);
            // Replays BoxShow from its start on layer 0, so the open animation runs again even if
            // the page was shown before.
            mRegisterPage.GetComponentInChildren<Animator>().Play("BoxShow", 0, 0f);

            mRegisterPage.Init(OnRegisterClickedCallBack);

            if (mRegisterPageOtherFace != null) 
            {
                mRegisterPageOtherFace.gameObject.SetActive(true);
                mRegisterPageOtherFace.GetComponentInChildren<Animator>().Play("BoxShow", 0, 0f);
                mRegisterPageOtherFace.Init(OnRegisterClickedCallBack);
            }
        }
    }

    /// <summary>
    /// Given to the embedded register pages as their callback; it clears both of them.
    /// </summary>
    public void OnRegisterClickedCallBack() 
    {
        if (mRegisterPage != null) {
            mRegisterPage.ClearData();
        }
        if (mRegisterPageOtherFace != null)
        {
            mRegisterPageOtherFace.ClearData();
        }
    }

    private void OKButtonClicked(MessageBoxResult buttonType)
    {
        PageManager.bas(PageManager.zt());
    }

    private void ShowMessageBox(MessageBoxType boxType, string title, string message, OnSelected onButtonClick)
    {
        GameObject messageBoxObj = PageManager.bax(PageManager.zt(), false);
        if (messageBoxObj != null)
        {
            UIMessageBoxPage messageboxpage = messageBoxObj.GetComponent<UIMessageBoxPage>();
            if (messageboxpage != null)
                messageboxpage.ShowMessage(boxType, title, message, onButtonClick);
        }
    }

    /// <summary>
    /// Skips the edit that LowerCaseWithoutValueChangeCheck made itself this frame; any other
    /// change is lowered again.
    /// </summary>
    private void LowerCaseWithoutValueChangeCheckUpdate(string value)
    {
        if (Time.frameCount != mValueChangeFrameCount)
            LowerCaseWithoutValueChangeCheck();
    }

    private void Update()
    {
        // The first Escape opens the quit confirmation; once mEscapeMessageBox exists, each later
        // Escape quits straight away.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (mEscapeMessageBox != null)
            {
                OKClicked(MessageBoxResult.OK);
            }
            else {
                OnBackKeyClicked();
            }
        }

        // The name is lowered only while the field is not being typed in, so the caret is not
        // disturbed while the user is typing.
        if (!mUserNameInputField.isFocused)
        {
            LowerCaseWithoutValueChangeCheck();
        }
    }
}
