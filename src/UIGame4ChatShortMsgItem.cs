/*
 * Shows one canned chat phrase as a button. SetText or SetContent turns the item's localization id
 * into text, and a click sends the GameObject and the displayed text to the owning chat page. The
 * click listener is attached while the object is enabled and removed when it is disabled.
 */
using FenbeNex;
using UnityEngine;
using UnityEngine.UI;

public class UIGame4ChatShortMsgItem : MonoBehaviour
{
    [SerializeField]
    Text mItemText;

    [SerializeField]
    Button mItemButton;

    ChatCommonItem mChatCommonItem;

    public UIGame4ChatPage mFather;

    private void OnDestroy()
    {
        
    }

    public void SetText(ChatCommonItem item)
    {
        mChatCommonItem = item;
        // The item's mLocID is cast straight to LocKey, so it has to hold a LocKey value.
        string text = LocManager.GetInstance().GetText((LocKey)mChatCommonItem.mLocID);
        mItemText.text = text;
    }

    private void OnItemButtonClick()
    {
        // Needs both a prior SetText or SetContent call and an assigned page. What is sent is the
        // already localized label text, not the id.
        if (mChatCommonItem != null && mFather != null)
        {
            mFather.OnClickShortMsgBtn(this.gameObject, mItemText.text);
        }
    }

    private void OnEnable()
    {
        mItemButton.onClick.AddListener(OnItemButtonClick);
    }

    void Start()
    {

    }

    private void AddString()
    {

    }

    private void InitNumber()
    {

    }

    private void AddEvents()
    {

    }

    public void SetContent(ChatCommonItem item)
    {
        mChatCommonItem = item;
        string text = LocManager.GetInstance().GetText((LocKey)mChatCommonItem.mLocID);
        mItemText.text = text;
    }

    private void DoMemoryClean()
    {
        if (mChatCommonItem != null && mFather != null)
        {
            mFather.OnClickShortMsgBtn(this.gameObject, mItemText.text);
        }
    }

    private void OnDisable()
    {
        mItemButton.onClick.RemoveListener(OnItemButtonClick);
    }

    private void InitButton()
    {
        mItemButton.onClick.AddListener(OnItemButtonClick);
    }
}
