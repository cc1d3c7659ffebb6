/*
 * Shows lottery result history in pages of five, mirrored on two sets of widgets. ReqLotteryHis
 * sends the query and subscribes OnQueryLotteryRes to event 11. The response stores the history
 * and page count. The response and the Last and Next buttons all refresh both page labels and call
 * GetTabGame1 to fill the item slots. GetTabGame1 reads his, so a response must arrive before
 * paging.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIGame40HisTrans : MonoBehaviour
{
    [SerializeField] private GameObject[] obj;
    [SerializeField] private Text txtTab;
    [SerializeField] private Button lastBtn;
    [SerializeField] private Button nextBtn;
    [SerializeField] private Button closeBtn;
    [SerializeField] private Button close2Btn;
    [SerializeField] private GameObject[] objS;
    [SerializeField] private Text txtTabS;
    [SerializeField] private Button lastBtnS;
    [SerializeField] private Button nextBtnS;
    [SerializeField] private Button closeBtnS;
    [SerializeField] private Button close2BtnS;
    /// <summary>
    /// Last received response; null until OnQueryLotteryRes first runs.
    /// </summary>
    ClientProto.CS_SUBS_HOME_RESULT_RES his ;
    int curTab = 1;
    /// <summary>
    /// Page count, a double because it comes straight from Math.Ceiling; curTab is the 1-based
    /// current page.
    /// </summary>
    double allTab = 1;

    void OnDestroy()
    {
        // The event 11 handler stays subscribed after each response, so it is dropped only here.
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(11, OnQueryLotteryRes);
    }


    private void OnEnable()
    {
        // Both button sets share the same handlers; adding here and removing in OnDisable keeps
        // listeners from stacking when the panel is re-enabled.
        lastBtn.onClick.AddListener(OnLastBtn);
        nextBtn.onClick.AddListener(OnNextBtn);
        closeBtn.onClick.AddListener(OnCloseBtn);
        close2Btn.onClick.AddListener(OnCloseBtn);
        lastBtnS.onClick.AddListener(OnLastBtn);
        nextBtnS.onClick.AddListener(OnNextBtn);
        closeBtnS.onClick.AddListener(OnCloseBtn);
        close2BtnS.onClick.AddListener(OnCloseBtn);
    }
    private void OnQueryLotteryRes(int rt, object obj)
    {
        his = (ClientProto.CS_SUBS_HOME_RESULT_RES)obj;
        // Five results per page: 12 results give 12 / 5f = 2.4, rounded up to 3 pages; 0 results
        // give 0 pages.
        allTab = Math.Ceiling(his.lotteryResult.Count / 5f);
        // Pulls the current page back into range when the new list is shorter; Math.Max keeps it
        // at 1 for an empty list, which then shows 1/0.
        if (curTab > allTab)
        {
            curTab = Math.Max(1, (int)allTab);
        }
        txtTab.text = curTab + "/" + allTab;
        txtTabS.text = curTab + "/" + allTab;
        GetTabGame1();
    }
    private void OnDisable()
    {
        lastBtn.onClick.RemoveListener(OnLastBtn);
        nextBtn.onClick.RemoveListener(OnNextBtn);
        closeBtn.onClick.RemoveListener(OnCloseBtn);
        close2Btn.onClick.RemoveListener(OnCloseBtn);
        lastBtnS.onClick.RemoveListener(OnLastBtn);
        nextBtnS.onClick.RemoveListener(OnNextBtn);
        closeBtnS.onClick.RemoveListener(OnCloseBtn);
        close2BtnS.onClick.RemoveListener(OnCloseBtn);
    }

    void Update()
    {

    }


    public void ReqLotteryHis()
    {
        PageManager.bax(PageManager.sm, false);

        var request = JsonUtility.ToJson(new ClientProto.CS_SUBS_QUERY_LOTTERY_HISTORY
        {
            cmd = 106,
            countryType = 0,
            isBetList = false,
        });
        NetWorkManager.Send(request);

        // Unsubscribing first stops repeated requests from registering the handler twice.
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(11, OnQueryLotteryRes);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(11, OnQueryLotteryRes);
    }


    private void OnLastBtn()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));
        if (curTab > 1)
        {
            curTab--;
        }
        txtTab.text = curTab + "/" + allTab;
        txtTabS.text = curTab + "/" + allTab;

      GetTabGame1();
    }

    private void OnNextBtn()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));
        if (curTab < allTab)
        {
            curTab++;
        }
        txtTab.text = curTab + "/" + allTab;
        txtTabS.text = curTab + "/" + allTab;

        GetTabGame1();
    }

    private void GetTabGame1() {
        int cur;
        // cur is how many slots this page fills: with 12 results, page 3 has 15 > 12, so cur = 12
        // % 5 = 2 and indices 10 and 11 are shown.
        if (curTab * 5 <= his.lotteryResult.Count)
        {
            cur = 5;
        }
        else
        {
            cur = his.lotteryResult.Count%5;
        }
        
        // Walks all five slots so leftovers from a previous page get hidden; obj and objS each
        // need five entries with a NumberItem component.
        for (int i = 0; i < 5; i++)
        {
            if (i>=cur)
            {
                obj[i].SetActive(false);
                objS[i].SetActive(false);
            }
            else
            {
                obj[i].SetActive(true);
                obj[i].GetComponent<NumberItem>().LoadData(his.lotteryResult[(curTab-1)*5+i]);
                objS[i].SetActive(true);
                objS[i].GetComponent<NumberItem>().LoadData(his.lotteryResult[(curTab - 1) * 5 + i]);
            }
        }
    }
    
    private void OnCloseBtn()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));
        PageManager.bas(PageManager.wg);
    }

    // Use this for initialization
    void Start()
    {

    }
}
