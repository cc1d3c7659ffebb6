/*
 * Runs a two-button bet picker whose bet codes shift with an item number. UpdateOdds or
 * UpdateMsg(list, id) stores id in itemId and fills both labels with the group 11 odds for codes
 * id*2+901 and id*2+902. OnEnable routes clicks to ToogleType, which selects or deselects a button
 * and rebuilds the same code in betType from itemId. On each selection curItemId from Type1Choose
 * or Type2Choose goes to UIGame40Root. The getters expose betType and odds, the reset methods
 * clear the code and the highlight, and OnDisable removes the listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Game16Item4 : MonoBehaviour,IItem {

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
    /// Item number from the last UpdateOdds or UpdateMsg(list, id) call; it is 0 until one runs,
    /// which gives codes 901 and 902.
    /// </summary>
    private int itemId;
    private float odds;

    void AddEve()
    {
        for (int i = 0; i < toogleType.Length; i++)
        {
			// A per-iteration copy, so each closure keeps its own index.
			int index = i;
            toogleType[i].onClick.AddListener(delegate() { ToogleType(index); });
        }
    }

    void OnDisable()
    {
        for (int i = 0; i < toogleType.Length; i++)
        {
            toogleType[i].onClick.RemoveAllListeners();
        }
    }

    public float GetOdds()
    {
        return odds;
    }

    /// <summary>
    /// Selected button index (0 or 1), or -1 when none is selected.
    /// </summary>
    private int typeLast = -1;

    public int GetBetNum()
    {
        return betType;
    }

    public void Type2Choose(int a)
    {
        curItemId = a;
    }
    void CloseAllEve()
    {
        for (int i = 0; i < toogleType.Length; i++)
        {
            toogleType[i].onClick.RemoveAllListeners();
        }

    }

    public void ResetBetType()
    {
        // Calls hjp, then ResetMsg, which zeroes betType again and hides the highlighted Image.
        UIGame40Root.GetInstance().hjp();
        betType = 0;
        ResetMsg();
    }

    void OnEnable()
    {
        // Paired with OnDisable, so handlers are not stacked across enable cycles.
        for (int i = 0; i < toogleType.Length; i++)
        {
			int index = i;
            toogleType[i].onClick.AddListener(delegate() { ToogleType(index); });
        }
    }

    void AddEve1()
    {

    }

    public int GetBetType()
    {
        return betType;
    }

    public void CleanAll()
    {
        UIGame40Root.GetInstance().hjp();
        betType = 0;
        ResetMsg();
    }

    public void UpdateOdds(List<LotteryProto.roomOdds> data, int id)
    {
        itemId = id;
        // For id 3 the labels get the truncated odds of codes 907 and 908.
        int od = ((int)UIGame40Root.GetInstance().hku(id * 2 + 901, 11).odds);
        WriteAllCoinData.WriteCoin(oddsT[0], od);
        od = ((int)UIGame40Root.GetInstance().hku(id * 2 + 902, 11).odds);
        WriteAllCoinData.WriteCoin(oddsT[1], od);
    }

    void ToogleType(int a)
    {
        for (int i = 0; i < 2; i++)
        {
            if (a == i)
            {
                // A repeat click on the selected button deselects it and clears the code and odds
                // before hjp is called.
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
                    // Matches the label formula: itemId 3 with button 1 gives 6 + 902 = 908, the
                    // code shown in oddsT[1].
                    betType = itemId * 2 + (901 + typeLast);
                    // The full-length Substring is the whole label; float.Parse throws on
                    // non-numeric text after betType is set.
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

    public float GetOdd()
    {
        return odds;
    }

    public void UpdateMsg(LotteryProto.oneRoom t)
    {
       
    }

    public void ResetMsg()
    {
        betType = 0;
        // typeLast is cleared only when curBtn is set. After a deselecting click curBtn still
        // points at the button, so this hides its already hidden Image and drops the reference.
        if (curBtn != null)
        {
            curBtn.transform.Find("Image").gameObject.SetActive(false);
            curBtn = null;
            typeLast = -1;
        }
    }

    public void UpdateMsg(List<LotteryProto.roomOdds> Rooms, int id)
    {
        // Stores id first so later clicks build codes that match these labels.
        itemId = id;
        int od = ((int)UIGame40Root.GetInstance().hku(id * 2 + 901, 11).odds);
        WriteAllCoinData.WriteCoin(oddsT[0], od);
        od = ((int)UIGame40Root.GetInstance().hku(id * 2 + 902, 11).odds);
        WriteAllCoinData.WriteCoin(oddsT[1], od);
    }

    /// <summary>
    /// Same steps as ToogleType.
    /// </summary>
    void ToogleType1(int a)
    {
        for (int i = 0; i < 2; i++)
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
                    betType = itemId * 2 + (901 + typeLast);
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

    public void Type1Choose(int a)
    {
        curItemId = a;
       
    }

    public void ResetMsg(LotteryProto.oneRoom Rooms)
    {
    }

    void Start()
    {

    }

    public void ResetUI()
    {
        // Same clearing as ResetMsg, without calling hjp.
        betType = 0;
        if (curBtn != null)
        {
            curBtn.transform.Find("Image").gameObject.SetActive(false);
            curBtn = null;
            typeLast = -1;
        }
    }

    
}
