/*
 * Fills one row of a room list from a RoomInfo and joins that room when the row's button is
 * clicked. UpdateItem must run first, since it stores the game and room ids that OnJion sends to
 * LobbyManager; UpdateMemberCount later redraws just the player count from the same stored info.
 */
using UnityEngine;
using UnityEngine.UI;



public class UIRoomBanderADQPageItem : MonoBehaviour
{
    [SerializeField]
    private Button mPlayItemButton = null;
    [SerializeField]
    private Text mTableText = null;
    [SerializeField]
    private Text mTableMemberCountText = null;
    [SerializeField]
    private Text mBounderText = null;
    
    [SerializeField]
    private Text mMinText = null;
    [SerializeField]
    private Text mMaxText = null;
    [SerializeField]
    private Sprite[] btnList = null;
    public UIRoomBanderADQPage.RoomInfo mFixRoomInfo = null;

    private void Update() {

    }

    private string mGameID = string.Empty;
   
    private string mRoomID = string.Empty;
    
    private RoomType mRoomtype = RoomType.enRoomType_Smallest;

    /// <summary>
    /// Does nothing until UpdateItem has stored a RoomInfo.
    /// </summary>
    public void UpdateMemberCount() {
        if (mFixRoomInfo != null) {
            mTableMemberCountText.text = mFixRoomInfo.playerCount + "" + "/" + mFixRoomInfo.maxMemberType;
        }
    }

    public void UpdateItem(string gameID, UIRoomBanderADQPage.RoomInfo fixInfo,int i)
    {
        mFixRoomInfo = fixInfo;
        mGameID = gameID;
        mRoomID = fixInfo.roomId;
        mRoomtype =(RoomType) fixInfo.id;
        // Everything after the first two characters of roomId must parse as an int, otherwise
        // int.Parse throws before any text is set.
        int number = int.Parse(mRoomID.Substring(2));
        string begin = string.Empty;
        begin = mRoomID.ToString();
        mTableText.text = begin;
        mTableMemberCountText.text = fixInfo.playerCount + "" + "/" + fixInfo.maxMemberType;
        // Rows alternate sprites by position: even i uses btnList[0], odd i uses btnList[1].
        if (i%2 == 0) {
            this.gameObject.GetComponent<Image>().sprite = btnList[0];
        }
        else {
            this.gameObject.GetComponent<Image>().sprite = btnList[1];
        }
        

            mBounderText.text = CoinFormat.Kmb2(fixInfo.maxMoney);
            mMinText.text = CoinFormat.Kmb2(fixInfo.bbMin);
            mMaxText.text = CoinFormat.Kmb2(fixInfo.bbMax);
        //设置金额字体大小
        if (fixInfo.maxMoney > 10000000)
        {
            this.mMinText.fontSize = 14;
            this.mMaxText.fontSize = 14;
            this.mBounderText.fontSize = 14;

        }
        else if(fixInfo.maxMoney>1000000||fixInfo.bbMin>1000000||fixInfo.bbMax> 1000000)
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
    /// The listener is added on enable and removed on disable, so toggling the row does not stack
    /// duplicate listeners.
    /// </summary>
    private void OnEnable() {
        mPlayItemButton.onClick.AddListener(OnJion);
     
     
    }

    private void OnDisable() {
        mPlayItemButton.onClick.RemoveListener(OnJion);
    }

    private void OnDestroy() {
        mPlayItemButton = null;
        mBounderText = null;
        mMaxText = null;
        mMinText = null;
       
        mTableMemberCountText = null;
        mTableText = null;
       
    }

    private void OnJion() {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        // Sends the ids stored by the most recent UpdateItem call.
        Singleton<LobbyManager>.GetInstance().SendEnterRoomMessage(mGameID, mRoomID, -1L);
    }

    void Start()
    {
        
    }
}
