/*
 * Shows a two-button buy-in prompt that exists in a horizontal and a vertical layout, with both
 * layouts wired to the same two handlers. SetInfo stores the coin, room and chair values that the
 * buy-in handler later forwards to UIBandarSaKongBuyPage.InitBuyGame. Either handler plays a click
 * sound and then calls PageManager.bas(PageManager.up). Update picks the layout each frame from
 * the rotation of the object found in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIBandarSaKongTip : MonoBehaviour {

    [SerializeField] private Button no;
    [SerializeField] private Button Buy_In;
    [SerializeField] private Button no_v;
    [SerializeField] private Button Buy_In_v;

    [SerializeField] private GameObject RenRoom;
    [SerializeField] private GameObject Root_h;
    [SerializeField] private GameObject Root_v;

    private long myCoin;
    private long minCoin;
    private long bander;
    private int mRoomID;
    private int mChairID;

    /// <summary>
    /// Must run before a buy-in click; until then every stored value is zero.
    /// </summary>
    public void SetInfo (long myCoin, long minCoin, long bander, int mRoomID, int mChairID) {
        this.myCoin = myCoin;
        this.minCoin = minCoin;
        this.bander = bander;
        this.mRoomID = mRoomID;
        this.mChairID = mChairID;
    }

    #region //BUYIN
    void OnClickBuyIn () {
        Singleton<SoundManager>.GetInstance ().playSoundBasedOnVolume (Singleton<LocManager>.GetInstance ().GetGrabsaSFX (SFXGrabsa.BANDERSK_UICLICK));

        GameObject _Buy = PageManager.baw(PageManager.ul, mr.xg);
        if (_Buy != null) {
            UIBandarSaKongBuyPage uIBanderSaKongBuy = _Buy.GetComponent<UIBandarSaKongBuyPage> ();
            if (uIBanderSaKongBuy != null) {
                uIBanderSaKongBuy.InitBuyGame (myCoin, minCoin, bander, mRoomID.ToString (), mChairID, true);
            }
        }

        // Runs whether or not a buy page was obtained above.
        PageManager.bas(PageManager.up);
    }
    #endregion

    #region //取消
    void OnClickNo () {
        Singleton<SoundManager>.GetInstance ().playSoundBasedOnVolume (Singleton<LocManager>.GetInstance ().GetGrabsaSFX (SFXGrabsa.BANDERSK_UICLICK));
        PageManager.bas(PageManager.up);

    }
    #endregion
    // Use this for initialization
    void Start () {
        RenRoom = GameObject.Find ("ButtonHoom");

    }

    void OnEnable () {
        no.onClick.AddListener (OnClickNo);
        Buy_In.onClick.AddListener (OnClickBuyIn);

        no_v.onClick.AddListener (OnClickNo);
        Buy_In_v.onClick.AddListener (OnClickBuyIn);
    }

    void Update () {
        // eulerAngles.z lies in [0, 360), so z = 0 shows the horizontal root, z = 90 the vertical
        // one, and a tilt of -10 (read as 350) also counts as vertical.
        if (RenRoom.transform.rotation.eulerAngles.z < 45) {
            Root_h.SetActive (true);
            Root_v.SetActive (false);
        } else if (RenRoom.transform.rotation.eulerAngles.z >= 45) {
            Root_v.SetActive (true);
            Root_h.SetActive (false);
        }
    }
}
