/*
 * Drives a stake-entry panel that exists twice: a horizontal set of controls and a vertical set
 * (the _v fields). Only one is shown at a time, chosen by the z rotation of the scene object named
 * "ButtonHoom". A caller stores the table limits and the player's coins through SetData or
 * RefreshIndex before Start runs; Start then derives the cap curLimit and the step size and wires
 * the chips and the typed-input pages. The stake curCoin is the shared state: chips, plus and
 * minus buttons, the scrollbar and typed input each change it, and each change is written to both
 * stake labels. Confirm serializes the stake into a CS_SUBS_SEND_BET message for PageManager, and
 * a countdown read every frame closes the page once it reaches zero.
 */
using DaduProto;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ClientProto;

public class UIBandarStakesPage : MonoBehaviour
{
	/// <summary>
	/// Horizontal-layout controls; each has a counterpart with the _v suffix that gets the same
	/// handlers and text.
	/// </summary>
	[SerializeField]
	private Button mAddBtn;

	[SerializeField]
	private Button mSubBtn;

	[SerializeField]
	private Button mConfirm;

	[SerializeField]
	private Button mClear;

	[SerializeField]
	private Button mCloseBtn;

	[SerializeField]
	private Text myMoney;

	[SerializeField]
	private Text minStakes;

	[SerializeField]
	private Text maxStakes;

	[SerializeField]
	private Text curStakes;

	[SerializeField]
	private Scrollbar mScrollbar;

	[SerializeField]
	private ButtonPointerDown mScrollClickBar;

	[SerializeField]
	private Image mTime;

	/// <summary>
	/// Countdown digit sprites, indexed directly by UIGame8Root's index, so there must be an entry
	/// for every value that index takes.
	/// </summary>
	[SerializeField]
	private Sprite[] mTimeNums;

	[SerializeField]
	private Transform btnList;

	[SerializeField]
	private Button mShowInputBtn;

	[SerializeField]
	private UITakeCoinInputNumPage mInputNumPage;

	/// <summary>
	/// Vertical-layout counterparts of the fields above, updated together with them by the
	/// handlers.
	/// </summary>
	[SerializeField]
	private Button mAddBtn_v;

	[SerializeField]
	private Button mSubBtn_v;

	[SerializeField]
	private Button mConfirm_v;

	[SerializeField]
	private Button mClear_v;

	[SerializeField]
	private Button mCloseBtn_v;

	[SerializeField]
	private Text myMoney_v;

	[SerializeField]
	private Text minStakes_v;

	[SerializeField]
	private Text maxStakes_v;

	[SerializeField]
	private Text curStakes_v;

	[SerializeField]
	private Scrollbar mScrollbar_v;

	[SerializeField]
	private ButtonPointerDown mScrollClickBar_v;

	[SerializeField]
	private Image mTime_v;

	[SerializeField]
	private Transform btnList_v;

	[SerializeField]
	private Button mShowInputBtn_v;

	[SerializeField]
	private UITakeCoinInputNumPage mInputNumPages_v;

	/// <summary>
	/// Scene object looked up by name in Start; a z rotation below 45 degrees shows Root_h, and 45
	/// or more shows Root_v.
	/// </summary>
	private GameObject RenRoom;

	[SerializeField]
	private GameObject Root_h;

	[SerializeField]
	private GameObject Root_v;

	/// <summary>
	/// Current stake: kept between minCoin and the cap by the handlers, and the value sent on
	/// confirm.
	/// </summary>
	private long curCoin;

	private long myCoin;

	private long minCoin;

	private long maxCoin;

	/// <summary>
	/// Amount one plus or minus press moves the stake; SetBtnState sets it to curLimit / 200, so it
	/// is 0 when curLimit is under 200.
	/// </summary>
	private long mStepMinMoney = 0L;

	private float time = 0f;

	private bool isBtn = false;

	private int index = 9;

	/// <summary>
	/// Highest stake allowed: the smaller of myCoin and maxCoin, computed in Start.
	/// </summary>
	private long curLimit;

	/// <summary>
	/// Frame number of the last chip or typed-input change; ChangeScrollbar ignores scrollbar
	/// events raised in that same frame.
	/// </summary>
	private int mAddSubFormCount = -1;

	/// <summary>
	/// Raises the stake by one step and stops at curLimit; e.g. with curLimit 20000 and step 100, a
	/// stake of 19950 becomes 20000.
	/// </summary>
	private void AddCoin()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));
		curCoin += mStepMinMoney;
		if (curCoin >= curLimit)
		{
			curCoin = curLimit;
		}
		curStakes.text = CoinFormat.Kmb2(curCoin);
		curStakes_v.text = CoinFormat.Kmb2(curCoin);
	}

	/// <summary>
	/// Registers both layouts' handlers each time the object is enabled; the plus buttons use
	/// HandleAddEvent and the scrollbars feed ChangeScrollbar.
	/// </summary>
	private void OnEnable()
	{
		mCloseBtn.onClick.AddListener(ClickClose);
		mClear.onClick.AddListener(ClickClear);
		mConfirm.onClick.AddListener(ClickConfirm);
		mScrollbar.onValueChanged.AddListener(ChangeScrollbar);
		mAddBtn.onClick.AddListener(HandleAddEvent);
		mSubBtn.onClick.AddListener(SubCoin);
		mScrollClickBar.onPointDown = PointerDown;
		mCloseBtn_v.onClick.AddListener(ClickClose);
		mClear_v.onClick.AddListener(ClickClear);
		mConfirm_v.onClick.AddListener(ClickConfirm);
		mScrollbar_v.onValueChanged.AddListener(ChangeScrollbar);
		mAddBtn_v.onClick.AddListener(HandleAddEvent);
		mSubBtn_v.onClick.AddListener(SubCoin);
		mScrollClickBar_v.onPointDown = PointerDown;
	}

	/// <summary>
	/// Shows the countdown digit for UIGame8Root's index on both layouts and closes the page once
	/// that index is zero or less; Update calls this every frame.
	/// </summary>
	private void UpdateTime()
	{
		mTime.sprite = mTimeNums[UIGame8Root.GetInstance().index];
		mTime_v.sprite = mTimeNums[UIGame8Root.GetInstance().index];
		if (UIGame8Root.GetInstance().index <= 0)
		{
			ClickClose();
		}
	}

	/// <summary>
	/// Resets both typed-amount pages, then opens the one that matches the current orientation;
	/// does nothing when the player holds less than minCoin.
	/// </summary>
	private void ClickGridCoin()
	{
		if (myCoin < minCoin)
		{
			return;
		}
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));
		mInputNumPage.Reset();
		mInputNumPages_v.Reset();
		if (RenRoom.transform.rotation.eulerAngles.z < 45f)
		{
			mInputNumPage.gameObject.SetActive(true);
			mInputNumPages_v.gameObject.SetActive(false);
		}
		else if (RenRoom.transform.rotation.eulerAngles.z >= 45f)
		{
			mInputNumPages_v.gameObject.SetActive(true);
			mInputNumPage.gameObject.SetActive(false);
		}
	}

	private void IE_Add()
	{
	}

	/// <summary>
	/// SetData or RefreshIndex must have run first, because the cap and the step are computed from
	/// the values they store.
	/// </summary>
	private void Start()
	{
		RenRoom = GameObject.Find("ButtonHoom");
		if (myCoin > maxCoin)
		{
			curLimit = maxCoin;
		}
		else
		{
			curLimit = myCoin;
		}
		// Chips are given AddStake before RefreshCoinBtns runs, so chips above the cap then lose
		// their listener and with it the handler.
		for (int i = 0; i < btnList.childCount; i++)
		{
			// AddStake and SetCoinBtnsState parse each chip's name as its amount, so child names
			// must be whole-number text or long.Parse throws.
			EventTriggerListener.GetOrCreate(btnList.GetChild(i).gameObject).onClick += AddStake;
		}
		for (int j = 0; j < btnList_v.childCount; j++)
		{
			EventTriggerListener.GetOrCreate(btnList_v.GetChild(j).gameObject).onClick += AddStake;
		}
		RefreshCoinBtns();
		// Must come after curLimit is set, since it derives the step from curLimit.
		SetBtnState();
		mInputNumPage.Init();
		// Both input pages pass the typed amount to InputStakes.
		mInputNumPage.onInputOk = InputStakes;
		mInputNumPages_v.Init();
		mInputNumPages_v.onInputOk = InputStakes;
		mShowInputBtn.onClick.AddListener(ClickGridCoin);
		mShowInputBtn_v.onClick.AddListener(ClickGridCoin);
	}

	/// <summary>
	/// Removes only the close, clear and confirm handlers of both layouts; the scrollbar, plus and
	/// minus handlers stay registered.
	/// </summary>
	private void RemoveListeners()
	{
		mCloseBtn.onClick.RemoveListener(ClickClose);
		mClear.onClick.RemoveListener(ClickClear);
		mConfirm.onClick.RemoveListener(ClickConfirm);
		mCloseBtn_v.onClick.RemoveListener(ClickClose);
		mClear_v.onClick.RemoveListener(ClickClear);
		mConfirm_v.onClick.RemoveListener(ClickConfirm);
	}

	/// <summary>
	/// Stores the limits and coin count and starts the stake at the minimum, with the same steps as
	/// SetData.
	/// </summary>
	public void RefreshIndex(int minCoin_v, int maxCoin_v, long myCoin_v, int index_v)
	{
		minCoin = minCoin_v;
		maxCoin = maxCoin_v;
		myCoin = myCoin_v;
		index = index_v;
		curCoin = minCoin_v;
	}

	/// <summary>
	/// Forwards a press on the scroll area to OnDrag of both scrollbars, so the handle jumps to the
	/// pressed point as if it were dragged.
	/// </summary>
	public void PointerDown(PointerEventData data)
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));
		mScrollbar.OnDrag(data);
		mScrollbar_v.OnDrag(data);
	}

	/// <summary>
	/// Same removals as RemoveListeners.
	/// </summary>
	private void RemoveAllListeners()
	{
		mCloseBtn.onClick.RemoveListener(ClickClose);
		mClear.onClick.RemoveListener(ClickClear);
		mConfirm.onClick.RemoveListener(ClickConfirm);
		mCloseBtn_v.onClick.RemoveListener(ClickClose);
		mClear_v.onClick.RemoveListener(ClickClear);
		mConfirm_v.onClick.RemoveListener(ClickConfirm);
	}

	/// <summary>
	/// Same steps as UpdateTime.
	/// </summary>
	private void UpdateTimeNum()
	{
		mTime.sprite = mTimeNums[UIGame8Root.GetInstance().index];
		mTime_v.sprite = mTimeNums[UIGame8Root.GetInstance().index];
		if (UIGame8Root.GetInstance().index <= 0)
		{
			ClickClose();
		}
	}

	private void OnDestroy()
	{
	}

	private void Update()
	{
		UpdateTime();
		// eulerAngles.z lies in 0 to 360, so any angle of 45 or more, including 270 to 360,
		// selects the vertical root.
		if (RenRoom.transform.rotation.eulerAngles.z < 45f)
		{
			Root_h.SetActive(true);
			Root_v.SetActive(false);
		}
		else if (RenRoom.transform.rotation.eulerAngles.z >= 45f)
		{
			Root_v.SetActive(true);
			Root_h.SetActive(false);
		}
		// Between 60 and 80 degrees the vertical bar's value is copied to the horizontal one, and
		// between 20 and 40 the reverse, so the bar on screen leads; the other angle bands are not
		// synced here.
		if (RenRoom.transform.rotation.eulerAngles.z <= 80f && RenRoom.transform.rotation.eulerAngles.z >= 60f)
		{
			mScrollbar.value = mScrollbar_v.value;
		}
		else if (RenRoom.transform.rotation.eulerAngles.z >= 20f && RenRoom.transform.rotation.eulerAngles.z <= 40f)
		{
			mScrollbar_v.value = mScrollbar.value;
		}
		// If a typed-input page is open, switches to the page for the current orientation.
		if (mInputNumPage.gameObject.activeSelf || mInputNumPages_v.gameObject.activeSelf)
		{
			if (RenRoom.transform.rotation.eulerAngles.z < 45f)
			{
				mInputNumPage.gameObject.SetActive(true);
				mInputNumPages_v.gameObject.SetActive(false);
			}
			else if (RenRoom.transform.rotation.eulerAngles.z >= 45f)
			{
				mInputNumPages_v.gameObject.SetActive(true);
				mInputNumPage.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Builds the bet message from the stake, serializes it with JsonUtility and passes it to
	/// PageManager.bbb, then makes the same PageManager.bas call as ClickClose.
	/// </summary>
	private void ClickConfirm()
	{
		CS_SUBS_SEND_BET cS_SUBS_SEND_BET = new CS_SUBS_SEND_BET();
		cS_SUBS_SEND_BET.betCount = (int)curCoin;
		Debug.Log("向服务器发送的钱数为" + curCoin);
		string jsonStr = JsonUtility.ToJson(cS_SUBS_SEND_BET);
		PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "8", 2, jsonStr);
		PageManager.bas(PageManager.ts);
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));
	}

	/// <summary>
	/// Same steps as ClickGridCoin.
	/// </summary>
	private void ClickGridCoin1()
	{
		if (myCoin < minCoin)
		{
			return;
		}
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));
		mInputNumPage.Reset();
		mInputNumPages_v.Reset();
		if (RenRoom.transform.rotation.eulerAngles.z < 45f)
		{
			mInputNumPage.gameObject.SetActive(true);
			mInputNumPages_v.gameObject.SetActive(false);
		}
		else if (RenRoom.transform.rotation.eulerAngles.z >= 45f)
		{
			mInputNumPages_v.gameObject.SetActive(true);
			mInputNumPage.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Plays the close sound and calls PageManager.bas with PageManager.ts; UpdateTime also reaches
	/// it when the countdown ends.
	/// </summary>
	private void ClickClose()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLOSE));
		PageManager.bas(PageManager.ts);
	}

	/// <summary>
	/// Maps a scrollbar rate from 0 to 1 onto the stake range from minCoin to the cap, rounded down
	/// to a whole step.
	/// </summary>
	private void ChangeScrollbar(float rate)
	{
		// Skipped in frames where AddStake or InputStakes set the stake, so the event raised by
		// their own scrollbar write does not recompute their value.
		if (mAddSubFormCount != Time.frameCount)
		{
			long num = 0L;
			if (myCoin <= maxCoin)
			{
				num = myCoin;
			}
			else
			{
				num = maxCoin;
			}
			Debug.Log("当前的Value为" + rate);
			// A full rate gives the cap exactly, which rounding down to a step could miss.
			if (rate == 1f)
			{
				curCoin = num;
			}
			else
			{
				Debug.Log("当前的钱为" + num + "mStepMinMoney" + mStepMinMoney + "minCoin" + minCoin);
				// A step of 0, which SetBtnState gives when curLimit is under 200, is replaced by
				// 1 so the division cannot fail.
				long step = mStepMinMoney > 0 ? mStepMinMoney : 1;
				// Example: minCoin 100, cap 20000, step 100, rate 0.5: 0.5 * 19900 = 9950, / 100 =
				// 99, * 100 = 9900, + 100 = 10000.
				curCoin = (long)(rate * (float)(num - minCoin)) / step * step + minCoin;
			}
			curStakes.text = CoinFormat.Kmb2(curCoin);
			curStakes_v.text = CoinFormat.Kmb2(curCoin);
		}
	}

	private void ClickClear()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));
		// Moving the bars raises ChangeScrollbar, which already gives minCoin at rate 0; the
		// assignment below sets it either way.
		mScrollbar.GetComponent<Scrollbar>().value = 0f;
		mScrollbar_v.GetComponent<Scrollbar>().value = 0f;
		curCoin = minCoin;
		curStakes.text = CoinFormat.Kmb2(curCoin);
		curStakes_v.text = CoinFormat.Kmb2(curCoin);
	}

	public void InputStakes(long outValue)
	{
		long num = outValue;
		// Clamps to the cap first and then to minCoin, so minCoin wins if it is above the cap;
		// e.g. with cap 20000, typing 50000 gives 20000, and typing 10 with minCoin 100 gives 100.
		if (num > curLimit)
		{
			num = curLimit;
		}
		if (num <= minCoin)
		{
			num = minCoin;
		}
		mAddSubFormCount = Time.frameCount;
		// The bars are set to stake / curLimit, e.g. 5000 / 20000 = 0.25; the frame stamp above
		// keeps ChangeScrollbar from recomputing the stake.
		float num2 = (float)num / (float)curLimit;
		curCoin = num;
		mScrollbar.value = num2;
		mScrollbar_v.value = num2;
		curStakes.text = CoinFormat.Kmb2(num);
		curStakes_v.text = CoinFormat.Kmb2(num);
	}

	/// <summary>
	/// Lowers the stake by one step and stops at minCoin; the bars are not moved.
	/// </summary>
	private void SubCoin()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));
		curCoin -= mStepMinMoney;
		if (curCoin <= minCoin)
		{
			curCoin = minCoin;
		}
		curStakes.text = CoinFormat.Kmb2(curCoin);
		curStakes_v.text = CoinFormat.Kmb2(curCoin);
	}

	/// <summary>
	/// Handler for a chip press: adds the amount in the chip's name to the stake.
	/// </summary>
	private void AddStake(GameObject gameObject, PointerEventData eventData)
	{
		mAddSubFormCount = Time.frameCount;
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));
		long num = long.Parse(gameObject.name);
		curCoin += num;
		long num2 = 0L;
		// Caps at the smaller of myCoin and maxCoin, which equals curLimit while those values are
		// unchanged since Start.
		if (myCoin > maxCoin)
		{
			num2 = maxCoin;
		}
		else
		{
			num2 = myCoin;
		}
		if (curCoin >= num2)
		{
			curCoin = num2;
		}
		// Bar position is stake over cap, e.g. 15000 / 20000 = 0.75.
		float num3 = (float)curCoin / (float)num2;
		mScrollbar.value = num3;
		mScrollbar_v.value = num3;
		curStakes.text = CoinFormat.Kmb2(curCoin);
		curStakes_v.text = CoinFormat.Kmb2(curCoin);
	}

	/// <summary>
	/// Sets the step and fills the fixed labels on both layouts; the stake labels show minCoin,
	/// matching the starting stake.
	/// </summary>
	private void SetBtnState()
	{
		Debug.Log("当前我的最大钱数为" + curLimit + "当前我的钱为" + myCoin);
		// Integer division: curLimit 20000 gives a step of 100, and curLimit 150 gives 0.
		mStepMinMoney = curLimit / 200;
		Debug.Log("mStepMinMoney" + mStepMinMoney);
		minStakes.text = CoinFormat.Kmb2(minCoin);
		myMoney.text = CoinFormat.Kmb2(myCoin);
		maxStakes.text = CoinFormat.Kmb2(maxCoin);
		curStakes.text = CoinFormat.Kmb2(minCoin);
		minStakes_v.text = CoinFormat.Kmb2(minCoin);
		myMoney_v.text = CoinFormat.Kmb2(myCoin);
		maxStakes_v.text = CoinFormat.Kmb2(maxCoin);
		curStakes_v.text = CoinFormat.Kmb2(minCoin);
	}

	/// <summary>
	/// Same registrations as OnEnable.
	/// </summary>
	private void AddAllListeners()
	{
		mCloseBtn.onClick.AddListener(ClickClose);
		mClear.onClick.AddListener(ClickClear);
		mConfirm.onClick.AddListener(ClickConfirm);
		mScrollbar.onValueChanged.AddListener(ChangeScrollbar);
		mAddBtn.onClick.AddListener(HandleAddEvent);
		mSubBtn.onClick.AddListener(SubCoin);
		mScrollClickBar.onPointDown = PointerDown;
		mCloseBtn_v.onClick.AddListener(ClickClose);
		mClear_v.onClick.AddListener(ClickClear);
		mConfirm_v.onClick.AddListener(ClickConfirm);
		mScrollbar_v.onValueChanged.AddListener(ChangeScrollbar);
		mAddBtn_v.onClick.AddListener(HandleAddEvent);
		mSubBtn_v.onClick.AddListener(SubCoin);
		mScrollClickBar_v.onPointDown = PointerDown;
	}

	/// <summary>
	/// Same steps as SubCoin.
	/// </summary>
	private void SubCoin1()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));
		curCoin -= mStepMinMoney;
		if (curCoin <= minCoin)
		{
			curCoin = minCoin;
		}
		curStakes.text = CoinFormat.Kmb2(curCoin);
		curStakes_v.text = CoinFormat.Kmb2(curCoin);
	}

	/// <summary>
	/// Same steps as PointerDown.
	/// </summary>
	public void OnScrollPointerDown(PointerEventData data)
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));
		mScrollbar.OnDrag(data);
		mScrollbar_v.OnDrag(data);
	}

	/// <summary>
	/// Same steps as InputStakes.
	/// </summary>
	public void InputStakes1(long outValue)
	{
		long num = outValue;
		if (num > curLimit)
		{
			num = curLimit;
		}
		if (num <= minCoin)
		{
			num = minCoin;
		}
		mAddSubFormCount = Time.frameCount;
		float num2 = (float)num / (float)curLimit;
		curCoin = num;
		mScrollbar.value = num2;
		mScrollbar_v.value = num2;
		curStakes.text = CoinFormat.Kmb2(num);
		curStakes_v.text = CoinFormat.Kmb2(num);
	}

	/// <summary>
	/// Must run before Start; the minimum becomes the starting stake.
	/// </summary>
	public void SetData(int minCoin_v, int maxCoin_v, long myCoin_v, int index_v)
	{
		minCoin = minCoin_v;
		maxCoin = maxCoin_v;
		myCoin = myCoin_v;
		index = index_v;
		curCoin = minCoin_v;
	}

	/// <summary>
	/// Same steps as SetBtnState.
	/// </summary>
	private void SetBtnState1()
	{
		Debug.Log("当前我的最大钱数为" + curLimit + "当前我的钱为" + myCoin);
		mStepMinMoney = curLimit / 200;
		Debug.Log("mStepMinMoney" + mStepMinMoney);
		minStakes.text = CoinFormat.Kmb2(minCoin);
		myMoney.text = CoinFormat.Kmb2(myCoin);
		maxStakes.text = CoinFormat.Kmb2(maxCoin);
		curStakes.text = CoinFormat.Kmb2(minCoin);
		minStakes_v.text = CoinFormat.Kmb2(minCoin);
		myMoney_v.text = CoinFormat.Kmb2(myCoin);
		maxStakes_v.text = CoinFormat.Kmb2(maxCoin);
		curStakes_v.text = CoinFormat.Kmb2(minCoin);
	}

	/// <summary>
	/// Same steps as Update.
	/// </summary>
	private void UpdateLayout()
	{
		UpdateTime();
		if (RenRoom.transform.rotation.eulerAngles.z < 45f)
		{
			Root_h.SetActive(true);
			Root_v.SetActive(false);
		}
		else if (RenRoom.transform.rotation.eulerAngles.z >= 45f)
		{
			Root_v.SetActive(true);
			Root_h.SetActive(false);
		}
		if (RenRoom.transform.rotation.eulerAngles.z <= 80f && RenRoom.transform.rotation.eulerAngles.z >= 60f)
		{
			mScrollbar.value = mScrollbar_v.value;
		}
		else if (RenRoom.transform.rotation.eulerAngles.z >= 20f && RenRoom.transform.rotation.eulerAngles.z <= 40f)
		{
			mScrollbar_v.value = mScrollbar.value;
		}
		if (mInputNumPage.gameObject.activeSelf || mInputNumPages_v.gameObject.activeSelf)
		{
			if (RenRoom.transform.rotation.eulerAngles.z < 45f)
			{
				mInputNumPage.gameObject.SetActive(true);
				mInputNumPages_v.gameObject.SetActive(false);
			}
			else if (RenRoom.transform.rotation.eulerAngles.z >= 45f)
			{
				mInputNumPages_v.gameObject.SetActive(true);
				mInputNumPage.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Adds the amount in the chip's name to the stake and caps it, with the same steps as
	/// AddStake.
	/// </summary>
	private void SubStake(GameObject gameObject, PointerEventData eventData)
	{
		mAddSubFormCount = Time.frameCount;
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));
		long num = long.Parse(gameObject.name);
		curCoin += num;
		long num2 = 0L;
		if (myCoin > maxCoin)
		{
			num2 = maxCoin;
		}
		else
		{
			num2 = myCoin;
		}
		if (curCoin >= num2)
		{
			curCoin = num2;
		}
		float num3 = (float)curCoin / (float)num2;
		mScrollbar.value = num3;
		mScrollbar_v.value = num3;
		curStakes.text = CoinFormat.Kmb2(curCoin);
		curStakes_v.text = CoinFormat.Kmb2(curCoin);
	}

	/// <summary>
	/// Same steps as ClickClose.
	/// </summary>
	private void ClickClose1()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLOSE));
		PageManager.bas(PageManager.ts);
	}

	/// <summary>
	/// Same steps as ClickClear.
	/// </summary>
	private void ClickClear1()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));
		mScrollbar.GetComponent<Scrollbar>().value = 0f;
		mScrollbar_v.GetComponent<Scrollbar>().value = 0f;
		curCoin = minCoin;
		curStakes.text = CoinFormat.Kmb2(curCoin);
		curStakes_v.text = CoinFormat.Kmb2(curCoin);
	}

	/// <summary>
	/// Adds one step and caps at curLimit. The scrollbars are not moved.
	/// </summary>
	private void HandleAddEvent()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));
		curCoin += mStepMinMoney;
		if (curCoin >= curLimit)
		{
			curCoin = curLimit;
		}
		curStakes.text = CoinFormat.Kmb2(curCoin);
		curStakes_v.text = CoinFormat.Kmb2(curCoin);
	}

	/// <summary>
	/// Same steps as ChangeScrollbar.
	/// </summary>
	private void ChangeScrollbar1(float rate)
	{
		if (mAddSubFormCount != Time.frameCount)
		{
			long num = 0L;
			if (myCoin <= maxCoin)
			{
				num = myCoin;
			}
			else
			{
				num = maxCoin;
			}
			Debug.Log("当前的Value为" + rate);
			if (rate == 1f)
			{
				curCoin = num;
			}
			else
			{
				Debug.Log("当前的钱为" + num + "mStepMinMoney" + mStepMinMoney + "minCoin" + minCoin);
				long step = mStepMinMoney > 0 ? mStepMinMoney : 1;
				curCoin = (long)(rate * (float)(num - minCoin)) / step * step + minCoin;
			}
			curStakes.text = CoinFormat.Kmb2(curCoin);
			curStakes_v.text = CoinFormat.Kmb2(curCoin);
		}
	}

	private void RefreshCoinBtns1()
	{
		SetCoinBtnsState(btnList);
		SetCoinBtnsState(btnList_v);
	}

	/// <summary>
	/// Refreshes the chips of both layouts against curLimit.
	/// </summary>
	private void RefreshCoinBtns()
	{
		SetCoinBtnsState(btnList);
		SetCoinBtnsState(btnList_v);
	}

	/// <summary>
	/// Enables and shows white the chips whose amount is at most curLimit; greys out and disables
	/// the rest and destroys their EventTriggerListener, so they stop reaching AddStake.
	/// </summary>
	private void SetCoinBtnsState(Transform list)
	{
		for (int i = 0; i < list.childCount; i++)
		{
			Transform child = list.GetChild(i);
			GameObject btnObj = child.gameObject;
			if (curLimit >= long.Parse(child.name))
			{
				if (!btnObj.GetComponent<Button>().enabled)
				{
					btnObj.GetComponent<Button>().enabled = true;
				}
				if (!btnObj.GetComponent<EventTriggerListener>())
				{
					btnObj.AddComponent<EventTriggerListener>();
				}
				child.GetComponent<Image>().color = Color.white;
				// Both the chip and its child named "Image" are tinted.
				child.Find("Image").GetComponent<Image>().color = Color.white;
			}
			else
			{
				if (btnObj.GetComponent<Button>().enabled)
				{
					btnObj.GetComponent<Button>().enabled = false;
				}
				Destroy(btnObj.GetComponent<EventTriggerListener>());
				child.GetComponent<Image>().color = Color.gray;
				child.Find("Image").GetComponent<Image>().color = Color.gray;
			}
		}
	}

	/// <summary>
	/// Same steps as Start.
	/// </summary>
	private void Init()
	{
		RenRoom = GameObject.Find("ButtonHoom");
		if (myCoin > maxCoin)
		{
			curLimit = maxCoin;
		}
		else
		{
			curLimit = myCoin;
		}
		for (int i = 0; i < btnList.childCount; i++)
		{
			EventTriggerListener.GetOrCreate(btnList.GetChild(i).gameObject).onClick += AddStake;
		}
		for (int j = 0; j < btnList_v.childCount; j++)
		{
			EventTriggerListener.GetOrCreate(btnList_v.GetChild(j).gameObject).onClick += AddStake;
		}
		RefreshCoinBtns();
		SetBtnState();
		mInputNumPage.Init();
		mInputNumPage.onInputOk = InputStakes;
		mInputNumPages_v.Init();
		mInputNumPages_v.onInputOk = InputStakes;
		mShowInputBtn.onClick.AddListener(ClickGridCoin);
		mShowInputBtn_v.onClick.AddListener(ClickGridCoin);
	}

	/// <summary>
	/// Same steps as ClickConfirm.
	/// </summary>
	private void ClickConfirm1()
	{
		CS_SUBS_SEND_BET cS_SUBS_SEND_BET = new CS_SUBS_SEND_BET();
		cS_SUBS_SEND_BET.betCount = (int)curCoin;
		Debug.Log("向服务器发送的钱数为" + curCoin);
		PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "8", 2, JsonUtility.ToJson(cS_SUBS_SEND_BET));
		PageManager.bas(PageManager.ts);
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));
	}
}
