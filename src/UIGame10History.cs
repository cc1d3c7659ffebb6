/*
 * Shows a game's round-history panel in a horizontal and a vertical layout at once. ShowUI sends a
 * history query to the server and subscribes OnQueryHistoryResp to event 11. The reply goes
 * through OnHistoryListChange, which stores each record as a JSON string in reverse order and
 * fills one row per record in both layouts. SetHistoryInfo(int) parses each row's record, and
 * SetGameHistoryTypeItem fills its nine cells, each with two dice values, their digit sum and one
 * seat's name and result. Update switches the visible layout root from the z rotation of an object
 * found in Start, and OnCloseClick hides every row and the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class UIGame10History : MonoBehaviour {



    //关闭
    [SerializeField] Button closrBtn;
    /// <summary>
    /// Horizontal-layout history rows; row a is filled from mHistoryList[a], so this array's length
    /// caps how many records show.
    /// </summary>
    [SerializeField] Transform[] mHistoryPageItemArray;       //历史记录item
    /// <summary>
    /// Paired by index with the horizontal rows: every loop over mHistoryPageItemArray also indexes
    /// this array, so it must be at least as long.
    /// </summary>
    [SerializeField] Transform[] mHistoryPageItemArray_v;       //历史记录item-竖屏
    /// <summary>
    /// Raw JSON text of each record, rebuilt on every reply and parsed only when a row is filled.
    /// </summary>
    private List<string> mHistoryList = new List<string>();    //历史列表
    //筛子随机数
    [SerializeField] Sprite[] sieve;

    /// <summary>
    /// Two row backgrounds: even rows get element 1 and odd rows element 0.
    /// </summary>
    [SerializeField] Sprite[] bgList;

    //竖屏背景
    [SerializeField] Sprite[] bgList_v;


    //朝向
    GameObject RenRoom;

    //横屏
    [SerializeField] GameObject Root_h;
    //竖屏
    [SerializeField] GameObject Root_v;



    //关闭
    private void OnCloseClick()
    {
        // Plays the close sound, then hides every row in both layouts; OnHistoryListChange turns
        // the filled rows back on when the next reply arrives.
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLOSE));
        for (int i = 0; i < mHistoryPageItemArray.Length; i++)
        {
            mHistoryPageItemArray[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < mHistoryPageItemArray_v.Length; i++)
        {
            mHistoryPageItemArray_v[i].gameObject.SetActive(false);
        }
        UIGame10Root.GetInstance().mHistoryObj.SetActive(false);
    }

    private void ReleaseListeners()
    {
        // Runs the same cleanup as destruction: it drops the event-11 subscription and clears the
        // close-button reference.
        OnDestroy();
    }


    // Update is called once per frame
    void Update()
    {

        // Unity reports eulerAngles.z in the range 0 to 360, so only angles below 45 select the
        // horizontal root; e.g. 90 and 350 both select the vertical one. RenRoom must already have
        // been set by Start.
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
    /// <summary>
    /// Same cell-filling steps as SetGameHistoryTypeItem; the dice and seat rules noted there hold
    /// here too.
    /// </summary>
    private void SetHistotyItemInfo(Transform item, DrariTia.GameHistory dic, int z)
    {
        int x = z * 2;
        if ((dic.dice.Length == 0) || (dic.dice == null))
        {

            item.GetComponent<Image>().enabled = false;
            item.Find("ImgSieve1").gameObject.SetActive(false);
            item.Find("ImgSieve2").gameObject.SetActive(false);
            item.Find("TextNum").gameObject.SetActive(false);
            item.Find("ImgHouse").gameObject.SetActive(false);

        }
        else
        {

            int num = dic.dice[x - 2] % 10 + dic.dice[x - 2] / 10 % 10 + dic.dice[x - 1] % 10 + dic.dice[x - 1] / 10 % 10;
            item.GetComponent<Image>().enabled = false;
            item.Find("TextNum").gameObject.SetActive(true);
            if (num >= 10)
            {

                num = num % 10;
            }
            item.Find("TextNum").GetComponent<Text>().text = num.ToString();

            item.Find("ImgSieve1").gameObject.SetActive(true);
            item.Find("ImgSieve2").gameObject.SetActive(true);
            UIGame10Root.GetInstance().CardNumCalculate(item.Find("ImgSieve1").GetComponent<Image>(), dic.dice[x - 2]);
            UIGame10Root.GetInstance().CardNumCalculate(item.Find("ImgSieve2").GetComponent<Image>(), dic.dice[x - 1]);






        }




        item.Find("TextMoney").gameObject.SetActive(false);
        item.Find("TextName").gameObject.SetActive(false);
        item.Find("ImgHouse").gameObject.SetActive(false);
        if (dic.memList.Length > 0)
        {
            for (int j = 0; j < dic.memList.Length; j++)
            {
                if (dic.memList[j].iChairId == z - 1)
                {


                    item.Find("TextName").GetComponent<Text>().text = dic.memList[j].name;
                    if (dic.memList[j].name.Length > 10)
                    {
                        item.Find("TextName").GetComponent<Text>().fontSize = 12;
                    }
                    else
                    {
                        item.Find("TextName").GetComponent<Text>().fontSize = 14;
                    }

                    if (Mathf.Abs(dic.memList[j].winJetton) > 9999999)
                    {
                        item.Find("TextMoney").GetComponent<Text>().fontSize = 14;
                    }
                    else if (Mathf.Abs(dic.memList[j].winJetton) > 999999)
                    {
                        item.Find("TextMoney").GetComponent<Text>().fontSize = 16;
                    }
                    else
                    {
                        item.Find("TextMoney").GetComponent<Text>().fontSize = 18;
                    }

                    if (dic.memList[j].winJetton > 0)
                    {

                        item.Find("TextMoney").GetComponent<Text>().text = "+" + CoinFormat.Grouped(dic.memList[j].winJetton);
                        //绿
                        item.Find("TextMoney").GetComponent<Text>().color = new Color(0, 1, 12f / 255f, 1);
                    }
                    else
                    {
                        //红
                        item.Find("TextMoney").GetComponent<Text>().color = Color.red;
                        item.Find("TextMoney").GetComponent<Text>().text = CoinFormat.Grouped(dic.memList[j].winJetton);
                    }
                    if (dic.memList[j].iChairId == dic.Button)
                    {
                        item.Find("ImgHouse").gameObject.SetActive(true);
                    }
                    else
                    {
                        item.Find("ImgHouse").gameObject.SetActive(false);
                    }

                    item.Find("TextMoney").gameObject.SetActive(true);
                    item.Find("TextName").gameObject.SetActive(true);

                }
            }
        }




    }

    /// <summary>
    /// Removes the event-11 handler that ShowUI added, so a destroyed panel gets no further
    /// callbacks.
    /// </summary>
    void OnDestroy()
    {
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(11, OnQueryHistoryResp);
        closrBtn = null;

    }
    //历史记录item
    private void SetGameHistoryTypeItem(Transform item, DrariTia.GameHistory dic, int z)
    {
        // Cell z (1 to 9) reads the dice pair at indexes 2z-2 and 2z-1, so cell 1 uses dice[0] and
        // dice[1] and cell 9 uses dice[16] and dice[17]; a non-empty dice array needs 18 entries.
        int x = z * 2;
        // An empty dice array hides the dice images, the sum and the house icon, but the seat
        // section below still runs.
        if ((dic.dice.Length == 0) || (dic.dice == null))
        {

            item.GetComponent<Image>().enabled = false;
            item.Find("ImgSieve1").gameObject.SetActive(false);
            item.Find("ImgSieve2").gameObject.SetActive(false);
            item.Find("TextNum").gameObject.SetActive(false);
            item.Find("ImgHouse").gameObject.SetActive(false);

        }
        else
        {

            // Adds the ones and tens digits of both values and keeps only the last digit of the
            // total; e.g. 12 and 7 give 2+1+7+0 = 10, shown as 0, while 3 and 4 give 7.
            int num = dic.dice[x - 2] % 10 + dic.dice[x - 2] / 10 % 10 + dic.dice[x - 1] % 10 + dic.dice[x - 1] / 10 % 10;
            item.GetComponent<Image>().enabled = false;
            item.Find("TextNum").gameObject.SetActive(true);
            if (num >= 10)
            {

                num = num % 10;
            }
            item.Find("TextNum").GetComponent<Text>().text = num.ToString();

            item.Find("ImgSieve1").gameObject.SetActive(true);
            item.Find("ImgSieve2").gameObject.SetActive(true);
            // Each raw dice value goes to UIGame10Root.CardNumCalculate together with the image
            // that shows it.
            UIGame10Root.GetInstance().CardNumCalculate(item.Find("ImgSieve1").GetComponent<Image>(), dic.dice[x - 2]);
            UIGame10Root.GetInstance().CardNumCalculate(item.Find("ImgSieve2").GetComponent<Image>(), dic.dice[x - 1]);






        }




        // Seat text and the house icon start hidden and are shown only if a member sits at chair
        // z-1; cell 1 maps to chair 0 and cell 9 to chair 8.
        item.Find("TextMoney").gameObject.SetActive(false);
        item.Find("TextName").gameObject.SetActive(false);
        item.Find("ImgHouse").gameObject.SetActive(false);
        if (dic.memList.Length > 0)
        {
            for (int j = 0; j < dic.memList.Length; j++)
            {
                if (dic.memList[j].iChairId == z - 1)
                {


                    // Names longer than 10 characters get font size 12 and shorter ones 14.
                    item.Find("TextName").GetComponent<Text>().text = dic.memList[j].name;
                    if (dic.memList[j].name.Length > 10)
                    {
                        item.Find("TextName").GetComponent<Text>().fontSize = 12;
                    }
                    else
                    {
                        item.Find("TextName").GetComponent<Text>().fontSize = 14;
                    }

                    // The font size steps down as the absolute win amount grows: above 9,999,999
                    // gives 14, above 999,999 gives 16, anything else 18; e.g. -2,500,000 gets 16.
                    if (Mathf.Abs(dic.memList[j].winJetton) > 9999999)
                    {
                        item.Find("TextMoney").GetComponent<Text>().fontSize = 14;
                    }
                    else if (Mathf.Abs(dic.memList[j].winJetton) > 999999)
                    {
                        item.Find("TextMoney").GetComponent<Text>().fontSize = 16;
                    }
                    else
                    {
                        item.Find("TextMoney").GetComponent<Text>().fontSize = 18;
                    }

                    // Only a strictly positive amount gets a plus sign and green text; zero takes
                    // the red branch, the same as a loss.
                    if (dic.memList[j].winJetton > 0)
                    {

                        item.Find("TextMoney").GetComponent<Text>().text = "+" + CoinFormat.Grouped(dic.memList[j].winJetton);
                        //绿
                        item.Find("TextMoney").GetComponent<Text>().color = new Color(0, 1, 12f / 255f, 1);
                    }
                    else
                    {
                        //红
                        item.Find("TextMoney").GetComponent<Text>().color = Color.red;
                        item.Find("TextMoney").GetComponent<Text>().text = CoinFormat.Grouped(dic.memList[j].winJetton);
                    }
                    // The house icon marks the member whose chair matches the record's Button
                    // value.
                    if (dic.memList[j].iChairId == dic.Button)
                    {
                        item.Find("ImgHouse").gameObject.SetActive(true);
                    }
                    else
                    {
                        item.Find("ImgHouse").gameObject.SetActive(false);
                    }

                    item.Find("TextMoney").gameObject.SetActive(true);
                    item.Find("TextName").gameObject.SetActive(true);

                }
            }
        }




    }

    /// <summary>
    /// The click listener is added on every enable; OnRemoveListener and RemoveListener take it
    /// off.
    /// </summary>
    void OnEnable()
    {
        //关闭
        closrBtn.onClick.AddListener(OnCloseClick);
    }
    //item
    void SetHistoryInfo(DrariTia.GameHistory info, int index)
    {
        // Both layouts show the same record id, and the TextVoid child under it appears only for
        // records flagged void.
        mHistoryPageItemArray[index].Find("TextID").GetComponent<Text>().text = info.uniqueId.ToString();

        //竖屏id
        mHistoryPageItemArray_v[index].Find("TextID").GetComponent<Text>().text = info.uniqueId.ToString();

        mHistoryPageItemArray[index].Find("TextID/TextVoid").gameObject.SetActive(info.isVoid);

        //作废

        mHistoryPageItemArray_v[index].Find("TextID/TextVoid").gameObject.SetActive(info.isVoid);
        ;
        // Fills the nine cells named Img661 through Img669 in both layouts and makes each one
        // visible, even when the dice array is empty.
        for (int b = 1; b <= 9; b++)
        {
            Transform typeItem;
            Transform typeItem_v;

            typeItem = mHistoryPageItemArray[index].Find("Img66" + b);
            typeItem_v = mHistoryPageItemArray_v[index].Find("Img66" + b);


            SetGameHistoryTypeItem(typeItem, info, b);


            //竖屏
            SetGameHistoryTypeItem(typeItem_v, info, b);
            


            typeItem.gameObject.SetActive(true);

            typeItem_v.gameObject.SetActive(true);

        }

    }

    /// <summary>
    /// Re-parses and redraws one row from the stored JSON without a new server query.
    /// </summary>
    void RefreshHistoryItem(int index)
    {
        SetHistoryInfo(index);
    }

    public void QueryHistory()
    {
        ShowUI();
    }

    void SetHistoryPageInfo(DrariTia.GameHistory info, int index)
    {
        SetHistoryInfo(info, index);
    }

    //历史记录变化
    private void OnHistoryListChange(int evtID, object data)
    {
        // The cast requires event 11 to carry a GameHistoryEvent.
        GameHistoryEvent packet = (GameHistoryEvent)data;
        // Clearing first means each reply replaces the earlier records instead of adding to them.
        mHistoryList.Clear();
        if (packet.gameHistory != null)
        {
            // Records are copied back to front, so the last element of the reply lands in row 0.
            for (int b = packet.gameHistory.Count - 1; b >= 0; b--)
            {
                mHistoryList.Add(packet.gameHistory[b]);
            }

        }

        // With no records nothing below runs, so rows from an earlier reply keep their content and
        // visibility.
        if (mHistoryList.Count > 0)
        {
            for (int a = 0; a < mHistoryPageItemArray.Length; a++)
            {

                if (a < mHistoryList.Count)
                {
                    mHistoryPageItemArray[a].gameObject.SetActive(true);

                    mHistoryPageItemArray_v[a].gameObject.SetActive(true);

                    // Even rows use background 1 and odd rows background 0, which gives
                    // alternating stripes in both layouts.
                    if (a % 2 == 0)
                    {

                        mHistoryPageItemArray[a].GetComponent<Image>().sprite = bgList[1];

                        mHistoryPageItemArray_v[a].GetComponent<Image>().sprite = bgList_v[1];
                    }
                    else
                    {
                        mHistoryPageItemArray[a].GetComponent<Image>().sprite = bgList[0];

                        mHistoryPageItemArray_v[a].GetComponent<Image>().sprite = bgList_v[0];
                    }

                    // Filling reads mHistoryList[a], and this branch has already checked that a is
                    // in range.
                    SetHistoryInfo(a);
                }
                else
                {
                    mHistoryPageItemArray[a].gameObject.SetActive(false);
                    mHistoryPageItemArray_v[a].gameObject.SetActive(false);
                }


            }
        }
    }



    //获取记录
    public void ShowUI()
    {

        //ui show需要一次html
        PageManager.bax(PageManager.sm, false);
        // The query carries command 100 for game id 10; the answer is not returned here but
        // handled by the event-11 subscriber set up below.
        string jsonStr = JsonUtility.ToJson(new ClientProto.CS_CMD_QUERY_GAMEHISTORY
        {
            cmd = 100,
            gameid = "10",
        });

        //与服务器请求
        NetWorkManager.Send(jsonStr, false);

        // Unsubscribing first leaves a single handler when ShowUI runs again, so one reply is not
        // processed twice.
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(11, OnQueryHistoryResp);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(11, OnQueryHistoryResp);
    }

    void OnRemoveListener()
    {
        closrBtn.onClick.RemoveListener(OnCloseClick);
    }

    void OnAddListener()
    {
        closrBtn.onClick.AddListener(OnCloseClick);
    }

    void RenLiao()
    {
        // Same lookup as Start, by the object name ButtonHoom.
        RenRoom = GameObject.Find("ButtonHoom");
    }

    //历史记录返回
    private void OnQueryHistoryResp(int evtID, object data)
    {
        OnHistoryListChange(evtID, data);
    }

    /// <summary>
    /// Finds the orientation object before the first Update reads it.
    /// </summary>
    void Start()
    {
        //朝向
        RenRoom = GameObject.Find("ButtonHoom");

    }

    private void CloseHistory()
    {
        OnCloseClick();
    }


    void RemoveListener()
    {
        closrBtn.onClick.RemoveListener(OnCloseClick);
    }







    //ui信息
    void SetHistoryInfo(int index)
    {


        // Only emptiness is checked here; callers must pass an index below mHistoryList.Count.
        if (mHistoryList != null && mHistoryList.Count > 0)
        {
            string jsonStr = mHistoryList[index];

            // Each stored string is parsed into a DrariTia.GameHistory only when its row is drawn.
            DrariTia.GameHistory packet = JsonUtility.FromJson<DrariTia.GameHistory>(jsonStr);
            if (packet != null)
            {
                SetHistoryInfo(packet, index);
            }
        }
    }

    void UpdateOrientation()
    {
        // Calls the per-frame check directly so the layout switch takes effect at once.
        Update();
    }


}
