/*
 * Drives one seat's widget at a card table: the avatar, name and chip count, the bet badge, the
 * dealer marker, two hand cards, the pair of shared table cards and the win/loss badge. Other code
 * fills the seat with UpdateBaseInfo and empties it with UpdateStandUp. Between those, it steps a
 * round through the card, bet and result methods, and ResetGame clears the seat for the next
 * round. Chip labels count up or down through OnTableChange, a DOTween counter that every animated
 * chip update goes through. Timed sequences run as coroutines, so ResetGame's StopAllCoroutines
 * cancels any that are still waiting; tweens already started keep running.
 */
using System.Collections;
using System.Collections.Generic;
using ClientProto;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIGame9Player : MonoBehaviour
{
    public delegate void VoidCallback();

    public delegate void TableChangeCallback();

    [SerializeField]
    private GameObject imgSit;

    [SerializeField]
    private GameObject imgBander;

    [SerializeField]
    private GameObject imgWait;

    [SerializeField]
    private GameObject grey;

    [SerializeField]
    private Text playerName;

    [SerializeField]
    private Text playerJetton;

    [SerializeField]
    private Text addCoinNum;

    [SerializeField]
    private GameObject mCoin;

    [SerializeField]
    private Image sieveNum;

    /// <summary>
    /// Indexed by a single digit from 0 to 9, so at least ten sprites are needed.
    /// </summary>
    [SerializeField]
    private Sprite[] sieveNums;

    [SerializeField]
    private GameObject win;

    /// <summary>
    /// UpdateBaseInfo reads indices 0 to 5, so at least six sprites are needed: 1, 2 and 3 for the
    /// local player and 0, 4 and 5 for others.
    /// </summary>
    [SerializeField]
    private Sprite[] coinBg;

    /// <summary>
    /// Index 0 is the up arrow shown on a win and index 1 the arrow shown on a loss.
    /// </summary>
    [SerializeField]
    private Sprite[] arrows;

    [SerializeField]
    private GameObject winOrLoss;

    [SerializeField]
    private GameObject winOrLoss1;

    [SerializeField]
    private GameObject leftCard;

    /// <summary>
    /// Exactly two entries are read, and each must have a child named BigDragCardBack that covers
    /// the card face.
    /// </summary>
    [SerializeField]
    private Image[] leftCardHand;

    [SerializeField]
    private GameObject greyMask;

    [SerializeField]
    private GameObject selfCircle;

    /// <summary>
    /// Set to the seat number when the local player taps this seat's sit button.
    /// </summary>
    private int mSelf;

    /// <summary>
    /// Only assigned in UpdateStandUp, then handed to the buy-in page when the player taps to sit.
    /// </summary>
    private string mRoomID;

    [SerializeField]
    private GameObject mPsRootGo1;

    [SerializeField]
    private GameObject mPsRootGo2;

    [SerializeField]
    private Transform mRpStartTf;

    [SerializeField]
    private Transform mRpEndTf1;

    [SerializeField]
    private Transform mRpEndTf2;

    //如果是竖版位置不一样
    [SerializeField]
    private Transform mRpStartTf_v;

    [SerializeField]
    private Transform mRpEndTf1_v;

    [SerializeField]
    private Transform mRpEndTf2_v;

    [SerializeField]
    private Transform centerCard;

    [SerializeField]
    private Image mSurpriseCardImg;

    [SerializeField]
    private Image mSurpriseCardImg1;

    //竖版和横版的到桌子上的牌位置不一样，需指定
    [SerializeField]
    private Image mSurpriseCardImg_v;

    [SerializeField]
    private Image mSurpriseCardImg1_v;

    /// <summary>
    /// Paired by index with serCard: InitScreenCard puts each screen card back at the matching
    /// serCard position.
    /// </summary>
    [SerializeField]
    private GameObject[] screenCard;

    [SerializeField]
    private Transform[] serCard;

    /// <summary>
    /// Vector3.zero means "not yet captured"; OnBanderMove stores the marker's world position here
    /// the first time it shows the marker.
    /// </summary>
    private Vector3 mInitPos = Vector3.zero;

    /// <summary>
    /// A one-based seat number set in UpdateStandUp; it stays -1 until that call.
    /// </summary>
    private int mChairID = -1;

    /// <summary>
    /// Local target positions that table and screen cards fly to so they land on the two hand
    /// slots.
    /// </summary>
    private Vector3 handCardL = new Vector3(-114f, 21f, 0f);

    private Vector3 handCardR = new Vector3(-74.3f, 21f, 0f);

    private Vector3 screenCard1 = new Vector3(-46f, -210f, 0f);

    private Vector3 screenCard2 = new Vector3(75f, 210f, 0f);

    /// <summary>
    /// The marker's resting local position, taken in Start and enforced every frame by Update.
    /// </summary>
    private Vector3 banderPos = Vector3.zero;

    /// <summary>
    /// Resting local positions of the two table cards, taken in Start; ShowSurpriseCard moves the
    /// cards back here before each reveal.
    /// </summary>
    private Vector3 mCurTbCardL;

    private Vector3 mCurTbCardR;

    /// <summary>
    /// Start fills these from the same positions as the landscape pair, so both layouts begin from
    /// identical spots.
    /// </summary>
    private Vector3 mCurTbCardL_v;
    private Vector3 mCurTbCardR_v;

    private string myName;

    /// <summary>
    /// The chip count this seat last showed as final; it can differ from the label while a counter
    /// tween is running.
    /// </summary>
    private long curChairJeeton;

    /// <summary>
    /// Holds the tween most recently started by OnTableChange; each call overwrites it, and the
    /// completion of a tween sets it back to null.
    /// </summary>
    private Tweener mTablePotChange;

    public long M_CurChairJeeton { get => curChairJeeton; }
    public string M_myName { get => myName; set => myName = value; }

    /// <summary>
    /// Removes the win badge 1.5 seconds after ShowWinStatus shows it.
    /// </summary>
    private IEnumerator HideWinLater()
    {
        yield return new WaitForSeconds(1.5f);

        win.SetActive(false);
    }

    /// <summary>
    /// Sets both the stored count and the label at once, with no animation.
    /// </summary>
    public void SetChairJetton(long jetton)
    {
        curChairJeeton = jetton;
        playerJetton.text = CoinFormat.Kmb2(jetton);
    }

    public void ShowSitButton(bool status)
    {
        imgSit.SetActive(status);
    }

    /// <summary>
    /// 防止加注框长度不够
    /// </summary>
    private void ResizeAddCoinBg()
    {
        // The background is kept 50 units wider than the text, and the coin icon sits 5 units
        // inside its left edge. For a 40-unit text width, the background is 90 wide and the icon
        // sits at x = -45 + 5 = -40.
        float width = addCoinNum.preferredWidth;
        addCoinNum.transform.parent.Find("ImageBg").GetComponent<RectTransform>().sizeDelta = new Vector2(width + 50f, 26f);
        addCoinNum.transform.parent.Find("Image").localPosition = new Vector3((-width - 50f) / 2f + 5f, 0f, 0f);
    }

    /// <summary>
    /// 需要移动庄的时候
    /// </summary>
    public Tween OnBanderMove(bool status, Transform model, bool isBack = false)
    {
        if (status)
        {
            imgBander.gameObject.SetActive(true);
            // Captured only once, so later calls always return the marker to the position it had
            // when first shown.
            if (mInitPos == Vector3.zero)
            {
                mInitPos = imgBander.transform.position;
            }
            if (model != null)
            {
                imgBander.transform.position = model.position;
            }
            else
            {
                imgBander.transform.position = mInitPos;
            }
            // A zero-duration tween back to mInitPos, so the jump to the model is undone on the
            // next tween update. Callers get a Tween they can wait on or chain.
            return imgBander.GetComponent<RectTransform>().DOMove(mInitPos, 0f);
        }
        imgBander.gameObject.SetActive(false);
        // Callers receive null when the marker is hidden.
        return null;
    }

    private void Update()
    {
        // Pins the marker to its Start position every frame, which overrides any position change
        // made elsewhere.
        if (imgBander.transform.localPosition != banderPos)
        {
            imgBander.transform.localPosition = banderPos;
        }
    }

    public void UpdateBaseInfo(RoomMember roomMember, bool isSelf)
    {
        // An empty or missing icon string falls back to icon 0. Any other value goes through
        // int.Parse, which throws on text that is not a number.
        grey.SetActive(true);
        string icon = roomMember.icon;
        int iconId = 0;
        if (icon == null || icon != null && icon.Length == 0)
        {
            iconId = 0;
        }
        else
        {
            iconId = int.Parse(icon);
        }
        grey.GetComponent<Image>().sprite = PageManager.baz(iconId);
        playerName.text = roomMember.name;
        myName = roomMember.name;
        // Clears leftover round state (sit button, marker, badges, bet badge) before the new
        // member's data is shown.
        DefualtStatus();
        curChairJeeton = roomMember.jetton;
        playerJetton.text = CoinFormat.Kmb2(roomMember.jetton);
        // The local player gets a different set of backgrounds plus a highlight circle, so the
        // player can find their own seat.
        if (isSelf)
        {
            grey.transform.Find("ImgMoney").GetComponent<Image>().sprite = coinBg[1];
            grey.transform.Find("ImgMoney/Image").GetComponent<Image>().sprite = coinBg[2];
            grey.transform.Find("ImageAddCoin/ImageBg").GetComponent<Image>().sprite = coinBg[1];
            grey.transform.Find("ImageAddCoin/Image").GetComponent<Image>().sprite = coinBg[3];
            selfCircle.SetActive(true);
            winOrLoss.transform.Find("ImageBg").GetComponent<Image>().sprite = coinBg[1];
        }
        else
        {
            grey.transform.Find("ImgMoney").GetComponent<Image>().sprite = coinBg[0];
            grey.transform.Find("ImgMoney/Image").GetComponent<Image>().sprite = coinBg[4];
            grey.transform.Find("ImageAddCoin/ImageBg").GetComponent<Image>().sprite = coinBg[0];
            grey.transform.Find("ImageAddCoin/Image").GetComponent<Image>().sprite = coinBg[5];
            selfCircle.SetActive(false);
            winOrLoss.transform.Find("ImageBg").GetComponent<Image>().sprite = coinBg[0];
        }
    }
    /// <summary>
    /// 第一个参数控制加注栏的显示和隐藏,第二个参数添加钱,第三个参数玩家的剩余钱
    /// </summary>
    public void UpdateAddCoinState(bool status, long addNum, long replyNum, bool isAnim = true, bool isJia = false)
    {
        // The seat's chip label counts from replyNum to replyNum, so it ends showing replyNum. The
        // bet label counts up from 0 to addNum and resizes its background on every step so the
        // longer text still fits.
        grey.transform.Find("ImageAddCoin").gameObject.SetActive(status);
        long num = 0L;
        num = replyNum;
        if (isAnim)
        {
            OnTableChange(num, playerJetton, false, true, null, replyNum, false, 0.5f);
            OnTableChange(addNum, addCoinNum, false, true, ResizeAddCoinBg, 0L, false, 0.5f);
        }
        else
        {
            playerJetton.text = CoinFormat.Kmb2(num);
            addCoinNum.text = CoinFormat.Kmb2(addNum);
        }
    }

    /// <summary>
    /// 隐藏加注数字牌
    /// </summary>
    public void ShowAnimCardState(bool status, bool animStatus)
    {
        leftCard.SetActive(status);
        // When animStatus is false, the backs of both hand cards are hidden, so their faces show.
        leftCardHand[0].transform.Find("BigDragCardBack").gameObject.SetActive(animStatus);
        leftCardHand[1].transform.Find("BigDragCardBack").gameObject.SetActive(animStatus);
    }

    /// <summary>
    /// 设置玩家默认状态
    /// </summary>
    private void DefualtStatus()
    {
        imgSit.SetActive(false);
        imgBander.SetActive(false);
        winOrLoss.SetActive(false);
        winOrLoss1.SetActive(false);
        grey.transform.Find("ImageAddCoin").gameObject.SetActive(false);
        win.SetActive(false);
    }

    /// <summary>
    /// 用户站起来,清空信息
    /// </summary>
    public void UpdateStandUp(string roomId, int chairIndex)
    {
        // Hides the seat, clears name and chips, and records the room and a one-based seat number
        // (chair index 2 becomes 3). The sit button then uses these for a later sit request.
        grey.SetActive(false);
        winOrLoss.SetActive(false);
        winOrLoss1.SetActive(false);
        grey.GetComponent<Image>().sprite = null;
        playerName.text = string.Empty;
        curChairJeeton = 0L;
        mRoomID = roomId;
        mChairID = chairIndex + 1;
        myName = string.Empty;
        // Stops both particle systems under the first effect root in case a reveal was in
        // progress.
        mPsRootGo1.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
        mPsRootGo1.transform.GetChild(1).GetComponent<ParticleSystem>().Stop();
        mSurpriseCardImg.gameObject.SetActive(false);
        mSurpriseCardImg1.gameObject.SetActive(false);
    }

    //牌局重置
    public void ResetGame()
    {
        // Cancels the pending win-badge hide, the win/loss counter and any running reveal
        // sequence. Tweens that have already started are not stopped by this call.
        this.StopAllCoroutines();
        // The label may have been left mid-count by a cancelled animation, so it is reset to the
        // stored final count.
        playerJetton.text = CoinFormat.Kmb2(curChairJeeton);
        greyMask.SetActive(false);
        mCoin.SetActive(false);
        win.SetActive(false);
        sieveNum.gameObject.SetActive(false);
        winOrLoss.SetActive(false);
        winOrLoss1.SetActive(false);
        addCoinNum.transform.parent.gameObject.SetActive(false);
        imgWait.SetActive(false);
        mSurpriseCardImg.gameObject.SetActive(false);
        mSurpriseCardImg1.gameObject.SetActive(false);
        mPsRootGo1.SetActive(false);
        mPsRootGo2.SetActive(false);
        leftCard.SetActive(false);

        // The hand cards are turned back to 0 degrees with their backs showing, which undoes the
        // flip done by UpdateCardNopNum.
        leftCardHand[0].transform.localRotation = Quaternion.Euler(Vector3.zero);
        leftCardHand[0].gameObject.SetActive(true);
        leftCardHand[0].transform.Find("BigDragCardBack").gameObject.SetActive(true);

        leftCardHand[1].transform.localRotation = Quaternion.Euler(Vector3.zero);
        leftCardHand[1].gameObject.SetActive(true);
        leftCardHand[1].transform.Find("BigDragCardBack").gameObject.SetActive(true);

        InitScreenCard();
    }

    /// <summary>
    /// With null input, nothing is changed, including the score sprite.
    /// </summary>
    public void UpdateCardNumberNopNum(int[] num = null)
    {
        if (num == null)
        {
            return;
        }
        UIGame9Root.GetInstance().SetCardPointImage(leftCard.transform.GetChild(0).GetComponent<Image>(), num[0]);
        UIGame9Root.GetInstance().SetCardPointImage(leftCard.transform.GetChild(1).GetComponent<Image>(), num[1]);
        // Adds all four decimal digits of the two card values and keeps the last digit. For 23 and
        // 15: 3+2+5+1 = 11, which shows sprite 1. For 7 and 3: 10, which shows sprite 0. For
        // non-negative input, the index is always 0 to 9.
        int num2 = num[0] % 10 + num[0] / 10 % 10 + (num[1] % 10 + num[1] / 10 % 10);
        if (num2 > 9)
        {
            sieveNum.sprite = sieveNums[num2 % 10];
        }
        else
        {
            sieveNum.sprite = sieveNums[num2];
        }
    }

    /// <summary>
    /// Reads cards[0] and cards[1], so the array needs at least two values.
    /// </summary>
    public void UpdateHandCards(int[] cards)
    {
        for (int i = 0; i < 2; i++)
        {
            UIGame9Root.GetInstance().SetCardPointImage(leftCardHand[i].GetComponent<Image>(), cards[i]);
        }
    }

    public Transform GetBanderTransform()
    {
        if (imgBander.gameObject.activeSelf)
        {
            return imgBander.transform;
        }
        return null;
    }

    /// <summary>
    /// Shows or hides the wait icon and the first two children of greyMask; greyMask itself is
    /// switched by ShowScreenCardBack and ResetGame.
    /// </summary>
    public void UpdateGreyMaskStatus(bool status)
    {
        imgWait.SetActive(status);
        for (int i = 0; i < 2; i++)
        {
            greyMask.transform.GetChild(i).gameObject.SetActive(status);
        }
    }

    /// <summary>
    /// 对桌面的数字做变化
    /// </summary>
    public void OnTableChange(long value, Text label, bool padZero, bool formatKB, TableChangeCallback onStep = null, long from = 0L, bool showPlus = false, float duration = 0.5f)
    {
        // Tweens a float from `from` to `value` and floors it on each step. Values above
        // 9999999999 are capped during the count. If padZero is set, the number is padded to nine
        // digits; otherwise, if formatKB is set, it goes through Kmb2. onStep runs after each
        // label update.
        mTablePotChange = DOTween.To(delegate (float x)
        {
            long num = (long)Mathf.Floor(x);
            if (num > 9999999999L)
            {
                num = 9999999999L;
            }
            string text = num.ToString();
            if (padZero)
            {
                text = text.PadLeft(9, '0');
            }
            else
            {
                if (formatKB)
                {
                    text = CoinFormat.Kmb2(num);
                }
            }
            label.text = text;
            if (onStep != null)
            {
                onStep();
            }
        }, (float)from, (float)value, duration).OnComplete(delegate
        {
            mTablePotChange = null;
            if (padZero)
            {
                label.text = value.ToString().PadLeft(9, '0');
            }
            else
            {
                if (formatKB)
                {
                    if (showPlus && value > 0)
                    {
                        label.text = "+" + CoinFormat.Kmb2(value);
                    }
                    else
                    {
                        label.text = CoinFormat.Kmb2(value);
                    }
                }
                else
                {
                    label.text = value.ToString();
                }
            }
        });
    }

    public void UpdateBandarQDK(int myid, int schar, long userget, int betType)
    {
        // If the page lookup returns an object that has a UIBandarQStakesPage, the four values are
        // passed straight to it; otherwise nothing happens.
        GameObject dialogObj = PageManager.baw(PageManager.ua, mr.xg);
        if (dialogObj != null)
        {
            UIBandarQStakesPage uibandar = dialogObj.GetComponent<UIBandarQStakesPage>();
            if (uibandar != null)
            {
                uibandar.SetMsg(myid, schar, userget, betType);
            }
        }
    }

    private void OnEnable()
    {
        // OnDisable removes this same listener, so turning the seat off and on never adds a second
        // click handler.
        imgSit.GetComponent<Button>().onClick.AddListener(OnSitBtnClick);
    }

    /// <summary>
    /// 赢家展示飘钱动画
    /// </summary>
    private IEnumerator UpdateWinStatusAnim(bool status, long changeCoin, long realCoin, long checkCoin, long startCoin = 0L)
    {
        // Waits for the win badge from ShowWinStatus to finish before swapping in the amount
        // badge.
        yield return new WaitForSeconds(1.5f);
        win.SetActive(false);
        winOrLoss.SetActive(status);
        winOrLoss1.SetActive(status);
        winOrLoss.transform.Find("Text").GetComponent<Text>().text = CoinFormat.Kmb2(changeCoin);
        // Resizes the badge background to the amount text with the same width + 50 rule used by
        // ResizeAddCoinBg.
        float width = (winOrLoss.transform.Find("Text").GetComponent<Text>()).preferredWidth;
        winOrLoss.transform.Find("ImageBg").GetComponent<RectTransform>().sizeDelta = new Vector2(width + 50f, 26f);
        winOrLoss.transform.Find("Image").localPosition = new Vector3((-width - 50f) / 2f + 5f, 0f, 0f);
        // The second badge grows from 0.3 to full scale while the amount text rises from y -78 to
        // y 34, both over 1 second.
        winOrLoss1.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 0.3f);
        winOrLoss.GetComponent<RectTransform>().localPosition = new Vector3(6.7f, -78f, 0f);
        winOrLoss1.transform.DOScale(new Vector3(1f, 1f, 1f), 1f);
        // The chip label counts from startCoin to realCoin only after the rise ends, and only when
        // changeCoin is positive or checkCoin is zero; otherwise just the badge moves.
        if (changeCoin > 0 || checkCoin == 0)
        {
            winOrLoss.transform.DOLocalMoveY(34f, 1f).OnComplete(() =>
            {
                OnTableChange(realCoin, playerJetton, false, true, null, startCoin);
            });
        }
        else
        {
            winOrLoss.transform.DOLocalMoveY(34f, 1f);
        }
    }

    public void UpdateCardNopNum(int[] num = null)
    {
        // Sets both card faces and the score sprite first, so the faces are ready before the flip
        // shows them.
        UpdateCardNumberNopNum(num);

        leftCard.SetActive(true);
        sieveNum.gameObject.SetActive(true);
        Sequence seq = DOTween.Sequence();
        // Each card turns to 90 degrees (edge-on), hides its back through OnStep1 or OnStep2, then
        // turns on to 180 degrees. The two cards flip one after the other, 0.8 seconds in total.
        seq.Append(leftCardHand[0].transform.DOLocalRotate(new Vector3(0f, 90f, 0f), 0.2f).OnComplete(new TweenCallback(OnStep1)));
        seq.Append(leftCardHand[0].transform.DOLocalRotate(new Vector3(0f, 180f, 0f), 0.2f));
        seq.Append(leftCardHand[1].transform.DOLocalRotate(new Vector3(0f, 90f, 0f), 0.2f).OnComplete(new TweenCallback(OnStep2)));
        seq.Append(leftCardHand[1].transform.DOLocalRotate(new Vector3(0f, 180f, 0f), 0.2f));
    }


    public void ShowBanderIcon(bool status)
    {
        imgBander.SetActive(status);
    }

    private void OnDestroy()
    {
        // Releases the avatar sprite reference when the seat is destroyed.
        grey.GetComponent<Image>().sprite = null;
    }

    /// <summary>
    /// Reveals the two shared cards for this seat. Two particle roots fly from the start marker to
    /// the end markers, a burst plays, and the cards appear at the table slots. The cards then fly
    /// into the hand slots, and the seat finally switches to showing its hand cards. Timeline:
    /// flight 0.3 s, burst at 0.3 s, cards shown at 0.4 s, burst stopped at 0.7 s, fly to hand at
    /// 1.7 s, switch at 3.2 s.
    /// </summary>
    public IEnumerator ShowSurpriseCard(int[] nop)
    {
        if (mPsRootGo1 != null && mPsRootGo2 != null)
        {
            mPsRootGo1.SetActive(false);
            mPsRootGo2.SetActive(false);
        }

        if (mSurpriseCardImg != null)
        {
            mSurpriseCardImg.gameObject.SetActive(false);
            // A positive z component of the seat's local rotation quaternion picks the portrait
            // set of positions and marker transforms.
            if (this.gameObject.transform.localRotation.z > 0)
            {
                // In this layout, the card's z rotation is forced to 90 degrees.
                mSurpriseCardImg.rectTransform.rotation = Quaternion.Euler(new Vector3(mRpEndTf1.rotation.x, mRpEndTf1.rotation.y, 90f));
                mSurpriseCardImg.transform.localPosition = this.mCurTbCardL_v;
            }
            else
            {
                mSurpriseCardImg.rectTransform.rotation = Quaternion.Euler(mRpEndTf1.rotation.eulerAngles);
                mSurpriseCardImg.transform.localPosition = this.mCurTbCardL;
            }
            mSurpriseCardImg1.gameObject.SetActive(false);

            if (this.gameObject.transform.localRotation.z > 0)
            {
                mSurpriseCardImg1.rectTransform.rotation = Quaternion.Euler(new Vector3(mRpEndTf2.rotation.x, mRpEndTf2.rotation.y, 90f));
                mSurpriseCardImg1.transform.localPosition = this.mCurTbCardR_v;
            }
            else
            {
                mSurpriseCardImg1.rectTransform.rotation = Quaternion.Euler(mRpEndTf2.rotation.eulerAngles);
                mSurpriseCardImg1.transform.localPosition = this.mCurTbCardR;
            }
        }



        //给隐藏的公共牌设置牌值，待公共牌展示之后再显示，为了兼容发牌动效
        leftCard.SetActive(false);
        for (int i = 0; i < 2; i++)
        {
            Image image = leftCard.transform.GetChild(i).GetComponent<Image>();
            UIGame9Root.GetInstance().SetCardPointImage(image, nop[i]);
        }
        // Same last-digit score as UpdateCardNumberNopNum. It is set now, while the cards stay
        // hidden, and shown later by ShowScreenCardState.
        int num = nop[0] % 10 + nop[0] / 10 % 10 + (nop[1] % 10 + nop[1] / 10 % 10);
        if (num > 9)
        {
            sieveNum.sprite = sieveNums[num % 10];
        }
        else
        {
            sieveNum.sprite = sieveNums[num];
        }

        if (mPsRootGo1 != null)
        {
            if (this.gameObject.transform.localRotation.z > 0)
            {
                mPsRootGo1.transform.localPosition = mRpStartTf_v.localPosition;
                // The rotation keeps only the Euler x angle of the start transform.
                mPsRootGo1.transform.localRotation = Quaternion.Euler(mRpStartTf_v.localRotation.eulerAngles.x, 0f, 0f);
                mPsRootGo1.transform.localScale = mRpEndTf1_v.localScale;
            }
            else
            {
                mPsRootGo1.transform.localPosition = mRpStartTf.localPosition;
                mPsRootGo1.transform.localRotation = Quaternion.Euler(mRpStartTf.localRotation.eulerAngles.x, 0f, 0f);
                mPsRootGo1.transform.localScale = mRpEndTf1.localScale;
            }
            mPsRootGo1.SetActive(true);
            // Both effect systems start stopped; the trail (child 1) plays first, during the
            // flight.
            mPsRootGo1.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
            mPsRootGo1.transform.GetChild(1).GetComponent<ParticleSystem>().Stop();

            if (this.gameObject.transform.localRotation.z > 0)
            {
                mPsRootGo2.transform.localPosition = mRpStartTf_v.localPosition;
                mPsRootGo2.transform.localRotation = Quaternion.Euler(mRpStartTf_v.localRotation.eulerAngles.x, 0f, 0f);
                mPsRootGo2.transform.localScale = mRpEndTf2_v.localScale;
            }
            else
            {
                mPsRootGo2.transform.localPosition = mRpStartTf.localPosition;
                mPsRootGo2.transform.localRotation = Quaternion.Euler(mRpStartTf.localRotation.eulerAngles.x, 0f, 0f);
                mPsRootGo2.transform.localScale = mRpEndTf2.localScale;
            }
            mPsRootGo2.SetActive(true);
            mPsRootGo2.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
            mPsRootGo2.transform.GetChild(1).GetComponent<ParticleSystem>().Stop();

            mPsRootGo1.transform.GetChild(1).gameObject.SetActive(true);
            mPsRootGo1.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
            mPsRootGo2.transform.GetChild(1).gameObject.SetActive(true);
            mPsRootGo2.transform.GetChild(1).GetComponent<ParticleSystem>().Play();

            if (this.gameObject.transform.localRotation.z > 0)
            {
                mPsRootGo1.transform.DOMove(mRpEndTf1_v.position, 0.3f);
                mPsRootGo1.transform.DOLocalRotate(mRpEndTf1_v.localRotation.eulerAngles, 0.3f);
                // The scale tween waits 0.3 seconds so that it starts after the move and rotation
                // tweens have finished.
                mPsRootGo1.transform.DOScale(new Vector3(mRpEndTf1_v.localScale.x * 1f, mRpEndTf1_v.localScale.y * 1f, mRpEndTf1_v.localScale.z * 1f), 0.15f).SetDelay(0.3f);
            }
            else
            {
                mPsRootGo1.transform.DOMove(mRpEndTf1.position, 0.3f);
                mPsRootGo1.transform.DOLocalRotate(mRpEndTf1.localRotation.eulerAngles, 0.3f);
                mPsRootGo1.transform.DOScale(new Vector3(mRpEndTf1.localScale.x * 1f, mRpEndTf1.localScale.y * 1f, mRpEndTf1.localScale.z * 1f), 0.15f).SetDelay(0.3f);
            }
            if (this.gameObject.transform.localRotation.z > 0)
            {
                mPsRootGo2.transform.DOMove(mRpEndTf2_v.position, 0.3f);
                mPsRootGo2.transform.DOLocalRotate(mRpEndTf2_v.localRotation.eulerAngles, 0.3f);
                mPsRootGo2.transform.DOScale(new Vector3(mRpEndTf2_v.localScale.x * 1f, mRpEndTf2_v.localScale.y * 1f, mRpEndTf2_v.localScale.z * 1f), 0.15f).SetDelay(0.3f);
            }
            else
            {
                mPsRootGo2.transform.DOMove(mRpEndTf2.position, 0.3f);
                mPsRootGo2.transform.DOLocalRotate(mRpEndTf2.localRotation.eulerAngles, 0.3f);
                mPsRootGo2.transform.DOScale(new Vector3(mRpEndTf2.localScale.x * 1f, mRpEndTf2.localScale.y * 1f, mRpEndTf2.localScale.z * 1f), 0.15f).SetDelay(0.3f);
            }

            // On arrival, the burst (child 0) starts, and the trail is stopped 0.1 seconds later.
            yield return new WaitForSeconds(0.3f);
            mPsRootGo1.transform.GetChild(0).gameObject.SetActive(true);
            mPsRootGo1.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
            mPsRootGo2.transform.GetChild(0).gameObject.SetActive(true);
            mPsRootGo2.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
            yield return new WaitForSeconds(0.1f);
            mPsRootGo1.transform.GetChild(1).GetComponent<ParticleSystem>().Stop();
            mPsRootGo1.transform.GetChild(1).gameObject.SetActive(false);
            mPsRootGo2.transform.GetChild(1).GetComponent<ParticleSystem>().Stop();
            mPsRootGo2.transform.GetChild(1).gameObject.SetActive(false);

            // The card faces are set just before the cards appear, so they show the right values
            // under the burst.
            if (mSurpriseCardImg != null)
            {
                UIGame9Root.GetInstance().SetCardPointImage(mSurpriseCardImg, nop[0]);
                mSurpriseCardImg.gameObject.SetActive(true);
                UIGame9Root.GetInstance().SetCardPointImage(mSurpriseCardImg1, nop[1]);
                mSurpriseCardImg1.gameObject.SetActive(true);
            }
            yield return new WaitForSeconds(0.3f);
            mPsRootGo1.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
            mPsRootGo1.transform.GetChild(0).gameObject.SetActive(false);
            mPsRootGo2.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
            mPsRootGo2.transform.GetChild(0).gameObject.SetActive(false);
        }

        // Runs even when there is no effect root. In that case the table cards were never shown,
        // and only the 1-second wait applies before they move.
        yield return new WaitForSeconds(1f);

        // The cards take the hand cards' scale and rotation, so they match them exactly at the
        // swap.
        mSurpriseCardImg.transform.DOLocalMove(handCardL, 0.5f);
        mSurpriseCardImg.transform.DOScale(leftCardHand[0].transform.localScale, 0.5f);
        mSurpriseCardImg.transform.DOLocalRotate(leftCardHand[0].transform.localRotation.eulerAngles, 0.5f);

        mSurpriseCardImg1.transform.DOLocalMove(handCardR, 0.5f);
        mSurpriseCardImg1.transform.DOScale(leftCardHand[1].transform.localScale, 0.5f);
        mSurpriseCardImg1.transform.DOLocalRotate(leftCardHand[1].transform.localRotation.eulerAngles, 0.5f);

        yield return new WaitForSeconds(1f);

        // Hides the table cards and shows the hand-card group with its backs hidden; nop was
        // already written into that group above.
        ShowScreenCardState(false);
        ShowAnimCardState(true, false);
    }

    private void OnDisable()
    {
        imgSit.GetComponent<Button>().onClick.RemoveListener(OnSitBtnClick);
    }

    /// <summary>
    /// 座位按钮点击返回
    /// </summary>
    private void OnSitBtnClick()
    {
        // Sends the open-input request with a zero-based seat number (mChairID - 1) before the
        // coin check runs.
        ClientProto.SC_CMD_ROOM_ENTER_body lobbyData = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        CS_OPEN_INPUT_MONEY cs = new CS_OPEN_INPUT_MONEY
        {
            cmd = 87,
            gameid = lobbyData.gameid,
            sitNum = mChairID - 1
        };
        string senddata = JsonUtility.ToJson(cs);
        NetWorkManager.Send(senddata, false);
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLICK));
        BandarQProto.FixRoomTexasInfo roomRule = JsonUtility.FromJson<BandarQProto.FixRoomTexasInfo>(lobbyData.roomInfo.fixRoomPrivate);
        // The player's coin balance must reach the room's minGold from the room rules; otherwise
        // only a tip is shown and no buy-in page is opened.
        if (Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin < roomRule.minGold)
        {
            //没钱不允许坐下去
            UnityEngine.Debug.Log("钱数太少坐不下去");
            UIGame9Root.GetInstance().DisPlayTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_SITDOWN_MONEY_NOT_ENOUGH));
            return;
        }
        mSelf = mChairID;
        UnityEngine.Debug.Log("坐下:" + mChairID);
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        GameObject dialogObj = PageManager.baw(PageManager.tx, mr.xg);
        if (dialogObj != null)
        {
            UIBdQBuyPage uibdq = dialogObj.GetComponent<UIBdQBuyPage>();
            if (uibdq != null)
            {
                ClientProto.AccountBaseInfo selfdata = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
                // The buy-in page gets the balance, the room minimum, the dealer buy-in, and the
                // room and seat recorded by UpdateStandUp.
                uibdq.SetMinBandarCoin(selfdata.coin, roomRule.minGold, roomRule.bandarBuyIn, mRoomID, mChairID, false);
            }
        }
    }

    public void AnimCard1()
    {
        UnityEngine.Debug.Log("游戏开始运行");
        // Starts the hand group at the table center and slides it to this seat's local origin over
        // 0.3 seconds.
        leftCard.transform.localPosition = centerCard.localPosition;
        leftCard.SetActive(true);
        leftCard.transform.DOLocalMove(new Vector3(0f, 0f, 0f), 0.3f);
    }

    /// <summary>
    /// 展示公共牌的值，不含动效
    /// </summary>
    /// <param name="animSatus">是否需要显示牌值 </param>
    private void ShowScreenCardState(bool animSatus, bool freshNum = false)
    {
        sieveNum.gameObject.SetActive(true);
        //翻牌显示实际牌值，不包含动效
        mSurpriseCardImg.gameObject.SetActive(animSatus);
        mSurpriseCardImg1.gameObject.SetActive(animSatus);
        // If the first table card has no back child, the function stops here, after the visibility
        // change, and neither back is touched.
        if (mSurpriseCardImg.transform.Find("BigDragCardBack") == null) return;
        mSurpriseCardImg.transform.Find("BigDragCardBack").gameObject.SetActive(freshNum); ;
        mSurpriseCardImg1.transform.Find("BigDragCardBack").gameObject.SetActive(freshNum);
    }

    public void ShowSieveNum()
    {
        sieveNum.gameObject.SetActive(true);
    }

    /// <summary>
    /// 隐藏或显示赎金1的牌背
    /// </summary>
    public void ShowScreenCardBack(bool status)
    {
        // Only the greyMask root is switched here; UpdateGreyMaskStatus switches its children.
        greyMask.SetActive(status);
    }

    /// <summary>
    /// Runs when the first card is edge-on mid-flip, so hiding the back is not seen.
    /// </summary>
    private void OnStep1()
    {
        leftCardHand[0].transform.Find("BigDragCardBack").gameObject.SetActive(false);
    }

    private void OnStep2()
    {
        leftCardHand[1].transform.Find("BigDragCardBack").gameObject.SetActive(false);
    }

    private void InitScreenCard()
    {
        // Puts the screen cards back at full scale on their serCard positions, which undoes the
        // shrink and move done by ShowNopNumberToRegion.
        screenCard[0].GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        screenCard[0].GetComponent<RectTransform>().localPosition = serCard[0].localPosition;
        screenCard[1].GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        screenCard[1].GetComponent<RectTransform>().localPosition = serCard[1].localPosition;
    }

    /// <summary>
    /// 结算时公共牌飞到各区域对应的牌位上
    /// </summary>
    public void ShowNopNumberToRegion(int[] num)
    {
        // Reads num[0] and num[1] and expects two screen cards.
        for (int i = 0; i < 2; i++)
        {
            UIGame9Root.GetInstance().SetCardPointImage(screenCard[i].GetComponent<Image>(), num[i]);
        }
        screenCard[0].SetActive(true);
        screenCard[1].SetActive(true);
        screenCard[0].transform.DOLocalMove(handCardL, 0.5f);
        // The z scale of 0 flattens the cards along z while they shrink to 0.3 on screen.
        screenCard[0].transform.DOScale(new Vector3(0.3f, 0.3f, 0f), 0.5f);
        screenCard[0].transform.DOLocalRotate(leftCardHand[0].transform.localRotation.eulerAngles, 0.5f);
        screenCard[1].transform.DOLocalMove(handCardR, 0.5f);
        screenCard[1].transform.DOScale(new Vector3(0.3f, 0.3f, 0f), 0.5f);
        // The last tween's completion hides the screen cards and shows the hand group with the
        // same values, faces up. All three tweens take 0.5 seconds, so all the cards land
        // together.
        screenCard[1].transform.DOLocalRotate(leftCardHand[1].transform.localRotation.eulerAngles, 0.5f).OnComplete(delegate
        {
            screenCard[0].SetActive(false);
            screenCard[1].SetActive(false);
            UpdateHandCards(num);
            ShowAnimCardState(true, false);
        });
    }

    /// <summary>
    /// 是否展示赢标识
    /// </summary>
    public void ShowWinStatus(bool status)
    {
        // The badge is hidden 1.5 seconds later whatever status is, and each call starts its own
        // timer.
        win.SetActive(status);
        StartCoroutine(HideWinLater());
    }

    /// <summary>
    /// 赢成输,输成赢
    /// </summary>
    public void ShowWinOrLossStatus(bool state, long change, long yuanyou, long now, long adds)
    {
        mCoin.SetActive(false);
        // The final count is stored now, while the label catches up later through
        // UpdateWinStatusAnim.
        curChairJeeton = now;
        if (state)
        {
            winOrLoss.transform.Find("Image").GetComponent<Image>().sprite = arrows[0];
            // A win counts up from now - change to now. For now 1000 and change 200, the label
            // runs from 800 to 1000.
            StartCoroutine(UpdateWinStatusAnim(true, change, now, adds, now - change));
            winOrLoss.transform.Find("Text").GetComponent<Text>().color = Color.green;
        }
        else
        {
            winOrLoss.transform.Find("Image").GetComponent<Image>().sprite = arrows[1];
            // A loss shows yuanyou and counts down from now + yuanyou to now. For now 1000 and
            // yuanyou 300, the label runs from 1300 to 1000.
            StartCoroutine(UpdateWinStatusAnim(true, yuanyou, now, adds, now + yuanyou));
            winOrLoss.transform.Find("Text").GetComponent<Text>().color = Color.red;
        }
    }

    private void Start()
    {
        // Captured once, before any reveal moves the cards, so each later reveal can restart from
        // these slots.
        mCurTbCardL = mSurpriseCardImg.transform.localPosition;
        mCurTbCardR = mSurpriseCardImg1.transform.localPosition;
        mCurTbCardL_v = mSurpriseCardImg.transform.localPosition;
        mCurTbCardR_v = mSurpriseCardImg1.transform.localPosition;
        banderPos = imgBander.transform.localPosition;
    }
}
