/*
 * Runs a seat-search page that exists in two layouts, horizontal and vertical, each with
 * table-limit tabs, player-limit tabs, a search button and a close button. OpenQuickSeatPage wires
 * both layouts to the same handlers. The handlers store the chosen tab in static indexes, so one
 * choice highlights both layouts. Search sends an auto-sit request built from those indexes and
 * then locks both search buttons for one second. Update ends that lockout and shows the layout
 * chosen by the scale of the object found in Start.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIBdQSeatPage : MonoBehaviour
{
	[SerializeField]
	private Button mSearchBtn;

	[SerializeField]
	private Button[] mTableLimitTapBar;

	[SerializeField]
	private Button[] mPlayerLimitTapBar;

	[SerializeField]
	private Button mCloseButton;

	[SerializeField]
	private Button mSearchBtn_v;

	[SerializeField]
	private Button[] mTableLimitTapBar_v;

	[SerializeField]
	private Button[] mPlayerLimitTapBar_v;

	[SerializeField]
	private Button mCloseButton_v;

	/// <summary>
	/// Static, so every instance shares the chosen table tab, and it is kept between openings
	/// because OpenQuickSeatPage never resets it.
	/// </summary>
	public static int sTableLimitIndex = 0;

	private Color mTextChooseBlack = new Color(0f, 0f, 0f, 1f);

	private Color mTextUnChooseWhite = new Color(1f, 1f, 1f, 1f);

	private GameObject RenRoom;

	[SerializeField]
	private GameObject Root_h;

	[SerializeField]
	private GameObject Root_v;

	/// <summary>
	/// Time at which both search buttons are re-enabled; zero or below means no re-enable is
	/// pending.
	/// </summary>
	private float mNextShowSearchButtonTime = -1f;

	private string mGameId;

	public static int sPlayerLimitIndex;

	/// <summary>
	/// Player count sent with a search: 5 for player tab 0 and 8 for tab 1.
	/// </summary>
	private int people;

	private void onTableLimitIndexClicked(int index)
	{
		Debug.LogError("onClick:" + index);
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLICK));
		UIBdQSeatPage.sTableLimitIndex = index;
		this.RefreshTableLimitTapBar();
	}

	/// <summary>
	/// Clears and adds the listeners on every call, so opening the page twice on the same instance
	/// does not make a click run more than once.
	/// </summary>
	public void OpenQuickSeatPage(string gameid)
	{
		this.mGameId = gameid;
		for (int i = 0; i < this.mTableLimitTapBar.Length; i++)
		{
			// Copied into a per-iteration local so each delegate captures its own button and not a
			// shared loop variable.
			Button button = this.mTableLimitTapBar[i];
			this.mTableLimitTapBar[i].onClick.RemoveAllListeners();
			this.mTableLimitTapBar[i].onClick.AddListener(delegate
			{
				// The index comes from the button's GameObject name, so the name must parse as an
				// integer (int.Parse throws otherwise) and should equal the tab's array position,
				// or the highlight lands on another tab.
				this.onTableLimitIndexClicked(int.Parse(button.gameObject.name));
			});
		}
		for (int j = 0; j < this.mPlayerLimitTapBar.Length; j++)
		{
			Button button = this.mPlayerLimitTapBar[j];
			this.mPlayerLimitTapBar[j].onClick.RemoveAllListeners();
			this.mPlayerLimitTapBar[j].onClick.AddListener(delegate
			{
				this.onPlayerLimitIndexClicked(int.Parse(button.gameObject.name));
			});
		}
		for (int k = 0; k < this.mTableLimitTapBar_v.Length; k++)
		{
			Button button = this.mTableLimitTapBar_v[k];
			this.mTableLimitTapBar_v[k].onClick.RemoveAllListeners();
			this.mTableLimitTapBar_v[k].onClick.AddListener(delegate
			{
				this.onTableLimitIndexClicked(int.Parse(button.gameObject.name));
			});
		}
		for (int l = 0; l < this.mPlayerLimitTapBar_v.Length; l++)
		{
			Button button = this.mPlayerLimitTapBar_v[l];
			this.mPlayerLimitTapBar_v[l].onClick.RemoveAllListeners();
			this.mPlayerLimitTapBar_v[l].onClick.AddListener(delegate
			{
				this.onPlayerLimitIndexClicked(int.Parse(button.gameObject.name));
			});
		}
		this.mSearchBtn.onClick.RemoveAllListeners();
		this.mSearchBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.onQuickSeatClicked));
		this.mSearchBtn_v.onClick.RemoveAllListeners();
		this.mSearchBtn_v.onClick.AddListener(new UnityEngine.Events.UnityAction(this.onQuickSeatClicked));
		this.mCloseButton.onClick.RemoveAllListeners();
		this.mCloseButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.onCloseClicked));
		this.mCloseButton_v.onClick.RemoveAllListeners();
		this.mCloseButton_v.onClick.AddListener(new UnityEngine.Events.UnityAction(this.onCloseClicked));
		this.RefreshTableLimitTapBar();
		this.RefreshPlayerLimitTapBar();
		// Asks the server only when nothing is cached or the cached request was for a different
		// game id; otherwise the existing quick-seat info is reused.
		if (Singleton<LobbyManager>.GetInstance().QuickSeatInfo == null || Singleton<LobbyManager>.GetInstance().getQuickSeatReqGameId().CompareTo(gameid) != 0)
		{
			Singleton<LobbyManager>.GetInstance().RequestQuickSeatInfo(gameid);
			// Recording the id lets the next opening for the same game skip the request.
			Singleton<LobbyManager>.GetInstance().setQuickSeatReqGameId(this.mGameId);
		}
	}

	public void OpenSeatPage(string gameid)
	{
		this.OpenQuickSeatPage(gameid);
	}

	private void RefreshTableLimitTapBar()
	{
		for (int i = 0; i < this.mTableLimitTapBar.Length; i++)
		{
			// Tabs are matched by array position: with index 1, only the second tab of each layout
			// is highlighted.
			this.ShowAnimForTabBar(this.mTableLimitTapBar[i], i == UIBdQSeatPage.sTableLimitIndex);
		}
		for (int j = 0; j < this.mTableLimitTapBar_v.Length; j++)
		{
			this.ShowAnimForTabBar(this.mTableLimitTapBar_v[j], j == UIBdQSeatPage.sTableLimitIndex);
		}
	}

	/// <summary>
	/// Shows the "Image" child only on the focused tab and colours the "Text" child black when
	/// focused and white otherwise. A missing child is skipped, but a "Text" child without a Text
	/// component gives a null reference.
	/// </summary>
	private void ShowAnimForTabBar(Button button, bool focus)
	{
		Transform transform = button.transform.Find("Image");
		if (transform != null)
		{
			if (focus)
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
			if (focus)
			{
				transform2.GetComponent<Text>().color = this.mTextChooseBlack;
			}
			else
			{
				transform2.GetComponent<Text>().color = this.mTextUnChooseWhite;
			}
		}
	}

	private void RefreshPlayerLimitTapBar()
	{
		// Only indexes 0 and 1 set a count; any other index keeps the previous people value but
		// still moves the highlight.
		switch (UIBdQSeatPage.sPlayerLimitIndex)
		{
		case 0:
			this.people = 5;
			break;
		case 1:
			this.people = 8;
			break;
		}
		for (int i = 0; i < this.mPlayerLimitTapBar.Length; i++)
		{
			this.ShowAnimForTabBar(this.mPlayerLimitTapBar[i], i == UIBdQSeatPage.sPlayerLimitIndex);
		}
		for (int j = 0; j < this.mPlayerLimitTapBar_v.Length; j++)
		{
			this.ShowAnimForTabBar(this.mPlayerLimitTapBar_v[j], j == UIBdQSeatPage.sPlayerLimitIndex);
		}
	}

	private void onPlayerLimitIndexClicked(int index)
	{
		Debug.LogError("onClick:" + index);
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLICK));
		UIBdQSeatPage.sPlayerLimitIndex = index;
		this.RefreshPlayerLimitTapBar();
	}

	private void onQuickSeatClicked()
	{
		// Disabling the Button components in both layouts blocks repeat requests until Update
		// re-enables them.
		this.mSearchBtn.enabled = false;
		this.mSearchBtn_v.enabled = false;
		// realtimeSinceStartup ignores Time.timeScale, so the one-second lockout still ends while
		// time is scaled or paused.
		this.mNextShowSearchButtonTime = Time.realtimeSinceStartup + 1f;
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLICK));
		// The table index is offset by two, so tab 0 sends 2 and tab 2 sends 4.
		Singleton<LobbyManager>.GetInstance().RequestAutoSitDown(this.mGameId, UIBdQSeatPage.sTableLimitIndex + 2, this.people, -1);
	}

	private void onCloseClicked()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLOSE));
		PageManager.bas(PageManager.tw);
	}

	private void Update()
	{
		if (this.mNextShowSearchButtonTime > 0f && Time.realtimeSinceStartup > this.mNextShowSearchButtonTime)
		{
			this.mNextShowSearchButtonTime = -1f;
			// Both layouts' buttons were disabled, so both come back, whichever layout is shown now.
			this.mSearchBtn.enabled = true;
			this.mSearchBtn_v.enabled = true;
		}
		// The y scale of "TableButton" selects the layout: 1 means horizontal and 0 means
		// vertical; any other scale leaves both roots as they are.
		if (this.RenRoom.transform.localScale.y == 1f)
		{
			this.Root_h.SetActive(true);
			this.Root_v.SetActive(false);
		}
		else if (this.RenRoom.transform.localScale.y == 0f)
		{
			this.Root_v.SetActive(true);
			this.Root_h.SetActive(false);
		}
	}

	private void Start()
	{
		// GameObject.Find returns only an active object with this name; Update reads its scale
		// every frame, so it must be found here.
		this.RenRoom = GameObject.Find("TableButton");
		this.people = 5;
	}
}
