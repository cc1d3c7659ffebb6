/*
 * Shows one room row in a list and sends an enter-room request for its stored game and room ids
 * when its button is clicked. UpdateWithData fills the texts from a RoomInfoStruct, picks a
 * background sprite by row parity and shrinks the chip texts when amounts are large. Refresh later
 * rewrites only the member count from the same struct. The click listener is added in OnEnable and
 * removed in OnDisable.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRoomBanderSaKongPageItem : MonoBehaviour {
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
	private int mCurId;
	private string mGameID = string.Empty;
	private string mRoomID = string.Empty;
	private RoomType mRoomtype = RoomType.enRoomType_Smallest;

	/// <summary>
	/// Keeps the struct passed to UpdateWithData so Refresh can re-read its counts.
	/// </summary>
	public UIRoomBanderSaKongPage.RoomInfoStruct mFixRoomInfo;

	/// <summary>
	/// Uses the ids stored by the last UpdateWithData call.
	/// </summary>
	private void OnClickJoinBtn()
	{	
		Singleton<SoundManager>.GetInstance ().playSoundBasedOnVolume(mt.xs);	
		Singleton<LobbyManager>.GetInstance ().SendEnterRoomMessage(mGameID, mRoomID, -1);
	}

	/// <summary>
	/// Paired with OnDisable, so toggling the row does not stack handlers.
	/// </summary>
	void OnEnable(){
		mPlayItemButton.onClick.AddListener (OnClickJoinBtn);
	}

	void Update () {
	
	}

	void Start(){
	}

	/// <summary>
	/// Does nothing until UpdateWithData has stored a struct.
	/// </summary>
	public void Refresh(){
		if (mFixRoomInfo != null) {
			mTableMemberCountText.text = mFixRoomInfo.humanCount + "/" + mFixRoomInfo.maxHumanCount;
		}
	}

	void OnDisable(){
		mPlayItemButton.onClick.RemoveListener (OnClickJoinBtn);
	}

	public void UpdateWithData(string gameID, UIRoomBanderSaKongPage.RoomInfoStruct bInfo, int iDx){
		mFixRoomInfo = bInfo;
		mGameID = gameID;
		mRoomID = bInfo.roomId;
		mRoomtype = (RoomType)bInfo.chipType;
		gameObject.transform.localScale = new Vector3 (1f, 1f, 1f);
		// roomId must be at least two characters long and numeric from index 2 on, or int.Parse
		// throws before any text is set.
		int roomNo = int.Parse (mRoomID.Substring (2));
		string desc = string.Empty;
		desc = mRoomID.ToString ();
		mTableText.text = desc;
		mTableMemberCountText.text = bInfo.humanCount + "/" + bInfo.maxHumanCount;
		// Even rows use btnList[0] and odd rows btnList[1], so btnList needs two sprites. A
		// negative odd index gives -1 and takes btnList[1].
		if (iDx % 2 == 0) {
			transform.GetComponent<Image>().sprite = btnList[0];
		} else {
			transform.GetComponent<Image>().sprite = btnList[1];
		}
		mBounderText.text = CoinFormat.Kmb2(bInfo.maxBackCoin);
		mMinText.text = CoinFormat.Kmb2(bInfo.blindBetChip);
		mMaxText.text = CoinFormat.Kmb2(bInfo.chaseBetChip);
		// Uses three size tiers with strict comparisons. maxBackCoin 20,000,000 gives 14.
		// maxBackCoin 500,000 with blindBetChip 2,000,000 gives 16. All three amounts at or below
		// 1,000,000 give 20.
		if (bInfo.maxBackCoin > 10000000) {
			mMinText.fontSize = 14;
			mMaxText.fontSize = 14;
			mBounderText.fontSize = 14;
		} else if (bInfo.blindBetChip > 1000000 || bInfo.chaseBetChip > 1000000 || bInfo.maxBackCoin > 1000000) {
			mMinText.fontSize = 16;
			mMaxText.fontSize = 16;
			mBounderText.fontSize = 16;
		} else {
			mMinText.fontSize = 20;
			mMaxText.fontSize = 20;
			mBounderText.fontSize = 20;
		}
	}

	/// <summary>
	/// Repeats every step of UpdateWithData.
	/// </summary>
	public void UpdateWithData_zyf(string gameID, UIRoomBanderSaKongPage.RoomInfoStruct bInfo, int iDx){
		mFixRoomInfo = bInfo;
		mGameID = gameID;
		mRoomID = bInfo.roomId;
		mRoomtype = (RoomType)bInfo.chipType;
		gameObject.transform.localScale = new Vector3 (1f, 1f, 1f);
		int roomNo = int.Parse (mRoomID.Substring (2));
		string desc = string.Empty;
		desc = mRoomID.ToString ();
		mTableText.text = desc;
		mTableMemberCountText.text = bInfo.humanCount + "/" + bInfo.maxHumanCount;
		if (iDx % 2 == 0) {
			transform.GetComponent<Image>().sprite = btnList[0];
		} else {
			transform.GetComponent<Image>().sprite = btnList[1];
		}
		mBounderText.text = CoinFormat.Kmb2(bInfo.maxBackCoin);
		mMinText.text = CoinFormat.Kmb2(bInfo.blindBetChip);
		mMaxText.text = CoinFormat.Kmb2(bInfo.chaseBetChip);
		if (bInfo.maxBackCoin > 10000000) {
			mMinText.fontSize = 14;
			mMaxText.fontSize = 14;
			mBounderText.fontSize = 14;
		} else if (bInfo.blindBetChip > 1000000 || bInfo.chaseBetChip > 1000000 || bInfo.maxBackCoin > 1000000) {
			mMinText.fontSize = 16;
			mMaxText.fontSize = 16;
			mBounderText.fontSize = 16;
		} else {
			mMinText.fontSize = 20;
			mMaxText.fontSize = 20;
			mBounderText.fontSize = 20;
		}
	}

	/// <summary>
	/// Clears the serialized references when the row is destroyed.
	/// </summary>
	void OnDestroy(){
		mPlayItemButton = null;
		mBounderText = null;
		mMaxText = null;
		mMinText = null;
		mTableMemberCountText = null;
		mTableText = null;
	}
}
