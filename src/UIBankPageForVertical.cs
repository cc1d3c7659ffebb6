/*
 * Drives a bank screen with deposit, withdraw, history, bonus and bank-registration pages. Each
 * page exists twice, as a horizontal (H) and a vertical (V) copy, and both copies are filled,
 * shown and hidden together. OpenBankPage subscribes to global events 20, 21 and 28 and sends a
 * rule request; a successful rule reply either shows an announcement or goes straight to
 * QueryBank(1, ...), and closing the announcement makes the same query. Tab clicks call QueryBank
 * with the tab index plus one, and HandQueryBankEvent routes each query reply to one Show...Back
 * method, chosen by which result field is set. Submit buttons validate the H inputs, which Start
 * keeps mirrored with the V inputs, then send through LobbyManager; replies to those sends are
 * handled in HandInsertBankEvent.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ClientProto;

/// <summary>
/// Every visible widget has an H and a V twin, and code that changes one side changes the other in
/// the next statement, so a new widget needs both references assigned and both updated.
/// </summary>
public class UIBankPageForVertical : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// isLobby and tbcode are set by OpenBankPage and passed unchanged to every QueryBank call made
    /// from this page.
    /// </summary>
    bool isLobby = true;
    string tbcode = string.Empty;
    #region Back_Button

    [UnityEngine.SerializeField] UnityEngine.UI.Button m_BackButtonH;
    [UnityEngine.SerializeField] UnityEngine.UI.Button m_BackButtonV;


    #endregion

    #region TAP_Function

    /// <summary>
    /// A tab's position in these arrays must equal the integer in its GameObject name, because
    /// SelectTapButton parses the name and indexes both arrays with it.
    /// </summary>
    [UnityEngine.SerializeField] UnityEngine.UI.Button[] m_BankTapArrayH;
    [UnityEngine.SerializeField] UnityEngine.UI.Button[] m_BankTapArrayV;

    #endregion

    #region New_Page

    [UnityEngine.SerializeField] UnityEngine.GameObject m_InsertBankPageH;
    [UnityEngine.SerializeField] UnityEngine.GameObject m_InsertBankPageV;

    [UnityEngine.SerializeField] UnityEngine.GameObject mDepositBonusPageH;
    [UnityEngine.SerializeField] UnityEngine.GameObject mDepositBonusPageV;

    [UnityEngine.SerializeField] UnityEngine.GameObject m_DepositPageH;
    [UnityEngine.SerializeField] UnityEngine.GameObject m_DepositPageV;

    [UnityEngine.SerializeField] UnityEngine.GameObject m_WithdrawPageH;
    [UnityEngine.SerializeField] UnityEngine.GameObject m_WithdrawPageV;

    [UnityEngine.SerializeField] UnityEngine.GameObject m_HistoryPageH;
    [UnityEngine.SerializeField] UnityEngine.GameObject m_HistoryPageV;

    /// <summary>
    /// One number-entry page is shared by deposit and withdraw amounts; Start calls Init on it, and
    /// each opening swaps its onInputOk callback.
    /// </summary>
    [UnityEngine.SerializeField] UITakeCoinInputNumPage mInputNumPage;

    [UnityEngine.SerializeField] UnityEngine.GameObject m_AnnouncePageH;
    [UnityEngine.SerializeField] UnityEngine.GameObject m_AnnouncePageV;

    [UnityEngine.SerializeField] UnityEngine.UI.Text m_AnnounceValueTextH;
    [UnityEngine.SerializeField] UnityEngine.UI.Text m_AnnounceValueTextV;

    [UnityEngine.SerializeField] UnityEngine.UI.Button m_AnnounceYesButtonH;
    [UnityEngine.SerializeField] UnityEngine.UI.Button m_AnnounceYesButtonV;

    [UnityEngine.SerializeField] UnityEngine.UI.Button m_AnnounceCloseButtonH;
    [UnityEngine.SerializeField] UnityEngine.UI.Button m_AnnounceCloseButtonV;

    [UnityEngine.SerializeField] UnityEngine.UI.ScrollRect m_AccounceScrollRectH;
    [UnityEngine.SerializeField] UnityEngine.UI.ScrollRect m_AccounceScrollRectV;

    /// <summary>
    /// Both roots keep their scene state until a successful rule reply; m_BankRootV.activeSelf also
    /// decides which date picker the deposit submit reads.
    /// </summary>
    [UnityEngine.SerializeField] UnityEngine.GameObject m_BankRootH;
    [UnityEngine.SerializeField] UnityEngine.GameObject m_BankRootV;

    /// <summary>
    /// Set from OpenBankPage; when true, HandBankRuleEvent activates the V root whatever
    /// LoginManager.IsVerticalMode says.
    /// </summary>
    private bool _mustVertical;

    #endregion

    #region Deposit_Page_Component
    [UnityEngine.SerializeField] UnityEngine.UI.Button m_DepositBonusBtnH;
    [UnityEngine.SerializeField] UnityEngine.UI.Button m_DepositBonusBtnV;

    [UnityEngine.SerializeField] UnityEngine.UI.Button m_DepositSubmitH;
    [UnityEngine.SerializeField] UnityEngine.UI.Button m_DepositSubmitV;

    [UnityEngine.SerializeField] UnityEngine.UI.Text m_DepositYourBankNameH;
    [UnityEngine.SerializeField] UnityEngine.UI.Text m_DepositYourBankNameV;

    [UnityEngine.SerializeField] UnityEngine.UI.Text m_DepositYourAccountNumberH;
    [UnityEngine.SerializeField] UnityEngine.UI.Text m_DepositYourAccountNumberV;

    [UnityEngine.SerializeField] UnityEngine.UI.Text m_DepositYourAccountNameH;
    [UnityEngine.SerializeField] UnityEngine.UI.Text m_DepositYourAccountNameV;

    [UnityEngine.SerializeField] UnityEngine.UI.Text m_DepositTransToBankNameH;
    [UnityEngine.SerializeField] UnityEngine.UI.Text m_DepositTransToBankNameV;

    [UnityEngine.SerializeField] UnityEngine.UI.Text m_DepositTransToAccountNumberH;
    [UnityEngine.SerializeField] UnityEngine.UI.Text m_DepositTransToAccountNumberV;

    [UnityEngine.SerializeField] UnityEngine.UI.Text m_DepositTransToAccountNameH;
    [UnityEngine.SerializeField] UnityEngine.UI.Text m_DepositTransToAccountNameV;

    [UnityEngine.SerializeField] SpringGUI.DatePicker mDepositDateH;
    [UnityEngine.SerializeField] SpringGUI.DatePicker mDepositDateV;

    [UnityEngine.SerializeField] UnityEngine.UI.Text m_DepositAmountH;
    [UnityEngine.SerializeField] UnityEngine.UI.Text m_DepositAmountV;

    string mDepositValueCache = string.Empty;
    #endregion

    #region Insert_Bank_Page_Component

    [UnityEngine.SerializeField] UnityEngine.UI.Button m_InsertBankSubmitH;
    [UnityEngine.SerializeField] UnityEngine.UI.Button m_InsertBankSubmitV;

    /// <summary>
    /// The two dropdowns copy each other's current text through handlers set in Start; the insert
    /// submit reads only the H one.
    /// </summary>
    [UnityEngine.SerializeField] UIDropDown m_InsertBankNameH;
    [UnityEngine.SerializeField] UIDropDown m_InsertBankNameV;

    [UnityEngine.SerializeField] UnityEngine.UI.InputField m_InsertAccountNumberH;
    [UnityEngine.SerializeField] UnityEngine.UI.InputField m_InsertAccountNumberV;

    [UnityEngine.SerializeField] UnityEngine.UI.InputField m_InsertAccountNameH;
    [UnityEngine.SerializeField] UnityEngine.UI.InputField m_InsertAccountNameV;

    #endregion

    #region Withdraw_Page_Component

    [UnityEngine.SerializeField] UnityEngine.UI.Button m_WithdrawSubmitH;
    [UnityEngine.SerializeField] UnityEngine.UI.Button m_WithdrawSubmitV;

    [UnityEngine.SerializeField] UnityEngine.UI.Text m_WithdrawBankNameH;
    [UnityEngine.SerializeField] UnityEngine.UI.Text m_WithdrawBankNameV;

    [UnityEngine.SerializeField] UnityEngine.UI.Text m_WithdrawAccountNumberH;
    [UnityEngine.SerializeField] UnityEngine.UI.Text m_WithdrawAccountNumberV;

    [UnityEngine.SerializeField] UnityEngine.UI.Text m_WithdrawAccountNameH;
    [UnityEngine.SerializeField] UnityEngine.UI.Text m_WithdrawAccountNameV;

    [UnityEngine.SerializeField] UnityEngine.UI.Text m_WithdrawBalanceH;
    [UnityEngine.SerializeField] UnityEngine.UI.Text m_WithdrawBalanceV;

    /// <summary>
    /// The password fields are mirrored on every change by Start and cleared whenever the withdraw
    /// page is filled.
    /// </summary>
    [UnityEngine.SerializeField] UnityEngine.UI.InputField m_WithdrawPasswordH;
    [UnityEngine.SerializeField] UnityEngine.UI.InputField m_WithdrawPasswordV;

    [UnityEngine.SerializeField] UnityEngine.UI.Text m_WithdrawAmountH;
    [UnityEngine.SerializeField] UnityEngine.UI.Text m_WithdrawAmountV;

    /// <summary>
    /// Holds the last withdraw query reply. OnWithdrawSubmitButtonClick compares the typed amount
    /// with its balance, so ShowWithdrawPageBack must have filled it before a withdraw submit.
    /// </summary>
    SC_CMD_QUERY_BANK_WITHDRAW mQueryWithdrawCache;
    string mWithdrawValueCache = string.Empty;

    #endregion

    #region History_Page_Component
    /// <summary>
    /// The item templates are cloned for each row and the clones activated, so the templates can
    /// stay inactive in the scene.
    /// </summary>
    [UnityEngine.SerializeField] UnityEngine.GameObject m_HistoryItemTemplateH;
    [UnityEngine.SerializeField] UnityEngine.GameObject m_HistoryItemTemplateV;

    [UnityEngine.SerializeField] UnityEngine.GameObject m_HistoryItemContentH;
    [UnityEngine.SerializeField] UnityEngine.GameObject m_HistoryItemContentV;

    [UnityEngine.SerializeField] UnityEngine.UI.Button m_HistoryRefreshBtnH;
    [UnityEngine.SerializeField] UnityEngine.UI.Button m_HistoryRefreshBtnV;
    #endregion

    #region Deposit_Bonus_Page_Component
    [UnityEngine.SerializeField] UnityEngine.UI.Button m_BonusCloseH;
    [UnityEngine.SerializeField] UnityEngine.UI.Button m_BonusCloseV;

    [UnityEngine.SerializeField] UnityEngine.GameObject m_BonusItemTemplateH;
    [UnityEngine.SerializeField] UnityEngine.GameObject m_BonusItemTemplateV;

    [UnityEngine.SerializeField] UnityEngine.GameObject m_BonusItemContentH;
    [UnityEngine.SerializeField] UnityEngine.GameObject m_BonusItemContentV;

    #endregion

    /// <summary>
    /// Minimum gap in seconds between two deposit submits, or two withdraw submits, enforced by
    /// CheckTime; each button keeps its own timestamp key.
    /// </summary>
    long m_LIntervalsTime = 60;
    /// <summary>
    /// Records that OnEnable switched on portrait rotation, so OnDisable switches it back off only
    /// in that case.
    /// </summary>
    private bool _havenChangeAutoRotate;
    /// <summary>
    /// Set by OpenBankPage; when true it hides tabs 1 and 2 and the withdraw submit, and it gates
    /// the rotation changes in OnEnable and OnDisable.
    /// </summary>
    private bool m_bIsFromGameIn;

    #region Event_Handler
    /// <summary>
    /// Receives event 20. The first non-null field, in the order bonus, deposit, withdraw, history,
    /// bank, bankNameLength, picks the handler, and any later field in the same reply is ignored.
    /// PageManager.bas(PageManager.sn) runs before the dispatch on every reply.
    /// </summary>
    private void HandQueryBankEvent(int eventId, object data)
    {
        PageManager.bas(PageManager.sn);
        // data must be a BankNameLengthEvent; any other type makes this cast throw an
        // InvalidCastException.
        BankNameLengthEvent _Result = (BankNameLengthEvent)data;
        Debug.LogError("handQueryBankEvent" + (_Result.bonus != null) + ":" + (_Result.deposit != null) + ":" + (_Result.withdraw != null) + ":" + (_Result.history != null) + ":" + (_Result.bank != null));
        if (_Result.bonus != null)
        {
            ShowDepositBonusPageBack(_Result.bonus);
        }
        else if (_Result.deposit != null)
        {
            ShowDepositPageBack(_Result.deposit);
        }
        else if (_Result.withdraw != null)
        {
            ShowWithdrawPageBack(_Result.withdraw);
        }
        else if (_Result.history != null)
        {
            ShowHistoryPageBack(_Result.history);
        }
        else if (_Result.bank != null)
        {
            ShowTakeCoinBack(_Result.bank);
        }
        else if (_Result.bankNameLength != null)
        {
            ShowBankPageBack(_Result.bankNameLength);
        }
    }

    /// <summary>
    /// Receives event 21, the reply to an insert-bank, deposit or withdraw send. A failure shows
    /// the server's errmsg in a box. A success builds a localized text and opens an OK box whose
    /// callback depends on the kind: insert uses TipCallBack, which queries page 1 again, and the
    /// others use CloseMessageBoxCallBack.
    /// </summary>
    private void HandInsertBankEvent(int eventId, object data)
    {
        PageManager.bas(PageManager.sn);
        BankDepositEvent _Result = (BankDepositEvent)data;
        string _Msg = string.Empty;
        Debug.LogError("insertBack:" + _Result.insertBank + ":" + _Result.deposit + ":" + _Result.withdraw);
        bool _IsInsert = false;
        if (_Result.insertBank != null)
        {
            Debug.LogError("inserBansk:" + _Result.insertBank.body.result);
            if (_Result.insertBank.body.result)
            {
                _IsInsert = true;
                _Msg = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_INSERT_BANK_OK);
            }
            else
            {
                _Msg = string.Empty;
                GameManager.ShowMessage(_Result.insertBank.body.errmsg, GameManager.MessageType.enType_Box, string.Empty);
            }
        }
        else if (_Result.deposit != null)
        {
            if (_Result.deposit.body.result)
            {
                _Msg = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_DOING_DEPOSIT_OK);
                // Tab 2 is the one the history refresh button selects. Each of the two calls sends
                // its own QueryBank(3, ...) and redraws the tab highlight.
                SelectTapButton(m_BankTapArrayH[2].gameObject, null);
                SelectTapButton(m_BankTapArrayV[2].gameObject, null);
            }
            else
            {
                _Msg = string.Empty;
                GameManager.ShowMessage(_Result.deposit.body.errmsg, GameManager.MessageType.enType_Box, string.Empty);
            }
        }
        else if (_Result.withdraw != null)
        {
            if (_Result.withdraw.body.result)
            {
                _Msg = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_DOING_WITHDRAW_OK);
                SelectTapButton(m_BankTapArrayH[2].gameObject, null);
                SelectTapButton(m_BankTapArrayV[2].gameObject, null);
            }
            else
            {
                _Msg = string.Empty;
                GameManager.ShowMessage(_Result.withdraw.body.errmsg, GameManager.MessageType.enType_Box, string.Empty);
            }
        }
        // Only a success sets _Msg. Failures have already shown their own box and leave _Msg
        // empty, so no second box opens.
        if (!string.IsNullOrEmpty(_Msg))
        {
            GameObject go = PageManager.bax(PageManager.zt(), false);
            if (go != null)
            {
                UIMessageBoxPage _PageCmp = go.GetComponent<UIMessageBoxPage>();
                if (_PageCmp != null)
                {
                    string title = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE);
                    if (_IsInsert)
                    {
                        _PageCmp.ShowMessage(MessageBoxType.enMessageBoxType_OK, title, _Msg, TipCallBack);
                    }
                    else
                    {
                        _PageCmp.ShowMessage(MessageBoxType.enMessageBoxType_OK, title, _Msg, CloseMessageBoxCallBack);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Receives event 28, the reply to the rule request sent by OpenBankPage. Only a successful
    /// reply shows the bank roots: the H root is turned on unconditionally, while the V root
    /// follows _mustVertical, or else LoginManager.IsVerticalMode.
    /// </summary>
    private void HandBankRuleEvent(int eventId, object data)
    {
        BankRuleEvent _Result = (BankRuleEvent)data;
        if (_Result.rule.body.result)
        {
            m_BankRootH.SetActive(true);
            if (_mustVertical)
            {
                m_BankRootV.SetActive(_mustVertical);
            }
            else
            {
                m_BankRootV.SetActive(LoginManager.IsVerticalMode);
            }
            // Empty rule content skips the announcement and queries page 1 at once. Otherwise the
            // same query waits until the announcement is closed in OnAnnounceCloseButtonClick.
            if (string.IsNullOrEmpty(_Result.rule.body.content))
            {
                Singleton<LobbyManager>.GetInstance().QueryBank(1, isLobby, tbcode);
            }
            else
            {
                ShowAnnounce(_Result.rule.body.content);
            }
        }
        else
        {
            // On a failed rule reply the roots keep whatever state they had and no bank query is
            // sent.
            GameManager.ShowMessage(_Result.rule.body.errmsg, GameManager.MessageType.enType_Box, string.Empty);
        }
    }
    #endregion

    #region Button event
    /// <summary>
    /// Fills both bank-name dropdowns from the list that ShowTakeCoinBack asked for. The list is
    /// kept in _bankNameAndLengthInfo for the account-number length check in
    /// OnInsertBankSubmitButtonClick. A failed reply or a missing list runs
    /// PageManager.bas(PageManager.uyb()), the same call the back button makes, and shows a box.
    /// </summary>
    private void ShowBankPageBack(SC_CMD_QUERY_BANK_NAME_LENGTH bNameInfo)
    {
        if (!bNameInfo.body.result) {
            PageManager.bas(PageManager.uyb());
            GameManager.ShowMessage(bNameInfo.body.errmsg, GameManager.MessageType.enType_Box, string.Empty);
        } else {
            PageManager.bas(PageManager.sn);
            if (bNameInfo.body.bank == null) {
                PageManager.bas(PageManager.uyb());
                GameManager.ShowMessage("Something Error", GameManager.MessageType.enType_Box, string.Empty);
            } else {
                _bankNameAndLengthInfo = bNameInfo.body.bank;
                m_InsertBankNameH.ClearAllList();
                m_InsertBankNameV.ClearAllList();
                // Entries with an empty name are left out of the dropdowns but stay in the kept
                // array; names A, "", B give dropdown entries A and B and an array of three.
                for (int i = 0; i < _bankNameAndLengthInfo.Length; i++) {
                    if (!string.IsNullOrEmpty(_bankNameAndLengthInfo[i].bankName)) {
                        m_InsertBankNameH.AddValueList(_bankNameAndLengthInfo[i].bankName);
                        m_InsertBankNameV.AddValueList(_bankNameAndLengthInfo[i].bankName);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Handles the page-1 reply. When isShowInsertBank is set, the registration page opens on both
    /// layouts and the bank list is requested; that list comes back as a bankNameLength result and
    /// reaches ShowBankPageBack. A successful reply without the flag changes nothing here.
    /// </summary>
    private void ShowTakeCoinBack(SC_CMD_QUERY_BANK status)
    {
        if (!status.body.result) {
            PageManager.bas(PageManager.sn);
            GameManager.ShowMessage(status.body.errmsg, GameManager.MessageType.enType_Box, string.Empty);
        } else {
            if (status.body.isShowInsertBank) {
                m_InsertBankPageH.gameObject.SetActive(true);
                m_InsertBankPageV.gameObject.SetActive(true);
                Singleton<LobbyManager>.GetInstance().QueryBankNameLength();
            }
        }
    }

    /// <summary>
    /// Caches the reply first for the balance check, then copies the bank and balance into both
    /// layouts and makes withdraw the only one of the three main pages shown.
    /// </summary>
    private void ShowWithdrawPageBack(SC_CMD_QUERY_BANK_WITHDRAW status)
    {
        ResetWithdrawPage();
        mQueryWithdrawCache = status;
        m_WithdrawBankNameH.text = status.body.bank.bankName;
        m_WithdrawBankNameV.text = status.body.bank.bankName;
        m_WithdrawAccountNumberH.text = status.body.bank.accNumber;
        m_WithdrawAccountNumberV.text = status.body.bank.accNumber;
        m_WithdrawAccountNameH.text = status.body.bank.accName;
        m_WithdrawAccountNameV.text = status.body.bank.accName;
        m_WithdrawBalanceH.text = CoinFormat.Grouped(status.body.balance);
        m_WithdrawBalanceV.text = CoinFormat.Grouped(status.body.balance);
        m_WithdrawPasswordH.text = string.Empty;
        m_WithdrawPasswordV.text = string.Empty;
        m_WithdrawAmountH.text = string.Empty;
        m_WithdrawAmountV.text = string.Empty;
        m_WithdrawPageH.gameObject.SetActive(true);
        m_WithdrawPageV.gameObject.SetActive(true);
        m_DepositPageH.gameObject.SetActive(false);
        m_DepositPageV.gameObject.SetActive(false);
        m_HistoryPageH.gameObject.SetActive(false);
        m_HistoryPageV.gameObject.SetActive(false);
    }
    /// <summary>
    /// Shows the deposit page with the player's registered bank (yourBank) and the bank to transfer
    /// to (transToBan), and sets both date pickers from the reply's date string.
    /// </summary>
    private void ShowDepositPageBack(SC_CMD_QUERY_BANK_DEPOSIT status)
    {
        ResetDepositPage();
        m_DepositYourBankNameH.text = status.body.yourBank.bankName;
        m_DepositYourBankNameV.text = status.body.yourBank.bankName;
        m_DepositYourAccountNumberH.text = status.body.yourBank.accNumber;
        m_DepositYourAccountNumberV.text = status.body.yourBank.accNumber;
        m_DepositYourAccountNameH.text = status.body.yourBank.accName;
        m_DepositYourAccountNameV.text = status.body.yourBank.accName;
        m_DepositTransToBankNameH.text = status.body.transToBan.bankName;
        m_DepositTransToBankNameV.text = status.body.transToBan.bankName;
        m_DepositTransToAccountNumberH.text = status.body.transToBan.accNumber;
        m_DepositTransToAccountNumberV.text = status.body.transToBan.accNumber;
        m_DepositTransToAccountNameH.text = status.body.transToBan.accName;
        m_DepositTransToAccountNameV.text = status.body.transToBan.accName;
        // DateTime.Parse throws a FormatException when the date text does not parse under the
        // current culture, which stops the method before the pages are switched.
        mDepositDateH.SetTime(DateTime.Parse(status.body.date));
        mDepositDateV.SetTime(DateTime.Parse(status.body.date));
        // depositAmount is shown with plain ToString, while amounts entered through the input page
        // are shown with CoinFormat.Grouped; GetInputLong removes commas before parsing either
        // form.
        m_DepositAmountH.text = status.body.depositAmount.ToString();
        m_DepositAmountV.text = status.body.depositAmount.ToString();
        m_WithdrawPageH.gameObject.SetActive(false);
        m_WithdrawPageV.gameObject.SetActive(false);
        m_DepositPageH.gameObject.SetActive(true);
        m_DepositPageV.gameObject.SetActive(true);
        m_HistoryPageH.gameObject.SetActive(false);
        m_HistoryPageV.gameObject.SetActive(false);
    }
    /// <summary>
    /// Rebuilds the history list. The old rows are removed, then each transaction gets one cloned
    /// row under each layout's content, with its fields written to the children named time,
    /// depositWithdraw, amount and status.
    /// </summary>
    private void ShowHistoryPageBack(SC_CMD_QUERY_BANK_STATUS status)
    {
        // Unity's Destroy takes effect after the current frame's update, so the old rows are still
        // children while the new ones are added in this call.
        ResetHistoryItem();
        GameObject newItem = null;
        for (int i = 0; i < status.body.trans.Length; i++) {
            newItem = Instantiate(m_HistoryItemTemplateH) as GameObject;
            newItem.SetActive(true);
            newItem.transform.SetParent(m_HistoryItemContentH.transform);
            newItem.transform.localScale = new Vector3(1f, 1f, 1f);
            newItem.transform.localPosition = Vector3.zero;
            newItem.transform.Find("time").GetComponent<Text>().text = status.body.trans[i].time;
            newItem.transform.Find("depositWithdraw").GetComponent<Text>().text = status.body.trans[i].ket;
            newItem.transform.Find("amount").GetComponent<Text>().text = status.body.trans[i].nominal;
            newItem.transform.Find("status").GetComponent<Text>().text = status.body.trans[i].status;

            newItem = Instantiate(m_HistoryItemTemplateV) as GameObject;
            newItem.SetActive(true);
            newItem.transform.SetParent(m_HistoryItemContentV.transform);
            // V rows are scaled to 0.65 and their local rotation is reset; H rows keep a scale of
            // 1.
            newItem.transform.localScale = new Vector3(0.65f, 0.65f, 1f);
            newItem.transform.localPosition = Vector3.zero;
            newItem.transform.localRotation = Quaternion.Euler(Vector3.zero);
            newItem.transform.Find("time").GetComponent<Text>().text = status.body.trans[i].time;
            newItem.transform.Find("depositWithdraw").GetComponent<Text>().text = status.body.trans[i].ket;
            newItem.transform.Find("amount").GetComponent<Text>().text = status.body.trans[i].nominal;
            newItem.transform.Find("status").GetComponent<Text>().text = status.body.trans[i].status;
        }
        m_WithdrawPageH.gameObject.SetActive(false);
        m_WithdrawPageV.gameObject.SetActive(false);
        m_DepositPageH.gameObject.SetActive(false);
        m_DepositPageV.gameObject.SetActive(false);
        m_HistoryPageH.gameObject.SetActive(true);
        m_HistoryPageV.gameObject.SetActive(true);
    }

    /// <summary>
    /// Rebuilds the bonus rows the same way as the history rows, with date, amount and bonus
    /// fields. Unlike the history handler it leaves page visibility alone, since
    /// OnSingleClickDepositBonus opens the bonus page.
    /// </summary>
    private void ShowDepositBonusPageBack(SC_CMD_QUERY_BANK_BONUS bonusInfo)
    {
        ResetBonusItem();
        GameObject newItem = null;
        for (int i = 0; i < bonusInfo.body.bonus.Length; i++) {
            newItem = Instantiate(m_BonusItemTemplateH) as GameObject;
            newItem.SetActive(true);
            newItem.transform.SetParent(m_BonusItemContentH.transform);
            newItem.transform.localScale = new Vector3(1f, 1f, 1f);
            newItem.transform.localPosition = Vector3.zero;
            newItem.transform.Find("date").GetComponent<Text>().text = bonusInfo.body.bonus[i].time;
            newItem.transform.Find("amount").GetComponent<Text>().text = bonusInfo.body.bonus[i].amount.ToString();
            newItem.transform.Find("bonus").GetComponent<Text>().text = bonusInfo.body.bonus[i].bonus.ToString();
            newItem = Instantiate(m_BonusItemTemplateV) as GameObject;
            newItem.SetActive(true);
            newItem.transform.SetParent(m_BonusItemContentV.transform);
            newItem.transform.localScale = new Vector3(1f, 1f, 1f);
            newItem.transform.localPosition = Vector3.zero;
            newItem.transform.Find("date").GetComponent<Text>().text = bonusInfo.body.bonus[i].time;
            newItem.transform.Find("amount").GetComponent<Text>().text = bonusInfo.body.bonus[i].amount.ToString();
            newItem.transform.Find("bonus").GetComponent<Text>().text = bonusInfo.body.bonus[i].bonus.ToString();
        }
    }

    /// <summary>
    /// Callback of the insert-success box. It hides the registration page on both layouts, runs
    /// PageManager.bas(PageManager.zt()) as the other box callbacks do, and queries page 1 again;
    /// that reply goes back to ShowTakeCoinBack.
    /// </summary>
    private void TipCallBack(MessageBoxResult result)
    {
        Debug.LogError("inserBanskcallBack:");
        m_InsertBankPageH.gameObject.SetActive(false);
        m_InsertBankPageV.gameObject.SetActive(false);
        PageManager.bas(PageManager.zt());
        Singleton<LobbyManager>.GetInstance().QueryBank(1, isLobby, tbcode);
    }

    private void CloseMessageBoxCallBack(MessageBoxResult result)
    {
        PageManager.bas(PageManager.zt());
    }

    /// <summary>
    /// Walks from the last child down so the remaining indexes stay valid. The V child is taken by
    /// the same index, so both contents must hold the same number of rows, which the paired
    /// creation in ShowHistoryPageBack keeps.
    /// </summary>
    private void ResetHistoryItem()
    {
        for (int i = m_HistoryItemContentH.transform.childCount - 1; i >= 0; i--) {
            Destroy(m_HistoryItemContentH.transform.GetChild(i).gameObject);
            Destroy(m_HistoryItemContentV.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Same paired, backward removal as ResetHistoryItem, applied to the two bonus contents.
    /// </summary>
    private void ResetBonusItem()
    {
        for (int i = m_BonusItemContentH.transform.childCount - 1; i >= 0; i--) {
            Destroy(m_BonusItemContentH.transform.GetChild(i).gameObject);
            Destroy(m_BonusItemContentV.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Clears both deposit layouts and sets both pickers to today before ShowDepositPageBack writes
    /// the new values.
    /// </summary>
    private void ResetDepositPage()
    {
        m_DepositYourBankNameH.text = string.Empty;
        m_DepositYourBankNameV.text = string.Empty;
        m_DepositYourAccountNumberH.text = string.Empty;
        m_DepositYourAccountNumberV.text = string.Empty;
        m_DepositYourAccountNameH.text = string.Empty;
        m_DepositYourAccountNameV.text = string.Empty;
        m_DepositTransToBankNameH.text = string.Empty;
        m_DepositTransToBankNameV.text = string.Empty;
        m_DepositTransToAccountNumberH.text = string.Empty;
        m_DepositTransToAccountNumberV.text = string.Empty;
        m_DepositTransToAccountNameH.text = string.Empty;
        m_DepositTransToAccountNameV.text = string.Empty;
        mDepositDateH.SetTime(DateTime.Today);
        mDepositDateV.SetTime(DateTime.Today);
        m_DepositAmountH.text = string.Empty;
        m_DepositAmountV.text = string.Empty;
    }

    /// <summary>
    /// Clears every withdraw text and input on both layouts; mQueryWithdrawCache is left as it is
    /// until the caller replaces it.
    /// </summary>
    private void ResetWithdrawPage()
    {
        m_WithdrawBankNameH.text = string.Empty;
        m_WithdrawBankNameV.text = string.Empty;
        m_WithdrawAccountNumberH.text = string.Empty;
        m_WithdrawAccountNumberV.text = string.Empty;
        m_WithdrawAccountNameH.text = string.Empty;
        m_WithdrawAccountNameV.text = string.Empty;
        m_WithdrawBalanceH.text = string.Empty;
        m_WithdrawBalanceV.text = string.Empty;
        m_WithdrawPasswordH.text = string.Empty;
        m_WithdrawPasswordV.text = string.Empty;
        m_WithdrawAmountH.text = string.Empty;
        m_WithdrawAmountV.text = string.Empty;
    }

    /// <summary>
    /// The history refresh button re-selects tab 2, which sends QueryBank(3, ...) again from each
    /// of the two calls.
    /// </summary>
    private void OnReflashButtonClick()
    {
        SelectTapButton(m_BankTapArrayH[2].gameObject, null);
        SelectTapButton(m_BankTapArrayV[2].gameObject, null);
    }
    /// <summary>
    /// The callback is swapped before each opening, so the number goes to whichever amount field
    /// opened the page last.
    /// </summary>
    private void OnInputDepositAmountButtonClick()
    {
        mInputNumPage.onInputOk = OnInputDepositAmountCallBack;
        mInputNumPage.Reset();
        mInputNumPage.gameObject.SetActive(true);
    }
    /// <summary>
    /// Writes the number to both layouts; the submit reads the H text back through GetInputLong.
    /// </summary>
    private void OnInputDepositAmountCallBack(long num)
    {
        m_DepositAmountH.text = CoinFormat.Grouped(num);
        m_DepositAmountV.text = CoinFormat.Grouped(num);
    }
    private void OnInputWithdrawAmountButtonClick()
    {
        mInputNumPage.onInputOk = OnInputWithdrawAmountCallBack;
        mInputNumPage.Reset();
        mInputNumPage.gameObject.SetActive(true);
    }
    private void OnInputWithdrawAmountCallBack(long num)
    {
        m_WithdrawAmountH.text = CoinFormat.Grouped(num);
        m_WithdrawAmountV.text = CoinFormat.Grouped(num);
    }
    /// <summary>
    /// CheckTime runs before any validation, so even a rejected amount starts the m_LIntervalsTime
    /// wait.
    /// </summary>
    private void OnDepositSubmitButtonClick()
    {
        if (!CheckTime("TIME_CLICL_DEPOSIT"))
        {
            return;
        }
        string _ErrStr = null;
        // Empty text gives the not-null message, and a negative number gives the must-number
        // message. Text that does not parse yields 0 from GetInputLong and passes both checks.
        if (!StringNotNull(m_DepositAmountH.text))
        {
            _ErrStr = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_DEPOSIT_DEPOSITAMOUNT) +
                Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_CHECK_STRING_NOT_NULL);
        }
        else if (GetInputLong(m_DepositAmountH.text) < 0)
        {
            _ErrStr = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_DEPOSIT_DEPOSITAMOUNT) +
                Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_CHECK_STRING_MUST_NUMBER);
        }
        if (_ErrStr == null)
        {
            // The date is read from the picker of the layout shown: the two pickers are set
            // together when the page is filled, but a date changed on one is not copied to the other.
            Singleton<LobbyManager>.GetInstance().SendBankDeposit(GetInputLong(m_DepositAmountH.text), (m_BankRootV.activeSelf ? mDepositDateV : mDepositDateH).GetTime().ToString("yyyy-MM-dd"));
        }
        else
        {
            // Validation errors go to the tips page through PageManager.bax(PageManager.zx(),
            // false), with 1 as the second argument of SetContent; nothing is sent in that case.
            GameObject go = PageManager.bax(PageManager.zx(), false);
            if (go != null)
            {
                UITipsPage _PageCmp = go.GetComponent<UITipsPage>();
                if (_PageCmp != null)
                {
                    _PageCmp.SetContent(_ErrStr, 1);
                }
            }
        }
    }

    /// <summary>
    /// Validates the H inputs only, relying on Start's mirroring. The account name must be
    /// non-blank and made of letters and whitespace, the account number must be non-blank and
    /// digits only, and its length must equal accNumberLength of the chosen bank.
    /// </summary>
    private void OnInsertBankSubmitButtonClick()
    {
        string _ErrStr = null;
        if (!StringNotNull(m_InsertAccountNameH.text))
        {
            _ErrStr = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_NEW_ACCOUNT_NAME) + " "
                + Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_CHECK_STRING_NOT_NULL);
        }
        else if (!IsStringCharacter(m_InsertAccountNameH.text))
        {
            _ErrStr = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_NEW_ACCOUNT_NAME) + " "
                + Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_CHECK_STRING_MUST_CHARACTER);
        }
        else if (!StringNotNull(m_InsertAccountNumberH.text))
        {
            _ErrStr = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_NEW_ACCOUNT_NUMBER) + " "
                + Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_CHECK_STRING_NOT_NULL);
        }
        else if (!IsStringNumber(m_InsertAccountNumberH.text))
        {
            _ErrStr = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_NEW_ACCOUNT_NUMBER) + " "
                + Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_CHECK_STRING_MUST_NUMBER);
        }
        else
        {
            // With no bank chosen, or a name missing from the stored list, the method returns
            // without a message and nothing is sent.
            string _BankName = m_InsertBankNameH.mCurText.text;
            if (string.IsNullOrEmpty(_BankName))
            {
                return;
            }
            int _Index = -1;
            // _bankNameAndLengthInfo comes from ShowBankPageBack, and the first entry whose
            // bankName compares equal to the chosen text is used.
            for (int i = 0; i < _bankNameAndLengthInfo.Length; i++)
            {
                if (_bankNameAndLengthInfo[i].bankName.CompareTo(_BankName) == 0)
                {
                    _Index = i;
                    break;
                }
            }
            if (_Index == -1)
            {
                return;
            }
            int _Length = _bankNameAndLengthInfo[_Index].accNumberLength;
            // Example: for a bank whose accNumberLength is 10, "123456789" is rejected, and the
            // message has {BANKNAME} and {LENGTH} replaced by the bank name and 10.
            if (!IsStringLengthRight(m_InsertAccountNumberH.text, _Length))
            {
                _ErrStr = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_INSERT_BANK_ACCNUMBER_LENGTH);
                _ErrStr = _ErrStr.Replace("{BANKNAME}", _BankName);
                _ErrStr = _ErrStr.Replace("{LENGTH}", _Length.ToString());
            }
        }
        if (_ErrStr == null)
        {
            bankInfo info = new bankInfo();
            info.bankName = m_InsertBankNameH.mCurText.text;
            info.accNumber = m_InsertAccountNumberH.text.Trim();
            info.accName = m_InsertAccountNameH.text;
            Singleton<LobbyManager>.GetInstance().SendInsertBank(info);
        }
        else
        {
            GameObject go = PageManager.bax(PageManager.zx(), false);
            if (go != null)
            {
                UITipsPage _PageCmp = go.GetComponent<UITipsPage>();
                if (_PageCmp != null)
                {
                    _PageCmp.SetContent(_ErrStr, 1);
                }
            }
        }
    }

    /// <summary>
    /// Uses the same CheckTime gate as deposit but with its own key, so a deposit and a withdraw
    /// can follow each other without waiting.
    /// </summary>
    private void OnWithdrawSubmitButtonClick()
    {
        if (!CheckTime("TIME_CLICL_WITHDRAW"))
        {
            return;
        }
        string _ErrStr = null;
        if (!StringNotNull(m_WithdrawAmountH.text))
        {
            _ErrStr = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_WITHDRAW_WITHDRAWAMOUNT) +
                    Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_CHECK_STRING_NOT_NULL);
        }
        else if (GetInputLong(m_WithdrawAmountH.text) < 0)
        {
            _ErrStr = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_WITHDRAW_WITHDRAWAMOUNT) +
                    Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_CHECK_STRING_MUST_NUMBER);
        }
        if (_ErrStr == null)
        {
            long _Num = GetInputLong(m_WithdrawAmountH.text);
            // Example: with a cached balance of 500, an amount of 600 shows the "amount > balance"
            // message and nothing is sent, while 500 is sent.
            if (_Num > mQueryWithdrawCache.body.balance)
            {
                _ErrStr = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_WITHDRAW_WITHDRAWAMOUNT)
                + " > " + Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_WITHDRAW_BALANCE);
            }
            else
            {
                Singleton<LobbyManager>.GetInstance().SendBankWithdraw(_Num);
            }
        }
        if (_ErrStr != null)
        {
            GameObject go = PageManager.bax(PageManager.zx(), false);
            if (go != null)
            {
                UITipsPage _PageCmp = go.GetComponent<UITipsPage>();
                if (_PageCmp != null)
                {
                    _PageCmp.SetContent(_ErrStr, 1);
                }
            }
        }
    }
    /// <summary>
    /// Opens the bonus page on both layouts and clears its rows; no query is sent from here.
    /// </summary>
    private void OnSingleClickDepositBonus()
    {
        mDepositBonusPageH.gameObject.SetActive(true);
        mDepositBonusPageV.gameObject.SetActive(true);
        ResetBonusItem();
    }
    /// <summary>
    /// Hides the bonus page on both layouts and leaves its rows in place.
    /// </summary>
    private void OnSingleClickCloseDepositBonus()
    {
        mDepositBonusPageH.gameObject.SetActive(false);
        mDepositBonusPageV.gameObject.SetActive(false);
    }

    /// <summary>
    /// Plays the click sound, runs PageManager.bas(PageManager.uyb()) and asks LobbyManager to send
    /// a balance check.
    /// </summary>
    void OnBackButtonClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xu);
        PageManager.bas(PageManager.uyb());
        Singleton<LobbyManager>.GetInstance().SendCheckBalance();
    }

    /// <summary>
    /// Removes the name validators added in Start and the three event subscriptions added in
    /// OpenBankPage; the subscriptions are removed only here, not in OnDisable.
    /// </summary>
    void OnDestroy()
    {
        m_InsertAccountNameH.onValidateInput -= OnValidateInput;
        m_InsertAccountNameV.onValidateInput -= OnValidateInput;
        m_BackButtonH = null;
        m_BackButtonV = null;
        m_BankTapArrayH = null;
        m_BankTapArrayV = null;
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(20, HandQueryBankEvent);
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(21, HandInsertBankEvent);
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(28, HandBankRuleEvent);
    }

    #endregion

    #region normalFunction
    /// <summary>
    /// Returns false for null, empty or whitespace-only text; "  a " counts as present.
    /// </summary>
    private bool StringNotNull(string a)
    {
        if (a == null)
        {
            return false;
        }
        if (a.Trim().Length < 1)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Requires one or more ASCII digits and nothing else: "0123" matches, while "" and "12 3" do
    /// not.
    /// </summary>
    private bool IsStringNumber(string s)
    {
        string _pattern3 = @"^[0-9]+$";
        System.Text.RegularExpressions.Regex _reg3 = new System.Text.RegularExpressions.Regex(_pattern3);
        return _reg3.IsMatch(s);
    }

    /// <summary>
    /// Matches any run of ASCII letters and whitespace, including the empty string, because each
    /// letter group may be empty. "Ann Lee" matches and "Ann2" does not; empty text has already
    /// been rejected by StringNotNull.
    /// </summary>
    private bool IsStringCharacter(string s)
    {
        string _pattern3 = @"^[a-zA-Z]*(\s[a-zA-Z]*)*$";
        System.Text.RegularExpressions.Regex _reg3 = new System.Text.RegularExpressions.Regex(_pattern3);
        return _reg3.IsMatch(s);
    }

    /// <summary>
    /// Compares the raw text length, untrimmed, with the bank's required length.
    /// </summary>
    private bool IsStringLengthRight(string s, int length)
    {
        if (s.Length == length)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Trims and strips commas before parsing, so " 1,234 " gives 1234. TryParse writes 0 to its
    /// out value when it fails, so "abc" returns 0 rather than the initial -1; only a parsed
    /// negative number comes back below zero.
    /// </summary>
    private long GetInputLong(string str)
    {
        string _Str = str.Trim().Replace(",", string.Empty);
        long _Num = -1;
        long.TryParse(_Str, out _Num);
        return _Num;
    }

    /// <summary>
    /// Hooked to both account-name fields in Start. Returning '\0' makes the InputField drop the
    /// typed character, so only ASCII letters and the space character get through.
    /// </summary>
    private char OnValidateInput(string text, int charIndex, char addedChar)
    {
        if ('a' <= addedChar && addedChar <= 'z' || ('A' <= addedChar && addedChar <= 'Z' || addedChar == ' '))
        {
            return addedChar;
        }
        return '\0';
    }

    /// <summary>
    /// Keeps the last accepted click per key in PlayerPrefs, as seconds since 1970 counted on
    /// DateTime.Now, and passes only when more than m_LIntervalsTime seconds have gone by. Example:
    /// stored 1000 and now 1061 gives 61 &gt; 60, so the new time is stored and true is returned;
    /// at 1060 the wait box opens and false is returned. With no stored key, the default "0" makes
    /// the gap large and the first click passes.
    /// </summary>
    private bool CheckTime(string target)
    {
        string _OneClickTime = PlayerPrefs.GetString(target, "0");
        // long.Parse throws if the stored value is not an integer.
        long _OldClick = long.Parse(_OneClickTime);
        DateTime oldclick = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTime.Now.Kind).AddSeconds(_OldClick);
        if (Convert.ToInt64((DateTime.Now - oldclick).TotalSeconds) > m_LIntervalsTime)
        {
            DateTime _EpochGatherTime1970 = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTime.Now.Kind);
            long _newClickTicks = Convert.ToInt64((DateTime.Now - _EpochGatherTime1970).TotalSeconds);
            PlayerPrefs.SetString(target, _newClickTicks.ToString());
            return true;
        }
        else
        {
            string _HintInfo = "The interval between two clicks of the button is one minute.";
            GameObject go = PageManager.bax(PageManager.zt(), false);
            if (go)
            {
                UIMessageBoxPage _PageCmp = go.GetComponent<UIMessageBoxPage>();
                // The wait box's OK callback runs PageManager.bas(PageManager.zt()), like
                // CloseMessageBoxCallBack; the title and hint are fixed English text, not
                // localized.
                _PageCmp.ShowMessage(MessageBoxType.enMessageBoxType_OK, "Please wait", _HintInfo, result => PageManager.bas(PageManager.zt()));
            }
        }
        return false;
    }

    /// <summary>
    /// Returns yyyy-MM-dd only when DateTime.TryParse accepts the text and the text also contains a
    /// slash-separated part of one or two digits, one or two digits and four digits; any other
    /// input gives null. Which of the first two numbers is read as the day depends on the current
    /// culture used by TryParse.
    /// </summary>
    public string GetDataStr(string str)
    {
        DateTime time;
        if (DateTime.TryParse(str, out time))
        {
            string _strNewDate = @"(\d{1,2})/(\d{1,2})/(\d{4})";
            System.Text.RegularExpressions.Regex _RegexDate = new System.Text.RegularExpressions.Regex(_strNewDate);
            if (_RegexDate.IsMatch(str))
            {
                return time.ToString("yyyy-MM-dd");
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
    #endregion

    /// <summary>
    /// Bank list from the last bank-name reply; each entry pairs a bank name with the
    /// account-number length that bank requires.
    /// </summary>
    ClientProto.bankNameLengthInfo[] _bankNameAndLengthInfo;
    // Use this for initialization
    void Start()
    {
        // Wires the buttons and mirrors the H and V inputs into each other. Account numbers and
        // passwords are copied on every change, account names only when editing ends, and each
        // dropdown copies its current text to the other.
        m_HistoryRefreshBtnH.onClick.AddListener(OnReflashButtonClick);
        m_HistoryRefreshBtnV.onClick.AddListener(OnReflashButtonClick);
        // Each amount label sits on a parent Button, so tapping the amount opens the shared
        // number-entry page.
        m_DepositAmountH.transform.parent.GetComponent<Button>().onClick.AddListener(OnInputDepositAmountButtonClick);
        m_DepositAmountV.transform.parent.GetComponent<Button>().onClick.AddListener(OnInputDepositAmountButtonClick);
        m_WithdrawAmountH.transform.parent.GetComponent<Button>().onClick.AddListener(OnInputWithdrawAmountButtonClick);
        m_WithdrawAmountV.transform.parent.GetComponent<Button>().onClick.AddListener(OnInputWithdrawAmountButtonClick);
        m_DepositSubmitH.onClick.AddListener(OnDepositSubmitButtonClick);
        m_DepositSubmitV.onClick.AddListener(OnDepositSubmitButtonClick);
        m_InsertBankSubmitH.onClick.AddListener(OnInsertBankSubmitButtonClick);
        m_InsertBankSubmitV.onClick.AddListener(OnInsertBankSubmitButtonClick);
        m_WithdrawSubmitH.onClick.AddListener(OnWithdrawSubmitButtonClick);
        m_WithdrawSubmitV.onClick.AddListener(OnWithdrawSubmitButtonClick);
        mInputNumPage.Init();
        m_InsertBankNameH.onValueChange = (arg0) => {
            m_InsertBankNameV.mCurText.text = arg0;
        };
        m_InsertBankNameV.onValueChange = (arg0) => {
            m_InsertBankNameH.mCurText.text = arg0;
        };
        // Setting an InputField's text to the value it already holds does not raise
        // onValueChanged, so the copy back stops after one round.
        m_InsertAccountNumberH.onValueChanged.AddListener((arg0) => {
            m_InsertAccountNumberV.text = arg0;
        });
        m_InsertAccountNumberV.onValueChanged.AddListener((arg0) => {
            m_InsertAccountNumberH.text = arg0;
        });
        // The validator limits the name fields to letters and spaces while typing, and
        // IsStringCharacter checks the text again at submit.
        m_InsertAccountNameH.onValidateInput += OnValidateInput;
        m_InsertAccountNameV.onValidateInput += OnValidateInput;
        m_InsertAccountNameH.onEndEdit.AddListener((arg0) => {
            m_InsertAccountNameV.text = arg0;
        });
        m_InsertAccountNameV.onEndEdit.AddListener((arg0) => {
            m_InsertAccountNameH.text = arg0;
        });
        m_WithdrawPasswordH.onValueChanged.AddListener((arg0) => {
            m_WithdrawPasswordV.text = arg0;
        });
        m_WithdrawPasswordV.onValueChanged.AddListener((arg0) => {
            m_WithdrawPasswordH.text = arg0;
        });
    }

    private void Update()
    {

    }

    /// <summary>
    /// Shows the page. It stores the caller's mode and code, hides tabs and the withdraw submit
    /// when opened from a game, subscribes to events 20, 21 and 28, sets UIWhirlScp, and sends the
    /// rule request that HandBankRuleEvent answers.
    /// </summary>
    public void OpenBankPage(bool isFromGameIn, bool _isLobby = true, string code = "", bool _mustVertical = false)
    {
        if (LoginManager.IsSkin11) {
            GetComponent<UIWhirlScp>().enabled = false;
        }
        m_bIsFromGameIn = isFromGameIn;
        isLobby = _isLobby;
        tbcode = code;
        // From a game, tabs 1 and 2 and the image on tab 1's parent are hidden, and the withdraw
        // submit is removed on both layouts.
        if (isFromGameIn) {
            m_BankTapArrayH[1].gameObject.SetActive(false);
            m_BankTapArrayV[1].gameObject.SetActive(false);
            m_BankTapArrayH[2].gameObject.SetActive(false);
            m_BankTapArrayV[2].gameObject.SetActive(false);

            m_BankTapArrayH[1].transform.parent.GetComponent<Image>().enabled = false;
            m_BankTapArrayV[1].transform.parent.GetComponent<Image>().enabled = false;

            m_WithdrawSubmitH.gameObject.SetActive(false);
            m_WithdrawSubmitV.gameObject.SetActive(false);
        }

        Singleton<GlobalEventNotify>.GetInstance().Subscribe(20, HandQueryBankEvent);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(21, HandInsertBankEvent);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(28, HandBankRuleEvent);
        // UIWhirlScp follows LoginManager.IsVerticalMode unless _mustVertical forces it on; this
        // assignment runs after the LoginManager.IsSkin11 branch above and overrides it.
        GetComponent<UIWhirlScp>().enabled = LoginManager.IsVerticalMode;
        this._mustVertical = _mustVertical;
        if (_mustVertical)
        {
            GetComponent<UIWhirlScp>().enabled = true;
        }
        // The rule request is cmd 98 with ruleType 0, serialized with JsonUtility and sent without
        // waiting.
        CS_CMD_BANK_RULE _tempRuleRequest = new CS_CMD_BANK_RULE()
        {
            cmd = 98,
            body = new CS_CMD_BANK_RULE_body()
            {
                ruleType = 0
            }
        };
        string _tempJsonRequest = JsonUtility.ToJson(_tempRuleRequest);
        NetWorkManager.Send(_tempJsonRequest, false);
    }

    /// <summary>
    /// When opened from a game with portrait rotation off, all four orientations are allowed while
    /// the page is enabled, and the flag tells OnDisable to restore landscape-only rotation. The
    /// back and tab listeners are added here and removed in OnDisable, so each enable adds one
    /// handler of each.
    /// </summary>
    void OnEnable()
    {
        if (m_bIsFromGameIn && !Screen.autorotateToPortrait && !Screen.autorotateToPortraitUpsideDown)
        {
            _havenChangeAutoRotate = true;
            //启用旋转设置
            Screen.orientation = ScreenOrientation.AutoRotation;
            Screen.autorotateToPortrait = true;
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
            Screen.autorotateToPortraitUpsideDown = true;
        }
        for (Transform t = transform.parent; t != null; t = t.parent)
        {
            Debug.LogError("parent:" + t.name);
        }
        m_BackButtonH.onClick.AddListener(OnBackButtonClick);
        m_BackButtonV.onClick.AddListener(OnBackButtonClick);
        Debug.LogError("addClick");
        // The loop uses the H array's length for both arrays, so the H and V tab arrays must be
        // the same size.
        for (int i = 0; i < m_BankTapArrayH.Length; i++)
        {
            EventTriggerListener.GetOrCreate(m_BankTapArrayH[i].gameObject).onClick += SelectTapButton;
            EventTriggerListener.GetOrCreate(m_BankTapArrayV[i].gameObject).onClick += SelectTapButton;
        }
    }

    /// <summary>
    /// Restores landscape-only auto-rotation only if OnEnable changed it, then removes the
    /// listeners that OnEnable added.
    /// </summary>
    void OnDisable()
    {
        if (m_bIsFromGameIn && _havenChangeAutoRotate)
        {
            //禁止设备竖屏旋转
            Screen.orientation = ScreenOrientation.AutoRotation;
            Screen.autorotateToPortrait = false;
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
            Screen.autorotateToPortraitUpsideDown = false;
        }

        Debug.LogError("removeClick");
        m_BackButtonH.onClick.RemoveListener(OnBackButtonClick);
        m_BackButtonV.onClick.RemoveListener(OnBackButtonClick);
        for (int i = 0; i < m_BankTapArrayH.Length; i++)
        {
            EventTriggerListener.GetOrCreate(m_BankTapArrayH[i].gameObject).onClick -= SelectTapButton;
            EventTriggerListener.GetOrCreate(m_BankTapArrayV[i].gameObject).onClick -= SelectTapButton;
        }
    }


    #region AnnouncePanel
    /// <summary>
    /// Shows the rule text on both layouts, wires Yes and Close to the same close handler, and ties
    /// the two scroll views so scrolling one moves the other.
    /// </summary>
    private void ShowAnnounce(string content)
    {
        m_AnnouncePageH.SetActive(true);
        m_AnnouncePageV.SetActive(true);
        m_AnnounceValueTextH.text = content;
        m_AnnounceValueTextV.text = content;
        m_AnnounceYesButtonH.onClick.AddListener(() => OnAnnounceCloseButtonClick(true));
        m_AnnounceYesButtonV.onClick.AddListener(() => OnAnnounceCloseButtonClick(true));
        m_AnnounceCloseButtonH.onClick.AddListener(() => OnAnnounceCloseButtonClick(true));
        m_AnnounceCloseButtonV.onClick.AddListener(() => OnAnnounceCloseButtonClick(true));
        m_AccounceScrollRectH.onValueChanged.AddListener((arg0) => {
            m_AccounceScrollRectV.normalizedPosition = arg0;
        });
        m_AccounceScrollRectV.onValueChanged.AddListener((arg0) => {
            m_AccounceScrollRectH.normalizedPosition = arg0;
        });
    }

    /// <summary>
    /// Opens an OK notice box with the localized notice title and the given text; closing it goes
    /// to CloseMessageBoxCallBack.
    /// </summary>
    private void ShowNoticeTips(string msg)
    {
        string title = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE);
        GameObject go = PageManager.bax(PageManager.zt(), false);
        if (go != null)
        {
            UIMessageBoxPage _PageCmp = go.GetComponent<UIMessageBoxPage>();
            if (_PageCmp != null)
            {
                _PageCmp.ShowMessage(MessageBoxType.enMessageBoxType_OK, title, msg, CloseMessageBoxCallBack);
            }
        }

    }

    /// <summary>
    /// Hides the announcement, clears its text and removes every listener that ShowAnnounce added,
    /// so the next ShowAnnounce starts from none. With isBack true it queries page 1; every caller
    /// here passes true.
    /// </summary>
    private void OnAnnounceCloseButtonClick(bool isBack)
    {
        m_AnnouncePageH.SetActive(false);
        m_AnnouncePageV.SetActive(false);
        m_AnnounceValueTextH.text = string.Empty;
        m_AnnounceValueTextV.text = string.Empty;
        m_AnnounceYesButtonH.onClick.RemoveAllListeners();
        m_AnnounceYesButtonV.onClick.RemoveAllListeners();
        m_AnnounceCloseButtonH.onClick.RemoveAllListeners();
        m_AnnounceCloseButtonV.onClick.RemoveAllListeners();
        m_AccounceScrollRectH.onValueChanged.RemoveAllListeners();
        m_AccounceScrollRectV.onValueChanged.RemoveAllListeners();
        if (isBack) {
            // 请求个人账户信息获取历史记录
            Singleton<LobbyManager>.GetInstance().QueryBank(1, isLobby, tbcode);
        }
    }
    #endregion


    #region Multi

    /// <summary>
    /// Parses the clicked button's name as the tab index. It clears the image and blackens the text
    /// of every sibling tab in both layouts, then highlights that index on both layouts, whitens
    /// the clicked button's own Text, and queries page index + 1. Example: a button named "0" leads
    /// to QueryBank(1, ...), the same page the rule flow loads at start.
    /// </summary>
    public void SelectTapButton(GameObject btn, PointerEventData eventData)
    {
        // Int32.Parse throws if a tab button's name is not an integer, and the parsed index must
        // be within both tab arrays.
        int _SelectTabNumber = Int32.Parse(btn.name);
        Transform _TabHParent = m_BankTapArrayH[_SelectTabNumber].transform.parent;
        for (int i = 0; i < _TabHParent.childCount; i++)
        {
            GameObject _TapH = _TabHParent.GetChild(i).Find("Image").gameObject;
            if (_TapH != null)
            {
                _TapH.SetActive(false);
            }
            GameObject _TextH = _TabHParent.GetChild(i).Find("Text").gameObject;
            if (_TextH != null)
            {
                Text _TextComponentH = _TextH.GetComponent<Text>();
                if (_TextComponentH != null)
                {
                    _TextComponentH.color = Color.black;
                }
            }
        }
        Transform _TabVParent = m_BankTapArrayV[_SelectTabNumber].transform.parent;
        for (int i = 0; i < _TabVParent.childCount; i++)
        {
            GameObject _TapV = _TabVParent.GetChild(i).Find("Image").gameObject;
            if (_TapV != null)
            {
                _TapV.SetActive(false);
            }
            GameObject _TextV = _TabVParent.GetChild(i).Find("Text").gameObject;
            if (_TextV != null)
            {
                Text _TextComponentV = _TextV.GetComponent<Text>();
                if (_TextComponentV != null)
                {
                    _TextComponentV.color = Color.black;
                }
            }
        }
        GameObject _HightLightH = m_BankTapArrayH[_SelectTabNumber].transform.Find("Image").gameObject;
        if (_HightLightH != null)
        {
            _HightLightH.SetActive(true);
        }
        GameObject _HightLightV = m_BankTapArrayV[_SelectTabNumber].transform.Find("Image").gameObject;
        if (_HightLightV != null)
        {
            _HightLightV.SetActive(true);
        }
        // Only the clicked button's text turns white; its twin in the other layout keeps the black
        // set above.
        GameObject _ChangeTextH = btn.transform.Find("Text").gameObject;
        if (_ChangeTextH != null)
        {
            Text _TextComponent = _ChangeTextH.GetComponent<Text>();
            if (_TextComponent != null)
            {
                _TextComponent.color = Color.white;
            }
        }
        Singleton<LobbyManager>.GetInstance().QueryBank(1 + _SelectTabNumber, isLobby, tbcode);
    }
    #endregion
}
