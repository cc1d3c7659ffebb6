/*
 * 发送： 用户A 下金币包 收到响应
 *     先看钱是否够
 *        不够则弹窗 不够
 *              够了 坐下 飞碟子过来，按顺序显示 用户B 下金币包 
 *                    看自己钱是否够
 *                        不够 结束
 *                        够了 坐下 同上
 */

using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using System;
using ClientProto;
using DrariTia;
using static Game6.UIGame6PositionChange;

/// <summary>
/// Drives one seat at a two-card table: the avatar, name, chip balance, bet badge, banker badge,
/// the two hand cards with their digit-sum image, the win popup and a particle reveal of the cards.
/// Outside game code empties a seat with UpdateInfo(roomId, chairId) and fills it with
/// UpdateInfo(roomMember, isMaster). Balance and bet changes arrive through SetJetton,
/// ChangeAddCoinNum and ShowWinner. Cards are then shown by SetCards, ReycCard or the
/// YelHandlePetResult coroutine, each ending in OpenCard, and ResetPlayer returns the seat to its
/// face-down start state. Clicking the empty-seat button sends a sit request and, when the account
/// has enough coin, opens the buy page.
/// </summary>
public class UIGame10Player : MonoBehaviour
{
    public delegate void Callback();
    /// <summary>
    /// ChangeTableMoneyExt uses this delegate as its callback type; inside this class the name
    /// Action means this nested delegate, not System.Action.
    /// </summary>
    public delegate void Action();
    [SerializeField] private GameObject imgSit;
    [SerializeField] private GameObject imgBander;
    [SerializeField] private GameObject imgWait;
    [SerializeField] private GameObject grey;
    [SerializeField] private Text playerName;
    [SerializeField] private Text playerJetton;
    [SerializeField] private Text addCoinNum; // 下注时的额度
    [SerializeField] private GameObject mCoin;
    [SerializeField] private Image sieveNum;
    /// <summary>
    /// Indexed by a single digit 0–9 in CalculateResultSieve and YelHandlePetResult, so it needs at
    /// least ten sprites.
    /// </summary>
    [SerializeField] private Sprite[] sieveNums;
    [SerializeField] private GameObject win;
    /// <summary>
    /// UpdateInfo reads indices 1, 2 and 3 for the master seat and 0, 4 and 5 otherwise, so at
    /// least six sprites are needed.
    /// </summary>
    [SerializeField] private Sprite[] coinBg; // 图片资源
    /// <summary>
    /// ShowWinner sets arrows[0] on the win popup.
    /// </summary>
    [SerializeField] private Sprite[] arrows;
    [SerializeField]
    GameObject winOrLoss;
    [SerializeField]
    GameObject winOrLoss1;
    [SerializeField] private GameObject leftCard;
    [SerializeField] private Image[] leftCardHand;
    [SerializeField] private GameObject greyMask;
    [SerializeField] private GameObject selfCircle;
    int mSelf;
    string mRoomID;

    [SerializeField] private GameObject mPsRootGo1; //撒花
    [SerializeField] private GameObject mPsRootGo2; //撒花
    [SerializeField] private Transform mRpStartTf;
    [SerializeField] private Transform mRpEndTf1;
    [SerializeField] private Transform mRpEndTf2;

    [SerializeField] private Transform mRpStartTf_v;
    [SerializeField] private Transform mRpEndTf1_v;
    [SerializeField] private Transform mRpEndTf2_v;
    [SerializeField] private Transform centerCard;
    [SerializeField] private Image mSurpriseCardImg;
    [SerializeField] private Image mSurpriseCardImg1;
    [SerializeField] private Image mSurpriseCardImg_v;
    [SerializeField] private Image mSurpriseCardImg1_v;
    /// <summary>
    /// Two cards that fly into the hand in ReycCard; serCard holds the start positions that
    /// ResetCardPos puts them back to.
    /// </summary>
    [SerializeField] private GameObject[] screenCard;
    [SerializeField] private Transform[] serCard;
    /// <summary>
    /// Home positions of the surprise cards, captured in Start; the _v pair is used when the seat's
    /// local rotation has a positive z component.
    /// </summary>
    Vector3 mCurTbCardL;
    Vector3 mCurTbCardR;
    Vector3 mCurTbCardL_v;
    Vector3 mCurTbCardR_v;
    enPositionType CurSceneStaus;
    string myName;
    long curChairJeeton;
    /// <summary>
    /// Zero means "not captured yet"; the first ShowBanker(true) stores the badge's world position
    /// here.
    /// </summary>
    Vector3 mInitPos = Vector3.zero;//锚点
    /// <summary>
    /// Stays -1 until UpdateInfo(roomId, chairId) stores chairId + 1. For example, chairId 0 gives
    /// 1. OnClickMySit sends 0 as sitNum but passes 1 to the buy page.
    /// </summary>
    int mChairID = -1;
    /// <summary>
    /// Local target positions that the flying cards in ReycCard and YelHandlePetResult move to so
    /// they land on the hand cards.
    /// </summary>
    Vector3 handCardL = new Vector3(-114f, 21f, 0f);
    Vector3 handCardR = new Vector3(-74.3f, 21f, 0f);
    Vector3 screenCard1 = new Vector3(-46f, -210f, 0f);
    Vector3 screenCard2 = new Vector3(75f, 210f, 0f);

    public string MyName
    {
        get { return myName; }
        set { myName = value; }
    }

    public long CurChairJeeton
    {
        get { return curChairJeeton; }
    }

    /// <summary>
    /// Deal effect: the hand starts at centerCard's local position and slides to local (0,0,0) in
    /// 0.3 s.
    /// </summary>
    public void ShowLeftCard()
    {
        Debug.Log("游戏开始运行");
        leftCard.transform.localPosition = centerCard.localPosition;

        leftCard.SetActive(true);
        leftCard.transform.DOLocalMove(new Vector3(0f, 0f, 0f), 0.3f);
    }

    /*********游戏开始相关***********/

    #region 上牌
    /**
	 * 庄家上牌
	 */
    public DG.Tweening.Tween ShowBanker(bool bShow, Transform tf, bool newGame = false)
    {
        if (bShow)
        {
            imgBander.gameObject.SetActive(true);
            // Captured once, before tf can move the badge, so later calls snap back to this first
            // position.
            if (mInitPos == Vector3.zero)
            {
                mInitPos = imgBander.transform.position;
            }
            // With tf, the badge first jumps to tf and the returned tween brings it back to
            // mInitPos.
            if (tf != null)
            {
                imgBander.transform.position = tf.position;
            }
            else
            {
                imgBander.transform.position = mInitPos;
            }
            if (newGame)
            {
                return imgBander.GetComponent<RectTransform>().DOMove(mInitPos, 0f);
            }
            else
            {
                return imgBander.GetComponent<RectTransform>().DOMove(mInitPos, 0f);
            }
        }
        else
        {
            // Callers must allow for a null tween on this branch.
            imgBander.gameObject.SetActive(false);
            return null;
        }

    }

    /// <summary>
    /// Returns the badge transform only while the badge is active; otherwise null.
    /// </summary>
    public Transform GetBanker()
    {
        if (imgBander.gameObject.activeSelf)
        {
            return imgBander.transform;
        }
        return null;
    }

    //设置牌
    public void SetCards(int[] cards = null)
    {
        // A null array returns early there, so the flip below reveals whatever faces and digit
        // were set before.
        CalculateResultSieve(cards);
        leftCard.SetActive(true);
        sieveNum.gameObject.SetActive(true);
        Sequence sequence = DOTween.Sequence();//创建一个动画序列  
        // Each card turns to 90° (edge-on), hides its back at that moment through
        // ReuCardL2/ReuCardR2, then finishes to 180°. The face therefore appears mid-flip. Card 0
        // flips first, then card 1, for 0.8 s in total.
        sequence.Append(leftCardHand[0].transform.DOLocalRotate(new Vector3(0, 90, 0), 0.2f).
            OnComplete(ReuCardL2));
        sequence.Append(leftCardHand[0].transform.DOLocalRotate(new Vector3(0, 180, 0), 0.2f));
        sequence.Append(leftCardHand[1].transform.DOLocalRotate(new Vector3(0, 90, 0), 0.2f).
            OnComplete(ReuCardR2));
        sequence.Append(leftCardHand[1].transform.DOLocalRotate(new Vector3(0, 180, 0), 0.2f));
    }

    /// <summary>
    /// Needs at least two values in cards; each value goes to UIGame10Root's CardNumCalculate
    /// together with the matching hand image.
    /// </summary>
    public void SetCardImg(int[] cards)
    {
        for (int i = 0; i < 2; i++)
        {
            UIGame10Root.GetInstance().CardNumCalculate(leftCardHand[i].GetComponent<Image>(), cards[i]);
        }
    }

    //回收牌的动画
    public void ReycCard(int[] num)
    {
        Debug.Log("回收卡牌");
        for (int i = 0; i < 2; i++)
        {
            UIGame10Root.GetInstance().CardNumCalculate(screenCard[i].GetComponent<Image>(), num[i]);
        }

        screenCard[0].SetActive(true);
        screenCard[1].SetActive(true);
        Tweener mTween = screenCard[0].transform.DOLocalMove(handCardL, 0.5f);
        screenCard[0].transform.DOScale(new Vector3(0.3f, 0.3f, 0f), 0.5f);
        screenCard[0].transform.DOLocalRotate(leftCardHand[0].transform.localRotation.eulerAngles, 0.5f);

        screenCard[1].transform.DOLocalMove(handCardR, 0.5f);
        screenCard[1].transform.DOScale(new Vector3(0.3f, 0.3f, 0f), 0.5f);
        // On arrival the flying cards hide, the real hand cards take the same values, and OpenCard
        // shows the hand with both backs hidden.
        screenCard[1].transform.DOLocalRotate(leftCardHand[1].transform.localRotation.eulerAngles, 0.5f).OnComplete(() =>
        {
            screenCard[0].SetActive(false);
            screenCard[1].SetActive(false);

            SetCardImg(num);

            OpenCard(true, false, false);
        });
    }

    /// <summary>
    /// Start runs before any animation moves these objects, so these stay the true home positions
    /// that YelHandlePetResult and Update restore.
    /// </summary>
    void Start()
    {
        mCurTbCardL = mSurpriseCardImg.transform.localPosition;
        mCurTbCardR = mSurpriseCardImg1.transform.localPosition;

        mCurTbCardL_v = mSurpriseCardImg_v.transform.localPosition;
        mCurTbCardR_v = mSurpriseCardImg1_v.transform.localPosition;
        banderPos = imgBander.transform.localPosition;
    }

    /// <summary>
    /// Called from UpdateInfo when a member fills the seat, clearing overlays left from a previous
    /// occupant or round.
    /// </summary>
    private void ShowOrHide()
    {
        imgSit.SetActive(false);
        imgBander.SetActive(false);
        winOrLoss.SetActive(false);
        winOrLoss1.SetActive(false);
        grey.transform.Find("ImageAddCoin").gameObject.SetActive(false);
        win.SetActive(false);
    }

    /// <summary>
    /// Puts the flying cards back at scale 1 and their serCard positions, so the next ReycCard
    /// starts from the same place.
    /// </summary>
    private void ResetCardPos()
    {
        screenCard[0].GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        screenCard[0].GetComponent<RectTransform>().localPosition = serCard[0].localPosition;

        screenCard[1].GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        screenCard[1].GetComponent<RectTransform>().localPosition = serCard[1].localPosition;
    }
    #endregion

    #region 小结算
    /**********游戏结束相关**************/
    /**
     * 桌面飘窗结算
     */
    Vector3 banderPos = Vector3.zero;
    /// <summary>
    /// The popup is hidden 1.5 s later whatever flag was. ResetPlayer's StopAllCoroutines cancels a
    /// pending hide.
    /// </summary>
    public void Show(bool flag)
    {
        win.SetActive(flag);
        StartCoroutine(ShowUp());
    }

    IEnumerator ShowUp()
    {
        yield return new WaitForSeconds(1.5f);
        win.SetActive(false);
    }
    #endregion

    #region 座位相关

    /**
     * 玩家信息
     * @param roomMember
     * @param isMaster
     */
    public void UpdateInfo(ClientProto.RoomMember roomMember, bool isMaster)
    {
        grey.SetActive(true);

        // 设置玩家头像
        string iconString = roomMember.icon;
        int iconIndex = 0;
        if (iconString == null || (iconString != null && iconString.Length == 0))
        {
            iconIndex = 0;
        }
        else
        {
            iconIndex = Int32.Parse(iconString);
        }
        // The parsed index goes straight to PageManager.baz.
        grey.GetComponent<Image>().sprite = PageManager.baz(iconIndex);

        //設置玩家座位上用户名
        playerName.text = roomMember.name;
        myName = roomMember.name;
        ShowOrHide();

        // Kept in step with the text so ResetPlayer can restore the same balance later.
        curChairJeeton = roomMember.jetton;
        playerJetton.text = CoinFormat.Grouped(roomMember.jetton);

        //头像光圈        
        if (isMaster)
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
    /**
	 * 充值界面（图标+）显示，出与等待
	 * @param show
	 */
    public void ShowImgSit(bool show)
    {
        imgSit.SetActive(show);
    }

    /**
	 * 	玩家进来坐下
	 * @param roomId
	 * @param chairId
	 */
    public void UpdateInfo(string roomId, int chairId)
    {
        grey.SetActive(false);
        winOrLoss.SetActive(false);
        winOrLoss1.SetActive(false);

        grey.GetComponent<Image>().sprite = null;
        playerName.text = string.Empty;
        //桌面额度拿开
        curChairJeeton = 0;

        mRoomID = roomId;
        // Stored one-based; OnClickMySit subtracts 1 again for the request.
        mChairID = chairId + 1;
        myName = string.Empty;

        mPsRootGo1.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
        mPsRootGo1.transform.GetChild(1).GetComponent<ParticleSystem>().Stop();
        mSurpriseCardImg.gameObject.SetActive(false);
        mSurpriseCardImg1.gameObject.SetActive(false);
    }

    /**
	 * 设置庄处理
	 * @param show
	 */
    public void ShowImgBher(bool show)
    {
        imgBander.SetActive(show);
    }
    #endregion

    # region 筹码改变


    /**
	 * 筹码改变
	 * @param jetton
	 */
    public void SetJetton(long jetton)
    {
        curChairJeeton = jetton;
        playerJetton.text = CoinFormat.Grouped(jetton);
    }

    //进入游戏时候发的消息，更新视图
    public void ChangeAddCoinNum(bool bIsShowCoinAdd, long iAddCoinNum, long iJetton, bool showAnimation = true)
    {
        grey.transform.Find("ImageAddCoin").gameObject.SetActive(bIsShowCoinAdd);
        long oldChairJetton = iJetton;
        if (showAnimation)
        {
            ChangeTableMoneyExt(oldChairJetton, playerJetton, false, true, null, iJetton, false, 0.5f);
            ChangeTableMoneyExt(iAddCoinNum, addCoinNum, false, true, DoResizeAddCoin, 0, false, 0.5f);
        }
        else
        {
            playerJetton.text = CoinFormat.Grouped(oldChairJetton);
            addCoinNum.text = CoinFormat.Grouped(iAddCoinNum);
        }


    }

    #endregion

    #region 牌桌数字变化效果

    /// <summary>
    /// 调整“下注”显示宽度
    /// </summary>
    private void DoResizeAddCoin()
    {
        float bgWidth = addCoinNum.preferredWidth;
        addCoinNum.transform.parent.Find("ImageBg").GetComponent<RectTransform>().sizeDelta = new Vector2(bgWidth + 50, 26);//protect
        addCoinNum.transform.parent.Find("Image").localPosition = new Vector3(-(bgWidth + 50) / 2 + 5, 0, 0);//protect
    }

    /// <summary>
    /// Holds the most recent money tween and is cleared when that tween completes. A new call
    /// replaces the reference without stopping an earlier tween.
    /// </summary>
    private Tweener mTablePotChange;

    /// <summary>
    /// 牌桌变换金额表现
    /// </summary>
    /// <param name="iNewMoney"></param>
    /// <param name="tText"></param>
    /// <param name="isBitcoin"></param>
    /// <param name="isYuanBaoCoin"></param>
    /// <param name="callBack"></param>
    public void ChangeTableMoneyExt(long iNewMoney, Text tText, bool isBitcoin, bool isYuanBaoCoin, Action callBack = null, long oldJetton = 0, bool isTag = false, float animationTime = 0.5f)
    {
        mTablePotChange = DOTween.To(delegate (float value)
        {
            // Floors the tweened float so only whole amounts are shown during the count.
            long longValue = (long)(Mathf.Floor(value));
            //计算牌桌上金额超上限处理
            if (longValue > 9999999999)
            {
                longValue = 9999999999;
            }
            string formatStr = longValue.ToString();

            if (isBitcoin)
            {
                //格式化比特币
                formatStr = formatStr.PadLeft(9, '0');
            }
            else if (isYuanBaoCoin)
            {
                //格式化元宝
                formatStr = CoinFormat.Grouped(longValue);
            }

            tText.text = formatStr;

            if (null != callBack)
            {
                callBack();
            }
        }, (float)oldJetton, (float)iNewMoney, animationTime).OnComplete(delegate ()
        {
            mTablePotChange = null;


            if (isBitcoin)
            {
                //格式化比特币
                tText.text = iNewMoney.ToString().PadLeft(9, '0');
            }
            else if (isYuanBaoCoin)
            {
                //格式化元宝
                if (isTag && iNewMoney > 0)
                {
                    tText.text = "+" + CoinFormat.Grouped(iNewMoney);
                }
                else
                {
                    tText.text = CoinFormat.Grouped(iNewMoney);
                }

            }
            else
            {
                //强制整型
                tText.text = iNewMoney.ToString();
            }

        });
    }

    #endregion

    #region 牌桌特殊动画
    /// <summary>
    /// 自己牌桌胜利动画
    /// </summary>
    /// <param name="isWin"></param>
    /// <param name="iRes"></param>
    /// <param name="iPreChipNum"></param>
    /// <param name="iJetton"></param>
    /// <param name="iLoser"></param>
    public void ShowWinner(bool isWin, long iRes, long iPreChipNum, long iJetton, long iLoser)
    {

        mCoin.SetActive(false);
        curChairJeeton = iJetton;

        if (isWin)
        {

            winOrLoss.transform.Find("Image").GetComponent<Image>().sprite = arrows[0];//protect
            StartCoroutine(ShowWinOrLoss(true, iRes, iJetton, iLoser, iJetton - iRes));//protect

            // The coroutine first waits 0.1 s, so the colour is already set when the popup
            // appears.
            winOrLoss.transform.Find("Text").GetComponent<Text>().color = Color.green;//protect
        }
    }

    #region 筛子
    /// <summary>
    /// 计算最终显示的筛子数字
    /// </summary>
    /// <param name="card"></param>
    public void CalculateResultSieve(int[] card)
    {
        if (card == null)
        {
            return;
        }
        //设置骰子
        UIGame10Root.GetInstance().CardNumCalculate(leftCard.transform.GetChild(0).GetComponent<Image>(), card[0]);
        UIGame10Root.GetInstance().CardNumCalculate(leftCard.transform.GetChild(1).GetComponent<Image>(), card[1]);

        var sum = card[0] % 10 + (card[0] / 10) % 10 + card[1] % 10 + (card[1] / 10) % 10;
        // For sums up to 9 both branches give the same index as sum % 10; the branch maps 10–36
        // back into 0–9.
        if (sum > 9)
        {
            sieveNum.sprite = sieveNums[sum % 10];
        }
        else
        {
            sieveNum.sprite = sieveNums[sum];
        }

    }

    public void ShowSieve()
    {
        sieveNum.gameObject.SetActive(true);
    }
    #endregion


    /// <summary>
    /// After 0.1 s it hides the win panel and shows the popup only when isPetWin is true. It writes
    /// iRes, sizes the background with the same +50 / +5 rule as DoResizeAddCoin, and raises the
    /// popup to local y 34 over 1 s.
    /// </summary>
    IEnumerator ShowWinOrLoss(bool isPetWin, long iRes, long iJetton, long iLoser, long curChairSub = 0)//protect
    {
        yield return new WaitForSeconds(0.1f);

        win.SetActive(false);

        winOrLoss.SetActive(isPetWin);//protect

        winOrLoss.transform.Find("Text").GetComponent<Text>().text = CoinFormat.Grouped(iRes);//protect

        float textWidth = winOrLoss.transform.Find("Text").GetComponent<Text>().preferredWidth;//protect

        winOrLoss.transform.Find("ImageBg").GetComponent<RectTransform>().sizeDelta = new Vector2(textWidth + 50, 26);//protect
        winOrLoss.transform.Find("Image").localPosition = new Vector3(-(textWidth + 50) / 2 + 5, 0, 0);//protect

        // Only a positive result counts the balance up after the rise, from curChairSub to
        // iJetton; zero or negative just raises the popup.
        if (iRes > 0)
        {
            winOrLoss.transform.DOLocalMoveY(34, 1f).OnComplete(() =>
            {
                ChangeTableMoneyExt(iJetton, playerJetton, false, true, null, curChairSub, false, 0.5f);
            });
        }
        else
        {
            winOrLoss.transform.DOLocalMoveY(34, 1f);
        }
    }

    #endregion

    /// <summary>
    /// Must be run with StartCoroutine. It puts the surprise cards home, sets the hand faces and
    /// digit, flies both particle roots to their end transforms with a trail, and bursts them. It
    /// reveals the surprise cards there, flies them into the hand, then hides them and opens the
    /// hand. The timeline is about 2.7 s with particle roots, 2.0 s without.
    /// </summary>
    public System.Collections.IEnumerator YelHandlePetResult(int[] cards)
    {

        if (mPsRootGo1 != null && mPsRootGo2 != null)
        {
            mPsRootGo1.SetActive(false);
            mPsRootGo2.SetActive(false);
        }

        if (mSurpriseCardImg != null)
        {
            mSurpriseCardImg.gameObject.SetActive(false);
            // The _v transforms and the z = 90 rotation are used when the seat's local rotation
            // quaternion has a positive z component; otherwise the normal set is used.
            if (gameObject.transform.localRotation.z > 0)
            {
                mSurpriseCardImg.rectTransform.rotation = Quaternion.Euler(new Vector3(mRpEndTf1.rotation.x, mRpEndTf1.rotation.y, 90));
                mSurpriseCardImg.transform.localPosition = mCurTbCardL_v;
            }
            else
            {
                mSurpriseCardImg.rectTransform.rotation = Quaternion.Euler(mRpEndTf1.rotation.eulerAngles);
                mSurpriseCardImg.transform.localPosition = mCurTbCardL;
            }

            mSurpriseCardImg1.gameObject.SetActive(false);
            if (gameObject.transform.localRotation.z > 0)
            {
                mSurpriseCardImg1.rectTransform.rotation = Quaternion.Euler(new Vector3(mRpEndTf2.rotation.x, mRpEndTf2.rotation.y, 90));
                mSurpriseCardImg1.transform.localPosition = mCurTbCardR_v;
            }
            else
            {
                mSurpriseCardImg1.rectTransform.rotation = Quaternion.Euler(mRpEndTf2.rotation.eulerAngles);
                mSurpriseCardImg1.transform.localPosition = mCurTbCardR;
            }
        }

        // The hand stays hidden until OpenCard at the end, so only the flying cards are seen
        // during the reveal.
        leftCard.SetActive(false);

        //设置玩家牌
        for (int i = 0; i < 2; ++i)
        {
            Image tempImg = leftCard.transform.GetChild(i).GetComponent<Image>();
            UIGame10Root.GetInstance().CardNumCalculate(tempImg, cards[i]);

        }
        //设置筛子
        int sum = cards[0] % 10 + (cards[0] / 10) % 10 + cards[1] % 10 + (cards[1] / 10) % 10;
        if (sum > 9)
        {
            sieveNum.sprite = sieveNums[sum % 10];
        }
        else
        {
            sieveNum.sprite = sieveNums[sum];
        }

        if (mPsRootGo1 != null)
        {
            if (gameObject.transform.localRotation.z > 0)
            {
                mPsRootGo1.transform.localPosition = mRpStartTf_v.localPosition;
                mPsRootGo1.transform.localRotation = Quaternion.Euler(mRpStartTf_v.localRotation.eulerAngles.x, 0, 0);
                mPsRootGo1.transform.localScale = mRpEndTf1_v.localScale;
            }
            else
            {
                mPsRootGo1.transform.localPosition = mRpStartTf.localPosition;
                mPsRootGo1.transform.localRotation = Quaternion.Euler(mRpStartTf.localRotation.eulerAngles.x, 0, 0);
                mPsRootGo1.transform.localScale = mRpEndTf1.localScale;
            }



            // Both children are stopped right after activation, so they begin from a clean state
            // before the trail (child 1) is played below.
            mPsRootGo1.SetActive(true);
            mPsRootGo1.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
            mPsRootGo1.transform.GetChild(1).GetComponent<ParticleSystem>().Stop();

            if (gameObject.transform.localRotation.z > 0)
            {
                mPsRootGo2.transform.localPosition = mRpStartTf_v.localPosition;
                mPsRootGo2.transform.localRotation = Quaternion.Euler(mRpStartTf_v.localRotation.eulerAngles.x, 0, 0);
                mPsRootGo2.transform.localScale = mRpEndTf2_v.localScale;
            }
            else
            {
                mPsRootGo2.transform.localPosition = mRpStartTf.localPosition;
                mPsRootGo2.transform.localRotation = Quaternion.Euler(mRpStartTf.localRotation.eulerAngles.x, 0, 0);
                mPsRootGo2.transform.localScale = mRpEndTf2.localScale;
            }
            mPsRootGo2.SetActive(true);
            mPsRootGo2.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
            mPsRootGo2.transform.GetChild(1).GetComponent<ParticleSystem>().Stop();

            mPsRootGo1.transform.GetChild(1).gameObject.SetActive(true);
            mPsRootGo1.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
            mPsRootGo2.transform.GetChild(1).gameObject.SetActive(true);
            mPsRootGo2.transform.GetChild(1).GetComponent<ParticleSystem>().Play();

            DG.Tweening.Tween tw = null;

            if (gameObject.transform.localRotation.z > 0)
            {
                tw = mPsRootGo1.transform.DOMove(mRpEndTf1_v.position, 0.3f);
                tw = mPsRootGo1.transform.DOLocalRotate(mRpEndTf1_v.localRotation.eulerAngles, 0.3f);
                // The scale tween starts at 0.3 s, when the 0.3 s move and rotation have finished.
                tw = mPsRootGo1.transform.DOScale(new Vector3(mRpEndTf1_v.localScale.x * 1f, mRpEndTf1_v.localScale.y * 1f, mRpEndTf1_v.localScale.z * 1f), 0.15f).SetDelay(0.3f);
            }
            else
            {
                tw = mPsRootGo1.transform.DOMove(mRpEndTf1.position, 0.3f);
                tw = mPsRootGo1.transform.DOLocalRotate(mRpEndTf1.localRotation.eulerAngles, 0.3f);
                tw = mPsRootGo1.transform.DOScale(new Vector3(mRpEndTf1.localScale.x * 1f, mRpEndTf1.localScale.y * 1f, mRpEndTf1.localScale.z * 1f), 0.15f).SetDelay(0.3f);
            }
            if (gameObject.transform.localRotation.z > 0)
            {
                tw = mPsRootGo2.transform.DOMove(mRpEndTf2_v.position, 0.3f);
                tw = mPsRootGo2.transform.DOLocalRotate(mRpEndTf2_v.localRotation.eulerAngles, 0.3f);
                tw = mPsRootGo2.transform.DOScale(new Vector3(mRpEndTf2_v.localScale.x * 1f, mRpEndTf2_v.localScale.y * 1f, mRpEndTf2_v.localScale.z * 1f), 0.15f).SetDelay(0.3f);
            }
            else
            {
                tw = mPsRootGo2.transform.DOMove(mRpEndTf2.position, 0.3f);
                tw = mPsRootGo2.transform.DOLocalRotate(mRpEndTf2.localRotation.eulerAngles, 0.3f);
                tw = mPsRootGo2.transform.DOScale(new Vector3(mRpEndTf2.localScale.x * 1f, mRpEndTf2.localScale.y * 1f, mRpEndTf2.localScale.z * 1f), 0.15f).SetDelay(0.3f);
            }


            // Waits for the 0.3 s flight to end before switching from the trail (child 1) to the
            // burst (child 0).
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

            // Faces are set before showing, so the cards appear already turned at the burst point.
            if (mSurpriseCardImg != null)
            {
                UIGame10Root.GetInstance().CardNumCalculate(mSurpriseCardImg, cards[0]);
                mSurpriseCardImg.gameObject.SetActive(true);
                UIGame10Root.GetInstance().CardNumCalculate(mSurpriseCardImg1, cards[1]);
                mSurpriseCardImg1.gameObject.SetActive(true);
            }

            yield return new WaitForSeconds(0.3f);

            mPsRootGo1.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
            mPsRootGo1.transform.GetChild(0).gameObject.SetActive(false);

            mPsRootGo2.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
            mPsRootGo2.transform.GetChild(0).gameObject.SetActive(false);
        }

        // Lets the revealed cards stay in view for 1 s before they fly to the hand positions,
        // taking the hand cards' scale and rotation.
        yield return new WaitForSeconds(1.0f);
        mSurpriseCardImg.transform.DOLocalMove(handCardL, 0.5f);
        mSurpriseCardImg.transform.DOScale(leftCardHand[0].transform.localScale, 0.5f);
        mSurpriseCardImg.transform.DOLocalRotate(leftCardHand[0].transform.localRotation.eulerAngles, 0.5f);
        mSurpriseCardImg1.transform.DOLocalMove(handCardR, 0.5f);
        mSurpriseCardImg1.transform.DOScale(leftCardHand[1].transform.localScale, 0.5f);
        mSurpriseCardImg1.transform.DOLocalRotate(leftCardHand[1].transform.localRotation.eulerAngles, 0.5f);
        yield return new WaitForSeconds(1.0f);

        // Hides the surprise cards, keeps the digit visible, and shows the real hand with both
        // backs off.
        SetSurpriseCardState(false, false);
        OpenCard(true, false, false);
    }

    /// <summary>
    /// Always shows the digit. If the first surprise card has no BigDragCardBack child it returns
    /// before touching either back; otherwise both backs follow showBack.
    /// </summary>
    private void SetSurpriseCardState(bool show, bool showBack = false)
    {
        sieveNum.gameObject.SetActive(true);
        mSurpriseCardImg.gameObject.SetActive(show);
        mSurpriseCardImg1.gameObject.SetActive(show);
        if (mSurpriseCardImg.transform.Find("BigDragCardBack") == null)
        {
            return;
        }
        mSurpriseCardImg.transform.Find("BigDragCardBack").gameObject.SetActive(showBack);
        mSurpriseCardImg1.transform.Find("BigDragCardBack").gameObject.SetActive(showBack);
    }

    /// <summary>
    /// Toggles the wait image and the first two children of greyMask; those children are seen only
    /// while greyMask itself is active, which date() controls.
    /// </summary>
    public void ShowEmailAni(bool show)
    {
        imgWait.SetActive(show);
        for (int i = 0; i < 2; i++)
        {
            greyMask.transform.GetChild(i).gameObject.SetActive(show);
        }
    }

    /**
     * 开牌出结果后，玩家等牌被盖住需要显示内容
     */
    public void OpenCard(bool showCards, bool cardBackground1, bool cardBackground2)
    {
        leftCard.SetActive(showCards);
        leftCardHand[0].transform.Find("BigDragCardBack").gameObject.SetActive(cardBackground1);
        leftCardHand[1].transform.Find("BigDragCardBack").gameObject.SetActive(cardBackground2);
    }

    /**
     * 座位恢复初始状态
     */
    public void ResetPlayer()
    {
        StopAllCoroutines();
        playerJetton.text = CoinFormat.Grouped(curChairJeeton);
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
        for (int i = 0; i < 2; i++)
        {
            leftCardHand[i].transform.localRotation = Quaternion.Euler(Vector3.zero);
            leftCardHand[i].gameObject.SetActive(true);
            leftCardHand[i].transform.Find("BigDragCardBack").gameObject.SetActive(true);
        }
        ResetCardPos();
    }

    /// <summary>
    /// Opens a page through PageManager.baw(PageManager.uh, mr.xg) and passes the four values on
    /// only when the returned object has a UIBandarADQStakesPage.
    /// </summary>
    public void ShowStakesPage(int stakeIndex, int stakeCount, long stakeCoin, int stakeType)
    {
        GameObject stakesObj = PageManager.baw(PageManager.uh, mr.xg);
        if (stakesObj != null)
        {
            UIBandarADQStakesPage stakesPage = stakesObj.GetComponent<UIBandarADQStakesPage>();
            if (stakesPage != null)
            {
                stakesPage.UpdateData(stakeIndex, stakeCount, stakeCoin, stakeType);
            }
        }
    }

    /// <summary>
    /// Runs at the 90° midpoint of card 0's flip in SetCards, so the face is seen for the second
    /// half of the turn.
    /// </summary>
    void ReuCardL2()
    {
        leftCardHand[0].transform.Find("BigDragCardBack").gameObject.SetActive(false);     
    }

    /// <summary>
    /// Same as ReuCardL2, for card 1.
    /// </summary>
    void ReuCardR2()
    {
        leftCardHand[1].transform.Find("BigDragCardBack").gameObject.SetActive(false);        
    }

    /**
     * 牌在发 出的时候在发到那位置显示
     */
    public void date(bool sit)
    {
        greyMask.SetActive(sit);
    }

    /// <summary>
    /// The listener added here is removed in OnDisable, so enabling the seat again does not add a
    /// second handler.
    /// </summary>
    private void OnEnable()
    {
        imgSit.GetComponent<Button>().onClick.AddListener(OnClickMySit);
    }

    /// <summary>
    /// Pins the banker badge every frame to the local position captured in Start.
    /// </summary>
    private void Update()
    {
        if (imgBander.transform.localPosition != banderPos)
        {//protect
            imgBander.transform.localPosition = banderPos;
        }
    }

    private void OnDisable()
    {
        imgSit.GetComponent<Button>().onClick.RemoveListener(OnClickMySit);
    }

    /// <summary>
    /// Clears the avatar sprite reference when the seat is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        grey.GetComponent<Image>().sprite = null;
    }

    /// <summary>
    /// The open-input-money request and the click sound come before the coin check, so they happen
    /// even when the seat is refused. With account coin below the room's minGold it shows a tip and
    /// stops; otherwise it records the seat, plays a sound and opens the buy page with coin,
    /// minimum, room and one-based chair.
    /// </summary>
    void OnClickMySit()
    {
        ClientProto.SC_CMD_ROOM_ENTER_body enterBody = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        // sitNum converts the stored one-based chair back to zero-based.
        ClientProto.CS_OPEN_INPUT_MONEY inputMoney = new ClientProto.CS_OPEN_INPUT_MONEY
        {
            cmd = 87,
            gameid = enterBody.gameid,
            sitNum = mChairID - 1
        };
        string inputMoneyJstr = JsonUtility.ToJson(inputMoney);
        NetWorkManager.Send(inputMoneyJstr, false);

        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX
            (SFXTungkrabog8.VelviRo_UICLICK));

        // The room's minimum gold is read from the JSON in fixRoomPrivate of the current
        // room-enter body.
        DrariTia.FixRoomTexasInfo fixRoomInfo = UnityEngine.JsonUtility.FromJson<DrariTia.FixRoomTexasInfo>(enterBody.roomInfo.fixRoomPrivate);
        if (Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin < fixRoomInfo.minGold)
        {
            Debug.Log("钱数太少坐不下去");
            UIGame8Root.GetInstance().ShowTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_SITDOWN_MONEY_NOT_ENOUGH));
            return;
        }

        mSelf = mChairID;
        Debug.Log("坐下:" + mChairID);

        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        GameObject mObj11 = PageManager.baw(PageManager.ue, mr.xg);
        if (mObj11 != null)
        {
            UIBdADQBuyPage bandarADQBuyPage = mObj11.GetComponent<UIBdADQBuyPage>();
            if (bandarADQBuyPage != null)
            {
                ClientProto.AccountBaseInfo account = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
                bandarADQBuyPage.SetCpon(account.coin, fixRoomInfo.minGold, 0, mRoomID, mChairID, false);
            }
        }
    }
}
