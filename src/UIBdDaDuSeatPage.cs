/*
 * Runs a quick-seat page that keeps two copies of its controls, one under Root_h and one under
 * Root_v, and keeps them in step. OpenQuickSeatPage stores the game id and wires every button in
 * both sets. It then repaints the tab highlights from the static indices and asks LobbyManager for
 * quick-seat info when none is cached or the cache was for another game. A table or player tab tap
 * stores the tapped index and repaints that tab row in both layouts, and the player index also
 * sets people. Search disables both search buttons, sends an auto sit-down request with the chosen
 * table level and player count, and Update re-enables the buttons one real-time second later.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Seat表页面
/// </summary>
public class UIBdDaDuSeatPage : MonoBehaviour
{
    [SerializeField]
    Button mSearchBtn;

    /// <summary>
    /// Each button's GameObject name must parse as an integer, and that parsed number becomes
    /// sTableLimitIndex when it is tapped. Highlighting compares against the array position
    /// instead, so the names must be 0, 1, 2… in array order for the tapped tab to light up.
    /// </summary>
    [SerializeField]
    Button[] mTableLimitTapBar;

    [SerializeField]
    Button[] mPlayerLimitTapBar;

    [SerializeField]
    Button mCloseButton;

    /// <summary>
    /// These _v fields mirror the four fields above for the second layout. Every handler updates
    /// both sets, so whichever layout is visible shows the same selection.
    /// </summary>
    [SerializeField]
    Button mSearchBtn_v;

    [SerializeField]
    Button[] mTableLimitTapBar_v;

    [SerializeField]
    Button[] mPlayerLimitTapBar_v;

    [SerializeField]
    Button mCloseButton_v;


    /**
     * 横竖屏切换
     */
    [SerializeField]
    GameObject Root_h;
    [SerializeField]
    GameObject Root_v;

    private string mGameId;

    /// <summary>
    /// Text colour for the selected tab is black and for the others white; set_Button_Font applies
    /// them.
    /// </summary>
    private Color mTextChooseBlack = new Color(0f, 0f, 0f, 1f);

    private Color mTextUnChooseWhite = new Color(1f, 1f, 1f, 1f);

    /// <summary>
    /// These indices are static, so the last chosen tabs are shared by every instance and survive
    /// closing and reopening the page. OpenQuickSeatPage repaints from them on each open.
    /// </summary>
    public static int sTableLimitIndex = 0;

    public static int sPlayerLimitIndex = 0;

    /// <summary>
    /// Player count sent with auto sit-down. It is 5 from Start, then 5 or 8 from sPlayerLimitIndex
    /// 0 or 1; any other index leaves the previous value in place.
    /// </summary>
    private int people;

    /// <summary>
    /// Real time at which the search buttons are re-enabled; -1, or any value not above 0, means no
    /// re-enable is pending.
    /// </summary>
    private float mNextShowSearchButtonTime = -1.0f;

    /// <summary>
    /// Kind：初级场 中级场 高级场 多级场
    /// </summary>
    private void onTableLimitTapBarClick2(int idx)
    {
        Debug.LogError("onClick:" + idx);
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));
        // idx is stored with no range check, so an index that matches no tab leaves every table
        // tab dimmed after the repaint.
        sTableLimitIndex = idx;
        refrateTableLimit();
    }

    /// <summary>
    /// Call this before the page is used: click handlers rely on mGameId and on the listeners wired
    /// here.
    /// </summary>
    public void OpenQuickSeatPage(string gameID)
    {
        mGameId = gameID;
        // Runtime listeners are cleared before being added on every open, so opening the page
        // twice does not make one tap run its handler twice.
        for (int i = 0; i < this.mTableLimitTapBar.Length; i++)
        {
            Button tableButton = mTableLimitTapBar[i];
            tableButton.onClick.RemoveAllListeners();
            // tableButton is a fresh local on each pass, so each lambda reads its own button's
            // name. int.Parse throws FormatException when that name is not an integer.
            tableButton.onClick.AddListener(() => { this.onTableLimitTapBarClick(int.Parse(tableButton.gameObject.name)); });
        }

        for (var i = 0; i < mPlayerLimitTapBar.Length; i++)
        {
            Button playerButton = mPlayerLimitTapBar[i];
            playerButton.onClick.RemoveAllListeners();
            playerButton.onClick.AddListener(() => { this.onPlayerLimitTapBarClick(int.Parse(playerButton.gameObject.name)); });
        }

        for (int i = 0; i < this.mTableLimitTapBar_v.Length; i++)
        {
            Button tableButton = mTableLimitTapBar_v[i];
            tableButton.onClick.RemoveAllListeners();
            tableButton.onClick.AddListener(() => { this.onTableLimitTapBarClick(int.Parse(tableButton.gameObject.name)); });
        }

        for (var i = 0; i < mPlayerLimitTapBar_v.Length; i++)
        {
            Button playerButton = mPlayerLimitTapBar_v[i];
            playerButton.onClick.RemoveAllListeners();
            playerButton.onClick.AddListener(() => { this.onPlayerLimitTapBarClick(int.Parse(playerButton.gameObject.name)); });
        }

        mSearchBtn.onClick.RemoveAllListeners();
        mSearchBtn.onClick.AddListener(onSearchBtnClick);
        mCloseButton.onClick.RemoveAllListeners();
        mCloseButton.onClick.AddListener(OnCloseButtonClick);

        mSearchBtn_v.onClick.RemoveAllListeners();
        mSearchBtn_v.onClick.AddListener(onSearchBtnClick);
        mCloseButton_v.onClick.RemoveAllListeners();
        mCloseButton_v.onClick.AddListener(OnCloseButtonClick);

        // This brings the tabs in line with indices left over from an earlier opening;
        // refrateplayrLimitConfig also recomputes people from sPlayerLimitIndex.
        refrateTableLimit();
        refrateplayrLimitConfig();

        // CompareTo returns 0 for equal strings, so the request is skipped only when info is
        // cached for this same game. The requested id is then recorded so the next open for that
        // game reuses the cache.
        if (Singleton<LobbyManager>.GetInstance().QuickSeatInfo == null || Singleton<LobbyManager>.GetInstance().getQuickSeatReqGameId().CompareTo(gameID) != 0)
        {
            Singleton<LobbyManager>.GetInstance().RequestQuickSeatInfo(gameID);
            Singleton<LobbyManager>.GetInstance().setQuickSeatReqGameId(mGameId);
        }
    }

    /// <summary>
    /// Does the same as OpenQuickSeatPage but adds listeners without removing earlier ones. Each
    /// call adds one more handler per button, so after two calls a single tap runs its handler
    /// twice.
    /// </summary>
    public void OpenQuickSeatPage2(string gameID)
    {
        mGameId = gameID;
        for (int i = 0; i < this.mTableLimitTapBar.Length; i++)
        {
            Button tableButton = mTableLimitTapBar[i];
            tableButton.onClick.AddListener(() => { this.onTableLimitTapBarClick(int.Parse(tableButton.gameObject.name)); });
        }

        for (var i = 0; i < mPlayerLimitTapBar.Length; i++)
        {
            Button playerButton = mPlayerLimitTapBar[i];
            playerButton.onClick.AddListener(() => { this.onPlayerLimitTapBarClick(int.Parse(playerButton.gameObject.name)); });
        }

        for (int i = 0; i < this.mTableLimitTapBar_v.Length; i++)
        {
            Button tableButton = mTableLimitTapBar_v[i];
            tableButton.onClick.AddListener(() => { this.onTableLimitTapBarClick(int.Parse(tableButton.gameObject.name)); });
        }

        for (var i = 0; i < mPlayerLimitTapBar_v.Length; i++)
        {
            Button playerButton = mPlayerLimitTapBar_v[i];
            playerButton.onClick.AddListener(() => { this.onPlayerLimitTapBarClick(int.Parse(playerButton.gameObject.name)); });
        }

        mSearchBtn.onClick.AddListener(onSearchBtnClick);
        mCloseButton.onClick.AddListener(OnCloseButtonClick);

        mSearchBtn_v.onClick.AddListener(onSearchBtnClick);
        mCloseButton_v.onClick.AddListener(OnCloseButtonClick);

        refrateTableLimit();
        refrateplayrLimitConfig();

        if (Singleton<LobbyManager>.GetInstance().QuickSeatInfo == null || Singleton<LobbyManager>.GetInstance().getQuickSeatReqGameId().CompareTo(gameID) != 0)
        {
            Singleton<LobbyManager>.GetInstance().RequestQuickSeatInfo(gameID);
            Singleton<LobbyManager>.GetInstance().setQuickSeatReqGameId(mGameId);
        }
    }

    void InitPeople()
    {
        // Gives the same default as Start: five players until a player tab is chosen.
        people = 5;
    }

    /// <summary>
    /// Kind：初级场 中级场 高级场 多级场
    /// </summary>
    private void onTableLimitTapBarClick(int idx)
    {
        Debug.LogError("onClick:" + idx);
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));
        sTableLimitIndex = idx;
        refrateTableLimit();
    }

    void RefreshSearchButtonState()
    {
        // Runs the same deadline check as Update.
        if (mNextShowSearchButtonTime > 0 && Time.realtimeSinceStartup > mNextShowSearchButtonTime)
        {
            mNextShowSearchButtonTime = -1;
            mSearchBtn.enabled = true;
            mSearchBtn_v.enabled = true;
        }
    }

    /// <summary>
    /// Does the same as refrateplayrLimitConfig: maps the player index to people, then repaints
    /// both player tab rows.
    /// </summary>
    private void handlePalyerLimitSelectfFeedback()
    {
        switch (sPlayerLimitIndex)
        {
            case 0:
                {
                    people = 5;
                    break;
                }
            case 1:
                {
                    people = 8;
                    break;
                }
            default:
                {
                    break;
                }
        }

        for (var i = 0; i < mPlayerLimitTapBar.Length; i++)
        {
            set_Button_Font(mPlayerLimitTapBar[i], i == sPlayerLimitIndex);
        }

        for (var i = 0; i < mPlayerLimitTapBar_v.Length; i++)
        {
            set_Button_Font(mPlayerLimitTapBar_v[i], i == sPlayerLimitIndex);
        }

    }

    private void onPlayerLimitTapBarClick2(int idx)
    {
        // Does the same as onPlayerLimitTapBarClick.
        Debug.LogError("onClick:" + idx);
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));
        sPlayerLimitIndex = idx;
        refrateplayrLimitConfig();
    }

    /// <summary>
    /// 【关闭】对话框事件
    /// </summary>
    void OnCloseButtonClick()
    {
        // Plays the close sound before handing control to PageManager.
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLOSE));
        PageManager.bas(PageManager.to);
    }

    /// <summary>
    /// Highlights the tab whose array position equals sTableLimitIndex in both layouts. For
    /// example, index 2 lights the third button in each array and dims all the others.
    /// </summary>
    void refrateTableLimit()
    {
        for (var i = 0; i < mTableLimitTapBar.Length; i++)
        {
            set_Button_Font(mTableLimitTapBar[i], i == sTableLimitIndex);
        }

        for (var i = 0; i < mTableLimitTapBar_v.Length; i++)
        {
            set_Button_Font(mTableLimitTapBar_v[i], i == sTableLimitIndex);
        }

    }

    void onSearchBtnClick2()
    {
        // Does the same as onSearchBtnClick.
        mSearchBtn.enabled = false;
        mSearchBtn_v.enabled = false;
        mNextShowSearchButtonTime = Time.realtimeSinceStartup + 1.0f;
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));
        Singleton<LobbyManager>.GetInstance().RequestAutoSitDown(mGameId, (sTableLimitIndex + 2), people, -1);
    }

    private void onPlayerLimitTapBarClick(int idx)
    {
        Debug.LogError("onClick:" + idx);
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));
        sPlayerLimitIndex = idx;
        refrateplayrLimitConfig();
    }

    /// <summary>
    /// When enable is true it shows the child named "Image" and paints the "Text" child black;
    /// otherwise it hides the image and paints the text white. A missing child is skipped. A "Text"
    /// child that has no Text component makes GetComponent return null, and setting its colour then
    /// throws.
    /// </summary>
    void set_Button_Font(Button button, bool enable)
    {
        Transform choose = button.transform.Find("Image");
        if (choose != null)
        {
            if (enable)
            {
                choose.gameObject.SetActive(true);
            }
            else
            {
                choose.gameObject.SetActive(false);
            }
        }

        Transform text = button.transform.Find("Text");
        if (text != null)
        {
            if (enable)
            {
                text.GetComponent<Text>().color = mTextChooseBlack;
            }
            else
            {
                text.GetComponent<Text>().color = mTextUnChooseWhite;
            }
        }
    }

    void Start()
    {
        // Start runs before the component's first frame. If OpenQuickSeatPage was called earlier,
        // this overwrites the people value that refrateplayrLimitConfig derived there.
        people = 5;
    }

    private void onCloseButtonClick()
    {
        // Does the same as OnCloseButtonClick.
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLOSE));
        PageManager.bas(PageManager.to);
    }

    private void onSearchBtnClick()
    {
        // Both layouts' search buttons are disabled together. A disabled Button component receives
        // no clicks, so further taps send nothing until Update re-enables the buttons.
        mSearchBtn.enabled = false;
        mSearchBtn_v.enabled = false;
        // realtimeSinceStartup ignores timeScale. For example, a tap at 100.0 s sets the deadline
        // to 101.0 s even while the game is paused.
        mNextShowSearchButtonTime = Time.realtimeSinceStartup + 1.0f;
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));
        // The table level sent is sTableLimitIndex + 2, so the first tab (0) sends 2 and the
        // fourth (3) sends 5. people is 5 or 8, and -1 is passed as the last argument.
        Singleton<LobbyManager>.GetInstance().RequestAutoSitDown(mGameId, (sTableLimitIndex + 2), people, -1);
    }

    void refrateTableLimit2()
    {
        // Does the same as refrateTableLimit.
        for (var i = 0; i < mTableLimitTapBar.Length; i++)
        {
            set_Button_Font(mTableLimitTapBar[i], i == sTableLimitIndex);
        }

        for (var i = 0; i < mTableLimitTapBar_v.Length; i++)
        {
            set_Button_Font(mTableLimitTapBar_v[i], i == sTableLimitIndex);
        }
    }

    void refrateplayrLimitConfig()
    {
        // Index 0 gives 5 players and index 1 gives 8. Any other index keeps the current people
        // value, while the highlight loops below still run.
        switch (sPlayerLimitIndex)
        {
            case 0:
                {
                    people = 5;
                    break;
                }
            case 1:
                {
                    people = 8;
                    break;
                }
            default:
                {
                    break;
                }
        }

        for (var i = 0; i < mPlayerLimitTapBar.Length; i++)
        {
            set_Button_Font(mPlayerLimitTapBar[i], i == sPlayerLimitIndex);
        }

        for (var i = 0; i < mPlayerLimitTapBar_v.Length; i++)
        {
            set_Button_Font(mPlayerLimitTapBar_v[i], i == sPlayerLimitIndex);
        }

    }

    void set_Button_Font2(Button button, bool enable)
    {
        // Does the same as set_Button_Font.
        Transform choose = button.transform.Find("Image");
        if (choose != null)
        {
            if (enable)
            {
                choose.gameObject.SetActive(true);
            }
            else
            {
                choose.gameObject.SetActive(false);
            }
        }

        Transform text = button.transform.Find("Text");
        if (text != null)
        {
            if (enable)
            {
                text.GetComponent<Text>().color = mTextChooseBlack;
            }
            else
            {
                text.GetComponent<Text>().color = mTextUnChooseWhite;
            }
        }
    }

    void Update()
    {
        // This is checked every frame. The > 0 guard makes it idle once the deadline has been
        // cleared to -1, and it compares real time so paused game time still releases the buttons.
        if (mNextShowSearchButtonTime > 0 && Time.realtimeSinceStartup > mNextShowSearchButtonTime)
        {
            mNextShowSearchButtonTime = -1;
            mSearchBtn.enabled = true;
            mSearchBtn_v.enabled = true;
        }
    }

}
