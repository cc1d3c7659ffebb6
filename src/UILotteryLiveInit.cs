/*
 * Wires two video choice buttons and a close button to a UILotteryPage. Listeners are added in
 * OnEnable and removed in OnDisable, so re-enabling never stacks them. OnEnable also clears
 * isStart, so the first Update after each enable opens video 0, checks the first button and fills
 * both button labels through QueryVideoBtn. Each button shows whether its index is chosen by
 * toggling its child named ImageCheck.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILotteryLiveInit : MonoBehaviour
{
    bool isStart;
    [SerializeField]
    private UILotteryPage lp;
    [SerializeField]
    private Button cn1, cn2, close;
    #region 玩家界面

    #region click
    void OnPlayerClickCn1()
    {
        // Transform.Find returns null if the button has no child named ImageCheck, and the call on
        // that null then throws.
        cn1.transform.Find("ImageCheck").gameObject.SetActive(true);
        cn2.transform.Find("ImageCheck").gameObject.SetActive(false);
        // Index 0 belongs to cn1 and index 1 to cn2; OnClickCn1, OnClickCn2 and the start step use
        // the same pairing.
        lp.IndexVideo(0);
    }
    void OnPlayClickCn2()
    {
        cn1.transform.Find("ImageCheck").gameObject.SetActive(false);
        cn2.transform.Find("ImageCheck").gameObject.SetActive(true);
        lp.IndexVideo(1);
    }
    #endregion

    private void OnEnable()
    {
        isStart = false;
        cn1.onClick.AddListener(OnClickCn1);//监听按钮点击
        cn2.onClick.AddListener(OnClickCn2);//监听按钮点击
        close.onClick.AddListener(CLOSE);//监听按钮点击
    }

    private void OnDisable()
    {
        cn1.onClick.RemoveListener(OnClickCn1);//移除按钮监听
        cn2.onClick.RemoveListener(OnClickCn2);//移除按钮监听
        close.onClick.RemoveListener(CLOSE);//移除按钮监听
    }

    void OnClickCn1()
    {
        cn1.transform.Find("ImageCheck").gameObject.SetActive(true);
        cn2.transform.Find("ImageCheck").gameObject.SetActive(false);
        lp.IndexVideo(0);
    }

    private void OnSetMoney()
    {
        // Both buttons need a child named Text that has a Text component; the page fills their
        // labels.
        lp.QueryVideoBtn(cn1.transform.Find("Text").GetComponent<Text>(), cn2.transform.Find("Text").GetComponent<Text>());
    }
    #endregion

    #region 管理界面
    #endregion
    #region 其他


    #region 设置数据
    #region 管理员
    void CLOSE()
    {
        lp.CloseVideo();
    }

    #endregion
    #endregion

    void OnClickCn2()
    {
        cn1.transform.Find("ImageCheck").gameObject.SetActive(false);
        cn2.transform.Find("ImageCheck").gameObject.SetActive(true);
        lp.IndexVideo(1);
    }

    void OnLiseterClose()
    {
        lp.CloseVideo();
    }

    void OnManagerInit()
    {

    }

    void InitButtons()
    {
        // Same steps as OnEnable.
        isStart = false;
        cn1.onClick.AddListener(OnClickCn1);//监听按钮点击
        cn2.onClick.AddListener(OnClickCn2);//监听按钮点击
        close.onClick.AddListener(CLOSE);//监听按钮点击
    }

    void ClearButtons()
    {
        // Same steps as OnDisable.
        cn1.onClick.RemoveListener(OnClickCn1);//移除按钮监听
        cn2.onClick.RemoveListener(OnClickCn2);//移除按钮监听
        close.onClick.RemoveListener(CLOSE);//移除按钮监听
    }

    void RefreshMoney()
    {
        lp.QueryVideoBtn(cn1.transform.Find("Text").GetComponent<Text>(), cn2.transform.Find("Text").GetComponent<Text>());
    }
    #endregion

    // Use this for initialization
    void Start()
    {

    }
    void Update()
    {
        // Runs on the first frame after each enable, since OnEnable resets isStart.
        if (!isStart)
        {
            isStart = true;
            lp.OpenVideo(0);
            cn1.transform.Find("ImageCheck").gameObject.SetActive(true);
            cn2.transform.Find("ImageCheck").gameObject.SetActive(false);
            OnSetMoney();
        }
    }

    void CheckStart()
    {
        // Same one-time start step as in Update, guarded by the same flag, so whichever runs first
        // does the work.
        if (!isStart)
        {
            isStart = true;
            lp.OpenVideo(0);
            cn1.transform.Find("ImageCheck").gameObject.SetActive(true);
            cn2.transform.Find("ImageCheck").gameObject.SetActive(false);
            OnSetMoney();
        }
    }
}
