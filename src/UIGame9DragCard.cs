/*
 * A face-down card is peeked by dragging it, then flipped face up with tweens. OnBeginDrag, OnDrag
 * and OnEndDrag move the cover mCardGo with a damped offset. Crossing a distance threshold reveals
 * the second card through setViewBool. FixedUpdate springs the cover back toward either the start
 * point or the peeked point. setServeCards must run first so cardNum holds two values, which
 * mCard, mCard2, rotate and the flip methods all read.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// 拖拽模块.
/// </summary>
public class UIGame9DragCard: MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler
{
    /// <summary>
    /// Cover object that the drag moves and that TurnOverFinish rotates away and hides.
    /// </summary>
    [SerializeField]
    private GameObject mCardGo;
    [SerializeField]
    private Transform mHandStartTf;
    
    [SerializeField]
    private Transform mThumbStartTf;

    [SerializeField]
    private Button rotateCard;

    /// <summary>
    /// Face image that the rotate button toggles between cardNum[0] and cardNum[1].
    /// </summary>
    [SerializeField]
    private GameObject mCard;

    /// <summary>
    /// Second face that shows whichever value mCard is not showing.
    /// </summary>
    [SerializeField]
    private GameObject mCard2;

    /// <summary>
    /// 卡牌主体.
    /// </summary>
    [SerializeField]
    private GameObject mCardMain;

    /// <summary>
    /// 回退速度.
    /// </summary>
    public float mBackSpeed = 10;

    /// <summary>
    /// 移动时候系数.
    /// </summary>
    public float mMoveModulus = 20;
    /// <summary>
    /// 离开卡牌回撤的坐标.
    /// </summary>
    private Vector2 mDragBackPtn = new Vector2(126, 5);
    /// <summary>
    /// 离开起始点回撤坐标.
    /// </summary>
    private Vector2 mDragStartPtn = new Vector2(0,5);

    /// <summary>
    /// 手回撤位置.
    /// </summary>
    public Vector2 mHandBackPtn = new Vector2(197,-200);
    /// <summary>
    /// 大拇指回撤坐标.
    /// </summary>
    public Vector2 mThumbBackPtn = new Vector2(197, -200);

    /// <summary>
    /// True until the reveal threshold is crossed; OnDrag and OnEndDrag move nothing once it is
    /// false.
    /// </summary>
    private bool mIsDragCard = true;

    /// <summary>
    /// While true, FixedUpdate pulls the cover toward its rest point; OnDrag clears it so the
    /// spring does not fight the finger.
    /// </summary>
    private bool mIsDragBack;

    /// <summary>
    /// Chooses whether drag offsets are added to mDragStartPtn or mDragBackPtn.
    /// </summary>
    private bool mIsCardBack;

    /// <summary>
    /// Spring-back target selector: true aims at mDragStartPtn, false at mDragBackPtn.
    /// </summary>
    private bool mIsBackStart = true;

    /// <summary>
    /// Raw pointer delta from the previous OnDrag, used to tell which way the pointer moved since
    /// the last frame.
    /// </summary>
    private Vector2 moveOffset = new Vector2(0, 0);

    /// <summary>
    /// Set during a drag so that the drag's pointer-up does not also count as a button click.
    /// </summary>
    private bool mIsDragNow;

    public delegate void ClickEvent();

    public ClickEvent mOnClick;

    /// <summary>
    /// Pointer position at drag start, in the parent RectTransform's local space.
    /// </summary>
    private Vector2 mMoucePtn = new Vector2(0, 0);

    private int[] cardNum = new int[] { 25, 36 };

    /// <summary>
    /// True while mCard shows cardNum[0]; OnEnable resets it.
    /// </summary>
    private bool cardFont = true;
    /// <summary>
    /// Static, so it is shared by every instance; it is set when the reveal threshold is crossed
    /// and nothing here clears it.
    /// </summary>
    public static bool card2 = false;

    //牌だし
    public void setServeCards(int[] num)
    {
        // num must hold at least two entries, since index 1 is read right away.
        cardNum = num;
        Debug.Log("当前我的卡牌为" + num[0] + " :" + num[1]);
        UIGame9Root.GetInstance().SetCardPointImage(mCard.GetComponent<Image>(),cardNum[0]);
        UIGame9Root.GetInstance().SetCardPointImage(mCard2.GetComponent<Image>(), cardNum[1]);
        

        rotateCard.gameObject.SetActive(true);
    }
    /// <summary>
    /// 横版.
    /// </summary>
    /// <param name="b"></param>
    public void setViewBool(bool b)
    {
        // Passing true does nothing; only false reveals the card.
        if (b)
        {
            return;
        }
        // Ends the drag for good and marks the cover as sitting at the peeked point (126,5).
        mIsDragCard = false;
        mIsDragBack = false;
        mIsCardBack = true;
        mIsDragNow = false;
        mCardGo.transform.GetComponent<RectTransform>().localPosition = mDragBackPtn;




        Debug.Log("这是横版  停止拖拽后 当前cardFont" + cardFont + "当前我的牌为" + cardNum[0]+ " " + cardNum[1]);
        // Puts on mCard2 the value mCard is not showing; for example, after one rotate, cardFont
        // is false, so mCard2 gets cardNum[0].
        if (cardFont)
        {
            UIGame9Root.GetInstance().SetCardPointImage(mCard2.GetComponent<Image>(), cardNum[1]);
        }
        else
        {
            UIGame9Root.GetInstance().SetCardPointImage(mCard2.GetComponent<Image>(), cardNum[0]);
        }
        
        mCard2.SetActive(true);
        Debug.Log(mDragBackPtn + "    ");
    }

    //卡の集計から牌を反映させる
    public void setUpdateCard(int[] y) {
        // If the card was never peeked, move it to the peeked position and flip in the value not
        // shown on mCard.
        if (mIsDragCard)
        {
            Debug.Log("没打开第二张牌");
            mCardGo.transform.localPosition = new Vector3(126, 5, 0);
            // Index 1 when cardFont is true, otherwise 0, so the flipped card takes the slot of y
            // that matches the hidden value.
            TurnOverFinish(y, cardFont ? 1 : 0);
            return;
        }
        Debug.Log("打开了第二张牌");
        // Both branches pick the same index as the early-return path; only the cover snap differs.
        if (cardFont)
        {
            Debug.Log("右边显示");
            TurnOverFinish(y, 1);
        }
        else {
            Debug.Log("反面显示");
            TurnOverFinish(y, 0);
        }

    }
    //卡のタイトルカードから牌を取る
    public void setModeCard(int[] x) {
        // Same steps as setUpdateCard, applied to the array x.
        if (mIsDragCard)
        {
            Debug.Log("没打开第二张牌");
            mCardGo.transform.localPosition = new Vector3(126,5,0);
            TurnOverFinish(x, cardFont ? 1 : 0);
            return;
        }
        Debug.Log("打开了第二张牌");
        if (cardFont)
        {
            Debug.Log("右边显示");
            TurnOverFinish(x,1);
        }
        else {
            Debug.Log("反面显示");
            TurnOverFinish(x,0);
        }
        
    }

    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {
    }

    /// <summary>
    /// 绑定按钮.
    /// </summary>
    /// <param name="obj"></param>
    public void SetButtonClick(ClickEvent obj)
    {
        mOnClick = obj;
        // Each call adds another listener, so calling it twice fires mOnClick twice per click.
        this.transform.GetComponent<Button>().onClick.AddListener(OnButtonClick);
    }

    /// <summary>
    /// 解除按钮绑定.
    /// </summary>
    public void RemoveButtonClick()
    {
        GetComponent<Button>().onClick.RemoveAllListeners();
    }

    /// <summary>
    /// 按钮点击事件.
    /// </summary>
    public void OnButtonClick()
    {
        // mOnClick must already be set through SetButtonClick before a click gets here.
        if (mIsDragNow)
        {
            return;
        }
        mOnClick();
    }
    /// <summary>
    /// 初始化拖拽系统.
    /// </summary>
    public void initDragCard()
    {
        mIsDragCard = true;
        // Turning spring-back on makes FixedUpdate hold the cover at mDragStartPtn.
        mIsDragBack = true;
        mIsCardBack = false;
        mIsBackStart = true;
        mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = mDragStartPtn;        
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_PEEP_CARD));
    }

    void OnDestroy()
    {        
    }

    /// <summary>
    /// 当开始拖拽时.
    /// </summary>
    /// <param name="eventData"></param>
    public void OnBeginDrag(PointerEventData eventData)
    {
        // Events are compared by GameObject name, so another object with the same name would also
        // pass.
        if (eventData.pointerDrag.name!=this.gameObject.name)
        {
            return;
        }
        moveOffset = Vector2.zero;
        mIsDragNow = true;

        // Later deltas are measured against this point in the same parent space.
        RectTransformUtility.ScreenPointToLocalPointInRectangle((RectTransform)transform.parent.gameObject.GetComponent<RectTransform>(), eventData.position, eventData.enterEventCamera, out mMoucePtn);
    }
    /// <summary>
    /// 拖拽时调用.
    /// </summary>
    /// <param name="eventData"></param>
    public void  OnDrag(PointerEventData eventData)
    {
        if (eventData.pointerDrag.name!=this.gameObject.name)
        {
            return;
        }
        if (mIsDragCard)
        {
            // Pauses spring-back; OnEndDrag turns it on again.
            mIsDragBack = false;
            Vector2 clickPoint = new Vector2();
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle((RectTransform)transform.parent.gameObject.GetComponent<RectTransform>(), eventData.position, eventData.enterEventCamera, out clickPoint))
            {
                Vector2 moveOffer = clickPoint - mMoucePtn;
                Vector2 moveTotalPtn = Vector2.zero;
                Vector2 thumbPtn = Vector2.zero;
                Vector2 handPtn = Vector2.zero;
                // When the pointer moved left or up since the last frame, the looser ±80 clamp
                // applies; otherwise the limit is ±65.
                if (moveOffer.x - moveOffset.x <= 0 || moveOffer.y - moveOffset.y >= 0)
                {
                    // Shrinks the offset to sqrt(length × mMoveModulus) and keeps its direction; a
                    // 45-unit drag with modulus 20 becomes sqrt(900) = 30.
                    moveOffer = moveOffer.normalized * Mathf.Sqrt(Mathf.Abs(Vector2.Distance(new Vector2(moveOffer.x, moveOffer.y), Vector2.zero)) * mMoveModulus);
                    moveOffer.x = Mathf.Clamp(moveOffer.x, -80, 80);
                    moveOffer.y = Mathf.Clamp(moveOffer.y, -80, 80);
                    moveTotalPtn = mCardGo.transform.GetComponent<RectTransform>().anchoredPosition;
                    if (!mIsCardBack)
                    {
                        // The offset is relative to the rest point the cover currently belongs to.
                        moveTotalPtn = mDragStartPtn + moveOffer;
                    }
                    else
                    {
                        moveTotalPtn = mDragBackPtn + moveOffer;
                    }
                    thumbPtn = moveOffer + (!mIsCardBack ? mThumbStartTf.GetComponent<RectTransform>().anchoredPosition : mThumbBackPtn);
                    handPtn = moveOffer + (!mIsCardBack ? mHandStartTf.GetComponent<RectTransform>().anchoredPosition : mHandBackPtn);
                    // Stores the raw, unscaled delta so the next frame compares like with like.
                    moveOffset = clickPoint - mMoucePtn;
                }
                else
                {
                    moveOffer = moveOffer.normalized * Mathf.Sqrt(Mathf.Abs(Vector2.Distance(new Vector2(moveOffer.x, moveOffer.y), Vector2.zero)) * mMoveModulus);
                    moveOffer.x = Mathf.Clamp(moveOffer.x, -65, 65);
                    moveOffer.y = Mathf.Clamp(moveOffer.y, -65, 65);
                    moveTotalPtn = !mIsCardBack ? mDragStartPtn + moveOffer : mDragBackPtn + moveOffer;
                    thumbPtn = moveOffer + (!mIsCardBack ? mThumbStartTf.GetComponent<RectTransform>().anchoredPosition : mThumbBackPtn);
                    handPtn = moveOffer + (!mIsCardBack ? mHandStartTf.GetComponent<RectTransform>().anchoredPosition : mHandBackPtn);
                    moveOffset = clickPoint - mMoucePtn;
                }
                mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = moveTotalPtn;

                // Starting from (0,5), only x can reach the limit: a clamped x of ±80 gives |x| =
                // 80 ≥ 75, while the ±65 branch never triggers it.
                if (Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.y) >= 100 || Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) >= 75)
                {
                    card2 = true;
                    setViewBool(false);
                    // Stays true until OnEndDrag, which keeps the finishing release from firing a
                    // click.
                    mIsDragNow = true;
                    rotateCard.gameObject.SetActive(false);
                }
            }
            
        }
    }

    /// <summary>
    /// 拖拽结束时.
    /// </summary>
    /// <param name="eventData"></param>
    public void OnEndDrag(PointerEventData eventData)
    {
        if (eventData.pointerDrag.name != this.gameObject.name)
        {
            return;
        }
        if (mIsDragCard)
        {
            mIsDragBack = true;
            moveOffset = Vector2.zero;
            // On release, |y| ≥ 100, |x| ≥ 130 or |x| ≤ 7 sends the spring-back to the peeked
            // point instead of the start point.
            if (Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.y) >= 100 || (Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) >= 130 || Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) <= 7))
            {
                mIsCardBack = true;
                mIsBackStart = false;
            }
        }
        mIsDragNow = false;
    }
    void FixedUpdate()
    {
        // Each fixed step moves the cover toward the chosen target until it arrives.
        if (mIsDragBack)
        {
            Vector3 beyondPtn = (Vector3)(mIsBackStart ? mDragStartPtn : mDragBackPtn);
            Vector3 handPtn = (Vector3)(mIsBackStart ? mHandStartTf.transform.GetComponent<RectTransform>().anchoredPosition : mHandBackPtn);
            Vector3 thumbPtn = (Vector3)(mIsBackStart ? mThumbStartTf.transform.GetComponent<RectTransform>().anchoredPosition : mThumbBackPtn);

            // Arrival is judged on x alone; within 0.1, the cover snaps to the target and the
            // spring stops.
            if (Mathf.Abs(mCardGo.transform.localPosition.x - beyondPtn.x) <= 0.1f)
            {
                mCardGo.transform.GetComponent<RectTransform>().localPosition = beyondPtn;
                mIsDragBack = false;
            }
            // The cover closes a fraction mBackSpeed × deltaTime of the gap each step; with 10 and
            // a 0.02 s step, x = 50 toward 0 becomes 40.
            mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = Vector2.Lerp(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition, beyondPtn, mBackSpeed * Time.deltaTime);
        }
    }

    //发牌动画    
    #region anime functions

    void TurnOverFinish(int[] num, int i)
    {
        // Holds the array, index and owner for the tween's completion callback.
        TestClass @class = new TestClass();
        @class.num = num;
        @class.i = i;
        @class.t = this;
        Sequence seq = DOTween.Sequence();
        //牌CardMaingoを90度に回転させる
        seq.Append(mCardGo.transform.DORotate(new Vector3(0, 90, 0), 0.3f).OnComplete(@class.OnComplete));
        seq.Append(mCard2.transform.DORotate(new Vector3(0, 180, 0), 0.3f));
    }



    #endregion
    /// <summary>
    /// Callback state for TurnOverFinish; it reaches the owner's private fields through t.
    /// </summary>
    class TestClass
    {
        public int[] num; 
        public int i;
        public UIGame9DragCard t;
        public void OnComplete()
        {
            t.mCardGo.SetActive(false);
            // Starts mCard2 edge-on so the following tween turns it in from 90° to 180°.
            t.mCard2.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
            UIGame9Root.GetInstance().SetCardPointImage(t.mCard2.GetComponent<Image>(), num[i]);
            t.mCard2.SetActive(true);
        }
    }

    private void OnEnable()
    {
        // Paired with RemoveListener in OnDisable so repeated enables do not stack listeners.
        rotateCard.onClick.AddListener(rotate);
        
        cardFont = true;
    }
    private void OnDisable()
    {
        rotateCard.onClick.RemoveListener(rotate);
        
    }
    /// <summary>
    /// 实现卡牌旋转.
    /// </summary>
    private void rotate()
    {
        Sequence seq = DOTween.Sequence();
        // Turns mCard to 90° and back over 0.3 s in total, swapping its image when the second half
        // completes.
        if (cardFont)
        {
            seq.Append(mCard.transform.DORotate(new Vector3(0f, 90, 0f), 0.15f)).Append(mCard.transform.DORotate(new Vector3(0, 0, 0), 0.15f).OnComplete(() => {
                UIGame9Root.GetInstance().SetCardPointImage(mCard.GetComponent<Image>(), cardNum[1]);


            }));
            // The flag flips at once, so calls made during the animation already see the new side.
            cardFont = false;
        }
        else {
            seq.Append(mCard.transform.DORotate(new Vector3(0f, 90, 0f), 0.15f)).Append(mCard.transform.DORotate(new Vector3(0, 0, 0), 0.15f).OnComplete(() => {
                UIGame9Root.GetInstance().SetCardPointImage(mCard.GetComponent<Image>(), cardNum[0]);


            }));
            cardFont = true;
        }
        
    }




}
