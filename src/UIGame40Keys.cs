/*
 * Runs a betting keypad. Key presses and the delete, lucky, confirm, add and last-amount buttons
 * are passed to the UIGame40Root singleton. This class itself handles long-press previews and
 * whether its buttons look enabled or dimmed. A pointer down on a number key starts a timer that
 * Update checks, showing the key's ImageBig child after a second. Pointer up hides the preview and
 * passes the key's number on. The public Refresh methods set button state and panel height from
 * the current bet mode and the Screen preference.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGame40Keys : MonoBehaviour
{
    [SerializeField] private Button luckly;
    [SerializeField] private Button delete;
    [SerializeField] private Button confirm;
    [SerializeField] private GameObject[] numItems;
    [SerializeField] private GameObject payObj;
    [SerializeField] private GameObject textTitle;
    [SerializeField] private Button payBet;
    [SerializeField] private RectTransform img;
    [SerializeField] private GameObject imgMask;

    [Space(10)] [Header("Vertical")]
    [SerializeField] private Button AddSlip;
    [SerializeField] private Button LastAmount;
    /// <summary>
    /// Set on pointer down and cleared on pointer up or once the preview shows; with firstTime it
    /// times a long press.
    /// </summary>
    private bool clickD = false;
    /// <summary>
    /// 最手点击时间
    /// </summary>
    private float firstTime;
    /// <summary>
    /// 点击时显示的图片
    /// </summary>
    private GameObject curImage;
    private string betNum = string.Empty;

    void Start()
    {
        for (int i = 0; i < numItems.Length; i++)
        {
            // Callbacks are assigned, not added, so each key has exactly one down and one up
            // handler from here.
            numItems[i].GetComponent<ButtonPointerDown>().onPointDown = OnPointDown;
            numItems[i].GetComponent<ButtonPointerDown>().onPointUp = OnMosePull;
        }
        delete.onClick.AddListener(OnDeleteBtn);
        luckly.onClick.AddListener(OnLuckyBtn);
        confirm.onClick.AddListener(OnConfirmBtn);
        AddSlip.onClick.AddListener(OnAddBtn);
        // The last-amount listener and the initial dimming of the add and last-amount buttons
        // happen only when the Screen preference is not 1.
        if (PlayerPrefs.GetInt("Screen") != 1)
        {
            LastAmount.onClick.AddListener(OnLastAmount);
            RefreshADD(false);
            RefreshAmount(false);
        }
    }

    void OnDestroy()
    {
        delete.onClick.RemoveListener(OnDeleteBtn);
        luckly.onClick.RemoveListener(OnLuckyBtn);
        confirm.onClick.RemoveListener(OnConfirmBtn);
        AddSlip.onClick.RemoveListener(OnAddBtn);
        LastAmount.onClick.RemoveListener(OnLastAmount);
    }

    void Update()
    {
        // Pressed at 10.0 s, the first frame after 11.0 s shows the preview; clearing clickD makes
        // it fire once per press.
        if (clickD && Time.time - firstTime > 1f)
        {
            Debug.Log("显示图片");
            clickD = false;
            if (curImage != null)
            {
                curImage.SetActive(true);
            }
        }
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    void OnPointDown(UnityEngine.EventSystems.PointerEventData uObj)
    {
        Debug.Log("鼠标按下");
        clickD = true;
        firstTime = Time.time;
        // The object under the pointer must have an ImageBig child, or Find returns null and
        // reading gameObject throws.
        curImage = uObj.pointerCurrentRaycast.gameObject.transform.Find("ImageBig").gameObject;
    }

    void OnMosePull(UnityEngine.EventSystems.PointerEventData uObj)
    {
        Debug.Log("退出长按 隐藏图片");
        clickD = false;
        if (UIGame40Root.GetInstance().curGameId == 14)
        {
            UIGame40Root.GetInstance().btnData = UIGame40Root.b.bet;
        }
        // The pressed key's GameObject name must parse as an integer, which is the number sent;
        // the delete button sends -1 through the same call.
        UIGame40Root.GetInstance().hjq(int.Parse(uObj.pointerPress.name));
        if (curImage != null)
        {
            curImage.SetActive(false);
            curImage = null;
        }
    }

    #region 垂直布局

    public void RefreshLuckly()
    {
        Debug.Log("当前游戏的ID为：" + UIGame40Root.GetInstance().curGameId + "当前的DrowRowpID为：" + UIGame40Root.GetInstance().currentItem);
        // Enabled only in bet mode and when currentItem is neither 2 nor 3. Otherwise the button
        // and its Text child go to 20% alpha and the Button component is disabled, so clicks are
        // ignored.
        if (UIGame40Root.GetInstance().btnData == UIGame40Root.b.bet
            && UIGame40Root.GetInstance().currentItem != 2
            && UIGame40Root.GetInstance().currentItem != 3)
        {
            luckly.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            luckly.transform.Find("Text").GetComponent<Text>().color = new Color(1, 1, 1, 1);
            luckly.GetComponent<Button>().enabled = true;
        }
        else
        {
            luckly.GetComponent<Image>().color = new Color(1, 1, 1, 0.2f);
            luckly.transform.Find("Text").GetComponent<Text>().color = new Color(1, 1, 1, 0.2f);
            luckly.GetComponent<Button>().enabled = false;
        }
    }

    public void RefreshAmount(bool data)
    {
        // Unlike RefreshADD, this also requires bet mode, so passing true outside it still dims
        // the button.
        if (UIGame40Root.GetInstance().btnData == UIGame40Root.b.bet && data)//上期投注功能
        {
            LastAmount.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            LastAmount.transform.Find("Text").GetComponent<Text>().color = new Color(1, 1, 1, 1);
            LastAmount.GetComponent<Button>().enabled = true;
        }
        else
        {
            LastAmount.GetComponent<Image>().color = new Color(1, 1, 1, 0.2f);
            LastAmount.transform.Find("Text").GetComponent<Text>().color = new Color(1, 1, 1, 0.2f);
            LastAmount.GetComponent<Button>().enabled = false;
        }
    }

    public void RefreshADD(bool data)
    {
        if (data)//追号条件为真
        {
            AddSlip.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            AddSlip.transform.Find("Text").GetComponent<Text>().color = new Color(1, 1, 1, 1);
            AddSlip.GetComponent<Button>().enabled = true;
        }
        else
        {
            AddSlip.GetComponent<Image>().color = new Color(1, 1, 1, 0.2f);
            AddSlip.transform.Find("Text").GetComponent<Text>().color = new Color(1, 1, 1, 0.2f);
            AddSlip.GetComponent<Button>().enabled = false;
        }
    }

    #endregion

    #region 横版布局

    private void OnConfirmBtn()
    {
        UIGame40Root.GetInstance().hjv();
    }

    private void OnAddBtn()
    {
        UIGame40Root.GetInstance().hkb();
    }

    private void OnLuckyBtn()
    {
        UIGame40Root.GetInstance().hjt();

    }

    private void OnLastAmount()
    {
        UIGame40Root.GetInstance().hju();
    }

    private void OnDeleteBtn()
    {
        UIGame40Root.GetInstance().hjq(-1);
    }

    // Drops the typed number and any long-press state.
    public void BackOld()
    {
        betNum = string.Empty;
        clickD = false;
    }

    public void RefreshPayStateTwo(bool data)
    {
        payObj.SetActive(data);//当前锁定的状态 确保数字的显示状态
        // With Screen 1 the width is fixed at 1122 and the height is 156 when shown or 91 when
        // hidden. Other values use the anchored x as width with heights 677 or 480.
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            if (data)
            {
                img.sizeDelta = new Vector2(1122, 156f);
            }
            else
            {
                img.sizeDelta = new Vector2(1122, 91f);
                // TextS is only hidden here; showing the pay object does not turn it back on.
                payBet.transform.Find("TextS").gameObject.SetActive(false);//竖版下的特定赔率的 拖管理
            }
        }
        else
        {
            if (data)
            {
                img.sizeDelta = new Vector2(img.anchoredPosition.x, 677f);
            }
            else
            {
                img.sizeDelta = new Vector2(img.anchoredPosition.x, 480f);
                payBet.transform.Find("TextS").gameObject.SetActive(false);
            }
        }
    }

    #endregion

}
