/*
 * Mail compose page. The send handler checks that the title and the body each contain at least one
 * non-whitespace character. It then either hands the trimmed pair to LobbyManager.SendMail or
 * shows a localized tip through a UITipsPage. Button listeners exist only while the page is
 * enabled, and SetInputTitleContent lets a caller prefill the title.
 */
using FenbeNex;
using UnityEngine;
using UnityEngine.UI;

public class UISendMailPage : MonoBehaviour
{
    [SerializeField]
    private Button mBackButton;

    [SerializeField]
    private Button mSendButton;

    [SerializeField]
    private InputField mTitleInputField;

    [SerializeField]
    private InputField mContentField;

    void Start()
    {

    }

    void OnDestroy()
    {
        mBackButton = null;
        mSendButton = null;
        mTitleInputField = null;
        mContentField = null;
    }

    /// <summary>
    /// Returns false for null, empty or whitespace-only text; for example, "  " trims to length 0
    /// and fails.
    /// </summary>
    bool CheckInputString(string str)
    {
        if (str == null)
        {
            return false;
        }

        if (str.Trim().Length < 1)
        {
            return false;
        }
        return true;
    }

    void OnEnable()
    {
        mBackButton.onClick.AddListener(OnBackButtonClick);
        mSendButton.onClick.AddListener(OnSendButtonClick);

    }


    void OnDisable()
    {
        mBackButton.onClick.RemoveListener(OnBackButtonClick);
        mSendButton.onClick.RemoveListener(OnSendButtonClick);
    }

    public void SetInputTitleContent(string content)
    {
        mTitleInputField.text = content;
    }

    void OnSendButtonClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        string tip = null;
        // The title is checked first, so when both fields are blank only the title tip is shown.
        if (CheckInputString(mTitleInputField.text) == false)
        {
            tip = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_MAIL_INSERT_MESSAGE_TITLE_NOT_NULL);

        }
        else if (CheckInputString(mContentField.text) == false)
        {
            tip = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_MAIL_INSERT_MESSAGE_MESSAGE_NOT_NULL);
        }
        // tip stays null only when both checks passed. Both texts are trimmed before sending, so "
        // Hi " goes out as "Hi".
        if (tip == null)
        {
            Singleton<LobbyManager>.GetInstance().SendMail(mTitleInputField.text.Trim(), mContentField.text.Trim());
        }
        else
        {
            // If bax returns null, or the object has no UITipsPage, the tip is dropped and nothing
            // is shown.
            GameObject obj = PageManager.bax(PageManager.zx(), false);
            if (obj != null)
            {
                UITipsPage _page = obj.GetComponent<UITipsPage>();
                if (_page != null)
                {
                    _page.SetContent(tip, 1f);
                }

            }
        }

        Debug.Log("发送邮件");
    }

    void OnBackButtonClick()
    {

        Debug.Log("关闭发送邮件");
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xu);
        PageManager.bas(PageManager.baa());
    }

}
