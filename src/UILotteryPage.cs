/*
 * Drives the lottery hall main page, which exists as two parallel layouts: a horizontal set of
 * widgets and a vertical set whose fields end in S. Some actions update both sets, while the video
 * actions pick one through the PlayerPrefs key "Screen", where 1 means horizontal.
 * dsGetGameResultBtnClicked stores the game id, subscribes to events 9 and 26 and sends the
 * country-list and box requests. The country-list reply goes through OnQueryCountryList into
 * UpdateJackPot, which fills the country buttons and countdowns, the gameList and countryName
 * tables and the video list gameMsg1. Country and type clicks then read those tables to enter a
 * room, and the video methods read gameMsg1 by index.
 */
using ClientProto;
using LotteryProto;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 彩票大厅的主页界面控制消息
/// </summary>
public class UILotteryPage : MonoBehaviour
{
    /// <summary>
    /// Sub-command value that OnQueryCountryList requires before it passes a LotteryEvent on to
    /// UpdateJackPot.
    /// </summary>
    private const int CMD_QUERY_COUNTRYLIST = 11;

    /// <summary>
    /// Maps a country type to its roomTypeList from the last country-list packet. UpdateJackPot
    /// rebuilds it, and onCountryBtnClicked reads it with the clicked button index as the key.
    /// </summary>
    private Dictionary<int, int[]> gameList = new Dictionary<int, int[]>();
    /// <summary>
    /// -1 when no 4D variant is chosen, otherwise ID_ENUM.GOT_4D or ID_ENUM.ET_4D. It is persisted
    /// as "Special4D" and sent to EnterRoomSetNetMessage as value minus one, or as 0 when it is -1.
    /// </summary>
    private int speace4D = -1;
    /// <summary>
    /// Country type to showName, rebuilt by UpdateJackPot and handed to the bet-list and
    /// prize-number pages.
    /// </summary>
    private Dictionary<int, string> countryName = new Dictionary<int, string>();
    /// <summary>
    /// Cleared at the start of every UpdateJackPot.
    /// </summary>
    private Dictionary<int, float> openLeftSecond = new Dictionary<int, float>();
    /// <summary>
    /// Indexed by country type, as UpdateJackPot and onCountryBtnClicked use the array position as
    /// the type. OnEnable wires and hides only indices from 1 upward.
    /// </summary>
    [SerializeField] private Button[] countryBtn;
    [SerializeField] private GameObject countryPage;
    [SerializeField] private GameObject choosePage;
    [SerializeField] private Button betList;
    [SerializeField] private Button cashier;
    [SerializeField] private Button transaction;
    [SerializeField] private Button prizeNum;
    [SerializeField] private Button rules;
    [SerializeField] private Button mail;
    [SerializeField] private Button setting;
    [SerializeField] private Button returnCountry;
    [SerializeField] private Button typeA;
    [SerializeField] private Button typeB;
    [SerializeField] private Button closeChoose;
    [SerializeField] private Button openVideo;
    [SerializeField] private GameObject videoObj;
    [SerializeField] private GameObject china4Dimag;
    [SerializeField] private GameObject indoImage;
    [SerializeField] private GameObject titleChina4D;
    [SerializeField] private GameObject titleIndo;
    /// <summary>
    /// Stream player for the horizontal layout, used when "Screen" is 1.
    /// </summary>
    [SerializeField] private UILotteryLiveStream m_LiveStream;

    /// <summary>
    /// From here on, each field mirrors the horizontal one with the same name minus the S suffix.
    /// Every index used on countryBtn is also used on countryBtnS, so this array must be at least
    /// as long.
    /// </summary>
    [Space(10)]
    [Header("Vertical")]
    [SerializeField] private Button[] countryBtnS;
    [SerializeField] private GameObject countryPageS;
    [SerializeField] private GameObject choosePageS;
    [SerializeField] private Button betListS;
    [SerializeField] private Button cashierS;
    [SerializeField] private Button transactionS;
    [SerializeField] private Button prizeNumS;
    [SerializeField] private Button rulesS;
    [SerializeField] private Button mailS;
    [SerializeField] private Button settingS;
    [SerializeField] private Button returnCountryS;
    [SerializeField] private Button typeAS;
    [SerializeField] private Button typeBS;
    [SerializeField] private Button closeChooseS;
    [SerializeField] private Button openVideoS;
    [SerializeField] private GameObject videoObjS;
    [SerializeField] private GameObject china4DimagS;
    [SerializeField] private GameObject indoImageS;
    [SerializeField] private GameObject titleChina4DS;
    [SerializeField] private GameObject titleIndoS;
    [SerializeField] private UILotteryLiveStream m_LiveStreamS;

    /// <summary>
    /// 视频开启的数      组合信息
    /// </summary>
    private oneVeido[] gameMsg1;
    /// <summary>
    /// 彩票ID
    /// </summary>
    private string mGameID;

    /// <summary>
    /// 彩票的玩儿
    /// </summary>
    private int mCountyrID;

    /// <summary>
    /// Set to ten seconds past now by UpdateJackPot, and moved forward again by Update once
    /// Time.time passes it.
    /// </summary>
    private float mNextQueryJeackPotTime;

    /// <summary>
    /// Countdown shown on one country button. It writes s as hh:mm:ss in green, waits one second
    /// and decrements. When s reaches zero or less it shows 00:00:00, hides the text's parent (the
    /// button's "Image" node) and ends. A starting value of zero or less hides the node at once.
    /// </summary>
    private IEnumerator WaitQueryOpen(int s, Text tx)
    {
        while (true)
        {
            // The colour is set on every tick, so this green replaces the red that UpdateJackPot
            // gives to not-open dates on the same text.
            tx.text = GetSecondStr(s);
            tx.color = Color.green;
            if (s <= 0)
            {
                tx.transform.parent.gameObject.SetActive(false);
                yield break;
            }
            yield return new WaitForSeconds(1);
            --s;
        }
    }

    /// <summary>
    /// 计算一个int值的小时分钟数,超出99时表示99:59:59
    /// </summary>
    /// <param name="second"></param>
    /// <returns></returns>
    static string GetSecondStr(int second)
    {
        string str = null;
        int hour = 0;
        int min;
        int s;
        if (second <= 0)
        {
            return "00:00:00";
        }
        min = second / 60;
        hour = min / 60;
        if (hour > 99)
        {
            return "99:59:59";
        }
        min %= 60;
        s = second - hour * 3600 - min * 60;
        str = AppendTime(hour) + ":" + AppendTime(min) + ":" + AppendTime(s);
        return str;
    }

    /// <summary>
    /// Adds a leading zero only for 0 to 9, so 5 becomes "05" while 12 and negative values are
    /// returned unpadded.
    /// </summary>
    static string AppendTime(int numTime)
    {
        string str = null;
        if (numTime >= 0 && numTime < 10)
        {
            str = "0" + numTime;
        }
        else
        {
            str = string.Empty + numTime;
        }
        return str;
    }

    #region 获取结果按钮
    /// <summary>
    /// Handler for event 9. The payload must be a LotteryEvent; sub-commands other than
    /// CMD_QUERY_COUNTRYLIST are only logged.
    /// </summary>
    private void OnQueryCountryList(int p, object data)
    {
        LotteryEvent packet = (LotteryEvent)data;
        Debug.Log("显示当前的CMD" + packet.subCmd);
        if (packet.subCmd == CMD_QUERY_COUNTRYLIST)
        {
            UpdateJackPot(packet.countryList);
        }
    }

    #endregion
    /// <summary>
    /// Entry point for the page. The game id stored here is later sent with every room entry.
    /// Unsubscribing before each subscribe keeps exactly one OnQueryCountryList and one OnBoxMsg
    /// handler when this is called repeatedly. The country-list reply and the box message then
    /// arrive through those handlers.
    /// </summary>
    public void dsGetGameResultBtnClicked(string str)
    {
        mGameID = str;
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(9, OnQueryCountryList);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(9, OnQueryCountryList);
        Singleton<LobbyManager>.GetInstance().sendSubsQueryCountrylist(str, -8);

        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(26, OnBoxMsg);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(26, OnBoxMsg);

        SendBoxMsg();
    }

    /// <summary>
    /// Hides country buttons 1 and up until UpdateJackPot activates the ones the server reports,
    /// and wires every button of both layouts. Because OnDisable removes the same listeners,
    /// disabling and re-enabling does not stack duplicate handlers.
    /// </summary>
    private void OnEnable()
    {
        for (int i = 1; i < countryBtn.Length; ++i)
        {
            // Copying the loop variable gives each closure its own index; capturing i directly
            // would make every button report the final value.
            int temp = i;
            countryBtn[i].gameObject.SetActive(false);
            countryBtn[i].onClick.AddListener(delegate ()
            {
                onCountryBtnClicked(temp);
            });
            countryBtnS[i].gameObject.SetActive(false);
            countryBtnS[i].onClick.AddListener(
                delegate ()
                {
                    onCountryBtnClicked(temp);
                }
            );
        }
        returnCountry.onClick.AddListener(clickReturnMain);
        cashier.onClick.AddListener(onCashierClicked);
        setting.onClick.AddListener(OnSettingClick);
        mail.onClick.AddListener(OnBtnMailClicked);
        rules.onClick.AddListener(onRulesClicked);
        betList.onClick.AddListener(onBetListClicked);
        transaction.onClick.AddListener(OnTransactionClicked);
        prizeNum.onClick.AddListener(onPrizeNumClicked);
        typeA.onClick.AddListener(onTypeAClicked);
        typeB.onClick.AddListener(onTypeBClicked);
        closeChoose.onClick.AddListener(onCloseChooseClicked);
        openVideo.onClick.AddListener(onClickOpenVideo);

        openVideoS.onClick.AddListener(onClickOpenVideo);

        returnCountryS.onClick.AddListener(clickReturnMain);
        cashierS.onClick.AddListener(onCashierClicked);
        settingS.onClick.AddListener(OnSettingClick);
        mailS.onClick.AddListener(OnBtnMailClicked);
        rulesS.onClick.AddListener(onRulesClicked);
        betListS.onClick.AddListener(onBetListClicked);
        transactionS.onClick.AddListener(OnTransactionClicked);
        prizeNumS.onClick.AddListener(onPrizeNumClicked);
        typeAS.onClick.AddListener(onTypeAClicked);
        typeBS.onClick.AddListener(onTypeBClicked);
        closeChooseS.onClick.AddListener(onCloseChooseClicked);
    }

    /// <summary>
    /// Mirror of OnEnable. Country buttons use RemoveAllListeners because their anonymous delegates
    /// cannot be removed by reference. Only event 26 is unsubscribed here; event 9 is released in
    /// OnDestroy.
    /// </summary>
    private void OnDisable()
    {
        for (int i = 1; i < countryBtn.Length; ++i)
        {
            countryBtn[i].onClick.RemoveAllListeners();
            countryBtnS[i].onClick.RemoveAllListeners();
        }
        returnCountry.onClick.RemoveListener(clickReturnMain);
        cashier.onClick.RemoveListener(onCashierClicked);
        setting.onClick.RemoveListener(OnSettingClick);
        mail.onClick.RemoveListener(OnBtnMailClicked);
        rules.onClick.RemoveListener(onRulesClicked);
        betList.onClick.RemoveListener(onBetListClicked);
        transaction.onClick.RemoveListener(OnTransactionClicked);
        prizeNum.onClick.RemoveListener(onPrizeNumClicked);
        typeA.onClick.RemoveListener(onTypeAClicked);
        typeB.onClick.RemoveListener(onTypeBClicked);
        closeChoose.onClick.RemoveListener(onCloseChooseClicked);
        openVideo.onClick.RemoveListener(onClickOpenVideo);

        openVideoS.onClick.RemoveListener(onClickOpenVideo);

        returnCountryS.onClick.RemoveListener(clickReturnMain);
        cashierS.onClick.RemoveListener(onCashierClicked);
        settingS.onClick.RemoveListener(OnSettingClick);
        mailS.onClick.RemoveListener(OnBtnMailClicked);
        rulesS.onClick.RemoveListener(onRulesClicked);
        betListS.onClick.RemoveListener(onBetListClicked);
        transactionS.onClick.RemoveListener(OnTransactionClicked);
        prizeNumS.onClick.RemoveListener(onPrizeNumClicked);
        typeAS.onClick.RemoveListener(onTypeAClicked);
        typeBS.onClick.RemoveListener(onTypeBClicked);
        closeChooseS.onClick.RemoveListener(onCloseChooseClicked);

        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(26, OnBoxMsg);
    }

    /// <summary>
    /// Hides the GOT/ET variant chooser in both layouts without entering a room.
    /// </summary>
    private void onCloseChooseClicked()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));
        choosePage.SetActive(false);
        choosePageS.SetActive(false);
    }

    /// <summary>
    /// 查询服务器之后开始显示彩果情分
    /// </summary>
    /// <param name="one"></param>
    /// <param name="onf"></param>
    public void QueryVideoBtn(Text one, Text onf)
    {
        if (gameMsg1.Length > 0)
        {
            one.text = gameMsg1[0].countryName;
            if (gameMsg1.Length == 1)
            {
                onf.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                onf.text = gameMsg1[1].countryName;
            }
        }
    }

    private void OnBtnMailClicked()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));
        // The page from PageManager.bax gets its UIWhirlScp replaced by UIWhirlSet before its mail
        // content is refreshed. Unity's Destroy takes effect at the end of the frame, so both
        // components briefly coexist.
        GameObject target = PageManager.bax(PageManager.zz(), false);
        if (target != null)
        {
            UIMailPageForVertical Comp = target.GetComponent<UIMailPageForVertical>();
            UIWhirlScp pWhirlScp = target.GetComponent<UIWhirlScp>();
            if (pWhirlScp != null)
            {
                Destroy(target.GetComponent<UIWhirlScp>());
            }
            target.AddComponent<UIWhirlSet>();
            if (Comp != null)
            {
                Comp.UpdateMailPage();
            }
        }
    }

    private void onPrizeNumClicked()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));
        // The page needs the country names before it requests winning numbers, so
        // PopulateCountryOptions must run first.
        GameObject pObj = PageManager.baw(PageManager.wd, mr.xm);
        if (pObj != null)
        {
            pObj.GetComponent<UIGame40LotteryNumber>().PopulateCountryOptions(countryName);
            pObj.GetComponent<UIGame40LotteryNumber>().RequestWinNumbers(0, false);
        }
    }

    private void onRulesClicked()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));
        PageManager.baw(PageManager.wc, mr.xm);
    }

    private void OnTransactionClicked()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));
        Debug.Log("银行存取记录");
        // Same component swap as the mail page, after which the bank record page is told the
        // request comes from the lobby.
        GameObject target = PageManager.bax(PageManager.bag(), false);
        if (target != null)
        {
            UIBankRecordPage Comp = target.GetComponent<UIBankRecordPage>();
            UIWhirlScp pWhirlScp = target.GetComponent<UIWhirlScp>();
            if (pWhirlScp != null)
            {
                Destroy(target.GetComponent<UIWhirlScp>());
            }
            target.AddComponent<UIWhirlSet>();
            if (Comp != null)
            {
                Comp.CallClickWlButton(UIBankRecordPageWlClick.RecordSource.Lobby);
            }
        }
    }

    /// <summary>
    /// Repositions the transaction, prize-number and rules buttons of the horizontal layout only.
    /// When a video button is shown, the three shift right to make room; for example, transaction
    /// moves from x -169 to x -77.
    /// </summary>
    public void checkVideoImage(bool have)
    {
        Vector2 clickPoint = new Vector2(-169, 4);
        Vector2 prizePoint = new Vector2(17, 4);
        Vector2 mailPoint = new Vector2(198, 4);

        if (have)
        {
            clickPoint = new Vector2(-77, 4);
            prizePoint = new Vector2(83.5f, 4);
            mailPoint = new Vector2(223f, 4);
        }

        transaction.GetComponent<RectTransform>().anchoredPosition = clickPoint;
        prizeNum.GetComponent<RectTransform>().anchoredPosition = prizePoint;
        rules.GetComponent<RectTransform>().anchoredPosition = mailPoint;
    }

    /// <summary>
    /// Only keeps the timestamp advancing: once Time.time passes it, it is pushed ten seconds
    /// ahead.
    /// </summary>
    private void Update()
    {
        if (Time.time > mNextQueryJeackPotTime)
        {
            mNextQueryJeackPotTime = Time.time + 10;
        }
    }

    /// <summary>
    /// 刷新彩票的开启时间(最核心的信息)
    /// </summary>
    /// <param name="countyrInside"></param>
    private void UpdateJackPot(SC_SUBS_QUERY_COUNTRYLIST countyrInside)
    {
        mNextQueryJeackPotTime = Time.time + 10;
        openLeftSecond.Clear();
        PageManager.bas(PageManager.wa);

        if (countyrInside.haveCountryTypes.Length > 0)
        {
            for (int p = 0; p < countyrInside.haveCountryTypes.Length; p++)
            {
                countryBtn[countyrInside.haveCountryTypes[p]].gameObject.SetActive(true);
                countryBtnS[countyrInside.haveCountryTypes[p]].gameObject.SetActive(true);
                // Only the first countryList entry whose countryType matches is applied, because
                // both branches below end in break.
                for (int i = 0; i < countyrInside.countryList.Length; i++)
                {
                    if (countyrInside.haveCountryTypes[p] == countyrInside.countryList[i].countryType)
                    {
                        countryBtn[countyrInside.haveCountryTypes[p]].transform.Find("Image").gameObject.SetActive(true);
                        countryBtnS[countyrInside.haveCountryTypes[p]].transform.Find("Image").gameObject.SetActive(true);
                        // An entry that is open and has a nonzero remaining time gets a live
                        // countdown on both layouts. Any other entry falls through to the not-open
                        // display.
                        if (countyrInside.countryList[i].betIsOpen && countyrInside.countryList[i].openLeftSecond != 0)
                        {
                            StartCoroutine(WaitQueryOpen(countyrInside.countryList[i].openLeftSecond, countryBtn[countyrInside.haveCountryTypes[p]].transform.Find("Image/TextTime").GetComponent<Text>()));
                            StartCoroutine(WaitQueryOpen(countyrInside.countryList[i].openLeftSecond, countryBtnS[countyrInside.haveCountryTypes[p]].transform.Find("Image/TextTime").GetComponent<Text>()));
                            countryBtn[countyrInside.haveCountryTypes[p]].transform.Find("Image/TextTotal").GetComponent<Text>().text = countyrInside.countryList[i].openShowStr;
                            countryBtnS[countyrInside.haveCountryTypes[p]].transform.Find("Image/TextTotal").GetComponent<Text>().text = countyrInside.countryList[i].openShowStr;
                            break;
                        }
                        else
                        {
                            // A not-open entry with a non-empty notOpenShowStr shows its date in
                            // red at size 25. Without that string, the button's whole info image
                            // is hidden.
                            if (countyrInside.countryList[i].notOpenShowStr != null && countyrInside.countryList[i].notOpenShowStr.Length > 0)
                            {
                                countryBtn[countyrInside.haveCountryTypes[p]].transform.Find("Image/TextTime").GetComponent<Text>().text = countyrInside.countryList[i].notOpenShowDate;
                                countryBtnS[countyrInside.haveCountryTypes[p]].transform.Find("Image/TextTime").GetComponent<Text>().text = countyrInside.countryList[i].notOpenShowDate;
                                countryBtn[countyrInside.haveCountryTypes[p]].transform.Find("Image/TextTotal").GetComponent<Text>().text = countyrInside.countryList[i].notOpenShowStr;
                                countryBtnS[countyrInside.haveCountryTypes[p]].transform.Find("Image/TextTotal").GetComponent<Text>().text = countyrInside.countryList[i].notOpenShowStr;
                                countryBtn[countyrInside.haveCountryTypes[p]].transform.Find("Image/TextTime").GetComponent<Text>().color = Color.red;
                                countryBtnS[countyrInside.haveCountryTypes[p]].transform.Find("Image/TextTime").GetComponent<Text>().color = Color.red;
                                countryBtn[countyrInside.haveCountryTypes[p]].transform.Find("Image/TextTime").GetComponent<Text>().fontSize = 25;
                                countryBtnS[countyrInside.haveCountryTypes[p]].transform.Find("Image/TextTime").GetComponent<Text>().fontSize = 25;
                            }
                            else
                            {
                                countryBtn[countyrInside.haveCountryTypes[p]].transform.Find("Image").gameObject.SetActive(false);
                                countryBtnS[countyrInside.haveCountryTypes[p]].transform.Find("Image").gameObject.SetActive(false);
                            }
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            //没有彩果配置关闭页面吧
            for (int i = 0; i < countryBtn.Length; i++)
            {
                countryBtn[i].gameObject.SetActive(false);
                countryBtnS[i].gameObject.SetActive(false);
            }
        }
        gameList.Clear();
        countryName.Clear();
        // Dictionary.Add throws on a repeated key, so countryType values must be unique within
        // countryList.
        for (int i = 0; i < countyrInside.countryList.Length; i++)
        {
            gameList.Add(countyrInside.countryList[i].countryType, countyrInside.countryList[i].roomTypeList);
            countryName.Add(countyrInside.countryList[i].countryType, countyrInside.countryList[i].showName);
        }

        if (countyrInside.vidioShow == null || countyrInside.vidioShow.Length == 0)
        {
            //没有视频
            openVideo.gameObject.SetActive(false);
            openVideoS.gameObject.SetActive(false);
            // checkVideoImage(false) also moves the three buttons back to the positions used
            // without a video button.
            checkVideoImage(false);
        }
        else
        {
            openVideo.gameObject.SetActive(true);
            openVideoS.gameObject.SetActive(true);
            checkVideoImage(true);
            // gameMsg1 is only assigned here, and every later video method indexes into it.
            gameMsg1 = countyrInside.vidioShow;
        }

        // A failed result shows a tip. A numeric reason is treated as a LocKey and localized; any
        // other reason is shown as raw text.
        int nSErverError = 0;
        if (countyrInside.result == false)
        {
            GameObject obj = PageManager.bax(PageManager.zx(), false);
            if (obj != null)
            {
                UITipsPage comp = obj.GetComponent<UITipsPage>();
                if (comp != null)
                {
                    if (int.TryParse(countyrInside.reason, out nSErverError))
                    {
                        comp.SetContent(Singleton<LocManager>.GetInstance().GetText((LocKey)int.Parse(countyrInside.reason)), 1f);
                    }
                    else
                    {
                        comp.SetContent(countyrInside.reason, 1f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 进行视频状态的切换
    /// </summary>
    /// <param name="index"></param>
    public void IndexVideo(int index)
    {
        if (UnityEngine.PlayerPrefs.GetInt("Screen") == 1)
        {
            if (gameMsg1[index].videoStatus == VideoStatusInfo.haveVideo)
            {
                china4Dimag.SetActive(false);
                indoImage.SetActive(false);
                if (gameMsg1[index].countryType == 3)
                {
                    titleChina4D.SetActive(true);
                    titleIndo.SetActive(false);
                }
                else
                {
                    titleChina4D.SetActive(false);
                    titleIndo.SetActive(true);
                }
                // The stream address comes straight from the server entry.
                m_LiveStream.SetYoutubeLive(gameMsg1[index].timeVedioAddress, true);
                Debug.Log("当前播放第：" + index + "个视频  地址为：" + gameMsg1[index].timeVedioAddress);
            }
            else if (gameMsg1[index].videoStatus == VideoStatusInfo.haveImage)
            {
                //视频地址为图片模式
                if (gameMsg1[index].countryType == 3)
                {
                    //4D
                    china4Dimag.SetActive(true);
                    indoImage.SetActive(false);
                    china4Dimag.transform.GetChild(0).GetComponent<Text>().text = gameMsg1[index].timeVedioTime[0];
                }
                else
                {
                    indoImage.SetActive(true);
                    china4Dimag.SetActive(false);
                    // With one time, only Image2 is shown and filled. With two or more, Image1
                    // gets the first time and Image2 the second. With no times, both texts keep
                    // their old content.
                    if (gameMsg1[index].timeVedioTime.Length == 1)
                    {
                        indoImage.transform.Find("Image1").gameObject.SetActive(false);
                        indoImage.transform.Find("Image2/Text2").GetComponent<Text>().text = gameMsg1[index].timeVedioTime[0];
                    }
                    else if (gameMsg1[index].timeVedioTime.Length > 1)
                    {
                        indoImage.transform.Find("Image1").gameObject.SetActive(true);
                        indoImage.transform.Find("Image1/Text1").GetComponent<Text>().text = gameMsg1[index].timeVedioTime[0];
                        indoImage.transform.Find("Image2/Text2").GetComponent<Text>().text = gameMsg1[index].timeVedioTime[1];
                    }
                }
            }
        }
        else
        {
            if (gameMsg1[index].videoStatus == VideoStatusInfo.haveVideo)
            {
                china4DimagS.SetActive(false);
                indoImageS.SetActive(false);
                if (gameMsg1[index].countryType == 3)
                {
                    titleChina4DS.SetActive(true);
                    titleIndoS.SetActive(false);
                }
                else
                {
                    titleChina4DS.SetActive(false);
                    titleIndoS.SetActive(true);
                }
                // The vertical path plays the same address without the log line the horizontal
                // path writes.
                m_LiveStreamS.SetYoutubeLive(gameMsg1[index].timeVedioAddress, true);
            }
            else if (gameMsg1[index].videoStatus == VideoStatusInfo.haveImage)
            {
                //视频地址为图片模式
                if (gameMsg1[index].countryType == 3)
                {
                    //4D
                    china4DimagS.SetActive(true);
                    indoImageS.SetActive(false);
                    china4DimagS.transform.GetChild(0).GetComponent<Text>().text = gameMsg1[index].timeVedioTime[0];
                }
                else
                {
                    indoImageS.SetActive(true);
                    china4DimagS.SetActive(false);
                    if (gameMsg1[index].timeVedioTime.Length == 1)
                    {//只有印尼
                        indoImageS.transform.Find("Image1").gameObject.SetActive(false);
                        indoImageS.transform.Find("Image2/Text2").GetComponent<Text>().text = gameMsg1[index].timeVedioTime[0];
                    }
                    else if (gameMsg1[index].timeVedioTime.Length > 1)
                    {//都有
                        indoImageS.transform.Find("Image1").gameObject.SetActive(true);
                        indoImageS.transform.Find("Image1/Text1").GetComponent<Text>().text = gameMsg1[index].timeVedioTime[0];
                        indoImageS.transform.Find("Image2/Text2").GetComponent<Text>().text = gameMsg1[index].timeVedioTime[1];
                    }
                }
            }
        }
    }

    /// <summary>
    /// 点击国家按钮
    /// </summary>
    /// <param name="index"></param>
    private void onCountryBtnClicked(int index)
    {
        mCountyrID = index;

        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));

        if (gameList[index] == null || gameList[index].Length == 0)
        {
        }
        else
        {
            //has room
            ArrayList list = new ArrayList(gameList[index]);
            if ((list.Contains((int)ID_ENUM.GOT_4D) && list.Contains((int)ID_ENUM.ET_4D)))
            {
                // The localized label carries a "{CM}" placeholder that is replaced with a comma
                // before it is shown.
                string showStr1 = LocManager.GetInstance().GetText(LocKey.KEY_CNTYPETYPEB);
                showStr1 = showStr1.Replace("{CM}", ",");
                typeB.transform.Find("Text").GetComponent<Text>().text = showStr1;
                typeBS.transform.Find("Text").GetComponent<Text>().text = showStr1;

                choosePage.SetActive(true);
                choosePageS.SetActive(true);

                return;
            }
            else
            {
                if (list.Contains((int)ID_ENUM.GOT_4D))
                {
                    speace4D = (int)ID_ENUM.GOT_4D;
                }
                else if (list.Contains((int)ID_ENUM.ET_4D))
                {
                    speace4D = (int)ID_ENUM.ET_4D;
                }
                else
                {
                    speace4D = -1;
                }

                //弹出历史页面
                PageManager.baw(PageManager.wa, mr.xm);
            }
        }
        // For example, speace4D -1 sends 0, while any ID_ENUM value v sends v - 1.
        Singleton<LobbyManager>.GetInstance().EnterRoomSetNetMessage(mGameID, mCountyrID.ToString(), ((speace4D == -1) ? 0 : speace4D - 1));
        PlayerPrefs.SetInt("Special4D", speace4D);
    }

    private void Start()
    {
        Singleton<SoundManager>.GetInstance().playBackgroundMusic(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_LOST_BG));
    }

    private void onClickOpenVideo()
    {
        if (UnityEngine.PlayerPrefs.GetInt("Screen") == 1)
        {
            videoObj.SetActive(true);
        }
        else
        {
            videoObjS.SetActive(true);
        }
    }

    /// <summary>
    /// Enters the country chosen by the last onCountryBtnClicked with ET_4D, saving the choice
    /// before sending.
    /// </summary>
    private void onTypeBClicked()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));
        speace4D = (int)ID_ENUM.ET_4D;
        PlayerPrefs.SetInt("Special4D", speace4D);
        Singleton<LobbyManager>.GetInstance().EnterRoomSetNetMessage(mGameID, mCountyrID.ToString(), ((speace4D == -1) ? 0 : speace4D - 1));
    }

    /// <summary>
    /// Same as onTypeBClicked but with GOT_4D.
    /// </summary>
    private void onTypeAClicked()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));
        speace4D = (int)ID_ENUM.GOT_4D;
        PlayerPrefs.SetInt("Special4D", speace4D);
        Singleton<LobbyManager>.GetInstance().EnterRoomSetNetMessage(mGameID, mCountyrID.ToString(), ((speace4D == -1) ? 0 : speace4D - 1));
    }

    /// <summary>
    /// 退出时注销
    /// </summary>
    private void OnDestroy()
    {
        if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(9, OnQueryCountryList);
        }
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToPortrait = true;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortraitUpsideDown = true;
        StopAllCoroutines();
    }

    /// <summary>
    /// Same label filling as QueryVideoBtn: the first two video country names go into one and onf,
    /// and onf's parent is hidden when only one entry exists.
    /// </summary>
    public void QueryJackPotBtn(Text one, Text onf)
    {
        if (gameMsg1.Length > 0)
        {
            one.text = gameMsg1[0].countryName;
            if (gameMsg1.Length == 1)
            {
                onf.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                onf.text = gameMsg1[1].countryName;
            }
        }
    }

    /// <summary>
    /// Starts the stream player for the current layout before IndexVideo selects what it shows, so
    /// indexs must be valid for gameMsg1.
    /// </summary>
    public void OpenVideo(int indexs)
    {
        if (UnityEngine.PlayerPrefs.GetInt("Screen") == 1)
        {
            m_LiveStream.MyStart();
        }
        else
        {
            m_LiveStreamS.MyStart();
        }

        IndexVideo(indexs);
    }

    /// <summary>
    /// Pauses the current layout's stream through its OnApplicationPause(true) before hiding the
    /// video panel.
    /// </summary>
    public void CloseVideo()
    {
        if (UnityEngine.PlayerPrefs.GetInt("Screen") == 1)
        {
            m_LiveStream.OnApplicationPause(true);
            videoObj.SetActive(false);
        }
        else
        {
            m_LiveStreamS.OnApplicationPause(true);
            videoObjS.SetActive(false);
        }
    }

    /// <summary>
    /// Toggles "Screen" between 1 and 2, and any other stored value becomes 1. Leaving 1 calls
    /// OpenWhirl(false) and entering 1 calls OpenWhirl(true). This needs a UIWhirlSet on this same
    /// GameObject.
    /// </summary>
    private void OnSettingClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));

        if (UnityEngine.PlayerPrefs.GetInt("Screen") == 1)
        {
            PlayerPrefs.SetInt("Screen", 2);
            GetComponent<UIWhirlSet>().OpenWhirl(false);
        }
        else
        {
            PlayerPrefs.SetInt("Screen", 1);
            GetComponent<UIWhirlSet>().OpenWhirl(true);
        }
    }

    /// <summary>
    /// 返回大厅逻辑
    /// </summary>
    private void clickReturnMain()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));

        Debug.Log("返回主界面");
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xu);
        UILobbyForVerticalReal.GetInstance().BackToLobbyPage();
    }

    private void onCashierClicked()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));

        // Builds whose identifier differs from LoginManager.NORMAL_APP_LIVE_ID, and any Windows
        // player, use UIBankPageForVertical. Only the normal live identifier on other platforms
        // uses UIBankGartaroPage. Both receive the game id "40".
        if (UnityEngine.Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || UnityEngine.Application.platform == RuntimePlatform.WindowsPlayer)
        {
            GameObject pObj = PageManager.bax(PageManager.baf(), false);
            if (pObj != null)
            {
                UIBankPageForVertical comp = pObj.GetComponent<UIBankPageForVertical>();
                if (comp != null)
                {
                    comp.OpenBankPage(true, false, "40", false);
                }
            }
        }
        else
        {
            GameObject pObj = PageManager.bax(PageManager.bae(), false);
            if (pObj != null)
            {
                UIBankGartaroPage comp = pObj.GetComponent<UIBankGartaroPage>();
                if (comp != null)
                {
                    comp.OpenBankPage(true, false, "40");
                }
            }
        }

    }

    private void onBetListClicked()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));
        // Opens the same PageManager.wa page as a country click, passing the current country names
        // to gno before calling bdbh.
        GameObject pObj = PageManager.baw(PageManager.wa, mr.xm);
        if (pObj != null)
        {
            pObj.GetComponent<UIGame40HisBetList>().gno(countryName);
            pObj.GetComponent<UIGame40HisBetList>().bdbh(0, false);
        }
    }
    #region 数据包返回接口

    /// <summary>
    /// 发送彩票盒子的信息
    /// </summary>
    private void SendBoxMsg()
    {
        Debug.Log("发送盒子信息");
        ClientProto.CS_CMD_LOBBY_WORD_GAME request = new ClientProto.CS_CMD_LOBBY_WORD_GAME();
        request.cmd = (int)CommandId.CMD_LOBBY_WORD_GAME;
        request.body = new ClientProto.CS_CMD_LOBBY_WORD_GAME_body();
        request.body.gameId = "40";

        string str = UnityEngine.JsonUtility.ToJson(request);

        NetWorkManager.Send(str, false);
    }

    /// <summary>
    /// 接收盒子留言
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="data"></param>
    private void OnBoxMsg(int obj, object data)
    {
        Debug.Log("接收盒子信息");
        ClientProto.SC_CMD_LOBBY_WORD_GAME_body nRes = (ClientProto.SC_CMD_LOBBY_WORD_GAME_body)data;
        string str = nRes.word;
        if (string.IsNullOrEmpty(str))
        {
            return;
        }

        GameObject pObj = PageManager.bax(PageManager.zt(), false);
        if (pObj)
        {
            UIMessageBoxPage pPage = pObj.GetComponent<UIMessageBoxPage>();
            if (pPage != null)
            {
                pPage.SetContentOverflow(VerticalWrapMode.Overflow);
                pPage.ShowMessage(MessageBoxType.enMessageBoxType_OK, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_LOBBY_BOX_TITLE), str, (MessageBoxResult result) =>
                {
                    if (result == MessageBoxResult.OK)
                    {
                        PageManager.bas(PageManager.zt());
                    }
                });
            }
        }

    }
    #endregion
}
