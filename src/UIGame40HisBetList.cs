/*
 * Shows a scrollable bet history for one country. A query goes to the server, and the reply
 * arrives on event 11 in OnHistoryReceived. That method flattens each history entry into a header
 * row, one row per bet detail and a totals row, each with its own y position. Each frame, Update
 * calls one of two refresh methods, chosen by the "Screen" player pref. The refresh method takes
 * row objects from LotteryItemPool for rows near the content parent's visible window and gives
 * back rows that drift far outside it. itemBetList and itemY are filled in the same order, so
 * index i in one matches index i in the other.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIGame40HisBetList : MonoBehaviour
{
    /// <summary>
    /// Fields without the S suffix serve the layout used when PlayerPrefs "Screen" is 1. The S
    /// fields serve every other value. objItem[0] is the header prefab and objItem[k] is the detail
    /// prefab for pool type k.
    /// </summary>
    [SerializeField] private Dropdown dpCountry;
    [SerializeField] public GameObject[] objItem;
    [SerializeField] private Button close;

    [SerializeField] private GameObject setParent;
    [SerializeField] private GameObject allJetton;

    [SerializeField] private Dropdown dpCountryS;
    [SerializeField] public GameObject[] objItemS;
    [SerializeField] private Button closeS;

    [SerializeField] private GameObject setParentS;
    [SerializeField] private GameObject allJettonS;

    private List<GameObject> gameObjList = new List<GameObject>();

    private LotteryHistoryEvent his = new LotteryHistoryEvent();
    private List<UIData> itemBetList = new List<UIData>();

    /// <summary>
    /// Scratch reference to the row object being placed in the current refresh pass.
    /// </summary>
    private GameObject perableobj;

    /// <summary>
    /// Offsets from the content parent's y. Rows are added inside the window parentY+600 down to
    /// parentY-1000 and removed only outside the wider parentY+800 to parentY-1200. The 200 units
    /// of slack on each side keep a row near an edge from being added and removed on alternate
    /// frames.
    /// </summary>
    private float notShowTopLenght = 800;
    private float notShowBttomLenght = 1600;
    private float addTopLength = 600;
    private float addBottomLength = -1000;
    private float deleteTopLenght = 800;
    private float deleteBottomLenght = -1200;
    /// <summary>
    /// Anchored y for each row, in itemBetList order. Positions start at -62, so each sits 62 below
    /// the row's own y value.
    /// </summary>
    private List<int> itemY = new List<int>();
    private List<int> itemIndex = new List<int>();

    private List<GameObject> gameItem = new List<GameObject>();

    /// <summary>
    /// Scratch pool type for detail rows, recomputed from each row's kind before use.
    /// </summary>
    private int roomType = 1;

    b title = new b();
    LotteryItemPool itemPool = new LotteryItemPool();

    /// <summary>
    /// Country keys in the same order as the dropdown options, so cnType[dropdown.value] is the
    /// selected country.
    /// </summary>
    List<int> cnType = new List<int>();
    int curCountr = 0;

    public struct a
    {
        public int btm;
        public int btn;
        public long bto;
        public string btp;
        public long btq;
        public int btr;
        public int bts;
        public int btt;
        public int btu;
        public long win;
    };

    /// <summary>
    /// Header-row data filled by BuildTitle. btq holds the sum of actualBetJetton over the entry's
    /// bet details, and FillTitle shows it as the total bet.
    /// </summary>
    public struct b
    {
        public string date;
        public string btv;
        public int pa;
        public int bld;
        public string periode;
        public int mt;
        public string btw;
        public string btx;
        public string bty;
        public long btq;
    };

    UIData betListOneCell;

    private void OnDestroy()
    {
        // Pairs with the Subscribe in bdbh and gng so a destroyed panel gets no further history
        // replies.
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(11, OnHistoryReceived);
    }

    /// <summary>
    /// Same work as RefreshVisibleItems for the other layout, using setParentS, objItemS,
    /// allJettonS, x = 298 and header font size 18.
    /// </summary>
    void RefreshVisibleItemsS()
    {
        float parentY = setParentS.transform.localPosition.y;

        float showTop = parentY + notShowTopLenght;
        // With the comparison below, the first loop stops once a row's y is greater than parentY +
        // 1600. For example, with parentY = -2000 it stops at the first row whose y is above -400.
        float showBottom = (parentY + notShowBttomLenght) * -1;
        bool inRange = false;

        for (int i = 0; i < itemBetList.Count; i++)
        {
            // Only rows above showTop that have no object yet are candidates. This keeps a row
            // from getting a second object while it still holds one.
            if (itemBetList[i].y < showTop && !itemBetList[i].ob)
            {
                inRange = false;
                if (itemBetList[i].IsContentInPageMiddle(parentY + addTopLength, parentY + addBottomLength))
                {
                    inRange = true;
                }

                if (itemBetList[i].IsContentInMiddle(parentY + addTopLength, parentY + addBottomLength))
                {
                    inRange = true;
                }

                if (inRange)
                {
                    // Kind -1 marks the totals row built in OnHistoryReceived. Its three values
                    // are written to TextBet, TextDis and TextSub.
                    if (itemBetList[i].kind == -1)
                    {
                        perableobj = itemPool.GetItem(LotteryItemPool.PoolType.Money);

                        // An empty pool gets a fresh instance, which is passed through the pool
                        // and fetched again, so new and reused objects take the same path.
                        if (perableobj == null)
                        {
                            perableobj = Instantiate(allJettonS, setParentS.transform);
                            itemPool.DelItemPool(perableobj, LotteryItemPool.PoolType.Money);
                            perableobj = itemPool.GetItem(LotteryItemPool.PoolType.Money);
                        }

                        perableobj.transform.Find("TextBet").GetComponent<Text>().text =
                            CoinFormat.Grouped(itemBetList[i].start);
                        perableobj.transform.Find("TextDis").GetComponent<Text>().text =
                            CoinFormat.Grouped(itemBetList[i].end);
                        perableobj.transform.Find("TextSub").GetComponent<Text>().text =
                            CoinFormat.Grouped(itemBetList[i].money);
                    }
                    else if (itemBetList[i].SelfItemInfo.bld > 0)
                    {
                        perableobj = itemPool.GetItem(LotteryItemPool.PoolType.Title);

                        if (perableobj == null)
                        {
                            perableobj = Instantiate(objItemS[0], setParentS.transform);
                            itemPool.DelItemPool(perableobj, LotteryItemPool.PoolType.Title);
                            perableobj = itemPool.GetItem(LotteryItemPool.PoolType.Title);
                        }

                        // The first four children are icon variants. All are hidden, and then the
                        // one picked by GetTitleIconIndex is shown. A room type outside the mapped
                        // cases returns itself as the child index.
                        for (int child = 0; child < 4; child++)
                        {
                            perableobj.transform.GetChild(child).gameObject.SetActive(false);
                        }

                        perableobj.transform.GetChild(GetTitleIconIndex(itemBetList[i].SelfItemInfo.bld)).gameObject.SetActive(true);

                        FillTitle(perableobj, itemBetList[i].SelfItemInfo, 18);
                    }
                    else
                    {
                        // Room kinds 1 and 2 share pool type 1, and kind k above 2 uses pool type
                        // k-1. For example, kind 5 uses pool 4, prefab objItemS[4], and passes 5
                        // to OnDataUpdate, while kind 2 passes 1.
                        roomType = itemBetList[i].kind <= 2 ? 1 : itemBetList[i].kind - 1;
                        perableobj = itemPool.GetItem((LotteryItemPool.PoolType) roomType);

                        if (perableobj == null)
                        {
                            perableobj = Instantiate(objItemS[roomType], setParentS.transform);
                            itemPool.DelItemPool(perableobj, (LotteryItemPool.PoolType) roomType);
                            perableobj = itemPool.GetItem((LotteryItemPool.PoolType) roomType);
                        }

                        perableobj.GetComponent<IBetDetailsItem>().OnDataUpdate(itemBetList[i].oneItemInfo,
                            roomType == 1 ? roomType : roomType + 1, true);
                    }


                    // The row keeps its object so the second loop can later return it to the pool
                    // under the row's ItemType.
                    itemBetList[i].ob = perableobj;
                    perableobj.GetComponent<RectTransform>().anchoredPosition = new Vector2(298, itemY[i]);
                    perableobj.transform.localScale = new Vector3(1, 1, 1);
                    perableobj.gameObject.SetActive(true);
                }
            }

            if (itemBetList[i].y * -1 < showBottom)
            {
                break;
            }
        }

        // The second loop assumes rows holding objects form one unbroken run. It stops at the
        // first row without an object after a row with one.
        bool outOfRange = false;
        bool foundShown = false;

        for (int i = 0; i < itemBetList.Count; i++)
        {
            if (itemBetList[i].ob != null)
            {
                foundShown = true;
                outOfRange = true;
                if (itemBetList[i].IsContentInPageMiddle(parentY + deleteTopLenght, parentY + deleteBottomLenght))
                {
                    outOfRange = false;
                }

                if (itemBetList[i].IsContentInMiddle(parentY + deleteTopLenght, parentY + deleteBottomLenght))
                {
                    outOfRange = false;
                }

                if (outOfRange)
                {
                    // The object is deactivated before it goes back to the pool. It stays parented
                    // and is only repositioned when it is reused.
                    itemBetList[i].ob.SetActive(false);
                    itemPool.DelItemPool(itemBetList[i].ob, itemBetList[i].ItemType);

                    itemBetList[i].ob = null;
                }
            }
            else if (foundShown)
            {
                break;
            }
        }
    }


    /// <summary>
    /// Starts a new bet-list query. It re-registers the reply handler, clears any earlier rows and
    /// objects, and sends command 106 as JSON. When oky is true, both dropdowns are hidden and
    /// country okx is queried. Otherwise the current dropdown country is used.
    /// </summary>
    public void bdbh(int okx = 0, bool oky = false)
    {
        Debug.Log("查询BETLIST 信息");
        itemPool.Init();

        // Removing the handler before adding it keeps repeated queries from stacking
        // OnHistoryReceived.
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(11, OnHistoryReceived);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(11, OnHistoryReceived);

        // itemY is cleared here along with itemBetList, so the two parallel lists restart together
        // before the reply appends to both.
        if (itemBetList.Count > 0)
        {
            itemBetList.Clear();
            itemY.Clear();
            if (setParentS.transform.childCount > 0)
            {
                // Destroy takes effect at the end of the frame, so childCount and the child
                // indices stay fixed while this loop runs.
                for (int i = 0; i < setParentS.transform.childCount; i++)
                {
                    Destroy(setParentS.transform.GetChild(i).gameObject);
                }
            }

            if (setParent.transform.childCount > 0)
            {
                for (int i = 0; i < setParent.transform.childCount; i++)
                {
                    Destroy(setParent.transform.GetChild(i).gameObject);
                }
            }

            // The pool is emptied after its objects are destroyed, so it keeps no references to
            // them.
            itemPool.Clear();
        }

        ClientProto.CS_SUBS_QUERY_LOTTERY_HISTORY historyLotteryData =
            new ClientProto.CS_SUBS_QUERY_LOTTERY_HISTORY();
        historyLotteryData.cmd = 106;
        if (oky)
        {
            dpCountry.gameObject.SetActive(false);
            dpCountryS.gameObject.SetActive(false);
            historyLotteryData.countryType = okx;
        }
        else
        {
            historyLotteryData.countryType = curCountr;
        }

        historyLotteryData.isBetList = true;
        string json = UnityEngine.JsonUtility.ToJson(historyLotteryData);
        NetWorkManager.Send(json);
    }

    /// <summary>
    /// Same steps as bdbh with a and b in place of okx and oky. Update calls this whenever the
    /// selected country changes.
    /// </summary>
    public void gng(int a = 0, bool b = false)
    {
        Debug.Log("查询BETLIST 信息");
        itemPool.Init();

        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(11, OnHistoryReceived);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(11, OnHistoryReceived);

        if (itemBetList.Count > 0)
        {
            itemBetList.Clear();
            itemY.Clear();
            if (setParentS.transform.childCount > 0)
            {
                for (int i = 0; i < setParentS.transform.childCount; i++)
                {
                    Destroy(setParentS.transform.GetChild(i).gameObject);
                }
            }

            if (setParent.transform.childCount > 0)
            {
                for (int i = 0; i < setParent.transform.childCount; i++)
                {
                    Destroy(setParent.transform.GetChild(i).gameObject);
                }
            }

            itemPool.Clear();
        }

        ClientProto.CS_SUBS_QUERY_LOTTERY_HISTORY
            historyLotteryData = new ClientProto.CS_SUBS_QUERY_LOTTERY_HISTORY();
        historyLotteryData.cmd = 106;
        if (b)
        {
            dpCountry.gameObject.SetActive(false);
            dpCountryS.gameObject.SetActive(false);
            historyLotteryData.countryType = a;
        }
        else
        {
            historyLotteryData.countryType = curCountr;
        }

        historyLotteryData.isBetList = true;
        string json = UnityEngine.JsonUtility.ToJson(historyLotteryData);
        NetWorkManager.Send(json);
    }

    /// <summary>
    /// Handles event 11. It casts the payload to LotteryHistoryEvent and builds the row layout.
    /// History entries are walked from the last to the first, and each adds a 116-tall header, 100
    /// per bet detail and a 100-tall totals row.
    /// </summary>
    private void OnHistoryReceived(int eventId, object data)
    {
        Debug.Log("显示当前的betlist");
        his = (LotteryHistoryEvent) data;

        PageManager.bas(PageManager.sn);
        // Traced for one entry with two details: itemY gets -62, -178, -278 and -378, and posY
        // ends at -478. The content height becomes (-478 - 120) * -1 = 598.
        int posY = -62;
        for (int i = his.historyList.Count - 1; i >= 0; i--)
        {
            itemY.Add(posY);
            posY -= 116;
            for (int j = 0; j < his.historyList[i].betDetail.Length; j++)
            {
                itemY.Add(posY);
                posY -= 100;
            }

            itemY.Add(posY);
            posY -= 100;
        }

        // Both parents get the same height, so switching layouts needs no new reply.
        setParentS.GetComponent<RectTransform>().sizeDelta = new Vector2(596, (posY - 120) * -1);
        setParent.GetComponent<RectTransform>().sizeDelta = new Vector2(596, (posY - 120) * -1);

        // cellY runs the same steps from 0, so each row's y is 62 above its itemY entry. For the
        // example above, the rows sit at 0, -116, -216 and -316.
        float cellY = 0;
        for (int i = his.historyList.Count - 1; i >= 0; i--)
        {
            betListOneCell = new UIData(cellY, BuildTitle(his.historyList[i]), LotteryItemPool.PoolType.Title);
            cellY -= 116;
            itemBetList.Add(betListOneCell);
            long betTotal = 0;
            float discount = 0;
            long actualTotal = 0;
            for (int j = 0; j < his.historyList[i].betDetail.Length; j++)
            {
                betListOneCell = new UIData(cellY, his.historyList[i].betDetail[j], his.historyList[i].roomType,
                    (LotteryItemPool.PoolType) (his.historyList[i].roomType <= 2 ? 1 : his.historyList[i].roomType - 1));
                betTotal += his.historyList[i].betDetail[j].betJetton;
                actualTotal += his.historyList[i].betDetail[j].actualBetJetton;
                itemBetList.Add(betListOneCell);
                cellY -= 100;
            }

            // Discount is the gap between stake and actual stake. For example, bets of 100 and 50
            // with actual amounts 90 and 50 give betTotal 150, actualTotal 140 and discount 10.
            discount = Mathf.Abs(betTotal - actualTotal);
            // Kind -1 routes this row to the totals branch. The three amounts are read back there
            // as start, end and money.
            betListOneCell = new UIData(cellY, betTotal, (long) discount, actualTotal, -1, LotteryItemPool.PoolType.Money);
            itemBetList.Add(betListOneCell);
            cellY -= 100;
        }
    }

    private void OnEnable()
    {
        // Listeners are added on enable and removed in OnDisable, so each enable leaves one
        // listener per button.
        close.onClick.AddListener(OnCloseClicked);
        closeS.onClick.AddListener(OnCloseClicked);
    }

    /// <summary>
    /// Writes the reference, the summed actual stake and a title of country name, bet type name,
    /// periode and date. Only fontSize differs between the two layouts.
    /// </summary>
    void FillTitle(GameObject item, UIGame40HisBetList.b data, int fontSize)
    {
        item.transform.Find("TextRef").GetComponent<Text>().text = "Ref: " + data.btv;
        item.transform.Find("TextNo").GetComponent<Text>().text = "Total Bet: " + CoinFormat.Grouped(data.btq);
        item.transform.Find("TextTitle").GetComponent<Text>().text = WriteAllCoinData.GetRangeTieleName(data.pa) + " " +
                                                                     WriteAllCoinData.GetbetTypeTieleName(data.bld) + "-" +
                                                                     data.periode + " " + data.date;
        item.transform.Find("TextTitle").GetComponent<Text>().fontSize = fontSize;
    }


    void Update()
    {
        // Runs every frame. Once the dropdowns are filled, a selected key that differs from
        // curCountr becomes the new country and triggers a fresh query through gng.
        if (cnType.Count > 0)
        {
            if (PlayerPrefs.GetInt("Screen") == 1)
            {
                if (this.curCountr != cnType[dpCountry.value])
                {
                    this.curCountr = cnType[dpCountry.value];
                    gng(curCountr);
                }
            }
            else
            {
                if (this.curCountr != cnType[dpCountryS.value])
                {
                    this.curCountr = cnType[dpCountryS.value];
                    gng(curCountr);
                }
            }
        }

        // The "Screen" pref is read each frame, so the layout whose rows are refreshed follows the
        // pref's current value.
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            RefreshVisibleItems();
        }
        else
        {
            RefreshVisibleItemsS();
        }
    }

    /// <summary>
    /// Places pooled row objects under setParent at x = 495 for rows entering the add window. It
    /// then returns objects for rows outside the delete window. Header text uses font size 25.
    /// </summary>
    void RefreshVisibleItems()
    {
        float parentY = setParent.transform.localPosition.y;

        float showTop = parentY + notShowTopLenght;
        float showBottom = (parentY + notShowBttomLenght) * -1;
        bool inRange = false;

        for (int i = 0; i < itemBetList.Count; i++)
        {
            // Unity's implicit bool on a GameObject makes !ob true when no object is assigned.
            if (itemBetList[i].y < showTop && !itemBetList[i].ob)
            {
                inRange = false;
                if (itemBetList[i].IsContentInPageMiddle(parentY + addTopLength, parentY + addBottomLength))
                {
                    inRange = true;
                }

                if (itemBetList[i].IsContentInMiddle(parentY + addTopLength, parentY + addBottomLength))
                {
                    inRange = true;
                }

                if (inRange)
                {
                    if (itemBetList[i].kind == -1)
                    {
                        perableobj = itemPool.GetItem(LotteryItemPool.PoolType.Money);

                        if (perableobj == null)
                        {
                            perableobj = Instantiate(allJetton, setParent.transform);
                            itemPool.DelItemPool(perableobj, LotteryItemPool.PoolType.Money);
                            perableobj = itemPool.GetItem(LotteryItemPool.PoolType.Money);
                        }

                        perableobj.transform.Find("TextBet").GetComponent<Text>().text =
                            CoinFormat.Grouped(itemBetList[i].start);
                        perableobj.transform.Find("TextDis").GetComponent<Text>().text =
                            CoinFormat.Grouped(itemBetList[i].end);
                        perableobj.transform.Find("TextSub").GetComponent<Text>().text =
                            CoinFormat.Grouped(itemBetList[i].money);
                    }
                    else if (itemBetList[i].SelfItemInfo.bld > 0)
                    {
                        perableobj = itemPool.GetItem(LotteryItemPool.PoolType.Title);

                        if (perableobj == null)
                        {
                            perableobj = Instantiate(objItem[0], setParent.transform);
                            itemPool.DelItemPool(perableobj, LotteryItemPool.PoolType.Title);
                            perableobj = itemPool.GetItem(LotteryItemPool.PoolType.Title);
                        }

                        for (int child = 0; child < 4; child++)
                        {
                            perableobj.transform.GetChild(child).gameObject.SetActive(false);
                        }

                        perableobj.transform.GetChild(GetTitleIconIndex(itemBetList[i].SelfItemInfo.bld)).gameObject.SetActive(true);

                        FillTitle(perableobj, itemBetList[i].SelfItemInfo, 25);
                    }
                    else
                    {
                        roomType = itemBetList[i].kind <= 2 ? 1 : itemBetList[i].kind - 1;
                        perableobj = itemPool.GetItem((LotteryItemPool.PoolType) roomType);

                        if (perableobj == null)
                        {
                            perableobj = Instantiate(objItem[roomType], setParent.transform);
                            itemPool.DelItemPool(perableobj, (LotteryItemPool.PoolType) roomType);
                            perableobj = itemPool.GetItem((LotteryItemPool.PoolType) roomType);
                        }

                        perableobj.GetComponent<IBetDetailsItem>().OnDataUpdate(itemBetList[i].oneItemInfo,
                            roomType == 1 ? roomType : roomType + 1, true);
                    }


                    itemBetList[i].ob = perableobj;
                    // itemY[i] belongs to the same row as itemBetList[i] because OnHistoryReceived
                    // appends to both lists in one order.
                    perableobj.GetComponent<RectTransform>().anchoredPosition = new Vector2(495, itemY[i]);
                    perableobj.transform.localScale = new Vector3(1, 1, 1);
                    perableobj.gameObject.SetActive(true);
                }
            }

            if (itemBetList[i].y * -1 < showBottom)
            {
                break;
            }
        }

        bool outOfRange = false;
        bool foundShown = false;

        for (int i = 0; i < itemBetList.Count; i++)
        {
            if (itemBetList[i].ob != null)
            {
                foundShown = true;
                outOfRange = true;
                if (itemBetList[i].IsContentInPageMiddle(parentY + deleteTopLenght, parentY + deleteBottomLenght))
                {
                    outOfRange = false;
                }

                if (itemBetList[i].IsContentInMiddle(parentY + deleteTopLenght, parentY + deleteBottomLenght))
                {
                    outOfRange = false;
                }

                if (outOfRange)
                {
                    itemBetList[i].ob.SetActive(false);
                    itemPool.DelItemPool(itemBetList[i].ob, itemBetList[i].ItemType);
                    itemBetList[i].ob = null;
                }
            }
            else if (foundShown)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Copies the header fields from one history entry. btq is summed from actualBetJetton, so an
    /// entry with no bet details gets a total of 0.
    /// </summary>
    UIGame40HisBetList.b BuildTitle(ClientProto.oneMoveListHistory_Lottery history)
    {
        UIGame40HisBetList.b result;
        result = new UIGame40HisBetList.b();
        result.date = history.date;
        result.btv = history.strRef;
        result.pa = history.countryType;
        result.bld = history.roomType;
        result.periode = history.periode;
        result.mt = history.balance;
        result.btw = history.resultNumber_1;
        result.btx = history.resultNumber_2;
        result.bty = history.resultNumber_3;
        
        for (int i = 0; i < history.betDetail.Length; i++)
        {
            result.btq += history.betDetail[i].actualBetJetton;
        }

        return result;
    }

    /// <summary>
    /// Fills both dropdowns from the map and selects its first key. Values and Keys of one
    /// unchanged Dictionary enumerate in matching order, so option i goes with cnType[i]. A null
    /// map leaves everything unchanged. An empty one fails at cnType[0].
    /// </summary>
    public void gno(Dictionary<int, string> a = null)
    {
        if (a != null)
        {
            List<string> strs = new List<string>();
            foreach (var item in a.Values)
            {
                strs.Add(item);
            }

            // Keys of an earlier map are dropped so option i goes with this map's key i.
            cnType.Clear();
            foreach (var item in a.Keys)
            {
                cnType.Add(item);
            }

            dpCountry.ClearOptions();
            dpCountry.AddOptions(strs);
            dpCountryS.ClearOptions();
            dpCountryS.AddOptions(strs);
            this.curCountr = cnType[0];
        }
    }

    /// <summary>
    /// Does the same work as gno under another name. curCountr is set to the map's first key, so
    /// Update sends no query while the first option is selected.
    /// </summary>
    public void bdbp(Dictionary<int, string> olg = null)
    {
        if (olg != null)
        {
            List<string> names = new List<string>();
            foreach (var item in olg.Values)
            {
                names.Add(item);
            }

            cnType.Clear();
            foreach (var item in olg.Keys)
            {
                cnType.Add(item);
            }

            dpCountry.ClearOptions();
            dpCountry.AddOptions(names);
            dpCountryS.ClearOptions();
            dpCountryS.AddOptions(names);
            this.curCountr = cnType[0];
        }
    }

    private void OnDisable()
    {
        // Removes the listeners added in OnEnable so re-enabling does not add duplicates.
        close.onClick.RemoveListener(OnCloseClicked);
        closeS.onClick.RemoveListener(OnCloseClicked);
    }

    /// <summary>
    /// Maps a room type to the header icon child index: 1 and 2 give 0, 3 gives 1, 4 to 9 and 13
    /// give 2, and 10 to 12 give 3. Any other value is returned unchanged.
    /// </summary>
    int GetTitleIconIndex(int roomKind)
    {
        switch (roomKind)
        {
            case 1:
            case 2:
                roomKind = 0;
                break;
            case 3:
                roomKind = 1;
                break;
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 13:
                roomKind = 2;
                break;
            case 10:
            case 11:
            case 12:
                roomKind = 3;
                break;
        }

        return roomKind;
    }

    void OnCloseClicked()
    {
        // Plays the lottery click sound through SoundManager before handing control to
        // PageManager.
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));
        PageManager.bas(PageManager.wa);
    }

    // Start is called before the first frame update
    void Start()
    {
    }
}
