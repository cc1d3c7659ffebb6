/*
 * Renders one room entry in a room list. InitData or MEB_UpDateData copies a RoomInfo into fields
 * and draws everything: a zero-padded room number, up to four seat slots with icon and name, one
 * of two table sprites chosen by whether four players sit, the grouped blind amount and the fast
 * marker. ResFreshSet and MEB_ResFreshSet redraw only the seats and the table sprite. OnEnable
 * attaches OnBtnClick to the button and OnDisable detaches it, so the handler is attached only
 * while the item is active. A click sends the game and room ids stored by the last InitData or
 * MEB_UpDateData, so one of these must run before the item can be clicked.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ClientProto;

public class UIBig2RoomPageItem : MonoBehaviour
{
    [SerializeField]
    Button mRoomPageItemButton;

    [SerializeField]
    Text mIndexText;

    /// <summary>
    /// Seat slots indexed 0 to 3; every draw method reads exactly four, so the array needs at least
    /// four entries.
    /// </summary>
    [SerializeField]
    Transform[] mTableMemberCount;

    /// <summary>
    /// Indexed directly by a seat's playerIcon value, so every non-negative icon must be below this
    /// array's length.
    /// </summary>
    [SerializeField]
    Sprite[] mTableMemberImg;

    /// <summary>
    /// Index 0 is drawn when playerCount is exactly 4, index 1 otherwise, so two entries are
    /// required.
    /// </summary>
    [SerializeField]
    Sprite[] mTableFullImg;

    [SerializeField]
    Text mBlindText;

    [SerializeField]
    GameObject mFastImg;

    [SerializeField] GameObject mTableMemberFull;
    //房间信息
    public UIBig2RoomPage.RoomInfo mFixRoomInfo;

    private string mGameID = string.Empty;
    /// <summary>
    /// String form of roomId; it is parsed back to an int for the index label and sent as the room
    /// id on click.
    /// </summary>
    private string mRoomID = string.Empty;
    private RoomType mRoomtype = RoomType.enRoomType_Smallest;

    void Start()
    {
        

    }
    private void OnClickBtnFunc()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        // Passes the ids stored by InitData with -1L as the third argument.
        Singleton<LobbyManager>.GetInstance().EnterRoomSetNetMessage(mGameID, mRoomID, -1L);
    }
    /// <summary>
    /// 进入需要初始化的数据
    /// </summary>
    /// <param name="gameid"></param>
    /// <param name="fixRoom"></param>
    public void InitData(string gameid,UIBig2RoomPage.RoomInfo fixRoom)
    {
        mFixRoomInfo = fixRoom;
        mGameID=gameid;
        mRoomID = fixRoom.roomId.ToString();
        mRoomtype = (RoomType)fixRoom.roomType;

        // Pads the room number to three digits: 7 becomes "007", 42 becomes "042", 123 stays
        // "123".
        int indexNo = int.Parse(mRoomID);
        string indexStr = string.Empty;
        if (indexNo < 10)
        {
            indexStr = "00" + indexNo.ToString();
        }
        else if (indexNo >= 10 && indexNo<100)
        {
            indexStr = "0" + indexNo.ToString();
        }
        else
        {
            indexStr = indexNo.ToString();
        }
        mIndexText.text = indexStr;
        // Each slot is hidden first and shown again only when its icon is non-negative, so a
        // negative icon marks an empty seat and a seat left over from a previous call is cleared.
        for (int i = 0; i < 4; i++)
        {
            mTableMemberCount[i].gameObject.SetActive(false);
            if (fixRoom.playerIcon[i]>=0)
            {
                mTableMemberCount[i].gameObject.SetActive(true);
                mTableMemberCount[i].transform.Find("People").GetComponent<Image>().sprite = mTableMemberImg[fixRoom.playerIcon[i]];
                mTableMemberCount[i].transform.Find("People/Text").GetComponent<Text>().text = fixRoom.playerName[i];
                // The name plate background takes the text's preferred width plus 10 and keeps its
                // own height; a name 60 wide gives a plate 70 wide.
                float widthData = mTableMemberCount[i].transform.Find("People/Text").GetComponent<Text>().preferredWidth;
                float heightData = mTableMemberCount[i].transform.Find("People/Text").GetComponent<Text>().preferredHeight;
                mTableMemberCount[i].transform.Find("People/Image").GetComponent<RectTransform>().sizeDelta = new Vector2(widthData+10, mTableMemberCount[i].transform.Find("People/Image").GetComponent<RectTransform>().sizeDelta.y);
            }
        }


        // Any count other than 4, including counts above 4, selects the second sprite.
        if (fixRoom.playerCount == 4)
        {
            mTableMemberFull.GetComponent<Image>().sprite = mTableFullImg[0];
        }
        else {
            mTableMemberFull.GetComponent<Image>().sprite = mTableFullImg[1];
        }
        // CoinFormat.Grouped formats the blind for display.
        mBlindText.text = CoinFormat.Grouped(fixRoom.blind);
        mFastImg.gameObject.SetActive(fixRoom.fast);

    }

    private void MEB_OnDestroy()
    {
        mRoomPageItemButton = null;
        mIndexText = null;
        mBlindText = null;
    }

    /// <summary>
    /// Clears the serialized references when the object is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        mRoomPageItemButton = null;
        mIndexText = null;
        mBlindText = null;
    }

    private void OnDisable()
    {
        // Detaches the handler that OnEnable attached, so repeated enable and disable cycles do
        // not stack listeners.
        mRoomPageItemButton.onClick.RemoveListener(OnBtnClick);
    }
    private void OnBtnClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        Singleton<LobbyManager>.GetInstance().EnterRoomSetNetMessage(mGameID, mRoomID, -1L);
    }
    /// <summary>
    /// 强制刷新数据
    /// </summary>
    /// <param name="gameid"></param>
    /// <param name="fixRoom"></param>
    public void MEB_UpDateData(string gameid, UIBig2RoomPage.RoomInfo fixRoom)
    {
        mFixRoomInfo = fixRoom;
        mGameID = gameid;
        mRoomID = fixRoom.roomId.ToString();
        mRoomtype = (RoomType)fixRoom.roomType;

        int indexNo = int.Parse(mRoomID);
        string indexStr = string.Empty;
        if (indexNo < 10)
        {
            indexStr = "00" + indexNo.ToString();
        }
        else if (indexNo >= 10 && indexNo < 100)
        {
            indexStr = "0" + indexNo.ToString();
        }
        else
        {
            indexStr = indexNo.ToString();
        }
        mIndexText.text = indexStr;
        for (int i = 0; i < 4; i++)
        {
            mTableMemberCount[i].gameObject.SetActive(false);
            if (fixRoom.playerIcon[i] >= 0)
            {
                mTableMemberCount[i].gameObject.SetActive(true);
                mTableMemberCount[i].transform.Find("People").GetComponent<Image>().sprite = mTableMemberImg[fixRoom.playerIcon[i]];
                mTableMemberCount[i].transform.Find("People/Text").GetComponent<Text>().text = fixRoom.playerName[i];
                float widthData = mTableMemberCount[i].transform.Find("People/Text").GetComponent<Text>().preferredWidth;
                float heightData = mTableMemberCount[i].transform.Find("People/Text").GetComponent<Text>().preferredHeight;
                mTableMemberCount[i].transform.Find("People/Image").GetComponent<RectTransform>().sizeDelta = new Vector2(widthData + 10, mTableMemberCount[i].transform.Find("People/Image").GetComponent<RectTransform>().sizeDelta.y);
            }
        }


        if (fixRoom.playerCount == 4)
        {
            mTableMemberFull.GetComponent<Image>().sprite = mTableFullImg[0];
        }
        else
        {
            mTableMemberFull.GetComponent<Image>().sprite = mTableFullImg[1];
        }
        mBlindText.text = CoinFormat.Grouped(fixRoom.blind);
        mFastImg.gameObject.SetActive(fixRoom.fast);
    }
    private void MEB_OnEnable()
    {
        mRoomPageItemButton.onClick.AddListener(OnBtnClick);
    }
    /// <summary>
    /// Pairs with OnDisable; the button must be assigned in the inspector or this throws when the
    /// item becomes active.
    /// </summary>
    private void OnEnable()
    {
        mRoomPageItemButton.onClick.AddListener(OnBtnClick);
    }

    /// <summary>
    /// 刷新座位数据
    /// </summary>
    /// <param name="fixRoom"></param>
    public void ResFreshSet(UIBig2RoomPage.RoomInfo fixRoom)
    {

        for (int i = 0; i < 4; i++)
        {
            mTableMemberCount[i].gameObject.SetActive(false);
            if (fixRoom.playerIcon[i] >= 0)
            {
                mTableMemberCount[i].gameObject.SetActive(true);
                mTableMemberCount[i].transform.Find("People").GetComponent<Image>().sprite = mTableMemberImg[fixRoom.playerIcon[i]];
                mTableMemberCount[i].transform.Find("People/Text").GetComponent<Text>().text = fixRoom.playerName[i];
                float widthData = mTableMemberCount[i].transform.Find("People/Text").GetComponent<Text>().preferredWidth;
                mTableMemberCount[i].transform.Find("People/Image").GetComponent<RectTransform>().sizeDelta = new Vector2(widthData + 10, mTableMemberCount[i].transform.Find("People/Image").GetComponent<RectTransform>().sizeDelta.y);
            }
        }

        if (fixRoom.playerCount == 4)
        {
            mTableMemberFull.GetComponent<Image>().sprite = mTableFullImg[0];
        }
        else
        {
            mTableMemberFull.GetComponent<Image>().sprite = mTableFullImg[1];
        }
    }
    private void HideTableMemberNumImg() {

    }

    /// <summary>
    /// 刷新座位数据
    /// </summary>
    /// <param name="fixRoom"></param>
    public void MEB_ResFreshSet(UIBig2RoomPage.RoomInfo fixRoom)
    {

        for (int i = 0; i < 4; i++)
        {
            mTableMemberCount[i].gameObject.SetActive(false);
            if (fixRoom.playerIcon[i] >= 0)
            {
                mTableMemberCount[i].gameObject.SetActive(true);
                mTableMemberCount[i].transform.Find("People").GetComponent<Image>().sprite = mTableMemberImg[fixRoom.playerIcon[i]];
                mTableMemberCount[i].transform.Find("People/Text").GetComponent<Text>().text = fixRoom.playerName[i];
                float widthData = mTableMemberCount[i].transform.Find("People/Text").GetComponent<Text>().preferredWidth;
                mTableMemberCount[i].transform.Find("People/Image").GetComponent<RectTransform>().sizeDelta = new Vector2(widthData + 10, mTableMemberCount[i].transform.Find("People/Image").GetComponent<RectTransform>().sizeDelta.y);
            }
        }

        if (fixRoom.playerCount == 4)
        {
            mTableMemberFull.GetComponent<Image>().sprite = mTableFullImg[0];
        }
        else
        {
            mTableMemberFull.GetComponent<Image>().sprite = mTableFullImg[1];
        }

        
    }

    private void MEB_OnDisable()
    {
        mRoomPageItemButton.onClick.RemoveListener(OnBtnClick);
    }
}
