/*
 * Runs a bank page that mirrors every control in two layouts: the inherited horizontal fields and
 * the vertical fields ending in V, so both always show the same state. A tab click finds the tab's
 * position, highlights that position in both tab arrays and calls LobbyManager.QueryBank with 1
 * plus the number in the tab's name. Replies come through GlobalEventNotify events 20 and 21,
 * which OpenBankPage subscribes and OnDestroy unsubscribes, so OpenBankPage must run before any
 * reply can reach the page. _handQueryBankEvent sends each reply to the withdraw, history or bank
 * handler, and those fill both layouts. Withdraw submits are throttled by a timestamp in
 * PlayerPrefs and checked against the cached balance.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UIBankGartaroPageForVertical : UIBankGartaroPage
{
    [Header("Vertical")]
    [SerializeField]
    private Button mBackButtonV;

    /// <summary>
    /// Used in parallel with mBankTapArray: the OnEnable and OnDisable loops run to
    /// mBankTapArray.Length and index both arrays, so this array needs at least as many entries.
    /// </summary>
    [SerializeField] private Button[] mBankTapArrayV;
    [SerializeField] private GameObject mWithdrawPageV;
    [SerializeField] private GameObject mHistoryPageV;
    [SerializeField] private Button mWithdrawSubmitV;
    [SerializeField] private Text mWithdrawBalanceV;
    [SerializeField] private InputField mWithdrawPasswordV;
    [SerializeField] private Text mWithdrawAmountV;
    [SerializeField] private GameObject mHistoryItemTemplateV;
    [SerializeField] private GameObject mHistoryItemContentV;
    [SerializeField] private Button mHistoryRefreshBtnV;

    /// <summary>
    /// Adds the back and tab handlers for both layouts. OnDisable removes the same method groups,
    /// so each enable/disable pair leaves the events as they were.
    /// </summary>
    protected override void OnEnable()
    {
        Transform parent = transform.parent;
        while (parent != null)
        {
            Debug.LogError("parent:" + parent.name);
            parent = parent.parent;
        }
        
        mBackButton.onClick.AddListener(_OnBtnBackClick);
        mBackButtonV.onClick.AddListener(_OnBtnBackClick); // Add listener for vertical mode
        
        Debug.LogError("addClick");
        for (int i = 0; i < mBankTapArray.Length; i++)
        {
            EventTriggerListener.GetOrCreate(mBankTapArray[i].gameObject).onClick += _OnChangeBankTap;
            EventTriggerListener.GetOrCreate(mBankTapArrayV[i].gameObject).onClick += _OnChangeBankTap; // Add listener for vertical mode
        }
    }

    /// <summary>
    /// Returns yyyy-MM-dd only when the input both parses as a DateTime and contains a
    /// number/number/four-digit-year run. Input that parses but has no slashes, such as a dashed
    /// form, returns null. The regex is not anchored, so extra text around the slashed part still
    /// passes if TryParse accepts the whole string.
    /// </summary>
    public string ValidateGameDate(string input)
    {
        DateTime dateTime;
        if (DateTime.TryParse(input, out dateTime))
        {
            string pattern = @"(\d{1,2})/(\d{1,2})/(\d{4})";
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern);
            if (regex.IsMatch(input))
            {
                return dateTime.ToString("yyyy-MM-dd");
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
    }

    private void _OnPromtOpenSkipPhone(MessageBoxResult result)
    {
        PageManager.bas(PageManager.zt());
    }

    /// <summary>
    /// Tapping the amount Text's parent button opens the keypad. The first QueryBank uses code 2,
    /// the same code a tab named "1" sends. mInputNumPage is initialised here before
    /// _OnBtnInputAmount can show it.
    /// </summary>
    protected override void Start()
    {
        mHistoryRefreshBtn.onClick.AddListener(_OnHistoryRefresh);
        mHistoryRefreshBtnV.onClick.AddListener(_OnHistoryRefresh); // Add listener for vertical mode
        mWithdrawAmount.transform.parent.GetComponent<Button>().onClick.AddListener(_OnBtnInputAmount);
        mWithdrawAmountV.transform.parent.GetComponent<Button>().onClick.AddListener(_OnBtnInputAmount); // Add listener for vertical mode
        mWithdrawSubmit.onClick.AddListener(_OnWithdrawSubmit);
        mWithdrawSubmitV.onClick.AddListener(_OnWithdrawSubmit); // Add listener for vertical mode
        Singleton<LobbyManager>.GetInstance().QueryBank(2, isLobby, tbcode);
        mInputNumPage.Init();
    }

    private void _OnNoticeMesasge(string message)
    {
        string strTitle = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE);
        GameObject obj = PageManager.bax(PageManager.zt(), false);
        if (obj != null)
        {
            UIMessageBoxPage messageBoxPage = obj.GetComponent<UIMessageBoxPage>();
            if (messageBoxPage != null)
            {
                messageBoxPage.ShowMessage(MessageBoxType.enMessageBoxType_OK, strTitle, message, _OnPromtOpenSkipPhone);
            }
        }
    }

    /// <summary>
    /// False for null, empty or whitespace-only text.
    /// </summary>
    private bool IsValidString(string in_string)
    {
        if (in_string == null)
        {
            return false;
        }
        if (in_string.Trim().Length < 1)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Trims the ends and removes commas before parsing, so "1,234,500" gives 1234500. Text that is
    /// not a number or is out of range gives -1. A negative entry such as "-5" also parses, and
    /// callers reject any result below 0.
    /// </summary>
    private long _parse(string value)
    {
        string num = value.Trim().Replace(",", string.Empty);
        long returnValue = -1;
        if (long.TryParse(num, out returnValue))
        {
            return returnValue;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Click throttle keyed by keyBtnPerf. It reads the last stored epoch-seconds value, defaulting
    /// to "0" so a first click passes. If more than m_LIntervalsTime seconds have passed, it stores
    /// the current time and returns true; otherwise it shows a wait box and returns false without
    /// updating the time. Example: interval 60, stored 1000, now 1030 gives 30, which is not over
    /// 60, so the click is blocked. long.Parse throws if the stored string is not numeric.
    /// </summary>
    private bool _OnBtnClickClick(string keyBtnPerf)
    {
        long lastDate = long.Parse(PlayerPrefs.GetString(keyBtnPerf, "0"));
        System.DateTime time = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTime.Now.Kind).AddSeconds(lastDate);
        if (System.Convert.ToInt64((System.DateTime.Now - time).TotalSeconds) > m_LIntervalsTime)
        {
            System.DateTime dateTimeNow = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTime.Now.Kind);
            long currentDate = System.Convert.ToInt64((System.DateTime.Now - dateTimeNow).TotalSeconds);
            PlayerPrefs.SetString(keyBtnPerf, currentDate.ToString());
            return true;
        }
        else
        {
            string strError = "The interval between two clicks of the button is one minute.";
            GameObject objMessage = PageManager.bax(PageManager.zt(), false);
            if (objMessage)
            {
                UIMessageBoxPage messagePage = objMessage.GetComponent<UIMessageBoxPage>();
                messagePage.ShowMessage(MessageBoxType.enMessageBoxType_OK, "Please wait", strError, _OnCloseMessageBoxButtonClickHandler);
            }
            return false;
        }
    }

    /// <summary>
    /// Undoes the two subscriptions made in OpenBankPage.
    /// </summary>
    protected override void OnDestroy()
    {
        mBackButton = null;
        mBackButtonV = null;
        mBankTapArray = null;
        mBankTapArrayV = null;
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(20, _handQueryBankEvent);
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(21, handInsertBankCallBack);
    }

    /// <summary>
    /// On failure it calls PageManager.bas with PageManager.sn and shows the server's errmsg. On
    /// success neither branch does anything further.
    /// </summary>
    private void _handQueryBank(ClientProto.SC_CMD_QUERY_BANK signal)
    {
        if (!signal.body.result)
        {
            PageManager.bas(PageManager.sn);
            GameManager.ShowMessage(signal.body.errmsg, GameManager.MessageType.enType_Box, string.Empty);
        }
        else
        {
            if (signal.body.isShowInsertBank)
            {
                return;
            }
        }
    }

    /// <summary>
    /// Clears old rows, then builds one row per trans entry in each layout. The template needs
    /// children named time, depositWithdraw, amount and status, each with a Text; a missing child
    /// throws. Each clone is activated after copying, so the template itself can stay inactive.
    /// Scale and local position are reset because SetParent keeps world placement by default.
    /// </summary>
    private void _handHistories(ClientProto.SC_CMD_QUERY_BANK_STATUS signal)
    {
        _clearHistoryItemContent();
        GameObject item = null;
        for (int i = 0; i < signal.body.trans.Length; i++)
        {
            item = Instantiate(mHistoryItemTemplate);
            item.SetActive(true);

            item.transform.SetParent(mHistoryItemContent.transform);

            item.transform.localScale = new Vector3(1, 1, 1);

            item.transform.localPosition = Vector3.zero;

            item.transform.Find("time").GetComponent<Text>().text = signal.body.trans[i].time;
            item.transform.Find("depositWithdraw").GetComponent<Text>().text = signal.body.trans[i].ket;
            item.transform.Find("amount").GetComponent<Text>().text = signal.body.trans[i].nominal;
            item.transform.Find("status").GetComponent<Text>().text = signal.body.trans[i].status;
        }

        // Same rows for the vertical list, so both containers hold equal child counts, which
        // _clearHistoryItemContent depends on.
        for (int i = 0; i < signal.body.trans.Length; i++)
        {
            item = Instantiate(mHistoryItemTemplateV);
            item.SetActive(true);

            item.transform.SetParent(mHistoryItemContentV.transform);

            item.transform.localScale = new Vector3(1, 1, 1);

            item.transform.localPosition = Vector3.zero;

            item.transform.Find("time").GetComponent<Text>().text = signal.body.trans[i].time;
            item.transform.Find("depositWithdraw").GetComponent<Text>().text = signal.body.trans[i].ket;
            item.transform.Find("amount").GetComponent<Text>().text = signal.body.trans[i].nominal;
            item.transform.Find("status").GetComponent<Text>().text = signal.body.trans[i].status;
        }
        
        mWithdrawPage.gameObject.SetActive(false);
        mWithdrawPageV.gameObject.SetActive(false);
        mHistoryPage.gameObject.SetActive(true);
        mHistoryPageV.gameObject.SetActive(true);
    }

    /// <summary>
    /// Caches the reply because _OnWithdrawSubmit checks amounts against
    /// mQueryWithdrawCache.body.balance, so the check always uses the latest withdraw reply.
    /// </summary>
    private void _handWithdrawSignal(ClientProto.SC_CMD_QUERY_BANK_WITHDRAW signal)
    {
        _clearWithdrawInputFields();
        mQueryWithdrawCache = signal;
        mWithdrawBalance.text = CoinFormat.Grouped(signal.body.balance);
        mWithdrawBalanceV.text = CoinFormat.Grouped(signal.body.balance);
        mWithdrawPassword.text = string.Empty;
        mWithdrawPasswordV.text = string.Empty;
        mWithdrawAmount.text = string.Empty;
        mWithdrawAmountV.text = string.Empty;
        mWithdrawPage.gameObject.SetActive(true);
        mWithdrawPageV.gameObject.SetActive(true);
        mHistoryPage.gameObject.SetActive(false);
        mHistoryPageV.gameObject.SetActive(false);
    }

    /// <summary>
    /// The callback is set before Reset and activation, so a confirmed value reaches _onInputOk.
    /// </summary>
    private void _OnBtnInputAmount()
    {
        mInputNumPage.onInputOk = _onInputOk;
        mInputNumPage.Reset();
        mInputNumPage.gameObject.SetActive(true);
    }

    /// <summary>
    /// go.name must be an integer string, or int.Parse throws. index2 is go's position in the
    /// horizontal array, or else in the vertical one. The tab at that position is highlighted in
    /// both layouts. Example: a vertical tab at position 1 named "1" highlights both [1] tabs and
    /// sends QueryBank(2, ...). If go is in neither array, index2 stays -1 and the array access
    /// throws.
    /// </summary>
    private void _OnChangeBankTap(GameObject go, UnityEngine.EventSystems.PointerEventData pointerEventData)
    {
        Debug.Log("银行切页");
        int index = int.Parse(go.name);
        int index2 = -1;
        if (index2 == -1)
        {
            for (int i = 0; i < mBankTapArray.Length; i++)
            {
                if (mBankTapArray[i].gameObject == go)
                {
                    index2 = i;
                    break;
                }
            }
        }

        if (index2 == -1)
        {
            for (int i = 0; i < mBankTapArrayV.Length; i++)
            {
                if (mBankTapArrayV[i].gameObject == go)
                {
                    index2 = i;
                    break;
                }
            }
        }
        
        _OnClickTap(mBankTapArray[index2].gameObject);
        _OnClickTap(mBankTapArrayV[index2].gameObject);
        Singleton<LobbyManager>.GetInstance().QueryBank(1 + index, isLobby, tbcode);
    }

    /// <summary>
    /// Counts children in the horizontal container and removes the child at the same index from the
    /// vertical one. This relies on both holding the same rows. It walks from the last index down.
    /// </summary>
    private void _clearHistoryItemContent()
    {
        for (int i = (mHistoryItemContent.transform.childCount - 1); i >= 0; i--)
        {
            Destroy(mHistoryItemContent.transform.GetChild(i).gameObject);
            Destroy(mHistoryItemContentV.transform.GetChild(i).gameObject);
        }
    }

    private void _clearWithdrawInputFields()
    {
        mWithdrawBalance.text = string.Empty;
        mWithdrawBalanceV.text = string.Empty;
        mWithdrawPassword.text = string.Empty;
        mWithdrawPasswordV.text = string.Empty;
        mWithdrawAmount.text = string.Empty;
        mWithdrawAmountV.text = string.Empty;
    }

    /// <summary>
    /// Mirrors OnEnable, removing exactly the handlers it added.
    /// </summary>
    protected override void OnDisable()
    {
        Debug.LogError("removeClick");
        mBackButton.onClick.RemoveListener(_OnBtnBackClick);
        mBackButtonV.onClick.RemoveListener(_OnBtnBackClick);
        for (int i = 0; i < mBankTapArray.Length; i++)
        {
            EventTriggerListener.GetOrCreate(mBankTapArray[i].gameObject).onClick -= _OnChangeBankTap;
            EventTriggerListener.GetOrCreate(mBankTapArrayV[i].gameObject).onClick -= _OnChangeBankTap;
        }
    }

    private void Update()
    {
    }

    /// <summary>
    /// Replays a click on the position-1 tab of each layout. Each call highlights both layouts and
    /// sends its own QueryBank with 1 plus that tab's name number.
    /// </summary>
    private void _OnHistoryRefresh()
    {
        _OnChangeBankTap(mBankTapArray[1].gameObject, null);
        _OnChangeBankTap(mBankTapArrayV[1].gameObject, null); 
    }

    private bool _isNumbers(string val)
    {
        string pattern = @"^[0-9]+$";
        System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern);
        return regex.IsMatch(val);
    }

    /// <summary>
    /// Resets every sibling under the tab's parent: its Image is hidden and its Text turns black.
    /// Then the chosen tab's Image is shown and its Text turns white. Every sibling must have
    /// children named Image and Text, because .gameObject is read straight from each Find result.
    /// </summary>
    private void _OnClickTap(GameObject tab)
    {
        int childIndex = 0;
        Transform parent = tab.transform.parent;
        while (childIndex < parent.childCount)
        {
            var children = parent.GetChild(childIndex);
            GameObject image = children.Find("Image").gameObject;
            if (image != null)
            {
                image.SetActive(false);
            }
            GameObject text = children.Find("Text").gameObject;
            if (text != null)
            {
                Text textUI = text.GetComponent<Text>();
                if (textUI != null)
                {
                    textUI.color = Color.black;
                }
            }
            childIndex++;
        }

        GameObject imageObj = tab.transform.Find("Image").gameObject;
        if (imageObj != null)
        {
            imageObj.SetActive(true);
        }
        GameObject textObj = tab.transform.Find("Text").gameObject;
        if (textObj != null)
        {
            Text textUI = textObj.GetComponent<Text>();
            if (textUI != null)
            {
                textUI.color = Color.white;
            }
        }
    }

    /// <summary>
    /// After base handling, a successful withdraw in the event replays the vertical position-1 tab,
    /// which refreshes both layouts through _OnChangeBankTap. data must be a BankDepositEvent, or
    /// the cast throws.
    /// </summary>
    protected override void handInsertBankCallBack(int eventId, object data)
    {
        base.handInsertBankCallBack(eventId, data);
        BankDepositEvent ev = (BankDepositEvent)data;
        if (ev.withdraw != null && ev.withdraw.body.result)
        {
            _OnChangeBankTap(mBankTapArrayV[1].gameObject, null);
        }
    }

    /// <summary>
    /// isLobby and tbcode are passed to every later QueryBank. From the mini entry, the first two
    /// tabs, the tab bar background and the submit button are hidden in both layouts.
    /// </summary>
    public override void OpenBankPage(bool isFromMini, bool isShopping = true, string shoppingType = "")
    {
        isLobby = isShopping;
        tbcode = shoppingType;

        if (isFromMini == true)
        {
            mBankTapArray[0].gameObject.SetActive(false);
            mBankTapArray[1].gameObject.SetActive(false);

            mBankTapArray[0].transform.parent.GetComponent<Image>().enabled = false;

            mWithdrawSubmit.gameObject.SetActive(false);
        }

        Singleton<GlobalEventNotify>.GetInstance().Subscribe(20, _handQueryBankEvent);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(21, handInsertBankCallBack);
        if (isFromMini == true)
        {
            mBankTapArrayV[0].gameObject.SetActive(false);
            mBankTapArrayV[1].gameObject.SetActive(false);

            mBankTapArrayV[0].transform.parent.GetComponent<Image>().enabled = false;
            mWithdrawSubmitV.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Plays a sound, calls PageManager.bas with PageManager.bae() and asks LobbyManager to check
    /// the balance.
    /// </summary>
    private void _OnBtnBackClick()
    {
        Debug.Log("关闭银行");
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        PageManager.bas(PageManager.bae());
        Singleton<LobbyManager>.GetInstance().SendCheckBalance();
    }

    /// <summary>
    /// True only when the length matches exactly; the content is not checked.
    /// </summary>
    private bool _validateDate(string value, int maxLength)
    {
        if (value.Length == maxLength)
            return true;
        return false;
    }

    /// <summary>
    /// Calls PageManager.bas with PageManager.sn first, then handles only the first non-null part
    /// in the order withdraw, history, bank. bonus and deposit are only logged here.
    /// </summary>
    protected void _handQueryBankEvent(int eventId, object data)
    {
        PageManager.bas(PageManager.sn);
        BankNameLengthEvent ev = (BankNameLengthEvent)data;
        Debug.LogError("handQueryBankEvent" + (ev.bonus != null) + ":" + (ev.deposit != null) + ":" + (ev.withdraw != null) + ":" + (ev.history != null) + ":" + (ev.bank != null));
        if (ev.withdraw != null)
        {
            _handWithdrawSignal(ev.withdraw);
        }
        else if (ev.history != null)
        {
            _handHistories(ev.history);
        }
        else if (ev.bank != null)
        {
            _handQueryBank(ev.bank);
        }
    }

    private static void _OnCloseMessageBoxButtonClickHandler(MessageBoxResult result)
    {
        PageManager.bas(PageManager.zt());
    }

    /// <summary>
    /// The throttle runs first. A passing click stores its timestamp before validation, so a
    /// rejected amount still starts the wait. Only the horizontal amount text is checked, which
    /// matches the vertical text because _onInputOk writes both. Example: "1,500" against a balance
    /// of 1000 shows the amount &gt; balance tip; empty text shows the not-null tip.
    /// </summary>
    private void _OnWithdrawSubmit()
    {
        if (!_OnBtnClickClick("TIME_CLICL_WITHDRAW_GARTARO"))
        {
            return;
        }
        string strError = null;
        if (!IsValidString(mWithdrawAmount.text))
        {
            strError = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_WITHDRAW_WITHDRAWAMOUNT) + Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_CHECK_STRING_NOT_NULL);
        }
        else if (_parse(mWithdrawAmount.text) < 0)
        {
            strError = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_WITHDRAW_WITHDRAWAMOUNT) + Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_CHECK_STRING_MUST_NUMBER);
        }
        if (strError == null)
        {
            long amount = _parse(mWithdrawAmount.text);
            if (amount > mQueryWithdrawCache.body.balance)
            {
                strError = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_WITHDRAW_WITHDRAWAMOUNT) + " > " + Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_WITHDRAW_BALANCE);
            }
            else
            {
                Singleton<LobbyManager>.GetInstance().SendBankWithdraw(amount);
            }
        }
        if (strError != null)
        {
            // Errors appear as a tips page with content time 1f, not as a message box.
            GameObject objMessage = PageManager.bax(PageManager.zx(), false);
            if(objMessage != null)
            {
                UITipsPage tipsPage = objMessage.GetComponent<UITipsPage>();
                if(tipsPage != null)
                {
                    tipsPage.SetContent(strError, 1f);
                }
            }
        }
    }

    /// <summary>
    /// Both layouts get the grouped form, and _parse strips the separators back out on submit.
    /// </summary>
    private void _onInputOk(long value)
    {
        mWithdrawAmount.text = CoinFormat.Grouped(value);
        mWithdrawAmountV.text = CoinFormat.Grouped(value);
    }
}
