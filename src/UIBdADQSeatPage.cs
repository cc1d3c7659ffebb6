/*
 * Drives a quick-seat picker that exists in a horizontal and a vertical copy, both wired to the
 * same handlers and sharing one selection. OpenQuickSeatPage must be called first: it stores the
 * game id, hooks every button, paints the current choices and asks LobbyManager for quick-seat
 * info when needed. Tab clicks write the static indexes and repaint both copies. The search button
 * sends the chosen table option and player count to LobbyManager, then stays disabled for a
 * second. Update re-enables it and shows whichever root matches the TableButton object's vertical
 * scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBdADQSeatPage : MonoBehaviour
{


    [SerializeField]
    // 坐下
    private Button mSearchBtn = null;
    [SerializeField]
    //桌局
    private Button[] mTableLimitTapBar = null;
    [SerializeField]
    //玩家人数
    private Button[] mPlayerLimitTapBar = null;
    [SerializeField]
    // 取消
    private Button mCloseButton = null;

    [SerializeField]
    // 坐下
    private Button mSearchBtn_v = null;
    [SerializeField]
    //桌局
    private Button[] mTableLimitTapBar_v = null;
    [SerializeField]
    //玩家人数
    private Button[] mPlayerLimitTapBar_v = null;
    [SerializeField]
    // 取消
    private Button mCloseButton_v = null;

    private GameObject RenRoom = null;

    [SerializeField]
    private GameObject Root_h = null;

    [SerializeField]
    private GameObject Root_v = null;


    private Color mTextChooseBlack = new Color(0, 0, 0, 1);
    private Color mTextUnChooseWhite = new Color(1, 1, 1, 1);

    private string mGameId;
    private int mTableLimitType;

    /// <summary>
    /// Static, so the chosen tab survives closing and reopening the page and is shared by both
    /// layouts.
    /// </summary>
    public static int sTableLimitIndex = 0;   //坐位


    public static int sPlayerLimitIndex = 0;// 玩家人数
    private int people;
    /// <summary>
    /// Time at which the search buttons are re-enabled; any value not above zero means no re-enable
    /// is pending.
    /// </summary>
    private float mNextShowSearchButtonTime = -1.0f;

    /// <summary>
    /// Highlights the tab whose position in each array equals sTableLimitIndex and clears the rest,
    /// in both layouts.
    /// </summary>
    void initTableLimit()
    {
        for (int i = 0; i < mTableLimitTapBar.Length; i++)
            SwitchTapTableLimitSelect(mTableLimitTapBar[i], i == sTableLimitIndex);
        for (int i = 0; i < mTableLimitTapBar_v.Length; i++)
            SwitchTapTableLimitSelect(mTableLimitTapBar_v[i], i == sTableLimitIndex);
    }

    private void OnClickTableLimitIndex(int index)
    {
        Debug.LogError("onClick:" + index);
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(
              Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK)
              );
        sTableLimitIndex = index;
        initTableLimit();
    }

    void initPlayerLimit()
    {
        // Maps the player tab to a seat count: index 0 gives 5 and index 1 gives 9. Any other
        // index leaves people at its previous value, which Start sets to 5.
        switch (sPlayerLimitIndex)
        {
            case 0:
                people = 5;
                break;
            case 1:
                people = 9;
                break;
        }
        for (int i = 0; i < mPlayerLimitTapBar.Length; i++)
            SwitchTapTableLimitSelect(mPlayerLimitTapBar[i], i == sPlayerLimitIndex);
        for (int i = 0; i < mPlayerLimitTapBar_v.Length; i++)
            SwitchTapTableLimitSelect(mPlayerLimitTapBar_v[i], i == sPlayerLimitIndex);
    }


    private void OnClickPlayerLimitIndex(int index)
    {
        Debug.LogError("onClick:" + index);
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(
              Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK)
              );
        sPlayerLimitIndex = index;
        initPlayerLimit();
    }




    /// <summary>
    /// Marks one tab. Its child named Image is shown only when flag is true, and its child named
    /// Text turns black when selected and white otherwise; a missing child is skipped.
    /// </summary>
    private void SwitchTapTableLimitSelect(Button bar, bool flag)
    {
        Transform showTransform = bar.transform.Find("Image");
        if (showTransform != null)
        {
            if (flag)
                showTransform.gameObject.SetActive(true);
            else
                showTransform.gameObject.SetActive(false);
        }

        Transform objTransform = bar.transform.Find("Text");
        if (objTransform != null)
        {
            if (flag)
                objTransform.GetComponent<Text>().color = this.mTextChooseBlack;
            else
                objTransform.GetComponent<Text>().color = this.mTextUnChooseWhite;
        }
    }

    private void OnSearchTable()
    {

        // Disabling the Button components blocks repeat clicks in both layouts until Update sees
        // the one-second deadline pass; realtimeSinceStartup keeps counting even when time scale
        // is zero.
        mSearchBtn.enabled = false;
        mSearchBtn_v.enabled = false;
        this.mNextShowSearchButtonTime = Time.realtimeSinceStartup + 1.0f;

        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(
                Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK)
                );

        // The table index is offset by two before sending, so tab 0 requests 2 and tab 1 requests
        // 3; people comes from initPlayerLimit.
        Singleton<LobbyManager>.GetInstance().RequestAutoSitDown(mGameId, sTableLimitIndex + 2, people, -1);
    }
    private void OnCloseBtnHandle()
    {
       Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(
                    Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLOSE)
                    );
        PageManager.bas(PageManager.ud);
    }

    public void OpenQuickSeatPage(string gameId)
    {
        mGameId = gameId;

        for (int i = 0; i < mTableLimitTapBar.Length; ++i)
        {
            // Copying i into index gives each closure its own value. The tab then reports the
            // integer parsed from its GameObject name, not its array position, so tab names must
            // be numeric and match their order for the highlight to line up.
            var index = i;
            mTableLimitTapBar[i].onClick.AddListener(() => { OnClickTableLimitIndex(
                int.Parse(mTableLimitTapBar[index].gameObject.name)); });
        }
        for (int i = 0; i < mPlayerLimitTapBar.Length; ++i)
        {
            var index = i;
            mPlayerLimitTapBar[i].onClick.AddListener(() => { OnClickPlayerLimitIndex(
                int.Parse(mPlayerLimitTapBar[index].gameObject.name)); });
        }
        for (int i = 0; i < mTableLimitTapBar_v.Length; ++i)
        {
            var index = i;
            mTableLimitTapBar_v[i].onClick.AddListener(() => { OnClickTableLimitIndex(
                int.Parse(mTableLimitTapBar_v[index].gameObject.name)); });
        }
        for (int i = 0; i < mPlayerLimitTapBar_v.Length; ++i)
        {
            var index = i;
            mPlayerLimitTapBar_v[i].onClick.AddListener(() => { OnClickPlayerLimitIndex(
                int.Parse(mPlayerLimitTapBar_v[index].gameObject.name)); });
        }
        mSearchBtn.onClick.AddListener(OnSearchTable);
        mCloseButton.onClick.AddListener(OnCloseBtnHandle);


        mSearchBtn_v.onClick.AddListener(OnSearchTable);
        mCloseButton_v.onClick.AddListener(OnCloseBtnHandle);



        initTableLimit();
        initPlayerLimit();
        // Info is requested only when none is cached or it was fetched for another game; the
        // requested id is then recorded for the next comparison.
        if (Singleton<LobbyManager>.GetInstance().QuickSeatInfo == null ||
           Singleton<LobbyManager>.GetInstance().getQuickSeatReqGameId().CompareTo(gameId) != 0)
        {
            Singleton<LobbyManager>.GetInstance().RequestQuickSeatInfo(gameId);
            Singleton<LobbyManager>.GetInstance().setQuickSeatReqGameId(mGameId);
        }
    }


    void Start()
    {
        // Found by name in the scene; Update reads its scale every frame to pick the layout.
        RenRoom = GameObject.Find("TableButton");
        people = 5;
    }
    /// <summary>
    /// 检测UI屏幕尺寸
    /// </summary>
    void Update()
    {
        if (mNextShowSearchButtonTime > 0.0f)
        {
            if (Time.realtimeSinceStartup > mNextShowSearchButtonTime)
            {
                mNextShowSearchButtonTime = -1.0f;
              
                // Both layouts' buttons were disabled, so both come back, whichever layout is shown.
                mSearchBtn.enabled = true;
                mSearchBtn_v.enabled = true;
            }
        }
        // Exact scale 1 shows the horizontal root and exact 0 the vertical one; any other scale
        // leaves both roots as they were.
        if (RenRoom.transform.localScale.y == 1.0f)
        {
            Root_h.SetActive(true);
            Root_v.SetActive(false);
        }
        else if (RenRoom.transform.localScale.y == 0)
        {
            Root_v.SetActive(true);
            Root_h.SetActive(false);
        }
        
    }
}
