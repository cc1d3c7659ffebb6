/*
 * Fills one row of a lottery bet list with a bet's stake, discounted amount, actual amount, odds,
 * a win/lose or status label and the bet digits, writing into serialized Unity Text and GameObject
 * references. There are two history entry points, the oneBetHistory_Lottery OnDataUpdate overload
 * and RefreshBetHistory, which run the same steps. There are also two live-bet entry points, the
 * oneBet OnDataUpdate overload and ShowBetWithMessage, which take a caller-supplied status string.
 * Each path formats the stake, computes the discount and resets the odds layout, then a switch on
 * betType chooses which digit slots get which characters of betNumber and whether a type label
 * shows. The row keeps no data of its own, so each call overwrites only what its branches reach,
 * and anything left untouched keeps what the previous call set.
 */
using ClientProto;
using LotteryProto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Implements IBetDetailsItem. The branches index up to itemNum[3] and oddsText[2], so the prefab
/// needs at least four digit slots and three odds labels.
/// </summary>
public class DetailsDataItem4DC : MonoBehaviour, IBetDetailsItem {
	[SerializeField]
	private GameObject[] itemNum;

	[SerializeField]
	private Text[] oddsText;

	[SerializeField]
	private Text betText;

	[SerializeField]
	private Text disCountText;

	[SerializeField]
	private Text subText;

	[SerializeField]
	private Text typeText;

	[SerializeField]
	private Text textWl;

	public int curItemId;

	/// <summary>
	/// Renders a settled history record. oja acts as a room-type gate (values up to 2 reset the
	/// slots and odds layout). When ojb is true, the win/lose label is not touched.
	/// </summary>
	public void OnDataUpdate(oneBetHistory_Lottery oiz, int oja, bool ojb, bool ojc)
    {
        base.gameObject.SetActive(value: true);
        typeText.gameObject.SetActive(value: false);

        // The full grouped stake is written first, and the next check may replace it with an
        // abbreviation.
        betText.text = CoinFormat.Grouped(oiz.betJetton);
        betText.transform.parent.GetComponent<Image>().enabled = false;
        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so any Screen value other
        // than 1, including a missing one, abbreviates stakes of 1000 or more to thousands with a
        // k suffix, e.g. 5000 becomes "5k".
        if (PlayerPrefs.GetInt("Screen") != 1 && oiz.betJetton >= 1000) {
            betText.text = oiz.betJetton / 1000 + "k";
        }
        // In the history path the font size depends only on the stake, not on the Screen setting:
        // 30 from one million upward, 40 below that.
        if (oiz.betJetton >= 1000000) {
            betText.fontSize = 30;
        }
        else {
            betText.fontSize = 40;
        }

        // Odds and disc are in ten-thousandths. A negative odds value first scales the stake by (1
        // - odds/10000), then disc/10000 applies. Example with stake 1000 and disc 5000: odds 2000
        // gives 1000 × 0.5 = 500, while odds -5000 gives 1000 × 1.5 × 0.5 = 750.
        var num = 0.0;
        if (oiz.odds < 0) {
            num = oiz.betJetton * (1f - (float)oiz.odds / 10000f) * ((float)oiz.disc / 10000f);
        }
        else {
            num = oiz.betJetton * ((float)oiz.disc / 10000f);
        }

        // The (int) cast drops any fraction before grouping, so stake 1 with disc 5000 shows 0.
        disCountText.text = CoinFormat.Grouped((int)num);
        subText.text = CoinFormat.Grouped(oiz.actualBetJetton);
        // When ojb is true this whole block is skipped, and textWl keeps the text and colour from
        // the previous call.
        if (ojb) {
        }
        else {
            textWl.color = new Color(0.24f, 0.6f, 0f, 1f);
            // A server-supplied wlShow text wins over the computed amount. A null wlShow is not
            // equal to string.Empty, so it also takes this branch.
            if (oiz.wlShow != string.Empty) {
                textWl.text = oiz.wlShow;
            }
            else if (oiz.win > 0) {
                // win is divided by 10000 before grouping, e.g. 1,500,000 shows as "+" followed by
                // grouped 150. Only a strictly positive win gets here; zero falls through to LOSE.
                textWl.text = "+" + CoinFormat.Grouped(oiz.win / 10000);
            }
            else {
                // With no wlShow and a win of zero or less, the label reads LOSE and switches from
                // green to red.
                textWl.text = "LOSE";
                textWl.color = new Color(0.87f, 0.18f, 0.18f, 1f);
            }
        }

        // The main odds label is always written before the layout branch, so the repositioning
        // below moves a label that is already filled.
        WriteAllCoinData.WritedibetOdds(oddsText[0], oiz.odds);
        // Only room values up to 2 hide every TextNum and reset the odds layout. For larger
        // values, digits shown by an earlier call stay visible unless the switch overwrites those
        // slots.
        if (oja <= 2) {
            for (int i = 0; i < itemNum.Length; i++) {
                itemNum[i].transform.Find("TextNum").gameObject.SetActive(value: false);
            }

            // Types 21 and 22 show all three odds labels. The main one moves up to y 24.4, keeping
            // its x, to make room for the other two.
            if (oiz.betType == 22 || oiz.betType == 21) {
                WriteAllCoinData.WritedibetOdds(oddsText[1], oiz.odds_1);
                WriteAllCoinData.WritedibetOdds(oddsText[2], oiz.odds_2);
                oddsText[1].gameObject.SetActive(value: true);
                oddsText[2].gameObject.SetActive(value: true);
                oddsText[0].transform.localPosition = new Vector3(oddsText[0].transform.localPosition.x, 24.4f, 0f);
            }
            else if (oiz.betType <= 29) {
                oddsText[1].gameObject.SetActive(value: false);
                oddsText[2].gameObject.SetActive(value: false);
                oddsText[0].transform.localPosition = new Vector3(oddsText[0].transform.localPosition.x, 0f, 0f);
            }
        }
        // Each case fills TextNum slots from betNumber and sets the type label. A betType with no
        // case leaves the slots as reset above and the type label hidden.
        switch (oiz.betType) {
        case 1:
        case 21:
            // For cases 1–25 the label text and font size are set, but the label stays hidden
            // because nothing reactivates it. 4D writes one character per slot across every slot,
            // so a betNumber shorter than itemNum.Length throws.
            typeText.text = "4D";
            typeText.fontSize = 35;
            for (int j = 0; j < itemNum.Length; j++) {
                itemNum[j].transform.Find("TextNum").gameObject.SetActive(value: true);
                itemNum[j].transform.Find("TextNum").GetComponent<Text>().text = oiz.betNumber[j].ToString();
            }
            break;
        case 2:
        case 22:
            // 3D leaves slot 0 empty so the digits sit right-aligned: with four slots, characters
            // 0, 1 and 2 land in slots 1, 2 and 3.
            typeText.text = "3D";
            typeText.fontSize = 35;
            for (int k = 1; k < itemNum.Length; k++) {
                itemNum[k].transform.Find("TextNum").gameObject.SetActive(value: true);
                itemNum[k].transform.Find("TextNum").GetComponent<Text>().text = oiz.betNumber[k - 1].ToString();
            }
            break;
        case 3:
        case 23:
            // 2D front puts characters 0 and 1 into slots 0 and 1 and uses a localized label.
            typeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DFRONT);
            typeText.fontSize = 25;
            for (int l = 0; l < 2; l++) {
                itemNum[l].transform.Find("TextNum").gameObject.SetActive(value: true);
                itemNum[l].transform.Find("TextNum").GetComponent<Text>().text = oiz.betNumber[l].ToString();
            }
            break;
        case 4:
        case 24:
            // 2D middle puts characters 0 and 1 into slots 1 and 2.
            typeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DMIDDLE);
            typeText.fontSize = 25;
            for (int m = 1; m < 3; m++) {
                itemNum[m].transform.Find("TextNum").gameObject.SetActive(value: true);
                itemNum[m].transform.Find("TextNum").GetComponent<Text>().text = oiz.betNumber[m - 1].ToString();
            }
            break;
        case 5:
        case 25:
            // 2D rear puts characters 0 and 1 into slots 2 and 3.
            typeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DREAR);
            typeText.fontSize = 25;

            for (int n = 2; n < 4; n++) {
                itemNum[n].transform.Find("TextNum").gameObject.SetActive(value: true);
                itemNum[n].transform.Find("TextNum").GetComponent<Text>().text = oiz.betNumber[n - 2].ToString();
            }
            break;
        case 101:
            // Cases 101–104 put the whole betNumber string into slot 0 and are the only cases that
            // show the type label. 101 and 102 use literal text; 103 and 104 use localized text.
            typeText.text = "As";
            typeText.gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").GetComponent<Text>().text = oiz.betNumber;
            break;
        case 102:
            typeText.text = "Kop";
            typeText.gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").GetComponent<Text>().text = oiz.betNumber;
            break;
        case 103:
            typeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Head);
            typeText.gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").GetComponent<Text>().text = oiz.betNumber;
            break;
        case 104:
            typeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Tail);
            typeText.gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").GetComponent<Text>().text = oiz.betNumber;
            break;
        case 201:
            // Case 201 fills only slot 0 and shows no type label.
            itemNum[0].transform.Find("TextNum").gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").GetComponent<Text>().text = oiz.betNumber;
            break;
        case 301:
            // Cases 301–303 rewrite all three odds labels, main one included, without changing
            // their visibility. They then fill slots from slot 0, one character each.
            WriteAllCoinData.WritedibetOdds(oddsText[0], oiz.odds);
            WriteAllCoinData.WritedibetOdds(oddsText[1], oiz.odds_1);
            WriteAllCoinData.WritedibetOdds(oddsText[2], oiz.odds_2);
            ShowHistoryNumbers(oiz);
            break;
        case 302:
            WriteAllCoinData.WritedibetOdds(oddsText[0], oiz.odds);
            WriteAllCoinData.WritedibetOdds(oddsText[1], oiz.odds_1);
            WriteAllCoinData.WritedibetOdds(oddsText[2], oiz.odds_2);
            ShowHistoryNumbers(oiz);
            break;
        case 303:
            WriteAllCoinData.WritedibetOdds(oddsText[0], oiz.odds);
            WriteAllCoinData.WritedibetOdds(oddsText[1], oiz.odds_1);
            WriteAllCoinData.WritedibetOdds(oddsText[2], oiz.odds_2);
            ShowHistoryNumbers(oiz);
            break;
        case 401:
            // Cases 401 and 402 write two odds labels, fill the slots, and switch the type label
            // off again, which matches the state set at the top.
            WriteAllCoinData.WritedibetOdds(oddsText[0], oiz.odds);
            WriteAllCoinData.WritedibetOdds(oddsText[1], oiz.odds_1);
            ShowHistoryNumbers(oiz);
            typeText.gameObject.SetActive(value: false);
            break;
        case 402:
            WriteAllCoinData.WritedibetOdds(oddsText[0], oiz.odds);
            WriteAllCoinData.WritedibetOdds(oddsText[1], oiz.odds_1);
            ShowHistoryNumbers(oiz);
            typeText.gameObject.SetActive(value: false);
            break;
        }
    }

    /// <summary>
    /// Renders a history entry exactly as the history OnDataUpdate does.
    /// </summary>
    public void RefreshBetHistory(oneBetHistory_Lottery a, int b, bool c, bool d)
    {
        // The steps match the history OnDataUpdate. b is the room gate, and c set to true leaves
        // textWl unchanged.
        base.gameObject.SetActive(value: true);
        typeText.gameObject.SetActive(value: false);

        betText.text = CoinFormat.Grouped(a.betJetton);
        betText.transform.parent.GetComponent<Image>().enabled = false;
        // Abbreviates to thousands unless Screen is 1, with a missing key read as 0.
        if (PlayerPrefs.GetInt("Screen") != 1 && a.betJetton >= 1000) {
            betText.text = a.betJetton / 1000 + "k";
        }
        if (a.betJetton >= 1000000) {
            betText.fontSize = 30;
        }
        else {
            betText.fontSize = 40;
        }

        var num = 0.0;
        if (a.odds < 0) {
            // Same discount rule as the history OnDataUpdate, in ten-thousandths.
            num = a.betJetton * (1f - (float)a.odds / 10000f) * ((float)a.disc / 10000f);
        }
        else {
            num = a.betJetton * ((float)a.disc / 10000f);
        }

        disCountText.text = CoinFormat.Grouped((int)num);
        subText.text = CoinFormat.Grouped(a.actualBetJetton);
        // A true c means the label keeps its previous text and colour.
        if (c) {
        }
        else {
            textWl.color = new Color(0.24f, 0.6f, 0f, 1f);
            // Precedence: wlShow text, then "+" with win divided by 10000, then a red LOSE for
            // zero or negative wins.
            if (a.wlShow != string.Empty) {
                textWl.text = a.wlShow;
            }
            else if (a.win > 0) {
                textWl.text = "+" + CoinFormat.Grouped(a.win / 10000);
            }
            else {
                textWl.text = "LOSE";
                textWl.color = new Color(0.87f, 0.18f, 0.18f, 1f);
            }
        }

        WriteAllCoinData.WritedibetOdds(oddsText[0], a.odds);
        // For b above 2, slots are not cleared, so digits from a previous record can remain
        // visible.
        if (b <= 2) {
            for (int i = 0; i < itemNum.Length; i++) {
                itemNum[i].transform.Find("TextNum").gameObject.SetActive(value: false);
            }

            if (a.betType == 22 || a.betType == 21) {
                WriteAllCoinData.WritedibetOdds(oddsText[1], a.odds_1);
                WriteAllCoinData.WritedibetOdds(oddsText[2], a.odds_2);
                oddsText[1].gameObject.SetActive(value: true);
                oddsText[2].gameObject.SetActive(value: true);
                oddsText[0].transform.localPosition = new Vector3(oddsText[0].transform.localPosition.x, 24.4f, 0f);
            }
            else if (a.betType <= 29) {
                oddsText[1].gameObject.SetActive(value: false);
                oddsText[2].gameObject.SetActive(value: false);
                oddsText[0].transform.localPosition = new Vector3(oddsText[0].transform.localPosition.x, 0f, 0f);
            }
        }
        // The slot mapping per bet type is the same as in the history OnDataUpdate.
        switch (a.betType) {
        case 1:
        case 21:
            typeText.text = "4D";
            typeText.fontSize = 35;
            // Requires betNumber to have at least itemNum.Length characters.
            for (int j = 0; j < itemNum.Length; j++) {
                itemNum[j].transform.Find("TextNum").gameObject.SetActive(value: true);
                itemNum[j].transform.Find("TextNum").GetComponent<Text>().text = a.betNumber[j].ToString();
            }
            break;
        case 2:
        case 22:
            typeText.text = "3D";
            typeText.fontSize = 35;
            // Shifted by one slot: slot k shows character k - 1.
            for (int k = 1; k < itemNum.Length; k++) {
                itemNum[k].transform.Find("TextNum").gameObject.SetActive(value: true);
                itemNum[k].transform.Find("TextNum").GetComponent<Text>().text = a.betNumber[k - 1].ToString();
            }
            break;
        case 3:
        case 23:
            typeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DFRONT);
            typeText.fontSize = 25;
            for (int l = 0; l < 2; l++) {
                itemNum[l].transform.Find("TextNum").gameObject.SetActive(value: true);
                itemNum[l].transform.Find("TextNum").GetComponent<Text>().text = a.betNumber[l].ToString();
            }
            break;
        case 4:
        case 24:
            typeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DMIDDLE);
            typeText.fontSize = 25;
            for (int m = 1; m < 3; m++) {
                itemNum[m].transform.Find("TextNum").gameObject.SetActive(value: true);
                itemNum[m].transform.Find("TextNum").GetComponent<Text>().text = a.betNumber[m - 1].ToString();
            }
            break;
        case 5:
        case 25:
            typeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DREAR);
            typeText.fontSize = 25;

            // Slots 2 and 3 receive characters 0 and 1.
            for (int n = 2; n < 4; n++) {
                itemNum[n].transform.Find("TextNum").gameObject.SetActive(value: true);
                itemNum[n].transform.Find("TextNum").GetComponent<Text>().text = a.betNumber[n - 2].ToString();
            }
            break;
        case 101:
            // Only cases 101–104 reactivate the type label.
            typeText.text = "As";
            typeText.gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").GetComponent<Text>().text = a.betNumber;
            break;
        case 102:
            typeText.text = "Kop";
            typeText.gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").GetComponent<Text>().text = a.betNumber;
            break;
        case 103:
            typeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Head);
            typeText.gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").GetComponent<Text>().text = a.betNumber;
            break;
        case 104:
            typeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Tail);
            typeText.gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").GetComponent<Text>().text = a.betNumber;
            break;
        case 201:
            itemNum[0].transform.Find("TextNum").gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").GetComponent<Text>().text = a.betNumber;
            break;
        case 301:
            // Rewrites odds labels 0–2, then fills one slot per betNumber character.
            WriteAllCoinData.WritedibetOdds(oddsText[0], a.odds);
            WriteAllCoinData.WritedibetOdds(oddsText[1], a.odds_1);
            WriteAllCoinData.WritedibetOdds(oddsText[2], a.odds_2);
            ShowHistoryNumbers(a);
            break;
        case 302:
            WriteAllCoinData.WritedibetOdds(oddsText[0], a.odds);
            WriteAllCoinData.WritedibetOdds(oddsText[1], a.odds_1);
            WriteAllCoinData.WritedibetOdds(oddsText[2], a.odds_2);
            ShowHistoryNumbers(a);
            break;
        case 303:
            WriteAllCoinData.WritedibetOdds(oddsText[0], a.odds);
            WriteAllCoinData.WritedibetOdds(oddsText[1], a.odds_1);
            WriteAllCoinData.WritedibetOdds(oddsText[2], a.odds_2);
            ShowHistoryNumbers(a);
            break;
        case 401:
            // Type label is forced off for 401 and 402.
            WriteAllCoinData.WritedibetOdds(oddsText[0], a.odds);
            WriteAllCoinData.WritedibetOdds(oddsText[1], a.odds_1);
            ShowHistoryNumbers(a);
            typeText.gameObject.SetActive(value: false);
            break;
        case 402:
            WriteAllCoinData.WritedibetOdds(oddsText[0], a.odds);
            WriteAllCoinData.WritedibetOdds(oddsText[1], a.odds_1);
            ShowHistoryNumbers(a);
            typeText.gameObject.SetActive(value: false);
            break;
        }
    }

    private void OnDisable() {
    }

    private void OnEnable() {
    }

    /// <summary>
    /// Writes each betNumber character into successive slots from slot 0, for as many characters as
    /// there are. A betNumber longer than itemNum throws IndexOutOfRangeException, and slots past
    /// its length keep their earlier state.
    /// </summary>
    private void ShowBetNumbers(oneBet a) {
        for (int i = 0; i < a.betNumber.Length; i++) {
            itemNum[i].transform.Find("TextNum").gameObject.SetActive(value: true);
            itemNum[i].transform.Find("TextNum").GetComponent<Text>().text = a.betNumber[i].ToString();
        }
    }

    /// <summary>
    /// Renders a live bet, where b is shown verbatim as the status text. Unlike the history path,
    /// it reads the room gate from the bet's own roomType, never abbreviates the stake, and takes
    /// the actual amount from betActualJetton.
    /// </summary>
    public void OnDataUpdate(oneBet a, string b)
    {
        typeText.gameObject.SetActive(value: false);
        base.gameObject.SetActive(value: true);

        betText.text = CoinFormat.Grouped(a.betJetton);
        betText.transform.parent.GetComponent<Image>().enabled = false;
        // Font size follows the Screen setting: 40, or 30 for stakes from one million, when it is
        // 1, and otherwise 30, or 20 from one million.
        if (PlayerPrefs.GetInt("Screen") == 1) {
            if (a.betJetton >= 1000000) {
                betText.fontSize = 30;
            }
            else {
                betText.fontSize = 40;
            }
        }
        else if (a.betJetton >= 1000000) {
            betText.fontSize = 20;
        }
        else {
            betText.fontSize = 30;
        }

        subText.text = CoinFormat.Grouped(a.betActualJetton);
        // Uses the same ten-thousandths discount rule as the history path, truncated to int when
        // shown.
        var num = 0.0;
        if (a.odds < 0) {
            num = a.betJetton * (1f - (float)a.odds / 10000f) * ((float)a.disc / 10000f);
        }
        else {
            num = a.betJetton * ((float)a.disc / 10000f);
        }

        disCountText.text = CoinFormat.Grouped((int)num);
        WriteAllCoinData.WritedibetOdds(oddsText[0], a.odds);
        // The gate comes from the bet itself; at 2 or below, every slot is hidden before the
        // switch refills it.
        if (a.roomType <= 2) {
            for (int i = 0; i < itemNum.Length; i++) {
                itemNum[i].transform.Find("TextNum").gameObject.SetActive(value: false);
            }

            if (a.betType == 22 || a.betType == 21) {
                WriteAllCoinData.WritedibetOdds(oddsText[1], a.odds_1);
                WriteAllCoinData.WritedibetOdds(oddsText[2], a.odds_2);
                oddsText[1].gameObject.SetActive(value: true);
                oddsText[2].gameObject.SetActive(value: true);
                oddsText[0].transform.localPosition = new Vector3(oddsText[0].transform.localPosition.x, 24.4f, 0f);
            }
            else {
                oddsText[1].gameObject.SetActive(value: false);
                oddsText[2].gameObject.SetActive(value: false);
                oddsText[0].transform.localPosition = new Vector3(oddsText[0].transform.localPosition.x, 0f, 0f);
            }
        }

        // Always green with the caller's text; this path has no red LOSE state.
        textWl.color = new Color(0.24f, 0.6f, 0f, 1f);
        textWl.text = b;
        // Same slot mapping as the history path, except that cases 301+ fill slots through
        // ShowBetNumbers.
        switch (a.betType) {
        case 1:
        case 21:
            typeText.text = "4D";
            typeText.fontSize = 35;
            for (int j = 0; j < itemNum.Length; j++) {
                // betNumber must have at least as many characters as there are slots.
                itemNum[j].transform.Find("TextNum").gameObject.SetActive(value: true);
                itemNum[j].transform.Find("TextNum").GetComponent<Text>().text = a.betNumber[j].ToString();
            }
            break;
        case 2:
        case 22:
            typeText.text = "3D";
            typeText.fontSize = 35;
            // Slot 0 is left empty and slot k shows character k - 1.
            for (int k = 1; k < itemNum.Length; k++) {
                itemNum[k].transform.Find("TextNum").gameObject.SetActive(value: true);
                itemNum[k].transform.Find("TextNum").GetComponent<Text>().text = a.betNumber[k - 1].ToString();
            }
            break;
        case 3:
        case 23:
            typeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DFRONT);
            typeText.fontSize = 25;
            for (int l = 0; l < 2; l++) {
                itemNum[l].transform.Find("TextNum").gameObject.SetActive(value: true);
                itemNum[l].transform.Find("TextNum").GetComponent<Text>().text = a.betNumber[l].ToString();
            }
            break;
        case 4:
        case 24:
            typeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DMIDDLE);
            typeText.fontSize = 25;
            for (int m = 1; m < 3; m++) {
                itemNum[m].transform.Find("TextNum").gameObject.SetActive(value: true);
                itemNum[m].transform.Find("TextNum").GetComponent<Text>().text = a.betNumber[m - 1].ToString();
            }
            break;
        case 5:
        case 25:
            typeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DREAR);
            typeText.fontSize = 25;

            for (int n = 2; n < 4; n++) {
                // Slots 2 and 3 take characters 0 and 1.
                itemNum[n].transform.Find("TextNum").gameObject.SetActive(value: true);
                itemNum[n].transform.Find("TextNum").GetComponent<Text>().text = a.betNumber[n - 2].ToString();
            }
            break;
        case 101:
            // The whole betNumber goes into slot 0, and the type label is shown.
            typeText.text = "As";
            typeText.gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").GetComponent<Text>().text = a.betNumber;
            break;
        case 102:
            typeText.text = "Kop";
            typeText.gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").GetComponent<Text>().text = a.betNumber;
            break;
        case 103:
            typeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Head);
            typeText.gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").GetComponent<Text>().text = a.betNumber;
            break;
        case 104:
            typeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Tail);
            typeText.gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").GetComponent<Text>().text = a.betNumber;
            break;
        case 201:
            itemNum[0].transform.Find("TextNum").gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").GetComponent<Text>().text = a.betNumber;
            break;
        case 301:
            // All three odds labels are rewritten; their visibility comes from the room-gate
            // branch above.
            WriteAllCoinData.WritedibetOdds(oddsText[0], a.odds);
            WriteAllCoinData.WritedibetOdds(oddsText[1], a.odds_1);
            WriteAllCoinData.WritedibetOdds(oddsText[2], a.odds_2);
            ShowBetNumbers(a);
            break;
        case 302:
            WriteAllCoinData.WritedibetOdds(oddsText[0], a.odds);
            WriteAllCoinData.WritedibetOdds(oddsText[1], a.odds_1);
            WriteAllCoinData.WritedibetOdds(oddsText[2], a.odds_2);
            ShowBetNumbers(a);
            break;
        case 303:
            WriteAllCoinData.WritedibetOdds(oddsText[0], a.odds);
            WriteAllCoinData.WritedibetOdds(oddsText[1], a.odds_1);
            WriteAllCoinData.WritedibetOdds(oddsText[2], a.odds_2);
            ShowBetNumbers(a);
            break;
        case 401:
            // Unlike the history path, 401 and 402 do not touch the type label here, which is
            // already hidden from the top.
            WriteAllCoinData.WritedibetOdds(oddsText[0], a.odds);
            WriteAllCoinData.WritedibetOdds(oddsText[1], a.odds_1);
            ShowBetNumbers(a);
            break;
        case 402:
            WriteAllCoinData.WritedibetOdds(oddsText[0], a.odds);
            WriteAllCoinData.WritedibetOdds(oddsText[1], a.odds_1);
            ShowBetNumbers(a);
            break;
        }
    }

    /// <summary>
    /// Renders a live bet exactly as the live-bet OnDataUpdate does.
    /// </summary>
    public void ShowBetWithMessage(oneBet oix, string oiy)
    {
        // Runs the same steps as the live-bet OnDataUpdate, with oiy as the status text.
        typeText.gameObject.SetActive(value: false);
        base.gameObject.SetActive(value: true);
        betText.text = CoinFormat.Grouped(oix.betJetton);
        betText.transform.parent.GetComponent<Image>().enabled = false;
        // The stake is never abbreviated here; only its font shrinks when Screen is not 1.
        if (PlayerPrefs.GetInt("Screen") == 1) {
            if (oix.betJetton >= 1000000) {
                betText.fontSize = 30;
            }
            else {
                betText.fontSize = 40;
            }
        }
        else if (oix.betJetton >= 1000000) {
            betText.fontSize = 20;
        }
        else {
            betText.fontSize = 30;
        }

        subText.text = CoinFormat.Grouped(oix.betActualJetton);
        var num = 0.0;
        // Example: stake 1000, disc 5000 and odds -5000 give 750; positive odds give 500.
        if (oix.odds < 0) {
            num = oix.betJetton * (1f - (float)oix.odds / 10000f) * ((float)oix.disc / 10000f);
        }
        else {
            num = oix.betJetton * ((float)oix.disc / 10000f);
        }

        disCountText.text = CoinFormat.Grouped((int)num);
        WriteAllCoinData.WritedibetOdds(oddsText[0], oix.odds);
        // For roomType above 2, slots keep what the previous call showed unless the switch
        // overwrites them.
        if (oix.roomType <= 2) {
            for (int i = 0; i < itemNum.Length; i++) {
                itemNum[i].transform.Find("TextNum").gameObject.SetActive(value: false);
            }

            if (oix.betType == 22 || oix.betType == 21) {
                WriteAllCoinData.WritedibetOdds(oddsText[1], oix.odds_1);
                WriteAllCoinData.WritedibetOdds(oddsText[2], oix.odds_2);
                oddsText[1].gameObject.SetActive(value: true);
                oddsText[2].gameObject.SetActive(value: true);
                oddsText[0].transform.localPosition = new Vector3(oddsText[0].transform.localPosition.x, 24.4f, 0f);
            }
            else {
                // Any type but 21 and 22 hides odds labels 1 and 2 and centres label 0 at y 0.
                oddsText[1].gameObject.SetActive(value: false);
                oddsText[2].gameObject.SetActive(value: false);
                oddsText[0].transform.localPosition = new Vector3(oddsText[0].transform.localPosition.x, 0f, 0f);
            }
        }

        // The text is set verbatim and always coloured green.
        textWl.color = new Color(0.24f, 0.6f, 0f, 1f);
        textWl.text = oiy;
        switch (oix.betType) {
        case 1:
        case 21:
            typeText.text = "4D";
            typeText.fontSize = 35;
            for (int j = 0; j < itemNum.Length; j++) {
                itemNum[j].transform.Find("TextNum").gameObject.SetActive(value: true);
                itemNum[j].transform.Find("TextNum").GetComponent<Text>().text = oix.betNumber[j].ToString();
            }
            break;
        case 2:
        case 22:
            typeText.text = "3D";
            typeText.fontSize = 35;
            // 3D fills slots 1 onward with characters 0 onward.
            for (int k = 1; k < itemNum.Length; k++) {
                itemNum[k].transform.Find("TextNum").gameObject.SetActive(value: true);
                itemNum[k].transform.Find("TextNum").GetComponent<Text>().text = oix.betNumber[k - 1].ToString();
            }
            break;
        case 3:
        case 23:
            typeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DFRONT);
            typeText.fontSize = 25;
            for (int l = 0; l < 2; l++) {
                itemNum[l].transform.Find("TextNum").gameObject.SetActive(value: true);
                itemNum[l].transform.Find("TextNum").GetComponent<Text>().text = oix.betNumber[l].ToString();
            }
            break;
        case 4:
        case 24:
            typeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DMIDDLE);
            typeText.fontSize = 25;
            for (int m = 1; m < 3; m++) {
                itemNum[m].transform.Find("TextNum").gameObject.SetActive(value: true);
                itemNum[m].transform.Find("TextNum").GetComponent<Text>().text = oix.betNumber[m - 1].ToString();
            }
            break;
        case 5:
        case 25:
            typeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DREAR);
            typeText.fontSize = 25;

            // 2D rear needs at least four slots.
            for (int n = 2; n < 4; n++) {
                itemNum[n].transform.Find("TextNum").gameObject.SetActive(value: true);
                itemNum[n].transform.Find("TextNum").GetComponent<Text>().text = oix.betNumber[n - 2].ToString();
            }
            break;
        case 101:
            typeText.text = "As";
            typeText.gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").GetComponent<Text>().text = oix.betNumber;
            break;
        case 102:
            typeText.text = "Kop";
            typeText.gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").GetComponent<Text>().text = oix.betNumber;
            break;
        case 103:
            typeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Head);
            typeText.gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").GetComponent<Text>().text = oix.betNumber;
            break;
        case 104:
            typeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_Tail);
            typeText.gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").GetComponent<Text>().text = oix.betNumber;
            break;
        case 201:
            itemNum[0].transform.Find("TextNum").gameObject.SetActive(value: true);
            itemNum[0].transform.Find("TextNum").GetComponent<Text>().text = oix.betNumber;
            break;
        case 301:
            // 301–303 write three odds labels and then fill slots from the start of betNumber.
            WriteAllCoinData.WritedibetOdds(oddsText[0], oix.odds);
            WriteAllCoinData.WritedibetOdds(oddsText[1], oix.odds_1);
            WriteAllCoinData.WritedibetOdds(oddsText[2], oix.odds_2);
            ShowBetNumbers(oix);
            break;
        case 302:
            WriteAllCoinData.WritedibetOdds(oddsText[0], oix.odds);
            WriteAllCoinData.WritedibetOdds(oddsText[1], oix.odds_1);
            WriteAllCoinData.WritedibetOdds(oddsText[2], oix.odds_2);
            ShowBetNumbers(oix);
            break;
        case 303:
            WriteAllCoinData.WritedibetOdds(oddsText[0], oix.odds);
            WriteAllCoinData.WritedibetOdds(oddsText[1], oix.odds_1);
            WriteAllCoinData.WritedibetOdds(oddsText[2], oix.odds_2);
            ShowBetNumbers(oix);
            break;
        case 401:
            WriteAllCoinData.WritedibetOdds(oddsText[0], oix.odds);
            WriteAllCoinData.WritedibetOdds(oddsText[1], oix.odds_1);
            ShowBetNumbers(oix);
            break;
        case 402:
            WriteAllCoinData.WritedibetOdds(oddsText[0], oix.odds);
            WriteAllCoinData.WritedibetOdds(oddsText[1], oix.odds_1);
            ShowBetNumbers(oix);
            break;
        }
    }

    /// <summary>
    /// History-record counterpart of ShowBetNumbers: one character per slot from slot 0, which
    /// throws if betNumber has more characters than there are slots.
    /// </summary>
    private void ShowHistoryNumbers(oneBetHistory_Lottery a) {
        for (int i = 0; i < a.betNumber.Length; i++) {
            itemNum[i].transform.Find("TextNum").gameObject.SetActive(value: true);
            itemNum[i].transform.Find("TextNum").GetComponent<Text>().text = a.betNumber[i].ToString();
        }
    }
}
