/*
 * One room entry in the point game hall list. SetRoomInfo stores the given RoomInfo and fills the
 * labels: a zero-padded room number, players over capacity, the small blind, the minimum and
 * maximum coin range, and a fast-room marker. The button handler is added in OnEnable and removed
 * in OnDisable, so clicks act only while the entry is active. A click plays a sound and sends an
 * enter-room request with the stored game and room IDs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIPointGameHallPageItem : MonoBehaviour
{

    [SerializeField]
    private Button mRoomPageItemButton;
    [SerializeField]
    private Text mIndexText;
    [SerializeField]
    private Text mTableMemberCountText;
    [SerializeField]
    private Text mBlindText;
    [SerializeField]
    private Text mMinMaxText;
    [SerializeField]
    private GameObject mFastImg;

    string mGameID = string.Empty;
    string mRoomID = string.Empty;
    RoomType mRoomtype = RoomType.enRoomType_Smallest;

    public UIPointGameHallPage.RoomInfo mFixRoomInfo;

    void RoomPageItemButton()
    {

        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
        LobbyManager.GetInstance().EnterRoomSetNetMessage(mGameID, mRoomID, -1);
    }

    // Use this for initialization
    void Start () {
		
	}

    public void RefreshMemberCount()
    {
        // Reads the stored mFixRoomInfo, so update its playerCount before calling. For example, 3
        // players in a room of 6 shows "3/6".
        mTableMemberCountText.text = mFixRoomInfo.playerCount + "/" + mFixRoomInfo.maxMemberRoomInt;
    }

    public void SetRoomInfo(String gameID, UIPointGameHallPage.RoomInfo room)
    {
        mFixRoomInfo = room;
        mGameID = gameID;
        mRoomID = room.roomId;
        mRoomtype = (RoomType)room.roomIndex;
        // int.Parse throws if roomId is not numeric. In that case the labels below are left
        // unchanged, but the IDs above are already stored.
        int index = int.Parse(mRoomID);
        string indexStr = string.Empty;

        // Pads the room number to three digits: 7 becomes "007", 42 becomes "042", and 123 or
        // higher is shown as is.
        if (index < 10)
        {
            indexStr = "00" + index.ToString();
        }
        else if (index >= 10 && index < 100)
        {
            indexStr = "0" + index.ToString();
        }
        else
        {
            indexStr = index.ToString();
        }

        mIndexText.text = indexStr;
        mTableMemberCountText.text = room.playerCount + "/" + room.maxMemberRoomInt;
        mBlindText.text = CoinFormat.Grouped(room.blindSmall);

        long minCoin = room.minCoin;
        long maxCoin = room.maxCoin;

        mMinMaxText.text = CoinFormat.Grouped(minCoin) + "/" + CoinFormat.Grouped(maxCoin);

        if(room.isFastRoom)
        {
            mFastImg.gameObject.SetActive(true);
        }
        else
        {
            mFastImg.gameObject.SetActive(false);
        }

    }


    #region MonoBehvaiour Function
    private void OnDisable()
    {
        // Removes the same handler that OnEnable adds. Keeping the two paired stops repeated
        // enable and disable cycles from stacking duplicate click listeners.
        mRoomPageItemButton.onClick.RemoveListener(this.RoomPageItemButton);
    }

    void OnDestroy()
    {
        mRoomPageItemButton = null;
        mIndexText = null;
        mTableMemberCountText = null;
        mBlindText = null;
        mMinMaxText = null;
    }
    #endregion

    void OnEnable()
    {
        mRoomPageItemButton.onClick.AddListener(this.RoomPageItemButton);
    }
}
