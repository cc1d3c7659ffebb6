/*
 * Drives a card-peek page. Dragging upward on the root scrubs a paused "checkCard" animation and
 * enlarges the root; releasing either rewinds it or, past the halfway mark, plays it forward and
 * then calls PageManager.bas(PageManager.bad()). Start freezes the Animator and wires the
 * ButtonPointerDown callbacks on mRoot to OnPointDown, OnDrag and OnPointUp, and ShowCheckCard
 * loads the two card textures and sets a deadline. The handlers share mMoveNormalizedTime,
 * mStopSeeTime and isWillClosePage; once isWillClosePage is set, every pointer handler returns at
 * once until ShowCheckCard clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UICheckCardPage : MonoBehaviour
{

    [SerializeField]
    private Animator ani;
    [SerializeField]
    private GameObject mRoot;
    [SerializeField]
    private Vector2 mTouchPoint;
    [SerializeField]
    private Material mCard1;
    [SerializeField]
    private Material mCard2;
    /// <summary>
    /// Realtime of the last release, or -1 while there is no timed playback, in which case Update
    /// leaves the animation where the drag put it.
    /// </summary>
    private float mStopSeeTime = -1;
    /// <summary>
    /// Drag progress from 0 to 1, where 1 means 300 local units upward; it sets the animation
    /// position and is the starting point for Update's playback after release.
    /// </summary>
    private float mMoveNormalizedTime;
    private bool isWillClosePage = false;
    private float mTouchTime;
    private Vector3 mStartLocalPosition;
    private Vector3 mStartLocalScale;
    private float mRootHeight;
    /// <summary>
    /// Absolute realtime after which Update takes the PageManager exit; it stays 0 until
    /// ShowCheckCard sets it, so ShowCheckCard must run before the first Update.
    /// </summary>
    private float mCloseTime;
    /// <summary>
    /// Fraction of the checkCard clip reached at full drag, so progress 1 shows the clip at 0.75 of
    /// its length.
    /// </summary>
    public const float OPEN_A = 0.75f;
    public const float CLOSE_PAGE_SHOW_NORMALIZEDTIME = .5f;
    void Start()
    {
        mStartLocalPosition = mRoot.transform.localPosition;
        mStartLocalScale = mRoot.transform.localScale;
        mMoveNormalizedTime = 0;
        // Speed 0 pauses the Animator, so Play with a normalized time works as a scrubber; every
        // later Play call in this class relies on this.
        ani.speed = 0;
        ani.Play("checkCard", 0, mMoveNormalizedTime);
        Debug.LogError("width:" + Screen.width + ":" + Screen.height);
        // Screen height scaled by 1136 over screen width, plus 1; for 1920x1080 that is
        // 1920/1080*1136+1 ≈ 2020.6, and OnDrag uses it to pull the root down as it grows.
        mRootHeight = (float)Screen.height / (float)Screen.width*1136 + 1;
        // Only the unsuffixed handlers are hooked up here, and mRoot must carry a
        // ButtonPointerDown component.
        mRoot.GetComponent<ButtonPointerDown>().onDrag = OnDrag;
        mRoot.GetComponent<ButtonPointerDown>().onPointDown = OnPointDown;
        mRoot.GetComponent<ButtonPointerDown>().onPointUp = OnPointUp;
    }
    void Update()
    {
        // The deadline check comes before anything else, so it wins over any drag or playback in
        // progress.
        if (Time.realtimeSinceStartup > mCloseTime)
        {
            //Close Page
            PageManager.bas(PageManager.bad());
            return;
        }
        if (mStopSeeTime > 0)
        {
            float tTime = Time.realtimeSinceStartup - mStopSeeTime;
            float nowNormalTIme = 0;
            if (isWillClosePage)
            {
                // Plays forward at one progress unit per second from the release point; released
                // at 0.6, the card is fully open after 0.4 s and the exit fires after 0.9 s, so
                // the open card is held for half a second.
                nowNormalTIme = tTime + mMoveNormalizedTime;
                if (nowNormalTIme > 1.5f)
                {
                    //close page
                    PageManager.bas(PageManager.bad());
                    return;
                }
                if (nowNormalTIme > 1f)
                {
                    nowNormalTIme = 1;
                }
            }
            else
            {
                // Not far enough to open, so the card falls back toward 0 at the same rate and
                // then keeps replaying frame 0 until a new touch.
                nowNormalTIme = mMoveNormalizedTime - tTime;
                if (nowNormalTIme < 0)
                {
                    nowNormalTIme = 0;
                }
            }
            ani.Play("checkCard", 0, nowNormalTIme * OPEN_A);
            return;
        }
    }
    public void OnPointUp(PointerEventData data)
    {
        if (isWillClosePage)
        {
            return;
        }
        // A release within half a second of the touch counts as a tap and takes the same exit as
        // the timeout, whatever the drag progress.
        if (mTouchTime + 0.5f > Time.realtimeSinceStartup)
        {
            PageManager.bas(PageManager.bad());
            return;
        }
        mStopSeeTime = Time.realtimeSinceStartup;
        // Above 0.5 progress the release commits to opening; at or below it, Update rewinds
        // instead.
        if (mMoveNormalizedTime > CLOSE_PAGE_SHOW_NORMALIZEDTIME)
        {
            isWillClosePage = true;
        }
        Debug.LogError("mMoveNormalizedTime:" + mMoveNormalizedTime);
    }
    public void OnPointDown(PointerEventData data)
    {
        if (isWillClosePage)
        {
            return;
        }
        Vector2 pos;
        // Converts the screen point into this object's RectTransform space through its Canvas
        // camera, so this object needs both components; on failure the previous touch point and
        // time are kept.
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(gameObject.GetComponent<RectTransform>(), new Vector2(data.position.x, data.position.y), gameObject.GetComponent<Canvas>().worldCamera, out pos))
        {
        }
        else
        {
            Debug.LogError("Can not Get Screen point to Ugui point!!!vecword=" + pos);
            return;
        }
        Debug.LogError("toucDown:" + pos);
        mTouchTime = Time.realtimeSinceStartup;
        // Cancelling playback lets the card stay put under the new touch instead of continuing to
        // rewind.
        mStopSeeTime = -1f;
        mTouchPoint = pos;
    }
    public void OnDrag(PointerEventData data)
    {
        if (isWillClosePage)
        {
            return;
        }
        Vector2 pos;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(gameObject.GetComponent<RectTransform>(), new Vector2(data.position.x, data.position.y), gameObject.GetComponent<Canvas>().worldCamera, out pos))
        {
        }
        else
        {
            Debug.LogError("Can not Get Screen point to Ugui point!!!vecword=" + pos);
            return;
        }

        // Only upward motion counts, mapped over 300 local units: 150 up gives 0.5, and anything
        // below the start point gives 0.
        float tmargin = pos.y - mTouchPoint.y;
        if (tmargin < 0)
        {
            mMoveNormalizedTime = 0;
        }
        else if (tmargin > 300)
        {
            mMoveNormalizedTime = 1;
        }
        else
        {
            mMoveNormalizedTime = tmargin / 300;
        }
        mStopSeeTime = -1;

        mRoot.transform.localScale = new Vector3(mStartLocalScale.x + mMoveNormalizedTime / 10, mStartLocalScale.y + mMoveNormalizedTime / 10, mStartLocalScale.z + mMoveNormalizedTime / 10);
        // y drops by mRootHeight × (progress/10) / startScaleY / 2; with progress 0.5, scale 1 and
        // height 2020.6 that is about 50.5 units. Update moves only the animation, so this scale
        // and position stay after release until the next drag.
        mRoot.transform.localPosition = new Vector3(mRoot.transform.localPosition.x, mStartLocalPosition.y - mRootHeight * (mMoveNormalizedTime / 10f / mStartLocalScale.y / 2f), mRoot.transform.localPosition.z);
        ani.Play("checkCard", 0, mMoveNormalizedTime * OPEN_A);
    }
    public void ShowCheckCard(int[] cards, int time)
    {
        // time is in milliseconds, so 5000 sets the deadline 5 s from now.
        mCloseTime = Time.realtimeSinceStartup + time / 1000f;
        // cards needs at least two entries, and only the first two are read. The textures go onto
        // the serialized Material assets, so every renderer sharing them shows the new faces.
        mCard1.mainTexture = Game1Help.GetCardTexture(cards[0]);
        mCard2.mainTexture = Game1Help.GetCardTexture(cards[1]);
        mStopSeeTime = -1;
        // Clearing the flag re-enables the pointer handlers for the new deal.
        isWillClosePage = false;
        GlobalEventNotify.GetInstance().Fire(2, null);
    }
    /// <summary>
    /// Same steps as OnPointDown.
    /// </summary>
    public void OnPointDown2(PointerEventData data)
    {
        if (isWillClosePage)
        {
            return;
        }
        Vector2 pos;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(gameObject.GetComponent<RectTransform>(), new Vector2(data.position.x, data.position.y), gameObject.GetComponent<Canvas>().worldCamera, out pos))
        {
        }
        else
        {
            Debug.LogError("Can not Get Screen point to Ugui point!!!vecword=" + pos);
            return;
        }
        Debug.LogError("toucDown:" + pos);
        mTouchTime = Time.realtimeSinceStartup;
        mStopSeeTime = -1f;
        mTouchPoint = pos;
    }
    public void OnDrag2(PointerEventData data)
    {
        if (isWillClosePage)
        {
            return;
        }
        Vector2 pos;
        if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(gameObject.GetComponent<RectTransform>(), new Vector2(data.position.x, data.position.y), gameObject.GetComponent<Canvas>().worldCamera, out pos))
        {
            Debug.LogError("Can not Get Screen point to Ugui point!!!vecword=" + pos);
            return;
        }

        float tmargin = pos.y - mTouchPoint.y;
        if (tmargin < 0)
        {
            mMoveNormalizedTime = 0;
        }
        else if (tmargin > 300)
        {
            mMoveNormalizedTime = 1;
        }
        else
        {
            mMoveNormalizedTime = tmargin / 300;
        }
        mStopSeeTime = -1;

        // tGrow is the same growth of up to 0.1 that OnDrag computes inline; the rest matches
        // OnDrag.
        float tGrow = mMoveNormalizedTime / 10;
        mRoot.transform.localScale = new Vector3(mStartLocalScale.x + tGrow, mStartLocalScale.y + tGrow, mStartLocalScale.z + tGrow);
        mRoot.transform.localPosition = new Vector3(mRoot.transform.localPosition.x, mStartLocalPosition.y - mRootHeight * (tGrow / mStartLocalScale.y / 2f), mRoot.transform.localPosition.z);
        ani.Play("checkCard", 0, mMoveNormalizedTime * OPEN_A);
    }
    public void OnPointUp2(PointerEventData data)
    {
        if (isWillClosePage)
        {
            return;
        }
        if (Time.realtimeSinceStartup < mTouchTime + 0.5f)
        {
            PageManager.bas(PageManager.bad());
            return;
        }
        mStopSeeTime = Time.realtimeSinceStartup;
        // Assigning the comparison directly matches OnPointUp, because the early return above
        // guarantees the flag is false at this point.
        isWillClosePage = mMoveNormalizedTime > CLOSE_PAGE_SHOW_NORMALIZEDTIME;
        Debug.LogError("mMoveNormalizedTime:" + mMoveNormalizedTime);
    }
    /// <summary>
    /// Same steps as ShowCheckCard.
    /// </summary>
    public void ShowCheckCard2(int[] cards, int time)
    {
        mCloseTime = Time.realtimeSinceStartup + time / 1000f;
        mCard1.mainTexture = Game1Help.GetCardTexture(cards[0]);
        mCard2.mainTexture = Game1Help.GetCardTexture(cards[1]);
        mStopSeeTime = -1;
        isWillClosePage = false;
        GlobalEventNotify.GetInstance().Fire(2, null);
    }
}
