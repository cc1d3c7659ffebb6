/*
 * Drives the mail screen. The inbox and outbox tabs each send a CMD_QUERY_MAILBOX request, and the
 * response handler fills mRootObject with one UIMailPageItem per mail. Items call back into
 * ShowReadPage, which fills the read panel and, for unread inbox mail, sends CMD_READ_MAIL with
 * isRead true. The same CMD_READ_MAIL command with isRead false deletes a mail, and
 * OnResp_ReadMail tells the two cases apart by the isRead flag echoed in the reply. Network
 * handlers and button listeners are added in OnEnable and removed in OnDisable.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMailPage : MonoBehaviour
{
    [SerializeField]
    private Button mBackButton;
    [SerializeField]
    private Button mInboxButton;
    [SerializeField]
    private Button mOutboxButton;
    [SerializeField]
    private Button mSendButton;
    [SerializeField]
    private GameObject mRootObject;
    [SerializeField]
    private GameObject mMailItemPrefab;
    [SerializeField]
    private Image mInboxImage;
    [SerializeField]
    private Image mOutboxImage;
    [SerializeField]
    private Sprite mSelectSprite;
    [SerializeField]
    private Sprite mUnSelectSprite;

    // 邮件阅读页面
    [SerializeField]
    private GameObject mReadPage;
    [SerializeField]
    private Text mReadPageTitle;
    [SerializeField]
    private Text mReadPageDate;
    [SerializeField]
    private Text mReadPageContent;
    [SerializeField]
    private Button mReadPageDeleteBtn;
    [SerializeField]
    private Button mReadPageReplyBtn;
    [SerializeField]
    private Button mReadPageCloseBtn;

    // 选中的信箱
    private bool mSelectedInbox = true;

    // 当前阅读的消息
    private ClientProto.MailItem mNowReadMail;
    
    /// <summary>
    /// UIMailPageItem.OnClickItem passes canOver true only for an unread inbox mail. For example,
    /// an unread outbox mail passes false, so the panel opens and no read request is sent. The mail
    /// is kept in mNowReadMail because the delete button acts on it later.
    /// </summary>
    public void ShowReadPage(ClientProto.MailItem readMail,bool canOver)
    {
        mNowReadMail = readMail;

        this.mReadPage.gameObject.SetActive(true);
        this.mReadPageTitle.text = readMail.title;
        this.mReadPageDate.text = readMail.date;
        this.mReadPageContent.text = readMail.information;

        if (canOver)
        {
            SetMailOver(mNowReadMail.mailid, true);
        }
    }

    private void Start()
    {
    }

    /// <summary>
    /// Unity defers Destroy to the end of the frame, so children stay attached and childCount does
    /// not change while the loop runs. The reverse walk visits each child once either way.
    /// </summary>
    private void ClearAllMailList()
    {
        for (int i = this.mRootObject.transform.childCount - 1; i >= 0; i--)
        {
            Destroy(this.mRootObject.transform.GetChild(i).gameObject);
        }
    }

    private void OnDisable()
    {
        // Unregisters the same three delegates registered in OnEnable, so each registration has a
        // matching removal.
        NetWorkManager.UnregisterMsgHandler(ClientProto.CommandId.CMD_QUERY_MAILBOX, OnResp_QueryMailBox);
        NetWorkManager.UnregisterMsgHandler(ClientProto.CommandId.CMD_READ_MAIL, OnResp_ReadMail);
        NetWorkManager.UnregisterMsgHandler(ClientProto.CommandId.CMD_SEND_MAIL, OnResp_SendMail);
        // UnityEvent.AddListener does not skip duplicates. Without these removals, every disable
        // and enable cycle would make a click run its handler one more time.
        this.mBackButton.onClick.RemoveListener(OnBackButton);
        this.mInboxButton.onClick.RemoveListener(OnInboxButton);
        this.mOutboxButton.onClick.RemoveListener(OnOutboxButton);
        this.mSendButton.onClick.RemoveListener(OnSendButton);

        this.mReadPageCloseBtn.onClick.RemoveListener(OnReadPageCloseClick);
        this.mReadPageDeleteBtn.onClick.RemoveListener(OnReadPageDeleteBtnClick);
        this.mReadPageReplyBtn.onClick.RemoveListener(OnReadPageReplyBtnClick);
    }

    private void OnDestroy()
    {
        this.mBackButton = null;
        this.mInboxButton = null;
        this.mOutboxButton = null;
        this.mSendButton = null;
        this.mRootObject = null;
        this.mMailItemPrefab = null;
        this.mInboxImage = null;
        this.mOutboxImage = null;
        this.mSelectSprite = null;
        this.mUnSelectSprite = null;
    }

    /// <summary>
    /// Swaps the tab sprites so the outbox tab shows mSelectSprite, then reloads the outbox list.
    /// mSelectedInbox is stored first so that a later RefreshMailList or successful send queries
    /// the same box again.
    /// </summary>
    private void OnOutboxButton()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("发信箱");
        mSelectedInbox = false;
        this.mInboxImage.sprite = this.mUnSelectSprite;
        this.mOutboxImage.sprite = this.mSelectSprite;
        QueryMailList(mSelectedInbox);
    }

    private void OnSendButton()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("发送");

        // The object from PageManager.baa() is passed to bas again in OnResp_SendMail's success
        // branch. Its UISendMailPage receives string.Empty through SetInputTitleContent, both for
        // a new mail and for a reply.
        GameObject sendMail = PageManager.bax(PageManager.baa(), false);
        if (sendMail != null)
        {
            var sendPage =  sendMail.GetComponent<UISendMailPage>();
            if (sendPage != null)
            {
                sendPage.SetInputTitleContent(string.Empty);
            }
        }
    }

    public void OnReadPageCloseClick()
    {
        this.mReadPage.gameObject.SetActive(false);
    }

    private void OnResp_SendMail(NetPacket msg)
    {
        Debug.LogError("sendMail");
        
        // Each response handler opens with PageManager.bas(PageManager.sn), matching the
        // PageManager.bax(PageManager.sn, false) made around the request. It runs even when msg is
        // null.
        PageManager.bas(PageManager.sn);

        if (msg != null)
        {
            var resp = msg.Parse<ClientProto.SC_CMD_SEND_MAIL>();
            if (resp.body.result == true)
            {
                // On success, the object from PageManager.baa() is passed to bas and a tip with
                // the localized success text is set with 1f. The current box is then queried
                // again, so the list is rebuilt from the server.
                PageManager.bas(PageManager.baa());
                string strHint = LocManager.GetInstance().GetText(LocKey.KEY_BANK_SEND_MAIL_OK);
                GameObject hintObj = PageManager.bax(PageManager.zx(), false);
                if (hintObj != null)
                {
                    UITipsPage tips = hintObj.GetComponent<UITipsPage>();
                    if (tips != null)
                    {
                        tips.SetContent(strHint, 1f);
                    }
                }
                QueryMailList(this.mSelectedInbox);
            }
            else
            {
                // The server's errmsg goes to GameManager.ShowMessage with string.Empty as the
                // third argument, whereas the read-mail failures pass a localized text there.
                GameManager.ShowMessage(resp.body.errmsg, GameManager.MessageType.enType_Box, string.Empty);
            }
        }
    }

    /// <summary>
    /// Sets the inbox tab sprites as selected without changing mSelectedInbox, then queries
    /// whichever box mSelectedInbox names.
    /// </summary>
    public void RefreshMailList()
    {
        this.mInboxImage.sprite = this.mSelectSprite;
        this.mOutboxImage.sprite = this.mUnSelectSprite;
        QueryMailList(mSelectedInbox);
    }

    private void OnInboxButton()
    {
        Debug.Log("收信箱");
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        mSelectedInbox = true;
        this.mInboxImage.sprite = this.mSelectSprite;
        this.mOutboxImage.sprite = this.mUnSelectSprite;

        QueryMailList(mSelectedInbox);
    }

    /// <summary>
    /// Both read and delete use CMD_READ_MAIL. The isRead flag echoed by the server tells this
    /// handler which one was requested: true for read, false for delete.
    /// </summary>
    private void OnResp_ReadMail(NetPacket msg)
    {
        PageManager.bas(PageManager.sn);
        if (msg != null)
        {
            var resp = msg.Parse<ClientProto.SC_CMD_READ_MAIL>();
            if (resp.body.result == true)
            {
                if (resp.body.isRead == true)
                {
                    UIMailPageItem target = null;
                    // Matches rows by mail id from the last child backward and stops at the first
                    // hit. For example, if mailId names the second of three rows, indices 2 then 1
                    // are checked, and row 1 is marked read and its red marker hidden.
                    for (int i = this.mRootObject.transform.childCount - 1; i >= 0; i--)
                    {
                        target = this.mRootObject.transform.GetChild(i).GetComponent<UIMailPageItem>();
                        if (target.GetMailID() == resp.body.mailId)
                        {
                            target.SetIsRead();
                            break;
                        }
                    }
                }
                else
                {
                    UIMailPageItem target = null;
                    for (int i = this.mRootObject.transform.childCount - 1; i >= 0; i--)
                    {
                        target = this.mRootObject.transform.GetChild(i).GetComponent<UIMailPageItem>();
                        if (target.GetMailID() == resp.body.mailId)
                        {
                            // Only the matching row is removed and no new query is sent, so the
                            // other rows keep their state.
                            Destroy(this.mRootObject.transform.GetChild(i).gameObject);
                            break;
                        }
                    }

                    string content = LocManager.GetInstance().GetText(LocKey.KEY_BANK_READ_DELETE_OK);
                    GameObject hintObj = PageManager.bax(PageManager.zx(), false);
                    if (hintObj != null)
                    {
                        UITipsPage tips = hintObj.GetComponent<UITipsPage>();
                        if (tips != null)
                        {
                            tips.SetContent(content, 1f);
                        }
                    }

                }
            }
            else
            {
                // The third argument depends on isRead, so a failed read and a failed delete each
                // get their own localized text.
                if (resp.body.isRead == true)
                {
                   GameManager.ShowMessage(resp.body.errmsg, GameManager.MessageType.enType_Box, LocManager.GetInstance().GetText(LocKey.KEY_BANK_READ_MAIL_FAIL));
                }
                else
                {
                    GameManager.ShowMessage(resp.body.errmsg, GameManager.MessageType.enType_Box, LocManager.GetInstance().GetText(LocKey.KEY_BANK_READ_DELETE_FAIL));
                }
                
            }
        }
    }

    private void OnBackButton()
    {
        Debug.Log("关闭邮件");
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xu);
        PageManager.bas(PageManager.uxv());
    }

    /// <summary>
    /// Deletes the mail shown in the read panel by sending CMD_READ_MAIL with isRead false. The
    /// reply reaches OnResp_ReadMail's delete branch, which removes that row. Here bax is called
    /// after sending, while QueryMailList and UIMailPageItem call it before.
    /// </summary>
    public void OnReadPageDeleteBtnClick()
    {
        mReadPage.gameObject.SetActive(false);
        SetMailOver(mNowReadMail.mailid, false);
        PageManager.bax(PageManager.sn, false);
    }

    private void OnResp_QueryMailBox(NetPacket msg)
    {
        PageManager.bas(PageManager.sn);

        if (msg != null)
        {
            var resp = msg.Parse<ClientProto.SC_CMD_QUERY_MAILBOX>();
            Debug.LogError("queryMail:" + resp.body.mailList.Length);
            GameObject itemObj = null;

            // Creates one prefab instance per mail entry. An empty mailList leaves the list empty,
            // because QueryMailList has already cleared the rows.
            for (int i = 0; i < resp.body.mailList.Length; i++)
            {
                itemObj = GameObject.Instantiate(mMailItemPrefab);
                itemObj.SetActive(true);
                // SetParent with one argument keeps the world transform, so scale and local
                // position are reset afterwards. This places the item at the parent's origin at
                // unit scale.
                itemObj.transform.SetParent(mRootObject.transform);
                itemObj.transform.localScale = new Vector3(1, 1, 1);
                itemObj.transform.localPosition = Vector3.zero;

                // isInBox is taken from the response, not from mSelectedInbox, so each row's red
                // marker and click behavior follow the box the server answered for.
                itemObj.GetComponent<UIMailPageItem>().SetItem(resp.body.mailList[i], this, resp.body.isInBox);
            }
        }
    }

    /// <summary>
    /// isMailBox true asks for the inbox. The request is serialized with JsonUtility and sent
    /// before the old rows are destroyed; new rows are created only in OnResp_QueryMailBox.
    /// </summary>
    private void QueryMailList(bool isMailBox)
    {
        // 从服务器获取数据
        PageManager.bax(PageManager.sn, false);

        ClientProto.CS_CMD_QUERY_MAILBOX queryMailBoxMsg = new ClientProto.CS_CMD_QUERY_MAILBOX();
        queryMailBoxMsg.cmd = (uint)ClientProto.CommandId.CMD_QUERY_MAILBOX;
        queryMailBoxMsg.body = new ClientProto.CS_CMD_QUERY_MAILBOX_body();
        queryMailBoxMsg.body.isInBox = isMailBox;

        string queryUserStr = JsonUtility.ToJson(queryMailBoxMsg);
        NetWorkManager.Send(queryUserStr);

        ClearAllMailList();
    }

    /// <summary>
    /// Hides the read panel and reuses the send flow, so the compose page receives string.Empty
    /// rather than any text from mNowReadMail.
    /// </summary>
    public void OnReadPageReplyBtnClick()
    {
        mReadPage.gameObject.SetActive(false);
        this.OnSendButton();
    }

    private void OnEnable()
    {
        // Registered here and removed in OnDisable, so the handlers and listeners are attached
        // only while the component is enabled.
        NetWorkManager.RegisterMsgHandler(ClientProto.CommandId.CMD_QUERY_MAILBOX, OnResp_QueryMailBox);
        NetWorkManager.RegisterMsgHandler(ClientProto.CommandId.CMD_READ_MAIL, OnResp_ReadMail);
        NetWorkManager.RegisterMsgHandler(ClientProto.CommandId.CMD_SEND_MAIL, OnResp_SendMail);
        this.mBackButton.onClick.AddListener(OnBackButton);
        this.mInboxButton.onClick.AddListener(OnInboxButton);
        this.mOutboxButton.onClick.AddListener(OnOutboxButton);
        this.mSendButton.onClick.AddListener(OnSendButton);

        this.mReadPageCloseBtn.onClick.AddListener(OnReadPageCloseClick);
        this.mReadPageDeleteBtn.onClick.AddListener(OnReadPageDeleteBtnClick);
        this.mReadPageReplyBtn.onClick.AddListener(OnReadPageReplyBtnClick);
    }

    /// <summary>
    /// b becomes body.isRead. ShowReadPage passes true to mark sendId read, and the delete button
    /// passes false to delete it; OnResp_ReadMail branches on the same flag.
    /// </summary>
    private void SetMailOver(string sendId, bool b)
    {
        ClientProto.CS_CMD_READ_MAIL readMailMsg = new ClientProto.CS_CMD_READ_MAIL();
        readMailMsg.cmd = (uint)ClientProto.CommandId.CMD_READ_MAIL;
        readMailMsg.body = new ClientProto.CS_CMD_READ_MAIL_body();
        readMailMsg.body.isRead = b;
        readMailMsg.body.mailId = sendId;

        string readMailStr = JsonUtility.ToJson(readMailMsg);
        NetWorkManager.Send(readMailStr);
    }
}
