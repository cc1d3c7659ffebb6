/*
 * Lets the player peel aside a card by dragging it, then shows the card underneath. OnBeginDrag
 * records where the pointer started, and OnDrag turns the pointer's travel into a damped, clamped
 * and rotated card offset. Once the card passes a threshold, BacKToHand locks it aside and shows a
 * value on mCard2. If a drag ends before that, FixedUpdate eases the card back to its rest point.
 * RestMainCard loads the two values, rotataCards swaps which one mCard shows, and Refesh runs an
 * instant flip onto mCard2, with the flag fields carrying state between these calls.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class UIGame9DragCards : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler
{
    
    /// <summary>
    /// Lerp factor in FixedUpdate: at the default 10 and a 0.02 s fixed step, the card closes 20%
    /// of its remaining gap each step.
    /// </summary>
    public float mBackSpeed = 10f;
    /// <summary>
    /// Scales the square-root damping in OnDrag, so a larger value moves the card further for the
    /// same pointer travel.
    /// </summary>
    public float mMoveModulus = 20f;

   
    /// <summary>
    /// Rest point once the card is lifted aside: BacKToHand places it here, and FixedUpdate returns
    /// here when mIsBackStart is false.
    /// </summary>
    private Vector2 mDragBackPtn = new Vector2(126f, 5f);
    private Vector2 mDragStartPtn = new Vector2(0f, 5f);
    public Vector2 mHandBackPtn = new Vector2(197f, -200f);
    public Vector2 mThumbBackPtn = new Vector2(197f, -200f);

    /// <summary>
    /// True while the card can still be dragged; BacKToHand clears it and reback sets it again.
    /// </summary>
    private bool mIsDragCard = true;
    private bool mIsBackStart = true;

    
    private Vector2 moveOffset = new Vector2(0, 0);
    /// <summary>
    /// Pointer start in the parent's local space, set by OnBeginDrag; OnDrag measures the
    /// displacement from it.
    /// </summary>
    private Vector2 mMoucePtn = new Vector2(0, 0);
    [SerializeField]
    private GameObject mCardGo;
    [SerializeField]
    private Transform mHandStartTf;
    [SerializeField]
    private Transform mThumbStartTf;
    [SerializeField]
    private Button rotateCard;

    [SerializeField]
    private GameObject mCard;
    [SerializeField]
    private GameObject mCard2;
    [SerializeField]
    private GameObject mCardMain;



    public delegate void Onclick();
    public Onclick mOnClick;
    
    /// <summary>
    /// The two card values, indexed 0 and 1. RestMainCard replaces the array, and every reader
    /// assumes it holds at least two entries.
    /// </summary>
    private int[] cardNum={25,36};
    private bool mIsDragBack;
    private bool mIsCardBack;

    /// <summary>
    /// True while mCard shows cardNum[0]. rotataCards toggles it, and BacKToHand and Refesh read it
    /// to show the other value on mCard2.
    /// </summary>
    private bool cardFont = true;     //二代版本中 dapai

    // Use this for initialization
    void Start()
    {

    }

    private void OnEnable()
    {

        // Paired with the removal in OnDisable, so repeated enables don't stack listeners; each
        // enable also resets cardFont.
        rotateCard.onClick.AddListener(rotataCards);
        cardFont = true;
    }
    // Update is called once per frame
    void Update()
    {
       
    }
    private void OnDisable()
    {
        rotateCard.onClick.RemoveListener(rotataCards);
    }

    private static void OnFadeComplet2()
    {
    }

    private void OnDestroy()
    {

    }

    #region IDragHandle

    private bool mIsDragNow;
    public void OnDrag(PointerEventData eventData)
    {
        // Only drags whose dragged object shares this object's name are handled.
        if (eventData.pointerDrag.name != gameObject.name) return;

     
        if (mIsDragCard)
        {
            mIsDragBack = false;
            //手指目标坐标 
            Vector2 tempEventPosition = new Vector2();
            // If the pointer can't be mapped into the parent rect, this frame's drag is skipped.
            bool IsSucccess = RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.gameObject.GetComponent<RectTransform>(), eventData.position, eventData.enterEventCamera, out tempEventPosition);

            if (IsSucccess)
            {
                //目标移动speed 
                Vector2 moveSpeed = tempEventPosition - mMoucePtn;
                //当前位移坐标 
                Vector2 currentPtn;
                Vector2 thumbPosition = Vector2.zero;
                Vector2 handPosition = Vector2.zero;
                // Both branches map the displacement d to direction(d) * sqrt(|d| * mMoveModulus),
                // then clamp it. For d = (10, -20): |d| ≈ 22.36, sqrt(22.36 * 20) ≈ 21.15, so the
                // move is ≈ (9.46, -18.9), and added to mDragStartPtn (0, 5) it gives ≈ (9.46,
                // -13.9).
                if ((moveSpeed.x - moveOffset.x) > 0 && (moveSpeed.y - moveOffset.y) < 0)
                {
                    moveSpeed = moveSpeed.normalized * Mathf.Sqrt(Mathf.Abs(Vector2.Distance(new Vector2(moveSpeed.x, moveSpeed.y), Vector2.zero)) * mMoveModulus);
                    moveSpeed.x = Mathf.Clamp(moveSpeed.x, -150f, 150f);
                    moveSpeed.y = Mathf.Clamp(moveSpeed.y, -100f, 100f);
                    //纸牌目标点击 
                    currentPtn = mIsCardBack ? mDragBackPtn + moveSpeed : mDragStartPtn + moveSpeed;
                    //大拇指 
                    thumbPosition = moveSpeed + (mIsCardBack ? mThumbBackPtn : mThumbStartTf.GetComponent<RectTransform>().anchoredPosition);
                    //手掌数 
                    handPosition = moveSpeed + (mIsCardBack ? mHandBackPtn : mHandStartTf.GetComponent<RectTransform>().anchoredPosition);

                    moveOffset = tempEventPosition - mMoucePtn;
                }
                else
                {
                    moveSpeed = moveSpeed.normalized * Mathf.Sqrt(Mathf.Abs(Vector2.Distance(new Vector2(moveSpeed.x, moveSpeed.y), Vector2.zero)) * mMoveModulus);
                    moveSpeed.x = Mathf.Clamp(moveSpeed.x, -150f, 150f);
                    moveSpeed.y = Mathf.Clamp(moveSpeed.y, -100f, 100f);
                    currentPtn = mCardGo.transform.GetComponent<RectTransform>().anchoredPosition;
                    //纸牌目标点击 
                    currentPtn = mIsCardBack ? mDragBackPtn + moveSpeed : mDragStartPtn + moveSpeed;
                    //大拇指 
                    thumbPosition = moveSpeed + (mIsCardBack ? mThumbBackPtn : mThumbStartTf.GetComponent<RectTransform>().anchoredPosition);
                    //手掌数 
                    handPosition = moveSpeed + (mIsCardBack ? mHandBackPtn : mHandStartTf.GetComponent<RectTransform>().anchoredPosition);
                    moveOffset = tempEventPosition - mMoucePtn;
                }

                Vector2 ss = (currentPtn);
                float magnitudes = ss.magnitude;
                //每一个轴的方向 
                float cX = ss.x / magnitudes;
                float cY = ss.y / magnitudes;
                //根据旋转矩阵 求出当前的值   
                currentPtn = new Vector2(magnitudes * (cX * 0 - cY * 1), magnitudes * (cY * 0 + cX * 1));
                currentPtn = currentPtn * -1;

                mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = currentPtn;

                // The lift threshold. Because of the rotation, anchored x is 5 plus the move's y
                // and anchored y is minus the move's x. A purely horizontal drag lifts the card
                // once the move reaches 85, which needs a pointer travel of about 361 at the
                // default modulus.
                if (Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.y) >= 85 || Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) >= 58)
                {
                    Debug.Log("当前卡牌已经被抬开");
                    card2 = true;
                    // BacKToHand clears mIsDragCard, so later OnDrag and OnEndDrag calls in this
                    // gesture do nothing to the card.
                    BacKToHand(false);
                    mIsDragNow = true;
                    rotateCard.gameObject.SetActive(false);
                   
                }
            }
        }
    }

    /// <summary>
    /// Static, so it is shared by every instance; it is set when any card is lifted.
    /// </summary>
    public static bool card2=false;

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (eventData.pointerDrag.name != gameObject.name) return;
        // Clearing the flag and offset here gives each gesture a fresh start point and blocks
        // ButtonClick until OnEndDrag.
        moveOffset = Vector2.zero;
        mIsDragNow = true;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.gameObject.GetComponent<RectTransform>(), eventData.position, eventData.enterEventCamera, out mMoucePtn);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (eventData.pointerDrag.name != gameObject.name) return;

        if (mIsDragCard)
        {
            mIsDragBack = true;
            moveOffset = Vector2.zero;
            // A released card only switches its return target to mDragBackPtn when it sits beyond
            // 130 on x or 200 on y; otherwise FixedUpdate eases it back to mDragStartPtn.
            if (Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.y) >= 200 || Mathf.Abs(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) >= 130)
            {
                mIsCardBack = true;
                mIsBackStart = false;
            }
        }
        // Runs even when dragging is disabled, so the button works again after any drag ends.
        mIsDragNow = false;
    }
    #endregion

    #region MonoBehaviour

    private void FixedUpdate()
    {
        if (mIsDragBack)
        {
            Vector3 backPtn = mIsBackStart ? mDragStartPtn : mDragBackPtn;
            Vector3 handPtn = mIsBackStart ? mHandStartTf.transform.GetComponent<RectTransform>().anchoredPosition : mHandBackPtn;
            Vector3 thumbPtn = mIsBackStart ? mThumbStartTf.transform.GetComponent<RectTransform>().anchoredPosition : mThumbBackPtn;

            // Only the x gap is checked. Within 0.1 the card snaps to the target and the easing
            // stops.
            if (Mathf.Abs(mCardGo.transform.localPosition.x - backPtn.x) <= 0.1f)
            {
                //卡牌的初始点位 
                mCardGo.transform.GetComponent<RectTransform>().localPosition = backPtn;
                mIsDragBack = false;
            }
            // Time.deltaTime inside FixedUpdate is the fixed step, so the easing rate does not
            // depend on frame rate.
            mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = Vector2.Lerp(mCardGo.transform.GetComponent<RectTransform>().anchoredPosition, backPtn, mBackSpeed * Time.deltaTime);
        }
    }

   /// <summary>
   /// 隐藏的主卡牌是：0 
   /// 显示的主卡牌是：1 
   /// </summary>
    public void RestMainCard(int[] a)
    {
        // Expects at least two entries: a[0] goes to mCard and a[1] goes to mCard2.
        cardNum = a;

    
        UIGame9Root.GetInstance().SetCardPointImage(mCard.GetComponent<Image>(), a[0]);
        UIGame9Root.GetInstance().SetCardPointImage(mCard2.GetComponent<Image>(), a[1]);

        rotateCard.gameObject.SetActive(true);
    }

    //牌交给你 的过程 
    public void reback()
    {
        
        // Puts the card back into its draggable start state. mIsDragBack stays set, so FixedUpdate
        // snaps the card to the start point on its next step.
        mIsDragCard = true;
        mIsDragBack = true;
        mIsCardBack = false;
        mIsBackStart = true;
        mCardGo.transform.GetComponent<RectTransform>().anchoredPosition =mDragStartPtn;
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_PEEP_CARD));
    }
    #endregion

    #region UIGameRoot

    /// <summary>
    /// Only stores the reference given to its constructor.
    /// </summary>
    private class UIGameRoot<T> where T : class
    {
        private T _instance;

        public UIGameRoot(T instance)
        {
            _instance = instance;
        }
    }
    #endregion
    /// <summary>
    /// 主卡牌的添加响应 
    /// </summary>
    public void reback(Onclick var)
    {
        mOnClick = var;
        // Each call adds another listener, so calling this twice makes one click run ButtonClick
        // twice; RemoveClick clears them all.
        transform.GetComponent<Button>().onClick.AddListener(ButtonClick);
    }

    public void RemoveClick()
    {
        GetComponent<Button>().onClick.RemoveAllListeners();
    }


    public void ButtonClick()
    {
        // Clicks are ignored while a drag is in progress. mOnClick must be set by reback(Onclick)
        // first, or invoking it throws.
        if (mIsDragNow) { return; }
        mOnClick();
        
    }



    private void OntempCards()
    {
        UnityEngine.Debug.Log("当前mycard上面显示的是" + cardNum[1]);
    }

    public void Refesh(int[] num)
    {
        if (mIsDragCard)
        {
            Debug.Log("没打开第二张牌");
            mCardGo.transform.localPosition = new Vector3(126f, 5f, 0);
            // In both branches mCard2 ends up with num[1] when cardFont is true and num[0]
            // otherwise; only the reset of the card's position differs.
            FlipFirstCard(num, cardFont ? 1 : 0); 
        }
        else
        {
            Debug.Log("打开了第二张牌");
            Debug.Log("当前坐标背景" + mCardGo.transform.localPosition);
            if(cardFont)
            {
                Debug.Log("右边显示");
                FlipFirstCard(num, 1);
            }
            else
            {
                Debug.Log("反面显示");
                FlipFirstCard(num, 0);
            }
          
            
        }
    }

    private void FlipFirstCard(int[] num, int Star)
    {
        // Both tweens have zero duration, so the flip is instant: mCardGo is hidden and mCard2 is
        // shown, turned to its final rotation, with num[Star].
        var quence = DOTween.Sequence();
        //卡牌翻转  

        quence.Append(mCardGo.transform.DORotate(new Vector3(0, 90, -90), 0).OnComplete(() => {
            mCardGo.SetActive(false);
            mCard2.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, -90));
            UIGame9Root.GetInstance().SetCardPointImage(mCard2.GetComponent<Image>(), num[Star]);
            mCard2.SetActive(true);
           
        })).Append(mCard2.transform.DORotate(new Vector3(0, 180, -90), 0));
    }

    private void rotataCards()
    {

        Sequence rotatequence = DOTween.Sequence();
        if(cardFont)
        {
            // The image changes before the 0.15 s two-step rotation starts, so the new value is
            // already shown while mCard turns.
            UIGame9Root.GetInstance().SetCardPointImage(mCard.GetComponent<Image>(), cardNum[1]);

            rotatequence.Append(mCard.transform.DORotate(new Vector3(90, 0, 90), .15f)).Append(mCard.transform.DORotate(new Vector3(0, 0, 90), .15f).OnComplete(OntempCards));

            cardFont = false;
            Debug.Log("当前旋转到反面" + cardFont);
        }
        else
        {
            UIGame9Root.GetInstance().SetCardPointImage(mCard.GetComponent<Image>(), cardNum[0]);


            rotatequence.Append(mCard.transform.DORotate(new Vector3(90, 0, 90), .15f)).Append(mCard.transform.DORotate(new Vector3(0, 0, 90), .15f).OnComplete(OnFadeComplet2));

            cardFont = true;

            Debug.Log("当前旋转到zheng面" + cardFont);

        }
    }

    public void BacKToHand(bool IsAwake)
    {
        // Passing true makes this a no-op; with false, dragging is disabled and the card is fixed
        // at mDragBackPtn.
        if (IsAwake) { return; }


        mIsDragCard = false;
        mIsDragBack = false;
        mIsCardBack = true;
        mIsDragNow = false;
        //页面移动到指定位置 
        mCardGo.transform.GetComponent<RectTransform>().localPosition = mDragBackPtn;

        //主牌移回原位 显示副牌 
        Debug.Log("这是竖版  停止拖拽后 当前cardFont" + cardFont + "当前我的牌为" + cardNum[0] + " " + cardNum[1]);
        // mCard2 gets whichever value mCard is not currently showing.
        if (cardFont)
        {
            UIGame9Root.GetInstance().SetCardPointImage(mCard2.GetComponent<Image>(), cardNum[1]);
        }
        else
        {
            UIGame9Root.GetInstance().SetCardPointImage(mCard2.GetComponent<Image>(), cardNum[0]);
        }
        mCard2.SetActive(true);
    }
    
}
