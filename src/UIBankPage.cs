/*
 * Runs a bank panel with deposit, withdraw and history tabs, an add-bank-account form and a
 * deposit-bonus list. OpenBankPage stores the lobby flag and tbcode used by every QueryBank call,
 * and subscribes to global events 20 and 21. Start wires the buttons and sends the first
 * QueryBank(1, ...). Server replies for event 20 go through handQueryBankEvent, which fills one
 * page. Submit results for event 21 go through handInsertBankEvent. Submissions are checked
 * locally, and deposit and withdraw are also rate-limited per button through timestamps kept in
 * PlayerPrefs.
 */
using ClientProto;
using SpringGUI;
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIBankPage : MonoBehaviour
{
	[SerializeField]
	private Button mBackButton;

	[SerializeField]
	private Button[] mBankTapArray;

	[SerializeField]
	private GameObject mInsertBankPage;

	[SerializeField]
	private GameObject mDepositBonusPage;

	[SerializeField]
	private GameObject mDepositPage;

	[SerializeField]
	private GameObject mWithdrawPage;

	[SerializeField]
	private GameObject mHistoryPage;

	[SerializeField]
	private UITakeCoinInputNumPage mInputNumPage;

	[SerializeField]
	private Button mDepositBonusBtn;

	[SerializeField]
	private Button mDepositSubmit;

	[SerializeField]
	private Text mDepositYourBankName;

	[SerializeField]
	private Text mDepositYourAccountNumber;

	[SerializeField]
	private Text mDepositYourAccountName;

	[SerializeField]
	private Text mDepositTransToBankName;

	[SerializeField]
	private Text mDepositTransToAccountNumber;

	[SerializeField]
	private Text mDepositTransToAccountName;

	[SerializeField]
	private DatePicker mDepositDate;

	[SerializeField]
	private Text mDepositAmount;

	[SerializeField]
	private Button mInsertBankSubmit;

	[SerializeField]
	private UIDropDown mInsertBankName;

	[SerializeField]
	private InputField mInsertAccountNumber;

	[SerializeField]
	private InputField mInsertAccountName;

	[SerializeField]
	private Button mWithdrawSubmit;

	[SerializeField]
	private Text mWithdrawBankName;

	[SerializeField]
	private Text mWithdrawAccountNumber;

	[SerializeField]
	private Text mWithdrawAccountName;

	[SerializeField]
	private Text mWithdrawBalance;

	[SerializeField]
	private InputField mWithdrawPassword;

	[SerializeField]
	private Text mWithdrawAmount;

	/// <summary>
	/// Last withdraw query reply, stored by onWithdrawQuery; onWithdrawOnclick reads its balance as
	/// the upper limit for a withdrawal.
	/// </summary>
	private SC_CMD_QUERY_BANK_WITHDRAW mQueryWithdrawCache;

	[SerializeField]
	private GameObject mHistoryItemTemplate;

	[SerializeField]
	private GameObject mHistoryItemContent;

	[SerializeField]
	private Button mHistoryRefreshBtn;

	[SerializeField]
	private Button mBonusClose;

	[SerializeField]
	private GameObject mBonusItemTemplate;

	[SerializeField]
	private GameObject mBonusItemContent;

	/// <summary>
	/// Set by OpenBankPage; in this class it is only written to log output.
	/// </summary>
	private bool m_bIsFromGameIn;

	/// <summary>
	/// Passed unchanged, together with tbcode, to every QueryBank call; OpenBankPage overwrites
	/// both.
	/// </summary>
	private bool isLobby = true;

	private string tbcode = string.Empty;

	private string mDepositValueCache = string.Empty;

	private string mWithdrawValueCache = string.Empty;

	/// <summary>
	/// Minimum seconds between two accepted clicks of the same rate-limited button, compared in
	/// CheckTimeIntervals.
	/// </summary>
	private long m_LIntervalsTime = 60L;

	/// <summary>
	/// Bank list from the name-length reply. It supplies the dropdown entries and, looked up by
	/// name, the exact account-number length that onBankSubmitOnclick requires.
	/// </summary>
	private bankNameLengthInfo[] _bankNameAndLengthInfo;

	/// <summary>
	/// On failure it calls PageManager.bas with PageManager.sn and shows the server's errmsg. On
	/// success the form for adding a bank account is shown only when isShowInsertBank is set, and
	/// the bank name and length list is then requested to fill its dropdown. A successful reply
	/// without that flag changes nothing here.
	/// </summary>
	private void OnQueryBank_Cmd(SC_CMD_QUERY_BANK bank_obj)
	{
		if (!bank_obj.body.result)
		{
			PageManager.bas(PageManager.sn);
			GameManager.ShowMessage(bank_obj.body.errmsg, GameManager.MessageType.enType_Box, string.Empty);
		}
		else if (bank_obj.body.isShowInsertBank)
		{
			mInsertBankPage.gameObject.SetActive(value: true);
			Singleton<LobbyManager>.GetInstance().QueryBankNameLength();
		}
	}

	/// <summary>
	/// Handler for event 20. PageManager.bas(PageManager.sn) runs for every reply, then only the
	/// first non-null field is handled, in the order bonus, deposit, withdraw, history, bank,
	/// bankNameLength.
	/// </summary>
	private void handQueryBankEvent(int eventType, object param)
	{
		PageManager.bas(PageManager.sn);
		BankNameLengthEvent data = (BankNameLengthEvent)param;
		Debug.LogError("handQueryBankEvent" + (data.bonus != null) + ":" + (data.deposit != null) + ":" + (data.withdraw != null) + ":" + (data.history != null) + ":" + (data.bank != null));
		if (data.bonus != null)
		{
			onQueryBankBonus(data.bonus);
		}
		else if (data.deposit != null)
		{
			onQueryBankDeposit(data.deposit);
		}
		else if (data.withdraw != null)
		{
			onWithdrawQuery(data.withdraw);
		}
		else if (data.history != null)
		{
			onHistoryQuery(data.history);
		}
		else if (data.bank != null)
		{
			OnQueryBank_Cmd(data.bank);
		}
		else if (data.bankNameLength != null)
		{
			onQueryBankName_Cmd(data.bankNameLength);
		}
	}

	/// <summary>
	/// Handler for event 21, the results of add-account, deposit and withdraw submissions. A
	/// failure shows the server errmsg through GameManager and leaves the success text blank, so no
	/// second box opens.
	/// </summary>
	private void handInsertBankEvent(int eventType, object param)
	{
		PageManager.bas(PageManager.sn);
		BankDepositEvent data = (BankDepositEvent)param;
		// Holds the success text; it stays empty on failure or when no field is set, which skips
		// the message box below.
		string empty = string.Empty;
		UnityEngine.Debug.LogError("insertBack:" + data.insertBank + ":" + data.deposit + ":" + data.withdraw);
		bool flag = false;
		if (data.insertBank != null)
		{
			UnityEngine.Debug.LogError("inserBansk:" + data.insertBank.body.result);
			if (data.insertBank.body.result)
			{
				flag = true;
				empty = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_INSERT_BANK_OK);
			}
			else
			{
				empty = string.Empty;
				GameManager.ShowMessage(data.insertBank.body.errmsg, GameManager.MessageType.enType_Box, string.Empty);
			}
		}
		else if (data.deposit != null)
		{
			if (data.deposit.body.result)
			{
				empty = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_DOING_DEPOSIT_OK);
				// Reselects the same tab the history refresh button uses, so its highlight and
				// data reload after a deposit is accepted.
				OnBankTabClickBack(mBankTapArray[2].gameObject, null);
			}
			else
			{
				empty = string.Empty;
				GameManager.ShowMessage(data.deposit.body.errmsg, GameManager.MessageType.enType_Box, string.Empty);
			}
		}
		else if (data.withdraw != null)
		{
			if (data.withdraw.body.result)
			{
				empty = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_DOING_WITHDRAW_OK);
				OnBankTabClickBack(mBankTapArray[2].gameObject, null);
			}
			else
			{
				empty = string.Empty;
				GameManager.ShowMessage(data.withdraw.body.errmsg, GameManager.MessageType.enType_Box, string.Empty);
			}
		}
		if (!string.IsNullOrEmpty(empty))
		{
			GameObject gameObject = PageManager.bax(PageManager.zt(), false);
			if (gameObject != null)
			{
				UIMessageBoxPage component = gameObject.GetComponent<UIMessageBoxPage>();
				if (component != null)
				{
					// Only a successful add-account uses onInsertBankCB, which also closes the
					// form and queries again; other successes just close the box.
					if (flag)
					{
						component.ShowMessage(MessageBoxType.enMessageBoxType_OK, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), empty, onInsertBankCB);
					}
					else
					{
						component.ShowMessage(MessageBoxType.enMessageBoxType_OK, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), empty, onErrorMsgCB);
					}
				}
			}
		}
	}

	/// <summary>
	/// Hides the form and sends the initial QueryBank(1, ...) again, so OnQueryBank_Cmd decides
	/// anew whether the form is needed.
	/// </summary>
	private void onInsertBankCB(MessageBoxResult boxbt)
	{
		UnityEngine.Debug.LogError("inserBanskcallBack:");
		mInsertBankPage.gameObject.SetActive(value: false);
		PageManager.bas(PageManager.zt());
		Singleton<LobbyManager>.GetInstance().QueryBank(1, isLobby, tbcode);
	}

	private static void onInfoCallBack(MessageBoxResult boxbt)
	{
		PageManager.bas(PageManager.zt());
	}

	/// <summary>
	/// Destroys spawned rows from last child to first. Unity's Destroy is deferred to the end of
	/// the frame, so childCount does not change during the loop.
	/// </summary>
	private void clearBonusContent()
	{
		for (int num = mBonusItemContent.transform.childCount - 1; num >= 0; num--)
		{
			UnityEngine.Object.Destroy(mBonusItemContent.transform.GetChild(num).gameObject);
		}
	}

	private void ShowUIBankNoticePage(string bodyStr)
	{
		string localValue = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE);
		GameObject gameObject = PageManager.bax(PageManager.zt(), false);
		if (gameObject != null)
		{
			UIMessageBoxPage component = gameObject.GetComponent<UIMessageBoxPage>();
			if (component != null)
			{
				component.ShowMessage(MessageBoxType.enMessageBoxType_OK, localValue, bodyStr, onErrorMsgCB);
			}
		}
	}

	private void onErrorMsgCB(MessageBoxResult boxbt)
	{
		PageManager.bas(PageManager.zt());
	}

	/// <summary>
	/// Caches the reply for the later balance check, then makes the withdraw page the only visible
	/// one of the three content pages.
	/// </summary>
	private void onWithdrawQuery(SC_CMD_QUERY_BANK_WITHDRAW withdrawQuery_obj)
	{
		clearWithdrawPage();
		mQueryWithdrawCache = withdrawQuery_obj;
		mWithdrawBankName.text = withdrawQuery_obj.body.bank.bankName;
		mWithdrawAccountNumber.text = withdrawQuery_obj.body.bank.accNumber;
		mWithdrawAccountName.text = withdrawQuery_obj.body.bank.accName;
		mWithdrawBalance.text = CoinFormat.Grouped(withdrawQuery_obj.body.balance);
		mWithdrawPassword.text = string.Empty;
		mWithdrawAmount.text = string.Empty;
		mWithdrawPage.gameObject.SetActive(value: true);
		mDepositPage.gameObject.SetActive(value: false);
		mHistoryPage.gameObject.SetActive(value: false);
	}

	/// <summary>
	/// Removes commas and spaces at the ends, so "1,250,000" parses to 1250000. Text that fails to
	/// parse, including values outside the long range, gives -1. A typed "-5" parses to -5, so
	/// callers reject any negative result the same way.
	/// </summary>
	private long GetInputMoney(string input)
	{
		string text = input.Trim().Replace(",", string.Empty);
		long result = -1L;
		if (long.TryParse(text, out result))
		{
			return result;
		}
		return result;
	}

	/// <summary>
	/// Returns yyyy-MM-dd only when DateTime.TryParse accepts the input and the text contains a
	/// d/m/yyyy-shaped part; otherwise null. The regex is not anchored, and the parse uses the
	/// current culture, so "3/7/2021" gives "2021-03-07" under a month-first culture.
	/// </summary>
	public string FormatBirthday(string input)
	{
		if (DateTime.TryParse(input, out DateTime result))
		{
			string pattern = "(\\d{1,2})/(\\d{1,2})/(\\d{4})";
			Regex regex = new Regex(pattern);
			if (regex.IsMatch(input))
			{
				return result.ToString("yyyy-MM-dd");
			}
			return null;
		}
		return null;
	}

	/// <summary>
	/// Opens the bonus popup with its old rows removed; new rows come only from onQueryBankBonus.
	/// </summary>
	private void onDepositBonusBtnOnClick()
	{
		mDepositBonusPage.gameObject.SetActive(value: true);
		clearBonusContent();
	}

	private void onDepositBonusCloseOnClick()
	{
		mDepositBonusPage.gameObject.SetActive(value: false);
	}

	/// <summary>
	/// Exact length on the text as given; "12345678" against a required 10 fails.
	/// </summary>
	private bool bankAccNumberLengthValidation(string input, int len)
	{
		if (input.Length == len)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Anchored, with one or more ASCII digits, so an empty string or any space fails.
	/// </summary>
	private bool IsAllNumber(string str)
	{
		string pattern = "^[0-9]+$";
		Regex regex = new Regex(pattern);
		return regex.IsMatch(str);
	}

	/// <summary>
	/// DateTime.Parse reads obj.body.date with the current culture and throws on text it cannot
	/// read, after the fields above it have been filled.
	/// </summary>
	private void onQueryBankDeposit(SC_CMD_QUERY_BANK_DEPOSIT obj)
	{
		clearDepositPage();
		mDepositYourBankName.text = obj.body.yourBank.bankName;
		mDepositYourAccountNumber.text = obj.body.yourBank.accNumber;
		mDepositYourAccountName.text = obj.body.yourBank.accName;
		mDepositTransToBankName.text = obj.body.transToBan.bankName;
		mDepositTransToAccountNumber.text = obj.body.transToBan.accNumber;
		mDepositTransToAccountName.text = obj.body.transToBan.accName;
		mDepositDate.setDate(DateTime.Parse(obj.body.date));
		mDepositAmount.text = obj.body.depositAmount.ToString();
		mWithdrawPage.gameObject.SetActive(value: false);
		mDepositPage.gameObject.SetActive(value: true);
		mHistoryPage.gameObject.SetActive(value: false);
	}

	/// <summary>
	/// Leaves through PageManager.bas(PageManager.bau()) and then asks LobbyManager for a balance
	/// check.
	/// </summary>
	private void OnClickback()
	{
		UnityEngine.Debug.Log("关闭银行");
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		PageManager.bas(PageManager.bau());
		Singleton<LobbyManager>.GetInstance().SendCheckBalance();
	}

	/// <summary>
	/// onValidateInput hook registered in Start. Returning '\0' makes the InputField drop the typed
	/// character, so only ASCII letters and spaces get in: typing "Ann 2" leaves "Ann ".
	/// </summary>
	private char InputAccountName(string input, int charIndex, char addedChar)
	{
		if (('a' <= addedChar && addedChar <= 'z') || ('A' <= addedChar && addedChar <= 'Z') || addedChar == ' ')
		{
			return addedChar;
		}
		return '\0';
	}

	/// <summary>
	/// mInputNumPage is shared by deposit and withdraw. Its onInputOk is reassigned on each open,
	/// so the last opener decides which Text receives the number.
	/// </summary>
	private void onDepositAmountPopInput()
	{
		mInputNumPage.onInputOk = onDepositAmountInputCB;
		mInputNumPage.Reset();
		mInputNumPage.gameObject.SetActive(value: true);
	}

	/// <summary>
	/// Resets the date picker to today rather than leaving the previous date.
	/// </summary>
	private void clearDepositPage()
	{
		mDepositYourBankName.text = string.Empty;
		mDepositYourAccountNumber.text = string.Empty;
		mDepositYourAccountName.text = string.Empty;
		mDepositTransToBankName.text = string.Empty;
		mDepositTransToAccountNumber.text = string.Empty;
		mDepositTransToAccountName.text = string.Empty;
		mDepositDate.setDate(DateTime.Today);
		mDepositAmount.text = string.Empty;
	}

	/// <summary>
	/// The rate limit runs first and stores its timestamp when it passes, so a click that then
	/// fails validation still starts the one-minute wait.
	/// </summary>
	private void onDepositSubmitOnclick()
	{
		if (!CheckTimeIntervals("TIME_CLICL_DEPOSIT"))
		{
			return;
		}
		string newValue = null;
		if (!checkStringNotNull(mDepositAmount.text))
		{
			newValue = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_DEPOSIT_DEPOSITAMOUNT) + Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_CHECK_STRING_NOT_NULL);
		}
		else if (GetInputMoney(mDepositAmount.text) < 0)
		{
			newValue = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_DEPOSIT_DEPOSITAMOUNT) + Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_CHECK_STRING_MUST_NUMBER);
		}
		if (newValue == null)
		{
			// The date is sent as yyyy-MM-dd in the invariant culture, so the device's culture
			// does not change its format.
			Singleton<LobbyManager>.GetInstance().SendBankDeposit(GetInputMoney(mDepositAmount.text), mDepositDate.getDate().ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
			return;
		}
		GameObject gameObject = PageManager.bax(PageManager.zx(), false);
		if (gameObject != null)
		{
			UITipsPage component = gameObject.GetComponent<UITipsPage>();
			if (component != null)
			{
				component.SetContent(newValue, 1f);
			}
		}
	}

	private void clearWithdrawPage()
	{
		mWithdrawBankName.text = string.Empty;
		mWithdrawAccountNumber.text = string.Empty;
		mWithdrawAccountName.text = string.Empty;
		mWithdrawBalance.text = string.Empty;
		mWithdrawPassword.text = string.Empty;
		mWithdrawAmount.text = string.Empty;
	}

	/// <summary>
	/// Rebuilds the history list from scratch. Each template copy must have children named time,
	/// depositWithdraw, amount and status with a Text, then the history page becomes the only one
	/// visible.
	/// </summary>
	private void onHistoryQuery(SC_CMD_QUERY_BANK_STATUS obj)
	{
		clearHistoryContent();
		GameObject gameObject = null;
		for (int i = 0; i < obj.body.trans.Length; i++)
		{
			gameObject = UnityEngine.Object.Instantiate(mHistoryItemTemplate);
			gameObject.SetActive(value: true);
			// SetParent keeps the world transform by default, so scale and local position are
			// reset afterwards to sit cleanly inside the content layout.
			gameObject.transform.SetParent(mHistoryItemContent.transform);
			gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			gameObject.transform.localPosition = Vector3.zero;
			gameObject.transform.Find("time").GetComponent<Text>().text = obj.body.trans[i].time;
			gameObject.transform.Find("depositWithdraw").GetComponent<Text>().text = obj.body.trans[i].ket;
			gameObject.transform.Find("amount").GetComponent<Text>().text = obj.body.trans[i].nominal;
			gameObject.transform.Find("status").GetComponent<Text>().text = obj.body.trans[i].status;
		}
		mWithdrawPage.gameObject.SetActive(value: false);
		mDepositPage.gameObject.SetActive(value: false);
		mHistoryPage.gameObject.SetActive(value: true);
	}

	/// <summary>
	/// The tab's GameObject name must parse as an integer, and every sibling needs children named
	/// Image and Text. All siblings are set to the unselected look (Image hidden, black text)
	/// before the clicked tab is highlighted.
	/// </summary>
	private void OnBankTabClickBack(GameObject go, PointerEventData eventData)
	{
		UnityEngine.Debug.Log("银行切页");
		int num = int.Parse(go.name);
		Transform parent = go.transform.parent;
		for (int i = 0; i < parent.childCount; i++)
		{
			GameObject gameObject = parent.GetChild(i).Find("Image").gameObject;
			if (gameObject != null)
			{
				gameObject.SetActive(value: false);
			}
			GameObject gameObject2 = parent.GetChild(i).Find("Text").gameObject;
			if (gameObject2 != null)
			{
				Text component = gameObject2.GetComponent<Text>();
				if (component != null)
				{
					component.color = Color.black;
				}
			}
		}
		GameObject gameObject3 = go.transform.Find("Image").gameObject;
		if (gameObject3 != null)
		{
			gameObject3.SetActive(value: true);
		}
		GameObject gameObject4 = go.transform.Find("Text").gameObject;
		if (gameObject4 != null)
		{
			Text component2 = gameObject4.GetComponent<Text>();
			if (component2 != null)
			{
				component2.color = Color.white;
			}
		}
		// The request type is one more than the tab name; a tab named "2" sends QueryBank(3, ...).
		// Type 1 is used by Start and onInsertBankCB.
		Singleton<LobbyManager>.GetInstance().QueryBank(1 + num, isLobby, tbcode);
	}

	/// <summary>
	/// Fills the bonus rows from children named date, amount and bonus. Unlike history, it does not
	/// switch which content page is visible.
	/// </summary>
	private void onQueryBankBonus(SC_CMD_QUERY_BANK_BONUS obj)
	{
		clearBonusContent();
		GameObject gameObject = null;
		for (int i = 0; i < obj.body.bonus.Length; i++)
		{
			gameObject = UnityEngine.Object.Instantiate(mBonusItemTemplate);
			gameObject.SetActive(value: true);
			gameObject.transform.SetParent(mBonusItemContent.transform);
			gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			gameObject.transform.localPosition = Vector3.zero;
			gameObject.transform.Find("date").GetComponent<Text>().text = obj.body.bonus[i].time;
			gameObject.transform.Find("amount").GetComponent<Text>().text = obj.body.bonus[i].amount.ToString();
			gameObject.transform.Find("bonus").GetComponent<Text>().text = obj.body.bonus[i].bonus.ToString();
		}
	}

	/// <summary>
	/// The grouped text is turned back into a number by GetInputMoney when submitting.
	/// </summary>
	private void onWithdrawAmountInputCB(long inputAmount)
	{
		mWithdrawAmount.text = CoinFormat.Grouped(inputAmount);
	}

	private void onWithdrawPopUpOnclick()
	{
		mInputNumPage.onInputOk = onWithdrawAmountInputCB;
		mInputNumPage.Reset();
		mInputNumPage.gameObject.SetActive(value: true);
	}

	/// <summary>
	/// Same order as deposit: rate limit, empty check, number check. It adds a balance check
	/// against the cached withdraw query.
	/// </summary>
	private void onWithdrawOnclick()
	{
		if (!CheckTimeIntervals("TIME_CLICL_WITHDRAW"))
		{
			return;
		}
		string newValue = null;
		if (!checkStringNotNull(mWithdrawAmount.text))
		{
			newValue = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_WITHDRAW_WITHDRAWAMOUNT) + Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_CHECK_STRING_NOT_NULL);
		}
		else if (GetInputMoney(mWithdrawAmount.text) < 0)
		{
			newValue = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_WITHDRAW_WITHDRAWAMOUNT) + Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_CHECK_STRING_MUST_NUMBER);
		}
		if (newValue == null)
		{
			long inputMoney = GetInputMoney(mWithdrawAmount.text);
			// Strictly greater is refused, so with a balance of 5000 an amount of 5000 is sent and
			// 5001 shows the "amount > balance" tip.
			if (inputMoney > mQueryWithdrawCache.body.balance)
			{
				newValue = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_WITHDRAW_WITHDRAWAMOUNT) + " > " + Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_WITHDRAW_BALANCE);
			}
			else
			{
				Singleton<LobbyManager>.GetInstance().SendBankWithdraw(inputMoney);
			}
		}
		if (newValue != null)
		{
			GameObject gameObject = PageManager.bax(PageManager.zx(), false);
			if (gameObject != null)
			{
				UITipsPage component = gameObject.GetComponent<UITipsPage>();
				if (component != null)
				{
					component.SetContent(newValue, 1f);
				}
			}
		}
	}

	private void onDepositAmountInputCB(long inputAmount)
	{
		mDepositAmount.text = CoinFormat.Grouped(inputAmount);
	}

	/// <summary>
	/// False for null or for text made only of whitespace.
	/// </summary>
	private bool checkStringNotNull(string input)
	{
		if (input == null)
		{
			return false;
		}
		if (input.Trim().Length < 1)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Checks in this order: name present, name letters and spaces only, number present, number
	/// digits only, then the bank-specific length. The first failure sets the tip text.
	/// </summary>
	private void onBankSubmitOnclick()
	{
		UnityEngine.Debug.Log("aaab1");
		string newValue = null;
		if (!checkStringNotNull(mInsertAccountName.text))
		{
			newValue = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_NEW_ACCOUNT_NAME) + " " + Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_CHECK_STRING_NOT_NULL);
			UnityEngine.Debug.Log("aaab");
		}
		else if (!CheckAllLetter(mInsertAccountName.text))
		{
			newValue = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_NEW_ACCOUNT_NUMBER) + " " + Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_CHECK_STRING_MUST_CHARACTER);
			UnityEngine.Debug.Log("aaab2");
		}
		else if (!checkStringNotNull(mInsertAccountNumber.text))
		{
			newValue = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_NEW_ACCOUNT_NUMBER) + " " + Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_CHECK_STRING_NOT_NULL);
			UnityEngine.Debug.Log("aaab2");
		}
		else if (!IsAllNumber(mInsertAccountNumber.text))
		{
			newValue = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_NEW_ACCOUNT_NUMBER) + " " + Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_CHECK_STRING_MUST_NUMBER);
			UnityEngine.Debug.Log("aaa3b");
		}
		else
		{
			// Returns with no tip when no bank is selected or the selected text is not in the
			// loaded list.
			string text = mInsertBankName.mCurText.text;
			if (string.IsNullOrEmpty(text))
			{
				return;
			}
			int num = -1;
			for (int i = 0; i < _bankNameAndLengthInfo.Length; i++)
			{
				// CompareTo is a culture-sensitive comparison, and the first matching entry wins.
				if (_bankNameAndLengthInfo[i].bankName.CompareTo(text) == 0)
				{
					num = i;
					break;
				}
			}
			if (num == -1)
			{
				return;
			}
			int accNumberLength = _bankNameAndLengthInfo[num].accNumberLength;
			UnityEngine.Debug.Log("BankLength:" + accNumberLength + ":" + _bankNameAndLengthInfo[num].bankName + ":" + mInsertAccountNumber.text + ":" + bankAccNumberLengthValidation(mInsertAccountNumber.text, accNumberLength));
			// For a bank that needs 10 digits and a 9-digit entry, the localized template gets
			// {BANKNAME} and {LENGTH} replaced with the bank name and 10.
			if (!bankAccNumberLengthValidation(mInsertAccountNumber.text, accNumberLength))
			{
				newValue = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BANK_INSERT_BANK_ACCNUMBER_LENGTH);
				newValue = newValue.Replace("{BANKNAME}", text);
				newValue = newValue.Replace("{LENGTH}", accNumberLength.ToString());
			}
		}
		if (newValue == null)
		{
			bankInfo bankInfo = new bankInfo();
			bankInfo.bankName = mInsertBankName.mCurText.text;
			// IsAllNumber already rules out spaces, so the trimmed value sent matches the value
			// whose length was checked.
			bankInfo.accNumber = mInsertAccountNumber.text.Trim();
			bankInfo.accName = mInsertAccountName.text;
			Singleton<LobbyManager>.GetInstance().SendInsertBank(bankInfo);
			return;
		}
		GameObject gameObject = PageManager.bax(PageManager.zx(), false);
		if (gameObject != null)
		{
			UITipsPage component = gameObject.GetComponent<UITipsPage>();
			if (component != null)
			{
				component.SetContent(newValue, 1f);
			}
		}
	}

	private void clearHistoryContent()
	{
		for (int num = mHistoryItemContent.transform.childCount - 1; num >= 0; num--)
		{
			UnityEngine.Object.Destroy(mHistoryItemContent.transform.GetChild(num).gameObject);
		}
	}

	/// <summary>
	/// A failed reply or a missing list calls PageManager.bas(PageManager.bau()) and shows a
	/// message. Otherwise the list is stored, and the dropdown is rebuilt with entries that have
	/// empty names skipped. Submit looks banks up by name, not by dropdown index, so skipped
	/// entries don't shift the match.
	/// </summary>
	private void onQueryBankName_Cmd(SC_CMD_QUERY_BANK_NAME_LENGTH bank_obj)
	{
		if (!bank_obj.body.result)
		{
			PageManager.bas(PageManager.bau());
			GameManager.ShowMessage(bank_obj.body.errmsg, GameManager.MessageType.enType_Box, string.Empty);
			return;
		}
		PageManager.bas(PageManager.sn);
		if (bank_obj.body.bank == null)
		{
			PageManager.bas(PageManager.bau());
			GameManager.ShowMessage("Something Error", GameManager.MessageType.enType_Box, string.Empty);
			return;
		}
		_bankNameAndLengthInfo = bank_obj.body.bank;
		mInsertBankName.ClearAllList();
		for (int i = 0; i < _bankNameAndLengthInfo.Length; i++)
		{
			if (!string.IsNullOrEmpty(_bankNameAndLengthInfo[i].bankName))
			{
				mInsertBankName.AddValueList(_bankNameAndLengthInfo[i].bankName);
			}
		}
	}

	/// <summary>
	/// Stores, per button tag, whole seconds since 1970 of local time as a PlayerPrefs string, so
	/// the limit survives restarts; the default "0" lets the first click pass. Elapsed time must be
	/// strictly greater than the limit: with 1000 stored, 1061 passes and stores 1061, while 1060
	/// is refused. long.Parse throws if the stored text is not a number.
	/// </summary>
	private bool CheckTimeIntervals(string ButtonTag)
	{
		long num = long.Parse(PlayerPrefs.GetString(ButtonTag, "0"));
		DateTime d = new DateTime(1970, 1, 1, 0, 0, 0, 0, DateTime.Now.Kind).AddSeconds(num);
		if (Convert.ToInt64((DateTime.Now - d).TotalSeconds) > m_LIntervalsTime)
		{
			DateTime d2 = new DateTime(1970, 1, 1, 0, 0, 0, 0, DateTime.Now.Kind);
			long value = Convert.ToInt64((DateTime.Now - d2).TotalSeconds);
			PlayerPrefs.SetString(ButtonTag, value.ToString());
			return true;
		}
		string bodyStr = "The interval between two clicks of the button is one minute.";
		GameObject gameObject = PageManager.bax(PageManager.zt(), false);
		if (gameObject)
		{
			gameObject.GetComponent<UIMessageBoxPage>().ShowMessage(MessageBoxType.enMessageBoxType_OK, "Please wait", bodyStr, onInfoCallBack);
		}
		return false;
	}

	/// <summary>
	/// Undoes the validator added in Start and the two subscriptions made in OpenBankPage; the
	/// event ids must match those.
	/// </summary>
	private void OnDestroy()
	{
		mInsertAccountName.onValidateInput -= InputAccountName;
		mBackButton = null;
		mBankTapArray = null;
		Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(20, handQueryBankEvent);
		Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(21, handInsertBankEvent);
	}

	/// <summary>
	/// Listeners added here are removed in OnDisable, so disabling and enabling again does not
	/// stack duplicate handlers. The loop only logs the parent chain.
	/// </summary>
	private void OnEnable()
	{
		UnityEngine.Debug.Log("<color=#00ff00> bank enable </color> " + m_bIsFromGameIn);
		for (Transform transform = base.transform.parent; transform != null; transform = transform.parent)
		{
			UnityEngine.Debug.LogError("parent:" + transform.name);
		}
		mBackButton.onClick.AddListener(OnClickback);
		UnityEngine.Debug.LogError("addClick");
		for (int i = 0; i < mBankTapArray.Length; i++)
		{
			EventTriggerListener.GetOrCreate(mBankTapArray[i].gameObject).onClick += OnBankTabClickBack;
		}
	}

	/// <summary>
	/// Runs once. The deposit and withdraw amount Texts must each sit under a Button, which opens
	/// the number input.
	/// </summary>
	private void Start()
	{
		mHistoryRefreshBtn.onClick.AddListener(onHistoryRefBtnOnClick);
		mDepositAmount.transform.parent.GetComponent<Button>().onClick.AddListener(onDepositAmountPopInput);
		mWithdrawAmount.transform.parent.GetComponent<Button>().onClick.AddListener(onWithdrawPopUpOnclick);
		mDepositSubmit.onClick.AddListener(onDepositSubmitOnclick);
		mInsertBankSubmit.onClick.AddListener(onBankSubmitOnclick);
		mWithdrawSubmit.onClick.AddListener(onWithdrawOnclick);
		Singleton<LobbyManager>.GetInstance().QueryBank(1, isLobby, tbcode);
		mInputNumPage.Init();
		mInsertAccountName.onValidateInput += InputAccountName;
	}

	private void OnDisable()
	{
		UnityEngine.Debug.LogError("removeClick");
		mBackButton.onClick.RemoveListener(OnClickback);
		for (int i = 0; i < mBankTapArray.Length; i++)
		{
			EventTriggerListener.GetOrCreate(mBankTapArray[i].gameObject).onClick -= OnBankTabClickBack;
		}
	}

	/// <summary>
	/// When opened from a game, tab buttons 1 and 2, the tab bar image and the withdraw submit
	/// button are hidden. Any server reply for events 20 and 21 reaches this page only after the
	/// subscriptions here.
	/// </summary>
	public void OpenBankPage(bool isFromGameIn, bool isLobby = true, string tbcode = "")
	{
		m_bIsFromGameIn = isFromGameIn;
		UnityEngine.Debug.Log("<color=#00ff00> bank Open </color>" + m_bIsFromGameIn);
		this.isLobby = isLobby;
		this.tbcode = tbcode;
		if (isFromGameIn)
		{
			mBankTapArray[1].gameObject.SetActive(value: false);
			mBankTapArray[2].gameObject.SetActive(value: false);
			mBankTapArray[1].transform.parent.GetComponent<Image>().enabled = false;
			mWithdrawSubmit.gameObject.SetActive(value: false);
		}
		Singleton<GlobalEventNotify>.GetInstance().Subscribe(20, handQueryBankEvent);
		Singleton<GlobalEventNotify>.GetInstance().Subscribe(21, handInsertBankEvent);
	}

	/// <summary>
	/// Goes through the tab click path, so the highlight and the request stay the same as a real
	/// click on tab 2.
	/// </summary>
	private void onHistoryRefBtnOnClick()
	{
		OnBankTabClickBack(mBankTapArray[2].gameObject, null);
	}

	private void Update()
	{
	}

	/// <summary>
	/// Allows letters and whitespace in any order, including doubled spaces; "Ann Lee" passes and
	/// "O'Neil" fails. It also matches an empty string, which the empty check earlier rejects
	/// first.
	/// </summary>
	private bool CheckAllLetter(string input)
	{
		string pattern = "^[a-zA-Z]*(\\s[a-zA-Z]*)*$";
		Regex regex = new Regex(pattern);
		return regex.IsMatch(input);
	}
}
