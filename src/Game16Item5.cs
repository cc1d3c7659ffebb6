/*
 * Runs a three-button bet picker whose codes depend on an item number. UpdateMsg or
 * UpdateOdds(list, id) stores id in itemId and fills the labels with the group 12 odds for codes
 * id*3+1001 to id*3+1003. Clicks, routed by OnEnable to ToogleType, select or deselect one button
 * and rebuild that code in betType; on each selection curItemId from Type1Choose or Type2Choose is
 * passed to UIGame40Root. The getters expose betType and odds, the reset methods clear code and
 * highlight, and OnDisable removes the listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Game16Item5 : MonoBehaviour,IItem {

    [SerializeField]
    private Button[] toogleType;
    [SerializeField]
    private Text[] oddsT;

    /// <summary>
    /// Passed to hjr on each selection.
    /// </summary>
    private int curItemId;  //选中项
    private GameObject curBtn;
    private int betType;
    /// <summary>
    /// Item number from the last UpdateMsg or UpdateOdds(list, id) call; it is 0 until one runs,
    /// giving codes 1001 to 1003.
    /// </summary>
    private int itemId;
    private float odds;
    

    void OnDisable()
    {
        for (int i = 0; i < toogleType.Length; i++)
        {
            toogleType[i].onClick.RemoveAllListeners();
        }
    }

    void ToogleType(int a)
    {
        // The bound of 3 expects three buttons and labels; each click hides every other button's
        // Image.
        for (int i = 0; i < 3; i++)
        {
            if (a == i)
            {
                // Clicking the selected button again deselects it, zeroing betType and odds, then
                // calls hjp.
                if (typeLast == a)//全关
                {
                    typeLast = -1;
                    toogleType[a].transform.Find("Image").gameObject.SetActive(false);
                    betType = 0;
                    odds = 0;
                    UIGame40Root.GetInstance().hjp();
                }
                else//开启一个关闭另一个
                {
                    typeLast = a;
                    toogleType[a].transform.Find("Image").gameObject.SetActive(true);
                    curBtn = toogleType[a].gameObject;
                    // Each item spans three consecutive codes: itemId 2 with button 2 gives 6 +
                    // 1003 = 1009, the code whose odds fill oddsT[2].
                    betType = itemId * 3 + (1001 + typeLast);
                    // The full-length Substring is the whole label. If float.Parse throws,
                    // typeLast and betType are already updated and the UIGame40Root calls are
                    // skipped.
                    odds = float.Parse(oddsT[a].text.Substring(0, oddsT[a].text.Length));
                    UIGame40Root.GetInstance().hjx();
                    UIGame40Root.GetInstance().hjr(curItemId);
                    UIGame40Root.GetInstance().hjo();
                }
            }
            else
            {
                toogleType[i].transform.Find("Image").gameObject.SetActive(false);
            }
        }
    }

    void OnEnable()
    {
        // Paired with OnDisable, so repeated enabling does not stack handlers.
        for (int i = 0; i < toogleType.Length; i++)
        {
			// A per-iteration copy, so each handler keeps its own index.
			int index = i;
            toogleType[i].onClick.AddListener(delegate() { ToogleType(index); });
        }
    }

    /// <summary>
    /// Selected button index (0 to 2), or -1 when none is selected.
    /// </summary>
    private int typeLast = -1;

    public float GetOdds()
    {
        return odds;
    }

    public void ResetBetType()
    {
        // Leaves odds unchanged; typeLast is cleared only when curBtn holds a button.
        betType = 0;
        if (curBtn != null)
        {
            curBtn.transform.Find("Image").gameObject.SetActive(false);
            curBtn = null;
            typeLast = -1;
        }
    }

    public void UpdateMsg(List<LotteryProto.roomOdds> Rooms, int id)
    {
        // Stores id before filling the labels, so later clicks build matching codes; itemId 1
        // shows codes 1004, 1005 and 1006.
        itemId = id;
        int od = ((int)UIGame40Root.GetInstance().hku(id * 3 + 1001, 12).odds);
        WriteAllCoinData.WriteCoin(oddsT[0], od);
        od = ((int)UIGame40Root.GetInstance().hku(id * 3 + 1002, 12).odds);
        WriteAllCoinData.WriteCoin(oddsT[1], od);
        od = ((int)UIGame40Root.GetInstance().hku(id * 3 + 1003, 12).odds);
        WriteAllCoinData.WriteCoin(oddsT[2], od);
    }

    public void CleanAll()
    {
        // hjp runs first, then ResetBetType zeroes betType again and hides the highlight.
        UIGame40Root.GetInstance().hjp();
        betType = 0;
        ResetBetType();
    }

    public void CleanAllBetData()
    {
        // Same sequence as CleanAll.
        UIGame40Root.GetInstance().hjp();
        betType = 0;
        ResetBetType();
    }

    public void UpdateMsg(LotteryProto.oneRoom Rooms)
    {
        
    }

    void CloseAllEve()
    {
        // Strips the click handlers like OnDisable, while the component stays enabled.
        for (int i = 0; i < toogleType.Length; i++)
        {
            toogleType[i].onClick.RemoveAllListeners();
        }

    }

    public void ResetMsg(LotteryProto.oneRoom Rooms)
    { }

    public int GetBetType()
    {
        return betType;
    }

    public void Type1Choose(int a)
    {
        curItemId = a;
        
    }

    public void UpdateOdds(List<LotteryProto.roomOdds> Rooms, int id)
    {
        itemId = id;
        // Same label fill and itemId update as UpdateMsg(list, id).
        int od = ((int)UIGame40Root.GetInstance().hku(id * 3 + 1001, 12).odds);
        WriteAllCoinData.WriteCoin(oddsT[0], od);
        od = ((int)UIGame40Root.GetInstance().hku(id * 3 + 1002, 12).odds);
        WriteAllCoinData.WriteCoin(oddsT[1], od);
        od = ((int)UIGame40Root.GetInstance().hku(id * 3 + 1003, 12).odds);
        WriteAllCoinData.WriteCoin(oddsT[2], od);
    }

    void Start()
    {

    }

    public float GetOdd()
    {
        return odds;
    }

    public void Type2Choose(int i)
    {
        curItemId = i;
    }

    /// <summary>
    /// Same steps as ToogleType.
    /// </summary>
    void ToogleType1(int a)
    {
        for (int i = 0; i < 3; i++)
        {
            if (a == i)
            {
                if (typeLast == a)//全关
                {
                    typeLast = -1;
                    toogleType[a].transform.Find("Image").gameObject.SetActive(false);
                    betType = 0;
                    odds = 0;
                    UIGame40Root.GetInstance().hjp();
                }
                else//开启一个关闭另一个
                {
                    typeLast = a;
                    toogleType[a].transform.Find("Image").gameObject.SetActive(true);
                    curBtn = toogleType[a].gameObject;
                    betType = itemId * 3 + (1001 + typeLast);
                    odds = float.Parse(oddsT[a].text.Substring(0, oddsT[a].text.Length));
                    UIGame40Root.GetInstance().hjx();
                    UIGame40Root.GetInstance().hjr(curItemId);
                    UIGame40Root.GetInstance().hjo();
                }
            }
            else
            {
                toogleType[i].transform.Find("Image").gameObject.SetActive(false);
            }
        }
    }

    public void ResetMsg()
    {
        // Same clearing as ResetBetType: after a deselecting click it hides the still-recorded
        // button and drops it.
        betType = 0;
        if (curBtn != null)
        {
            curBtn.transform.Find("Image").gameObject.SetActive(false);
            curBtn = null;
            typeLast = -1;
        }
    }

    public int GetBetNum()
    {
        return betType;
    }

    void AddEve1()
    {

    }

    void AddEve()
    {
        for (int i = 0; i < toogleType.Length; i++)
        {
            // Registers the same handlers as OnEnable; OnDisable or CloseAllEve removes them.
            int index = i;
            toogleType[i].onClick.AddListener(delegate() { ToogleType(index); });
        }
    }
}
