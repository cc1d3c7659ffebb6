/*
 * Manages one betting row of four toggle buttons. initItemOdds or UpdateOdd fetch four odds for
 * row itemId from UIGame40Root.hku using codes itemId*4+801 through 804, then write them into
 * oddsT and oddList. OnButtonClick turns a press into a marked button, an odds value parsed from
 * that button's text and a betType code. Pressing the marked button again clears the choice, as do
 * appClearBetArea, ResetBetType, cancelState and ResetData. Listeners are attached in OnEnable and
 * removed in OnDisable.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Left Right/Odd Even 游戏内 投注项的赔率脚本；
/// </summary>
public class Game16Item1 : MonoBehaviour, IItem
{
    /// <summary>
    /// Each of the four buttons has an "Image" child that marks the selection; the click handlers
    /// index this array and oddsT with 0 to 3, so both need four entries.
    /// </summary>
    [SerializeField]
    private Button[] toogleType;
    [SerializeField]
    private Text[] oddsT;
    /// <summary>
    /// Set by Type1Choose or setItemID and passed to hjr on selection; it is separate from itemId,
    /// which forms the bet code.
    /// </summary>
    private int curItemId;
    /// <summary>
    /// Keyed by button index 0 to 3 and refilled by initItemOdds or UpdateOdd; OnButtonClick reads
    /// oddList[i] for its log, so the dictionary must be filled before any click or that lookup
    /// throws.
    /// </summary>
    Dictionary<int, float> oddList = new Dictionary<int, float>();
    /// <summary>
    /// Holds -1 when nothing is selected, otherwise the 1 to 4 code of the chosen button.
    /// </summary>
    private int typeLast = -1;

    private GameObject curBtn;

    /// <summary>
    /// Holds 0 when nothing is selected, otherwise itemId*4 + 800 + typeLast.
    /// </summary>
    private int betType;
    private int itemId;

    private float odds;

    public void appClearBetArea()
    {
        betType = 0;
        typeLast = -1;
        if (curBtn != null)
        {
            curBtn.transform.Find("Image").gameObject.SetActive(false);
            curBtn = null;
        }
    }

    /// <summary>
    /// Code +801 goes to button 2, +802 to button 3, +803 to button 0 and +804 to button 1.
    /// Example: itemId 2 reads codes 809 to 812. Clear runs first because Dictionary.Add throws on
    /// a duplicate key.
    /// </summary>
    public void initItemOdds(List<LotteryProto.roomOdds> odsList, int itemId)
    {
        this.itemId = itemId;
        oddList.Clear();
        int tempOdds = 0;
        tempOdds = UIGame40Root.GetInstance().hku((itemId) * 4 + 801, 10).odds;
        WriteAllCoinData.AllGambleDebug(oddsT[2], tempOdds);
        oddList.Add(2, tempOdds / 10000);

        tempOdds = UIGame40Root.GetInstance().hku((itemId) * 4 + 802, 10).odds;
        WriteAllCoinData.AllGambleDebug(oddsT[3], tempOdds);
        oddList.Add(3, tempOdds / 10000);

        tempOdds = UIGame40Root.GetInstance().hku((itemId) * 4 + 803, 10).odds;
        WriteAllCoinData.AllGambleDebug(oddsT[0], tempOdds);
        oddList.Add(0, tempOdds / 10000);

        tempOdds = UIGame40Root.GetInstance().hku((itemId) * 4 + 804, 10).odds;
        WriteAllCoinData.AllGambleDebug(oddsT[1], tempOdds);
        oddList.Add(1, tempOdds / 10000);

    }

    /// <summary>
    /// Example: i 0 maps to typeLast 3, and (0 + 2) % 4 + 1 is also 3; the same match holds for
    /// every i, so the test below is true only when button i is the one already selected, which
    /// makes a second press a deselect.
    /// </summary>
    private void OnButtonClick(int i)
    {
        for (int x = 0; x < 4; x++)
        {
            if (i == x)
            {
                if (typeLast == (i + 2) % 4 + 1)
                {
                    typeLast = -1;
                    toogleType[i].transform.Find("Image").gameObject.SetActive(false);
                    UIGame40Root.GetInstance().hjp();
                    betType = 0;
                    odds = 0;
                }
                else
                {
                    UIGame40Root.GetInstance().hjx();
                    UIGame40Root.GetInstance().hjr(curItemId);

                    UIGame40Root.GetInstance().hjp();
                    switch (i)
                    {
                        case 0:
                            typeLast = 3;
                            break;
                        case 1:
                            typeLast = 4;
                            break;
                        case 2:
                            typeLast = 1;
                            break;
                        case 3:
                            typeLast = 2;
                            break;
                    }
                    toogleType[i].transform.Find("Image").gameObject.SetActive(true);
                    curBtn = toogleType[i].gameObject;

                    // Substring(0, Length) is the whole text, so float.Parse reads the displayed
                    // odds as they are and throws FormatException if the text is not a number in
                    // the current culture.
                    odds = float.Parse(oddsT[i].text.Substring(0, oddsT[i].text.Length));
                    // 填补正确的投注类型；
                    betType = itemId * 4 + (800 + typeLast);
                    // Example: itemId 2 with button 0 gives typeLast 3 and betType 8 + 803 = 811,
                    // the same code whose odds were written into oddsT[0].
                    Debug.Log("当前的ODDS为: " + odds + " 当前字典的值" + oddList.Count + "  " + oddList[i] + "当前类型为：" + betType);

                    break;
                }

            }
            else
            {
                toogleType[x].transform.Find("Image").gameObject.SetActive(false);

            }
        }
    }

    /// <summary>
    /// Clears the selection and hides only the last marked button's image; odds keeps its value
    /// here, while cancelState and ResetData also zero it.
    /// </summary>
    public void ResetBetType()
    {
        betType = 0;
        typeLast = -1;
        if (curBtn != null)
        {
            curBtn.transform.Find("Image").gameObject.SetActive(false);
            curBtn = null;
        }
    }

    /// <summary>
    /// Calls hjp and zeroes betType and odds, then ResetBetType clears typeLast and the marker.
    /// </summary>
    public void cancelState()
    {
        UIGame40Root.GetInstance().hjp();
        betType = 0;
        odds = 0;
        ResetBetType();
    }

    /// <summary>
    /// Runs the same selection steps as OnButtonClick, but its deselect test compares typeLast with
    /// i directly; the button listeners are wired to OnButtonClick.
    /// </summary>
    void OnButtonClick2(int i)
    {
        for (int x = 0; x < 4; x++)
        {
            if (i == x)
            {
                if (typeLast == i)
                {
                    typeLast = -1;
                    toogleType[i].transform.Find("Image").gameObject.SetActive(false);
                    UIGame40Root.GetInstance().hjp();
                    betType = 0;
                    odds = 0;
                }
                else
                {

                    UIGame40Root.GetInstance().hjx();
                    UIGame40Root.GetInstance().hjr(curItemId);

                    UIGame40Root.GetInstance().hjp();
                    switch (i)
                    {
                        case 0:
                            typeLast = 3;
                            break;
                        case 1:
                            typeLast = 4;
                            break;
                        case 2:
                            typeLast = 1;
                            break;
                        case 3:
                            typeLast = 2;
                            break;
                    }
                    toogleType[i].transform.Find("Image").gameObject.SetActive(true);
                    curBtn = toogleType[i].gameObject;

                    odds = float.Parse(oddsT[i].text.Substring(0, oddsT[i].text.Length));
                    // 填补正确的投注类型；
                    betType = itemId * 4 + (800 + typeLast);
                    Debug.Log("当前的ODDS为: " + odds + " 当前字典的值" + oddList.Count + "  " + oddList[i] + "当前类型为：" + betType);
                    break;
                }
            }
            else
            {
                toogleType[x].transform.Find("Image").gameObject.SetActive(false);

            }
        }
    }

    private void InitAddEvent()
    {
        for (int i = 0; i < toogleType.Length; i++)
        {
            // _num copies i because a for loop shares one variable across iterations; without the
            // copy every lambda would see the final value of i.
            int _num = i;
            toogleType[i].onClick.AddListener(() => { OnButtonClick(_num); });
        }
    }

    public void setLimitInfo(LotteryProto.oneRoom roomlimt)
    {

    }

    /// <summary>
    /// RemoveAllListeners drops the lambdas added in OnEnable, keeping one listener per button
    /// across enable cycles.
    /// </summary>
    private void OnDisable()
    {
        for (int i = 0; i < toogleType.Length; i++)
        {
            toogleType[i].onClick.RemoveAllListeners();
        }
    }

    /// <summary>
    /// Returns 0 when no button is selected.
    /// </summary>
    public int GetBetType()
    {
        return betType;
    }

    /// <summary>
    /// Runs the same steps as cancelState.
    /// </summary>
    public void ResetData()
    {
        UIGame40Root.GetInstance().hjp();
        betType = 0;
        odds = 0;
        ResetBetType();
    }

    /// <summary>
    /// Returns the same value as GetBetType.
    /// </summary>
    public int GetItemBetType()
    {
        return betType;
    }

    public void Type1Choose(int id)
    {
        curItemId = id;
    }

    public void setItemID(int id)
    {
        curItemId = id;
    }

    void OnEnable()
    {
        for (int i = 0; i < toogleType.Length; i++)
        {
            int _num = i; toogleType[i].onClick.AddListener(() => { OnButtonClick(_num); });
        }
    }

    private void InitItem()
    {
    }

    private void Start()
    {
    }

    public float GetOdds()
    {
        return odds;
    }

    /// <summary>
    /// Uses the same fetch and code-to-button mapping as initItemOdds.
    /// </summary>
    public void UpdateOdd(List<LotteryProto.roomOdds> odsList, int itemId)
    {
        this.itemId = itemId;
        oddList.Clear();
        int tempOdds = 0;
        tempOdds = UIGame40Root.GetInstance().hku((itemId) * 4 + 801, 10).odds;
        WriteAllCoinData.AllGambleDebug(oddsT[2], tempOdds);
        oddList.Add(2, tempOdds / 10000);

        tempOdds = UIGame40Root.GetInstance().hku((itemId) * 4 + 802, 10).odds;
        WriteAllCoinData.AllGambleDebug(oddsT[3], tempOdds);
        oddList.Add(3, tempOdds / 10000);

        tempOdds = UIGame40Root.GetInstance().hku((itemId) * 4 + 803, 10).odds;
        WriteAllCoinData.AllGambleDebug(oddsT[0], tempOdds);
        oddList.Add(0, tempOdds / 10000);

        tempOdds = UIGame40Root.GetInstance().hku((itemId) * 4 + 804, 10).odds;
        WriteAllCoinData.AllGambleDebug(oddsT[1], tempOdds);
        oddList.Add(1, tempOdds / 10000);

    }

    /// <summary>
    /// Performs the same removal as OnDisable.
    /// </summary>
    private void DestroyEvent()
    {
        for (int i = 0; i < toogleType.Length; i++)
        {
            toogleType[i].onClick.RemoveAllListeners();
        }
    }

    /// <summary>
    /// Returns the same value as GetOdds: 0 until a button is picked, and 0 again after a deselect,
    /// cancelState or ResetData.
    /// </summary>
    public float GetItemCurOdds()
    {
        return odds;
    }

    public void setLimitControl(LotteryProto.oneRoom roomlimt)
    {
    }

    
}
