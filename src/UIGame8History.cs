/*
 * Shows the game-8 round history in two parallel layouts, one horizontal and one vertical.
 * LoadHistory sends a history query and subscribes UpdateHistoryList to event 11. When that event
 * arrives, the entries are stored in reverse order and each visible row gets an alternating
 * background. RefreshHistoryBoard then parses each row's JSON entry and fills its eight seat slots
 * through Refresh_Xaix. Every frame, Update picks the active layout root from the z rotation of
 * the object that Start finds as "ButtonHoom", and the close button hides all rows and the history
 * object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using ClientProto;
public class UIGame8History : MonoBehaviour
{
    [SerializeField]
    Button closrBtn;
    [SerializeField]
    Transform[] mHistoryPageItemArray;
    [SerializeField]
    Transform[] mHistoryPageItemArray_v;
    [SerializeField]
    Sprite[] sieve;
    [SerializeField]
    Sprite[] bgList;
    [SerializeField]
    Sprite[] bgList_v;
    /// <summary>
    /// Assigned in Start by a name lookup; Update reads its rotation every frame.
    /// </summary>
    GameObject RenRoom;
    [SerializeField]
    GameObject Root_h;
    [SerializeField]
    GameObject Root_v;

    List<string> mHistoryList = new List<string>();
    public void LoadHistory()
    {
        PageManager.bax(PageManager.sm, false);
        string data = JsonUtility.ToJson(new ClientProto.CS_CMD_QUERY_GAMEHISTORY
        {
            cmd = (int)CommandId.CMD_QUERY_GAMEHISTORY,
            gameid = "8"
        });
        NetWorkManager.Send(data, false);
        // Removing before adding keeps repeated calls to LoadHistory from leaving more than one
        // subscription.
        GlobalEventNotify.GetInstance().Unsubscribe(11, UpdateHistoryList);
        GlobalEventNotify.GetInstance().Subscribe(11, UpdateHistoryList);
    }

    private void UpdateHistoryList(int msnNobody, object parame)
    {
        GameHistoryEvent mgParames = (GameHistoryEvent)parame;
        mHistoryList.Clear();

        if (mgParames.gameHistory != null)
        {
            // Copies the entries last to first, so the final entry received fills row 0.
            for (int i = mgParames.gameHistory.Count - 1; i >= 0; --i)
            {
                mHistoryList.Add(mgParames.gameHistory[i]);
            }
        }
        // When there are no entries, the rows keep whatever state they already had.
        if (mHistoryList.Count > 0)
        {
            for (int i = 0; i < mHistoryPageItemArray.Length; ++i)
            {
                if (i < mHistoryList.Count)
                {
                    mHistoryPageItemArray[i].gameObject.SetActive(true);
                    mHistoryPageItemArray_v[i].gameObject.SetActive(true);
                    // Even rows get index 1 and odd rows get index 0, so rows 0 and 2 use
                    // bgList[1] and row 1 uses bgList[0].
                    if (i % 2 == 0)
                    {
                        mHistoryPageItemArray[i].GetComponent<Image>().sprite = bgList[1];
                        mHistoryPageItemArray_v[i].GetComponent<Image>().sprite = bgList_v[1];
                    }
                    else
                    {
                        mHistoryPageItemArray[i].GetComponent<Image>().sprite = bgList[0];
                        mHistoryPageItemArray_v[i].GetComponent<Image>().sprite = bgList_v[0];
                    }
                    RefreshHistoryBoard(i);
                }
                else
                {
                    // Rows beyond the entry count are hidden in both layouts.
                    mHistoryPageItemArray[i].gameObject.SetActive(false);
                    mHistoryPageItemArray_v[i].gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// 箱子判断
    /// </summary>
    void Refresh_Xaix(Transform t, DaduProto.GameHistory data,int id)
    {
        // Fills one seat slot, where id runs from 1 to 8 and matches chair id - 1. When the record
        // has no dice, the slot shows only TextVoid and the member fields below.
        Debug.Log("++++++++++++++++ "+t.name);
        if (data.dice == null || data.dice.Length == 0)
        {
            t.GetComponent<Image>().enabled = false;
            t.Find("TextVoid").gameObject.SetActive(true);
            t.Find("ImgSieve1").gameObject.SetActive(false);
            t.Find("ImgSieve2").gameObject.SetActive(false);
            t.Find("TextNum").gameObject.SetActive(false);
        }
        else
        {
            // Each seat reads two dice: id 3 gives sieveId 6, which reads dice[4] and dice[5], so
            // dice must hold at least 2 * id values.
            int sieveId = id * 2;
            t.Find("TextVoid").gameObject.SetActive(false);
            Debug.Log("当前筛子为" + sieveId + "筛子总数" + data.dice.Length);
            t.Find("ImgSieve1").gameObject.SetActive(true);
            t.Find("ImgSieve2").gameObject.SetActive(true);
            // A double six turns on the slot's own image and hides the number.
            if (data.dice[sieveId - 1] == 6 && data.dice[sieveId - 2] == 6)
            {
                t.GetComponent<Image>().enabled = true;
                t.Find("TextNum").gameObject.SetActive(false);
            }
            else
            {
                int value = data.dice[sieveId - 1] + data.dice[sieveId - 2];
                t.GetComponent<Image>().enabled = false;
                t.Find("TextNum").gameObject.SetActive(true);
                // Only the last digit of the sum is shown: 6 + 5 = 11 displays 1, while 4 + 5 = 9
                // displays 9.
                if (value >= 10)
                    value = value - 10;
                t.Find("TextNum").GetComponent<Text>().text = value.ToString();
            }
            t.Find("ImgSieve1").GetComponent<Image>().sprite = sieve[data.dice[sieveId - 1] - 1];
            t.Find("ImgSieve2").GetComponent<Image>().sprite = sieve[data.dice[sieveId - 2] - 1];
        }

        // Name, money and house marker start hidden and are shown only when a member sits at chair
        // id - 1.
        t.Find("TextMoney").gameObject.SetActive(false);
        t.Find("TextName").gameObject.SetActive(false);
        t.Find("ImgHouse").gameObject.SetActive(false);
        if (data.memList.Length > 0)
        {
            for (int i = 0; i < data.memList.Length; ++i)
            {

                if (data.memList[i].iChairId == id - 1)
                {
                    t.Find("TextName").GetComponent<Text>().text = data.memList[i].name;
                    // Amounts above 9999999 in magnitude, win or loss, use the smaller font size
                    // of 16.
                    if (Math.Abs(data.memList[i].winJetton) > 9999999)
                    {
                        t.Find("TextMoney").GetComponent<Text>().fontSize = 16;
                    }
                    else
                    {
                        t.Find("TextMoney").GetComponent<Text>().fontSize = 18;
                    }

                    // A positive win gets a "+" prefix and green text; zero or a loss is shown
                    // without the prefix, in orange.
                    if (data.memList[i].winJetton > 0)
                    {
                        t.Find("TextMoney").GetComponent<Text>().text = "+" + CoinFormat.Grouped(data.memList[i].winJetton);
                        t.Find("TextMoney").GetComponent<Text>().color = new Color(0, 1f, 0.04706f, 1);
                    }
                    else
                    {
                        t.Find("TextMoney").GetComponent<Text>().color = new Color(1, 0.4353f, 0, 1);
                        t.Find("TextMoney").GetComponent<Text>().text = CoinFormat.Grouped(data.memList[i].winJetton);
                    }
                    // The house marker goes on the seat whose chair id equals data.Button.
                    if (data.memList[i].iChairId == data.Button)
                    {
                        t.Find("ImgHouse").gameObject.SetActive(true);
                    }
                    else
                    {
                        t.Find("ImgHouse").gameObject.SetActive(false);
                    }
                    t.Find("TextMoney").gameObject.SetActive(true);
                    t.Find("TextName").gameObject.SetActive(true);
                }
            }
        }

    }



    private void RefreshHistoryBoard(int i)
    {
        if (mHistoryList != null && mHistoryList.Count > 0)
        {
            // i is a row index passed from UpdateHistoryList, where it is only used while below
            // mHistoryList.Count.
            string str = mHistoryList[i];
            // The stored entry is a JSON string, parsed again on each refresh; a null result
            // leaves the row's previous content in place.
            DaduProto.GameHistory m_BillData = JsonUtility.FromJson<DaduProto.GameHistory>(str);
            if (m_BillData != null)
            {
                RefreshHistoryItem(m_BillData, i);
            }
        }
    }

    private void RefreshHistoryItem(DaduProto.GameHistory data, int i)
    {
        mHistoryPageItemArray[i].Find("TextID").GetComponent<Text>().text = data.uniqueId.ToString();
        mHistoryPageItemArray_v[i].Find("TextID").GetComponent<Text>().text = data.uniqueId.ToString();
        // The void marker is set only on the horizontal row.
        mHistoryPageItemArray[i].Find("TextID/TextVoid").gameObject.SetActive(data.isVoid);
        for (int j = 1; j <= 8; ++j)
        {
            // The slots are children named Img661 to Img668, and both layouts are filled from the
            // same data.
            Transform transformHummer = mHistoryPageItemArray[i].Find("Img66" + j);
            Transform transformHummer_v = mHistoryPageItemArray_v[i].Find("Img66" + j);

            Refresh_Xaix(transformHummer, data, j);
            transformHummer.gameObject.SetActive(true);
            Refresh_Xaix(transformHummer_v, data, j);
            transformHummer_v.gameObject.SetActive(true);
        }
    }

    void Update()
    {
        // eulerAngles.z lies between 0 and 360, so any angle of 45 or more, including 270, selects
        // the vertical root.
        if (RenRoom.transform.rotation.eulerAngles.z < 45)
        {
            Root_h.SetActive(true);
            Root_v.SetActive(false);
        }

        else if (RenRoom.transform.rotation.eulerAngles.z >= 45)
        {
            Root_v.SetActive(true);
            Root_h.SetActive(false);
        }
    }
    private void OnEnable()
    {
        // The listener is added each time the component is enabled.
        closrBtn.onClick.AddListener(CloseBtnDown);
    }

    private void RemoveCloseListener()
    {
        closrBtn.onClick.RemoveListener(CloseBtnDown);
    }

    private void CloseBtnDown()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLOSE));
        // Hides every row of both layouts, so the next history load starts from hidden rows, and
        // then hides the panel object held by UIGame8Root.
        for (int i = 0; i < mHistoryPageItemArray.Length; i++)
        {
            mHistoryPageItemArray[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < mHistoryPageItemArray_v.Length; i++)
        {
            mHistoryPageItemArray_v[i].gameObject.SetActive(false);
        }
       UIGame8Root.GetInstance().mHistoryObj.SetActive(false);
    }
    private void Start()
    {
        RenRoom = GameObject.Find("ButtonHoom");
    }

    private void OnDestroy()
    {
        // Stops event 11 from reaching this component once it is destroyed.
        GlobalEventNotify.GetInstance().Unsubscribe(11, UpdateHistoryList);
        closrBtn = null;
    }
}
