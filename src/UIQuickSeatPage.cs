/*
 * Drives a quick-seat picker with three rows of tab buttons (table limit, player limit, speed)
 * whose selections live in static indices, so they persist across instances of the page.
 * OpenQuickSeatPage wires each button to its click handler and paints the saved selection. It then
 * either asks LobbyManager for quick-seat info for the game, or calls refreshStatus directly when
 * info for the same game id is already held. refreshStatus shows only the player and speed buttons
 * that match entries in the server's openThings list, and moves a selection that is no longer
 * offered onto the lowest offered one. The search button sends the three indices to LobbyManager
 * and is disabled for a second, then re-enabled by Update.
 */
using ClientProto;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIQuickSeatPage : MonoBehaviour
{
	[SerializeField]
	private Button mSearchBtn;
	[SerializeField]
	private Button[] mTableLimitTapBar;
	[SerializeField]
	private Button[] mPlayerLimitTapBar;
	[SerializeField]
	private Button[] mSpeedLimitTapBar;
	[SerializeField]
	private Button mCloseButton;
	/// <summary>
	/// Table and player indices are offset by two from the values they are sent and compared as, so
	/// index 0 means roomType or maxPlayer 2; the speed index is 1 for isFast entries and 0
	/// otherwise.
	/// </summary>
	public static int sTableLimitIndex = 0;
	public static int sPlayerLimitIndex = 0;
	public static int sSpeedLimitIndex = 0;
	private Color mTextChooseBlack = new Color(0f, 0f, 0f, 1f);
	private Color mTextUnChooseWhite = new Color(1f, 1f, 1f, 1f);
	private string mGameId = string.Empty;
	/// <summary>
	/// Realtime at which Update re-enables the search button; -1 means nothing is pending.
	/// </summary>
	private float mNextShowSearchButtonTime = -1f;

	/// <summary>
	/// Marks a tab as chosen by showing its child Image and turning its child Text black, or
	/// unchosen by hiding the image and making the text white; a missing child is skipped.
	/// </summary>
	private void updateTapBarTableButton(Button button, bool value)
	{
		Transform transform = button.transform.Find("Image");
		if (transform != null)
		{
			if (value)
			{
				transform.gameObject.SetActive(true);
			}
			else
			{
				transform.gameObject.SetActive(false);
			}
		}
		Transform transform2 = button.transform.Find("Text");
		if (transform2 != null)
		{
			if (value)
			{
				transform2.GetComponent<Text>().color = this.mTextChooseBlack;
			}
			else
			{
				transform2.GetComponent<Text>().color = this.mTextUnChooseWhite;
			}
		}
	}

	private void seatBtn()
	{
		// Disabling the button for one second, until Update restores it, stops quick repeat taps
		// from sending more requests.
		this.mSearchBtn.enabled = false;
		this.mNextShowSearchButtonTime = Time.realtimeSinceStartup + 1f;
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		Singleton<LobbyManager>.GetInstance().SendAutoSitdown(this.mGameId, UIQuickSeatPage.sTableLimitIndex + 2, UIQuickSeatPage.sPlayerLimitIndex + 2, UIQuickSeatPage.sSpeedLimitIndex);
	}

	private void refreshStatus()
	{
		SC_CMD_QUICKSEAT_INFO_body sC_CMD_QUICKSEAT_INFO_body = Singleton<LobbyManager>.GetInstance().QuickSeatInfo;
		if (sC_CMD_QUICKSEAT_INFO_body != null)
		{
			bool flag = false;
			int num = 10000;
			// All player and speed buttons start hidden, so only combinations reported as open are
			// shown again below.
			for (int i = 0; i < this.mPlayerLimitTapBar.Length; i++)
			{
				this.mPlayerLimitTapBar[i].gameObject.SetActive(false);
			}
			for (int j = 0; j < this.mSpeedLimitTapBar.Length; j++)
			{
				this.mSpeedLimitTapBar[j].gameObject.SetActive(false);
			}
			for (int k = 0; k < sC_CMD_QUICKSEAT_INFO_body.openThings.Length; k++)
			{
				// Only entries of the chosen room type with maxPlayer from 2 to 9 count, which
				// keeps maxPlayer - 2 within indices 0 to 7 of the player tab bar.
				if (UIQuickSeatPage.sTableLimitIndex + 2 == sC_CMD_QUICKSEAT_INFO_body.openThings[k].roomType && sC_CMD_QUICKSEAT_INFO_body.openThings[k].maxPlayer < 10 && sC_CMD_QUICKSEAT_INFO_body.openThings[k].maxPlayer > 1)
				{
					if (sC_CMD_QUICKSEAT_INFO_body.openThings[k].maxPlayer - 2 == UIQuickSeatPage.sPlayerLimitIndex)
					{
						flag = true;
					}
					if (num > sC_CMD_QUICKSEAT_INFO_body.openThings[k].maxPlayer - 2)
					{
						num = sC_CMD_QUICKSEAT_INFO_body.openThings[k].maxPlayer - 2;
					}
					if (!this.mPlayerLimitTapBar[sC_CMD_QUICKSEAT_INFO_body.openThings[k].maxPlayer - 2].gameObject.activeSelf)
					{
						this.mPlayerLimitTapBar[sC_CMD_QUICKSEAT_INFO_body.openThings[k].maxPlayer - 2].gameObject.SetActive(true);
					}
				}
			}
			UnityEngine.Debug.LogError(string.Concat(new object[]
			{
				"player:",
				UIQuickSeatPage.sPlayerLimitIndex,
				":",
				flag,
				":",
				num
			}));
			// num starts at the sentinel 10000 and ends as the lowest offered index. Example: with
			// table index 0 and roomType 2 entries for 6 and 9 players, buttons 4 and 7 show and a
			// previous index 2 becomes 4. If nothing is offered, the index falls back to 0.
			if (!flag)
			{
				if (num > 100)
				{
					UIQuickSeatPage.sPlayerLimitIndex = 0;
				}
				else
				{
					UIQuickSeatPage.sPlayerLimitIndex = num;
				}
			}
			bool flag2 = false;
			int num2 = 10000;
			// This pass uses the possibly corrected player index, so the speed buttons reflect
			// only speeds open for that table and player pair; the same fallback rule then sets
			// the speed index.
			for (int l = 0; l < sC_CMD_QUICKSEAT_INFO_body.openThings.Length; l++)
			{
				if (UIQuickSeatPage.sTableLimitIndex + 2 == sC_CMD_QUICKSEAT_INFO_body.openThings[l].roomType && UIQuickSeatPage.sPlayerLimitIndex + 2 == sC_CMD_QUICKSEAT_INFO_body.openThings[l].maxPlayer)
				{
					int num3 = (int)(sC_CMD_QUICKSEAT_INFO_body.openThings[l].isFast ? 1 : 0);
					if (UIQuickSeatPage.sSpeedLimitIndex == num3)
					{
						flag2 = true;
					}
					if (num2 > num3)
					{
						num2 = num3;
					}
					if (!this.mSpeedLimitTapBar[num3].gameObject.activeSelf)
					{
						this.mSpeedLimitTapBar[num3].gameObject.SetActive(true);
					}
				}
			}
			if (!flag2)
			{
				if (num2 > 100)
				{
					UIQuickSeatPage.sSpeedLimitIndex = 0;
				}
				else
				{
					UIQuickSeatPage.sSpeedLimitIndex = num2;
				}
			}
			this.updatePlayerLimitTableLimit();
			this.updateSpeedLimitTableLimit();
		}
	}

	public void OpenQuickSeatPage(string gameId)
	{
		this.mGameId = gameId;
		// The handler reruns refreshStatus once quick-seat info exists; OnDestroy removes this
		// subscription.
		Singleton<GlobalEventNotify>.GetInstance().Subscribe(19, new SlotEventHandler(this.onSelfHpEndEvent));
		for (int i = 0; i < this.mTableLimitTapBar.Length; i++)
		{
			Button tableButton = this.mTableLimitTapBar[i];
			this.mTableLimitTapBar[i].onClick.AddListener(delegate
			{
				// Each button's GameObject name must parse as an integer, and that number, not the
				// loop position, becomes the selected index.
				this.onClickTableLimit(int.Parse(tableButton.gameObject.name));
			});
		}
		for (int j = 0; j < this.mPlayerLimitTapBar.Length; j++)
		{
			Button playerButton = this.mPlayerLimitTapBar[j];
			this.mPlayerLimitTapBar[j].onClick.AddListener(delegate
			{
				this.onClickPlayerLimit(int.Parse(playerButton.gameObject.name));
			});
		}
		for (int k = 0; k < this.mSpeedLimitTapBar.Length; k++)
		{
			Button speedButton = this.mSpeedLimitTapBar[k];
			this.mSpeedLimitTapBar[k].onClick.AddListener(delegate
			{
				this.onClickSpeedLimit(int.Parse(speedButton.gameObject.name));
			});
		}
		this.mSearchBtn.onClick.AddListener(new UnityAction(this.seatBtn));
		this.mCloseButton.onClick.AddListener(new UnityAction(this.closeBtn));
		Debug.LogError("OpenQuickSeatPage");
		this.updateTapBarTable();
		this.updatePlayerLimitTableLimit();
		this.updateSpeedLimitTableLimit();
		// New info is requested when none is held or it was requested for a different game id;
		// otherwise the cached info is reused.
		if (Singleton<LobbyManager>.GetInstance().QuickSeatInfo == null || Singleton<LobbyManager>.GetInstance().getQuickSeatReqGameId().CompareTo(gameId) != 0)
		{
			Singleton<LobbyManager>.GetInstance().setQuickSeatReqGameId(gameId);
			Singleton<LobbyManager>.GetInstance().RequestQuickSeatInfo(this.mGameId);
		}
		else
		{
			this.refreshStatus();
		}
	}

	private void onClickTableLimit(int index)
	{
		Debug.LogError("onClick:" + index);
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		UIQuickSeatPage.sTableLimitIndex = index;
		this.updateTapBarTable();
		// A new table choice changes which player and speed options exist, so availability is
		// recomputed.
		this.refreshStatus();
	}

	private void OnEnable()
	{
	}

	private void updatePlayerLimitTableLimit()
	{
		Debug.LogError("UIQuickSeatPage.sPlayerLimitIndex" + UIQuickSeatPage.sPlayerLimitIndex);
		for (int i = 0; i < this.mPlayerLimitTapBar.Length; i++)
		{
			this.updateTapBarTableButton(this.mPlayerLimitTapBar[i], i == UIQuickSeatPage.sPlayerLimitIndex);
		}
	}

	private void updateSpeedLimitTableLimit()
	{
		for (int i = 0; i < this.mSpeedLimitTapBar.Length; i++)
		{
			this.updateTapBarTableButton(this.mSpeedLimitTapBar[i], i == UIQuickSeatPage.sSpeedLimitIndex);
		}
	}

	private void Update()
	{
		// Resetting to -1 makes this fire once per seatBtn press.
		if (this.mNextShowSearchButtonTime > 0f && Time.realtimeSinceStartup > this.mNextShowSearchButtonTime)
		{
			this.mNextShowSearchButtonTime = -1f;
			this.mSearchBtn.enabled = true;
		}
	}

	private void updateTapBarTable()
	{
		for (int i = 0; i < this.mTableLimitTapBar.Length; i++)
		{
			this.updateTapBarTableButton(this.mTableLimitTapBar[i], i == UIQuickSeatPage.sTableLimitIndex);
		}
	}

	private void onClickPlayerLimit(int index)
	{
		Debug.LogError("onClick:" + index);
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		UIQuickSeatPage.sPlayerLimitIndex = index;
		this.updatePlayerLimitTableLimit();
		// A new player count changes which speeds are open.
		this.refreshStatus();
	}

	private void OnDestroy()
	{
		// The check skips unsubscribing when no notifier instance exists.
		if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
		{
			Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(19, new SlotEventHandler(this.onSelfHpEndEvent));
		}
	}

	private void onClickSpeedLimit(int index)
	{
		Debug.LogError("onClick:" + index);
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		UIQuickSeatPage.sSpeedLimitIndex = index;
		// Speed is the last row and no other row depends on it, so no refresh is needed.
		this.updateSpeedLimitTableLimit();
	}

	private void OnDisable()
	{
	}

	private void Start()
	{
	}

	private void closeBtn()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xu);
		PageManager.bas(PageManager.sx);
	}

	private void onSelfHpEndEvent(int evtID, object param)
	{
		SC_CMD_QUICKSEAT_INFO_body sC_CMD_QUICKSEAT_INFO_body = Singleton<LobbyManager>.GetInstance().QuickSeatInfo;
		if (sC_CMD_QUICKSEAT_INFO_body != null)
		{
			this.refreshStatus();
		}
	}
}
