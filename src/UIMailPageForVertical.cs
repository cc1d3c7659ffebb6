/*
 * Drives a mailbox page that exists twice, once under the H objects and once under the V objects,
 * and keeps both copies in step by writing every change to each. Tab clicks set mSelectedInbox and
 * call ReqQueryMails, which sends a JSON query and clears both lists; OnQueryMails then builds one
 * item per mail under each root. Opening a mail stores it in mNowReadMail, and the read and delete
 * actions both send the read-mail command, told apart by an isRead flag, whose reply OnReadMail
 * applies to the matching items. The network handlers and button listeners are registered only
 * between OnEnable and OnDisable.
 */
using ClientProto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 邮箱界面
/// </summary>
public class UIMailPageForVertical:MonoBehaviour
{
    [SerializeField]
    private Button m_BackButtonH;

    [SerializeField]
    private Button m_BackButtonV;

    [SerializeField]private Button m_InboxButtonH;
    [SerializeField]private Button m_InboxButtonV;
    [SerializeField]
    private Button m_OutboxButtonH;
    [SerializeField]
    private Button m_OutboxButtonV;

    [SerializeField]
    private Button m_SendButtonH;
    [SerializeField]
    private Button m_SendButtonV;

    [SerializeField]
    private GameObject m_RootObjectH;
    [SerializeField]
    private GameObject m_RootObjectV;

    [SerializeField]
    private GameObject m_MailItemPrefabH;
    [SerializeField]
    private GameObject m_MailItemPrefabV;

    [SerializeField]
    private Image m_InboxImageH;
    [SerializeField]
    private Image m_InboxImageV;
    [SerializeField]
    private Image m_OutboxImageH;
    [SerializeField]
    private Image m_OutboxImageV;

    /// <summary>
    /// Swapped with mUnSelectSprite onto the four tab images, so the active box shows this sprite
    /// and the other box shows the unselected one.
    /// </summary>
    [SerializeField]
    private Sprite mSelectSprite;

    [SerializeField]
    private Sprite mUnSelectSprite;

    [SerializeField]
    private GameObject m_ReadPageH;
    [SerializeField]
    private GameObject m_ReadPageV;

    [SerializeField]
    private Text m_ReadPageTitleH;
    [SerializeField]
    private Text m_ReadPageTitleV;

    [SerializeField]
    private Text m_ReadPageDateH;
    [SerializeField]
    private Text m_ReadPageDateV;

    [SerializeField]
    private Text m_ReadPageContentH;
    [SerializeField]
    private Text m_ReadPageContentV;

    [SerializeField]
    private Button m_ReadPageDeleteBtnH;
    [SerializeField]
    private Button m_ReadPageDeleteBtnV;

    [SerializeField]
    private Button m_ReadPageReplyBtnH;
    [SerializeField]
    private Button m_ReadPageReplyBtnV;

    [SerializeField]
    private Button m_ReadPageCloseBtnH;

    [SerializeField]
    private Button m_ReadPageCloseBtnV;

    /// <summary>
    /// Records which box the list shows. It starts true, so a query made before any tab click
    /// targets the inbox, and UpdateMailPage and a successful send reuse it.
    /// </summary>
    private bool mSelectedInbox = true;

    /// <summary>
    /// Mail last opened by ShowReadMail; OnReadMailDelete takes its mailid, so a mail must be shown
    /// before the delete button is used.
    /// </summary>
    private ClientProto.MailItem mNowReadMail;

    /// <summary>
    /// 读邮件
    /// </summary>
    /// <param name="a"></param>
    public void ShowReadMail(ClientProto.MailItem a,bool b)
    {
        
        mNowReadMail = a;
        m_ReadPageH.gameObject.SetActive(true);
        m_ReadPageV.gameObject.SetActive(true);
        m_ReadPageTitleH.text = a.title;
        m_ReadPageTitleV.text = a.title;
        m_ReadPageDateH.text = a.date;
        m_ReadPageDateV.text = a.date;
        m_ReadPageContentH.text = a.information;
        m_ReadPageContentV.text = a.information;
        // b chooses whether opening also reports the mail as read to the server; that reply
        // reaches OnReadMail with isRead true and marks the list items read.
        if (b)
        {
            //已读邮件
            ReqReadMail(mNowReadMail.mailid, true);
        }        
    }

    /// <summary>
    /// 关闭邮件阅读
    /// </summary>
    public void OnReadMailClose()
    {
        m_ReadPageH.gameObject.SetActive(false);
        m_ReadPageV.gameObject.SetActive(false);
    }

    /// <summary>
    /// 删除邮件
    /// </summary>
    public void OnReadMailDelete()
    {
        // Delete reuses the read-mail command with isRead false, and OnReadMail removes the list
        // items only once the server confirms.
        m_ReadPageH.gameObject.SetActive(false);
        m_ReadPageV.gameObject.SetActive(false);
        //该邮件已读，发送删除请求
        ReqReadMail(mNowReadMail.mailid, false);
        // This PageManager.bax call with sn is matched by the PageManager.bas(sn) call at the top
        // of OnReadMail when the reply arrives.
        PageManager.bax(PageManager.sn, false);
    }

    /// <summary>
    /// 关闭页面
    /// </summary>
    private void OnBack()
    {
        Debug.Log("关闭邮件");
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xu);
        PageManager.bas(PageManager.uxv());

    }

    /// <summary>
    /// 发信箱按钮
    /// </summary>
    private void OnOutboxSelected()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("发信箱");
        // Recorded before the query so later refreshes, from UpdateMailPage or after a successful
        // send, keep requesting the outbox.
        mSelectedInbox = false;
        m_InboxImageH.sprite = mUnSelectSprite;
        m_InboxImageV.sprite = mUnSelectSprite;
        m_OutboxImageH.sprite = mSelectSprite;
        m_OutboxImageV.sprite = mSelectSprite;
        ReqQueryMails(mSelectedInbox);
    }

    /// <summary>
    /// 收信箱按钮
    /// </summary>
    private void OnInboxSelected()
    {
        Debug.Log("收信箱");
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        mSelectedInbox = true;
        m_InboxImageH.sprite = mSelectSprite;
        m_InboxImageV.sprite = mSelectSprite;
        m_OutboxImageH.sprite = mUnSelectSprite;
        m_OutboxImageV.sprite = mUnSelectSprite;
        ReqQueryMails(mSelectedInbox);
    }

    /// <summary>
    /// 更新邮箱邮件，刷新当前邮箱
    /// </summary>
    public void UpdateMailPage()
    {
        m_InboxImageH.sprite = mSelectSprite;
        m_InboxImageV.sprite = mSelectSprite;
        m_OutboxImageH.sprite = mUnSelectSprite;
        m_OutboxImageV.sprite = mUnSelectSprite;
        // Requests whichever box mSelectedInbox holds; the previous items are cleared inside
        // ReqQueryMails.
        ReqQueryMails(mSelectedInbox);
    }

    /// <summary>
    /// 响应查询邮件列表
    /// </summary>
    private void OnQueryMails(NetPacket a)
    {
        // Runs on every reply, even a null packet, matching the PageManager.bax(sn) call made in
        // ReqQueryMails.
        PageManager.bas(PageManager.sn);
        if (a != null)
        {
            SC_CMD_QUERY_MAILBOX data = a.Parse<SC_CMD_QUERY_MAILBOX>();
            Debug.LogError("queryMail:" + data.body.mailList.Length);
            GameObject item = null;
            // Each mail yields two items, one under each root, added in the same order. For 3
            // mails both roots end with 3 children, and child i in either root is the same mail,
            // which the index-paired loops in ClearData and OnReadMail count on.
            for (int i = 0; i < data.body.mailList.Length; i++)
            {
                item = GameObject.Instantiate<GameObject>(m_MailItemPrefabH);
                item.SetActive(true);
                // SetParent keeps the world transform by default, so scale and position are reset
                // to local defaults right after.
                item.transform.SetParent(this.m_RootObjectH.transform);
                item.transform.localScale = new UnityEngine.Vector3(1.0f, 1.0f, 1.0f);
                item.transform.localPosition = Vector3.zero;
                // isInBox is taken from the reply rather than from mSelectedInbox, so each item
                // gets the box the server answered for.
                item.GetComponent<UIMailPageItemForVertical>().InitData(data.body.mailList[i], this, 
                    data.body.isInBox);

                item = GameObject.Instantiate<GameObject>(m_MailItemPrefabV);
                item.SetActive(true);
                item.transform.SetParent(m_RootObjectV.transform);
                item.transform.localScale = new Vector3(1f, 1f, 1f);
                item.transform.localPosition = Vector3.zero;
                // Only the V copy also has its local rotation reset to zero.
                item.transform.localRotation = Quaternion.Euler(Vector3.zero);
                item.GetComponent<UIMailPageItemForVertical>().InitData(data.body.mailList[i], this, 
                    data.body.isInBox);
            }
        }
    }

    /// <summary>
    /// 清理数据
    /// </summary>
    private void ClearData()
    {
        // Walks both roots with one index taken from the H child count, relying on the paired
        // layout built by OnQueryMails. GameObject.Destroy is deferred to the end of the frame, so
        // the children stay in place while the loop runs.
        for (int i = m_RootObjectH.transform.childCount - 1; i >= 0; i--)
        {
            GameObject.Destroy(m_RootObjectH.transform.GetChild(i).gameObject);
            GameObject.Destroy(m_RootObjectV.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// 响应读取邮件
    /// </summary>
    /// <param name="a"></param>
    private void OnReadMail(NetPacket a)
    {
        PageManager.bas(PageManager.sn);
        if (a != null)
        {
            SC_CMD_READ_MAIL data = a.Parse<SC_CMD_READ_MAIL>();
            if (data.body.result)
            {
                // isRead echoes which request this answers: true for opening a mail, false for
                // deleting it.
                if (data.body.isRead)
                {
                    UIMailPageItemForVertical mailItem = null;
                    // Both roots are searched with the same index, starting from the end; the loop
                    // stops only when the V copy matches, so no further pairs are checked after a
                    // match.
                    for (int i = m_RootObjectH.transform.childCount - 1; i >= 0; i--)
                    {
                        mailItem = m_RootObjectH.transform.GetChild(i).GetComponent<UIMailPageItemForVertical>();
                        if (mailItem.GetID() == data.body.mailId)
                        {
                            mailItem.OnRead();
                        }     
                        
                        //同时改变背景的已读标志
                        mailItem = m_RootObjectV.transform.GetChild(i).GetComponent<UIMailPageItemForVertical>();
                        if (mailItem.GetID() == data.body.mailId)
                        {
                            mailItem.OnRead();
                            break;
                        }
                    }
                }
                else
                {
                    UIMailPageItemForVertical mailItem = null;
                    for (int i = m_RootObjectH.transform.childCount - 1; i >= 0; i--)
                    {
                        mailItem = m_RootObjectH.transform.GetChild(i).GetComponent<UIMailPageItemForVertical>();
                        if (mailItem.GetID() == data.body.mailId)
                        {
                            // Destroy is deferred, so this child still counts in the hierarchy
                            // until the frame ends.
                            GameObject.Destroy(m_RootObjectH.transform.GetChild(i).gameObject);
                        }    

                        mailItem = m_RootObjectV.transform.GetChild(i).GetComponent<UIMailPageItemForVertical>();
                        if (mailItem.GetID() == data.body.mailId)
                        {
                            GameObject.Destroy(m_RootObjectV.transform.GetChild(i).gameObject);
                            break;
                        }
                    }
                    // After the pair is removed, the localized delete-success text is shown
                    // through UITipsPage, provided the object returned by PageManager.bax with
                    // zx() has that component.
                    string net_ok_1 = LocManager.GetInstance().GetText(LocKey.KEY_BANK_READ_DELETE_OK);

                    GameObject obj = PageManager.bax(PageManager.zx(), false);
                    if (obj != null)
                    {
                        UITipsPage UITipsPage = obj.GetComponent<UITipsPage>();
                        if (UITipsPage != null)
                            UITipsPage.SetContent(net_ok_1, 1.0f);
                    }
                }
            }
            else
            {
                // On failure the server's errmsg is shown in a message box, and isRead chooses
                // whether its title reports a failed read or a failed delete.
                if (data.body.isRead)
                {
                    GameManager.ShowMessage(data.body.errmsg, GameManager.MessageType.enType_Box, LocManager.GetInstance().GetText(LocKey.KEY_BANK_READ_MAIL_FAIL));
                }
                else
                {
                    GameManager.ShowMessage(data.body.errmsg, GameManager.MessageType.enType_Box, LocManager.GetInstance().GetText(LocKey.KEY_BANK_READ_DELETE_FAIL));
                }
            }
        }
    }
        
    /// <summary>
    /// 请求查询邮件列表
    /// </summary>
    /// <param name="isInbox"></param>
    private void ReqQueryMails(bool isInbox)
    {
        // Called before sending; OnQueryMails makes the matching PageManager.bas(sn) call when the
        // reply comes.
        PageManager.bax(PageManager.sn, false);
        
        CS_CMD_QUERY_MAILBOX mailboxData = new CS_CMD_QUERY_MAILBOX();
        mailboxData.cmd = 39;
        mailboxData.body = new CS_CMD_QUERY_MAILBOX_body();
        mailboxData.body.isInBox = isInbox;
        string message = JsonUtility.ToJson(mailboxData);
        // The reply is handled by OnQueryMails through the handler registered in OnEnable.
        NetWorkManager.Send(message, false);

        //发送时先清除之前界面中该邮箱下的数据
        ClearData();
    }

    /// <summary>
    /// 请求读取邮件或删除邮件
    /// </summary>
    /// <param name="id"></param>
    /// <param name="isRead"></param>
    private void ReqReadMail(string id, bool isRead)
    {
        // Shared by opening and deleting: isRead true marks the mail read, false deletes it, and
        // OnReadMail handles both replies.
        CS_CMD_READ_MAIL mailData = new CS_CMD_READ_MAIL();
        mailData.cmd = 40;
        mailData.body = new CS_CMD_READ_MAIL_body();
        mailData.body.isRead = isRead;
        mailData.body.mailId = id;
        string message = JsonUtility.ToJson(mailData);
        NetWorkManager.Send(message, false);
    }

    void Start()
    {
        
    }

    /// <summary>
    /// Handles the send-mail reply. OnSend opens the compose page with PageManager.bax and baa(),
    /// and the success branch passes the same baa() value to bas.
    /// </summary>
    private void sendMail(NetPacket a)
    {
        Debug.LogError("sendMail");
        PageManager.bas(PageManager.sn);
        
        if (a != null)
        {
            SC_CMD_SEND_MAIL data = a.Parse<SC_CMD_SEND_MAIL>();
            if (data.body.result)
            {
                PageManager.bas(PageManager.baa());
                string net_ok_1 = LocManager.GetInstance().GetText(LocKey.KEY_BANK_SEND_MAIL_OK);
                
                GameObject obj = PageManager.bax(PageManager.zx(), false);
                if (obj != null)
                {
                    UITipsPage UITipsPage = obj.GetComponent<UITipsPage>();
                    if (UITipsPage != null)
                        UITipsPage.SetContent(net_ok_1, 1.0f);
                }

                // After a successful send the current box is requested again, so the list is
                // rebuilt from the server.
                ReqQueryMails(mSelectedInbox);
            }
            else
            {
                // Failure shows only the server's errmsg, with an empty title.
                GameManager.ShowMessage(data.body.errmsg, GameManager.MessageType.enType_Box, string.Empty);
            }
        }
    }

    /// <summary>
    /// Every handler and listener added here is removed in OnDisable, so disabling and re-enabling
    /// the page does not stack duplicate callbacks.
    /// </summary>
    private void OnEnable()
    {
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_MAILBOX, OnQueryMails);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_READ_MAIL, OnReadMail);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_SEND_MAIL, sendMail);
        
        m_BackButtonH.onClick.AddListener(this.OnBack);
        m_BackButtonV.onClick.AddListener(this.OnBack);
            
        m_InboxButtonH.onClick.AddListener(this.OnInboxSelected);
        m_InboxButtonV.onClick.AddListener(this.OnInboxSelected);     
        
        m_OutboxButtonH.onClick.AddListener(this.OnOutboxSelected);
        m_OutboxButtonV.onClick.AddListener(this.OnOutboxSelected);
        
        m_SendButtonH.onClick.AddListener(this.OnSend);
        m_SendButtonV.onClick.AddListener(this.OnSend);
        
        m_ReadPageCloseBtnH.onClick.AddListener(this.OnReadMailClose);
        m_ReadPageCloseBtnV.onClick.AddListener(this.OnReadMailClose);
        
        m_ReadPageDeleteBtnH.onClick.AddListener(this.OnReadMailDelete);
        m_ReadPageDeleteBtnV.onClick.AddListener(this.OnReadMailDelete);
        
        // The reply buttons go through OnSendClosed, which hides the read page before opening the
        // compose page.
        m_ReadPageReplyBtnH.onClick.AddListener(this.OnSendClosed);
        m_ReadPageReplyBtnV.onClick.AddListener(this.OnSendClosed);
    }

    /// <summary>
    /// 发送邮件
    /// </summary>
    private void OnSend()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("发送");
        
        // The compose page comes from PageManager.bax with baa(); when the object has a
        // UISendMailPage, its title input is emptied each time it opens.
        GameObject obj = PageManager.bax(PageManager.baa(), false);
        if (obj != null)
        {
            UISendMailPage mailPage = obj.GetComponent<UISendMailPage>();
            if (mailPage != null)
            {
                mailPage.SetInputTitleContent(string.Empty);
            }
        }
        
    }
    
    public void OnSendClosed()
    {
        m_ReadPageH.gameObject.SetActive(false);
        m_ReadPageV.gameObject.SetActive(false);
        // Nothing from mNowReadMail is passed on, so the compose page opens the same way as for a
        // new mail.
        OnSend();
    }
    
    private void OnDestroy()
    {
        // Drops the serialized references when the component is destroyed.
        m_BackButtonH = null;
        m_BackButtonV = null;
            
        m_InboxButtonH = null;
        m_InboxButtonV = null;     
        
        m_OutboxButtonH = null;
        m_OutboxButtonV = null;
        
        m_SendButtonH = null;
        m_SendButtonV = null;
        
        m_RootObjectH = null;
         m_RootObjectV = null;
        
         m_MailItemPrefabH = null;
         m_MailItemPrefabV = null;

         m_InboxImageH = null;
         m_InboxImageV = null;
         
         m_OutboxImageH = null;
         m_OutboxImageV = null;

         mSelectSprite = null;
         mUnSelectSprite = null;
    }

    /// <summary>
    /// 当邮件界面禁用时，移除网络监听
    /// </summary>
    private void OnDisable()
    {
        // These calls pass the same method groups used in OnEnable, so each registration is
        // matched and removed.
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_MAILBOX, OnQueryMails);
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_READ_MAIL, OnReadMail);
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_SEND_MAIL, sendMail);

        m_BackButtonH.onClick.RemoveListener(this.OnBack);
        m_BackButtonV.onClick.RemoveListener(this.OnBack);
        
        m_InboxButtonH.onClick.RemoveListener(this.OnInboxSelected);
        m_InboxButtonV.onClick.RemoveListener(this.OnInboxSelected);     
        
        m_OutboxButtonH.onClick.RemoveListener(this.OnOutboxSelected);
        m_OutboxButtonV.onClick.RemoveListener(this.OnOutboxSelected);
        
        m_SendButtonH.onClick.RemoveListener(this.OnSend);
        m_SendButtonV.onClick.RemoveListener(this.OnSend);
        
        m_ReadPageCloseBtnH.onClick.RemoveListener(this.OnReadMailClose);
        m_ReadPageCloseBtnV.onClick.RemoveListener(this.OnReadMailClose);
        
        m_ReadPageDeleteBtnH.onClick.RemoveListener(this.OnReadMailDelete);
        m_ReadPageDeleteBtnV.onClick.RemoveListener(this.OnReadMailDelete);
        
        m_ReadPageReplyBtnH.onClick.RemoveListener(this.OnSendClosed);
        m_ReadPageReplyBtnV.onClick.RemoveListener(this.OnSendClosed);
    }

    private void queryback(object notifi)
    {
        // Calls PageManager.bas with the value returned by PageManager.zt().
        PageManager.bas(PageManager.zt());
    }
}
