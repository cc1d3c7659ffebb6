/*
 * Runs a multi-row betting panel. InitGameDate stores the room data and builds a sorted map from
 * special odds numbers to bet types. It pushes the multiplier and that map into every row's
 * Game9Item and subscribes ShowOddsDisc to each row's writeOdds event. Row edits then flow through
 * ShowOddsDisc to SumAll, which refreshes three total fields under objAllMoney. SendMsgBuyOld
 * validates rows into bets and shows a confirm dialog, and only the OK result serializes and sends
 * them. ItemId is the selected row, shared by SelectItem, ResetInput, CheangeDetailsColorBet and
 * ShowOddsDisc.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using LotteryProto;
using System;
using ClientProto;

public class Game9ColokShio : GameIDManager
{

    [SerializeField] private UnityEngine.UI.Button Conbet;
    [SerializeField] private GameObject itemObj;
    [SerializeField] private Button maskObj;
    [SerializeField] private GameObject contentAll;

    /// <summary>
    /// Row objects, each carrying a Game9Item. SendMsgBuyOld indexes 0 through 9 directly, so there
    /// must be at least ten entries.
    /// </summary>
    [SerializeField] private GameObject[] objItem;
    [SerializeField] private Text txtMultiple;
    [SerializeField] private Transform objAllMoney;
    /// <summary>
    /// Copied from the room's minBet and maxBet. They are used as inclusive per-row stake bounds
    /// when submitting.
    /// </summary>
    private int minCoin;
    private int maxCoin;
    
    /// <summary>
    /// Index of the selected row. It starts at 0, so the first change of selection calls hix on row
    /// 0.
    /// </summary>
    private int ItemId;
    /// <summary>
    /// Holds the last room passed to InitGameDate. Its disc and odds are read later, when rows
    /// change.
    /// </summary>
    private oneRoom curRoomList = new oneRoom();
    
    /// <summary>
    /// Rebuilt by each SendMsgBuyOld and read by SendBetRequest once the dialog is confirmed.
    /// </summary>
    private List<oneBet> bets = new List<oneBet>();
    void Update()
    {
       
    }

    // Use this for initialization
    void Start()
    {          
        initComponment();
    }

    private void OnEnable()
    {
        // Pairs with the RemoveListener in OnDisable so that repeated enable and disable cycles do
        // not stack handlers.
        maskObj.onClick.AddListener(ResetInput);
    }

    private void OnDisable()
    {
        maskObj.onClick.RemoveListener(ResetInput);
    }

    private void initComponment()
    {
    }

    public override  void SelectItem(int chooseNums)
    {
        // Rows at index 6 and above start the scroll coroutine by name, but only when PlayerPrefs
        // "Screen" is 1.
        if (chooseNums >= 6)
        {
            if (PlayerPrefs.GetInt("Screen") == 1)
            {
                StartCoroutine("InsSrollBar");
            }
           
        }
        else
        {
           
        }

        // hix runs on the previous row only when the selection actually changes. Reselecting the
        // same row leaves it untouched.
        if (ItemId != chooseNums)
        {
            objItem[ItemId].GetComponent<Game9Item>().hix();
            ItemId = chooseNums;
        }
     
      
        Debug.Log("当前点击的item为" + chooseNums); 
       
    }
    public override  void InitGameDate(oneRoom data)
    {
        var lineOdds = new SortedDictionary<int, int>();
        curRoomList = data;
        txtMultiple.text ="(x"+ data.multiple.ToString()+")";
        minCoin = data.minBet;
        maxCoin = data.maxBet;
        for (int i = 0; i < data.specailOdds.Length; i++)
        
        {
            // Keys on the first comma-separated number, so "12,24" maps 12 to that entry's
            // betType. A non-numeric value makes int.Parse throw, and a repeated key makes Add
            // throw.
            lineOdds.Add(int.Parse(data.specailOdds[i].detail[0].specalNum.Split(',')[0]),
                data.specailOdds[i].betType);
        }

        for (int i = 0; i < objItem.Length; i++)
        {
            
            objItem[i].GetComponent<Game9Item>().hjd(data.multiple,lineOdds);
        }
        // Must follow the loop above, so rows already hold their data before handlers and indices
        // are set.
        SetAllEventHang();
    }
    public override  void CheangeDetailsColorBet(int type)
    {
        // Applies the room discount, then the type, to the selected row before totals are
        // recomputed.
        objItem[ItemId].GetComponent<Game9Item>().hjc(curRoomList.disc);
        objItem[ItemId].GetComponent<Game9Item>().hiw(type);
        SumAll();
    }
    public override  void SendMsgBuyOld()
    {
        bets.Clear();
        for (int i = 0; i < 10; i++)
        {
            if (objItem[i].GetComponent<Game9Item>().hjg() > 0 ||
                objItem[i].GetComponent<Game9Item>().hiz() > 0)
            {
                if (objItem[i].GetComponent<Game9Item>().hiz() <= 0)
                {
                    string msg = "Line " + (i + 1) + " has the wrong type";
                    UIGame40Root.GetInstance().hko(msg);
                    return;
                }

                Debug.Log("当前为第 ：" + (i + 1) + "行  钱数为" + objItem[i].GetComponent<Game9Item>().hjg());
                // Inclusive bounds: with min 10 and max 500, a stake of 500 passes and 501 aborts.
                // Rows accepted before the failing row stay in bets, but nothing is sent.
                if (objItem[i].GetComponent<Game9Item>().hjg() >= minCoin &&
                    objItem[i].GetComponent<Game9Item>().hjg() <= maxCoin)
                {
                    bets.Add(objItem[i].GetComponent<Game9Item>().hjj());
                }

                else
                {
                    string msg = "The bet Number must be >= " + minCoin + " and <= " + maxCoin + "in row" + (i + 1);
                    UIGame40Root.GetInstance().hko(msg);
                    return;
                }
            }
           
        }

        // One message box page is fetched for both branches. If the object or its UIMessageBoxPage
        // is null, no dialog appears.
        UnityEngine.GameObject obj = PageManager.bax(PageManager.zt(), false);
        if (bets.Count != 0)
        {
            Debug.Log("没有不合法的 押注");
            if (obj != null)
            {
                UIMessageBoxPage page = obj.GetComponent<UIMessageBoxPage>();
                if (page != null)
                {
                    page.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, "Confirm",
                        UIGame40Root.GetInstance().sendText, SendMessageToServer);
                }
            }
        }
        else
        {
            string inBets = ",";
            if (obj != null)
            {
                UIMessageBoxPage page = obj.GetComponent<UIMessageBoxPage>();
                if (page != null)
                {
                    page.ShowMessage(MessageBoxType.enMessageBoxType_OK, "Title", "Please check again the detail",
                        delegate(MessageBoxResult result)
                        {
                            if (result == MessageBoxResult.OK)
                            {
                                // Closes the message page only on OK.
                                PageManager.bas(PageManager.zt());
                            }
                        });
                }
            }

            Debug.Log("不合法的押注为：" + inBets);
        }
    }
    public override  void CheangeDetailsColorNum(int row)
    {
    }
    public override  void BetMask(int num)
    {
       
    }

    public override void SetCowboyBeginDataInit(int type)
    {
        curRoomType = type;
    }

    public override  void ResetInput()
    {
        // Bound to maskObj clicks in OnEnable. It runs hjp on the root, then hix on the selected
        // row.
        UIGame40Root.GetInstance().hjp();
        objItem[ItemId].GetComponent<Game9Item>().hix();
        
    }

    public override  void ChangeOportunity(bool bEvent)
    {
        
    }


    private IEnumerator InsSrollBar()
    {
        // Waits 0.1 s, then tweens the content's anchored Y to 435 over 0.2 s.
        yield return new WaitForSeconds(0.1f);
        contentAll.GetComponent<RectTransform>().DOAnchorPosY(435, 0.2f);
    }

    public override  void BackOld()
    {
        // Runs hjk on every row and blanks the three totals, without going through SumAll.
        for (int i = 0; i < objItem.Length; i++)
        {
           objItem[i].GetComponent<Game9Item>().hjk();
        }
        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
    }

    public override void HideMask()
    {
        
    }

    #region 自定义函数
  
    /// <summary>
    ///更换不同的筹码的时候刷新押注界面
    ///如果有押注，就更新赔率和赌金
    /// </summary>
    private void SumAll()
    {
        // The stake total is an int, while the discount and odds totals are longs.
        int totalBet = 0;
        long totalDisc = 0;
        long totalOdds = 0;
        for (int i = 0; i < objItem.Length; i++)
        {
            // A row is totalled only when it has both a stake and a type, which is stricter than
            // the submit check in SendMsgBuyOld.
            if (objItem[i].GetComponent<Game9Item>().hjg() > 0 &&
                objItem[i].GetComponent<Game9Item>().hiz() > 0)
            {
                totalBet += objItem[i].GetComponent<Game9Item>().hjg();
                totalDisc += objItem[i].GetComponent<Game9Item>().hji();
                totalOdds += objItem[i].GetComponent<Game9Item>().hjh();
            }
           
        }

        // When no row qualifies, all three fields show "-" and the discount and odds fields are
        // not computed.
        if (totalBet > 0)
        {
            objAllMoney.Find("TextNum").GetComponent<Text>().text =
                CoinFormat.Grouped(totalBet);
        }
        else
        {
            objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
            objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
            objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";
            return;

        }

        objAllMoney.Find("TextDis").GetComponent<Text>().text =
            CoinFormat.Grouped(totalDisc);
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text =
            CoinFormat.Grouped(totalOdds);

    }
    /// <summary>
    /// 押注写入事件挂载
    /// 初始化奇数和偶数的数据
    /// 计算成功出现赔率
    /// </summary>
    private void SetAllEventHang()
    {
        for (int i = 0; i < objItem.Length; i++)
        {
            // Gives each row its index. Every call adds another subscription, so after two
            // InitGameDate calls ShowOddsDisc runs twice per event.
            objItem[i].GetComponent<Game9Item>().hiy(i);
            objItem[i].GetComponent<Game9Item>().writeOdds += ShowOddsDisc;
        }

        objAllMoney.Find("TextNum").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextDis").GetComponent<Text>().text = "-";
        objAllMoney.Find("TextSubtotal").GetComponent<Text>().text = "-";

    }
    /// <summary>
    /// 当前格子需要写入的赔率显示
    /// </summary>
    private void ShowOddsDisc()
    {
        // Totals are refreshed first. The odds below are then written to the ItemId row, whatever
        // row raised writeOdds.
        SumAll();
        
        // A type of 0 calls hjb(false). Otherwise, the first odds entry whose betType matches is
        // written, and no match writes nothing.
        if (objItem[ItemId].GetComponent<Game9Item>().hiz() == 0)
        {
            objItem[ItemId].GetComponent<Game9Item>().hjb(false);
           
        }
        else
        {
            for (int j = 0; j < curRoomList.odds.Length; j++)
            {
                //寻找对应的赔率写入当前的Item赔率框
                if (curRoomList.odds[j].betType == 
                    objItem[ItemId].GetComponent<Game9Item>().hiz())
                {
                    
                    Debug.Log("当前的动物为："+ objItem[ItemId].GetComponent<Game9Item>().hiz()+
                               " 当前的ODDS："+ curRoomList.odds[j].odds);
                    
                    objItem[ItemId].GetComponent<Game9Item>().hja(curRoomList.odds[j].odds);
                    break;
                }
            }
        }
    }

    //发送Message的回调
    private void SendMessageToServer(MessageBoxResult result)
    {
        // The page is closed for any result; only OK goes on to send.
        PageManager.bas(PageManager.zt());
        if (result == MessageBoxResult.OK)
        {
            Debug.Log("向服务器发送 赌注信息");
            SendBetRequest();
        }
    }

    private void SendBetRequest()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        // Wraps bets in CS_SUBS_SEND_BET and serializes it with JsonUtility. The JSON string is
        // then passed to bbb under CMD_GAME_MESSAGE with "40".
        string s = JsonUtility.ToJson(new CS_SUBS_SEND_BET{betLists =bets.ToArray()});
        PageManager.bax(PageManager.sm, false);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "40", 1, s);
    }

    #endregion







}
