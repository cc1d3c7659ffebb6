/*
 * Shows a two-layout prompt that forwards a seat's cached buy-in figures to the UIBdQBuyPage.
 * SetData stores the balance, minimum, bandar amount, room and chair. Update shows the horizontal
 * or vertical root depending on the z rotation of RenRoom. Either buy-in button passes the stored
 * figures on with the second-buy-in flag set, and either no button plays a click and calls
 * PageManager.bas.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBandarQTip : MonoBehaviour
{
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
    /// Below 45 degrees of z rotation the horizontal root is shown, otherwise the vertical one;
    /// eulerAngles.z runs from 0 to 360, so a slight negative tilt such as 350 picks the vertical
    /// layout.
    /// </summary>
    private void Update()
    {
        // 两个界面 状态刷新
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
    private void HandleBandarBtn()
    {
        // 帮buyin音效
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLICK));

        // The buy page is only filled in when PageManager.baw returns an object carrying
        // UIBdQBuyPage. The room id goes over as text, and the final true makes that page send
        // add-chips rather than sit-down. PageManager.bas(PageManager.ub) runs either way.
        var uiBandarTips = PageManager.baw(PageManager.tx, mr.xg);

        if (uiBandarTips != null)
        {
            var bandarPageLogic = uiBandarTips.GetComponent<UIBdQBuyPage>();

            if (bandarPageLogic != null)
            {
                bandarPageLogic.SetMinBandarCoin(myCoin, minCoin, bander, mRoomID.ToString(), mChairID, true);
            }
        }

        PageManager.bas(PageManager.ub);
    }

    //设置玩家数据
    public void SetData(long curMoney, long minBandarCoin, long bandarCoin, int roomId, int chairId)
    {

        this.myCoin = curMoney;
        this.minCoin = minBandarCoin;
        this.bander = bandarCoin;
        this.mRoomID = roomId;
        this.mChairID = chairId;

    }

    //监听
    private void OnEnable()
    {
        no.onClick.AddListener(HandleClose);
        Buy_In.onClick.AddListener(HandleBandarBtn);

        no_v.onClick.AddListener(HandleClose);
        Buy_In_v.onClick.AddListener(HandleBandarBtn);
    }

    //公用
    private void HandleClose()
    {
   
        // 取消buyin音效
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLICK));

        PageManager.bas(PageManager.ub);
    }

    private void Start()
    {
        // Replaces the inspector value with the scene object named ButtonHoom, whose rotation
        // Update reads.
        RenRoom = GameObject.Find("ButtonHoom");
    }
}
