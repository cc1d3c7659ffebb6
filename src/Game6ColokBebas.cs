/*
 * Drives a ten-row betting panel. Room data is pushed into each Game6Item, one item at a time is
 * selected and edited, and the summary totals are redrawn after each amount change made through
 * CheangeDetailsColorBet or beij. Submission walks the items and stops with a message at the first
 * positive amount outside the room's limits. Otherwise it opens a confirm box whose OK path
 * serializes the collected bets to JSON and sends them as a game message. Several public methods
 * (beit, beih, beij, beik, beio, beip, beiq) repeat an override's body line for line, so a change
 * to one path usually needs the same change in its twin.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ClientProto;

public class Game6ColokBebas : GameIDManager
{
	[SerializeField]
	private Button Conbet;

	[SerializeField]
	private GameObject[] objItem;

	[SerializeField]
	private Button maskObj;

	[SerializeField]
	private GameObject contentAll;

	[SerializeField]
	private Text txtMultiple;

	[SerializeField]
	private Transform objAllMoney;

	private int minCoin;

	private int maxCoin;

	/// <summary>
	/// Holds the last room passed to InitGameDate or beit; its odds and specailOdds are read only
	/// while that call loads the items.
	/// </summary>
	private LotteryProto.oneRoom curRoomList = new LotteryProto.oneRoom();

	private List<LotteryProto.oneBet> bets = new List<LotteryProto.oneBet>();

	/// <summary>
	/// Index into objItem of the selected row; it starts at 0, so row 0 counts as selected before
	/// any click.
	/// </summary>
	private int ItemId;

	/// <summary>
	/// Static, so the delegate is built once, on first need, and shared by every instance and both
	/// submit paths.
	/// </summary>
	private static OnSelected checkAgainHandler;

	/// <summary>
	/// Waits 0.1 seconds, then tweens the content's anchored Y to 435 over 0.2 seconds. It is
	/// started by name, so renaming it means changing the strings in beik and SelectItem too.
	/// </summary>
	private IEnumerator InsSrollBar()
	{
		yield return new WaitForSeconds(0.1f);
		contentAll.GetComponent<RectTransform>().DOAnchorPosY(435f, 0.2f, false);
	}

	/// <summary>
	/// Adding here and removing in OnDisable stops repeated enable/disable cycles from stacking
	/// ResetInput listeners on the mask.
	/// </summary>
	private void OnEnable()
	{
		maskObj.onClick.AddListener(ResetInput);
	}

	private void OnDisable()
	{
		maskObj.onClick.RemoveListener(ResetInput);
	}

	/// <summary>
	/// Same body as InitGameDate.
	/// </summary>
	public void beit(LotteryProto.oneRoom w)
	{
		curRoomList = w;
		txtMultiple.text = "(x" + w.multiple + ")";
		minCoin = w.minBet;
		maxCoin = w.maxBet;
		for (int i = 0; i < objItem.Length; i = checked(i + 1))
		{
			objItem[i].GetComponent<Game6Item>().hfo(w.multiple);
			objItem[i].GetComponent<Game6Item>().hfl(curRoomList.disc);
			objItem[i].GetComponent<Game6Item>().hfk(curRoomList.odds[0].odds);
			if (curRoomList.specailOdds.Length <= 0)
			{
				continue;
			}
			for (int j = 0; j < curRoomList.specailOdds.Length; j = checked(j + 1))
			{
				if (curRoomList.specailOdds[j].betType != 201)
				{
					continue;
				}
				for (int k = 0; k < curRoomList.specailOdds[j].detail.Length; k = checked(k + 1))
				{
					if (int.Parse(curRoomList.specailOdds[j].detail[k].specalNum) == i)
					{
						objItem[i].GetComponent<Game6Item>().hfk(curRoomList.specailOdds[j].detail[k].odds);
					}
				}
			}
		}
	}

	/// <summary>
	/// Sets the inherited curRoomType, as SetCowboyBeginDataInit does.
	/// </summary>
	public void beih(int t)
	{
		curRoomType = t;
	}

	public override void SetCowboyBeginDataInit(int a)
	{
		curRoomType = a;
	}

	public void beii(int f)
	{
	}

	public override void CheangeDetailsColorNum(int a)
	{
	}

	/// <summary>
	/// Same body as CheangeDetailsColorBet.
	/// </summary>
	public void beij(int q)
	{
		objItem[ItemId].GetComponent<Game6Item>().hfh(q);
		RefreshTotals();
	}

	/// <summary>
	/// Applies the amount to the selected row, then recomputes the totals so the summary matches
	/// it.
	/// </summary>
	public override void CheangeDetailsColorBet(int a)
	{
		objItem[ItemId].GetComponent<Game6Item>().hfh(a);
		RefreshTotals();
	}

	/// <summary>
	/// Same body as SelectItem.
	/// </summary>
	public void beik(int m)
	{
		if (m >= 6 && PlayerPrefs.GetInt("Screen") == 1 && PlayerPrefs.GetInt("Screen") == 1)
		{
			StartCoroutine("InsSrollBar");
		}
		if (ItemId != m)
		{
			objItem[ItemId].GetComponent<Game6Item>().hfi();
			ItemId = m;
		}
		Debug.Log("当前点击的item为" + m);
	}

	/// <summary>
	/// On a change of selection, hfi is called on the previous item before ItemId moves; choosing
	/// the same index again only logs. Indexes 6 and up also scroll the content when the "Screen"
	/// pref is 1.
	/// </summary>
	public override void SelectItem(int a)
	{
		if (a >= 6 && PlayerPrefs.GetInt("Screen") == 1 && PlayerPrefs.GetInt("Screen") == 1)
		{
			StartCoroutine("InsSrollBar");
		}
		if (ItemId != a)
		{
			objItem[ItemId].GetComponent<Game6Item>().hfi();
			ItemId = a;
		}
		Debug.Log("当前点击的item为" + a);
	}

	public void beil(bool m)
	{
	}

	public override void ChangeOportunity(bool a)
	{
	}

	public void beim(int m)
	{
	}

	public void bein()
	{
	}

	public override void HideMask()
	{
	}

	/// <summary>
	/// Same validation and confirm flow as SendMsgBuyOld.
	/// </summary>
	public void beio()
	{
		bets.Clear();
		for (int i = 0; i < 10; i = checked(i + 1))
		{
			if (objItem[i].GetComponent<Game6Item>().hfp() <= 0)
			{
				continue;
			}
			if (objItem[i].GetComponent<Game6Item>().hfp() >= minCoin && objItem[i].GetComponent<Game6Item>().hfp() <= maxCoin)
			{
				bets.Add(objItem[i].GetComponent<Game6Item>().hft());
				continue;
			}
			string text = "The bet Number must be >= " + minCoin + " and <= " + maxCoin + "in row" + (i + 1);
			UIGame40Root.GetInstance().hko(text);
			return;
		}
		GameObject gameObject = PageManager.bax(PageManager.zt(), false);
		if (bets.Count != 0)
		{
			Debug.Log("没有不合法的 押注");
			if (gameObject != null)
			{
				UIMessageBoxPage component = gameObject.GetComponent<UIMessageBoxPage>();
				if (component != null)
				{
					component.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, "Confirm", UIGame40Root.GetInstance().sendText, new OnSelected(OnConfirmBet));
				}
			}
			return;
		}
		string text2 = ",";
		if (gameObject != null)
		{
			UIMessageBoxPage component2 = gameObject.GetComponent<UIMessageBoxPage>();
			if (component2 != null)
			{
				if (checkAgainHandler == null)
				{
					checkAgainHandler = new OnSelected(OnCheckAgainClosed);
				}
				component2.ShowMessage(MessageBoxType.enMessageBoxType_OK, "Title", "Please check again the detail?", checkAgainHandler);
			}
		}
		Debug.Log("不合法的押注为：" + text2);
	}

	/// <summary>
	/// Same body as ResetInput.
	/// </summary>
	public void beip()
	{
		UIGame40Root.GetInstance().hjp();
		objItem[ItemId].GetComponent<Game6Item>().hfi();
	}

	public override void BetMask(int a)
	{
	}

	/// <summary>
	/// Same body as BackOld.
	/// </summary>
	public void beiq()
	{
		for (int i = 0; i < objItem.Length; i = checked(i + 1))
		{
			objItem[i].GetComponent<Game6Item>().hfu();
		}
		objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
		objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
		objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
	}

	/// <summary>
	/// Calls hfu on every item and resets the three summary texts to "-".
	/// </summary>
	public override void BackOld()
	{
		for (int i = 0; i < objItem.Length; i = checked(i + 1))
		{
			objItem[i].GetComponent<Game6Item>().hfu();
		}
		objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
		objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
		objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
	}

	/// <summary>
	/// Rebuilds bets from scratch on each call, so an earlier attempt leaves nothing in the list.
	/// </summary>
	public override void SendMsgBuyOld()
	{
		bets.Clear();
		// Walks indices 0 to 9 and skips any item whose hfp value is zero or less. The first item
		// outside [minCoin, maxCoin] aborts the call. Example: minCoin 10, maxCoin 500 and index 2
		// at 600 give "The bet Number must be >= 10 and <= 500in row3", and no dialog opens.
		for (int i = 0; i < 10; i = checked(i + 1))
		{
			if (objItem[i].GetComponent<Game6Item>().hfp() <= 0)
			{
				continue;
			}
			if (objItem[i].GetComponent<Game6Item>().hfp() >= minCoin && objItem[i].GetComponent<Game6Item>().hfp() <= maxCoin)
			{
				bets.Add(objItem[i].GetComponent<Game6Item>().hft());
				continue;
			}
			string text = "The bet Number must be >= " + minCoin + " and <= " + maxCoin + "in row" + (i + 1);
			UIGame40Root.GetInstance().hko(text);
			return;
		}
		// The GameObject from bax is searched for a UIMessageBoxPage; if either is null, no box
		// appears and submission ends here.
		GameObject gameObject = PageManager.bax(PageManager.zt(), false);
		// With at least one valid bet, OK in the confirm box leads through OnConfirmBet to
		// SendBets. With none, only an OK notice is shown and nothing is sent.
		if (bets.Count != 0)
		{
			Debug.Log("没有不合法的 押注");
			if (gameObject != null)
			{
				UIMessageBoxPage component = gameObject.GetComponent<UIMessageBoxPage>();
				if (component != null)
				{
					component.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, "Confirm", UIGame40Root.GetInstance().sendText, new OnSelected(OnConfirmBet));
				}
			}
			return;
		}
		string text2 = ",";
		if (gameObject != null)
		{
			UIMessageBoxPage component2 = gameObject.GetComponent<UIMessageBoxPage>();
			if (component2 != null)
			{
				if (checkAgainHandler == null)
				{
					checkAgainHandler = new OnSelected(OnCheckAgainClosed);
				}
				component2.ShowMessage(MessageBoxType.enMessageBoxType_OK, "Title", "Please check again the detail?", checkAgainHandler);
			}
		}
		Debug.Log("不合法的押注为：" + text2);
	}

	private void Update()
	{
	}

	/// <summary>
	/// Calls hjp on the root, then hfi on the selected item; this is the mask button's click
	/// handler.
	/// </summary>
	public override void ResetInput()
	{
		UIGame40Root.GetInstance().hjp();
		objItem[ItemId].GetComponent<Game6Item>().hfi();
	}

	/// <summary>
	/// Stores the room, shows its multiple as "(xN)" and copies the bet limits that submission
	/// checks later.
	/// </summary>
	public override void InitGameDate(LotteryProto.oneRoom c)
	{
		curRoomList = c;
		txtMultiple.text = "(x" + c.multiple + ")";
		minCoin = c.minBet;
		maxCoin = c.maxBet;
		// Each item first gets the base odds from odds[0], so the room must have at least one odds
		// entry. A betType 201 detail whose specalNum parses to the item's index then overrides
		// them; for example, "3" re-calls hfk on item 3 only. The base call must come first, or it
		// would overwrite the override.
		for (int i = 0; i < objItem.Length; i = checked(i + 1))
		{
			objItem[i].GetComponent<Game6Item>().hfo(c.multiple);
			objItem[i].GetComponent<Game6Item>().hfl(curRoomList.disc);
			objItem[i].GetComponent<Game6Item>().hfk(curRoomList.odds[0].odds);
			if (curRoomList.specailOdds.Length <= 0)
			{
				continue;
			}
			for (int j = 0; j < curRoomList.specailOdds.Length; j = checked(j + 1))
			{
				if (curRoomList.specailOdds[j].betType != 201)
				{
					continue;
				}
				for (int k = 0; k < curRoomList.specailOdds[j].detail.Length; k = checked(k + 1))
				{
					// int.Parse throws FormatException on a non-numeric specalNum, which stops
					// loading for all remaining items.
					if (int.Parse(curRoomList.specailOdds[j].detail[k].specalNum) == i)
					{
						objItem[i].GetComponent<Game6Item>().hfk(curRoomList.specailOdds[j].detail[k].odds);
					}
				}
			}
		}
	}

	private void Start()
	{
		ResetItems();
	}

	/// <summary>
	/// Passes each item its array index through hfj before any room data arrives, then blanks the
	/// summary.
	/// </summary>
	private void ResetItems()
	{
		for (int i = 0; i < objItem.Length; i = checked(i + 1))
		{
			objItem[i].GetComponent<Game6Item>().hfj(i);
		}
		objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
		objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
		objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
	}

	private void SendBets()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
		// ToArray copies the list, so the JSON holds exactly the bets collected by the last
		// validation.
		string json = JsonUtility.ToJson(new LotteryProto.CS_SUBS_SEND_BET { betLists = bets.ToArray() });
		// The same open call is made with PageManager.sm before the bet message is sent with game id "40".
		PageManager.bax(PageManager.sm, false);
		PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "40", 1, json);
	}

	/// <summary>
	/// Closes the zt page whichever button was pressed; only OK sends the bets.
	/// </summary>
	private void OnConfirmBet(MessageBoxResult result)
	{
		PageManager.bas(PageManager.zt());
		if (result == MessageBoxResult.OK)
		{
			Debug.Log("向服务器发送 赌注信息");
			SendBets();
		}
	}

	/// <summary>
	/// Only items with a positive hfp value count. Their hfp values are summed into an int under
	/// checked arithmetic, so an overflowing total throws OverflowException, while hfr and hfq are
	/// summed into longs. Example: items at 100 and 50 show 150 in TextNum, grouped by CoinFormat.
	/// </summary>
	private void RefreshTotals()
	{
		int num = 0;
		long num2 = 0L;
		long num3 = 0L;
		for (int l = 0; l < objItem.Length; l = checked(l + 1))
		{
			if (objItem[l].GetComponent<Game6Item>().hfp() > 0)
			{
				num = checked(num + objItem[l].GetComponent<Game6Item>().hfp());
				num2 += objItem[l].GetComponent<Game6Item>().hfr();
				num3 += objItem[l].GetComponent<Game6Item>().hfq();
			}
		}
		// A zero total blanks all three fields and returns before the discount and subtotal lines
		// run.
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

	/// <summary>
	/// Closes the zt page only on OK; any other result leaves it open.
	/// </summary>
	private static void OnCheckAgainClosed(MessageBoxResult a)
	{
		if (a == MessageBoxResult.OK)
		{
			PageManager.bas(PageManager.zt());
		}
	}
}
