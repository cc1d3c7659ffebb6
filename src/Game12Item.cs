/*
 * Runs one bet row of a betting panel. Two type toggles pick one of a pair of bet codes, a pay
 * button takes an amount typed digit by digit, and the row shows odds, discount and subtotal. Odds
 * arrive through bdna/gtt, the discount rate through bdnb/gtu and the multiplier through bdnc/gtv.
 * Keypad digits arrive through bdmx/gtr, and all amount refreshes go through UpdateAmounts.
 * curItemId, typeLast and typeNum together choose the bet code used by the odds display and by the
 * outgoing oneBet. Most public methods come in identical pairs under two names, so either one of a
 * pair can be called.
 */
using LotteryProto;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Game12Item : MonoBehaviour
{
	public delegate void a();

	/// <summary>
	/// Invoked at the end of every type toggle click, so it must be assigned before the first
	/// click, or Invoke throws on a null delegate.
	/// </summary>
	public a writeOdds;

	[SerializeField]
	private Button[] toogleType;

	[SerializeField]
	private Text[] txtOdds;

	[SerializeField]
	private Text txtDiscount;

	[SerializeField]
	private Text txtSubtotal;

	[SerializeField]
	private Button payBet;

	[HideInInspector]
	public int curItemId;

	private GameObject curBtn;

	/// <summary>
	/// The typed bet as decimal digits. It never starts with 0, and its length is capped by
	/// UIGame40Root.betCount. Empty means no bet.
	/// </summary>
	private string curBet = string.Empty;

	/// <summary>
	/// -1 when no type toggle is active, otherwise the index (0 or 1) of the active toggle.
	/// </summary>
	private int typeLast = -1;

	/// <summary>
	/// Raw discount rate from roomDisc.disc_normal, scaled so that 10000 means 100%.
	/// </summary>
	private int curDisNum;

	/// <summary>
	/// Current bet code in the range 801–816, or 0 when no type is chosen. It is recomputed by
	/// gtx/bdne.
	/// </summary>
	private int typeNum;

	private int multiple;

	/// <summary>
	/// Odds for the odd code of the item's pair, stored as the server value divided by 10000.
	/// </summary>
	private float oddsN;

	/// <summary>
	/// Odds for the even code of the item's pair, stored the same way.
	/// </summary>
	private float oddsO;

	/// <summary>
	/// Discount amount after UpdateAmounts; callers read it truncated to long through gug/bdnn.
	/// </summary>
	private float discN;

	/// <summary>
	/// Amount after the discount, read truncated to long through guf/bdnm.
	/// </summary>
	private float subtoN;

	public void bdnk()
	{
		// In the Screen == 1 layout, the odds are blanked to "-" at a large font. bdna/gtt later
		// shrink the font back to 25 when real odds arrive.
		if (PlayerPrefs.GetInt("Screen") == 1)
		{
			txtOdds[0].text = "-";
			txtOdds[1].text = "-";
			txtOdds[0].fontSize = 68;
			txtOdds[1].fontSize = 68;
		}
	}

	/// <summary>
	/// Releases the button being edited: it stops the flash, clears its background and, if nothing
	/// was typed, restores the placeholder text. The same as gts.
	/// </summary>
	public void bdmy()
	{
		if (curBtn != null)
		{
			StopCoroutine("LoopFlash");
			curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
			if (curBet == string.Empty && curBtn.name == "ButtonBet")
			{
				curBtn.transform.Find("TextS").gameObject.SetActive(false);
				curBtn.transform.Find("Texth").gameObject.SetActive(true);
			}
			curBtn = null;
		}
	}

	public long gug()
	{
		return (long)discN;
	}

	private void HighlightButton(Transform button)
	{
		// Any running flash is stopped first, so the flash SelectButton may start next is the only
		// one running.
		StopCoroutine("LoopFlash");
		payBet.transform.Find("TextS").gameObject.SetActive(false);
		// The root calls run in a fixed order: hjx, then hjr with this item's index, then hjo or
		// hjp depending on the branch.
		UIGame40Root.GetInstance().hjx();
		UIGame40Root.GetInstance().hjr(curItemId);
		// A null button, as passed from OnTypeClick, takes the else branch. That branch
		// un-highlights the pay button and shows its placeholder only when no amount has been
		// typed.
		if (button != null && button.name == "ButtonBet")
		{
			UIGame40Root.GetInstance().hjo();
			button.Find("ImageBg").gameObject.SetActive(true);
			button.Find("Texth").gameObject.SetActive(false);
		}
		else
		{
			UIGame40Root.GetInstance().hjp();
			payBet.transform.Find("ImageBg").gameObject.SetActive(false);
			if (curBet == string.Empty)
			{
				payBet.transform.Find("Texth").gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Keypad input, the same as gtr. -1 deletes the last digit, and 0 is ignored while the bet is
	/// empty. Other digits are appended until the length reaches betCount: with betCount 3, "12"
	/// plus 5 gives "125", and a further 7 is dropped.
	/// </summary>
	public void bdmx(int digit)
	{
		if (digit == -1)
		{
			if (curBet != string.Empty)
			{
				curBet = curBet.Substring(0, curBet.Length - 1);
			}
		}
		else if (curBet == string.Empty && digit != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
		{
			curBet += digit;
		}
		else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
		{
			curBet += digit;
		}
		// The display and amounts refresh only while a button is being edited. Digits typed with
		// no selection still change curBet silently.
		if (curBtn != null)
		{
			if (curBet != string.Empty)
			{
				StopCoroutine("LoopFlash");
				// int.Parse relies on curBet being non-empty digits, which this branch guarantees.
				UpdateAmounts(curDisNum, int.Parse(curBet));
				curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
				curBtn.transform.Find("TextS").gameObject.SetActive(false);
				curBtn.transform.Find("TextNum").gameObject.SetActive(true);
			}
			else
			{
				// Emptying the bet restarts the blinking cursor and zeroes both amounts.
				StartCoroutine("LoopFlash");
				curBtn.transform.Find("TextNum").gameObject.SetActive(false);
				UpdateAmounts(0f, 0);
			}
		}
	}

	public long guf()
	{
		return (long)subtoN;
	}

	/// <summary>
	/// Total stake is the typed bet times the multiplier, or 0 when nothing is typed. The same as
	/// gue.
	/// </summary>
	public int bdnl()
	{
		if (curBet == string.Empty)
		{
			return 0;
		}
		return int.Parse(curBet) * multiple;
	}

	/// <summary>
	/// Hides the discount and subtotal figures behind their placeholder texts and hides the type
	/// info. The same as guc.
	/// </summary>
	public void bdnj()
	{
		base.transform.Find("TextDis").GetComponent<Text>().enabled = false;
		base.transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
		base.transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
		base.transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
		ShowTypeInfo(false);
	}

	/// <summary>
	/// Sets the multiplier used by UpdateAmounts and by every stake calculation. The same as bdnc.
	/// </summary>
	public void gtv(int value)
	{
		multiple = value;
	}

	public long bdnm()
	{
		return (long)subtoN;
	}

	/// <summary>
	/// index copies i so that each lambda captures its own value rather than the shared loop
	/// variable. OnDisable removes all listeners, so enabling again does not stack handlers.
	/// </summary>
	private void OnEnable()
	{
		for (int i = 0; i < toogleType.Length; i++)
		{
			int index = i;
			toogleType[i].onClick.AddListener(() => OnTypeClick(index));
		}
		payBet.onClick.AddListener(OnPayBetClick);
	}

	/// <summary>
	/// Re-runs the amount calculation with the stored discount rate, for example after the
	/// multiplier or odds change. The same as gty.
	/// </summary>
	public void bdnf()
	{
		if (curBet != string.Empty)
		{
			UpdateAmounts(curDisNum, int.Parse(curBet));
		}
		else
		{
			UpdateAmounts(0f, 0);
		}
	}

	/// <summary>
	/// Stores the item index and shows it 1-based, so item 0 is titled "1.". The same as gtn.
	/// </summary>
	public void bdmt(int itemId)
	{
		curItemId = itemId;
		base.transform.Find("TextTitle").GetComponent<Text>().text = (curItemId + 1) + ".";
	}

	private void OnDisable()
	{
		for (int i = 0; i < toogleType.Length; i++)
		{
			toogleType[i].onClick.RemoveAllListeners();
		}
		payBet.onClick.RemoveAllListeners();
	}

	/// <summary>
	/// Maps 0–3 to a localized type name through LocManager. Any other index yields an empty
	/// string.
	/// </summary>
	private string GetTypeName(int index)
	{
		string result = string.Empty;
		switch (index)
		{
		case 0:
			result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Big);
			break;
		case 1:
			result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Small);
			break;
		case 2:
			result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_ODD);
			break;
		case 3:
			result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Even);
			break;
		}
		return result;
	}

	public void guc()
	{
		base.transform.Find("TextDis").GetComponent<Text>().enabled = false;
		base.transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
		base.transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
		base.transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
		ShowTypeInfo(false);
	}

	/// <summary>
	/// Derives typeNum from curItemId and typeLast, the same as gtx. See gtx for the mapping.
	/// </summary>
	public int bdne()
	{
		Debug.Log("当前的itemid为: " + curItemId);
		switch (curItemId % 4)
		{
		case 0:
			if (curItemId < 4)
			{
				typeNum = ((typeLast == 0) ? 803 : 804);
			}
			else
			{
				typeNum = ((typeLast == 0) ? 801 : 802);
			}
			break;
		case 1:
			if (curItemId < 4)
			{
				typeNum = ((typeLast == 0) ? 807 : 808);
			}
			else
			{
				typeNum = ((typeLast == 0) ? 805 : 806);
			}
			break;
		case 2:
			if (curItemId < 4)
			{
				typeNum = ((typeLast == 0) ? 811 : 812);
			}
			else
			{
				typeNum = ((typeLast == 0) ? 809 : 810);
			}
			break;
		case 3:
			if (curItemId < 4)
			{
				typeNum = ((typeLast == 0) ? 815 : 816);
			}
			else
			{
				typeNum = ((typeLast == 0) ? 813 : 814);
			}
			break;
		}
		return typeNum;
	}

	public int gue()
	{
		if (curBet == string.Empty)
		{
			return 0;
		}
		return int.Parse(curBet) * multiple;
	}

	public void gty()
	{
		if (curBet != string.Empty)
		{
			UpdateAmounts(curDisNum, int.Parse(curBet));
		}
		else
		{
			UpdateAmounts(0f, 0);
		}
	}

	/// <summary>
	/// Builds the request for this row's bet, the same as bdno. long.Parse throws on an empty
	/// curBet, so call it only when an amount was typed. The room is curGameId when that is 4 or
	/// more, otherwise speace4D. The bet number is always "0".
	/// </summary>
	public oneBet guh()
	{
		oneBet oneBet = new oneBet();
		oneBet.countryType = UIGame40Root.GetInstance().curCountryId;
		oneBet.roomType = ((UIGame40Root.GetInstance().curGameId >= 4) ? UIGame40Root.GetInstance().curGameId : UIGame40Root.GetInstance().speace4D);
		oneBet.betType = gtw();
		oneBet.betNumber = "0";
		oneBet.betJetton = long.Parse(curBet) * multiple;
		oneBet.betType_2 = 0;
		return oneBet;
	}

	private void Update()
	{
	}

	private void OnPayBetClick()
	{
		SelectButton(payBet.transform);
	}

	/// <summary>
	/// Keypad input, the same as bdmx. See bdmx for the digit rules and the example.
	/// </summary>
	public void gtr(int digit)
	{
		if (digit == -1)
		{
			if (curBet != string.Empty)
			{
				curBet = curBet.Substring(0, curBet.Length - 1);
			}
		}
		else if (curBet == string.Empty && digit != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
		{
			curBet += digit;
		}
		else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
		{
			curBet += digit;
		}
		if (curBtn != null)
		{
			if (curBet != string.Empty)
			{
				StopCoroutine("LoopFlash");
				UpdateAmounts(curDisNum, int.Parse(curBet));
				curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
				curBtn.transform.Find("TextS").gameObject.SetActive(false);
				curBtn.transform.Find("TextNum").gameObject.SetActive(true);
			}
			else
			{
				StartCoroutine("LoopFlash");
				curBtn.transform.Find("TextNum").gameObject.SetActive(false);
				UpdateAmounts(0f, 0);
			}
		}
	}

	public void bdnc(int value)
	{
		multiple = value;
	}

	/// <summary>
	/// Finds this item's two bet codes in the list, using the same grouping as gtx, and stores and
	/// displays their odds. The same as gtt. For example, item 5 reads codes 805 and 806, and an
	/// odds value of 19500 gives 1.95. Codes missing from the list leave the previous values
	/// unchanged.
	/// </summary>
	public void bdna(roomOdds[] oddsList)
	{
		switch (curItemId % 4)
		{
		case 0:
			if (curItemId < 4)
			{
				for (int i = 0; i < oddsList.Length; i++)
				{
					if (oddsList[i].betType == 803)
					{
						oddsN = oddsList[i].odds / 10000f;
						WriteAllCoinData.WritedibetOdds(txtOdds[0], oddsList[i].odds);
					}
					else if (oddsList[i].betType == 804)
					{
						oddsO = oddsList[i].odds / 10000f;
						WriteAllCoinData.WritedibetOdds(txtOdds[1], oddsList[i].odds);
					}
				}
			}
			else
			{
				for (int i = 0; i < oddsList.Length; i++)
				{
					if (oddsList[i].betType == 801)
					{
						oddsN = oddsList[i].odds / 10000f;
						WriteAllCoinData.WritedibetOdds(txtOdds[0], oddsList[i].odds);
					}
					else if (oddsList[i].betType == 802)
					{
						oddsO = oddsList[i].odds / 10000f;
						WriteAllCoinData.WritedibetOdds(txtOdds[1], oddsList[i].odds);
					}
				}
			}
			break;
		case 1:
			if (curItemId < 4)
			{
				for (int i = 0; i < oddsList.Length; i++)
				{
					if (oddsList[i].betType == 807)
					{
						WriteAllCoinData.WritedibetOdds(txtOdds[0], oddsList[i].odds);
						oddsN = oddsList[i].odds / 10000f;
					}
					else if (oddsList[i].betType == 808)
					{
						WriteAllCoinData.WritedibetOdds(txtOdds[1], oddsList[i].odds);
						oddsO = oddsList[i].odds / 10000f;
					}
				}
			}
			else
			{
				for (int i = 0; i < oddsList.Length; i++)
				{
					if (oddsList[i].betType == 805)
					{
						WriteAllCoinData.WritedibetOdds(txtOdds[0], oddsList[i].odds);
						oddsN = oddsList[i].odds / 10000f;
					}
					else if (oddsList[i].betType == 806)
					{
						WriteAllCoinData.WritedibetOdds(txtOdds[1], oddsList[i].odds);
						oddsO = oddsList[i].odds / 10000f;
					}
				}
			}
			break;
		case 2:
			if (curItemId < 4)
			{
				for (int i = 0; i < oddsList.Length; i++)
				{
					if (oddsList[i].betType == 811)
					{
						WriteAllCoinData.WritedibetOdds(txtOdds[0], oddsList[i].odds);
						oddsN = oddsList[i].odds / 10000f;
					}
					else if (oddsList[i].betType == 812)
					{
						WriteAllCoinData.WritedibetOdds(txtOdds[1], oddsList[i].odds);
						oddsO = oddsList[i].odds / 10000f;
					}
				}
			}
			else
			{
				for (int i = 0; i < oddsList.Length; i++)
				{
					if (oddsList[i].betType == 809)
					{
						WriteAllCoinData.WritedibetOdds(txtOdds[0], oddsList[i].odds);
						oddsN = oddsList[i].odds / 10000f;
					}
					else if (oddsList[i].betType == 810)
					{
						WriteAllCoinData.WritedibetOdds(txtOdds[1], oddsList[i].odds);
						oddsO = oddsList[i].odds / 10000f;
					}
				}
			}
			break;
		case 3:
			if (curItemId < 4)
			{
				for (int i = 0; i < oddsList.Length; i++)
				{
					if (oddsList[i].betType == 815)
					{
						WriteAllCoinData.WritedibetOdds(txtOdds[0], oddsList[i].odds);
						oddsN = oddsList[i].odds / 10000f;
					}
					else if (oddsList[i].betType == 816)
					{
						WriteAllCoinData.WritedibetOdds(txtOdds[1], oddsList[i].odds);
						oddsO = oddsList[i].odds / 10000f;
					}
				}
			}
			else
			{
				for (int i = 0; i < oddsList.Length; i++)
				{
					if (oddsList[i].betType == 813)
					{
						WriteAllCoinData.WritedibetOdds(txtOdds[0], oddsList[i].odds);
						oddsN = oddsList[i].odds / 10000f;
					}
					else if (oddsList[i].betType == 814)
					{
						WriteAllCoinData.WritedibetOdds(txtOdds[1], oddsList[i].odds);
						oddsO = oddsList[i].odds / 10000f;
					}
				}
			}
			break;
		}
		if (PlayerPrefs.GetInt("Screen") == 1)
		{
			txtOdds[0].fontSize = 25;
			txtOdds[1].fontSize = 25;
		}
	}

	/// <summary>
	/// Same as bdna: picks this item's code pair by curItemId % 4 and whether curItemId &lt; 4,
	/// then fills oddsN/oddsO and both odds texts.
	/// </summary>
	public void gtt(roomOdds[] oddsList)
	{
		switch (curItemId % 4)
		{
		case 0:
			if (curItemId < 4)
			{
				for (int i = 0; i < oddsList.Length; i++)
				{
					if (oddsList[i].betType == 803)
					{
						oddsN = oddsList[i].odds / 10000f;
						WriteAllCoinData.WritedibetOdds(txtOdds[0], oddsList[i].odds);
					}
					else if (oddsList[i].betType == 804)
					{
						oddsO = oddsList[i].odds / 10000f;
						WriteAllCoinData.WritedibetOdds(txtOdds[1], oddsList[i].odds);
					}
				}
			}
			else
			{
				for (int i = 0; i < oddsList.Length; i++)
				{
					if (oddsList[i].betType == 801)
					{
						oddsN = oddsList[i].odds / 10000f;
						WriteAllCoinData.WritedibetOdds(txtOdds[0], oddsList[i].odds);
					}
					else if (oddsList[i].betType == 802)
					{
						oddsO = oddsList[i].odds / 10000f;
						WriteAllCoinData.WritedibetOdds(txtOdds[1], oddsList[i].odds);
					}
				}
			}
			break;
		case 1:
			if (curItemId < 4)
			{
				for (int i = 0; i < oddsList.Length; i++)
				{
					if (oddsList[i].betType == 807)
					{
						WriteAllCoinData.WritedibetOdds(txtOdds[0], oddsList[i].odds);
						oddsN = oddsList[i].odds / 10000f;
					}
					else if (oddsList[i].betType == 808)
					{
						WriteAllCoinData.WritedibetOdds(txtOdds[1], oddsList[i].odds);
						oddsO = oddsList[i].odds / 10000f;
					}
				}
			}
			else
			{
				for (int i = 0; i < oddsList.Length; i++)
				{
					if (oddsList[i].betType == 805)
					{
						WriteAllCoinData.WritedibetOdds(txtOdds[0], oddsList[i].odds);
						oddsN = oddsList[i].odds / 10000f;
					}
					else if (oddsList[i].betType == 806)
					{
						WriteAllCoinData.WritedibetOdds(txtOdds[1], oddsList[i].odds);
						oddsO = oddsList[i].odds / 10000f;
					}
				}
			}
			break;
		case 2:
			if (curItemId < 4)
			{
				for (int i = 0; i < oddsList.Length; i++)
				{
					if (oddsList[i].betType == 811)
					{
						WriteAllCoinData.WritedibetOdds(txtOdds[0], oddsList[i].odds);
						oddsN = oddsList[i].odds / 10000f;
					}
					else if (oddsList[i].betType == 812)
					{
						WriteAllCoinData.WritedibetOdds(txtOdds[1], oddsList[i].odds);
						oddsO = oddsList[i].odds / 10000f;
					}
				}
			}
			else
			{
				for (int i = 0; i < oddsList.Length; i++)
				{
					if (oddsList[i].betType == 809)
					{
						WriteAllCoinData.WritedibetOdds(txtOdds[0], oddsList[i].odds);
						oddsN = oddsList[i].odds / 10000f;
					}
					else if (oddsList[i].betType == 810)
					{
						WriteAllCoinData.WritedibetOdds(txtOdds[1], oddsList[i].odds);
						oddsO = oddsList[i].odds / 10000f;
					}
				}
			}
			break;
		case 3:
			if (curItemId < 4)
			{
				for (int i = 0; i < oddsList.Length; i++)
				{
					if (oddsList[i].betType == 815)
					{
						WriteAllCoinData.WritedibetOdds(txtOdds[0], oddsList[i].odds);
						oddsN = oddsList[i].odds / 10000f;
					}
					else if (oddsList[i].betType == 816)
					{
						WriteAllCoinData.WritedibetOdds(txtOdds[1], oddsList[i].odds);
						oddsO = oddsList[i].odds / 10000f;
					}
				}
			}
			else
			{
				for (int i = 0; i < oddsList.Length; i++)
				{
					if (oddsList[i].betType == 813)
					{
						WriteAllCoinData.WritedibetOdds(txtOdds[0], oddsList[i].odds);
						oddsN = oddsList[i].odds / 10000f;
					}
					else if (oddsList[i].betType == 814)
					{
						WriteAllCoinData.WritedibetOdds(txtOdds[1], oddsList[i].odds);
						oddsO = oddsList[i].odds / 10000f;
					}
				}
			}
			break;
		}
		// Undoes the enlarged "-" placeholder font that gud/bdnk apply in the Screen == 1 layout.
		if (PlayerPrefs.GetInt("Screen") == 1)
		{
			txtOdds[0].fontSize = 25;
			txtOdds[1].fontSize = 25;
		}
	}

	/// <summary>
	/// Runs only outside the Screen == 1 layout. The discount text shows discountPercent followed
	/// by "%". odds[0] is refreshed from the root's odds for the current code. typeIndex is typeNum
	/// − 801 (0 when not positive) taken mod 4: for example, 806 → 5 → 1. typeNum 0 therefore shows
	/// the name for index 0.
	/// </summary>
	private void ShowTypeInfo(bool show, double discountPercent = 0.0)
	{
		if (PlayerPrefs.GetInt("Screen") != 1)
		{
			txtDiscount.gameObject.SetActive(show);
			txtOdds[0].gameObject.SetActive(show);
			base.transform.Find("TextType").gameObject.SetActive(show);
			txtDiscount.text = discountPercent + "%";
			int odds = UIGame40Root.GetInstance().hku(gtw(), UIGame40Root.GetInstance().curGameId).odds;
			WriteAllCoinData.WritedibetOdds(txtOdds[0], odds);
			int typeIndex = (typeNum - 801 > 0) ? (typeNum - 801) : 0;
			base.transform.Find("TextType").GetComponent<Text>().text = GetTypeName(typeIndex % 4);
		}
	}

	/// <summary>
	/// curItemId % 4 selects a group of four codes: 801–804, 805–808, 809–812 or 813–816. Items
	/// below 4 take the upper pair of the group and later items the lower pair. typeLast 0 takes
	/// the odd code of the pair, anything else the even one. Example: item 5 with typeLast 1 gives
	/// group 805–808, lower pair, even → 806. Item 2 with typeLast 0 gives 811.
	/// </summary>
	public int gtx()
	{
		Debug.Log("当前的itemid为: " + curItemId);
		switch (curItemId % 4)
		{
		case 0:
			if (curItemId < 4)
			{
				typeNum = ((typeLast == 0) ? 803 : 804);
			}
			else
			{
				typeNum = ((typeLast == 0) ? 801 : 802);
			}
			break;
		case 1:
			if (curItemId < 4)
			{
				typeNum = ((typeLast == 0) ? 807 : 808);
			}
			else
			{
				typeNum = ((typeLast == 0) ? 805 : 806);
			}
			break;
		case 2:
			if (curItemId < 4)
			{
				typeNum = ((typeLast == 0) ? 811 : 812);
			}
			else
			{
				typeNum = ((typeLast == 0) ? 809 : 810);
			}
			break;
		case 3:
			if (curItemId < 4)
			{
				typeNum = ((typeLast == 0) ? 815 : 816);
			}
			else
			{
				typeNum = ((typeLast == 0) ? 813 : 814);
			}
			break;
		}
		return typeNum;
	}

	/// <summary>
	/// Fully resets the row, the same as bdnp: it clears the toggle and pay-button visuals, hides
	/// the figures, and clears the bet, type and amounts. oddsN, oddsO, multiple and curDisNum are
	/// kept.
	/// </summary>
	public void gui()
	{
		for (int i = 0; i < toogleType.Length; i++)
		{
			toogleType[i].transform.Find("Image").gameObject.SetActive(false);
		}
		payBet.transform.Find("ImageBg").gameObject.SetActive(false);
		payBet.transform.Find("TextS").gameObject.SetActive(false);
		payBet.transform.Find("TextNum").gameObject.SetActive(false);
		payBet.transform.Find("Texth").gameObject.SetActive(true);
		guc();
		curBtn = null;
		curBet = string.Empty;
		typeLast = -1;
		typeNum = 0;
		discN = 0f;
		subtoN = 0f;
	}

	/// <summary>
	/// amount = bet × multiple, and discN = discount / 10000. Example: discount 500, bet 20 and
	/// multiple 3 give amount 60, a rate of 0.05, discN 3 and subtoN 57, and ShowTypeInfo receives
	/// 500 / 100 = 5 for "5%". Even codes, including 0, check oddsO; odd codes check oddsN. If the
	/// checked odds are negative, subtoN stays 0.
	/// </summary>
	private void UpdateAmounts(float discount, int bet)
	{
		long amount = bet * multiple;
		discN = discount / 10000f;
		subtoN = 0f;
		if (typeNum % 2 == 0)
		{
			if (oddsO >= 0f)
			{
				discN = amount * discN;
				subtoN = amount - discN;
			}
		}
		else if (oddsN >= 0f)
		{
			discN = amount * discN;
			subtoN = amount - discN;
		}
		txtSubtotal.text = CoinFormat.Grouped((long)subtoN);
		txtDiscount.text = CoinFormat.Grouped((long)discN);
		// With no type chosen or a zero bet, the placeholders are shown instead of the figures.
		// The figures' text is still written above.
		if (typeLast == -1 || bet == 0)
		{
			base.transform.Find("TextDis").GetComponent<Text>().enabled = false;
			base.transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
			base.transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
			base.transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
			ShowTypeInfo(false);
		}
		else
		{
			base.transform.Find("TextDis").GetComponent<Text>().enabled = true;
			base.transform.Find("TextSubtotal").GetComponent<Text>().enabled = true;
			base.transform.Find("TextDis/Texth").GetComponent<Text>().enabled = false;
			base.transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = false;
			ShowTypeInfo(true, discount / 100f);
		}
	}

	/// <summary>
	/// Stores the raw discount rate for later recalculations, without refreshing the display. The
	/// same as bdnb.
	/// </summary>
	public void gtu(roomDisc disc)
	{
		curDisNum = disc.disc_normal;
	}

	public void bdnp()
	{
		for (int i = 0; i < toogleType.Length; i++)
		{
			toogleType[i].transform.Find("Image").gameObject.SetActive(false);
		}
		payBet.transform.Find("ImageBg").gameObject.SetActive(false);
		payBet.transform.Find("TextS").gameObject.SetActive(false);
		payBet.transform.Find("TextNum").gameObject.SetActive(false);
		payBet.transform.Find("Texth").gameObject.SetActive(true);
		guc();
		curBtn = null;
		curBet = string.Empty;
		typeLast = -1;
		typeNum = 0;
		discN = 0f;
		subtoN = 0f;
	}

	/// <summary>
	/// Same as bdnk: blanks both odds texts to "-" at font 68 in the Screen == 1 layout.
	/// </summary>
	public void gud()
	{
		if (PlayerPrefs.GetInt("Screen") == 1)
		{
			txtOdds[0].text = "-";
			txtOdds[1].text = "-";
			txtOdds[0].fontSize = 68;
			txtOdds[1].fontSize = 68;
		}
	}

	/// <summary>
	/// Toggles behave as a two-way radio group that can also be cleared. Clicking the active toggle
	/// deselects it and sets typeNum to 0. Clicking the other toggle selects it and recomputes
	/// typeNum. Afterwards the pay button is un-highlighted and writeOdds lets the owner refresh.
	/// </summary>
	private void OnTypeClick(int index)
	{
		for (int i = 0; i < 2; i++)
		{
			if (index == i)
			{
				if (typeLast == index)
				{
					typeLast = -1;
					typeNum = 0;
					toogleType[index].transform.Find("Image").gameObject.SetActive(false);
				}
				else
				{
					typeLast = index;
					toogleType[index].transform.Find("Image").gameObject.SetActive(true);
					gtx();
				}
			}
			else
			{
				toogleType[i].transform.Find("Image").gameObject.SetActive(false);
			}
		}
		HighlightButton(null);
		writeOdds.Invoke();
	}

	/// <summary>
	/// Returns the bet code last computed by gtx/bdne, or 0; it does not recompute. The same as
	/// gtw.
	/// </summary>
	public int bdnd()
	{
		return typeNum;
	}

	public int gtw()
	{
		return typeNum;
	}

	/// <summary>
	/// Starts with the discount and subtotal figures hidden behind their placeholders.
	/// </summary>
	private void Start()
	{
		guc();
	}

	/// <summary>
	/// Blinks TextS on curBtn every 0.7 s and restarts itself by name. Because it is always started
	/// by name, StopCoroutine("LoopFlash") can end the loop. curBtn must stay non-null while it
	/// runs.
	/// </summary>
	private IEnumerator LoopFlash()
	{
		curBtn.transform.Find("TextS").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.7f);
		curBtn.transform.Find("TextS").gameObject.SetActive(false);
		yield return new WaitForSeconds(0.7f);
		StartCoroutine("LoopFlash");
	}

	/// <summary>
	/// Marks the bet button as the keypad target in the root's btnData before highlighting it. The
	/// cursor flashes only while no amount has been typed.
	/// </summary>
	private void SelectButton(Transform button)
	{
		UIGame40Root.GetInstance().btnData = UIGame40Root.b.bet;
		HighlightButton(button);
		curBtn = button.gameObject;
		if (curBet != string.Empty)
		{
			button.Find("TextS").gameObject.SetActive(false);
			button.Find("TextNum").gameObject.SetActive(true);
		}
		else
		{
			StartCoroutine("LoopFlash");
			button.Find("TextNum").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Same as guh; it needs a non-empty curBet for long.Parse.
	/// </summary>
	public oneBet bdno()
	{
		oneBet oneBet = new oneBet();
		oneBet.countryType = UIGame40Root.GetInstance().curCountryId;
		oneBet.roomType = ((UIGame40Root.GetInstance().curGameId >= 4) ? UIGame40Root.GetInstance().curGameId : UIGame40Root.GetInstance().speace4D);
		oneBet.betType = gtw();
		oneBet.betNumber = "0";
		oneBet.betJetton = long.Parse(curBet) * multiple;
		oneBet.betType_2 = 0;
		return oneBet;
	}

	public long bdnn()
	{
		return (long)discN;
	}

	/// <summary>
	/// Same as bdmt: stores the index and sets the 1-based title.
	/// </summary>
	public void gtn(int itemId)
	{
		curItemId = itemId;
		base.transform.Find("TextTitle").GetComponent<Text>().text = (curItemId + 1) + ".";
	}

	public void bdnb(roomDisc disc)
	{
		curDisNum = disc.disc_normal;
	}

	/// <summary>
	/// Same as bdmy: ends editing of the current button, if there is one.
	/// </summary>
	public void gts()
	{
		if (curBtn != null)
		{
			StopCoroutine("LoopFlash");
			curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
			if (curBet == string.Empty && curBtn.name == "ButtonBet")
			{
				curBtn.transform.Find("TextS").gameObject.SetActive(false);
				curBtn.transform.Find("Texth").gameObject.SetActive(true);
			}
			curBtn = null;
		}
	}
}
