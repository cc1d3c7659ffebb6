/**
* 玩家UI
*/

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;

/// <summary>
/// Drives one seat's widgets at a three-card table: seating, chip counter, dealer badge, cards,
/// point result and win/loss banner. A seat is first bound with ResetSeat or ClearSeat, which store
/// the room id and a one-based chair id. SitDown or SetMember then fill in the avatar, name and
/// chips, and the sit button sends a sit request and, when the account's coins reach the room
/// minimum, opens the buy-in page. During a round, cards are written into the three slots of
/// leftCard in rotation, flipped one at a time, and summed into a point shown as a digit sprite or
/// a special mark. ShowResult stores the final chip total and, after a delay, animates the banner
/// and counts the chip text to that total; ResetRound stops pending coroutines and hides the
/// round's widgets. Many public methods come in pairs with identical bodies, so either name gives
/// the same result.
/// </summary>
public class UIGame11Player : MonoBehaviour
{
    /// <summary>
    /// Sit button, whose click is wired to OnSitDown while this component is enabled; hideSelf
    /// hides it once a player occupies the seat.
    /// </summary>
    [SerializeField]
    private GameObject imgSit;
    [SerializeField]
    private GameObject imgBander;
    [SerializeField]
    private GameObject imgWait;
    /// <summary>
    /// Occupied-seat root holding the avatar Image and the ImgMoney and ImageAddCoin children that
    /// are looked up by path; the seat reset hides it and SitDown shows it.
    /// </summary>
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
    /// <summary>
    /// sieveNum shows a digit sprite for points ending in 1 to 9, while sieveNum10 is a fixed image
    /// used when the point ends in 0.
    /// </summary>
    [SerializeField] private Image sieveNum;
    [SerializeField] private Image sieveNum10;
    /// <summary>
    /// Special marks for three aces and for three ten-valued cards; ShowPoint shows one of these
    /// instead of any number.
    /// </summary>
    [SerializeField] private GameObject threeA;
    [SerializeField] private GameObject threeKong;

    /// <summary>
    /// Indexed by the point modulo 10; with valid cards only indices 1 to 9 are reached, because
    /// three cards sum to at least 3.
    /// </summary>
    [SerializeField]
    private Sprite[] sieveNums;

    [SerializeField]
    private GameObject win;

    /// <summary>
    /// Needs at least six sprites: indices 1, 2 and 3 style the local player's seat, and indices 0,
    /// 4 and 5 style other seats, as chosen in SitDown.
    /// </summary>
    [SerializeField]
    private Sprite[] coinBg;
    /// <summary>
    /// Index 0 is the arrow for a win, index 1 the arrow for a loss.
    /// </summary>
    [SerializeField]
    private Sprite[] arrows;

    /// <summary>
    /// Result banner with Image, ImageBg and Text children; ShowResultLater sizes it to its text
    /// and slides it upward.
    /// </summary>
    [SerializeField]
    private GameObject winOrLoss;
    [SerializeField]
    private GameObject winOrLoss1;//赢得金额
    [SerializeField]
    private GameObject leftCard;
    /// <summary>
    /// SetWaiting toggles its first two children, while SetGreyMask and ResetRound toggle the mask
    /// object itself, so the children show only while the mask is active.
    /// </summary>
    [SerializeField]
    private GameObject greyMask;
    [SerializeField]
    private GameObject selfCircle;
    /// <summary>
    /// Next slot (0 to 2) that AddCard writes into; it wraps after 2 and ResetRound does not change
    /// it.
    /// </summary>
    private int cardNum;//剩余牌序号

    /// <summary>
    /// Signature of the per-step callback that DoJetton and RunJetton invoke.
    /// </summary>
    public delegate void CallBack();

    /// <summary>
    /// Room id stored by the seat reset and passed on to the buy-in page.
    /// </summary>
    private string mRoomID;
    /// <summary>
    /// Home world position of the dealer badge; Vector3.zero means it has not been captured yet,
    /// and the first visible ShowBander call records it.
    /// </summary>
    private Vector3 mInitPos = Vector3.zero;
    /// <summary>
    /// One-based chair number (sitNum + 1), -1 until ResetSeat or ClearSeat binds the seat;
    /// OnSitDown subtracts 1 to send the zero-based index back.
    /// </summary>
    private int mChairID = -1;
    private string myName;
    /// <summary>
    /// Chip total behind ChairJetton and Jetton; ResetRound redraws the counter from it, so
    /// ShowResult stores the final total here before the animation runs.
    /// </summary>
    private long curChairJeeton;
    /// <summary>
    /// Local position of the badge, captured in Start and enforced every frame by Update.
    /// </summary>
    private Vector3 banderPos = Vector3.zero;

    private void OnEnable()
    {
        // Paired with the removal in OnDisable, so enabling the component repeatedly does not
        // stack duplicate click handlers.
        imgSit.GetComponent<Button>().onClick.AddListener(OnSitDown);
    }

    private void OnDisable()
    {
        imgSit.GetComponent<Button>().onClick.RemoveListener(OnSitDown);
    }

    //摧毁
    private void OnDestroy()
    {

        // Drops the avatar sprite reference when the seat object is destroyed.
        grey.GetComponent<Image>().sprite = null;

    }

    /// <summary>
    /// Returns the badge transform only while the badge is shown; otherwise callers get null and
    /// must check before using it.
    /// </summary>
    public Transform GetBanderTransform()
    {
        if (imgBander.gameObject.activeSelf)
        {
            return imgBander.transform;
        }
        else
        {
            return null;
        }

    }

    /// <summary>
    /// Toggles the waiting label together with the first two children of greyMask, so greyMask must
    /// have at least two children.
    /// </summary>
    public void SetWaiting(bool isWait)
    {
        imgWait.SetActive(isWait);
        for (int i = 0; i < 2; ++i)
        {
            greyMask.transform.GetChild(i).gameObject.SetActive(isWait);
        }
    }

    /// <summary>
    /// Writes the sprite for a server card id into the current slot and advances the slot:
    /// successive calls fill slots 0, 1 and 2, then wrap to 0, so a fourth card overwrites the
    /// first.
    /// </summary>
    public void AddCard(int card)
    {
        leftCard.transform.GetChild(cardNum).GetComponent<Image>().sprite =
            UIGame11Root.GetInstance().GetCardNumSprite(card);
        if (cardNum >= 2)
        {
            cardNum = 0;
        }
        else
        {
            cardNum++;
        }
    }

    //翻牌
    public void OpenCard(int index)
    {
        // Hiding the BigDragCardBack child reveals the face sprite set earlier by AddCard; index
        // must be 0 to 2.
        leftCard.transform.GetChild(index).Find("BigDragCardBack").gameObject.SetActive(false);
    }

    public void ShowPoint(int[] cards)
    {
        // GetCardValue gives ranks 1 to 13, and ranks of 10 and above count as 10, so a 12 and a 5
        // count as 10 and 5.
        int Card1 = GetCardValue(cards[0]) >= 10 ? 10 : GetCardValue(cards[0]);
        int Card2 = GetCardValue(cards[1]) >= 10 ? 10 : GetCardValue(cards[1]);
        int Card3 = GetCardValue(cards[2]) >= 10 ? 10 : GetCardValue(cards[2]);
        Debug.Log("第一个数" + Card1 + "第二个数" + Card2 + "第三个数" + Card3);
        // Example: ranks 7, 8 and 6 sum to 21, which shows sieveNums[1]; ranks 7, 8 and 5 sum to
        // 20, which shows sieveNum10 instead.
        int point = Card1 + Card2 + Card3;
        // The three-tens case is checked before the sum, so 10+10+10 shows threeKong rather than
        // the 0 image; three aces (sum 3) likewise show threeA rather than the digit 3.
        if (Card1 >= 10 && Card2 >= 10 && Card3 >= 10)
        {
            threeKong.SetActive(true);
        }
        else if (Card1 == 1 && Card2 == 1 && Card3 == 1)
        {
            threeA.SetActive(true);
        }
        else if (point >= 10)
        {
            if (point % 10 == 0)
            {
                sieveNum10.gameObject.SetActive(true);
            }
            else
            {
                sieveNum.sprite = sieveNums[point % 10];
                sieveNum.gameObject.SetActive(true);
            }
        }
        else
        {
            sieveNum.sprite = sieveNums[point];
            sieveNum.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Same rule as GetBanderTransform: the badge transform while it is visible, otherwise null.
    /// </summary>
    public Transform GetBander()
    {
        if (imgBander.gameObject.activeSelf)
        {
            return imgBander.transform;
        }
        else
        {
            return null;
        }

    }

    /// <summary>
    /// Stores the final total at once, picks the arrow and text colour, and hands the animation to
    /// ShowResultLater with the pre-settlement total as the counter's starting value.
    /// </summary>
    public void ShowResult(bool isWin, long winNum, long lossNum, long wintotali, long wjetton)
    {
        mCoin.SetActive(false);
        curChairJeeton = wintotali;
        if (isWin)
        {
            winOrLoss.transform.Find("Image").GetComponent<Image>().sprite = arrows[0];
            // The start is the total minus the winnings: a total of 1500 with 500 won counts the
            // chips up from 1000 to 1500. The coroutine receives true here and on a loss, so the
            // banner is shown in both cases.
            StartCoroutine(ShowResultLater(true, winNum, wintotali, wjetton, wintotali - winNum));
            winOrLoss.transform.Find("Text").GetComponent<Text>().color = Color.green;
        }
        else
        {
            winOrLoss.transform.Find("Image").GetComponent<Image>().sprite = arrows[1];
            // On a loss the start adds the loss back: a total of 800 after losing 200 counts down
            // from 1000 to 800.
            StartCoroutine(ShowResultLater(true, lossNum, wintotali, wjetton, wintotali + lossNum));
            winOrLoss.transform.Find("Text").GetComponent<Text>().color = Color.red;
        }
    }

    //点击坐下
    private void OnSitDown()
    {
        // The room-enter body supplies the game id for the request and the room's private settings
        // JSON used for the minimum-gold check.
        ClientProto.SC_CMD_ROOM_ENTER_body body = LobbyManager.GetInstance().RoomEnterBody();
        // sitNum turns the stored one-based chair back into the zero-based index that ResetSeat
        // received.
        ClientProto.CS_OPEN_INPUT_MONEY req = new ClientProto.CS_OPEN_INPUT_MONEY()
        {
            cmd = 87,
            gameid = body.gameid,
            sitNum = mChairID - 1
        };

        string jsonAskInfo = JsonUtility.ToJson(req);
        NetWorkManager.Send(jsonAskInfo, false);
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLICK));//音效
        // fixRoomPrivate is a JSON string parsed into room settings; its minGold and bandarBuyIn
        // drive both the coin check and the buy-in page.
        DaduProto.FixRoomTexasInfo roomInfo = JsonUtility.FromJson<DaduProto.FixRoomTexasInfo>(body.roomInfo.fixRoomPrivate);

        //如果钱不足了就弹到对话框首页充值
        if (LoginManager.GetInstance().GetAccountBaseInfo().coin < roomInfo.minGold)
        {
            // Reached when the account's coins are below the room minimum; a tip is shown and the
            // buy-in page is not opened.
            Debug.Log("钱数太少坐不下去");
            UIGame8Root.GetInstance().ShowTips(LocManager.GetInstance().GetText(LocKey.KEY_GAME4_SITDOWN_MONEY_NOT_ENOUGH));
            return;
        }
        Debug.Log("坐下:" + mChairID);
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);

        // The returned page object is checked for null, and then for the buy-in component, before
        // it is initialised.
        GameObject buyin = PageManager.baw(PageManager.ul, mr.xg);

        if (buyin != null)
        {
            UIBandarSaKongBuyPage page = buyin.GetComponent<UIBandarSaKongBuyPage>();
            if (page != null)
            {
                ClientProto.AccountBaseInfo info = LoginManager.GetInstance().GetAccountBaseInfo();
                // The page receives the current coins, the room minimum, the buy-in amount, the
                // room id and the one-based chair id.
                page.InitBuyGame(info.coin, roomInfo.minGold, roomInfo.bandarBuyIn, mRoomID, mChairID, false);
            }
        }
    }

    public void ResetRound()
    {
        // Cancels pending ShowResultLater and HideWinLater coroutines, so a delayed banner or
        // win-hide cannot fire after the reset; DOTween tweens are not coroutines and are not
        // stopped by this call.
        StopAllCoroutines();
        // Redraws the counter from curChairJeeton, which ShowResult has already set to the
        // settlement total.
        playerJetton.text = CoinFormat.Grouped(curChairJeeton);
        greyMask.SetActive(false);
        mCoin.SetActive(false);
        win.SetActive(false);
        sieveNum.gameObject.SetActive(false);
        sieveNum10.gameObject.SetActive(false);
        winOrLoss.SetActive(false);
        winOrLoss1.SetActive(false);
        addCoinNum.transform.parent.gameObject.SetActive(false);
        imgWait.SetActive(false);
        leftCard.SetActive(false);
        threeA.SetActive(false);
        threeKong.SetActive(false);
        // Puts the backs on all three slots again, so the next round's cards start face down.
        for (int i = 0; i < 3; i++)
        {
            leftCard.transform.GetChild(i).Find("BigDragCardBack").gameObject.SetActive(true);
        }
    }

    private IEnumerator ShowResultLater(bool isWin, long showNum, long totalJetton, long wjetton, long startJetton = 0)
    {
        // After a 1.5 second wait the banner shows showNum and is sized and animated; startJetton
        // is where the chip counter begins.
        yield return new WaitForSeconds(1.5f);

        win.SetActive(false);
        winOrLoss.SetActive(isWin);
        winOrLoss1.SetActive(isWin);

        winOrLoss.transform.Find("Text").GetComponent<Text>().text = CoinFormat.Grouped(showNum);
        // The background width follows the text: a text 70 wide gives a 120 by 26 background, and
        // the arrow sits at -(120)/2 + 5 = -55, just inside its left edge.
        var textWidth = winOrLoss.transform.Find("Text").GetComponent<Text>().preferredWidth;
        winOrLoss.transform.Find("ImageBg").GetComponent<RectTransform>().sizeDelta = new Vector2(textWidth + 50, 26);
        winOrLoss.transform.Find("Image").localPosition = new Vector3(-(textWidth + 50) / 2 + 5, 0, 0);
        // winOrLoss1 starts at 0.3 scale and the banner at y -78, so the tweens below grow it to
        // full size and lift it to y 34 over one second.
        winOrLoss1.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 0.3f);
        winOrLoss.GetComponent<RectTransform>().localPosition = new Vector3(6.7f, -78, 0);

        winOrLoss1.transform.DOScale(new Vector3(1, 1, 1), 1);
        // The chip counter runs after the lift only when the shown amount is positive or wjetton
        // is 0; otherwise only the banner moves, and the counter text keeps its value until
        // ResetRound redraws it.
        if ((showNum > 0 || wjetton == 0))
        {
            winOrLoss.transform.DOLocalMoveY(34, 1).OnComplete(() =>
            {
                // Counts from startJetton to totalJetton in 0.5 seconds with grouped digits.
                DoJetton(totalJetton, playerJetton, false, true, null, startJetton, false, 0.5f);
            });
        }
        else
        {
            winOrLoss.transform.DOLocalMoveY(34, 1);
        }
    }

    //清空座位
    public void ResetSeat(string roomID, int sitNum)
    {
        // Unbinds the seat: hides the occupied view, clears the name and chips, and stores the
        // room id and one-based chair id that OnSitDown uses later.
        grey.SetActive(false);
        winOrLoss.SetActive(false);
        winOrLoss1.SetActive(false);
        grey.GetComponent<Image>().sprite = null;
        playerName.text = string.Empty;
        curChairJeeton = 0;
        mRoomID = roomID;
        mChairID = sitNum + 1;
        myName = string.Empty;
    }

    public void ShowBet(bool showJeton, long addBetJeton, long totalJeton, bool showAnm = true, bool isCanExShow = false)
    {
        // With animation, the total counter is tweened from totalJeton to itself, which only
        // writes the grouped value, while the bet counter counts up from 0.
        grey.transform.Find("ImageAddCoin").gameObject.SetActive(showJeton);

        long jetton = 0;

        jetton = totalJeton;
        if (showAnm)
        {
            DoJetton(jetton, playerJetton, false, true, null, totalJeton, false, 0.5f);
            // moveCoin runs on every tween step, so the bet bubble's background grows with the
            // digits.
            DoJetton(addBetJeton, addCoinNum, false, true, moveCoin, 0, false, 0.5f);
        }
        else
        {
            playerJetton.text = CoinFormat.Grouped(jetton);
            addCoinNum.text = CoinFormat.Grouped(addBetJeton);
        }
    }

    private void moveCoin()
    {
        // Sizes the bet bubble the same way as the result banner: text width plus 50, height 26,
        // with the arrow 5 units inside the left edge.
        var textWidth = addCoinNum.preferredWidth;
        addCoinNum.transform.parent.Find("ImageBg").GetComponent<RectTransform>().sizeDelta = new Vector2(textWidth + 50, 26);
        addCoinNum.transform.parent.Find("Image").localPosition = new Vector3(-(textWidth + 50) / 2 + 5, 0, 0);
    }

    private void Start()
    {
        // Captured once at start-up; Update uses it to hold the badge in place.
        banderPos = imgBander.transform.localPosition;
    }

    private void Update()
    {
        // Undoes any change to the badge's local position every frame, including the move
        // ShowBander makes toward initPos, so the badge returns to banderPos on the next frame.
        if (imgBander.transform.localPosition != banderPos)
        {
            imgBander.transform.localPosition = banderPos;
        }
    }

    //筹码滚动动画
    public void DoJetton(long jetton, Text tContent, bool isChangeMoney, bool isShow, CallBack callBack = null, long primitiveGold = 0, bool isShowAdd = false, float time = 0.5f)
    {
        // Tweens a float from primitiveGold to jetton over time seconds and writes each step to
        // tContent; mTablePotChange keeps the latest tweener and is cleared on completion, so
        // after two calls in a row it holds only the second.
        Tweener tweener = DOTween.To(setter => {
            // Each step is floored and capped at 9999999999; because the tweened value is a float,
            // large amounts show approximate steps, while OnComplete writes the exact long.
            long value = (long)Mathf.Floor(setter);
            if (value > 9999999999L)
            {
                value = 9999999999L;
            }
            string price = value.ToString();
            if (isChangeMoney)
            {
                // Money mode pads with zeros to nine digits, so 1234 shows as 000001234.
                price = price.PadLeft(9, '0');
            }
            else if (isShow)
            {
                price = CoinFormat.Grouped(value);
            }
            tContent.text = price;
            if (callBack != null)
            {
                // The callback runs on every step, not once at the end.
                callBack();
            }
        }, primitiveGold, jetton, time).OnComplete(() => {
            mTablePotChange = null;
            if (isChangeMoney)
            {
                tContent.text = jetton.ToString().PadLeft(9, '0');
            }
            else if (isShow)
            {
                // The plus sign is added only at completion and only for a positive amount with
                // isShowAdd set; intermediate steps never show it.
                if (isShowAdd && jetton > 0)
                {
                    tContent.text = "+" + CoinFormat.Grouped(jetton);
                }
                else
                {
                    tContent.text = CoinFormat.Grouped(jetton);
                }
            }
            else
            {
                // With neither flag set, the final value is written as plain digits.
                tContent.text = jetton.ToString();
            }
        });
        mTablePotChange = tweener;
    }

    public void RunJetton(long jetton, Text tContent, bool isChangeMoney, bool isShow, CallBack callBack = null, long primitiveGold = 0, bool isShowAdd = false, float time = 0.5f)
    {
        // Same tween and formatting as DoJetton, sharing mTablePotChange with it.
        Tweener tweener = DOTween.To(setter =>
        {
            long value = (long)Mathf.Floor(setter);
            if (value > 9999999999L)
            {
                value = 9999999999L;
            }
            string price = value.ToString();
            if (isChangeMoney)
            {
                price = price.PadLeft(9, '0');
            }
            else if (isShow)
            {
                price = CoinFormat.Grouped(value);
            }
            tContent.text = price;
            if (callBack != null)
            {
                callBack();
            }
        }, primitiveGold, jetton, time).OnComplete(() => {
            mTablePotChange = null;
            if (isChangeMoney)
            {
                tContent.text = jetton.ToString().PadLeft(9, '0');
            }
            else if (isShow)
            {
                if (isShowAdd && jetton > 0)
                {
                    tContent.text = "+" + CoinFormat.Grouped(jetton);
                }
                else
                {
                    tContent.text = CoinFormat.Grouped(jetton);
                }
            }
            else
            {
                tContent.text = jetton.ToString();
            }
        });
        mTablePotChange = tweener;
    }

    /// <summary>
    /// Latest counter tween started by DoJetton or RunJetton; null once that tween completes.
    /// </summary>
    private Tweener mTablePotChange;

    public long ChairJetton
    {
        // Both properties read the stored total rather than the text on screen, so they give the
        // settled value even while a counter is animating.
        get { return curChairJeeton; }
    }

    //获取筹码
    public long Jetton
    {
        get { return curChairJeeton; }
    }

    //设置筹码
    public void UpdateJetton(long jetton)
    {
        // Sets the stored total and the text directly with no tween; a counter tween still running
        // keeps overwriting the text until it ends.
        curChairJeeton = jetton;
        playerJetton.text = CoinFormat.Grouped(jetton);
    }

    public void SetJetton(long jetton)
    {
        // Identical to UpdateJetton.
        curChairJeeton = jetton;
        playerJetton.text = CoinFormat.Grouped(jetton);
    }

    //玩家名字
    public string Nickname
    {
        // Nickname and PlayerName share myName; SitDown sets it and the seat reset clears it.
        get { return myName; }
        set { myName = value; }
    }

    //玩家名字
    public string PlayerName
    {
        get { return myName; }
        set { myName = value; }
    }

    //玩家坐下入场
    public void SitDown(ClientProto.RoomMember member, bool v)
    {
        // Makes the occupied view visible before its children are filled.
        grey.SetActive(true);
        string str = member.icon;
        int num = 0;
        // An absent or empty icon uses avatar 0; any other value goes through int.Parse, which
        // throws on a non-numeric string and stops the rest of the setup.
        if (str == null || (str != null && str.Length == 0))
        {
            num = 0;
        }
        else
        {
            num = int.Parse(str);
        }
        grey.GetComponent<Image>().sprite = PageManager.baz(num);
        playerName.text = member.name;
        myName = member.name;
        // hideSelf clears the sit button, badge, result banner, bet bubble and win mark left over
        // from a previous occupant.
        hideSelf();
        curChairJeeton = member.jetton;
        playerJetton.text = CoinFormat.Grouped(member.jetton);
        // v selects the local player's style, coinBg 1, 2 and 3 plus the self circle; otherwise
        // coinBg 0, 4 and 5 are used without the circle.
        if (v)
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

    public void SetMember(ClientProto.RoomMember member, bool v)
    {
        // Same steps as SitDown.
        grey.SetActive(true);
        string str = member.icon;
        int num = 0;
        if (str == null || (str != null && str.Length == 0))
        {
            num = 0;
        }
        else
        {
            num = int.Parse(str);
        }
        grey.GetComponent<Image>().sprite = PageManager.baz(num);
        playerName.text = member.name;
        myName = member.name;
        hideSelf();
        curChairJeeton = member.jetton;
        playerJetton.text = CoinFormat.Grouped(member.jetton);
        if (v)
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

    //设置玩家显示状态
    private void hideSelf()
    {
        // Hides the sit button and every per-occupant overlay; grey itself is left to the caller,
        // which shows it.
        imgSit.SetActive(false);
        imgBander.SetActive(false);
        winOrLoss.SetActive(false);
        winOrLoss1.SetActive(false);
        grey.transform.Find("ImageAddCoin").gameObject.SetActive(false);
        win.SetActive(false);
    }

    //设置占座按钮
    public void ShowSitButton(bool show)
    {
        imgSit.SetActive(show);
    }

    public void SetSitButtonActive(bool show)
    {
        // Same as ShowSitButton.
        imgSit.SetActive(show);
    }

    public void ClearSeat(string roomID, int sitNum)
    {
        // Same seat reset as ResetSeat.
        grey.SetActive(false);
        winOrLoss.SetActive(false);
        winOrLoss1.SetActive(false);
        grey.GetComponent<Image>().sprite = null;
        playerName.text = string.Empty;
        curChairJeeton = 0;
        mRoomID = roomID;
        mChairID = sitNum + 1;
        myName = string.Empty;
    }

    public void UpdateBet(bool isShowJeton, long addBetJeton, long totalJeton, bool showAnm = true, bool isCanExShow = false)
    {
        // Same steps as ShowBet.
        grey.transform.Find("ImageAddCoin").gameObject.SetActive(isShowJeton);

        long jetton = 0;

        jetton = totalJeton;
        if (showAnm)
        {
            DoJetton(jetton, playerJetton, false, true, null, totalJeton, false, 0.5f);
            DoJetton(addBetJeton, addCoinNum, false, true, moveCoin, 0, false, 0.5f);
        }
        else
        {
            playerJetton.text = CoinFormat.Grouped(jetton);
            addCoinNum.text = CoinFormat.Grouped(addBetJeton);
        }
    }

    //显示庄家标志
    public Tween ShowBander(bool v, Transform initPos, bool isRunAction = false)
    {
        // When shown, the badge jumps to initPos (or to its home when initPos is null), and a
        // zero-duration DOMove back to mInitPos is returned for the caller to play or chain; when
        // hidden, the method returns null.
        if (v)
        {
            imgBander.gameObject.SetActive(true);
            // The first visible call records the badge's world position as its home; since zero
            // marks "unset", a home exactly at the world origin is captured again on every call.
            if (mInitPos == Vector3.zero)
            {
                mInitPos = imgBander.transform.position;
            }
            if (initPos != null)
            {
                imgBander.transform.position = initPos.position;
            }
            else
            {
                imgBander.transform.position = mInitPos;
            }
            if (isRunAction)
            {
                return imgBander.GetComponent<RectTransform>().DOMove(mInitPos, 0);
            }
            else
            {
                return imgBander.GetComponent<RectTransform>().DOMove(mInitPos, 0);
            }
        }
        else
        {
            imgBander.gameObject.SetActive(false);
            return null;
        }
    }

    public Tween SetBanderVisible(bool v, Transform initPos, bool isRunAction = false)
    {
        // Same behaviour as ShowBander.
        if (v)
        {
            imgBander.gameObject.SetActive(true);
            if (mInitPos == Vector3.zero)
            {
                mInitPos = imgBander.transform.position;
            }
            if (initPos != null)
            {
                imgBander.transform.position = initPos.position;
            }
            else
            {
                imgBander.transform.position = mInitPos;
            }
            if (isRunAction)
            {
                return imgBander.GetComponent<RectTransform>().DOMove(mInitPos, 0);
            }
            else
            {
                return imgBander.GetComponent<RectTransform>().DOMove(mInitPos, 0);
            }
        }
        else
        {
            imgBander.gameObject.SetActive(false);
            return null;
        }
    }

    public void ShowBanderIcon(bool v)
    {
        // Only toggles visibility; the position and mInitPos are untouched.
        imgBander.SetActive(v);
    }

    public void SetBanderActive(bool v)
    {
        // Same as ShowBanderIcon.
        imgBander.SetActive(v);
    }

    public void ShowWait(bool v)
    {
        // Same as SetWaiting.
        imgWait.SetActive(v);
        for (int i = 0; i < 2; ++i)
        {
            greyMask.transform.GetChild(i).gameObject.SetActive(v);
        }
    }

    public void SetCard(int num)
    {
        // Same slot rotation as AddCard.
        leftCard.transform.GetChild(cardNum).GetComponent<Image>().sprite =
            UIGame11Root.GetInstance().GetCardNumSprite(num);
        if (cardNum >= 2)
        {
            cardNum = 0;
        }
        else
        {
            cardNum++;
        }
    }

    public void TurnCard(int num)
    {
        // Same as OpenCard.
        leftCard.transform.GetChild(num).Find("BigDragCardBack").gameObject.SetActive(false);
    }

    public void ShowCardPoint(int[] cards)
    {
        // Same scoring as ShowPoint.
        int Card1 = GetCardValue(cards[0]) >= 10 ? 10 : GetCardValue(cards[0]);
        int Card2 = GetCardValue(cards[1]) >= 10 ? 10 : GetCardValue(cards[1]);
        int Card3 = GetCardValue(cards[2]) >= 10 ? 10 : GetCardValue(cards[2]);
        Debug.Log("第一个数" + Card1 + "第二个数" + Card2 + "第三个数" + Card3);
        int point = Card1 + Card2 + Card3;
        if (Card1 >= 10 && Card2 >= 10 && Card3 >= 10)
        {
            threeKong.SetActive(true);
        }
        else if (Card1 == 1 && Card2 == 1 && Card3 == 1)
        {
            threeA.SetActive(true);
        }
        else if (point >= 10)
        {
            if (point % 10 == 0)
            {
                sieveNum10.gameObject.SetActive(true);
            }
            else
            {
                sieveNum.sprite = sieveNums[point % 10];
                sieveNum.gameObject.SetActive(true);
            }
        }
        else
        {
            sieveNum.sprite = sieveNums[point];
            sieveNum.gameObject.SetActive(true);
        }
    }

    public void ShowSettlement(bool isWin, long winNum, long lossNum, long wintotali, long wjetton)
    {
        // Same as ShowResult.
        mCoin.SetActive(false);
        curChairJeeton = wintotali;
        if (isWin)
        {
            winOrLoss.transform.Find("Image").GetComponent<Image>().sprite = arrows[0];
            StartCoroutine(ShowResultLater(true, winNum, wintotali, wjetton, wintotali - winNum));
            winOrLoss.transform.Find("Text").GetComponent<Text>().color = Color.green;
        }
        else
        {
            winOrLoss.transform.Find("Image").GetComponent<Image>().sprite = arrows[1];
            StartCoroutine(ShowResultLater(true, lossNum, wintotali, wjetton, wintotali + lossNum));
            winOrLoss.transform.Find("Text").GetComponent<Text>().color = Color.red;
        }
    }

    public void ShowWin(bool show)
    {
        // The win mark is hidden 1.5 seconds later whatever show was; each call starts its own
        // timer, so the earliest pending timer hides it.
        win.SetActive(show);
        StartCoroutine(HideWinLater());
    }

    public void PlayWin(bool show)
    {
        // Same as ShowWin.
        win.SetActive(show);
        StartCoroutine(HideWinLater());
    }

    private IEnumerator HideWinLater()
    {
        yield return new WaitForSeconds(1.5f);
        win.SetActive(false);
    }

    public void OpenStakesPage(int type, int index, long amount, int chair)
    {
        // Passes its four arguments to the stakes page's Init after checking that the page object
        // and its component exist.
        GameObject stakes = PageManager.baw(PageManager.uo, mr.xg);
        if (stakes != null)
        {
            UIBandarSaKongStakesPage page = stakes.GetComponent<UIBandarSaKongStakesPage>();
            if (page != null)
            {
                page.Init(type, index, amount, chair);
            }
        }
    }

    public void ShowStakesPage(int type, int index, long amount, int chair)
    {
        // Same as OpenStakesPage.
        GameObject stakes = PageManager.baw(PageManager.uo, mr.xg);
        if (stakes != null)
        {
            UIBandarSaKongStakesPage page = stakes.GetComponent<UIBandarSaKongStakesPage>();
            if (page != null)
            {
                page.Init(type, index, amount, chair);
            }
        }
    }

    public void ShowCards()
    {
        Debug.Log("游戏开始运行");
        // Shows the three card slots; their backs stay on until OpenCard flips them.
        leftCard.SetActive(true);
    }

    public void StartCards()
    {
        Debug.Log("游戏开始运行");
        // Same as ShowCards.
        leftCard.SetActive(true);
    }

    public void SetGreyMask(bool show)
    {
        greyMask.SetActive(show);
    }

    public void ShowGreyMask(bool show)
    {
        // Same as SetGreyMask.
        greyMask.SetActive(show);
    }

    public void ClearRound()
    {
        // Same reset as ResetRound.
        StopAllCoroutines();
        playerJetton.text = CoinFormat.Grouped(curChairJeeton);
        greyMask.SetActive(false);
        mCoin.SetActive(false);
        win.SetActive(false);
        sieveNum.gameObject.SetActive(false);
        sieveNum10.gameObject.SetActive(false);
        winOrLoss.SetActive(false);
        winOrLoss1.SetActive(false);
        addCoinNum.transform.parent.gameObject.SetActive(false);
        imgWait.SetActive(false);
        leftCard.SetActive(false);
        threeA.SetActive(false);
        threeKong.SetActive(false);
        for (int i = 0; i < 3; i++)
        {
            leftCard.transform.GetChild(i).Find("BigDragCardBack").gameObject.SetActive(true);
        }
    }

    //服务器牌值转换为点数
    private int GetCardValue(int card)
    {
        int value = 0;
        // Server ids come in four blocks of 13 spaced 16 apart (1 to 13, 17 to 29, 33 to 45 and 49
        // to 61), and each maps to rank 1 to 13 by subtracting 0, 16, 32 or 48; for example, 27
        // becomes 11 and 49 becomes 1.
        if (card >= 1 && card <= 13)
        {
            value = card;
            return value;
        }
        if (card >= 17 && card <= 29)
        {
            value = card - 16;
            return value;
        }
        if (card >= 33 && card <= 45)
        {
            value = card - 32;
            return value;
        }
        if (card >= 49 && card <= 61)
        {
            value = card - 48;
            return value;
        }
        // Any id outside the four blocks, including 0 and 14 to 16, logs an error and yields -1.
        Debug.LogError("服务器发送下来的数字为++++++++++++++++++++ " + card);
        return -1;
    }
}
