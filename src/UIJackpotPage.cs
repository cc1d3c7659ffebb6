/*
 * Shows the jackpot winner list for two games, with four tabs each tied to one win type. Picking a
 * game or showing the page sets mENCurGame and sends a query with that game's id and turns on the
 * wait circle. Event 15 delivers the reply to HandleQueryJackpotWinList, which stores it in
 * mShowData, relabels the tabs for the current game and fills tab 0. SelectBar fills the rows
 * newest first and ignores tab clicks until a reply has arrived.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 页面。
/// </summary>
public class UIJackpotPage : MonoBehaviour
{
	[SerializeField]
	private Button mBackButton;
	[SerializeField]
	private GameObject mWaitCircle;
	/// <summary>
	/// Awake wires exactly indexes 0–3, and ShowWinType reads one of the four labels per entry, so
	/// this array needs exactly four tabs.
	/// </summary>
	[SerializeField]
	private Transform[] mTapBar;
	/// <summary>
	/// Each row needs children named date, name, prize, win and roomId; the number of rows caps how
	/// many winners are shown.
	/// </summary>
	[SerializeField]
	private Transform[] mContent;
	[SerializeField]
	private Button mTexasItemButton;
	[SerializeField]
	private Button mDuominoButton;
	/// <summary>
	/// Stays DEFAULT until a game button is clicked or the page is shown; initWinTypeStrs treats
	/// DEFAULT like Texas, matching OnShow, which queries game "4".
	/// </summary>
	private UIJackpotPage.EnunGame mENCurGame;
	private Color mBarTextChooseColor = new Color(1f, 1f, 1f, 1f);
	private Color mBarTextNotChooseColor = new Color(95f / 255f, 142f / 255f, 222f / 255f, 1f);
	private string[] mWinTypeStrs;
	/// <summary>
	/// Null means no reply is held yet, and SelectBar then ignores tab clicks unless forced.
	/// </summary>
	private ClientProto.SC_CMD_QUERY_JACKPOT_WINLIST mShowData;
	private void OnEnable()
	{
		this.mBackButton.onClick.AddListener(new UnityAction(this.OnBackButtonClick));
	}
	private void OnDisable()
	{
		this.mBackButton.onClick.RemoveListener(new UnityAction(this.OnBackButtonClick));
	}
	private void Awake()
	{
		this.mTexasItemButton.gameObject.transform.Find("Value").GetComponent<Text>().text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_TITLE);
		this.mDuominoButton.gameObject.transform.Find("Value").GetComponent<Text>().text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_TITLE);
		// The subscription is made in Awake and removed only in OnDestroy, so replies still reach
		// this page while it is disabled.
		Singleton<GlobalEventNotify>.GetInstance().Subscribe(15, new SlotEventHandler(this.HandleQueryJackpotWinList));
		this.mTapBar[0].GetComponent<Button>().onClick.AddListener(new UnityAction(this.OnTap0Click));
		this.mTapBar[1].GetComponent<Button>().onClick.AddListener(new UnityAction(this.OnTap1Click));
		this.mTapBar[2].GetComponent<Button>().onClick.AddListener(new UnityAction(this.OnTap2Click));
		this.mTapBar[3].GetComponent<Button>().onClick.AddListener(new UnityAction(this.OnTap3Click));
		this.mTexasItemButton.onClick.AddListener(new UnityAction(this.OnTexasButtonClick));
		this.mDuominoButton.onClick.AddListener(new UnityAction(this.OnDuominoButtonClick));
		// mENCurGame is still DEFAULT here, so the tabs get the Texas labels, which matches the
		// Mark set on the next line.
		this.initWinTypeStrs();
		this.ShowWinType();
		this.ChooseGame(this.mTexasItemButton.gameObject);
	}
	private void OnDestroy()
	{
		this.mBackButton = null;
		Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(15, new SlotEventHandler(this.HandleQueryJackpotWinList));
	}
	private void OnTap0Click()
	{
		this.SelectBar(0, false);
	}
	private void OnTap1Click()
	{
		this.SelectBar(1, false);
	}
	private void OnTap2Click()
	{
		this.SelectBar(2, false);
	}
	private void OnTap3Click()
	{
		this.SelectBar(3, false);
	}
	private void OnBackButtonClick()
	{
		Debug.Log("关闭 Jackpot");
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xu);
		PageManager.bas(PageManager.ss);
	}
	private void OnTexasButtonClick()
	{
		this.SelectTexasGame(this.mTexasItemButton.gameObject);
	}
	private void OnDuominoButtonClick()
	{
		this.SelectDominoGame(this.mDuominoButton.gameObject);
	}
	private void SelectTexasGame(GameObject goItem)
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		this.ChooseGame(goItem);
		// The wait circle stays on until HandleQueryJackpotWinList turns it off.
		this.mWaitCircle.gameObject.SetActive(true);
		// This must be set before the reply arrives, because the handler builds the tab labels
		// from mENCurGame at that moment.
		this.mENCurGame = UIJackpotPage.EnunGame.TEXAS;
		Singleton<LobbyManager>.GetInstance().QueryJackpotWinList("4");
	}
	private void SelectDominoGame(GameObject goItem)
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		this.ChooseGame(goItem);
		this.mWaitCircle.gameObject.SetActive(true);
		this.mENCurGame = UIJackpotPage.EnunGame.DOMINO;
		Singleton<LobbyManager>.GetInstance().QueryJackpotWinList("5");
	}
	private void initUI()
	{
		Debug.LogError("initUI");
		// Clearing the data first means the forced SelectBar only moves the highlight to tab 0
		// without filling rows; the loop below then hides every row.
		this.mShowData = null;
		this.SelectBar(0, true);
		for (int i = 0; i < this.mContent.Length; i++)
		{
			this.mContent[i].gameObject.SetActive(false);
		}
		this.mWaitCircle.gameObject.SetActive(true);
	}
	private void ChooseGame(GameObject goItem)
	{
		// Any item other than the Texas button, not just the domino button, marks domino.
		if (goItem == this.mTexasItemButton.gameObject)
		{
			this.mTexasItemButton.transform.Find("Mark").gameObject.SetActive(true);
			this.mDuominoButton.transform.Find("Mark").gameObject.SetActive(false);
		}
		else
		{
			this.mTexasItemButton.transform.Find("Mark").gameObject.SetActive(false);
			this.mDuominoButton.transform.Find("Mark").gameObject.SetActive(true);
		}
	}
	private void initWinTypeStrs()
	{
		// Label i belongs to tab i and to server jackPotType i + 1.
		this.mWinTypeStrs = new string[4];
		switch (this.mENCurGame)
		{
		case UIJackpotPage.EnunGame.TEXAS:
			this.mWinTypeStrs[0] = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_CARDTYPE_ROYAL_FLUSH);
			this.mWinTypeStrs[1] = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_CARDTYPE_STRAIGHT_FLUSH);
			this.mWinTypeStrs[2] = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_CARDTYPE_4KIND);
			this.mWinTypeStrs[3] = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_CARDTYPE_FULL_HOUSE);
			return;
		case UIJackpotPage.EnunGame.DOMINO:
			this.mWinTypeStrs[0] = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_SIX_GOD);
			this.mWinTypeStrs[1] = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_TWIN_SERIES);
			this.mWinTypeStrs[2] = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_BIG_SERIES);
			this.mWinTypeStrs[3] = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_SMALL_SERIES);
			return;
		default:
			this.mWinTypeStrs[0] = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_CARDTYPE_ROYAL_FLUSH);
			this.mWinTypeStrs[1] = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_CARDTYPE_STRAIGHT_FLUSH);
			this.mWinTypeStrs[2] = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_CARDTYPE_4KIND);
			this.mWinTypeStrs[3] = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_CARDTYPE_FULL_HOUSE);
			return;
		}
	}
	private void ShowWinType()
	{
		for (int i = 0; i < this.mTapBar.Length; i++)
		{
			this.mTapBar[i].Find("Text").GetComponent<Text>().text = this.mWinTypeStrs[i];
		}
	}
	private void SelectBar(int index, bool forceSelect = false)
	{
		Debug.LogError(string.Concat(new object[]
		{
			"SelectBar：",
			index,
			":",
			this.mShowData
		}));
		// A forced call with no data still updates the highlight, then skips the row filling
		// below.
		if (!forceSelect && this.mShowData == null)
		{
			return;
		}
		for (int i = 0; i < this.mTapBar.Length; i++)
		{
			Transform transform = this.mTapBar[i];
			if (i == index)
			{
				transform.Find("Image").gameObject.SetActive(true);
				transform.Find("Text").GetComponent<Text>().color = this.mBarTextChooseColor;
			}
			else
			{
				transform.Find("Image").gameObject.SetActive(false);
				transform.Find("Text").GetComponent<Text>().color = this.mBarTextNotChooseColor;
			}
		}
		if (this.mShowData != null)
		{
			int num = 0;
			ClientProto.JackPotGroup jackPotGroup = null;
			if (this.mShowData.body != null && this.mShowData.body.jackpotGroupList != null)
			{
				for (int j = 0; j < this.mShowData.body.jackpotGroupList.Length; j++)
				{
					// If several groups share a type, the last one in the list is used.
					if (this.mShowData.body.jackpotGroupList[j].jackPotType == index + 1)
					{
						jackPotGroup = this.mShowData.body.jackpotGroupList[j];
						num = ((this.mShowData.body.jackpotGroupList[j].itemList != null) ? this.mShowData.body.jackpotGroupList[j].itemList.Length : 0);
					}
				}
			}
			int num2 = 0;
			string text = this.mWinTypeStrs[index];
			if (jackPotGroup != null)
			{
				// Reading starts one slot before nextSaveIndex and walks backward, wrapping to the
				// end. For example, with 5 items and nextSaveIndex 2, the rows show items 1, 0, 4,
				// 3, 2. A nextSaveIndex of 0 starts at the last item.
				num2 = jackPotGroup.nextSaveIndex - 1;
				if (num2 < 0)
				{
					num2 = num - 1;
				}
			}
			for (int k = 0; k < this.mContent.Length; k++)
			{
				// num above zero implies a group was found, so jackPotGroup is non-null here. With
				// more rows than items, the extra rows are hidden; with fewer, only the newest
				// items that fit are shown.
				if (num > k)
				{
					ClientProto.JackPotItem jackPotItem = jackPotGroup.itemList[num2];
					this.mContent[k].Find("date").GetComponent<Text>().text = jackPotItem.date;
					this.mContent[k].Find("name").GetComponent<Text>().text = jackPotItem.name;
					// The prize column shows the tab's win-type label, not a value from the item.
					this.mContent[k].Find("prize").GetComponent<Text>().text = text;
					this.mContent[k].Find("win").GetComponent<Text>().text = jackPotItem.win.ToString();
					this.mContent[k].Find("roomId").GetComponent<Text>().text = jackPotItem.roomId.ToString();
					this.mContent[k].gameObject.SetActive(true);
					num2--;
					if (num2 < 0)
					{
						num2 = num - 1;
					}
				}
				else
				{
					this.mContent[k].gameObject.SetActive(false);
				}
			}
		}
	}
	public void HandleQueryJackpotWinList(int nEventID, object cookie)
	{
		Debug.LogError("HandleQueryJackpotWinList");
		// The event payload must be a JackpotWinListEvent, or the cast throws.
		this.mShowData = ((JackpotWinListEvent)cookie).winListMessage;
		this.mWaitCircle.gameObject.SetActive(false);
		// Labels are rebuilt on every reply, so switching games changes the tab names once that
		// game's data arrives.
		this.initWinTypeStrs();
		this.ShowWinType();
		// A reply that sets mShowData to null leaves the tabs unhighlighted and the rows as they
		// were.
		this.SelectBar(0, false);
	}
	/// <summary>
	/// Called each time the page is shown: resets the view and always requests the Texas list,
	/// setting mENCurGame and the Mark to Texas to match.
	/// </summary>
	public void OnShow()
	{
		// initUI clears old data and shows the wait circle before the Texas query is sent.
		this.initUI();
		this.ChooseGame(this.mTexasItemButton.gameObject);
		this.mENCurGame = UIJackpotPage.EnunGame.TEXAS;
		Singleton<LobbyManager>.GetInstance().QueryJackpotWinList("4");
	}
	private enum EnunGame
	{
		/// <summary>
		/// DEFAULT is the field's value until a game is chosen, and initWinTypeStrs gives it the
		/// Texas labels.
		/// </summary>
		DEFAULT,
		TEXAS,
		DOMINO
	}
}
