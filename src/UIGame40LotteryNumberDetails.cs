/*
 * Shows the winners of one lottery period and country in two parallel sets of rows, winner and
 * winnerS. A request method serializes a command-108 message to JSON, sends it, and registers
 * OnSC_WIN_WINNER_LOTTERY for event 44. When the reply arrives, that handler fills a title in each
 * set and up to five rows per set with the game type and winner name, hiding unused rows.
 * Close-button listeners are added in OnEnable and removed in OnDisable, and OnDestroy drops the
 * event-44 subscription. LateUpdate then resizes the winnerS rows to follow the height of their
 * name text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using ClientProto;
using DG.Tweening;

public class UIGame40LotteryNumberDetails : MonoBehaviour
{
    /// <summary>
    /// Needs at least five entries, each with children named "TextType" and "TextName", because the
    /// handler reaches indexes 0 to 4 directly.
    /// </summary>
    [SerializeField]
    private GameObject[] winner;        //显示中奖号码的人员组合
    [SerializeField]
    private Text txtTitle;
    [SerializeField]
    private Button close;
    [SerializeField]
    private GameObject[] winnerS;        //显示中奖号码的人员组合
    [SerializeField]
    private Text txtTitleS;
    [SerializeField]
    private Button closeS;

    private void OnEnable()
    {
        // Adding here and removing in OnDisable keeps a single listener per button across repeated
        // enable and disable cycles.
        close.onClick.AddListener(closef);
        closeS.onClick.AddListener(closef);
    }

    void Start()
    {
       
    }

    void Update()
    {
        
    }

    private void closef()
    {
        // Either close button passes PageManager.wf to PageManager.bas.
        PageManager.bas(PageManager.wf);
    }


    /// <summary>
    /// The reply is handled by OnSC_WIN_WINNER_LOTTERY. Unsubscribing before subscribing
    /// re-registers the same handler each time instead of leaving an earlier registration beside a
    /// new one.
    /// </summary>
    public void RequestWinners(string period, int country)
    {

        Debug.Log("查询中奖号码的人数");
        PageManager.bax(PageManager.sm, false);
        string bet = JsonUtility.ToJson(new CS_WIN_WINNER_Lottery
        {
            cmd = 108,
            periode = period,
            countryType = (int)country,
        });
        NetWorkManager.Send(bet,false);
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(44, OnSC_WIN_WINNER_LOTTERY);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(44, OnSC_WIN_WINNER_LOTTERY);
    }

    private void OnSC_WIN_WINNER_LOTTERY(int cmd, object msg)
    {
        // A direct cast, so a payload of another type raises InvalidCastException.
        ClientProto.SC_WIN_WINNER_LOTTERY obj = (ClientProto.SC_WIN_WINNER_LOTTERY)msg;
        string countryname = string.Empty;
        // A countryType outside 1 to 6 leaves the name empty, giving a title such as "-<period>
        // Winner".
        switch (obj.countryType)//国家类型country   index对应服务器 
        {
            case 1:
                countryname = "INDOLOTERE 11.30";
                break;
            case 3:
                countryname = "CHINA4D";
                break;
            case 2:
                countryname = "KOREA";
                break;
            case 4:
                countryname = "SINGAPORE";
                break;
            case 5:
                countryname = "SINGAPORE49";
                break;
            case 6:
                countryname = "INDOLOTERE 17.30";
                break;

        }
        txtTitle.text = countryname + "-" + obj.periode + " Winner";
        txtTitleS.text = countryname + "-" + obj.periode +  " Winner";
        // Exactly five rows are processed. For example, with detail.Length 3, rows 0 to 2 are
        // filled and shown, and rows 3 and 4 are hidden. Entries past index 4 are not shown.
        for (int i = 0; i < 5; i++)
        {
            if (i < obj.detail.Length)
            {
                //检查类型
                switch (obj.detail[i].gameShow)
                {
                    case "2D_FRONT":
                        winner[i].transform.Find("TextType").GetComponent<Text>().text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DFRONT);
                        winnerS[i].transform.Find("TextType").GetComponent<Text>().text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DFRONT);

                        break;
                    case "2D_MIDDLE":
                        winner[i].transform.Find("TextType").GetComponent<Text>().text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DMIDDLE);
                        winnerS[i].transform.Find("TextType").GetComponent<Text>().text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DMIDDLE);

                        break;
                    case "2D_REAR":
                        winner[i].transform.Find("TextType").GetComponent<Text>().text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DREAR);
                        winnerS[i].transform.Find("TextType").GetComponent<Text>().text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMETYPE_2DREAR);

                        break;
                }
                winner[i].transform.Find("TextName").GetComponent<Text>().text = obj.detail[i].winner;
                // Width is fixed at 943.4 and height is the name text height plus 120, so a
                // 40-high name gives a 160-high row.
                winner[i].GetComponent<RectTransform>().sizeDelta = new Vector2(943.4f, winner[i].transform.Find("TextName").GetComponent<RectTransform>().sizeDelta.y + 120);
                winner[i].SetActive(true);
                winnerS[i].transform.Find("TextName").GetComponent<Text>().text = obj.detail[i].winner;
                // The second set uses width 600 and adds 20, so a 40-high name gives a 60-high
                // row.
                winnerS[i].GetComponent<RectTransform>().sizeDelta = new Vector2(600, winnerS[i].transform.Find("TextName").GetComponent<RectTransform>().sizeDelta.y + 20);
                Debug.Log("高度为：" + winnerS[i].transform.Find("TextName").GetComponent<RectTransform>().sizeDelta.y);
                winnerS[i].SetActive(true);
            }
            else
            {
                winner[i].SetActive(false);
                winnerS[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Sends the same request and registers the same handler as RequestWinners.
    /// </summary>
    public void QueryWinnersByPeriod(string period, int country)
    {

        Debug.Log("查询中奖号码的人数");
        PageManager.bax(PageManager.sm, false);
        string bet = JsonUtility.ToJson(new CS_WIN_WINNER_Lottery
        {
            cmd = 108,
            periode = period,
            countryType = (int)country,
        });
        NetWorkManager.Send(bet, false);
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(44, OnSC_WIN_WINNER_LOTTERY);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(44, OnSC_WIN_WINNER_LOTTERY);
    }

    private void OnDisable()
    {
        close.onClick.RemoveListener(closef);
        closeS.onClick.RemoveListener(closef);
    }

    private void OnDestroy()
    {
        // Removes the event-44 handler so later replies are not delivered to a destroyed
        // component.
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(44, OnSC_WIN_WINNER_LOTTERY);
    }

    private void LateUpdate()
    {
        // Only row 0 is compared. When it differs, all five rows are set to their own name height
        // plus 60, with width 600.
        if (winnerS[0].GetComponent<RectTransform>().sizeDelta.y != winnerS[0].transform.Find("TextName").GetComponent<RectTransform>().sizeDelta.y)
        {
            for (int i = 0; i < 5; i++)
            {
                winnerS[i].GetComponent<RectTransform>().sizeDelta = new Vector2(600, winnerS[i].transform.Find("TextName").GetComponent<RectTransform>().sizeDelta.y + 60);
            }
        }
    }
}
