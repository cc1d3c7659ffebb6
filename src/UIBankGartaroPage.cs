/*
 * A Unity bank panel with a withdraw view and a history view. OpenBankPage stores the lobby flag
 * and code, can hide the tabs and the submit button, and subscribes handlers to global events 20
 * and 21. Start wires the buttons and sends the first bank query. Query results come back through
 * event 20 and are sent to the withdraw or history renderer, each of which shows its own sub-page
 * and hides the other. Withdraw results come back through event 21. OnEnable and OnDisable add and
 * remove the back-button and tab listeners in pairs, and OnDestroy unsubscribes both events.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Text.RegularExpressions;
using ClientProto;
using System;

public class UIBankGartaroPage : MonoBehaviour {

    [SerializeField]
    protected UnityEngine.UI.Button mBackButton;

    [SerializeField]
    protected Button[] mBankTapArray;

    //取款页面
    [SerializeField]
    protected GameObject mWithdrawPage;
    // 历史页面
    [SerializeField]
    protected GameObject mHistoryPage;

    // 输入数字页面
    [SerializeField]
    protected UITakeCoinInputNumPage mInputNumPage;

    /// <summary>
    /// Set by OpenBankPage and passed, together with tbcode, on every QueryBank call from this
    /// page.
    /// </summary>
    protected bool isLobby = true;

    protected string tbcode = string.Empty;



    [SerializeField]
    protected UnityEngine.UI.Button mWithdrawSubmit;

    // 取款余额
    [SerializeField]
    protected UnityEngine.UI.Text mWithdrawBalance;
    // 取款密码
    [SerializeField]
    protected UnityEngine.UI.InputField mWithdrawPassword;
    // 取款金额
    [SerializeField]
    protected UnityEngine.UI.Text mWithdrawAmount;

    /// <summary>
    /// Set only by onQueryBankWithdrawBack, and read by _OnClickWithdrawSubmit to check the
    /// requested amount against the balance.
    /// </summary>
    protected SC_CMD_QUERY_BANK_WITHDRAW mQueryWithdrawCache = null;//取款信息缓存

    //历史记录
    // 项目模板
    [SerializeField]
    protected GameObject mHistoryItemTemplate;
    // 内容框
    [SerializeField]
    protected GameObject mHistoryItemContent;
    // 刷新按钮
    [SerializeField]
    protected UnityEngine.UI.Button mHistoryRefreshBtn;

    protected string mDepositValueCache = string.Empty;
    protected string mWithdrawValueCache = string.Empty;

    /// <summary>
    /// Minimum number of seconds DepartClick requires between two accepted withdraw submissions.
    /// </summary>
    protected long m_LIntervalsTime = 60;
    
    protected virtual void Start()
    {
        // 刷新
        mHistoryRefreshBtn.onClick.AddListener(_OnHistoryRefreshButton);
        //取款余额输入
        mWithdrawAmount.transform.parent.GetComponent<Button>().onClick.AddListener(_OnClickWithdrawInput);
        //取款申请提交
        mWithdrawSubmit.onClick.AddListener(_OnClickWithdrawSubmit);

        // Query type 2 is the same request that selecting the tab at index 1 sends (1 + index), so
        // the page opens with that tab's data.
        Singleton<LobbyManager>.GetInstance().QueryBank(2, isLobby, tbcode);
        mInputNumPage.Init();
    }

    /// <summary>
    /// The tab's GameObject name must parse as an integer index; int.Parse throws otherwise. Every
    /// sibling's "Image" child is hidden and its "Text" turned black, then this tab's image is
    /// shown and its text turned white. eventData is never read, so code callers pass null.
    /// </summary>
    private void _OnUpTop(GameObject go, UnityEngine.EventSystems.PointerEventData eventData)
    {
        Debug.Log("银行切页");
        int taglindex = int.Parse(go.name);

        Transform BtnParent = go.transform.parent;
        for (int i = 0; i < BtnParent.childCount; i++)
        {
            GameObject goImage = BtnParent.GetChild(i).Find("Image").gameObject;
            if (goImage != null)
            {
                goImage.SetActive(false);
            }
            GameObject goText = BtnParent.GetChild(i).Find("Text").gameObject;
            if (goText != null)
            {
                Text theText = goText.GetComponent<Text>();
                if (theText != null)
                {
                    theText.color = Color.black;
                }
            }
        }
        GameObject goThisImage = go.transform.Find("Image").gameObject;
        if (goThisImage != null)
        {
            goThisImage.SetActive(true);
        }
        GameObject goThisText = go.transform.Find("Text").gameObject;
        if (goThisText != null)
        {
            Text theText = goThisText.GetComponent<Text>();
            if (theText != null)
            {
                theText.color = Color.white;
            }
        }

        // Query type is offset by one from the tab index, e.g. tab "0" sends 1 and tab "1" sends
        // 2.
        Singleton<LobbyManager>.GetInstance().QueryBank(1 + taglindex, isLobby, tbcode);
    }

    /// <summary>
    /// Removes the same listeners as OnDisable.
    /// </summary>
    protected virtual void RemoveClick()
    {
        Debug.LogError("removeClick");

        mBackButton.onClick.RemoveListener(OnClickThisPage);

        for (int i = 0; i < mBankTapArray.Length; ++i)
        {
            EventTriggerListener.GetOrCreate(mBankTapArray[i].gameObject).onClick -= _OnUpTop;
        }
    }

    protected virtual void OnEnable()
    {
        // Logs each ancestor name up to the scene root; it has no effect on state.
        for (Transform parent = transform.parent; parent != null; parent = parent.parent)
        {
            Debug.LogError("parent:"+parent.name);
        }

        // Paired with the removal in OnDisable, so each enable/disable cycle adds and removes one
        // listener per button.
        mBackButton.onClick.AddListener(OnClickThisPage);

        Debug.LogError("addClick");

        for (int i = 0; i < mBankTapArray.Length; ++i)
        {
            EventTriggerListener.GetOrCreate(mBankTapArray[i].gameObject).onClick += _OnUpTop;
        }
    }

    /// <summary>
    /// Acts only on failure: it closes the PageManager.sn page and shows the server's error message
    /// in a box.
    /// </summary>
    private void onHandQueryBank(SC_CMD_QUERY_BANK response)
    {
        if (!response.body.result)
        {
            PageManager.bas(PageManager.sn);
            GameManager.ShowMessage(response.body.errmsg, GameManager.MessageType.enType_Box);
        }
    }

    /// <summary>
    /// Handler for event 20. The message must be a BankNameLengthEvent. Only the first non-null
    /// field in the order withdraw, history, bank is handled. bonus and deposit are only logged.
    /// </summary>
    protected void handQueryBankEvent(int key, object message)
    {
        PageManager.bas(PageManager.sn);
        var bankEvent = message as BankNameLengthEvent;
        Debug.LogError("handQueryBankEvent"+(bankEvent.bonus!=null)+":"+
                (bankEvent.deposit!=null)+":"+
                (bankEvent.withdraw!=null) + ":" +
                (bankEvent.history!=null) + ":" +
                (bankEvent.bank!=null));

        if (bankEvent.withdraw != null)
        {
            onQueryBankWithdrawBack(bankEvent.withdraw);
        }
        else if (bankEvent.history != null)
        {
            onQueryBankStatusBack(bankEvent.history);
        }
        else if (bankEvent.bank != null)
        {
            onHandQueryBank(bankEvent.bank);
        }
    }

    private void onQueryBankWithdrawBack(SC_CMD_QUERY_BANK_WITHDRAW withdrawObj)
    {
        // Fields are cleared before the new balance is written, so no old password or amount stays
        // after a fresh query.
        ClearWithdrawText();

        mQueryWithdrawCache = withdrawObj;//取款信息缓存

        // Balance shown with grouping. The same cached value is used later for the over-balance
        // check.
        mWithdrawBalance.text = CoinFormat.Grouped(withdrawObj.body.balance);

        mWithdrawPassword.text = string.Empty;

        mWithdrawAmount.text = string.Empty;

        mWithdrawPage.gameObject.SetActive(true);
        mHistoryPage.gameObject.SetActive(false);
    }

    protected virtual void OnDisable()
    {
        Debug.LogError("removeClick");

        mBackButton.onClick.RemoveListener(OnClickThisPage);

        for (int i = 0; i < mBankTapArray.Length; ++i)
        {
            EventTriggerListener.GetOrCreate(mBankTapArray[i].gameObject).onClick -= _OnUpTop;
        }
    }

    /// <summary>
    /// Iterates from the last child down. Unity's Destroy removes objects at the end of the frame,
    /// so old rows stay until then.
    /// </summary>
    private void _ClearHistoryItem()
    {
        for (int i = mHistoryItemContent.transform.childCount - 1; i >= 0; --i)
        {
            Destroy(mHistoryItemContent.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// With hideTabs, the first two tab entries, the tab bar's background Image and the withdraw
    /// submit button are hidden, so mBankTapArray needs at least two elements. The subscriptions
    /// made here are what let this page receive query and withdraw results.
    /// </summary>
    public virtual void OpenBankPage(bool hideTabs, bool isLobby = true, string tbcode = "")
    {
        Debug.LogError("OpenBankPage");

        this.isLobby = isLobby;

        this.tbcode = tbcode;

        if (hideTabs)
        {
            mBankTapArray[0].gameObject.SetActive(false);
            mBankTapArray[1].gameObject.SetActive(false);

            mBankTapArray[0].transform.parent.GetComponent<Image>().enabled = false;

            mWithdrawSubmit.gameObject.SetActive(false);
        }

        Singleton<GlobalEventNotify>.GetInstance().Subscribe(20, handQueryBankEvent);
        
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(21, handInsertBankCallBack);
    }

    protected virtual void OnDestroy()
    {
        // References are cleared before the global handlers are unsubscribed.
        mBackButton = null;
        mBankTapArray = null;

        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(20, handQueryBankEvent);
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(21, handInsertBankCallBack);
    }

    /// <summary>
    /// Builds one row per transaction from the template, copying time, ket, nominal and status into
    /// the children of the same names. An empty array leaves an empty list, but the history page is
    /// still shown.
    /// </summary>
    private void onQueryBankStatusBack(SC_CMD_QUERY_BANK_STATUS historyObj)//历史记录回调
    {
        _ClearHistoryItem();
        GameObject historyItemObj = null;

        for (int i = 0; i < historyObj.body.trans.Length; i++)
        {
            historyItemObj = GameObject.Instantiate(mHistoryItemTemplate) as GameObject;
            historyItemObj.SetActive(true);
            // The scale and local position are reset after reparenting, so each row sits at the
            // content's origin with unit scale whatever the template's own transform was.
            historyItemObj.transform.SetParent(mHistoryItemContent.transform);
            historyItemObj.transform.localScale = new Vector3(1, 1, 1);
            historyItemObj.transform.localPosition = Vector3.zero;
            historyItemObj.transform.Find("time").GetComponent<Text>().text = historyObj.body.trans[i].time;
            historyItemObj.transform.Find("depositWithdraw").GetComponent<Text>().text = historyObj.body.trans[i].ket;
            historyItemObj.transform.Find("amount").GetComponent<Text>().text = historyObj.body.trans[i].nominal;
            historyItemObj.transform.Find("status").GetComponent<Text>().text = historyObj.body.trans[i].status;
        }

        mWithdrawPage.gameObject.SetActive(false);
        mHistoryPage.gameObject.SetActive(true);
    }

    private void ClearWithdrawText()
    {
        mWithdrawBalance.text = string.Empty;
        mWithdrawPassword.text = string.Empty;
        mWithdrawAmount.text = string.Empty;
    }

    private void _OnClickWithdrawInput()
    {
        // Assigning the callback, rather than adding to it, makes the confirmed number go only to
        // the withdraw amount field.
        mInputNumPage.onInputOk = _OnWithdrawInputOk;
        mInputNumPage.Reset();
        mInputNumPage.gameObject.SetActive(true);
    }

    private void _OnWithdrawInputOk(long money)
    {
        // The amount is stored as display text. Submit reads it back through AmoutStringToLong,
        // which strips commas.
        mWithdrawAmount.text = CoinFormat.Grouped(money);
    }

    /// <summary>
    /// The throttle runs first and records the click time before any validation. A rejected empty
    /// or invalid amount therefore still starts the wait interval.
    /// </summary>
    private void _OnClickWithdrawSubmit()
    {
        if (DepartClick("TIME_CLICL_WITHDRAW_GARTARO") == false)
        {
            return;
        }

        string showMessage = null;
        if (!(NotNullOrEmpty(mWithdrawAmount.text)))
        {
            showMessage = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_WITHDRAW_WITHDRAWAMOUNT) + Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_CHECK_STRING_NOT_NULL);
        }
        else if (AmoutStringToLong(mWithdrawAmount.text) < 0)
        {
            showMessage = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_WITHDRAW_WITHDRAWAMOUNT) + Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_CHECK_STRING_MUST_NUMBER);
        }

        if (showMessage == null)
        {
            long withdrawMoney = AmoutStringToLong(mWithdrawAmount.text);
            // Compared against the balance from the last withdraw query, not a fresh one.
            if (withdrawMoney > mQueryWithdrawCache.body.balance)
            {
                showMessage = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_WITHDRAW_WITHDRAWAMOUNT) + " > " + Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_WITHDRAW_BALANCE);
            }
            else
            {
                // The request result arrives later through event 21 in handInsertBankCallBack.
                Singleton<LobbyManager>.GetInstance().RequestBankWithdraw(withdrawMoney);
            }
        }

        if (showMessage != null)
        {
            // Validation messages go to a tips page rather than a message box.
            GameObject tipsPage = PageManager.bax(PageManager.zx(), false);
            if (tipsPage != null)
            {
                UITipsPage tips = tipsPage.GetComponent<UITipsPage>();
                if (tips != null)
                {
                    tips.SetContent(showMessage, 1f);
                }
            }
        }
    }


    /// <summary>
    /// Null, empty and whitespace-only strings all return false.
    /// </summary>
    private bool NotNullOrEmpty(string str)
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

    private long AmoutStringToLong(string str)
    {
        // Trimming and comma removal come before parsing, e.g. " 1,500 " becomes "1500" and parses
        // to 1500.
        string tempStr = str.Trim().Replace(",", string.Empty);
        long value = -1;
        if (long.TryParse(tempStr, out value))
        {
            return value;
        }
        return value;
    }

    private void _OpenErrMessageBoxOk(MessageBoxResult message)
    {
        // Closes the message-box page that DepartClick and handInsertBankCallBack open.
        PageManager.bas(PageManager.zt());
    }

    /// <summary>
    /// Returns yyyy-MM-dd only when DateTime.TryParse succeeds and the input also contains a
    /// slash-separated form of one or two digits, one or two digits and four digits. Otherwise it
    /// returns null.
    /// </summary>
    public string GetDateString(string DateString)
    {
        if (DateTime.TryParse(DateString, out DateTime time))
        {
            string normal = @"(\d{1,2})/(\d{1,2})/(\d{4})";
            Regex reg = new Regex(normal);

            if (reg.IsMatch(DateString))
            {
                return time.ToString("yyyy-MM-dd");
            }
            return null;
        }

        return null;
    }

    /// <summary>
    /// Handler for event 21. Only the withdraw result is handled. On success, an OK box is shown
    /// and the second tab is reselected, which sends query type 2 again. On failure, the server's
    /// error message is shown.
    /// </summary>
    protected virtual void handInsertBankCallBack(int key, object message)
    {
        PageManager.bas(PageManager.sn);
        BankDepositEvent callBack = message as BankDepositEvent;
        string noticeStr = string.Empty;
        Debug.LogError("insertBack:" + callBack.insertBank +":"+ callBack.deposit
            + ":" + callBack.withdraw);
        if (callBack.withdraw != null)
        {
            if (callBack.withdraw.body.result)
            {
                noticeStr = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_DOING_WITHDRAW_OK);
                _OnUpTop(mBankTapArray[1].gameObject, null);
            }
            else
            {
                noticeStr = string.Empty;
                GameManager.ShowMessage(callBack.withdraw.body.errmsg, GameManager.MessageType.enType_Box);
            }
        }

        if (!string.IsNullOrEmpty(noticeStr))
        {
            GameObject messageBoxObj = PageManager.bax(PageManager.zt(), false);
            if (messageBoxObj != null)
            {
                UIMessageBoxPage messageBoxSys = messageBoxObj.GetComponent<UIMessageBoxPage>();
                if (messageBoxSys != null)
                {
                    messageBoxSys.ShowMessage(MessageBoxType.enMessageBoxType_OK,
                        Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE),
                        noticeStr, _OpenErrMessageBoxOk);
                }
            }
        }
    }

    /// <summary>
    /// Same logic as GetDateString.
    /// </summary>
    public string VNDateString(string DateString)
    {
        if (DateTime.TryParse(DateString, out DateTime time))
        {
            string normal = @"(\d{1,2})/(\d{1,2})/(\d{4})";
            Regex reg = new Regex(normal);

            if (reg.IsMatch(DateString))
            {
                return time.ToString("yyyy-MM-dd");
            }
            return null;
        }

        return null;
    }

    private void _OnHistoryRefreshButton()
    {
        // Re-sends query type 2 by simulating a click on the second tab, which also updates the
        // tab highlight.
        _OnUpTop(mBankTapArray[1].gameObject, null);
    }

    /// <summary>
    /// Plays the sound, closes the page returned by PageManager.bau() and requests a balance check.
    /// </summary>
    private void OnClickThisPage()//关闭该页面
    {
        Debug.Log("关闭银行");
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xu);
        PageManager.bas(PageManager.bau());
        Singleton<LobbyManager>.GetInstance().SendCheckBalance();
    }

    /// <summary>
    /// The last accepted click is stored in PlayerPrefs as seconds since 1970, so the limit also
    /// holds across sessions. A missing key defaults to "0", so the first click passes. The test is
    /// strictly greater than m_LIntervalsTime: with a stored 1000, a click at 1060 gives 60, which
    /// is blocked, and a click at 1061 is accepted.
    /// </summary>
    private bool DepartClick(string key)
    {
        long beforeTime = long.Parse(PlayerPrefs.GetString(key, "0"));
        // The 1970 base uses DateTime.Now's Kind, so elapsed seconds are measured on the local
        // clock and stored seconds are not UTC-based.
        System.DateTime beforeDate = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTime.Now.Kind).AddSeconds(beforeTime);
        if (System.Convert.ToInt64((System.DateTime.Now - beforeDate).TotalSeconds) > m_LIntervalsTime)
        {
            System.DateTime startDate = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTime.Now.Kind);
            long nowTime = System.Convert.ToInt64((System.DateTime.Now - startDate).TotalSeconds);
            PlayerPrefs.SetString(key, nowTime.ToString());
            return true;
        }
        else
        {
            // This message text is fixed and does not change if m_LIntervalsTime does.
            string msg = "The interval between two clicks of the button is one minute.";
            GameObject messageBoxObj = PageManager.bax(PageManager.zt(), false);
            if (messageBoxObj)
            {
                UIMessageBoxPage messageBox = messageBoxObj.GetComponent<UIMessageBoxPage>();
                messageBox.ShowMessage(MessageBoxType.enMessageBoxType_OK
                    , "Please wait"
                    , msg
                    , _OpenErrMessageBoxOk);
            }
            return false;
        }
    }
}
