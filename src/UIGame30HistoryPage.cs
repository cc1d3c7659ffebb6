/*
 * Shows a room's play history: a query for a room id is sent as JSON, and the reply arrives
 * through event 11 and fills a list of history items sorted newest first. Up to ten left-side
 * buttons are labelled with each item's hand name, and clicking one redraws the five card images,
 * lifts the winning cards and fills the text fields for that item. The selected button index is
 * kept in lastIndex so the previous button's highlight can be cleared. Button listeners are added
 * on enable and removed on disable, and the event subscription is dropped on destroy.
 */
using JokerPokerProto;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class UIGame30HistoryPage : MonoBehaviour
{
    [SerializeField]
    private Button mCloseButton;

    [SerializeField]
    private Button[] mLeftButtonArray;

    [SerializeField]
    private Image[] mCardImage;

    [SerializeField]
    private Sprite[] mCardAll;

    [SerializeField]
    private Text mPlayerNameText;

    [SerializeField]
    private Text mTypeText;

    [SerializeField]
    private Text mBetText;

    [SerializeField]
    private Text mScoreText;

    [SerializeField]
    private Text mDateText;

    [SerializeField]
    private Text mHistoryIdText;

    [SerializeField]
    private Text mPeriodeText;

    [SerializeField] private GameObject playInfo;

    [SerializeField] private GameObject playCard;

    /// <summary>
    /// Indexed by cardType minus 6, so cardType values 6 to 12 map here; for example, cardType 9
    /// gives "STR", and both 6 and 7 show "FUL".
    /// </summary>
    string[] cardType = { "FUL", "FUL", "4K", "STR", "5K" ,"ROYAL","H ROYAL"};

    private List<HistoryItem> mHistoryList;

    /// <summary>
    /// Index of the currently highlighted left button, handed to SelectLeftBtn on the next click so
    /// that button's style can be restored.
    /// </summary>
    int lastIndex = 0;
    /// <summary>
    /// One history entry as shown on the page; Time holds the formatted date string, while
    /// timeStamp is kept for sorting.
    /// </summary>
    public struct HistoryItem
    {
        public string nickName;
        public int cardType;
        public Int64 Bet;
        public Int64 score;
        public string Time;
        public int periode;
        public int[] Card;
        public int[] winCard;
        public int timeStamp;
    }

    private void OnEnable()
    {
        AddListen();
    }

    void AddListen()
    {
        mCloseButton.onClick.AddListener(OnCloseClick);
        for (int i = 0; i < mLeftButtonArray.Length; ++i)
        {
            // Copies the loop index so each lambda opens its own entry instead of all sharing the
            // final value of i.
            int a = i;
            mLeftButtonArray[i].onClick.AddListener(() => {
                ChangeCardAndText(a);
            });
        }

    }

    private void Update()
    {
        ChangeScreen();
    }

    /// <summary>
    /// Runs every frame from Update: Root is scaled to 1.2 when the screen is wider than tall,
    /// otherwise to 2.
    /// </summary>
    void ChangeScreen()
    {
        if (Screen.width > Screen.height)
        {
            transform.Find("Root").GetComponent<RectTransform>().localScale = new Vector3(1.2f, 1.2f, 1);
            
        }
        else
        {
            transform.Find("Root").GetComponent<RectTransform>().localScale = new Vector3(2f, 2f, 1);
        }
    }

    private void OnCloseClick()
    {
        Debug.Log("退出页面");
        PageManager.bas(PageManager.vw);
    }

    /// <summary>
    /// Undoes AddListen so enabling the page again does not stack duplicate handlers;
    /// RemoveAllListeners also clears any other listener on the left buttons.
    /// </summary>
    private void OnDisable()
    {
        mCloseButton.onClick.RemoveListener(OnCloseClick);
        for (int i = 0; i < mLeftButtonArray.Length; ++i)
        {
            mLeftButtonArray[i].onClick.RemoveAllListeners();
        }
        
    }

    /// <summary>
    /// Makes button b current and draws item his; c is the previously selected button, whose
    /// highlight and text colour are reset unless it equals b.
    /// </summary>
    private void SelectLeftBtn(HistoryItem his, int b, int c)
    {
        Debug.Log(mLeftButtonArray[b].name + " 000000000000000000");
        if (c != b)
        {
            mLeftButtonArray[c].transform.Find("button_on").gameObject.SetActive(false);
            mLeftButtonArray[c].transform.Find("Text").GetComponent<Text>().color = new Color(0, 0.8f, 1);
        }
        
        mLeftButtonArray[b].transform.Find("button_on").gameObject.SetActive(true);

        mLeftButtonArray[b].transform.Find("Text").GetComponent<Text>().color = new Color(1, 1, 1);

        lastIndex = b;

        Debug.Log("his.Card.Length" + his.Card.Length);

        // Every card is first drawn shadowed and lowered to y = -10, and the winning cards are
        // lifted afterwards. Value 66 takes sprite 52; any other value v takes (v / 16) * 13 + v %
        // 16 - 1, so v = 35 gives 2 * 13 + 3 - 1 = 28. mCardImage needs at least as many entries
        // as Card.
        for (int i = 0; i < his.Card.Length; ++i)
        {
            
            if (his.Card[i] == 66)
            {
                Debug.Log("是大王");
                mCardImage[i].sprite = mCardAll[52];
            }
            else
            {
                mCardImage[i].sprite = mCardAll[(his.Card[i] / 16) * 13 + (his.Card[i] % 16) - 1];
            }

            mCardImage[i].transform.Find("Shadow").gameObject.SetActive(true);

            mCardImage[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(mCardImage[i].GetComponent<RectTransform>().anchoredPosition.x, -10);

        }

        // Each card equal to a winCard value loses its shadow and is raised to y = 0. The inner
        // loop reads Card[0] to Card[4], so Card must hold at least five values, and repeated
        // values are all raised.
        for (int i = 0; i < his.winCard.Length; ++i)
        {

                for (int j = 0; j < 5; ++j)
                {
                    if (his.winCard[i] == his.Card[j])
                    {

                        mCardImage[j].transform.Find("Shadow").gameObject.SetActive(false);

                        mCardImage[j].GetComponent<RectTransform>().anchoredPosition = new Vector2(mCardImage[j].GetComponent<RectTransform>().anchoredPosition.x, 0);

                    }

                }

        }

        mPlayerNameText.text = his.nickName;
        // cardType must lie between 6 and 12, or the array lookup throws.
        mTypeText.text = "Tipe: " + cardType[his.cardType - 6];
        mBetText.text = "Bet: " + CoinFormat.Kmb2(his.Bet);
        mScoreText.text = "Score: " + CoinFormat.Kmb2(his.score);
        mDateText.text = "Date: " + his.Time;
        mPeriodeText.text = "P: " + his.periode;
        // The periode text is hidden when periode is 0.
        mPeriodeText.gameObject.SetActive(his.periode == 0 ? false : true);
    }

    /// <summary>
    /// Orders entries newest first, so a larger timeStamp sorts earlier.
    /// </summary>
    private static int Sort(HistoryItem a, HistoryItem b)
    {
        if (a.timeStamp > b.timeStamp)
            return -1;
        return 1;
    }

    /// <summary>
    /// The roomId is serialised to JSON and stored as a string inside the outer message, which is
    /// then serialised and sent. Unsubscribing before subscribing means repeated requests do not
    /// register the reply handler for event 11 twice.
    /// </summary>
    public void GetHistoryRoomById(int roomId)
    { 
       
        PageManager.bax(PageManager.sn, false);
        var csReq = new ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG();
        csReq.cmd = 302;
        csReq.body = new ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG_body();
        csReq.body.gameId = "30";
        csReq.body.subMsgId = 15;
        JokerPokerProto.CS_SUBS_QUERY_ROOM_HISTROY_DETAIL details = new JokerPokerProto.CS_SUBS_QUERY_ROOM_HISTROY_DETAIL();
        details.roomId = roomId;

        string subMsg0 = JsonUtility.ToJson(details);
        csReq.body.subMsg = subMsg0;
        string subMsg = JsonUtility.ToJson(csReq);
        NetWorkManager.Send(subMsg, false);

        GlobalEventNotify.GetInstance().Unsubscribe(11, OnRecRoomHistroyDetail);
        GlobalEventNotify.GetInstance().Subscribe(11, OnRecRoomHistroyDetail);
    }
            

    /// <summary>
    /// Handles the reply. The list is recreated before the null check, so a null reply leaves it
    /// empty and stops after logging.
    /// </summary>
    void OnRecRoomHistroyDetail(int evtId, object data)
    {
        PageManager.bas(PageManager.sn);
        SC_SUBS_QUERY_ROOM_HISTROY_DETAIL roomHistroyDetail = (SC_SUBS_QUERY_ROOM_HISTROY_DETAIL)data;
        mHistoryList = new List<HistoryItem>();
        if (roomHistroyDetail == null)
        {
            Debug.LogError("empty history");
            return;
        }

        // playInfo and playCard are only switched on here and are never turned off in this page.
        if (roomHistroyDetail.histroyList.Length > 0)
        {
            playInfo.SetActive(true);
            playCard.SetActive(true);
        }
            

        mHistoryIdText.text = "Room" + roomHistroyDetail.roomId + " History";

        Debug.Log("当前我的历史记录为" + roomHistroyDetail.histroyList.Length);

       
        // Shows one button per entry, capped at ten.
        ShowHistoryBtns(roomHistroyDetail.histroyList.Length > 10 ? 10 : roomHistroyDetail.histroyList.Length);

        for (int i = 0; i < roomHistroyDetail.histroyList.Length; ++i)
        {
            HistoryDetail history = roomHistroyDetail.histroyList[i];
            // Time reads timeStamp as seconds after the Unix epoch and adds 7 hours before
            // formatting, so timeStamp 3600 shows the hour as 08:00.
            mHistoryList.Add(new HistoryItem()
            {
                cardType = history.cardType,
                nickName = history.nickName,
                Bet = history.Bet,
                score = history.score,
                Card = history.cardList,
                winCard = history.WinCardList,
                periode = history.periode,
                timeStamp = history.timeStamp,
                Time = new System.DateTime(1970, 1, 1).AddSeconds((double)history.timeStamp).AddHours(7).ToString("dd-MM-yyyy    HH:mm")
            });

            Debug.Log("当前按钮的类型为" + cardType[history.cardType - 6]);
        }

        // Sorting runs after the button count is set but before the buttons are labelled, so
        // button i matches mHistoryList[i].
        mHistoryList.Sort(Sort);
        if (mHistoryList.Count > 0)
        {

            
            for (int i = 0; i < (mHistoryList.Count > 10 ? 10 : mHistoryList.Count); ++i)
            {
                mLeftButtonArray[i].transform.Find("Text").GetComponent<Text>().text = cardType[mHistoryList[i].cardType - 6];
            }


            // Selects the newest entry with b and c both 0, so no earlier button is reset.
            SelectLeftBtn(mHistoryList[0], 0, 0);
        }
       
      
    }

    /// <summary>
    /// Activates the first count buttons and hides the rest.
    /// </summary>
    private void ShowHistoryBtns(int count)
    {
        for(int i = 0; i < mLeftButtonArray.Length; ++i)
        {
            mLeftButtonArray[i].gameObject.SetActive(i < count);
        }
    }

    /// <summary>
    /// Looks up the clicked entry and passes lastIndex as the button to unhighlight.
    /// </summary>
    private void ChangeCardAndText(int i)
    {
        HistoryItem his = mHistoryList[i];
        SelectLeftBtn(his, i, lastIndex);
    }

    /// <summary>
    /// Builds and sends the same query as GetHistoryRoomById, with the same handler registration
    /// for event 11.
    /// </summary>
    public void ReqRoomHistroyDetail(int roomId)
    {
        PageManager.bax(PageManager.sn, false);
        var csReq = new ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG();
        csReq.cmd = 302;
        csReq.body = new ClientProto.CS_CMD_SINGLG_GAME_GLOBAL_MSG_body();
        csReq.body.gameId = "30";
        csReq.body.subMsgId = 15;
        JokerPokerProto.CS_SUBS_QUERY_ROOM_HISTROY_DETAIL details = new JokerPokerProto.CS_SUBS_QUERY_ROOM_HISTROY_DETAIL();
        details.roomId = roomId;

        string subMsg0 = JsonUtility.ToJson(details);
        csReq.body.subMsg = subMsg0;
        string subMsg = JsonUtility.ToJson(csReq);
        NetWorkManager.Send(subMsg, false);

        GlobalEventNotify.GetInstance().Unsubscribe(11, OnRecRoomHistroyDetail);
        GlobalEventNotify.GetInstance().Subscribe(11, OnRecRoomHistroyDetail);
    }

    /// <summary>
    /// Drops the event 11 subscription so a late reply is not delivered to a destroyed page.
    /// </summary>
    void OnDestroy()
    {
        GlobalEventNotify.GetInstance().Unsubscribe(11, OnRecRoomHistroyDetail);
    }

}
