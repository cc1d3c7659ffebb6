/*
 * Runs a lottery betting panel made of up to objItem.Length bet rows, each driven by a Game2Item
 * component. Room settings arrive through InitGameDate: bet limits, multiple, discount, odds,
 * blocked numbers and special odds. The shared input callbacks (SelectItem, BetMask,
 * CheangeDetailsColorNum/Bet, ResetInput, HideMask) always act on the row at index ItemId, so
 * SelectItem must run before input is meant for another row. Stake changes update the summary
 * texts under objAllMoney. SendMsgBuyOld checks every row, fills bets, and after a confirm dialog
 * SendMessage posts them as JSON. A dropdown picks how many rows are visible.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;
using ClientProto;
public class Game2Special : GameIDManager
{
    [SerializeField]
    GameObject[] objItem;
    [SerializeField]
    Button mask;
    [SerializeField]
    Text txtMultiple;
    [SerializeField]
    Transform objAllMoney;
    [SerializeField]
    Dropdown changeEntry;
    /// <summary>
    /// Inclusive per-row stake limits copied from the room in InitGameDate; both start at 0.
    /// </summary>
    int minCoin = 0;
    int maxCoin = 0;
    /// <summary>
    /// Starts at 10, which equals (0 + 1) * 10 for dropdown index 0, so Update changes nothing on
    /// the first frame when the dropdown is at index 0.
    /// </summary>
    int currentNum = 10;
    /// <summary>
    /// 押注不合规的item
    /// </summary>
    List<int> illegalItem = new List<int>();

    //当前item的 位置选择
    int ItemId = 0;

    /// <summary>
    /// 0-4 对应的 球列表
    /// </summary>
    List<LotteryProto.oneBet> bets = new List<LotteryProto.oneBet>();

    /// <summary>
    /// 保存当前item 已经选择的线路
    /// </summary>
    Dictionary<int, int[]> curBetList = new Dictionary<int, int[]>();

    /// <summary>
    /// Replaced whole by InitGameDate; BetMask and IntiGame2Data read its odds, blockNum and
    /// specailOdds arrays.
    /// </summary>
    LotteryProto.oneRoom curRoomList = new LotteryProto.oneRoom();

    /// <summary>
    /// 取消监听
    /// </summary>
    void OnDisable()
    {
        // Pairs with the AddListener in OnEnable, so a mask click commits the current row only
        // while this panel is enabled.
        mask.onClick.RemoveListener(ResetInput);
    }
    /// <summary>
    /// 发送消息
    /// </summary>
    void SendMessage()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        // Serializes the bets list as built by the last SendMsgBuyOld; this method is only called
        // from that method's OK callback.
        string json = JsonUtility.ToJson(new LotteryProto.CS_SUBS_SEND_BET
        {
            betLists = bets.ToArray()
        });
        PageManager.bax(PageManager.sm, false);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "40", 1, json);
    }
    void InitGame()
    {
        for (int i = 0; i < objItem.Length; i++)
        {
            // Each row is given its own index at start-up.
            objItem[i].GetComponent<Game2Item>().InitItem(i);
        }
        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
    }
    // Use this for initialization
    void Start()
    {
        InitGame();

    }
    void OnEnable()
    {
        mask.onClick.AddListener(ResetInput);
    }

    void Update()
    {
        // The dropdown index maps to a row count in steps of ten, e.g. index 2 gives 30; all rows
        // are hidden first, then the first currentNum rows are shown again.
        if (currentNum != (changeEntry.value + 1) * 10)
        {
            currentNum = (changeEntry.value + 1) * 10;
            for (int j = 0; j < objItem.Length; j++)
            {
                objItem[j].SetActive(false);
            }
            for (int j = 0; j < currentNum; j++)
            {
                objItem[j].SetActive(true);
            }
            // Changing the row count wipes every row, so hidden rows never carry stale bets into
            // SendMsgBuyOld.
            BackOld();
        }
    }

    /// <summary>
    /// 需要计算 item不合规 错误 之类的问题
    /// 下注合规化检查
    /// </summary>
    public override void SendMsgBuyOld()
    {
        // Rebuilt from scratch on every submit, so an aborted attempt leaves no partial list
        // behind for SendMessage.
        bets.Clear();
        for (int i = 0; i < objItem.Length; i++)
        {



            // The first blocked row stops the whole submission with a message, and rows after it
            // are not checked.
            if (objItem[i].GetComponent<Game2Item>().GetBlockState())
            {

                string txt = objItem[i].GetComponent<Game2Item>().SaveBets() + " is block";
                UIGame40Root.GetInstance().hko(txt);
                return;
            }
            else
            {
                if (objItem[i].GetComponent<Game2Item>().GetBetJetton() <= 0)
                {
                    // A row with no stake is skipped only when its type is at or below the
                    // cut-off: 0 when speace4D is 1, otherwise 20. For example, with speace4D 0, a
                    // zero-stake row of type 21 is not skipped and goes on to the range check.
                    if (objItem[i].GetComponent<Game2Item>().GetNumType() <= (UIGame40Root.GetInstance().speace4D == 1? 0:20))
                    {
                        continue;
                    }

                }

                // Reached by rows that have a stake or were not skipped above; a type of 0 or less
                // rejects the submission.
                if (objItem[i].GetComponent<Game2Item>().GetNumType() <= 0)
                {

                    string txt = "Line " + (i + 1) + " has the wrong type";
                    UIGame40Root.GetInstance().hko(txt);
                    return;
                }


                Debug.Log("当前为第 ：" + (i + 1) + "行  钱数为" + objItem[i].GetComponent<Game2Item>().GetBetJetton());
                // Both bounds are inclusive and come from the room in InitGameDate; before a room
                // arrives both are 0, so only a zero stake would pass.
                if (objItem[i].GetComponent<Game2Item>().GetBetJetton() >= minCoin && objItem[i].GetComponent<Game2Item>().GetBetJetton() <= maxCoin)
                {

                    // Only rows that pass every check add their SendToServer result, in row order.
                    bets.Add(objItem[i].GetComponent<Game2Item>().SendToServer());



                }
                else
                {

                    string txt = "The bet Number must be >= " + minCoin + " and <= " + maxCoin + " in row" + (i + 1);
                    UIGame40Root.GetInstance().hko(txt);
                    return;
                }
            }
        }

        // One message box is fetched and used by both outcomes below.
        GameObject messageBox = PageManager.bax(PageManager.zt(), false);
        // An empty list means every row was skipped as having no stake.
        if (bets.Count != 0)
        {
            Debug.Log("没有不合法的 押注");
            if (messageBox != null)
            {
                UIMessageBoxPage a = messageBox.GetComponent<UIMessageBoxPage>();
                if (a != null)
                {

                    a.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, "Confirm", UIGame40Root.GetInstance().sendText, (evt) =>
                    {
                        // The box is closed before the result is checked, so Cancel also closes it
                        // and sends nothing.
                        PageManager.bas(PageManager.zt());

                        if (evt == MessageBoxResult.OK)
                        {
                            {
                                Debug.Log("向服务器发送 赌注信息");
                                SendMessage();
                            }
                        }
                    });
                }
            }
        }
        else
        {
            // Builds a debug string of 1-based indexes of flagged rows that still have a stake,
            // joined with no separator after a leading comma; it is only logged.
            string txt = ",";
            for (int i = 0; i < illegalItem.Count; i++)
            {
                if (objItem[illegalItem[i]].GetComponent<Game2Item>().GetBetJetton() > 0)
                {
                    txt += (illegalItem[i] + 1);
                }
            }
            if (messageBox != null)
            {
                UIMessageBoxPage a = messageBox.GetComponent<UIMessageBoxPage>();
                if (a != null)
                {

                    a.ShowMessage(MessageBoxType.enMessageBoxType_OK, "Title", "Please check again the detail ", (evt) =>
                    {
                        if (evt == MessageBoxResult.OK)
                        {
                            PageManager.bas(PageManager.zt());
                        }
                    });
                }
            }
            Debug.Log("不合法的押注为：" + txt);
        }




    }



    public override void BackOld()
    {
        for (int i = 0; i < objItem.Length; i++)
        {
            // Every row is reset, hidden ones included, and the summary goes back to "-".
            objItem[i].GetComponent<Game2Item>().ResetItem();
        }
        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
    }

    /// <summary>
    /// 计算总金额
    /// </summary>
    void OnChangeTotal()
    {
        // Sums are long, so adding many int stakes across rows stays within range.
        long num = 0;
        long dis = 0;
        long subtotal = 0;
        for (int i = 0; i < objItem.Length; i++)
        {
            // A row counts only when both stake and type are positive; e.g. rows staking 100 and
            // 50 with valid types give a total of 150.
            if (objItem[i].GetComponent<Game2Item>().GetBetJetton() > 0 && objItem[i].GetComponent<Game2Item>().GetNumType() > 0)
            {
                num += objItem[i].GetComponent<Game2Item>().GetBetJetton();
                dis += objItem[i].GetComponent<Game2Item>().GetDiscountJetton();
                subtotal += objItem[i].GetComponent<Game2Item>().GetActualJetton();
            }
        }
        // With no counted stake, all three fields show "-" and the discount and subtotal sums are
        // not shown.
        if (num > 0)
        {
            objAllMoney.Find("TextNum").GetComponent<Text>().text = CoinFormat.Grouped(num);
        }
        else
        {
            objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
            objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
            objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
            return;
        }
        objAllMoney.Find("TextDis").GetComponent<Text>().text = CoinFormat.Grouped(dis);
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = CoinFormat.Grouped(subtotal);
    }

    /// <summary>
    /// Finds the first specailOdds entry with this bet type, then the detail whose specalNum equals
    /// str, and shows its odds at the given slot on the current row; if that entry has no matching
    /// detail, the search stops without checking later entries.
    /// </summary>
    void IntiGame2Data(int typeid, string str, int place)
    {
        for (int i = 0; i < curRoomList.specailOdds.Length; i++)
        {
            if (curRoomList.specailOdds[i].betType == typeid)
            {
                for (int j = 0; j < curRoomList.specailOdds[i].detail.Length; j++)
                {
                    if (curRoomList.specailOdds[i].detail[j].specalNum == str)
                    {
                        objItem[ItemId].GetComponent<Game2Item>().ShowTextNum(curRoomList.specailOdds[i].detail[j].odds, place);
                        return;
                    }
                }
                break;
            }
        }
    }

    public override void ResetInput()
    {
        Debug.Log("退出按钮状态");
        UIGame40Root.GetInstance().hjp();
        // Commits the current row after the shared input state is cleared.
        objItem[ItemId].GetComponent<Game2Item>().OnRecord();
    }

    public override void InitGameDate(LotteryProto.oneRoom room)
    {
        curRoomList = room;
        txtMultiple.text = "(x" + room.multiple.ToString() + ")";
        minCoin = room.minBet;
        maxCoin = room.maxBet;
        // Every row, hidden or not, gets the room multiple and discount, so rows shown later by
        // the dropdown already have them.
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game2Item>().ShowMultiple(room.multiple);
            objItem[i].GetComponent<Game2Item>().CacheDiscount(curRoomList.disc);
        }
    }

    public override void SetCowboyBeginDataInit(int type)
    {
        // curRoomType is a base-class field; only the type is stored here.
        curRoomType = type;
    }

    public override void CheangeDetailsColorNum(int num)
    {
        objItem[ItemId].GetComponent<Game2Item>().ChangeNum(num);
    }

    public override void CheangeDetailsColorBet(int coin)
    {
        objItem[ItemId].GetComponent<Game2Item>().ChangeBet(coin);
        // Totals are recomputed after each stake change so the summary follows the current row.
        OnChangeTotal();
    }

    public override void HideMask()
    {
        objItem[ItemId].GetComponent<Game2Item>().pennyKong();
    }
    public override void SelectItem(int id)
    {
        // Switching rows first commits the row being left; clicking the same row again only logs.
        if (ItemId != id)
        {
            objItem[ItemId].GetComponent<Game2Item>().OnRecord();
            ItemId = id;
        }
        Debug.Log("当前点击的item为" + id);
    }
    public override void BetMask(int typeId)
    {
        // The current row's type and number string are read after StopLuckyNum; type 0 marks the
        // row and returns before odds, totals and block checks.
        objItem[ItemId].GetComponent<Game2Item>().StopLuckyNum(typeId);
        int typeID = objItem[ItemId].GetComponent<Game2Item>().GetNumType();
        string str = objItem[ItemId].GetComponent<Game2Item>().SaveBets();
        Debug.Log("当前类型为：" + typeID);
        if (typeID == 0)
        {
            objItem[ItemId].GetComponent<Game2Item>().TextHT();
            return;
        }
        // Only the first odds entry with a matching bet type is applied.
        for (int i = 0; i < curRoomList.odds.Length; i++)
        {
            if (typeID == curRoomList.odds[i].betType)
            {
                Debug.Log("写入ODDS");
                objItem[ItemId].GetComponent<Game2Item>().ShowOdds(curRoomList.odds[i]);
                break;
            }
        }

        // Totals are recomputed before the block check, so a row that is then blocked still counts
        // in them.
        OnChangeTotal();
        // Every blockNum entry with this type is scanned; a matching number blocks the row and
        // skips the special odds below.
        for (int i = 0; i < curRoomList.blockNum.Length; i++)
        {
            if (curRoomList.blockNum[i].betType == typeID)
            {
                for (int j = 0; j < curRoomList.blockNum[i].detail.Length; j++)
                {
                    if (curRoomList.blockNum[i].detail[j].specalNum == str)
                    {
                        objItem[ItemId].GetComponent<Game2Item>().OnBlockT();
                        return;
                    }
                }
            }
        }

        // Slot 1 always takes the row's own type; types 21 and 22 also fill slots 2 and 3 from the
        // pairs 28/29 and 26/27.
        IntiGame2Data(typeID, str, 1);
        if (typeID == 21)
        {
            IntiGame2Data(28, str, 2);
            IntiGame2Data(29, str, 3);
        }
        else if (typeID == 22)
        {
            IntiGame2Data(26, str, 2);
            IntiGame2Data(27, str, 3);
        }
    }

    public override void ChangeOportunity(bool isLegal)
    {
        // Each row index is kept at most once: added when it turns illegal and removed when it
        // becomes legal again.
        if (illegalItem.Contains(ItemId))
        {
            if (isLegal)
            {
                illegalItem.Remove(ItemId);
            }
        }
        else
        {
            if (!isLegal)
            {
                illegalItem.Add(ItemId);
            }
        }


    }
}
