/*
 * Drives one seat of a poker table UI: the player's name, avatar, chip count, face-down and
 * face-up cards, bet chip, countdown, result and the marker image held in mZhangJiaImage.
 * InitPlayerInfo stores the room member that the chip getters and setters and the head-button
 * handler later read, and ResetForNextRoun returns every card slot to a hidden card back between
 * rounds. Card-type or fee text can be shown at once or deferred: SetCardType stores a string and
 * a deadline, and Update writes it when the deadline passes. The methods ending in 2 call or
 * repeat their unsuffixed counterparts. The head-button listener is added in OnEnable and removed
 * in OnDisable.
 */
using UnityEngine;
using UnityEngine.UI;
using TexaspokerProto;
using DG.Tweening;

public class UIGame4PlayerPoker : MonoBehaviour
{
    [SerializeField] private Image mHeadImage;
    [SerializeField] private Text mNickName;
    [SerializeField] private Text mCardTypeAndFee;
    [SerializeField] private Image mZhangJiaImage;
    [SerializeField] private GameObject mWaitText;
    [SerializeField] private Text mChipsText;
    [SerializeField] private UIGame4PlayerTimeCutdown mTimeCutdown;
    [SerializeField] private GameObject mHandCardRoot;
    /// <summary>
    /// Face-up card images: ShowHandCard assigns their sprites, ShowLoseGray tints them gray, and
    /// the reset paths put the card back on them and hide them.
    /// </summary>
    [SerializeField] private Image[] mOpenPokerArray;
    /// <summary>
    /// Face-down hand slots: history, test and comparison code put face sprites on them, and each
    /// one needs a child named "SelectPoker" for the comparison outline.
    /// </summary>
    [SerializeField] private Image[] mUnOpenPokerArray;
    /// <summary>
    /// In this file these images are only given the card back and hidden.
    /// </summary>
    [SerializeField] private Image[] mOpenPokerMaskArray;
    [SerializeField] private Button mHeadButton;
    [SerializeField] private UIGame4PlayerResult mPlayerResult;
    [SerializeField] private Animator mAnimator;
    [SerializeField] private Transform mTargetTransform;
    [SerializeField] private UIGame4PlayerChip mPlayerChip;
    [SerializeField] private UIGame4GetChipsAnimation mGetChipsAnimation;

    [SerializeField] private UIGame4SendCardAnimation mSendCardAnimation;


    private Color mColorCardGray = new Color(125f / 255, 125f / 255, 125f / 255, 1); //牌变灰色;
    /// <summary>
    /// Also used to restore the avatar's normal tint in ShowHeadImageGray.
    /// </summary>
    private Color mColorCardWhite = new Color(255f / 255, 255f / 255, 255f / 255, 1);//牌变白色
    private Color mColorHeadGray = new Color(80f / 255, 80f / 255, 80f / 255, 1); //头像变灰色;

    /// <summary>
    /// Null until InitPlayerInfo runs; SetChips writes the new jetton back into this object, so
    /// GetChips returns the last value set.
    /// </summary>
    private ClientProto.RoomMember mRoomMember;


    /// <summary>
    /// Text waiting to be shown after the deadline in mCardTypeAndFeeShowTime.
    /// </summary>
    private string mCardTypeAndFeeShowStr = string.Empty;
    /// <summary>
    /// Deadline in Time.time seconds; any value of zero or less means nothing is pending.
    /// </summary>
    private float mCardTypeAndFeeShowTime = -1;

    /// <summary>
    /// One-shot trigger that Update clears on the frame it acts on.
    /// </summary>
    public bool isTest = false;
    public int testChips;
    /// <summary>
    /// Starts at -1, so Time.realtimeSinceStartup minus this value is at least 1. That is more than
    /// 0.7, so the per-frame logging in Update stays off until a test run sets it.
    /// </summary>
    public float testStartTime = -1;

    /// <summary>
    /// Resting position of the marker image, captured on the first moving ShowZhangJia call;
    /// Vector3.zero means it has not been captured yet.
    /// </summary>
    private Vector3 mInitPos = Vector3.zero;




    #region UI
    /// <summary>
    /// Returns an empty string until InitPlayerInfo has stored a member.
    /// </summary>
    public string GetUserId()
    {
        if (mRoomMember != null)
        {
            return mRoomMember.id;
        }
        return string.Empty;
    }

    public void SetNickName(string name)
    {
        // The font is reset to 24 before measuring, so a short name shown after a long one grows
        // back. For example, a name 180 wide at 24 drops to 20, while one 120 wide stays at 24.
        mNickName.fontSize = 24;
        mNickName.text = name;
        if (mNickName.preferredWidth > 150)
        {
            mNickName.fontSize = 20;
        }
    }

    public void SetHeadGray(bool gray)
    {
        ShowHeadImageGray(gray);
    }

    /// <summary>
    /// Returns null while the marker is hidden, so callers get a transform only when the marker is
    /// on screen.
    /// </summary>
    public Transform GetZhangJia()
    {
        if (mZhangJiaImage.gameObject.activeSelf)
        {
            return mZhangJiaImage.transform;
        }
        return null;
    }

    /// <summary>
    /// Closes the countdown display; nothing happens if no countdown component is assigned.
    /// </summary>
    public void StartPlayTimeOut()
    {
        if (mTimeCutdown != null)
        {
            mTimeCutdown.CloseCutdown();
        }
    }

    public void SetTimeCutdown(int time, int maxTime)
    {
        if (mTimeCutdown != null)
        {
            mTimeCutdown.RefreshCutdown(time, maxTime);
        }
    }

    public void ReadyPlay(bool state)
    {
        if (mWaitText == null) return;
        mWaitText.SetActive(state);
    }

    /// <summary>
    /// Updates the stored member and the label. When allin is true and the value is zero, the
    /// formatted "0" written by SetChipsText is replaced with the localized all-in text and the
    /// "touxiang" child is shown. SetChips(0, false) just shows the formatted zero.
    /// </summary>
    public void SetChips(long value, bool allin)
    {
        if (mRoomMember != null)
        {
            mRoomMember.jetton = value;
        }
        if (mChipsText != null)
        {
            SetChipsText(value);
            if (allin && value == 0)
            {
                mChipsText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_USER_GOLD_ALLIN);
                ResizeNickPos();
                mHeadImage.transform.Find("touxiang").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Only changes the label, not mRoomMember, so GetChips keeps its old value; mChipsText must be
    /// assigned.
    /// </summary>
    public void SetChipsText(long value)
    {
        string strJetton = CoinFormat.Grouped(value);
        mChipsText.text = strJetton;
        ResizeNickPos();
    }

    /// <summary>
    /// With no member stored this logs an error and returns 0 rather than throwing.
    /// </summary>
    public long GetChips()
    {
        if (mRoomMember != null)
        {
            return mRoomMember.jetton;
        }
        Debug.LogError("mRoomMember is NULL!!!!");
        return 0;
    }

    /// <summary>
    /// Hides the child that SetChips turns on for an all-in player.
    /// </summary>
    public void HideAllinIcon()
    {
        mHeadImage.transform.Find("touxiang").gameObject.SetActive(false);
    }

    private void ResizeNickPos()
    {
    }

    #endregion


    #region IT部分 IT部分 IT部分 IT部分
    /// <summary>
    /// Same lookup as GetUserId.
    /// </summary>
    public string GetUserId2()
    {
        if (mRoomMember != null)
        {
            return mRoomMember.id;
        }
        return string.Empty;
    }

    public void SetNickName2(string name)
    {
        mNickName.fontSize = 24;
        mNickName.text = name;
        if (mNickName.preferredWidth > 150)
        {
            mNickName.fontSize = 20;
        }
    }

    public void SetHeadGray2(bool gray)
    {
        ShowHeadImageGray(gray);
    }

    public Transform GetZhangJia2()
    {
        if (mZhangJiaImage.gameObject.activeSelf)
        {
            return mZhangJiaImage.transform;
        }
        return null;
    }

    public void StartPlayTimeOut2()
    {
        if (mTimeCutdown != null)
        {
            mTimeCutdown.CloseCutdown();
        }
    }

    /// <summary>
    /// Forwards to SetTimeCutdown, which keeps the null check.
    /// </summary>
    public void SetTimeCutdown2(int time, int maxTime)
    {
        SetTimeCutdown(time, maxTime);
    }

    public void ReadyPlay2(bool state)
    {
        if (mWaitText == null) return;
        mWaitText.SetActive(state);
    }

    public void SetChips2(long value, bool allin)
    {
        if (mRoomMember != null)
        {
            mRoomMember.jetton = value;
        }
        if (mChipsText != null)
        {
            SetChipsText(value);
            if (allin && value == 0)
            {
                mChipsText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_USER_GOLD_ALLIN);
                ResizeNickPos();
                mHeadImage.transform.Find("touxiang").gameObject.SetActive(true);
            }
        }
    }

    public void SetChipsText2(long value)
    {
        SetChipsText(value);
    }

    public long GetChips2()
    {
        return GetChips();
    }

    public void HideAllinIcon2()
    {
        HideAllinIcon();
    }

    public void SetCardType2(string cardType, float secondTime = -1)
    {
        SetCardType(cardType, secondTime);
    }

    /// <summary>
    /// The float argument picks this overload over the int[] one.
    /// </summary>
    public void ShowHandCard2(float sob = 0)
    {
        ShowHandCard(sob);
    }

    public void ShowHandCard2(int[] handCards, bool anima = false, float delay = 0)
    {
        ShowHandCard(handCards, anima, delay);
    }

    public void ShowFirstTimeAnimator2()
    {
        ShowFirstTimeAnimator();
    }

    public UIGame4SendCardAnimation GetSendCardAnimation2()
    {
        return mSendCardAnimation;
    }

    public void ShowLoseGray2()
    {
        ShowLoseGray();
    }

    public void PlayerBet2(enTPBetState state, long score)
    {
        PlayerBet(state, score);
    }

    public void ClearChip2()
    {
        ClearChip();
    }

    public void UpdateState2()
    {
    }

    public void ShowResultWin2(PotCmpRes potRes)
    {
        ShowResultWin(potRes);
    }

    public void TestMingPaiShow2(int[] handCards, bool show)
    {
        TestMingPaiShow(handCards, show);
    }

    public void HideResult2()
    {
        HideResult();
    }

    public Tween ShowZhangJia2(bool isMove, Transform initTransform, bool delay = false)
    {
        return ShowZhangJia(isMove, initTransform, delay);
    }

    public void SetHandCardGray2()
    {
        SetHandCardGray();
    }

    public void ShowComparationCard2(CmpPlayer player, int[] myAvialbeCardArray)
    {
        ShowComparationCard(player, myAvialbeCardArray);
    }

    public void GetChipsAnimation2(long winchips, long potchips, long fee)
    {
        GetChipsAnimation(winchips, potchips, fee);
    }

    public void HideZhangJia2()
    {
        HideZhangJia();
    }

    public void ResetForNextRoun2()
    {
        ResetForNextRoun();
    }

    public void InitPlayerInfo2(ClientProto.RoomMember roomMember)
    {
        InitPlayerInfo(roomMember);
    }

    public void ShowHistoryPlayerInfo2(hisMemberInfo memberInfo, bool isZhuang)
    {
        ShowHistoryPlayerInfo(memberInfo, isZhuang);
    }

    #endregion













    /// <summary>
    /// With isMove true, the marker is shown, placed at initTransform (or at its cached resting
    /// spot) and tweened back to the resting spot; the tween is returned so callers can chain or
    /// wait on it. With isMove false it is hidden and null is returned. The resting spot is read
    /// from the image's position when first captured, so that call must happen while the image is
    /// where it should end up.
    /// </summary>
    public Tween ShowZhangJia(bool isMove, Transform initTransform, bool delay = false)
    {
        if (isMove)
        {
            mZhangJiaImage.gameObject.SetActive(true);
            if (mInitPos == Vector3.zero)
            {
                mInitPos = mZhangJiaImage.transform.position;
            }

            if (initTransform != null)
            {
                mZhangJiaImage.transform.position = initTransform.position;
            }
            else
            {
                // With no start transform, the start and end points are the same, so the tween
                // does not move the image.
                mZhangJiaImage.transform.position = mInitPos;
            }
            if (delay)
            {
                // A short 0.1 s move when delay is set, otherwise 0.6 s.
                return mZhangJiaImage.rectTransform.DOMove(mInitPos, 0.1f);
            }
            else
            {
                return mZhangJiaImage.rectTransform.DOMove(mInitPos, 0.6f);
            }
        }
        else
        {
            mZhangJiaImage.gameObject.SetActive(false);
        }
        return null;
    }

    public void HideZhangJia()
    {
        mZhangJiaImage.gameObject.SetActive(false);
    }

    public UIGame4SendCardAnimation GetSendCardAnimation()
    {
        return mSendCardAnimation;
    }



    public void SetCardType(string cardType, float secondTime = -1)
    {
        // A positive delay stores the text and leaves the label unchanged until Update writes it.
        // Otherwise the label changes at once and any pending text is dropped. For example,
        // SetCardType("A", 2) followed by SetCardType("B") shows B, and A never appears.
        if (secondTime > 0)
        {
            mCardTypeAndFeeShowStr = cardType;
            mCardTypeAndFeeShowTime = Time.time + secondTime;
        }
        else
        {
            mCardTypeAndFee.text = cardType;
            mCardTypeAndFeeShowTime = -1;
        }
    }



    void OnEnable()
    {
        if (mHeadButton != null)
        {
            // Paired with the removal in OnDisable, so enabling and disabling again does not stack
            // listeners.
            mHeadButton.onClick.AddListener(OnHeadButtonClicked);
        }
    }


    //显示第一局开牌牌背的动画
    public void ShowFirstTimeAnimator()
    {
        if (mAnimator != null)
        {
            // ResetForNextRoun disables this animator, so it must be re-enabled here before the
            // "kaipaifanpai" state is restarted from time 0 on layer 0.
            mAnimator.enabled = true;
            mAnimator.Play("kaipaifanpai", 0, 0);
        }
    }

    /// <summary>
    /// Shows every face-down slot and hides every mask image.
    /// </summary>
    public void ShowHandCard(float sob = 0)
    {
        Debug.LogError("showHandCard");
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            mUnOpenPokerArray[i].gameObject.SetActive(true);
        }


        for (int i = 0; i < mOpenPokerMaskArray.Length; i++)
        {
            mOpenPokerMaskArray[i].gameObject.SetActive(false);
        }
    }
    //显示开牌
    public void ShowHandCard(int[] handCards, bool anima = false, float delay = 0)
    {
        // Clears the gray avatar, then gives face-up slot i the sprite for handCards[i], but does
        // not activate those slots. With 2 cards and 3 slots, slot 2 keeps its previous sprite.
        // The face-down slots are shown only when anima is true and mHandCardRoot is assigned.
        ShowHeadImageGray(false);
        for (int i = 0; i < mOpenPokerArray.Length; i++)
        {
            if (i < handCards.Length)
            {
                mOpenPokerArray[i].sprite = Game1Help.GetCardSprite(handCards[i]);
            }
        }
        if (mHandCardRoot != null && anima)
        {
            ShowHandCard(delay);
        }
    }

    //头像和明牌变灰
    public void ShowLoseGray()
    {
        // Grays the avatar and every face-up card; ResetForNextRoun and InitPlayerInfo put the
        // cards back to white.
        ShowHeadImageGray(true);
        for (int i = 0; i < mOpenPokerArray.Length; i++)
        {
            mOpenPokerArray[i].color = mColorCardGray;
        }
    }

    //手牌变灰
    public void SetHandCardGray()
    {
        // Tints only the face-down slots; the avatar is not changed.
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            mUnOpenPokerArray[i].color = mColorCardGray;
        }
    }

    //显示比牌情况
    public void ShowComparationCard(CmpPlayer player, int[] myAvialbeCardArray)
    {
        // First pass: slot i is white if player.holeCards[i] appears in player.cardList and gray
        // if it does not. For example, with cardList {5, 12} and holeCards {12, 40}, slot 0 is
        // white and slot 1 is gray. holeCards must have at least as many entries as there are
        // slots.
        int[] avialbeCardArray = player.cardList;
        //显示自然牌是否 暗色显示
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            int index = -1;
            for (int j = 0; j < avialbeCardArray.Length; j++)
            {
                if (avialbeCardArray[j] == player.holeCards[i])
                {
                    index = i;
                    break;
                }
            }
            // index stays -1 only when no match was found in the inner loop.
            if (index == -1)
            {
                //暗色
                mUnOpenPokerArray[i].color = mColorCardGray;
            }
            else
            {
                //亮色
                mUnOpenPokerArray[i].color = mColorCardWhite;
            }
        }

        //显示带使用牌边框
        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            int index = -1;
            for (int j = 0; j < myAvialbeCardArray.Length; j++)
            {
                if (myAvialbeCardArray[j] == player.holeCards[i])
                {
                    index = i;
                    break;
                }
            }
            if (index >= 0)
            {
                Transform outline = mUnOpenPokerArray[i].transform.Find("SelectPoker");
                outline.gameObject.SetActive(true);
            }
        }
    }



    public void ShowResultWin(PotCmpRes potRes)
    {
        if (mPlayerResult != null)
        {
            // Only the notice type from the pot result is passed on; nothing happens if no result
            // component is assigned.
            mPlayerResult.PlayResult(potRes.winNoticeType);
        }
    }

    public void HideResult()
    {
        if (mPlayerResult != null)
        {
            mPlayerResult.ClosePlayResult();
        }
    }

    public void ClearChip()
    {
        if (mPlayerChip != null)
        {
            mPlayerChip.bjul();
        }
    }

    public void UpdateState()
    {
    }









    void OnDisable()
    {
        if (mHeadButton != null)
        {
            mHeadButton.onClick.RemoveListener(OnHeadButtonClicked);
        }
    }

    void OnDestroy()
    {
        // Drops the serialized references when the component is destroyed.
        mHeadImage = null;
        mZhangJiaImage = null;
        mChipsText = null;
        mTimeCutdown = null;
        mHandCardRoot = null;
        mOpenPokerArray = null;
        mUnOpenPokerArray = null;
        mOpenPokerMaskArray = null;
        mHeadButton = null;
        mPlayerResult = null;
        mAnimator = null;
        mTargetTransform = null;
        mPlayerChip = null;
        mGetChipsAnimation = null;
    }




    /// <summary>
    /// 重置牌桌的状态  为下一局做准备
    /// </summary>
    public void ResetForNextRoun()
    {
        // Turns the card animator off; ShowFirstTimeAnimator turns it back on.
        if (mAnimator != null)
        {
            mAnimator.enabled = false;
        }
        // The card back is loaded from Resources on every reset and shared by all three card
        // arrays.
        Sprite backSprite = Resources.Load("Poker/card_back", typeof(Sprite)) as Sprite;
        for (int i = 0; i < mOpenPokerArray.Length; i++)
        {
            mOpenPokerArray[i].sprite = backSprite;
            mOpenPokerArray[i].gameObject.SetActive(false);
            mOpenPokerArray[i].color = mColorCardWhite;
        }
        // Cancels any deferred card-type text so it cannot appear in the next round.
        mCardTypeAndFeeShowTime = -1;
        if (mCardTypeAndFee != null)
        {
            mCardTypeAndFee.text = string.Empty;
        }

        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            mUnOpenPokerArray[i].sprite = backSprite;
            mUnOpenPokerArray[i].gameObject.SetActive(false);
            mUnOpenPokerArray[i].color = mColorCardWhite;
            // Each face-down slot must have a "SelectPoker" child; ShowComparationCard turns it
            // on.
            Transform outline = mUnOpenPokerArray[i].transform.Find("SelectPoker");
            outline.gameObject.SetActive(false);
        }
        for (int i = 0; i < mOpenPokerMaskArray.Length; i++)
        {
            mOpenPokerMaskArray[i].sprite = backSprite;
            mOpenPokerMaskArray[i].gameObject.SetActive(false);
        }
        if (mHandCardRoot != null)
        {
            // mHandCardRoot must carry an Animator, because the result of GetComponent is used
            // without a check.
            Animator anmiator = mHandCardRoot.GetComponent<Animator>();
            anmiator.enabled = false;
        }
        // mSendCardAnimation is reset without a null check, so it must be assigned.
        mSendCardAnimation.Reset();
        ShowHeadImageGray(false);
        // Also hides the wait text and the all-in child and reinitialises the bet chip, so the
        // seat starts the next round in its default state.
        ReadyPlay(false);
        mHeadImage.transform.Find("touxiang").gameObject.SetActive(false);
        if (mPlayerChip != null)
        {
            mPlayerChip.Init();
        }
    }



    public void GetChipsAnimation(long winchips, long potchips, long fee)
    {
        // Passes this seat to the chip animation, which receives the win and pot amounts; the fee
        // is used only in the text below.
        if (mGetChipsAnimation != null)
        {
            mGetChipsAnimation.Play(winchips, potchips, this);
        }
        // The fee text is deferred by 1.5 s through SetCardType. With fee 20, "{MONEY}" becomes
        // "20", and Update writes the text once 1.5 s of Time.time have passed.
        this.SetCardType(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_FEE).Replace("{MONEY}", fee.ToString()), 1.5f);
    }

    /// <summary>
    /// 玩家下注
    /// </summary>
    public void PlayerBet(enTPBetState state, long score)
    {
        // Starts as BIG_BLIND, so any state not listed below is shown as a big blind.
        JetType chipState = JetType.BIG_BLIND;
        switch (state)
        {
            // All-in, bet and raise all map to the same raise chip.
            case enTPBetState.enTPBetState_ALLIN:
            case enTPBetState.enTPBetState_BET:
            case enTPBetState.enTPBetState_RAISE:
                chipState = JetType.RIASE;
                break;
            case enTPBetState.enTPBetState_BIGBLIND:
                chipState = JetType.BIG_BLIND;
                break;
            case enTPBetState.enTPBetState_SMALLBLIND:
                chipState = JetType.MIN_BLIND;
                break;
            case enTPBetState.enTPBetState_CHECK:
                chipState = JetType.CHECK;
                break;
            case enTPBetState.enTPBetState_CALL:
                chipState = JetType.CALL;
                break;
            case enTPBetState.enTPBetState_FOLD:
                chipState = JetType.FOLD;
                break;
            // A new player's big blind uses the same chip as a regular big blind.
            case enTPBetState.enTPBetState_BIGBLIND_NEWPLAYER:
                chipState = JetType.BIG_BLIND;
                break;

        }
        if (mPlayerChip != null)
        {
            mPlayerChip.bjuo(chipState, score, false);
        }
    }

    /// <summary>
    /// 测试明牌显示的情况
    /// </summary>
    public void TestMingPaiShow(int[] handCards, bool show)
    {
        // Hides the face-up cards and shows every face-down slot. Slots past the end of handCards
        // keep their current sprite. It then plays the first-round animation and clears any
        // card-type text.
        for (int i = 0; i < mOpenPokerArray.Length; i++)
        {
            mOpenPokerArray[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            if (i < handCards.Length)
            {
                mUnOpenPokerArray[i].sprite = Game1Help.GetCardSprite(handCards[i]);
            }
            mUnOpenPokerArray[i].gameObject.SetActive(true);
        }
        ShowFirstTimeAnimator();
        mCardTypeAndFeeShowTime = -1;
        if (mCardTypeAndFee != null)
        {
            mCardTypeAndFee.text = string.Empty;
        }
    }

    void Start()
    {

    }

    void Update()
    {
        // Fires once per deferral: clearing the deadline to -1 stops later frames from writing
        // again.
        if (mCardTypeAndFeeShowTime > 0 && Time.time > mCardTypeAndFeeShowTime)
        {
            mCardTypeAndFeeShowTime = -1;
            mCardTypeAndFee.text = mCardTypeAndFeeShowStr;
        }
        // Test run: sets only the chips label, records the start time, shows the face-up cards,
        // plays "chuxian" if the hand root has an Animator, logs the position and scale of Poker0
        // and Poker1, and skips the deferred-text check for this frame.
        if (isTest)
        {
            isTest = false;
            SetChipsText(testChips);
            testStartTime = Time.realtimeSinceStartup;
            for (int i = 0; i < mOpenPokerArray.Length; i++)
            {
                mOpenPokerArray[i].gameObject.SetActive(true);
            }

            Animator anmiator = mHandCardRoot.GetComponent<Animator>();
            if (anmiator != null)
            {
                anmiator.Play("chuxian", 0, 0);
            }
            Transform card1 = mHandCardRoot.transform.Find("Poker0");
            Debug.LogError("chuxian:" + card1.transform.localPosition.x + ":" + card1.transform.localPosition.y + ":" + card1.transform.localScale.x + ":" + card1.transform.localScale.y + ":" + (Time.realtimeSinceStartup - testStartTime));
            card1 = mHandCardRoot.transform.Find("Poker1");
            Debug.LogError("chuxian2:" + card1.transform.localPosition.x + ":" + card1.transform.localPosition.y + ":" + card1.transform.localScale.x + ":" + card1.transform.localScale.y + ":" + (Time.realtimeSinceStartup - testStartTime));
            return;

        }


        // Keeps logging every frame for 0.7 s of real time after a test run. For example, with a
        // start of 100.0 a frame at 100.5 logs and one at 100.8 does not.
        if (Time.realtimeSinceStartup - testStartTime < 0.7f)
        {
            Transform card1 = mHandCardRoot.transform.Find("Poker0");
            Debug.LogError("chuxian:" + card1.transform.localPosition.x + ":" + card1.transform.localPosition.y + ":" + card1.transform.localScale.x + ":" + card1.transform.localScale.y + ":" + (Time.realtimeSinceStartup - testStartTime));
            card1 = mHandCardRoot.transform.Find("Poker1");
            Debug.LogError("chuxian2:" + card1.transform.localPosition.x + ":" + card1.transform.localPosition.y + ":" + card1.transform.localScale.x + ":" + card1.transform.localScale.y + ":" + (Time.realtimeSinceStartup - testStartTime));
            return;
        }
    }



    #region UI直接调用函数
    /// <summary>
    /// 设置玩家个人信息
    /// </summary>
    public void InitPlayerInfo(ClientProto.RoomMember roomMember)
    {
        // Stores the member that GetChips, SetChips and OnHeadButtonClicked read, so this must run
        // before them.
        mRoomMember = roomMember;
        SetNickName(roomMember.name);
        SetChipsText(roomMember.jetton);
        int icon = 0;
        // A null or empty icon string maps to icon 0.
        if (roomMember.icon == null || (roomMember.icon != null && roomMember.icon.Length == 0))
        {
            icon = 0;
        }
        else
        {
            // int.Parse throws FormatException if the icon text is not an integer.
            icon = int.Parse(roomMember.icon);
        }
        mHeadImage.sprite = PageManager.baz(icon);

        if (mZhangJiaImage != null)
        {
            bool isZhang = UIGame4Root.GetInstance().IsZhuangPlayer(mRoomMember.chair);
        }
        //设置扑克为 牌背
        Sprite backSprite = (Sprite)Resources.Load("Poker/card_back", typeof(Sprite));
        for (int i = 0; i < mOpenPokerArray.Length; i++)
        {
            mOpenPokerArray[i].sprite = backSprite;
            mOpenPokerArray[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < mUnOpenPokerArray.Length; i++)
        {
            mUnOpenPokerArray[i].sprite = backSprite;
            mUnOpenPokerArray[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < mOpenPokerMaskArray.Length; i++)
        {
            mOpenPokerMaskArray[i].sprite = backSprite;
            mOpenPokerMaskArray[i].gameObject.SetActive(false);
        }
        // mTimeCutdown is used here without a null check, so it must be assigned.
        mTimeCutdown.gameObject.SetActive(false);

        // Cancels any deferred card-type text left from a previous member.
        mCardTypeAndFeeShowTime = -1;
        if (mCardTypeAndFee != null)
        {
            mCardTypeAndFee.text = string.Empty;
        }
    }

    /// <summary>
    /// 显示历史记录中的玩家信息
    /// </summary>
    public void ShowHistoryPlayerInfo(hisMemberInfo memberInfo, bool isZhuang)
    {
        // Name and chips label always change, and the label shows winJetton rather than a balance.
        // Everything else runs only when bIsSet is true. mRoomMember is not replaced, so the chip
        // getters and the head button still refer to the member from InitPlayerInfo.
        int[] handCards = memberInfo.handCards;
        string iconStr = memberInfo.icon;
        long winJetton = memberInfo.winJetton;
        bool isSet = memberInfo.bIsSet;
        bool isPlay = memberInfo.bIsPlay;
        Debug.LogError("SetNickName;" + memberInfo.name);
        SetNickName(memberInfo.name);
        SetChipsText(winJetton);
        if (isSet)
        {
            ShowHeadImageGray(false);
            if (mPlayerChip != null)
            {
                mPlayerChip.Init();
            }
            // Clears the label and any deferred text first, so the fee below replaces rather than
            // adds to earlier text.
            SetCardType(string.Empty, -1);
            if (memberInfo.feeJetton > 0)
            {
                // The fee is written immediately, and only when it is above zero.
                SetCardType(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_FEE).Replace("{MONEY}", memberInfo.feeJetton.ToString()), -1);
            }
            // mPlayerResult is used without a null check here.
            mPlayerResult.PlaySingleWinText(winJetton > 0);
            int icon = 0;
            if (iconStr == null || (iconStr != null && iconStr.Length == 0))
            {
                icon = 0;
            }
            else
            {
                icon = int.Parse(iconStr);
            }
            mHeadImage.sprite = PageManager.baz(icon);
            if (mZhangJiaImage != null)
            {
                if (isZhuang)
                {
                    // The marker is shown or hidden directly from isZhuang, without the tween
                    // ShowZhangJia uses.
                    mZhangJiaImage.gameObject.SetActive(true);
                }
                else
                {
                    mZhangJiaImage.gameObject.SetActive(false);
                }
            }
            mTimeCutdown.gameObject.SetActive(false);
            // betState 1 is checked before bIsPlay, so a folded player is shown folded even if
            // bIsPlay is true.
            if (memberInfo.betState == 1)
            {
                //弃牌
                for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                {
                    mUnOpenPokerArray[i].gameObject.SetActive(false);
                }
                ShowHeadImageGray(true);
                if (mPlayerChip != null)
                {
                    mPlayerChip.bjun(JetType.FOLD);
                }
            }
            else if (isPlay)
            {
                // Slots covered by handCards get face sprites and are shown; any extra slots are
                // hidden.
                for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                {
                    if (i < handCards.Length)
                    {
                        mUnOpenPokerArray[i].sprite = Game1Help.GetCardSprite(handCards[i]);
                        mUnOpenPokerArray[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        mUnOpenPokerArray[i].gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                // Neither folded nor playing: the hand is hidden and the avatar grayed.
                for (int i = 0; i < mUnOpenPokerArray.Length; i++)
                {
                    mUnOpenPokerArray[i].gameObject.SetActive(false);
                }
                ShowHeadImageGray(true);
            }
        }
    }


    //显示头像暗色
    private void ShowHeadImageGray(bool gray)
    {
        // Un-graying uses the card white, which is full white.
        if (gray)
        {
            mHeadImage.color = mColorHeadGray;
        }
        else
        {
            mHeadImage.color = mColorCardWhite;
        }
    }


    private void OnHeadButtonClicked()
    {
        // The sound call runs before the member check, so it plays on every click.
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        // mRoomMember must be set, because its id is read without a null check.
        if (Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id.Equals(mRoomMember.id))
        {
            // Both branches open the page with the same call; they differ only in which profile
            // components receive the member.
            GameObject page = PageManager.bax(PageManager.uxx(), false);
            if (page != null)
            {
                // For the player's own seat only the component on the page's root object is used.
                UIGame4ProfilePage uiProfile = page.GetComponent<UIGame4ProfilePage>();
                if (uiProfile != null)
                {
                    uiProfile.ShowMemberInfo(mRoomMember);
                }
            }
        }
        else
        {
            GameObject page = PageManager.bax(PageManager.uxx(), false);
            if (page != null)
            {
                // For other players, every active UIGame4ProfilePage on the page or its children
                // is given the member.
                UIGame4ProfilePage[] allProfile = page.GetComponentsInChildren<UIGame4ProfilePage>();
                if (allProfile != null)
                {
                    foreach (UIGame4ProfilePage uiProfile in allProfile)
                    {
                        if (uiProfile != null)
                        {
                            uiProfile.ShowMemberInfo(mRoomMember);
                        }
                    }
                }
            }
        }
    }


    #endregion

}
