/*
 * Displays two kinds of account records: a summary list of deposit, withdraw and win-lose rows
 * with running totals, and a paged detail window of per-round entries. CallClickWlButton stores
 * the record source (Lobby or NumberGame), sends the matching request and zeroes the totals.
 * Replies arrive as GlobalEventNotify events 22 and 23, subscribed in OnEnable.
 * handQueryTransEvent routes each reply to ProcessQueryBankTrans or ProcessQueryBank, depending on
 * which payload is set. Detail rows either show formatted card text chosen by the reference
 * prefix, or get a click handler that opens a game's own record page through JumpGame. Paging
 * reuses nowPage and queryDate from the last detail reply, and CurPageType picks which request the
 * page buttons send.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using ClientProto;
using System.Collections.Generic;

//银行记录界面
public class UIBankRecordPage : MonoBehaviour
{
	// 返回按钮.


	[UnityEngine.SerializeField]
	private Button mBackButton;

	// 彩票按钮.
	[UnityEngine.SerializeField]
	private Button mWlButton;
	// Content
	[UnityEngine.SerializeField]
	private GameObject mTransItemContent;
	// 现金存储记录条目
	[UnityEngine.SerializeField]
	private GameObject mTransItemTemplate;
	//显示银行总额的面板
	[UnityEngine.SerializeField]
	private GameObject mBottleTotal;
	// 谷歌appk里面的东西
	[UnityEngine.SerializeField]
	private GameObject[] glxApkThings;
	//老包版本的东西
	[UnityEngine.SerializeField]
	private GameObject[] oldApkThings;
	//显示输赢总额的面板
	[UnityEngine.SerializeField]
	private GameObject mBottleTotalWl;
	// Content
	[UnityEngine.SerializeField]
	private GameObject mWlItemContent;
	// 场记录条目
	[UnityEngine.SerializeField]
	private GameObject mWlItemTemplate;
	// 输赢记录界面.
	[UnityEngine.SerializeField]
	private GameObject mWinLoseWindow;

	//玩家注册设置金币窗口
	[UnityEngine.SerializeField]
	private GameObject m_WinLoseWindowSync;

	//下一页
	[UnityEngine.SerializeField]
	private Button nextBtn;
	//上一页
	[UnityEngine.SerializeField]
	private Button preBtn;
	//当前页数
	[UnityEngine.SerializeField]
	private Text pageShowText;
	//银行详情界面
	[UnityEngine.SerializeField]
	private Button mWinloseCloseBtn;

	/// <summary>
	/// Page number taken from the last detail reply (body.hal); the next and previous buttons
	/// request nowPage + 1 and nowPage - 1.
	/// </summary>
	private int nowPage = 0;

	/// <summary>
	/// Set only by CallClickWlButton; it picks the paging request and is handed to the click
	/// components on each summary row.
	/// </summary>
	private UIBankRecordPageWlClick.RecordSource CurPageType;


    [UnityEngine.SerializeField]
    private UnityEngine.UI.Text mTransforTitleText;

    //cons.
    public UIBankRecordPage() {}

	//通过Button组件调用.
	// 场记录
	internal void CallClickWlButton(UIBankRecordPageWlClick.RecordSource ePageType = UIBankRecordPageWlClick.RecordSource.Lobby) {
		// Stored before the request goes out, so the rows built from the reply and any later
		// paging use this same source.
		CurPageType = ePageType;
		// Lobby sends RequestTransAll(0) and NumberGame sends RequestAllTransactions(0); any other
		// value sends nothing, but the totals below are still reset.
		switch (CurPageType) {
		case UIBankRecordPageWlClick.RecordSource.Lobby:
			LobbyManager.GetInstance ().RequestTransAll (0);
			break;
		case UIBankRecordPageWlClick.RecordSource.NumberGame:
			LobbyManager.GetInstance ().RequestAllTransactions (0);
			break;
		default:
			break;
		}
		// Zeroes the totals at once, so sums from an earlier source are not shown while the reply
		// is pending.
		ShowWinLoseAll (0, 0, 0);
	}
	//通过Button组件调用.
	// 返回按钮
	private void ClickBackButton() {
		MonoBehaviour.print ("关闭银行记录");
		SoundManager.GetInstance ().playSoundBasedOnVolume(mt.xs);
		PageManager.bas(PageManager.bag());
		PageManager.bas(PageManager.uyb());
	}

	/// <summary>
	/// Copied from each detail reply and sent back with page requests, so next and previous pages
	/// stay within the same query.
	/// </summary>
	private string queryDate = "";
	//交易回复.
	private void handQueryTransEvent( int eventType,
		System.Object param)
	{
		// Runs on every reply, whichever payload it carries.
		PageManager.bas(PageManager.sn);
		// The cast requires param to be a TransAllEvent; any other type throws
		// InvalidCastException.
		TransAllEvent gameEvent = (TransAllEvent)param;
		print ("handQueryTransEvent" + (gameEvent.transAll != null) + ":" + (gameEvent.transWinLose != null));
		// transAll wins if both payloads are set; if neither is set, nothing is built.
		if (gameEvent.transAll != null) {
			ProcessQueryBankTrans (gameEvent.transAll);
		} else if (gameEvent.transWinLose != null) {
			ProcessQueryBank (gameEvent.transWinLose); 
		}
	}

	//显示金额.
	private void ShowBankScore(int swg ) {	
        int val = swg;
        ((Text)mBottleTotal.transform.Find("all").GetComponent<Text>()).text = val.ToString();
	}


	//进入游戏.
	private void JumpGame(string swj, string swk, string swl)
	{
		// Returns without opening anything when GameManager does not report the game id; ids that
		// match no branch below also do nothing.
		if (GameManager.GetInstance().HasGame(swj) == false)
		{
			return;
		}
        // swk and swl come from the clicked row (table and periode, or table and the reference
        // string for "40"); each branch opens a page and passes both values to that game's own
        // setup method, and a null page or component skips the call.
        if (swj == "17")
        {
            // Game 17 has two record windows; GameDefine.IsNewFiveDragonOpen picks which one is opened.
            if (GameDefine.IsNewFiveDragonOpen)
            {
                GameObject UIGameFiveDragonRecord = PageManager.bap(1017, PageManager.UIPageID.RecordPage, 0);
                if (UIGameFiveDragonRecord != null)
                {
                    CyroZo.UICyroZoRecordPage com = UIGameFiveDragonRecord.GetComponent<CyroZo.UICyroZoRecordPage>();
                    if (com != null)
                    {
                        com.Init(swk,swl);
                    }
                }
            }
            else
            {
                GameObject FiveDragonWheelRecord = PageManager.baw(PageManager.ve, mr.xi);
                if (FiveDragonWheelRecord != null)
                {
                    Evrolia.UIGame17RecordPage com = FiveDragonWheelRecord.GetComponent<Evrolia.UIGame17RecordPage>();
                    if (com != null)
                    {
                        com.Init(swk,swl);
                    }
                }
            }
		}
        else if (swj == "18")
		{
            GameObject UIGameCasinocoveRecord = PageManager.baw(PageManager.vh, GameDefine.GameId.CashCove.ToString());
			if (UIGameCasinocoveRecord != null)
			{
				Lorvivio.UIGame18RecordPage com = UIGameCasinocoveRecord.GetComponent<Lorvivio.UIGame18RecordPage>();
				if (com != null)
				{
                    com.InitDetail(swk,swl);
				}
			}
		}
        else if (swj == "19")
		{
            GameObject aasd = PageManager.baw(PageManager.vk, GameDefine.GameId.SuperDragon.ToString());
            if (aasd != null)
            {
                Game19.UIGame19RecordPage OldGame19 = aasd.GetComponent<Game19.UIGame19RecordPage>();
                if (OldGame19 != null)
                {
                    OldGame19.ShowRecordDetail(swk, swl);
                }
            }
			
		}
		else if (swj == "20")
		{
            GameObject OldGame20 = PageManager.baw(PageManager.vn, GameDefine.GameId.SuperDragonDeluxe.ToString());
            if (OldGame20 != null)
            {
                Game20.UIGame20RecordPage con = OldGame20.GetComponent<Game20.UIGame20RecordPage>();
                if (con != null)
                {
                    con.Setup(swk, swl);
                }
            }
		}
		else if (swj == "21")
		{
            GameObject UIGamePhoenixRecord = PageManager.baw(PageManager.vq, GameDefine.GameId.BirdsParty.ToString());
            if (UIGamePhoenixRecord != null)
			{
				Game21.UIGame21RecordPage com = UIGamePhoenixRecord.GetComponent<Game21.UIGame21RecordPage>();
				if (com != null) {
					com.Init(swk, swl);
				}
			}
		}
        //越南跑得快
        else if (swj == "25")
        {
            GameObject UIGameRunFasterRecord = PageManager.baw(PageManager.vt, GameDefine.LormelixGemsName);
			if (UIGameRunFasterRecord != null)
			{
				UIGame25RecordPage com = UIGameRunFasterRecord.GetComponent<UIGame25RecordPage>();
				if (com != null) {
					com.DoInit(swk, swl);
				}
			}
        }
        //印尼跑得快
        else if (swj == "30")
        {
            GameObject UIGameIndonesiaRunRecord = PageManager.baw(PageManager.vx, mr.xk);
            if (UIGameIndonesiaRunRecord != null)
			{
                UIGame30RecordPage com = UIGameIndonesiaRunRecord.GetComponent<UIGame30RecordPage>();
				if (com != null) {
                    com.SetGameRecord(swk, swl);
				}
			}
        }
        else if (swj == "40")
		{
			// Game 40 opens no page here: a lottery detail query carrying cmd 111 and the
			// reference string is serialized with JsonUtility and sent over the network.
			PageManager.bax(PageManager.sn, false);
			string jsonStr = JsonUtility.ToJson(new CS_SUBS_QUERY_LOTTERY_TRANSATION_DETAIL {
				cmd = 111,
				refStr = swl
			});
			NetWorkManager.Send(jsonStr, false);
		}
	}


	//交易回复.
	private void ProcessQueryBankTrans(SC_CMD_QUERY_TRANS_ALL swm)
	{	
		//清空
		ClearWinLoseContents();
		
		// 银行记录模板
		GameObject ChatItem_2 = null;
        // Sums are kept as long. Each field is parsed as a double and truncated toward zero, so
        // "12.7" adds 12 and "-3.9" adds -3.
        long allBalanceInCredit = 0, allBalanceOutCredit = 0, allBalanceWinLoseCredit = 0;
		// 循环，实例化ChatItem
		for (int i = 0; i < swm.body.info.Length; i++) {
			ChatItem_2 = Instantiate (mTransItemTemplate);
			ChatItem_2.SetActive (true);
			// SetParent keeps the world position by default, so scale, position and rotation are
			// reset to identity in local space afterwards.
			ChatItem_2.transform.SetParent (mTransItemContent.transform); 
			ChatItem_2.transform.localScale = new Vector3 (1, 1, 1);		
			ChatItem_2.transform.localPosition = Vector3.zero;		
			ChatItem_2.transform.localRotation = Quaternion.Euler (Vector3.zero);		
			
			ChatItem_2.transform.Find ("deposit").GetComponent<Text> ().text = swm.body.info [i].dep;
			ChatItem_2.transform.Find ("withdraw").GetComponent<Text> ().text = swm.body.info [i].wd;
			Transform time = ChatItem_2.transform.Find ("time");
			time.GetComponent<Text> ().text = swm.body.info [i].transdate;
            // The time and winlose cells carry UIBankRecordPageWlClick components, which receive
            // the current source so their clicks know which kind of record was listed.
            time.GetComponent<UIBankRecordPageWlClick>().SetRecordSource(CurPageType);

            // Widens the cell's background image to match the width the date text needs.
            AdjustCellSize(time.GetComponent<Text>(), time.GetChild(0).GetComponent<Image>());

			Transform winlose = ChatItem_2.transform.Find ("winlose");
			winlose.GetComponent<Text> ().text = swm.body.info [i].wl;
			winlose.GetComponent<UIBankRecordPageWlClick>().SetRecordSource(CurPageType);
			
			// A field that is empty or not a number throws FormatException, which ends the loop
			// with only the earlier rows added and the totals still at zero.
			allBalanceInCredit += (long)(Double.Parse(swm.body.info [i].dep));
			allBalanceOutCredit += (long)(Double.Parse(swm.body.info [i].wd));
			allBalanceWinLoseCredit += (long)(Double.Parse(swm.body.info [i].wl));
		}
		ShowWinLoseAll (allBalanceInCredit, allBalanceOutCredit, allBalanceWinLoseCredit);
	}

    //交易回复.
    private void ProcessQueryBank(SC_CMD_QUERY_TRANS_WINLOSE swf)
	{
        Debug.LogError("ProcessQueryBank:" +swf.body.info);
		// The detail window is opened before its rows are rebuilt.
		mWinLoseWindow.SetActive (true);

		//清空
		ClearWinLoseContent();
		// 银行记录模板
		GameObject ChatItem_2 = null;
		// body.hal is the page this reply holds; it is kept for paging and for the page label.
		nowPage = swf.body.hal;
		queryDate = swf.body.queryDate;
		string strTempMsgHead = string.Empty;
		string strTempMsg = string.Empty;
		string[] array = null;
		string[] array2 = null;
		string[] array3 = null;
			// 循环，实例化ChatItem
		for (int i = 0; i < swf.body.info.Length; i++) {
			// 实例化ChatItem
			ChatItem_2 = Instantiate (mWlItemTemplate);
			ChatItem_2.SetActive (true);
			
			ChatItem_2.transform.SetParent (mWlItemContent.transform);  
			ChatItem_2.transform.localScale = new Vector3 (1, 1, 1);	
			ChatItem_2.transform.localPosition = Vector3.zero;	

			ChatItem_2.transform.Find ("time").GetComponent<Text> ().text = swf.body.info [i].time;
			ChatItem_2.transform.Find ("periode").GetComponent<Text> ().text = swf.body.info [i].periode;
			ChatItem_2.transform.Find ("table").GetComponent<Text> ().text = swf.body.info [i].table;
			ChatItem_2.transform.Find ("sit").GetComponent<Text> ().text = swf.body.info [i].chair;
			ChatItem_2.transform.Find ("category").GetComponent<Text> ().text = swf.body.info [i].category;
			ChatItem_2.transform.Find ("before").GetComponent<Text> ().text = swf.body.info [i].before;
			ChatItem_2.transform.Find ("change").GetComponent<Text> ().text = swf.body.info [i].change;
			ChatItem_2.transform.Find ("after").GetComponent<Text> ().text = swf.body.info [i].after;
			ChatItem_2.transform.Find ("ref").GetComponent<Text> ().text = swf.body.info [i].refStr;
			ChatItem_2.transform.Find ("card").GetComponent<Text> ().text = "";
			// Reset for every row so card text from the previous row does not carry over.
			strTempMsgHead = string.Empty;
			strTempMsg = string.Empty;
			// With card data present, the refStr prefix picks the format: QQ uses ParseQiuQiuCard,
			// MM uses BinCard2PokerCardShow, PK is parsed inline, and any other prefix shows the
			// raw string. refStr must be non-null here.
			if (swf.body.info [i].card != null && swf.body.info [i].card != string.Empty) {
				if (swf.body.info [i].refStr.StartsWith ("QQ") == true) {
					strTempMsg = ParseQiuQiuCard (swf.body.info [i].card);
				} else if (swf.body.info [i].refStr.StartsWith ("MM") == true) {
					strTempMsg = BinCard2PokerCardShow (swf.body.info [i].card);
				} else if (swf.body.info [i].refStr.StartsWith ("PK") == true) {
					// After the brackets are stripped, PK data is comma-separated "seat:cards"
					// entries, with cards joined by '-' and the suit letter last. Seat "0" gives
					// the community cards, the seat equal to this row's chair gives the hold
					// cards, and other seats are ignored.
					string cardTemp = swf.body.info [i].card.Replace ("[", string.Empty);
					cardTemp = cardTemp.Replace ("]", string.Empty);
					array = cardTemp.Split (new char[]{ ',' });
					for (int j = 0; j < array.Length; j++) {
						array2 = array [j].Split (new char[]{ ':' });
						if (array2.Length > 1) {
							if (array2 [0] == "0") {
								array3 = array2 [1].Split (new char[]{ '-' });
								strTempMsgHead = "Community Cards: [";
								for (int k = 0; k < array3.Length; k++) {
									// Suits map H to CARD_TYPE_SHOW[1], C to [2], D to [0] and S
									// to [3]; a card ending in any other letter is dropped.
									// Remove(1) keeps only the first character as the rank.
									if (array3 [k].EndsWith ("H")) {
										strTempMsgHead += UIGame4ChatPage.CARD_TYPE_SHOW [1] + array3 [k].Remove (1) + ",";
									} else if (array3 [k].EndsWith ("C")) {
										strTempMsgHead += UIGame4ChatPage.CARD_TYPE_SHOW [2] + array3 [k].Remove (1) + ",";
									} else if (array3 [k].EndsWith ("D")) {
										strTempMsgHead += UIGame4ChatPage.CARD_TYPE_SHOW [0] + array3 [k].Remove (1) + ",";
									} else if (array3 [k].EndsWith ("S")) {
										strTempMsgHead += UIGame4ChatPage.CARD_TYPE_SHOW [3] + array3 [k].Remove (1) + ",";
									}
								}
								// The replace covers the whole header, so a one-character rank "0"
								// shows as "10". For example "0:AH-0S" gives "Community Cards: ["
								// + CARD_TYPE_SHOW[1] + "A," + CARD_TYPE_SHOW[3] + "10", and the
								// trailing comma is then removed.
								strTempMsgHead = strTempMsgHead.Replace ("0", "10");
								if (strTempMsgHead.EndsWith (",")) {
									strTempMsgHead = strTempMsgHead.Remove (strTempMsgHead.Length - 1);
								}
								strTempMsgHead += "]   ";
							} else if (array2 [0] == swf.body.info [i].chair) {
								array3 = array2 [1].Split (new char[]{ '-' });
								strTempMsg = "Hold Cards: [";
								for (int k = 0; k < array3.Length; k++) {
									if (array3 [k].EndsWith ("H")) {
										strTempMsg += UIGame4ChatPage.CARD_TYPE_SHOW [1] + array3 [k].Remove (1) + ",";
									} else if (array3 [k].EndsWith ("C")) {
										strTempMsg += UIGame4ChatPage.CARD_TYPE_SHOW [2] + array3 [k].Remove (1) + ",";
									} else if (array3 [k].EndsWith ("D")) {
										strTempMsg += UIGame4ChatPage.CARD_TYPE_SHOW [0] + array3 [k].Remove (1) + ",";
									} else if (array3 [k].EndsWith ("S")) {
										strTempMsg += UIGame4ChatPage.CARD_TYPE_SHOW [3] + array3 [k].Remove (1) + ",";
									}
								}
								strTempMsg = strTempMsg.Replace ("0", "10");

								if (strTempMsg.EndsWith (",")) {
									strTempMsg = strTempMsg.Remove (strTempMsg.Length - 1);
								}
								strTempMsg += "] ";
							}
						}				
					}
				} else
					strTempMsg = swf.body.info [i].card;	
			} else if (swf.body.info [i].refStr.StartsWith ("SA")) {
                string roomId = swf.body.info[i].table;
                string periode = swf.body.info[i].periode;
                strTempMsg = LocManager.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_CLICK_FOR_DETAILS);
				// roomId and periode are declared inside the loop body, so each lambda captures
				// its own row's values and not the last row's.
				ChatItem_2.GetComponent<Button>().onClick.AddListener(() => { this.JumpGame("17", roomId, periode); });
			} else if (swf.body.info [i].refStr.StartsWith ("SB")) {
                string roomId = swf.body.info[i].table;
                string periode = swf.body.info[i].periode;
                strTempMsg = LocManager.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_CLICK_FOR_DETAILS);
				ChatItem_2.GetComponent<Button>().onClick.AddListener(() => { this.JumpGame("18", roomId, periode); });
			} else if (swf.body.info [i].refStr.StartsWith ("SC") == true) {
                string roomId = swf.body.info[i].table;
                string periode = swf.body.info[i].periode;
                strTempMsg = LocManager.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_CLICK_FOR_DETAILS);
				ChatItem_2.GetComponent<Button>().onClick.AddListener(() => { this.JumpGame("19", roomId, periode); });
			} else if (swf.body.info [i].refStr.StartsWith ("SD") == true) {
                string roomId = swf.body.info[i].table;
                string periode = swf.body.info[i].periode;
                strTempMsg = LocManager.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_CLICK_FOR_DETAILS);
                ChatItem_2.GetComponent<Button>().onClick.AddListener(() => { this.JumpGame("20", roomId, periode); });
			} else if (swf.body.info [i].refStr.StartsWith ("HR") == true) {
                string roomId = swf.body.info[i].table;
                string periode = swf.body.info[i].periode;
                strTempMsg = LocManager.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_CLICK_FOR_DETAILS);
				ChatItem_2.GetComponent<Button> ().onClick.AddListener (() => {
					this.JumpGame ("30", roomId, periode);
				});
			} else if (swf.body.info [i].refStr.StartsWith ("GL")) {
				string roomId = swf.body.info [i].table;
				// GL passes the full refStr as the second value in place of periode; JumpGame "40"
				// sends it in the detail query.
				string ced = swf.body.info [i].refStr;
				strTempMsg = LocManager.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_CLICK_FOR_DETAILS);
				ChatItem_2.GetComponent<Button> ().onClick.AddListener (() => {
					this.JumpGame ("40", roomId, ced);
				});
			} else if (swf.body.info [i].refStr.StartsWith ("SE") == true) {
                string roomId = swf.body.info[i].table;
                string periode = swf.body.info[i].periode;
                strTempMsg = LocManager.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_CLICK_FOR_DETAILS);
                ChatItem_2.GetComponent<Button>().onClick.AddListener(() => { this.JumpGame("21", roomId, periode); });
			} else if (swf.body.info [i].refStr.StartsWith ("SH") == true) {
                string roomId = swf.body.info[i].table;
                string periode = swf.body.info[i].periode;
                strTempMsg = LocManager.GetInstance().GetText(LocKey.KEY_EVROLIA_RECORDS_CLICK_FOR_DETAILS);
                string typeString = swf.body.info[i].refStr;
                ChatItem_2.GetComponent<Button>().onClick.AddListener(() => { this.JumpGame("25", roomId, periode); });
			}
			// The community-card header, when present, is placed before the row's own card text.
			ChatItem_2.transform.Find ("card").GetComponent<Text> ().text = strTempMsgHead + strTempMsg;
		}

		//如果是页数等1不显示上一页按钮
		if (swf.body.hal == 1) {
			preBtn.gameObject.SetActive(false);
		} else {
			preBtn.gameObject.SetActive(true);
		}

		// Pages hold ten records: totalrec 25 gives ceil(2.5) = 3 pages, and totalrec 0 gives 0,
		// so hal >= 0 hides the next button.
		int totalPage = (int)Mathf.Ceil (swf.body.totalrec / 10.0f);

		//如果是页数等类总页数不显示下一页按钮
		if (swf.body.hal >= totalPage) {
			nextBtn.gameObject.SetActive(false);
		} else {
			nextBtn.gameObject.SetActive(true);
		}

		//如果总页数只有1页 隐藏上一页和下一页按钮
		if (swf.body.info.Length == 0) {
			nextBtn.gameObject.SetActive(false);
			preBtn.gameObject.SetActive(false);
		}

		// Label reads the localized prefix followed by "current/total", for example "2/3".
		pageShowText.text = LocManager.GetInstance().GetText(LocKey.KEY_TRANSACTION_INPAGE_PAGE_TEXT_PRE) + nowPage + "/" + totalPage;
	}

	
	
	//显示金额.
	private void ShowWinLoseAll(long swa, long swb, long swc)
	{
		((Text)mBottleTotal.transform.Find("deposit").GetComponent<Text>()).text = CoinFormat.Kmb2(swa);
		((Text)mBottleTotal.transform.Find("withdraw").GetComponent<Text>()).text = CoinFormat.Kmb2(swb);
		((Text)mBottleTotal.transform.Find("winlose").GetComponent<Text>()).text = CoinFormat.Kmb2(swc);
	}
	
	
	//将二进制数据转换成扑克牌字符串.
	private string BinCard2PokerCardShow(string swd)
	{
        // The string needs at least two characters. When the second one is ':', the first two are
        // dropped, so "1:[AH-KD]" becomes "[AH-KD]", then "[AHKD]" once dashes are removed, and
        // the split gives {"", "AHKD", ""} for GetPokerString.
        if (swd[1].CompareTo(':') == 0)
		{
			swd = swd.Remove (0, 2);
		}
		swd = swd.Replace ("-", string.Empty);
		string [] swe = swd.Split(new char[] { '[', ']' });

		return Game6.UIGame6Config.GetPokerString(swe);
	}
	//下一页.
	private void ClickNextPageButton()
	{
		// The target page is not range-checked here; the button visibility set in ProcessQueryBank
		// is what keeps requests inside 1..totalPage.
		if (CurPageType == UIBankRecordPageWlClick.RecordSource.Lobby) {
			LobbyManager.GetInstance().ReqBankTransactionRecord(70, queryDate, nowPage + 1);
		} else if (CurPageType == UIBankRecordPageWlClick.RecordSource.NumberGame) {
			LobbyManager.GetInstance().ReqGameTransactionRecord(89, queryDate, nowPage + 1);
		}
	}

	//上一页.
	private void ClickPreviousPageButton()
	{
		if (CurPageType == UIBankRecordPageWlClick.RecordSource.Lobby) {
			LobbyManager.GetInstance().ReqBankTransactionRecord(70, queryDate, nowPage - 1);
		} else if (CurPageType == UIBankRecordPageWlClick.RecordSource.NumberGame) {
			LobbyManager.GetInstance().ReqGameTransactionRecord(89, queryDate, nowPage - 1);
        }
	}

	//转化QiuQiu牌.
	private string ParseQiuQiuCard(string swf)
	{
		// Replace order matters. Traced on an input shaped like "1:[a-b;c-d],2:[e-f]", the steps
		// yield "1:[ab,cd] \t2:[ef]": commas become tab separators, semicolons become commas, and
		// the last two characters are swapped for a closing bracket. Input under two characters by
		// then throws.
		swf = swf.Replace (",", "]\t");
		swf = swf.Replace ("-", string.Empty);
		swf = swf.Replace (";", ",");
		swf = swf.Replace ("[", string.Empty);
		swf = swf.Replace ("]", "; ");
		swf = swf.Replace (":", ":[");
		swf = swf.Replace ("; ;", "]");
		swf = swf.Remove (swf.Length - 1);
		swf = swf.Remove (swf.Length - 1);
		swf += "]";
		return swf;
	}
	
	// Use this for initialization
	void Start () 
	{
	}

	//清空场记录条目
	private void ClearWinLoseContent() {
		// Removes children from last to first so indexes stay valid. Destroy takes effect at the
		// end of the frame, so new rows added this frame briefly sit beside the old ones.
		for (int i = mWlItemContent.transform.childCount - 1; i >= 0; i--) {
			GameObject.Destroy (mWlItemContent.transform.GetChild (i).gameObject);
		}
	}

	//返回玩家详情界面
	private void ClickWinloseCloseButton() {
		SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
		// Hides the detail window, and the companion window only if one is assigned.
		mWinLoseWindow.SetActive (false);
		if (m_WinLoseWindowSync != null) {
			m_WinLoseWindowSync.SetActive (false);
		}
	}

	//清空银行记录条目
	private void ClearWinLoseContents()
	{	
		// Same backward removal as ClearWinLoseContent, applied to the summary list; the totals
		// are then reset to zero.
		for (int i = mTransItemContent.transform.childCount - 1; i >= 0; i--)
		{
			GameObject.Destroy(mTransItemContent.transform.GetChild(i).gameObject);	
		}
		ShowWinLoseAll (0, 0, 0);
	}

	#region OnDisable && OnEnable
	/// <summary>
	/// UI销毁时调用对应事件的反注册
	/// </summary>
	void OnDisable()
	{
		// Removes exactly the listeners added in OnEnable, so repeated enable and disable cycles
		// do not stack handlers.
		mBackButton.onClick.RemoveListener (this.ClickBackButton);
		mWinloseCloseBtn.onClick.RemoveListener (this.ClickWinloseCloseButton);
		nextBtn.onClick.RemoveListener (this.ClickNextPageButton);
		preBtn.onClick.RemoveListener (this.ClickPreviousPageButton);

		// Unsubscribes only when the notifier already exists, so disabling does not go through
		// GetInstance when there is none.
		if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
		{
			GlobalEventNotify.GetInstance().Unsubscribe(22, this.handQueryTransEvent);
			GlobalEventNotify.GetInstance().Unsubscribe(23, this.handQueryTransEvent);
		}

	}

	private void OnDestroy()
	{
		mBackButton = null;
		mWlButton = null;
		mTransItemContent = null;
		mTransItemTemplate = null;
		mBottleTotal = null;
		mBottleTotalWl = null;
		mWlItemContent = null;
		mWlItemTemplate = null;
		mWinLoseWindow = null;
		m_WinLoseWindowSync = null;
		mWinloseCloseBtn = null;
	}

    private void AdjustCellSize(Text txt, Image img)
    {
        // Keeps the image height and sets only its width to the text's preferred width.
        Vector2 temp = img.rectTransform.sizeDelta;
        temp.x = txt.preferredWidth;
        img.rectTransform.sizeDelta=temp;
    }

	//生命周期.
	void OnEnable()
	{
        string titleStr = LocManager.GetInstance().GetText(LocKey.KEY_TRANSACTION_TRANSACTION_FOR);
        // Rebuilt on every enable, with "{NAME}" replaced by the logged-in account name.
        titleStr = titleStr.Replace("{NAME}", LoginManager.GetInstance().GetAccountBaseInfo().name);
        mTransforTitleText.text = titleStr;

        GlobalEventNotify.GetInstance().Subscribe(22, this.handQueryTransEvent);
		GlobalEventNotify.GetInstance().Subscribe(23, this.handQueryTransEvent);
		// The two object arrays are always set opposite to each other. Old objects show, and the
		// others hide, only when the app identifier equals NORMAL_APP_LIVE_ID and the app is not
		// the Windows player; otherwise the reverse holds. Null entries are skipped.
		if(Application.identifier == LoginManager.NORMAL_APP_LIVE_ID && Application.platform != RuntimePlatform.WindowsPlayer)
		{
			bool showOld = true;
			for (int i = 0; i < oldApkThings.Length; i++)
			{
				if (oldApkThings[i]!=null)
				{
					oldApkThings[i].gameObject.SetActive(showOld);
				}
			}
			for (int i = 0; i < glxApkThings.Length; i++)
			{
				if (glxApkThings[i]!=null)
				{
					glxApkThings[i].gameObject.SetActive(!showOld);
				}
			}
		}
		else
		{
			bool showOld = false;
			for (int i = 0; i < oldApkThings.Length; i++)
			{
				if (oldApkThings[i]!=null)
				{
					oldApkThings[i].gameObject.SetActive(showOld);
				}
			}
			for (int i = 0; i < glxApkThings.Length; i++)
			{
				if (glxApkThings[i]!=null)
				{
					glxApkThings[i].gameObject.SetActive(!showOld);
				}
			}
		}

		// Guests always get the non-old set, overriding the identifier check above.
		if(LoginManager.GetInstance().IsGuest())
		{
			bool showOld = false;
			for (int i = 0; i < oldApkThings.Length; i++)
			{
				if (oldApkThings[i]!=null)
				{
					oldApkThings[i].gameObject.SetActive(showOld);
				}
			}
			for (int i = 0; i < glxApkThings.Length; i++)
			{
				if (glxApkThings[i]!=null)
				{
					glxApkThings[i].gameObject.SetActive(!showOld);
				}
			}
		}

		// Button listeners are added after the event subscriptions and are matched one for one by
		// the removals in OnDisable.
		mBackButton.onClick.AddListener (this.ClickBackButton);
		mWinloseCloseBtn.onClick.AddListener (this.ClickWinloseCloseButton);
		nextBtn.onClick.AddListener (this.ClickNextPageButton);
		preBtn.onClick.AddListener (this.ClickPreviousPageButton);
	}

    #endregion
}
