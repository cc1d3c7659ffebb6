/*
 * Shows one room row in a room list. InitRoomPageItemInfo copies a UIRoomPage.RoomInfo into the
 * row's texts and fast marker, and keeps the info object so that RefreshRoomMember can later
 * rewrite only the seat count from it. While the component is enabled, clicking the row plays
 * mt.xs and asks LobbyManager to enter the room using the game and room IDs saved during init.
 * Init must therefore run before the first click.
 */
using FenbeNex;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIRoomPageItem : MonoBehaviour
{
    [SerializeField]
    private Button mRoomPageItemButton;
    private string mGameID = string.Empty;
    private string mRoomID = string.Empty;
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
    public UIRoomPage.RoomInfo mFixRoomInfo = null;
    private RoomType mRoomtype = RoomType.enRoomType_Smallest;

    void Start()
    {
    }

    void OnDestroy()
    {
        mRoomPageItemButton = null;
        mIndexText = null;
        mTableMemberCountText = null;
        mBlindText = null;
        mMinMaxText = null;
    }

    public void InitRoomPageItemInfo(string _gameid, UIRoomPage.RoomInfo _fixRoomInfo)
    {
        mFixRoomInfo = _fixRoomInfo;
        mGameID = _gameid;
        mRoomID = _fixRoomInfo.roomId;
        mRoomtype = (RoomType)_fixRoomInfo.roomState;
        // This throws FormatException if roomId is not an integer. The number is zero-padded to
        // three digits: 7 gives 007, 42 gives 042, and 123 stays 123. A negative value takes the
        // first branch, so -5 gives 00-5.
        int n = int.Parse(mRoomID);
        string _show = string.Empty;
        if (n < 10)
        {
            _show = "00" + n.ToString();
        }
        else if (n >= 10 && n < 100)
        {
            _show = "0" + n.ToString();
        }
        else
        {
            _show = n.ToString();
        }

        mIndexText.text = _show;

        // Shows the human count over the full level, for example 3/9.
        mTableMemberCountText.text = _fixRoomInfo.roomHumanCount + "/" + _fixRoomInfo.roomFullLevel;

        mBlindText.text = "Blind:" + CoinFormat.Kmb2(_fixRoomInfo.small) + "/" + CoinFormat.Kmb2(_fixRoomInfo.big);
        long _maxcoin = _fixRoomInfo.minCoin;
        long _mincoin = _fixRoomInfo.maxCoin;
        mMinMaxText.text = "Min/Max:" + CoinFormat.Kmb2(_maxcoin) + "/" + CoinFormat.Kmb2(_mincoin);
        if (_fixRoomInfo.isFast == true)
        {
            mFastImg.gameObject.SetActive(true);
        }
        else {
            mFastImg.gameObject.SetActive(false);
        }
    }
    public void RefreshRoomMember()
    {
        if (mFixRoomInfo != null)
        {
            // Reads fields of the stored info object, so it shows whatever values that object
            // holds now. It does nothing before InitRoomPageItemInfo has run.
            mTableMemberCountText.text = mFixRoomInfo.roomHumanCount + "/" + mFixRoomInfo.roomFullLevel;
        }

    }


    void OnEnable()
    {
        // The listener is added in OnEnable and removed in OnDisable, so each enable cycle
        // registers one handler and repeated enables do not stack clicks.
        mRoomPageItemButton.onClick.AddListener(OnRoomPageItemButtonClick);

    }

    void OnDisable()
    {
        mRoomPageItemButton.onClick.RemoveListener(OnRoomPageItemButtonClick);

    }

    void OnRoomPageItemButtonClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        Singleton<LobbyManager>.GetInstance().EnterRoomSetNetMessage(mGameID, mRoomID, -1);

    }
}
