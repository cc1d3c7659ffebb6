using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

//------------------------- 매칭룸 UI / 아이템 --------------------------- 

public class UIRoom25PageItem : MonoBehaviour
{
    /// <summary>
    /// Set by SetData or OnPlayerJoinedRoom and sent as strings by BtnEvent when either button is
    /// clicked.
    /// </summary>
    int mGameId;
    int mRoomId;

    [SerializeField]
    Text mNoText;
    [SerializeField]
    Text mNameText;
    [SerializeField]
    Button mJoinButton;
    [SerializeField]
    Button mViewButton;

    int mCurTextCount = 0;

    UIRoom25Page.RoomData roomItemData { get; set; }

    int[] cardCnt { get; set; }

    string[] cardType = { "FUL", "FUL", "4K", "STR", "5K", "ROYAL", "HROYAL" };

    #region :: Live Data ::
    /// <summary>
    /// The outline is the Image component on this item's own object, so its enabled flag is the
    /// only stored matching state; the Maching-spelled methods read and write the same flag.
    /// </summary>
    public void SetEnableMatchingResult(bool a) // 매칭 끝났을 때 Outline 효과 
    {
        transform.GetComponent<Image>().enabled = a;
    }
    public void SetEnableMachingResult(bool pmy)
    {
        transform.GetComponent<Image>().enabled = pmy;
    }
    public bool IsEnableMatchingResult() // 현재 매칭 실행중. 
    {
        return transform.GetComponent<Image>().enabled;
    }
    public bool IsEnableMachingResult()
    {
        return transform.GetComponent<Image>().enabled;
    }
    #endregion

    #region :: Protocol ::
    /// <summary>
    /// Plays the button sound first, then asks the lobby to enter the room using the ids stored by
    /// the last SetData or OnPlayerJoinedRoom call.
    /// </summary>
    void BtnEvent()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetLormelixGemsSound(ClipType.LormelixGems_GAME_BTN));
        LobbyManager.GetInstance().EnterRoomSetNetMessage(mGameId.ToString(), mRoomId.ToString(), -1);
    }
    #endregion

    #region :: Unity ::
    /// <summary>
    /// Clicks do nothing until Init or Init_ has run; each call adds BtnEvent once more to both
    /// buttons.
    /// </summary>
    internal void Init()
    {
        AddBtnEvent();
    }

    internal void Init_()
    {
        AddBtnEvent();
    }

    /// <summary>
    /// Listeners are removed before the button fields are cleared, because RemoveBtnEvent reads
    /// mJoinButton and mViewButton.
    /// </summary>
    void OnDestroy()
    {
        RemoveBtnEvent();
        mNoText = null;
        mNameText = null;
        mJoinButton = null;
        cardCnt = null;
    }
    #endregion

    #region :: UI ::

    private void AddBtnEvent()
    {
        mJoinButton.onClick.AddListener(BtnEvent);
        mViewButton.onClick.AddListener(BtnEvent);
    }

    private void RemoveBtnEvent()
    {
        mJoinButton.onClick.RemoveListener(BtnEvent);
        mViewButton.onClick.RemoveListener(BtnEvent);
    }
    #endregion

    #region :: Get, Set ::
    /// <summary>
    /// Both buttons lead to BtnEvent, so for a room with IsCanPlay false the view button becomes
    /// the way in, showing the room name, while the join button is disabled; for a playable room,
    /// join is enabled and the name text is blank.
    /// </summary>
    public void SetData(int gameId, UIRoom25Page.RoomData data)
    {
        mCurTextCount = 0;
        mGameId = gameId;
        mRoomId = data.RoomId;

        mNoText.text = data.RoomId.ToString();
        if (!data.IsCanPlay)
        {
            // Needs a direct child named "Image" under the join button; Find returns null
            // otherwise and SetActive throws.
            mJoinButton.transform.Find("Image").gameObject.SetActive(true);
            // Disabling the Button component stops its clicks from reaching onClick.
            mJoinButton.GetComponent<Button>().enabled = false;
            mViewButton.gameObject.SetActive(true);
            mNameText.text = data.RoomName;
        }
        else
        {
            mJoinButton.transform.Find("Image").gameObject.SetActive(false);
            mJoinButton.GetComponent<Button>().enabled = true;
            mViewButton.gameObject.SetActive(false);
            mNameText.text = string.Empty;
        }
        RoomItemData = data;
    }

    /// <summary>
    /// Runs the same steps as SetData, taking the game id as gameIndex.
    /// </summary>
    public void OnPlayerJoinedRoom(int gameIndex, UIRoom25Page.RoomData data)
    {
        mCurTextCount = 0;
        mGameId = gameIndex;
        mRoomId = data.RoomId;

        mNoText.text = data.RoomId.ToString();
        if (!data.IsCanPlay)
        {
            mJoinButton.transform.Find("Image").gameObject.SetActive(true);
            mJoinButton.GetComponent<Button>().enabled = false;
            mViewButton.gameObject.SetActive(true);
            mNameText.text = data.RoomName;
        }
        else
        {
            mJoinButton.transform.Find("Image").gameObject.SetActive(false);
            mJoinButton.GetComponent<Button>().enabled = true;
            mViewButton.gameObject.SetActive(false);
            mNameText.text = string.Empty;
        }

        RoomItemData = data;
    }
    public UIRoom25Page.RoomData RoomItemData
    {
        get { return roomItemData; }
        set { roomItemData = value; }
    }

    /// <summary>
    /// Outside code can only read this; in the code here it is only cleared in OnDestroy.
    /// </summary>
    public int[] CardCnt
    {
        get { return cardCnt; }
        private set { cardCnt = value; }
    }
    #endregion
}
