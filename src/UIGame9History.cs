/*
 * Shows the game-9 history panel. NetRequestData sends a query command as JSON and subscribes to
 * event 11, and the handler for that event stores the returned entries as JSON strings and fills
 * one row per entry. Each row exists twice, once in a horizontal and once in a vertical layout,
 * and both copies are filled together at the same index. A row holds nine slots, and each slot
 * shows a pair of card values with their point total and the matching seat's name, win amount and
 * house marker.
 */
using System;
using System.Collections.Generic;
using BandarQProto;
using ClientProto;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIGame9History : MonoBehaviour {
    public UIGame9History()
    {
    }

    private void Start()
    {
        // Replaces the Inspector value of RenRoom with the scene object named ButtonHoom; Update
        // reads it every frame, so that object must exist when Start runs.
        this.RenRoom = GameObject.Find("ButtonHoom");
    }

    private void Update()
    {
        // eulerAngles.z lies between 0 and 360, so only angles below 45 pick the horizontal
        // layout; 90 and 270 both pick the vertical one.
        if (this.RenRoom.transform.rotation.eulerAngles.z < 45f)
        {
            this.Root_h.SetActive(true);
            this.Root_v.SetActive(false);
        }
        else if (this.RenRoom.transform.rotation.eulerAngles.z >= 45f)
        {
            this.Root_v.SetActive(true);
            this.Root_h.SetActive(false);
        }
    }

    public void NetRequestData()
    {
        PageManager.bax(PageManager.sm, false);
        string text = JsonUtility.ToJson(new CS_CMD_QUERY_GAMEHISTORY
        {
            cmd = 94,
            gameid = "9"
        });
        NetWorkManager.Send(text, false);
        // Removing before adding leaves exactly one registration however often a request is made,
        // so each reply fills the rows once.
        GlobalEventNotify.GetInstance().Unsubscribe(11, this.OnCSCMDUpdateGameHistory);
        GlobalEventNotify.GetInstance().Subscribe(11, this.OnCSCMDUpdateGameHistory);
    }

    private void OnEnable()
    {
        this.closrBtn.onClick.AddListener(new UnityAction(this.OnClick_Close));
    }

    private void OnClick_Close()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLOSE));
        // Both row sets are hidden because the reply handler hides nothing when a reply is empty,
        // so no stale rows would remain.
        for (int i = 0; i < this.mHistoryPageItemArray.Length; i++)
        {
            this.mHistoryPageItemArray[i].gameObject.SetActive(false);
        }
        for (int j = 0; j < this.mHistoryPageItemArray_v.Length; j++)
        {
            this.mHistoryPageItemArray_v[j].gameObject.SetActive(false);
        }
        UIGame9Root.GetInstance().mHistoryObj.SetActive(false);
    }

    private void OnDestroy()
    {
        // Drops the event 11 subscription so the notifier no longer calls back into this destroyed
        // component.
        GlobalEventNotify.GetInstance().Unsubscribe(11, this.OnCSCMDUpdateGameHistory);
        this.closrBtn = null;
    }

    public void OnClickBack()
    {
        this.NetRequestData();
    }

    private void InitItem(int a)
    {
        // Past this guard, a must be a valid index into mHistoryList; the caller ensures this by
        // checking j against Count.
        if (this.mHistoryList == null || this.mHistoryList.Count <= 0)
        {
            return;
        }
        string jsonContent = this.mHistoryList[a];
        GameHistory history = JsonUtility.FromJson<GameHistory>(jsonContent);
        if (history != null)
        {
            this.UpdateHistoryItem(history, a);
        }
    }

    private void OnCSCMDUpdateGameHistory(int a, object b)
    {
        // The payload must be a GameHistoryEvent, or this cast throws.
        GameHistoryEvent response = (GameHistoryEvent)b;
        this.mHistoryList.Clear();
        if (response.gameHistory != null)
        {
            // The list is walked from the end, so the newest-last server order is reversed to
            // newest first.
            for (int i = response.gameHistory.Count - 1; i >= 0; i--)
            {
                this.mHistoryList.Add(response.gameHistory[i]);
            }
        }
        // With no entries, the rows keep whatever visibility they already had.
        if (this.mHistoryList.Count > 0)
        {
            // The horizontal array's length bounds the loop, and the vertical array uses the same
            // j, so it needs at least as many rows; entries beyond the row count are not shown.
            for (int j = 0; j < this.mHistoryPageItemArray.Length; j++)
            {
                if (j < this.mHistoryList.Count)
                {
                    this.mHistoryPageItemArray[j].gameObject.SetActive(true);
                    this.mHistoryPageItemArray_v[j].gameObject.SetActive(true);
                    // Rows alternate backgrounds: even rows use sprite 1 and odd rows use sprite
                    // 0, so each background array needs two sprites.
                    if (j % 2 == 0)
                    {
                        this.mHistoryPageItemArray[j].GetComponent<Image>().sprite = this.bgList[1];
                        this.mHistoryPageItemArray_v[j].GetComponent<Image>().sprite = this.bgList_v[1];
                    }
                    else
                    {
                        this.mHistoryPageItemArray[j].GetComponent<Image>().sprite = this.bgList[0];
                        this.mHistoryPageItemArray_v[j].GetComponent<Image>().sprite = this.bgList_v[0];
                    }
                    this.InitItem(j);
                }
                else
                {
                    this.mHistoryPageItemArray[j].gameObject.SetActive(false);
                    this.mHistoryPageItemArray_v[j].gameObject.SetActive(false);
                }
            }
        }
    }

    private void UpdateGameItem(Transform PageItem, GameHistory history, int gameIndex)
    {
        // With no dice the slot hides its card images and point total, but the member info below
        // is still filled.
        if (history.dice == null || history.dice.Length == 0)
        {
            PageItem.GetComponent<Image>().enabled = false;
            PageItem.Find("ImgSieve1").gameObject.SetActive(false);
            PageItem.Find("ImgSieve2").gameObject.SetActive(false);
            PageItem.Find("TextNum").gameObject.SetActive(false);
        }
        else
        {
            // For slots 1 to 9 this reads the pair at indices 2*gameIndex-2 and 2*gameIndex-1, so
            // slot 1 uses dice[0] and dice[1] and slot 9 uses dice[16] and dice[17]; a non-empty
            // dice array needs 18 values.
            int num = gameIndex * 2;
            // Adds the last two decimal digits of each value; for example, 12 and 7 give 1+2+7 =
            // 10.
            int num2 = history.dice[num - 2] % 10 + history.dice[num - 2] / 10 % 10 + (history.dice[num - 1] % 10 + history.dice[num - 1] / 10 % 10);
            PageItem.GetComponent<Image>().enabled = false;
            PageItem.Find("TextNum").gameObject.SetActive(true);
            // Keeps only the ones digit, so the 10 from the example shows as 0, and 19 shows as 9.
            if (num2 >= 10)
            {
                num2 %= 10;
            }
            PageItem.Find("TextNum").GetComponent<Text>().text = num2.ToString();
            PageItem.Find("ImgSieve1").gameObject.SetActive(true);
            PageItem.Find("ImgSieve2").gameObject.SetActive(true);
            UIGame9Root.GetInstance().SetCardPointImage(PageItem.Find("ImgSieve1").GetComponent<Image>(), history.dice[num - 2]);
            UIGame9Root.GetInstance().SetCardPointImage(PageItem.Find("ImgSieve2").GetComponent<Image>(), history.dice[num - 1]);
        }
        // Member fields start hidden and are shown only when a member's chair matches this slot.
        PageItem.Find("TextMoney").gameObject.SetActive(false);
        PageItem.Find("TextName").gameObject.SetActive(false);
        PageItem.Find("ImgHouse").gameObject.SetActive(false);
        if (history.memList.Length > 0)
        {
            for (int i = 0; i < history.memList.Length; i++)
            {
                // Slots are one-based and chair ids are zero-based, so slot 1 shows chair 0.
                if (history.memList[i].iChairId == gameIndex - 1)
                {
                    PageItem.Find("TextName").GetComponent<Text>().text = history.memList[i].name;
                    if (history.memList[i].name.Length > 10)
                    {
                        PageItem.Find("TextName").GetComponent<Text>().fontSize = 12;
                    }
                    else
                    {
                        PageItem.Find("TextName").GetComponent<Text>().fontSize = 14;
                    }
                    // Larger amounts get a smaller font: above 9,999,999 uses size 14, above
                    // 999,999 uses 16, and anything else uses 18.
                    if (Math.Abs(history.memList[i].winJetton) > 9999999L)
                    {
                        PageItem.Find("TextMoney").GetComponent<Text>().fontSize = 14;
                    }
                    else if (Math.Abs(history.memList[i].winJetton) > 999999L)
                    {
                        PageItem.Find("TextMoney").GetComponent<Text>().fontSize = 16;
                    }
                    else
                    {
                        PageItem.Find("TextMoney").GetComponent<Text>().fontSize = 18;
                    }
                    // Only positive wins get a plus sign and green; zero and losses are shown in
                    // red with no sign.
                    if (history.memList[i].winJetton > 0L)
                    {
                        PageItem.Find("TextMoney").GetComponent<Text>().text = "+" + CoinFormat.Grouped(history.memList[i].winJetton);
                        PageItem.Find("TextMoney").GetComponent<Text>().color = new Color(0f, 1f, 0.04706f, 1f);
                    }
                    else
                    {
                        PageItem.Find("TextMoney").GetComponent<Text>().color = Color.red;
                        PageItem.Find("TextMoney").GetComponent<Text>().text = CoinFormat.Grouped(history.memList[i].winJetton);
                    }
                    // The house marker shows when this member's chair equals the round's Button
                    // value.
                    if (history.memList[i].iChairId == history.Button)
                    {
                        PageItem.Find("ImgHouse").gameObject.SetActive(true);
                    }
                    else
                    {
                        PageItem.Find("ImgHouse").gameObject.SetActive(false);
                    }
                    PageItem.Find("TextMoney").gameObject.SetActive(true);
                    PageItem.Find("TextName").gameObject.SetActive(true);
                }
            }
        }
    }

    private void UpdateHistoryItem(GameHistory _history, int gameIndex)
    {
        this.mHistoryPageItemArray[gameIndex].Find("TextID").GetComponent<Text>().text = _history.uniqueId.ToString();
        this.mHistoryPageItemArray_v[gameIndex].Find("TextID").GetComponent<Text>().text = _history.uniqueId.ToString();
        // The TextVoid child under TextID is visible only for entries flagged isVoid.
        this.mHistoryPageItemArray[gameIndex].Find("TextID/TextVoid").gameObject.SetActive(_history.isVoid);
        this.mHistoryPageItemArray_v[gameIndex].Find("TextID/TextVoid").gameObject.SetActive(_history.isVoid);
        // Fills the slot children Img661 to Img669 in both layouts, passing the one-based slot
        // number i.
        for (int i = 1; i <= 9; i++)
        {
            Transform transform = this.mHistoryPageItemArray[gameIndex].Find("Img66" + i);
            Transform transform2 = this.mHistoryPageItemArray_v[gameIndex].Find("Img66" + i);
            this.UpdateGameItem(transform, _history, i);
            transform.gameObject.SetActive(true);
            this.UpdateGameItem(transform2, _history, i);
            transform2.gameObject.SetActive(true);
        }
    }

    [SerializeField]
    private Button closrBtn;

    [SerializeField]
    private Transform[] mHistoryPageItemArray;

    [SerializeField]
    private Transform[] mHistoryPageItemArray_v;

    [SerializeField]
    private Sprite[] sieve;

    [SerializeField]
    private Sprite[] bgList;

    [SerializeField]
    private Sprite[] bgList_v;

    [SerializeField]
    private GameObject RenRoom;

    [SerializeField]
    private GameObject Root_h;

    [SerializeField]
    private GameObject Root_v;

    /// <summary>
    /// Holds the latest reply's entries as raw JSON strings, newest first, and is cleared and
    /// refilled on each reply.
    /// </summary>
    private List<string> mHistoryList = new List<string>();
}
