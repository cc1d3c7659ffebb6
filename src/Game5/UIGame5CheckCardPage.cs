/*
 * Dragging up on the root scrubs a paused "checkCard" animation and slightly enlarges the root;
 * after release, Update plays the animation forward or back in real time. SetCheckCard assigns the
 * two card textures and a deadline. Start freezes the animator and hooks the pointer callbacks on
 * the root's ButtonPointerDown. Drag progress lives in mMoveNormalizedTime, and Update measures
 * from the release moment in mStopSeeTime. The deadline, a quick tap, or forward play past 1.5
 * each call PageManager.bas with PageManager.bad().
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
namespace Game5 {
    public class UIGame5CheckCardPage : MonoBehaviour
    {
        /// <summary>
        /// Serves three roles: the drag progress above which a release plays forward, the progress
        /// past 1 at which Update calls PageManager.bas, and the longest press in seconds that
        /// counts as a tap.
        /// </summary>
        public const float CLOSE_PAGE_SHOW_NORMALIZEDTIME = 0.5f;
        /// <summary>
        /// Maps progress 0..1 to the clip's normalized time, so full progress shows 0.75 of the
        /// clip.
        /// </summary>
        public const float OPEN_A = 0.75f;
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

        private float mMoveNormalizedTime = 0;
        /// <summary>
        /// Stays negative during a drag and before a release, and Update animates only while it is
        /// positive.
        /// </summary>
        private float mStopSeeTime = -1;
        private bool isWillClosePage = false;
        private float mTouchTime;
        private Vector3 mStartLocalPosition;
        private Vector3 mStartLocalScale;
        private float mRootHeight;
        private float mCloseTime;

        void Update()
        {
            // mCloseTime starts at 0, so SetCheckCard must run before the first Update or this
            // check passes at once.
            if (Time.realtimeSinceStartup > mCloseTime)
            {
                PageManager.bas(PageManager.bad());
                return;
            }

            if (mStopSeeTime > 0)
            {
                float realMoveNormalizedTime = Time.realtimeSinceStartup - mStopSeeTime;
                float showNormalizedTime = 0;
                if (isWillClosePage)
                {
                    // Plays forward at one unit per real second from the release point. Released
                    // at 0.7, it clamps at 1 after 0.3 s and calls PageManager.bas once it passes
                    // 1.5, at 0.8 s.
                    showNormalizedTime = realMoveNormalizedTime + mMoveNormalizedTime;
                    if (showNormalizedTime > (1 + CLOSE_PAGE_SHOW_NORMALIZEDTIME))
                    {
                        PageManager.bas(PageManager.bad());
                        return;
                    }
                    else if (showNormalizedTime > 1)
                    {
                        showNormalizedTime = 1;
                    }
                }
                else
                {
                    // Rewinds toward 0. Released at 0.4, it reaches 0 after 0.4 s and stays there.
                    showNormalizedTime = mMoveNormalizedTime - realMoveNormalizedTime;
                    if (showNormalizedTime < 0)
                    {
                        showNormalizedTime = 0;
                    }
                }
                ani.Play("checkCard", 0, showNormalizedTime * OPEN_A);
            }
        }

        // Use this for initialization
        void Start()
        {
            mStartLocalPosition = mRoot.transform.localPosition;
            mStartLocalScale = mRoot.transform.localScale;

            mMoveNormalizedTime = 0;
            // With speed 0 the animator holds still, so Play's normalized time chooses every frame
            // shown.
            ani.speed = 0;
            ani.Play("checkCard", 0, mMoveNormalizedTime);
            Debug.LogError("width:" + Screen.width + ":" + Screen.height);
            // For 1080x1920 this gives 1920/1080*1136+1, about 2020.6, which OnDrag uses only to
            // offset the root.
            mRootHeight = (float)Screen.height / (float)Screen.width * 1136 + 1;
            mRoot.GetComponent<ButtonPointerDown>().onDrag = OnDrag;
            mRoot.GetComponent<ButtonPointerDown>().onPointDown = OnPointerDown;
            mRoot.GetComponent<ButtonPointerDown>().onPointUp = OnPointerUp;
        }

        public void SetCheckCard(int[] ii, int changeTime)
        {
            // changeTime is in milliseconds, so 3000 sets the deadline three real seconds ahead.
            mCloseTime = Time.realtimeSinceStartup + (float)changeTime / 1000f;
            mCard1.mainTexture = UIGame5Root.GetInstance().GetCardFrontTexture(ii[0]);
            mCard2.mainTexture = UIGame5Root.GetInstance().GetCardFrontTexture(ii[1]);
            mStopSeeTime = -1;
            isWillClosePage = false;
            GlobalEventNotify.GetInstance().Fire(2, null);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (isWillClosePage)
            {
                return;
            }
            Vector2 pos;
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(gameObject.GetComponent<RectTransform>(), new Vector2(eventData.position.x, eventData.position.y), gameObject.GetComponent<Canvas>().worldCamera, out pos))
            {

            }
            else
            {
                Debug.LogError("Can not Get Screen point to Ugui point!!!vecword=" + pos);
                return;
            }
            Debug.LogError("toucDown:" + pos);
            // Clearing mStopSeeTime keeps Update from animating while the finger is down.
            mTouchTime = Time.realtimeSinceStartup;
            mStopSeeTime = -1;
            mTouchPoint = pos;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (isWillClosePage)
            {
                return;
            }
            // A release within 0.5 s of the press calls PageManager.bas at once and skips the
            // playback.
            if (mTouchTime + CLOSE_PAGE_SHOW_NORMALIZEDTIME > Time.realtimeSinceStartup)
            {
                PageManager.bas(PageManager.bad());
                return;
            }
            mStopSeeTime = Time.realtimeSinceStartup;
            // A release plays forward only past half progress. Otherwise Update rewinds.
            if (mMoveNormalizedTime > CLOSE_PAGE_SHOW_NORMALIZEDTIME)
            {
                isWillClosePage = true;
            }
            Debug.LogError("mMoveNormalizedTime:" + mMoveNormalizedTime);
        }


        public void OnDrag(PointerEventData eventData)
        {
            if (isWillClosePage)
            {
                return;
            }
            Vector2 pos;
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(gameObject.GetComponent<RectTransform>(), new Vector2(eventData.position.x, eventData.position.y), gameObject.GetComponent<Canvas>().worldCamera, out pos))
            {

            }
            else
            {
                Debug.LogError("Can not Get Screen point to Ugui point!!!vecword=" + pos);
                return;
            }

            // Only upward movement counts: 150 units gives 0.5, and 300 or more gives 1.
            float moveValue = pos.y - mTouchPoint.y;
            if (moveValue < 0)
            {
                mMoveNormalizedTime = 0;
            }
            else if (moveValue > 300)
            {
                mMoveNormalizedTime = 1;
            }
            else
            {
                mMoveNormalizedTime = moveValue / 300;
            }
            mStopSeeTime = -1;
            // Scale grows by progress/10, so a progress of 0.5 adds 0.05 on each axis.
            mRoot.transform.localScale = new Vector3(mStartLocalScale.x + mMoveNormalizedTime / 10, mStartLocalScale.y + mMoveNormalizedTime / 10, mStartLocalScale.z + mMoveNormalizedTime / 10);
            // With progress 0.5, start scale y 1 and mRootHeight 2020.6, the factor is 0.5/10/1/2
            // = 0.025, so y moves down about 50.5.
            mRoot.transform.localPosition = new Vector3(mRoot.transform.localPosition.x, mStartLocalPosition.y - mRootHeight * (mMoveNormalizedTime / 10 / mStartLocalScale.y / 2), mRoot.transform.localPosition.z);
            ani.Play("checkCard", 0, mMoveNormalizedTime * OPEN_A);
        }
    }
}
