/*
 * Shows one mail row. SetItem fills the title and date, stores the mail and its owning UIMailPage,
 * and lights the red marker only for an unread inbox mail. Clicking the row opens the owner's read
 * panel. The delete and read buttons send CMD_READ_MAIL themselves, with isRead false or true, and
 * UIMailPage.OnResp_ReadMail later finds this row through GetMailID.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMailPageItem : MonoBehaviour
{
    [SerializeField]
    private Button mButton;
    [SerializeField]
    private Text mContentDesText;
    [SerializeField]
    private Text mDateDesText;
    [SerializeField]
    private Button mDelButton;
    [SerializeField]
    private Button mReadButton;
    [SerializeField]
    private Image mRedImage;

    private UIMailPage mMailPage;
    private ClientProto.MailItem mMail;
    private bool mIsInBox = false;
    
    private void OnClickDelButton()
    {
        // Sends the same request as UIMailPage.SetMailOver with isRead false. The row is removed
        // only when OnResp_ReadMail handles the reply.
        PageManager.bax(PageManager.sn, false);
        // 删除邮件
        ClientProto.CS_CMD_READ_MAIL readMailMsg = new ClientProto.CS_CMD_READ_MAIL();
        readMailMsg.cmd = (uint)ClientProto.CommandId.CMD_READ_MAIL;
        readMailMsg.body = new ClientProto.CS_CMD_READ_MAIL_body();
        readMailMsg.body.isRead = false;
        readMailMsg.body.mailId = mMail.mailid;

        string readMailStr = JsonUtility.ToJson(readMailMsg);
        NetWorkManager.Send(readMailStr);
    }

    public string GetMailID()
    {
        return mMail.mailid;
    }

    private void OnDestroy()
    {
        this.mButton = null;
        this.mContentDesText = null;
        this.mDateDesText = null;
        this.mDelButton = null;
        this.mReadButton = null;
    }

    public void SetItem(ClientProto.MailItem mail, UIMailPage parent, bool isInbox)
    {
        // mReadButton is hidden on every SetItem call, so OnClickReadButton runs only if the
        // button is shown again elsewhere.
        this.mReadButton.gameObject.SetActive(false);

        this.mMail = mail;
        this.mMailPage = parent;
        this.mIsInBox = isInbox;
        this.mContentDesText.text = mail.title;
        this.mDateDesText.text = mail.date;

        // For example, an outbox mail with isReaded false hides the marker because isInbox is
        // false, while an unread inbox mail shows it.
        if (mail.isReaded || !isInbox)
        {
            this.mRedImage.gameObject.SetActive(false);
        }
        else
        {
            this.mRedImage.gameObject.SetActive(true);
        }
    }

    private void OnDisable()
    {
        this.mButton.onClick.RemoveListener(OnClickItem);
        this.mDelButton.onClick.RemoveListener(OnClickDelButton);
        this.mReadButton.onClick.RemoveListener(OnClickReadButton);
    }

    public void SetIsRead()
    {
        // Setting isReaded as well as hiding the marker makes a later OnClickItem pass canOver
        // false, so the read request is not sent a second time.
        mMail.isReaded = true;
        this.mRedImage.gameObject.SetActive(false);
    }

    private void Start()
    {
    }

    private void OnClickItem()
    {
        mMailPage.ShowReadPage(mMail, (mMail.isReaded == false) && mIsInBox);
    }

    private void OnClickReadButton()
    {
        PageManager.bax(PageManager.sn, false);
        ClientProto.CS_CMD_READ_MAIL readMailMsg = new ClientProto.CS_CMD_READ_MAIL();
        readMailMsg.cmd = (uint)ClientProto.CommandId.CMD_READ_MAIL;
        readMailMsg.body = new ClientProto.CS_CMD_READ_MAIL_body();
        readMailMsg.body.isRead = true;
        readMailMsg.body.mailId = mMail.mailid;

        string readMailStr = JsonUtility.ToJson(readMailMsg);
        NetWorkManager.Send(readMailStr);
    }

    /// <summary>
    /// Added on enable and removed in OnDisable, so each button keeps a single listener across
    /// re-enables.
    /// </summary>
    private void OnEnable()
    {
        this.mButton.onClick.AddListener(OnClickItem);
        this.mDelButton.onClick.AddListener(OnClickDelButton);
        this.mReadButton.onClick.AddListener(OnClickReadButton);
    }
}
