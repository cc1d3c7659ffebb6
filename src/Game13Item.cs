/*
 * Drives one bet row of a Unity lottery screen: two digit slots held in numBet, a stake typed
 * digit by digit into curBet, a blinking highlight on whichever button is selected, and the
 * discount and subtotal shown for that stake. Selection runs through SelectBetButton or
 * ButtonNumClick into ButtonChage, which sets curBtn and index; SetAddNum, SetAddBetting and the
 * LuckType methods then act on that selection. LoopFlash, ButtonChage and SetFlashBg all read
 * curBtn, so the flash is stopped before the selection changes. SetMultiple or SetMoney and
 * SetDiscount(roomDisc) should come before stake entry, because the discount maths reads multiple
 * and curDisNum. GetBet and GetBetting produce the LotteryProto.oneBet for the row.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Game13Item : MonoBehaviour
{
	public delegate void GetOdds();

	public Game13Item.GetOdds writeOdds;

	private int curItemId;

	[SerializeField]
	private Text txtDiscount;

	[SerializeField]
	private Text txtSubtotal;

	[SerializeField]
	private Text txtOdds;

	private bool openFlash;

	private GameObject curBtn;

	/// <summary>
	/// Which numBet slot the selected button edits, or -1 when the stake button or nothing is
	/// selected; LuckType, SetAddNum and SetFlashBg index numBet with it, so they expect a digit
	/// slot to be selected.
	/// </summary>
	private int index = -1;

	/// <summary>
	/// Two digit slots, where -1 means empty; StartButton passes true to hjs only when both are
	/// filled.
	/// </summary>
	private int[] numBet = new int[]
	{
		-1,
		-1
	};

	/// <summary>
	/// Stake as typed text: no leading zero, length capped at betCount, and empty means no stake.
	/// </summary>
	private string curBet = string.Empty;

	private int curLuckNum;

	private int targetLuckNum = 9;

	private int numType;

	private int curDisNum;

	private int multiple;

	private float oddsN;

	private float discN;

	private float subtoN;

	[SerializeField]
	private Button payBet;

	/// <summary>
	/// Holds the end digit last handed to the calendar animation by LuckType(int).
	/// </summary>
	private int stopLucklyNum;

	private void Start()
	{
		this.ButtonClearAll();
	}

	private void OnEnable()
	{
		// OnDisable removes every listener from payBet, not only this one, so re-enabling re-adds
		// exactly one.
		this.payBet.onClick.AddListener(new UnityAction(this.ButtonBetClick));
	}

	private void OnDisable()
	{
		this.payBet.onClick.RemoveAllListeners();
	}

	/// <summary>
	/// betJetton is stake times multiple: curBet "25" with multiple 10 gives 250. roomType is
	/// curGameId when it is 4 or more, otherwise speace4D. long.Parse throws on an empty curBet, so
	/// CheckBetNum can be used to check for a stake first.
	/// </summary>
	public LotteryProto.oneBet GetBet()
	{
		return new LotteryProto.oneBet
		{
			countryType = UIGame40Root.GetInstance().curCountryId,
			roomType = ((UIGame40Root.GetInstance().curGameId >= 4) ? UIGame40Root.GetInstance().curGameId : UIGame40Root.GetInstance().speace4D),
			betType = this.numType,
			betNumber = "0",
			betJetton = long.Parse(this.curBet) * this.multiple,
			betType_2 = 0
		};
	}

	/// <summary>
	/// Odds arrive scaled by 10000, so 12500 gives oddsN 1.25; a negative value switches
	/// SetDiscount to its other formula.
	/// </summary>
	public void SetOddsPer(int odds)
	{
		this.oddsN = (float)odds / 10000f;
		WriteAllCoinData.WritedibetOdds(this.txtOdds, odds);
	}

	/// <summary>
	/// Casts the float to long, dropping any fraction.
	/// </summary>
	public long GetDiscount()
	{
		return (long)this.discN;
	}

	public long GetSubTotal()
	{
		return (long)this.subtoN;
	}

	/// <summary>
	/// Deselects the current button: stops the blink, hides its background, puts the placeholder
	/// text back if its slot or the stake is empty, then clears curBtn and index. BetNumClear does
	/// the same.
	/// </summary>
	public void SetStart()
	{
		if (this.curBtn != null)
		{
			base.StopCoroutine("LoopFlash");
			this.curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
			if (this.index != -1 && this.numBet[this.index] == -1)
			{
				this.curBtn.transform.Find("TextS").gameObject.SetActive(false);
				this.curBtn.transform.Find("Texth").gameObject.SetActive(true);
			}
			if (this.curBet == string.Empty && this.curBtn.name == "ButtonBet")
			{
				this.curBtn.transform.Find("TextS").gameObject.SetActive(false);
				this.curBtn.transform.Find("Texth").gameObject.SetActive(true);
			}
			this.index = -1;
			this.curBtn = null;
		}
	}

	/// <summary>
	/// Animates from the slot's digit (0 if empty) to type; if they match, the target is moved so
	/// the roll still changes: 0 to 1, 9 to 0, otherwise +1, e.g. slot 4 with type 4 rolls to 5.
	/// </summary>
	public void LuckType(int type)
	{
		int num = 0;
		if (this.numBet[this.index] != -1)
		{
			num = this.numBet[this.index];
		}
		if (num == type)
		{
			if (type == 0)
			{
				type = 1;
			}
			else if (type == 9)
			{
				type = 0;
			}
			else
			{
				type++;
			}
		}
		this.stopLucklyNum = type;
		this.curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().StartCalendar(num, type);
	}

	public int GetNum()
	{
		return this.numType;
	}

	public void LuckType()
	{
		this.curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().Stop();
	}

	public void GetNowStop()
	{
		this.curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().Stop();
	}

	/// <summary>
	/// Ids 0 to 5 map to bet types 901, 903, 905, 902, 904, 906; any other id leaves numType as it
	/// was. The title shows the id plus one.
	/// </summary>
	public void SetItemId(int id)
	{
		this.curItemId = id;
		base.transform.Find("TextTitle").GetComponent<Text>().text = this.curItemId + 1 + ".";
		switch (this.curItemId)
		{
		case 0:
			this.numType = 901;
			return;
		case 1:
			this.numType = 903;
			return;
		case 2:
			this.numType = 905;
			return;
		case 3:
			this.numType = 902;
			return;
		case 4:
			this.numType = 904;
			return;
		case 5:
			this.numType = 906;
			return;
		default:
			return;
		}
	}

	public void SetMultiple(int multi)
	{
		this.multiple = multi;
	}

	/// <summary>
	/// Writes a digit into the selected slot, or clears it with -1 and restarts the blink;
	/// StartButton then rechecks whether both slots are filled. Nothing happens with no button
	/// selected.
	/// </summary>
	public void SetAddNum(int num)
	{
		if (this.curBtn != null)
		{
			base.StopCoroutine("LoopFlash");
			this.numBet[this.index] = num;
			if (num != -1)
			{
				this.curBtn.transform.Find("TextNum").GetComponent<Text>().text = num.ToString();
				this.curBtn.transform.Find("TextS").gameObject.SetActive(false);
				this.curBtn.transform.Find("TextNum").gameObject.SetActive(true);
			}
			else
			{
				this.curBtn.transform.Find("TextNum").gameObject.SetActive(false);
				base.StartCoroutine("LoopFlash");
			}
			this.StartButton();
		}
	}

	/// <summary>
	/// -1 deletes the last character; a 0 is ignored while the stake is empty. Trace: "" + 0 stays
	/// "", + 3 gives "3", + 0 gives "30", -1 gives "3". The stake changes even with no selection;
	/// only the display and totals need curBtn.
	/// </summary>
	public void SetAddBetting(int num)
	{
		if (num == -1)
		{
			if (this.curBet != string.Empty)
			{
				this.curBet = this.curBet.Substring(0, this.curBet.Length - 1);
			}
		}
		else if (this.curBet == string.Empty && num != 0 && this.curBet.Length < UIGame40Root.GetInstance().betCount)
		{
			this.curBet += num;
		}
		else if (this.curBet != string.Empty && this.curBet.Length < UIGame40Root.GetInstance().betCount)
		{
			this.curBet += num;
		}
		if (this.curBtn != null)
		{
			base.StopCoroutine("LoopFlash");
			if (this.curBet != string.Empty)
			{
				this.SetDiscount((float)this.curDisNum, int.Parse(this.curBet));
				this.curBtn.transform.Find("TextNum").GetComponent<Text>().text = this.curBet;
				this.curBtn.transform.Find("TextS").gameObject.SetActive(false);
				this.curBtn.transform.Find("TextNum").gameObject.SetActive(true);
				return;
			}
			this.curBtn.transform.Find("TextNum").gameObject.SetActive(false);
			base.StartCoroutine("LoopFlash");
			// Money 0 zeroes discN and subtoN and switches the row to its placeholder texts.
			this.SetDiscount(0f, 0);
		}
	}

	public LotteryProto.oneBet GetBetting()
	{
		return new LotteryProto.oneBet
		{
			countryType = UIGame40Root.GetInstance().curCountryId,
			roomType = ((UIGame40Root.GetInstance().curGameId >= 4) ? UIGame40Root.GetInstance().curGameId : UIGame40Root.GetInstance().speace4D),
			betType = this.numType,
			betNumber = "0",
			betJetton = long.Parse(this.curBet) * this.multiple,
			betType_2 = 0
		};
	}

	/// <summary>
	/// Returns 0 for no stake, otherwise stake times multiple.
	/// </summary>
	public int CheckBetNum()
	{
		if (this.curBet == string.Empty)
		{
			return 0;
		}
		return int.Parse(this.curBet) * this.multiple;
	}

	public int GetBetType()
	{
		return this.numType;
	}

	public void BetNumClear()
	{
		if (this.curBtn != null)
		{
			base.StopCoroutine("LoopFlash");
			this.curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
			if (this.index != -1 && this.numBet[this.index] == -1)
			{
				this.curBtn.transform.Find("TextS").gameObject.SetActive(false);
				this.curBtn.transform.Find("Texth").gameObject.SetActive(true);
			}
			if (this.curBet == string.Empty && this.curBtn.name == "ButtonBet")
			{
				this.curBtn.transform.Find("TextS").gameObject.SetActive(false);
				this.curBtn.transform.Find("Texth").gameObject.SetActive(true);
			}
			this.index = -1;
			this.curBtn = null;
		}
	}

	/// <summary>
	/// Empty slot: a random digit from 0 to 8, since Random.Range with ints excludes its upper
	/// bound. Filled slot: its digit, stepped down by one when it equals targetLuckNum, with 0
	/// wrapping to 9.
	/// </summary>
	private void LuckyNum()
	{
		if (this.numBet[this.index] == -1)
		{
			this.curLuckNum = UnityEngine.Random.Range(0, 9);
		}
		else
		{
			this.curLuckNum = this.numBet[this.index];
			if (this.curLuckNum == this.targetLuckNum)
			{
				if (this.curLuckNum != 0)
				{
					this.curLuckNum--;
				}
				else
				{
					this.curLuckNum = 9;
				}
			}
		}
	}

	private void ButtonNumClick(Transform btn, int num)
	{
		UIGame40Root.GetInstance().btnData = UIGame40Root.b.num;
		// ButtonChage runs before index and curBtn are overwritten because it restores the
		// previous button using the previous index.
		this.ButtonChage(btn);
		this.index = num;
		this.curBtn = btn.gameObject;
		if (this.numBet[num] != -1)
		{
			btn.Find("TextS").gameObject.SetActive(false);
			btn.Find("TextNum").gameObject.SetActive(true);
			return;
		}
		base.StartCoroutine("LoopFlash");
		btn.Find("TextNum").gameObject.SetActive(false);
	}

	private void ButtonBetClick()
	{
		this.SelectBetButton(this.payBet.transform);
	}

	private void SelectBetButton(Transform btn)
	{
		UIGame40Root.GetInstance().btnData = UIGame40Root.b.bet;
		this.ButtonChage(btn);
		// An index of -1 marks the stake button as the selection, so digit-slot methods must not
		// be used while it is selected.
		this.index = -1;
		this.curBtn = btn.gameObject;
		if (this.curBet != string.Empty)
		{
			btn.Find("TextS").gameObject.SetActive(false);
			btn.Find("TextNum").gameObject.SetActive(true);
			return;
		}
		base.StartCoroutine("LoopFlash");
		btn.Find("TextNum").gameObject.SetActive(false);
	}

	/// <summary>
	/// Stops the blink first, then highlights btn; a different previous button loses its highlight,
	/// and SetFlashBg restores its placeholder, choosing stake or digit rules by the name
	/// "ButtonBet".
	/// </summary>
	private void ButtonChage(Transform btn)
	{
		base.StopCoroutine("LoopFlash");
		UIGame40Root.GetInstance().hjo();
		UIGame40Root.GetInstance().hjx();
		UIGame40Root.GetInstance().hjr(this.curItemId);
		btn.Find("ImageBg").gameObject.SetActive(true);
		btn.Find("Texth").gameObject.SetActive(false);
		if (this.curBtn != btn.gameObject && this.curBtn != null)
		{
			this.curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
			if (this.curBtn.name == "ButtonBet")
			{
				this.SetFlashBg(false);
				Debug.Log("上一个按钮是钱");
			}
			else
			{
				this.SetFlashBg(true);
				Debug.Log("上一个按钮是数字");
			}
		}
	}

	/// <summary>
	/// Resets entry state and display, but keeps multiple, curDisNum, oddsN and numType;
	/// SetDisplayClear does the same.
	/// </summary>
	public void ButtonClearAll()
	{
		this.payBet.transform.Find("ImageBg").gameObject.SetActive(false);
		this.payBet.transform.Find("TextS").gameObject.SetActive(false);
		this.payBet.transform.Find("TextNum").gameObject.SetActive(false);
		this.payBet.transform.Find("Texth").gameObject.SetActive(true);
		this.ClearShowDisSub();
		this.openFlash = false;
		this.curBtn = null;
		this.index = -1;
		for (int i = 0; i < this.numBet.Length; i++)
		{
			this.numBet[i] = -1;
		}
		this.curBet = string.Empty;
		this.curLuckNum = 0;
		this.targetLuckNum = 9;
		this.discN = 0f;
		this.subtoN = 0f;
	}

	public void SetDisplayClear()
	{
		this.payBet.transform.Find("ImageBg").gameObject.SetActive(false);
		this.payBet.transform.Find("TextS").gameObject.SetActive(false);
		this.payBet.transform.Find("TextNum").gameObject.SetActive(false);
		this.payBet.transform.Find("Texth").gameObject.SetActive(true);
		this.ClearShowDisSub();
		this.openFlash = false;
		this.curBtn = null;
		this.index = -1;
		for (int i = 0; i < this.numBet.Length; i++)
		{
			this.numBet[i] = -1;
		}
		this.curBet = string.Empty;
		this.curLuckNum = 0;
		this.targetLuckNum = 9;
		this.discN = 0f;
		this.subtoN = 0f;
	}

	public void SetMoney(int money)
	{
		this.multiple = money;
	}

	/// <summary>
	/// Passes true to hjs only when both digit slots are filled.
	/// </summary>
	private void StartButton()
	{
		if (this.numBet[0] == -1 || this.numBet[1] == -1)
		{
			UIGame40Root.GetInstance().hjs(false);
			return;
		}
		UIGame40Root.GetInstance().hjs(true);
	}

	public void SetDiscount(LotteryProto.roomDisc discount)
	{
		// The rate is in units of 1/10000, as SetDiscount divides it by 10000.
		this.curDisNum = discount.disc_normal;
	}

	/// <summary>
	/// Base = money times multiple. With non-negative odds, discount = base × num / 10000 and
	/// subtotal = base − discount: 100 × 10 at rate 500 gives 50 and 950. With negative odds, the
	/// base is first raised to base × (1 − oddsN): oddsN −0.5 turns 1000 into 1500, giving 75 and
	/// 1425. Texts show truncated longs; discN and subtoN keep the floats.
	/// </summary>
	private void SetDiscount(float num, int money)
	{
		int num2 = money * this.multiple;
		if (this.oddsN >= 0f)
		{
			this.txtDiscount.text = CoinFormat.Grouped((long)((float)num2 * (num / 10000f)));
			this.txtSubtotal.text = CoinFormat.Grouped((long)((float)num2 - (float)num2 * (num / 10000f)));
			this.discN = (float)num2 * (num / 10000f);
			this.subtoN = (float)num2 - (float)num2 * (num / 10000f);
		}
		else
		{
			this.txtDiscount.text = CoinFormat.Grouped((long)(((float)num2 * this.oddsN * -1f + (float)num2) * (num / 10000f)));
			this.txtSubtotal.text = CoinFormat.Grouped((long)((float)num2 * this.oddsN * -1f + (float)num2 - ((float)num2 * this.oddsN * -1f + (float)num2) * (num / 10000f)));
			Debug.Log(string.Concat(new object[]
			{
				"当前的ODDS: ",
				this.oddsN,
				" 当前的discount：",
				this.curDisNum
			}));
			this.discN = ((float)num2 * this.oddsN * -1f + (float)num2) * (num / 10000f);
			this.subtoN = (float)num2 * this.oddsN * -1f + (float)num2 - ((float)num2 * this.oddsN * -1f + (float)num2) * (num / 10000f);
		}
		// Values are shown only when a bet type is set and money is non-zero; otherwise the
		// placeholders show.
		if (this.numType == 0 || money == 0)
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
	/// Hides both values and shows their placeholders; ClearShowDisSubEx does the same.
	/// </summary>
	public void ClearShowDisSub()
	{
		base.transform.Find("TextDis").GetComponent<Text>().enabled = false;
		base.transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
		base.transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
		base.transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
		base.transform.Find("TextDis/Texth").gameObject.SetActive(true);
		base.transform.Find("TextSubtotal/Texth").gameObject.SetActive(true);
	}

	public void ClearShowDisSubEx()
	{
		base.transform.Find("TextDis").GetComponent<Text>().enabled = false;
		base.transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
		base.transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
		base.transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
		base.transform.Find("TextDis/Texth").gameObject.SetActive(true);
		base.transform.Find("TextSubtotal/Texth").gameObject.SetActive(true);
	}

	/// <summary>
	/// Fixes the placeholder of the button being left, using the current index or stake, so it runs
	/// before those change.
	/// </summary>
	private void SetFlashBg(bool isNum)
	{
		if (isNum)
		{
			if (this.numBet[this.index] == -1)
			{
				this.curBtn.transform.Find("Texth").gameObject.SetActive(true);
				this.curBtn.transform.Find("TextS").gameObject.SetActive(false);
				return;
			}
			this.curBtn.transform.Find("Texth").gameObject.SetActive(false);
			return;
		}
		else
		{
			if (this.curBet == string.Empty)
			{
				this.curBtn.transform.Find("Texth").gameObject.SetActive(true);
				this.curBtn.transform.Find("TextS").gameObject.SetActive(false);
				return;
			}
			this.curBtn.transform.Find("Texth").gameObject.SetActive(false);
			return;
		}
	}

	/// <summary>
	/// Blinks TextS on curBtn, 0.7 s on and 0.7 s off, until StopCoroutine("LoopFlash"); it is
	/// started by name, so it can only be stopped by that same name.
	/// </summary>
	private IEnumerator LoopFlash()
	{
		for (;;)
		{
			this.curBtn.transform.Find("TextS").gameObject.SetActive(true);
			yield return new WaitForSeconds(0.7f);
			this.curBtn.transform.Find("TextS").gameObject.SetActive(false);
			yield return new WaitForSeconds(0.7f);
		}
	}
}
