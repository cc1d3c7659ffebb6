/*
 * Lets the player peek at a card by dragging it. OnBeginDrag records where the pointer started.
 * OnDrag compresses, clamps and quarter-turns the pointer offset, then applies it to the card's
 * anchored position. Past a threshold, the card locks and the second card is shown. OnEndDrag
 * decides whether FixedUpdate glides the card back to the start point or to the rest-back point. A
 * rotate button swaps which of the two values shows on the face card, and cardFont carries that
 * choice into MyOnEndDrag and OpenCard, which show the other value. UpLoadCard has to supply both
 * values before either path reads them.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIGame10DragCards : MonoBehaviour,IDragHandler, IEndDragHandler, IBeginDragHandler
{
    /// <summary>
    /// The object every drag, glide and reveal threshold moves and measures, always through its
    /// RectTransform.
    /// </summary>
    [SerializeField] private GameObject mCardGo;
    [SerializeField] private Transform mHandStartTf;
    [SerializeField] private Transform mThumbStartTf;

    [SerializeField] private Button rotateCard;//旋转按钮
    [SerializeField] private GameObject mCard;//当前显示牌
    [SerializeField] private GameObject mCard2;//需要打开的牌
    [SerializeField] private GameObject mCardMain;
    
    //点击事件
    public delegate void OnClick();

    /// <summary>
    /// Only set by BindClickEvent; if it was never called, OnMyClick invokes a null delegate and
    /// throws NullReferenceException.
    /// </summary>
    public OnClick mOnClick;

    //背板量点
    public float mBackSpeed = 10f;

    //移动系数
    public float mMoveModulus = 20f;

    //背板起始位置
    Vector2 mDragBackPtn = new Vector2(126f, 5f);

    //起始位置
    Vector2 mDragStartPtn = new Vector2(0f, 5f);

    //手背板位置
    public Vector2 mHandBackPtn = new Vector2(197f, -200f);

    //拇指位置
    public Vector2 mThumbBackPtn = new Vector2(197f, -200f);

    //标识位置--自己的--回正
    bool mIsDragBack;

    //标识位置
    bool mIsCardBack;

    //标识拖拽卡牌--自己的--显示方向
    bool mIsDragCard = true;

    //是否停--自己的
    bool mIsDragNow;

    //标识拖拽起始方向
    bool mIsBackStart = true;
    /// <summary>
    /// Offset recorded in OnDrag's second branch and cleared at drag begin and end; OnDrag compares
    /// the new offset against it to pick a branch.
    /// </summary>
    Vector2 moveOffset = new Vector2(0f, 0f);
    /// <summary>
    /// Pointer position at drag start, in the parent rect's local space.
    /// </summary>
    Vector2 mMoucePtn = new Vector2(0f, 0f);
    /// <summary>
    /// Index 0 is the value shown on the face card, index 1 the other one; UpLoadCard replaces the
    /// whole array.
    /// </summary>
    int[] cardNum = {12, 34};
    /// <summary>
    /// True while the face card shows cardNum[0]; each reveal then shows cardNum[1], and false
    /// swaps them.
    /// </summary>
    bool cardFont = true; //旋转按钮再次旋转

    /// <summary>
    /// 绑定隐藏事件
    /// </summary>
    public void BindClickEvent(OnClick click)
    {
        mOnClick = click;
        // Each call adds another listener, so UnBindClickEvent clears them all at once.
        transform.GetComponent<Button>().onClick.AddListener(OnMyClick);
    }

    /// <summary>
    /// 点击事件
    /// </summary>
    public void OnMyClick()
    {
        // Clicks are ignored while a drag is running, so releasing a drag does not also fire
        // mOnClick.
        if (mIsDragNow) return;
        mOnClick.Invoke();
    }

    /// <summary>
    /// 显示的时候触发-添加监听，隐藏，禁用组件，销毁将移除
    /// </summary>
    void OnEnable()
    {
        // Added here and removed in OnDisable so re-enabling never stacks handlers; cardFont is
        // reset so the face shows cardNum[0] again.
        rotateCard.onClick.AddListener(OnRotateClick);
        cardFont = true;
    }

    void OnDisable()
    {
        rotateCard.onClick.RemoveListener(OnRotateClick);
    }

    private void Start()
    {
    }

    

    public void OnBeginDrag(PointerEventData eventData)
    {
        
        // Drags are matched by object name, so only a drag that started on this object moves the
        // card.
        if (eventData.pointerDrag.name != gameObject.name) return;//控制点击谁
        moveOffset = Vector2.zero; //清空高次偏移量 曾无偏移量处理
        mIsDragNow = true;
        // Uses the same parent rect and camera as OnDrag, so the two points share units and their
        // difference is a true offset.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.gameObject.GetComponent<RectTransform>(),
            eventData.position, eventData.enterEventCamera, out mMoucePtn);
    }

    void Update()
    {
    }
    
    void OnDestroy()
    {
    }

    /// <summary>
    /// 结束拖拽
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        if (eventData.pointerDrag.name != gameObject.name) return;
        // After a reveal mIsDragCard is false, so releasing neither glides nor changes the target.
        if (mIsDragCard)
        {
            mIsDragBack = true;
            moveOffset = Vector2.zero;
            // Released beyond 200 on y or 110 on x, the glide target becomes the rest-back point
            // (126, 5), and later drags start from there.
            if (Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.y) >= 200f ||
                Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) >= 110f)
            {
                mIsCardBack = true;
                mIsBackStart = false;
            }
            
        }

        mIsDragNow = false;
    }

    void FixedUpdate()
    {
        //回正拖拽
        if (mIsDragBack)
        {
            Vector3 pos = mIsBackStart ? mDragStartPtn : mDragBackPtn;
            Vector3 hpos = mIsBackStart
                ? mHandStartTf.transform.GetComponent<RectTransform>().anchoredPosition
                : mHandBackPtn;
            Vector3 tpos = mIsBackStart
                ? mThumbStartTf.transform.GetComponent<RectTransform>().anchoredPosition
                : mThumbBackPtn;

            // Snaps once x is within 0.1 of the target; the Lerp below still runs this step toward
            // the same target.
            if (Mathf.Abs(mCardGo.transform.localPosition.x - pos.x) <= 0.1f)
            {
                mCardGo.transform.GetComponent<RectTransform>().localPosition = pos;
                mIsDragBack = false;
            }

            // Closes a fixed fraction of the gap per step: with mBackSpeed 10 and a 0.02 s step, a
            // card 50 units away moves 10.
            mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = Vector2.Lerp(
                mCardGo.transform.GetComponent<RectTransform>().anchoredPosition, pos,
                mBackSpeed * Time.deltaTime);
        }
    }

    /// <summary>
    /// 拖拽中
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
        if (eventData.pointerDrag.name != gameObject.name) return;
        if (mIsDragCard)
        {
            // Stops any running glide so FixedUpdate does not fight the drag.
            mIsDragBack = false;
            Vector2 movePos;
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(
                transform.parent.gameObject.GetComponent<RectTransform>(), eventData.position, eventData.enterEventCamera,
                out movePos))
            {
                Vector2 offset = movePos - mMoucePtn;
                Vector2 tmpPos = Vector2.zero;
                Vector2 tmpHpos = Vector2.zero;
                Vector2 tmpTpos = Vector2.zero;
                // Moving left or up relative to the last recorded offset takes this branch; the
                // other branch computes the same offset but also records it in moveOffset.
                if (offset.x - moveOffset.x <= 0 || offset.y - moveOffset.y >= 0)
                {
                    //拖拽限制取值
                    offset = offset.normalized * Mathf.Sqrt(Mathf.Abs(Vector2.Distance(new Vector2(offset.x, offset.y), Vector2.zero)) *
                                                            mMoveModulus);

                    // Distance is square-rooted after scaling by mMoveModulus: an offset (40, 30)
                    // of length 50 becomes length sqrt(50*20)≈31.6, i.e. (25.3, 19.0), then each
                    // axis is clamped to ±150 and ±100.
                    offset.x = Mathf.Clamp(offset.x, -150f, 150f);
                    offset.y = Mathf.Clamp(offset.y, -100f, 100f);

                    tmpPos = mCardGo.transform.GetComponent<RectTransform>().anchoredPosition;
                    // Base is the start point until the card has been sent to the rest-back point.
                    tmpPos = (!mIsCardBack) ? mDragStartPtn + offset : mDragBackPtn + offset;
                    tmpHpos = offset + ((!mIsCardBack)
                                  ? mThumbStartTf.GetComponent<RectTransform>().anchoredPosition
                                  : mThumbBackPtn);
                    tmpTpos = offset + ((!mIsCardBack) ? mHandStartTf.GetComponent<RectTransform>().anchoredPosition : mHandBackPtn);
                }
                else //不加就必须从中途开始
                {
                    offset = offset.normalized * Mathf.Sqrt(Mathf.Abs(Vector2.Distance(new Vector2(offset.x, offset.y), Vector2.zero)) *
                                                            mMoveModulus);

                    offset.x = Mathf.Clamp(offset.x, -150f, 150f);
                    offset.y = Mathf.Clamp(offset.y, -100f, 100f);

                    tmpPos = (!mIsCardBack) ? mDragStartPtn + offset : mDragBackPtn + offset;

                    tmpHpos = offset + ((!mIsCardBack)
                                  ? mThumbStartTf.GetComponent<RectTransform>().anchoredPosition
                                  : mThumbBackPtn);
                    tmpTpos = offset + ((!mIsCardBack) ? mHandStartTf.GetComponent<RectTransform>().anchoredPosition : mHandBackPtn);
                    moveOffset = movePos - mMoucePtn;
                }

                //------------------------------------坐标系-开始--------拖拽的偏移量surOffset是将要拖拽移动的偏移量---
                Vector2 v2 = tmpPos;
                // The steps below compute (-y, x) and the negation turns it into (y, -x), so (10,
                // 5) becomes (5, -10): pointer motion along x moves the card along y.
                float vx = v2.magnitude;
                float dx = v2.x / vx;
                float dy = v2.y / vx;
                v2 = new Vector2(0, 0);
                v2.x = vx * (dx * 0f - dy * 1f);
                v2.y = vx * (dy * 0f + dx * 1f);
                tmpPos = v2 * -1f;
                //---------------------------------------坐标系--结束---

                mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = tmpPos;

                // Lower than the release thresholds (58 x, 85 y): crossing them locks the card via
                // MyOnEndDrag, keeps clicks suppressed until OnEndDrag clears mIsDragNow, and
                // hides the rotate button.
                if (Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.y) >= 85f ||
                    Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) >= 58f)
                {
                    card2 = true;
                    MyOnEndDrag(false);
                    mIsDragNow = true;
                    //开始打开第一张牌  不完美但是看不到第二张牌  打不到旋转按钮
                    rotateCard.gameObject.SetActive(false);
                }
            }
        }
    }

    //设置牌  只需要设置一个值   其余值不用给
    public void UpLoadCard(int[] num)
    {
        // Only index 0 is drawn now, but MyOnEndDrag, OpenTwo and the rotate button later read
        // index 1, so num needs two entries.
        cardNum = num;
        UIGame10Root.GetInstance()
            .CardNumCalculate(mCard.GetComponent<Image>(), num[0]);
        rotateCard.gameObject.SetActive(true);
    }

    /// <summary>
    /// Static, so it is shared by every instance; only the reveal in OnDrag sets it.
    /// </summary>
    public static bool card2 = false;

    //所有的卡牌方法
    /// <summary>
    /// 结束拉拽 false 重置位置和方向
    /// </summary>
    public void MyOnEndDrag(bool bo)
    {
        // True leaves all state untouched.
        if (bo)
        {
            return;
        }

        // Locks further dragging and puts the card at the rest-back point before loading the
        // second card.
        mIsDragCard = false;
        mIsDragBack = false;
        mIsCardBack = true;
        mIsDragNow = false;
        mCardGo.transform.GetComponent<RectTransform>().localPosition = mDragBackPtn;
        Debug.Log("结束拖拽了 当前cardFont"+cardFont);
        //通过旋转按钮的方式修改牌值
        if (cardFont)
        {
            UIGame10Root.GetInstance()
            .CardNumCalculate(mCard2.GetComponent<Image>(),cardNum[1]);
            
        }
        else
        {
            UIGame10Root.GetInstance()
                .CardNumCalculate(mCard2.GetComponent<Image>(), cardNum[0]);
        }

        mCard2.SetActive(true);
        Debug.Log(mDragBackPtn + "    ");
    }

    /// <summary>
    /// 解绑事件
    /// </summary>
    public void UnBindClickEvent()
    {
        // Removes every listener on this Button, including any added outside BindClickEvent.
        GetComponent<Button>().onClick.RemoveAllListeners();
    }

    /// <summary>
    /// 重置拖拽位置
    /// </summary>
    public void ResetCard()
    {
        mIsDragCard = true;
        // The position is set directly below; the glide flag lets FixedUpdate settle any remaining
        // gap at the start point.
        mIsDragBack = true;
        mIsCardBack = false;
        mIsBackStart = true;
        mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = mDragStartPtn;
        // Plays the reset sound through the shared sound manager.
        Singleton<SoundManager>.GetInstance()
            .playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_SEE));
    }

    /// <summary>
    /// 打开第二张牌
    /// </summary>
    public void OpenCard(int[] num)
    {
        // If the player never dragged far enough, the card is placed at the rest-back point and
        // the value not shown on the face card is opened.
        if (mIsDragCard)
        {
            Debug.Log("没打开第二张牌");
            mCardGo.transform.localPosition = new Vector3(126f, 5f, 0f);
            // The index follows the same rule as the dragged case: the value not on the face card.
            OpenTwo(num, cardFont ? 1 : 0);
        }
        else
        {
            Debug.Log("打开了第二张牌");
            Debug.Log("当前坐标背景" + mCardGo.transform.localPosition);
            if (cardFont)
            {
                Debug.Log("右边显示");
                OpenTwo(num, 1);
            }
            else
            {
                Debug.Log("反面显示");
                OpenTwo(num, 0);
            }
        }
    }

    //旋转底牌y--自己加的
    void OpenTwo(int[] cardNum, int ind)
    {
        // Both tweens have zero duration. The first turns mCardGo to (0, 90, -90), then hides it
        // and shows mCard2 with cardNum[ind] at that rotation. The second turns mCard2 to (0, 180,
        // -90). The cardNum parameter here hides the field of the same name.
        Sequence s = DOTween.Sequence();
        s.Append(mCardGo.transform.DORotate(new Vector3(0, 90, -90), 0).OnComplete(() =>
        {
            mCardGo.SetActive(false); //显示第二张牌
            mCard2.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, -90));
            UIGame10Root.GetInstance().CardNumCalculate(mCard2.GetComponent<Image>(), cardNum[ind]);
            mCard2.SetActive(true);
        }));
        s.Append(mCard2.transform.DORotate(new Vector3(0, 180, -90), 0));
    }
    /// <summary>
    /// 旋转数字
    /// </summary>
    void OnRotateClick()
    {
        // The new value is drawn before the 0.15 s turn to (90, 0, 90), and the card then snaps
        // back to (0, 0, 90).
        Sequence x = DOTween.Sequence();
        Debug.Log("当前及旋转按钮 偷看牌  cardFont" + cardFont);
        if (cardFont) //设置成反面
        {
            UIGame10Root.GetInstance()
                .CardNumCalculate(mCard.GetComponent<Image>(),cardNum[1]);//正反面
            
            x.Append(mCard.transform.DORotate(new Vector3(90, 0, 90), 0.15f));
            x.Append(mCard.transform.DORotate(new Vector3(0, 0, 90), 0).OnComplete(() =>
            {
                Debug.Log("111111现在底牌为" + cardNum[1]);
            }
            ));

            Debug.Log("-----1111111---现在底牌为"+cardNum[1]);
            
            // Later reveals now show cardNum[0], because the face shows cardNum[1].
            cardFont = false;
           
        }
        else//设置成正面
        {
        
            UIGame10Root.GetInstance().CardNumCalculate(mCard.GetComponent<Image>(),cardNum[0]);//正反面
            
            x.Append(mCard.transform.DORotate(new Vector3(90, 0, 90), 0.15f));
            x.Append(mCard.transform.DORotate(new Vector3(0, 0, 90), 0).OnComplete(() =>
            {
                Debug.Log("222222现在底牌为" + cardNum[0]);
            }
            ));
            Debug.Log("--------222222现在底牌为"+cardNum[0]);

            // Back to the face showing cardNum[0], so reveals show cardNum[1] again.
            cardFont = true;
        }
        
       
    }
}
