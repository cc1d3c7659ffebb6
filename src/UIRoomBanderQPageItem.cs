/*
 * Fills one row of a room list from a FixRoomInfo and enters that room when the row is clicked.
 * initItem and InitRoomItem share the same body: they store the game and room ids, write the
 * texts, pick a background sprite by row parity and shrink the fonts for large values. The click
 * listener is added on enable and removed on disable, and the click sends the stored ids.
 * RefreshMemberCount and UpdateMember redraw the member-count text from the held info.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRoomBanderQPageItem : MonoBehaviour
{
	[SerializeField]
	private Button mPlayItemButton;

	[SerializeField]
	private Text mTableText;

	[SerializeField]
	private Text mTableMemberCountText;

	[SerializeField]
	private Text mBounderText;

	[SerializeField]
	private Text mMinText;

	[SerializeField]
	private Text mMaxText;

	[SerializeField]
	private Sprite[] btnList;

	public UIRoomBanderQPage.FixRoomInfo mFixRoomInfo;

	private string mGameID = string.Empty;

	private string mRoomID = string.Empty;

	private RoomType mRoomtype = RoomType.enRoomType_Smallest;

	public void RefreshMemberCount()
	{
		// Does nothing until an init method has stored room info.
		if (this.mFixRoomInfo != null)
		{
			// Shows memberMaxCount before the slash and memberCountToChange after it, in that
			// order.
			this.mTableMemberCountText.text = this.mFixRoomInfo.memberMaxCount + "/" + this.mFixRoomInfo.memberCountToChange;
		}
	}

	private void Start()
	{
	}

	private void OnEnable()
	{
		this.mPlayItemButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.onPlayItemClicked));
	}

	/// <summary>
	/// Unity calls OnDisable before OnDestroy, so the listener is removed while mPlayItemButton is
	/// still set.
	/// </summary>
	private void OnDestroy()
	{
		this.mPlayItemButton = null;
		this.mBounderText = null;
		this.mMaxText = null;
		this.mMinText = null;
		this.mTableMemberCountText = null;
		this.mTableText = null;
	}

	private void OnDisable()
	{
		// A new delegate for the same method on the same instance compares equal, so this removes
		// the listener OnEnable added.
		this.mPlayItemButton.onClick.RemoveListener(new UnityEngine.Events.UnityAction(this.onPlayItemClicked));
	}

	private void onPlayItemClicked()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		Singleton<LobbyManager>.GetInstance().SendEnterRoomMessage(this.mGameID, this.mRoomID, -1L);
	}

	public void initItem(string GameID, UIRoomBanderQPage.FixRoomInfo RoomInfo, int count)
	{
		this.mFixRoomInfo = RoomInfo;
		this.mGameID = GameID;
		this.mRoomID = RoomInfo.roomId;
		this.mRoomtype = (RoomType)RoomInfo.playerCount;
		base.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		// Throws if the room id is shorter than two characters or the rest is not an integer, and
		// then none of the texts below are set.
		int num = int.Parse(this.mRoomID.Substring(2));
		string text = string.Empty;
		text = this.mRoomID.ToString();
		this.mTableText.text = text;
		this.mTableMemberCountText.text = RoomInfo.memberMaxCount + "/" + RoomInfo.memberCountToChange;
		// Even rows use sprite 0 and odd rows use sprite 1; for example, count 3 gives btnList[1],
		// so btnList needs at least two entries.
		if (count % 2 == 0)
		{
			base.transform.GetComponent<Image>().sprite = this.btnList[0];
		}
		else
		{
			base.transform.GetComponent<Image>().sprite = this.btnList[1];
		}
		this.mBounderText.text = CoinFormat.Kmb2(RoomInfo.memberCount);
		this.mMinText.text = CoinFormat.Kmb2(RoomInfo.minChips);
		this.mMaxText.text = CoinFormat.Kmb2(RoomInfo.maxChips);
		// Size 14 depends only on memberCount above 10,000,000. Otherwise any one value above
		// 1,000,000 gives 16; for example, memberCount 500,000 with maxChips 2,000,000 gives 16.
		if (RoomInfo.memberCount > 10000000)
		{
			this.mMinText.fontSize = 14;
			this.mMaxText.fontSize = 14;
			this.mBounderText.fontSize = 14;
		}
		else if (RoomInfo.minChips > 1000000L || RoomInfo.maxChips > 1000000L || RoomInfo.memberCount > 1000000)
		{
			this.mMinText.fontSize = 16;
			this.mMaxText.fontSize = 16;
			this.mBounderText.fontSize = 16;
		}
		else
		{
			this.mMinText.fontSize = 20;
			this.mMaxText.fontSize = 20;
			this.mBounderText.fontSize = 20;
		}
	}

	/// <summary>
	/// Same steps as initItem, with the same results and the same parse precondition on the room
	/// id.
	/// </summary>
	public void InitRoomItem(string gameid, UIRoomBanderQPage.FixRoomInfo RoomInfo, int count)
	{
		this.mFixRoomInfo = RoomInfo;
		this.mGameID = gameid;
		this.mRoomID = RoomInfo.roomId;
		this.mRoomtype = (RoomType)RoomInfo.playerCount;
		base.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		int num = int.Parse(this.mRoomID.Substring(2));
		string text = string.Empty;
		text = this.mRoomID.ToString();
		this.mTableText.text = text;
		this.mTableMemberCountText.text = RoomInfo.memberMaxCount + "/" + RoomInfo.memberCountToChange;
		if (count % 2 == 0)
		{
			base.transform.GetComponent<Image>().sprite = this.btnList[0];
		}
		else
		{
			base.transform.GetComponent<Image>().sprite = this.btnList[1];
		}
		this.mBounderText.text = CoinFormat.Kmb2(RoomInfo.memberCount);
		this.mMinText.text = CoinFormat.Kmb2(RoomInfo.minChips);
		this.mMaxText.text = CoinFormat.Kmb2(RoomInfo.maxChips);
		if (RoomInfo.memberCount > 10000000)
		{
			this.mMinText.fontSize = 14;
			this.mMaxText.fontSize = 14;
			this.mBounderText.fontSize = 14;
		}
		else if (RoomInfo.minChips > 1000000L || RoomInfo.maxChips > 1000000L || RoomInfo.memberCount > 1000000)
		{
			this.mMinText.fontSize = 16;
			this.mMaxText.fontSize = 16;
			this.mBounderText.fontSize = 16;
		}
		else
		{
			this.mMinText.fontSize = 20;
			this.mMaxText.fontSize = 20;
			this.mBounderText.fontSize = 20;
		}
	}

	/// <summary>
	/// Same effect as RefreshMemberCount.
	/// </summary>
	public void UpdateMember()
	{
		if (this.mFixRoomInfo != null)
		{
			this.mTableMemberCountText.text = this.mFixRoomInfo.memberMaxCount + "/" + this.mFixRoomInfo.memberCountToChange;
		}
	}

	private void Update()
	{
	}
}
