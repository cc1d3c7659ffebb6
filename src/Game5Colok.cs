/*
 * Runs a betting panel made of row objects, each carrying a Game5ColokItem. One row is active at a
 * time, tracked by ItemId, and the host's overridden callbacks send number, bet-type and amount
 * input to that row. InitGameDate stores the room's limits and odds and passes the multiplier and
 * discount to every row. After each number entry, the row's odds are looked up from the room and
 * the combined totals are refreshed. SendMsgBuyOld validates the rows into bets and asks for
 * confirmation, and Send_Bet serializes the bets to JSON and hands them to PageManager.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using LotteryProto;
using UnityEngine;
using UnityEngine.UI;
using ClientProto;

public class Game5Colok : GameIDManager
{
	[SerializeField]
	private GameObject[] objItem;

	[SerializeField]
	private Button mask;

	[SerializeField]
	private GameObject contentAll;

	[SerializeField]
	private Text txtMultiple;

	[SerializeField]
	private Transform objAllMoney;

	private int minCoin;

	private int maxCoin;

	private oneRoom curRoomList = new oneRoom();

	private List<oneBet> bets = new List<oneBet>();

	private List<int> illegalItem = new List<int>();

	/// <summary>
	/// Index of the active row; it starts at 0, so the first row receives input before any row is
	/// selected.
	/// </summary>
	private int ItemId;

	/// <summary>
	/// Switching rows closes the previous row's input first; for example, going from row 2 to row 7
	/// calls SetOpenFalse on row 2, sets ItemId to 7, and, when the "Screen" pref is 1, starts the
	/// delayed scroll.
	/// </summary>
	public override void SelectItem(int oldStatus)
	{
		if (oldStatus >= 6 && PlayerPrefs.GetInt("Screen") == 1)
		{
			StartCoroutine("InsSrollBar");
		}
		if (ItemId != oldStatus)
		{
			objItem[ItemId].GetComponent<Game5ColokItem>().SetOpenFalse();
			ItemId = oldStatus;
		}
		UnityEngine.Debug.Log("当前点击的item为" + oldStatus);
	}

	public override void InitGameDate(oneRoom _oneRoom)
	{
		// Odds lookups in CheangeDetailsColorNum read from this room, so it must be loaded before a type
		// is chosen.
		curRoomList = _oneRoom;
		txtMultiple.text = "(x" + _oneRoom.multiple + ")";
		minCoin = _oneRoom.minBet;
		maxCoin = _oneRoom.maxBet;
		for (int i = 0; i < objItem.Length; i++)
		{
			objItem[i].GetComponent<Game5ColokItem>().AddMulitple(_oneRoom.multiple);
			objItem[i].GetComponent<Game5ColokItem>().SetDiscounntInfo(curRoomList.disc);
		}
	}

	public override void BetMask(int i)
	{
		objItem[ItemId].GetComponent<Game5ColokItem>().SetLuckNum(i);
	}

	private void OnEnable()
	{
		// Added here and removed in OnDisable, so re-enabling the panel does not stack duplicate
		// ResetInput handlers.
		mask.onClick.AddListener(ResetInput);
	}

	public override void ResetInput()
	{
		UIGame40Root.GetInstance().hjp();
		objItem[ItemId].GetComponent<Game5ColokItem>().SetOpenFalse();
	}

	private void Start()
	{
		InitItems();
	}

	/// <summary>
	/// Gives each row its own index and blanks all three total fields until a valid row exists.
	/// </summary>
	private void InitItems()
	{
		for (int i = 0; i < objItem.Length; i++)
		{
			objItem[i].GetComponent<Game5ColokItem>().SetUp(i);
		}
		objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
		objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
		objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
	}

	/// <summary>
	/// Only rows with both a positive cost and a bet type are counted, so half-filled rows are
	/// ignored; for example, rows of 100 with type 2 and 50 with type 0 give a total of 100.
	/// </summary>
	private void updateAllMoneyDown()
	{
		int num = 0;
		long num2 = 0L;
		long num3 = 0L;
		for (int i = 0; i < objItem.Length; i++)
		{
			if (objItem[i].GetComponent<Game5ColokItem>().GetCurBetdCost() > 0 && objItem[i].GetComponent<Game5ColokItem>().GetCountType() > 0)
			{
				num += objItem[i].GetComponent<Game5ColokItem>().GetCurBetdCost();
				num2 += objItem[i].GetComponent<Game5ColokItem>().GetDiscountCost();
				num3 += objItem[i].GetComponent<Game5ColokItem>().GetSubtotalCost();
			}
		}
		// A zero sum blanks all three fields and returns, so discount and subtotal are never shown
		// without a count.
		if (num > 0)
		{
			objAllMoney.Find("TextNum").GetComponent<Text>().text = CoinFormat.Grouped(num);
		}
		else
		{
			objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
			objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
			objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
			return;
		}
		objAllMoney.Find("TextDis").GetComponent<Text>().text = CoinFormat.Grouped(num2);
		objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = CoinFormat.Grouped(num3);
	}

	public override void HideMask()
	{
		objItem[ItemId].GetComponent<Game5ColokItem>().StopLuckNum();
	}

	public override void ChangeOportunity(bool red)
	{
	}

	/// <summary>
	/// Resets every row and blanks the totals, leaving the panel as it was after InitItems.
	/// </summary>
	public override void BackOld()
	{
		for (int i = 0; i < objItem.Length; i++)
		{
			objItem[i].GetComponent<Game5ColokItem>().ReSetThisClass();
		}
		objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
		objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
		objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
	}

	/// <summary>
	/// A row is checked if it has either a cost or a type; a cost with no type, or a cost outside
	/// the inclusive range minCoin to maxCoin, shows a message for that row and stops without
	/// confirming. For example, with limits 10 and 500, a row of 600 in row 3 halts here. Only
	/// indices 0 to 9 are scanned.
	/// </summary>
	public override void SendMsgBuyOld()
	{
		bets.Clear();
		for (int i = 0; i < 10; i++)
		{
			if (objItem[i].GetComponent<Game5ColokItem>().GetCurBetdCost() > 0 || objItem[i].GetComponent<Game5ColokItem>().GetCountType() > 0)
			{
				if (objItem[i].GetComponent<Game5ColokItem>().GetCountType() <= 0)
				{
					string msg = "Line " + (i + 1) + " has the wrong type";
					UIGame40Root.GetInstance().hko(msg);
					return;
				}
				if (objItem[i].GetComponent<Game5ColokItem>().GetCurBetdCost() >= minCoin && objItem[i].GetComponent<Game5ColokItem>().GetCurBetdCost() <= maxCoin)
				{
					bets.Add(objItem[i].GetComponent<Game5ColokItem>().GetThisClass());
				}
				else
				{
					string msg2 = "The bet Number must be >= " + minCoin + " and <= " + maxCoin + "in row" + (i + 1);
					UIGame40Root.GetInstance().hko(msg2);
					return;
				}
			}
		}
		GameObject gameObject = PageManager.bax(PageManager.zt(), false);
		// An empty list means no row had any input, so an information box is shown instead of the
		// confirmation.
		if (bets.Count != 0)
		{
			UnityEngine.Debug.Log("没有不合法的 押注");
			if (gameObject != null)
			{
				UIMessageBoxPage component = gameObject.GetComponent<UIMessageBoxPage>();
				if (component != null)
				{
					component.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, "Confirm", UIGame40Root.GetInstance().sendText, Send_Bet);
				}
			}
		}
		else
		{
			string text = ",";
			if (gameObject != null)
			{
				UIMessageBoxPage component2 = gameObject.GetComponent<UIMessageBoxPage>();
				if (component2 != null)
				{
					component2.ShowMessage(MessageBoxType.enMessageBoxType_OK, "Title", "Please check again the detail", CloseMessageBox);
				}
			}
			UnityEngine.Debug.Log("不合法的押注为：" + text);
		}
	}

	public override void CheangeDetailsColorBet(int type)
	{
		objItem[ItemId].GetComponent<Game5ColokItem>().Num(type);
		updateAllMoneyDown();
	}

	private void OnDisable()
	{
		mask.onClick.RemoveListener(ResetInput);
	}

	/// <summary>
	/// Stores the type in the inherited curRoomType.
	/// </summary>
	public override void SetCowboyBeginDataInit(int type)
	{
		curRoomType = type;
	}

	/// <summary>
	/// Slots holding -1 are skipped when building the digit string; for example, {1, -1, 3} gives
	/// "13". A row with type 0 gets PayValueNoBet and no odds lookup.
	/// </summary>
	public override void CheangeDetailsColorNum(int index)
	{
		objItem[ItemId].GetComponent<Game5ColokItem>().SetNumber(index);
		int curChecked = objItem[ItemId].GetComponent<Game5ColokItem>().GetCountType();
		int[] betNums = objItem[ItemId].GetComponent<Game5ColokItem>().GetnumBet();
		string betNum = string.Empty;
		if (curChecked == 0)
		{
			objItem[ItemId].GetComponent<Game5ColokItem>().PayValueNoBet();
			return;
		}
		for (int i = 0; i < betNums.Length; i++)
		{
			if (betNums[i] != -1)
			{
				betNum += betNums[i];
			}
		}
		UnityEngine.Debug.Log("当前的押注数字为: " + betNum);
		// Base odds come from the first room entry whose betType matches the row's type.
		for (int j = 0; j < curRoomList.odds.Length; j++)
		{
			if (curChecked == curRoomList.odds[j].betType)
			{
				objItem[ItemId].GetComponent<Game5ColokItem>().GetOdds(curRoomList.odds[j].odds);
				break;
			}
		}
		updateAllMoneyDown();
		// Only the first special-odds entry with the same betType is searched; a detail whose
		// specalNum equals the digit string replaces the base odds, and otherwise the base odds
		// stay.
		for (int k = 0; k < curRoomList.specailOdds.Length; k++)
		{
			if (curRoomList.specailOdds[k].betType == curChecked)
			{
				for (int l = 0; l < curRoomList.specailOdds[k].detail.Length; l++)
				{
					if (curRoomList.specailOdds[k].detail[l].specalNum == betNum)
					{
						objItem[ItemId].GetComponent<Game5ColokItem>().GetOdds(curRoomList.specailOdds[k].detail[l].odds);
						return;
					}
				}
				return;
			}
		}
	}

	private void Update()
	{
	}

	/// <summary>
	/// Acts only on OK; any other result leaves the page open.
	/// </summary>
	private static void CloseMessageBox(MessageBoxResult result)
	{
		if (result == MessageBoxResult.OK)
		{
			PageManager.bas(PageManager.zt());
		}
	}

	private IEnumerator InsSrollBar()
	{
		// Waits 0.1 s before tweening the content to Y 435 over 0.2 s.
		yield return new WaitForSeconds(0.1f);
		UnityEngine.Debug.Log("111111111111111");
		contentAll.GetComponent<RectTransform>().DOAnchorPosY(435f, 0.2f);
	}

	/// <summary>
	/// The dialog page is closed whatever the result, and the bets are sent only on OK.
	/// </summary>
	private void Send_Bet(MessageBoxResult mes)
	{
		PageManager.bas(PageManager.zt());
		if (mes == MessageBoxResult.OK)
		{
			UnityEngine.Debug.Log("向服务器发送 赌注信息");
			Send_Bet();
		}
	}

	/// <summary>
	/// Sends whatever the last SendMsgBuyOld collected in bets, wrapped in CS_SUBS_SEND_BET and
	/// serialized with JsonUtility.
	/// </summary>
	private void Send_Bet()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
		string json = JsonUtility.ToJson(new CS_SUBS_SEND_BET
		{
			betLists = bets.ToArray()
		});
		PageManager.bax(PageManager.sm, false);
		PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "40", 1, json);
	}
}
