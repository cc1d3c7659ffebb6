/*
 * Drives a betting panel made of rows, one for each GameObject in objItem, each carrying a
 * Game11Item; ItemId marks the row that stake input acts on. InitGameDate or OnRoomSelect loads a
 * room: each resets the rows and the totals, keeps the room for its odds and discount, stores its
 * min and max bet, and passes its multiple and odds to every row. A stake goes to the selected
 * row, and myBetInfo then rebuilds the three totals from all rows. SendMsgBuyOld or OnInitItemList
 * checks every row, fills bets and opens a confirm box. Only that box's OK button leads to
 * SendMsgToServer, which sends bets as JSON, so validation has to run before any send.
 */
using DG.Tweening;
using LotteryProto;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using ClientProto;

/// <summary>
/// Derives from GameIDManager; the overrides with empty bodies do nothing on this screen.
/// </summary>
public class Game11Dasar : GameIDManager
{
    #region MyRegion
#pragma warning disable 0169, 0649
    [SerializeField]
    private Button Conbet;
    [SerializeField]
    private Button maskObj;
    /// <summary>
    /// Row objects, each expected to carry a Game11Item; array index i appears as row i+1 in error
    /// messages, and every loop fetches the component again with GetComponent.
    /// </summary>
    [SerializeField]
    private GameObject[] objItem;
    [SerializeField]
    private Text txtMultiple;
    [SerializeField]
    private Text txtMultiple1;

    /// <summary>
    /// Parent of the totals texts, looked up by the child names TextNum, TextDis and TextSubtotal
    /// on each use; Transform.Find returns null for a missing name, so renaming a child makes these
    /// lookups throw.
    /// </summary>
    [SerializeField]
    private Transform objAllMoney;
#pragma warning restore 0169, 0649
    #endregion

    /// <summary>
    /// Both limits stay 0 until a room is loaded, so before that any row with a stake above 0 fails
    /// the range check.
    /// </summary>
    private int minCoin;
    private int maxCoin;
    /// <summary>
    /// Index of the row that stakes and RemoveBet act on; starts at 0 and is set without a bounds
    /// check, so an index outside objItem throws at the next objItem[ItemId] access.
    /// </summary>
    private int ItemId;
    /// <summary>
    /// Room from the last InitGameDate or OnRoomSelect; setingCount and refreshItemCount search its
    /// odds, and the stake handlers read its disc.
    /// </summary>
    private LotteryProto.oneRoom curRoomList = new LotteryProto.oneRoom();
    /// <summary>
    /// Bets that passed validation, cleared and refilled in row order by SendMsgBuyOld and
    /// OnInitItemList, then serialized by the send methods.
    /// </summary>
    private List<LotteryProto.oneBet> bets = new List<LotteryProto.oneBet>();

    public override void ChangeOportunity(bool animation)
    {
    }

    public override void HideMask()
    {
    }

    public override void CheangeDetailsColorNum(int count)
    {
    }

    /// <summary>
    /// Calls hjp on UIGame40Root, then clears the stake of the selected row only; the other rows
    /// keep theirs.
    /// </summary>
    public override void ResetInput()
    {
        UIGame40Root.GetInstance().hjp();
        objItem[ItemId].GetComponent<Game11Item>().RemoveBet();

    }

    /// <summary>
    /// RePutButton runs on every row, and the totals show "-", the same text myBetInfo shows when
    /// no row counts.
    /// </summary>
    public override void BackOld()
    {

        //删除默认 押注为0

        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game11Item>().RePutButton();
        }
        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";

    }

    private void addOnClick()
    {
        maskObj.onClick.AddListener(OnCloseWindow);
    }

    public void OnTimeRemind(bool isRemind)
    {
    }

    /// <summary>
    /// Callback for the no-bets box: only the OK result runs PageManager.bas on PageManager.zt();
    /// any other result does nothing.
    /// </summary>
    static private void gotomain(MessageBoxResult button)
    {
        if (button == MessageBoxResult.OK)
        {
            PageManager.bas(PageManager.zt());
        }
    }

    /// <summary>
    /// Listener for maskObj, added in OnEnable; performs the same two steps as ResetInput.
    /// </summary>
    public void OnCloseWindow()
    {
        UIGame40Root.GetInstance().hjp();
        objItem[ItemId].GetComponent<Game11Item>().RemoveBet();


    }

    /// <summary>
    /// Stores the room type in the inherited curRoomType field.
    /// </summary>
    public override void SetCowboyBeginDataInit(int roomType)
    {
        curRoomType = roomType;
    }

    #region 向服务器发送 押注信息
    /// <summary>
    /// Plays the click sound, wraps bets in CS_SUBS_SEND_BET and serializes it with JsonUtility,
    /// calls PageManager.bax on PageManager.sm, then passes the JSON to PageManager.bbb with
    /// CMD_GAME_MESSAGE, "40" and 1. It sends whatever bets holds, so it is reached through
    /// changeDate only after a validation pass has filled the list.
    /// </summary>
    void SendMsgToServer()
    {




        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));

        //变换一下结构
        string Key = JsonUtility.ToJson(new CS_SUBS_SEND_BET { betLists = bets.ToArray() });

        PageManager.bax(PageManager.sm, false);

        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "40", 1, Key);

    }
    #endregion

    /// <summary>
    /// Same resets as BackOld.
    /// </summary>
    public void OnDecreasePage()
    {
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game11Item>().RePutButton();
        }
        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";

    }

    /// <summary>
    /// Choosing a different row clears the stake on the row being left before ItemId moves, while
    /// choosing the same row keeps its stake. Example: with ItemId 0, SelectItem(3) runs RemoveBet
    /// on row 0, then ItemId becomes 3.
    /// </summary>
    public override void SelectItem(int index)
    {
        if (ItemId != index)
        {
            objItem[ItemId].GetComponent<Game11Item>().RemoveBet();
            ItemId = index;

        }

        Debug.Log("当前点击的item为" + index);
    }

    /// <summary>
    /// A row counts toward the totals only if both its stake and its bet type are above 0. Example:
    /// stakes of 100 (type 2), 200 (type 1) and 50 (type 0) give TextNum 300, with discounts and
    /// after-discount values summed from the first two rows only. When no row counts, all three
    /// texts become "-" and the method returns before writing the discount and subtotal.
    /// </summary>
    void myBetInfo()
    {
        int Num = 0;
        long sumOfMoney = 0;
        long DisMoney = 0;
        for (int i = 0; i < objItem.Length; i++)
        {
            if (objItem[i].GetComponent<Game11Item>().GetBetNumber() > 0 && objItem[i].GetComponent<Game11Item>().GetBetType() > 0)
            {
                Num = Num + objItem[i].GetComponent<Game11Item>().GetBetNumber();
                DisMoney = DisMoney + objItem[i].GetComponent<Game11Item>().GetSubtractAll();
                sumOfMoney = sumOfMoney + objItem[i].GetComponent<Game11Item>().GetAfterDiscount();
            }
        }
        if (Num > 0)
        {
            //输入的押注数
            objAllMoney.Find("TextNum").GetComponent<Text>().text = CoinFormat.Grouped(Num);
            
        }
        else
        {
            objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
            objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
            objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
            return;
        }
        //总 折扣数
        objAllMoney.Find("TextDis").GetComponent<Text>().text = CoinFormat.Grouped(DisMoney);
        //总 赔率金额
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = CoinFormat.Grouped(sumOfMoney);
    }

    /// <summary>
    /// Checks rows in order, skipping a row only when both its stake and its type are 0 or less;
    /// any other row needs a type above 0 and a stake within minCoin..maxCoin inclusive. The first
    /// failing row reports through UIGame40Root hko and returns with no dialog, leaving bets with
    /// only the earlier rows. Example: with minCoin 10 and maxCoin 1000, row 2 with type 3 and
    /// stake 5 gives the range message for row 2.
    /// </summary>
    public override void SendMsgBuyOld()
    {

        bets.Clear();
        for (int i = 0; i < objItem.Length; i++)
        {
            if (objItem[i].GetComponent<Game11Item>().GetBetNumber() > 0 || objItem[i].GetComponent<Game11Item>().GetBetType() > 0)
            {

                // A stake without a type is rejected here, before the range check.
                if (objItem[i].GetComponent<Game11Item>().GetBetType() <= 0)
                {
                    string strE = "Line " + (i + 1) + " has the wrong type";
                    UIGame40Root.GetInstance().hko(strE);
                    return;
                }
                Debug.Log("当前为第 ：" + (i + 1) + "行  钱数为" + objItem[i].GetComponent<Game11Item>().GetBetNumber());

                if (objItem[i].GetComponent<Game11Item>().GetBetNumber() >= minCoin && objItem[i].GetComponent<Game11Item>().GetBetNumber() <= maxCoin)
                {
                    bets.Add(objItem[i].GetComponent<Game11Item>().GetLosBet());
                }
                else
                {
                    string strE = "The bet Number must be >= " + minCoin + " and <= " + maxCoin + "in row" + (i + 1);
                    UIGame40Root.GetInstance().hko(strE);
                    return;
                }
            }
        }


        //这里弹出对话框	
        GameObject pBox = PageManager.bax(PageManager.zt(), false);
        // A non-empty bets list opens an OK/Cancel confirm showing sendText and routed to
        // changeDate; an empty one, meaning every row was blank, opens an OK box routed to
        // gotomain.
        if (bets.Count != 0)
        {
            Debug.Log("没有不合法的 押注");
            // If PageManager.bax returns null or the object lacks UIMessageBoxPage, no box appears
            // and nothing is sent.
            if (pBox != null)
            {
                UIMessageBoxPage pboxPage = pBox.GetComponent<UIMessageBoxPage>();
                if (pboxPage != null)
                {
                    pboxPage.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, "Confirm", UIGame40Root.GetInstance().sendText, new OnSelected(changeDate));
                }
            }
        }
        else
        {
            string errorString = ",";
            if (pBox != null)
            {
                UIMessageBoxPage pboxPage = pBox.GetComponent<UIMessageBoxPage>();
                if (pboxPage != null)
                {
                    pboxPage.ShowMessage(MessageBoxType.enMessageBoxType_OK, "Title", "Please check again the detail ", gotomain);
                }
            }

            Debug.Log("不合法的押注为：" + errorString);
        }
       






    }

    public void OnIncreasePage(int page)
    {
        
    }

    /// <summary>
    /// Paired with OnDisable, so each enable adds the mask listener and each disable removes it,
    /// keeping the registrations balanced across cycles.
    /// </summary>
    private void OnEnable()
    {
        maskObj.onClick.AddListener(OnCloseWindow);
    }

    /// <summary>
    /// Runs the same validation and dialog steps as SendMsgBuyOld; a change to the rules has to be
    /// made in both.
    /// </summary>
    public void OnInitItemList()
    {

        //检查 11球九项里面是否有非法押注
        bets.Clear();
        for (int i = 0; i < objItem.Length; i++)
        {
            if (objItem[i].GetComponent<Game11Item>().GetBetNumber() > 0 || objItem[i].GetComponent<Game11Item>().GetBetType() > 0)
            {

                if (objItem[i].GetComponent<Game11Item>().GetBetType() <= 0)
                {
                    string strE = "Line " + (i + 1) + " has the wrong type";
                    UIGame40Root.GetInstance().hko(strE);
                    return;
                }
                Debug.Log("当前为第 ：" + (i + 1) + "行  钱数为" + objItem[i].GetComponent<Game11Item>().GetBetNumber());

                if (objItem[i].GetComponent<Game11Item>().GetBetNumber() >= minCoin && objItem[i].GetComponent<Game11Item>().GetBetNumber() <= maxCoin)
                {
                    bets.Add(objItem[i].GetComponent<Game11Item>().GetLosBet());
                }
                else
                {
                    string strE = "The bet Number must be >= " + minCoin + " and <= " + maxCoin + "in row" + (i + 1);
                    UIGame40Root.GetInstance().hko(strE);
                    return;
                }
            }
        }


        //这里弹出对话框	
        GameObject pBox = PageManager.bax(PageManager.zt(), false);
        if (bets.Count != 0)
        {
            Debug.Log("没有不合法的 押注");
            if (pBox != null)
            {
                UIMessageBoxPage pboxPage = pBox.GetComponent<UIMessageBoxPage>();
                if (pboxPage != null)
                {
                    pboxPage.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, "Confirm", UIGame40Root.GetInstance().sendText, new OnSelected(changeDate));
                }
            }
        }
        else
        {
            string errorString = ",";
            if (pBox != null)
            {
                UIMessageBoxPage pboxPage = pBox.GetComponent<UIMessageBoxPage>();
                if (pboxPage != null)
                {
                    pboxPage.ShowMessage(MessageBoxType.enMessageBoxType_OK, "Title", "Please check again the detail ", gotomain);
                }
            }

            Debug.Log("不合法的押注为：" + errorString);
        }

    }

    public override void BetMask(int moneyType)
    {
    }

    /// <summary>
    /// Same as SetCowboyBeginDataInit.
    /// </summary>
    public void OnRoomPageInit(int roomType)
    {
        curRoomType = roomType;
    }

    /// <summary>
    /// Handler that initItemList binds to each row's writeOdds event; it works on the selected row,
    /// not on the row that raised the event. Type -1 hides that row's detail. Otherwise
    /// RefreshBetDetail runs once, and only when the room's odds contain an entry with the same bet
    /// type; with no match the detail stays as it was. The totals are refreshed on every path.
    /// </summary>
    void setingCount()
    {
        
        if (objItem[ItemId].GetComponent<Game11Item>().GetBetType() == -1)
        {
            objItem[ItemId].GetComponent<Game11Item>().HideDetail();
            myBetInfo();
            return;
        }

        for (int i=0;i< curRoomList.odds.Length; i++)
        {
            if (curRoomList.odds[i].betType == objItem[ItemId].GetComponent<Game11Item>().GetBetType())
            {
               
                objItem[ItemId].GetComponent<Game11Item>().RefreshBetDetail();
                break;
            }
        }
        myBetInfo();
    }

    private void OnDisable()
    {
        maskObj.onClick.RemoveListener(OnCloseWindow);
    }
    /// <summary>
    /// Same steps as SendMsgToServer.
    /// </summary>
    void SendbetInfo()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));

        //变换一下结构
        string Key = JsonUtility.ToJson(new CS_SUBS_SEND_BET { betLists = bets.ToArray() });

        PageManager.bax(PageManager.sm, false);

        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "40", 1, Key);

    }

    /// <summary>
    /// Same totals computation as myBetInfo.
    /// </summary>
    void myMoneyView()
    {
        int Num = 0;
        long sumOfMoney = 0;
        long DisMoney = 0;
        for (int i = 0; i < objItem.Length; i++)
        {
            if (objItem[i].GetComponent<Game11Item>().GetBetNumber() > 0 && objItem[i].GetComponent<Game11Item>().GetBetType() > 0)
            {
                Num = Num + objItem[i].GetComponent<Game11Item>().GetBetNumber();
                DisMoney = DisMoney + objItem[i].GetComponent<Game11Item>().GetSubtractAll();
                sumOfMoney = sumOfMoney + objItem[i].GetComponent<Game11Item>().GetAfterDiscount();
            }
        }
        if (Num > 0)
        {
            //输入的押注数
            objAllMoney.Find("TextNum").GetComponent<Text>().text = CoinFormat.Grouped(Num);
            
        }
        else
        {
            objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
            objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
            objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
            return;
        }
        //总 折扣数
        objAllMoney.Find("TextDis").GetComponent<Text>().text = CoinFormat.Grouped(DisMoney);
        //总 赔率金额
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = CoinFormat.Grouped(sumOfMoney);
    }
    public void OnNumberClick(int index)
    {
        // Same selection switch as SelectItem.
        if (ItemId != index)
        {
            objItem[ItemId].GetComponent<Game11Item>().RemoveBet();
            ItemId = index;
           
        }

        Debug.Log("当前点击的item为" + index);

    }

    void removeAllOnClick()
    {
        
    }

    /// <summary>
    /// Removes the mask listener, as OnDisable does.
    /// </summary>
    private void removeOnClick()
    {
        maskObj.onClick.RemoveListener(OnCloseWindow);
    }

    /// <summary>
    /// initItemList runs first and blanks the totals; the rows then receive the room's multiple and
    /// odds. Example: a multiple of 2 shows "(x2)" in both multiple texts.
    /// </summary>
    public override void InitGameDate(LotteryProto.oneRoom room)
    {
        initItemList();
        curRoomList = room;
        txtMultiple.text = "(x" + room.multiple.ToString()+")";
        txtMultiple1.text = "(x" + room.multiple.ToString() + ")";
        // The room's bet limits for the inclusive range check in SendMsgBuyOld and
        // OnInitItemList.
        minCoin = room.minBet;
        maxCoin = room.maxBet;
        for (int i=0;i< objItem.Length;i++)
        {
            objItem[i].GetComponent<Game11Item>().WriteMultiple(room.multiple);
            objItem[i].GetComponent<Game11Item>().WriteOdds(curRoomList.odds);
        }

       
        


    }

    public void OnResetView()
    {
    }

    /// <summary>
    /// Changes only the row at ItemId; other rows keep their stakes, but myBetInfo still sums every
    /// row.
    /// </summary>
    public override void CheangeDetailsColorBet(int money)
    {
        objItem[ItemId].GetComponent<Game11Item>().WriteDisNum(curRoomList.disc);
        objItem[ItemId].GetComponent<Game11Item>().SetBetData(money);
        myBetInfo();
    }

    /// <summary>
    /// Same steps as InitGameDate.
    /// </summary>
    public void OnRoomSelect(LotteryProto.oneRoom room)
    {
        initItemList();
        curRoomList = room;
        txtMultiple.text = "(x" + room.multiple.ToString() + ")";
        txtMultiple1.text = "(x" + room.multiple.ToString() + ")";
        minCoin = room.minBet;
        maxCoin = room.maxBet;
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game11Item>().WriteMultiple(room.multiple);
            objItem[i].GetComponent<Game11Item>().WriteOdds(curRoomList.odds);
        }
    }

    /// <summary>
    /// Same body as initItemList.
    /// </summary>
    void resetItemList()
    {
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game11Item>().InitItemNo(i);
            objItem[i].GetComponent<Game11Item>().writeOdds += new Game11Item.WriteOddsHandler(setingCount);
        }
        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
    }

    public void OnClosePanel(int panelId)
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Callback for the confirm box: PageManager.bas on PageManager.zt() runs for any button, and
    /// only OK goes on to SendMsgToServer with the bets just validated.
    /// </summary>
    void changeDate(MessageBoxResult button)
    {
        PageManager.bas(PageManager.zt());
        if(button== MessageBoxResult.OK)
        {
            Debug.Log("向服务器发送 赌注信息");
           
            SendMsgToServer();
        }
    }

    /// <summary>
    /// Same logic as setingCount, applied to the selected row.
    /// </summary>
    void refreshItemCount()
    {
        if (objItem[ItemId].GetComponent<Game11Item>().GetBetType() == -1)
        {
            objItem[ItemId].GetComponent<Game11Item>().HideDetail();
            myBetInfo();
            return;
        }

        for (int i = 0; i < curRoomList.odds.Length; i++)
        {
            if (curRoomList.odds[i].betType == objItem[ItemId].GetComponent<Game11Item>().GetBetType())
            {
                objItem[ItemId].GetComponent<Game11Item>().RefreshBetDetail();
                break;
            }
        }
        myBetInfo();
    }

    public void OnInputMoney(int money)
    {
        // Same order as CheangeDetailsColorBet: discount first, then stake, then totals.
        objItem[ItemId].GetComponent<Game11Item>().WriteDisNum(curRoomList.disc);
        objItem[ItemId].GetComponent<Game11Item>().SetBetData(money);
        myBetInfo();
    }

    /// <summary>
    /// Gives each row its index through InitItemNo, binds setingCount to its writeOdds event, and
    /// blanks the three totals; it runs at the start of every room load.
    /// </summary>
    void initItemList()
    {
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game11Item>().InitItemNo(i);
            objItem[i].GetComponent<Game11Item>().writeOdds += new Game11Item.WriteOddsHandler(setingCount);
        }
        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
    }

    void initData()
    {
    }

    void Start()
    {
       
    }
    /// <summary>
    /// Same behaviour as changeDate.
    /// </summary>
    private void changeDate003(MessageBoxResult button)
    {
        PageManager.bas(PageManager.zt());
        if (button == MessageBoxResult.OK)
        {
            Debug.Log("向服务器发送 赌注信息");

            SendMsgToServer();
        }
    }

    /// <summary>
    /// Same behaviour as gotomain.
    /// </summary>
    private static void gotomain002(MessageBoxResult button)
    {
        if (button == MessageBoxResult.OK)
        {
            PageManager.bas(PageManager.zt());
        }
    }
}
