/*
 * Shows one room row in a room list and enters that room when the row's button is tapped. SetInfo
 * or RefreshData copies a RoomInfo into the row: ids, a background sprite picked by room-number
 * parity, the player count, and stakes formatted with CoinFormat.Kmb2, using a smaller font when
 * any stake exceeds one million. The click listener is added in OnEnable and removed in OnDisable,
 * so it is attached while the row is active. A tap plays a sound and asks LobbyManager to enter
 * the stored game and room. DataChanged and SetTableMemberCount refresh only the member count
 * text.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Room表列表项
/// </summary>
public class UIRoomBanderDaDuPageItem : MonoBehaviour
{
    [SerializeField]
    Button mPlayItemButton;

    [SerializeField]
    Text mTableText;

    [SerializeField]
    Text mTableMemberCountText;

    [SerializeField]
    Text mBounderText;

    [SerializeField]
    Text mMinText;

    [SerializeField]
    Text mMaxText;

    // 上人背景
    [SerializeField]
    Sprite[] btnList;

    /// <summary>
    /// Public so an owner can change the player count and then call DataChanged. It stays null
    /// until SetInfo or RefreshData runs, and until then both count refreshes do nothing.
    /// </summary>
    public UIRoomBanderDaDuPage.RoomInfo mFixRoomInfo;

    string mGameID = string.Empty;
    string mRoomID = string.Empty;
    RoomType mRoomtype = RoomType.enRoomType_Smallest;

    void OnEnable()
    {
        mPlayItemButton.onClick.AddListener(OnPlayItemButtonClick);
    }

    public void SetTableMemberCount()
    {
        if (mFixRoomInfo != null)
        {
            // Shows current over maximum, for example 3 players of 6 reads "3/6".
            mTableMemberCountText.text = mFixRoomInfo.playerCount + "/" + mFixRoomInfo.maxMemberLevel;
        }
    }

    void Update()
    {

    }

    /// <summary>
    /// 单桌桌项列表选择事件(加入游戏房间)
    /// </summary>
    void ProcessPlayItemButton()
    {
        // Does the same as OnPlayItemButtonClick.
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        Singleton<LobbyManager>.GetInstance().SendEnterRoomMessage(mGameID, mRoomID, -1L);
    }

    private void ClearUIReference()
    {
        mPlayItemButton = null;
        mBounderText = null;
        mMaxText = null;
        mMinText = null;
        mTableMemberCountText = null;
        mTableText = null;
    }

    public void DataChanged()
    {
        if (mFixRoomInfo != null)
        {
            mTableMemberCountText.text = mFixRoomInfo.playerCount + "/" + mFixRoomInfo.maxMemberLevel;
        }

    }

    void OnPlayItemButtonClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        Singleton<LobbyManager>.GetInstance().SendEnterRoomMessage(mGameID, mRoomID, -1L);
    }

    /// <summary>
    /// _fixRoomInfo must be non-null, and its roomId needs at least three characters whose part
    /// after the first two parses as an int. Otherwise Substring or int.Parse throws.
    /// </summary>
    public void SetInfo(string gameID, UIRoomBanderDaDuPage.RoomInfo _fixRoomInfo)
    {
        mFixRoomInfo = _fixRoomInfo;
        mGameID = gameID;
        mRoomID = _fixRoomInfo.roomId;
        mRoomtype = (RoomType)_fixRoomInfo.reserved;

        // For example, roomId "xx12" gives 12, which is even, so the row gets btnList[1]; "xx07"
        // gives 7 and btnList[0]. Rows therefore alternate backgrounds by room number.
        int idx = int.Parse(mRoomID.Substring(2));
        string table = string.Empty;

        // The row label shows the whole room id, including its first two characters.
        table = mRoomID.ToString();

        if (idx % 2 == 0)
        {
            transform.GetComponent<Image>().sprite = btnList[1];
        }
        else
        {
            transform.GetComponent<Image>().sprite = btnList[0];
        }

        mTableText.text = table;
        mTableMemberCountText.text = _fixRoomInfo.playerCount + "/" + _fixRoomInfo.maxMemberLevel;
        mBounderText.text = CoinFormat.Kmb2(_fixRoomInfo.maxStake);
        mMinText.text = CoinFormat.Kmb2(_fixRoomInfo.smallBlind);
        mMaxText.text = CoinFormat.Kmb2(_fixRoomInfo.bigBlind);

        // A stake above 1000000 in any of the three fields shrinks all three texts to 18, so they
        // keep one size. The else branch sets 20, so a row refilled by RefreshData after a
        // large-stake room does not keep the small font.
        if (_fixRoomInfo.smallBlind > 1000000 || _fixRoomInfo.bigBlind > 1000000 || _fixRoomInfo.maxStake > 1000000)
        {
            mMinText.fontSize = 18;
            mMaxText.fontSize = 18;
            mBounderText.fontSize = 18;
        }
        else
        {
            mMinText.fontSize = 20;
            mMaxText.fontSize = 20;
            mBounderText.fontSize = 20;
        }
    }

    void OnDataInit()
    {
        // Adds the same listener that OnEnable adds.
        mPlayItemButton.onClick.AddListener(OnPlayItemButtonClick);
    }

    private void OnDataUnInit()
    {
        // Removes the listener that OnDataInit or OnEnable added.
        mPlayItemButton.onClick.RemoveListener(OnPlayItemButtonClick);
    }

    /// <summary>
    /// Does the same steps as SetInfo, with the same requirements on roomId.
    /// </summary>
    public void RefreshData(string _gameID, UIRoomBanderDaDuPage.RoomInfo _fixRoomInfo)
    {
        mFixRoomInfo = _fixRoomInfo;
        mGameID = _gameID;
        mRoomID = _fixRoomInfo.roomId;
        mRoomtype = (RoomType)_fixRoomInfo.reserved;

        int idx = int.Parse(mRoomID.Substring(2));
        string table = string.Empty;
        table = mRoomID.ToString();
        if (idx % 2 == 0)
        {
            transform.GetComponent<Image>().sprite = btnList[1];
        }
        else
        {
            transform.GetComponent<Image>().sprite = btnList[0];
        }

        mTableText.text = table;
        mTableMemberCountText.text = _fixRoomInfo.playerCount + "/" + _fixRoomInfo.maxMemberLevel;
        mBounderText.text = CoinFormat.Kmb2(_fixRoomInfo.maxStake);
        mMinText.text = CoinFormat.Kmb2(_fixRoomInfo.smallBlind);
        mMaxText.text = CoinFormat.Kmb2(_fixRoomInfo.bigBlind);

        if (_fixRoomInfo.smallBlind > 1000000 || _fixRoomInfo.bigBlind > 1000000 || _fixRoomInfo.maxStake > 1000000)
        {
            mMinText.fontSize = 18;
            mMaxText.fontSize = 18;
            mBounderText.fontSize = 18;
        }
        else
        {
            mMinText.fontSize = 20;
            mMaxText.fontSize = 20;
            mBounderText.fontSize = 20;
        }
    }

    /// <summary>
    /// 释放内存释放引用
    /// </summary>
    void OnDestroy()
    {
        // Drops the serialized UI references when the row is destroyed.
        mPlayItemButton = null;
        mBounderText = null;
        mMaxText = null;
        mMinText = null;
        mTableMemberCountText = null;
        mTableText = null;
    }

    void OnDataLoad()
    {
    }

    void OnDataUnLoad()
    {
    }

    void OnDisable()
    {
        // Removes the listener added in OnEnable, so enabling the row again does not stack a
        // second handler.
        mPlayItemButton.onClick.RemoveListener(OnPlayItemButtonClick);
    }

    void Start()
    {

    }
}
