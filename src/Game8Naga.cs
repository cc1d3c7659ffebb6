/*
 * Drives a list of Game8Item betting rows: one row at a time is selected through ItemId, and
 * number, amount and result input is routed to that row. Room data from InitGameDate or
 * OnRefreshBill sets the multiple, the inclusive min/max bet, the discount and the odds the rows
 * work with. TotalBet sums the qualifying rows into the objAllMoney panel after amount and number
 * changes. SendMsgBuyOld and OnBetAll check every row, collect valid ones into bets and open a
 * confirm box; only pressing OK there reaches SendBetCmd, which serializes bets to JSON.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ClientProto;

public class Game8Naga : GameIDManager
{
    private List<int> illegalItem = new List<int>();
    private Dictionary<int, int[]> curBetList = new Dictionary<int, int[]>();

    /// <summary>
    /// Holds the room data from the latest InitGameDate or OnRefreshBill; its odds and specailOdds
    /// lists are scanned every time the selected row's number changes.
    /// </summary>
    private LotteryProto.oneRoom curRoomList = new LotteryProto.oneRoom();
    /// <summary>
    /// Filled only by a validation pass, which clears it first, and read by SendBetCmd; after a
    /// pass that stops on a bad row it keeps the rows accepted before that row, but no confirm box
    /// is shown.
    /// </summary>
    private List<LotteryProto.oneBet> bets = new List<LotteryProto.oneBet>();


    /// <summary>
    /// Each entry must carry a Game8Item, and its index is the row number, shown to the player as
    /// index + 1; the validation loops read indices 0 to 9, so the array needs at least ten
    /// entries.
    /// </summary>
    [SerializeField] private GameObject[] objItem;
    [SerializeField] private Button mask;
    [SerializeField] private GameObject conbet;
    [SerializeField] private GameObject contentAll;
    [SerializeField] private Text txtMultiple;
    /// <summary>
    /// Its children TextNum, TextDis and TextSubtotal are looked up by name on every refresh, and
    /// "-" stands for no qualifying bet.
    /// </summary>
    [SerializeField] private Transform objAllMoney;

    /// <summary>
    /// Inclusive per-row limits copied from the room's minBet and maxBet; both stay 0 until room
    /// data arrives, so InitGameDate has to run before any validation pass.
    /// </summary>
    private int minCoin;
    private int maxCoin;

    /// <summary>
    /// Index of the selected row; it starts at 0, so the first row takes input before any row is
    /// selected.
    /// </summary>
    private int ItemId;

    /// <summary>
    /// Started by name from SelectItem; it waits 0.1 s, then tweens contentAll's anchored Y to 435
    /// over 0.2 s with DOTween.
    /// </summary>
    private IEnumerator InsSrollBar()
    {

        yield return new WaitForSeconds(0.1f);
        Debug.Log("111111111111111");
        contentAll.GetComponent<RectTransform>().DOAnchorPosY(435f, 0.2f);
    }

    private void Update()
    {
    }

    /// <summary>
    /// Only stores the index in the inherited curRoomType; OnGetCurEggSum writes the same field.
    /// </summary>
    public override void SetCowboyBeginDataInit(int indx)
    {
        curRoomType = indx;
    }

    /// <summary>
    /// A row counts only when it has both a positive amount and a positive number type; e.g. row A
    /// with 100 and type 2 plus row B with 50 and type 0 gives TextNum 100, with the discount and
    /// subtotal taken from row A alone.
    /// </summary>
    private void TotalBet()
    {
        int totalBet = 0;
        long totalDicBet = 0;
        long totalTransBet = 0;
        for (int i = 0; i < objItem.Length; i++)
        {
            if (objItem[i].GetComponent<Game8Item>().GetTotalBet() > 0 && objItem[i].GetComponent<Game8Item>().GetNumType() > 0)
            {
                totalBet += objItem[i].GetComponent<Game8Item>().GetTotalBet();
                totalDicBet += objItem[i].GetComponent<Game8Item>().GetDisPri();
                totalTransBet += objItem[i].GetComponent<Game8Item>().GetActuBet();
            }
        }
        // When nothing qualifies, all three fields show "-" and the method returns before the
        // discount and subtotal are written.
        if (totalBet > 0)
            objAllMoney.Find("TextNum").GetComponent<Text>().text = CoinFormat.Grouped(totalBet);
        else
        {
            objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
            objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
            objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
            return;
        }
        objAllMoney.Find("TextDis").GetComponent<Text>().text = CoinFormat.Grouped(totalDicBet);
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = CoinFormat.Grouped(totalTransBet);
    }

    public override void SelectItem(int num)
    {
        // Rows 6 and above scroll the list, but only when the saved "Screen" preference is 1.
        if (num >= 6)
        {
            if (PlayerPrefs.GetInt("Screen") == 1)
                StartCoroutine("InsSrollBar");
        }
        if (ItemId != num)
        {
            // IsReserveItem has to run on the old index before ItemId is reassigned; selecting the
            // row that is already selected skips this step.
            objItem[ItemId].GetComponent<Game8Item>().IsReserveItem();
            ItemId = num;
        }
        Debug.Log("当前点击的item为" + num);
    }

    public void OnSelectItem(int a)
    {
        SelectItem(a);
    }

    public void OnGetCurEggSum(int a)
    {
        curRoomType = a;
    }

    public override void ResetInput()
    {
        // Bound to the mask button in OnEnable, so a click on the mask ends up here.
        UIGame40Root.GetInstance().hjp();
        objItem[ItemId].GetComponent<Game8Item>().IsReserveItem();
    }

    /// <summary>
    /// Calls InitGame on every row and blanks the totals panel, the same steps as InitEgg.
    /// </summary>
    public override void BackOld()
    {
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game8Item>().InitGame();
        }
        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
    }

    private void Start()
    {
        // Gives every row its own index through BetNumberState before any input arrives.
        InitObject();
    }

    public override void CheangeDetailsColorBet(int num)
    {
        // Adds the amount to the selected row's total, then refreshes the panel;
        // OnChipMultipleClick does the same.
        objItem[ItemId].GetComponent<Game8Item>().AddTotalBet(num);
        TotalBet();
    }

    private void OnLineBetObjEvent(MessageBoxResult netMessageBoxButton)
    {
        // Runs for either button; only OK goes on to send the bets.
        PageManager.bas(PageManager.zt());
        if (netMessageBoxButton == MessageBoxResult.OK)
        {
            Debug.Log("向服务器发送 赌注信息");
            SendBetCmd();
        }
    }

    public override void BetMask(int num)
    {
        objItem[ItemId].GetComponent<Game8Item>().StopRotate(num);
    }

    private void SendBetCmd()
    {
        // The click sound plays before the bets are serialized.
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        // The rows checked in SendMsgBuyOld or OnBetAll are serialized here; clicking confirm sends
        // whatever bets held at that moment.
        string data = JsonUtility.ToJson(new LotteryProto.CS_SUBS_SEND_BET()
        {
            betLists = bets.ToArray()
        });
        PageManager.bax(PageManager.sm, false);
        // bets is not cleared after sending and keeps its rows until the next validation pass
        // clears it.
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "40", 1, data);
    }

    public void OnMultipleCoinResult(int num)
    {
        objItem[ItemId].GetComponent<Game8Item>().StopRotate(num);
    }

    private void InitObject()
    {
        for (int i = 0; i < objItem.Length; i++)
        {
            // Passes each row its array index.
            objItem[i].GetComponent<Game8Item>().BetNumberState(i);
        }
        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
    }

    public void InitEgg()
    {
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game8Item>().InitGame();
        }
        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
    }

    public override void SendMsgBuyOld()
    {
        bets.Clear();
        for (int i = 0; i < 10; i++)
        {
            // A row is checked when it has an amount or a number type; a row with neither is
            // skipped and not sent.
            if (objItem[i].GetComponent<Game8Item>().GetTotalBet() > 0 || objItem[i].GetComponent<Game8Item>().GetNumType() > 0)
            {
                // A row with an amount but no number type stops the whole pass at that row and
                // shows its message.
                if (objItem[i].GetComponent<Game8Item>().GetNumType() <= 0)
                {
                    string msg = ("Line " + (i + 1) + " has the wrong type");
                    UIGame40Root.GetInstance().hko(msg);
                    return;
                }
                Debug.Log("当前为第 ：" + (i + 1) + "行  钱数为" + objItem[i].GetComponent<Game8Item>().GetTotalBet());
                // The limits include both ends; with minBet 10 and maxBet 500, a row of 600 in row
                // 3 stops the pass with a message naming row3, and no confirm box opens.
                if (objItem[i].GetComponent<Game8Item>().GetTotalBet() >= minCoin && objItem[i].GetComponent<Game8Item>().GetTotalBet() <= maxCoin)
                {
                    bets.Add(objItem[i].GetComponent<Game8Item>().GetOneBet());
                }
                else
                {
                    string msg = ("The bet Number must be >= " + minCoin + " and <= " + maxCoin + "in row" + (i + 1));
                    UIGame40Root.GetInstance().hko(msg);
                    return;
                }
            }
        }

        Debug.Log("当前合法的项目有" + bets.Count);

        // The message box root is fetched once and used by both the confirm branch and the error
        // branch.
        GameObject msgBoxRoot = PageManager.bax(PageManager.zt(), false);
        // An empty bets list here means every row was blank, and the error box is shown in place
        // of the confirm box.
        if (bets.Count != 0)
        {
            Debug.Log("没有不合法的 押注");

            if (msgBoxRoot != null)
            {
                UIMessageBoxPage msgBoxPage = msgBoxRoot.GetComponent<UIMessageBoxPage>();
                if (msgBoxPage != null)
                    msgBoxPage.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, "Confirm",
                        UIGame40Root.GetInstance().sendText,
                        new OnSelected(OnLineBetObjEvent));

            }

        }
        else
        {
            // indxStr is only written to the log.
            string indxStr = ",";
            for (int i = 0; i < illegalItem.Count; i++)
            {
                if (objItem[illegalItem[i]].GetComponent<Game8Item>().GetTotalBet() > 0)
                    indxStr = indxStr + (illegalItem[i] + 1);
            }
            if (msgBoxRoot != null)
            {
                UIMessageBoxPage msgBoxPage = msgBoxRoot.GetComponent<UIMessageBoxPage>();
                if (msgBoxPage != null)
                    msgBoxPage.ShowMessage(MessageBoxType.enMessageBoxType_OK, "Title", "Please check again the detail",
                        new OnSelected(OnMyMessageBoxError));

            }
            Debug.Log("不合法的押注为：" + indxStr);
        }

    }

    public override void HideMask()
    {
        // Acts on the selected row only.
        objItem[ItemId].GetComponent<Game8Item>().ShowRes();
    }

    public void OnMaskObjEvent()
    {
        UIGame40Root.GetInstance().hjp();
        objItem[ItemId].GetComponent<Game8Item>().IsReserveItem();
    }

    public override void ChangeOportunity(bool val)
    {
    }

    public void OnChipMultipleClick(int a)
    {
        objItem[ItemId].GetComponent<Game8Item>().AddTotalBet(a);
        TotalBet();
    }

    public override void InitGameDate(LotteryProto.oneRoom curList)
    {
        Debug.Log("写入Game8de 数据 当前multiple: " + curList.multiple);
        curRoomList = curList;
        // A multiple of 3 shows as "(x3)".
        txtMultiple.text = "(x" + curList.multiple.ToString() + ")";
        minCoin = curList.minBet;
        maxCoin = curList.maxBet;
        // Every row gets the same multiple and discount, whichever row is selected.
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game8Item>().SetMultiple(curList.multiple);
            objItem[i].GetComponent<Game8Item>().UpdateDisNum(curRoomList.disc);
        }
    }

    private void OnDisable()
    {
        // Paired with OnEnable so a disable/enable cycle leaves one ResetInput listener on the
        // mask, not two.
        mask.onClick.RemoveListener(ResetInput);
    }

    private static void OnMyMessageBoxError(MessageBoxResult netMessageBoxButton)
    {
        if (netMessageBoxButton == MessageBoxResult.OK)
        {
            PageManager.bas(PageManager.zt());
        }
    }

    /// <summary>
    /// Does the same work as InitGameDate, for a room list that was already loaded.
    /// </summary>
    public void OnRefreshBill(LotteryProto.oneRoom oldList)
    {
        Debug.Log("写入Game8de 数据 当前multiple: " + oldList.multiple);
        curRoomList = oldList;
        txtMultiple.text = "(x" + oldList.multiple.ToString() + ")";
        minCoin = oldList.minBet;
        maxCoin = oldList.maxBet;
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game8Item>().SetMultiple(oldList.multiple);
            // curRoomList was just set to oldList, so this passes oldList.disc.
            objItem[i].GetComponent<Game8Item>().UpdateDisNum(curRoomList.disc);
        }
    }

    private void OnEnable()
    {
        mask.onClick.AddListener(ResetInput);
    }

    public void FreeEgg(bool val)
    {
    }

    public void OnBetAll()
    {
        // Clearing first means only rows accepted in this pass can be sent.
        bets.Clear();
        for (int i = 0; i < 10; i++)
        {
            // Same row rules as SendMsgBuyOld; any change to the checks there has to be made here as
            // well.
            if (objItem[i].GetComponent<Game8Item>().GetTotalBet() > 0 || objItem[i].GetComponent<Game8Item>().GetNumType() > 0)
            {
                if (objItem[i].GetComponent<Game8Item>().GetNumType() <= 0)
                {
                    string msg = ("Line " + (i + 1) + " has the wrong type");
                    UIGame40Root.GetInstance().hko(msg);
                    return;
                }
                Debug.Log("当前为第 ：" + (i + 1) + "行  钱数为" + objItem[i].GetComponent<Game8Item>().GetTotalBet());
                if (objItem[i].GetComponent<Game8Item>().GetTotalBet() >= minCoin && objItem[i].GetComponent<Game8Item>().GetTotalBet() <= maxCoin)
                {
                    bets.Add(objItem[i].GetComponent<Game8Item>().GetOneBet());
                }
                else
                {
                    string msg = ("The bet Number must be >= " + minCoin + " and <= " + maxCoin + "in row" + (i + 1));
                    UIGame40Root.GetInstance().hko(msg);
                    return;
                }
            }
        }

        Debug.Log("当前合法的项目有" + bets.Count);

        GameObject msgBoxRoot = PageManager.bax(PageManager.zt(), false);
        if (bets.Count != 0)
        {
            Debug.Log("没有不合法的 押注");

            if (msgBoxRoot != null)
            {
                UIMessageBoxPage msgBoxPage = msgBoxRoot.GetComponent<UIMessageBoxPage>();
                if (msgBoxPage != null)
                    msgBoxPage.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, "Confirm",
                        UIGame40Root.GetInstance().sendText,
                        new OnSelected(OnLineBetObjEvent));

            }

        }
        else
        {
            string indxStr = ",";
            for (int i = 0; i < illegalItem.Count; i++)
            {
                if (objItem[illegalItem[i]].GetComponent<Game8Item>().GetTotalBet() > 0)
                    indxStr = indxStr + (illegalItem[i] + 1);
            }
            if (msgBoxRoot != null)
            {
                UIMessageBoxPage msgBoxPage = msgBoxRoot.GetComponent<UIMessageBoxPage>();
                if (msgBoxPage != null)
                    msgBoxPage.ShowMessage(MessageBoxType.enMessageBoxType_OK, "Title", "Please check again the detail",
                        new OnSelected(OnMyMessageBoxError));
            }
            Debug.Log("不合法的押注为：" + indxStr);
        }
    }

    public override void CheangeDetailsColorNum(int num)
    {
        Game8Item curItem = objItem[ItemId].GetComponent<Game8Item>();
        curItem.SetNumBet(num);
        // Type and digits are read after SetNumBet, so they already include the new digit.
        int betType = curItem.GetNumType();
        int[] betNums = curItem.GetNumBet();
        string curNum = string.Empty;
        // With no valid type the row subtotal is zeroed and the method returns without refreshing
        // the totals panel or the odds.
        if (betType <= 0)
        {
            curItem.UpdateSubt(0f, 0);
            return;
        }
        // Digits equal to -1 are empty slots and are skipped; {1, -1, 7} gives "17".
        foreach (int betNum in betNums)
        {
            if (betNum != -1)
                curNum += betNum;
        }
        Debug.Log("当前的押注数字为: " + curNum);
        // The totals are refreshed before the odds are updated.
        TotalBet();
        // The general odds go to the row first, and a special odds entry whose specalNum string
        // equals curNum is applied after them for its betType, so the special value is the later
        // call.
        foreach (var odds in curRoomList.odds)
        {
            curItem.UpdateOdds(odds);
        }
        foreach (var special in curRoomList.specailOdds)
        {
            foreach (var detail in special.detail)
            {
                if (detail.specalNum == curNum)
                    curItem.UpdateOdds(special.betType, detail.odds);
            }
        }
    }

    public void OnChooseNumber(int a)
    {
        // Button handler that passes the chosen digit to the selected row.
        CheangeDetailsColorNum(a);
    }

    public void OnBackCoin()
    {
        // Same as HideMask: shows the result on the selected row.
        objItem[ItemId].GetComponent<Game8Item>().ShowRes();
    }
}
