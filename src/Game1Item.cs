/*
 * Drives one row of a four-digit bet form. The row has four position buttons that each hold one
 * digit, and an amount button that holds a stake of up to four digits. Clicking a button makes it
 * current (curBtn), highlights it and starts a blinking cursor; outside callers then push digits
 * into that position or the stake through the public setters. Each digit change reclassifies the
 * filled positions into a bet type and discount rate, and the subtotal and discount labels are
 * redrawn. hag and bdzi read numBet, curBet, multiple, curDisNum and numType to build a
 * LotteryProto.oneBet, and hah or bdzj clear the positions. Many public methods come in pairs with
 * identical bodies, so a change made to one does not reach its twin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Game1Item : MonoBehaviour
{
    /// <summary>
    /// The position buttons; OnEnable wires exactly four, and hah/bdzj write numBet at each button
    /// index, so this array and the four-slot numBet must stay the same length.
    /// </summary>
    [SerializeField]
    private Button[] numsBtn;

    [SerializeField]
    private Text txtType;

    [SerializeField]
    private Text txtOdds;

    [SerializeField]
    private Text txtDiscount;

    [SerializeField]
    private Text txtSubtotal;

    [SerializeField]
    private Button payBet;

    /// <summary>
    /// Zero-based row index set by bdyo or gzn; it is shown as index plus one and passed to the
    /// root's hjr when a button in this row is highlighted.
    /// </summary>
    private int curItemId;

    private bool openFlash = false;

    /// <summary>
    /// The button receiving input, or null when none is selected. The digit setters check it, while
    /// bdyz, gzx, bdze, hac and LoopFlash dereference it directly and so need a selected button.
    /// </summary>
    private GameObject curBtn;

    private int curLuckNum;

    /// <summary>
    /// Type code written by RefreshBetType: 1 is 4D, 2 is 3D, 3/4/5 are 2D Front/Middle/Rear, -1 is
    /// an unmatched pattern, and it stays 0 when all four positions are empty.
    /// </summary>
    private int numType;

    /// <summary>
    /// Discount rate for the current type in units of 1/10000 of the stake, so 500 takes off 5
    /// percent.
    /// </summary>
    private float curDisNum;

    /// <summary>
    /// Last stop value handed to CalendarAni by bdyz or gzx, after the collision adjustment.
    /// </summary>
    private int stopLucklyNum;

    /// <summary>
    /// Position 0 to 3 of the last selected number button, or -1 after haa/bdzc deselect; selecting
    /// the amount button leaves it unchanged.
    /// </summary>
    private int index = -1;

    /// <summary>
    /// One digit per position, -1 meaning empty; RefreshBetType reads the pattern of empties.
    /// haf/bdzh return this array instance itself, so a caller that edits it edits the row.
    /// </summary>
    private int[] numBet = new int[]
	{
		-1,
		-1,
		-1,
		-1
	};

    /// <summary>
    /// Stake as typed decimal digits, no leading zero and at most four characters, e.g. "250";
    /// empty means no stake and is treated as 0 by had, bdzf and the digit setters.
    /// </summary>
    private string curBet = string.Empty;

    /// <summary>
    /// Stake multiplier from bdyn or gzm; it is 0 until one of them runs, which makes every stake
    /// product 0.
    /// </summary>
    private int multiple;

    /// <summary>
    /// Digit that PickLuckNumber steps away from when the stored digit equals it.
    /// </summary>
    private int targetLuckNum = 9;

    /// <summary>
    /// Discount table replaced by bdyq or gzp; RefreshBetType copies disc_4d, disc_3d or disc_2d
    /// from it into curDisNum.
    /// </summary>
    private LotteryProto.roomDisc discT = new LotteryProto.roomDisc();

    /// <summary>
    /// Returns odds, discount and subtotal to placeholder state: value texts and extra odds lines
    /// are hidden and each "Texth" child is shown. Same body as gzr.
    /// </summary>
    public void bdys()
    {
        ((Text)((Component)this.txtOdds).GetComponent<Text>()).enabled = false;
        ((Component)((Component)this.txtOdds).transform.Find("TextOdds2")).gameObject.SetActive(false);
        ((Component)((Component)this.txtOdds).transform.Find("TextOdds3")).gameObject.SetActive(false);
        ((Component)((Component)this.txtOdds).transform.Find("Texth")).gameObject.SetActive(true);
        ((Text)((Component)base.transform.Find("TextDis")).GetComponent<Text>()).enabled = false;
        ((Text)((Component)base.transform.Find("TextSubtotal")).GetComponent<Text>()).enabled = false;
        ((Text)((Component)base.transform.Find("TextDis/Texth")).GetComponent<Text>()).enabled = true;
        ((Text)((Component)base.transform.Find("TextSubtotal/Texth")).GetComponent<Text>()).enabled = true;
    }

    private void OnEnable()
    {
        // Wires the four position buttons on each enable; OnDisable removes all listeners, so
        // re-enabling the row does not stack handlers.
        for (int i = 0; i < 4; i++)
        {
            // Copies the loop variable so each closure keeps its own position; capturing i
            // directly would give every button the value 4 left after the loop.
            int tempIndex = i;
            this.numsBtn[i].onClick.AddListener(delegate
            {
                this.SelectNumberButton(this.numsBtn[tempIndex].transform, tempIndex);
            });
        }
        this.payBet.onClick.AddListener(new UnityAction(this.OnPayBetClick));
    }

    /// <summary>
    /// Stores num (a digit, or -1 to clear) in the selected position and redraws it: a digit goes
    /// to TextNum and the cursor stops, while -1 hides TextNum and restarts the blink. It uses
    /// index from SelectNumberButton and ends with RefreshBetType so type, discount and subtotal
    /// follow the new pattern. Same body as gzw.
    /// </summary>
    public void bdyy(int num)
    {
        if (this.curBtn != null)
        {
            // Stops the running blink first so the restart below leaves a single blink loop.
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
            this.RefreshBetType();
        }
    }

    /// <summary>
    /// Makes the amount button current. HighlightButton runs before curBtn is reassigned so it can
    /// restore the previous button. An existing stake shows as a fixed number; an empty one starts
    /// the blinking cursor.
    /// </summary>
    private void SelectBetButton(Transform button)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.bet;
        this.HighlightButton(button);
        this.curBtn = button.gameObject;
        if (this.curBet != string.Empty)
        {
            button.Find("TextS").gameObject.SetActive(false);
            button.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            base.StartCoroutine("LoopFlash");
            button.Find("TextNum").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns stake times multiple, e.g. curBet "25" with multiple 3 gives 75; an empty stake
    /// returns 0 without parsing. Same body as bdzf.
    /// </summary>
    public long had()
    {
        if (this.curBet == string.Empty)
        {
            return 0L;
        }
        UnityEngine.Debug.Log("当前倍数为:" + this.multiple + "当前签署为： " + long.Parse(this.curBet) * (long)this.multiple);
        return long.Parse(this.curBet) * (long)this.multiple;
    }

    /// <summary>
    /// Writes the odds into txtOdds through WriteAllCoinData, then shows the label and hides its
    /// placeholder; same body as bdyp.
    /// </summary>
    public void gzo(int odds)
    {
        WriteAllCoinData.WritedibetOdds(this.txtOdds, odds);
        ((Text)((Component)this.txtOdds).GetComponent<Text>()).enabled = true;
        ((Component)((Component)this.txtOdds).transform.Find("Texth")).gameObject.SetActive(false);
    }

    /// <summary>
    /// Matches the filled positions in this order: all four is 4D; 1 to 3 with 0 empty is 3D; only
    /// 2 and 3 is 2D Rear; only 1 and 2 is 2D Middle; only 0 and 1 is 2D Front. For example {-1, 5,
    /// 7, 2} gives 3D, type 2 and disc_3d, while {-1, 3, -1, 4} matches nothing, calls hjs(false)
    /// and ends as "N/A" with type -1.
    /// </summary>
    private void RefreshBetType()
    {
        string text = "N/A";
        // Resets type and discount before matching so an unmatched pattern carries no stale
        // discount.
        this.numType = 0;
        this.curDisNum = 0f;
        // Called with true before every match; only the unmatched, non-empty case follows it with
        // false.
        UIGame40Root.GetInstance().hjs(true);
        if (this.numBet[3] != -1 && this.numBet[2] != -1 && this.numBet[1] != -1 && this.numBet[0] != -1)
        {
            text = "4D";
            this.numType = 1;
            this.curDisNum = this.discT.disc_4d;
        }
        else if (this.numBet[3] != -1 && this.numBet[2] != -1 && this.numBet[1] != -1 && this.numBet[0] == -1)
        {
            text = "3D";
            this.numType = 2;
            this.curDisNum = this.discT.disc_3d;
        }
        else if (this.numBet[3] != -1 && this.numBet[2] != -1 && this.numBet[1] == -1 && this.numBet[0] == -1)
        {
            text = "2D Rear";
            this.numType = 5;
            this.curDisNum = this.discT.disc_2d;
        }
        else if (this.numBet[3] == -1 && this.numBet[2] != -1 && this.numBet[1] != -1 && this.numBet[0] == -1)
        {
            text = "2D Middle";
            this.numType = 4;
            this.curDisNum = this.discT.disc_2d;
        }
        else if (this.numBet[3] == -1 && this.numBet[2] == -1 && this.numBet[1] != -1 && this.numBet[0] != -1)
        {
            text = "2D Front";
            this.numType = 3;
            this.curDisNum = this.discT.disc_2d;
        }
        else
        {
            // All positions empty: shows the type placeholder and returns early, leaving numType
            // at 0 and the subtotal untouched.
            if (this.numBet[0] == -1 && this.numBet[1] == -1 && this.numBet[2] == -1 && this.numBet[3] == -1)
            {
                ((Text)((Component)this.txtType).GetComponent<Text>()).enabled = false;
                ((Component)((Component)this.txtType).transform.Find("Texth")).gameObject.SetActive(true);
                return;
            }
            UIGame40Root.GetInstance().hjs(false);
        }
        if (text == "N/A")
        {
            this.numType = -1;
        }
        // The subtotal is redrawn only when a stake exists, since long.Parse throws on an empty
        // string.
        if (this.curBet != string.Empty)
        {
            this.RefreshSubtotal(this.curDisNum, long.Parse(this.curBet));
        }
        ((Text)((Component)this.txtType).GetComponent<Text>()).enabled = true;
        ((Component)((Component)this.txtType).transform.Find("Texth")).gameObject.SetActive(false);
        this.txtType.text = text;
    }

    /// <summary>
    /// Same as bdys; hah and bdzj call it last to reset discount and subtotal.
    /// </summary>
    public void gzr()
    {
        ((Text)((Component)this.txtOdds).GetComponent<Text>()).enabled = false;
        ((Component)((Component)this.txtOdds).transform.Find("TextOdds2")).gameObject.SetActive(false);
        ((Component)((Component)this.txtOdds).transform.Find("TextOdds3")).gameObject.SetActive(false);
        ((Component)((Component)this.txtOdds).transform.Find("Texth")).gameObject.SetActive(true);
        ((Text)((Component)base.transform.Find("TextDis")).GetComponent<Text>()).enabled = false;
        ((Text)((Component)base.transform.Find("TextSubtotal")).GetComponent<Text>()).enabled = false;
        ((Text)((Component)base.transform.Find("TextDis/Texth")).GetComponent<Text>()).enabled = true;
        ((Text)((Component)base.transform.Find("TextSubtotal/Texth")).GetComponent<Text>()).enabled = true;
    }

    /// <summary>
    /// Deselects the current button: stops the blink, hides its highlight, and shows its
    /// placeholder if it holds no digit or, for the button named "ButtonBet", no stake. Clears
    /// index and curBtn, so the digit setters do nothing until another click. Same body as bdzc.
    /// </summary>
    public void haa()
    {
        if (this.curBtn != null)
        {
            base.StopCoroutine("LoopFlash");
            this.curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            // Guards the array read when no number position has been chosen.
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
    /// Returns the type code from the last RefreshBetType; same as bdzg.
    /// </summary>
    public int hae()
    {
        return this.numType;
    }

    /// <summary>
    /// Sets the stake multiplier; labels keep their old totals until the next RefreshSubtotal,
    /// which runs on a stake or digit change.
    /// </summary>
    public void bdyn(int value)
    {
        this.multiple = value;
    }

    /// <summary>
    /// Builds the bet record from row and root state. roomType is curGameId when it is 4 or more,
    /// else speace4D; betType is numType when speace4D is 1, otherwise numType plus 20, so 3D
    /// becomes 22. betNumber joins the filled digits in position order, so {-1, 5, 7, 2} gives
    /// "572". Needs a typed stake, as curBet is parsed. Same body as bdzi.
    /// </summary>
    public LotteryProto.oneBet hag()
    {
        LotteryProto.oneBet oneBet = new LotteryProto.oneBet();
        oneBet.countryType = UIGame40Root.GetInstance().curCountryId;
        if (UIGame40Root.GetInstance().curGameId >= 4)
        {
            oneBet.roomType = UIGame40Root.GetInstance().curGameId;
        }
        else
        {
            oneBet.roomType = UIGame40Root.GetInstance().speace4D;
        }
        if (UIGame40Root.GetInstance().speace4D == 1)
        {
            oneBet.betType = this.numType;
        }
        else
        {
            oneBet.betType = this.numType + 20;
        }
        string text = string.Empty;
        for (int i = 0; i < this.numBet.Length; i++)
        {
            if (this.numBet[i] != -1)
            {
                text += this.numBet[i];
            }
        }
        oneBet.betNumber = text;
        // betJetton is the gross stake times multiple, before any discount.
        oneBet.betJetton = (long.Parse(this.curBet)  * this.multiple);
        oneBet.betType_2 = 0;
        // Like RefreshSubtotal, this scales curDisNum by 1/10000 and includes the multiple.
        // Both values must be kept in step with the server's
        // expectations for betJetton and betActualJetton.
        oneBet.betActualJetton = (long)((float)(long.Parse(this.curBet) * (long)this.multiple) - (float)(long.Parse(this.curBet) * (long)this.multiple) * (this.curDisNum / 10000f));
        return oneBet;
    }

    /// <summary>
    /// Stops the CalendarAni on the current button's child "GameObject"; needs a selected button.
    /// Same as hac.
    /// </summary>
    public void bdze()
    {
        this.curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().Stop();
    }

    private void OnDisable()
    {
        for (int i = 0; i < 4; i++)
        {
            this.numsBtn[i].onClick.RemoveAllListeners();
        }
        this.payBet.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// Starts the CalendarAni roll on the selected position from its digit (0 when empty) to
    /// stopNum. A target equal to the start is moved one step so start and stop differ: 0 becomes
    /// 1, 9 becomes 0, any other n becomes n+1, so current 7 with stopNum 7 rolls from 7 to 8.
    /// Needs curBtn and index set. Same body as gzx.
    /// </summary>
    public void bdyz(int stopNum)
    {
        int num = 0;
        if (this.numBet[this.index] != -1)
        {
            num = this.numBet[this.index];
        }
        if (num == stopNum)
        {
            if (stopNum == 0)
            {
                stopNum = 1;
            }
            else if (stopNum == 9)
            {
                stopNum = 0;
            }
            else
            {
                stopNum++;
            }
        }
        this.stopLucklyNum = stopNum;
        this.curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().StartCalendar(num, stopNum);
    }

    /// <summary>
    /// Shows the discounted total and the discount. Both use bet times multiple with the rate
    /// scaled by 1/10000: bet 100, multiple 2, discount 500 gives a subtotal of 200 - 10 = 190 and
    /// a discount label of 10. The cast to long drops any fraction.
    /// </summary>
    private void RefreshSubtotal(float discount, long bet)
    {
        this.txtSubtotal.text = CoinFormat.Grouped((long)((float)(bet * (long)this.multiple) - (float)(bet * (long)this.multiple) * (discount / 10000f)));
        this.txtDiscount.text = CoinFormat.Grouped((long)((float)((long)this.multiple * bet) * (discount / 10000f)));
        // A zero rate or zero stake shows placeholders in place of the values; the texts above are
        // still updated.
        if (discount == 0f || bet == 0L)
        {
            ((Text)((Component)base.transform.Find("TextDis")).GetComponent<Text>()).enabled = false;
            ((Text)((Component)base.transform.Find("TextSubtotal")).GetComponent<Text>()).enabled = false;
            ((Text)((Component)base.transform.Find("TextDis/Texth")).GetComponent<Text>()).enabled = true;
            ((Text)((Component)base.transform.Find("TextSubtotal/Texth")).GetComponent<Text>()).enabled = true;
        }
        else
        {
            ((Text)((Component)base.transform.Find("TextDis")).GetComponent<Text>()).enabled = true;
            ((Text)((Component)base.transform.Find("TextSubtotal")).GetComponent<Text>()).enabled = true;
            ((Text)((Component)base.transform.Find("TextDis/Texth")).GetComponent<Text>()).enabled = false;
            ((Text)((Component)base.transform.Find("TextSubtotal/Texth")).GetComponent<Text>()).enabled = false;
        }
    }

    /// <summary>
    /// Sets curLuckNum: an empty position takes Random.Range(0, 9), which for ints excludes 9 and
    /// gives 0 to 8; a filled position takes its digit, stepped down by one when it equals
    /// targetLuckNum (9 becomes 8), with a match on 0 wrapping to 9.
    /// </summary>
    private void PickLuckNumber()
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

    /// <summary>
    /// Same as bdze.
    /// </summary>
    public void hac()
    {
        this.curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().Stop();
    }

    /// <summary>
    /// Returns numBet itself, not a copy; same as bdzh.
    /// </summary>
    public int[] haf()
    {
        return this.numBet;
    }

    private void Start()
    {
    }

    /// <summary>
    /// Makes a position button current. HighlightButton runs first so it can restore the previous
    /// button using the old index, then index and curBtn move here. A stored digit is shown as is;
    /// an empty position starts the blinking cursor.
    /// </summary>
    private void SelectNumberButton(Transform button, int numIndex)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.num;
        this.HighlightButton(button);
        this.index = numIndex;
        this.curBtn = button.gameObject;
        if (this.numBet[numIndex] != -1)
        {
            button.Find("TextS").gameObject.SetActive(false);
            button.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            base.StartCoroutine("LoopFlash");
            button.Find("TextNum").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Replaces the discount table; curDisNum is not recomputed here, so the new rates apply from
    /// the next RefreshBetType. Same as gzp.
    /// </summary>
    public void bdyq(LotteryProto.roomDisc disc)
    {
        this.discT = disc;
    }

    /// <summary>
    /// Blinks TextS on the current button, 0.7 seconds on and 0.7 off, then starts a fresh copy of
    /// itself by name. Starting by string name is what lets StopCoroutine("LoopFlash") end the
    /// loop; curBtn is read on each pass, so the blink follows whichever button is current.
    /// </summary>
    private IEnumerator LoopFlash()
    {
        this.curBtn.transform.Find("TextS").gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        this.curBtn.transform.Find("TextS").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.7f);
        base.StartCoroutine("LoopFlash");
    }

    /// <summary>
    /// Same as gzo.
    /// </summary>
    public void bdyp(int odds)
    {
        WriteAllCoinData.WritedibetOdds(this.txtOdds, odds);
        ((Text)((Component)this.txtOdds).GetComponent<Text>()).enabled = true;
        ((Component)((Component)this.txtOdds).transform.Find("Texth")).gameObject.SetActive(false);
    }

    /// <summary>
    /// Restores the button losing focus: a position with no digit (isNumber) or an amount button
    /// with no stake shows its placeholder and hides the cursor; otherwise only the placeholder
    /// stays hidden so the value remains. Reads this.index, so it must run before index moves to
    /// the new button.
    /// </summary>
    private void RestorePreviousButton(bool isNumber)
    {
        if (isNumber)
        {
            if (this.numBet[this.index] == -1)
            {
                this.curBtn.transform.Find("Texth").gameObject.SetActive(true);
                this.curBtn.transform.Find("TextS").gameObject.SetActive(false);
            }
            else
            {
                this.curBtn.transform.Find("Texth").gameObject.SetActive(false);
            }
        }
        else if (this.curBet == string.Empty)
        {
            this.curBtn.transform.Find("Texth").gameObject.SetActive(true);
            this.curBtn.transform.Find("TextS").gameObject.SetActive(false);
        }
        else
        {
            this.curBtn.transform.Find("Texth").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Same as hae.
    /// </summary>
    public int bdzg()
    {
        return this.numType;
    }

    /// <summary>
    /// Edits the stake: -1 deletes the last character, 0 is ignored while the stake is empty so it
    /// never starts with 0, and other digits append up to four characters, so "12" then 3 gives
    /// "123" while "1234" ignores more digits. With a button selected it redraws the subtotal at
    /// the current rate and shows the stake, or the blinking cursor when empty. Same body as bdza.
    /// </summary>
    public void gzy(int digit)
    {
        if (digit == -1)
        {
            if (this.curBet != string.Empty)
            {
                this.curBet = this.curBet.Substring(0, this.curBet.Length - 1);
            }
        }
        else if (this.curBet == string.Empty && digit != 0 && this.curBet.Length < 4)
        {
            this.curBet += digit;
        }
        else if (this.curBet != string.Empty && this.curBet.Length < 4)
        {
            this.curBet += digit;
        }
        if (this.curBtn != null)
        {
            base.StopCoroutine("LoopFlash");
            // An empty stake is passed as 0, which RefreshSubtotal shows as placeholders.
            this.RefreshSubtotal(this.curDisNum, this.curBet == string.Empty ? 0L : long.Parse(this.curBet));
            if (this.curBet != string.Empty)
            {
                this.curBtn.transform.Find("TextNum").GetComponent<Text>().text = this.curBet;
                this.curBtn.transform.Find("TextS").gameObject.SetActive(false);
                this.curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                this.curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                base.StartCoroutine("LoopFlash");
            }
        }
    }

    /// <summary>
    /// Stores the row index and titles the row with it plus one, so 0 gives "1."; same as gzn.
    /// </summary>
    public void bdyo(int itemId)
    {
        this.curItemId = itemId;
        ((Text)((Component)base.transform.Find("TextTitle")).GetComponent<Text>()).text = this.curItemId + 1 + ".";
    }

    /// <summary>
    /// Moves the highlight: stops any blink, calls the root's hjo, hjx and hjr with this row's
    /// index, and shows ImageBg and hides the placeholder on the new button. A different previously
    /// selected button loses its highlight and is restored, told apart by the name "ButtonBet".
    /// Must run before curBtn changes, since it compares against the old one.
    /// </summary>
    private void HighlightButton(Transform button)
    {
        base.StopCoroutine("LoopFlash");
        UIGame40Root.GetInstance().hjo();
        UIGame40Root.GetInstance().hjx();
        UIGame40Root.GetInstance().hjr(this.curItemId);
        button.Find("ImageBg").gameObject.SetActive(true);
        button.Find("Texth").gameObject.SetActive(false);
        // Skips the restore when the same button is clicked again, which would otherwise re-show
        // the placeholder hidden just above.
        if (this.curBtn != button.gameObject && this.curBtn != null)
        {
            this.curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            if (this.curBtn.name == "ButtonBet")
            {
                this.RestorePreviousButton(false);
                UnityEngine.Debug.Log("上一个按钮是钱");
            }
            else
            {
                this.RestorePreviousButton(true);
                UnityEngine.Debug.Log("上一个按钮是数字");
            }
        }
    }

    /// <summary>
    /// Same as gzy, including the four-character limit and the rule against a leading zero.
    /// </summary>
    public void bdza(int digit)
    {
        if (digit == -1)
        {
            if (this.curBet != string.Empty)
            {
                this.curBet = this.curBet.Substring(0, this.curBet.Length - 1);
            }
        }
        else if (this.curBet == string.Empty && digit != 0 && this.curBet.Length < 4)
        {
            this.curBet += digit;
        }
        else if (this.curBet != string.Empty && this.curBet.Length < 4)
        {
            this.curBet += digit;
        }
        if (this.curBtn != null)
        {
            base.StopCoroutine("LoopFlash");
            this.RefreshSubtotal(this.curDisNum, this.curBet == string.Empty ? 0L : long.Parse(this.curBet));
            if (this.curBet != string.Empty)
            {
                this.curBtn.transform.Find("TextNum").GetComponent<Text>().text = this.curBet;
                this.curBtn.transform.Find("TextS").gameObject.SetActive(false);
                this.curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            }
            else
            {
                this.curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                base.StartCoroutine("LoopFlash");
            }
        }
    }

    /// <summary>
    /// Click handler wired in OnEnable for the amount button.
    /// </summary>
    private void OnPayBetClick()
    {
        this.SelectBetButton(this.payBet.transform);
    }

    /// <summary>
    /// Same as bdyz: a stop equal to the current digit is shifted one step, with 9 wrapping to 0.
    /// </summary>
    public void gzx(int stopNum)
    {
        int num = 0;
        if (this.numBet[this.index] != -1)
        {
            num = this.numBet[this.index];
        }
        if (num == stopNum)
        {
            if (stopNum == 0)
            {
                stopNum = 1;
            }
            else if (stopNum == 9)
            {
                stopNum = 0;
            }
            else
            {
                stopNum++;
            }
        }
        this.stopLucklyNum = stopNum;
        this.curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().StartCalendar(num, stopNum);
    }

    /// <summary>
    /// Sets every position to -1 and returns each position button and the amount button to
    /// placeholder, hiding highlight, cursor and number; it also hides the type and odds values,
    /// then calls gzr. curBet, multiple, curBtn and index are left as they were. Same body as bdzj.
    /// </summary>
    public void hah()
    {
        for (int i = 0; i < this.numsBtn.Length; i++)
        {
            this.numBet[i] = -1;
            ((Component)((Component)this.numsBtn[i]).transform.Find("ImageBg")).gameObject.SetActive(false);
            ((Component)((Component)this.numsBtn[i]).transform.Find("TextS")).gameObject.SetActive(false);
            ((Component)((Component)this.numsBtn[i]).transform.Find("TextNum")).gameObject.SetActive(false);
            ((Component)((Component)this.numsBtn[i]).transform.Find("Texth")).gameObject.SetActive(true);
        }
        ((Text)((Component)this.txtType).GetComponent<Text>()).enabled = false;
        ((Component)((Component)this.txtType).transform.Find("Texth")).gameObject.SetActive(true);
        ((Text)((Component)this.txtOdds).GetComponent<Text>()).enabled = false;
        ((Component)((Component)this.txtOdds).transform.Find("Texth")).gameObject.SetActive(true);
        ((Component)((Component)this.payBet).transform.Find("ImageBg")).gameObject.SetActive(false);
        ((Component)((Component)this.payBet).transform.Find("TextS")).gameObject.SetActive(false);
        ((Component)((Component)this.payBet).transform.Find("TextNum")).gameObject.SetActive(false);
        ((Component)((Component)this.payBet).transform.Find("Texth")).gameObject.SetActive(true);
        this.gzr();
    }

    /// <summary>
    /// Same as hah.
    /// </summary>
    public void bdzj()
    {
        for (int i = 0; i < this.numsBtn.Length; i++)
        {
            this.numBet[i] = -1;
            ((Component)((Component)this.numsBtn[i]).transform.Find("ImageBg")).gameObject.SetActive(false);
            ((Component)((Component)this.numsBtn[i]).transform.Find("TextS")).gameObject.SetActive(false);
            ((Component)((Component)this.numsBtn[i]).transform.Find("TextNum")).gameObject.SetActive(false);
            ((Component)((Component)this.numsBtn[i]).transform.Find("Texth")).gameObject.SetActive(true);
        }
        ((Text)((Component)this.txtType).GetComponent<Text>()).enabled = false;
        ((Component)((Component)this.txtType).transform.Find("Texth")).gameObject.SetActive(true);
        ((Text)((Component)this.txtOdds).GetComponent<Text>()).enabled = false;
        ((Component)((Component)this.txtOdds).transform.Find("Texth")).gameObject.SetActive(true);
        ((Component)((Component)this.payBet).transform.Find("ImageBg")).gameObject.SetActive(false);
        ((Component)((Component)this.payBet).transform.Find("TextS")).gameObject.SetActive(false);
        ((Component)((Component)this.payBet).transform.Find("TextNum")).gameObject.SetActive(false);
        ((Component)((Component)this.payBet).transform.Find("Texth")).gameObject.SetActive(true);
        this.gzr();
    }

    /// <summary>
    /// Same as haa.
    /// </summary>
    public void bdzc()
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
    /// Same as bdyq.
    /// </summary>
    public void gzp(LotteryProto.roomDisc disc)
    {
        this.discT = disc;
    }

    /// <summary>
    /// Same as bdyy: writes the digit at index, redraws the button, then reruns RefreshBetType.
    /// </summary>
    public void gzw(int num)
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
            this.RefreshBetType();
        }
    }

    /// <summary>
    /// Same as bdyn.
    /// </summary>
    public void gzm(int value)
    {
        this.multiple = value;
    }

    /// <summary>
    /// Same as hag; needs a typed stake, since long.Parse of an empty curBet throws.
    /// </summary>
    public LotteryProto.oneBet bdzi()
    {
        LotteryProto.oneBet oneBet = new LotteryProto.oneBet();
        oneBet.countryType = UIGame40Root.GetInstance().curCountryId;
        if (UIGame40Root.GetInstance().curGameId >= 4)
        {
            oneBet.roomType = UIGame40Root.GetInstance().curGameId;
        }
        else
        {
            oneBet.roomType = UIGame40Root.GetInstance().speace4D;
        }
        if (UIGame40Root.GetInstance().speace4D == 1)
        {
            oneBet.betType = this.numType;
        }
        else
        {
            oneBet.betType = this.numType + 20;
        }
        string text = string.Empty;
        for (int i = 0; i < this.numBet.Length; i++)
        {
            if (this.numBet[i] != -1)
            {
                text += this.numBet[i];
            }
        }
        oneBet.betNumber = text;
        oneBet.betJetton = long.Parse(this.curBet) * this.multiple;
        oneBet.betType_2 = 0;
        // Same formula as in hag: curDisNum is applied with the /10000 scale and with the
        // multiple, matching what the row displays.
        oneBet.betActualJetton = (long)((float)(long.Parse(this.curBet) * (long)this.multiple) - (float)(long.Parse(this.curBet) * (long)this.multiple) * (this.curDisNum / 10000f));
        return oneBet;
    }

    /// <summary>
    /// Same as had.
    /// </summary>
    public long bdzf()
    {
        if (this.curBet == string.Empty)
        {
            return 0L;
        }
        UnityEngine.Debug.Log("当前倍数为:" + this.multiple + "当前签署为： " + long.Parse(this.curBet) * (long)this.multiple);
        return long.Parse(this.curBet) * (long)this.multiple;
    }

    /// <summary>
    /// Same as haf.
    /// </summary>
    public int[] bdzh()
    {
        return this.numBet;
    }

    /// <summary>
    /// Same as bdyo.
    /// </summary>
    public void gzn(int itemId)
    {
        this.curItemId = itemId;
        ((Text)((Component)base.transform.Find("TextTitle")).GetComponent<Text>()).text = this.curItemId + 1 + ".";
    }

    private void Update()
    {
    }
}
