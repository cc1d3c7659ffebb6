/*
 * Drives a poker table's action bar: bet and fold buttons, card buttons that act as the bet
 * button, coin convert/in/out buttons, a full-house button and a cash-refresh button, with each
 * click forwarded to the UIGame6Root singleton. Start binds the listeners that never change. Init
 * shows or hides whole groups by player role. ShowBetFoldButton rebinds the bet and fold listeners
 * and sets their transparency, and Update calls it one real-time second after
 * ShowBetFoldButtonAfterSendCard. ShowCoinButton places the coin buttons by mode through
 * DoButtonLocalMovexX, whose running tweens are kept in mButtonFlyDic so that StopAllTween can
 * kill them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Game6
{
	public class UIGame6UserBar : MonoBehaviour
	{
		/// <summary>
		/// These buttons always get the same click handler as the bet button, either HandleBetEvent
		/// or HandleSaveEvent, through ChangeCardAsBetBtnClick.
		/// </summary>
		[SerializeField]
		private Button[] mCardAsBetButton;

		[SerializeField]
		private Button mCrditAsCoinButton;

		/// <summary>
		/// Bound once in Start to HandleBetEvent; ShowBetFoldButton never rebinds or dims it.
		/// </summary>
		[SerializeField]
		private Button mLogoAsBetButton;

		[SerializeField]
		private Button mFullHouseBtn;

		[SerializeField]
		private Button mBetButton;

		[SerializeField]
		private Button mFoldButton;

		[SerializeField]
		private Button mConvertButton;

		[SerializeField]
		private Button mCoinInButton;

		[SerializeField]
		private Button mCoinOutButton;

		[SerializeField]
		private Button mCashRefreshButton;

		[SerializeField]
		private Animator mBetAni;

		[SerializeField]
		private Animator mFoldAni;

		[SerializeField]
		private GameObject mCoinBtnRoot;

		[SerializeField]
		private GameObject mBetFoldRoot;

		[SerializeField]
		private GameObject mFullCahRoot;

		[SerializeField]
		private Sprite mFULBtnSprite;

		[SerializeField]
		private Sprite mGrayBtnSprite;

		[SerializeField]
		private Text mCashText;

		/// <summary>
		/// Running move tweens keyed by GameObject name, created on first use in
		/// DoButtonLocalMovexX; two targets with the same name share one entry.
		/// </summary>
		private Dictionary<string, Tween> mButtonFlyDic;

		private bool IsShowSave;

		/// <summary>
		/// Handle of the running ENAfterClick coroutine, kept so a restart or StopAllTween can stop
		/// it first.
		/// </summary>
		private Coroutine ShowBetBtnCor;

		private event OnCompleteDo onCompletDo;

		private void Start()
		{
			AddButtonListener();
		}

		/// <summary>
		/// StopAllTween runs first so no tween or pending re-enable from the previous state can
		/// change the buttons afterwards. For a Watcher, bet, fold, coin and full-house groups are
		/// hidden; with refreshCash false the cash text keeps its current visibility.
		/// </summary>
		public void Init(UIGame6Root.PlayerState roomRole, bool refreshCash = true)
		{
			StopAllTween(true);
			mBetButton.gameObject.SetActive(roomRole != UIGame6Root.PlayerState.Watcher);
			mFoldButton.gameObject.SetActive(roomRole != UIGame6Root.PlayerState.Watcher);
			mCoinBtnRoot.SetActive(roomRole != UIGame6Root.PlayerState.Watcher);
			mFullCahRoot.SetActive(roomRole != UIGame6Root.PlayerState.Watcher);
			if (refreshCash)
			{
				mCashText.gameObject.SetActive(roomRole != UIGame6Root.PlayerState.Watcher);
			}
			// A watcher's bet button is hidden just above, so its label is looked up among inactive children too.
			mBetButton.GetComponentInChildren<Text>(true).text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_BUTTON_BET);
		}

		private void OnDestroy()
		{
			RemoveButtonListener();
			DestoryGameObject();
		}

		/// <summary>
		/// Bet, fold and full-house listeners are not bound here; ShowBetFoldButton and
		/// ShowFulButton add them as the game state changes. The refresh button is bound to
		/// RefreshBalance on whatever UIGame6Root instance exists when Start runs.
		/// </summary>
		private void AddButtonListener()
		{
			mConvertButton.onClick.AddListener(new UnityAction(HandleConvertEvent));
			mCoinInButton.onClick.AddListener(new UnityAction(HandleConvertEvent));
			mCrditAsCoinButton.onClick.AddListener(new UnityAction(HandleConvertEvent));
			mCoinOutButton.onClick.AddListener(new UnityAction(HandleCoinOutEvent));
			mLogoAsBetButton.onClick.AddListener(new UnityAction(HandleBetEvent));
			mCashRefreshButton.onClick.AddListener(new UnityAction(UIGame6Root.GetInstance().RefreshBalance));
		}

		/// <summary>
		/// ChangeCardAsBetBtnClick(null) must run before mCardAsBetButton is set to null, because
		/// it loops over that array.
		/// </summary>
		private void RemoveButtonListener()
		{
			mFullHouseBtn.onClick.RemoveListener(new UnityAction(HandleFullHouseOpenEvent));
			mFullHouseBtn = null;
			mBetButton.onClick.RemoveAllListeners();
			mBetButton = null;
			mFoldButton.onClick.RemoveListener(new UnityAction(HandleFlodEvent));
			mFoldButton = null;
			mConvertButton.onClick.RemoveListener(new UnityAction(HandleConvertEvent));
			mConvertButton = null;
			mCoinInButton.onClick.RemoveListener(new UnityAction(HandleConvertEvent));
			mCoinInButton = null;
			mCrditAsCoinButton.onClick.RemoveAllListeners();
			mCrditAsCoinButton = null;
			mCoinOutButton.onClick.RemoveListener(new UnityAction(HandleCoinOutEvent));
			mCoinOutButton = null;
			ChangeCardAsBetBtnClick(null);
			mCardAsBetButton = null;
			mLogoAsBetButton = null;
			mCashRefreshButton.onClick.RemoveAllListeners();
			mCashRefreshButton = null;
		}

		private void HandleSaveEvent()
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CLICK));
			UIGame6Root.GetInstance().SendSave();
		}

		/// <summary>
		/// SendBet reports success as a bool; on false no sound plays and the no-chips tip is shown
		/// instead.
		/// </summary>
		private void HandleBetEvent()
		{
			if (UIGame6Root.GetInstance().SendBet(5))
			{
				Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_GAME_BET));
				return;
			}
			UIGame6Root.GetInstance().ShowTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_INFO_NOCHIPS));
		}

		private void HandleFlodEvent()
		{
			if (UIGame6Root.GetInstance().SendBetDirect(1))
			{
				Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_GAME_FOLD));
				return;
			}
			UIGame6Root.GetInstance().ShowTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_INFO_NOCHIPS));
		}

		private void HandleFullHouseOpenEvent()
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CLICK));
			UIGame6Root.GetInstance().ShowEditFulPage();
		}

		/// <summary>
		/// Shared by the convert, coin-in and credit buttons; the coin-out handler below differs
		/// only in sound and in passing 2 instead of 1.
		/// </summary>
		private void HandleConvertEvent()
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CHIPS_REDEEM));
			UIGame6Root.GetInstance().CallCoin(1);
		}

		private void HandleCoinOutEvent()
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CLICK));
			UIGame6Root.GetInstance().CallCoin(2);
		}

		private void DestoryGameObject()
		{
			mCoinBtnRoot = null;
			mBetFoldRoot = null;
			mFullCahRoot = null;
		}

		public void SetGameStart()
		{
		}

		/// <summary>
		/// With both flags false the listeners are removed and both buttons drop to half alpha.
		/// IsShowBet becomes false, which also holds back a pending reveal in Update.
		/// </summary>
		public void HideBFButton()
		{
			ShowBetFoldButton(false, false, false, false);
		}

		/// <summary>
		/// Fold keeps its current IsShowFold state. ChangeBetButtonEvent clears the bet listeners
		/// before adding, so the handler bound inside ShowBetFoldButton is not doubled.
		/// </summary>
		public void ShowBFButton()
		{
			mBetButton.GetComponentInChildren<Text>().text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_BUTTON_BET);
			ShowBetFoldButton(false, true, true, IsShowFold);
			ChangeBetButtonEvent(true);
		}

		/// <summary>
		/// Every card button loses all its listeners first, so a null clickEvent just leaves them
		/// unbound, and a non-null one leaves exactly that handler on each.
		/// </summary>
		private void ChangeCardAsBetBtnClick(UnityAction clickEvent)
		{
			for (int i = 0; i < mCardAsBetButton.Length; i++)
			{
				mCardAsBetButton[i].onClick.RemoveAllListeners();
			}
			if (clickEvent != null)
			{
				for (int j = 0; j < mCardAsBetButton.Length; j++)
				{
					mCardAsBetButton[j].onClick.AddListener(clickEvent);
				}
			}
		}

		/// <summary>
		/// Only one ENAfterClick runs at a time: the old one is stopped before the new one starts.
		/// </summary>
		private void AfterClick()
		{
			if (ShowBetBtnCor != null)
			{
				StopCoroutine(ShowBetBtnCor);
				ShowBetBtnCor = null;
			}
			ShowBetBtnCor = StartCoroutine(ENAfterClick());
		}

		/// <summary>
		/// For one scaled-time second both buttons stay dimmed with no listeners. Passing the
		/// current IsShowBet and IsShowFold back in keeps those flags unchanged, so the buttons
		/// come back in the state they had before.
		/// </summary>
		private IEnumerator ENAfterClick()
		{
			ShowBetFoldButton(true, false, IsShowBet, IsShowFold);
			yield return new WaitForSeconds(1f);
			ShowBetFoldButton(false, false, IsShowBet, IsShowFold);
			yield break;
		}

		/// <summary>
		/// Listeners are always cleared first, so every path ends with at most one handler per
		/// button. With isDisable true both buttons go to 0.5 alpha whatever the flags say, and the
		/// method returns without binding anything. Otherwise each button is bound only when its
		/// flag is set, at alpha 1, or left unbound at 0.5.
		/// </summary>
		public void ShowBetFoldButton(bool isDisable, bool isImmediately, bool isShowBet = true, bool isShowFold = true)
		{
			mBetButton.onClick.RemoveAllListeners();
			mFoldButton.onClick.RemoveAllListeners();
			ChangeCardAsBetBtnClick(null);
			IsShowBet = isShowBet;
			IsShowFold = isShowFold;
			float targetOffset = 0f;
			targetOffset = (isDisable ? ((float)mOffsetCount) : 0f);
			if (isDisable)
			{
				Color color = mBetButton.GetComponent<Image>().color;
				Color color2 = mBetButton.GetComponentInChildren<Text>().color;
				mBetButton.GetComponent<Image>().color = new Color(color.r, color.g, color.b, 0.5f);
				mBetButton.GetComponentInChildren<Text>().color = new Color(color2.r, color2.g, color2.b, 0.5f);
				color = mFoldButton.GetComponent<Image>().color;
				color2 = mFoldButton.GetComponentInChildren<Text>().color;
				mFoldButton.GetComponent<Image>().color = new Color(color.r, color.g, color.b, 0.5f);
				mFoldButton.GetComponentInChildren<Text>().color = new Color(color2.r, color2.g, color2.b, 0.5f);
				return;
			}
			if (IsShowBet)
			{
				mBetButton.onClick.AddListener(new UnityAction(HandleBetEvent));
				ChangeCardAsBetBtnClick(new UnityAction(HandleBetEvent));
			}
			if (IsShowFold)
			{
				mFoldButton.onClick.AddListener(new UnityAction(HandleFlodEvent));
			}
			// The buttons are hidden while a win is counted (Init as a watcher), so their labels are
			// looked up among inactive children too.
			Color color3 = mBetButton.GetComponent<Image>().color;
			Color color4 = mBetButton.GetComponentInChildren<Text>(true).color;
			mBetButton.GetComponent<Image>().color = new Color(color3.r, color3.g, color3.b, isShowBet ? 1f : 0.5f);
			mBetButton.GetComponentInChildren<Text>(true).color = new Color(color4.r, color4.g, color4.b, isShowBet ? 1f : 0.5f);
			color3 = mFoldButton.GetComponent<Image>().color;
			color4 = mFoldButton.GetComponentInChildren<Text>(true).color;
			mFoldButton.GetComponent<Image>().color = new Color(color3.r, color3.g, color3.b, isShowFold ? 1f : 0.5f);
			mFoldButton.GetComponentInChildren<Text>(true).color = new Color(color4.r, color4.g, color4.b, isShowFold ? 1f : 0.5f);
		}

		/// <summary>
		/// Example: a call at realtime 10.0 reveals bet and fold on the first frame at or after
		/// 11.0. The timestamp outlives HideBFButton, so a later ShowBFButton makes Update fire at
		/// once.
		/// </summary>
		public void ShowBetFoldButtonAfterSendCard()
		{
			IsShowBet = true;
			WillShowBetTime = Time.realtimeSinceStartup;
		}

		/// <summary>
		/// WillShowBetTime at -1 means nothing is pending. Unscaled real time is used, so a game
		/// timeScale change does not stretch the delay.
		/// </summary>
		private void Update()
		{
			if (WillShowBetTime != -1f && IsShowBet && Time.realtimeSinceStartup >= WillShowBetTime + 1f)
			{
				WillShowBetTime = -1f;
				ShowBetFoldButton(false, true, true, true);
			}
		}

		/// <summary>
		/// ChangeBetButtonEvent has to come after ShowBetFoldButton, because that call rebinds
		/// HandleBetEvent, and the switch to HandleSaveEvent would be overwritten.
		/// </summary>
		public void ShowSaveButton()
		{
			mBetButton.GetComponentInChildren<Text>().text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_BUTTON_SAVE);
			ShowBetFoldButton(false, false, true, false);
			ChangeBetButtonEvent(false);
		}

		private void ChangeBetButtonEvent(bool isBet)
		{
			mBetButton.onClick.RemoveAllListeners();
			if (isBet)
			{
				mBetButton.onClick.AddListener(new UnityAction(HandleBetEvent));
				ChangeCardAsBetBtnClick(new UnityAction(HandleBetEvent));
				return;
			}
			mBetButton.onClick.AddListener(new UnityAction(HandleSaveEvent));
			ChangeCardAsBetBtnClick(new UnityAction(HandleSaveEvent));
		}

		public void HideBetButton()
		{
		}

		/// <summary>
		/// With complete true each tween jumps to its end position before being killed, so the
		/// buttons land where they were heading instead of stopping midway.
		/// </summary>
		private void StopAllTween(bool complete = true)
		{
			if (mButtonFlyDic != null && mButtonFlyDic.Count > 0)
			{
				for (int i = 0; i < mButtonFlyDic.Count; i++)
				{
					mButtonFlyDic.ElementAt(i).Value.Kill(complete);
				}
				mButtonFlyDic.Clear();
			}
			if (ShowBetBtnCor != null)
			{
				StopCoroutine(ShowBetBtnCor);
				ShowBetBtnCor = null;
			}
		}

		/// <summary>
		/// isImmediately true animates and false snaps, through DoButtonLocalMovexX's isControl.
		/// Buttons are activated first because only active objects get a tween. Mode 1 leaves
		/// convert at x 0 and moves coin in/out to -600. Modes 2 and 3 swap those places, and mode
		/// 3 also hides coin-out. Mode 0 hides all three, and any other mode shows them; in both
		/// cases all three snap to x 0.
		/// </summary>
		public void ShowCoinButton(bool isControl, bool isImmediately, int mode)
		{
			mConvertButton.gameObject.SetActive(mode != 0);
			mCoinInButton.gameObject.SetActive(mode != 0);
			mCoinOutButton.gameObject.SetActive(mode != 0);
			if (mode == 1)
			{
				DoButtonLocalMovexX(0f, isImmediately, 0f, new GameObject[]
				{
					mConvertButton.gameObject
				});
				DoButtonLocalMovexX((float)(-(float)mOffsetCount), isImmediately, 0f, new GameObject[]
				{
					mCoinInButton.gameObject,
					mCoinOutButton.gameObject
				});
				return;
			}
			if (mode == 2)
			{
				DoButtonLocalMovexX((float)(-(float)mOffsetCount), isImmediately, 0f, new GameObject[]
				{
					mConvertButton.gameObject
				});
				DoButtonLocalMovexX(0f, isImmediately, 0f, new GameObject[]
				{
					mCoinInButton.gameObject,
					mCoinOutButton.gameObject
				});
				return;
			}
			if (mode == 3)
			{
				DoButtonLocalMovexX((float)(-(float)mOffsetCount), isImmediately, 0f, new GameObject[]
				{
					mConvertButton.gameObject
				});
				DoButtonLocalMovexX(0f, isImmediately, 0f, new GameObject[]
				{
					mCoinInButton.gameObject,
					mCoinOutButton.gameObject
				});
				mCoinOutButton.gameObject.SetActive(false);
				return;
			}
			DoButtonLocalMovexX(0f, false, 0f, new GameObject[]
			{
				mConvertButton.gameObject,
				mCoinInButton.gameObject,
				mCoinOutButton.gameObject
			});
		}

		/// <summary>
		/// The snap path also moves inactive objects and resets local z to 0. The tween path skips
		/// inactive objects, kills a running tween for the same name without completing it, and
		/// sets x again on completion.
		/// </summary>
		private void DoButtonLocalMovexX(float targetOffset, bool isControl, float targetDelayTime, params GameObject[] targetGo)
		{
			mButtonFlyDic = ((mButtonFlyDic != null) ? mButtonFlyDic : new Dictionary<string, Tween>());
			Tween tempTween = null;
			if (!isControl)
			{
				for (int j = 0; j < targetGo.Length; j++)
				{
					targetGo[j].transform.localPosition = new Vector3(targetOffset, targetGo[j].transform.localPosition.y);
				}
				return;
			}
			for (int k = 0; k < targetGo.Length; k++)
			{
				// The copy gives each OnComplete closure its own index; capturing k would leave
				// every closure reading the loop's final value.
				int index = k;
				if (targetGo[index].activeSelf)
				{
					if (mButtonFlyDic.ContainsKey(targetGo[index].name))
					{
						mButtonFlyDic[targetGo[index].name].Kill(false);
						mButtonFlyDic[targetGo[index].name] = null;
					}
					tempTween = targetGo[index].transform.DOLocalMoveX(targetOffset, UIGame6Config.TWEEN_BUTTON_FLY_TIME, false).SetDelay(targetDelayTime).OnComplete(delegate()
					{
						mButtonFlyDic.Remove(targetGo[index].name);
						tempTween = null;
						targetGo[index].transform.localPosition = new Vector3(targetOffset, targetGo[index].transform.localPosition.y);
					});
					// Plays six times faster; a 0.6 s fly time would finish in 0.1 s.
					tempTween.timeScale = 6f;
					if (mButtonFlyDic.ContainsKey(targetGo[index].name))
					{
						mButtonFlyDic[targetGo[index].name] = tempTween;
					}
					else
					{
						mButtonFlyDic.Add(targetGo[index].name, tempTween);
					}
				}
			}
		}

		/// <summary>
		/// Besides the sprite and listener, this sets coin-out visibility, so whichever of this and
		/// ShowCoinButton runs last decides it.
		/// </summary>
		public void ShowFulButton(bool isShow)
		{
			if (!isShow)
			{
				mFullHouseBtn.GetComponent<Image>().sprite = mGrayBtnSprite;
				mFullHouseBtn.onClick.RemoveListener(new UnityAction(HandleFullHouseOpenEvent));
			}
			else
			{
				mFullHouseBtn.GetComponent<Image>().sprite = mFULBtnSprite;
				mFullHouseBtn.onClick.AddListener(new UnityAction(HandleFullHouseOpenEvent));
			}
			mCoinOutButton.gameObject.SetActive(isShow);
		}

		private void DestoryAnimator()
		{
			mBetAni = null;
			mFoldAni = null;
		}

		/// <summary>
		/// Horizontal distance in local units used by ShowCoinButton to move buttons to x -600.
		/// </summary>
		private int mOffsetCount = 600;

		private Color fulTextColor = new Color(0f, 0f, 0f, 1f);

		private bool IsShowBet = true;

		private bool IsShowFold = true;

		/// <summary>
		/// -1 means no reveal is pending; any other value is the realtimeSinceStartup at which the
		/// one-second wait began.
		/// </summary>
		private float WillShowBetTime = -1f;

		private delegate void OnCompleteDo();
	}
}
