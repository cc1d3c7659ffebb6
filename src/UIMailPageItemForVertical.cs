using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row in the mail list of UIMailPageForVertical; a click opens the page's read panel, which
/// sends the read request for unread received mail.
/// </summary>
public class UIMailPageItemForVertical : MonoBehaviour
{
    [SerializeField]
    private Button mButton;
    [SerializeField]
    private Text mContentDesText;
    [SerializeField]
    private Text mDateDesText;
    [SerializeField]
    private Image mRedImage;

    private UIMailPageForVertical mMailPage;
    private ClientProto.MailItem mMail;
    private bool mIsInBox = false;

    public void InitData(ClientProto.MailItem mail, UIMailPageForVertical parent, bool isInbox)
    {
        this.mMail = mail;
        this.mMailPage = parent;
        this.mIsInBox = isInbox;
        this.mContentDesText.text = mail.title;
        this.mDateDesText.text = mail.date;

        // Sent mail never shows the unread mark.
        this.mRedImage.gameObject.SetActive(!mail.isReaded && isInbox);
    }

    public string GetID()
    {
        return mMail.mailid;
    }

    public void OnRead()
    {
        mMail.isReaded = true;
        this.mRedImage.gameObject.SetActive(false);
    }

    private void OnClickItem()
    {
        mMailPage.ShowReadMail(mMail, (mMail.isReaded == false) && mIsInBox);
    }

    private void OnEnable()
    {
        this.mButton.onClick.AddListener(OnClickItem);
    }

    private void OnDisable()
    {
        this.mButton.onClick.RemoveListener(OnClickItem);
    }
}
