/*
 * Picks how many coins to take into a room, between a minimum and a maximum, through a scrollbar,
 * step buttons or a number typed on UITakeCoinInputNumPage. OpenTakeCoinPage sets the range, the
 * step and the starting amount, and Start wires the buttons and the input page. Each input path
 * stores the amount in mTakeMoney and then refreshes the scrollbar, the amount text and the action
 * button. Depending on the amount and mOpenType, the action button either opens a bank page or
 * sends the amount to enter a room, sit down or add chips.
 */
using ClientProto;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UITakeCoinPage : MonoBehaviour
{
	public const int OPENTYPE_ENTER_ROOM = 0;

	public const int OPENTYPE_SITDOWN = 1;

	public const int OPENTYPE_ADDCHIPS = 2;

	[SerializeField]
	private Text mAllMoneyText;

	[SerializeField]
	private Text mTakeMoneyText;

	[SerializeField]
	private Scrollbar mTakeScrollBar;

	[SerializeField]
	private ButtonPointerDown mScrollClickBar;

	[SerializeField]
	private Button mAddBtn;

	[SerializeField]
	private Button mSubBtn;

	[SerializeField]
	private Button mBuyBtn;

	[SerializeField]
	private Button mCloseBtn;

	[SerializeField]
	private Image mDragMark;

	[SerializeField]
	private Text mMinMaxText;

	[SerializeField]
	private Text mBuyBtnText;

	[SerializeField]
	private Sprite mBuySprite;

	[SerializeField]
	private Sprite mAddSprite;

	[SerializeField]
	private Sprite mGraySprite;

	[SerializeField]
	private Button mShowInputBtn;

	[SerializeField]
	private UITakeCoinInputNumPage mInputNumPage;

	private int mOpenType;

	/// <summary>
	/// Seat used by the seat checks and by the sit-down request; -1 is the default when the caller
	/// gives no seat.
	/// </summary>
	private int mChairId = -1;

	private long mAllMoney;

	private long mMinMoney;

	private long mMaxMoney;

	/// <summary>
	/// Amount that one Add or Sub press moves, and the grid the scrollbar snaps to. It is at least
	/// 1, so the snapping in HandleScorllBarEvent never divides by zero.
	/// </summary>
	private long mStepMinMoney;

	private long mTakeMoney;

	/// <summary>
	/// True when the chosen amount exceeds mAllMoney; it switches the action button into buy mode.
	/// </summary>
	private bool mIsBuyNow;

	private string mGameId = string.Empty;

	private string mRoomId = string.Empty;

	/// <summary>
	/// Frame in which code last set the amount itself. Setting the scrollbar value raises
	/// onValueChanged in that same frame, and HandleScorllBarEvent ignores events from this frame
	/// so that the exact amount is not snapped back to the step grid.
	/// </summary>
	private int mAddSubFrameCount = -1;

	private void ShowInputPage()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		// Cleared each time so that typing starts from an empty number.
		this.mInputNumPage.Reset();
		this.mInputNumPage.gameObject.SetActive(true);
	}

	private void Start()
	{
		this.mAddBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.HandleAddEvent));
		this.mSubBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.HandleSubEvent));
		this.mCloseBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.HandleCloseEvent));
		this.mBuyBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.HandleBuyOrTakeEvent));
		this.mTakeScrollBar.onValueChanged.AddListener(new UnityEngine.Events.UnityAction<float>(this.HandleScorllBarEvent));
		this.mScrollClickBar.onPointDown = new ButtonPointerDown.PointerEventHandler(this.HandleScorllClickableBarEvent);
		this.mInputNumPage.Init();
		// The typed number comes back through HandleInputNumOkEvent, which clamps it to the range.
		this.mInputNumPage.onInputOk = new UITakeCoinInputNumPage.OnInputOk(this.HandleInputNumOkEvent);
		this.mShowInputBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.ShowInputPage));
	}

	private void OnEnable()
	{
	}

	private void Update()
	{
	}

	private void OnDisable()
	{
	}

	private void OnDestroy()
	{
	}

	private void HandleAddEvent()
	{
		// For example, 9980 plus a step of 50 gives 10030, which is cut back to a maximum of
		// 10000.
		this.mTakeMoney += this.mStepMinMoney;
		if (this.mTakeMoney >= this.mMaxMoney)
		{
			this.mTakeMoney = this.mMaxMoney;
		}
		this.mAddSubFrameCount = Time.frameCount;
		this.RefreshProgress();
		this.RefreshTakemoney();
		this.RefreshBuyBtnText();
	}

	public void HandleScorllClickableBarEvent(PointerEventData eventDataDrag)
	{
		// Hands the press to the scrollbar as a drag, so the bar takes the pointer position.
		this.mTakeScrollBar.OnDrag(eventDataDrag);
		UnityEngine.Debug.LogError(string.Concat(new object[]
		{
			"eventDataDrag:",
			eventDataDrag.delta,
			":",
			eventDataDrag.position,
			":",
			eventDataDrag.pressPosition,
			":",
			eventDataDrag.scrollDelta
		}));
	}

	public void HandleInputNumOkEvent(long num)
	{
		// Clamps the maximum first and then the minimum; an empty entry arrives as 0 and becomes
		// the minimum.
		this.mTakeMoney = num;
		if (this.mTakeMoney >= this.mMaxMoney)
		{
			this.mTakeMoney = this.mMaxMoney;
		}
		if (this.mTakeMoney <= this.mMinMoney)
		{
			this.mTakeMoney = this.mMinMoney;
		}
		this.mAddSubFrameCount = Time.frameCount;
		this.RefreshProgress();
		this.RefreshTakemoney();
		this.RefreshBuyBtnText();
	}

	private void HandleBuyOrTakeEvent()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		if (this.mIsBuyNow)
		{
			// In buy mode only a guest without bound user data gets a bank page, and only outside
			// NORMAL_APP_LIVE_ID or on a Windows player. In every other case the press does
			// nothing.
			if (Singleton<LoginManager>.GetInstance().IsGuest() && !Singleton<LoginManager>.GetInstance().IsBindUserData())
			{
				if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
				{
					GameObject gameObject = PageManager.bax(PageManager.baf(), false);
					if (gameObject != null)
					{
						if (LoginManager.IsBankRequireRule)
						{
							UIBankPageForVertical component = gameObject.GetComponent<UIBankPageForVertical>();
							if (component != null)
							{
								component.OpenBankPage(true, false, this.mRoomId, false);
							}
						}
						else
						{
							UIBankPage component2 = gameObject.GetComponent<UIBankPage>();
							if (component2 != null)
							{
								component2.OpenBankPage(true, false, this.mRoomId);
							}
						}
					}
				}
			}
		}
		else
		{
			// An occupied chair in either game root shows a tip and makes the same PageManager
			// call as the close button, with no request sent.
			if (UIGame4Root.GetInstance() != null && UIGame4Root.GetInstance().CheckIsHavePlayerInSeat(this.mChairId))
			{
				UIGame4Root.GetInstance().ShowTipsText(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_SEAT_HAVE_PLAYER));
				PageManager.bas(PageManager.bac());
				return;
			}
			if (UIGame5Root.GetInstance() != null && UIGame5Root.GetInstance().CheckIsHavePlayerInSeat(this.mChairId))
			{
				UIGame5Root.GetInstance().ShowToastTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_SEAT_HAVE_PLAYER));
				PageManager.bas(PageManager.bac());
				return;
			}
			if (this.mOpenType == 1)
			{
				if (UIGame5Root.GetInstance() != null)
				{
					UIGame5Root.GetInstance().ShowSitDowmWait(true);
				}
				// JSON request with command 29 that carries the chair, the room and the chosen
				// amount.
				CS_CMD_ROOM_SITDOWN cS_CMD_ROOM_SITDOWN = new CS_CMD_ROOM_SITDOWN();
				cS_CMD_ROOM_SITDOWN.cmd = 29;
				cS_CMD_ROOM_SITDOWN.body = new CS_CMD_ROOM_SITDOWN_body();
				cS_CMD_ROOM_SITDOWN.body.chair = this.mChairId;
				cS_CMD_ROOM_SITDOWN.body.roomid = this.mRoomId;
				cS_CMD_ROOM_SITDOWN.body.takeInJetton = this.mTakeMoney;
				string content = UnityEngine.JsonUtility.ToJson(cS_CMD_ROOM_SITDOWN);
				NetWorkManager.Send(content, false);
			}
			else if (this.mOpenType == 0)
			{
				UnityEngine.Debug.LogError(string.Concat(new object[]
				{
					"SendRoomEnter:",
					DateTime.Now.Second,
					":",
					DateTime.Now.Millisecond
				}));
				Singleton<LobbyManager>.GetInstance().SendEnterRoomMessage(this.mGameId, this.mRoomId, this.mTakeMoney);
			}
			else if (this.mOpenType == 2)
			{
				Singleton<LobbyManager>.GetInstance().AddChips(this.mGameId, this.mTakeMoney);
			}
			// Reached after every open type, including an unknown one that sends nothing.
			PageManager.bas(PageManager.bac());
		}
	}

	private void HandleCloseEvent()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xu);
		PageManager.bas(PageManager.bac());
	}

	public void OpenTakeCoinPage(long money, long minMoney, long maxMoney, string gameId, string roomId, int openType, int chairid = -1, bool isSendInputTakeMoney = true, long onglineCoin = 0L)
	{
		this.mRoomId = roomId;
		this.mGameId = gameId;
		this.mOpenType = openType;
		this.mChairId = chairid;
		this.mAllMoney = money;
		this.mMinMoney = minMoney;
		// When adding chips, a larger onglineCoin becomes the minimum.
		if (openType == 2 && onglineCoin > this.mMinMoney)
		{
			this.mMinMoney = onglineCoin;
		}
		// An unbound guest keeps the table maximum, which can exceed their coins and lead to buy
		// mode, except under NORMAL_APP_LIVE_ID or when adding chips. Everyone else is capped at
		// their coins: money 3000 with maxMoney 20000 gives 3000.
		if (!Singleton<LoginManager>.GetInstance().IsBindUserData() && Singleton<LoginManager>.GetInstance().IsGuest())
		{
			this.mMaxMoney = maxMoney;
			if (Application.identifier == LoginManager.NORMAL_APP_LIVE_ID || openType == 2)
			{
				this.mMaxMoney = ((money >= maxMoney) ? maxMoney : money);
			}
		}
		else
		{
			this.mMaxMoney = ((money >= maxMoney) ? maxMoney : money);
		}
		// The step is taken from the table maximum, not the effective one. For example, max 10000
		// gives a step of 50. A max under 200 gives the smallest step of 1.
		this.mStepMinMoney = Math.Max(1L, maxMoney / 200L);
		this.mMinMaxText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_TAKEMONEY_MIN_MAX_NOTICE) + CoinFormat.Grouped(minMoney) + "/" + CoinFormat.Grouped(maxMoney);
		// The starting amount uses the table limits passed in, not the effective ones.
		this.mTakeMoney = ((money <= maxMoney) ? money : maxMoney);
		if (this.mTakeMoney < minMoney)
		{
			this.mTakeMoney = minMoney;
		}
		// The shown balance subtracts onglineCoin, while mAllMoney, used for the buy test, keeps
		// the full amount.
		this.mAllMoneyText.text = CoinFormat.Grouped(money - onglineCoin);
		this.mAddSubFrameCount = Time.frameCount;
		// An empty range ends here, which also keeps RefreshProgress from dividing by zero. For
		// example, money 3000 with a minimum of 5000 gives a maximum of 3000, which is not above
		// the minimum.
		if (this.mMaxMoney <= this.mMinMoney)
		{
			PageManager.bas(PageManager.bac());
			return;
		}
		this.RefreshProgress();
		this.RefreshTakemoney();
		this.RefreshBuyBtnText();
		if (isSendInputTakeMoney)
		{
			CS_OPEN_INPUT_MONEY cS_OPEN_INPUT_MONEY = new CS_OPEN_INPUT_MONEY();
			cS_OPEN_INPUT_MONEY.cmd = 87;
			cS_OPEN_INPUT_MONEY.gameid = gameId;
			cS_OPEN_INPUT_MONEY.sitNum = chairid;
			string content = UnityEngine.JsonUtility.ToJson(cS_OPEN_INPUT_MONEY);
			NetWorkManager.Send(content, false);
		}
	}

	/// <summary>
	/// Lowers the amount by one step and clamps it at the minimum.
	/// </summary>
	private void HandleSubEvent()
	{
		this.mTakeMoney -= this.mStepMinMoney;
		if (this.mTakeMoney <= this.mMinMoney)
		{
			this.mTakeMoney = this.mMinMoney;
		}
		this.mAddSubFrameCount = Time.frameCount;
		this.RefreshProgress();
		this.RefreshTakemoney();
		this.RefreshBuyBtnText();
	}

	/// <summary>
	/// Three button states: the add sprite when the amount fits the coins, buy for an unbound
	/// guest, and a gray add button for any other player whose amount exceeds their coins.
	/// </summary>
	private void RefreshBuyBtnText()
	{
		if (this.mTakeMoney > this.mAllMoney)
		{
			this.mIsBuyNow = true;
		}
		else
		{
			this.mIsBuyNow = false;
		}
		if (this.mIsBuyNow)
		{
			if (Singleton<LoginManager>.GetInstance().IsGuest() && !Singleton<LoginManager>.GetInstance().IsBindUserData())
			{
				this.mBuyBtn.GetComponent<Image>().sprite = this.mBuySprite;
				this.mBuyBtnText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_TAKECOIN_BTN_BUY);
			}
			else
			{
				this.mBuyBtn.GetComponent<Image>().sprite = this.mGraySprite;
				this.mBuyBtnText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_TAKECOIN_BTN_ADD);
			}
		}
		else
		{
			this.mBuyBtn.GetComponent<Image>().sprite = this.mAddSprite;
			this.mBuyBtnText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_TAKECOIN_BTN_ADD);
		}
	}

	private void RefreshTakemoney()
	{
		this.mTakeMoneyText.text = CoinFormat.Grouped(this.mTakeMoney);
	}

	public void SetMarkOffset(float barOffset)
	{
		// Width becomes the fraction times the scrollbar width, and the height is kept: 0.5 on a
		// 400-wide bar gives 200.
		this.mDragMark.GetComponent<RectTransform>().sizeDelta = new UnityEngine.Vector2(barOffset * this.mTakeScrollBar.GetComponent<RectTransform>().sizeDelta.x, this.mDragMark.GetComponent<RectTransform>().sizeDelta.y);
	}

	private void RefreshProgress()
	{
		this.mAddSubFrameCount = Time.frameCount;
		// Amount 3400 in the range 100..10100 gives 3300 / 10000 = 0.33.
		float num = (float)((double)(this.mTakeMoney - this.mMinMoney) / (double)(this.mMaxMoney - this.mMinMoney));
		UnityEngine.Debug.LogError("nowValue:" + num);
		// This raises onValueChanged, which HandleScorllBarEvent skips because mAddSubFrameCount
		// was set to this frame.
		this.mTakeScrollBar.value = num;
		this.SetMarkOffset(num);
	}

	private void HandleScorllBarEvent(float arg0)
	{
		UnityEngine.Debug.LogError(string.Concat(new object[]
		{
			"HandleScorllBarEvent:",
			arg0,
			":",
			this.mMaxMoney,
			":",
			this.mMinMoney,
			":",
			this.mStepMinMoney,
			":",
			this.mMinMoney,
			":",
			this.mAddSubFrameCount,
			":",
			Time.frameCount
		}));
		if (this.mAddSubFrameCount != Time.frameCount)
		{
			long num = 0L;
			// A full bar maps exactly to the maximum because snapping can fall short: the range
			// 120..10000 with step 50 snaps 9880 down to 9850, which gives 9970.
			if (arg0 == 1f)
			{
				num = this.mMaxMoney;
			}
			else
			{
				// For example, 0.333 over the range 100..10100 with step 50: 3330 snaps down to
				// 3300, and adding 100 gives 3400.
				num = (long)(arg0 * (float)(this.mMaxMoney - this.mMinMoney)) / this.mStepMinMoney * this.mStepMinMoney + this.mMinMoney;
			}
			this.mTakeMoney = num;
			this.RefreshTakemoney();
			this.RefreshBuyBtnText();
			this.SetMarkOffset(arg0);
		}
	}
}
