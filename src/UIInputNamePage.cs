/*
 * Lets the player pick a name and a head icon before entering the lobby. Refresh subscribes to
 * global event 3, builds the icon list and loads the account's name into the input field. When
 * event 3 fires and the account already has a non-empty name, the page plays a sound,
 * unsubscribes, sends a mail query when online and moves to "CStateHome". Otherwise only the head
 * image is updated. Input is kept lowercase, and mValueChangeFrameCount stops the page's own text
 * writes from being handled a second time in the same frame.
 */
using UnityEngine.UI;
using UnityEngine;

public class UIInputNamePage : MonoBehaviour
{
    [SerializeField]
    private Button mSubmitButton;   //< 确定

    [SerializeField]
    private Image mHeadImage;       //< 头像

    [SerializeField]
    private GameObject mRootObject; //< 列表根节点

    [SerializeField]
    private GameObject mHeadItemPrefab;  //< 选择头像子项Prefab

    [SerializeField]
    private InputField mNameInputField;  //< 玩家输入姓名界面

    /// <summary>
    /// Frame in which this page last wrote the input text itself. In that frame
    /// OncharacterInputValueChanged skips its work, so the write does not feed back into
    /// UpdateInputFieldState.
    /// </summary>
    private int mValueChangeFrameCount = -1;

    void OnDestroy()
    {
        mSubmitButton = null;
        mRootObject = null;
        mHeadItemPrefab = null;
        mHeadImage = null;
        mNameInputField = null;

        // Matches the Subscribe in Refresh, so the notifier does not keep calling a destroyed
        // page.
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(3, OnPlayerLoginInfoCallBack);
    }

    private void OnPlayerLoginInfoCallBack(int eventId, object param)
    {
        int iconIndex = 0;
        ClientProto.AccountBaseInfo loginInfo = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
        if (loginInfo != null)
        {
            string iconStr = loginInfo.icon;
            // A null or empty icon string falls back to index 0, and "5" gives 5. InitHeadList
            // reads the icon the same way.
            if (iconStr == null || (iconStr != null && iconStr.Length == 0))
            {
                iconIndex = 0;
            }
            else
            {
                iconIndex = int.Parse(iconStr);
            }
            // An account that already has a name skips the head-image update and goes straight on.
            if (loginInfo.name != null && !loginInfo.name.Equals(string.Empty))
            {
                EnterLobby();
                return;
            }
        }

        Sprite sp = PageManager.baz(iconIndex);
        if (sp != null && mHeadImage != null)
        {
            mHeadImage.sprite = sp;
        }
    }

    private void EnterLobby()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        // GetInstanceWithoutCreate avoids building a new notifier only to unsubscribe from it.
        if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(3, OnPlayerLoginInfoCallBack);
        }
        if (!Singleton<LoginManager>.GetInstance().IsOfflineLogin())
        {
            ClientProto.CS_SUBS_QUERY_MAIL_ISREAD queryMsg = new ClientProto.CS_SUBS_QUERY_MAIL_ISREAD() { cmd = 92 };
            string json = JsonUtility.ToJson(queryMsg);
            NetWorkManager.Send(json, false);
        }
        // The lobby opens this page over itself, where the state change below is no change.
        PageManager.bas(PageManager.sl);
        StateMachine.ChangeState("CStateHome", false);
    }

    //< 刷新界面
    public void Refresh()
    {
        // Called once for each Refresh, and paired with the Unsubscribe calls in EnterLobby and
        // OnDestroy.
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(3, OnPlayerLoginInfoCallBack);

        InitHeadList();

        ClientProto.AccountBaseInfo loginInfo = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
        if (loginInfo != null)
        {
            mValueChangeFrameCount = Time.frameCount;
            mNameInputField.text = loginInfo.name;
        }
    }

    private void UpdateInputFieldState()
    {
        string text = mNameInputField.text;
        // Writes only when lowercasing changes the text. Recording the frame first lets the
        // onValueChanged call raised by this assignment return at once.
        if (text.ToLower() != text)
        {
            mValueChangeFrameCount = Time.frameCount;
            mNameInputField.text = text.ToLower();
        }
    }

    private void OnSubmitClick()
    {
        UpdateInputFieldState();
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);

        Debug.Log("提交");
        string noticeMsg = string.Empty;

        // Checked after lowercasing. A name of 3 to 12 characters is accepted. "Ab" (2) gets the
        // minimum-length text, 13 or more gets the length text, and empty gets the not-empty text.
        if (mNameInputField.text != null && mNameInputField.text.Length > 0)
        {
            if (mNameInputField.text != null && mNameInputField.text.Length < 13 &&
                mNameInputField.text.Length >= 3)
            {
                Singleton<LobbyManager>.GetInstance().ChangeNickname(mNameInputField.text);
                return;
            }
            else
            {
                if (mNameInputField.text.Length >= 13)
                {
                    noticeMsg = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_INPUTNAME_CHECK_NAME_LENGTH);
                }
                else
                {
                    noticeMsg = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_INPUTNAME_CHECK_NAME_LENGTH_MIN);
                }
            }
        }
        else
        {
            noticeMsg = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_INPUTNAME_CHECK_NAME_NOT_NULL);
        }
        // Reached only on rejected input. The chosen text is passed to UITipsPage with 1f.
        GameObject tipsObject = PageManager.bax(PageManager.zx(), false);
        if (tipsObject != null)
        {
            UITipsPage uITips = tipsObject.GetComponent<UITipsPage>();
            if (uITips != null)
            {
                uITips.SetContent(noticeMsg, 1f);
            }
        }
    }

    void Start()
    {
        mNameInputField.onValueChanged.AddListener(OncharacterInputValueChanged);
    }

    /// <summary>
    /// Added on enable and removed on disable, so the click handler is attached at most once while
    /// the page is active.
    /// </summary>
    void OnEnable()
    {
        mSubmitButton.onClick.AddListener(OnSubmitClick);
    }

    void OnDisable()
    {
        mSubmitButton.onClick.RemoveListener(OnSubmitClick);
    }

    void Update()
    {
        // Lowercases every frame while the field is not focused, which also covers the name loaded
        // in Refresh.
        if (!mNameInputField.isFocused)
        {
            UpdateInputFieldState();
        }
    }

    private void OnButtonClick(UIProfilePageItem obj)
    {
        // Unlocks every child first so that exactly one item ends up locked. Every child under
        // mRootObject must carry UIProfilePageItem.
        for (int i = 0; i < mRootObject.transform.childCount; i++)
        {
            mRootObject.transform.GetChild(i).GetComponent<UIProfilePageItem>().Unlock();
        }
        obj.Lock();

        // Sends the item index as a string, the same form that is parsed back into iconIndex.
        Singleton<LobbyManager>.GetInstance().ChangeHeadIcon(obj.GetID().ToString());
    }

    private void InitHeadList()
    {
        int iconIndex = 0;
        ClientProto.AccountBaseInfo loginInfo = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
        if (loginInfo != null)
        {
            string iconStr = loginInfo.icon;
            if (iconStr == null || (iconStr != null && iconStr.Length == 0))
            {
                iconIndex = 0;
            }
            else
            {
                iconIndex = int.Parse(iconStr);
            }
        }

        Sprite sp = PageManager.baz(iconIndex);
        if (sp != null)
        {
            mHeadImage.sprite = sp;
        }

        Sprite[] spArr = PageManager.bba();
        for (int i = 0; i < spArr.Length; i++)
        {
            GameObject obj = GameObject.Instantiate(mHeadItemPrefab);
            if (obj != null)
            {
                obj.SetActive(true);
                // Setting parent keeps world scale and position, so both are reset to match the
                // list root.
                obj.transform.parent = mRootObject.transform;
                obj.transform.localScale = new Vector3(1, 1, 1);
                obj.transform.localPosition = Vector3.zero;
                UIProfilePageItem item = obj.GetComponent<UIProfilePageItem>();
                if (item != null)
                {
                    item.Init(spArr[i], i, OnButtonClick);
                    // Locks the item whose index equals the account's current icon. With icon "2",
                    // item 2 is locked and the rest are unlocked.
                    if (iconIndex == i)
                    {
                        item.Lock();
                    }
                    else
                    {
                        item.Unlock();
                    }
                }
            }
        }
    }

    private void OncharacterInputValueChanged(string value)
    {
        if (Time.frameCount != mValueChangeFrameCount)
            UpdateInputFieldState();
    }
}
