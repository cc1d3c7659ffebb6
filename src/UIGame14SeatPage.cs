/*
 * Drives a quick-seat filter panel. Table-type and speed tab buttons choose indexes kept in static
 * fields of UIQuickSeatPage, and the search button asks LobbyManager to auto-seat the player with
 * those indexes. OpenQuickSeatPage must run first: it stores the game id, subscribes to event 19,
 * wires every button and then either requests seat info or applies the cached info when it already
 * belongs to the same game id. updateQuickSeatInfo checks the chosen indexes against the rooms in
 * LobbyManager.QuickSeatInfo, falls back to the lowest available option and shows only the speed
 * tabs that exist.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using ClientProto;

public class UIGame14SeatPage : MonoBehaviour {
    [SerializeField] Button         mSearchBtn;
    [SerializeField] Button[]       mTableLimitTapBar;
    [SerializeField] Button[]       mSpeedLimitTapBar;
    [SerializeField] Button         mCloseButton;
    

    public static int sPlayerLimitIndex = 0;
    public static int sSpeedLimitIndex = 0;
    public static int sTableLimitIndex = 0;

    //-----------------------------------------------
    Color   mTextChooseBlack = new Color(0, 0, 0, 1);
    Color   mTextUnChooseWhite = new Color(1, 1, 1, 1);

    /// <summary>
    /// Set by OpenQuickSeatPage and sent with both the seat-info request and the auto-sit request.
    /// </summary>
    string  mGameId = string.Empty;
    //---------------------------
    float           mNextShowSearchButtonTime = -1f;
    //-------------------------
    void OnClickSearchBtn()
    {
        // The button is locked for one real-time second so repeated clicks send no extra requests;
        // Update turns it back on.
        mSearchBtn.enabled = false;
        mNextShowSearchButtonTime = Time.realtimeSinceStartup + 1f;

        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        // The table and player indexes get +2 to give the roomType and maxPlayer values that
        // updateQuickSeatInfo matches against, while the speed index is sent unchanged (0 normal,
        // 1 fast).
        LobbyManager.GetInstance().RequestAutoSitDown(mGameId, UIQuickSeatPage.sTableLimitIndex + 2, UIQuickSeatPage.sPlayerLimitIndex + 2, UIQuickSeatPage.sSpeedLimitIndex);
    }
    //----------------------
    //-----------------------------------------------
    void onQuickSeatInfoUpdate(int a, object b)
    {
        // The event arguments are ignored; the handler reads the cached info from LobbyManager
        // again and updates only when it is present.
        ClientProto.SC_CMD_QUICKSEAT_INFO_body dataInfo = LobbyManager.GetInstance().QuickSeatInfo;

        if (dataInfo != null)
        {
            updateQuickSeatInfo();
        }
    }

    /// <summary>
    /// The parameter holds the table index parsed from the clicked button's name.
    /// </summary>
    void OnClickTableLimitTap(int SpeedIndex)
    {
        Debug.LogError("onClick:" + SpeedIndex);
        
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        UIQuickSeatPage.sTableLimitIndex = SpeedIndex;
        // A new table type can make the current player and speed choices invalid, so the highlight
        // is refreshed and updateQuickSeatInfo recomputes those choices.
        updateAllTableTopTapState();
        updateQuickSeatInfo();
    }

    void OnClickSpeedLimitTap(int SpeedIndex)
    {
        Debug.LogError("onClick:" + SpeedIndex);

        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        // Only the highlight is refreshed; the speed choice does not limit any other filter.
        UIQuickSeatPage.sSpeedLimitIndex = SpeedIndex;
        updateAllSpeedTopTapState();
    }
    //---------------------

    void updateAllTableTopTapState()
    {
        // Array position is compared with an index that came from a button name, so the names must
        // follow array order for the highlight to land on the clicked tab.
        for (int i = 0; i < mTableLimitTapBar.Length; i++)
        {
            updateTopTapState(mTableLimitTapBar[i], (i == UIQuickSeatPage.sTableLimitIndex));
        }
    }

    void updateAllSpeedTopTapState()
    {
        for (int i = 0; i < mSpeedLimitTapBar.Length; i++)
        {
            updateTopTapState(mSpeedLimitTapBar[i], (i == UIQuickSeatPage.sSpeedLimitIndex));
        }
    }

    void updateTopTapState(Button button, bool isChoosed)
    {
        // The child named "Image" is shown only on the selected tab; a button without this child,
        // or without "Text", just skips that part.
        Transform tObj = button.transform.Find("Image");
        if (tObj != null)
        {
            if (isChoosed)
            {
                tObj.gameObject.SetActive(true);
            }
            else
            {
                tObj.gameObject.SetActive(false);
            }
        }

        Transform tText = button.transform.Find("Text");
        if (tText != null)
        {
            if (isChoosed)
            {
                tText.GetComponent<Text>().color = mTextChooseBlack;
            }
            else
            {
                tText.GetComponent<Text>().color = mTextUnChooseWhite;
            }
        }
    }

    /// <summary>
    /// Finds the rooms that fit the current table type, corrects the player index and then the
    /// speed index when no room fits them, and shows only the speed tabs those rooms offer.
    /// </summary>
    void updateQuickSeatInfo()
    {
        ClientProto.SC_CMD_QUICKSEAT_INFO_body dataInfo = LobbyManager.GetInstance().QuickSeatInfo;

        if (dataInfo != null)
        {
            bool  hasPlayer = false;
            // 10000 marks that no room matched; the later check for values above 100 detects it.
            int maxPlayer = 10000;

            // All speed tabs are hidden first and shown again below only for speeds that a
            // matching room offers.
            for (int i = 0; i < mSpeedLimitTapBar.Length; i++)
            {
                mSpeedLimitTapBar[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < dataInfo.openThings.Length; i++)
            {
                // Only rooms of the chosen table type with 2 to 9 players count, and maxPlayer - 2
                // gives their player index. Example: maxPlayer values 4 and 6 with player index 3
                // give no match, so the lowest index, 2, is chosen.
                if ((UIQuickSeatPage.sTableLimitIndex + 2) == dataInfo.openThings[i].roomType
                    && dataInfo.openThings[i].maxPlayer < 10 && dataInfo.openThings[i].maxPlayer > 1)
                {
                    if ((dataInfo.openThings[i].maxPlayer - 2) == UIQuickSeatPage.sPlayerLimitIndex)
                    {
                        hasPlayer = true;
                    }

                    if (maxPlayer > (dataInfo.openThings[i].maxPlayer - 2))
                    {
                        maxPlayer = (dataInfo.openThings[i].maxPlayer - 2);
                    }
                }
            }
            Debug.LogError("player:" + UIQuickSeatPage.sPlayerLimitIndex + ":" + hasPlayer + ":" + maxPlayer);
            // When no room fits the current player index, it moves to the lowest available index,
            // or to 0 when no room qualified.
            if (!hasPlayer)
            {
                if (maxPlayer > 100)
                {
                    UIQuickSeatPage.sPlayerLimitIndex = 0;
                }
                else
                {
                    UIQuickSeatPage.sPlayerLimitIndex = maxPlayer;
                }
            }

            bool hasSpeed = false;
            int maxSpeed = 10000;

            for (int i = 0; i < dataInfo.openThings.Length; i++)
            {
                if ((UIQuickSeatPage.sTableLimitIndex + 2) == dataInfo.openThings[i].roomType
                    && (UIQuickSeatPage.sPlayerLimitIndex + 2) == dataInfo.openThings[i].maxPlayer)
                {
                    // isFast maps to tab 1 and a normal room to tab 0, so mSpeedLimitTapBar needs
                    // at least two entries.
                    int speedIndex = dataInfo.openThings[i].isFast ? 1 : 0;
                    if (UIQuickSeatPage.sSpeedLimitIndex == speedIndex)
                    {
                        hasSpeed = true;
                    }
                    if (maxSpeed > speedIndex)
                    {
                        maxSpeed = speedIndex;
                    }

                    if (!mSpeedLimitTapBar[speedIndex].gameObject.activeSelf)
                    {
                        mSpeedLimitTapBar[speedIndex].gameObject.SetActive(true);
                    }
                }
            }

            // Same fallback as for players: the lowest speed that is offered, or 0 when no room
            // matches.
            if (!hasSpeed)
            {
                if (maxSpeed > 100)
                {
                    UIQuickSeatPage.sSpeedLimitIndex = 0;
                }
                else
                {
                    UIQuickSeatPage.sSpeedLimitIndex = maxSpeed;
                }
            }

            // The speed index may have changed above, so its highlight is redrawn; the table index
            // is not changed here.
            updateAllSpeedTopTapState();
        }
    }

    //---------------

    void Start () {
	
	}

    
    
	void Update () {
        // A positive time means re-enabling is pending; real time is used, so Time.timeScale does
        // not delay it.
        if (mNextShowSearchButtonTime > 0 && Time.realtimeSinceStartup > mNextShowSearchButtonTime)
        {
            mNextShowSearchButtonTime = -1f;
            mSearchBtn.enabled = true;
        }
	}

    private void OnDestroy()
    {
        // GetInstanceWithoutCreate keeps teardown from creating a notifier just to unsubscribe.
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstance().Unsubscribe(19, onQuickSeatInfoUpdate);
        }
    }

    #region 外部接口
    public void OpenQuickSeatPage(string gameId)
    {
        mGameId = gameId;

        GlobalEventNotify.GetInstance().Subscribe(19, onQuickSeatInfoUpdate);

        for (int i = 0; i < mTableLimitTapBar.Length; i++)
        {
            Button tableButton = mTableLimitTapBar[i];
            // The closure captures the per-iteration local, so each listener reads its own button;
            // its GameObject name must parse as an int, or int.Parse throws on click.
            mTableLimitTapBar[i].onClick.AddListener(() => { OnClickTableLimitTap(int.Parse(tableButton.gameObject.name)); });
        }

        for (int i = 0; i < mSpeedLimitTapBar.Length; i++)
        {
            Button speedButton = mSpeedLimitTapBar[i];
            mSpeedLimitTapBar[i].onClick.AddListener(() => { OnClickSpeedLimitTap(int.Parse(speedButton.gameObject.name)); });
        }

        mSearchBtn.onClick.AddListener(OnClickSearchBtn);
        mCloseButton.onClick.AddListener(OnClickCloseBtn);

        Debug.LogError("OpenQuickSeatPage");
        updateAllTableTopTapState();
        updateAllSpeedTopTapState();
        // Seat info is requested only when none is cached or the cache holds another game id;
        // onQuickSeatInfoUpdate, subscribed above, applies the reply when event 19 fires.
        if (LobbyManager.GetInstance().QuickSeatInfo == null || LobbyManager.GetInstance().getQuickSeatReqGameId().CompareTo(gameId) != 0)
        {
            LobbyManager.GetInstance().setQuickSeatReqGameId(gameId);
            LobbyManager.GetInstance().RequestQuickSeatInfo(mGameId);
        }
        else
        {
            updateQuickSeatInfo();
        }
    }
    //------------------
    void OnClickCloseBtn()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xu);
        PageManager.bas(PageManager.ur);
    }
    #endregion
}
