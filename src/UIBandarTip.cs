/*
 * Shows a tip panel in a horizontal or a vertical layout, picked each frame from the z rotation of
 * the scene object named ButtonHoom. Init and OnClickBdBossBuyIn store the same five values:
 * coins, minimum, bandar amount, room and chair. The buttons in both layouts share one close
 * handler and one buy-in handler. Buy-in forwards the stored values to a UIBdDaDuBuyPage, and both
 * handlers then pass PageManager.tt to PageManager.bas.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBandarTip : MonoBehaviour
{
    [SerializeField]
    private Button   no;
    [SerializeField]
    private Button   Buy_In;

    [SerializeField]
    private Button   no_v;
    [SerializeField]
    private Button   Buy_In_v;


    [SerializeField]
    GameObject RenRoom;

    [SerializeField]
    GameObject Root_h;
    [SerializeField]
    GameObject Root_v;

    private long myCoin;
    private long minCoin;
    private long bander;
    private int  mRoomID;
    private int  mChairID;

    #region Unity Lifetime

    void Start()
    {
        // The serialized RenRoom is replaced by a name lookup. Update reads it every frame, so the
        // object must exist when Start runs.
        RenRoom = GameObject.Find("ButtonHoom");
    }

    void Update()
    {
        // Below 45 degrees shows the horizontal root and anything else shows the vertical one.
        // Because eulerAngles.z runs from 0 to 360, both 90 and 350 pick vertical.
        if (RenRoom.transform.rotation.eulerAngles.z <45)
        {
            Root_h.SetActive(true);
            Root_v.SetActive(false);
        }
        else if (RenRoom.transform.rotation.eulerAngles.z >= 45)
        {
            Root_v.SetActive(true);
            Root_h.SetActive(false);
            
        }
    }

    void OnEnable()
    {
        // Listeners are added on each enable and removed again in OnDisable.
        no.onClick.AddListener(OnClickClose);
        Buy_In.onClick.AddListener(OnBuyIn);

        no_v.onClick.AddListener(OnClickClose);
        Buy_In_v.onClick.AddListener(OnBuyIn);
    }

    void OnDisable()
    {
        no.onClick.RemoveListener(OnClickClose);
        Buy_In.onClick.RemoveListener(OnBuyIn);

        no_v.onClick.RemoveListener(OnClickClose);
        Buy_In_v.onClick.RemoveListener(OnBuyIn);
    }

    #endregion

    private void OnClickClose()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));

        PageManager.bas(PageManager.tt);
    }

    public void OnClickBdBossBuyIn(long mycoin, long minCoin, long bander , int roomID , int chairID) {

        this.myCoin = mycoin;

        this.minCoin = minCoin;

        this.bander = bander;
        this.mRoomID = roomID;
        this.mChairID = chairID;
    }

    public void Init(long mycoin, long minCoin, long bander, int roomID, int chairID)
    {
        this.myCoin = mycoin;

        this.minCoin = minCoin;

        this.bander = bander;
        this.mRoomID = roomID;
        this.mChairID = chairID;
    }

    private void OnBuyIn()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));

        var obj = PageManager.baw(PageManager.tp, mr.xg);
        if (obj != null)
        {
            var uiBd = obj.GetComponent<UIBdDaDuBuyPage>();
            if (uiBd != null)
            {
                // The int room ID is passed as a string. The final true marks a second add, so the
                // buy page's buy button sends an add-chips message instead of a sit-down.
                uiBd.Init(myCoin, minCoin, bander, mRoomID.ToString(), mChairID, true);
            }
        }

        PageManager.bas(PageManager.tt);
    }


}
