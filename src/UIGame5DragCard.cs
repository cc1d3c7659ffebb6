/*
 * Lets the player drag a card graphic, with hand, thumb and optional finger graphics following it,
 * inside a small range around a resting point, and eases everything back once the drag ends.
 * OnBeginDrag records the pointer's local start point, OnDrag turns the pointer's travel into a
 * compressed, clamped offset applied to all four graphics, and OnEndDrag decides whether the card
 * settles at its start pose or its back pose. FixedUpdate then eases the graphics to that pose
 * while mIsDragBack is set. ResetCard and ShowCardBack jump straight to the start or back pose,
 * and clicks are forwarded to the callback only when no drag is in progress.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIGame5DragCard : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler
{
    /// <summary>
    /// While false, OnDrag and OnEndDrag ignore the pointer; ShowCardBack clears it and ResetCard
    /// sets it again.
    /// </summary>
    private Boolean mIsDragCard = true;

    /// <summary>
    /// When true, FixedUpdate eases the graphics toward their target pose; it is cleared during a
    /// drag and once the card is within 0.1 of its target x.
    /// </summary>
    private Boolean mIsDragBack;

    /// <summary>
    /// Used as the Lerp fraction per second in FixedUpdate, so each step covers mBackSpeed *
    /// deltaTime of the remaining distance.
    /// </summary>
    public float mBackSpeed = 10f;

    [SerializeField]
    private GameObject mCardGo;

    [SerializeField]
    private GameObject mHandGo;

    [SerializeField]
    private GameObject mThumbGo;

    [SerializeField]
    private GameObject mFingerGo;

    [SerializeField]
    private Transform mHandStartTf;

    [SerializeField]
    private Transform mThumbStartTf;

    [SerializeField]
    private RectTransform mFingerStartRtf;

    public Single mDeviation = 0.02f;

    public Single mFarthestDistance = 200f;

    public Vector2 mDragBackPtn = new Vector2(220f, 5f);

    public Vector2 mDragStartPtn = new Vector2(0f, 5f);

    public Vector2 mHandBackPtn = new Vector2(197f, -200f);

    public Vector2 mThumbBackPtn = new Vector2(197f, -200f);

    public Vector2 mFingerBackPtn = new Vector2(166f, -83f);

    /// <summary>
    /// Raw pointer travel (local point minus mMoucePtn) from the last accepted drag step, used to
    /// tell which way the pointer is moving.
    /// </summary>
    private Vector2 moveOffset = new Vector2(0f, 0f);

    /// <summary>
    /// Pointer position in the parent's local space at drag start; OnDrag can shift it so the card
    /// does not jump when it resumes.
    /// </summary>
    private Vector2 mMoucePtn = new Vector2(0f, 0f);

    /// <summary>
    /// Scales the square-root compression of drag distance in OnDrag.
    /// </summary>
    public Single mMoveModulus = 20f;

    /// <summary>
    /// Chooses the FixedUpdate target: start pose when true, back pose when false.
    /// </summary>
    private Boolean mIsBackStart = true;

    /// <summary>
    /// When true, drag offsets are added to the back positions instead of the start positions.
    /// </summary>
    private Boolean mIsCardBack;

    /// <summary>
    /// True between OnBeginDrag and OnEndDrag so a click is not forwarded during that time.
    /// </summary>
    private Boolean mIsDragNow;

    public delegate void OnClickDelegate();

    
	public UIGame5DragCard.OnClickDelegate mOnClick;

	/// <summary>
	/// Each call adds one more OnClickCard listener to the Button; ClearOnClick removes all of
	/// them.
	/// </summary>
	public void SetOnClick(UIGame5DragCard.OnClickDelegate onClick)
	{
		this.mOnClick = onClick;
		base.transform.GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnClickCard));
	}

	/// <summary>
	/// Calls mOnClick directly, so SetOnClick must have supplied it before the button is pressed.
	/// </summary>
	public void OnClickCard()
	{
		if (this.mIsDragNow)
		{
			return;
		}
		this.mOnClick();
	}

	public void ClearOnClick()
	{
		base.GetComponent<Button>().onClick.RemoveAllListeners();
	}

	/// <summary>
	/// Puts the card, thumb, hand and finger at their start positions, makes the card draggable
	/// again and plays the card sound; mIsDragBack with mIsBackStart lets FixedUpdate settle the
	/// start pose.
	/// </summary>
	public void ResetCard()
	{
		this.mIsDragCard = true;
		this.mIsDragBack = true;
		this.mIsCardBack = false;
		this.mIsBackStart = true;
		this.mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = this.mDragStartPtn;
		this.mThumbGo.transform.GetComponent<RectTransform>().anchoredPosition = this.mThumbStartTf.GetComponent<RectTransform>().anchoredPosition;
		if (this.mFingerGo != null && this.mFingerStartRtf != null)
		{
			this.mFingerGo.transform.GetComponent<RectTransform>().anchoredPosition = this.mFingerStartRtf.anchoredPosition;
		}
		this.mHandGo.transform.GetComponent<RectTransform>().anchoredPosition = this.mHandStartTf.GetComponent<RectTransform>().anchoredPosition;
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_PEEP_CARD));
	}

	/// <summary>
	/// Jumps straight to the back pose and turns off dragging until ResetCard runs.
	/// </summary>
	public void ShowCardBack()
	{
		this.mIsDragCard = false;
		this.mIsDragBack = false;
		this.mIsCardBack = true;
		this.mIsDragNow = false;
		this.mCardGo.transform.GetComponent<RectTransform>().localPosition = this.mDragBackPtn;
		this.mThumbGo.transform.GetComponent<RectTransform>().anchoredPosition = this.mThumbBackPtn;
		if (this.mFingerGo != null)
		{
			this.mFingerGo.transform.GetComponent<RectTransform>().anchoredPosition = this.mFingerBackPtn;
		}
		this.mHandGo.transform.GetComponent<RectTransform>().anchoredPosition = this.mHandBackPtn;
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		// Drags whose dragged object's name differs from this one are ignored.
		if (eventData.pointerDrag.name != base.gameObject.name)
		{
			return;
		}
		this.moveOffset = Vector2.zero;
		this.mIsDragNow = true;
		RectTransformUtility.ScreenPointToLocalPointInRectangle(base.transform.parent.gameObject.GetComponent<RectTransform>(), eventData.position, eventData.enterEventCamera, out this.mMoucePtn);
	}

	public void OnDrag(PointerEventData eventData)
	{
		if (eventData.pointerDrag.name != base.gameObject.name)
		{
			return;
		}
		if (this.mIsDragCard)
		{
			this.mIsDragBack = false;
			Vector2 localPoint = default(Vector2);
			if (RectTransformUtility.ScreenPointToLocalPointInRectangle(base.transform.parent.gameObject.GetComponent<RectTransform>(), eventData.position, eventData.enterEventCamera, out localPoint))
			{
				// Raw pointer travel since the drag started, in the parent's local units.
				Vector2 offset = localPoint - this.mMoucePtn;
				Vector2 cardPos = Vector2.zero;
				Vector2 thumbPos = Vector2.zero;
				Vector2 fingerPos = Vector2.zero;
				Vector2 handPos = Vector2.zero;
				// True when the pointer has moved left or up since the last accepted step.
				if (offset.x - this.moveOffset.x <= 0f || offset.y - this.moveOffset.y >= 0f)
				{
					// Keeps the direction but compresses the length to sqrt(length *
					// mMoveModulus); with modulus 20, raw travel 100 gives about 44.7, and 300
					// gives about 77.5, which the clamp cuts to 65 per axis.
					offset = offset.normalized * Mathf.Sqrt(Mathf.Abs(Vector2.Distance(new Vector2(offset.x, offset.y), Vector2.zero)) * this.mMoveModulus);
					offset.x = Mathf.Clamp(offset.x, -65f, 65f);
					offset.y = Mathf.Clamp(offset.y, -65f, 65f);
					cardPos = this.mCardGo.transform.GetComponent<RectTransform>().anchoredPosition;
					thumbPos = this.mThumbGo.transform.GetComponent<RectTransform>().anchoredPosition;
					if (this.mFingerGo != null)
					{
						fingerPos = this.mFingerGo.transform.GetComponent<RectTransform>().anchoredPosition;
					}
					handPos = this.mHandGo.transform.GetComponent<RectTransform>().anchoredPosition;
					// When the card is already left of -10 and above 15, it holds its place for
					// this movement.
					if (cardPos.x < -10f && cardPos.y > 15f)
					{
						cardPos = this.mCardGo.transform.GetComponent<RectTransform>().anchoredPosition;
						thumbPos = this.mThumbGo.transform.GetComponent<RectTransform>().anchoredPosition;
						if (this.mFingerGo != null)
						{
							fingerPos = this.mFingerGo.transform.GetComponent<RectTransform>().anchoredPosition;
						}
						handPos = this.mHandGo.transform.GetComponent<RectTransform>().anchoredPosition;
						// Rebases the start point so the next step's raw travel equals the last
						// accepted travel and the card continues from its current spot.
						this.mMoucePtn = localPoint - this.moveOffset;
					}
					else
					{
						// Positions are rebuilt from the base pose plus the offset each time
						// rather than added to the previous frame.
						cardPos = ((!this.mIsCardBack) ? (this.mDragStartPtn + offset) : (this.mDragBackPtn + offset));
						thumbPos = offset + ((!this.mIsCardBack) ? this.mThumbStartTf.GetComponent<RectTransform>().anchoredPosition : this.mThumbBackPtn);
						if (this.mFingerStartRtf != null)
						{
							fingerPos = offset + ((!this.mIsCardBack) ? this.mFingerStartRtf.anchoredPosition : this.mFingerBackPtn);
						}
						handPos = offset + ((!this.mIsCardBack) ? this.mHandStartTf.GetComponent<RectTransform>().anchoredPosition : this.mHandBackPtn);
						// Stores this raw travel so the next step can compare direction against
						// it.
						this.moveOffset = localPoint - this.mMoucePtn;
					}
				}
				else
				{
					// Rightward and downward motion always moves the card, with the same
					// compression and clamp as above.
					offset = offset.normalized * Mathf.Sqrt(Mathf.Abs(Vector2.Distance(new Vector2(offset.x, offset.y), Vector2.zero)) * this.mMoveModulus);
					offset.x = Mathf.Clamp(offset.x, -65f, 65f);
					offset.y = Mathf.Clamp(offset.y, -65f, 65f);
					cardPos = ((!this.mIsCardBack) ? (this.mDragStartPtn + offset) : (this.mDragBackPtn + offset));
					thumbPos = offset + ((!this.mIsCardBack) ? this.mThumbStartTf.GetComponent<RectTransform>().anchoredPosition : this.mThumbBackPtn);
					if (this.mFingerStartRtf != null)
					{
						fingerPos = offset + ((!this.mIsCardBack) ? this.mFingerStartRtf.anchoredPosition : this.mFingerBackPtn);
					}
					handPos = offset + ((!this.mIsCardBack) ? this.mHandStartTf.GetComponent<RectTransform>().anchoredPosition : this.mHandBackPtn);
					this.moveOffset = localPoint - this.mMoucePtn;
				}
				this.mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = cardPos;
				this.mThumbGo.transform.GetComponent<RectTransform>().anchoredPosition = thumbPos;
				if (this.mFingerGo != null)
				{
					this.mFingerGo.transform.GetComponent<RectTransform>().anchoredPosition = fingerPos;
				}
				this.mHandGo.transform.GetComponent<RectTransform>().anchoredPosition = handPos;
				// Exact equality: with the default start x of 0, the card's x equals ±65 only when
				// the offset was clamped.
				if (Mathf.Abs(this.mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.y) == 60f || Mathf.Abs(this.mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) == 65f)
				{
					this.mIsDragBack = false;
				}
			}
		}
	}

	/// <summary>
	/// Decides whether the card snaps back to its start or settles at the back pose, then ends the
	/// drag state.
	/// </summary>
	public void OnEndDrag(PointerEventData eventData)
	{
		if (eventData.pointerDrag.name != base.gameObject.name)
		{
			return;
		}
		if (this.mIsDragCard)
		{
			this.mIsDragBack = true;
			this.moveOffset = Vector2.zero;
			// A card released exactly at |y| 60 or |x| 65 switches to the back pose and
			// FixedUpdate eases it there instead of to the start.
			if (Mathf.Abs(this.mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.y) == 60f || Mathf.Abs(this.mCardGo.transform.GetComponent<RectTransform>().anchoredPosition.x) == 65f)
			{
				this.mIsCardBack = true;
				this.mIsBackStart = false;
			}
		}
		// Cleared even when dragging is disabled, so clicks work again after any drag.
		this.mIsDragNow = false;
	}

	private void Start()
	{
	}

	private void OnEnable()
	{
	}

	private void FixedUpdate()
	{
		if (!this.mIsDragBack)
		{
			return;
		}
		// Targets come from mIsBackStart: the start pose, read from the start transforms, or the
		// fixed back positions.
		Vector3 cardTarget = (!this.mIsBackStart) ? this.mDragBackPtn : this.mDragStartPtn;
		Vector3 handTarget = (!this.mIsBackStart) ? this.mHandBackPtn : this.mHandStartTf.transform.GetComponent<RectTransform>().anchoredPosition;
		Vector3 thumbTarget = (!this.mIsBackStart) ? this.mThumbBackPtn : this.mThumbStartTf.transform.GetComponent<RectTransform>().anchoredPosition;
		// Stays at Vector3.one when there is no finger start transform.
		Vector3 fingerTarget = Vector3.one;
		if (this.mFingerStartRtf != null)
		{
			fingerTarget = ((!this.mIsBackStart) ? this.mFingerBackPtn : this.mFingerStartRtf.anchoredPosition);
		}
		// Within 0.1 on x the pose is set exactly and easing stops; the card's check uses
		// localPosition while the easing below moves anchoredPosition.
		if (Mathf.Abs(this.mCardGo.transform.localPosition.x - cardTarget.x) <= 0.1f)
		{
			this.mCardGo.transform.GetComponent<RectTransform>().localPosition = cardTarget;
			this.mHandGo.transform.GetComponent<RectTransform>().anchoredPosition = handTarget;
			this.mThumbGo.transform.GetComponent<RectTransform>().anchoredPosition = thumbTarget;
			if (this.mFingerGo != null)
			{
				this.mFingerGo.transform.GetComponent<RectTransform>().anchoredPosition = fingerTarget;
			}
			this.mIsDragBack = false;
		}
		// In FixedUpdate Time.deltaTime is the fixed step, so with a 0.02 s step and speed 10 each
		// call covers 20% of the remaining gap.
		this.mCardGo.transform.GetComponent<RectTransform>().anchoredPosition = Vector2.Lerp(this.mCardGo.transform.GetComponent<RectTransform>().anchoredPosition, cardTarget, this.mBackSpeed * Time.deltaTime);
		this.mThumbGo.transform.GetComponent<RectTransform>().anchoredPosition = Vector2.Lerp(this.mThumbGo.transform.GetComponent<RectTransform>().anchoredPosition, thumbTarget, this.mBackSpeed * Time.deltaTime);
		if (this.mFingerGo != null)
		{
			this.mFingerGo.transform.GetComponent<RectTransform>().anchoredPosition = Vector2.Lerp(this.mFingerGo.transform.GetComponent<RectTransform>().anchoredPosition, fingerTarget, this.mBackSpeed * Time.deltaTime);
		}
		this.mHandGo.transform.GetComponent<RectTransform>().anchoredPosition = Vector2.Lerp(this.mHandGo.transform.GetComponent<RectTransform>().anchoredPosition, handTarget, this.mBackSpeed * Time.deltaTime);
	}

	private void Update()
	{
		// Pressing R resets the card to its start pose and plays the card sound.
		if (Input.GetKeyDown(KeyCode.R))
		{
			this.ResetCard();
		}
	}

	private void OnDisable()
	{
	}

	private void OnDestroy()
	{
	}
}
