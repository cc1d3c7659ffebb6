/*
 * Rebuilds the room screen of a poker game from the room-enter data held by the lobby, for a
 * primary widget set and a parallel set whose fields end in S. HandleUpdateRoomEvent fills the
 * primary set. It also decides whether the local account is the seated player or an audience
 * member, builds the bet list and hands the table to OnSCTableInfo. HandleIndivEnterRoomEvent then
 * fills the S set and calls HandleBrocastRsetEventL, which replays the last stored server messages
 * to restore the stage the game was in. Shared fields such as myOdds, myPlayer, state, betArry and
 * myCard carry values between these steps, so the first call must come before the second. The
 * remaining members toggle card, hold and odds controls, update jackpot and win-type displays, and
 * detach button listeners.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using JokerPokerProto;
using ClientProto;

// 当前使用 
public partial class UIGame30Root : MonoBehaviour {
	// 恢复断线重连
	private void HandleBrocastRsetEventL (TableInfo _tableData, JokerPokerProto.gameStatus status) {
		// Restores the S widget set by game status. Each stored JSON string is parsed twice: first
		// as an SC_CMD_GAME_MESSAGE envelope, then its body.privatedata as the payload for that
		// stage. A status outside the four cases changes nothing.
		SC_SUBS_HOLD_CARD sendObj = new SC_SUBS_HOLD_CARD ();
		switch (status) {
			case JokerPokerProto.gameStatus.enGameState_Init:
				// In the initial state, a non-empty mLastHoldMsg means a hand was already dealt.
				// With no stored message, or one whose card list is null or empty, the code falls
				// back to switchTab and returns before any control is changed.
				if (_tableData.mLastHoldMsg != string.Empty) {
					// 保牌阶段
					SC_CMD_GAME_MESSAGE reciveObj = JsonUtility.FromJson<SC_CMD_GAME_MESSAGE> (_tableData.mLastHoldMsg);
					sendObj = JsonUtility.FromJson<SC_SUBS_HOLD_CARD> (reciveObj.body.privatedata);
					if (sendObj.cardList == null || sendObj.cardList.Length == 0) {
						Debug.Log ("当前断线重连没有 收到卡牌信息 显示初始卡牌动画");
						UIGame30SitchFruits.GetInstance ().switchTab ();
						return;
					}
					// Odds and winnings come from the stored hold payload, so myOdds here replaces
					// the value HandleUpdateRoomEvent derived from betCnt.
					cardRot = true;

					myOdds = sendObj.iBet;
					myWinCoin = sendObj.iWinScore;

					int[] _card = new int[sendObj.cardList.Length];
					for (int j = 0; j < sendObj.cardList.Length; j++) {
						_card[j] = sendObj.cardList[j];
					}
					Debug.Log ("当前卡牌的长度" + _card.Length + "第一个：" + _card[0]  + "第二个" + _card[1] + "最后一个" +  _card[4]);

					// The round label is shown only when periode is non-zero. For example, periode
					// 0 hides it while its text still becomes "0"; the other stages follow the
					// same pattern.
					roomPS.gameObject.SetActive (sendObj.periode != 0 ? true : false);
					roomPS.text = sendObj.periode.ToString ();
					changeOddsS.transform.parent.Find ("TextNum").GetComponent<Text> ().text = myOdds.ToString ();

					// All input is switched off here because the hand is already settled; only the
					// win display or the mask routine follows.
					changeTitleS.SetActive (false);
					// 是否能选择赔率
					Btnactive (false);
					// 押注按钮
					SetOddsButtons (false);
					// 是否显示保牌按钮
					ControlFullELse (false);

					UIGame30SitchFruits.GetInstance ().refreshImage (_card);
					// A non-empty gambleButton array is what selects the winning path: the win
					// type and the winning cards are shown. Otherwise MaskShowRoutine runs.
					if (sendObj.gambleButton != null && sendObj.gambleButton.Length > 0) {
						// 当前显示要玩gamble
						Debug.Log ("我赢钱了");
						cardWinType = sendObj.winCardType;
						ShowWinCardType ();
						ShowHoldCard (sendObj.cardList, sendObj.winCardList);
						winCardTypeS.SetActive (true);
					} else {
						Debug.Log ("我输钱了  HHHHHHHH" + mCardR);
						StartCoroutine (MaskShowRoutine (false));
					}
				} else {
					UIGame30SitchFruits.GetInstance ().switchTab ();
				}

				break;
			case JokerPokerProto.gameStatus.enGameState_In_DRAW:
				// In the draw stage the hand comes from lastSubMessage; when that string is empty,
				// gameStart stays a fresh default object.
				SC_SUBS_GAME_START gameStart = new SC_SUBS_GAME_START ();
				if (_tableData.lastSubMessage != string.Empty) {
					SC_CMD_GAME_MESSAGE sendObjs = JsonUtility.FromJson<SC_CMD_GAME_MESSAGE> (_tableData.lastSubMessage);
					gameStart = JsonUtility.FromJson<SC_SUBS_GAME_START> (sendObjs.body.privatedata);
				}

				// Unlike the other stages, the draw stage turns odds selection and hold toggling
				// back on, and shows the cards face up. ControlFullELse adds hold listeners only
				// for the seated player.
				changeTitleS.SetActive (true);
				// 是否能选择赔率
				Btnactive (true);
				// 押注按钮
				SetOddsButtons (false);
				ControlCardState (false);
				// 是否显示保牌按钮
				ControlFullELse (true);

				changeOddsS.transform.parent.Find ("TextNum").GetComponent<Text> ().text = myOdds.ToString ();
				roomPS.gameObject.SetActive (gameStart.periode != 0 ? true : false);
				roomPS.text = gameStart.periode.ToString ();

				// The card array is fixed at five, so a shorter cardList leaves the trailing slots
				// at 0.
				int[] card = new int[5];
				for (int j = 0; j < gameStart.cardList.Length; j++) {
					card[j] = gameStart.cardList[j];
				}
				UIGame30SitchFruits.GetInstance ().refreshImage (card);
				(dealOrDrwS.transform.Find ("Image")).GetComponent<Image> ().sprite = dealOrDraw[1];
				break;
			case JokerPokerProto.gameStatus.enGameState_In_RESULT:
				// The result stage reads two stored messages: lastSubMessage supplies the
				// sub-command, and mLastHoldMsg supplies the cards, win type and coin totals.
				if (_tableData.lastSubMessage != string.Empty) {
					SC_CMD_GAME_MESSAGE sendObjs = JsonUtility.FromJson<SC_CMD_GAME_MESSAGE> (_tableData.lastSubMessage);
					SC_CMD_GAME_MESSAGE sendObjT = JsonUtility.FromJson<SC_CMD_GAME_MESSAGE> (_tableData.mLastHoldMsg);

					sendObj = JsonUtility.FromJson<SC_SUBS_HOLD_CARD> (sendObjT.body.privatedata);
					if (sendObj.cardList == null || sendObj.cardList.Length == 0) {
						Debug.Log ("当前断线重连没有 收到卡牌信息 显示初始卡牌动画");
						return;
					}

					changeTitleS.SetActive (false);
					// 是否能选择赔率
					Btnactive (false);
					// 押注按钮
					SetOddsButtons (false);
					// 是否显示保牌按钮
					ControlFullELse (false);

					changeOddsS.transform.parent.Find ("TextNum").GetComponent<Text> ().text = myOdds.ToString ();
					roomPS.gameObject.SetActive (sendObj.periode != 0 ? true : false);
					roomPS.text = sendObj.periode.ToString ();

					int[] _card = new int[sendObj.cardList.Length];
					for (int j = 0; j < sendObj.cardList.Length; j++) {
						_card[j] = sendObj.cardList[j];
					}
					Debug.Log ("当前卡牌的长度" + _card.Length + "第一个：" + _card[0]  + "第二个" + _card[1] + "最后一个" +  _card[4]);

					if (sendObj.gambleButton != null && sendObj.gambleButton.Length > 0) {
						// 当前显示要玩gamble
						Debug.Log ("我赢钱了");
						cardWinType = sendObj.winCardType;
						ShowWinCardType ();
						ShowHoldCard (sendObj.cardList, sendObj.winCardList);
						winCardTypeS.SetActive (true);
						// Gamble and save are offered only to the seated player; an audience
						// member sees the win display with gamble hidden.
						if (state == SeatRole.mePlayer) {
							btnGmableS.gameObject.SetActive (true);
							saveBtnS.gameObject.SetActive (true);
						} else {
							btnGmableS.gameObject.SetActive (false);
						}
					} else {
						Debug.Log ("我输钱了  SSSSSS" + mCardR);
						animMaskS.SetActive (false);
						StartCoroutine (MaskShowRoutineS (false));
					}

					// This check runs after the win branch, so sub-command 17 hides the mask and
					// both buttons even when the win branch had just shown them. Any other
					// sub-command shows allPacketJetton and sets myMoney to it plus myWinCoin; for
					// example, 1000 plus 250 gives 1250.
					if (sendObjs.subcmd == 17) {
						animMaskS.SetActive (false);
						btnGmableS.gameObject.SetActive (false);
						saveBtnS.gameObject.SetActive (false);
					} else {
						textMoneyS.text = CoinFormat.Grouped (sendObj.allPacketJetton);
						myMoney = sendObj.allPacketJetton + myWinCoin;
					}
				}
				break;
			case JokerPokerProto.gameStatus.enGameState_In_GAMBOL:
				// In the gamble stage the hand is treated as a win without checking gambleButton,
				// so the win type and winning cards are always shown once cards exist.
				SC_CMD_GAME_MESSAGE gambleObj = JsonUtility.FromJson<SC_CMD_GAME_MESSAGE> (_tableData.mLastHoldMsg);
				sendObj = JsonUtility.FromJson<SC_SUBS_HOLD_CARD> (gambleObj.body.privatedata);
				if (sendObj.cardList == null || sendObj.cardList.Length == 0) {
					Debug.Log ("当前断线重连没有 收到卡牌信息 显示初始卡牌动画");

					return;
				}

				changeTitleS.SetActive (false);
				// 是否能选择赔率
				Btnactive (false);
				// 押注按钮
				SetOddsButtons (false);
				// 是否显示保牌按钮
				ControlFullELse (false);

				changeOddsS.transform.parent.Find ("TextNum").GetComponent<Text> ().text = myOdds.ToString ();
				roomPS.gameObject.SetActive (sendObj.periode != 0 ? true : false);
				roomPS.text = sendObj.periode.ToString ();

				int[] cards = new int[sendObj.cardList.Length];
				for (int j = 0; j < sendObj.cardList.Length; j++) {
					cards[j] = sendObj.cardList[j];
				}

				Debug.Log ("我赢钱了");
				cardWinType = sendObj.winCardType;
				ShowWinCardType ();
				ShowHoldCard (sendObj.cardList, sendObj.winCardList);
				winCardTypeS.SetActive (true);
				break;
		}
	}
	/// <summary>
	/// Builds one button per bet value in each of the two odds containers, in betArry order, and
	/// names each button after its value.
	/// </summary>
	void InitOdds () {
		for (int i = 0; i < betArry.Count; i++) {
			// param copies the loop index so each lambda captures its own value rather than the
			// shared for-loop variable. First-container buttons pass it to StartChangeOdds and
			// second-container buttons pass it to OverChangeOdds.
			int param = i;
			GameObject go = GameObject.Instantiate (betOddsPerfbe);
			GameObject goL = GameObject.Instantiate (betOddsPerfbeS);
			go.transform.SetParent (oddsContainer.transform);
			go.transform.localPosition = new Vector3 (0, 0, 0);
			go.transform.localScale = new Vector3 (1, 1, 0);
			go.SetActive (true);
			go.transform.Find ("Text").GetComponent<Text> ().text = betArry[i].ToString ();
			go.name = betArry[i].ToString();

			goL.transform.SetParent (oddsContainerS.transform);
			goL.transform.localPosition = new Vector3 (0, 0, 0);
			goL.transform.localScale = new Vector3 (1, 1, 0);
			goL.SetActive (true);
			goL.transform.Find ("Text").GetComponent<Text> ().text = betArry[i].ToString ();
			goL.name = betArry[i].ToString();

			go.GetComponent<Button> ().onClick.AddListener (() => {
				StartChangeOdds (param);
			});
			goL.GetComponent<Button> ().onClick.AddListener (() => {
				OverChangeOdds (param);
			});
			// Even indices get a faint white tint with alpha 0.1, which shades alternate rows; odd
			// rows keep the prefab colour.
			if (i % 2 == 0) {
				go.GetComponent<Image> ().color = new Color (1, 1, 1, 0.1f);
				goL.GetComponent<Image> ().color = new Color (1, 1, 1, 0.1f);
				go.GetComponent<Image> ().color = new Color (1, 1, 1, 0.1f);
				goL.GetComponent<Image> ().color = new Color (1, 1, 1, 0.1f);
			}
		}
	}

	/// <summary>
	/// Attaches the change-odds and max-odds handlers only when access is requested and the local
	/// account is the seated player; every other combination detaches them.
	/// </summary>
	void AccessPlayerSelfControlView (bool isAccess) {
		if (isAccess && state == SeatRole.mePlayer) {
			changeOdds.onClick.AddListener (OnClickChangeOdds);
			maxOdds.onClick.AddListener (OnClickMaxOdds);
		} else {
			changeOdds.onClick.RemoveListener (OnClickChangeOdds);
			maxOdds.onClick.RemoveListener (OnClickMaxOdds);
		}
	}
	/// <summary>
	/// Toggles the Card_back child on the first five S hold cards; true shows the backs.
	/// </summary>
	void ControlCardState (bool isBackSide) {
		for (int i = 0; i < 5; i++) {
			fiveHoldS[i].transform.Find ("Card_back").gameObject.SetActive (isBackSide);
		}
	}
	/// <summary>
	/// Draws faces into the five S hold slots, skipping any index listed in myCard so held cards
	/// keep their sprite. A null array draws nothing.
	/// </summary>
	void SetFiveCardInfo (int[] fiveCards) {
		if (fiveCards == null) {
			return;
		}
		for (int i = 0; i < 5; i++) {
			if (!myCard.Contains (i)) {
				if (fiveCards[i] == 66) {
					Debug.Log ("是大王派");
					fiveHoldS[i].transform.Find ("poker").GetComponent<Image> ().sprite = bigCard[53];
				} else {
					// The sprite index is the value divided by 16, times 13, plus the value modulo
					// 16. For example, 35 gives 2 × 13 + 3 = 29. The value 66 bypasses this and
					// takes bigCard[53].
					fiveHoldS[i].transform.Find ("poker").GetComponent<Image> ().sprite = bigCard[fiveCards[i] / 16 * 13 + fiveCards[i] % 16];
				}
			}
		}
	}
	void Awake () {
		_instance = this;
	}

	/// <summary>
	/// Updates the jackpot display and keeps both amounts in localStart and onlineStart, which
	/// UpdateJackpot later reapplies.
	/// </summary>
	private void ResetJokerpot (int jackpotLocal, int jackpotOnline) {
		JokerpotBounS.SetOnlineBouns (jackpotOnline);
		JokerpotBounS.SetLocalBonus (jackpotLocal);
		localStart = jackpotLocal;
		onlineStart = jackpotOnline;
	}
	private void RefreshJokerpotMoney (SC_SUBS_QUERY_JACKPOT _jackpotMoney) {
		Debug.Log ("接收到刷新jokerpot的协议");
		// Both scores are cast to int before they reach SetFivePotValue and SetJackpotStart.
		SetFivePotValue ((int) _jackpotMoney.localJackpotScore, (int) _jackpotMoney.onlineJackpotScore);
		SetJackpotStart ((int) _jackpotMoney.localJackpotScore, (int) _jackpotMoney.onlineJackpotScore);
	}

	/// <summary>
	/// 当前收到30游戏的推送
	/// </summary>
	private void HandleUpdateRoomEvent () {
		// Reads the room-enter body held by LobbyManager. fixRoomPrivate is the TableInfo JSON
		// carrying status, bets, jackpots and the stored messages.
		ClientProto.SC_CMD_ROOM_ENTER_body msg = LobbyManager.GetInstance ().RoomEnterBody();
		ClientProto.FixRoomInfo fixRoomInfo = msg.roomInfo;
		TableInfo mtableData =
			JsonUtility.FromJson<TableInfo> (fixRoomInfo.fixRoomPrivate);

		gameStatus _status = mtableData.gameStatus;
		
		// Running count-up tweens are killed and the list emptied, so earlier animations stop
		// writing into labels that are about to be reset.
		if (mCountJumpTweenLst != null)
		{
			mCountJumpTweenLst.ForEach(KillTween);
			mCountJumpTweenLst.Clear();
		}
		
		mLogicSeq = mtableData.logicSeq;
		Debug.Log("当前我的心跳" + mLogicSeq);
		
		cardRot = false;
		curRoomType = mtableData.roomType;
		// The first member decides the role. An id different from the logged-in account makes this
		// client an audience member and hides its cashier, money, deal and refresh controls. An
		// empty member list or a matching id makes it the player.
		if (msg.memberlist.Length != 0 && msg.memberlist[0].id != LoginManager.GetInstance ().mAccountBaseInfo.id) {
			Debug.Log("我是观众");
			cashier.gameObject.SetActive (false);
			textMoney.transform.parent.gameObject.SetActive (false);
			dealOrDrw.gameObject.SetActive (false);
			refreshCoin.gameObject.SetActive (false);

			viewMode.gameObject.SetActive (true);

			state = SeatRole.meAudience;
			
		} else {
			state = SeatRole.mePlayer;
			mGameState = UIGame30Root.GameState.GameEnd;
			viewMode.gameObject.SetActive (false);

			Debug.Log("我是玩家");
		}
		
		
		winCardType.SetActive (false);
		BigBouns.gameObject.SetActive (false);
		winRayol.SetActive (false);

		localStart = 0;
		onlineStart = 0;

		// Bet values are appended in reverse server order. For example, a server array [1, 5, 10]
		// is appended as 10, 5, 1, so the last entry is the server's first value.
		for (int i = mtableData.betArry.Length - 1; i >= 0; i--) {
			betArry.Add (mtableData.betArry[i]);
		}
		InitOdds ();

		InitOdds (mtableData.gameOddsList);

		//查看上局下注
		myOdds = mtableData.betCnt > 0
			? mtableData.betCnt
			: betArry[betArry.Count - 1];
		

		// myOdds is the previous bet when betCnt is positive, otherwise the last appended entry.
		// Each pay-table label in both sets then shows Ratio times myOdds; for example, a ratio of
		// 4 at odds 10 reads "40".
		for (int i = 0; i < Ratio.Length; i++) {
			cardTypeOdds[i].transform.Find ("num").GetComponent<Text> ().text = (Ratio[i] * myOdds).ToString () + string.Empty;
			cardTypeOddsS[i].transform.Find ("num").GetComponent<Text> ().text = (Ratio[i] * myOdds).ToString () + string.Empty;
		}
		changeOdds.transform.parent.Find ("TextNum").GetComponent<Text> ().text = myOdds.ToString ();

		// The round-id row is hidden when gameUniqueId is 0.
		roomP.transform.parent.gameObject.SetActive (mtableData.gameUniqueId == 0 ? false : true);
		roomP.text = mtableData.gameUniqueId.ToString();

		roomId.text = fixRoomInfo.roomId.ToString();
		//我的玩家信息
		if (msg.memberlist.Length > 0) {
			myPlayer.name =  msg.memberlist[0].name;
			myPlayer.jetton = msg.memberlist[0].jetton;
			myPlayer.icon = msg.memberlist[0].icon;

			textName.text = msg.memberlist[0].name;
			myMoney = msg.memberlist[0].jetton;
			// int.Parse throws a FormatException when icon is not numeric. With an empty member
			// list, the money label below shows whatever myMoney already held.
			headImg.sprite = PageManager.baz (int.Parse (myPlayer.icon));
		}
		textMoney.text = CoinFormat.Grouped (myMoney);

		animMask.SetActive (false);
		animMaskS.SetActive (false);
		
		SetFivePotValue ((int) mtableData.localJackpotScore, (int) mtableData.onlineJackpotScore);
		SetJackpotStart ((int) mtableData.localJackpotScore, (int) mtableData.onlineJackpotScore);
		
		// 是否能选择赔率
		ShowAllHolds (false);
		// 押注按钮
		SetODClickBtn (false);
		// 是否显示保牌按钮
		SetHoldClick (false);

		ShowCardBack(true);
		RefreshOddsNum ();
		
		(dealOrDrw.transform.Find ("Image")).GetComponent<Image> ().sprite = dealOrDraw[0];

		// 万能监控清楚所有协程
		StopAllCoroutines();
		// 万能监控纠错 清除当前所有的动画和设置成
		if (mtableData.bIsReset)
		{
			// Coroutines are stopped just before this, so no earlier routine runs during the
			// rebuild. When bIsReset is set, the current selection is also cancelled before the
			// table state is applied.
			UIGame30SitchFruits.GetInstance ().cancelSelect();
		}

		// OnSCTableInfo receives the parsed table and status last, after every widget has its
		// default.
		OnSCTableInfo (mtableData, _status);
	}

	/// <summary>
	/// Passes arg and 1f to the tips page only if both the page object and its UITipsPage component
	/// are found; otherwise nothing is shown.
	/// </summary>
	public void ShowTipss (string arg) {
		GameObject objs = PageManager.bax (PageManager.zx (), false);
		if (objs != null) {
			UITipsPage tipDest = objs.GetComponent<UITipsPage> ();
			if (tipDest != null) {
				tipDest.SetContent(arg, 1f);
			}
		}
	}
	/// <summary>
	/// Only swaps the Image_Local sprite on the S big-bonus panel: type 1 takes bounsRew[1], type 2
	/// takes bounsRew[0], and any other type is just logged.
	/// </summary>
	void HandleUpdateBonusJackpot (int resultType, long rewardCoin, int chairID, int Odds) {
		switch (resultType) {
			case 1:
				BigBounsS.transform.Find ("Image_Local").GetComponent<Image> ().sprite = bounsRew[1];
				break;
			case 2:
				BigBounsS.transform.Find ("Image_Local").GetComponent<Image> ().sprite = bounsRew[0];
				break;
			default:
				Debug.Log ("当前奖励没有任何触发大奖 奖励类型为 " + resultType);
				break;
		}
	}

	private void HandleIndivEnterRoomSecondaryEvent(int datalength, object param0)
	{
		Debug.Log ("==========HandleUpdateRoomDataEvent=========");
		// The first layout is filled first, because it sets myOdds and myPlayer.icon, which the
		// second layout then reads.
		HandleUpdateRoomEvent ();
		HandleIndivEnterRoomEvent ();
	}

	/// <summary>
	/// Does nothing while cardWinType is 0. Otherwise it shows txtType[cardWinType] and marks
	/// pay-table row cardWinType - 1; for example, type 3 marks row 2.
	/// </summary>
	void RefreshWinCardTypeS () {
		if (cardWinType != 0) {
			winCardTypeS.transform.Find ("WIN").GetComponent<Image> ().sprite = txtType[cardWinType];
			// Type 12 hides the panel background and sizes the label 805 × 212; every other type
			// keeps the background at 1043 × 133.
			if (cardWinType == 12) {
				winCardTypeS.GetComponent<Image> ().enabled = false;
				winCardTypeS.transform.Find ("WIN").GetComponent<RectTransform> ().sizeDelta = new Vector2 (805f, 212.0f);
			} else {
				winCardTypeS.GetComponent<Image> ().enabled = true;
				winCardTypeS.transform.Find ("WIN").GetComponent<RectTransform> ().sizeDelta = new Vector2 (1043f, 133.0f);
			}
			// The outlines and the row image stay on only while isDeal is false.
			cardTypeOddsS[cardWinType - 1].transform.Find ("name").GetComponent<Outline> ().enabled = !isDeal;
			cardTypeOddsS[cardWinType - 1].transform.Find ("num").GetComponent<Outline> ().enabled = !isDeal;
			cardTypeOddsS[cardWinType - 1].transform.Find ("Image").gameObject.SetActive (!isDeal);
		}

	}

	// 当前是横版；更新接口。
	void UpdateJackpot(){
		// Reapplies the stored localStart and onlineStart, so the result depends on whatever last
		// wrote those fields.
		Debug.Log ("切换到横版了 当前的本地大奖为: "+ localStart+ " 在线大奖为："+ onlineStart);
		SetFivePotValue (localStart,onlineStart);
	}
	void HandleGameMessageClose () {
		PageManager.bas (PageManager.zt ());
	}

	/// <summary>
	/// Fills the S widget set from the same room-enter body, then restores the game stage through
	/// HandleBrocastRsetEventL.
	/// </summary>
	private void HandleIndivEnterRoomEvent()
	{
		ClientProto.SC_CMD_ROOM_ENTER_body msg = LobbyManager.GetInstance ().RoomEnterBody();
		ClientProto.FixRoomInfo fixRoomInfo = msg.roomInfo;
		TableInfo mtableData =
			JsonUtility.FromJson<TableInfo> (fixRoomInfo.fixRoomPrivate);

		gameStatus _status = mtableData.gameStatus;
		
		#region Dorrovel 特殊数据初始化

		// A non-empty sceneInfo holds Gamble_Scene JSON, and its GambleAmount is kept on myPlayer.
		if (mtableData.sceneInfo != string.Empty) {
			Gamble_Scene gambSceneObj =
				JsonUtility.FromJson<Gamble_Scene> (mtableData.sceneInfo);
			myPlayer.gambleMoney = gambSceneObj.GambleAmount;
		}

		// 判断自己是观众还是玩家
		if (msg.memberlist.Length != 0 && msg.memberlist[0].id != LoginManager.GetInstance ().mAccountBaseInfo.id) {
			Debug.Log("我是观众");
			cashierS.gameObject.SetActive (false);
			textMoneyS.transform.parent.gameObject.SetActive (false);
			dealOrDrwS.gameObject.SetActive (false);
			viewModeS.SetActive (true);
		} else {
			Debug.Log("我是玩家");
			viewModeS.SetActive (false);
		}

		winCardTypeS.SetActive (false);
		BigBounsS.gameObject.SetActive (false);
		winRayolS.SetActive (false);

		changeOddsS.transform.parent.Find ("TextNum").GetComponent<Text> ().text = myOdds.ToString ();

		roomPS.gameObject.SetActive (mtableData.gameUniqueId == 0 ? false : true);
		roomPS.text = mtableData.gameUniqueId.ToString();

		roomIdS.text = fixRoomInfo.roomId.ToString();

		//我的玩家信息
		if (msg.memberlist.Length > 0) {
			textNameS.text = msg.memberlist[0].name;
			textMoneyS.text =  CoinFormat.Grouped (msg.memberlist[0].jetton);
			headImgS.sprite = PageManager.baz (int.Parse (myPlayer.icon));
		}

		// These are defaults, with odds buttons on and card backs showing; HandleBrocastRsetEventL
		// then overrides them for the restored stage.
		ClearCursor (false);
		// 是否能选择赔率
		Btnactive (false);
		// 押注按钮
		SetOddsButtons (true);
		ControlCardState (true);
		RefreshOddsNum ();

		(dealOrDrwS.transform.Find ("Image")).GetComponent<Image> ().sprite = dealOrDraw[0];

		HandleBrocastRsetEventL (mtableData, _status);
		#endregion
	}

	// 执行事件的注销动作--当前版本注销后页面包缓冲禁用还会执行事件监听
	void RemoveEventHandles () {

		// Each RemoveListener passes the same method group used when adding, which yields an equal
		// delegate, so the matching handler is detached.
		lobby.onClick.RemoveListener (CheckExitToast);

		cashier.onClick.RemoveListener (OpenCashier);

		dealOrDrw.onClick.RemoveListener (OnClickDealOrDraw);

		//允许赢取Gamble的事件
		btnGmable.onClick.RemoveListener(SendEnterGamble);
		saveBtn.onClick.RemoveListener (SaveScore);


		// Odds and card buttons were given lambda listeners, which RemoveListener cannot match, so
		// their listeners are cleared wholesale.
		for (int i = 0; i < oddsContainer.transform.childCount; i++) {
			oddsContainer.transform.GetChild (i).GetComponent<Button> ().onClick.RemoveAllListeners ();
		}
		openBtnMusic.onClick.RemoveListener (ToggleMusic);

		refreshCoin.onClick.RemoveListener (RefreshCoin);

		openRule.onClick.RemoveListener (OpenRule);

		lobbyS.onClick.RemoveListener (CheckExitToast);
		openRuleS.onClick.RemoveListener (OpenRule);

		cashierS.onClick.RemoveListener (OpenCashier);

		dealOrDrwS.onClick.RemoveListener (OnClickDealOrDraw);

		//允许赢取Gamble的事件
		btnGmableS.onClick.RemoveListener(SendEnterGamble);
		saveBtnS.onClick.RemoveListener (SaveScore);

		openBtnMusicS.onClick.RemoveListener (ToggleMusic);

		refreshCoinS.onClick.RemoveListener (RefreshCoin);

		for (int i = 0; i < cardArry.Length; i++) {
			cardArry[i].GetComponent<Button> ().onClick.RemoveAllListeners ();
		}
		for (int i = 0; i < 5; i++) {
			clickCard[i].GetComponent<Button> ().onClick.RemoveAllListeners ();
		}

		send.onClick.RemoveListener (DoGmSendMsg);
		openBtn.onClick.RemoveListener (ClickOpen);
		closeBtn.onClick.RemoveListener (OnHideTestView);
		emptyBtn.onClick.RemoveListener (ClickOpen);
	}

	private static void StopTween(Tween tween)
	{
		tween.Kill();
	}
	/// <summary>
	/// 大奖来自AMD
	/// </summary>
	/// <param name="resultType">Result type.</param>
	/// <param name="rewardCoin">Reward coin.</param>
	/// <param name="chairID">Chair I.</param>
	/// <param name="Odds">Odds.</param>
	private void HandleUpdateBonusJackpotAMD (int resultType, long rewardCoin, int chairID, int Odds) {
		// Uses the same sprite mapping as HandleUpdateBonusJackpot: type 1 takes bounsRew[1], type
		// 2 takes bounsRew[0], and other types are logged.
		switch (resultType) {
			case 1:
				BigBounsS.transform.Find ("Image_Local").GetComponent<Image> ().sprite = bounsRew[1];
				break;
			case 2:
				BigBounsS.transform.Find ("Image_Local").GetComponent<Image> ().sprite = bounsRew[0];
				break;
			default:
				Debug.Log ("当前奖励没有任何触发大奖 奖励类型为 " + resultType);
				break;
		}
	}

	// 控制发牌保牌按钮
	private void ControlSendCard (bool isControl) {
		// Toggles the Button child on each of the five S hold cards.
		for (int i = 0; i < 5; i++) {
			fiveHoldS[i].transform.Find ("Button").gameObject.SetActive (isControl);
		}
	}
	void ToggleOddsScroll () {
		SoundManager.GetInstance ().playSoundBasedOnVolume (LocManager.GetInstance ().GetPokerSFX (SFXPoker.FivePoker_CLICK));
		if (openOdd == false) {
			oddsScroll.SetActive (true);
			// The height grows by 60 per bet value, capped at 300. For example, 3 values give 180,
			// while 6 would give 360 and are clamped to 300. The panel animates to that height
			// over 0.2 seconds and the arrow turns 180 degrees.
			int len = Math.Ceiling ((float) betArry.Count) * 60 > 300 ? 300 : (int) Math.Ceiling ((float) betArry.Count) * 60;
			(oddsScroll.transform as RectTransform).DOSizeDelta (new Vector2 (143f, len),
				0.2f);
			openOdd = true;
			changeOdds.transform.Find ("UIarrow").localRotation = Quaternion.Euler (0, 0, 180);
		} else {
			(oddsScroll.transform as RectTransform).DOSizeDelta (new Vector2 (143, 0), 0.2f)
				.OnComplete (() => {
				});
			// Closing animates the height to 0 over 0.2 seconds without deactivating the panel,
			// and resets the arrow.
			changeOdds.transform.Find ("UIarrow").localRotation = Quaternion.Euler (0, 0, 0);
			openOdd = false;
		}
	}

	void ClickCloseGamble () {
		Debug.Log ("接收Gamble关闭+++++++++++++");
		PageManager.bas (PageManager.vv);
	}
	/// <summary>
	/// Opens the test panel and resets its texts, the sendCard list and the five circle images to
	/// their first and second sprites.
	/// </summary>
	private void ClickOpen () {
		testObj.SetActive (true);
		sendTxt.text = "Send : ";
		reciveTxt.text = "RECIVE : /n";
		cardTypeTxt.text = "CardType : /n";
		sendCard.Clear ();
		winCardType.SetActive (false);
		for (int i = 0; i < 5; i++) {
			clickCard[i].sprite = btnCirlImag[0];
			reciveCard[i].sprite = btnCirlImag[1];
		}
	}
	/// <summary>
	/// With a true argument and a seated player, each hold card and its button get a listener
	/// calling ToggleHold with that card's index. Otherwise every listener on both is cleared,
	/// including any added by earlier calls.
	/// </summary>
	private void ControlFullELse (bool a) {
		for (int i = 0; i < fiveHoldS.Length; i++) {
			if (a && state == SeatRole.mePlayer) {
				int param = i;
				fiveHoldS[i].onClick.AddListener (() => {
					ToggleHold (param);
				});
				fiveHoldBtnS[i].onClick.AddListener (() => {
					ToggleHold (param);
				});
			} else {
				fiveHoldS[i].onClick.RemoveAllListeners ();
				fiveHoldBtnS[i].onClick.RemoveAllListeners ();
			}
		}
	}

	/// <summary>
	/// Clears the held indices and returns each S hold card to y = -26, keeping its x. It also
	/// hides ImageC and disables the card's own Image.
	/// </summary>
	void ResetHold () {
		myCard.Clear ();
		for (int i = 0; i < 5; i++) {
			fiveHoldS[i].GetComponent<RectTransform> ().anchoredPosition = new Vector2 (fiveHoldS[i].GetComponent<RectTransform> ().anchoredPosition.x, -26);
			fiveHoldS[i].transform.Find ("ImageC").gameObject.SetActive (false);
			fiveHoldS[i].GetComponent<Image> ().enabled = false;
		}
	}
	/// <summary>
	/// Only hides the S odds scroll panel.
	/// </summary>
	void OnClickOddsS () {
		oddsScrollS.SetActive (false);
	}
}
