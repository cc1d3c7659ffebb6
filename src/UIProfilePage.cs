/*
 * Runs a profile panel that shows the account's head icon and name read from LoginManager, builds
 * one selectable head item for each sprite returned by PageManager.bba(), and sends nickname, head
 * icon and password changes to LobbyManager. Init must be called to subscribe to global event 3
 * and fill the panel. After that, OnUpdateBaseInfoChange refreshes the head image and name each
 * time the event fires, until the back button unsubscribes it. Button and end-edit listeners
 * follow the object's active state through OnEnable and OnDisable. Password input is checked
 * locally, and failures are shown through a UITipsPage.
 */
using UnityEngine;
using UnityEngine.UI;
using ClientProto;
using System;

public class UIProfilePage : MonoBehaviour
{
    [SerializeField]
    private Button mBackButton = null;

    [SerializeField]
    private Button mEditButton = null;

    [SerializeField]
    private Button mSubmitButton = null;

    [SerializeField]
    private InputField mOldPasswordInputField = null;

    [SerializeField]
    private InputField mNewPasswordInputField = null;

    [SerializeField]
    private InputField mConfirmPasswordInputField = null;

    [SerializeField]
    private Image mHeadImage = null;

    [SerializeField]
    private Text mNameText = null;

    [SerializeField]
    private GameObject mRootObject = null;

    [SerializeField]
    private GameObject mHeadItemPrefab = null;

    [SerializeField]
    private InputField mNameInputField = null;
   
    /// <summary>
    /// Only drops the serialized references; listener removal happens in OnDisable.
    /// </summary>
    private void OnDestroy()
    {
        mBackButton = null;
        mEditButton = null;
        mSubmitButton = null;
        mOldPasswordInputField = null;
        mNewPasswordInputField = null;
        mConfirmPasswordInputField = null;
        mRootObject = null;
        mHeadItemPrefab = null;
        mHeadImage = null;
        mNameText = null;
        mNameInputField = null;
    }

    private void OnDisable() {
        mBackButton.onClick.RemoveListener(OnBackButtonClickListener);
        mEditButton.onClick.RemoveListener(OnEditButtonClickListener);
        mSubmitButton.onClick.RemoveListener(OnSubmitButtonClickListener);
        mNameInputField.onEndEdit.RemoveListener(OnNameEndEditListener);
    }

    // Use this for initialization
    void Start()
    {
        

    }

    private void OnEnable()
    {
        // Listeners are added on each enable and removed on each disable, so re-enabling the page
        // does not register a handler twice.
        mBackButton.onClick.AddListener(OnBackButtonClickListener);
        mEditButton.onClick.AddListener(OnEditButtonClickListener);
        mSubmitButton.onClick.AddListener(OnSubmitButtonClickListener);
        mNameInputField.onEndEdit.AddListener(OnNameEndEditListener);
    }

    void OnBackButtonClickListener()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xu);
        Debug.Log("关闭用户详情");
        // Undoes the subscription made in Init; the null check skips this when no notifier
        // instance is returned.
        if(GlobalEventNotify.GetInstanceWithoutCreate() != null)//移除全局事件通知
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(3, OnUpdateBaseInfoChange);
        PageManager.bas(PageManager.zw());
    }

    void OnNameEndEditListener(string name)
    {
        // The field is locked again as soon as editing ends, so the name can only change after the
        // edit button reopens it; the field text is sent as is, with no empty check.
        mNameInputField.interactable = false;
        mNameInputField.readOnly = true;
        Singleton<LobbyManager>.GetInstance().ChangeNickname(mNameInputField.text);
    }

    void OnEditButtonClickListener()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("编辑用户名");
        // Opens the name field for editing; OnNameEndEditListener closes it again.
        mNameInputField.interactable = true;
        mNameInputField.readOnly = false;
    }



    private void OnHeadItemEvent(UIProfilePageItem node)
    {
        // Unlocks every child under mRootObject before locking the clicked one, so only the
        // clicked item stays marked; the ID sent is the item's index from InitData.
        for (int i = 0; i < mRootObject.transform.childCount; i++)
        {
            mRootObject.transform.GetChild(i).GetComponent<UIProfilePageItem>().Unlock();
        }
        node.Lock();//打开遮罩

        //更新服务器上的头像
        Singleton<LobbyManager>.GetInstance().ChangeHeadIcon(node.getID().ToString());
    }

    void OnSubmitButtonClickListener()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("提交密码修改");

        // Checks run in the order old, new, confirm, then match, and the first failure picks the
        // tip; e.g. old "a", new "b", confirm "" gives KEY_PROFILE_CHECK_CONFIRMPASS. Only when
        // all pass is ChangePassword called, returning before any tip is shown.
        string errorTips = string.Empty;
        if(mOldPasswordInputField.text!=null &&  mOldPasswordInputField.text.Length>0)
        {
            if (mNewPasswordInputField.text != null && mNewPasswordInputField.text.Length > 0)
            {
                if(mConfirmPasswordInputField.text != null && mConfirmPasswordInputField.text.Length>0)
                {
                     if(mConfirmPasswordInputField.text.Equals(mNewPasswordInputField.text))
                     {
                        Singleton<LobbyManager>.GetInstance().ChangePassword(mOldPasswordInputField.text, mNewPasswordInputField.text);
                        return;
                     }
                     else
                     {
                         errorTips = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_PROFILE_CHECK_OLD_AND_NEW); 
                     }
                }
                else
                {
                   errorTips = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_PROFILE_CHECK_CONFIRMPASS);
                }
            }
            else
            {
                errorTips = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_PROFILE_CHECK_NEWPASS); 
            }
        }
        else
        {
            errorTips = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_PROFILE_CHECK_OLDPASS); 
        }
        // If PageManager.bax returns null or an object without UITipsPage, the error text is
        // dropped without display.
        GameObject uiPage = PageManager.bax(PageManager.zx(), false);
        if (uiPage != null)
        {
            UITipsPage tipsPage = uiPage.GetComponent<UITipsPage>();
            if (tipsPage != null) {
                tipsPage.SetContent(errorTips, 1f);
            }
        }
    }

    //第一次打开用户详情
    public void Init()
    {
        //事件监听:监听用户基础信息变化，及时更新该界面
        GlobalEventNotify.GetInstance().Subscribe(3, OnUpdateBaseInfoChange);
        // Each Init call subscribes again and instantiates another full set of head items under
        // mRootObject.
        InitData();
        ClientProto.AccountBaseInfo user = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
        if(user != null)
        {
            mNameInputField.text = user.name;
        }
        
    }

    /// <summary>
    /// eventType and param are ignored; the current data is re-read from LoginManager.
    /// </summary>
    private void OnUpdateBaseInfoChange(int eventType, System.Object param)
    {

        int headID = 0;
        ClientProto.AccountBaseInfo user = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
        if (user != null)
        {
            string head = user.icon;
            // A null or empty icon string maps to head 0; otherwise int.Parse converts it, e.g.
            // "5" gives 5, and a non-numeric string throws FormatException.
            if (head == null || (head != null && head.Length == 0))
            {
                headID = 0;
            }
            else
            {
                headID = int.Parse(head);
            }
            mNameInputField.text = user.name;
        }

        // When PageManager.baz returns no sprite for the ID, the current image is kept.
        Sprite sprite = PageManager.baz(headID);
        if (sprite != null && mHeadImage != null)
        {
            mHeadImage.sprite = sprite;
        }
    }

    //初始化用户数据
    private void InitData()
    {
        int headID = 0;
        ClientProto.AccountBaseInfo user = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
        if (user != null)
        {
            string head = user.icon;
            // Same icon parsing as OnUpdateBaseInfoChange: null or empty gives 0, otherwise
            // int.Parse.
            if (head == null || (head != null && head.Length == 0))
            {
                headID = 0;
            }
            else
            {
                headID = int.Parse(head);
            }
        }

        Sprite sprite = PageManager.baz(headID);
        if (sprite != null)
        {
            mHeadImage.sprite = sprite;
        }

        // These logs read mHeadImage.sprite.texture, so the image needs a sprite already assigned
        // whenever baz returns none.
        UnityEngine.Debug.Log("MyHead:"+sprite+":"+mHeadImage.sprite);
        UnityEngine.Debug.Log("MyheadTexure:"+ mHeadImage.sprite.texture);
        UnityEngine.Debug.Log("MyheadTexure2:" + mHeadImage.sprite.texture.name);

        Sprite[] allHeadSprites = PageManager.bba();
        // The array index becomes each item's ID, is compared with headID and is later sent as the
        // head icon, so the sprite order must match the icon IDs.
        for (int i = 0;i < allHeadSprites.Length;i ++) {
            GameObject item = GameObject.Instantiate(mHeadItemPrefab) as GameObject;
            if (item != null)
            {
                item.SetActive(true);
                // SetParent keeps world position by default, so scale and local position are reset
                // afterwards.
                item.transform.SetParent(mRootObject.transform);
                item.transform.localScale = new Vector3(1f, 1f, 1f);
                item.transform.localPosition = Vector3.zero;
                UIProfilePageItem profileItem = item.GetComponent<UIProfilePageItem>();
                if (profileItem != null)
                {
                    profileItem.Init(allHeadSprites[i], i, OnHeadItemEvent);
                    // Only the item whose index equals headID starts locked; e.g. headID 2 locks
                    // the third item.
                    if (headID == i)//掩盖
                    {
                        profileItem.Lock();
                    }else
                    {
                        profileItem.Unlock();//不进行掩盖
                    }
                }
            }
        }
    }

}
