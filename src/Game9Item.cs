/*
 * Backs one numbered bet row in a lottery betting panel. The player picks a bet type from a
 * dropdown and enters a stake digit by digit, and the row shows the odds, the discount and the
 * discounted subtotal. State is shared through curBet, multiple, curDisNum and numType. hjd or
 * beqo must run first to set multiple and fill shioBt, because Update indexes shioBt when the
 * dropdown leaves entry 0. Clicks and type changes are reported to the UIGame40Root singleton, and
 * bequ or hjj turns the row into a oneBet.
 */
using DG.Tweening;
using LotteryProto;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Game9Item : MonoBehaviour
{
	/// <summary>
	/// Parameterless callback type used for writeOdds.
	/// </summary>
	public delegate void a();

	[SerializeField]
	private Text txtOdds;

	[SerializeField]
	private Text txtDiscount;

	[SerializeField]
	private Text txtSubtotal;

	[SerializeField]
	private Button payBet;

	[SerializeField]
	private Dropdown type;

	[HideInInspector]
	public int curItemId;

	/// <summary>
	/// Optional callback, invoked by Update after every dropdown change.
	/// </summary>
	public a writeOdds;

	/// <summary>
	/// Typed stake digits. Empty means no stake, and the first digit is never 0 because beqg/hiw
	/// reject a leading zero.
	/// </summary>
	private string curBet = string.Empty;

	private int curLuckNum;

	private int targetLuckNum = 9;

	private int numType;

	/// <summary>
	/// Discount rate from roomDisc.disc_normal, always divided by 10000 when applied; for example,
	/// 500 gives 5%.
	/// </summary>
	private float curDisNum;

	/// <summary>
	/// Last dropdown index Update has seen. Resetting it to 0 together with type.value keeps a
	/// reset from being treated as a change.
	/// </summary>
	private int recordValue;

	/// <summary>
	/// Stake multiplier applied to the typed amount in every total, set by hjd/beqo.
	/// </summary>
	private int multiple;

	private roomDisc discT = new roomDisc();

	/// <summary>
	/// Bet type values in dropdown order: option i maps to shioBt[i - 1].
	/// </summary>
	private List<int> shioBt = new List<int>();

	private void Start()
	{
	}

	/// <summary>
	/// Returns the row to its blank state, with placeholders showing, no stake, type 0 and the
	/// dropdown back at entry 0; beqv does the same.
	/// </summary>
	public void hjk()
	{
		type.value = 0;
		txtOdds.GetComponent<Text>().enabled = false;
		txtOdds.transform.Find("Texth").gameObject.SetActive(value: true);
		payBet.transform.Find("ImageBg").gameObject.SetActive(value: false);
		payBet.transform.Find("TextS").gameObject.SetActive(value: false);
		payBet.transform.Find("TextNum").gameObject.SetActive(value: false);
		payBet.transform.Find("Texth").gameObject.SetActive(value: true);
		hjf();
		curBet = string.Empty;
		curLuckNum = 0;
		targetLuckNum = 9;
		numType = 0;
		recordValue = 0;
	}

	public void beql(int odds)
	{
		WriteAllCoinData.WritedibetOdds(txtOdds, odds);
		txtOdds.transform.Find("Texth").gameObject.SetActive(value: false);
		txtOdds.enabled = true;
	}

	/// <summary>
	/// Total stake (typed amount × multiple), or 0 when nothing is typed; for example, "25" with
	/// multiple 100 gives 2500.
	/// </summary>
	public int hjg()
	{
		if (curBet == string.Empty)
		{
			return 0;
		}
		return int.Parse(curBet) * multiple;
	}

	public void beqn(roomDisc disc)
	{
		discT = disc;
		curDisNum = disc.disc_normal;
	}

	/// <summary>
	/// Click handler hooked in OnEnable: marks this row as the bet target in UIGame40Root, shows
	/// the highlight, and either shows the typed amount or starts the flashing prompt.
	/// </summary>
	private void hiv()
	{
		UIGame40Root.GetInstance().btnData = UIGame40Root.b.bet;
		UIGame40Root.GetInstance().hjo();
		UIGame40Root.GetInstance().hjx();
		UIGame40Root.GetInstance().hjr(curItemId);
		payBet.transform.Find("ImageBg").gameObject.SetActive(value: true);
		payBet.transform.Find("Texth").gameObject.SetActive(value: false);
		if (curBet != string.Empty)
		{
			payBet.transform.Find("TextS").gameObject.SetActive(value: false);
			payBet.transform.Find("TextNum").gameObject.SetActive(value: true);
		}
		else
		{
			StartCoroutine("LoopFlash");
			payBet.transform.Find("TextNum").gameObject.SetActive(value: false);
		}
	}

	/// <summary>
	/// Builds the server bet from current state. curBet must be non-empty, since long.Parse fails
	/// on an empty string.
	/// </summary>
	public oneBet bequ()
	{
		oneBet oneBet = new oneBet();
		oneBet.countryType = UIGame40Root.GetInstance().curCountryId;
		// Game ids of 4 and above are used directly as the room type; lower ids use speace4D
		// instead.
		if (UIGame40Root.GetInstance().curGameId >= 4)
		{
			oneBet.roomType = UIGame40Root.GetInstance().curGameId;
		}
		else
		{
			oneBet.roomType = UIGame40Root.GetInstance().speace4D;
		}
		oneBet.betType = numType;
		oneBet.betNumber = "0";
		oneBet.betJetton = long.Parse(curBet) * multiple;
		oneBet.betType_2 = 0;
		return oneBet;
	}

	/// <summary>
	/// Sets the multiplier and labels dropdown options 1..n from the type values in key order,
	/// leaving option 0 untouched.
	/// </summary>
	public void hjd(int betMultiple, SortedDictionary<int, int> shioTypes)
	{
		multiple = betMultiple;
		int optionIndex = 0;
		foreach (int value in shioTypes.Values)
		{
			// Offset from 501 picks both the text and the image; for example, value 503 gives
			// index 2, LocKey 45 and shioName[2].
			int shioIndex = value - 501;
			optionIndex++;
			type.options[optionIndex].text = Singleton<LocManager>.GetInstance().GetText((LocKey)(43 + shioIndex));
			type.options[optionIndex].image = UIGame40Root.GetInstance().shioName[shioIndex];
			shioBt.Add(value);
		}
	}

	public void hix()
	{
		StopCoroutine("LoopFlash");
		payBet.transform.Find("ImageBg").gameObject.SetActive(value: false);
		if (curBet == string.Empty)
		{
			payBet.transform.Find("TextS").gameObject.SetActive(value: false);
			payBet.transform.Find("Texth").gameObject.SetActive(value: true);
		}
	}

	/// <summary>
	/// Discount amount: stake × multiple × curDisNum/10000, truncated to int; it needs a non-empty
	/// curBet.
	/// </summary>
	public int hji()
	{
		return (int)((float)(int.Parse(curBet) * multiple) * (curDisNum / 10000f));
	}

	/// <summary>
	/// Hides the discount and subtotal figures and shows their placeholders (same as beqq).
	/// </summary>
	public void hjf()
	{
		base.transform.Find("TextDis").GetComponent<Text>().enabled = false;
		base.transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
		base.transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
		base.transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
	}

	public void hjc(roomDisc disc)
	{
		discT = disc;
		curDisNum = disc.disc_normal;
	}

	/// <summary>
	/// Binds the row to its slot and shows a 1-based title; for example, itemId 0 shows "1.".
	/// </summary>
	public void beqj(int itemId)
	{
		curItemId = itemId;
		numType = 0;
		base.transform.Find("TextTitle").GetComponent<Text>().text = curItemId + 1 + ".";
	}

	/// <summary>
	/// Keypad input: -1 deletes the last digit, and any other digit is appended while the length
	/// stays below betCount. For example, with betCount 3, "12" then 5 gives "125", and further
	/// digits are ignored.
	/// </summary>
	public void beqg(int digit)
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
		// With a stake, the figures are refreshed and the amount shown. Once empty, the prompt
		// flashes again and hje(0, 0) switches to placeholders.
		if (curBet != string.Empty)
		{
			hje(curDisNum, int.Parse(curBet));
			StopCoroutine("LoopFlash");
			payBet.transform.Find("TextNum").GetComponent<Text>().text = curBet;
			payBet.transform.Find("TextS").gameObject.SetActive(value: false);
			payBet.transform.Find("TextNum").gameObject.SetActive(value: true);
		}
		else
		{
			payBet.transform.Find("TextNum").gameObject.SetActive(value: false);
			StartCoroutine("LoopFlash");
			hje(0f, 0);
		}
	}

	private void Update()
	{
		// Index 0 is the "no type" entry; switching back to it clears numType and hides the
		// figures.
		if (type.value < 0)
		{
			return;
		}
		// Dropdown changes are detected by polling each frame against recordValue, not through an
		// event.
		if (recordValue != type.value)
		{
			recordValue = type.value;
			if (type.value == 0)
			{
				numType = 0;
				hje(curDisNum, 0);
			}
			else
			{
				// Relies on hjd/beqo having filled shioBt; an option beyond its count would index
				// out of range.
				numType = shioBt[recordValue - 1];
				if (curBet != string.Empty)
				{
					hje(curDisNum, int.Parse(curBet));
				}
			}
			// UIGame40Root is notified before and after the log so it can re-read this row's type,
			// then writeOdds lets the owner refresh the odds.
			UIGame40Root.GetInstance().hjp();
			Debug.Log((object)("当前预制体为：" + curItemId + " 当前类型为:" + numType));
			UIGame40Root.GetInstance().hjr(curItemId);
			if (writeOdds != null)
			{
				writeOdds();
			}
		}
	}

	/// <summary>
	/// Shows the odds text or its placeholder, never both (same as hjb).
	/// </summary>
	public void beqm(bool show)
	{
		txtOdds.transform.Find("Texth").gameObject.SetActive(!show);
		txtOdds.enabled = show;
	}

	public int beqk()
	{
		return numType;
	}

	private void OnEnable()
	{
		payBet.onClick.AddListener(hiv);
	}

	public void beqv()
	{
		type.value = 0;
		txtOdds.GetComponent<Text>().enabled = false;
		txtOdds.transform.Find("Texth").gameObject.SetActive(value: true);
		payBet.transform.Find("ImageBg").gameObject.SetActive(value: false);
		payBet.transform.Find("TextS").gameObject.SetActive(value: false);
		payBet.transform.Find("TextNum").gameObject.SetActive(value: false);
		payBet.transform.Find("Texth").gameObject.SetActive(value: true);
		hjf();
		curBet = string.Empty;
		curLuckNum = 0;
		targetLuckNum = 9;
		numType = 0;
		recordValue = 0;
	}

	public void hiy(int itemId)
	{
		curItemId = itemId;
		numType = 0;
		base.transform.Find("TextTitle").GetComponent<Text>().text = curItemId + 1 + ".";
	}

	private void OnDisable()
	{
		payBet.onClick.RemoveListener(hiv);
	}

	public void hjb(bool show)
	{
		txtOdds.transform.Find("Texth").gameObject.SetActive(!show);
		txtOdds.enabled = show;
	}

	public void beqi()
	{
		StopCoroutine("LoopFlash");
		payBet.transform.Find("ImageBg").gameObject.SetActive(value: false);
		if (curBet == string.Empty)
		{
			payBet.transform.Find("TextS").gameObject.SetActive(value: false);
			payBet.transform.Find("Texth").gameObject.SetActive(value: true);
		}
	}

	/// <summary>
	/// Blinks the TextS prompt with a 0.7 s on / 0.7 s off cycle. Each cycle restarts itself by
	/// name so that StopCoroutine("LoopFlash") can end it.
	/// </summary>
	private IEnumerator LoopFlash()
	{
		payBet.transform.Find("TextS").gameObject.SetActive(value: true);
		yield return new WaitForSeconds(0.7f);
		payBet.transform.Find("TextS").gameObject.SetActive(value: false);
		yield return new WaitForSeconds(0.7f);
		StartCoroutine("LoopFlash");
	}

	/// <summary>
	/// Writes the subtotal and discount. For example, discount 500, bet 20 and multiple 100 give a
	/// gross of 2000, a discount of 100 and a subtotal of 1900.
	/// </summary>
	private void hje(float discount, int bet)
	{
		txtSubtotal.text = CoinFormat.Grouped((int)(bet * multiple - (float)(bet * multiple) * (discount / 10000f)));
		txtDiscount.text = CoinFormat.Grouped((int)((float)(bet * multiple) * (discount / 10000f)));
		// The figures stay hidden until both a type and a stake are chosen, though the text is
		// still written.
		if (numType == 0 || bet == 0)
		{
			base.transform.Find("TextDis").GetComponent<Text>().enabled = false;
			base.transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
			base.transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
			base.transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
			return;
		}
		base.transform.Find("TextDis").GetComponent<Text>().enabled = true;
		base.transform.Find("TextSubtotal").GetComponent<Text>().enabled = true;
		base.transform.Find("TextDis/Texth").GetComponent<Text>().enabled = false;
		base.transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = false;
	}

	/// <summary>
	/// Same option and multiplier setup as hjd.
	/// </summary>
	public void beqo(int betMultiple, SortedDictionary<int, int> shioTypes)
	{
		multiple = betMultiple;
		int optionIndex = 0;
		foreach (int value in shioTypes.Values)
		{
			int shioIndex = value - 501;
			optionIndex++;
			type.options[optionIndex].text = Singleton<LocManager>.GetInstance().GetText((LocKey)(43 + shioIndex));
			type.options[optionIndex].image = UIGame40Root.GetInstance().shioName[shioIndex];
			shioBt.Add(value);
		}
	}

	/// <summary>
	/// Net stake after discount, truncated to int; it needs a non-empty curBet.
	/// </summary>
	public int hjh()
	{
		return (int)((float)(int.Parse(curBet) * multiple) - (float)(int.Parse(curBet) * multiple) * (curDisNum / 10000f));
	}

	/// <summary>
	/// Same total as hjg: 0 when empty.
	/// </summary>
	public int beqr()
	{
		if (curBet == string.Empty)
		{
			return 0;
		}
		return int.Parse(curBet) * multiple;
	}

	/// <summary>
	/// Same bet construction as bequ.
	/// </summary>
	public oneBet hjj()
	{
		oneBet oneBet = new oneBet();
		oneBet.countryType = UIGame40Root.GetInstance().curCountryId;
		if (UIGame40Root.GetInstance().curGameId >= 4)
		{
			oneBet.roomType = UIGame40Root.GetInstance().curGameId;
		}
		else
		{
			oneBet.roomType = UIGame40Root.GetInstance().speace4D;
		}
		oneBet.betType = numType;
		oneBet.betNumber = "0";
		oneBet.betJetton = long.Parse(curBet) * multiple;
		oneBet.betType_2 = 0;
		return oneBet;
	}

	public void beqq()
	{
		base.transform.Find("TextDis").GetComponent<Text>().enabled = false;
		base.transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
		base.transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
		base.transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
	}

	public void hja(int odds)
	{
		WriteAllCoinData.WritedibetOdds(txtOdds, odds);
		txtOdds.transform.Find("Texth").gameObject.SetActive(value: false);
		txtOdds.enabled = true;
	}

	/// <summary>
	/// Same digit handling as beqg.
	/// </summary>
	public void hiw(int digit)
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
		if (curBet != string.Empty)
		{
			hje(curDisNum, int.Parse(curBet));
			StopCoroutine("LoopFlash");
			payBet.transform.Find("TextNum").GetComponent<Text>().text = curBet;
			payBet.transform.Find("TextS").gameObject.SetActive(value: false);
			payBet.transform.Find("TextNum").gameObject.SetActive(value: true);
		}
		else
		{
			payBet.transform.Find("TextNum").gameObject.SetActive(value: false);
			StartCoroutine("LoopFlash");
			hje(0f, 0);
		}
	}

	/// <summary>
	/// Same discount amount as hji.
	/// </summary>
	public int beqt()
	{
		return (int)((float)(int.Parse(curBet) * multiple) * (curDisNum / 10000f));
	}

	/// <summary>
	/// Same net stake as hjh.
	/// </summary>
	public int beqs()
	{
		return (int)((float)(int.Parse(curBet) * multiple) - (float)(int.Parse(curBet) * multiple) * (curDisNum / 10000f));
	}

	/// <summary>
	/// Current bet type, where 0 means none chosen (same as beqk).
	/// </summary>
	public int hiz()
	{
		return numType;
	}
}
