/*
 * Builds and resets a game table's view from the server's room-enter data, and routes in-game
 * table messages to their handlers. LoadRoomInfo is the central reset: Start and InitRoom call it
 * once after subscribing to global events, and HandleClosePanle calls it again after clearing the
 * chip stacks. HandleTexasLogic first uses ProcessNeedRevertGame on a message's logic sequence to
 * decide whether to drop it, then dispatches by message kind. The mLogicSeq value set by
 * LoadRoomInfo is compared in HandleClosePanle. GetAllinsChipsText hands out slots from the
 * mGame5AllinChipsRoot pool, PlayAllinChip and AddAllinChip fill them, and a reload resets them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DominoProto;
using Game5;
using Spine.Unity;
using Spine;

public partial class UIGame5Root : MonoBehaviour
{
	/// <summary>
	/// Resets the table UI and reloads it from the lobby's cached room-enter body. It clears the
	/// bars, coroutines and chip stacks, then parses the room's private JSON and fills labels,
	/// blinds, seats and the game state. It returns early with nothing changed if there is no enter
	/// body yet.
	/// </summary>
	void LoadRoomInfo()
	{
		ClientProto.SC_CMD_ROOM_ENTER_body tSC_CMD_ROOM_ENTER_body = LobbyManager.GetInstance().RoomEnterBody();

		if(tSC_CMD_ROOM_ENTER_body == null)
		{
			return;
		}

		// A pending history line is shown once and then cleared, so a later reload does not repeat
		// it.
		if (!string.IsNullOrEmpty(PlayerWinHisStr))
		{
			PrivateShowHistoryString(PlayerWinHisStr);
			PlayerWinHisStr = null;
		}

		// After a sit-down, seats are rotated so that UI slot 0 shows mCurSitNum, wrapping at
		// mMaxTableCapatily. For example, with capacity 5 and mCurSitNum 3, slots 0 to 4 get seat
		// indexes 3, 4, 0, 1, 2. Both loops are skipped when mCurSitNum is -1.
		if (mIsSitDown)
		{
			mIsSitDown = false;
			int index = mCurSitNum;
			for (int i = 0; i < mGame4PlayerArray.Length && mCurSitNum != -1; ++i)
			{
				mGame4PlayerArray[i].ResetPlayerPos(index, -1);
				++index;
				index = index > mMaxTableCapatily - 1 ? 0 : index;
			}

			for (int i = 0; i < mMaxTableCapatily && mCurSitNum != -1; i++)
			{
				mGame4PlayerArray[i].ReadyPlayerState();
			}
		}
		else
		{
			for (int i = 0; i < mMaxTableCapatily && mCurSitNum != -1; i++)
			{
				mGame4PlayerArray[i].ClearUIGame5PlayerPoker();
			}

			// If the player is not sitting down, the cards are cleared and the table is resized to
			// the room's maxmember before the root view is refreshed.
			SetTableNum(tSC_CMD_ROOM_ENTER_body.roomInfo.maxmember);

			OnUpDataRoot();
		}

		if(mTurnBar != null)
		{
			mTurnBar.ResetUIGame5TurnBar();
		}

		if(mUserBar != null)
		{
			mUserBar.ForceHidden();
		}

		// Running result playback and the card-check and chip coroutines are stopped here, so that
		// none of them keeps animating over the reloaded state.
		StopPlayResult();
		if (mCheckCardCor != null)
		{
			StopCoroutine(mCheckCardCor);
			mCheckCardCor = null;
		}

		if (chipsCoroutine != null)
		{
			StopCoroutine(chipsCoroutine);
			chipsCoroutine = null;
		}

		// Moving the PK markers back to chair 0 also hides them. This needs mPkGoTf and mPkTxtTf
		// to have at least one entry.
		if (mTablePKGo != null)
		{
			SetPKPosition(0);
		}

		if(mChipTextChangeCor != null)
		{
			StopCoroutine(mChipTextChangeCor);
			mChipTextChangeCor = null;
			SetPKPosition(0);
		}

		// Only active stacks are reset here: the base sprite goes back to mChipsImage[0] and chip
		// layers 1 to 7 are hidden. HandleClosePanle resets every stack, including the base layer,
		// before calling this method.
		if (mGame5AllinChipsRoot != null)
		{
			for (int i = 0; i < mGame5AllinChipsRoot.Length; ++i)
			{
				if (mGame5AllinChipsRoot[i] != null && mGame5AllinChipsRoot[i].activeSelf)
				{
					mGame5AllinChipsRoot[i].transform.Find("Chips").GetComponent<Image>().sprite = mChipsImage[0];

					mGame5AllinChipsRoot[i].transform.Find("Chips (1)").gameObject.SetActive(false);
					mGame5AllinChipsRoot[i].transform.Find("Chips (2)").gameObject.SetActive(false);
					mGame5AllinChipsRoot[i].transform.Find("Chips (3)").gameObject.SetActive(false);
					mGame5AllinChipsRoot[i].transform.Find("Chips (4)").gameObject.SetActive(false);
					mGame5AllinChipsRoot[i].transform.Find("Chips (5)").gameObject.SetActive(false);
					mGame5AllinChipsRoot[i].transform.Find("Chips (6)").gameObject.SetActive(false);
					mGame5AllinChipsRoot[i].transform.Find("Chips (7)").gameObject.SetActive(false);
					mGame5AllinChipsRoot[i].SetActive(false);
				}

				if (mGame5AllinChipsText[i] != null)
				{
					mGame5AllinChipsText[i].text = "0";
				}
			}
		}

		PageManager.bas(PageManager.sn);
		PageManager.bas(PageManager.tg);
		PageManager.bas(PageManager.te);

		// On a reconnect, a toast tells the player that the game state has been restored.
		if (tSC_CMD_ROOM_ENTER_body.isReconnect)
		{
			GameObject toastGo = PageManager.bax(PageManager.zx(), false);
			if(toastGo != null)
			{
				UITipsPage toastUI = toastGo.GetComponent<UITipsPage>();
				if(toastUI != null)
				{
					toastUI.SetContent(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_REVERT_OVER),1);
				}
			}
		}

		ClientProto.FixRoomInfo tFixRoomInfo = tSC_CMD_ROOM_ENTER_body.roomInfo;

		if(tFixRoomInfo == null)
		{
			Debug.LogError("RoomInfo is null !!");
			return;
		}

		string privateStr = tFixRoomInfo.fixRoomPrivate;
		if(privateStr == null)
		{
			Debug.LogError("fixRoomPrivate is null !!");
		}

		// The room-specific settings arrive as a JSON string and are parsed into FixRoomTexasInfo.
		// The result is cached in mFixRoomTexasInfoCache for use elsewhere.
		FixRoomTexasInfo tFixRoomTexasInfo = JsonUtility.FromJson<FixRoomTexasInfo>(privateStr);

		mFixRoomTexasInfoCache = tFixRoomTexasInfo;

		mMaxGold = tFixRoomTexasInfo.maxGold;

		if(tFixRoomTexasInfo == null)
		{
			Debug.LogError("fixRoomTexasInfo is null !!");
		}

		// int.Parse throws on a room id that is not numeric. The id is zero-padded to three
		// digits, so 7 becomes "007", 42 becomes "042" and 123 stays "123".
		int roomID = int.Parse(tFixRoomInfo.roomId);

		string IDStr = string.Empty;

		if(roomID < 10)
		{
			IDStr = "00"+roomID.ToString();
		}
		else if(roomID >= 10 && roomID < 100)
		{
			IDStr = "0"+roomID.ToString();
		}
		else
		{
			IDStr = roomID.ToString();
		}

		mTypeText.text = GetRoomTypeName((RoomType)tFixRoomInfo.roomtype) + " " + IDStr;
		mChipsText.text = CoinFormat.Grouped(tFixRoomTexasInfo.smallStake);
		mSmallBlind = tFixRoomTexasInfo.smallStake;
		mMaxPlayer = tFixRoomInfo.maxmember;

		bool isCountDownStart = tSC_CMD_ROOM_ENTER_body.isCountDownStart;
		int countDownTime = tSC_CMD_ROOM_ENTER_body.countDownTime;
		mGameID = tSC_CMD_ROOM_ENTER_body.gameid;
		mRoomID = tSC_CMD_ROOM_ENTER_body.roomid;
		if(mGame4BuyJackpot != null)
		{
			mGame4BuyJackpot.SetBuyJackpotInfo(tFixRoomTexasInfo.buyjackpot1, tFixRoomTexasInfo.buyjackpot2,tFixRoomTexasInfo.buyjackpot3);
		}

		if (tSC_CMD_ROOM_ENTER_body.isCountDownStart)
		{
			ShowCutdownCountEvent(true);
		}
		else
		{
			ShowCutdownCountEvent(false);
		}

		// Row mMaxPlayer of mSetOpenSet marks with 1 the UI slots in use for this table size. Only
		// those slots are put into the default player mode.
		for (int i = 0; i < mGame4PlayerArray.Length; ++i)
		{
			if (mSetOpenSet[mMaxPlayer, i] == 1)
			{
				mGame4PlayerArray[i].SetPlayerMode(enPlayerMode.enPlayerMode_Default, false);
			}
		}

		// mLogicSeq is stored before the layout and player data are applied. HandleClosePanle
		// later compares against it to skip reloads that bring no new state.
		mLogicSeq = tFixRoomTexasInfo.gameStatus.logicSeq;
		ProcessPlayerLayout(tSC_CMD_ROOM_ENTER_body);
		Debug.LogError("isContDownStart:"+tSC_CMD_ROOM_ENTER_body.isCountDownStart);
		OnUpdateTablePlayerData(tFixRoomTexasInfo.gameStatus, tSC_CMD_ROOM_ENTER_body.isCountDownStart);
		RefreshOtherInfo();
	}

	/// <summary>
	/// Coroutine that plays animation "1" once on track 0 and waits a random 6 to 9 whole seconds,
	/// because the integer Random.Range excludes its maximum. It then sets "2", replaces it with an
	/// empty animation with zero mix, and deactivates the object, all in the same frame.
	/// </summary>
	IEnumerator ShowGrilExpress()
	{
		mGrilAni.gameObject.SetActive(true);
		mGrilAni.AnimationState.SetAnimation(0, "1", false);
		yield return new WaitForSeconds(Random.Range(6,10));
		mGrilAni.AnimationState.ClearTracks();
		mGrilAni.AnimationState.SetAnimation(0, "2", false);
		mGrilAni.AnimationState.SetEmptyAnimation(0, 0);
		mGrilAni.gameObject.SetActive(false);
	}

	/// <summary>
	/// iChairId must be a valid index into mPkGoTf, and also into mPkTxtTf when the text marker
	/// exists.
	/// </summary>
	void SetPKPosition(int iChairId)
	{
		mTablePKGo.transform.position = mPkGoTf[iChairId].position;
		if(mTablePkTxt != null)
			mTablePkTxt.transform.position = mPkTxtTf[iChairId].position;
		// Moving the PK markers also hides them.
		mTablePKGo.SetActive(false);
		if(mTablePkTxt != null)
			mTablePkTxt.SetActive(false);
	}

	/// <summary>
	/// A negative chair is never the banker. Any other chair is the banker only if it equals
	/// mZhuangJiaChair.
	/// </summary>
	public bool IsBanker(int iChairId)
	{
		if (iChairId < 0)
		{
			return false;
		}

		if (iChairId == mZhuangJiaChair)
		{
			return true;
		}

		return false;
	}

	static void HandleJoingame()
	{
		
	}

	/// <summary>
	/// Handles a player adding chips. It logs the action to the history, hides the countdown and
	/// stops that player's timer. iChairId must index mGamePlayerList.
	/// </summary>
	void HandleChips(SC_SUBS_ADD_CHIPS msg)
	{
		int iChairId = msg.iCharId;
		int selfID = LobbyManager.GetInstance().GetMySeatIndex();

		AddHistoryStrAddChip(mGamePlayerList[iChairId].GetName(), msg.addToJetton);

        ShowCutdownCountEvent(false);
		mGamePlayerList[iChairId].StopCountDown();

		// For the local seat, the room's private JSON is parsed again to read maxGold. If the
		// player's new stack reaches or exceeds it, the add-chips button is hidden and the page
		// from PageManager.bac() is closed. The account's total coins are then synced to
		// allPacketJetton.
		if (selfID == iChairId)
		{
			FixRoomTexasInfo fixRoomPrivateInfo = JsonUtility.FromJson<FixRoomTexasInfo>(LobbyManager.GetInstance().RoomEnterBody().roomInfo.fixRoomPrivate);

			if (fixRoomPrivateInfo.maxGold <= (msg.addToJetton))
			{
				mAddChipsButton.gameObject.SetActive(false);
				PageManager.bas(PageManager.bac());
			}

			LoginManager.GetInstance().SetAllCoin(msg.allPacketJetton);
		}

		mGamePlayerList[iChairId].SetCurrentHoldValue(msg.addToJetton, false);		
	}

	/// <summary>
	/// Fills the localized stand-up template by replacing the MOVEHIS_KEY_NAME placeholder with the
	/// player's name.
	/// </summary>
	void AddHelpInfoStandUp(string name)
	{
		string show = LocManager.GetInstance().GetText(LocKey.KEY_GAME5_MOVEHISTORY_STANDUP);
		show = show.Replace(MOVEHIS_KEY_NAME, name);
		PrivateShowHistoryString(show);
	}


	/// <summary>
	/// Starts a betting turn. It stops result playback and every player's countdown, including UI
	/// slot 0, and then either opens the turn bar for the local seat or closes it for the others.
	/// </summary>
	private void HandleSendCard(SC_SUBS_NOTICE_BET msg)
	{
		StopPlayResult();
		for (int i = 0; i < mGamePlayerList.Count; ++i)
		{
			mGamePlayerList[i].StopCountDown();
		}
		mGame4PlayerArray[0].StopCountDown();

		int iCharId = msg.iCharId;
		int countDown = msg.remaindSec;
		int selfID = LobbyManager.GetInstance().GetMySeatIndex();

		Debug.LogError("MyChairId:" + selfID +":"+msg.iCharId);

		// The card-check end time is set one second before the current real time.
		mCheckCardEndTime = Time.realtimeSinceStartup - 1f;

		if(selfID == iCharId)
		{
			GameObject toastGo = PageManager.bax(PageManager.zx(), false);
			if(toastGo != null)
			{
				UITipsPage toastUI = toastGo.GetComponent<UITipsPage>();
				if(toastUI != null)
				{
					toastUI.SetContent(GetNotifyBetTip(msg),2);
				}
			}
			Debug.LogError ("UGUITools.S_CHECKCARD");
		}

		// A positive remaining time is passed as both arguments, so the countdown starts full.
		if (countDown > 0)
		{
			mGamePlayerList[iCharId].RefreshCardValue(countDown, countDown);
		}


		if (selfID == iCharId)
		{
			if (mUserBar != null)
			{
				mUserBar.AnimateHideAgain();
			}

			// The turn bar is seeded with the player's total win chips as the starting bet and
			// with the chips already put in this turn as the current bet.
			if (mTurnBar != null)
			{
				long startbet = (long)mGamePlayerList[iCharId].GetTotalWinChip();
				long curBet = (long)mGamePlayerList[iCharId].GetTurnAllChip();
				Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_TRUN_ON));
				mTurnBar.OnInitUIGame5TurnBar(msg, startbet, curBet);
			}
		}
		else
		{
			if (mTurnBar != null)
			{
				mTurnBar.OnCloseCallBack();
			}
		}
	}


	/// <summary>
	/// Walks the chip stack pool up to the first inactive slot. With genNew false, it returns the
	/// text of the slot before that one, which is the newest active slot, or slot 0 when none are
	/// active. With genNew true, it activates that slot, hides all its chip layers and collapses it
	/// to Y scale 0. For example, with slots 0 and 1 active, false returns text[1] and true opens
	/// slot 2. It returns null when every slot is active.
	/// </summary>
	public Text GetAllinsChipsText(bool genNew = false)
	{
		for (int i = 0; i < mGame5AllinChipsRoot.Length; ++i)
		{
			if (!mGame5AllinChipsRoot[i].activeSelf)
			{
				if(!genNew)
				{
					if(i == 0)
					{
						i += 1;
					}

					return mGame5AllinChipsText[i - 1];
				}
					
				mCurChipsCount ++;

				mGame5AllinChipsRoot[i].SetActive(true);
				mGame5AllinChipsRoot[i].transform.Find("Chips").GetComponent<Image>().sprite = mChipsImage[0];

				mGame5AllinChipsRoot[i].transform.Find("Chips").gameObject.SetActive(false);
				mGame5AllinChipsRoot[i].transform.Find("Chips (1)").gameObject.SetActive(false);
				mGame5AllinChipsRoot[i].transform.Find("Chips (2)").gameObject.SetActive(false);
				mGame5AllinChipsRoot[i].transform.Find("Chips (3)").gameObject.SetActive(false);
				mGame5AllinChipsRoot[i].transform.Find("Chips (4)").gameObject.SetActive(false);
				mGame5AllinChipsRoot[i].transform.Find("Chips (5)").gameObject.SetActive(false);
				mGame5AllinChipsRoot[i].transform.Find("Chips (6)").gameObject.SetActive(false);
				mGame5AllinChipsRoot[i].transform.Find("Chips (7)").gameObject.SetActive(false);

				// The collapsed scale (1,0,1) is the marker that PlayAllinChip and AddAllinChip
				// check to restore the slot to full size.
				mGame5AllinChipsRoot[i].GetComponent<RectTransform>().localScale = new Vector3(1,0,1);

				return mGame5AllinChipsText[i];
			}
		}

		return null;

	}

	/// <summary>
	/// Maps the five known room types to localized tab names. Any other value returns an empty
	/// string.
	/// </summary>
	string GetRoomName(RoomType rt)
	{
		string text = string.Empty;

		switch (rt)
		{
		case RoomType.enRoomType_Smallest:
			text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_SAMLLEST);
			break;
		case RoomType.enRoomType_Small:
			text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_SAMLL);
			break;
		case RoomType.enRoomType_Medium:
			text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_MEDIUM);
			break;
		case RoomType.enRoomType_Large:
			text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_LARGE);
			break;
		case RoomType.enRoomType_VIP:
			text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_VIP);
			break;
		}

		return text;
	}

	/// <summary>
	/// Translates a logical chair id into a UI slot by counting only the open slots in row
	/// mMaxPlayer of mSetOpenSet. For example, the row 1,0,1,1,0 maps chair 2 to slot 3. It logs an
	/// error and returns null for a negative chair or one past the open count.
	/// </summary>
	public Game5.UIGame5Player GetUIPlayer(int iChairId)
	{
		int index = 0;
		for (int i = 0; i < mGame4PlayerArray.Length; ++i)
		{
			if (mSetOpenSet[mMaxPlayer, i] == 1)
			{
				if (iChairId == index)
				{
					return mGame4PlayerArray[i];
				}
				++index;
			}
		}

		Debug.LogError("收到比实际大的iChairId:" + iChairId + " MaxPlayer:" + mMaxPlayer+"当前玩家数量: " + mGame4PlayerArray.Length +" "+index);
		return null;
	}

	/// <summary>
	/// Handler for global event 14. On a reconnect whose logic sequence is nonzero and matches the
	/// stored mLogicSeq, the table is already current, so the reload is skipped.
	/// </summary>
	void HandleClosePanle(int command , object data)
	{
		ClientProto.SC_CMD_ROOM_ENTER_body body = LobbyManager.GetInstance().RoomEnterBody();
		if (body == null)
		{
			return;
		}

		if(body.isReconnect)
		{
			ClientProto.FixRoomInfo fixRoomInfo = body.roomInfo;
			FixRoomTexasInfo fixRoomPrivateInfo = JsonUtility.FromJson<FixRoomTexasInfo>(fixRoomInfo.fixRoomPrivate);
			if(fixRoomPrivateInfo.gameStatus.logicSeq != 0 && fixRoomPrivateInfo.gameStatus.logicSeq == mLogicSeq)
			{
				return;
			}
		}

		// Every stack, active or not, is fully reset with its base layer hidden before
		// LoadRoomInfo rebuilds the table.
		for (int i = 0; i < mGame5AllinChipsRoot.Length; ++i)
		{
			mGame5AllinChipsRoot[i].transform.Find("Chips").GetComponent<Image>().sprite = mChipsImage[0];
			mGame5AllinChipsRoot[i].transform.Find("Chips").gameObject.SetActive(false);
			mGame5AllinChipsRoot[i].transform.Find("Chips (1)").gameObject.SetActive(false);
			mGame5AllinChipsRoot[i].transform.Find("Chips (2)").gameObject.SetActive(false);
			mGame5AllinChipsRoot[i].transform.Find("Chips (3)").gameObject.SetActive(false);
			mGame5AllinChipsRoot[i].transform.Find("Chips (4)").gameObject.SetActive(false);
			mGame5AllinChipsRoot[i].transform.Find("Chips (5)").gameObject.SetActive(false);
			mGame5AllinChipsRoot[i].transform.Find("Chips (6)").gameObject.SetActive(false);
			mGame5AllinChipsRoot[i].transform.Find("Chips (7)").gameObject.SetActive(false);
			mGame5AllinChipsRoot[i].SetActive(false);
		}

		LoadRoomInfo();
	}

	public void SwitchChatState(bool state)
	{
		mChatPageIsChat = state;
	}

	/// <summary>
	/// Subscriptions and result-control hooks are set up before LoadRoomInfo, and pending lobby
	/// messages are cleared only after the load. The player and public card lists are emptied first
	/// so that the load starts from empty lists. InitRoom repeats these same steps. Because the
	/// handlers are attached with +=, running both methods attaches them twice.
	/// </summary>
	void Start()
	{
		mIsRoomPositionChange = true;
		Singleton<SoundManager>.GetInstance().playBackgroundMusic(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_BACKGROUND));
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_GAME_IN));

		mSendHandCard = null;
		mGamePlayerList.Clear();
		mPublicPokerList.Clear();

		Singleton<GlobalEventNotify>.GetInstance().Subscribe(6, OnUpdateRoomDataEvent);
		Singleton<GlobalEventNotify>.GetInstance().Subscribe(9, HandleTexasLogic);
		Singleton<GlobalEventNotify>.GetInstance().Subscribe(10, StartGame);
		Singleton<GlobalEventNotify>.GetInstance().Subscribe(12, OnSitdown);
		Singleton<GlobalEventNotify>.GetInstance().Subscribe(13, HandleUpdateStandUpEvent);
		Singleton<GlobalEventNotify>.GetInstance().Subscribe(14, HandleClosePanle);
		Singleton<GlobalEventNotify>.GetInstance().Subscribe(4, JackPotPush);
		Singleton<GlobalEventNotify>.GetInstance().Subscribe(16, JackPotPush);

		mGameResultControl.OnShowPlayerCard += SendHandCardsAni;
		mGameResultControl.OnShowPot += ShowResult;
		mGameResultControl.OnEnd += OnResultEnd;
		mGameResultControl.OnShowJackPotWin += ShowJackPotWin;
		mGameResultControl.OnSetFinalJetton += SetResultFinalJetton;

		mGrilAni.AnimationState.ClearTracks();
		Spine.AnimationState animationState = mGrilAni.AnimationState;
		animationState.Complete += HandlerGrilAniEvent;

		mNextQueryJeackPotTime = -1;

		LobbyManager.GetInstance().SetReconnectCount(-1);
		LoadRoomInfo();
		LobbyManager.GetInstance().GetPendingMessages().Clear();
	}

	/// <summary>
	/// For each other chair that is playing and has not folded, this picks the send-card animation
	/// state from the board status. START and SENDBROARD pass 3, END and status 9 pass 4, and any
	/// other status leaves the chair unchanged.
	/// </summary>
	void SetGameStatus(SC_SUBS_GAME_STATUS status)
	{
        int myChairId = LobbyManager.GetInstance().GetMySeatIndex();

		for (int index = 0; index < status.chairStatusList.Length; ++index)
		{

			if (status.chairStatusList[index].charId != myChairId && status.chairStatusList[index].isPlaying && status.chairStatusList[index].betType != (int)PLAYER_BETTYPE.Fold)
			{
				if (status.gamePlayingStatus == (int)enTPBoardVisualState.enTPBoardVisualState_START)
				{
					mGamePlayerList[status.chairStatusList[index].charId].GetUIGame5SendCardAnimation().fra(3, true);
				}
				else if (status.gamePlayingStatus == (int)enTPBoardVisualState.enTPBoardVisualState_SENDBROARD) {
					mGamePlayerList[status.chairStatusList[index].charId].GetUIGame5SendCardAnimation().fra(3, true);
				}
				else if (status.gamePlayingStatus == (int)enTPBoardVisualState.enTPBoardVisualState_END)
				{
					mGamePlayerList[status.chairStatusList[index].charId].GetUIGame5SendCardAnimation().fra(4, true);
				}
				else if (status.gamePlayingStatus == 9)
				{
					mGamePlayerList[status.chairStatusList[index].charId].GetUIGame5SendCardAnimation().fra(4, true);
				}
			}
		}
	}

	/// <summary>
	/// Returns false only when the logged-in account's id appears in the room's member list. It
	/// also returns true when either the account or the enter body is missing.
	/// </summary>
	private bool IsShowUserBar()
	{
		bool result = true;

		ClientProto.AccountBaseInfo user = LoginManager.GetInstance().GetAccountBaseInfo();
		ClientProto.SC_CMD_ROOM_ENTER_body enterBody = LobbyManager.GetInstance().RoomEnterBody();

		if(user != null && enterBody != null)
		{
			string userId = user.id;
			for(int index = 0; index < enterBody.memberlist.Length; ++index)
			{
				ClientProto.RoomMember wm = enterBody.memberlist[index];
				if(wm.id == userId)
				{
					result = false;
					break;
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Returns the table capacity, mMaxTableCapatily, not mMaxPlayer.
	/// </summary>
	public int GetMaxPlayer()
	{
		return mMaxTableCapatily;
	}

	void InitRoom()
	{
		mIsRoomPositionChange = true;
		Singleton<SoundManager>.GetInstance().playBackgroundMusic(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_BACKGROUND));
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_GAME_IN));

		mSendHandCard = null;
		mGamePlayerList.Clear();
		mPublicPokerList.Clear();

		Singleton<GlobalEventNotify>.GetInstance().Subscribe(6, OnUpdateRoomDataEvent);
		Singleton<GlobalEventNotify>.GetInstance().Subscribe(9, HandleTexasLogic);
		Singleton<GlobalEventNotify>.GetInstance().Subscribe(10, StartGame);
		Singleton<GlobalEventNotify>.GetInstance().Subscribe(12, OnSitdown);
		Singleton<GlobalEventNotify>.GetInstance().Subscribe(13, HandleUpdateStandUpEvent);
		Singleton<GlobalEventNotify>.GetInstance().Subscribe(14, HandleClosePanle);
		Singleton<GlobalEventNotify>.GetInstance().Subscribe(4, JackPotPush);
		Singleton<GlobalEventNotify>.GetInstance().Subscribe(16, JackPotPush);

		mGameResultControl.OnShowPlayerCard += SendHandCardsAni;
		mGameResultControl.OnShowPot += ShowResult;
		mGameResultControl.OnEnd += OnResultEnd;
		mGameResultControl.OnShowJackPotWin += ShowJackPotWin;
		mGameResultControl.OnSetFinalJetton += SetResultFinalJetton;

		mGrilAni.AnimationState.ClearTracks();
		Spine.AnimationState animationState = mGrilAni.AnimationState;
		animationState.Complete += HandlerGrilAniEvent;

		mNextQueryJeackPotTime = -1;

		LobbyManager.GetInstance().SetReconnectCount(-1);
		LoadRoomInfo();
		LobbyManager.GetInstance().GetPendingMessages().Clear();
	}

	void HandleShowLastCard(SC_SUBS_SHOW_LAST_CARD msg)
	{
		MonoBehaviour.print("card fly" + msg.iCharId + " cardPoint " + msg.card);
		mGamePlayerList[msg.iCharId].RefreshWatchIndex(msg.card);
	}

	public void SetChatState(bool state)
	{
		mChatPageIsChat = state;
	}

	/// <summary>
	/// Returns mPreSelectIndex, the same value as GetCurSelectIndex.
	/// </summary>
	public int GetCurSitNum()
	{
		return mPreSelectIndex;
	}

	/// <summary>
	/// Looks up each entry by playerid through GetGamePlayer and sets its final chip total,
	/// skipping entries with no player. A null array does nothing. SetResultFinalJetton takes the
	/// same steps.
	/// </summary>
	public void RefreshFinalJetton(CmpPlayer[] arry)
	{
		Debug.LogError("SetResultFinalJetton");
		if (arry != null)
		{
			Game5.UIGame5Player player = null;

			for (int i = 0; i < arry.Length; ++i)
			{
				player = GetGamePlayer(arry[i].playerid);

				if (player != null)
				{
					Debug.LogError("SetFinaleJetton:" + arry[i].playerid+":"+arry[i].totalJetton);
					player.SetCurrentHoldValue(arry[i].totalJetton);
				}
			}
		}
	}

	/// <summary>
	/// Plays the click sound and restarts the "ui_quan" state from time 0 on layer 0. It then
	/// refreshes every back page found under the page root that PageManager returns.
	/// </summary>
	void OnClickBackBtn()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));

		if (mBackAnimator != null)
		{
			mBackAnimator.Play("ui_quan", 0, 0);
		}

		GameObject uiroot = PageManager.bax(PageManager.uyd(), false);
		if (uiroot != null)
		{
			Game5.UIGame5BackPage[] pages = uiroot.GetComponentsInChildren<Game5.UIGame5BackPage>();
			if (pages != null)
			{
				foreach (Game5.UIGame5BackPage p in pages)
				{
					p.UpdateData();
				}
			}
		}
	}

	/// <summary>
	/// Casts iData to DominoEvent, which throws if it has another type. The first switch lets
	/// ProcessNeedRevertGame drop message kinds that carry a logic sequence. Kind 16 and the kinds
	/// not listed skip that check.
	/// </summary>
	void HandleTexasLogic(int command, object iData)
	{
		DominoEvent gameMsg = (DominoEvent)iData;

		bool handleLogicSeq = false;
		int chairId = 0;
		switch (gameMsg.nc)
		{
			case 14:
				handleLogicSeq = ProcessNeedRevertGame(gameMsg.nn.logicSeq);
				break;
			case 7:
				handleLogicSeq = ProcessNeedRevertGame(gameMsg.ni.logicSeq);
				break;
			case 1:
				handleLogicSeq = ProcessNeedRevertGame(gameMsg.nd.logicSeq);
				break;
			case 2:
				handleLogicSeq = ProcessNeedRevertGame(gameMsg.ne.logicSeq);
				break;
			case 3:
				handleLogicSeq = ProcessNeedRevertGame(gameMsg.nf.logicSeq);
				break;
			case 4:
				handleLogicSeq = ProcessNeedRevertGame(gameMsg.ng.logicSeq);
				break;
			case 5:
				handleLogicSeq = ProcessNeedRevertGame(gameMsg.nh.logicSeq);
				break;
			case 12:
				handleLogicSeq = ProcessNeedRevertGame(gameMsg.nm.logicSeq);
				break;
		}

		if(handleLogicSeq)
		{
			return;
		}

		// Kinds 2, 8, 9 and 10 are accepted here but have no handler.
		switch (gameMsg.nc)
		{
			case 14:
				HandleChips(gameMsg.nn);
				break;
			case 7:
				ProcessGameStart(gameMsg.ni);
				break;
			case 1:
				ProcessSendHandCard(gameMsg.nd);
				break;
			case 2:
				break;
			case 3:
				HandleSendCard(gameMsg.nf);
				break;
			case 4:
				ProcessSendBetRes(gameMsg.ng, true);
				break;
			case 5:
				ProcessCompCardsRes(gameMsg.nh);
				break;
			case 8:
				break;
			case 9:
				break;
			case 10:
				break;
			case 12:
				ProcessUpdatePotList(gameMsg.nm);
				break;
			case 16:
				HandleShowLastCard(gameMsg.no);
				break;
		}
	}

	/// <summary>
	/// A count outside 0 to 4 falls back to 0, so -1 and 7 both return mPlayerFivePtn[0]. The array
	/// needs five entries.
	/// </summary>
	public GameObject GetPlayerPtnByCount(int count)
	{
		count = (count >= 0 && count <= 4) ? count : 0;

		return (mPlayerFivePtn[count]);
	}

	/// <summary>
	/// This only acts while a result is playing. It then stops the result control before clearing
	/// the playback state.
	/// </summary>
	public void OnResultEnd()
	{
		if (mIsStartPlayResult)
		{
			mGameResultControl.Stop();
			StopPlayResult();
		}
	}

	/// <summary>
	/// Wires the five buttons and resets the chip label and level. Calling this again adds each
	/// listener a second time.
	/// </summary>
	void RegisterUIEvent()
	{
		mBackButton.onClick.AddListener(OnClickBackBtn);
		mChatButton.onClick.AddListener(OnClickChat);
		mJackpotButton.onClick.AddListener(BackJackpotPageHandler);
		mHistoryButton.onClick.AddListener(OpenGame5HistoryHandler);
		mAddChipsButton.onClick.AddListener(BackTakeCoinPageHandler);

		mGame4ChipsText.text = "0";
		curChipsLevel = 0;
	}

	public int GetCurSelectIndex()
	{
		return mPreSelectIndex;
	}

	/// <summary>
	/// With no target given, the chips go to the newest active stack, or to slot 0. A stack
	/// collapsed by GetAllinsChipsText is expanded to full size first, and RCPileOfChips picks the
	/// sprite index from the amount. The coroutine is stored in chipsCoroutine so that LoadRoomInfo
	/// can stop it.
	/// </summary>
	private void PlayAllinChip(long iAddchips,GameObject chipsgo=null,bool isFallback=false,float delayY=0.1f,bool isBrige=false)
	{
		if(chipsgo == null)
		{
			chipsgo = GetAllinsChipsText().transform.parent.gameObject;
		}

		if(chipsgo.GetComponent<RectTransform>().localScale == new Vector3(1,0,1))
		{
			chipsgo.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
		}
		int chipsImageIndex = RCPileOfChips(iAddchips);
		chipsCoroutine = StartCoroutine(ShowChipsIcon(chipsgo, true, isBrige, chipsImageIndex, delayY, iAddchips));
	}

	public void SetResultFinalJetton(CmpPlayer[] arry)
	{
		Debug.LogError("SetResultFinalJetton");
		if (arry != null)
		{
			Game5.UIGame5Player player = null;

			for (int i = 0; i < arry.Length; ++i)
			{
				player = GetGamePlayer(arry[i].playerid);

				if (player != null)
				{
					Debug.LogError("SetFinaleJetton:" + arry[i].playerid+":"+arry[i].totalJetton);
					player.SetCurrentHoldValue(arry[i].totalJetton);
				}
			}
		}
	}

	/// <summary>
	/// Follows the same path as PlayAllinChip: it finds a default stack, expands a collapsed one,
	/// picks the pile sprite and starts ShowChipsIcon.
	/// </summary>
	private void AddAllinChip(long addChips, GameObject chipsRoot = null, bool fallback = false, float delay = 0.1f, bool bridge = false)
	{
		if (chipsRoot == null)
		{
			Text chipsText = GetAllinsChipsText();
			chipsRoot = chipsText.transform.parent.gameObject;
		}

		RectTransform rootRect = chipsRoot.GetComponent<RectTransform>();
		if (rootRect.localScale == new Vector3(1, 0, 1))
		{
			chipsRoot.GetComponent<RectTransform>().localScale = Vector3.one;
		}

		int imageIndex = RCPileOfChips(addChips);
		chipsCoroutine = StartCoroutine(ShowChipsIcon(chipsRoot, true, bridge, imageIndex, delay, addChips));
	}

	/// <summary>
	/// Writes a player's hand to the history in rich text. A null array writes nothing.
	/// </summary>
	void AddHandTagInfo(string pname, int[] arry, int type)
	{
		string html = string.Empty;
		if (arry == null)
		{
			return;
		}
		// Type 1 sums the units and tens digits of the first two entries modulo 10 and of the
		// remaining entries modulo 10. For example, {34, 56, 12} gives (4+3+6+5)%10 = 8 and
		// (2+1)%10 = 3, so the line shows "8/3". Fewer than two entries show "0/0".
		if (type == 1)
		{
			int total1 = 0;
			int total2 = 0;
			if (arry.Length >= 2)
			{
				total1 = (arry[0] % 10 + arry[0] / 10 % 10 + arry[1] % 10 + arry[1] / 10 % 10) % 10;
				for (int i = 2; i < arry.Length; i++)
				{
					total2 += arry[i] % 10 + arry[i] / 10 % 10;
				}
				total2 %= 10;
			}
			html = "<color=#ffffff>  " + pname + " : </color>" + total1 + "/" + total2;

			PrivateShowHistoryString(html);
		}
		else
		{
			html = "<color=#ffffff>  " + pname + " : </color>";
			switch (type)
			{
				case 2:
					html += Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_BIG_SERIES);
					break;
				case 5:
					html += Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_SIX_GOD);
					break;
				case 3:
					html += Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_SMALL_SERIES);
					break;
				case 4:
					html += Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_TWIN_SERIES);
					break;
			}
			// Types 2 to 5 append a localized hand name. Type 0 writes nothing, and any other type
			// writes only the name prefix.
			if (type != 0)
			{
				PrivateShowHistoryString(html);
			}
		}
	}
}
