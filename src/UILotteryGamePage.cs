/*
 * Runs a lottery lobby page: OnEnable hooks every button to a handler and OnDisable removes those
 * listeners, so clicks are handled only while the page is active. Start plays the background
 * music, reads the "Special4D" preference and shows the first game button. Outside code calls
 * SetLotteryGameBtn to reveal further game buttons, storing each game id in the button's object
 * name. A click parses that name back and hands it to UIGame40Root through Lobby_CheckWhichGame,
 * which then hides this page. The other handlers play a click sound, open a page through
 * PageManager and call into that page's component.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Net.Sockets;

//抽奖主页面
public class UILotteryGamePage : MonoBehaviour
{
    /// <summary>
    /// Indexed by game id in SetLotteryGameBtn, so it needs more entries than the largest id shown;
    /// entry 1 serves every id of 2 or less.
    /// </summary>
    [SerializeField] private Sprite[] gameSprite;
    /// <summary>
    /// Slot 0 is the fixed first-game button handled by BackToFirstSelectGame; slots from 1 up
    /// carry their game id in the object name.
    /// </summary>
    [SerializeField] private Button[] gameBtn;
    [SerializeField] private Button betList;
    [SerializeField] private Button cashier;
    [SerializeField] private Button transaction;
    [SerializeField] private Button prizeNum;
    [SerializeField] private Button rules;
    [SerializeField] private Button mail;
    [SerializeField] private Button setting;
    [SerializeField] private Button returnGame;
    [SerializeField] private Image myHead;
    [SerializeField] private Text myName;
    [SerializeField] private Text myCoin;
    private string mGameID;
    private int mCountyrID;
    private Dictionary<int, int[]> gameList = new Dictionary<int, int[]>();

    /// <summary>
    /// Stays -1 until Start overwrites it; PlayerPrefs.GetInt returns 0 when the key has never been
    /// saved.
    /// </summary>
    private int speace4D = -1;

    private void OnDestroy()
    {
    }

    private void Start()
    {
        //背景音播放
        Singleton<SoundManager>.GetInstance().playBackgroundMusic(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_LOST_BG));
        speace4D = PlayerPrefs.GetInt("Special4D");

        Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_Lottery);
        Singleton<GameManager>.GetInstance().bfm("40");
        gameBtn[0].gameObject.SetActive(true);
        // Slot 0's click goes to BackToFirstSelectGame rather than the name-parsing lambda, so
        // this name is not read on click.
        gameBtn[0].transform.name = 0.ToString();
    }

    private void Update()
    {
    }

    private void OnDisable()
    {
        // Starts at 1 to match OnEnable. RemoveAllListeners is the only way to drop the lambdas,
        // since no reference to them is kept.
        for (int i = 1; i < gameBtn.Length; i++)
        {
            gameBtn[i].onClick.RemoveAllListeners();
        }
        gameBtn[0].onClick.RemoveAllListeners();

        // These handlers were added as method groups, so removing the same method group finds an
        // equal delegate and detaches it.
        returnGame.onClick.RemoveListener(LotteryBackLobby);
        cashier.onClick.RemoveListener(BankStorageClick);
        setting.onClick.RemoveListener(OnSetting);
        mail.onClick.RemoveListener(OnMail);
        rules.onClick.RemoveListener(RulesBtnClick);
        betList.onClick.RemoveListener(BetListBtnClick);
        transaction.onClick.RemoveListener(TransactionBtnClick);
        prizeNum.onClick.RemoveListener(PrizeNumBtnClick);
    }
    private void OnEnable()
    {
        for (int i = 1; i < gameBtn.Length; i++)
        {
            // Copies the loop variable because a for loop shares one variable across iterations;
            // without the copy every lambda would read gameBtn.Length and index past the array.
            int btnIndex = i;
            // The name is parsed at click time, so a later rename by SetLotteryGameBtn takes
            // effect; a name that is not an integer makes int.Parse throw.
            gameBtn[i].onClick.AddListener(() => { Lobby_CheckWhichGame(int.Parse(gameBtn[btnIndex].name)); });
        }
        gameBtn[0].onClick.AddListener(BackToFirstSelectGame);
        returnGame.onClick.AddListener(LotteryBackLobby);
        cashier.onClick.AddListener(BankStorageClick);
        setting.onClick.AddListener(OnSetting);
        mail.onClick.AddListener(OnMail);
        rules.onClick.AddListener(RulesBtnClick);
        betList.onClick.AddListener(BetListBtnClick);
        transaction.onClick.AddListener(TransactionBtnClick);
        prizeNum.onClick.AddListener(PrizeNumBtnClick);
    }

    /// <summary>
    /// With isOut each button moves left while y stays at -45: transaction 543 to 432, prize number
    /// 680 to 602, rules 808 to 765.
    /// </summary>
    public void SetPlayerBtnLocal(bool isOut)
    {
        Vector2 transactionPos = new Vector2(543, -45);
        Vector2 prizeNumBtnPos = new Vector2(680, -45);
        Vector2 rulesBtnPos = new Vector2(808, -45);

        if (isOut)
        {
            transactionPos = new Vector2(432, -45);
            prizeNumBtnPos = new Vector2(602, -45);
            rulesBtnPos = new Vector2(765, -45);
        }

        transaction.GetComponent<RectTransform>().anchoredPosition = transactionPos;
        prizeNum.GetComponent<RectTransform>().anchoredPosition = prizeNumBtnPos;
        rules.GetComponent<RectTransform>().anchoredPosition = rulesBtnPos;
    }

    //系统设置按钮逻辑
    private void OnSetting()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));

        // Toggles the "Screen" preference between 1 and 2; any value other than 1, including the
        // unset 0, becomes 1 and calls OpenWhirl(true).
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            PlayerPrefs.SetInt("Screen", 2);
            FindObjectOfType<UIWhirlSet>().GetComponent<UIWhirlSet>().OpenWhirl(false);
        }
        else
        {
            PlayerPrefs.SetInt("Screen", 1);
            FindObjectOfType<UIWhirlSet>().GetComponent<UIWhirlSet>().OpenWhirl(true);
        }

        // Runs after either branch, so it follows every toggle.
        UIGame40Root.GetInstance().hjn();

    }

    //邮箱按钮
    private void OnMail()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));

        // Swaps UIWhirlScp for UIWhirlSet on the mail page before refreshing it; Destroy only
        // takes effect at the end of the frame, so both components exist briefly.
        GameObject mail = PageManager.bax(PageManager.zz(), false);
        if (mail != null)
        {
            UIMailPage mailManager = mail.GetComponent<UIMailPage>();
            UIWhirlScp mScp = mail.GetComponent<UIWhirlScp>();
            if (mScp != null)
            {
                Destroy(mail.GetComponent<UIWhirlScp>());
            }
            mail.AddComponent<UIWhirlSet>();
            if (mailManager != null)
            {
                mailManager.RefreshMailList();
            }
        }
    }
    //返回大厅
    private void LotteryBackLobby()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));

        GameObject lobby = PageManager.bax(PageManager.sm, false);
        ClientProto.SC_CMD_ROOM_ENTER_body roomBody = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_Lottery);
        Singleton<GameManager>.GetInstance().bfm("40");
        // Builds the back-to-lobby request with cmd set to 32, serializes its public fields with
        // JsonUtility and sends the JSON text.
        ClientProto.CS_CMD_ROOM_BACKLOBBY re = new ClientProto.CS_CMD_ROOM_BACKLOBBY();
        re.cmd = 32;
        string jsMsg = JsonUtility.ToJson(re);
        NetWorkManager.Send(jsMsg, false);
    }
    //银行回调
    private void BankStorageClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));

        //显示银行明细
        if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsEditor)
        {
            GameObject child = PageManager.bax(PageManager.baf(), false);
            if (child != null)
            {
                UIBankPage bkm = child.GetComponent<UIBankPage>();
                if (bkm != null)
                {
                    bkm.OpenBankPage(true, false, "40");
                }
            }
        }
        else
        {
            GameObject child = PageManager.bax(PageManager.bae(), false);
            if (child != null)
            {
                UIBankGartaroPage bkm = child.GetComponent<UIBankGartaroPage>();
                if (bkm != null)
                {
                    bkm.OpenBankPage(true, false, "40");
                }
            }
        }

    }

    //银行存取记录
    private void TransactionBtnClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));

        Debug.Log("银行存取记录");
        GameObject child = PageManager.bax(PageManager.bag(), false);
        if (child != null)
        {
            UIBankRecordPage bkRecord = child.GetComponent<UIBankRecordPage>();
            // Same component swap as the mail page, done before the record list is requested.
            UIWhirlScp mScp = child.GetComponent<UIWhirlScp>();
            if (mScp != null)
            {
                Destroy(child.GetComponent<UIWhirlScp>());
            }
            child.AddComponent<UIWhirlSet>();
            if (bkRecord != null)
            {
                bkRecord.CallClickWlButton(UIBankRecordPageWlClick.RecordSource.Lobby);
            }
        }
    }
    //开奖号码
    private void PrizeNumBtnClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));

        GameObject child = PageManager.baw(PageManager.wd, mr.xm);

        if (child != null)
        {
            // Requests the winning numbers for the country currently held by UIGame40Root.
            child.GetComponent<UIGame40LotteryNumber>().RequestWinNumbers(UIGame40Root.GetInstance().curCountryId, true);

        }
    }
    //注单记录
    private void BetListBtnClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));

        GameObject child = PageManager.baw(PageManager.wa, mr.xm);

        if (child != null)
        {
            // Passes the same current country id as the prize number page.
            child.GetComponent<UIGame40HisBetList>().bdbh(UIGame40Root.GetInstance().curCountryId, true);
        }
    }
    //说明，玩法
    private void RulesBtnClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));
        GameObject child = PageManager.baw(PageManager.wc, mr.xm);
    }

    //进入某个国家子房间
    private void Lobby_CheckWhichGame(int btnID)
    {
        Debug.Log("发送数据: 当前国家为 " + mCountyrID + " 当前进入的小房间为" + btnID);
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));
        // Hands the id to UIGame40Root, then deactivating this object fires OnDisable, which
        // strips all listeners until the page is enabled again.
        UIGame40Root.GetInstance().hkh(btnID);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// An id of 2 or less always fills slot 1, named from UIGame40Root.speace4D with sprite 1,
    /// ignoring i and canSee. A larger id fills slot i when canSee is true and slot i + 1
    /// otherwise: i = 2, id = 5, canSee false shows gameBtn[3] named "5" with gameSprite[5], and
    /// clicking it calls Lobby_CheckWhichGame(5).
    /// </summary>
    public void SetLotteryGameBtn(int i, int id, bool canSee)
    {
        if(id <= 2)
        {
            gameBtn[1].gameObject.SetActive(true);
            gameBtn[1].transform.name = UIGame40Root.GetInstance().speace4D.ToString();
            gameBtn[1].GetComponent<Image>().sprite = gameSprite[1];
        }
        else
        {
            if (canSee)
            {
                gameBtn[i].gameObject.SetActive(true);
                gameBtn[i].transform.name = id.ToString();
                gameBtn[i].GetComponent<Image>().sprite = gameSprite[id];
            }
            else
            {
                gameBtn[i + 1].gameObject.SetActive(true);
                gameBtn[i + 1].transform.name = id.ToString();
                gameBtn[i + 1].GetComponent<Image>().sprite = gameSprite[id];
            }
        }
    }

    private void BackToFirstSelectGame()
    {
        // Passes a fixed id of 14 down the same path that the numbered buttons use for their
        // parsed names.
        Lobby_CheckWhichGame(14);
    }

}
