/*
 * Shows winning lottery numbers five per page and mirrors every change onto two parallel sets of
 * widgets: the plain fields and the S-suffixed ones. PopulateCountryOptions fills both dropdowns
 * and the cnType key list. Update then watches the active dropdown, and when the selected key
 * changes it calls RequestWinNumbers. That method sends a cmd 107 request and subscribes
 * OnGetWinNumberSucc to event 43. The reply is stored, reversed and split into pages. The next and
 * last buttons move curTable, and ShowData fills the five item slots for that page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIGame40LotteryNumber : MonoBehaviour
{
    [SerializeField] Button nextBtn;
    [SerializeField] Button lastBtn;
    [SerializeField] Button cloaseBtn;
    [SerializeField] Text tableTxt;
    [SerializeField] GameObject[] obj;
    [SerializeField] Dropdown dropdown;

    [SerializeField] Button nextBtnS;
    [SerializeField] Button lastBtnS;
    [SerializeField] Button cloaseBtnS;
    [SerializeField] Text tableTxtS;
    [SerializeField] GameObject[] objS;
    [SerializeField] Dropdown dropdownS;
    /// <summary>
    /// Last reply received; ShowData uses its list length to size the current page.
    /// </summary>
    ClientProto.SC_WIN_NUMBER_LOTTERY his = new ClientProto.SC_WIN_NUMBER_LOTTERY();
    /// <summary>
    /// One-based page index, kept between 1 and allTable by the next and last handlers.
    /// </summary>
    int curTable = 1;
    int allTable = 1;
    /// <summary>
    /// Option i in both dropdowns maps to key cnType[i], so this list must stay in step with the
    /// dropdown options.
    /// </summary>
    List<int> cnType = new List<int>();
    /// <summary>
    /// his.lists in reverse order, so index 0 is the server list's last entry.
    /// </summary>
    List<ClientProto.winNumber_Lottery> dataReverse = new List<ClientProto.winNumber_Lottery>();

    /// <summary>
    /// Key of the country last chosen; Update compares it with the dropdown to detect a change.
    /// </summary>
    int curCountr;
    bool sendGameInfo;

    void Start()
    {
        SetDataObjact(false);
    }

    private void OnEnable()
    {
        cloaseBtn.onClick.AddListener(OnCloaseWin);
        nextBtn.onClick.AddListener(OnNextWinData);
        lastBtn.onClick.AddListener(OnLastWinData);

        cloaseBtnS.onClick.AddListener(OnCloaseWin);
        nextBtnS.onClick.AddListener(OnNextWinData);
        lastBtnS.onClick.AddListener(OnLastWinData);
    }

    private void OnCloaseWin()
    {
        PageManager.bas(PageManager.wd);
    }

    void ShowData()
    {
        // Slots filled on this page, for example with 12 entries: page 2 has 10 <= 12, so 5; page
        // 3 has 15 > 12, so 12 % 5 = 2.
        int need = 0;
        if (curTable * 5 <= his.lists.Length)
        {
            need = 5;
        }
        else
        {
            need = his.lists.Length % 5;
        }

        for (int i = 0; i < 5; i++)
        {
            if (i >= need)
            {
                obj[i].SetActive(false);
                objS[i].SetActive(false);
            }
            else
            {
                obj[i].SetActive(true);
                // Entry index is (curTable-1)*5+i, for example page 3 slot 1 gives 11.
                obj[i].GetComponent<NumberItem>().LoadData(dataReverse[(curTable-1)*5 + i]);

                objS[i].SetActive(true);
                objS[i].GetComponent<NumberItem>().LoadData(dataReverse[(curTable - 1) * 5 + i]);
            }
        }
    }

    void OnGetWinNumberSucc(int cmd, object p)
    {
        his = (ClientProto.SC_WIN_NUMBER_LOTTERY)p;
        if (his.lists.Length == 0)
        {
            return;
        }

        dataReverse.Clear();
        for (int i = his.lists.Length - 1; i >= 0; i--)
        {
            dataReverse.Add(his.lists[i]);
        }
        // Page count rounds up, for example 12 entries gives ceiling(2.4) = 3.
        allTable = (int)System.Math.Ceiling((double)his.lists.Length / 5);
        curTable = 1;
        tableTxt.text = "1/" + allTable;
        tableTxtS.text = "1/" + allTable;
        ShowData();
    }

    private void OnDisable()
    {
        cloaseBtn.onClick.RemoveListener(OnCloaseWin);
        nextBtn.onClick.RemoveListener(OnNextWinData);
        lastBtn.onClick.RemoveListener(OnLastWinData);

        cloaseBtnS.onClick.RemoveListener(OnCloaseWin);
        nextBtnS.onClick.RemoveListener(OnNextWinData);
        lastBtnS.onClick.RemoveListener(OnLastWinData);
    }

    // Update is called once per frame
    void Update()
    {
        // Polls every frame, but only once PopulateCountryOptions has filled cnType.
        if (cnType.Count > 0)
        {
            // A Screen pref of 1 reads the plain dropdown; any other value reads the S dropdown.
            if (PlayerPrefs.GetInt("Screen") == 1)
            {
                if (curCountr != cnType[dropdown.value])
                {
                    curCountr = cnType[dropdown.value];
                    RequestWinNumbers(0, false);
                }
            }else
            {
                if (curCountr != cnType[dropdownS.value])
                {
                    curCountr = cnType[dropdownS.value];
                    RequestWinNumbers(0, false);
                }
            }

        }
    }

    private void OnNextWinData()
    {
        if (curTable < allTable)
        {
            curTable += 1;
        }
        tableTxt.text = curTable + "/" + allTable;
        tableTxtS.text = curTable + "/" + allTable;
        ShowData();
    }

    public void RequestWinNumbers(int countyCode = 0, bool isMainMenu =  false)
    {
        Debug.Log("查询中奖号码 信息");
        // Resets the page label and hides all slots until the reply arrives.
        tableTxt.text = "1/1";
        tableTxtS.text = "1/1";
        SetDataObjact(false);
        PageManager.bax(PageManager.sm, false);
        ClientProto.CS_WIN_NUMBER_LOTTERY cs = new ClientProto.CS_WIN_NUMBER_LOTTERY();
        cs.cmd = 107;

        // The main-menu path hides both dropdowns and sends the given code instead of curCountr.
        if (isMainMenu)
        {
            dropdown.gameObject.SetActive(false);
            dropdownS.gameObject.SetActive(false);
            cs.countryType = countyCode;
        }else
        {
            cs.countryType = curCountr;
        }

        string msg = JsonUtility.ToJson(cs);
        NetWorkManager.Send(msg, false);

        // The handler is removed and added again on each request; OnDestroy removes it at the end.
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(43, OnGetWinNumberSucc);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(43, OnGetWinNumberSucc);
    }

    private void OnLastWinData()
    {
        // Stops at page 1, just as OnNextWinData stops at allTable.
        if(curTable > 1)
        {
            curTable -= 1;
        }
        tableTxt.text = curTable + "/" + allTable;
        tableTxtS.text = curTable + "/" + allTable;
        ShowData();
    }

    void SetDataObjact(bool isShow)
    {
        // objS is indexed by obj's length, so it needs at least as many entries.
        for (int i = 0; i < obj.Length; i++)
        {
            obj[i].gameObject.SetActive(isShow);
            objS[i].gameObject.SetActive(isShow);
        }
    }
    public void PopulateCountryOptions(Dictionary<int, string> data = null)
    {
        // A null map keeps the current options and keys.
        if (data != null)
        {
            // Values and Keys of one Dictionary enumerate in matching order, so option text i and
            // key i come from the same entry.
            List<string> a = new List<string>();
            foreach (var item in data.Values)
            {
                a.Add(item);
            }

            // Keys of an earlier map are dropped so option i goes with this map's key i.
            cnType.Clear();
            foreach (var item1 in data.Keys)
            {
                cnType.Add(item1);
            }

            dropdown.ClearOptions();
            dropdown.AddOptions(a);
            dropdownS.ClearOptions();
            dropdownS.AddOptions(a);
            // Needs a non-empty map for cnType[0] to exist.
            curCountr = cnType[0];
        }

    }

    void OnDestroy()
    {
        // Drops the event 43 subscription so a destroyed panel gets no more replies.
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(43, OnGetWinNumberSucc);
    }
}
