/*
 * Drives the table screen of a point card game from server events. ProcessGameStatus rebuilds the
 * table from a status snapshot, storing the dealer chair that ProcessSendHandCard later uses to
 * order a deal and setting mAllGameChip, the pot total that AddChipsToBottom raises and
 * ShowDescription lowers as pots are paid. Sit-down events merge the new member into the cached
 * room-enter data, then reseat one chair or rebuild the layout. Game-start, sit-down and add-chips
 * events turn localized templates into lines that WriteMoveHistory keeps in a bounded list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ClientProto;
using DominoProto;
using PointGame;

public partial class RootForPointGame : MonoBehaviour
{


	/// <summary>
	/// Each open plays the click sound and ring animation, spawns a fresh history page and fills
	/// it; mOpenHistoryPageTimes counts opens so the first-open log line is written only once.
	/// </summary>
	void OnOpenHistoryClick()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));

		if (mHisdtoryAnimator != null) {
			mHisdtoryAnimator.Play ("ui_quan", 0,0);
		}
		Debug.Log ("history page open start time : " + Time.realtimeSinceStartup);
		Debug.Log ("openhistory:"+Time.realtimeSinceStartup);
		if (mOpenHistoryPageTimes == 0) {
			Debug.Log ("Game4ArrivedMainScene");
		}
		mOpenHistoryPageTimes++;
		GameObject go = UGUIHelper.SpawnObject(Singleton<UGUIHelper>.GetInstance().PointGameHistoryPagePrefab);
		PageManager.bax(PageManager.sn, false);
		if (go != null) {
			UIPointHistoryPage w = go.GetComponent<UIPointHistoryPage> ();
			if (w != null) {
				w.UpdateHistoryPage ();
			}
		}
	}

	/// <summary>
	/// The id is parsed as an index into m_HeadTextureAry: a null, empty or non-numeric id becomes
	/// 0, and an index at or past the array length, or a missing array, yields null. Example: "3"
	/// with two textures returns null.
	/// </summary>
	internal Texture GetPlayerHeadTexture(string textureId)
	{

		int headIndex = 0;

		if (!string.IsNullOrEmpty(textureId))
		{
            int.TryParse(textureId, out headIndex);
		}

		if (m_HeadTextureAry == null || m_HeadTextureAry.Length <= headIndex)
		{
			return null;
		}
		else
		{
			return m_HeadTextureAry[headIndex];
		}
	}

	private void MessageReceived(int eventtype, object arg)
	{
		ShowTip(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_BUY_JACKPOT_TIPS_3));
	}

	/// <summary>
	/// Created once and reused by every later ProcessGameStatus call as the completion callback of
	/// the dealer's turn tween.
	/// </summary>
	private TweenCallback mOnCompleteTween;

	/// <summary>
	/// Works in a fixed order: clear per-round state, reset all-in stacks and jackpot widgets,
	/// replay pot amounts, mark the button chair, restore chairs and cards, then set the local
	/// seat's jackpot choice and coin balance.
	/// </summary>
	private void ProcessGameStatus(  SC_SUBS_GAME_STATUS gameStatus, bool isFromRound )
	{
		// Cleared first so an earlier hand's cards never carry over; it is rebuilt below only for
		// the local seat when it is playing.
		mSendHandCard = null;

		mZhuangJiaChair = gameStatus.button;
		oly ();
		mCheckCardTimeText.text = string.Empty;
		mCheckCardEndTime = 0;
		mGameResultControl.Stop();
		ResetSelfTurn ();
		SetInteractable (mAddChipsButton, false);
		oma ();
		for (int i = 0; i < mGamePlayerList.Count; i++) {
			if (mGamePlayerList[i].HasPlayer()) {
				mGamePlayerList[i].SetNewRound();
			}
		}
		m_3DController.HideMidCards (true);
		mRoomUniqueId.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_ROOMID_PRE) + gameStatus.gameUniqueId;

		if (gameStatus.gameUniqueId <= 0) {
			mRoomUniqueId.gameObject.SetActive (false);
		} else {
			mRoomUniqueId.gameObject.SetActive (true);
		}
		// Each active all-in stack gets its first sprite back, its eight chip children hidden and
		// then is hidden itself; its amount text is set to 0 whether or not it was active.
		if (mGame5AllinChipsRoot != null) {
			for (int i = 0; i < mGame5AllinChipsRoot.Length; i++) {
				if (mGame5AllinChipsRoot [i] != null && mGame5AllinChipsRoot [i].activeSelf) {
					mGame5AllinChipsRoot [i].transform.Find ("Chips").GetComponent<Image> ().sprite = mChipsImage [0];
					mGame5AllinChipsRoot [i].transform.Find("Chips").gameObject.SetActive(false);
					mGame5AllinChipsRoot [i].transform.Find("Chips (1)").gameObject.SetActive(false);
					mGame5AllinChipsRoot [i].transform.Find("Chips (2)").gameObject.SetActive(false);
					mGame5AllinChipsRoot [i].transform.Find("Chips (3)").gameObject.SetActive(false);
					mGame5AllinChipsRoot [i].transform.Find("Chips (4)").gameObject.SetActive(false);
					mGame5AllinChipsRoot [i].transform.Find("Chips (5)").gameObject.SetActive(false);
					mGame5AllinChipsRoot [i].transform.Find("Chips (6)").gameObject.SetActive(false);
					mGame5AllinChipsRoot [i].transform.Find("Chips (7)").gameObject.SetActive(false);
					mGame5AllinChipsRoot [i].SetActive (false);
				}
				if (mGame5AllinChipsText [i] != null) {
					mGame5AllinChipsText [i].text = "0";
				}
			}
		}
		// The running pot tween is killed and completed before the text is reset to nine zeros, so
		// its final value lands before the values set below.
		if (mTablePotChange != null) {
			mTablePotChange.Kill (true);
			mTableJackPotText.text = "000000000";
		}
		if (mGame4BuyJackpot != null) {
			mGame4BuyJackpot.Init ();
		}
		mLastTurnBuyJackPotValue.gameObject.SetActive (false);
		//底池的牌局
		long tempPotValue = 0;
		// Adds every entry to tempPotValue and, for each nonzero entry, fills an idle chips label
		// and 3D pool slot i. Example: {100, 0, 50} uses two labels and gives 150.
		if (gameStatus.potShow != null) {
			for (int i = 0; i < gameStatus.potShow.Length; i++) {
				tempPotValue += gameStatus.potShow [i];
				if (gameStatus.potShow [i] != 0) {
					GameObject parent = this.GetIdleChipsText (true).transform.parent.gameObject;
					parent.transform.localScale = new Vector3 (1, 1, 1);
					this.GetIdleChipsText (false).text = CoinFormat.Grouped(gameStatus.potShow [i]);
					this.boei (this.GetIdleChipsText (false));
					this.SetSoloChipsAni (gameStatus.potShow [i], parent, true, 0, false);
					m_3DController.SetPoolChips (i, gameStatus.potShow [i]);
				}
			}
		}

		// Example: 150 shows as 000000150; PadLeft never truncates, so a total over nine digits
		// shows in full.
		mTableJackPotText.text = tempPotValue.ToString ().PadLeft (9, '0');
		m_3DController.Sync_deskchips (tempPotValue);
		mAllGameChip = tempPotValue;
		Debug.LogError ("allGameChip:" + mAllGameChip);

		//设置自己
		int charId = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();

		// charId above is the local seat index, not an account id. Every player's turn animation
		// is switched off before the button chair's is started, so only that chair shows one.
		for (int i = 0; i < mGamePlayerList.Count; i++) {
			mGamePlayerList[i].ShowPlayerTurnAni(false, null, false);

		}
		Debug.LogError ("Dutton:" + gameStatus.button + ":" + charId);
		// button indexes mGamePlayerList directly, so it must be a valid chair; the returned tween
		// gets the shared completion callback.
		Tween waitTween = mGamePlayerList [gameStatus.button].ShowPlayerTurnAni (true, null, true);
		if (mOnCompleteTween == null) {
			mOnCompleteTween = OnMoveCompleteFor5People;
		}
		waitTween.OnComplete (mOnCompleteTween);
		m_3DController.MoveDealerIcon (gameStatus.button, false);
		mIsGameStart = false;
		// Chair details, cards, timers and the current turn are restored only for gameStatus 2;
		// for any other value only the pot and dealer steps above and the jackpot choice and
		// balance below run.
		if (gameStatus.gameStatus == 2) {

			//设置其它玩家
			for (int i = 0; i < gameStatus.chairStatusList.Length; i++) {
				// Each entry's charId is used as the chair index into mGamePlayerList and the 3D
				// controller.
				mGamePlayerList [gameStatus.chairStatusList [i].charId].SetTurnChip ( gameStatus.chairStatusList [i].iTurnJetton);
				mGamePlayerList [gameStatus.chairStatusList [i].charId].SetCurBetMode ( gameStatus.chairStatusList[i].betType);
				mGamePlayerList [gameStatus.chairStatusList [i].charId].SetIsPlaying(gameStatus.chairStatusList [i].isPlaying);
				mGamePlayerList [gameStatus.chairStatusList [i].charId].SetCurrentChips(gameStatus.chairStatusList [i].totalJetton, false);
				// betType 1 folds the chair and turns any turn chips into a fold float chip;
				// betType 3 with no turn chips shows nothing; any other positive type shows its
				// action with the turn chips, so type 3 with 200 clears the turn chip and shows a
				// 200 bet. Every positive type syncs chips to the 3D table.
				if (gameStatus.chairStatusList [i].betType > 0) {
					
					if (gameStatus.chairStatusList[i].iTurnJetton == 0 && gameStatus.chairStatusList[i].betType == 3)
						;
					else if (gameStatus.chairStatusList[i].betType == 1) {
						mGamePlayerList [gameStatus.chairStatusList [i].charId].PlayerFold ();
						mGamePlayerList [gameStatus.chairStatusList [i].charId].ChangePlayerStateToFold ();
						m_3DController.FoldPlayerCard (gameStatus.chairStatusList [i].charId, false);
						if (gameStatus.chairStatusList [i].iTurnJetton > 0) {
							mGamePlayerList [gameStatus.chairStatusList [i].charId].SetTurnChip (0);
							mGamePlayerList [gameStatus.chairStatusList [i].charId].SetBetActionWithShowFloatChip ( enTPBetState.enTPBetState_FOLD, gameStatus.chairStatusList [i].iTurnJetton, true);
						}
					} else {
						mGamePlayerList [gameStatus.chairStatusList [i].charId].SetTurnChip (0);
						mGamePlayerList [gameStatus.chairStatusList [i].charId].SetBetActionWithShowFloatChip ((enTPBetState)gameStatus.chairStatusList [i].betType, gameStatus.chairStatusList [i].iTurnJetton, true);
					}
					m_3DController.SyncBetJetton ((enTPBetState)gameStatus.chairStatusList[i].betType, gameStatus.chairStatusList[i].charId,gameStatus.chairStatusList[i].iTurnJetton);
				} else if (gameStatus.chairStatusList[i].iTurnJetton > 0){
					mGamePlayerList [gameStatus.chairStatusList [i].charId].SetTurnChip (0);
					mGamePlayerList [gameStatus.chairStatusList [i].charId].SetBetActionWithShowFloatChip (enTPBetState.enTPBetState_FOLD, gameStatus.chairStatusList [i].iTurnJetton, true);
					m_3DController.SyncBetJetton ((enTPBetState)gameStatus.chairStatusList[i].betType, gameStatus.chairStatusList[i].charId,gameStatus.chairStatusList[i].iTurnJetton);
				}
				// A non-playing chair is folded; any playing chair marks the game as running,
				// which the next block and later sit-down events read.
				if(!gameStatus.chairStatusList[i].isPlaying) {
					mGamePlayerList [gameStatus.chairStatusList [i].charId].PlayerFold ();
				}
				if(gameStatus.chairStatusList[i].isPlaying) {
					mIsGameStart = true;
				}

				m_3DController.SetChairStatus (gameStatus.chairStatusList [i].charId,gameStatus.chairStatusList[i]);
			}
			if(mIsGameStart) {
				AccountBaseInfo accountInfo = Singleton<LoginManager> .GetInstance().GetAccountBaseInfo();
				for (int i = 0; i < mGamePlayerList.Count; i++) {
					if (mGamePlayerList [i].HasPlayer () && !mGamePlayerList [i].IsPlaying () && mGamePlayerList [i].GetID () == accountInfo.id) {
						mGamePlayerList [i].SetFoldCard (true);
					}
				}
			}



			//设置发牌时间
			bool isShowCard = gameStatus.leftSendCardTime <= 0;
			// isShowCard means no send-card time is left; needDaiFaPai stays true unless the local
			// chair lays out its cards while time remains, and then the timed deal below is
			// skipped.
			bool needDaiFaPai = true;
			if(gameStatus.gamePlayingStatus >= 2) {
				ShowOtherPlayerCardBack(gameStatus);
			}
			// The check-card time is divided by 1000 and added to realtimeSinceStartup to give an
			// end time; the countdown is set only from gamePlayingStatus 3 with time left.
			if (gameStatus.gamePlayingStatus >= 3 && gameStatus.leftCheckCardTime4 > 0) {
				mCheckCardEndTime = gameStatus.leftCheckCardTime4 / 1000 + Time.realtimeSinceStartup;
	
				mCountAllTime = mCountTableTime;
				mCountSubTime = 0;
			} else {
	
				mCountAllTime = 0;
				mCountSubTime = 0;
			}
			if(gameStatus.gamePlayingStatus == 1) {
				_SetGameStart(true);
			}
			// Only the local player's chair gets hole cards laid out; the loop goes on after it, so
			// later chairs get their thrown-card update too.
			for (int i = 0; i < gameStatus.chairStatusList.Length; i++) {
				if (gameStatus.chairStatusList [i].isPlaying) {
					//设置自己
					if (gameStatus.chairStatusList [i].charId == charId) {
						// For the local chair, betType 1 enables the add-chips button only when
						// maxGold from the room's fixRoomPrivate JSON exceeds the chair's total
						// chips; any other betType runs the buy-jackpot click handler.
						if (gameStatus.chairStatusList [i].betType == 1) {
							DominoProto.FixRoomTexasInfo currInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(Singleton<LobbyManager>.GetInstance().RoomEnterBody().roomInfo.fixRoomPrivate);
							if (currInfo.maxGold > gameStatus.chairStatusList [i].totalJetton) {
								SetInteractable (mAddChipsButton, true);
							}
						} else {
							_OnGame4BuyJackpotClick ();
						}
						if(gameStatus.chairStatusList[i].lastTurnBuyJackpot > 0)
						{
							mLastTurnBuyJackPotValue.gameObject.SetActive(true);
							mLastTurnBuyJackPotValue.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_BOUGHT_JACKPOT) +  gameStatus.chairStatusList[i].lastTurnBuyJackpot;
						} else {
							mLastTurnBuyJackPotValue.gameObject.SetActive(false);
						}


						//显示发牌
						mSendHandCard = new SC_SUBS_SEND_HAND_CARD();
						mSendHandCard.cardList = gameStatus.chairStatusList[i].holeCards;
						Debug.LogError("isShowCard:"+gameStatus.leftSendCardTime +"isShowCard :"+ isShowCard+" gameStatus.gamePlayingStatus: "+gameStatus.gamePlayingStatus);
						// With send time left and status at least 2, the hand shows 3 cards before
						// status 4 and 4 after; otherwise, in any status but 1, it shows 3 cards,
						// or 4 with the extra card when throughCardShow is not -1. Example: status
						// 3 with time left shows 3.
						if (!isShowCard&&gameStatus.gamePlayingStatus >= 2) {
							int cardcount = gameStatus.gamePlayingStatus < 4 ? 3: 4;
							m_3DController.ShowHandCards(gameStatus.chairStatusList[i].charId, gameStatus.chairStatusList[i].holeCards, cardcount);
							needDaiFaPai = false;
						} else if(gameStatus.gamePlayingStatus != 1) {
							int cardcount = 3;
							if(gameStatus.chairStatusList[i].throughCardShow != -1) {
								cardcount = 4;
								m_3DController.ShowPlayerCard(gameStatus.chairStatusList[i].charId,gameStatus.chairStatusList[i].throughCardShow,false,false,false);
							}
							m_3DController.ShowHandCards(gameStatus.chairStatusList[i].charId, mSendHandCard.cardList, cardcount);
						}
						// A four-card hand also posts its computed type text as a chat bubble on
						// the local player.
						if (mSendHandCard.cardList.Length == 4) {
							string equalType = CardTypeJudgeLogic.GetCardShowTypeByCards(mSendHandCard.cardList);

							mGamePlayerList [charId].OnChatText(equalType, 0);
						}
						continue;
					} else {
						if(gameStatus.chairStatusList[i].throughCardShow != -1) {
							m_3DController.ShowPlayerCard(gameStatus.chairStatusList[i].charId,gameStatus.chairStatusList[i].throughCardShow,false,false,false);
						}
					}
				}
			}
			//发牌
			if (!isShowCard && needDaiFaPai  && gameStatus.gamePlayingStatus >= 2) {
				// Runs when time is left and the local chair did not lay out its cards, for
				// example when this player is not in the hand; the last argument is true before
				// status 4, as in the 3-card case above.
				bodq (null, gameStatus.leftSendCardTime, gameStatus.gamePlayingStatus < 4);
			}
			//设置上次操作
			int myId =Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
			if (gameStatus.noticeBet != null && myId == gameStatus.curOpChair) {
				NoticeBet (gameStatus.noticeBet);
			}

			// While another seat acts, a local seat still in the hand with a bet state other than
			// 1 shows the waiting step.
			if (myId != gameStatus.curOpChair && charId >= 0) {
				Debug.LogError ("mastPlaying:" + mGamePlayerList [charId].IsPlaying ());
				if (mGamePlayerList [charId].IsPlaying () && mGamePlayerList [charId].GetBetState () != 1) {
					mUserBar.PlayOtherStep ();
				}
			}
			if (gameStatus.curOpRemainSec > 0 && gameStatus.curOpChair >= 0) {
				m_3DController.ShowProgressbar (gameStatus.curOpChair, gameStatus.curOpRemainSec,  gameStatus.curOpAllSce);
			}

		}

		//数据库是否有针对本局的购买
		int thisTurnBuyJackpot = 0;
		// With no local chair in the list, the buy-jackpot choice is 0.
		for (int i = 0;i < gameStatus.chairStatusList.Length;i++) {
			if (gameStatus.chairStatusList [i].charId == charId) {
				thisTurnBuyJackpot = gameStatus.chairStatusList [i].thisTurnBuyJackpot;
			}
		}
		if (mGame4BuyJackpot != null) {
			mGame4BuyJackpot.SetChoiceBtn (thisTurnBuyJackpot);
		}
		//MoneyChange
		bool haveSelf = false;
		// The balance comes from the local chair's allPacketJetton; myAllPackageMoney is used only
		// when no chair matches, and a negative value there leaves the balance unchanged.
		for (int i = 0; i < gameStatus.chairStatusList.Length; i++) {
			if (gameStatus.chairStatusList [i].charId == charId) {
				haveSelf = true;
				Debug.Log ("---set coin " + i + "  total is " + gameStatus.chairStatusList [i].allPacketJetton);
				Singleton<LoginManager>.GetInstance().SetAllCoin(gameStatus.chairStatusList [i].allPacketJetton);
				break;
			}
		}
		if (!haveSelf && gameStatus.myAllPackageMoney >=0) {
			Debug.Log ("---set coin " + charId + "  total is " + gameStatus.myAllPackageMoney);
			Singleton<LoginManager>.GetInstance().SetAllCoin(gameStatus.myAllPackageMoney);
		}
		mPublicPokerList.Clear ();
	}

	/// <summary>
	/// A negative seat index hides the buy-jackpot and chat controls; any other index shows them.
	/// </summary>
	private void OnRecharge()
	{
		int num = Singleton<LobbyManager>.GetInstance ().GetMySeatIndex();
		if(num < 0)
		{
			mGame4BuyJackpot.gameObject.SetActive(false);
			mChatButton.gameObject.SetActive(false);
		} else
		{
			mGame4BuyJackpot.gameObject.SetActive(true);
			mChatButton.gameObject.SetActive(true);
		}
	}

	private void OnAddChipsMoveHistory(string playerName,long addValue)
	{
		string history = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_MOVEHISTORY_ADDCHIPS);
		history = history.Replace(MOVEHIS_KEY_NAME,playerName);
		history = history.Replace(MOVEHIS_KEY_MONEY,addValue.ToString());
		WriteMoveHistory(history);
	}

	public int GetMaxPlayer()
	{
		return mMaxTableCapatily;
	}

	private  static void OnMoveCompleteFor5People()
	{
		MonoBehaviour.print ("-----------D切换位置动画播放完毕-----------");
	}

	/// <summary>
	/// Ids outside 0 to 4 fall back to 0, so 7 returns slot 0; the array must hold at least five
	/// entries.
	/// </summary>
	public GameObject getPlayerFivePtnbyId(int id)
	{
		id = id >= 0 && id <= 4 ? id : 0;

		return mPlayerFivePtn [id];
	}

	private void OnGameStart(int gameId)
	{
		string history = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_MOVEHISTORY_GAME_START);
		history = history.Replace(MOVEHIS_KEY_GAMENUM, gameId.ToString());
		history += "\n";
		WriteMoveHistory(history);
	}

	static void SetButton1()
	{

	}


	/// <summary>
	/// Deal order covers seated, non-folded players from the chair after the dealer to the end,
	/// then chair 0 through the dealer. Example: five chairs with dealer 2 gives 3, 4, 0, 1, 2. The
	/// hand is kept in mSendHandCard before dealing.
	/// </summary>
	private void ProcessSendHandCard(SC_SUBS_SEND_HAND_CARD handCard)
	{
		one ();
		if (handCard.isFirstTurn) {
			_SetGameStart (false);
		}
		mSendHandCard = handCard;

		//找到发牌玩家chairid数组
		List<int> temp = new List<int>();
		for (int i = mZhuangJiaChair + 1; i < mGamePlayerList.Count; i++) {
			if(mGamePlayerList[i].HasPlayer() && !mGamePlayerList[i].IsPlayerFold) {
				temp.Add(mGamePlayerList[i].GetCharId());
			}
		}
		for (int i = 0; i < mZhuangJiaChair + 1; i++) {
			if(mGamePlayerList[i].HasPlayer() && !mGamePlayerList[i].IsPlayerFold) {
				temp.Add(mGamePlayerList[i].GetCharId());
			}
		}
		int start = 0;
		int end = 4;
		if (handCard.isFirstTurn) {
			start = 0; 
			end = 3;
		} else {
			start = 3;
			end = 1;
		}

		m_3DController.DealCards (temp.ToArray(), handCard.cardList,start,end,0, handCard.isFirstTurn);
	}

	private void ProcessSCUpdateRoomData(int eventType, object arg)
	{
		Debug.Log ("==========HandleUpdateRoomDataEvent=========");
		RefreshRoomInfo ();
	}

	/// <summary>
	/// Lines are appended until the list holds 191 entries; after that each line overwrites the
	/// entry at curHistoryStrHeadIndex, which advances and wraps to 1 once past
	/// MAX_HISTOYR_STR_COUNT, and the head index is stored as text at that position. Slot 0 is then
	/// always set to the UnDone state, so it is expected to hold that entry before the first write.
	/// </summary>
	private void WriteMoveHistory(string history)
	{
		if(moveHistory.Count >= 191) {
			moveHistory[curHistoryStrHeadIndex] = history;
			curHistoryStrHeadIndex++;
			if(curHistoryStrHeadIndex > MAX_HISTOYR_STR_COUNT) {
				curHistoryStrHeadIndex = 1;
			}
			if(moveHistory.Count == MAX_HISTOYR_STR_COUNT) {
				moveHistory.Add (curHistoryStrHeadIndex.ToString());
			} else {
				moveHistory [MAX_HISTOYR_STR_COUNT] = curHistoryStrHeadIndex.ToString();
			}
			moveHistory[0] = UIPointChatPage.MoveListState.UnDone.ToString();
		} else {
			moveHistory.Add (history);
			moveHistory[0] = UIPointChatPage.MoveListState.UnDone.ToString();
		}
	}

	/// <summary>
	/// The content goes into the name placeholder of the sit-down template, not into a chat line.
	/// </summary>
	private void OnChatReceive(string content)
	{
		string sitdown = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_MOVEHISTORY_SITDOWN);
		sitdown = sitdown.Replace(MOVEHIS_KEY_NAME, content);
		WriteMoveHistory (sitdown);
	}

	/// <summary>
	/// Counts 1 to 5 give a capacity of 5 and 6 or 7 give 7; any other count logs an error and
	/// keeps the previous capacity, which is still passed to m_3DController.Init. Chip text and
	/// level reset in all cases.
	/// </summary>
	private void SetMaxTableNumber(int count)
	{
		mMaxTableNum = count;

		switch(count)
		{
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
			mMaxTableCapatily = 5;
			break;
		case 6:
		case 7:
			mMaxTableCapatily = 7;
			break;
		default:
			Debug.LogError("error player count form server : " + count);
			break;
		}

		mGame4ChipsText.text = "0";
		curChipsLevel = 0;

		if (m_3DController != null) {
			m_3DController.Init (mMaxTableCapatily);
		}

	}

	/// <summary>
	/// Raises the running total, animates the chip stack under the given label, tweens that label
	/// to the added amount and the jackpot text to the new total. Example: total 150 and chips 50
	/// tween the jackpot to 200.
	/// </summary>
	public void AddChipsToBottom(long chips,Text show)
	{
		mAllGameChip += chips;
		show.transform.parent.GetComponent<Animator>().enabled = true;
		show.transform.parent.GetComponent<RectTransform> ().DOScaleY (1,0.4f);
		SetSoloChipsAni (chips, show.transform.parent.gameObject,true, 0.1f, false);
		TweenNumberText (chips, show, false, true, () => { }, 0.5f);
		TweenNumberText (mAllGameChip, mTableJackPotText, true, false, null, 0.5f);
	}

	/// <summary>
	/// resultCode is treated as the chair; matching the local seat it only writes the history line,
	/// and a revert check on logicSeq can stop processing early.
	/// </summary>
	private void HandleUpdateSitdownEvent(int eventType, object arg)
	{
		SitDownEvent kk = (SitDownEvent)arg;
		int myId = Singleton<LobbyManager>.GetInstance ().GetMySeatIndex();
		if (myId == kk.resultCode) {
			OnChatReceive (kk.sitDownBody.member.name);
			return;
		}
		//位置不修改
		if(ProcessNeedRevertGame(kk.sitDownBody.logicSeq))
		{
			return;
		}
		Debug.Log (" ========================== HandleUpdateSitdownEvent ==========================" + kk.sitDownBody.chair + " " + kk.sitDownBody.member.jetton);
		// The history line is written before the chair is checked, so failed sits are logged too.
		OnChatReceive (kk.sitDownBody.member.name);
		int SitdownId = kk.resultCode;
		if (SitdownId < 0) {
			GameObject box = PageManager.bax(PageManager.zt(), false);
			if(box != null)
			{
				UIMessageBoxPage script = box.GetComponent<UIMessageBoxPage> ();
				if(script != null)
				{
					script.ShowMessage(MessageBoxType.enMessageBoxType_OK, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_SITDOWN_FAIL_TITLE), Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_SITDOWN_FAIL_CONTENT),new OnSelected(OnCloseMessageBox));
				}
			}

			//error
			return;
		}
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_PLAYER_SIT));
		// A member with a matching id gets ip, chair, ready flag and chips copied in place; an
		// unknown member is added by copying into an array one longer.
		ClientProto.RoomMember kkMv = kk.sitDownBody.member;
		ClientProto.SC_CMD_ROOM_ENTER_body cg = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
		ClientProto.RoomMember[] rms = cg.memberlist;
		bool isExist = false;
		for (int i = 0; i < rms.Length; i++) {
			if (rms [i].id == kkMv.id) {
				isExist = true;
				rms [i].ip = kkMv.ip;
				rms [i].chair = kkMv.chair;
				rms [i].bReady = kkMv.bReady;
				rms [i].jetton = kkMv.jetton;
			}
		}
		if (!isExist) {
			cg.memberlist = new ClientProto.RoomMember[rms.Length + 1];
			for (int j = 0; j < rms.Length; j++) {
				cg.memberlist [j] = rms [j];
			}
			cg.memberlist [rms.Length] = kkMv;
		}
		// With no players built yet, or when the sitter is this account, the whole layout is
		// rebuilt from the cached room data; otherwise only that chair and its 3D seat are
		// updated. In a running hand the new chair is folded.
		if (mGamePlayerList.Count < 1) {
			ProcessPlayerLayout (Singleton<LobbyManager>.GetInstance().RoomEnterBody());
			if (mIsGameStart) {
				mGamePlayerList [SitdownId].PlayerFold ();
			}
		} else {
			AccountBaseInfo accountInfo = Singleton<LoginManager> .GetInstance().GetAccountBaseInfo();
			if (accountInfo.id == kkMv.id) {
				ProcessPlayerLayout (Singleton<LobbyManager>.GetInstance().RoomEnterBody());
				if(mIsGameStart) {
					mGamePlayerList [SitdownId].PlayerFold ();
				}
			} else {
				mGamePlayerList [SitdownId].RoomMemberChg (kkMv, SitdownId, mRoomID);
				m_3DController.SyncRoomMember (kkMv);
				if (mIsGameStart) {
					mGamePlayerList [SitdownId].PlayerFold ();
				}
			}
		}
		if (SitdownId == myId) {
			Debug.Log ("Waiting for a new game!!");
		}
		RefreshSitDownState ();
	}

	/// <summary>
	/// Spectators get watch mode and players game mode, set only on slots whose mSetOpenSet entry
	/// for mMaxPlayer is 1, then the seat controls are shown or hidden.
	/// </summary>
	private void ProcessPlayerLayout(ClientProto.SC_CMD_ROOM_ENTER_body roomInfo)
	{
		Debug.LogError ("===============ProcessPlayerLayout=============");
		if (IsLookOn ()) {
			for (int i = 0; i < mGame4PlayerArray.Length; i++) {
				if (mSetOpenSet [mMaxPlayer, i] == 1) {
					mGame4PlayerArray [i].SetPlayerMode (enPlayerMode.enPlayerMode_Watch, true);
				}
			}
			m_3DController.SetTableState(enPlayerMode.enPlayerMode_Watch);
			OnRecharge ();
		} else {
			for (int i = 0; i < mGame4PlayerArray.Length; i++) {
				if (mSetOpenSet [mMaxPlayer, i] == 1) {
					mGame4PlayerArray [i].SetPlayerMode (enPlayerMode.enPlayerMode_Game, true);
				}
			}
			m_3DController.SetTableState(enPlayerMode.enPlayerMode_Game);
			OnRecharge ();
		}
		// Both branches end by seating the members, the table turned so that the player's own seat comes first.
		RefreshPlayerSeat ();
	}

	/// <summary>
	/// Settles one pot: clears effects and card states on every player, then for each compared
	/// player found by playerid lowers the table total by the win and moves chips from the pool. A
	/// single directOver result stops after that; otherwise bet info is cleared and cards are shown
	/// with the pot's key cards.
	/// </summary>
	private void ShowDescription(DominoProto.PotCmpRes pot, float time, bool isAllIn)
	{
		if (pot == null) {
			Debug.LogError("3.后台数据错误！！！");
		}
		DominoProto.CmpPlayer[] cmpPlayerList = pot.CmpPlayerList;
		if (cmpPlayerList == null) {
			Debug.LogError("4.后台数据错误！！！");
		}
		Debug.LogError("cmpPlayerList:"+cmpPlayerList.Length+":"+pot.winNoticeType+":"+pot.WinnerList.Length);
		for(int i =0; i < cmpPlayerList.Length;i++) {
			Debug.LogError("cmp:"+i+":"+cmpPlayerList[i].CharId+":"+cmpPlayerList[i].winJetton+":"+cmpPlayerList[i].cardList.Length+":"+pot.ShowKeyCard.Length);
			for(int j = 0; j < cmpPlayerList[i].cardList.Length; j++) {
				Debug.LogError("cmpIn:"+i+":"+j+":"+cmpPlayerList[i].cardList[j]+":"+cmpPlayerList[i].cardType);
			}
		}
		for(int i = 0; i < pot.ShowKeyCard.Length; i++) {
			Debug.LogError("keyCard:"+i+":"+pot.ShowKeyCard[i]);
		}
		for (int i = 0; i < mGamePlayerList.Count; i++) {
			m_3DController.StopBalanceEffect (i);
			mGamePlayerList [i].ClearPokerState ();
		}
		UIPointPlayer pl = null;
		for (int i = 0; i < cmpPlayerList.Length; i++) {
			pl = FindPlayer(cmpPlayerList[i].playerid);
			if (pl != null) {
				pl.RankJackpotResult(pot);
				long winValue = cmpPlayerList [i].winJetton;
				long betValue = cmpPlayerList[i].totalJetton;
				// Example: total 300 and a win of 350 give 0 rather than -50.
				mAllGameChip -= winValue;
				if (mAllGameChip < 0) {
					mAllGameChip = 0;
				}
				TweenNumberText(mAllGameChip, mTableJackPotText, true, false, null, 0.5f);
				Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_GET_CHIPS));
				m_3DController.CollectPoolToPlayer (pl.GetCharId(), winValue, betValue ,cmpPlayerList[i].feeJetton,true);
			}
		}
		if(isAllIn && mGame5AllinChipsRoot != null) {
			for(int i = 0; i< mGame5AllinChipsRoot.Length;i++) {
				if (mGame5AllinChipsRoot [i] != null && mGame5AllinChipsRoot [i].activeSelf) {
					mGame5AllinChipsRoot [i].transform.Find ("Chips").GetComponent<Image> ().sprite = mChipsImage [0];
					mGame5AllinChipsRoot [i].transform.Find("Chips").gameObject.SetActive(false);
					mGame5AllinChipsRoot [i].transform.Find("Chips (1)").gameObject.SetActive(false);
					mGame5AllinChipsRoot [i].transform.Find("Chips (2)").gameObject.SetActive(false);
					mGame5AllinChipsRoot [i].transform.Find("Chips (3)").gameObject.SetActive(false);
					mGame5AllinChipsRoot [i].transform.Find("Chips (4)").gameObject.SetActive(false);
					mGame5AllinChipsRoot [i].transform.Find("Chips (5)").gameObject.SetActive(false);
					mGame5AllinChipsRoot [i].transform.Find("Chips (6)").gameObject.SetActive(false);
					mGame5AllinChipsRoot [i].transform.Find("Chips (7)").gameObject.SetActive(false);
					mGame5AllinChipsRoot [i].SetActive (false);
				}
				if (mGame5AllinChipsText [i] != null) {
					mGame5AllinChipsText [i].text = "0";
				}
			}
		}
		//直接翻牌赢
		if (cmpPlayerList.Length == 1&&cmpPlayerList[0].directOver) {

			return;
		}
		int[] thankLoveCards = pot.ShowKeyCard;

		for(int i = 0; i < mGamePlayerList.Count;i++) {
			mGamePlayerList[i].ClearPlayerBetInfo();
		}
		for (int i = 0; i < cmpPlayerList.Length; i++) {
			pl = FindPlayer(cmpPlayerList[i].playerid);
			if (pl != null) {
				pl.ShowPlayerCards (cmpPlayerList[i],thankLoveCards);
			}
		}
	}

	private void ResetSelfTurn()
	{
		for (int i = 0; i < mGame4PlayerArray.Length; i++) {
			mGame4PlayerArray [i].ClearTurnChip ();
		}
	}


}
