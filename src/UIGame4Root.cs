using ClientProto;
using UnityEngine;

/// <summary>
/// Root of the Texas table (game "4"). It holds the seats and the table state the widgets ask for:
/// the logic sequence, the small blind, the dealer chair and the pre-selection.
/// </summary>
public class UIGame4Root : MonoBehaviour
{
    /// <summary>
    /// Rows are indexed by player count from 0 to 7, and a 1 marks an open seat among seven
    /// positions. Row 0 is a placeholder.
    /// </summary>
    public static int[,] mSetOpenSet = new int[,]
        {
            {0,0,0,0,0,0,0}, /**< just for check,not to do */
            {0,0,1,0,0,0,0},
            {1,0,1,0,0,0,0},
            {0,1,1,1,0,0,0},
            {1,1,1,1,0,0,0},
            {1,1,1,1,1,0,0},
            {1,1,1,1,1,1,0},
            {1,1,1,1,1,1,1}
        };

    static private UIGame4Root _instance = null;

    [SerializeField] private UIGame4Player[] mGame4PlayerArray;     //座位
    [SerializeField] private GameObject mChatRedPoint;              //聊天红点
    [SerializeField] private Sprite[] mEmojAllSpriteLists;          //表情

    private int mLogicSeq;
    private int mSmallBlind = 0;
    private int mButton = -1;          //庄家座位
    int mPreSelectIndex = -1;

    public static UIGame4Root GetInstance()
    {
        return _instance;
    }

    void Awake()
    {
        _instance = this;
    }

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
        mGame4PlayerArray = null;
        mChatRedPoint = null;
        mEmojAllSpriteLists = null;
    }

    public int GetLogicSeq()
    {
        return mLogicSeq;
    }

    public int GetSmallBlind()
    {
        return mSmallBlind;
    }

    //是否庄家
    public bool IsZhuangPlayer(int chair)
    {
        return chair == mButton;
    }

    public int GetPreAllySelectIndex()
    {
        return mPreSelectIndex;
    }

    /// <summary>
    /// Keeps the pick and sends it to the server as the pre-selection (sub 9 of game "4").
    /// </summary>
    public void SendPreAllySelResult(int selectIndex)
    {
        mPreSelectIndex = selectIndex;
        TexaspokerProto.CS_SUBS_PRE_SELECTION req = new TexaspokerProto.CS_SUBS_PRE_SELECTION();
        req.selectRes = selectIndex;
        mn.bbb(CommandId.CMD_GAME_MESSAGE, "4", 9, JsonUtility.ToJson(req));
    }

    /// <summary>
    /// A seat counts as taken when its player has an id; an empty seat has none.
    /// </summary>
    public bool CheckIsHavePlayerInSeat(int chair)
    {
        if (mGame4PlayerArray == null || chair < 0 || chair >= mGame4PlayerArray.Length)
        {
            return false;
        }
        return !string.IsNullOrEmpty(mGame4PlayerArray[chair].GetID());
    }

    public void ShowTipsText(string tips)
    {
        GameObject page = mn.bax(mn.zx(), false);
        if (page != null)
        {
            UITipsPage tipsPage = page.GetComponent<UITipsPage>();
            if (tipsPage != null)
            {
                tipsPage.SetContent(tips, 1f);
            }
        }
    }

    public void SetChatRedPoint(bool show)
    {
        if (mChatRedPoint != null)
        {
            mChatRedPoint.SetActive(show);
        }
    }

    /// <summary>
    /// 接收聊天回调: the seated player who sent it shows the text in a talk bubble.
    /// </summary>
    public void ReceiveChat(SC_CMD_CHAT body)
    {
        for (int i = 0; i < mGame4PlayerArray.Length; i++)
        {
            if (mGame4PlayerArray[i].gameObject.activeSelf && mGame4PlayerArray[i].GetID() == body.body.playerId)
            {
                mGame4PlayerArray[i].TalkShow(true, body.body.content.tent, mEmojAllSpriteLists);
            }
        }
    }
}
