/*
 * Drives one row of a number-betting list: the row shows its item number and odds, a bet amount
 * typed digit by digit, and the discount and subtotal derived from that amount. The digit handlers
 * hfh or beji edit the curBet string. They then refresh the amount texts using the discount rate
 * set by hfl or bejn and the multiplier set by hfo or bejq. Clicking the bet button passes this
 * row's curItemId to the UIGame40Root singleton and, while no amount is entered, blinks a prompt
 * through the LoopFlash coroutine. hft and bejv package the row as a oneBet, and hfu or bejw clear
 * it for reuse.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using LotteryProto;
using UnityEngine.Events;

public class Game6Item : MonoBehaviour {
	[SerializeField]
	private Text numsTit;//序号
	[SerializeField]
	private Text numsBtn;//下注号码
	[SerializeField]
	private Text txtOdds;//赔率
	[SerializeField]
	private Text txtDiscount;//折扣
	[SerializeField]
	private Text txtSubtotal;//小计
	[SerializeField]
	private Button payBet;//下注按钮
	[HideInInspector]
	public int curItemId = 0;
	/// <summary>
	/// Typed amount as decimal digits; empty means no amount. The digit handlers never let it start
	/// with 0 and cap it at UIGame40Root.betCount characters.
	/// </summary>
	private string curBet = string.Empty;
	private int curLuckNum = 0;
	/// <summary>
	/// Along with curLuckNum and numType, this is put back to its starting value by hfu and bejw.
	/// </summary>
	private int targetLuckNum = 9;
	private string numType = string.Empty;
	/// <summary>
	/// Discount rate in ten-thousandths, taken from roomDisc.disc_normal; every formula divides it
	/// by 10000, so 500 means 5%.
	/// </summary>
	private float curDisNum = 0;//折扣
	private int multiple = 0;//倍数
	private roomDisc discT = new roomDisc();
	/// <summary>
	/// Gross stake, amount times multiple, or 0 when nothing is typed; bejr computes the same.
	/// </summary>
	public int hfp() {
		if (curBet == string.Empty) {
			return 0;
		}
		return int.Parse(curBet) * multiple;
	}
	/// <summary>
	/// Only disc_normal is read; hfl does the same.
	/// </summary>
	public void bejn(roomDisc ozz) {
		curDisNum = ozz.disc_normal;
	}
	public int beju() {
		return curItemId;
	}
	public void bejl(int ozx) {
		curItemId = ozx;
		numsBtn.text = ozx.ToString();
		numsTit.text = curItemId + 1 + ".";
	}
	private void OnBack() {
	}
	/// <summary>
	/// 更新金额
	/// </summary>
	/// <param name="discount">最新的折扣</param>
	/// <param name="betBalance">已投的钱数</param>
	void UpdateAmountDisplay (float discount ,int betBalance) {
		// Matches RefreshAmount: subtotal is stake minus discount, and each value is truncated
		// separately by the int cast.
		txtSubtotal.text = CoinFormat.Grouped((int)(betBalance * multiple - betBalance * multiple * (discount / 10000f)));
		txtDiscount.text = CoinFormat.Grouped((int)(betBalance * multiple * (discount / 10000f)));
		// A zero amount hides both figures and enables the Texth child texts in their place.
		if (betBalance == 0) {
			transform.Find ("TextDis").GetComponent<Text> ().enabled = false;
			transform.Find ("TextSubtotal").GetComponent<Text> ().enabled = false;
			transform.Find ("TextDis/Texth").GetComponent<Text> ().enabled = true;
			transform.Find ("TextSubtotal/Texth").GetComponent<Text> ().enabled = true;
		} else {
			transform.Find ("TextDis").GetComponent<Text> ().enabled = true;
			transform.Find ("TextSubtotal").GetComponent<Text> ().enabled = true;
			transform.Find ("TextDis/Texth").GetComponent<Text> ().enabled = false;
			transform.Find ("TextSubtotal/Texth").GetComponent<Text> ().enabled = false;
		}
	}
	/// <summary>
	/// Keypad input: -1 deletes the last digit, and any other value is appended as a digit. With
	/// betCount 3: "" plus 0 stays "", "" plus 4 gives "4", "12" plus 5 gives "125", and a further
	/// 7 is ignored.
	/// </summary>
	public void hfh (int a) {
		if (a == -1) {
			if (curBet != string.Empty) { 
				curBet = curBet.Substring (0, curBet.Length - 1);
			}
		} else {
			if (curBet == string.Empty && a != 0 && curBet.Length < UIGame40Root.GetInstance().betCount) {
				curBet += a;
			} else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount) {
				curBet += a;
			}
		}

		// Once an amount exists, blinking stops and the button shows the digits. When backspace
		// empties it, the prompt blinks again and RefreshAmount(0, 0) restores the placeholders.
		if (curBet != string.Empty) {
			StopCoroutine ("LoopFlash");
			RefreshAmount (curDisNum, int.Parse (curBet));
			payBet.transform.Find ("TextNum").GetComponent<Text> ().text = curBet;
			payBet.transform.Find ("TextS").gameObject.SetActive (false);
			payBet.transform.Find ("TextNum").gameObject.SetActive (true);
		} else {
			payBet.transform.Find ("TextNum").gameObject.SetActive (false);
			StartCoroutine ("LoopFlash");
			RefreshAmount (0f, 0);
		}
	}
	/// <summary>
	/// Net payable amount. int.Parse throws FormatException on an empty curBet, so call this only
	/// after an amount is entered; hfq is identical.
	/// </summary>
	public long bejs() {
		return (long)(int.Parse(curBet) * multiple - int.Parse(curBet) * multiple * (curDisNum / 10000f));
	}
	public void hfn () {
		transform.Find ("TextDis").GetComponent<Text> ().enabled = false;
		transform.Find ("TextSubtotal").GetComponent<Text> ().enabled = false;
		transform.Find ("TextDis/Texth").GetComponent<Text> ().enabled = true;
		transform.Find ("TextSubtotal/Texth").GetComponent<Text> ().enabled = true;
	}
	/// <summary>
	/// Deselects the row: stops the blink and hides ImageBg. With no amount, Texth replaces the
	/// blinking prompt.
	/// </summary>
	public void hfi() { 
		StopCoroutine("LoopFlash");
		payBet.transform.Find("ImageBg").gameObject.SetActive(false);
		if (curBet == string.Empty) {
			payBet.transform.Find("TextS").gameObject.SetActive(false);
			payBet.transform.Find("Texth").gameObject.SetActive(true);
		}
    }
	/// <summary>
	/// Same steps as hfh.
	/// </summary>
	public void beji(int ozw) {
		if (ozw == -1) {
			if (curBet != string.Empty) { 
				curBet = curBet.Substring (0, curBet.Length - 1);
			}
		} else {
			if (curBet == string.Empty && ozw != 0 && curBet.Length < UIGame40Root.GetInstance().betCount) {
				curBet += ozw;
			} else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount) {
				curBet += ozw;
			}
		}
			
		if (curBet != string.Empty) {
			StopCoroutine ("LoopFlash");
			RefreshAmount (curDisNum, int.Parse (curBet));
			payBet.transform.Find ("TextNum").GetComponent<Text> ().text = curBet;
			payBet.transform.Find ("TextS").gameObject.SetActive (false);
			payBet.transform.Find ("TextNum").gameObject.SetActive (true);
		} else {
			payBet.transform.Find ("TextNum").gameObject.SetActive (false);
			StartCoroutine ("LoopFlash");
			RefreshAmount (0f, 0);
		}
	}
	/// <summary>
	/// Pairs with OnEnable so OnPayBetClick stays registered once for each enabled period.
	/// </summary>
	void OnDisable(){
		payBet.onClick.RemoveListener(OnPayBetClick);
	}
	public void hfk(int a) {
		// The odds value is written into txtOdds, and its Texth placeholder is then hidden.
		WriteAllCoinData.WritedibetOdds(txtOdds, a);
		txtOdds.GetComponent<Text>().enabled = true;
		txtOdds.transform.Find("Texth").gameObject.SetActive(false);
	}
	/// <summary>
	/// Marks the bet mode on UIGame40Root, runs its hjo and hjx, then hands it this row's id before
	/// highlighting the button. With no amount, the prompt starts blinking.
	/// </summary>
	void OnPayBetClick(){
		UIGame40Root.GetInstance().btnData = UIGame40Root.b.bet;
		UIGame40Root.GetInstance().hjo();
		UIGame40Root.GetInstance().hjx();
		UIGame40Root.GetInstance().hjr(curItemId);
		payBet.transform.Find("ImageBg").gameObject.SetActive (true);
		payBet.transform.Find ("Texth").gameObject.SetActive (false);
		if (curBet != string.Empty) {
			payBet.transform.Find ("TextS").gameObject.SetActive (false);
			payBet.transform.Find ("TextNum").gameObject.SetActive (true);
		} else {
			StartCoroutine ("LoopFlash");
			payBet.transform.Find ("TextNum").gameObject.SetActive (false);
		}
	}
    public void hfo(int a) {
		multiple = a;
	}
	/// <summary>
	/// Runs one 1.4-second blink cycle, then hands over to LoopFlash instead of restarting itself.
	/// </summary>
	IEnumerator FlashRepeat () {
        payBet.transform.Find("TextS").gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.7f);
        StartCoroutine("LoopFlash");
    }
	public long hfq(){
		return (long)(int.Parse(curBet) * multiple - int.Parse(curBet) * multiple * (curDisNum / 10000f));
	}
	/// <summary>
	/// Discount alone: stake 75 at rate 500 gives 3.75, truncated to 3; hfr is identical.
	/// </summary>
	public long bejt(){
		return (long)(int.Parse(curBet) * multiple * (curDisNum / 10000f));
	}
	public int bejr() {
		if (curBet == string.Empty) {
			return 0;
		}
		return int.Parse(curBet) * multiple;
	}
	void OnEnable(){
		payBet.onClick.AddListener(OnPayBetClick);
	}
	/// <summary>
	/// Clears the button visuals and amount figures and empties curBet, so the hfp and bejr totals
	/// drop to 0.
	/// </summary>
	public void hfu () {
		payBet.transform.Find("ImageBg").gameObject.SetActive (false);
		payBet.transform.Find ("TextS").gameObject.SetActive (false);
		payBet.transform.Find ("TextNum").gameObject.SetActive (false);
		payBet.transform.Find ("Texth").gameObject.SetActive (true);
		hfn ();
		curBet = string.Empty;
		curLuckNum = 0;
		targetLuckNum = 9;
		numType = string.Empty;
	}
	/// <summary>
	/// Example: amount 25, multiple 3, rate 500 gives stake 75 and discount 3.75, so subtotal 71.25
	/// shows as 71 and discount as 3.
	/// </summary>
	private void RefreshAmount(float discount, int betBalance) {
		txtSubtotal.text = CoinFormat.Grouped((int)(betBalance * multiple - betBalance * multiple * (discount / 10000f)));
		txtDiscount.text = CoinFormat.Grouped((int)(betBalance * multiple * (discount / 10000f)));
		if (betBalance == 0) {
			transform.Find ("TextDis").GetComponent<Text> ().enabled = false;
			transform.Find ("TextSubtotal").GetComponent<Text> ().enabled = false;
			transform.Find ("TextDis/Texth").GetComponent<Text> ().enabled = true;
			transform.Find ("TextSubtotal/Texth").GetComponent<Text> ().enabled = true;
		} else {
			transform.Find ("TextDis").GetComponent<Text> ().enabled = true;
			transform.Find ("TextSubtotal").GetComponent<Text> ().enabled = true;
			transform.Find ("TextDis/Texth").GetComponent<Text> ().enabled = false;
			transform.Find ("TextSubtotal/Texth").GetComponent<Text> ().enabled = false;
		}
	}
	private void OnReset () {
	}
    public void hfl(roomDisc a) {
		curDisNum = a.disc_normal;
	}
	void Start () {
    }
	/// <summary>
	/// Same reset as hfu.
	/// </summary>
	public void bejw () {
		payBet.transform.Find("ImageBg").gameObject.SetActive (false);
		payBet.transform.Find ("TextS").gameObject.SetActive (false);
		payBet.transform.Find ("TextNum").gameObject.SetActive (false);
		payBet.transform.Find ("Texth").gameObject.SetActive (true);
		hfn ();
		curBet = string.Empty;
		curLuckNum = 0;
		targetLuckNum = 9;
		numType = string.Empty;
	}
	/// <summary>
	/// Shows TextS for 0.7 s, hides it for 0.7 s, then starts a fresh LoopFlash by name. Because
	/// each cycle is a new instance, callers stop it with StopCoroutine("LoopFlash"), which halts
	/// whichever instance is running on this component.
	/// </summary>
	IEnumerator LoopFlash () {
		payBet.transform.Find("TextS").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.7f);
		payBet.transform.Find("TextS").gameObject.SetActive(false);
		yield return new WaitForSeconds(0.7f);
		StartCoroutine("LoopFlash");
	}
	public long hfr(){
		return (long)(int.Parse(curBet) * multiple * (curDisNum / 10000f));
	}
	/// <summary>
	/// Registers the same handler that OnEnable adds.
	/// </summary>
	private void AddPayBetListener() {
		payBet.onClick.AddListener(OnPayBetClick);
	}
	public int hfs() {
		return curItemId;
	}
	/// <summary>
	/// Same as hfk.
	/// </summary>
	public void bejm(int ozy) {
		WriteAllCoinData.WritedibetOdds(txtOdds, ozy);
		txtOdds.GetComponent<Text>().enabled = true;
		txtOdds.transform.Find("Texth").gameObject.SetActive(false);
	}
	/// <summary>
	/// Same as hfn: hides the discount and subtotal figures and shows their placeholders.
	/// </summary>
	public void bejp () {
		transform.Find ("TextDis").GetComponent<Text> ().enabled = false;
		transform.Find ("TextSubtotal").GetComponent<Text> ().enabled = false;
		transform.Find ("TextDis/Texth").GetComponent<Text> ().enabled = true;
		transform.Find ("TextSubtotal/Texth").GetComponent<Text> ().enabled = true;
	}
	/// <summary>
	/// Same as hfi.
	/// </summary>
	public void bejk () { 
		StopCoroutine("LoopFlash");
		payBet.transform.Find("ImageBg").gameObject.SetActive(false);
		if (curBet == string.Empty) {
			payBet.transform.Find("TextS").gameObject.SetActive(false);
			payBet.transform.Find("Texth").gameObject.SetActive(true);
		}
    }
    public void hfj(int a) {
        curItemId = a;
        numsBtn.text = a.ToString();
        numsTit.text = curItemId + 1 + ".";
    }
    /// <summary>
    /// Performs the same steps as OnPayBetClick.
    /// </summary>
    void OnPayBetSelected(){
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.bet;
        UIGame40Root.GetInstance().hjo();
        UIGame40Root.GetInstance().hjx();
        UIGame40Root.GetInstance().hjr(curItemId);
        payBet.transform.Find("ImageBg").gameObject.SetActive(true);
        payBet.transform.Find("Texth").gameObject.SetActive(false);
        if (curBet != string.Empty) {
            payBet.transform.Find("TextS").gameObject.SetActive(false);
            payBet.transform.Find("TextNum").gameObject.SetActive(true);
        } else {
            StartCoroutine("LoopFlash");
            payBet.transform.Find("TextNum").gameObject.SetActive(false);
        }
    }
	void RemovePayBetListener(){
		payBet.onClick.RemoveListener(OnPayBetClick);
	}
	public void bejq(int pac) {
		multiple = pac;
	}
	/// <summary>
	/// Builds the wire bet. roomType is curGameId when it is 4 or more, and speace4D otherwise. The
	/// stake uses long arithmetic, and long.Parse throws on an empty curBet.
	/// </summary>
	public oneBet bejv () {
		oneBet ooo = new oneBet();
		ooo.countryType = UIGame40Root.GetInstance().curCountryId;
		if (UIGame40Root.GetInstance().curGameId >= 4) {
			ooo.roomType = UIGame40Root.GetInstance().curGameId;
		} else {
			ooo.roomType = UIGame40Root.GetInstance().speace4D;
		}
		ooo.betType = 201;
		ooo.betNumber = curItemId.ToString();
		ooo.betJetton = long.Parse(curBet) * multiple;
		return ooo;
	}
	void Update () {

    }
	/// <summary>
	/// Same result as bejv.
	/// </summary>
	public oneBet hft () {
		oneBet ooo = new oneBet();
		ooo.countryType = UIGame40Root.GetInstance().curCountryId;
		if (UIGame40Root.GetInstance().curGameId >= 4) {
			ooo.roomType = UIGame40Root.GetInstance().curGameId;
		} else {
			ooo.roomType = UIGame40Root.GetInstance().speace4D;
		}
		ooo.betType = 201;
		ooo.betNumber = curItemId.ToString();
		ooo.betJetton = long.Parse(curBet) * multiple;
		return ooo;
	}
}
