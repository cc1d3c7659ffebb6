/*
 * Shows a scrollable list of lottery bet rows in two parallel layouts, one under setParent and one
 * under setParentS. The list is filled either from a bet-submission message (RecvSubsSendBet) or
 * from a history entry (RecvTrendsHistory_Lottery). Each handler returns the previous rows to
 * LotteryItemPool and then builds two matching UIData lists (a title row, one row per bet, a
 * totals row), the itemY offsets and the content height, without creating any row objects. Every
 * frame, Update runs HideBelowShow and/or HideBelowShowV: they take objects from the pool for rows
 * near the visible band and give back rows that have moved far outside it. Start decides whether
 * one or both layouts are refreshed, and isBet decides whether rows read bet data or history data.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UILotteryDetailsPage : MonoBehaviour
{
    /// <summary>
    /// Last message handed to RecvSubsSendBet; each call replaces it.
    /// </summary>
    private LotteryProto.SC_SUBS_SEND_BET gameMsgS = new LotteryProto.SC_SUBS_SEND_BET();

    private Dictionary<int, GameObject> gameObj = new Dictionary<int, GameObject>();

    /// <summary>
    /// Reference text shown in every title row's TextRef; both message handlers set it from strRef.
    /// </summary>
    private string strf = string.Empty;

    private List<GameObject> gameObjList = new List<GameObject>();

    /// <summary>
    /// Row prefabs for the setParent layout, indexed by pool type: index 0 is the title row, and
    /// bet rows use kind - 1 (1 for kind 1 or 2), so the array must reach the highest such index.
    /// </summary>
    [SerializeField]
    public GameObject[] objItem;
    [SerializeField] private Button close;
    /// <summary>
    /// Content object of the setParent layout; its localPosition.y is the scroll offset read by the
    /// render passes, and the message handlers set its height.
    /// </summary>
    [SerializeField] private GameObject setParent;
    /// <summary>
    /// Prefab for the totals row and for the extra Total row in the setParent layout.
    /// </summary>
    [SerializeField] protected GameObject totalText;
    [SerializeField] private Text titleTxt;

    /// <summary>
    /// Row prefabs for the setParentS layout, indexed the same way as objItem.
    /// </summary>
    [SerializeField]
    public GameObject[] objItemS;
    [SerializeField] private Button closeS;
    [SerializeField] private GameObject setParentS;
    [SerializeField] protected GameObject totalTextS;
    [SerializeField] private Text titleTxtS;

    private int itemH = 0;

    /// <summary>
    /// Row models for the setParent layout; itemBetListV mirrors it entry for entry for setParentS.
    /// A row's ob stays null while it has no object on screen.
    /// </summary>
    private List<UIData> itemBetList = new List<UIData>();
    private List<UIData> itemBetListV = new List<UIData>();

    /// <summary>
    /// Sum of the actual bet amounts in the current message, printed in the title row as Total Bet.
    /// </summary>
    private long myTotalBet = 0;

    /// <summary>
    /// Offsets from the scroll position yNum: a row is considered for creation only while its y is
    /// below yNum + 800, and the creation loop stops once -y falls below -(yNum + 1600).
    /// </summary>
    private float notShowTopLenght = 800f;
    private float notShowBttomLenght = 1600f;
    /// <summary>
    /// Band passed to the visibility tests when creating rows: from yNum + 600 down to yNum - 1000.
    /// </summary>
    private float addTopLength = 600;
    private float addBottomLength = -1000f;
    /// <summary>
    /// Removal band, from yNum + 800 down to yNum - 1200; it encloses the creation band with 200 to
    /// spare on each side, so a row leaves the creation band before it is returned to the pool.
    /// </summary>
    private float deleteTopLenght = 800f;
    private float deleteBottomLenght = -1200f;

    /// <summary>
    /// Status text passed to each bet row's OnDataUpdate for bet-submission messages.
    /// </summary>
    private string betStatusWord = "Pending";

    /// <summary>
    /// Anchored y of each row in creation order. Each Recv call clears it with the row lists
    /// (ReleaseRows) before adding its own rows.
    /// </summary>
    private List<int> itemY = new List<int>();
    private List<int> itemIndex = new List<int>();

    private List<GameObject> gameItem = new List<GameObject>();

    /// <summary>
    /// Scratch pool type of the bet row being created; it also indexes objItem and objItemS.
    /// </summary>
    private int roomType = 1;

    /// <summary>
    /// Shared by both layouts: rows of either list are taken from it and returned to it by their
    /// pool type.
    /// </summary>
    private LotteryItemPool itemPool = new LotteryItemPool();

    /// <summary>
    /// Scratch reference to the row object being placed by a render pass.
    /// </summary>
    private GameObject perableobj;

    private int curCountr;
    /// <summary>
    /// True after RecvSubsSendBet and false after RecvTrendsHistory_Lottery; picks the data source
    /// for title and bet rows.
    /// </summary>
    private bool isBet;
    /// <summary>
    /// When true, the next render pass that shows the totals row also adds one Total row and then
    /// clears this flag.
    /// </summary>
    private bool isGamef;
    /// <summary>
    /// Sum of positive history wins, each divided by 10000, shown in the extra Total row: green
    /// when above 0, red otherwise.
    /// </summary>
    private long total;
    /// <summary>
    /// Scratch for the row being added by the message handlers; the V field holds the matching row
    /// for setParentS.
    /// </summary>
    private UIData betListOneCell;
    private UIData betListOneCellV;
    /// <summary>
    /// Set in Start: when true, Update refreshes only the layout picked by the Screen preference;
    /// when false, it refreshes both.
    /// </summary>
    private bool isGame40Page;

    /// <summary>
    /// Rebuilds the row models from a bet-submission message. betLists must hold at least one
    /// entry, because entry 0 feeds the title row and also decides the pool type of every bet row.
    /// Row objects are made later by the render passes.
    /// </summary>
    public void RecvSubsSendBet(LotteryProto.SC_SUBS_SEND_BET recvInfo)
    {
        Debug.Log("接收押注信息");
        isBet = true;
        titleTxt.text = "Transaction Details";
        titleTxtS.text = "Transaction Details";
        itemPool.Init();
        ReleaseRows();

        gameMsgS = recvInfo;

        strf = recvInfo.strRef;
        betStatusWord = recvInfo.statusWord;
        // y is the anchored y stored in itemY and x is the value given to each UIData; x starts 62
        // higher. The title row gets x 0 and itemY -62, the first bet -116 and -178, the second
        // -216 and -278.
        int y = -62;
        float x = 0;
        itemY.Add(y);
        // The title row takes 116 units; bet and totals rows take 100 each.
        y -= 116;

        betListOneCell = new UIData(x, recvInfo.betLists[0], LotteryItemPool.PoolType.Title);
        betListOneCellV = new UIData(x, recvInfo.betLists[0], LotteryItemPool.PoolType.Title);

        x -= 116;
        itemBetList.Add(betListOneCell);
        itemBetListV.Add(betListOneCellV);

        long totalBet = 0;
        long totalDis = 0;
        long totalActualBet = 0;
        for (int i = 0; i < recvInfo.betLists.Length; i++)
        {
            itemY.Add(y);
            y -= 100;

            // Every bet row uses the first entry's roomType: 1 and 2 map to pool type 1 and higher
            // values to roomType - 1, so roomType 5 gives type 4.
            betListOneCell = new UIData(x, recvInfo.betLists[i], (LotteryItemPool.PoolType)(recvInfo.betLists[0].roomType <= 2 ? 1 : recvInfo.betLists[0].roomType - 1));
            betListOneCellV = new UIData(x, recvInfo.betLists[i], (LotteryItemPool.PoolType)(recvInfo.betLists[0].roomType <= 2 ? 1 : recvInfo.betLists[0].roomType - 1));

            totalBet += recvInfo.betLists[i].betJetton;
            totalActualBet += recvInfo.betLists[i].betActualJetton;
            // disc is scaled by 10000, and each row's discount is truncated to long on its own:
            // betJetton 500 with disc 200 adds 10.
            totalDis += (long)(recvInfo.betLists[i].betJetton * (recvInfo.betLists[i].disc / 10000f));

            itemBetList.Add(betListOneCell);
            itemBetListV.Add(betListOneCellV);

            x -= 100;
        }
        // Title rows read myTotalBet when they are drawn, which happens in later Update calls,
        // after this assignment.
        myTotalBet = totalActualBet;
        // The render passes treat the row whose kind is -1 as the totals row and print its start,
        // end and money.
        betListOneCell = new UIData(x, totalBet, totalDis, totalActualBet, -1, LotteryItemPool.PoolType.Money);
        betListOneCellV = new UIData(x, totalBet, totalDis, totalActualBet, -1, LotteryItemPool.PoolType.Money);
        itemBetList.Add(betListOneCell);
        itemBetListV.Add(betListOneCellV);
        x -= 100;

        // This is the totals row's itemY; y then moves one more row down so it can size the
        // content, which keeps itemY the same length as the row lists.
        itemY.Add(y);
        y -= 100;

        // The height is -(y - 120). With two bets, y ends at -478, which gives 598.
        setParentS.GetComponent<RectTransform>().sizeDelta = new Vector2(596, (y - 120) * -1);
        setParent.GetComponent<RectTransform>().sizeDelta = new Vector2(596, (y - 120) * -1);

    }
    /// <summary>
    /// Forwards to the Title overload of SetTextItem.
    /// </summary>
    private void SetTitleTextItem(GameObject obj, Title titleInfo, int fosize)
    {
        SetTextItem(obj, titleInfo, fosize);
    }

    /// <summary>
    /// Fills a title row from a bet entry. TextNo shows myTotalBet, TextTitle joins the range name,
    /// bet type name, periode and bet_time, and TextRef shows strf. The row needs children with
    /// those three names.
    /// </summary>
    private void SetTextItem(GameObject obj, LotteryProto.oneBet betPl, int fosize)
    {
        obj.transform.Find("TextNo").GetComponent<Text>().text = "Total Bet: " + CoinFormat.Grouped(myTotalBet);
        obj.transform.Find("TextTitle").GetComponent<Text>().text = WriteAllCoinData.GetRangeTieleName(betPl.countryType) + " " + WriteAllCoinData.GetbetTypeTieleName(betPl.roomType) + "-" + betPl.periode + " " + betPl.bet_time;
        obj.transform.Find("TextRef").GetComponent<Text>().text = strf;
        obj.transform.Find("TextTitle").GetComponent<Text>().fontSize = fosize;

    }
    /// <summary>
    /// One row of the in-game bet list; kind above 0 makes the row 116 high instead of 100 (UIData).
    /// </summary>
    public struct LotteryBetinfoItem
    {
        public int kind;
    }

    public struct BetRecord
    {
        public int ruoomType;
        public int countryType;
        public long periode;
        public string bet_time;
        public long jetton;
        public int multiple;
        public int indexA;
        public int betIndex;
        public int columnIndex;
        public long win;
    }

    /// <summary>
    /// Title-row data built from a history entry by changeHstT, which fills only countryType,
    /// roomType, periode and date.
    /// </summary>
    public struct Title
    {
        public int countryType;
        public int roomType;
        public int ruoomType;
        public string periode;
        public string bet_time;
        public int multiple;
        public int indexA;
        public int betIndex;
        public int columnIndex;

        public long disc;

        public int betJetton;

        public long actual_bet_jetton;
        public string date;

    }

    /// <summary>
    /// Empty virtual hook; this class does nothing with the message.
    /// </summary>
    public virtual void RecInfo(LotteryProto.SC_SUBS_SEND_BET recvInfo)
    {
    }

    /// <summary>
    /// Empty virtual hook; this class does nothing with the message.
    /// </summary>
    public virtual void RecvAllCountDate(LotteryProto.SC_SUBS_SEND_BET recvInfo)
    {
    }

    /// <summary>
    /// Runs the render passes every frame. In the isGame40Page case, a Screen preference of 1
    /// refreshes the setParent layout, and any other value refreshes setParentS, including the 0
    /// that PlayerPrefs returns when the key is missing. Otherwise both run, setParent first.
    /// </summary>
    private void Update()
    {
        if (isGame40Page)
        {
            if (PlayerPrefs.GetInt("Screen") == 1)
            {
                HideBelowShow();
            }
            else
            {
                HideBelowShowV();
            }
        }
        else
        {
            HideBelowShow();
            HideBelowShowV();
        }

    }

    /// <summary>
    /// Empty virtual hook; the history data is handled by RecvTrendsHistory_Lottery instead.
    /// </summary>
    public virtual void RecvTrendsHistory(ClientProto.oneMoveListHistory_Lottery recvInfo, bool isBs, bool isGamef)
    {
    }

    /// <summary>
    /// Gives the rows of an earlier message back to the pool (just reset) and empties the row
    /// lists and itemY, so a new message's rows start from the top.
    /// </summary>
    private void ReleaseRows()
    {
        // Both lists are indexed with the same i, so they must stay equal in length; the message
        // handlers keep this by always adding to both together.
        for (int i = 0; i < itemBetList.Count; i++)
        {
            if (itemBetList[i].ob != null)
            {
                itemBetList[i].ob.SetActive(false);
                itemPool.DelItemPool(itemBetList[i].ob, itemBetList[i].ItemType);
            }
            if (itemBetListV[i].ob != null)
            {
                itemBetListV[i].ob.SetActive(false);
                itemPool.DelItemPool(itemBetListV[i].ob, itemBetListV[i].ItemType);
            }
        }
        itemBetList.Clear();
        itemBetListV.Clear();
        itemY.Clear();
    }

    /// <summary>
    /// Same teardown as OnDisable: removes the close listeners and clears the pool.
    /// </summary>
    private void closeGame()
    {
        close.onClick.RemoveListener(closeGameCallback);
        closeS.onClick.RemoveListener(closeGameCallback);
        itemPool.Clear();
    }
    private void SetBetTextItem(GameObject obj, LotteryProto.oneBet betPl, int fosize)
    {
        SetTextItem(obj, betPl, fosize);
    }
    /// <summary>
    /// Render pass for the setParentS layout. It first gives objects to rows near the visible band
    /// and then returns far-away rows to the pool. Rows go at x 298, and title text uses font size
    /// 17.
    /// </summary>
    private void HideBelowShowV()
    {
        // yNum is the content's scroll offset, and every band below is measured from it.
        float yNum = setParentS.transform.localPosition.y;
        float phuNum = yNum + notShowTopLenght;
        // The creation loop breaks once -y < phNum, that is, once a row's y is above yNum + 1600;
        // with yNum 0, that means y > 1600.
        float phNum = (yNum + notShowBttomLenght) * -1;
        bool canCreate = false;

        for (int i = 0; i < itemBetListV.Count; i++)
        {
            // A row is a candidate only if it has no object and its y is under yNum + 800; passing
            // either visibility test is enough to create it.
            if (itemBetListV[i].y < phuNum && itemBetListV[i].ob == null)
            {
                canCreate = false;
                if (itemBetListV[i].IsInsideVision(yNum + addTopLength, yNum + addBottomLength))
                {
                    canCreate = true;
                }
                if (itemBetListV[i].IsTopBottomInMiddle(yNum + addTopLength, yNum + addBottomLength))
                {
                    canCreate = true;
                }

                if (canCreate)
                {
                    // kind -1 marks the totals row, which the message handlers add last.
                    if (itemBetListV[i].kind == -1)
                    {
                        perableobj = itemPool.GetItem(LotteryItemPool.PoolType.Money);
                        // An empty pool yields null. A new copy of the prefab is then put into the
                        // pool and at once taken back, so new objects go through the same pool
                        // path as reused ones.
                        if (perableobj == null)
                        {
                            perableobj = Instantiate(totalTextS, setParentS.transform);
                            itemPool.DelItemPool(perableobj, LotteryItemPool.PoolType.Money);
                            perableobj = itemPool.GetItem(LotteryItemPool.PoolType.Money);
                        }


                        perableobj.transform.Find("TextBet").GetComponent<Text>().text = CoinFormat.Grouped(itemBetListV[i].start);
                        perableobj.transform.Find("TextDis").GetComponent<Text>().text = CoinFormat.Grouped(itemBetListV[i].end);
                        perableobj.transform.Find("TextSub").GetComponent<Text>().text = CoinFormat.Grouped(itemBetListV[i].money);

                        // isGamef is shared with the other render passes and cleared here, so only
                        // the first pass to reach the totals row adds the Total row. That row is
                        // created outside the pool and placed 100 below the totals row.
                        if (isGamef)
                        {
                            isGamef = false;
                            GameObject pobj = Instantiate(totalTextS, setParentS.transform);
                            pobj.transform.Find("TextBet").gameObject.SetActive(false);
                            pobj.transform.Find("TextDis").GetComponent<Text>().text = "Total :";
                            pobj.transform.Find("TextSub").GetComponent<Text>().text = CoinFormat.Grouped(total);

                            // A total of exactly 0 falls to the red branch.
                            if (total > 0)
                            {
                                pobj.transform.Find("TextSub").GetComponent<Text>().color = new Color(0.24f, 0.6f, 0f, 1f);
                            }
                            else
                            {
                                pobj.transform.Find("TextSub").GetComponent<Text>().color = new Color(0.87f, 0.18f, 0.18f, 1f);
                            }
                            pobj.GetComponent<RectTransform>().anchoredPosition = new Vector2(298f, itemY[i] - 100);
                            pobj.SetActive(true);
                        }
                    }
                    else if (itemBetListV[i].ItemType == LotteryItemPool.PoolType.Title)
                    {
                        perableobj = itemPool.GetItem(LotteryItemPool.PoolType.Title);
                        if (perableobj == null)
                        {
                            perableobj = Instantiate(objItemS[0], setParentS.transform);
                            itemPool.DelItemPool(perableobj, LotteryItemPool.PoolType.Title);
                            perableobj = itemPool.GetItem(LotteryItemPool.PoolType.Title);
                        }

                        // The title prefab must have at least four children at the front. All four
                        // are hidden, and ShowRoomType picks the one to show.
                        for (int j = 0; j < 4; j++)
                        {
                            perableobj.transform.GetChild(j).gameObject.SetActive(false);
                        }

                        // For a bet-submission message, the row's own bet entry supplies the
                        // title; for a history entry, titleObj does.
                        if (isBet)
                        {
                            SetTextItem(perableobj, itemBetListV[i].SelfItem, 17);
                            perableobj.transform.GetChild(ShowRoomType(itemBetListV[i].SelfItem.roomType)).gameObject.SetActive(true);
                        }
                        else
                        {
                            SetTextItem(perableobj, titleObj, 17);
                            perableobj.transform.GetChild(ShowRoomType(titleObj.roomType)).gameObject.SetActive(true);
                        }

                    }
                    else
                    {
                        // Same pool-type mapping as the message handlers: kind 1 or 2 gives 1, and
                        // kind 6 gives 5. The value also indexes objItemS, which must be long
                        // enough.
                        roomType = itemBetListV[i].kind <= 2 ? 1 : itemBetListV[i].kind - 1;

                        perableobj = itemPool.GetItem((LotteryItemPool.PoolType)roomType);
                        if (perableobj == null)
                        {
                            perableobj = Instantiate(objItemS[roomType], setParentS.transform);
                            itemPool.DelItemPool(perableobj, (LotteryItemPool.PoolType)roomType);
                            perableobj = itemPool.GetItem((LotteryItemPool.PoolType)roomType);
                        }


                        // Bet rows get their bet entry and betStatusWord. History rows get their
                        // detail entry, the message roomType and the current isGamef, which is
                        // already false once the totals row has been shown.
                        if (isBet)
                        {
                            perableobj.GetComponent<IBetDetailsItem>().OnDataUpdate(itemBetListV[i].SelfItem, betStatusWord);
                        }
                        else
                        {
                            perableobj.GetComponent<IBetDetailsItem>().OnDataUpdate(itemBetListV[i].oneItemInfo, titleObj.roomType, false, isGamef);
                        }
                    }

                    // Storing ob marks the row as created, so later frames skip it until the
                    // removal pass clears it.
                    itemBetListV[i].ob = perableobj;
                    // itemY[i] is this row's anchored y, so itemY must line up with itemBetListV
                    // index for index.
                    perableobj.GetComponent<RectTransform>().anchoredPosition = new Vector2(298f, itemY[i]);
                    perableobj.transform.localScale = new Vector3(1, 1, 1);
                    perableobj.gameObject.SetActive(true);
                }
            }
            if (itemBetListV[i].y * -1 < phNum)
            {
                break;
            }

        }

        bool isOk = false;
        bool isCreate = false;
        // Removal pass: a row that has an object is pooled only if it fails both tests against the
        // wider removal band.
        for (int i = 0; i < itemBetListV.Count; i++)
        {
            if (itemBetListV[i].ob != null)
            {
                isCreate = true;
                isOk = true;
                if (itemBetListV[i].IsInsideVision(yNum + deleteTopLenght, yNum + deleteBottomLenght))
                {
                    isOk = false;
                }
                if (itemBetListV[i].IsTopBottomInMiddle(yNum + deleteTopLenght, yNum + deleteBottomLenght))
                {
                    isOk = false;
                }

                if (isOk)
                {
                    itemBetListV[i].ob.SetActive(false);
                    itemPool.DelItemPool(itemBetListV[i].ob, itemBetListV[i].ItemType);
                    // Clearing ob lets the creation loop rebuild this row when it comes near
                    // again.
                    itemBetListV[i].ob = null;
                }
            }
            else if (isCreate)
            {
                // The first row without an object after a created one ends the scan, so the scan
                // assumes created rows form one unbroken run.
                break;
            }
        }

    }
    /// <summary>
    /// Same two passes as HideBelowShowV for the setParent layout, with rows at x 486, title text
    /// at font size 25, and totals texts sized by verticalShowTheNum.
    /// </summary>
    private void HideBelowShow()
    {
        float yNum = setParent.transform.localPosition.y;
        float phuNum = yNum + notShowTopLenght;
        float phNum = (yNum + notShowBttomLenght) * -1;
        bool canCreate = false;

        for (int i = 0; i < itemBetList.Count; i++)
        {
            if (itemBetList[i].y < phuNum && itemBetList[i].ob == null)
            {
                canCreate = false;
                if (itemBetList[i].IsInsideVision(yNum + addTopLength, yNum + addBottomLength))
                {
                    canCreate = true;
                }
                if (itemBetList[i].IsTopBottomInMiddle(yNum + addTopLength, yNum + addBottomLength))
                {
                    canCreate = true;
                }

                if (canCreate)
                {
                    if (itemBetList[i].kind == -1)
                    {
                        perableobj = itemPool.GetItem(LotteryItemPool.PoolType.Money);
                        if (perableobj == null)
                        {
                            perableobj = Instantiate(totalText, setParent.transform);
                            itemPool.DelItemPool(perableobj, LotteryItemPool.PoolType.Money);
                            perableobj = itemPool.GetItem(LotteryItemPool.PoolType.Money);
                        }


                        perableobj.transform.Find("TextBet").GetComponent<Text>().text = CoinFormat.Grouped(itemBetList[i].start);
                        perableobj.transform.Find("TextDis").GetComponent<Text>().text = CoinFormat.Grouped(itemBetList[i].end);
                        perableobj.transform.Find("TextSub").GetComponent<Text>().text = CoinFormat.Grouped(itemBetList[i].money);

                        // All three texts are sized by start, the total bet: a total bet above
                        // 10,000,000 sets all three to 28, even if the discount and actual sums
                        // are small.
                        verticalShowTheNum(perableobj.transform.Find("TextBet").GetComponent<Text>(), itemBetList[i].start);
                        verticalShowTheNum(perableobj.transform.Find("TextDis").GetComponent<Text>(), itemBetList[i].start);
                        verticalShowTheNum(perableobj.transform.Find("TextSub").GetComponent<Text>(), itemBetList[i].start);


                        // Clearing isGamef here means that when Update runs both layouts, this
                        // pass gets the first chance to add the Total row.
                        if (isGamef)
                        {
                            isGamef = false;
                            GameObject pobj = Instantiate(totalText, setParent.transform);
                            pobj.transform.Find("TextBet").gameObject.SetActive(false);
                            pobj.transform.Find("TextDis").GetComponent<Text>().text = "Total :";
                            pobj.transform.Find("TextSub").GetComponent<Text>().text = CoinFormat.Grouped(total);
                        
                            if (total > 0)
                            {
                                pobj.transform.Find("TextSub").GetComponent<Text>().color = new Color(0.24f, 0.6f, 0f, 1f);
                            }
                            else
                            {
                                pobj.transform.Find("TextSub").GetComponent<Text>().color = new Color(0.87f, 0.18f, 0.18f, 1f);
                            }
                            pobj.GetComponent<RectTransform>().anchoredPosition = new Vector2(486f, itemY[i] - 100);
                            pobj.SetActive(true);
                        }
                    }
                    else if (itemBetList[i].ItemType == LotteryItemPool.PoolType.Title)
                    {
                        perableobj = itemPool.GetItem(LotteryItemPool.PoolType.Title);
                        if (perableobj == null)
                        {
                            perableobj = Instantiate(objItem[0], setParent.transform);
                            itemPool.DelItemPool(perableobj, LotteryItemPool.PoolType.Title);
                            perableobj = itemPool.GetItem(LotteryItemPool.PoolType.Title);
                        }

                        for (int j = 0; j < 4; j++)
                        {
                            perableobj.transform.GetChild(j).gameObject.SetActive(false);
                        }

                        if (isBet)
                        {
                            SetTextItem(perableobj, itemBetList[i].SelfItem, 25);
                            perableobj.transform.GetChild(ShowRoomType(itemBetList[i].SelfItem.roomType)).gameObject.SetActive(true);
                        }
                        else
                        {
                            SetTextItem(perableobj, titleObj, 25);
                            perableobj.transform.GetChild(ShowRoomType(titleObj.roomType)).gameObject.SetActive(true);
                        }

                    }
                    else
                    {
                        // For example, kind 3 gives pool type 2 and prefab objItem[2].
                        roomType = itemBetList[i].kind <= 2 ? 1 : itemBetList[i].kind - 1;
                        perableobj = itemPool.GetItem((LotteryItemPool.PoolType)roomType);
                        if (perableobj == null)
                        {
                            perableobj = Instantiate(objItem[roomType], setParent.transform);
                            itemPool.DelItemPool(perableobj, (LotteryItemPool.PoolType)roomType);
                            perableobj = itemPool.GetItem((LotteryItemPool.PoolType)roomType);
                        }


                        if (isBet)
                        {
                            perableobj.GetComponent<IBetDetailsItem>().OnDataUpdate(itemBetList[i].SelfItem, betStatusWord);
                        }
                        else
                        {
                            perableobj.GetComponent<IBetDetailsItem>().OnDataUpdate(itemBetList[i].oneItemInfo, titleObj.roomType, false, isGamef);
                        }
                    }

                    itemBetList[i].ob = perableobj;
                    perableobj.GetComponent<RectTransform>().anchoredPosition = new Vector2(486f, itemY[i]);
                    perableobj.transform.localScale = new Vector3(1, 1, 1);
                    perableobj.gameObject.SetActive(true);
                }
            }
            if (itemBetList[i].y * -1 < phNum)
            {
                break;
            }

        }

        bool isOk = false;
        bool isCreate = false;
        // Removal pass for the setParent list, with the same band and the same stop rule as
        // HideBelowShowV.
        for (int i = 0; i < itemBetList.Count; i++)
        {
            if (itemBetList[i].ob != null)
            {
                isCreate = true;
                isOk = true;
                if (itemBetList[i].IsInsideVision(yNum + deleteTopLenght, yNum + deleteBottomLenght))
                {
                    isOk = false;
                }
                if (itemBetList[i].IsTopBottomInMiddle(yNum + deleteTopLenght, yNum + deleteBottomLenght))
                {
                    isOk = false;
                }

                if (isOk)
                {
                    itemBetList[i].ob.SetActive(false);
                    itemPool.DelItemPool(itemBetList[i].ob, itemBetList[i].ItemType);
                    itemBetList[i].ob = null;
                }
            }
            else if (isCreate)
            {
                // A gap after created rows ends the scan here too.
                break;
            }
        }
    }
    /// <summary>
    /// Repeats Start's layout check, so calling it later applies the choice again; DyUIRoot must
    /// exist.
    /// </summary>
    private void checkscreenpage()
    {
        GameObject rootPage = GameObject.Find("DyUIRoot");
        if (rootPage.transform.Find("LotteryPage") != null || UIGame40Root.GetInstance() != null)
        {
            isGame40Page = true;

            gameObject.transform.GetComponent<UIWhirlScp>().enabled = false;
            gameObject.transform.GetComponent<UIWhirlSet>().enabled = true;
        }
        else
        {
            isGame40Page = false;
            gameObject.transform.GetComponent<UIWhirlScp>().enabled = true;
            gameObject.transform.GetComponent<UIWhirlSet>().enabled = false;
        }
    }
    /// <summary>
    /// Maps a room type to the title prefab child to show: 1 and 2 give 0, 3 gives 1, 4 to 9 and 13
    /// give 2, and 10 to 12 give 3. Any other value is returned unchanged, so 14 would ask for
    /// child 14.
    /// </summary>
    private int ShowRoomType(int labInType)
    {
        switch (labInType)
        {
            case 1:
            case 2:
                labInType = 0;
                break;
            case 3:
                labInType = 1;
                break;
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 13:
                labInType = 2;
                break;
            case 10:
            case 11:
            case 12:
                labInType = 3;
                break;
            default:
                break;
        }
        return labInType;
    }
    /// <summary>
    /// Registers closeGameCallback on both close buttons each time the page is enabled; OnDisable
    /// removes them again.
    /// </summary>
    private void OnEnable()
    {
        close.onClick.AddListener(closeGameCallback);
        closeS.onClick.AddListener(closeGameCallback);
       
    }
    /// <summary>
    /// Performs the same create-and-remove pass over the setParent list as HideBelowShow, step for
    /// step.
    /// </summary>
    private void RefreshItemCell()
    {
        float yNum = setParent.transform.localPosition.y;
        float phuNum = yNum + notShowTopLenght;
        float phNum = (yNum + notShowBttomLenght) * -1;
        bool canCreate = false;

        for (int i = 0; i < itemBetList.Count; i++)
        {
            if (itemBetList[i].y < phuNum && itemBetList[i].ob == null)
            {
                canCreate = false;
                if (itemBetList[i].IsInsideVision(yNum + addTopLength, yNum + addBottomLength))
                {
                    canCreate = true;
                }
                if (itemBetList[i].IsTopBottomInMiddle(yNum + addTopLength, yNum + addBottomLength))
                {
                    canCreate = true;
                }

                if (canCreate)
                {
                    if (itemBetList[i].kind == -1)
                    {
                        perableobj = itemPool.GetItem(LotteryItemPool.PoolType.Money);
                        if (perableobj == null)
                        {
                            perableobj = Instantiate(totalText, setParent.transform);
                            itemPool.DelItemPool(perableobj, LotteryItemPool.PoolType.Money);
                            perableobj = itemPool.GetItem(LotteryItemPool.PoolType.Money);
                        }


                        perableobj.transform.Find("TextBet").GetComponent<Text>().text = CoinFormat.Grouped(itemBetList[i].start);
                        perableobj.transform.Find("TextDis").GetComponent<Text>().text = CoinFormat.Grouped(itemBetList[i].end);
                        perableobj.transform.Find("TextSub").GetComponent<Text>().text = CoinFormat.Grouped(itemBetList[i].money);

                        verticalShowTheNum(perableobj.transform.Find("TextBet").GetComponent<Text>(),itemBetList[i].start);
                        verticalShowTheNum(perableobj.transform.Find("TextDis").GetComponent<Text>(), itemBetList[i].start);
                        verticalShowTheNum(perableobj.transform.Find("TextSub").GetComponent<Text>(), itemBetList[i].start);


                        // Uses the same shared isGamef, so the Total row is added at most once
                        // each time RecvTrendsHistory_Lottery sets the flag.
                        if (isGamef)
                        {
                            isGamef = false;
                            GameObject pobj = Instantiate(totalText, setParent.transform);
                            pobj.transform.Find("TextBet").gameObject.SetActive(false);
                            pobj.transform.Find("TextDis").GetComponent<Text>().text = "Total :";

                            
                            pobj.transform.Find("TextSub").GetComponent<Text>().text = CoinFormat.Grouped(total);


                            if (total > 0)
                            {
                                pobj.transform.Find("TextSub").GetComponent<Text>().color = new Color(0.24f, 0.6f, 0f, 1f);
                            }
                            else
                            {
                                pobj.transform.Find("TextSub").GetComponent<Text>().color = new Color(0.87f, 0.18f, 0.18f, 1f);
                            }
                            pobj.GetComponent<RectTransform>().anchoredPosition = new Vector2(486f, itemY[i] - 100);
                            pobj.SetActive(true);
                        }
                    }
                    else if (itemBetList[i].ItemType == LotteryItemPool.PoolType.Title)
                    {
                        perableobj = itemPool.GetItem(LotteryItemPool.PoolType.Title);
                        if (perableobj == null)
                        {
                            perableobj = Instantiate(objItem[0], setParent.transform);
                            itemPool.DelItemPool(perableobj, LotteryItemPool.PoolType.Title);
                            perableobj = itemPool.GetItem(LotteryItemPool.PoolType.Title);
                        }

                        for (int j = 0; j < 4; j++)
                        {
                            perableobj.transform.GetChild(j).gameObject.SetActive(false);
                        }

                        if (isBet)
                        {
                            SetTextItem(perableobj, itemBetList[i].SelfItem, 25);
                            perableobj.transform.GetChild(ShowRoomType(itemBetList[i].SelfItem.roomType)).gameObject.SetActive(true);
                        }
                        else
                        {
                            SetTextItem(perableobj, titleObj, 25);
                            perableobj.transform.GetChild(ShowRoomType(titleObj.roomType)).gameObject.SetActive(true);
                        }

                    }
                    else
                    {
                        // Same kind-to-pool-type mapping as the other passes, and the result also
                        // indexes objItem.
                        roomType = itemBetList[i].kind <= 2 ? 1 : itemBetList[i].kind - 1;
                        perableobj = itemPool.GetItem((LotteryItemPool.PoolType)roomType);
                        if (perableobj == null)
                        {
                            perableobj = Instantiate(objItem[roomType], setParent.transform);
                            itemPool.DelItemPool(perableobj, (LotteryItemPool.PoolType)roomType);
                            perableobj = itemPool.GetItem((LotteryItemPool.PoolType)roomType);
                        }


                        if (isBet)
                        {
                            perableobj.GetComponent<IBetDetailsItem>().OnDataUpdate(itemBetList[i].SelfItem, betStatusWord);
                        }
                        else
                        {
                            perableobj.GetComponent<IBetDetailsItem>().OnDataUpdate(itemBetList[i].oneItemInfo, titleObj.roomType, false, isGamef);
                        }
                    }

                    itemBetList[i].ob = perableobj;
                    perableobj.GetComponent<RectTransform>().anchoredPosition = new Vector2(486f, itemY[i]);
                    perableobj.transform.localScale = new Vector3(1, 1, 1);
                    perableobj.gameObject.SetActive(true);
                }
            }
            if (itemBetList[i].y * -1 < phNum)
            {
                break;
            }

        }

        bool isOk = false;
        bool isCreate = false;
        // Removal pass for the setParent list, identical to the one in HideBelowShow.
        for (int i = 0; i < itemBetList.Count; i++)
        {
            if (itemBetList[i].ob != null)
            {
                isCreate = true;
                isOk = true;
                if (itemBetList[i].IsInsideVision(yNum + deleteTopLenght, yNum + deleteBottomLenght))
                {
                    isOk = false;
                }
                if (itemBetList[i].IsTopBottomInMiddle(yNum + deleteTopLenght, yNum + deleteBottomLenght))
                {
                    isOk = false;
                }

                if (isOk)
                {
                    itemBetList[i].ob.SetActive(false);
                    itemPool.DelItemPool(itemBetList[i].ob, itemBetList[i].ItemType);
                    itemBetList[i].ob = null;
                }
            }
            else if (isCreate)
            {
                break;
            }
        }

    }
    /// <summary>
    /// Rebuilds the row models from a history entry, with the same row offsets and height rule as
    /// RecvSubsSendBet. Here the pool type comes from the entry's own roomType, titleObj holds the
    /// title data, and total gathers the wins for the extra Total row. betDetail must hold at least
    /// one entry.
    /// </summary>
    public void RecvTrendsHistory_Lottery(ClientProto.oneMoveListHistory_Lottery recvInfo,bool isBs,bool isGamef)
    {
        Debug.Log("接收历史信息");
        titleTxt.text = "Details of Bet";
        titleTxtS.text = "Details of Bet";
        isBet = false;
        itemPool.Init();
        ReleaseRows();

        strf = recvInfo.strRef;
        // Set before the loop because the loop reads this.isGamef to decide whether to add wins;
        // the parameter of the same name hides the field.
        this.isGamef = isGamef;
        // Reset so that a new message does not add to the previous message's win total.
        total = 0;
        int y = -62;
        float x = 0;
        itemY.Add(y);
        y -= 116;

        // With isBet false, title rows read titleObj instead of a bet entry, so it must be set for
        // each history message.
        titleObj = changeHstT(recvInfo);

        betListOneCell = new UIData(x, recvInfo.betDetail[0], recvInfo.roomType, LotteryItemPool.PoolType.Title);
        betListOneCellV = new UIData(x, recvInfo.betDetail[0], recvInfo.roomType, LotteryItemPool.PoolType.Title);
        
        x -= 116;
        itemBetList.Add(betListOneCell);
        itemBetListV.Add(betListOneCellV);

        long totalBet = 0;
        long totalDis = 0;
        long totalActualBet = 0;
        for (int i = 0; i < recvInfo.betDetail.Length; i++)
        {
            itemY.Add(y);
            y -= 100;

            betListOneCell = new UIData(x, recvInfo.betDetail[i], recvInfo.roomType, (LotteryItemPool.PoolType)(recvInfo.roomType <= 2 ? 1 : recvInfo.roomType - 1));
            betListOneCellV = new UIData(x, recvInfo.betDetail[i], recvInfo.roomType, (LotteryItemPool.PoolType)(recvInfo.roomType <= 2 ? 1 : recvInfo.roomType - 1));

            totalBet += recvInfo.betDetail[i].betJetton;
            // Actual amounts come from actualBetJetton here and from betActualJetton in the bet
            // message; either sum becomes myTotalBet.
            totalActualBet += recvInfo.betDetail[i].actualBetJetton;
            totalDis += (long)(recvInfo.betDetail[i].betJetton * (recvInfo.betDetail[i].disc / 10000f));

            itemBetList.Add(betListOneCell);
            itemBetListV.Add(betListOneCellV);

            x -= 100;
            if (this.isGamef && recvInfo.betDetail[i].win > 0)
            {
                // Only positive wins are counted, and each is integer-divided by 10000 before
                // summing: a win of 25000 adds 2 and a win of 9999 adds 0.
                total += recvInfo.betDetail[i].win / 10000;
            }
        }
        myTotalBet = totalActualBet;
        betListOneCell = new UIData(x, totalBet, totalDis, totalActualBet, -1, LotteryItemPool.PoolType.Money);
        betListOneCellV = new UIData(x, totalBet, totalDis, totalActualBet, -1, LotteryItemPool.PoolType.Money);
        itemBetList.Add(betListOneCell);
        itemBetListV.Add(betListOneCellV);
        x -= 100;

        itemY.Add(y);
        y -= 100;

        setParentS.GetComponent<RectTransform>().sizeDelta = new Vector2(596, (y - 120) * -1);
        setParent.GetComponent<RectTransform>().sizeDelta = new Vector2(596, (y - 120) * -1);
    }
    /// <summary>
    /// Plays the lottery click sound, then calls PageManager.bas with PageManager.wb.
    /// </summary>
    private void closeGameCallback()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));
        PageManager.bas(PageManager.wb);
    }
    /// <summary>
    /// Chooses a font size by amount: above 10,000,000 gives 28, above 1,000,000 gives 34, and
    /// anything else gives 40. Both limits are strict, so exactly 1,000,000 gives 40.
    /// </summary>
    public void SetNumFontSize(Text txtInTe,long inNum)
    {
        if (inNum > 10000000)
        {
            txtInTe.fontSize = 28;
            txtInTe.fontSize = 28;
            txtInTe.fontSize = 28;
        }
        else if (inNum > 1000000)
        {
            txtInTe.fontSize = 34;
            txtInTe.fontSize = 34;
            txtInTe.fontSize = 34;
        }
        else
        {
            txtInTe.fontSize = 40;
            txtInTe.fontSize = 40;
            txtInTe.fontSize = 40;
        }
    }
    /// <summary>
    /// Removes the listeners added by OnEnable, so a later enable does not leave two registrations,
    /// and clears the shared pool.
    /// </summary>
    private void OnDisable()
    {
        close.onClick.RemoveListener(closeGameCallback);
        closeS.onClick.RemoveListener(closeGameCallback);
        itemPool.Clear();
    }
    /// <summary>
    /// Copies only the four fields that SetTextItem(Title) reads; every other field keeps its
    /// default value.
    /// </summary>
    private Title changeHstT(ClientProto.oneMoveListHistory_Lottery InfoHist)
    {
        Title titlel = new Title();
        titlel.countryType = InfoHist.countryType;
        titlel.roomType = InfoHist.roomType;
        titlel.periode = InfoHist.periode;
        titlel.date = InfoHist.date;
        return titlel;
    }
    /// <summary>
    /// Title-row filler for history entries; it shows date where the bet overload shows bet_time.
    /// </summary>
    private void SetTextItem(GameObject obj, Title betPl, int fosize)
    {
        obj.transform.Find("TextNo").GetComponent<Text>().text = "Total Bet: " + CoinFormat.Grouped(myTotalBet);
        obj.transform.Find("TextTitle").GetComponent<Text>().text = WriteAllCoinData.GetRangeTieleName(betPl.countryType) + " " + WriteAllCoinData.GetbetTypeTieleName(betPl.roomType) + "-" + betPl.periode + " " + betPl.date;
        obj.transform.Find("TextRef").GetComponent<Text>().text = strf;
        obj.transform.Find("TextTitle").GetComponent<Text>().fontSize = fosize;
    }

    /// <summary>
    /// Decides the layout mode once. If DyUIRoot has a LotteryPage child or a UIGame40Root instance
    /// exists, isGame40Page is set and UIWhirlSet is enabled in place of UIWhirlScp; otherwise it
    /// is the reverse. DyUIRoot must exist.
    /// </summary>
    private void Start()
    {
        GameObject rootPage = GameObject.Find("DyUIRoot");
        if (rootPage.transform.Find("LotteryPage") != null|| UIGame40Root.GetInstance() != null)
        {
            isGame40Page = true;
            gameObject.transform.GetComponent<UIWhirlScp>().enabled = false;
            gameObject.transform.GetComponent<UIWhirlSet>().enabled = true;
        }
        else
        {
            isGame40Page = false;
            gameObject.transform.GetComponent<UIWhirlScp>().enabled = true;
            gameObject.transform.GetComponent<UIWhirlSet>().enabled = false;
        }
    }

    /// <summary>
    /// Same thresholds as SetNumFontSize; the setParent render passes call it for each totals text.
    /// </summary>
    public void verticalShowTheNum(Text tele,long nums)
    {
        if (nums > 10000000)
        {
            tele.fontSize = 28;
            tele.fontSize = 28;
            tele.fontSize = 28;
        }
        else if (nums > 1000000)
        {
            tele.fontSize = 34;
            tele.fontSize = 34;
            tele.fontSize = 34;
        }
        else
        {
            tele.fontSize = 40;
            tele.fontSize = 40;
            tele.fontSize = 40;
        }
    }

    /// <summary>
    /// Does the same as closeGameCallback.
    /// </summary>
    private void closeLotteryPage()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));
        PageManager.bas(PageManager.wb);
    }

    /// <summary>
    /// Public entry point that forwards to RecvSubsSendBet.
    /// </summary>
    public void RecvSubsSendBetInfo(LotteryProto.SC_SUBS_SEND_BET recvInfo)
    {
        RecvSubsSendBet(recvInfo);
    }

    /// <summary>
    /// Public entry point that forwards to RecvTrendsHistory_Lottery.
    /// </summary>
    public void RecvTrendsHistoryDetail(ClientProto.oneMoveListHistory_Lottery recvInfo, bool isBs, bool isGamef)
    {
        RecvTrendsHistory_Lottery(recvInfo, isBs, isGamef);
    }

    /// <summary>
    /// Empty virtual hook; this class does nothing with the entry.
    /// </summary>
    public virtual void RecvHistoryInfo(ClientProto.oneMoveListHistory_Lottery recvInfo, bool isBs, bool isGamef)
    {
    }

    /// <summary>
    /// Forwards to changeHstT.
    /// </summary>
    private Title ToTitle(ClientProto.oneMoveListHistory_Lottery InfoHist)
    {
        return changeHstT(InfoHist);
    }

    /// <summary>
    /// Forwards to ShowRoomType.
    /// </summary>
    private int GetRoomChildIndex(int labInType)
    {
        return ShowRoomType(labInType);
    }

    /// <summary>
    /// Runs only the setParentS render pass.
    /// </summary>
    private void RefreshItemCellV()
    {
        HideBelowShowV();
    }

    /// <summary>
    /// Runs the same layout choice as Update, once.
    /// </summary>
    private void RefreshShow()
    {
        if (isGame40Page)
        {
            if (PlayerPrefs.GetInt("Screen") == 1)
            {
                HideBelowShow();
            }
            else
            {
                HideBelowShowV();
            }
        }
        else
        {
            HideBelowShow();
            HideBelowShowV();
        }
    }

    /// <summary>
    /// Adds the same listeners as OnEnable.
    /// </summary>
    private void registerCloseListener()
    {
        close.onClick.AddListener(closeGameCallback);
        closeS.onClick.AddListener(closeGameCallback);
    }

    /// <summary>
    /// Title data for history entries, set by RecvTrendsHistory_Lottery and read by title rows
    /// while isBet is false.
    /// </summary>
    private Title titleObj = new Title();
}
