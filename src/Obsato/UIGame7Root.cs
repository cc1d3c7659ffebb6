/*
 * Runs the client side of a numbered-ball roulette table. It reads the room snapshot from the
 * lobby, sends bet, undo, clear, repeat, double, confirm, history and leave requests as JSON
 * through PageManager.bbb, and applies the server replies that arrive on global event 9. Each
 * reply first passes a logic-sequence check that starts a reconnect when messages are skipped,
 * then a dispatch on subCmd updates the bet dictionaries, the balance fields and the child views.
 * Bets are kept per table cell index in three dictionaries: own pending, own confirmed, and
 * everyone's confirmed. Limit checks index the per-type min and max arrays by OddsType. MyStart
 * must run before any bet call, because it subscribes to the events and fills the limits, odds and
 * game id through UpdateRoom.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ClientProto;
using RouletteProto;
using static Game6.UIGame6PositionChange;

namespace Obsato
{
	public class UIGame7Root : MonoBehaviour
	{
		[SerializeField] private UIGame7TextInfo mTextInfoScp;
		[SerializeField] private UIGame7DataBase mDataBaseScp;
		[SerializeField] private UIGame7WhirlManager mWhirlMgScp;
		[SerializeField] private UIGame7TableChips mTableChipsScp;
		[SerializeField] private UIGame7TableButtons mTableButtonsScp;
		[SerializeField] private UIGame7Prompt mTableTipsScp;
		[SerializeField] private UIGame7Box mBoxInfoScp;
		[SerializeField] private UIGame7Resulet mResultScp;
		[SerializeField] private UIGame7LiveStream m_LiveStream;
		[SerializeField] private UIGame7FloatingBox m_FloatingBox;

		[SerializeField] private Game12.UIGame12DataHistroyItem mHistoryDetail;

		#region ART FONT
		[SerializeField] private Sprite mArtFontBetConfirmSpt;
		[SerializeField] private Sprite mArtFontChipsBugouSpt;
		[SerializeField] private Sprite mArtFontPlaceBetsSpt;
		[SerializeField] private Sprite mArtFontStartdealingSpt;
		#endregion
		
		#region need local start
		/// <summary>
		/// When set, Start calls MyStart itself; otherwise MyStart runs only when something else
		/// calls it.
		/// </summary>
		[SerializeField] private bool m_NeedLocalStart;
		#endregion
		// 桌子类型
		public 	enTableType CurTableType = enTableType.T50;
		// 基础小红的大小
		private long BaseOneChip = 1000;
		// 是否第一次收到房间信息
		bool IsFirst = true;
		// 总筹码
		public long CurTotalJotten
		{
			get;
			private set;
		} = 0;
		// 最小限红
		public long CurMinBlind
		{
			get;
			private set;
		} 
		// 最小下注限红
		public long CurMinBlindForChips
		{
			get;
			private set;
		} 
		// 最大限红
		public long CurMaxBlind
		{
			get;
			private set;
		}
		// 当前已确认筹码
		public long CurConfirmBetChips
		{
			get;
			private set;
		} 
		// 当前未提交的筹码
		public long CurUnConfirmChips
		{
			get;
			private set;
		} = 0;
		// 当前所有的筹码
		public long CurTotalChips
		{
			get;
			private set;
		}
		// 一个筹码多大
		public long CurOneChips
		{
			get;
			private set;
		}
		// 本局输赢
		public long CurWinLose
		{
			get;
			private set;
		}

		/// <summary>
		/// Per-chip display amounts taken from the room's blindShow list, which UpdateRoom also
		/// hands to the table buttons.
		/// </summary>
		public long[] CurAllBlind
		{
			get;
			private set;
		}

		/// <summary>
		/// Per-bet-type maximum limits, indexed by the OddsType value cast to int. Bet checks
		/// compare a cell's pending plus confirmed total against this and CurAllMinBlind. Null
		/// until UpdateRoom assigns it.
		/// </summary>
		public long[] CurAllMaxBlind
		{
			get;
			private set;
		}

		/// <summary>
		/// Per-bet-type minimum limits, indexed like CurAllMaxBlind. SaveBetDicFormOneBet reads it,
		/// so it must be assigned before any bet is saved.
		/// </summary>
		public long[] CurAllMinBlind
		{
			get;
			private set;
		}

		/// <summary>
		/// Odds per bet type, indexed like the limit arrays. The floating box receives -1 while
		/// this is still null.
		/// </summary>
		public float[] CurODDS
		{
			get;
			private set;
		}
		// 赔率十倍以上的投注类型
		private List<OddsType> CurTenWinType = new List<OddsType>();
		// 未提交的筹码
		private Dictionary<int, long> mUnConfirmNumberDic = new Dictionary<int, long>();
		// 已经提交的筹码
		private Dictionary<int, long> mConfirmBeNumberDic = new Dictionary<int, long>();

		//服务器发送的总共所有人提交的筹码
		private Dictionary<int, long> mTotalCofmNumberDIc = new Dictionary<int, long>();
		// 游戏id
		public string CurGameId
		{
			get;
			private set;
		} = string.Empty;

		public string CurRoomId
		{
			get;
			private set;
		} = string.Empty;

		// 用户基本信息
		private RouletteProto.ChairStatus CurPlayerInfo;
		/// <summary>
		/// -1 means the last saved bet left its cell inside the limits. Otherwise it holds that
		/// bet's type index: SendConfirmBet then refuses to send, and ProcessBet shows that type's
		/// limit pair.
		/// </summary>
		public int CurErrorOddsIndex
		{
			get;
			private set;
		} = -1;

		// 周期信息
		public string CurUniqueId
		{
			get;
			private set;
		} = string.Empty;

		/// <summary>
		/// Sequence number of the last accepted server message. ProcessNeedRevertGame compares each
		/// incoming message with it, and -1 marks that a reconnect was started.
		/// </summary>
		public int LogicSeq
		{
			get;
			private set;
		} = 0;

		public RouletteProto.historyBallLists BigballList
		{
			get;
			private set;
		} = null;

		/// <summary>
		/// Cell indices highlighted as winners for the current result. SetHightLight fills it and
		/// ClearAllBetEvent empties it.
		/// </summary>
		private List<int> mWinGameBetDIc = new List<int>();

		private int TotalCount = 80000;
		private int CurCount = 80000;
		/// <summary>
		/// The running highlight coroutine, kept so that a new result or a new round can stop it
		/// before another one starts.
		/// </summary>
		Coroutine ShanshuoCor;

		private int tempBall = 1;
		/// <summary>
		/// Set in Awake and cleared in OnDestroy, so Instance is null before this component wakes
		/// and after it is destroyed.
		/// </summary>
		private static UIGame7Root _instance = null;

		public static UIGame7Root Instance
		{
			get { return _instance; }
		}

		#region monobehaviour

		private void Awake()
		{
			_instance = this;
		}

		private void Start()
		{
			if (m_NeedLocalStart)
			{
				MyStart();
			}
		}

		/// <summary>
		/// Polled every frame. Escape toggles the leave confirmation box. The layout comes from the
		/// Q and W keys on Windows and from the accelerometer elsewhere, and each branch acts only
		/// when ChangeWhirl returns true.
		/// </summary>
		private void Update()
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				if (mBoxInfoScp.IsOpen)
				{
					mBoxInfoScp.CloseBox();
				}
				else
				{
					mBoxInfoScp.OpenBox(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_BOX_TITLE_LEAVE),
						Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_BOX_CONTENT_LEAVE),
						HandleLeaveRequest);
				}
			}

			if (Application.platform == RuntimePlatform.WindowsPlayer ||
			    Application.platform == RuntimePlatform.WindowsEditor)
			{
				if (Input.GetKeyDown(KeyCode.Q))
				{
					if (mWhirlMgScp.ChangeWhirl(enPositionType.VerticalScreen))
					{
						if (m_FloatingBox)
						{
							m_FloatingBox.Close();
						}

						mDataBaseScp.CloseAllPage();
						mTableButtonsScp.ShowDataClickImg(string.Empty);
					}
				}
				else if (Input.GetKeyDown(KeyCode.W))
				{
					if (mWhirlMgScp.ChangeWhirl(enPositionType.HorizontalScreen))
					{
						if (m_FloatingBox)
						{
							m_FloatingBox.Close();
						}
						
						// Entering the horizontal layout reopens the payout page through
						// HandleSpecialOpen instead of closing the data pages.
						HandleSpecialOpen();
					} 
				}
			}
			else
			{
				// A tilt of 0.8 or more on x, in either direction, asks for the vertical layout.
				// Both checks run every frame, so if x and y both pass 0.8 the horizontal request
				// is made second.
				if (Input.acceleration.x >= 0.8f || Input.acceleration.x <= -0.8f)
				{
					if (mWhirlMgScp.ChangeWhirl(enPositionType.VerticalScreen))
					{
						if (m_FloatingBox)
						{
							m_FloatingBox.Close();
						}
						
						Singleton<GameManager>.GetInstance().ChangeLPUIDisplayInGame(false);
						mDataBaseScp.CloseAllPage();
						mTableButtonsScp.ShowDataClickImg(string.Empty);
					}
				}

				if (Input.acceleration.y >= 0.8f || Input.acceleration.y <= -0.8f)
				{
					if (mWhirlMgScp.ChangeWhirl(enPositionType.HorizontalScreen))
					{
						if (m_FloatingBox)
						{
							m_FloatingBox.Close();
						}
						
						Singleton<GameManager>.GetInstance().ChangeLPUIDisplayInGame(true);
						HandleSpecialOpen();
					}
				}
			}
		}

		/// 销毁单例
		void OnDestroy()
		{
			// Removes the two handlers that MyStart registered, but only when the notifier
			// instance already exists.
			if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate())
			{
				Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(9, HandleGameMessageEvent);
				Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(14, HandleRoomRevertEvent);
			}

			_instance = null;
			mTextInfoScp = null;
			mDataBaseScp = null;
			mWhirlMgScp = null;
			mTableChipsScp = null;
			mTableButtonsScp = null;
			mTableTipsScp = null;
			mBoxInfoScp = null;
			mResultScp = null;
			CurPlayerInfo = null;
			mUnConfirmNumberDic = null;
			mConfirmBeNumberDic = null;
			mTotalCofmNumberDIc = null;
			CurTenWinType = null;
			mWinGameBetDIc = null;
			mHistoryDetail = null;
			ShanshuoCor = null;
			mArtFontBetConfirmSpt = null;
			mArtFontChipsBugouSpt = null;
			m_LiveStream = null;
		}

		#endregion

		#region CALLBACK

		public void MyStart()
		{
			mDataBaseScp.MyStart();
			mTableButtonsScp.MyStart();
			m_LiveStream.MyStart();
			
			//声音
			Singleton<SoundManager>.GetInstance()
				.playLoopBackgroundingEffectSound(
					Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_BG),
					true);
		
			if(Singleton<GameManager>.GetInstance().IsLandscape())
				HandleSpecialOpen();
			
			Singleton<GlobalEventNotify>.GetInstance().Subscribe(9, HandleGameMessageEvent);
			Singleton<GlobalEventNotify>.GetInstance().Subscribe(14, HandleRoomRevertEvent);
			// IsFirst goes back to true before UpdateRoom, so the layout and table type are chosen
			// again from this room's type. Pending lobby messages are cleared afterwards and the
			// history detail panel is closed.
			CurErrorOddsIndex = -1;
			IsFirst = true;
			UpdateRoom();
			Singleton<LobbyManager>.GetInstance().GetPendingMessages().Clear();
			mHistoryDetail.OnCloseClicked();
		}

		/// <summary>
		/// 发送历史记录查询请求
		/// </summary>
		public void SendHistoryDetail(int a, string b, int c)
		{
			// Shows the detail panel for a and b at once, then asks the server for the bets of
			// history id c. ProcessHistoryDetail fills the panel when subCmd 15 comes back.
			mHistoryDetail.ShowWithPeriod(a, b); 
			RouletteProto.CS_SUBS_QUERY_HISTORY_DETAIL history = new RouletteProto.CS_SUBS_QUERY_HISTORY_DETAIL
			{
				historyUniqueId = c
			};
			var str = JsonUtility.ToJson(history);
			PageManager.bbb(CommandId.CMD_GAME_MESSAGE, CurGameId,
				(int) RouletteProto.MsgCode.CODE_QUERY_HISTORY_Detail, str);
		}

		// --------------------------------------
		// 显示限红/赔率
		// --------------------------------------
		public void HandleLimitClick()
		{
			var show = false;
			print("send data request about limit");
			// ShowDataPage returns whether the page ended up open, and the button highlight is set
			// to the page tag or cleared to match.
			show = mDataBaseScp.ShowDataPage(UIGame7DataBase.enDataPageType.Limit,
				 mWhirlMgScp.GetCurScenceStatus() ==
				enPositionType.VerticalScreen);
			mTableButtonsScp.ShowDataClickImg(show ? "限制" : string.Empty);
		}
		
		public void HandlePayoutClick()
		{
			var show = false;
			print("send data request about payout");
			show = mDataBaseScp.ShowDataPage(UIGame7DataBase.enDataPageType.Payout,
				 mWhirlMgScp.GetCurScenceStatus() ==
				enPositionType.VerticalScreen);
			mTableButtonsScp.ShowDataClickImg(show ? "赔率" : string.Empty);
		}

		private void HandleSpecialOpen()
		{
			// Marks the payout button only when SpecialOpen reports that the payout page was
			// opened.
			if (mDataBaseScp.SpecialOpen(UIGame7DataBase.enDataPageType.Payout))
			{ 
				mTableButtonsScp.ShowDataClickImg("赔率");
			}
		}
		
		public enPositionType GetCurScenceStatus()
		{
			return mWhirlMgScp.GetCurScenceStatus();
		}

		internal void OpenFLoatBoxWillChipsPressDown(int a, bool b, bool c, Vector3 d)
		{
			if (m_FloatingBox)
			{
				// b selects a special bet. a is offset by 60 into the 60–80 cell range, so a = 3
				// becomes 63, which TransformTypeFromIndexType maps to enOdds_smallBig; that
				// type's limits and odds are shown. Otherwise the limits and odds at index 0 are
				// used.
				long min = 0;
				long max = 0;
				// -1 is passed through as the odds while no odds have been received.
				float odds = -1f;
				if (b)
				{
					a += 60;
					var type = OddsType.enOdds_straightSingle;
					TransformTypeFromIndexType(out type, a);
					min = CurAllMinBlind[(int) type];
					max = CurAllMaxBlind[(int) type];
					if (CurODDS != null)
					{
						odds = CurODDS[(int) type];
					}
				}
				else
				{
					min = CurAllMinBlind[0];
					max = CurAllMaxBlind[0];
					if (CurODDS != null)
					{
						odds = CurODDS[0];
					}
				}

				m_FloatingBox.Show(d, min, max, odds, c);
			}
		}

		internal void CloseFLoatBoxWillChipsPressUp()
		{
			if (m_FloatingBox)
			{
				m_FloatingBox.Close();
			}
		}

		public void SendExternClickBet(int a)
		{
			// The balance check subtracts the pending chips as well as the new chip. Balance 1000,
			// pending 800 and chip 300 give -100, so the bet is refused with the not-enough
			// prompt.
			if (CurTotalJotten - CurUnConfirmChips - CurOneChips < 0)
			{
				ShowTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_PROMPT_CHIPS_NOTENOUGT), 2);
				return;
			}

			var type = OddsType.enOdds_straightSingle;
			// a is a special cell index from 60 to 80, and type and betStart come from the cell
			// mapping. The limit is checked against pending plus confirmed plus one chip on that
			// cell: 400 pending and 0 confirmed with a 100 chip gives 500, which is rejected if
			// the type's maximum is below 500.
			var i = TransformTypeFromIndexType(out type, a);
			long result = 0;
			if (mUnConfirmNumberDic.ContainsKey(a))
			{
				result += mUnConfirmNumberDic[a];
			}

			if (mConfirmBeNumberDic.ContainsKey(a))
			{
				result += mConfirmBeNumberDic[a];
			}

			result = CurOneChips + result;
			if (CurAllMinBlind[(int) type] > result || result > CurAllMaxBlind[(int) type])
			{
				ShowTipsOutOfRange(a);
				return;
			}

			// Only the request is sent here. The dictionaries and totals change when the server
			// echoes the bet as subCmd 1 in ProcessBet.
			var data = new RouletteProto.CS_SUBS_SEND_BET
			{
				betType = type,
				betStart = i,
				betCount = CurOneChips
			};
			var dataS = JsonUtility.ToJson(data);
			PageManager.bbb(CommandId.CMD_GAME_MESSAGE, CurGameId,
				(int) RouletteProto.MsgCode.CODE_BET, dataS);
		}

		public void SendNumberClickBet(int a)
		{
			Debug.LogError("CurOneChipsNow:" + CurOneChips);
			// 从数字的按钮发过来的是编号。0到50.50尾赔率0的编号
			if (CurTotalJotten - CurUnConfirmChips - CurOneChips < 0)
			{
				ShowTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_PROMPT_CHIPS_NOTENOUGT), 2);
				return;
			}

			// 判断限红（这里限红用最小的就可以判定了）
			if (CurTableType == enTableType.T50)
			{
				// On the 50-ball table the button number is shifted down by one and used as the
				// dictionary key; on the other tables the key is the button number minus one. On
				// T50, button 7 gives key 6 and betStart 6, and button 1 gives key 0 and is sent
				// as betStart 50. On T36, button 7 gives key 6 and betStart 7.
				a -= 1;
			}

			var realOne = CurTableType == enTableType.T50 ? a : a - 1;
			long result = 0;
			if (mUnConfirmNumberDic.ContainsKey(realOne))
			{
				result += mUnConfirmNumberDic[realOne];
			}

			if (mConfirmBeNumberDic.ContainsKey(realOne))
			{
				result += mConfirmBeNumberDic[realOne];
			}

			result = CurOneChips + result;
			// Straight-number bets always use limit index 0 here.
			if (CurAllMinBlind[0] > result || result > CurAllMaxBlind[0])
			{
				ShowTipsOutOfRange(realOne);
				return;
			}

			// Ball 0 on the 50-ball table travels as betStart 50, and TransformBetTypeIndex maps
			// 50 back to cell 0.
			if (a == 0 && CurTableType == enTableType.T50)
			{
				a = 50;
			}

			var data = new RouletteProto.CS_SUBS_SEND_BET
			{
				betType = OddsType.enOdds_straightSingle,
				betStart = a,
				betCount = CurOneChips
			};
			var dataS = JsonUtility.ToJson(data);
			PageManager.bbb(CommandId.CMD_GAME_MESSAGE, CurGameId,
				(int) RouletteProto.MsgCode.CODE_BET, dataS);
		}

		private void ShowTipsOutOfRange(int a)
		{
			// Only special cells from 60 to 80 resolve to their own type. Every number cell falls
			// through to enOdds_straightSingle, so its message shows the straight limits.
			OddsType type;
			TransformTypeFromIndexType(out type, a);
			var show = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_CONFIRM_ERROR);
			show = string.Format(show, UIGame7Config.GetKg(CurAllMinBlind[(int) type]),
				UIGame7Config.GetKg(CurAllMaxBlind[(int) type]));
			ShowTips(show);
		}

		public void SetOneChips(long a)
		{
			// Zero or negative values are ignored, so CurOneChips keeps its previous value.
			if (a > 0)
			{
				Debug.LogError("setOneChipS:" + a);
				CurOneChips = a;
			}
		}

		public void SendUndoBet()
		{
			// Undo, clear, repeat and double send an empty body. The undo, repeat and double
			// replies carry a new pending list that the matching Process method rebuilds from,
			// while a clear reply only empties the pending cells.
			var data = new RouletteProto.SC_SUBS_SEND_BET_UNDO();
			var dataS = JsonUtility.ToJson(data);
			PageManager.bbb(CommandId.CMD_GAME_MESSAGE, CurGameId,
				(int) RouletteProto.MsgCode.CODE_BET_UNDO, dataS);
		}

		public void SendClearBet()
		{
			var data = new RouletteProto.SC_SUBS_SEND_BET_CLEAR();
			var dataS = JsonUtility.ToJson(data);
			PageManager.bbb(CommandId.CMD_GAME_MESSAGE, CurGameId,
				(int) RouletteProto.MsgCode.CODE_BET_CLEAR, dataS);
		}

		public void SendSameBet()
		{
			var data = new RouletteProto.SC_SUBS_SEND_SAME_GAME();
			var dataS = JsonUtility.ToJson(data);
			PageManager.bbb(CommandId.CMD_GAME_MESSAGE, CurGameId,
				(int) RouletteProto.MsgCode.CODE_BET_SAME, dataS);
		}

		public void Send2XBet()
		{
			// 这里要注意了。因为如果只检验服务器传来的限红可能会出问题。若2倍但是是null之类的情况，失败
			foreach (var data in mUnConfirmNumberDic)
			{
				OddsType type;
				TransformTypeFromIndexType(out type, data.Key);
				if (CurAllMinBlind[(int) type] > data.Value * 2 || data.Value * 2 > CurAllMaxBlind[(int) type])
				{
					ShowTipsOutOfRange(data.Key);
					return;
				}
			}

			var info = new RouletteProto.SC_SUBS_SEND_BET_2X();
			var infoS = JsonUtility.ToJson(info);
			PageManager.bbb(CommandId.CMD_GAME_MESSAGE, CurGameId,
				(int) RouletteProto.MsgCode.CODE_BET_2X, infoS);
		}

		public void SendConfirmBet()
		{
			// A pending cell outside its limits blocks confirmation, and the tip shows the min and
			// max for the offending type index.
			if (CurErrorOddsIndex == -1)
			{
				var data = new RouletteProto.SC_SUBS_SEND_BET_CONFIRM();
				var dataS = JsonUtility.ToJson(data);
				PageManager.bbb(CommandId.CMD_GAME_MESSAGE, CurGameId,
					(int) RouletteProto.MsgCode.CODE_BET_CONFIRM, dataS);
			}
			else
			{
				var show = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_CONFIRM_ERROR);
				show = string.Format(show, UIGame7Config.GetKg(CurAllMinBlind[CurErrorOddsIndex]),
					UIGame7Config.GetKg(CurAllMaxBlind[CurErrorOddsIndex]));
				ShowTips(show);
			}
		}

		public void SendLeaveRequest()
		{
			mBoxInfoScp.OpenBox(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_BOX_TITLE_LEAVE),
				Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_BOX_CONTENT_LEAVE), HandleLeaveRequest);
		}

		/// <summary>
		/// 发送数据请求并显示对应页面
		/// </summary>
		public void SendDataRequest(string nType, bool nShow = true)
		{
			// Only the history tag sends a query. Any other tag just switches the visible page
			// when nShow is true. ProcessRowHistory fills the history page when subCmd 14 arrives.
			switch (nType)
			{
				case "历史":
					var his = new RouletteProto.SC_SUBS_QUERY_ROW_HISTORY();
					var strr = JsonUtility.ToJson(his); //历史记录
					PageManager.bbb(CommandId.CMD_GAME_MESSAGE, CurGameId,
						(int) RouletteProto.MsgCode.CODE_QUERY_ROW_HISTORY, strr);
					break;
			}

			if (nShow)
				HandleDataPageShow(nType);
		}

		public void ShowTipsWithTime0()
		{
			mTableTipsScp.Show(mArtFontChipsBugouSpt, 2f);
			Singleton<SoundManager>.GetInstance()
				.playSoundBasedOnVolume(
					Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_NOMOREBET));
		}

		public void AddXiahuaxian(Text a)
		{
			try
			{
				a.resizeTextForBestFit = false;
				var width = a.rectTransform.sizeDelta.x;
				var preferred = a.preferredWidth;
				// Shrinks the font one point at a time until the preferred width fits the rect
				// width, then sizes the child image_underline to that width and 1 high. A missing
				// child leaves the cast null, and the resulting exception is only logged.
				while (width < preferred)
				{
					a.fontSize--;
					preferred = a.preferredWidth;
				}

				var underline = a.transform.Find("image_underline") as RectTransform;
				underline.sizeDelta = new Vector2(preferred, 1f);
			}
			catch (Exception e)
			{
				Debug.LogError("add underline error.\n" + e.Message);
			}
		}
		#endregion

		#region local call

		private void HandleGameMessageEvent(int nEventId, object nData)
		{
			// Payloads of any other type are ignored.
			if (nData.GetType() != typeof(RouletteEvent))
			{
				return;
			}

			var msg = (RouletteEvent) nData;
			var needRevert = false;
			// First pass: each sequenced subCmd is checked against LogicSeq before it is applied.
			// A mismatch starts a reconnect and the message is dropped. subCmd 12, 13, 14 and 15
			// skip this check and go straight to the second pass.
			switch (msg.subCmd)
			{
				case 1:
					needRevert = ProcessNeedRevertGame(msg.sendBet.logicSeq);
					break;
				case 6:
					needRevert = ProcessNeedRevertGame(msg.sendBet2X.logicSeq);
					break;
				case 8:
					needRevert = ProcessNeedRevertGame(msg.gameStart.logicSeq);
					break;
				case 5:
					needRevert = ProcessNeedRevertGame(msg.sameGame.logicSeq);
					break;
				case 3:
					needRevert = ProcessNeedRevertGame(msg.betUndo.logicSeq);
					break;
				case 7:
					needRevert = ProcessNeedRevertGame(msg.gameResult.logicSeq);
					break;
				case 4:
					needRevert = ProcessNeedRevertGame(msg.betClear.logicSeq);
					break;
				case 9:
					needRevert = ProcessNeedRevertGame(msg.stopBet.logicSeq);
					break;
				case 10:
					needRevert = ProcessNeedRevertGame(msg.dealing.logicSeq);
					break;
				case 2:
					// A confirm reply can only trigger a reconnect when it is this player's own
					// confirm.
					needRevert = ProcessNeedRevertGameForConfirm(msg.betConfirm.logicSeq, msg.betConfirm.playerid);
					break;
				case 16:
					needRevert = ProcessNeedRevertGame(msg.betError.logicSeq);
					break;
			}

			if (needRevert)
			{
				return;
			}

			// Second pass: dispatches on subCmd to the handler for that message; codes not listed
			// do nothing.
			switch (msg.subCmd)
			{
				case 1:
					ProcessBet(msg.sendBet);
					break;
				case 6:
					Process2xBet(msg.sendBet2X);
					break;
				case 3:
					ProcessUndoBet(msg.betUndo);
					break;
				case 4:
					ProcessClearBet(msg.betClear);
					break;
				case 5:
					ProcessSameBet(msg.sameGame);
					break;
				case 8:
					ProcessGameStart(msg.gameStart);
					break;
				case 9:
					ProcessGameStopBet(msg.stopBet);
					break;
				case 10:
					ProcessGameDealing(msg.dealing);
					break;
				case 2:
					ProcessConfirmBet(msg.betConfirm);
					break;
				case 7:
					ProcessGameRes(msg.gameResult);
					break;
				case 13:
					ProcessHistory(msg.queryHistory);
					break;
				case 12:
					ProcessLeaveGame(msg.backLobby);
					break;
				case 14:
					ProcessRowHistory(msg.rowHistory);
					break;
				case 15:
					ProcessHistoryDetail(msg.historyDetail);
					break;
				case 16:
					ProcessBetError(msg.betError);
					break;
			}
		}

		private void HandleRoomRevertEvent(int nEventId, object nData)
		{
			// On a reconnect whose snapshot carries the same non-zero logicSeq that is already
			// applied, the rebuild is skipped. Otherwise the whole table is reloaded from the
			// lobby's room body through UpdateRoom.
			var enterBody = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
			if (enterBody == null)
			{
				return;
			}

			if (enterBody.isReconnect)
			{
				var roomInfo = enterBody.roomInfo;
				var info = JsonUtility.FromJson<Poker7Proto.PveRoomPoker7Info>(roomInfo.fixRoomPrivate);
				if (info.gameStatus.logicSeq != 0 && info.gameStatus.logicSeq == LogicSeq)
				{
					return;
				}
			}

			UpdateRoom();
		}

		private bool ProcessNeedRevertGame(int a)
		{
			Debug.LogError("ISEQ:" + a + ":" + LogicSeq);
			// A message is accepted when LogicSeq equals its sequence or is up to two behind. With
			// LogicSeq 10, sequences 10, 11 and 12 are accepted and stored. 13 or 9 set LogicSeq
			// to -1, push the heartbeat time 2 seconds ahead and reconnect, returning true so the
			// caller drops the message.
			if (LogicSeq != a && LogicSeq != a - 1 && LogicSeq != a - 2)
			{
				Debug.LogError("ProcessNeedRevertGame:" + a + ":" + LogicSeq);
				LogicSeq = -1;
				NetWorkManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2f);
				NetWorkManager.Reconnect();
				return true;
			}

			LogicSeq = a;
			return false;
		}

		private bool ProcessNeedRevertGameForConfirm(int a, string b)
		{
			Debug.LogError("ISEQ:" + a + ":" + LogicSeq);
			// Only this player's own confirm can start a reconnect. Another player's confirm is
			// accepted and its sequence stored whatever its value.
			if (Singleton<LoginManager>.GetInstance().mAccountBaseInfo.id.CompareTo(b) == 0 &&
			    LogicSeq != a && LogicSeq != a - 1 && LogicSeq != a - 2)
			{
				Debug.LogError("ProcessNeedRevertGame:" + a + ":" + LogicSeq);
				LogicSeq = -1;
				NetWorkManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2f);
				NetWorkManager.Reconnect();
				return true;
			}

			LogicSeq = a;
			return false;
		}

		private void UpdateRoom()
		{
			// Rebuilds the whole table state from the lobby's room snapshot. It runs at start and
			// on every room-revert event, so it resets all totals and dictionaries before
			// re-adding bets.
			var enterBody = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
			if (enterBody == null)
			{
				return;
			}

			var roomInfo = enterBody.roomInfo;
			if (roomInfo == null)
			{
				Debug.LogError("RoomInfo is null !!");
				return;
			}

			var roomPrivate = roomInfo.fixRoomPrivate;
			if (roomPrivate == null)
			{
				Debug.LogError("fixRoomPrivate is null!!");
			}

			var info = JsonUtility.FromJson<RouletteProto.PveRoomRouletteInfo>(roomPrivate);
			// The table type and layout are chosen only on the first snapshot after MyStart.
			// roomtype 2 selects T24, 3 selects T36 and 4 selects T50; any other value leaves
			// CurTableType as it was, T50 by default.
			if (IsFirst)
			{
				IsFirst = false;
				var sceneStatus = Singleton<GameManager>.GetInstance().IsLandscape()
					? enPositionType.HorizontalScreen
					: enPositionType.VerticalScreen;
				switch (roomInfo.roomtype)
				{
					case 2:
						mTextInfoScp.SetTitle(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_LOBBY_TABLE_TITLE_24));
						mWhirlMgScp.InitWhirl(enTableType.T24, sceneStatus);
						mTableChipsScp.Init(enTableType.T24);
						CurTableType = enTableType.T24;
						break;
					case 3:
						mTextInfoScp.SetTitle(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_LOBBY_TABLE_TITLE_36));
						mWhirlMgScp.InitWhirl(enTableType.T36, sceneStatus);
						mTableChipsScp.Init(enTableType.T36);
						CurTableType = enTableType.T36;
						break;
					case 4:
						mTextInfoScp.SetTitle(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_LOBBY_TABLE_TITLE_50));
						mWhirlMgScp.InitWhirl(enTableType.T50, sceneStatus);
						mTableChipsScp.Init(enTableType.T50);
						CurTableType = enTableType.T50;
						break;
				}
			}

			if (info.gameStatus.gameStatus == GameState.enGameState_noStart)
			{
				Debug.Log("<color=#00FF41FF>---------------------------- waite game -----------------</color>");
			}

			CurMinBlind = info.blindMin;
			CurMaxBlind = info.blindMax;
			BaseOneChip = info.blindMin;
			CurAllBlind = info.blindShow;
			LogicSeq = info.gameStatus.logicSeq;
			CurPlayerInfo = info.gameStatus.nowPlayer;
			// The balance starts from the server's jetton, and pending bets are subtracted below
			// once they are summed.
			CurTotalJotten = info.gameStatus.nowPlayer.jetton;
			CurGameId = enterBody.gameid;
			CurRoomId = enterBody.roomid;
			CurConfirmBetChips = 0;
			CurUnConfirmChips = 0;
			CurWinLose = 0;
			BigballList = info.gameStatus.bigBallList;
			mDataBaseScp.SetData(UIGame7DataBase.enDataPageType.Statistic, null);
			// Missing bet lists are replaced with empty arrays so the loops below run unchanged.
			if (CurPlayerInfo.notSureBetList == null)
			{
				CurPlayerInfo.notSureBetList = new RouletteProto.oneBet[0];
			}

			if (CurPlayerInfo.confirmBetLists == null)
			{
				CurPlayerInfo.confirmBetLists = new RouletteProto.oneBet[0];
			}

			CurMinBlindForChips = -1;
			// Must run before the bets below are re-added, because it empties all three
			// dictionaries and zeroes the counters.
			ClearAllBetEvent();
			mTableChipsScp.RemoveAllBlueImg();
			mTableButtonsScp.Init(info.blindShow);
			mTextInfoScp.SetPeriodeText(info.gameStatus.gameUniqueId);
			// Each bet type whose odds are 10 or more is recorded for the lucky-win sound in
			// ProcessGameRes. The list is appended to on each call.
			for (var i = 0; i < info.odds.Length; ++i)
			{
				if (info.odds[i] >= 10f)
				{
					CurTenWinType.Add((OddsType) i);
				}
			}

			// 赔率
			var payout = new PayoutData
			{
				straight = new float[] {1f, info.odds[0]},
				smallbig = new float[] {1f, info.odds[2]},
				evenodd = new float[] {1f, info.odds[3]}
			};
			// Payout pairs are {1, odds}. T50 gets zero odds for red/black and dozen but fills
			// head and both even-odd pairs. T24 fills red/black, dozen and both even-odd pairs,
			// and T36 fills red/black and dozen only. Odds indices used: 0 straight, 1 red/black,
			// 2 small/big, 3 even/odd, 4 dozen, 6 head, 7 and 8 the even-odd pairs.
			if (CurTableType == enTableType.T50)
			{
				payout.redblack = new float[] {1f, 0f};
				payout.dozen = new float[] {1f, 0f};
				payout.head = new float[] {1f, info.odds[6]};
				payout.evenoddbig = new float[] {1f, info.odds[7]};
				payout.evenoddsmall = new float[] {1f, info.odds[8]};
			}
			else
			{
				payout.redblack = new float[] {1f, info.odds[1]};
				payout.dozen = new float[] {1f, info.odds[4]};
				payout.head = new float[] {1f, 0f};
				if (CurTableType == enTableType.T24)
				{
					payout.evenoddbig = new float[] {1f, info.odds[7]};
					payout.evenoddsmall = new float[] {1f, info.odds[8]};
				}
				else
				{
					payout.evenoddbig = new float[] {1f, 0f};
					payout.evenoddsmall = new float[] {1f, 0f};
				}
			}

			mDataBaseScp.SetData(UIGame7DataBase.enDataPageType.Payout, payout);
			CurODDS = info.odds;

			// 限红
			if (info.blindMinLists != null && info.blindMaxLists != null)
			{
				// Limit pairs use the same indices as the odds, with zero pairs for sections the
				// table lacks. The limit page is filled only when both lists arrived.
				var limit = new PayoutData
				{
					straight = new float[] {info.blindMinLists[0], info.blindMaxLists[0]},
					smallbig = new float[] {info.blindMinLists[2], info.blindMaxLists[2]},
					evenodd = new float[] {info.blindMinLists[3], info.blindMaxLists[3]}
				};
				if (CurTableType == enTableType.T50)
				{
					limit.redblack = new float[2];
					limit.dozen = new float[2];
					limit.head = new float[] {info.blindMinLists[6], info.blindMaxLists[6]};
					limit.evenoddbig = new float[] {info.blindMinLists[7], info.blindMaxLists[7]};
					limit.evenoddsmall = new float[] {info.blindMinLists[8], info.blindMaxLists[8]};
				}
				else
				{
					limit.redblack = new float[] {info.blindMinLists[1], info.blindMaxLists[1]};
					limit.dozen = new float[] {info.blindMinLists[4], info.blindMaxLists[4]};
					limit.head = new float[2];
					if (CurTableType == enTableType.T24)
					{
						limit.evenoddbig = new float[] {info.blindMinLists[7], info.blindMaxLists[7]};
						limit.evenoddsmall = new float[] {info.blindMinLists[8], info.blindMaxLists[8]};
					}
					else
					{
						limit.evenoddbig = new float[2];
						limit.evenoddsmall = new float[2];
					}
				}

				mDataBaseScp.SetData(UIGame7DataBase.enDataPageType.Limit, limit);
			}

			mDataBaseScp.OpenDefaultPage();
			// The limit arrays are assigned before the bets below are saved, because
			// SaveBetDicFormOneBet indexes them.
			CurAllMaxBlind = info.blindMaxLists;
			CurAllMinBlind = info.blindMinLists;
			foreach (var bet in CurPlayerInfo.confirmBetLists)
			{
				CurConfirmBetChips += bet.betCount;
				SaveBetDicFormOneBet(false, bet);
			}

			// SaveBetDicFormOneBet also added own confirmed bets to the everyone-total dictionary.
			// It is cleared here and rebuilt from allConfirmBetLists alone.
			mTotalCofmNumberDIc.Clear();
			foreach (var bet in info.gameStatus.allConfirmBetLists)
			{
				SaveTotalConfmFromOneBet(bet);
			}

			// Pending bets are restored only while betting is open; in any other phase they are
			// left out.
			if (info.gameStatus.gameStatus == GameState.enGameState_bet)
			{
				foreach (var bet in CurPlayerInfo.notSureBetList)
				{
					CurUnConfirmChips += bet.betCount;
					SaveBetDicFormOneBet(true, bet);
				}
			}

			// Example: jetton 5000 with 300 pending leaves CurTotalJotten at 4700 and
			// CurTotalChips at 300.
			CurTotalChips = CurUnConfirmChips;
			CurTotalJotten -= CurUnConfirmChips;
			ResetPlayerInfoText(false);

			var curStatus = info.gameStatus.gameStatus;
			// A result snapshot that has a last result with a player record is replayed through
			// ProcessGameRes. Without one, a result phase is shown as dealing.
			if (curStatus == GameState.enGameState_result && info.gameStatus.lastResult != null &&
			    info.gameStatus.lastResult.nowPlayer != null)
			{
				ProcessGameRes(info.gameStatus.lastResult);
			}
			else
			{
				if (curStatus == GameState.enGameState_result)
				{
					curStatus = GameState.enGameState_dealing;
				}

				SetGameStatus(curStatus, info.gameStatus.curOpAllSce, info.gameStatus.curOpRemainSec, false);
			}

			m_LiveStream.ChangeVideoPath(info.gameStatus.vedioAddress, true);
		}

		/// <summary>
		/// Drives every child view for a game phase. No-start and bet show the flat table with a
		/// countdown, while wait-dealing and result tilt the table to 3D and hide the buttons.
		/// Dealing does the same without tweening and also plays the start-dealing art and sound.
		/// </summary>
		private void SetGameStatus(GameState nStatus, int nAllTime = 0, int nRemainTime = 0, bool nTween = true)
		{
			// Any open floating box is closed on every phase change.
			CloseFLoatBoxWillChipsPressUp();
			switch (nStatus)
			{
				case GameState.enGameState_noStart:
					mTableChipsScp.TableTo3D(false, nTween);
					mTableButtonsScp.ShowButtons(false);
					// Times are divided by 1000 before counting, so 15000 becomes 15.
					mTextInfoScp.CountForWaite(nAllTime / 1000, nRemainTime / 1000);
					SetTableBetStatus(false);
					mResultScp.Hide();
					mTableChipsScp.ShowTableMask();
					break;
				case GameState.enGameState_bet:
					mTableChipsScp.TableTo3D(false, nTween);
					mTableButtonsScp.ShowButtons(nTween);
					mTextInfoScp.CountForStart(nAllTime / 1000, nRemainTime / 1000);
					SetTableBetStatus(true);
					mResultScp.Hide();
					mTableChipsScp.ShowTableMask();
					break;
				case GameState.enGameState_waitDealing:
					mTableChipsScp.TableTo3D(true, nTween);
					mTableButtonsScp.HideButtons(nTween);
					mTextInfoScp.StopCount();
					SetTableBetStatus(false);
					mResultScp.Hide();
					mTableChipsScp.HideTableMask();
					break;
				case GameState.enGameState_dealing:
					mTableChipsScp.TableTo3D(true, false);
					mTableButtonsScp.HideButtons(false);
					mTextInfoScp.StartDealing();
					SetTableBetStatus(false);
					mResultScp.Hide();
					mTableChipsScp.HideTableMask();
					ShowTips(mArtFontStartdealingSpt);
					Singleton<SoundManager>.GetInstance()
						.playSoundBasedOnVolume(
							Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_STARTDEALING));
					break;
				case GameState.enGameState_result:
					mTableChipsScp.TableTo3D(true, nTween);
					mTableButtonsScp.HideButtons(nTween);
					mTextInfoScp.HideForResult();
					SetTableBetStatus(false);
					mTableChipsScp.HideTableMask();
					break;
				default:
					Debug.LogError("Error game status.");
					break;
			}
		}

		private void HideResult()
		{
			mResultScp.Hide();
		}

		private void ClearAllBetEvent()
		{
			// Resets the table for a new round. It stops the highlight coroutine, blanks every
			// cell with a pending, own confirmed or total amount, then empties the three
			// dictionaries and the win list and zeroes the counters. CurTotalJotten is not
			// touched.
			if (ShanshuoCor != null)
			{
				StopCoroutine(ShanshuoCor);
				ShanshuoCor = null;
			}

			mTableChipsScp.RemoveHighLight();

			// 去除未确认的筹码
			foreach (var anum in mUnConfirmNumberDic)
			{
				mTableChipsScp.SetOneBet(anum.Key, 0, 0, 0);
				// Pending keys are removed from the confirmed dictionary so the next loop does not
				// blank those cells a second time.
				mConfirmBeNumberDic.Remove(anum.Key);
			}

			foreach (var anum in mConfirmBeNumberDic)
			{
				mTableChipsScp.SetOneBet(anum.Key, 0, 0, 0);
			}

			foreach (var anum in mTotalCofmNumberDIc)
			{
				mTableChipsScp.SetOneBet(anum.Key, 0, 0, 0);
			}

			mUnConfirmNumberDic.Clear();
			mConfirmBeNumberDic.Clear();
			mTotalCofmNumberDIc.Clear();
			mWinGameBetDIc.Clear();

			CurUnConfirmChips = 0;
			CurConfirmBetChips = 0;
			CurTotalChips = 0;
			CurErrorOddsIndex = -1;
		}

		/// <summary>
		/// 清除未确认的筹码，并且不会取消提交确认的筹码
		/// </summary>
		private void ResetConfirmBet()
		{
			// Used at stop-bet and dealing, so chips still pending when betting closes are dropped
			// from the table and the balance returns to the stored jetton.
			ClearUnConfirmBet();
		}

		/// <summary>
		/// Highlights the winning cells one group at a time with short waits and records each in
		/// mWinGameBetDIc. The order is the number cell, color (T24 and T36 only), small/big,
		/// even/odd, then head on T50 or 2to1 otherwise, then dozen on T36 or big/small even-odd
		/// otherwise. Example on T50 with ball 23: cell 23, 62 or 63 by the middle number, 65 for
		/// odd, head 73 + 2 = 75, then 70 or 72.
		/// </summary>
		IEnumerator SetHightLight(int ball)
		{
			// A ball beyond the table's highest index highlights nothing. The coroutine waits one
			// frame and clears ShanshuoCor.
			if (ball > UIGame7Config.GetMaxIndex(CurTableType))
			{
				yield return null;
				ShanshuoCor = null;
				yield break;
			}

			// Ball 50 on the 50-ball table is cell 0.
			if (CurTableType == enTableType.T50 && ball == 50)
			{
				ball = 0;
			}

			// 添加本身
			mTableChipsScp.SetValueHighLight(CurTableType == enTableType.T50 ? ball : ball - 1);
			yield return new WaitForSeconds(0.1f);
			mWinGameBetDIc.Add(CurTableType == enTableType.T50 ? ball : ball - 1);

			int value = 0;
			// 添加基于颜色的
			if (CurTableType != enTableType.T50)
			{
				var temp = UIGame7Config.GetNumberColor(CurTableType, ball);
				// Black picks cell 61; any other color picks 60.
				value = temp == Color.black ? 61 : 60;
				mTableChipsScp.SetValueHighLight(value);
				mWinGameBetDIc.Add(value);
				yield return new WaitForSeconds(0);
			}

			// 添加大小的
			value = ball <= UIGame7Config.GetTableMidNum(CurTableType) ? 62 : 63;
			mTableChipsScp.SetValueHighLight(value);
			mWinGameBetDIc.Add(value);
			yield return new WaitForSeconds(0.1f);

			// 添加奇偶的
			value = ball % 2 == 0 ? 64 : 65;
			mTableChipsScp.SetValueHighLight(value);
			mWinGameBetDIc.Add(value);
			yield return new WaitForSeconds(0);

			if (CurTableType == enTableType.T50)
			{
				// 添加头
				var head = ball == 50 ? 0 : ball;
				// Head cells group by tens: ball 37 gives 73 + 3 = 76.
				value = 73 + head / 10;
				mTableChipsScp.SetValueHighLight(value);
				mWinGameBetDIc.Add(value);
				yield return new WaitForSeconds(0);
			}
			else
			{
				//添加2to1
				value = 66 + UIGame7Config.Get2To1Index(CurTableType, ball);
				mTableChipsScp.SetValueHighLight(value);
				mWinGameBetDIc.Add(value);
				yield return new WaitForSeconds(0);
			}

			if (CurTableType == enTableType.T36)
			{
				// 添加12
				value = 78 + UIGame7Config.GetDozenOrHeadIndex(CurTableType, ball);
				mTableChipsScp.SetValueHighLight(value);
				mWinGameBetDIc.Add(value);
				yield return new WaitForSeconds(0.1f);
			}
			else if (ball > UIGame7Config.GetTableMidNum(CurTableType))
			{
				// 添加大双/大单
				value = ball % 2 == 0 ? 69 : 70;
				mTableChipsScp.SetValueHighLight(value);
				mWinGameBetDIc.Add(value);
				yield return new WaitForSeconds(0);
			}
			else
			{
				// 添加小双/小单
				value = ball % 2 == 0 ? 71 : 72;
				mTableChipsScp.SetValueHighLight(value);
				mWinGameBetDIc.Add(value);
				yield return new WaitForSeconds(0);
			}

			// Cleared at the end so ProcessGameRes and ClearAllBetEvent see that nothing is
			// running.
			ShanshuoCor = null;
		}

		public void ShowTips(Sprite nSp, float nTime = 2f)
		{
			mTableTipsScp.Show(nSp, nTime);
		}

		public void ShowTips(string nTip, float nTime = 2f)
		{
			mTableTipsScp.Show(nTip, nTime);
		}

		public Color GetNumberColor(int a)
		{
			switch (CurTableType)
			{
				case enTableType.T24:
					return UIGame7Config.GetNumberColor(enTableType.T24, a);
				case enTableType.T36:
					return UIGame7Config.GetNumberColor(enTableType.T36, a);
				case enTableType.T50:
					return UIGame7Config.GetNumberColor(enTableType.T50, a);
			}

			// Blue is returned only for a table type outside the three known ones.
			return Color.blue;
		}

		/// <summary>
		/// 处理当前处于那个页面
		/// </summary>
		/// <param name="data"></param>
		private void HandleDataPageShow(string data)
		{
			// Any tag other than the four known ones closes all pages, and the button highlight is
			// cleared.
			var show = false;

			var tempWhirl = mWhirlMgScp.GetCurScenceStatus() == enPositionType.VerticalScreen ? true : false;
			switch (data)
			{
				case "历史":
					print("send data request about history");
					show = mDataBaseScp.ShowDataPage(UIGame7DataBase.enDataPageType.History, tempWhirl);
					break;
				case "统计":
					print("send data request about statistic");
					show = mDataBaseScp.ShowDataPage(UIGame7DataBase.enDataPageType.Statistic, tempWhirl);
					break;
				case "赔率":
					print("send data request about payout");
					show = mDataBaseScp.ShowDataPage(UIGame7DataBase.enDataPageType.Payout, tempWhirl);
					break;
				case "限制":
					print("send data request about payout");
					show = mDataBaseScp.ShowDataPage(UIGame7DataBase.enDataPageType.Limit, tempWhirl);
					break;
				default:
					mDataBaseScp.CloseAllPage();
					break;
			}

			mTableButtonsScp.ShowDataClickImg(show ? data : string.Empty);
		}

		// --------------------------------------
		// 处理服务器消息
		// --------------------------------------

		private void ProcessHistoryDetail(RouletteProto.SC_SUBS_QUERY_HISTORY_Detail a)
		{
			// A reply without a bet list leaves the panel as it was.
			if (a.betLists == null)
			{
				return;
			}

			mHistoryDetail.ShowHistoryList(a.betLists, a.ball, a.gameId);
		}

		private void ProcessHistory(RouletteProto.SC_SUBS_QUERY_HISTORY a)
		{
			StatisticData statdata;
			statdata = new StatisticData();
			// The even and big lists are copied only when present; the ball history is always
			// assigned.
			if (a.bigBallList.evenLists != null)
				statdata.evenLst = a.bigBallList.evenLists;

			if (a.bigBallList.bigLists != null)
				statdata.bigLst = a.bigBallList.bigLists;

			statdata.historys = a.bigBallList.balls;

			mDataBaseScp.SetData(UIGame7DataBase.enDataPageType.Statistic, statdata);
		}
		
		private void ProcessSameBet(RouletteProto.SC_SUBS_SEND_SAME_GAME a)
		{
			// Replies for other players are ignored, as in the other own-bet handlers.
			if (a.playerid.CompareTo(Singleton<LoginManager>.GetInstance().mAccountBaseInfo.id) != 0)
			{
				return;
			}

			// An error text takes precedence over the bet list, and an empty list shows the
			// KEY_OBSATO_PROMPT_BET_SAME prompt. Otherwise the returned list replaces the pending
			// chips.
			if (!string.IsNullOrEmpty(a.errorMsg))
			{
				mTableTipsScp.Show(a.errorMsg);
			}
			else if (a.newBetLists == null || a.newBetLists.Length == 0)
			{
				ShowTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_PROMPT_BET_SAME));
			}
			else
			{
				// 先清除一次
				ClearUnConfirmBet();
				// The returned list is treated as the full pending set, so the old pending cells
				// are cleared first and the totals are summed again from it.
				for (var i = 0; i < a.newBetLists.Length; ++i)
				{
					CurTotalChips += a.newBetLists[i].betCount;
					CurUnConfirmChips += a.newBetLists[i].betCount;
					SaveBetDicFormOneBet(true, a.newBetLists[i]);
				}

				Singleton<SoundManager>.GetInstance()
					.playSoundBasedOnVolume(
						Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CHIPADDON));
				mTableButtonsScp.SetMidBetButtonShow();
			}

			mTextInfoScp.SetTotalBetText(CurUnConfirmChips);
		}

		private void ProcessBetError(RouletteProto.SC_SUBS_BET_ERROR a)
		{
			if (string.IsNullOrEmpty(a.errorMsg) == false)
			{
				ShowTips(a.errorMsg);
			}
		}

		private void Process2xBet(RouletteProto.SC_SUBS_SEND_BET_2X a)
		{
			if (a.playerid.CompareTo(Singleton<LoginManager>.GetInstance().mAccountBaseInfo.id) != 0)
			{
				return;
			}

			// Same flow as the repeat reply, except that the chip sound plays in every branch,
			// including error and empty replies.
			if (!string.IsNullOrEmpty(a.errorMsg))
			{
				ShowTips(a.errorMsg);
			}
			else if (a.newBetLists == null || a.newBetLists.Length == 0)
			{
				ShowTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_PROMPT_BET_2XBET));
			}
			else
			{
				ClearUnConfirmBet();
				for (var i = 0; i < a.newBetLists.Length; ++i)
				{
					SaveBetDicFormOneBet(true, a.newBetLists[i]);
					CurTotalChips += a.newBetLists[i].betCount;
					CurUnConfirmChips += a.newBetLists[i].betCount;
				}

				mTextInfoScp.SetTotalBetText(CurUnConfirmChips);
			}

			Singleton<SoundManager>.GetInstance()
				.playSoundBasedOnVolume(
					Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CHIPADDON));
		}

		private void ProcessBet(RouletteProto.SC_SUBS_SEND_BET a)
		{
			if (a.playerid.CompareTo(Singleton<LoginManager>.GetInstance().mAccountBaseInfo.id) != 0)
			{
				return;
			}

			// The server's totalJetton becomes the balance both here and in CurPlayerInfo, so a
			// later ClearUnConfirmBet restores to this value.
			SaveBetDicFormOneBet(true, a.bet);
			CurPlayerInfo.jetton = a.totalJetton;
			CurTotalChips += a.bet.betCount;
			CurUnConfirmChips += a.bet.betCount;
			CurTotalJotten = a.totalJetton;
			mTextInfoScp.SetTotalBetText(CurUnConfirmChips);
			mTextInfoScp.SetPlayerInfoText(CurPlayerInfo.playerNickName, CurTotalJotten);

			mTableButtonsScp.SetMidBetButtonShow();

			Singleton<SoundManager>.GetInstance()
				.playSoundBasedOnVolume(
					Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CHIPADDON));
			// If the cell just saved is outside its limits, SaveBetDicFormOneBet left
			// CurErrorOddsIndex set and the limit tip is shown. The bet stays on the table.
			if (CurErrorOddsIndex != -1)
			{
				var show = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_CONFIRM_ERROR);
				show = string.Format(show, UIGame7Config.GetKg(CurAllMinBlind[CurErrorOddsIndex]),
					UIGame7Config.GetKg(CurAllMaxBlind[CurErrorOddsIndex]));
				ShowTips(show);
			}
		}

		private void ProcessUndoBet(RouletteProto.SC_SUBS_SEND_BET_UNDO a)
		{
			if (a.playerid.CompareTo(Singleton<LoginManager>.GetInstance().mAccountBaseInfo.id) != 0)
			{
				return;
			}

			// With nothing pending locally, the undo prompt is shown and the reply's list is
			// ignored.
			if (mUnConfirmNumberDic.Count == 0)
			{
				ShowTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_PROMPT_BET_UNDO));
			}
			else
			{
				ClearUnConfirmBet();
				foreach (var localA in a.newBetLists)
				{
					CurTotalChips += localA.betCount;
					CurUnConfirmChips += localA.betCount;
					SaveBetDicFormOneBet(true, localA);
				}

				mTextInfoScp.SetTotalBetText(CurUnConfirmChips);

				Singleton<SoundManager>.GetInstance()
					.playSoundBasedOnVolume(
						Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CHIPADDON));
				// 最后确定按钮是什么样子
				if (mUnConfirmNumberDic.Count == 0 && mConfirmBeNumberDic.Count == 0)
				{
					// When nothing is left on the table the start button is shown, and when only
					// confirmed bets remain the end button is shown. With pending bets left the
					// buttons stay as they were.
					mTableButtonsScp.SetStartBetButtonShow();
				}
				else if (mUnConfirmNumberDic.Count == 0)
				{
					mTableButtonsScp.SetEndBetButtonShow();
				}

				// 因为balance变化所以
				foreach (var data in mUnConfirmNumberDic)
				{
					// The remaining pending cells are rechecked against their limits, and the
					// first one out of range shows its tip.
					OddsType type;
					TransformTypeFromIndexType(out type, data.Key);
					if (CurAllMinBlind[(int) type] > data.Value || data.Value > CurAllMaxBlind[(int) type])
					{
						ShowTipsOutOfRange(data.Key);
						return;
					}
				}
			}
		}

		private void ProcessClearBet(RouletteProto.SC_SUBS_SEND_BET_CLEAR a)
		{
			if (a.playerid.CompareTo(Singleton<LoginManager>.GetInstance().mAccountBaseInfo.id) != 0)
			{
				return;
			}

			// With nothing pending locally, the clear prompt is shown. Otherwise the pending cells
			// go and the start button is shown only when no confirmed bets remain.
			if (mUnConfirmNumberDic.Count == 0)
			{
				ShowTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_PROMPT_BET_CLEAR));
			}
			else
			{
				ClearUnConfirmBet();
				ResetPlayerInfoText();
				if (mUnConfirmNumberDic.Count == 0 && mConfirmBeNumberDic.Count == 0)
				{
					mTableButtonsScp.SetStartBetButtonShow();
				}
				else
				{
					mTableButtonsScp.SetEndBetButtonShow();
				}
			}
		}


		/// <summary>
		/// Confirm 不能保证收的顺序相同。
		/// </summary>
		/// <param name="a"></param>
		private void ProcessConfirmBet(RouletteProto.SC_SUBS_SEND_BET_CONFIRM a)
		{
			// Other players' confirms only raise the everyone-total on their cells. For this
			// player, pending chips are cleared, and each confirmed bet is added to the confirmed
			// total and subtracted from the balance. Balance 1000 with a 300 confirm leaves 700,
			// which is copied into CurPlayerInfo.jetton.
			if (a.playerid.CompareTo(Singleton<LoginManager>.GetInstance().mAccountBaseInfo.id) != 0)
			{
				foreach (var localA in a.betConfirm)
				{
					SaveTotalConfmFromOneBet(localA);
				}
			}
			else
			{
				// 先清除一次
				ClearUnConfirmBet();
				foreach (var localA in a.betConfirm)
				{
					CurConfirmBetChips += localA.betCount;
					CurTotalJotten -= localA.betCount;
					SaveBetDicFormOneBet(false, localA);
				}

				mTableButtonsScp.SetEndBetButtonShow();
				CurTotalChips = 0;
				CurPlayerInfo.jetton = CurTotalJotten;
				ResetPlayerInfoText();
				ShowTips(mArtFontBetConfirmSpt);

				Singleton<SoundManager>.GetInstance()
					.playSoundBasedOnVolume(
						Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_BETCONFIRM));
				
				// An open history page is refreshed so that it includes the new confirm.
				if (mDataBaseScp.CurPageIsHistory)
				{
					SendDataRequest("历史");
				}
			}
		}

		private void ProcessGameStart(RouletteProto.SC_SUBS_GAME_START a)
		{
			// A new round clears every bet and enters the bet phase, with waitTime used as both
			// the full and the remaining time.
			CurWinLose = 0;
			ClearAllBetEvent();
			ResetPlayerInfoText(false);
			mResultScp.Hide();
			CurUniqueId = a.gameUniqueId;
			mTextInfoScp.SetPeriodeText(CurUniqueId);
			print("cur waite time is " + a.waitTime);
			SetGameStatus(GameState.enGameState_bet, a.waitTime, a.waitTime);
        	ShowTips(mArtFontPlaceBetsSpt);
        	
			Singleton<SoundManager>.GetInstance()
				.playSoundBasedOnVolume(
					Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_PLACEYOURBETS));
			m_LiveStream.ChangeVideoPath(a.vedioAddress, true);
		}

		private void ProcessGameStopBet(RouletteProto.SC_SUBS_GAME_STOP_BET a)
		{
			// Chips still pending when betting stops are dropped before the phase changes.
			ResetConfirmBet();
			ResetPlayerInfoText(false);
			SetGameStatus(a.gameStatus);
			CurUniqueId = a.gameUniqueId;
			mTextInfoScp.SetPeriodeText(CurUniqueId);
		}

		private void ProcessGameDealing(RouletteProto.SC_SUBS_GAME_DEALING a)
		{
			ResetConfirmBet();
			ResetPlayerInfoText(false);
			SetGameStatus(a.gameStatus, 0, 0, false);
			CurUniqueId = a.gameUniqueId;
			mTextInfoScp.SetPeriodeText(CurUniqueId);
		}

		private void ProcessGameRes(RouletteProto.SC_SUBS_GAME_RESULET a)
		{
			// Only a result for this player is applied. Ball 0 means no result yet and only shows
			// the later prompt.
			if (a.nowPlayer.playerid.CompareTo(Singleton<LoginManager>.GetInstance().mAccountBaseInfo.id) != 0)
			{
				return;
			}

			Debug.Log("----------> process result");
			if (a.ball == 0)
			{
				ShowTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_RESULT_LATER));
				return;
			}

			// 玩家信息
			CurPlayerInfo.playerNickName = a.nowPlayer.nickName;
			CurPlayerInfo.playerid = a.nowPlayer.playerid;
			// Balance and totals come from the result's player record, and winnings are added on
			// top below.
			CurConfirmBetChips = a.nowPlayer.confirmBet;
			CurTotalChips = a.nowPlayer.bet;
			CurTotalJotten = a.nowPlayer.totalJetton;
			CurWinLose = a.nowPlayer.winLose;

			BigballList = a.bigBallList;

			// set game result
			SetGameStatus(GameState.enGameState_result, 0, 0, false);
			mResultScp.SetResult(a.nowPlayer.winLose >= 0, a.ball, a.nowPlayer.winLose, !(a.nowPlayer.confirmBet == 0));
			mResultScp.Show(a.nowPlayer.confirmBet != 0 && a.winBet != null && a.winBet.Length > 0);

			// 统计重置
			mDataBaseScp.SetData(UIGame7DataBase.enDataPageType.Statistic, null);

			var cbra = 11;
			// Each ball has its own sound value offset from 11: ball 7 plays SFXRoulette value 17.
			var cbri = cbra + (a.ball == 0 ? 50 : a.ball) - 1;
			Singleton<SoundManager>.GetInstance()
				.playSoundBasedOnVolume(
					Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX((SFXRoulette) cbri));
			// 当前有投注
			if (a.nowPlayer.confirmBet != 0)
			{
				// 总赢取钱是多少（先计算再设置数据）
				if (a.winBet != null)
				{
					// Example: balance 900 with wins of 200 and 50 ends at 1150.
					for (var i = 0; i < a.winBet.Length; ++i)
					{
						CurTotalJotten += a.winBet[i].winJetton;
					}
				}

				// 玩家信息、走势筹码、结果
				CurPlayerInfo.jetton = CurTotalJotten;
				mTextInfoScp.SetPlayerInfoText(CurPlayerInfo.playerNickName, CurTotalJotten, true, 1f);
				mTextInfoScp.SetWinLose(CurWinLose);

				// 高赔率获胜判定
				if (a.winBet != null && a.winBet.Length != 0)
				{
					// A win on any bet type whose odds are 10 or more plays the lucky-win sound
					// once; otherwise the normal win sound plays.
					var hasPlayWhat = false;
					for (var i = 0; i < a.winBet.Length; ++i)
					{
						if (CurTenWinType.Contains(a.winBet[i].betType))
						{
							Singleton<SoundManager>.GetInstance()
								.playSoundBasedOnVolume(
									Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_LUCKYWIN));
							hasPlayWhat = true;
							break;
						}
					}

					if (!hasPlayWhat)
					{
						Singleton<SoundManager>.GetInstance()
							.playSoundBasedOnVolume(
								Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_BETWIN));
					}
				}
			}
			else
			{
				mTextInfoScp.SetPlayerInfoText(CurPlayerInfo.playerNickName, CurTotalJotten, false);
			}

			// Any running highlight is stopped before the new one starts.
			if (ShanshuoCor != null)
			{
				StopCoroutine(ShanshuoCor);
				ShanshuoCor = null;
			}

			ShanshuoCor = StartCoroutine(SetHightLight(a.ball));
			if (mDataBaseScp.CurIsHistoryPageOpen())
				SendDataRequest("历史", false);
		}

		private void ProcessRowHistory(RouletteProto.SC_SUBS_QUERY_ROW_HISTORY a)
		{
			// The page is cleared and rows are added from the last entry to the first. Game ids 7,
			// 12 and 13 get a title; any other id leaves it unset.
			mDataBaseScp.ClearData();
			if (a.his != null && a.his.Length > 0)
			{
				for (var i = a.his.Length - 1; i >= 0; --i)
				{
					var data = new HistoryData();
					data.periode = a.his[i].periode + string.Empty;
					data.type = a.his[i].type;
					data.amount = a.his[i].amount;
					data.balance = a.his[i].finalJetton;
					data.roomId = a.his[i].historyUniqueId;
					data.isAdd = true;

					if (a.his[i].gameId.Equals("7"))
					{
						data.game = TransformRoomType((RoomType) a.his[i].roomType);
					}
					else if (a.his[i].gameId.Equals("12"))
					{
						data.game = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME12_TITLE);
					}
					else if (a.his[i].gameId.Equals("13"))
					{
						data.game = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME13_TITLE);
					}
					
					mDataBaseScp.SetData(UIGame7DataBase.enDataPageType.History, data);
				}
			}
		}
		#endregion

		#region ToGameScene

		private void HandleLeaveRequest()
		{
			// Runs when the leave box is confirmed. It calls into GameManager and PageManager,
			// then sends the back-lobby command; the reply arrives as subCmd 12 in
			// ProcessLeaveGame.
			Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_NumbergamePage);
			Singleton<GameManager>.GetInstance().bfm(CurGameId);
			PageManager.bax(PageManager.sn, false);
			var data = JsonUtility.ToJson(
				new ClientProto.CS_CMD_ROOM_BACKLOBBY
				{
					cmd = (int) ClientProto.CommandId.CMD_ROOM_BACKLOBBY
				});
			NetWorkManager.Send(data, false);
		}

		private void ProcessLeaveGame(RouletteProto.SC_SUBS_ROOM_BACKLOBBY nDataString)
		{
			// Only this player's leave reply is handled, and a failed leave shows the reason text.
			if (nDataString.levelPlayerId.CompareTo(Singleton<LoginManager>.GetInstance().mAccountBaseInfo.id) != 0)
			{
				return;
			}

			if (nDataString.result)
			{
				// 离开成功
				if (nDataString.jetton > -999999999)
				{
					// The coin total is updated only when jetton is above -999999999.
					Singleton<LoginManager>.GetInstance().SetAllCoin(nDataString.jetton);
				}
				
				if (StateMachine.GetCurrentStateName() == "CStateGame")
				{
					StateMachine.ChangeState("CStateHome", false);
					Singleton<LobbyManager>.GetInstance().SetBackReason(string.Empty);
					if (!string.IsNullOrEmpty(nDataString.reason) && nDataString.reason != "0")
					{
						// A non-empty reason other than "0" is stored as the back reason. An
						// integer is looked up as a LocKey, and any other text is kept as is.
						var code = 0;
						if (int.TryParse(nDataString.reason, out code))
						{
							Singleton<LobbyManager>.GetInstance()
								.SetBackReason(Singleton<LocManager>.GetInstance().GetText((LocKey)code));
						}
						else
						{
							Singleton<LobbyManager>.GetInstance().SetBackReason(nDataString.reason);
						}
					}
					
					Debug.LogError("backReason444:" + Singleton<LobbyManager>.GetInstance().GetBackReason() + ":");
					// 添加横竖屏判断
					if (LoginManager.IsVerticalMode)
					{
						// In vertical mode the lobby layout and screen orientation follow the
						// layout the table was in when the player left.
						if (mWhirlMgScp.GetCurScenceStatus() == enPositionType.HorizontalScreen)
						{
							Singleton<GameManager>.GetInstance().ChangeLPUIDisplayInGame(true);
							if (Input.deviceOrientation != DeviceOrientation.Portrait ||
							    Input.deviceOrientation != DeviceOrientation.PortraitUpsideDown)
							{
								Screen.orientation = ScreenOrientation.LandscapeLeft;
							}
						}
						else
						{
							Singleton<GameManager>.GetInstance().ChangeLPUIDisplayInGame(false);
							Screen.orientation = ScreenOrientation.Portrait;
						}
					}
				}
			}
			else
			{
				ShowTips(nDataString.reason);
			}
		}

		#endregion

		#region private Methods

		private void SetTableBetStatus(bool isStart)
		{
			// When betting opens, the button set follows the chips: pending chips show the middle
			// set, only confirmed chips show the end set, and no chips show the start set.
			if (isStart)
			{
				if (CurUnConfirmChips != 0)
				{
					mTableButtonsScp.SetMidBetButtonShow();
				}
				else if (CurConfirmBetChips != 0)
				{
					mTableButtonsScp.SetEndBetButtonShow();
				}
				else
				{
					mTableButtonsScp.SetStartBetButtonShow();
				}

				mTableChipsScp.StartBet();
			}
			else
			{
				mTableButtonsScp.SetEndBetButtonShow();
				mTableChipsScp.StopBet();
			}
		}

		/// <summary>
		/// 只是清除界面上未提交的筹码
		/// </summary>
		private void ClearUnConfirmBet()
		{
			// Cells that also hold a confirmed amount are redrawn with only that amount; the
			// others are blanked. CurTotalChips 500 with 300 pending drops to 200 and never below
			// 0, and the balance returns to CurPlayerInfo.jetton.
			foreach (var anum in mUnConfirmNumberDic)
			{
				if (mConfirmBeNumberDic.ContainsKey(anum.Key))
				{
					mTableChipsScp.SetOneBet(anum.Key, -1, 0, mConfirmBeNumberDic[anum.Key]);
				}
				else
				{
					mTableChipsScp.SetOneBet(anum.Key, 0, 0, 0);
				}
			}

			CurTotalChips -= CurUnConfirmChips;
			CurTotalChips = CurTotalChips < 0 ? 0 : CurTotalChips;
			mUnConfirmNumberDic.Clear();
			CurUnConfirmChips = 0;
			CurTotalJotten = CurPlayerInfo.jetton;
			CurErrorOddsIndex = -1; // 设置投注成功
		}

		private void ResetPlayerInfoText(bool tween = true, float tweenT = 0)
		{
			print("<color=#FF0D0DFF>开始动画</color>");
			// Stops any running text tween, then writes all player texts from the current fields,
			// passing tween and tweenT through to the text view.
			mTextInfoScp.StopTween();
			mTextInfoScp.SetPlayerInfoText(CurPlayerInfo.playerNickName, CurTotalJotten, tween, tweenT);
			mTextInfoScp.SetTotalBetText(CurUnConfirmChips, tween, tweenT);
			mTextInfoScp.SetConfirmBetText(CurConfirmBetChips, tween, tweenT);
			mTextInfoScp.SetLimitText(CurMinBlind, CurMaxBlind);
			mTextInfoScp.SetWinLose(CurWinLose);
		}

		// --------------------------------------
		// # 转化 ——>
		// --------------------------------------
		private string TransformRoomType(RoomType a)
		{
			// Room types other than the three known ones give an empty name.
			var name = string.Empty;
			switch (a)
			{
				case RoomType.enRoomType_24ball:
					name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_LOBBY_TABLE_TITLE_24);
					break;
				case RoomType.enRoomType_36ball:
					name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_LOBBY_TABLE_TITLE_36);
					break;
				case RoomType.enRoomType_50ball:
					name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_LOBBY_TABLE_TITLE_50);
					break;
			}

			return name;
		}

		/// <summary>
		/// 把按钮的编号转换成2type的number
		/// </summary>
		int TransformTypeFromIndexType(out OddsType a, int b)
		{
			// Reverse of TransformBetTypeIndex for cells 60 to 80: returns the betStart constant
			// from UIGame7Config and sets the bet type, so 67 gives enOdds_2to1 with
			// BET_START_TWOTOONE2. Cells 63, 69 and 70 depend on the table type. Any other index,
			// including every number cell, gives enOdds_straightSingle and 0.
			var result = 0;
			a = OddsType.enOdds_straightSingle;
			switch (b)
			{
				case 60:
					result = (int)UIGame7Config.BET_START_RED;
					a = OddsType.enOdds_redBlack;
					break;
				case 61:
					result = (int) UIGame7Config.BET_START_BLACK;
					a = OddsType.enOdds_redBlack;
					break;
				case 62:
					result = (int) UIGame7Config.BET_START_SMALL;
					a = OddsType.enOdds_smallBig;
					break;
				case 63:
					result = (int) (CurTableType == enTableType.T50 ? UIGame7Config.BET_START_BIG_50 : UIGame7Config.BET_START_BIG_2436);
					a = OddsType.enOdds_smallBig;
					break;
				case 64:
					result = (int)UIGame7Config.BET_START_EVEN;
					a = OddsType.enOdds_evenOdd;
					break;
				case 65:
					result = (int)UIGame7Config.BET_START_ODD;
					a = OddsType.enOdds_evenOdd;
					break;
				case 66:
					result = (int)UIGame7Config.BET_START_TWOTOONE1;
					a = OddsType.enOdds_2to1;
					break;
				case 67:
					result = (int)UIGame7Config.BET_START_TWOTOONE2;
					a = OddsType.enOdds_2to1;
					break;
				case 68:
					result = (int)UIGame7Config.BET_START_TWOTOONE3;
					a = OddsType.enOdds_2to1;
					break;
				case 69:
					result = (int) (CurTableType == enTableType.T50 ? UIGame7Config.BET_START_BIGEVEN_50 : UIGame7Config.BET_START_BIGEVEN_2436);
					a = OddsType.enOdds_bigEvenOdd;
					break;
				case 70:
					result = (int) (CurTableType == enTableType.T50 ? UIGame7Config.BET_START_BIGODD_50 : UIGame7Config.BET_START_BIGODD_2436);
					a = OddsType.enOdds_bigEvenOdd;
					break;
				case 71:
					result = (int)UIGame7Config.BET_START_SMALLEVEN;
					a = OddsType.enOdds_smallEvenOdd;
					break;
				case 72:
					result = (int)UIGame7Config.BET_START_SMALLODD;
					a = OddsType.enOdds_smallEvenOdd;
					break;
				case 73:
					result = (int)UIGame7Config.BET_START_HEAD0;
					a = OddsType.enOdds_head;
					break;
				case 74:
					result = (int)UIGame7Config.BET_START_HEAD1;
					a = OddsType.enOdds_head;
					break;
				case 75:
					result = (int)UIGame7Config.BET_START_HEAD2;
					a = OddsType.enOdds_head;
					break;
				case 76:
					result = (int)UIGame7Config.BET_START_HEAD3;
					a = OddsType.enOdds_head;
					break;
				case 77:
					result = (int)UIGame7Config.BET_START_HEAD4;
					a = OddsType.enOdds_head;
					break;
				case 78:
					result = (int)UIGame7Config.BET_START_FIRSTTWELVE;
					a = OddsType.enOdds_dozen;
					break;
				case 79:
					result = (int)UIGame7Config.BET_START_SECONDTWELVE;
					a = OddsType.enOdds_dozen;
					break;
				case 80:
					result = (int)UIGame7Config.BET_START_THIRDTWELVE;
					a = OddsType.enOdds_dozen;
					break;
			}
			return result;
		}

		/// <summary>
		///  保存投注
		/// </summary>
		/// <param name="a">是否为未确认的投注</param>
		/// <param name="b">投注</param>
		private void SaveBetDicFormOneBet(bool a, RouletteProto.oneBet b)
		{
			// Adds the bet to the pending or confirmed dictionary under its cell index. Bets that
			// map to -1 are not stored.
			var dic = a ? mUnConfirmNumberDic : mConfirmBeNumberDic;
			var resID = TransformBetTypeIndex((OddsType) b.betType, b.betStart);
			if (resID != -1)
			{
				if (dic.ContainsKey(resID))
				{
					dic[resID] += b.betCount;
				}
				else
				{
					dic.Add(resID, b.betCount);
				}
			}

			// Confirmed bets also count toward the everyone-total for the cell.
			if (a == false)
			{
                SaveTotalConfmFromOneBet(b);
			}

			//限红
			var changeColor = true; // 是否要移除shadow
			// Limit check on the cell's combined pending and confirmed total. With limits 100 to
			// 5000, 200 already pending plus this 100 gives 300, so CurErrorOddsIndex goes back to
			// -1. A lone 50 would leave it at the bet type with changeColor still true.
			CurErrorOddsIndex = b.betType;

			long result = 0;
			if (mUnConfirmNumberDic.ContainsKey(resID))
			{
				result += mUnConfirmNumberDic[resID];
			}

			if (mConfirmBeNumberDic.ContainsKey(resID))
			{
				result += mConfirmBeNumberDic[resID];
			}

			if (CurAllMinBlind[b.betType] <= result && result <= CurAllMaxBlind[b.betType])
			{
				changeColor = false;
				CurErrorOddsIndex = -1;
			}

			// Pending bets redraw only the pending amount; confirmed bets redraw the
			// everyone-total and own confirmed amounts.
			if (a)
			{
				mTableChipsScp.SetOneBet(resID, -1, mUnConfirmNumberDic[resID], -1, changeColor);
			}
			else
			{
				mTableChipsScp.SetOneBet(resID, mTotalCofmNumberDIc[resID], -1, mConfirmBeNumberDic[resID],
					false);
			}
		}


		private void SaveTotalConfmFromOneBet(RouletteProto.oneBet oneBet)
        {
			// Accumulates the bet into the everyone-total for its cell and redraws that amount.
			var resID = TransformBetTypeIndex((OddsType) oneBet.betType, oneBet.betStart);
			if (mTotalCofmNumberDIc.ContainsKey(resID))
			{
				mTotalCofmNumberDIc[resID] += oneBet.betCount;
			}
			else
			{
				mTotalCofmNumberDIc.Add(resID, oneBet.betCount);
			}
			mTableChipsScp.SetOneBet(resID, mTotalCofmNumberDIc[resID], -1, -1, false);
        }
        #endregion

        #region 转换

        // 把投注转换成索引
        // 数字：直接赋值（需要额外处理0）
        // 红/黑：60、61
        // 小/大：62、63
        // 双/单：64、65
        // 2to1：66 + 索引
        // 大双/大单：69、70
        // 小双/小单：71、72
        // 头：73 + 索引
        // 12：78 + 索引
        private int TransformBetTypeIndex(OddsType a, int b)
		{
			// -1 is returned when the type is not handled or a config lookup fails. Examples are a
			// red/black bet on a number that is neither red nor black, or smallBig when the
			// table's middle number is 0 or less.
			var index = -1;
			var tempIn = -1;
			switch (a)
			{
				case OddsType.enOdds_straightSingle:
					if (CurTableType == enTableType.T50)
					{
						// Straight bets: the 50-ball table keeps the number, with 50 as cell 0.
						// The 24- and 36-ball tables shift down by one, so 1 is cell 0.
						index = b == 50 ? 0 : b;
					}
					else
					{
						index = b - 1;
					}

					break; // 单独的一个
				case OddsType.enOdds_redBlack:
					var Cur = UIGame7Config.GetNumberColor(CurTableType, b);
					if (Cur == Color.red)
					{
						index = 60;
					}
					else if (Cur == Color.black)
					{
						index = 61;
					}

					break;
				case OddsType.enOdds_smallBig:
					var temp = UIGame7Config.GetTableMidNum(CurTableType);
					if (temp > 0)
					{
						if (b <= temp)
						{
							index = 62;
						}
						else
						{
							index = 63;
						}
					}

					break;
				case OddsType.enOdds_evenOdd:
					if (b % 2 == 0)
					{
						index = 64;
					}
					else
					{
						index = 65;
					}

					break;
				case OddsType.enOdds_dozen:
					tempIn = UIGame7Config.GetDozenOrHeadIndex(CurTableType, b);
					if (tempIn == -1)
					{
						break;
					}

					index = 78 + tempIn;
					break;
				case OddsType.enOdds_2to1:
					tempIn = UIGame7Config.Get2To1Index(CurTableType, b);
					if (tempIn == -1)
					{
						break;
					}

					index = 66 + tempIn;
					break;
				case OddsType.enOdds_head:
					tempIn = UIGame7Config.GetDozenOrHeadIndex(CurTableType, b);
					if (tempIn == -1)
					{
						break;
					}

					index = 73 + tempIn;
					break;
				case OddsType.enOdds_bigEvenOdd:
					if (b % 2 == 0)
					{
						index = 69;
					}
					else
					{
						index = 70;
					}

					break;
				case OddsType.enOdds_smallEvenOdd:
					if (b % 2 == 0)
					{
						index = 71;
					}
					else
					{
						index = 72;
					}

					break;
			}

			return index;
		}
		#endregion
	}
}
