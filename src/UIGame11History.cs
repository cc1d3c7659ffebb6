/*
 * Displays the history of game 11 in a horizontal and a vertical copy of the same rows. ShowPanel
 * sends a history query and subscribes HistoryResult to event 11. HistoryResult stores the
 * returned JSON strings in reverse order, styles and reveals one row per entry, and parses each
 * entry into the row's ID, void marker and six seat slots. SetHorizontalOrVerticalItem fills one
 * seat with its three cards, a point total and the matching member's name and winnings. Update
 * swaps layouts by rotation, and closing hides every row and the root history object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIGame11History : MonoBehaviour {
    [SerializeField]
    private Button closrBtn;
    [SerializeField]
    private Transform[] mHistoryPageItemArray;
    [SerializeField]
    private Transform[] mHistoryPageItemArray_v;
    [SerializeField]
    private Sprite[] Poker;
    [SerializeField]
    private Sprite[] bgList;
    [SerializeField]
    private Sprite[] bgList_v;
    private GameObject RenRoom;
    [SerializeField]
    private GameObject Root_h;
    [SerializeField]
    private GameObject Root_v;
    /// <summary>
    /// Same rule as the tip prompt: z below 45 shows the horizontal root, any other angle shows the
    /// vertical one.
    /// </summary>
    void Update () {
        if (RenRoom.transform.rotation.eulerAngles.z < 45) {
            Root_h.SetActive (true);
            Root_v.SetActive (false);
        } else if (RenRoom.transform.rotation.eulerAngles.z >= 45) {
            Root_v.SetActive (true);
            Root_h.SetActive (false);
        }
    }

    void OnDestroy () {
        Singleton<GlobalEventNotify>.GetInstance ().Unsubscribe (11, HistoryResult);
        closrBtn = null;
    }

    /// <summary>
    /// Maps a card code to a rank from 1 to 13 out of four blocks spaced 16 apart: 20 gives 4, 50
    /// gives 2, and any code outside the blocks (0, 14 to 16, 62 and up) gives 0.
    /// </summary>
    int GetShowNum (int num) {
        int number = 0;
        if (num >= 1 && num <= 13) {
            number = num;
            return number;
        } else if (num >= 17 && num <= 29) {
            number = (num - 16);
            return number;
        } else if (num >= 33 && num <= 45) {
            number = (num - 32);
            return number;
        } else if (num >= 49 && num <= 61) {
            number = (num - 48);
            return number;
        } else
            return 0;
    }

    /// <summary>
    /// Holds the raw JSON strings, so entry i always feeds row i in both arrays.
    /// </summary>
    List<string> mHistoryList = new List<string> ();
    /// <summary>
    /// The caller keeps i below Count; the entry is parsed with JsonUtility each time a row is
    /// filled.
    /// </summary>
    void RefreshHistoryListInfo (int i) {

        if (mHistoryList != null && mHistoryList.Count > 0) {

            string sitem = mHistoryList[i];
            SAKONGProto.GameHistory history = JsonUtility.FromJson<SAKONGProto.GameHistory> (sitem);
            if (history != null) {
                SetHistoryItemInfo (history, i);
            }
        }
    }

    public void ShowPanel () {
        PageManager.bax(PageManager.sm, false);
        ClientProto.CS_CMD_QUERY_GAMEHISTORY query = new ClientProto.CS_CMD_QUERY_GAMEHISTORY ();
        query.cmd = 99;
        query.gameid = "11";
        string data = JsonUtility.ToJson (query);
        NetWorkManager.Send(data, false);
        // Removing HistoryResult before adding it back means repeated ShowPanel calls re-register
        // the handler instead of relying on an earlier registration.
        Singleton<GlobalEventNotify>.GetInstance ().Unsubscribe (11, HistoryResult);
        Singleton<GlobalEventNotify>.GetInstance ().Subscribe (11, HistoryResult);
    }
    // Use this for initialization
    void Start () {
        RenRoom = GameObject.Find ("ButtonHoom");
    }

    void SetHistoryItemInfo (SAKONGProto.GameHistory history, int itemIndex) {

        mHistoryPageItemArray[itemIndex].Find ("TextID").GetComponent<Text> ().text = history.uniqueId.ToString ();
        mHistoryPageItemArray_v[itemIndex].Find ("TextID").GetComponent<Text> ().text = history.uniqueId.ToString ();

        mHistoryPageItemArray[itemIndex].Find ("TextID/TextVoid").gameObject.SetActive (history.isVoid);
        mHistoryPageItemArray_v[itemIndex].Find ("TextID/TextVoid").gameObject.SetActive (history.isVoid);
        // Six seats per row, drawn identically into the "Img66" child of both layouts; j stays
        // 1-based here.
        for (int j = 1; j <= 6; j++) {

            Transform Img = mHistoryPageItemArray[itemIndex].Find ("Img66" + j);
            Transform Img_v = mHistoryPageItemArray_v[itemIndex].Find ("Img66" + j);
            SetHorizontalOrVerticalItem (Img, history, j);
            Img.gameObject.SetActive (true);
            SetHorizontalOrVerticalItem (Img_v, history, j);
            Img_v.gameObject.SetActive (true);
        }

    }

    /// <summary>
    /// Rows are hidden on close, so the next result starts from hidden rows and only re-shows as
    /// many as it has entries.
    /// </summary>
    void OnCloseBtnClicked () {
        Singleton<SoundManager>.GetInstance ().playSoundBasedOnVolume (Singleton<LocManager>.GetInstance ().GetGrabsaSFX (SFXGrabsa.BANDERSK_UICLOSE));
        for (int i = 0; i < mHistoryPageItemArray.Length; i++) {
            mHistoryPageItemArray[i].gameObject.SetActive (false);
        }
        for (int i = 0; i < mHistoryPageItemArray_v.Length; i++) {
            mHistoryPageItemArray_v[i].gameObject.SetActive (false);
        }

        UIGame11Root.GetInstance ().mHistoryObj.SetActive (false);
    }

    /// <summary>
    /// Rebuilds the list newest first by walking the histories backwards.
    /// </summary>
    void HistoryResult (int nmsgtype, object content) {

        GameHistoryEvent kl = (GameHistoryEvent) content;

        mHistoryList.Clear ();
        if (kl.gameHistory != null) {
            // A server list [a, b, c] becomes [c, b, a].
            for (int i = (kl.gameHistory.Count - 1); i >= 0; i--) {
                mHistoryList.Add (kl.gameHistory[i]);
            }
        }

        // An empty result changes nothing, so the rows keep whatever they showed before.
        if (mHistoryList.Count > 0) {
            // The loop is bounded by the horizontal array but indexes the vertical one with the
            // same i, so both arrays need equal length.
            for (int i = 0; i < mHistoryPageItemArray.Length; i++) {
                if (i < mHistoryList.Count) {
                    mHistoryPageItemArray[i].gameObject.SetActive (true);
                    mHistoryPageItemArray_v[i].gameObject.SetActive (true);
                    // Row 0 gets bgList[1], row 1 bgList[0], and so on, giving alternating
                    // stripes.
                    if (i % 2 == 0) {
                        mHistoryPageItemArray[i].GetComponent<Image> ().sprite = bgList[1];
                        mHistoryPageItemArray_v[i].GetComponent<Image> ().sprite = bgList_v[1];
                    } else {
                        mHistoryPageItemArray[i].GetComponent<Image> ().sprite = bgList[0];
                        mHistoryPageItemArray_v[i].GetComponent<Image> ().sprite = bgList_v[0];
                    }
                    RefreshHistoryListInfo (i);
                } else {
                    mHistoryPageItemArray[i].gameObject.SetActive (false);
                    mHistoryPageItemArray_v[i].gameObject.SetActive (false);
                }
            }
        }
    }
    private void OnEnable () {
        closrBtn.onClick.AddListener (OnCloseBtnClicked);
    }

    void SetHorizontalOrVerticalItem (Transform Img, SAKONGProto.GameHistory history, int j) {
        // Seat j uses dice entries num-3 to num-1; for example, j = 2 reads indices 3, 4 and 5, so
        // six seats consume 18 entries.
        int num = j * 3;

        if (history.dice.Length == 0 || history.dice == null) {
            Img.GetComponent<Image> ().enabled = false;
            Img.Find ("ImgPoker1").gameObject.SetActive (false);
            Img.Find ("ImgPoker2").gameObject.SetActive (false);
            Img.Find ("ImgPoker3").gameObject.SetActive (false);
            Img.Find ("TextNum").gameObject.SetActive (false);
            Img.Find ("ImgHouse").gameObject.SetActive (false);
            Img.Find ("Image3a").gameObject.SetActive (false);
        } else {
            Img.GetComponent<Image> ().enabled = false;
            Img.Find ("TextNum").gameObject.SetActive (false);
            Img.Find ("ImgPoker1").gameObject.SetActive (true);
            Img.Find ("ImgPoker2").gameObject.SetActive (true);
            Img.Find ("ImgPoker3").gameObject.SetActive (true);
            Img.Find ("Image3a").gameObject.SetActive (false);
            // Ranks 10 to 13 all count as 10; an unrecognised code counts as 0.
            var p1 = GetShowNum (history.dice[num - 1]) >= 10 ? 10 : GetShowNum (history.dice[num - 1]);
            var p2 = GetShowNum (history.dice[num - 2]) >= 10 ? 10 : GetShowNum (history.dice[num - 2]);
            var p3 = GetShowNum (history.dice[num - 3]) >= 10 ? 10 : GetShowNum (history.dice[num - 3]);
            // Three cards worth 10 turn on the slot's own image, three aces show Image3a, and any
            // other hand shows the numeric total.
            if (p1 >= 10 && p2 >= 10 && p3 >= 10) {
                Img.GetComponent<Image> ().enabled = true;
            } else if (p1 == 1 && p2 == 1 && p3 == 1) {
                Img.Find ("Image3a").gameObject.SetActive (true);
            } else {
                Img.Find ("TextNum").gameObject.SetActive (true);
            }
            // The total is taken mod 10, but nonzero multiples of 10 show as 10: 4+6+10 = 20 gives
            // 10, while 7+8+9 = 24 gives 4.
            int adnum = p1 + p2 + p3;
            if (adnum >= 10 && adnum % 10 == 0) {
                adnum = 10;
            } else {
                adnum = adnum % 10;
            }
            Img.Find ("TextNum").GetComponent<Text> ().text = adnum.ToString ();
            // Sprites follow dice order (num-3 first), while p1 to p3 were read in reverse; the
            // order does not affect the sum.
            Img.Find ("ImgPoker1").GetComponent<Image> ().sprite = UIGame11Root.GetInstance ().GetCardNumSprite (history.dice[num - 3]);
            Img.Find ("ImgPoker2").GetComponent<Image> ().sprite = UIGame11Root.GetInstance ().GetCardNumSprite (history.dice[num - 2]);
            Img.Find ("ImgPoker3").GetComponent<Image> ().sprite = UIGame11Root.GetInstance ().GetCardNumSprite (history.dice[num - 1]);
        }
        // These start hidden so a seat with no matching member shows only its cards.
        Img.Find ("TextMoney").gameObject.SetActive (false);
        Img.Find ("TextName").gameObject.SetActive (false);
        Img.Find ("ImgHouse").gameObject.SetActive (false);
        if (history.memList.Length > 0) {
            for (int k = 0; k < history.memList.Length; k++) {
                // iChairId is 0-based, so seat j matches chair j-1.
                if (history.memList[k].iChairId == j - 1) {
                    var name = Img.Find ("TextName").GetComponent<Text> ();
                    name.text = history.memList[k].name;
                    if (history.memList[k].name.Length > 10) {

                        Img.Find ("TextName").GetComponent<Text> ().fontSize = 12;
                    } else
                        Img.Find ("TextName").GetComponent<Text> ().fontSize = 14;
                    var money = Img.Find ("TextMoney").GetComponent<Text> ();
                    // For example, -1,500,000 exceeds 999,999 but not 9,999,999, so it gets size
                    // 16.
                    if (System.Math.Abs (history.memList[k].winJetton) > 9999999) {
                        money.fontSize = 14;
                    } else if (System.Math.Abs (history.memList[k].winJetton) > 999999) {
                        money.fontSize = 16;
                    } else {
                        money.fontSize = 18;
                    }
                    // Only positive amounts get a "+" and green; zero and losses are shown in red.
                    if (history.memList[k].winJetton > 0) {
                        Img.Find ("TextMoney").GetComponent<Text> ().text = "+" + CoinFormat.Grouped(history.memList[k].winJetton);
                        Img.Find ("TextMoney").GetComponent<Text> ().color = new Color (0, 1, 12f / 255f, 1);
                    } else {
                        Img.Find ("TextMoney").GetComponent<Text> ().color = Color.red;
                        Img.Find ("TextMoney").GetComponent<Text> ().text = CoinFormat.Grouped(history.memList[k].winJetton);
                    }
                    // The house marker goes to the member whose chair equals history.Button.
                    if (history.memList[k].iChairId == history.Button) {
                        Img.Find ("ImgHouse").gameObject.SetActive (true);
                    } else {
                        Img.Find ("ImgHouse").gameObject.SetActive (false);
                    }
                    Img.Find ("TextMoney").gameObject.SetActive (true);
                    Img.Find ("TextName").gameObject.SetActive (true);
                }

            }
        }
    }
}
