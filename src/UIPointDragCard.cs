/*
 * Lets the player peek at a card by dragging it, then settles the card on either a deck marker or
 * an open marker. SetInitShow places the card at the start marker and enables dragging.
 * OnBeginDrag records the press point, OnDrag moves the card in its local x/z plane relative to
 * that point, and OnEndDrag decides whether it was pulled far enough to open. FixedUpdate then
 * glides the card to whichever marker those flags select. Clicks call onClick only on a double
 * click while dragging is allowed, and on every click once the card is open.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIPointDragCard : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler, IPointerClickHandler
{
    [SerializeField]
    private GameObject mCardGo;
    [SerializeField]
    private Transform m_CardStartTf;
    [SerializeField]
    private Transform m_CardEndTf;
    /// <summary>
    /// Scales the damped pointer offset into card local units in OnDrag.
    /// </summary>
    [SerializeField]
    private float m_CardMoveMultiple;
    /// <summary>
    /// OnEndDrag opens the card once its local x reaches this value in either direction, or its
    /// local z reaches m_OpenCardY.
    /// </summary>
    [SerializeField]
    private float m_OpenCardX = 0.32f;
    [SerializeField]
    private float m_OpenCardY = 0.19f;
    /// <summary>
    /// FixedUpdate lerps by this times the step time: with 10 and a 0.02 step, the card covers a
    /// fifth of the remaining gap each step.
    /// </summary>
    public float mBackSpeed = 10f;      //复原速度
    public float mMoveModulus = 20f;     //移动时的系数

    /// <summary>
    /// Cleared once the card opens; after that OnDrag and OnEndDrag ignore the pointer and a single
    /// click is enough for onClick.
    /// </summary>
    private bool mIsDragCard = true;     //用来判定是不是可以拖动牌的判定
    private bool mIsDragBack = false;    //是否在拖动复位中, 用来判定是否是复位到上一次的位置
    private bool mIsBackStart = true;    //判定是复位到牌堆还是复位到开牌
    private bool mIsCardBack = false;    //是否已经达到比牌条件,拖动对牌生效中
    private bool mIsDragNow = false;     //如果抬起时 显示 为否 则为该对牌 处于开牌过程中
    private Vector2 moveOffset = new Vector2(0, 0);  //牌移动系数距离
    public System.Action onClick;
    private Vector2 mMoucePtn = new Vector2(0, 0);

    /**
     * 牌边界值设定
     */
    float _fHandMaxPstX = 0.46f;
    /// <summary>
    /// The card's local x and z are clamped to this box in OnDrag, and the corner where x is at or
    /// below _fHandLimitLeftPstX while z is at or above _fHandLimitUpPstY is kept out.
    /// </summary>
    float _fHandMaxPstY = 0.38f;
    float _fHandMinPstX = -0.46f;
    float _fHandMinPstY = -0.38f;
    float _fHandLimitLeftPstX = -0.1f;
    float _fHandLimitUpPstY = 0.07f;
    /// <summary>
    /// Starts at -1, so the first click can never fall inside the 0.4-second double-click window.
    /// </summary>
    float _fLastClickTime = -1.0f;
    float _fDoubleClickTimeInterval = 0.4f; //如果两次点击小于该时间 则判定为是双击

    public void OnBeginDrag(PointerEventData eventData)
    {
        // A drag whose dragged object has a different name from this object is ignored; OnDrag and
        // OnEndDrag use the same check.
        if (eventData.pointerDrag.name != this.gameObject.name)
        {
            return;
        }
        else
        {
            moveOffset = Vector2.zero;
            mIsDragNow = true;
            // This press point, in the parent rectangle's space, is the origin every OnDrag offset
            // is measured from.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.gameObject.GetComponent<RectTransform>(), eventData.position, eventData.enterEventCamera, out mMoucePtn);
        }
    }

    private void OnDestroy()
    {
    }

    private void OnDisable()
    {
    }

    public void SetInitShow()
    {
        //开始进行拖动卡牌判定
        this.gameObject.SetActive(true);
        mCardGo.transform.parent.gameObject.SetActive(true);
        mIsDragCard = true;
        mIsDragBack = true;
        mIsCardBack = false;
        mIsBackStart = true;

        //牌初始定位
        mCardGo.transform.localPosition = m_CardStartTf.localPosition;
        
        //播放选择音乐
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_PEEP_CARD));

    }

    /// <summary>
    /// 卡牌复位动画
    /// </summary>
    private void FixedUpdate()
    {
        //拖动复位
        if (mIsDragBack)
        {
            // The target is the start marker after a short drag and the end marker after the card
            // opened.
            Vector3 backPos = mIsBackStart ? m_CardStartTf.localPosition : m_CardEndTf.localPosition;

            // Snaps and stops once x and z are both within 0.00375 of the target; y is not
            // compared. Lerp alone only approaches the target, so without the snap the glide flag
            // would stay set.
            if (Mathf.Abs(mCardGo.transform.localPosition.x - backPos.x) <= 0.00375f)
            {
                if (Mathf.Abs(mCardGo.transform.localPosition.z - backPos.z) <= 0.00375f)
                {
                    mCardGo.transform.localPosition = (backPos);
                    mIsDragBack = false;
                }
            }
            mCardGo.transform.localPosition = Vector3.Lerp(mCardGo.transform.localPosition, backPos, mBackSpeed * Time.deltaTime);
        }
    }

    private void OnEnable()
    {
        
    }

    private void Update()
    {

    }

    /// <summary>
    /// 拖动结束，判定卡牌是否达到开牌条件
    /// </summary>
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
            // Example with defaults: a card released at x = -0.35 opens because |x| >= 0.32, while
            // one at (0.2, 0.1) falls short on both axes and glides back to the start marker.
            if (Mathf.Abs(mCardGo.transform.localPosition.x) >= m_OpenCardX || Mathf.Abs(mCardGo.transform.localPosition.z) >= m_OpenCardY)
            {
                mIsCardBack = true; //已经达到比牌了 ，开始执行拖动比牌功能
                mIsBackStart = false;
                mIsDragCard = false;
            }
        }
        mIsDragNow = false;
	}	

    /// <summary>
    /// 点击事件，拖牌中双击或已开牌时触发回调
    /// </summary>
    void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
    {
        float now = Time.time;
        // While the card is draggable, a single click only records its time; a second click within
        // 0.4 seconds calls onClick.
        if (mIsDragCard)
        {
            Debug.LogFormat("last : {0} ---- cur : {1} ---- : clip time : {2} ", _fLastClickTime, now, now - _fLastClickTime);

            if (now - _fLastClickTime < _fDoubleClickTimeInterval && onClick != null)
            {
                onClick();
            }

        }
        else
        {
            if (onClick != null)
            {
                onClick();
            }

        }

        _fLastClickTime = now;
    }

    private void Start()
    {
        
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (eventData.pointerDrag.name != this.gameObject.name)
        {
            return;
        }
        if (mIsDragCard)
        {
            mIsDragBack = false;
            Vector2 mMouseTmp = new Vector2();
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.gameObject.GetComponent<RectTransform>(), eventData.position, eventData.enterEventCamera, out mMouseTmp))
            {
                Vector2 changePtn = mMouseTmp - mMoucePtn;
                Vector3 mcardPos = Vector3.zero;
                Vector3 tmpCardPos = Vector3.zero;
                Vector3 mOffsetPos = Vector3.zero;
                // Keeps the drag direction but turns its length d into sqrt(d * mMoveModulus):
                // with the default 20, a 20-unit drag stays 20 and an 80-unit drag becomes 40,
                // damping far drags.
                changePtn = changePtn.normalized * Mathf.Sqrt(Mathf.Abs(Vector2.Distance(new Vector2(changePtn.x, changePtn.y), Vector2.zero)) * mMoveModulus);
                mOffsetPos = new Vector3(changePtn.x, 0, changePtn.y) * m_CardMoveMultiple;
                mcardPos = mCardGo.transform.localPosition;
                // The offset is added to a fixed marker rather than the current position, so the
                // card does not drift; mIsCardBack selects the end marker once the card has
                // opened.
                mcardPos = !mIsCardBack ? (m_CardStartTf.localPosition + mOffsetPos) : (m_CardEndTf.localPosition + mOffsetPos);
                mcardPos.x = Mathf.Clamp(mcardPos.x, _fHandMinPstX , _fHandMaxPstX);
                mcardPos.z = Mathf.Clamp(mcardPos.z, _fHandMinPstY, _fHandMaxPstY);
                // A target inside the forbidden corner is pushed onto an edge. If the card is
                // already left of the x limit, z is held at the z limit; if it is already above
                // the z limit, x is held at the x limit. Otherwise the smaller correction wins:
                // target (-0.2, 0.1) overshoots by 0.1 in x and 0.03 in z, so z is set to 0.07.
                if (mcardPos.x <= _fHandLimitLeftPstX && mcardPos.z >= _fHandLimitUpPstY)
                {
                    if (mCardGo.transform.localPosition.x < _fHandLimitLeftPstX)
                    {
                        mcardPos.z = _fHandLimitUpPstY;
                    }
                    else if (mCardGo.transform.localPosition.z > _fHandLimitUpPstY)
                    {
                        mcardPos.x = _fHandLimitLeftPstX;
                    }
                    else
                    {
                        float fOffectX = _fHandLimitLeftPstX - mcardPos.x;
                        float fOffectZ = mcardPos.z - _fHandLimitUpPstY ;
                        if (fOffectX > fOffectZ)
                        {
                            mcardPos.z = _fHandLimitUpPstY;
                        }
                        else if (fOffectX < fOffectZ)
                        {
                            mcardPos.x = _fHandLimitLeftPstX ;
                        }
                        else
                        {
                            mcardPos.x = _fHandLimitLeftPstX;
                            mcardPos.z = _fHandLimitUpPstY;
                        }
                    }
                }

                moveOffset = mMouseTmp - mMoucePtn;
                mCardGo.transform.localPosition = (mcardPos);
            }
        }
    }


    /// <summary>
    /// 卡牌开启效果，关闭当前手牌
    /// </summary>
    public void RefreshCardState()
    {
        // Puts the card in its opened state at the end marker, turns dragging and the glide off,
        // and hides this object and the card's parent.
        this.gameObject.SetActive(false);
        mCardGo.transform.parent.gameObject.SetActive(false);
        mIsDragCard = false;
        mIsDragBack = false;
        mIsCardBack = true; //已经达到比牌了 ，开始执行拖动比牌功能
        mIsDragNow = false;

        mCardGo.transform.localPosition = m_CardEndTf.localPosition;

    }
}
