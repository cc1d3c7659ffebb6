/*
 * Drives a card-peek UI: the player drags a card out of its start slot, and once the pointer has
 * pulled it far enough the card is locked at a side position and a second card image shows the
 * other of two stored numbers. Pointer events (OnBeginDrag, OnDrag, OnEndDrag or their equivalents
 * xzm, xzl, xzn) update shared flags and the pointer origin, while FixedUpdate eases the card
 * toward a target those flags choose. A separate rotate button flips the first card between the
 * two numbers, and the choice it leaves in cardFont decides which number the second card later
 * shows. DOTween sequences run the flip animations, and UIGame10Root turns a number into a card
 * image.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIGame10DragCard : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler
{
    /// <summary>
    /// 拿到拖拽按钮
    /// </summary>
    [SerializeField]
    private GameObject mCardGo;
    /// <summary>
    /// 拿到Hand的Tf
    /// </summary>
    [SerializeField]
    private Transform mHandStartTf;
    /// <summary>
    /// 拿到Thumb的Tf
    /// </summary>
    [SerializeField]
    private Transform mThumbStartTf;
    /// <summary>
    /// 回去的速度
    /// </summary>
    public float mBackSpeed = 10f;
    /// <summary>
    /// 拖拽的移动系数
    /// </summary>
    public float mMoveModulus = 20f;
    /// <summary>
    /// 翻牌按钮
    /// </summary>
    [SerializeField]
    private Button rotateCard;
    /// <summary>
    /// 卡牌图片
    /// </summary>
    [SerializeField]
    private GameObject mCard;
    /// <summary>
    /// Second card image; ddj and xzq give it cardNum[1] while cardFont is true and cardNum[0]
    /// otherwise, which is the number the rotate button did not last put on mCard.
    /// </summary>
    [SerializeField]
    private GameObject mCard2;
    [SerializeField]
    private GameObject mCardMain;

    /// <summary>
    /// 默认的牌的位置
    /// </summary>
    private Vector2 mDragBackPtn = new Vector2(126f, 5f);
    /// <summary>
    /// 卡牌其实的位置
    /// </summary>
    private Vector2 mDragStartPtn = new Vector2(0f, 5f);
    public Vector2 mHandBackPtn = new Vector2(197f, -200f);
    public Vector2 mThumbBackPtn = new Vector2(197f, -200f);
    /// <summary>
    /// 事件
    /// </summary>
    public OnClick mOnClick;
    /// <summary>
    /// While true, FixedUpdate eases the card toward its target; OnDrag clears it so the pointer
    /// alone places the card, and OnEndDrag sets it again.
    /// </summary>
    private bool mIsDragBack;
    /// <summary>
    /// Chooses the base that drag offsets are added to: false means mDragStartPtn, true means
    /// mDragBackPtn.
    /// </summary>
    private bool mIsCardBack;
    /// <summary>
    /// Drag handlers move the card only while this is true; ddj or xzq clear it when the peek
    /// completes, and ddi or xzp set it again.
    /// </summary>
    private bool mIsDragCard = true;
    /// <summary>
    /// Picks FixedUpdate's target: true returns to mDragStartPtn, false to mDragBackPtn.
    /// </summary>
    private bool mIsBackStart = true;
    /// <summary>
    /// Static, so every instance shares it; this class only ever sets it to true, when a drag
    /// passes the reveal threshold.
    /// </summary>
    public static bool card2 = false;

    #region 移除
    /// <summary>
    /// True from drag start until drag end; ddh and xzo return without calling mOnClick while it is
    /// set.
    /// </summary>
    private bool mIsDragNow;
    /// <summary>
    /// Raw pointer offset from the press point as of the previous drag event; OnDrag compares the
    /// new offset with it to tell which way the pointer just moved.
    /// </summary>
    private Vector2 moveOffset = new Vector2(0, 0);
    /// <summary>
    /// Press point in the parent RectTransform's local space, captured at drag start; every drag
    /// offset is measured from it.
    /// </summary>
    private Vector2 mMoucePtn = new Vector2(0, 0);
    #endregion

    /// <summary>
    /// Two card numbers: ddg or xzk put index 0 on mCard, and index 1 is the alternative a flip
    /// shows; these defaults apply until one of those methods replaces the array.
    /// </summary>
    private int[] cardNum = new int[] { 25, 36 };
    /// <summary>
    /// Face chosen by the rotate button: true selects cardNum[0], false cardNum[1]; it is toggled
    /// as soon as a flip starts, before the image changes at the flip's end.
    /// </summary>
    private bool cardFont = true;

    /// <summary>
    /// 变成卡牌可被拖拽的状态
    /// </summary>
    public void ddi()
    {
        // Returns to the draggable state; the card is placed at the start point at once, and
        // FixedUpdate's target is also the start point.
        mIsDragCard = true;
        mIsDragBack = true;
        mIsCardBack = false;
        mIsBackStart = true;
        mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = mDragStartPtn;

        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_SEE));
    }

    /// <summary>
    /// 添加事件
    /// </summary>
    /// <param name="action"></param>
    public void ddk(OnClick action)
    {
        // Stores the callback that ddh invokes; AddListener does not check for an existing entry,
        // so calling this (or xzr) twice makes each click run ddh twice.
        this.mOnClick = action;
        transform.GetComponent<Button>().onClick.AddListener(ddh);
    }

    /// <summary>
    /// 设置第二张牌的动画
    /// </summary>
    public void ddn(int[] cardNum)
    {
        // The cardNum parameter hides the field, so the number comes from the caller's array; both
        // branches pass index 1 while cardFont is true and 0 otherwise, and the still-draggable
        // branch also snaps the card to local (126, 5), the same point as mDragBackPtn, before the
        // flip.
        if (mIsDragCard)
        {
            Debug.Log("没打开第二张牌");
            mCardGo.transform.localPosition = new Vector3(126, 5, 0);
            this.PlaySecondCardAnim(cardNum, cardFont ? 1 : 0);
        }
        else
        {
            Debug.Log("打开了第二张牌");

            if (cardFont)
            {
                Debug.Log("右边显示");
                this.PlaySecondCardAnim(cardNum, 1);
            }
            else
            {
                Debug.Log("反面显示");
                this.PlaySecondCardAnim(cardNum, 0);
            }
        }
    }

    /// <summary>
    /// 移除按钮点击事件
    /// </summary>
    public void ddl()
    {
        // Clears every listener on this object's Button, including ddh; the rotate button's
        // listener is untouched.
        GetComponent<Button>().onClick.RemoveAllListeners();
    }

    /// <summary>
    /// 移除按钮点击事件
    /// </summary>
    public void xzs()
    {
        // Same as ddl.
        GetComponent<Button>().onClick.RemoveAllListeners();
    }

    /// <summary>
    /// 拖拽后点击变回拖拽状态
    /// </summary>
    public void ddh()
    {
        if (mIsDragNow)
        {
            return;
        }

        mOnClick();
    }

    /// <summary>
    /// 释放拖拽之后,再变成卡牌不可拖拽的状态
    /// </summary>
    public void xzq(bool isReset)
    {
        // Passing true makes the call a no-op; with false it locks the card at the side point and
        // reveals mCard2.
        if (isReset)
        {
            return;
        }

        // Ends dragging and any easing, and marks the card as resting at the side position so
        // later offsets use mDragBackPtn.
        mIsDragCard = false;
        mIsDragBack = false;
        mIsCardBack = true;
        mIsDragNow = false;
        mCardGo.transform.GetComponent<RectTransform>().localPosition = mDragBackPtn;

        if (cardFont)
        {
            UIGame10Root.GetInstance().CardNumCalculate(mCard2.GetComponent<Image>(), cardNum[1]);
            Debug.Log("当横版前第二场卡牌的数字为:" + cardNum[1]);
        }
        else
        {
            UIGame10Root.GetInstance().CardNumCalculate(mCard2.GetComponent<Image>(), cardNum[0]);
            Debug.Log("当横版前第二场卡牌的数字为:" + cardNum[0]);
        }

        mCard2.SetActive(true);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Compares names, not references: the event is handled only if pointerDrag's name equals
        // this GameObject's name.
        if (eventData.pointerDrag.name != gameObject.name)
        {
            return;
        }

        if (mIsDragCard)
        {
            // Hands control back to FixedUpdate, which eases the card toward start unless the card
            // ended with |y| ≥ 100 or |x| ≥ 130, in which case the target becomes the side point.
            mIsDragBack = true;
            moveOffset = Vector2.zero;
            if (Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.y) >= 100 || Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) >= 130)
            {
                mIsCardBack = true;
                mIsBackStart = false;
            }
        }
        // Cleared even when the card was already locked, so button clicks reach mOnClick again
        // after release.
        mIsDragNow = false;
    }

    /// <summary>
    /// 释放拖拽之后,再变成卡牌不可拖拽的状态
    /// </summary>
    /// <param name="isReset"></param>
    public void ddj(bool isReset)
    {
        // OnDrag and xzl call this with false once the card crosses the reveal threshold; the
        // steps match xzq.
        if (isReset)
        {
            return;
        }
        mIsDragCard = false;
        mIsDragBack = false;
        mIsCardBack = true;
        mIsDragNow = false;
        mCardGo.transform.GetComponent<RectTransform>().localPosition = mDragBackPtn;

        if (cardFont)
        {
            UIGame10Root.GetInstance().CardNumCalculate(mCard2.GetComponent<Image>(), cardNum[1]);
            Debug.Log("当横版前第二场卡牌的数字为:" + cardNum[1]);
        }
        else
        {
            UIGame10Root.GetInstance().CardNumCalculate(mCard2.GetComponent<Image>(), cardNum[0]);
            Debug.Log("当横版前第二场卡牌的数字为:" + cardNum[0]);
        }

        mCard2.SetActive(true);
    }

    public void xzm(PointerEventData eventData)
    {
        // Same steps as OnBeginDrag: resets the direction tracker, marks a drag in progress and
        // records the press point.
        if (eventData.pointerDrag.name != gameObject.name)
        {
            return;
        }
        moveOffset = Vector2.zero;
        mIsDragNow = true;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.gameObject.GetComponent<RectTransform>(), eventData.position, eventData.enterEventCamera, out mMoucePtn);
    }

    private void FixedUpdate()
    {
        // Each fixed step moves the card by mBackSpeed * Time.deltaTime of the remaining gap;
        // inside FixedUpdate Time.deltaTime is the fixed timestep, so at 0.02 s with mBackSpeed 10
        // the card covers 20% of the gap per step.
        if (mIsDragBack)
        {
            var ptn = mIsBackStart ? mDragStartPtn : mDragBackPtn;
            var handPtn = mIsBackStart ? mHandStartTf.transform.GetComponent<RectTransform>().anchoredPosition : mHandBackPtn;
            var thumbPtn = mIsBackStart ? mThumbStartTf.transform.GetComponent<RectTransform>().anchoredPosition : mThumbBackPtn;
            // Only the x distance is tested: within 0.1 the card is snapped to the target and
            // easing stops after this step's last Lerp.
            if (Mathf.Abs(mCardGo.gameObject.transform.localPosition.x - ptn.x) <= 0.1f)
            {
                mCardGo.transform.GetComponent<RectTransform>().localPosition = ptn;
                mIsDragBack = false;
            }

            mCardGo.gameObject.transform.GetComponent<RectTransform>().anchoredPosition = Vector2.Lerp(mCardGo.gameObject.transform.GetComponent<RectTransform>().anchoredPosition, ptn, mBackSpeed * Time.deltaTime);
        }
    }

    /// <summary>
    /// 变成卡牌可被拖拽的状态
    /// </summary>
    public void xzp()
    {
        // Same as ddi.
        mIsDragCard = true;
        mIsDragBack = true;
        mIsCardBack = false;
        mIsBackStart = true;
        mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = mDragStartPtn;

        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_SEE));
    }

    // Start is called before the first frame update
    private void Start()
    {

    }

    /// <summary>
    /// 拖拽事件
    /// </summary>
    /// <param name="eventData"></param>
    public void OnDrag(PointerEventData eventData)
    {
        if (eventData.pointerDrag.name != gameObject.name)
        {
            return;
        }

        // Once ddj has cleared mIsDragCard, later drag events leave the card where it was locked.
        if (mIsDragCard)
        {
            mIsDragBack = false;
            Vector2 curMousePos = new Vector2();
            //检测鼠标相对父节点的位置并转化为本地坐标
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.gameObject.GetComponent<RectTransform>(), eventData.position, eventData.enterEventCamera, out curMousePos))
            {
                //获取移动偏移量
                Vector2 moveDis = curMousePos - mMoucePtn;

                Vector2 ptn = Vector2.zero;
                Vector2 thumbPtn = Vector2.zero;
                Vector2 handPtn = Vector2.zero;

                // True when the pointer moved left (or not right) or moved up since the previous
                // event; such moves get a wider clamp (±80) than the rest (±65).
                if (moveDis.x - moveOffset.x <= 0 || moveDis.y - moveOffset.y >= 0)
                {
                    // Keeps the direction but compresses the distance to sqrt(length *
                    // mMoveModulus): a 180-unit pull with modulus 20 becomes sqrt(3600) = 60, and
                    // a 45-unit pull becomes 30.
                    moveDis = (moveDis).normalized * Mathf.Sqrt(Mathf.Abs(Vector2.Distance(new Vector2(moveDis.x, moveDis.y), Vector2.zero)) * mMoveModulus);
                    moveDis.x = Mathf.Clamp(moveDis.x, -80, 80);
                    moveDis.y = Mathf.Clamp(moveDis.y, -80, 80);

                    ptn = mCardGo.gameObject.transform.GetComponent<RectTransform>().anchoredPosition;
                    ptn = !mIsCardBack ? (mDragStartPtn + moveDis) : (mDragBackPtn + moveDis);
                    thumbPtn = moveDis + (!mIsCardBack ? mThumbStartTf.GetComponent<RectTransform>().anchoredPosition : mThumbBackPtn);
                    handPtn = moveDis + (!mIsCardBack ? mHandStartTf.GetComponent<RectTransform>().anchoredPosition : mHandBackPtn);
                    // Raw, uncompressed offset saved for the next direction test.
                    moveOffset = curMousePos - mMoucePtn;
                }
                else
                {
                    moveDis = (moveDis).normalized * Mathf.Sqrt(Mathf.Abs(Vector2.Distance(new Vector2(moveDis.x, moveDis.y), Vector2.zero)) * mMoveModulus);
                    moveDis.x = Mathf.Clamp(moveDis.x, -65, 65);
                    moveDis.y = Mathf.Clamp(moveDis.y, -65, 65);

                    ptn = !mIsCardBack ? (mDragStartPtn + moveDis) : (mDragBackPtn + moveDis);
                    thumbPtn = moveDis + (!mIsCardBack ? mThumbStartTf.GetComponent<RectTransform>().anchoredPosition : mThumbBackPtn);
                    handPtn = moveDis + (!mIsCardBack ? mHandStartTf.GetComponent<RectTransform>().anchoredPosition : mHandBackPtn);
                    moveOffset = curMousePos - mMoucePtn;
                }
                mCardGo.gameObject.transform.GetComponent<RectTransform>().anchoredPosition = ptn;

                // Reveal threshold |y| ≥ 70 or |x| ≥ 60. From the start point (0, 5), x reaches 60
                // after the 180-unit pull traced above; y needs an offset of +65 or −75, and −75
                // is reachable only under the wider ±80 clamp.
                if (Mathf.Abs(mCardGo.gameObject.transform.GetComponent<RectTransform>().anchoredPosition.y) >= 70 || Mathf.Abs(mCardGo.gameObject.transform.GetComponent<RectTransform>().anchoredPosition.x) >= 60)
                {
                    card2 = true;
                    // Locks the card and shows mCard2; mIsDragNow is set again afterwards because
                    // ddj clears it, so clicks stay ignored until OnEndDrag.
                    ddj(false);
                    mIsDragNow = true;
                    // The rotate button stays hidden until ddg or xzk shows it again, so the face
                    // in cardFont no longer changes during this peek.
                    rotateCard.gameObject.SetActive(false);
                }

            }

        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (eventData.pointerDrag.name != gameObject.name)
        {
            return;
        }
        moveOffset = Vector2.zero;
        mIsDragNow = true;
        // Uses enterEventCamera, as the drag handler does, so the press point and later pointer
        // points are converted the same way.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.gameObject.GetComponent<RectTransform>(), eventData.position, eventData.enterEventCamera, out mMoucePtn);
    }

    // Update is called once per frame
    private void Update()
    {
    }

    /// <summary>
    /// 处理全部动画
    /// </summary>
    private void PlaySecondCardAnim(int[] num, int index)
    {
        // index must be a valid position in num; the callers pass 0 or 1.
        Debug.Log("看牌结束 当前第二张牌显示为" + num[index]);
        Sequence sequenceCard = DOTween.Sequence();
        // Two 0.3 s rotations about y: mCard turns edge-on (90°), then the callback hides it, sets
        // mCard2 to 90° with num[index] and shows it, and mCard2 turns on to 180°, so the swap
        // happens while the cards are edge-on.
        sequenceCard.Append(mCardGo.transform.DORotate(new Vector3(0f, 90f, 0f), 0.3f).OnComplete(() =>
        {
            mCardGo.SetActive(false);
            mCard2.transform.localRotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
            UIGame10Root.GetInstance().CardNumCalculate(mCard2.GetComponent<Image>(), num[index]);
            mCard2.SetActive(true);
        })).Append(mCard2.transform.DORotate(new Vector3(0f, 180f, 0f), 0.3f));
    }

    /// <summary>
    /// 拖拽事件
    /// </summary>
    /// <param name="eventData"></param>
    public void xzl(PointerEventData eventData)
    {
        // Same steps as OnDrag, including the call to ddj when the threshold is crossed.
        if (eventData.pointerDrag.name != gameObject.name)
        {
            return;
        }

        if (mIsDragCard)
        {
            mIsDragBack = false;
            Vector2 curMousePos = new Vector2();
            //检测鼠标相对父节点的位置并转化为本地坐标
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.gameObject.GetComponent<RectTransform>(), eventData.position, eventData.enterEventCamera, out curMousePos))
            {
                //获取移动偏移量
                Vector2 moveDis = curMousePos - mMoucePtn;

                Vector2 ptn = Vector2.zero;
                Vector2 thumbPtn = Vector2.zero;
                Vector2 handPtn = Vector2.zero;

                if (moveDis.x - moveOffset.x <= 0 || moveDis.y - moveOffset.y >= 0)
                {
                    moveDis = (moveDis).normalized * Mathf.Sqrt(Mathf.Abs(Vector2.Distance(new Vector2(moveDis.x, moveDis.y), Vector2.zero)) * mMoveModulus);
                    moveDis.x = Mathf.Clamp(moveDis.x, -80, 80);
                    moveDis.y = Mathf.Clamp(moveDis.y, -80, 80);

                    ptn = mCardGo.gameObject.transform.GetComponent<RectTransform>().anchoredPosition;
                    ptn = !mIsCardBack ? (mDragStartPtn + moveDis) : (mDragBackPtn + moveDis);
                    thumbPtn = moveDis + (!mIsCardBack ? mThumbStartTf.GetComponent<RectTransform>().anchoredPosition : mThumbBackPtn);
                    handPtn = moveDis + (!mIsCardBack ? mHandStartTf.GetComponent<RectTransform>().anchoredPosition : mHandBackPtn);
                    moveOffset = curMousePos - mMoucePtn;
                }
                else
                {
                    moveDis = (moveDis).normalized * Mathf.Sqrt(Mathf.Abs(Vector2.Distance(new Vector2(moveDis.x, moveDis.y), Vector2.zero)) * mMoveModulus);
                    moveDis.x = Mathf.Clamp(moveDis.x, -65, 65);
                    moveDis.y = Mathf.Clamp(moveDis.y, -65, 65);

                    ptn = !mIsCardBack ? (mDragStartPtn + moveDis) : (mDragBackPtn + moveDis);
                    thumbPtn = moveDis + (!mIsCardBack ? mThumbStartTf.GetComponent<RectTransform>().anchoredPosition : mThumbBackPtn);
                    handPtn = moveDis + (!mIsCardBack ? mHandStartTf.GetComponent<RectTransform>().anchoredPosition : mHandBackPtn);
                    moveOffset = curMousePos - mMoucePtn;
                }
                mCardGo.gameObject.transform.GetComponent<RectTransform>().anchoredPosition = ptn;

                if (Mathf.Abs(mCardGo.gameObject.transform.GetComponent<RectTransform>().anchoredPosition.y) >= 70 || Mathf.Abs(mCardGo.gameObject.transform.GetComponent<RectTransform>().anchoredPosition.x) >= 60)
                {
                    card2 = true;
                    ddj(false);
                    mIsDragNow = true;
                    rotateCard.gameObject.SetActive(false);
                }
            }

        }
    }

    /// <summary>
    /// 初始化卡牌翻转信息, 按顺序存储
    /// </summary>
    public void ddg(int[] num)
    {
        // Needs at least two entries, since both are logged here and index 1 is read later; the
        // first card is drawn with num[0] and the rotate button is shown.
        cardNum = num;
        Debug.Log("进入 横版 卡牌偷看拼接 当前数字为" + cardNum[0] + " :" + cardNum[1]);
        UIGame10Root.GetInstance().CardNumCalculate(mCard.GetComponent<Image>(), num[0]);
        rotateCard.gameObject.SetActive(true);
    }

    /// <summary>
    /// 初始化卡牌翻转信息, 按顺序存储
    /// </summary>
    public void xzk(int[] random2Int)
    {
        // Same as ddg.
        cardNum = random2Int;
        Debug.Log("进入 横版 卡牌偷看拼接 当前数字为" + cardNum[0] + " :" + cardNum[1]);
        UIGame10Root.GetInstance().CardNumCalculate(mCard.GetComponent<Image>(), random2Int[0]);
        rotateCard.gameObject.SetActive(true);
    }

    /// <summary>
    /// 设置第二张牌的动画
    /// </summary>
    public void xzu(int[] cardNum)
    {
        // Same as ddn.
        if (mIsDragCard)
        {
            Debug.Log("没打开第二张牌");
            mCardGo.transform.localPosition = new Vector3(126, 5, 0);
            this.PlaySecondCardAnim(cardNum, cardFont ? 1 : 0);
        }
        else
        {
            Debug.Log("打开了第二张牌");

            if (cardFont)
            {
                Debug.Log("右边显示");
                this.PlaySecondCardAnim(cardNum, 1);
            }
            else
            {
                Debug.Log("反面显示");
                this.PlaySecondCardAnim(cardNum, 0);
            }
        }
    }

    public void xzn(PointerEventData eventData)
    {
        // Same steps as OnEndDrag.
        if (eventData.pointerDrag.name != gameObject.name)
        {
            return;
        }
        if (mIsDragCard)
        {
            mIsDragBack = true;
            moveOffset = Vector2.zero;
            //超出限制
            if (Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.y) >= 100 || Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) >= 130)
            {
                mIsCardBack = true;
                mIsBackStart = false;
            }
        }
        mIsDragNow = false;
    }

    private void OnRotateCardClick()
    {
        // Each flip is two 0.15 s rotations, to 90° and back to 0°, and the number changes only
        // when the second one finishes; cardFont is toggled right away, so a click during the 0.3
        // s flip starts another sequence with the flag already changed.
        Sequence sequenceCard = DOTween.Sequence();

        if (cardFont)
        {
            sequenceCard.Append(mCard.transform.DORotate(new Vector3(0f, 90f, 0f), 0.15f)).Append(mCard.transform.DORotate(new Vector3(0f, 0f, 0f), 0.15f).OnComplete(ShowSecondNumOnCard));
            cardFont = false;
        }
        else
        {
            sequenceCard.Append(mCard.transform.DORotate(new Vector3(0f, 90f, 0f), 0.15f)).Append(mCard.transform.DORotate(new Vector3(0f, 0f, 0f), 0.15f).OnComplete(ShowFirstNumOnCard));
            cardFont = true;
        }
    }

    /// <summary>
    /// 拖拽后点击变回拖拽状态
    /// </summary>
    public void xzo()
    {
        // Same as ddh.
        if (mIsDragNow)
        {
            return;
        }

        mOnClick();
    }

    /// <summary>
    /// 添加事件
    /// </summary>
    /// <param name="action"></param>
    public void xzr(OnClick action)
    {
        // Same as ddk; it also registers ddh as the click listener.
        this.mOnClick = action;
        transform.GetComponent<Button>().onClick.AddListener(ddh);
    }

    private void OnDestroy()
    {

    }

    private void OnEnable()
    {
        // Paired with the RemoveListener in OnDisable, so repeated enable and disable cycles keep
        // a single rotate listener.
        rotateCard.onClick.AddListener(OnRotateCardClick);
        // Each enable starts with the face choice at cardNum[0].
        cardFont = true;
    }

    private void OnDisable()
    {
        rotateCard.onClick.RemoveListener(OnRotateCardClick);
    }

    private void ShowSecondNumOnCard()
    {
        // Completion callback of a flip that set cardFont to false; draws cardNum[1] on the first
        // card.
        UIGame10Root.GetInstance().CardNumCalculate(mCard.GetComponent<Image>(), cardNum[1]);
    }

    private void ShowFirstNumOnCard()
    {
        // Completion callback of a flip that set cardFont back to true; draws cardNum[0] on the
        // first card.
        UIGame10Root.GetInstance().CardNumCalculate(mCard.GetComponent<Image>(), cardNum[0]);
    }

    /// <summary>
    /// Callback type stored in mOnClick; it takes and returns nothing.
    /// </summary>
    public delegate void OnClick();

}
