/*
 * One selectable language entry. InitListLanguageIemData stores the language code, the label and a
 * callback. Clicking the button while enabled passes the item itself to that callback.
 * SetItemMaskState shows the mark image with white text, or hides it with black text.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using FenbeNex;
public class UISettingPageItem : MonoBehaviour
{
    [SerializeField]
    private Button mItemButton;

    [SerializeField]
    private Text mLanguageText;

    [SerializeField]
    private Image mMarkImage; 
    private string mLanguageTag = string.Empty;
    public delegate void OnItemEvent(UISettingPageItem _item);
    public OnItemEvent onItemEvent;
    void OnEnable()
    {
        mItemButton.onClick.AddListener(OnItemButtonClick);
    }


    void Start()
    {

    }
    public string GetTag()
    {
        return mLanguageTag;
    }
    public void SetItemMaskState(bool ismask)
    {
        mMarkImage.gameObject.SetActive(ismask);

        if (ismask)
        {
            mLanguageText.color = Color.white;
        }
        else 
        {
            mLanguageText.color = Color.black;
        }
    }

    void OnDisable()
    {
        mItemButton.onClick.RemoveListener(OnItemButtonClick);
    }

    /// <summary>
    /// 初始化语言类型数据
    /// </summary>
    public void InitListLanguageIemData(FenbeNex.LocalizationItem data, OnItemEvent _call)
    {
        mLanguageTag = data.mLanguage;
        onItemEvent = _call;
        mLanguageText.text = data.mLanguageDes;
    }
    void OnDestroy()
    {
        onItemEvent = null;
        mItemButton = null;
        mLanguageText = null;
        mMarkImage = null;
    }
    void OnItemButtonClick()
    {
        // The null check means clicks before init, or after OnDestroy clears the callback, do
        // nothing.
        if (onItemEvent != null)
        {
            onItemEvent(this);
        }
    }
}
