using System.Collections.Generic;
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives one seat's widgets: the sit button, avatar and name, chip count, banker marker, dice
/// display and the win/loss popup. Callers switch the seat between empty (SetSitMember) and
/// occupied (SetPlayerMember or ForwardPokerInfo) and then push game events into it.
/// </summary>
public class UIGame8Player : MonoBehaviour
{
    /// <summary>
    /// Clicking this object calls OnClickSit. The listener is added in OnEnable and removed in
    /// OnDisable, so toggling the seat never stacks duplicate handlers.
    /// </summary>
    [SerializeField] private GameObject imgSit;

    [SerializeField] private GameObject imgBander;
    [SerializeField] private Image sitNum;

    /// <summary>
    /// Indexed directly by the 0-based seat index given to SetSitMember, so it needs one sprite per
    /// seat.
    /// </summary>
    [SerializeField] private Sprite[] sitNums;

    [SerializeField] private GameObject imgWait;

    [SerializeField] private GameObject grey;
    [SerializeField] private Text playerName;
    [SerializeField] private Text playerJetton;
    [SerializeField] private Text addCoinNum;
    [SerializeField] private GameObject mCoin;
    [SerializeField] private Image sieveNum;
    /// <summary>
    /// Indexed by the dice total when it is under 10, and by total % 10 otherwise. For example, 3+4
    /// uses index 7 and 5+6 uses index 1.
    /// </summary>
    [SerializeField] private Sprite[] sieveNums;
    [SerializeField] private GameObject win;
    /// <summary>
    /// Slots 1, 2 and 3 style the local player's seat and slots 0, 4 and 5 style other players'
    /// seats; the array needs at least six entries.
    /// </summary>
    [SerializeField] private Sprite[] coinBg;

    /// <summary>
    /// ForwardPokerCards uses slot 0 when isSitDown is true and slot 1 otherwise.
    /// </summary>
    [SerializeField] private Sprite[] arrows;
    [SerializeField] private GameObject winOrLoss;
    [SerializeField] private GameObject winOrLoss1;
    [SerializeField] private GameObject leftDice;

    //遞色遮罩 + 其他飛入玩家籌碼
    [SerializeField] private GameObject greyMask;

    [SerializeField] private GameObject selfCircle;

    private Tween chipTween;

    public delegate void CallBack();

    /// <summary>
    /// Set to mChairID when the local player passes the coin check in OnClickSit.
    /// </summary>
    private int mSelf;
    private string mRoomID;
    private string myName;
    /// <summary>
    /// Last known chip count for this seat. ResetPlayerState redraws it, and SetPlayerMember,
    /// ForwardPokerInfo, SetPlayerJeetton and ForwardPokerCards update it.
    /// </summary>
    private long curChairJeeton;
    public bool isBander = false;
    /// <summary>
    /// Holds only the most recent tween from TablePotChange, because each call overwrites it. Its
    /// completion handler sets it back to null.
    /// </summary>
    private Tweener mTablePotChange; //牌桌獎池獎漲幅

    /// <summary>
    /// Vector3.zero means "not captured yet". SetBnder records the marker's world position here the
    /// first time it shows the marker.
    /// </summary>
    private Vector3 mInitPos = Vector3.zero;
    /// <summary>
    /// 1-based seat number, and -1 until SetSitMember runs. OnClickSit sends mChairID - 1 back to
    /// the server.
    /// </summary>
    private int mChairID = -1;
    /// <summary>
    /// Captured in Start. Update pins the banker marker's local position to this value every frame.
    /// </summary>
    private Vector3 banderPos = Vector3.zero;

    private void OnEnable()
    {
        imgSit.GetComponent<Button>().onClick.AddListener(OnClickSit);
    }

    private void OnDisable()
    {
        imgSit.GetComponent<Button>().onClick.RemoveListener(OnClickSit);
    }


    // 更新籌碼數量
    public void SetSitCoinNum(bool value, long player, long total, bool isanim = true, bool islow = false)
    {
        grey.transform.Find("ImageAddCoin").gameObject.SetActive(value);
        var tempChairJeettonNum = (long)0;
        tempChairJeettonNum = total;
        if (isanim)
        {
            TablePotChange(tempChairJeettonNum, playerJetton, false, true, null, total);
            // TablePotChange calls the callback on every tween step, so OnAddCoinComplete resizes
            // the badge background as the digits grow, not just at the end.
            TablePotChange(player, addCoinNum, false, true, OnAddCoinComplete);
        }
        else
        {
            playerJetton.text = CoinFormat.Grouped(tempChairJeettonNum);
            addCoinNum.text = CoinFormat.Grouped(player);
        }
    }

    /// <summary>
    /// 小面額修改大面額-归集
    /// </summary>
    /// <param name="playerId">原来玩家</param>
    /// <param name="tochairId">现庄家</param>
    /// <param name="betNum">归集多少</param>
    /// <param name="type">归集飞碟大小面额类型</param>
    public void SetMoveChipToChairId(int playerId, int tochairId, long betNum, int type)
    {
        // If the lookup returns null, or the object lacks UIBandarStakesPage, the call is dropped
        // with no error.
        var mgetDown = PageManager.baw(PageManager.ts, mr.xg);
        if (mgetDown != null)
        {
            var ui = mgetDown.GetComponent<UIBandarStakesPage>();
            if (ui != null)
            {
                ui.RefreshIndex(playerId, tochairId, betNum,type);
            }
        }
    }

    public void IsSitButton(bool lev)
    {
        imgSit.SetActive(lev);
    }

    public void ShowBander(bool value)
    {
        imgBander.SetActive(value);
    }

    /// <summary>
    /// When shown, the marker is placed at mOtherTrans (or at mInitPos if that is null), and a
    /// zero-duration move back to mInitPos is returned, so it jumps rather than glides. When
    /// hidden, it returns null, so callers must check before chaining. Update also resets the local
    /// position to banderPos every frame.
    /// </summary>
    public Tween SetBnder(bool value, Transform mOtherTrans, bool starAnim = false)
    {
        if (value)
        {
            imgBander.gameObject.SetActive(true);
            // A marker that really sits at the world origin would be re-captured on every call,
            // because zero doubles as "unset".
            if (mInitPos == Vector3.zero)
                mInitPos = imgBander.transform.position;

            if (mOtherTrans != null)
                imgBander.transform.position = mOtherTrans.position;
            else
                imgBander.transform.position = mInitPos;

            if (starAnim)
                return imgBander.GetComponent<RectTransform>().DOMove(mInitPos, 0f);
            return
                imgBander.GetComponent<RectTransform>()
                    .DOMove(mInitPos, 0f);
        }
        else
            imgBander.gameObject.SetActive(false);

        return null;
    }

    private void Start()
    {
        // Must run before the first Update so the pinned position is the one set up in the scene.
        banderPos = imgBander.transform.localPosition;
    }

    /// <summary>
    /// Sets both dice animators' Point to 7 (the spinning state, per the comment) and hides the
    /// total badge. With left == 0 the dice keep spinning. Otherwise the real faces are applied,
    /// and the badge appears either after 2.2 s (startAnim) or immediately after Play(1).
    /// </summary>
    public void SetSieveDice(bool startAnim = false, int left = 0, int right = 0)
    {
        leftDice.SetActive(true);
        //筛子转
        leftDice.transform.Find("SieveOne").GetComponent<Animator>().SetInteger("Point", 7);
        leftDice.transform.Find("SieveOne (1)").GetComponent<Animator>().SetInteger("Point", 7);
        Debug.Log("进入筛子转动状态了");
        sieveNum.gameObject.SetActive(false);
        if (left != 0)
        {
            Debug.Log("左筛子的值为" + left + "右筛子为" + right);
            Animator One = leftDice.transform.Find("SieveOne").GetComponent<Animator>();
            One.SetInteger("Point", left);
            Animator Two = leftDice.transform.Find("SieveOne (1)").GetComponent<Animator>();
            Two.SetInteger("Point", right);


            if (startAnim)
            {
                //筛子转 2秒后切换
                StartCoroutine(StartSieveTurn(One, Two, left, right));
            }
            else
            {
                One.Play(1);
                Two.Play(1);
                // Example: 4+6 = 10 gives key 0, so sieveNums[0]. 6+6 shows the separate
                // SieveNum66 object instead of a badge sprite.
                if (left + right >= 10)
                {
                    if (left == 6 && right == 6)
                    {
                        sieveNum.transform.parent.Find("SieveNum66").gameObject.SetActive(true);
                    }
                    else
                    {
                        // A previous 6+6 roll may have left SieveNum66 visible. The under-10
                        // branch does not touch it, and ResetPlayerState clears it.
                        sieveNum.transform.parent.Find("SieveNum66").gameObject.SetActive(false);

                        sieveNum.gameObject.SetActive(true);
                        int key = (left + right) % 10;
                        sieveNum.sprite = sieveNums[key];
                    }
                }
                else
                {
                    sieveNum.gameObject.SetActive(true);
                    sieveNum.sprite = sieveNums[left + right];
                }
            }
        }
    }

    /// <summary>
    /// Applies the same badge rules as the immediate path after a 2.2 s delay. StopAllCoroutines in
    /// ResetPlayerState cancels a reveal that is still waiting.
    /// </summary>
    IEnumerator StartSieveTurn(Animator one, Animator two, int i, int iii)
    {
        yield return new WaitForSeconds(2.2f);
        if (i + iii >= 10)
        {
            if (i == 6 && iii == 6)
            {
                sieveNum.transform.parent.Find("SieveNum66").gameObject.SetActive(true);
            }
            else
            {
                sieveNum.transform.parent.Find("SieveNum66").gameObject.SetActive(false);
                sieveNum.gameObject.SetActive(true);
                int key = (i + iii) % 10;
                sieveNum.sprite = sieveNums[key];
            }
        }
        else
        {
            sieveNum.gameObject.SetActive(true);
            sieveNum.sprite = sieveNums[i + iii];
        }
    }

    /// <summary>
    /// Reads and writes the same field that GetPlayerName returns.
    /// </summary>
    public string playName
    {
        get { return myName; }
        set { myName = value; }
    }

    public long jetton
    {
        get { return curChairJeeton; }
    }

    #region 玩家進來 坐下處理

    /// <summary>
    /// 去掉黑色遮罩
    /// </summary>
    private void MaskColor()
    {
        var img = grey.GetComponent<Image>();
        img.sprite = null;
    }

    /// <summary>
    /// 记录开始庄家的地方
    /// </summary>
    private void startbanPos()
    {
        banderPos = imgBander.transform.localPosition;
    }

    #endregion
    #region 坐下成功，剛進來時候顯示其他玩家信息

    /// <summary>
    /// 设置用户信息
    /// </summary>
    /// <param name="info">玩家信息</param>
    /// <param name="type">true自己 false他人</param>
    /// <param name="isBankers">是否庄家</param>
    public void SetPlayerMember(ClientProto.RoomMember info, bool type, bool isBankers)
    {
        grey.SetActive(true);
        var icon = info.icon;
        int icons = 0;
        if (string.IsNullOrEmpty(icon))
        {
            icons = 0;
        }
        else
        {
            icons = int.Parse(icon);
        }

        grey.GetComponent<Image>().sprite = PageManager.baz(icons);
        isBander = isBankers;
        playerName.text = info.name;
        playName = info.name;
        // ResetPlayer hides imgBander, so the banker marker stays hidden here even when isBankers
        // is true. A caller must show it separately.
        ResetPlayer();
        curChairJeeton = info.jetton;
        playerJetton.text = CoinFormat.Grouped(info.jetton);

        //显示对应的值
        if (type)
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

    #endregion

    #region 自己坐下成功，顯示個人信息

    /// 坐下成功後 顯示玩家個人信息
    public void SetSitMember(string mRoomID, int sitNumIndex)
    {
        grey.SetActive(false);
        winOrLoss.SetActive(false);
        winOrLoss1.SetActive(false);
        var img = grey.GetComponent<Image>();
        img.sprite = null;
        playerName.text = string.Empty;

        sitNum.sprite = sitNums[sitNumIndex];
        //reset myself
        curChairJeeton = 0;
        isBander = false;

        this.mRoomID = mRoomID;
        mChairID = sitNumIndex + 1;

        playName = string.Empty;
    }

    #endregion

    #region 玩家準備的時候才顯示

    /// <summary>
    /// Toggles the first two children of greyMask along with imgWait. greyMask must have at least
    /// two children, or GetChild throws.
    /// </summary>
    public void ShowPlayerRdy(bool value)
    {
        imgWait.SetActive(value);
        for (int i = 0; i < 2; ++i)
            greyMask.transform.GetChild(i).gameObject.SetActive(value);
    }

    #endregion

    #region 是否進入遊戲

    public void MaskActive(bool value)
    {
        greyMask.SetActive(value);
    }

    #endregion

    private void OnCheckStartGame()
    {
        imgSit.SetActive(false);
        imgBander.SetActive(false);

        winOrLoss.SetActive(false);
        winOrLoss1.SetActive(false);
        grey.transform.Find("ImageAddCoin").gameObject.SetActive(false);
        win.SetActive(false);
    }

    #region 取款

    /// <summary>
    /// Sends the cmd 87 request with the 0-based seat before the coin check, so the request goes
    /// out even when the "not enough money" tip is shown. If the account coin is at least
    /// fixTable.minGold, the buy-in page is initialised with the coin, minimum, bandar buy-in, room
    /// id and 1-based chair id.
    /// </summary>
    private void OnClickSit()
    {
        var room = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        var data = new ClientProto.CS_OPEN_INPUT_MONEY
        {
            cmd = 87,
            gameid = room.gameid,
            sitNum = mChairID - 1
        };
        string sendStr = JsonUtility.ToJson(data);
        NetWorkManager.Send(sendStr, false);
        Singleton<SoundManager>.GetInstance()
            .playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));
        // fixRoomPrivate is a JSON string that is parsed again on every click.
        DaduProto.FixRoomTexasInfo fixTable = JsonUtility.FromJson<DaduProto.FixRoomTexasInfo>(room.roomInfo.fixRoomPrivate);
        //玩家金钱数小于门口金额
        if (Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin < fixTable.minGold)
        {
            Debug.Log("钱数太少坐不下去");
            UIGame8Root.GetInstance().ShowTips(Singleton<LocManager>.GetInstance()
                .GetText(LocKey.KEY_GAME4_SITDOWN_MONEY_NOT_ENOUGH));
            return;
        }

        mSelf = mChairID;
        Debug.Log("坐下:" + mChairID);
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        var mgetDown = PageManager.baw(PageManager.tp, mr.xg);
        if (mgetDown != null)
        {
            var ui = mgetDown.GetComponent<UIBdDaDuBuyPage>();
            if (ui != null)
            {
                ClientProto.AccountBaseInfo playerInfo = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
                ui.Init(playerInfo.coin, fixTable.minGold, fixTable.bandarBuyIn, mRoomID, mChairID);
            }
        }
    }

    #endregion

    #region 添加筹码

    /// <summary>
    /// Tweens a float from oldNum to target over dua seconds. Each step floors the value, caps it
    /// at 9999999999, and writes it zero-padded to 9 digits (isJeetton), grouped (isAnim) or plain.
    /// Example: 0 to 1500 over 0.5 s shows about 750 halfway.
    /// </summary>
    public void TablePotChange(long target, Text showText, bool isJeetton, bool isAnim, CallBack callBack = null,
        long oldNum = 0, bool polarity = false, float dua = 0.5f)
    {
        mTablePotChange = DOTween.To(delegate(float w)
        {
            // Float tweens yield fractional values, and large longs lose precision as floats.
            // Flooring keeps the mid-tween digits whole.
            long aaa = (long) Mathf.Floor(w);
            long bbb = aaa;
            if (bbb > 9999999999)
            {
                bbb = 9999999999;
            }

            string str = bbb.ToString();
            if (isJeetton)
            {
                str = str.PadLeft(9, '0');
            }
            else if (isAnim)
            {
                str = CoinFormat.Grouped(bbb);
            }

            showText.text = str;
            // Runs on every update step, not once at the end.
            if (callBack != null)
            {
                callBack();
            }
        }, oldNum, target, dua).OnComplete(delegate
        {
            mTablePotChange = null;
            if (isJeetton)
            {
                // The final text uses the exact long target rather than the float, so any rounding
                // during the tween does not stay on screen. This final value is not capped.
                showText.text = target.ToString().PadLeft(9, '0');
            }
            else if (isAnim)
            {
                // With polarity, only positive targets get a leading "+". Zero and negative values
                // print without it.
                if (polarity && target > 0)
                {
                    showText.text = "+" + CoinFormat.Grouped(target);
                }
                else
                {
                    showText.text = CoinFormat.Grouped(target);
                }
            }
            else
            {
                showText.text = target.ToString();
            }
        });
    }

    #endregion

    #region 重置玩家狀態

    /// <summary>
    /// Hides the sit button, banker marker, result popups, add-coin badge and win display, but
    /// leaves dice and the ready mask alone.
    /// </summary>
    private void ResetPlayer()
    {
        imgSit.SetActive(false);
        imgBander.SetActive(false);

        winOrLoss.SetActive(false);
        winOrLoss1.SetActive(false);
        grey.transform.Find("ImageAddCoin").gameObject.SetActive(false);
        win.SetActive(false);
    }

    #endregion

    #region 結算【是\否顯示金額】

    public void SetPlayerIsShowSet(bool value)
    {
        win.SetActive(value);
    }

    #endregion


    #region JUST 拿到下注坑的头像

    /// <summary>
    /// 拿到下注坑的头像
    /// </summary>
    /// <returns></returns>
    public Transform GetReallyPos()
    {
        // Returns null whenever the marker is hidden, so a seat without the banker role yields no
        // target.
        if (imgBander.gameObject.activeSelf)
        {
            return imgBander.transform;
        }

        return null;
    }

    #endregion

    #region JUST 是否显示结算金额

    public void SetPlayerIsShowSets(bool ifis)
    {
        win.SetActive(ifis);
    }

    #endregion

    #region JUST 设置玩家传牌

    /// <summary>
    /// Hides mCoin and stores formers right away. The popup and count follow after 1.5 s. Sitting
    /// down shows whoroom in green and counts chips from formers - whoroom up to formers (e.g. 1000
    /// and 200 give 800 to 1000). Otherwise it shows betnum in red and counts from formers + betnum
    /// down to formers.
    /// </summary>
    public void ForwardPokerCards(bool isSitDown, long whoroom, long betnum, long formers, long total)
    {
        
        mCoin.SetActive(false);
        curChairJeeton = formers;
        if (isSitDown)
        {
            winOrLoss.transform.Find("Image").GetComponent<Image>().sprite = arrows[0];
            StartCoroutine(SetParternTextAnim(true, whoroom, formers, total, formers - whoroom));
            winOrLoss.transform.Find("Text").GetComponent<Text>().color = Color.green;
        }
        else
        {
            winOrLoss.transform.Find("Image").GetComponent<Image>().sprite = arrows[1];
            StartCoroutine(SetParternTextAnim(true, betnum, formers, total, formers + betnum));
            winOrLoss.transform.Find("Text").GetComponent<Text>().color = Color.red;
        }
    }

    #endregion

    #region JUST 设置筛子点数

    /// <summary>
    /// Runs the same spin-then-reveal sequence as SetSieveDice.
    /// </summary>
    public void SetSieveDices(bool startAnim = false, int left = 0, int right = 0)
    {
        leftDice.SetActive(true);
        //筛子转
        leftDice.transform.Find("SieveOne").GetComponent<Animator>().SetInteger("Point", 7);
        leftDice.transform.Find("SieveOne (1)").GetComponent<Animator>().SetInteger("Point", 7);
        Debug.Log("进入筛子转动状态了");
        sieveNum.gameObject.SetActive(false);
        if (left != 0)
        {
            Debug.Log("左筛子的值为" + left + "右筛子为" + right);
            Animator One = leftDice.transform.Find("SieveOne").GetComponent<Animator>();
            One.SetInteger("Point", left);
            Animator Two = leftDice.transform.Find("SieveOne (1)").GetComponent<Animator>();
            Two.SetInteger("Point", right);


            if (startAnim)
            {
                //筛子转 2秒后切换
                StartCoroutine(StartSieveTurn(One, Two, left, right));
            }
            else
            {
                One.Play(1);
                Two.Play(1);
                if (left + right >= 10)
                {
                    if (left == 6 && right == 6)
                    {
                        sieveNum.transform.parent.Find("SieveNum66").gameObject.SetActive(true);
                    }
                    else
                    {
                        sieveNum.transform.parent.Find("SieveNum66").gameObject.SetActive(false);

                        sieveNum.gameObject.SetActive(true);
                        int key = (left + right) % 10;
                        sieveNum.sprite = sieveNums[key];
                    }
                }
                else
                {
                    sieveNum.gameObject.SetActive(true);
                    sieveNum.sprite = sieveNums[left + right];
                }
            }
        }
    }
    #endregion
    #region JUST 玩家结算
    /// <summary>
    /// After 1.5 s, shows the popup with showNum and sizes its background to the text width plus 50
    /// by 26, with the arrow 5 units inside the left edge. For example, width 60 gives a 110-wide
    /// background and the arrow at x -50. It then scales winOrLoss1 from 0.3 to 1 and moves
    /// winOrLoss from y -78 to 34, each over 1 s.
    /// </summary>
    private IEnumerator SetParternTextAnim(bool isSitDown, long showNum, long targetNum, long checkNum, long startNum = 0)
    {
        yield return new WaitForSeconds(1.5f);
        win.SetActive(false);
        winOrLoss.SetActive(isSitDown);
        winOrLoss1.SetActive(isSitDown);
        winOrLoss.transform.Find("Text").GetComponent<Text>().text = CoinFormat.Grouped(showNum);
        float textWidth = winOrLoss.transform.Find("Text").GetComponent<Text>().preferredWidth;
        winOrLoss.transform.Find("ImageBg").GetComponent<RectTransform>().sizeDelta = new Vector2(textWidth + 50, 26);
        winOrLoss.transform.Find("Image").localPosition = new Vector3(-(textWidth + 50) / 2 + 5, 0, 0);
        winOrLoss1.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 0.3f);
        winOrLoss.GetComponent<RectTransform>().localPosition = new Vector3(6.7f, -78f, 0);
        winOrLoss1.transform.DOScale(new Vector3(1, 1, 1), 1);
        // Chips count from startNum to targetNum only when showNum is positive or checkNum is
        // zero. Otherwise playerJetton keeps its current text.
        if (showNum > 0 || checkNum == 0)
        {
            winOrLoss.transform.DOLocalMoveY(34, 1).OnComplete(() =>
            {
                TablePotChange(targetNum, playerJetton, false, true, null, startNum);
            });
        }
        else
        {
            winOrLoss.transform.DOLocalMoveY(34, 1);
        }
    }
    #endregion
    #region JUST 获取玩家名字

    public string GetPlayerName()
    {
        return myName;
    }

    #endregion


    #region JUST 重置玩家状态

    public void ResetPlayerState()
    {
        // Cancels pending dice reveals and popup delays. DOTween tweens are not coroutines and
        // keep running.
        StopAllCoroutines();
        playerJetton.text = CoinFormat.Grouped(curChairJeeton);
        greyMask.SetActive(false);
        win.SetActive(false);
        mCoin.SetActive(false);
        sieveNum.gameObject.SetActive(false);
        leftDice.SetActive(false);
        winOrLoss.SetActive(false);
        winOrLoss1.SetActive(false);
        addCoinNum.transform.parent.gameObject.SetActive(false);
        imgWait.SetActive(false);
        sieveNum.transform.parent.Find("SieveNum66").gameObject.SetActive(false);
    }

    #endregion

    #region JUST 更新玩家筹码数量

    /// <summary>
    /// Sets the chip count instantly, with no tween.
    /// </summary>
    public void SetPlayerJeetton(long newJeetton)
    {
        curChairJeeton = newJeetton;
        playerJetton.text = CoinFormat.Grouped(newJeetton);
    }

    #endregion

    #region JUST 把玩家信息装换为传牌坐下后的信息 用于断线重练

    /// <summary>
    /// Performs the same steps as SetPlayerMember, including the int.Parse of the icon and hiding
    /// the banker marker through ResetPlayer.
    /// </summary>
    public void ForwardPokerInfo(ClientProto.RoomMember info, bool type,bool isBankers)
    {
        grey.SetActive(true);
        var icon = info.icon;
        int icons = 0;
        if (string.IsNullOrEmpty(icon))
        {
            icons = 0;
        }
        else
        {
            icons = int.Parse(icon);
        }

        grey.GetComponent<Image>().sprite = PageManager.baz(icons);
        isBander = isBankers;
        playerName.text = info.name;
        playName = info.name;
        ResetPlayer();
        curChairJeeton = info.jetton;
        playerJetton.text = CoinFormat.Grouped(info.jetton);

        //显示对应的值
        if (type)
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

    #endregion

    #region Unity回调

    private void Update()
    {
        // Any move of the marker, including the world-position placement in SetBnder, is undone on
        // the next frame while banderPos stays unchanged.
        if (imgBander.transform.localPosition != banderPos)
        {
            imgBander.transform.localPosition = banderPos;
        }
    }

    private void OnDestroy()
    {
        grey.GetComponent<Image>().sprite = null;
    }

    #endregion

    #region Tween回调

    /// <summary>
    /// Despite its name, this runs on every tween step, because TablePotChange invokes its callback
    /// per update. Example: text width 40 gives a 90 by 26 background and the icon at x -40.
    /// </summary>
    private void OnAddCoinComplete()
    {
        float textWidth = addCoinNum.preferredWidth;
        addCoinNum.transform.parent.Find("ImageBg").GetComponent<RectTransform>().sizeDelta =
            new Vector2(textWidth + 50, 26);
        addCoinNum.transform.parent.Find("Image").localPosition = new Vector3(-(textWidth + 50) / 2 + 5, 0, 0);
    }

    #endregion
}
