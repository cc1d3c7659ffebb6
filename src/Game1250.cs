/*
 * Drives a betting panel of rows in objItem, each with a Game12Item component. InitGameDate loads
 * a room's multiple, odds and bet limits into the rows and hooks each row's writeOdds event back
 * to this class. SelectItem tracks the active row in ItemId, and writeOdds, CheangeDetailsColorBet
 * and ResetInput act on that row only, then spendCount re-totals the rows into the objAllMoney
 * labels. SendMsgBuyOld validates every row into bets and asks for confirmation; on OK,
 * SendMSGType sends the list as JSON.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LotteryProto;
using ClientProto;
public class Game1250 : GameIDManager
{

    [SerializeField]
    private Button Conbet;
    [SerializeField]
    private Button maskObj;
    [SerializeField]
    private GameObject[] objItem;
    [SerializeField]
    private Text txtMultiple;
    [SerializeField]
    private Transform objAllMoney;

    /// <summary>
    /// Replaced by the room passed to InitGameDate; writeOdds reads its odds and
    /// CheangeDetailsColorBet its disc.
    /// </summary>
    oneRoom curRoomList = new oneRoom();
    /// <summary>
    /// Rebuilt by each SendMsgBuyOld and read by SendMSGType when the user confirms.
    /// </summary>
    List<oneBet> bets = new List<oneBet>();
    private int minCoin = 0;
    private int maxCoin = 0;
    /// <summary>
    /// Index into objItem of the active row; it starts at 0, so row 0 counts as selected until
    /// SelectItem picks another.
    /// </summary>
    int ItemId = 0;
    private void Start()
    {
    }

    private void Update()
    {
    }


    /// <summary>
    /// 点击 其他itme
    /// </summary>
    /// <param name="a"></param>
    public override void SelectItem(int a)
    {
        //给记录的索引对应的物体清空,并且只执行一次
        if (ItemId != a)
        {
            // Calls gts on the previously active row before switching; selecting the row that is
            // already active skips this, as does a first SelectItem(0).
            objItem[ItemId].GetComponent<Game12Item>().gts();
            ItemId = a;
        }
        Debug.Log("当前点击的item为"+ a);
    }

    /// <summary>
    /// 获取房间列表信息
    /// </summary>
    /// <param name="a"></param>
    public override void InitGameDate(LotteryProto.oneRoom a)
    {

        // InitData runs first so each row has its index and the labels are reset before the room
        // values reach the rows.
        InitData();
        curRoomList = a;
        txtMultiple.text = "(x"+a.multiple.ToString()+")";
        // These become the inclusive per-row limits checked in SendMsgBuyOld.
        minCoin = a.minBet;
        maxCoin = a.maxBet;
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game12Item>().gtv(a.multiple);
            objItem[i].GetComponent<Game12Item>().gtt(curRoomList.odds);

        }
    }

    private void InitData()
    {
        for (int i = 0; i < objItem.Length; i++)
        {
            // Each row gets its position i and has writeOdds attached to its writeOdds event, so
            // rows call back here when they change.
            objItem[i].GetComponent<Game12Item>().gtn(i);
            objItem[i].GetComponent<Game12Item>().writeOdds += writeOdds;
        }
        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
    }
    /// <summary>
    /// 清场的时候刷新
    /// </summary>
    public override void BackOld()
    {
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game12Item>().gui();
        }
        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
    }

    void writeOdds()
    {
        // A type of 0 or less makes the active row call guc. Otherwise the room's odds are
        // searched for a betType equal to the row's gtw value, and gty is called once on the first
        // match. With no match nothing is called on the row, but the totals are still refreshed.
        if (objItem[ItemId].GetComponent<Game12Item>().gtw() <= 0)
        {
            objItem[ItemId].GetComponent<Game12Item>().guc();

            spendCount();
            return;
        }
        for (int i = 0; i < curRoomList.odds.Length; i++)
        {
            if (curRoomList.odds[i].betType == objItem[ItemId].GetComponent<Game12Item>().gtw())
            {
                objItem[ItemId].GetComponent<Game12Item>().gty();
                break;
            }
        }
        spendCount();
    }
    public override void HideMask()
    {
    }
    /// <summary>
    /// 点击确定后发送的消息
    /// </summary>
    public override void SendMsgBuyOld()
    {
        bets.Clear();
        for (int i = 0; i < objItem.Length; i++)
        {
            Debug.Log("当前第" + (i+1) + "行：钱数为" + objItem[i].GetComponent<Game12Item>().gue() + " 类型为："+objItem[i].GetComponent<Game12Item>().gtw());
            // Rows with neither an amount nor a type are skipped. With minBet 10 and maxBet 100,
            // an amount of 5 in the second row shows the row2 message and returns, so nothing is
            // sent.
            if (objItem[i].GetComponent<Game12Item>().gue() > 0 || objItem[i].GetComponent<Game12Item>().gtw() > 0)
            {
                if(objItem[i].GetComponent<Game12Item>().gtw() <= 0)
                {
                    string msg = "Line "+ (i+1) + " has the wrong type";
                    UIGame40Root.GetInstance().hko(msg);
                    return;
                }
                Debug.Log("当前为第 ：" + (i + 1) + "行  钱数为" + objItem[i].GetComponent<Game12Item>().gue());
                // Both limits are inclusive and come from the last InitGameDate; before that
                // both are 0, so any positive amount is rejected.
                if (objItem[i].GetComponent<Game12Item>().gue() >= minCoin && objItem[i].GetComponent<Game12Item>().gue() <= maxCoin)
                {
                    bets.Add(objItem[i].GetComponent<Game12Item>().guh());
                }
                else
                {
                    int lines = i+1;
                    string msg = "The bet Number must be >= " + minCoin + " and <= " + maxCoin + " in row" + lines;
                    UIGame40Root.GetInstance().hko(msg);
                    return;
                }
              
            }
        }  
        // If the page or its UIMessageBoxPage is missing, no dialog appears and nothing is sent.
        GameObject obj = PageManager.bax(PageManager.zt(), false);//得到父节点弹弹窗
        if(bets.Count != 0)
        {
            Debug.Log("没有不合法的 押注");
            if (obj != null)
            {
                UIMessageBoxPage Page = obj.GetComponent<UIMessageBoxPage>();
                if (Page != null)
                {
                    Page.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, "Confirm", UIGame40Root.GetInstance().sendText, (result) =>
                   {
                       // The page is closed for either result; only OK sends the bets.
                       PageManager.bas(PageManager.zt());
                       if (result == MessageBoxResult.OK)
                       {
                           Debug.Log("向服务器发送 赌注信息");
                           SendMSGType();
                       }
                   });
                }
            }
        }
        else
        {
            // tempcode is only written to the log.
            string tempcode = ",";
            if (obj != null)
            {
                UIMessageBoxPage Page = obj.GetComponent<UIMessageBoxPage>();
                if (Page != null)
                {
                    Page.ShowMessage(MessageBoxType.enMessageBoxType_OK, "Title", "Please check again the detail ", (result) =>
                    {
                        PageManager.bas(PageManager.zt());
                    });
                }
            }
            Debug.Log("不合法的押注为："+tempcode);
        }
       
        
    }
    public override void ResetInput()
    {
        // Runs on maskObj clicks while the object is enabled. It calls hjp on the root and gts on
        // the active row.
        UIGame40Root.GetInstance().hjp();
        objItem[ItemId].GetComponent<Game12Item>().gts();
    }
    void SendMSGType()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));

        // JsonUtility serializes the current contents of bets as the betLists of a
        // CS_SUBS_SEND_BET.
        string json = JsonUtility.ToJson(new CS_SUBS_SEND_BET()
        {
            betLists = bets.ToArray()
        });

        PageManager.bax(PageManager.sm, false);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "40", 1, json);
    }

    /// <summary>
    /// 计算 钱数  总计数  小计数
    /// </summary>
    void spendCount()
    {
        // The amount sum is an int, while the gug and guf sums are long.
        int TotalMoey = 0;
        long TotalCount = 0;
        long TotalSub = 0;
        for (int i = 0; i < objItem.Length; i++)
        {
            // A row is summed only when both its gue amount and its gtw type are positive. Rows
            // with amounts 20 and 30 give 50, and a row with an amount but no type is left out.
            if (objItem[i].GetComponent<Game12Item>().gue() > 0 && objItem[i].GetComponent<Game12Item>().gtw() > 0)
            {
                TotalMoey += objItem[i].GetComponent<Game12Item>().gue();
                TotalCount += objItem[i].GetComponent<Game12Item>().gug();
                TotalSub += objItem[i].GetComponent<Game12Item>().guf();
            }
        }

        // When no row qualifies, all three labels show "-".
        if (TotalMoey > 0)
        {
            objAllMoney.Find("TextNum").GetComponent<Text>().text = CoinFormat.Grouped(TotalMoey);
        }
        else
        {
            objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
            objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
            objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
            return;
        }

        objAllMoney.Find("TextDis").GetComponent<Text>().text = CoinFormat.Grouped(TotalCount);
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = CoinFormat.Grouped(TotalSub);
    }

    public override void CheangeDetailsColorBet(int a)
    {
        // Passes the room's disc and then the value a to the active row, then refreshes the
        // totals.
        objItem[ItemId].GetComponent<Game12Item>().gtu(curRoomList.disc);
        objItem[ItemId].GetComponent<Game12Item>().gtr(a);
        spendCount();
    }

    public override void SetCowboyBeginDataInit(int roomType)
    {
        curRoomType = roomType;
    }

    /// <summary>
    /// 筹码 不足弹窗确定按钮
    /// </summary>
    /// <param name="kind"></param>
    public override void CheangeDetailsColorNum(int kind)
    {
    }

    public override void BetMask(int a)
    {
    }

    public override void ChangeOportunity(bool a)
    {
    }

    private void OnEnable()
    {
        // Adding the listener here and removing it in OnDisable means ResetInput is bound only
        // while the object is enabled.
        maskObj.onClick.AddListener(ResetInput);
    }

    void OnDisable()
    {
        maskObj.onClick.RemoveListener(ResetInput);
    }
}
