using System;
using ClientProto;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Root of the Big2 table: holds the seats, the shared card, seat-number and arrow sprites, and
/// the hand controller (cardManager) that the players and pages reach through GetInstance().
/// </summary>
public class UIGame14Root : MonoBehaviour
{
    /// <summary>
    /// Suit names in the order of the card sprite blocks (1-13, 17-29, 33-45, 49-61).
    /// </summary>
    public static string[] CARD_TYPE_SHOW = new string[] { "♠", "♣", "♦", "♥" };

    public CardManager cardManager;

    /// <summary>
    /// The seated players; mCurPosition of each is its chair.
    /// </summary>
    public Game14.UIGame14Player[] mGame14PlayerArray;

    /// <summary>
    /// Seat number images, indexed by chair + 1 (index 0 is the empty seat).
    /// </summary>
    public Sprite[] SitNum;

    /// <summary>
    /// Win/lose arrows: 0 for a gain, 1 for a loss.
    /// </summary>
    public Sprite[] Arrows;

    /// <summary>
    /// Chair of the local player, -1 while watching.
    /// </summary>
    [HideInInspector] public int mCurSitNum = -1;

    [HideInInspector] public bool mIsSitDown;

    [SerializeField] private Sprite[] mCardSprites;
    [SerializeField] private Sprite[] mEmotionSprites;
    [SerializeField] private Transform[] mSitPos;
    [SerializeField] private Transform[] mSitPosS;

    private int mLogicSeq;
    private bool mChatSelected = true;
    private bool mIsAutoPlay;

    private static UIGame14Root _instance;

    public static UIGame14Root GetInstance()
    {
        return _instance;
    }

    private void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// Each seat takes its chair number: seat i is chair i.
    /// </summary>
    private void Start()
    {
        for (int i = 0; i < mGame14PlayerArray.Length; i++)
        {
            mGame14PlayerArray[i].InitData(i);
        }
    }

    private void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }

    public int GetLogicSeq()
    {
        return mLogicSeq;
    }

    /// <summary>
    /// Card sprite by the server's card number: rank plus 16 per suit block.
    /// </summary>
    public Sprite GetCardSprite(int card)
    {
        if (mCardSprites == null || card < 0 || card >= mCardSprites.Length)
        {
            return null;
        }
        return mCardSprites[card];
    }

    /// <summary>
    /// Landscape position of a seat on the table.
    /// </summary>
    public Transform SitPosItem(int sit)
    {
        return mSitPos[sit];
    }

    /// <summary>
    /// Portrait position of a seat on the table.
    /// </summary>
    public Transform SitPosSItem(int sit)
    {
        return mSitPosS[sit];
    }

    /// <summary>
    /// True when a player already sits on the chair.
    /// </summary>
    public bool CheckSeatDownPlayer(int chairId)
    {
        for (int i = 0; i < mGame14PlayerArray.Length; i++)
        {
            if (mGame14PlayerArray[i].mCurPosition == chairId && !string.IsNullOrEmpty(mGame14PlayerArray[i].GetPlayerId()))
            {
                return true;
            }
        }
        return false;
    }

    public void ShowTips(string tips)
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

    /// <summary>
    /// Shows a chat line or emoticon (content type 3) over the speaker's seat.
    /// </summary>
    public void ReceiveChat(SC_CMD_CHAT chat)
    {
        if (chat == null || chat.body == null || chat.body.content == null)
        {
            return;
        }
        bool isEmotion = chat.body.content.type == 3;
        if (chat.body.playerId == LoginManager.GetInstance().mAccountBaseInfo.id)
        {
            cardManager.ShowTalk(isEmotion, chat.body.content.tent, mEmotionSprites);
            return;
        }
        for (int i = 0; i < mGame14PlayerArray.Length; i++)
        {
            if (mGame14PlayerArray[i].GetPlayerId() == chat.body.playerId)
            {
                mGame14PlayerArray[i].ShowTalk(isEmotion, chat.body.content.tent, mEmotionSprites);
                return;
            }
        }
    }

    /// <summary>
    /// Remembers which tab of the chat page was chosen last, so it opens there again.
    /// </summary>
    public void SetChatSelected(bool chatSelected)
    {
        mChatSelected = chatSelected;
    }

    /// <summary>
    /// Refreshes the local player's hand from the room's game status.
    /// </summary>
    public void UpdateGameStatus(AccountBaseInfo accountInfo, Big2Proto.SC_SUBS_GAME_STATUS gameStatus)
    {
        cardManager.OnReceiveGameInfo(accountInfo, gameStatus);
    }

    /// <summary>
    /// Ends the current turn: with stopCountDown every seat's countdown is hidden.
    /// </summary>
    public void BackToNull(bool stopCountDown)
    {
        if (!stopCountDown)
        {
            return;
        }
        for (int i = 0; i < mGame14PlayerArray.Length; i++)
        {
            mGame14PlayerArray[i].SetLeftTime(false);
        }
    }

    /// <summary>
    /// After the played cards landed: while the server plays for this seat the buttons stay
    /// locked, otherwise they are rated again for the current selection.
    /// </summary>
    public void AutoPlayOrCancel()
    {
        if (mIsAutoPlay)
        {
            cardManager.UpAllBtnAreNotInteractable();
        }
        else
        {
            cardManager.RefreshPlayBtn();
        }
    }

    /// <summary>
    /// The seat tween of a player standing up has ended: the local player is no longer seated.
    /// </summary>
    public void SitDownForDown()
    {
        mIsSitDown = false;
        mCurSitNum = -1;
    }

    /// <summary>
    /// Rolls tContent from primitiveGold to jetton over time seconds; isChangeMoney pads to nine
    /// digits, isShow formats with separators (and a plus sign for a gain when isShowAdd).
    /// </summary>
    public void RollNumber(long jetton, Text tContent, bool isChangeMoney, bool isShow, Action callBack = null, long primitiveGold = 0, bool isShowAdd = false, float time = 0.5f)
    {
        DOTween.To(setter =>
        {
            long value = (long)Mathf.Floor(setter);
            string price = value.ToString();
            if (isChangeMoney)
            {
                price = price.PadLeft(9, '0');
            }
            else if (isShow)
            {
                price = mp.bds(value);
            }
            tContent.text = price;
            if (callBack != null)
            {
                callBack();
            }
        }, primitiveGold, jetton, time).OnComplete(() =>
        {
            if (isChangeMoney)
            {
                tContent.text = jetton.ToString().PadLeft(9, '0');
            }
            else if (isShow)
            {
                tContent.text = (isShowAdd && jetton > 0) ? "+" + mp.bds(jetton) : mp.bds(jetton);
            }
            else
            {
                tContent.text = jetton.ToString();
            }
        });
    }
}
