/*
 * Runs a four-button bet picker: a click highlights the chosen button's "Image" child and hides
 * the others. OnEnable routes each button's click to ToogleType with its index, and OnDisable
 * removes those listeners again. UpdateMsg or UpdateOdds fills the four odds labels from
 * UIGame40Root. A click then parses the chosen label back into odds and turns the button index
 * into a bet code in betType. On each selection it also passes curItemId, set by Type1Choose or
 * Type2Choose, to UIGame40Root. Callers read the result through GetBetType, GetBetNum, GetOdds or
 * GetOdd and clear it with the reset methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game16Item2 : MonoBehaviour,IItem {

    [SerializeField]
    private Button[] toogleType;
    [SerializeField]
    private Text[] oddsT;

    /// <summary>
    /// Passed to hjr each time a button is selected; Type1Choose and Type2Choose both overwrite it.
    /// </summary>
    private int curItemId; //选中项
    /// <summary>
    /// Button last selected; the deselect test compares against it and the reset methods hide its
    /// Image through it. A deselecting click leaves it set.
    /// </summary>
    private GameObject curBtn;
    /// <summary>
    /// Bet code 701 to 704 while a button is selected, 0 after a deselect or reset.
    /// </summary>
    private int betType;
    private float odds;

    void AddEve()
    {
        for (int i = 0; i < toogleType.Length; i++)
        {
			// A fresh copy per iteration, so each closure keeps its own button number rather than
			// sharing the loop variable.
			int index = i;
            toogleType[i].onClick.AddListener(delegate() { ToogleType(index); });
        }
    }

    public void ResetUI()
    {
        // Clears the bet code but keeps odds at its last value; typeLast is reset only when curBtn
        // holds a button.
        betType = 0;
        if (curBtn != null)
        {
            curBtn.transform.Find("Image").gameObject.SetActive(false);
            curBtn = null;
            typeLast = -1;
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
    /// Selection marker: -1 when nothing is selected, otherwise the last digit of betType (3, 4, 1
    /// or 2 for buttons 0 to 3).
    /// </summary>
    private int typeLast = -1;
    /// <summary>
    /// Paired with OnDisable, so listeners exist only while the component is enabled and do not
    /// pile up when it is switched off and on.
    /// </summary>
    void OnEnable()
    {
        for (int i = 0; i < toogleType.Length; i++)
        {
			int index = i;
            toogleType[i].onClick.AddListener(delegate() { ToogleType(index); });
        }
    }
    //一级类型选择 
    public void Type1Choose(int a)
    {
        curItemId = a;

    }

    public int GetBetType()
    {
        return betType;

    }


    public void UpdateMsg(LotteryProto.oneRoom t)
    {
        // Odds come from hku with group 9 and are truncated to int. Labels 2, 3, 0 and 1 get codes
        // 701, 702, 703 and 704, so label a shows the code ToogleType builds for button a.
        WriteAllCoinData.WriteCoin(oddsT[2],(int) UIGame40Root.GetInstance().hku(701,9).odds);
        WriteAllCoinData.WriteCoin(oddsT[3], (int)UIGame40Root.GetInstance().hku(702, 9).odds);
        WriteAllCoinData.WriteCoin(oddsT[0], (int)UIGame40Root.GetInstance().hku(703, 9).odds);
        WriteAllCoinData.WriteCoin(oddsT[1], (int)UIGame40Root.GetInstance().hku(704, 9).odds);
    }

    public float GetOdds()
    {
        return odds;
    }

    public int GetBetNum()
    {
        return betType;
    }

    public void ResetBetType()
    {
        betType = 0;
        if (curBtn != null)
        {
            curBtn.transform.Find("Image").gameObject.SetActive(false);
            curBtn = null;
            typeLast = -1;
        }
    }

    public void Type2Choose(int i)
    {
        curItemId = i;
    }

    void ToogleType(int a)
    {
        // The fixed bound of four means toogleType and oddsT need at least four entries. Every
        // button other than a has its Image hidden.
        for (int i = 0; i < 4; i++)
        {
            if (a == i)
            {
                // A second click on the selected button deselects it. Because typeLast becomes -1,
                // a third click selects it again even though curBtn still points at it.
                if (typeLast != -1 && curBtn == toogleType[a].gameObject)//全关
                {
                    typeLast = -1;
                   toogleType[a].transform.Find("Image").gameObject.SetActive(false);
                    UIGame40Root.GetInstance().hjp();
                    betType = 0;
                    odds = 0;
                }
                else//开启一个关闭另一个
                {
                  toogleType[a].transform.Find("Image").gameObject.SetActive(true);
                    curBtn = toogleType[a].gameObject;
                    // Substring from 0 over the full length is the whole label text, parsed as a
                    // float. float.Parse throws on non-numeric text, and by then the Image is
                    // shown and curBtn is set.
                    odds = float.Parse(oddsT[a].text.Substring(0, oddsT[a].text.Length));
                    UIGame40Root.GetInstance().hjx();
                    UIGame40Root.GetInstance().hjr(curItemId);
                    UIGame40Root.GetInstance().hjo();
                    // Maps button index to code digit: 0 to 3, 1 to 4, 2 to 1, 3 to 2. Clicking
                    // button 0 gives typeLast 3 and betType 703, the code whose odds UpdateMsg
                    // writes into oddsT[0].
                    switch (a)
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
                    betType = 700 + typeLast;
                }
            }
            else
            {
                toogleType[i].transform.Find("Image").gameObject.SetActive(false);
            }
        }
    }

    public  float GetOdd()
    {
        return odds;
    }


    /// <summary>
    /// hjp runs first; ResetBetType then zeroes betType again and hides the highlighted Image.
    /// </summary>
    public void ResetMsg()
    {
        UIGame40Root.GetInstance().hjp();
        betType = 0;
        ResetBetType();

    }

    public void CleanAll()
    {
        UIGame40Root.GetInstance().hjp();
        betType = 0;
        ResetBetType();
    }

    /// <summary>
    /// Same selection steps and index-to-code mapping as ToogleType.
    /// </summary>
    void ToogleType1(int a)
    {
        for (int i = 0; i < 4; i++)
        {
            if (a == i)
            {
                if (typeLast != -1 && curBtn == toogleType[a].gameObject)//全关
                {
                    typeLast = -1;
                    toogleType[a].transform.Find("Image").gameObject.SetActive(false);
                    UIGame40Root.GetInstance().hjp();
                    betType = 0;
                    odds = 0;
                }
                else//开启一个关闭另一个
                {
                    toogleType[a].transform.Find("Image").gameObject.SetActive(true);
                    curBtn = toogleType[a].gameObject;
                    odds = float.Parse(oddsT[a].text.Substring(0, oddsT[a].text.Length));
                    UIGame40Root.GetInstance().hjx();
                    UIGame40Root.GetInstance().hjr(curItemId);
                    UIGame40Root.GetInstance().hjo();
                    switch (a)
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
                    betType = 700 + typeLast;
                }
            }
            else
            {
                toogleType[i].transform.Find("Image").gameObject.SetActive(false);
            }
        }
    }

    void Start()
    {

    }

    public void UpdateOdds(LotteryProto.oneRoom Rooms)
    {
        // Fills the labels in the same order as UpdateMsg.
        WriteAllCoinData.WriteCoin(oddsT[2], (int)UIGame40Root.GetInstance().hku(701, 9).odds);
        WriteAllCoinData.WriteCoin(oddsT[3], (int)UIGame40Root.GetInstance().hku(702, 9).odds);
        WriteAllCoinData.WriteCoin(oddsT[0], (int)UIGame40Root.GetInstance().hku(703, 9).odds);
        WriteAllCoinData.WriteCoin(oddsT[1], (int)UIGame40Root.GetInstance().hku(704, 9).odds);
    }

    void Update()
    {

    }

    /// <summary>
    /// Removes the click handlers the way OnDisable does, without disabling the component.
    /// </summary>
    void CloseAllEve()
    {
        for (int i = 0; i < toogleType.Length; i++)
        {
            toogleType[i].onClick.RemoveAllListeners();
        }

    }

}
