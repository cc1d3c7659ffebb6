/*
 * A slide-in menu for the Game5 room that shows a stand-up or sit-down button, a back-to-room
 * confirmation, a rules page and a close action. Opening (UpdateData) and closing (PlayCloseAnim)
 * tween mRootImage on the X axis when the object's lowercased name ends with "h", and on the Y
 * axis otherwise. Button listeners are added in OnEnable and removed in OnDisable, while global
 * events 7 and 8 are subscribed in Start and unsubscribed in OnDestroy. mConfirmToLobby is set by
 * whichever handler calls ShowPopUp and is read later by the popup callback, so it must be set
 * before the popup opens.
 */
using ClientProto;
using DominoProto;
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Game5
{
	public class UIGame5BackPage : MonoBehaviour
	{
		[SerializeField]
		private Image mRootImage;
		[SerializeField]
		private Button mCloseButton;
		[SerializeField]
		private Button mCloseMask;
		//StandOprButton
		[SerializeField]
		private Button mStandOprButton;
		//BackToRoomButton
		[SerializeField]
		private Button mBackToRoomButton;
		//Rules button
		[SerializeField]
		private Button mRulesButton;
		//Rules close
		[SerializeField]
		private Button mRulesCloseButton;
		//Rules close
		[SerializeField]
		private Button mRulesColseButton2;
		[SerializeField]
		private Image mStandOprUpImage;
		[SerializeField]
		private Image mStandOprDownImage;
		[SerializeField]
		private Text mStandOprText;
		// True while the confirmation shown is back-to-lobby's, false while it is back-to-room's.
		private bool mConfirmToLobby;

		/// <summary>
		/// Sets the button's look by checking whether the logged-in account id appears in the
		/// room's member list. With no account info or no room info the player counts as not
		/// seated, and the sit-down image and text are shown.
		/// </summary>
		private void FixStandOprButtonStatue()
		{
			bool isSeated = false;
			AccountBaseInfo myInfo = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
			if (myInfo != null)
			{
				string id = myInfo.id;
				SC_CMD_ROOM_ENTER_body roomInfo = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
				if (roomInfo != null)
				{
					int num = roomInfo.memberlist.Length;
					for (int i = 0; i < num; i++)
					{
						RoomMember member = roomInfo.memberlist[i];
						if (member.id == id)
						{
							isSeated = true;
							break;
						}
					}
				}
			}
			if (isSeated)
			{
				mStandOprUpImage.gameObject.SetActive(true);
				mStandOprDownImage.gameObject.SetActive(false);
				mStandOprText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_STAND_UP);
			}
			else
			{
				mStandOprUpImage.gameObject.SetActive(false);
				mStandOprDownImage.gameObject.SetActive(true);
				mStandOprText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_SIT_DOWN);
			}
		}

		/// <summary>
		/// Refreshes the button, then slides the root in over 0.4s after a 0.1s delay: to anchored
		/// x -418 when the name ends with "h" ("H" counts too, because of ToLower), else to
		/// anchored y 0. PlayCloseAnim uses the same axis test, so opening and closing always move
		/// along the same axis.
		/// </summary>
		public void UpdateData()
		{
			FixStandOprButtonStatue();
			if (base.gameObject.name.ToLower().EndsWith("h"))
			{
				TweenSettingsExtensions.SetEase<Tweener>(TweenSettingsExtensions.SetDelay<Tweener>(ShortcutExtensions46.DOAnchorPosX(mRootImage.rectTransform, -418f, 0.4f, false), 0.1f), Ease.OutQuad).OnComplete(delegate
				{
				});
			}
			else
			{
				TweenSettingsExtensions.SetEase<Tweener>(TweenSettingsExtensions.SetDelay<Tweener>(ShortcutExtensions46.DOAnchorPosY(mRootImage.rectTransform, 0f, 0.4f, false), 0.1f), Ease.OutQuad).OnComplete(delegate
				{
				});
			}
		}

		private void Start()
		{
			// The (int, object) overload of UIGame5BackPageCloseEvent matches this subscription,
			// so event 7 closes the menu just as the close buttons do.
			Singleton<GlobalEventNotify>.GetInstance().Subscribe(7, UIGame5BackPageCloseEvent);
			Singleton<GlobalEventNotify>.GetInstance().Subscribe(8, CloseFinishedHandle);
		}

		private void OnEnable()
		{
			// Each handler added here is removed in OnDisable by the same method group, so
			// enabling the page again does not stack duplicate handlers. The rules close buttons
			// are not wired here.
			mCloseMask.onClick.AddListener(UIGame5BackPageCloseEvent);
			mCloseButton.onClick.AddListener(UIGame5BackPageCloseEvent);
			mStandOprButton.onClick.AddListener(UIGame5BackPageStandOprEvent);
			mBackToRoomButton.onClick.AddListener(UIGame5BackPageHandleBackRoomEvent);
			mRulesButton.onClick.AddListener(UIGame5BackPageRulesEvent);
		}

		private void OnDisable()
		{
			mCloseMask.onClick.RemoveListener(UIGame5BackPageCloseEvent);
			mCloseButton.onClick.RemoveListener(UIGame5BackPageCloseEvent);
			mStandOprButton.onClick.RemoveListener(UIGame5BackPageStandOprEvent);
			mBackToRoomButton.onClick.RemoveListener(UIGame5BackPageHandleBackRoomEvent);
			mRulesButton.onClick.RemoveListener(UIGame5BackPageRulesEvent);
		}

		private void OnDestroy()
		{
			// Unsubscribing happens only when GetInstanceWithoutCreate returns an instance.
			if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
			{
				Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(7, UIGame5BackPageCloseEvent);
				Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(8, CloseFinishedHandle);
			}
			mCloseMask = null;
			mRootImage = null;
			mCloseButton = null;
			mStandOprButton = null;
			mBackToRoomButton = null;
			mStandOprUpImage = null;
			mStandOprDownImage = null;
			mStandOprText = null;
			mRulesButton = null;
			// The rules close buttons' listeners are cleared here only while mRulesCloseButton is
			// still set; RulesCloseEvent clears and nulls both fields itself.
			if (mRulesCloseButton != null)
			{
				mRulesCloseButton.onClick.RemoveAllListeners();
				mRulesColseButton2.onClick.RemoveAllListeners();
			}
			mRulesCloseButton = null;
			mRulesColseButton2 = null;
		}

		private void UIGame5BackPageCloseEvent()
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLOSE));
			PlayCloseAnim();
		}

		/// <summary>
		/// Scans chairs 0 to 8 and returns the first chair no member sits in. For example, members
		/// on chairs 0, 1 and 3 give 2. With no room info, or with all nine chairs taken, the
		/// result is 0, which cannot be told apart from a free chair 0.
		/// </summary>
		private int GetEmptySeatId()
		{
			int result = 0;
			SC_CMD_ROOM_ENTER_body roomInfo = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
			if (roomInfo != null)
			{
				int num = roomInfo.memberlist.Length;
				for (int i = 0; i < 9; i++)
				{
					bool flag = false;
					for (int j = 0; j < num; j++)
					{
						RoomMember member = roomInfo.memberlist[j];
						int chairId = member.chair;
						if (i == chairId)
						{
							flag = true;
							break;
						}
					}
					if (!flag)
					{
						result = i;
						break;
					}
				}
			}
			return result;
		}

		private void UIGame5BackPageHandleBackRoomEvent()
		{
			// Once the player confirms, the domino page and the current game id are stored so the
			// game manager knows where to return after leaving the room.
			Debug.LogError("BackLobbyEventHandleBackRoomEvent");
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
			// false means that an OK answer in the popup stores the domino page and the current
			// game id as the return target.
			mConfirmToLobby = false;
			ShowPopUp();
		}

		private void UIGame5BackPageStandOprEvent()
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
			bool isSeated = false;
			bool isFull = false;
			string roomId = string.Empty;
			AccountBaseInfo myInfo = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
			if (myInfo != null)
			{
				string id = myInfo.id;
				SC_CMD_ROOM_ENTER_body roomInfo = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
				if (roomInfo != null)
				{
					roomId = roomInfo.roomid;
					int num = roomInfo.memberlist.Length;
					// The room is full when the member count equals maxmember. A seated player is
					// handled first below, so fullness only matters for someone who is not seated.
					if (num == Singleton<LobbyManager>.GetInstance().RoomEnterBody().roomInfo.maxmember)
					{
						isFull = true;
					}
					for (int i = 0; i < num; i++)
					{
						RoomMember member = roomInfo.memberlist[i];
						if (member.id == id)
						{
							isSeated = true;
							break;
						}
					}
				}
			}
			string callSrv = string.Empty;
			if (isSeated)
			{
				// Stand-up request: command 30 is serialized with JsonUtility and sent, after
				// PageManager.bax is called with PageManager.sn.
				CS_CMD_ROOM_STANDUP param = new CS_CMD_ROOM_STANDUP
				{
					cmd = 30
				};
				callSrv = JsonUtility.ToJson(param);
				PageManager.bax(PageManager.sn, false);
				NetWorkManager.Send(callSrv, false);
			}
			else if (isFull)
			{
				// For a full room, the GameObject returned by bax is checked for a UITipsPage,
				// which gets the "full" text with 1f as its second argument.
				GameObject topChild = PageManager.bax(PageManager.zx(), false);
				if (topChild != null)
				{
					UITipsPage page = topChild.GetComponent<UITipsPage>();
					if (page != null)
					{
						string msg = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_SITDOWN_FAIL_FULL);
						page.SetContent(msg, 1f);
					}
				}
			}
			else
			{
				SC_CMD_ROOM_ENTER_body roomInfo2 = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
				// The buy-in limits come from fixRoomPrivate, a JSON string inside the room info,
				// parsed as DominoProto.FixRoomTexasInfo. Unlike the checks above, this branch reads room info
				// and the player's info without a null test.
				DominoProto.FixRoomTexasInfo serverData = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(roomInfo2.roomInfo.fixRoomPrivate);
				// Only a coin balance strictly below minGold is refused. With minGold 1000, a
				// balance of 999 shows the toast, while a balance of 1000 goes on to the take-coin
				// page.
				if (Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin < serverData.minGold)
				{
					UIGame5Root.GetInstance().ShowToastTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH));
				}
				else
				{
					long coin = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin;
					// The menu starts closing before the take-coin page is set up with the current
					// coin balance, the room's min and max gold, and the game and room ids; the
					// remaining arguments are constants.
					PlayCloseAnim();
					GameObject obj = PageManager.bax(PageManager.bac(), false);
					if (obj != null)
					{
						UITakeCoinPage component = obj.GetComponent<UITakeCoinPage>();
						if (component != null)
						{
							component.OpenTakeCoinPage(coin, serverData.minGold, serverData.maxGold, roomInfo2.gameid, roomInfo2.roomid, 1, -1, true, 0L);
						}
					}
				}
			}
		}

		private void UIGame5BackPageRulesEvent()
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
			// The rules page is opened with bax(baj), and RulesCloseEvent later calls bas(baj) on
			// the same id.
			PageManager.bax(PageManager.baj(), false);
		}

		private void BackAnimFinishedHandle(MessageBoxResult selection)
		{
			// The message box is closed whatever the answer; only OK sets the page to go back to,
			// shows the waiting UI and sends the back-to-lobby command 32.
			PageManager.bas(PageManager.zt());
			if (selection == MessageBoxResult.OK)
			{
				// For a back-to-lobby confirmation the target is enFunc_Default with an empty game
				// id; otherwise it is enFunc_DominoPage with UIGame5Root's mGameID.
				Singleton<GameManager>.GetInstance().bfo(mConfirmToLobby ? eFuncEnterNames.enFunc_Default : eFuncEnterNames.enFunc_DominoPage);
				Singleton<GameManager>.GetInstance().bfm(mConfirmToLobby ? string.Empty : UIGame5Root.GetInstance().mGameID);
				PageManager.bax(PageManager.sn, false);
				string data = JsonUtility.ToJson(new CS_CMD_ROOM_BACKLOBBY
				{
					cmd = 32
				});
				NetWorkManager.Send(data, false);
			}
		}

		private void ShowPopUp()
		{
			// The popup always reports to BackAnimFinishedHandle, so the meaning of OK depends
			// only on mConfirmToLobby as set by the caller just before.
			GameObject obj = PageManager.bax(PageManager.zt(), false);
			UIMessageBoxPage component = obj.GetComponent<UIMessageBoxPage>();
			if (component != null)
			{
				component.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_NOTICE_TITLE), Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_BACKPAGE_BACK_MAKESURE), BackAnimFinishedHandle);
			}
		}

		/// <summary>
		/// Unlike the back-to-room handler, this clears the return target and game id once the
		/// same confirmation popup is confirmed.
		/// </summary>
		private void BackLobbyEvent()
		{
			Debug.LogError("BackLobbyEvent");
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
			mConfirmToLobby = true;
			ShowPopUp();
		}

		private void UIGame5BackPageCloseEvent(int eventId, object parameter)
		{
			// Event-bus entry point; the event id and parameter are ignored, and the behaviour
			// matches the parameterless button handler.
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLOSE));
			PlayCloseAnim();
		}

		private void CloseFinishedHandle(int eventId, object parameter)
		{
		}

		/// <summary>
		/// Static completion shared by both close tweens; it calls PageManager.bas with
		/// PageManager.uyd().
		/// </summary>
		private static void DefaultOnComplete()
		{
			PageManager.bas(PageManager.uyd());
		}

		private void PlayCloseAnim()
		{
			// Slides away from the open positions: to x -718 on the X axis or y -888 on the Y
			// axis, using the same timing and ease as UpdateData.
			if (base.gameObject.name.ToLower().EndsWith("h"))
			{
				TweenSettingsExtensions.SetEase<Tweener>(TweenSettingsExtensions.SetDelay<Tweener>(ShortcutExtensions46.DOAnchorPosX(mRootImage.rectTransform, -718f, 0.4f, false), 0.1f), Ease.OutQuad).OnComplete(DefaultOnComplete);
			}
			else
			{
				TweenSettingsExtensions.SetEase<Tweener>(TweenSettingsExtensions.SetDelay<Tweener>(ShortcutExtensions46.DOAnchorPosY(mRootImage.rectTransform, -888f, 0.4f, false), 0.1f), Ease.OutQuad).OnComplete(DefaultOnComplete);
			}
		}

		private void RulesCloseEvent()
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLOSE));
			// Finds the "Root" Image under the parent of mRulesColseButton2 and moves it to local
			// x -777 over 0.3s, calling bas(baj) when done. The fields are cleared and nulled
			// right after the tween starts, not when it completes.
			TweenSettingsExtensions.SetEase<Tweener>(ShortcutExtensions.DOLocalMoveX(mRulesColseButton2.transform.parent.Find("Root").GetComponent<Image>().rectTransform, -777f, 0.3f, false), Ease.OutQuad).OnComplete(delegate
			{
				PageManager.bas(PageManager.baj());
			});
			mRulesCloseButton.onClick.RemoveAllListeners();
			mRulesCloseButton = null;
			mRulesColseButton2.onClick.RemoveAllListeners();
			mRulesColseButton2 = null;
		}

		private void BackToRoom()
		{
			// Sets the lobby state to -1, then asks for an automatic sit-down with "5" and the
			// current room's roomtype, passing -1 for both remaining arguments.
			Singleton<LobbyManager>.GetInstance().SetState(-1);
			Singleton<LobbyManager>.GetInstance().RequestAutoSitDown("5", Singleton<LobbyManager>.GetInstance().RoomEnterBody().roomInfo.roomtype, -1, -1);
		}
	}
}
