/*
 * Runs a seat-search panel that exists twice, as a horizontal and a vertical layout, with a
 * table-limit tab bar and a player-limit tab bar in each. OpenQuickSeatPage or
 * OpenQuickSeatSubPage wires every button, restyles both bars from the static selection indexes,
 * and asks LobbyManager for quick-seat info when none is cached for this game. A tab click stores
 * its index and restyles the matching bar in both layouts, so they stay in step. Update shows one
 * root based on the scale of the "TableButton" object. Update also re-enables search after a
 * one-second cooldown started by OnSearchButton.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBdSKSeatPage : MonoBehaviour {
	/// <summary>
	/// Text colour for the selected tab: opaque black. Unselected tabs use opaque white.
	/// </summary>
	private Color mTextChooseBlack = new Color(0f,0f,0f,1f);
	private Color mTextUnChooseWhite = new Color(1f,1f,1f,1f);
	[SerializeField]
	private Button mSearchBtn;
	[SerializeField]
	private Button[] mTableLimitTapBar;
	[SerializeField]
	private Button[] mPlayerLimitTapBar;
	[SerializeField]
	private Button mCloseButton;

	[SerializeField]
	private Button mSearchBtn_v;
	[SerializeField]
	private Button[] mTableLimitTapBar_v;
	[SerializeField]
	private Button[] mPlayerLimitTapBar_v;
	[SerializeField]
	private Button mCloseButton_v;

    GameObject RenRoom;
	[SerializeField]
	private GameObject Root_h;
	[SerializeField]
	private GameObject Root_v;
	//自定义请求时间，防止按钮连点把服务器直接请求炸了
	private float mNextShowSearchButtonTime = -1f;

	private string mGameId;

	/// <summary>
	/// Static, so it is shared by every instance and keeps the last choice when the page is opened
	/// again.
	/// </summary>
	public static int sPlayerLimitIndex;

	/// <summary>
	/// Plays the close sound before calling PageManager.
	/// </summary>
	private void OnBackButton()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetGrabsaSFX(SFXGrabsa.BANDERSK_UICLOSE));
		PageManager.bas(PageManager.uk);
	}

    /// <summary>
    /// iIndex comes from the clicked button's GameObject name, not its array slot. A button is
    /// highlighted only when its array position equals that parsed number.
    /// </summary>
    void OnTableLimitTapBarClick(int iIndex)
    {
        Debug.LogError("onClick:" + iIndex);
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetGrabsaSFX(SFXGrabsa.BANDERSK_UICLICK));
        sTableLimitIndex = iIndex;
        UpdateAllTableChooseTapBarStyle();
    }


    void OnPlayerLimitTapBarClick(int iIndex)
    {
        Debug.LogError("onClick:" + iIndex);
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetGrabsaSFX(SFXGrabsa.BANDERSK_UICLICK));
        sPlayerLimitIndex = iIndex;
        UpdateAllPlayerChooseTapBarStyle();
    }

    void UpdateAllTableChooseTapBarStyle()
    {
        for (int i = 0; i < mTableLimitTapBar.Length; i++)
        {
            SetTableChooseTapBarStyle(mTableLimitTapBar[i], i == sTableLimitIndex);       
        }
        for (int i = 0; i < mTableLimitTapBar_v.Length; i++)
        {
            SetTableChooseTapBarStyle(mTableLimitTapBar_v[i], i == sTableLimitIndex);
        }

    }

	/// <summary>
	/// Static like sPlayerLimitIndex. OnSearchButton sends it offset by 2.
	/// </summary>
	public static int sTableLimitIndex = 0;

    /// <summary>
    /// Shows the child "Image" only on the chosen tab and colours the child "Text" black when
    /// chosen, white otherwise. A missing child is skipped. A "Text" child must carry a Text
    /// component.
    /// </summary>
    private void SetTableChooseTapBarStyle(Button btn, bool bChoosed)
    {
        Transform trans_image = btn.transform.Find("Image");
        if (trans_image != null)
        {
            if (bChoosed)
                trans_image.gameObject.SetActive(true);
            else
                trans_image.gameObject.SetActive(false);
        }

		Transform trans_text = btn.transform.Find("Text");
		if(trans_text != null)
		{
			if(bChoosed)
				trans_text.GetComponent<Text>().color = mTextChooseBlack;
			else
				trans_text.GetComponent<Text>().color = mTextUnChooseWhite;
		}
    }

    private void SetPlayerChooseTapBarStyle(Button btn, bool bChoosed)
    {
        Transform trans_image = btn.transform.Find("Image");
        if (trans_image != null)
        {
            if (bChoosed)
                trans_image.gameObject.SetActive(true);
            else
                trans_image.gameObject.SetActive(false);
        }

		Transform trans_text = btn.transform.Find("Text");
		if(trans_text != null)
		{
			if(bChoosed)
				trans_text.GetComponent<Text>().color = mTextChooseBlack;
			else
				trans_text.GetComponent<Text>().color = mTextUnChooseWhite;
		}
    }

    // Use this for initialization
    void Start () {
        // Looked up once by name. Update reads its vertical scale every frame to pick a layout.
        RenRoom = GameObject.Find("TableButton");
        people = 6;
	}

    private void UpdateAllPlayerChooseTapBarStyle()
    {
        // Indexes 0 and 1 both set people to 6. Any other index leaves people as it was.
        switch (sPlayerLimitIndex)
        {
            case 0:
                people = 6;
                break;
            case 1:
                people = 6;
                break;
            default:
                break;
        }
        for (int i = 0; i < mPlayerLimitTapBar.Length; i++)
        {
            SetPlayerChooseTapBarStyle(mPlayerLimitTapBar[i], i == sPlayerLimitIndex);
        }
        for (int i = 0; i < mPlayerLimitTapBar_v.Length; i++)
        {
            SetPlayerChooseTapBarStyle(mPlayerLimitTapBar_v[i], i == sPlayerLimitIndex);
        }
    }

    int people;

	/// <summary>
	/// Listeners are cleared before they are added on every call, so opening twice on the same
	/// instance does not double a click handler.
	/// </summary>
	public void OpenQuickSeatSubPage(string gameId)
	{
		mGameId = gameId;
		// Each tab's name is parsed with int.Parse when it is clicked, so every tab must be named
		// with a plain integer. The per-iteration copy tapBar gives each lambda its own button
		// instead of the shared loop variable.
		for (int i = 0; i < mTableLimitTapBar.Length; i++)
		{
			Button tapBar = mTableLimitTapBar[i];
			mTableLimitTapBar[i].onClick.RemoveAllListeners();
			mTableLimitTapBar[i].onClick.AddListener(()=> {OnTableLimitTapBarClick(int.Parse(tapBar.gameObject.name)); }); 
		}

		for (int i = 0; i < mPlayerLimitTapBar.Length; i++)
		{
			Button tapBar = mPlayerLimitTapBar[i];
			mPlayerLimitTapBar[i].onClick.RemoveAllListeners();
			mPlayerLimitTapBar[i].onClick.AddListener(()=> {OnPlayerLimitTapBarClick(int.Parse(tapBar.gameObject.name)); }); 
		}

		for (int i = 0; i < mTableLimitTapBar_v.Length; i++)
		{
			Button tapBar = mTableLimitTapBar_v[i];
			mTableLimitTapBar_v[i].onClick.RemoveAllListeners();
			mTableLimitTapBar_v[i].onClick.AddListener(()=> {OnTableLimitTapBarClick(int.Parse(tapBar.gameObject.name)); });
		}

		for (int i = 0; i < mPlayerLimitTapBar_v.Length; i++)
		{
			Button tapBar = mPlayerLimitTapBar_v[i];
			mPlayerLimitTapBar_v[i].onClick.RemoveAllListeners();
			mPlayerLimitTapBar_v[i].onClick.AddListener(()=> {OnPlayerLimitTapBarClick(int.Parse(tapBar.gameObject.name)); });
		}

		mSearchBtn.onClick.RemoveAllListeners();
		mSearchBtn.onClick.AddListener(OnSearchButton);
		mCloseButton.onClick.RemoveAllListeners();
		mCloseButton.onClick.AddListener(OnBackButton);

		mSearchBtn_v.onClick.RemoveAllListeners();
		mSearchBtn_v.onClick.AddListener(OnSearchButton);
		mCloseButton_v.onClick.RemoveAllListeners();
		mCloseButton_v.onClick.AddListener(OnBackButton);
		// Restyling here makes both layouts show the stored static selections as soon as the page
		// opens.
		UpdateAllTableChooseTapBarStyle();
		UpdateAllPlayerChooseTapBarStyle();
		// A new request is sent only when no quick-seat info is cached, or when it was fetched for
		// a different game id. The id is recorded after the request.
		if (Singleton<LobbyManager>.GetInstance().QuickSeatInfo == null || Singleton<LobbyManager>.GetInstance().getQuickSeatReqGameId().CompareTo(gameId) != 0)
		{
			Singleton<LobbyManager>.GetInstance().RequestQuickSeatInfo(gameId);
			Singleton<LobbyManager>.GetInstance().setQuickSeatReqGameId(mGameId);
		}
	}


	/// <summary>
	/// Performs the same wiring, restyling and conditional request as OpenQuickSeatSubPage.
	/// </summary>
	public void OpenQuickSeatPage(string gameId)
	{
		mGameId = gameId;
		for (int i = 0; i < mTableLimitTapBar.Length; i++)
		{
			Button tapBar = mTableLimitTapBar[i];
			mTableLimitTapBar[i].onClick.RemoveAllListeners();
			mTableLimitTapBar[i].onClick.AddListener(()=> {OnTableLimitTapBarClick(int.Parse(tapBar.gameObject.name)); }); 
		}

		for (int i = 0; i < mPlayerLimitTapBar.Length; i++)
		{
			Button tapBar = mPlayerLimitTapBar[i];
			mPlayerLimitTapBar[i].onClick.RemoveAllListeners();
			mPlayerLimitTapBar[i].onClick.AddListener(()=> {OnPlayerLimitTapBarClick(int.Parse(tapBar.gameObject.name)); }); 
		}

		for (int i = 0; i < mTableLimitTapBar_v.Length; i++)
		{
			Button tapBar = mTableLimitTapBar_v[i];
			mTableLimitTapBar_v[i].onClick.RemoveAllListeners();
			mTableLimitTapBar_v[i].onClick.AddListener(()=> {OnTableLimitTapBarClick(int.Parse(tapBar.gameObject.name)); });
		}

		for (int i = 0; i < mPlayerLimitTapBar_v.Length; i++)
		{
			Button tapBar = mPlayerLimitTapBar_v[i];
			mPlayerLimitTapBar_v[i].onClick.RemoveAllListeners();
			mPlayerLimitTapBar_v[i].onClick.AddListener(()=> {OnPlayerLimitTapBarClick(int.Parse(tapBar.gameObject.name)); });
		}

		mSearchBtn.onClick.RemoveAllListeners();
		mSearchBtn.onClick.AddListener(OnSearchButton);
		mCloseButton.onClick.RemoveAllListeners();
		mCloseButton.onClick.AddListener(OnBackButton);

		mSearchBtn_v.onClick.RemoveAllListeners();
		mSearchBtn_v.onClick.AddListener(OnSearchButton);
		mCloseButton_v.onClick.RemoveAllListeners();
		mCloseButton_v.onClick.AddListener(OnBackButton);
		UpdateAllTableChooseTapBarStyle();
		UpdateAllPlayerChooseTapBarStyle();
		if (Singleton<LobbyManager>.GetInstance().QuickSeatInfo == null || Singleton<LobbyManager>.GetInstance().getQuickSeatReqGameId().CompareTo(gameId) != 0)
		{
			Singleton<LobbyManager>.GetInstance().RequestQuickSeatInfo(gameId);
			Singleton<LobbyManager>.GetInstance().setQuickSeatReqGameId(mGameId);
		}
	}

	// Update is called once per frame
	void Update () {
		// Re-enables both layouts' search buttons after the one-second cooldown; -1 means no
		// cooldown pending.
		if (mNextShowSearchButtonTime > 0f && Time.realtimeSinceStartup>mNextShowSearchButtonTime)
		{
			// Resetting to -1 makes this block run once per cooldown.
			mNextShowSearchButtonTime = -1;
			mSearchBtn.enabled = true;
			mSearchBtn_v.enabled = true;
		}

		// The float test is exact. A scale of 1 shows the horizontal root and 0 the vertical one.
		// Any value in between, such as mid-animation, leaves the current roots as they are.
		if(RenRoom.transform.localScale.y==1f)
		{
			Root_h.SetActive (true);
			Root_v.SetActive (false);
		}
		else if(RenRoom.transform.localScale.y==0f)
		{
			Root_v.SetActive (true);
			Root_h.SetActive (false);
		}
	}

	/// <summary>
	/// Disables both search buttons and sets the cooldown with realtimeSinceStartup, which ignores
	/// Time.timeScale. For example, a click at 12.0 s keeps the buttons off until Update sees a
	/// time past 13.0 s.
	/// </summary>
	void OnSearchButton()
	{
		mSearchBtn.enabled = false;
		mSearchBtn_v.enabled = false;
		mNextShowSearchButtonTime = Time.realtimeSinceStartup + 1; 
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetGrabsaSFX(SFXGrabsa.BANDERSK_UICLICK));
		// The table index is offset by 2, so tab 0 sends 2 and tab 1 sends 3. people comes from
		// the player-limit switch.
		Singleton<LobbyManager>.GetInstance().RequestAutoSitDown(mGameId, sTableLimitIndex + 2, people, -1);
	}
}
