/*
 * Drives one betting row that pairs two dropdown choices with a typed stake, and turns that state
 * into a LotteryProto.oneBet for the surrounding game screen (UIGame40Root). Dropdown changes fill
 * the parallel lists typeBetOn and typeNum. Once two dropdowns hold a choice, the rest are masked
 * and disabled, so a row never holds more than two. Digits typed through InputBetNum or InputNum
 * build the curBet string, and the row shows a discounted subtotal for it. The pay-bet button is
 * tracked in curBtn and flashes a prompt while empty. The bet builders and amount getters expect
 * exactly two choices and a non-empty curBet.
 */
using LotteryProto;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Game15Item : MonoBehaviour
{
    public delegate void GetDataHandler();

    /// <summary>
    /// Invoked after every dropdown change so the owner can refresh odds; it must be assigned
    /// before any dropdown value changes, since it is called without a null check.
    /// </summary>
    public GetDataHandler writeOdds;

    [SerializeField] private Dropdown[] typeObj;
    [SerializeField] private Text txtDiscount;
    [SerializeField] private Text txtSubtotal;
    [SerializeField] private Text txtOdds;
    [SerializeField] private Button payBet;

    private int index = -1;

    /// <summary>
    /// Parallel to typeNum: entry i of typeBetOn is a dropdown index and entry i of typeNum is the
    /// option chosen in it, kept in selection order, with at most two entries each.
    /// </summary>
    private List<int> typeBetOn = new List<int>();
    private int curItemId;

    private GameObject curBtn;
    private string curBet = string.Empty;
    private string[] type = new string[] { "AS", "KOP", "KEPALA", "EKOR" };

    /// <summary>
    /// Discount in ten-thousandths: it is always divided by 10000, so 500 means 5%.
    /// </summary>
    private int curDisNum;
    /// <summary>
    /// Stake multiplier applied to the typed digits in the amount getters and bet builders;
    /// UpdateTotal uses a fixed 1000 instead.
    /// </summary>
    private int multiple;
    private int specialOddNum;
    private int specialOdd1;
    private int specialOdd2;

    private List<int> typeNum = new List<int>();

    public void SetBetCoin(int a)
    {
    }

    /// <summary>
    /// Returns 0 for an empty stake; otherwise the digits times multiple, e.g. "12" with multiple
    /// 1000 gives 12000, with no discount taken off.
    /// </summary>
    public int GetCurBetCoin()
    {
        if (curBet == string.Empty)
        {
            return 0;
        }
        return int.Parse(curBet) * multiple;
    }

    public void UpdateMultiple(int value)
    {
        multiple = value;
    }


    /// <summary>
    /// Registers listeners on each enable; OnDisable removes them all, so re-enabling never stacks
    /// duplicate handlers.
    /// </summary>
    private void OnEnable()
    {
        payBet.onClick.AddListener(
        () =>
        {
            OnClickBtn(payBet.transform);
        });
        for (int i = 0; i < typeObj.Length; i++)
        {
            // Copies the loop index so each lambda captures its own dropdown index rather than the
            // final value of i.
            int j = i;
            typeObj[i].onValueChanged.AddListener(
                (a) =>
                {
                    // Calls hjr with this row's id and then hjx before the change is handled.
                    UIGame40Root.GetInstance().hjr(curItemId);
                    UIGame40Root.GetInstance().hjx();
                    OnValueChanged(a, j);
                });

        }
    }

    /// <summary>
    /// RemoveAllListeners also drops listeners added elsewhere, such as in the Inspector or by
    /// AddEventMethod.
    /// </summary>
    private void OnDisable()
    {
        payBet.onClick.RemoveAllListeners();
        for (int i = 0; i < typeObj.Length; i++)
        {
            typeObj[i].onValueChanged.RemoveAllListeners();
        }
    }

    private void Update()
    {
    }

    /// <summary>
    /// Writes the odds value into txtOdds and shrinks the font to 25; ResetOdds and ClearBet
    /// restore the large "-" placeholder at size 80.
    /// </summary>
    public void SetOdds(int a)
    {
        WriteAllCoinData.WritedibetOdds(txtOdds, a);
        txtOdds.fontSize = 25;
    }

    public void UpdateDiscount(LotteryProto.roomDisc disc)
    {
        curDisNum = disc.disc_normal;
    }

    public void UpdateBetCoin(int coin)
    {
    }

    private void ResetOdds()
    {
        txtOdds.text = "-";
        txtOdds.fontSize = 80;
    }

    private void ClearBet()
    {
        txtOdds.text = "-";
        txtOdds.fontSize = 80;
    }

    public void ShowOdds(int odds)
    {
        WriteAllCoinData.WritedibetOdds(txtOdds, odds);
        txtOdds.fontSize = 25;
    }

    /// <summary>
    /// Stores the row id and shows it one-based in TextTitle (id 0 shows "1."), then clears the
    /// odds text.
    /// </summary>
    public void SetItemId(int a)
    {
        curItemId = a;

        transform.Find("TextTitle").GetComponent<Text>().text = (curItemId + 1) + ".";

        ClearBet();
    }

    /// <summary>
    /// Requires two selections and a non-empty curBet: it indexes [0] and [1] and parses the stake.
    /// roomType is curGameId when that is 4 or more, otherwise speace4D.
    /// </summary>
    public LotteryProto.oneBet CreateOneBet()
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

        // Each code is dropdown index times 4 plus chosen option plus 2001; dropdown 1 with option
        // 2 gives 4 + 2 + 2001 = 2007.
        oneBet.betType = typeBetOn[0] * 4 + typeNum[0] + 2001;
        oneBet.betType_2 = typeBetOn[1] * 4 + typeNum[1] + 2001;
        oneBet.betNumber = "0";
        // Parsed as long so the product with multiple is computed in 64 bits.
        oneBet.betJetton = long.Parse(curBet) * multiple;
        return oneBet;
    }

    /// <summary>
    /// Makes the pay-bet button the active input target. If a stake exists it shows the number,
    /// otherwise it starts the flashing prompt.
    /// </summary>
    private void OnClickBtn(Transform trans)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.bet;

        // Must run before curBtn is reassigned, because JudgeNumBg compares against the previous
        // button to un-highlight it.
        JudgeNumBg(trans);
        curBtn = trans.gameObject;

        if (curBet != string.Empty)
        {
            trans.Find("TextS").gameObject.SetActive(false);
            trans.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            trans.Find("TextNum").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// a is the new option index and b the dropdown index. Option 4 clears that dropdown's choice;
    /// any other option adds it or updates it. The masks, odds and totals are then refreshed.
    /// </summary>
    private void OnValueChanged(int a, int b)
    {
        Debug.Log("当前X为:" + a + " 当前j为：" + b);
        // Option 4 is the value ResetItemState assigns as the cleared state, so it shows the
        // ImageGuess overlay and removes the dropdown from the lists.
        if (a == 4)
        {
            typeObj[b].transform.Find("ImageGuess").gameObject.SetActive(true);
            if (typeBetOn.Contains(b))
            {
                for (int i = 0; i < typeBetOn.Count; i++)
                {
                    if (typeBetOn[i] == b)
                    {
                        // The typeNum entry is removed by position before typeBetOn.Remove,
                        // because that position is found by searching typeBetOn.
                        typeNum.RemoveAt(i);
                        break;
                    }
                }
                typeBetOn.Remove(b);
            }
        }
        else
        {
            typeObj[b].transform.Find("ImageGuess").gameObject.SetActive(false);
            if (typeBetOn.Contains(b))
            {
                for (int i = 0; i < typeBetOn.Count; i++)
                {
                    if (typeBetOn[i] == b)
                    {
                        typeNum[i] = a;
                        break;
                    }
                }
            }
            else
            {
                typeBetOn.Add(b);
                typeNum.Add(a);
            }
        }

        // With two choices made, every other dropdown gets its mask and is disabled; otherwise all
        // are unmasked and enabled again, so removing a choice frees them.
        for (int i = 0; i < typeObj.Length; i++)
        {
            if (typeNum.Count == 2 && !typeBetOn.Contains(i))
            {
                Debug.Log("显示遮罩:" + i);
                typeObj[i].transform.Find("ImageMask").gameObject.SetActive(true);
                typeObj[i].enabled = false;
            }
            else
            {
                typeObj[i].transform.Find("ImageMask").gameObject.SetActive(false);
                typeObj[i].enabled = true;
            }
        }
        // Raises the odds delegate after every change, including removals.
        writeOdds();
        // First hides the discount and subtotal labels (bet 0), then shows real totals only when
        // two choices and a stake both exist.
        UpdateTotal(curDisNum, 0);
        if (typeNum.Count == 2)
        {
            Debug.Log("当前类型1:" + (typeBetOn[0] * 4 + typeNum[0] + 2001) + " 当前类型二为:" + (typeBetOn[1] * 4 + typeNum[1] + 2001));

            if (curBet != string.Empty)
            {
                UpdateTotal(curDisNum, int.Parse(curBet));
            }
        }
        else
        {
            // Fewer than two choices means no valid bet, so the odds text returns to the
            // placeholder.
            ClearBet();
        }
    }

    /// <summary>
    /// Adds the same pay-bet and dropdown listeners that OnEnable adds.
    /// </summary>
    private void AddEventMethod()
    {
        payBet.onClick.AddListener(
        () =>
        {
            OnClickBtn(payBet.transform);
        });
        for (int i = 0; i < typeObj.Length; i++)
        {
            int j = i;
            typeObj[i].onValueChanged.AddListener(
                (a) =>
                {
                    UIGame40Root.GetInstance().hjr(curItemId);
                    UIGame40Root.GetInstance().hjx();
                    OnValueChanged(a, j);
                });
        }
    }

    public int GetAllBet()
    {
        // Stake times multiple minus the discount, truncated. "12", multiple 1000 and discount 300
        // give 12000 − 360 = 11640. curBet must be non-empty for int.Parse.
        return (int)((int.Parse(curBet) * multiple) - ((int.Parse(curBet) * multiple) * (curDisNum / 10000.0f)));
    }

    /// <summary>
    /// Returns the row to its initial state: every dropdown at option 4 with the guess overlay, the
    /// button showing its placeholder Texth, totals hidden, and the selection, stake and lists
    /// cleared.
    /// </summary>
    public void ResetItemState()
    {
        for (int i = 0; i < typeObj.Length; i++)
        {
            // Setting Dropdown.value raises onValueChanged when the value changes, so the handlers
            // can run here. The lists are cleared afterwards either way.
            typeObj[i].value = 4;
            typeObj[i].transform.Find("ImageGuess").gameObject.SetActive(true);
            typeObj[i].transform.Find("ImageMask").gameObject.SetActive(false);
        }

        payBet.transform.Find("ImageBg").gameObject.SetActive(false);
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        payBet.transform.Find("TextNum").gameObject.SetActive(false);
        payBet.transform.Find("Texth").gameObject.SetActive(true);
        UpdateSpeel();
        ClearBet();
        curBtn = null;
        index = -1;
        typeBetOn.Clear();
        curBet = string.Empty;
        typeNum.Clear();
    }

    /// <summary>
    /// Does the same as OnClickBtn for any given button transform.
    /// </summary>
    private void ResetState(Transform tr)
    {
        UIGame40Root.GetInstance().btnData = UIGame40Root.b.bet;
        JudgeNumBg(tr);
        curBtn = tr.gameObject;
        if (curBet != string.Empty)
        {
            tr.Find("TextS").gameObject.SetActive(false);
            tr.Find("TextNum").gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("LoopFlash");
            tr.Find("TextNum").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Highlights tr's background, hides its placeholder and stops the flashing. If another button
    /// was active, that button loses its highlight and its text is restored through ResetState.
    /// </summary>
    private void JudgeNumBg(Transform tr)
    {
        UIGame40Root.GetInstance().hjo();
        UIGame40Root.GetInstance().hjx();
        UIGame40Root.GetInstance().hjr(curItemId);
        tr.Find("ImageBg").gameObject.SetActive(true);
        tr.Find("Texth").gameObject.SetActive(false);
        StopCoroutine("LoopFlash");
        if (curBtn != tr.gameObject && curBtn != null)
        {
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            if (curBtn.name == "ButtonBet")
            {
                // The bool argument selects the ResetState(bool) overload, not
                // ResetState(Transform). false means the previous button was the stake button.
                ResetState(false);
                Debug.Log("上一个按钮是钱");
            }
            else
            {
                ResetState(true);
                Debug.Log("上一个按钮是数字");
            }
        }
    }

    public void SetMultiple(int a)
    {
        multiple = a;
    }

    /// <summary>
    /// Does the same as SetItemId.
    /// </summary>
    public void InitItemId(int id)
    {
        curItemId = id;

        transform.Find("TextTitle").GetComponent<Text>().text = (curItemId + 1) + ".";

        ClearBet();
    }

    private void RefreshBetCoin()
    {
    }

    /// <summary>
    /// Number of dropdowns holding a choice, from 0 to 2; the bet builders need 2.
    /// </summary>
    public int GetTypeOnCount()
    {
        return typeNum.Count;
    }

    /// <summary>
    /// Builds the same bet as CreateOneBet, with the same two-selection and non-empty-stake
    /// preconditions.
    /// </summary>
    public LotteryProto.oneBet GetOneBet()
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
        oneBet.betType = typeBetOn[0] * 4 + typeNum[0] + 2001;
        oneBet.betType_2 = typeBetOn[1] * 4 + typeNum[1] + 2001;
        oneBet.betNumber = "0";
        oneBet.betJetton = long.Parse(curBet) * multiple;
        return oneBet;
    }

    /// <summary>
    /// Disables the discount and subtotal labels and enables their Texth placeholders, as
    /// UpdateTotal does for a zero bet or discount.
    /// </summary>
    public void HideTotal()
    {
        transform.Find("TextDis").GetComponent<Text>().enabled = false;
        transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
        transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
        transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
    }

    private void UnregisterEvent()
    {
        payBet.onClick.RemoveAllListeners();
        for (int i = 0; i < typeObj.Length; i++)
        {
            typeObj[i].onValueChanged.RemoveAllListeners();
        }
    }

    /// <summary>
    /// Edits the stake one key at a time and refreshes the active button and the totals.
    /// </summary>
    public void InputBetNum(int num)
    {
        // -1 acts as backspace and removes the last digit; on an empty stake it does nothing.
        if (num == -1)
        {
            if (curBet != string.Empty)
            {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        }
        else if (curBet == string.Empty && num != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
        {
            // A leading 0 is rejected, so the stake never starts with zero. With betCount 3, "12"
            // accepts a 5 to become "125" and ignores further digits.
            curBet += num;
        }
        else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
        {
            curBet += num;
        }

        // Display updates only while a button is active; without one the digits are stored but not
        // shown.
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            if (curBet != string.Empty)
            {
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
                UpdateTotal(curDisNum, int.Parse(curBet));
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
                // An emptied stake hides the number, restarts the prompt flash and hides the
                // totals.
                UpdateTotal(0, 0);
            }
        }
    }

    /// <summary>
    /// Discount amount only, truncated: "12" × 1000 × 300/10000 = 360. Needs a non-empty curBet.
    /// </summary>
    public int GetDiscount()
    {
        return (int)(int.Parse(curBet) * multiple * (curDisNum / 10000.0f));
    }

    /// <summary>
    /// Display-only totals scaled by 1000 rather than multiple. With bet 5 and dis 500 the subtotal
    /// is 5000 − 250 = 4750 and the discount is 250, each formatted with CoinFormat.Grouped.
    /// </summary>
    private void UpdateTotal(float dis, int bet)
    {
        txtSubtotal.text = CoinFormat.Grouped((int)((bet * 1000) - ((bet * 1000) * (dis / 10000.0f))));
        txtDiscount.text = CoinFormat.Grouped((int)((bet * 1000 * (dis / 10000.0f))));

        // A zero bet or zero discount swaps the real labels for their Texth placeholders.
        if (bet == 0 || dis == 0)
        {
            transform.Find("TextDis").GetComponent<Text>().enabled = false;
            transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
            transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
            transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
        }
        else
        {
            transform.Find("TextDis").GetComponent<Text>().enabled = true;
            transform.Find("TextSubtotal").GetComponent<Text>().enabled = true;
            transform.Find("TextDis/Texth").GetComponent<Text>().enabled = false;
            transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = false;
        }
    }

    /// <summary>
    /// Shows TextS for 0.7 s, hides it for 0.7 s, then starts a new LoopFlash and ends. The flash
    /// repeats until StopCoroutine("LoopFlash") ends the running instance. curBtn must be non-null
    /// while it runs.
    /// </summary>
    private IEnumerator LoopFlash()
    {
        while (true)
        {
            curBtn.transform.Find("TextS").gameObject.SetActive(true);

            yield return new WaitForSeconds(0.7f);
            curBtn.transform.Find("TextS").gameObject.SetActive(false);

            yield return new WaitForSeconds(0.7f);
            // Restarting by name keeps the string-based StopCoroutine calls able to stop the
            // chain.
            StartCoroutine("LoopFlash");
            break;
        }
    }

    private void OnClickBtn()
    {
        OnClickBtn(payBet.transform);
    }

    /// <summary>
    /// Handles a dropdown change in the same way as OnValueChanged.
    /// </summary>
    private void OnTypeValueChanged(int a, int b)
    {
        Debug.Log("当前X为:" + a + " 当前j为：" + b);
        if (a == 4)
        {
            typeObj[b].transform.Find("ImageGuess").gameObject.SetActive(true);
            if (typeBetOn.Contains(b))
            {
                for (int i = 0; i < typeBetOn.Count; i++)
                {
                    if (typeBetOn[i] == b)
                    {
                        typeNum.RemoveAt(i);
                        break;
                    }
                }
                typeBetOn.Remove(b);
            }
        }
        else
        {
            typeObj[b].transform.Find("ImageGuess").gameObject.SetActive(false);
            if (typeBetOn.Contains(b))
            {
                for (int i = 0; i < typeBetOn.Count; i++)
                {
                    if (typeBetOn[i] == b)
                    {
                        typeNum[i] = a;
                        break;
                    }
                }
            }
            else
            {
                typeBetOn.Add(b);
                typeNum.Add(a);
            }
        }

        for (int i = 0; i < typeObj.Length; i++)
        {
            if (typeNum.Count == 2 && !typeBetOn.Contains(i))
            {
                Debug.Log("显示遮罩:" + i);
                typeObj[i].transform.Find("ImageMask").gameObject.SetActive(true);
                typeObj[i].enabled = false;
            }
            else
            {
                typeObj[i].transform.Find("ImageMask").gameObject.SetActive(false);
                typeObj[i].enabled = true;
            }
        }
        writeOdds();

        UpdateTotal(curDisNum, 0);

        if (typeNum.Count == 2)
        {
            Debug.Log("当前类型1:" + (typeBetOn[0] * 4 + typeNum[0] + 2001) + " 当前类型二为:" + (typeBetOn[1] * 4 + typeNum[1] + 2001));

            if (curBet != string.Empty)
            {
                UpdateTotal(curDisNum, int.Parse(curBet));
            }
        }
        else
        {
            ClearBet();
        }
    }

    /// <summary>
    /// Activates the pay-bet button in the same way as OnClickBtn().
    /// </summary>
    private void OnClickPayBet()
    {
        OnClickBtn(payBet.transform);
    }

    /// <summary>
    /// Highlights and switches the active button in the same way as JudgeNumBg.
    /// </summary>
    private void CheckNumBg(Transform tr)
    {
        UIGame40Root.GetInstance().hjo();
        UIGame40Root.GetInstance().hjx();
        UIGame40Root.GetInstance().hjr(curItemId);
        tr.Find("ImageBg").gameObject.SetActive(true);
        tr.Find("Texth").gameObject.SetActive(false);
        StopCoroutine("LoopFlash");
        if (curBtn != tr.gameObject && curBtn != null)
        {
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            if (curBtn.name == "ButtonBet")
            {
                ResetState(false);
                Debug.Log("上一个按钮是钱");
            }
            else
            {
                ResetState(true);
                Debug.Log("上一个按钮是数字");
            }
        }
    }

    /// <summary>
    /// Same logic as ResetState(bool): true leaves the button unchanged, false restores the stake
    /// button's placeholder only when no stake has been typed.
    /// </summary>
    private void ResetBtnState(bool a)
    {
        if (a)
        {

        }
        else
        {
            if (curBet == string.Empty)
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
            }
            else
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// With several entries, the last one supplies specialOdd1 and specialOdd2 while the first
    /// supplies specialOddNum. An empty array leaves all three unchanged. Each entry needs at least
    /// one detail, and specalNum must parse as an int.
    /// </summary>
    public void UpdateSpecialOdds(LotteryProto.specalNumRoomOdds[] odds)
    {
        for (int i = 0; i < odds.Length; i++)
        {
            specialOdd1 = odds[i].betType;
            specialOdd2 = int.Parse(odds[i].detail[0].specalNum);
        }

        if (odds.Length > 0)
        {
            specialOddNum = odds[0].detail[0].odds;
        }
    }

    /// <summary>
    /// Edits the stake in the same way as InputBetNum, with -1 as backspace, no leading zero and a
    /// betCount length cap.
    /// </summary>
    public void InputNum(int a)
    {
        if (a == -1)
        {
            if (curBet != string.Empty)
            {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        }
        else if (curBet == string.Empty && a != 0 && curBet.Length < UIGame40Root.GetInstance().betCount)
        {
            curBet += a;
        }
        else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount)
        {
            curBet += a;
        }

        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            if (curBet != string.Empty)
            {
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
                UpdateTotal(curDisNum, int.Parse(curBet));
            }
            else
            {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
                UpdateTotal(0, 0);
            }
        }
    }

    /// <summary>
    /// Restores the initial row state in the same way as ResetItemState.
    /// </summary>
    public void ClearItemState()
    {
        for (int i = 0; i < typeObj.Length; i++)
        {
            typeObj[i].value = 4;
            typeObj[i].transform.Find("ImageGuess").gameObject.SetActive(true);
            typeObj[i].transform.Find("ImageMask").gameObject.SetActive(false);
        }

        payBet.transform.Find("ImageBg").gameObject.SetActive(false);
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        payBet.transform.Find("TextNum").gameObject.SetActive(false);
        payBet.transform.Find("Texth").gameObject.SetActive(true);
        UpdateSpeel();
        ClearBet();
        curBtn = null;
        index = -1;
        typeBetOn.Clear();
        curBet = string.Empty;
        typeNum.Clear();
    }

    /// <summary>
    /// Same result as GetDiscount.
    /// </summary>
    public int GetDiscountCoin()
    {
        return (int)(int.Parse(curBet) * multiple * (curDisNum / 10000.0f));
    }

    /// <summary>
    /// 判断重置状态的类型
    /// </summary>
    /// <param name="a">点击的是否是数字按钮</param>
    private void ResetState(bool a)
    {
        // Only a stake button that was left empty needs its Texth placeholder back and its
        // flashing TextS hidden. With a stake typed, the placeholder stays hidden so the number
        // remains visible.
        if (a)
        {

        }
        else
        {
            if (curBet == string.Empty)
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
            }
            else
            {
                curBtn.transform.Find("Texth").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Localizes every dropdown option except the last, sets the guess overlay label, and lets
    /// txtOdds overflow vertically so the large placeholder font is not clipped.
    /// </summary>
    private void Start()
    {
        for (int i = 0; i < typeObj.Length; i++)
        {
            for (int j = 0; j < typeObj[i].options.Count - 1; j++)
            {
                // Options 0 and 1 map to key j + 60 and later options to key j + 56; the guess
                // label is reassigned on each inner pass.
                typeObj[i].options[j].text = Singleton<LocManager>.GetInstance().GetText((LocKey)(j >= 2 ? j + 56 : j + 60));
                typeObj[i].transform.Find("ImageGuess/Text").GetComponent<Text>().text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_GUESS);
            }
        }
        txtOdds.verticalOverflow = VerticalWrapMode.Overflow;
    }

    /// <summary>
    /// Same discounted total as GetAllBet, with the same non-empty curBet requirement.
    /// </summary>
    public int GetFollByCurBet()
    {
        return (int)((int.Parse(curBet) * multiple) - ((int.Parse(curBet) * multiple) * (curDisNum / 10000.0f)));
    }

    /// <summary>
    /// Hides the real discount and subtotal labels in favour of their placeholders; ResetItemState
    /// and ClearItemState call it.
    /// </summary>
    public void UpdateSpeel()
    {
        transform.Find("TextDis").GetComponent<Text>().enabled = false;
        transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
        transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
        transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
    }

    /// <summary>
    /// 获取当前下注总共钱数
    /// </summary>
    /// <returns></returns>
    public int GetWriteCurBet()
    {
        // An empty stake counts as 0 rather than failing to parse.
        if (curBet == string.Empty)
        {
            return 0;
        }

        return int.Parse(curBet) * multiple;
    }

    private void ResetOtherTypeObj(Transform tr, int index)
    {

    }

    /// <summary>
    /// Stores disc_normal as the discount in ten-thousandths, like UpdateDiscount.
    /// </summary>
    public void SetDiscount(LotteryProto.roomDisc a)
    {
        curDisNum = a.disc_normal;
    }

    private void ResetOtherType(Transform tr, int index)
    {

    }

    /// <summary>
    /// Drops the active button: stops the flash and removes its highlight. An empty stake button
    /// gets its placeholder back. Typed digits are kept.
    /// </summary>
    public void ResetClickState()
    {
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            if (curBet == string.Empty)
            {
                if (curBtn.name == "ButtonBet")
                {
                    curBtn.transform.Find("TextS").gameObject.SetActive(false);
                    curBtn.transform.Find("Texth").gameObject.SetActive(true);
                }
            }
            index = -1;
            curBtn = null;
        }
    }

    /// <summary>
    /// Clears the active button in the same way as ResetClickState.
    /// </summary>
    public void ClearClickState()
    {
        if (curBtn != null)
        {
            StopCoroutine("LoopFlash");
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            if (curBet == string.Empty)
            {
                if (curBtn.name == "ButtonBet")
                {
                    curBtn.transform.Find("TextS").gameObject.SetActive(false);
                    curBtn.transform.Find("Texth").gameObject.SetActive(true);
                }
            }
            index = -1;
            curBtn = null;
        }
    }

    /// <summary>
    /// 获取下单下了几个注
    /// </summary>
    /// <returns></returns>
    public int GetSetCount()
    {
        return typeNum.Count;
    }

    /// <summary>
    /// Computes and shows the totals in the same way as UpdateTotal.
    /// </summary>
    private void RefreshTotal(float dis, int bet)
    {
        txtSubtotal.text = CoinFormat.Grouped((int)((bet * 1000) - ((bet * 1000) * (dis / 10000.0f))));
        txtDiscount.text = CoinFormat.Grouped((int)((bet * 1000 * (dis / 10000.0f))));

        if (bet == 0 || dis == 0)
        {
            transform.Find("TextDis").GetComponent<Text>().enabled = false;
            transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
            transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
            transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
        }
        else
        {
            transform.Find("TextDis").GetComponent<Text>().enabled = true;
            transform.Find("TextSubtotal").GetComponent<Text>().enabled = true;
            transform.Find("TextDis/Texth").GetComponent<Text>().enabled = false;
            transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = false;
        }
    }

    /// <summary>
    /// Runs one show/hide cycle, then hands over to LoopFlash, so StopCoroutine("LoopFlash") ends
    /// the repetition.
    /// </summary>
    private IEnumerator FlashLoop()
    {
        while (true)
        {
            curBtn.transform.Find("TextS").gameObject.SetActive(true);

            yield return new WaitForSeconds(0.7f);
            curBtn.transform.Find("TextS").gameObject.SetActive(false);

            yield return new WaitForSeconds(0.7f);
            StartCoroutine("LoopFlash");
            break;
        }
    }

    /// <summary>
    /// Stores special odds in the same way as UpdateSpecialOdds: last entry for specialOdd1 and
    /// specialOdd2, first entry for specialOddNum.
    /// </summary>
    public void SetSpecialOdds(LotteryProto.specalNumRoomOdds[] a)
    {
        for (int i = 0; i < a.Length; i++)
        {
            specialOdd1 = a[i].betType;
            specialOdd2 = int.Parse(a[i].detail[0].specalNum);
        }

        if (a.Length > 0)
        {
            specialOddNum = a[0].detail[0].odds;
        }
    }

    /// <summary>
    /// 更新本地化
    /// </summary>
    void UpdateLanguage()
    {
        // Repeats the localization done in Start, so option texts can be refreshed after the
        // language changes.
        for (int i = 0; i < typeObj.Length; i++)
        {
            for (int j = 0; j < typeObj[i].options.Count - 1; j++)
            {
                typeObj[i].options[j].text = Singleton<LocManager>.GetInstance().GetText((LocKey)(j >= 2 ? j + 56 : j + 60));
                typeObj[i].transform.Find("ImageGuess/Text").GetComponent<Text>().text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_GUESS);
            }
        }
        txtOdds.verticalOverflow = VerticalWrapMode.Overflow;
    }
}
