/*
 * Shows a rules announcement fetched from the server and decides where the player goes after
 * reading it. SetNewsActive registers the response handler, hides both buttons, starts a
 * five-second timer and sends the request. OnInitRules fills the text and shows the Yes button on
 * success, or shows the Close button when the result is false. Update reveals the Close button
 * once the timer passes, unless the Yes button is already showing. Yes moves into the game or the
 * lobby, while Close only plays a sound and calls PageManager.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ClientProto;

public class UIAnnouncementPage : MonoBehaviour
{
    [SerializeField]
    private Button mCloseButton;

    [SerializeField]
    private Button mYesButton;

    [SerializeField]
    private Text mContentText;
    /// <summary>
    /// A negative value means no deadline is pending, so Update does nothing; it is reset to -1
    /// after the close button appears.
    /// </summary>
    private float showCloseButtonTime = -1; //自动关闭公告按钮时间

    private void OnEnable()
    {
        // Listeners are added here and removed in OnDisable, so each enable adds one listener per
        // button and a disabled page keeps none.
        mYesButton.onClick.AddListener(OnYesButtonClick);
        mCloseButton.onClick.AddListener(OnCloseButtonClick);
}

private void OnDisable()
    {
        mYesButton.onClick.RemoveListener(OnYesButtonClick);
        mCloseButton.onClick.RemoveListener(OnCloseButtonClick);
    }

    private void OnDestroy()
    {
        // Pairs with the registration in SetNewsActive, so a destroyed page no longer receives
        // rules responses.
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_RULES_NEWS, OnInitRules);
        mYesButton = null;
        mCloseButton = null;
        mContentText = null;
    }
    public void SetNewsActive(string ImageUrl)
    {
        // The handler is registered only when an announcement is requested, so OnInitRules runs
        // only for pages on which this method was called.
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_RULES_NEWS, OnInitRules);
        mCloseButton.gameObject.SetActive(false);
        mYesButton.gameObject.SetActive(false);
        // For example, if Time.time is 12.0 the deadline becomes 17.0, and Close appears on the
        // first frame after that unless Yes is already shown.
        showCloseButtonTime = Time.time + 5;
        SetRules();
    }

    void Update()
    {
        if (showCloseButtonTime > 0 && !mYesButton.gameObject.activeSelf && Time.time > showCloseButtonTime)
        {
            mCloseButton.gameObject.SetActive(true);
            showCloseButtonTime = -1;
        }
    }

    public void SetText(string content)
    {
        mContentText.text = content;
    }

    /// <summary>
    /// 规则公告
    /// </summary>
    public void SetRules()
    {
        PageManager.bas(PageManager.sn);
        CS_CMD_RULES_NEWS csData = new CS_CMD_RULES_NEWS();
        csData.cmd = 66;
        csData.body = new CS_CMD_RULES_NEWS_body();
        // OnInitRules fills the text only if the reply carries isRules set to true.
        csData.body.isRules = true;
        string json = JsonUtility.ToJson(csData);
        NetWorkManager.Send(json, false);
    }

    /// <summary>
    /// 规则公告回调
    /// </summary>
    /// <param name="data"></param>
    public void OnInitRules(NetPacket data)
    {
            PageManager.bas(PageManager.sn);
            if (data != null)
            {
                SC_CMD_RULES_NEWS scData = data.Parse<SC_CMD_RULES_NEWS>();
                // A true result whose isRules is false changes nothing here, so the page waits for
                // the timer to reveal Close.
                if (scData.body.result == true)
                {
                    if (scData.body.isRules == true)// 规则
                    {
                        mContentText.text = scData.body.content;
                    mYesButton.gameObject.SetActive(true);
                }
                }
                else
                {
                    mCloseButton.gameObject.SetActive(true);
                }
            }
        }

    private void OnYesButtonClick()
    {
        Debug.Log("关闭公告");

        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xu);

        PageManager.bas(PageManager.sq);
        PageManager.bas(PageManager.sn);

       
            // A non-null room entry body sends the player to the "CStateGame" state; otherwise
            // LoginManager enters the lobby.
            if (LobbyManager.GetInstance().RoomEnterBody() != null)
            {
                StateMachine.ChangeState("CStateGame", false);
            }
            else
            {
                LoginManager.GetInstance().EnterLobby();
            }
        
    }

    private void OnCloseButtonClick()
    {
        Debug.Log("关闭公告");

        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xu);

        PageManager.bas(PageManager.sq);
    }
}
