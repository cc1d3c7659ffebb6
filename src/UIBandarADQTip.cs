/*
 * Shows a two-button prompt in a horizontal and a vertical layout wired to the same handlers, with
 * the visible layout chosen each frame from the z rotation of a scene object found by name.
 * Setcpon stores coin and seat context that OnBuy forwards to the object PageManager.baw returns,
 * before PageManager.ui is passed to PageManager.bas.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBandarADQTip : MonoBehaviour
{
    [SerializeField]
    private Button no;
    [SerializeField]
    private Button Buy_In;


    [SerializeField]
    private Button no_v;
    [SerializeField]
    private Button Buy_In_v;

    [SerializeField]
    private GameObject RenRoom;
    [SerializeField]
    private GameObject Root_h;
    [SerializeField]
    private GameObject Root_v;


    private long myCoin;
    private long minCoin;
    private long bander;
    private int mRoomID;
    private int mChairID;


    /// <summary>
    /// Removes exactly the listeners OnEnable adds, so disabling and re-enabling the object does
    /// not stack duplicate handlers.
    /// </summary>
    void OnDisable()
    {

        no.onClick.RemoveListener(OnClose);
        Buy_In.onClick.RemoveListener(OnBuy);

        no_v.onClick.RemoveListener(OnClose);
        Buy_In_v.onClick.RemoveListener(OnBuy);
    }
    /// <summary>
    /// 设置上下文
    /// </summary>
    /// <param name="myCoin"></param>
    /// <param name="minCoin"></param>
    /// <param name="bander"></param>
    /// <param name="mRoomID"></param>
    /// <param name="mChairID"></param>
    public void Setcpon(long myCoin, long minCoin, long bander, int mRoomID, int mChairID)
    {
        this.myCoin = myCoin;
        this.minCoin = minCoin;
        this.bander = bander;
        this.mRoomID = mRoomID;
        this.mChairID = mChairID;
    }

    void OnEnable()
    {

        no.onClick.AddListener(OnClose);
        Buy_In.onClick.AddListener(OnBuy);


        no_v.onClick.AddListener(OnClose);
        Buy_In_v.onClick.AddListener(OnBuy);
    }
    private void Start()

    {
        // Overrides any value set in the inspector; Update reads this object's rotation every
        // frame, so it must exist in the scene.
        RenRoom = GameObject.Find("ButtonHoom");
     

    }

    void Update()
    {

        // eulerAngles.z lies in 0..360, so a tilt of -10 degrees reads as 350 and shows the
        // vertical root.
        if (RenRoom.transform.rotation.eulerAngles.z < 45)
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

    void OnClose()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));

        PageManager.bas(PageManager.ui);
    }

    void OnBuy()
    {

        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        var obj = PageManager.baw(PageManager.ue, mr.xg);
        if(obj != null)
        {
            var buyPage = obj.GetComponent<UIBdADQBuyPage>();
            if(buyPage != null)
            {
                // The room ID is passed as a string, and the final true makes that page's buy send
                // an add-chips message rather than a sit-down request.
                buyPage.SetCpon(myCoin, minCoin, bander, mRoomID.ToString(), mChairID,true);
            }
				
        }
        PageManager.bas(PageManager.ui);
    }

}
