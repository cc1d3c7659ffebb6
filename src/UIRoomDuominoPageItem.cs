/*
 * Shows one room in a room list and enters that room when its button is clicked. SetInfo and
 * UpdateInfo each copy the room record into fields and redraw every label from it. UpdateUserMax
 * and UpdateNum only redraw the member count from the stored record. The click listener is added
 * in OnEnable and removed in OnDisable, so there is one per active period. A click plays a sound
 * and asks LobbyManager to enter the stored game and room.
 */
using UnityEngine;
using ClientProto;
using UnityEngine.UI;

public class UIRoomDuominoPageItem : MonoBehaviour
{
    [SerializeField]
    Button mRoomPageItemButton;
    [SerializeField]
    Text mIndexText;
    [SerializeField]
    Text mTableMemberCountText;
    [SerializeField]
    Text mBlindText;
    [SerializeField]
    Text mMinMaxText;
    [SerializeField]
    GameObject mFastImg;

    void OnDestroy()
    {
        mRoomPageItemButton = null;
        mIndexText = null;
        mTableMemberCountText = null;
        mBlindText = null;
        mMinMaxText = null;
    }

    private string mGameID = string.Empty;
    private string mRoomID = string.Empty;
    private RoomType mRoomtype = RoomType.enRoomType_Smallest;
    public UIRoomDuominoPage.RoomListInfo mFixRoomInfo;

    public void SetInfo(string gameid,UIRoomDuominoPage.RoomListInfo fixRoomInfo)
    {
        mFixRoomInfo = fixRoomInfo;
        mGameID = gameid;
        mRoomID = fixRoomInfo.roomId;
        mRoomtype = (RoomType)fixRoomInfo.reserved;

        // roomId must parse as an int, or int.Parse throws before any label changes. The number is
        // padded to three digits: 7 shows as 007, 42 as 042, and 123 or more as is.
        int roomidint = int.Parse(mRoomID);
        string roomidstr = string.Empty;
        if (roomidint < 10)
        {
            roomidstr = "00" + roomidint.ToString();
        }
        else if(roomidint >=10 && roomidint < 100)
        {
            roomidstr = "0" + roomidint.ToString();
        }
        else
        {
            roomidstr = roomidint.ToString();
        }

        mIndexText.text = roomidstr;
        mTableMemberCountText.text = fixRoomInfo.memberCount + "/" + fixRoomInfo.maxMemberCount;
        // Amounts go through CoinFormat.Kmb2: the blind shows minChip, and the buy-in range shows
        // minCoin and maxCoin.
        mBlindText.text = "Blind:" + CoinFormat.Kmb2(fixRoomInfo.minChip);
        long minbuyin = fixRoomInfo.minCoin;
        long maxBuyin = fixRoomInfo.maxCoin;
        mMinMaxText.text = "Min/Max:" + CoinFormat.Kmb2(minbuyin) + "/" +
                           CoinFormat.Kmb2(maxBuyin);

        // The marker is turned off again when a non-lucky room is shown, so a reused item never
        // keeps a stale marker.
        if (fixRoomInfo.isLuckyRoom)
        {
            mFastImg.gameObject.SetActive(true);
        }
        else
        {
            mFastImg.gameObject.SetActive(false);
        }
    }

    void Start()
    {
        
    }

    /// <summary>
    /// Same steps as SetInfo, so the ids used on click follow the latest record.
    /// </summary>
    public void UpdateInfo(string gameid, UIRoomDuominoPage.RoomListInfo fixRoomInfo)
    {
        mFixRoomInfo = fixRoomInfo;
        mGameID = gameid;
        mRoomID = fixRoomInfo.roomId;
        mRoomtype = (RoomType)fixRoomInfo.reserved;

        int roomidint = int.Parse(mRoomID);
        string roomidstr = string.Empty;
        if (roomidint < 10)
        {
            roomidstr = "00" + roomidint.ToString();
        }
        else if (roomidint >= 10 && roomidint < 100)
        {
            roomidstr = "0" + roomidint.ToString();
        }
        else
        {
            roomidstr = roomidint.ToString();
        }

        mIndexText.text = roomidstr;
        mTableMemberCountText.text = fixRoomInfo.memberCount + "/" + fixRoomInfo.maxMemberCount;
        mBlindText.text = "Blind:" + CoinFormat.Kmb2(fixRoomInfo.minChip);
        long minbuyin = fixRoomInfo.minCoin;
        long maxBuyin = fixRoomInfo.maxCoin;
        mMinMaxText.text = "Min/Max:" + CoinFormat.Kmb2(minbuyin) + "/" +
                           CoinFormat.Kmb2(maxBuyin);

        if (fixRoomInfo.isLuckyRoom)
        {
            mFastImg.gameObject.SetActive(true);
        }
        else
        {
            mFastImg.gameObject.SetActive(false);
        }
    }

    void OnDisable()
    {
        mRoomPageItemButton.onClick.RemoveListener(OnRoomPageItemButton);
    }

    public void UpdateUserMax()
    {
        // Redraws from mFixRoomInfo as stored by the last SetInfo or UpdateInfo, without taking
        // new data; UpdateNum does the same.
        mTableMemberCountText.text = mFixRoomInfo.memberCount + "/" + mFixRoomInfo.maxMemberCount;
    }

    void OnEnable()
    {
        // Paired with the removal in OnDisable, so toggling the item never adds a second listener.
        mRoomPageItemButton.onClick.AddListener(OnRoomPageItemButton);
    }

    public void UpdateNum()
    {
        mTableMemberCountText.text = mFixRoomInfo.memberCount + "/" + mFixRoomInfo.maxMemberCount;
    }

    void OnRoomPageItemButton()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
        // Uses the ids stored by SetInfo or UpdateInfo; before either runs, they are empty
        // strings.
        Singleton<LobbyManager>.GetInstance().EnterRoomSetNetMessage(mGameID, mRoomID, -1);
    }
}
