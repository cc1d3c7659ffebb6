/*
 * Runs a two-button bet picker: OnEnable hooks each button's click to ToogleType with its index,
 * and OnDisable removes the hooks. UpdateMsg or UpdateOdds writes the odds for codes 601 and 602
 * into the two labels. A click selects or deselects a button, keeping the bet code in betType and
 * the parsed label in odds for GetBetType, GetBetNum, GetOdds and GetOdd. On each selection
 * curItemId, set by Type1Choose or Type2Choose, is passed to UIGame40Root. The reset methods clear
 * the code and the highlight.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game16Item3 : MonoBehaviour,IItem {

    [SerializeField]
    private Button[] toogleType;
    [SerializeField]
    private Text[] oddsT;

    /// <summary>
    /// Passed to hjr on each selection; Type1Choose and Type2Choose both overwrite it.
    /// </summary>
    private int curItemId;  //选中项
    private GameObject curBtn;
    private int betType;
    private float odds;

    /// <summary>
    /// Index of the selected button (0 or 1), or -1 when none is selected.
    /// </summary>
    private int typeLast = -1;
    // Use this for initialization

    void Start()
    {

    }

    void AddEve()
    {
        for (int i = 0; i < toogleType.Length; i++)
        {
			// A per-iteration copy, so each handler keeps its own button index.
			int index = i;
            toogleType[i].onClick.AddListener(delegate() { ToogleType(index); });
        }
    }

    public void UpdateOdds(LotteryProto.oneRoom Rooms)
    {
        // Reads group 8 odds and truncates each to int: code 601 goes to oddsT[0], 602 to
        // oddsT[1].
        int od = ((int)UIGame40Root.GetInstance().hku(601, 8).odds);
        WriteAllCoinData.WriteCoin(oddsT[0], od);
        od = ((int)UIGame40Root.GetInstance().hku(602, 8).odds);
        WriteAllCoinData.WriteCoin(oddsT[1], od);
    }

    public void CleanAll()
    {
        // hjp is called before local state changes; ResetBetType then zeroes betType again and
        // hides the highlighted Image.
        UIGame40Root.GetInstance().hjp();
        betType = 0;
        ResetBetType();//数据全是0
    }

    void Update()
    {

    }

    public void UpdateMsg(LotteryProto.oneRoom t)
    {
        int od = ((int)UIGame40Root.GetInstance().hku(601, 8).odds);
        WriteAllCoinData.WriteCoin(oddsT[0], od);
        od = ((int)UIGame40Root.GetInstance().hku(602, 8).odds);
        WriteAllCoinData.WriteCoin(oddsT[1], od);
    }

    public void ResetMsg()
    {
        // Clears the code and the marker even when nothing is highlighted; odds keeps its last
        // value.
        betType = 0;
        typeLast = -1;
        if (curBtn != null)
        {
            curBtn.transform.Find("Image").gameObject.SetActive(false);
            curBtn = null;
        }
    }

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

    public float GetOdds()
    {
        return odds;
    }

    void OnEnable()
    {
        // Paired with OnDisable, so repeated enabling does not stack handlers.
        for (int i = 0; i < toogleType.Length; i++)
        {
			int index = i;
            toogleType[i].onClick.AddListener(delegate() { ToogleType(index); });
        }
    }

    public int GetBetNum()
    {
        return betType;
    }

    //一级类型选择
    public void Type1Choose(int a)
    {
        curItemId = a;
    }

    void ToogleType(int a)
    {
        // The bound of 2 fixes the picker at two buttons; each click hides every other button's
        // Image.
        for (int i = 0; i < 2; i++)
        {
            if (a == i)
            {
                // Clicking the selected button again deselects it, zeroing betType and odds and
                // calling hjp.
                if (typeLast == a)//全关
                {
                    typeLast = -1;
                    toogleType[a].transform.Find("Image").gameObject.SetActive(false);
                    UIGame40Root.GetInstance().hjp();
                    betType = 0;
                    odds = 0;
                }
                else//开启一个关闭另一个
                {
                    typeLast = a;
                    toogleType[a].transform.Find("Image").gameObject.SetActive(true);
                    curBtn = toogleType[a].gameObject;

                    // The code is 601 plus the index: button 0 gives 601 and button 1 gives 602,
                    // the codes whose odds UpdateMsg puts in oddsT[0] and oddsT[1].
                    betType = 601 + typeLast;
                    
                    // The full-length Substring is the whole label. If float.Parse throws here,
                    // betType is already set and the three UIGame40Root calls are skipped.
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
                    UIGame40Root.GetInstance().hjp();
                    betType = 0;
                    odds = 0;
                }
                else//开启一个关闭另一个
                {
                    typeLast = a;
                    toogleType[a].transform.Find("Image").gameObject.SetActive(true);
                    curBtn = toogleType[a].gameObject;
                    betType = 601 + typeLast;
                    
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

    public void Type2Choose(int i)
    {
        curItemId = i;
    }

    public int GetBetType()
    {
        return betType;
    }

    /// <summary>
    /// Strips the click handlers like OnDisable, while the component stays enabled.
    /// </summary>
    void CloseAllEve()
    {
        for (int i = 0; i < toogleType.Length; i++)
        {
            toogleType[i].onClick.RemoveAllListeners();
        }

    }

    void OnDisable()
    {
        for (int i = 0; i < toogleType.Length; i++)
        {
            toogleType[i].onClick.RemoveAllListeners();
        }
    }

    /// <summary>
    /// Same sequence as CleanAll.
    /// </summary>
    public void CleanAllBetData()
    {
        UIGame40Root.GetInstance().hjp();
        betType = 0;
        ResetBetType();
    }

    public float GetOdd()
    {
        return odds;
    }
}
