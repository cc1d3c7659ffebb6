/*
 * Displays one room row in a room list: number, occupant name, a grouped money value and a history
 * of hand labels, with a join button and a clickable history area. SetData fills every field from
 * a RoomInfo and keeps that info for later reads. The join button asks LobbyManager to enter the
 * room, and the history area opens a page and asks it for this room's history. Listeners are
 * attached in Start and detached in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;




public class UIRoomFivePageItem : MonoBehaviour
{

    [SerializeField]
    private Text mNoText;
    [SerializeField]
    private Text mNameText;
    [SerializeField]
    private Text mHistoryText;
    [SerializeField]
    private Text mMoneyText;
    [SerializeField]
    private Button mJoinButton;
    [SerializeField]
    private Sprite mBtnRedSprite;
    [SerializeField]
    private Sprite mBtnGraySprite;


    private int mGameId;
    private int mRoomId;

    private bool isSDay = true;

    private int mCurTextCount;
    /// <summary>
    /// Indexed by CardType minus 6, so CardType must be 6 to 12; 6 and 7 both map to FUL.
    /// </summary>
    private string[] cardType = new string[] { "FUL", "FUL", "4K", "STR", "5K", "ROYAL", "HROYAL" };



    private void Start() { this.AddListeners(); }

    private void OnDestroy() { this.RemoveListeners(); this.mNoText = null; this.mNameText = null; this.mJoinButton = null; this.HistoryIds = null; }



    private void OnEnable() { }



    /// <summary>
    /// Set at the end of SetData to the info last shown.
    /// </summary>
    public UIRoomFivePage.RoomInfo RoomInfo { get; set; }



    public int[] HistoryIds { get; private set; }

    /// <summary>
    /// The history listener goes on the Button found on the parent of mHistoryText, so that parent
    /// must carry a Button.
    /// </summary>
    private void AddListeners() { ((UnityEngine.Events.UnityEvent)this.mJoinButton.onClick).AddListener(new UnityEngine.Events.UnityAction(this.OnJoinClick)); ((UnityEngine.Events.UnityEvent)((UnityEngine.Component)((UnityEngine.Component)this.mHistoryText).transform.parent).GetComponent<UnityEngine.UI.Button>().onClick).AddListener(new UnityEngine.Events.UnityAction(this.OnHistoryClick)); }

    /// <summary>
    /// New delegates for the same methods on this instance compare equal, so these calls remove the
    /// ones added in AddListeners.
    /// </summary>
    private void RemoveListeners() { ((UnityEngine.Events.UnityEvent)this.mJoinButton.onClick).RemoveListener(new UnityEngine.Events.UnityAction(this.OnJoinClick)); ((UnityEngine.Events.UnityEvent)((UnityEngine.Component)((UnityEngine.Component)this.mHistoryText).transform.parent).GetComponent<UnityEngine.UI.Button>().onClick).RemoveListener(new UnityEngine.Events.UnityAction(this.OnHistoryClick)); }

    /// <summary>
    /// An empty userName gives the red PLAY button and a blank name; otherwise it gives the gray
    /// VIEW button and the name. History entries with t equal to 2 are skipped; entries with t
    /// equal to 1 go right of the slash and all others go left, and CardType 9 or more is wrapped
    /// in a red color tag. Example: entries {t 0, CardType 7} and {t 1, CardType 10} give "FUL  /
    /// &lt;color=#FF0000FF&gt;5K &lt;/color&gt;". info.history must be non-null.
    /// </summary>
    public void SetData(int gameId, UIRoomFivePage.RoomInfo info) { this.mCurTextCount = 0; this.mGameId = gameId; this.mRoomId = info.roomID; this.mNoText.text = info.roomID.ToString(); if (string.IsNullOrEmpty(info.userName)) { ((UnityEngine.Component)this.mJoinButton).GetComponentInChildren<UnityEngine.UI.Text>().text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_PLAY); ((UnityEngine.Component)this.mJoinButton).GetComponent<UnityEngine.UI.Image>().sprite = this.mBtnRedSprite; this.mNameText.text = string.Empty; } else { ((UnityEngine.Component)this.mJoinButton).GetComponentInChildren<UnityEngine.UI.Text>().text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_VIEW); ((UnityEngine.Component)this.mJoinButton).GetComponent<UnityEngine.UI.Image>().sprite = this.mBtnGraySprite; this.mNameText.text = info.userName; }this.mMoneyText.text = CoinFormat.Grouped(info.tRank); string text = string.Empty; string text2 = string.Empty; string text3 = string.Empty; if (info.history.Length != 0) { for (int num = 0; num < info.history.Length; num = num + 1) { if (info.history[num].t != 2) { text = this.cardType[info.history[num].CardType - 6] + " "; if (info.history[num].t == 1) { if (info.history[num].CardType >= 9) { text3 = text3 + "<color=#FF0000FF>" + text + "</color>"; } else { text3 = text3 + text; } } else if (info.history[num].CardType >= 9) { text2 = text2 + "<color=#FF0000FF>" + text + "</color>"; } else { text2 = text2 + text; } } } }this.mHistoryText.text = text2 + " / " + text3; this.RoomInfo = info; }

    private bool IsOverOneDay(int a, int b) { int num = a - (a + 28800) % 86400; if (a > b) { if (a - num > 86400) { return true; } } else if (a < b && b - num > 86400) { return true; } return false; }

    private static long ToUnixTime(System.DateTime time) { return System.Convert.ToInt64((time - new System.DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds); }

    private System.DateTime FromUnixTime(long seconds) { System.DateTime time = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)); time = time.AddSeconds((double)seconds); return time; }

    /// <summary>
    /// Both this method and IsBkgEnabled expect a child named Bkg with an Image component; the flag
    /// is that Image's enabled state.
    /// </summary>
    public void SetBkgEnabled(bool enabled) { ((UnityEngine.Behaviour)((UnityEngine.Component)base.transform.Find("Bkg")).GetComponent<UnityEngine.UI.Image>()).enabled = enabled; }

    public bool IsBkgEnabled() { return ((UnityEngine.Behaviour)((UnityEngine.Component)base.transform.Find("Bkg")).GetComponent<UnityEngine.UI.Image>()).enabled; }

    private void UpdateHistoryFontSize() { if (this.mCurTextCount <= 31) { this.mHistoryText.fontSize = 20; } else if (31 < this.mCurTextCount && this.mCurTextCount <= 63) { this.mHistoryText.fontSize = 18; } else if (63 < this.mCurTextCount && this.mCurTextCount <= 81) { this.mHistoryText.fontSize = 16; } else if (81 < this.mCurTextCount && this.mCurTextCount <= 88) { this.mHistoryText.fontSize = 15; } else if (88 < this.mCurTextCount && this.mCurTextCount <= 94) { this.mHistoryText.fontSize = 14; } else if (94 < this.mCurTextCount && this.mCurTextCount <= 111) { this.mHistoryText.fontSize = 12; } else if (111 < this.mCurTextCount && this.mCurTextCount <= 191) { this.mHistoryText.fontSize = 10; } }

    /// <summary>
    /// Plays the click sound, then sends the enter-room request with the game and room ids as
    /// strings and -1 as the last argument.
    /// </summary>
    private void OnJoinClick() { UnityEngine.MonoBehaviour.print(("enter room : " + base.name)); Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CLICK)); Singleton<LobbyManager>.GetInstance().SendEnterRoomMessage(this.mGameId.ToString(), this.mRoomId.ToString(), -1L); }

    /// <summary>
    /// After the click sound, the GameObject returned by PageManager.baw is checked for a
    /// UIGame30HistoryPage, which is asked for this room's history; if either is missing, nothing
    /// more happens.
    /// </summary>
    private void OnHistoryClick() { Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CLICK)); UnityEngine.GameObject gameObject = PageManager.baw(PageManager.vw, mr.xk); PageManager.bax(PageManager.sn, false); if (gameObject != null) { UIGame30HistoryPage component = gameObject.GetComponent<UIGame30HistoryPage>(); if (component != null) { component.GetHistoryRoomById(this.mRoomId); } } }
}
