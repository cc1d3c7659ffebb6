/*
 * Runs a row-based betting panel in which each objItem entry carries a Game1Item, and ItemId marks
 * the row that receives keyboard, mask and number input. When a number is entered, InitGameDate's
 * stored room supplies that row's discount and odds. SendMsgBuyOld checks every row against the
 * room's bet limits and collects the valid ones into bets, then asks for confirmation. On
 * confirmation, SendOrder and SendBetsData serialize bets to JSON and send them. InitGameDate must
 * run before rows are edited or bets are checked, because curRoomList, minCoin and maxCoin come
 * only from it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ClientProto;

public class Game1 : GameIDManager {
	
	/// <summary>
	/// Holds the row indices for which ChangeOportunity last received false; an index is added only
	/// when absent, so it appears at most once.
	/// </summary>
	List<int> illegalItem = new List<int>();
    [SerializeField]
	GameObject[] objItem;

	[SerializeField]
	Button mask;

    [SerializeField]
	Text txtMultiple;    

	[SerializeField]
	Transform objAllMoney;

	/// <summary>
	/// Set only by InitGameDate; until then both are 0, so any positive amount fails the range
	/// check in SendMsgBuyOld.
	/// </summary>
	int minCoin;
	int maxCoin;
	/// <summary>
	/// Starts at 0, so row 0 counts as selected before any click.
	/// </summary>
	int ItemId;
	
	List<LotteryProto.oneBet> bets = new List<LotteryProto.oneBet>();

    
	LotteryProto.oneRoom curRoomList = new LotteryProto.oneRoom ();



	#region 初始化相关代码
	/// <summary>
	/// 监听游戏界面上的选项 点击 ，实现item 互相切换时事件
	/// </summary>
	/// <param name="id">Identifier.</param>
	public override void SelectItem (int id){
		// haa runs on the old row only when the selection actually changes; clicking the selected
		// row just logs.
		if (ItemId != id) {
			objItem [ItemId].GetComponent<Game1Item> ().haa ();
			ItemId = id;
		}
		Debug.Log ("当前点击的item为" + id);
	}

	/// <summary>
	/// 实时监控 是否能有 include isLegal to false 
	/// </summary>
	/// <param name="isInclude">If set to <c>true</c> is include.</param>
	public override void ChangeOportunity (bool isInclude)
	{
		// Acts on the selected row: false adds ItemId to illegalItem, true removes it, and
		// repeating the same value changes nothing.
		if (illegalItem.Contains (ItemId)) {
			if (isInclude) {
				illegalItem.Remove (ItemId);
			}
		} else {
			if (!isInclude) {
				illegalItem.Add (ItemId);
			}
		}
	}


	/// <summary>
	/// 监听 当前点击的item 的  “下一个数” 键被点击事件
	/// </summary>
	public override void BetMask(int num){
		objItem [ItemId].GetComponent <Game1Item> ().gzx (num);
	}

	public override void HideMask ()
	{
		objItem [ItemId].GetComponent <Game1Item> ().bdze ();
	}

	/// <summary>
	/// 退出 showgame40ItemKeyboard 界面
	/// </summary>
	public override void ResetInput(){
		UIGame40Root.GetInstance().hjp ();
		objItem [ItemId].GetComponent<Game1Item> ().haa ();
	}
	
	static void BtnSMain_FX( MessageBoxResult os){
		// Only a result whose integer value is 0 leads to PageManager.bas(PageManager.zt()).
		if ((int)os == 0) {
			PageManager.bas(PageManager.zt());
		}
	}

	/// <summary>
	/// 初始所有item使用 Game1Item里的InitItemNumber 初始化
	/// </summary>
	void Start(){
        // Rows are set up through gzn with their own index before any input arrives.
        InitItem();
	}


	/// <summary>
	/// 发送 用户的赌注信息给 后台 发送前更新当前的 全部 money Tial
	/// </summary>
	public override void SendMsgBuyOld(){
      
		 // 只能发送 大于0的 即有数字的 item
		 bets.Clear ();
        // Rows where neither had() nor hae() is positive are skipped. A row with a positive had()
        // but hae() <= 0 ends the whole send. For example, with min 10 and max 100 and amounts 20,
        // 150, row 1 is added and row 2 aborts with its message, so no dialog is shown.
        for (int i = 0; i < objItem.Length; i++) 
		{
            if (objItem[i].GetComponent<Game1Item>().had() > 0 || objItem[i].GetComponent<Game1Item>().hae()>0)
            {
                if (objItem[i].GetComponent<Game1Item>().hae() <= 0)
                {
                    string message = "Line " + (i + 1) + " has the wrong type";
                    UIGame40Root.GetInstance().hko(message);
                    return;
                }
                // 只能发送 allRoomList[0]里 规定的范围内的金额
                Debug.Log("当前为第 ：" + (i + 1) + "行  钱数为" + objItem[i].GetComponent<Game1Item>().had());
                // The limits are inclusive: with minBet 10, amounts 10 and maxBet itself both
                // pass.
                if (objItem[i].GetComponent<Game1Item>().had() >= minCoin && objItem[i].GetComponent<Game1Item>().had() <= maxCoin)
                {
                    bets.Add(objItem[i].GetComponent<Game1Item>().hag());
                }
                else {
                    string message = "The bet Number must be >= " + minCoin + " and <= " + maxCoin + "in row" + (i + 1);
                    UIGame40Root.GetInstance().hko(message);
                    return;
                }
            }
           
        }
        // The returned object may be null; each branch shows a box only if it exists and has a
        // UIMessageBoxPage.
        GameObject obj = PageManager.bax(PageManager.zt(), false);
        // bets stays empty when no row qualifies; this path shows an OK-only box wired to
        // SendOrderOne.
        if (bets.Count != 0)
        {
          
            Debug.Log("没有不合法的 押注");
            if (obj)
            {
                UIMessageBoxPage uiMessageBox = obj.GetComponent<UIMessageBoxPage>();
                // SendOrder is the callback, so sending happens only after the user confirms.
                if (uiMessageBox) uiMessageBox.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, "Confirm", UIGame40Root.GetInstance().sendText, SendOrder);
               
            }
            
        }
        else
        {
            // 出错时
            String illegalText = ",";
            // Builds a comma followed by the 1-based numbers of listed rows whose amount is
            // positive, with no separators; indices 1 and 4 give ",25". It is only logged.
            for (int i = 0; i < illegalItem.Count; i++)
            {
                if (objItem[illegalItem[i]].GetComponent<Game1Item>().had() > 0)
                {
                    illegalText += illegalItem[i] + 1;
                }
            }
            if (obj)
            {
                UIMessageBoxPage uiMessageBox = obj.GetComponent<UIMessageBoxPage>();
                if (uiMessageBox) uiMessageBox.ShowMessage(MessageBoxType.enMessageBoxType_OK, "Title", "Please check again the detail ", SendOrderOne);
            }
            Debug.Log("不合法的押注为：" + illegalText);

        }
	}

    private void Update()
    {
    }


    private void OnEnable()
    {
        // OnEnable adds and OnDisable removes the same MaskClick handler, so each enable/disable
        // pair leaves the listener count unchanged.
        mask.onClick.AddListener(MaskClick);
	}



#endregion


#region 监听回调
    /// <summary>
    /// 监听游戏界面上的选项 点击 ，实现item 互相切换时事件
    /// </summary>
    /// <param name="id">Identifier.</param>
    public void ChangeItem(int id)
    {
        if (ItemId != id)
        {
            objItem[ItemId].GetComponent<Game1Item>().haa();
            ItemId = id;
        }
        Debug.Log("当前点击的item为" + id);
    }


    public void InitItem()
    {
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game1Item>().gzn(i);
        }
    }
    /// <summary>
    /// 当 item 将数字选择好了键退出编辑的时候 
    /// </summary>
    public override void CheangeDetailsColorBet(int num){
        // The selected row gets num through gzy, then every row's positive had() is summed into a
        // local total.
        objItem[ItemId].GetComponent<Game1Item>().gzy(num); 
        long money = 0;
        int sub = 0;
        int type = 0;
        for (int i = 0; i < objItem.Length; ++i)
        {
            if (objItem[i].GetComponent<Game1Item>().had() > 0)
            {
                money += objItem[i].GetComponent<Game1Item>().had();
           }
        }
    }


	/// <summary>
	/// 监听游戏界面上 mask 被 点击事件
	/// </summary>
    public void MaskClick(){
        // Follows the same steps as ResetInput: hjp on UIGame40Root, then haa on the selected row.
        UIGame40Root.GetInstance().hjp();
       objItem[ItemId].GetComponent<Game1Item>().haa();
    }

    public override void AddBetData( )
    {
        objItem[ItemId].GetComponent<Game1Item>().hac();
    }
    public void GetRight( )
    {
        objItem[ItemId].GetComponent<Game1Item>().bdze();
    }
    public override void CheangeDetailsColorNum( int num)
    {
        objItem[ItemId].GetComponent<Game1Item>().gzw(num);

        // A type of 0 sends the row to gzr and skips all odds lookup.
        int type = objItem[ItemId].GetComponent<Game1Item>().hae();
        
        int[] contentArr = objItem[ItemId].GetComponent<Game1Item>().haf();
        string contentNum = string.Empty;
        if (type == 0)
        {
            objItem[ItemId].GetComponent<Game1Item>().gzr();
            return;
        }
        // Entries equal to -1 are left out, so [3, -1, 7] becomes "37", which is matched against
        // special numbers below.
        for (int i = 0; i < contentArr.Length; i++)
        {
            if (contentArr[i] != -1)
            {
                contentNum += contentArr[i];
            }
            
        }
        Debug.Log("当前的押注数字为: " + contentNum);
        objItem[ItemId].GetComponent<Game1Item>().gzp(curRoomList.disc);
        
        // Uses the first odds entry whose betType matches, divided by 10000.
        for (int i = 0; i < curRoomList.odds.Length; i++ )
        {
            if (type == curRoomList.odds[i].betType)
            {
                objItem[ItemId].GetComponent<Game1Item>().gzo(curRoomList.odds[i].odds / 10000);
                break;
            }
        }

        // Only the first specailOdds entry with a matching betType is searched; a matching
        // specalNum overrides the regular odds above with its undivided value.
        for (int i = 0; i < curRoomList.specailOdds.Length; i++)
        {
            if (curRoomList.specailOdds[i].betType == type)
            {
                for (int j = 0; j < curRoomList.specailOdds[i].detail.Length; j++)
                {
                    if (curRoomList.specailOdds[i].detail[j].specalNum == contentNum)
                    {
                        objItem[ItemId].GetComponent<Game1Item>().gzo(curRoomList.specailOdds[i].detail[j].odds);
                        return;
                    }
                }
                break;
            }
        }
    }

    void InitRoom(){
        for (int i = 0; i < objItem.Length; i++)
        {
            objItem[i].GetComponent<Game1Item>().gzn(i);
        }

    }



    public override  void InitGameDate(LotteryProto.oneRoom room)
    {       // 列表 每次都将 重新设置
        // Stored for the odds and discount lookups in CheangeDetailsColorNum, and replaced on
        // every call.
        curRoomList = room;
        // A multiple of 5 is shown as "(x5)".
        txtMultiple.text = "(x" + room.multiple.ToString() + ")";
        minCoin = (int)room.minBet;
        maxCoin = (int)room.maxBet;
        for (int i = 0; i < objItem.Length; ++i)
		{
			// Every row receives the room's multiple through gzm.
			objItem[i].GetComponent<Game1Item>().gzm(room.multiple);
		}

    }
    #endregion

    private void OnDisable()
    {
        mask.onClick.RemoveListener(MaskClick);

    }




    /// <summary>
    /// A result of 0 only closes via PageManager.bas; nothing is sent from this path.
    /// </summary>
    static void SendOrderOne(MessageBoxResult Os){
        if ((int)Os == 0)
        {
            PageManager.bas(PageManager.zt());
        }
     }
    /// <summary>
    /// 确定发送押注信息
    /// </summary>
    /// <param name="Os">Os.</param>
    void SendOrder(MessageBoxResult Os){
        // The page is closed for any result, and bets are sent only when the result is 0.
        PageManager.bas(PageManager.zt());
        if ((int)Os == 0)
        {
            Debug.Log("向服务器发送 赌注信息");
            SendBetsData();
        }
    }

    void SendBetsData(){
    Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
    // Only the rows gathered by the last SendMsgBuyOld call are sent, so SendMsgBuyOld must run first.
    LotteryProto.CS_SUBS_SEND_BET Message = new LotteryProto.CS_SUBS_SEND_BET ();
	// Copies bets into Message.betLists index by index, in row order.
	for (int i = 0; i < bets.Count; ++i)
	{
		Message.betLists[i] = bets[i];
	}
	// JsonUtility serializes only Unity-serializable fields, so only those parts of the message
	// reach the JSON.
	string jsonData = JsonUtility.ToJson(Message);
	PageManager.bax(PageManager.sm, false);
	// Sent under CMD_GAME_MESSAGE with game id "40".
	PageManager.bbb(CommandId.CMD_GAME_MESSAGE,"40", 1, jsonData);
	
      
    }

    public override void ReceiveMessage(int code, string gameId, string data)
    {
        // ReceiveMessage and HandleMessage both pass straight through to the base GameIDManager
        // handler.
        base.ReceiveMessage(code, gameId, data);
    }

    public void HandleMessage(int code, string gameId, string data)
    {
        base.ReceiveMessage(code, gameId, data);
    }

    /// <summary>
    /// This and the wrappers below each forward to a single override or helper, giving extra entry
    /// points with the same behaviour.
    /// </summary>
    public void IncludeInTotalBet(bool isInclude)
    {
        ChangeOportunity(isInclude);
    }

    public void CheckBets()
    {
        SendMsgBuyOld();
    }

    public void EnterData()
    {
        AddBetData();
    }

    public void InputNumber(int num)
    {
        BetMask(num);
    }

    public void UpdateContentNum(int num)
    {
        CheangeDetailsColorNum(num);
    }

    public void CloseKeyBoard(int num)
    {
        CheangeDetailsColorBet(num);
    }

    public void SetRoomInfo(LotteryProto.oneRoom room)
    {
        InitGameDate(room);
    }

    void ResetItem()
    {
        InitItem();
    }

    void RefreshView()
    {
    }

    void AddMaskListener()
    {
        mask.onClick.AddListener(MaskClick);
    }

    void RemoveMaskListener()
    {
        mask.onClick.RemoveListener(MaskClick);
    }

    void SendBetsInfo()
    {
        SendBetsData();
    }

    /// <summary>
    /// Forwards to SendOrder, so the page closes for any result and sends only on 0.
    /// </summary>
    void ConfirmOrder(MessageBoxResult Os)
    {
        SendOrder(Os);
    }
}
