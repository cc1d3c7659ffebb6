/*
 * Implements a card-reveal page in which dragging upward scrubs a paused "checkCard" animation and
 * enlarges the card root. OnPointDown records the start point, and OnDrag maps the upward distance
 * to a 0–1 progress value that drives the scale, position and animation frame. On release,
 * OnPointUp starts an Update-driven animation: past the threshold the page plays forward to the
 * end and locks further input; otherwise it rewinds to zero and restores the root's start
 * transform. SetCardData assigns both card textures and resets the release state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace PointGame
{
    //查看实物
    public class UIPointCheckCardPage : MonoBehaviour
    {
        /// <summary>
        /// Releasing with progress strictly above this value commits the page to closing.
        /// </summary>
        public const float CLOSE_PAGE_SHOW_NORMALIZEDTIME = 0.5f;
        /// <summary>
        /// Maps progress 0–1 onto clip normalized time 0–0.75, so a full drag shows three quarters
        /// of the clip.
        /// </summary>
        public const float OPEN_A = 0.75f;


        [SerializeField] Animator ani;
        [SerializeField] GameObject mRoot;
        [SerializeField] Vector2 mTouchPoint;
        [SerializeField] Material mCard1;
        [SerializeField] Material mCard2;



        private float mMoveNormalizedTime;

        private bool isWillClosePage;

        private float mTouchTime;

        /// <summary>
        /// A negative value means no release animation is running; otherwise it holds the realtime
        /// of release.
        /// </summary>
        private float mStopSeeTime = -1f;

        private Vector3 mStartLocalPosition;

        private Vector3 mStartLocalScale;

        /// <summary>
        /// Screen height scaled to a 1136-unit reference width, plus 1; for a 1080×1920 screen this
        /// is about 2020.5.
        /// </summary>
        private float mRootHeight;

        private float mCloseTime;

        private void Update()
        {
            if (mStopSeeTime > 0f)
            {
                // Elapsed seconds are added to progress directly, so the release animation moves
                // one progress unit per second.
                float tirc = Time.realtimeSinceStartup - mStopSeeTime;
                float tcir = 0f;
                if (isWillClosePage)
                {
                    // Released at 0.6, after 0.3 s this gives 0.9, then it is clamped at 1.
                    tcir = tirc + mMoveNormalizedTime;
                    if (tcir > 1f)
                    {
                        tcir = 1f;
                    }
                }
                else
                {
                    // The stored progress stays at its release value during the rewind, so each
                    // frame counts down from that value until it hits zero.
                    tcir = mMoveNormalizedTime - tirc;
                    if (tcir < 0f)
                    {
                        tcir = 0f;
                        mMoveNormalizedTime = 0f;
                        mRoot.transform.localScale = mStartLocalScale;
                        mRoot.transform.localPosition = mStartLocalPosition;
                    }

                }
                ani.Play("checkCard", 0, tcir * OPEN_A);
            }
        }

        /// <summary>
        /// Reads only the first two array entries; param2 is taken as milliseconds and converted to
        /// seconds.
        /// </summary>
        public void SetCardData(int[] mActivityIdsSign, int param2)
        {
            mCloseTime = Time.realtimeSinceStartup + param2 / 1000f;
            mCard1.mainTexture = RootForPointGame.GetInstance().GetCardFrontTexture(mActivityIdsSign[0]);
            mCard2.mainTexture = RootForPointGame.GetInstance().GetCardFrontTexture(mActivityIdsSign[1]);
            mStopSeeTime = -1f;
            isWillClosePage = false;
            Singleton<GlobalEventNotify>.GetInstance().Fire(2, null);
        }

        private void Start()
        {
            mStartLocalPosition = mRoot.transform.localPosition;
            mStartLocalScale = mRoot.transform.localScale;
            mMoveNormalizedTime = 0;
            // With speed zero the animator never advances on its own; frames come only from Play's
            // normalized time.
            ani.speed = 0;
            ani.Play("checkCard", 0, mMoveNormalizedTime);
            Debug.LogError("width:" + Screen.width + ":" + Screen.height);
            mRootHeight = (Screen.height / (float)Screen.width) * 1136 + 1f;
            // Needs a ButtonPointerDown component on mRoot to deliver the pointer callbacks.
            mRoot.GetComponent<ButtonPointerDown>().onDrag = OnDrag;
            mRoot.GetComponent<ButtonPointerDown>().onPointDown = OnPointDown;
            mRoot.GetComponent<ButtonPointerDown>().onPointUp = OnPointUp;
        }
        //点下
        public void OnPointDown(PointerEventData pData)
        {
            if (isWillClosePage)
            {
                return;
            }
            Vector2 word;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(this.gameObject.GetComponent<RectTransform>()
                  , new Vector2(pData.position.x, pData.position.y), this.gameObject.GetComponent<Canvas>().worldCamera, out word))
            {
                Debug.LogError("Can not Get Screen point to Ugui point!!!vecword=" + word);
                return;
            }
            Debug.LogError("toucDown:" + word);
            mTouchTime = Time.realtimeSinceStartup;
            // Touching again cancels any release animation, leaving the clip on the frame Update
            // last played.
            mStopSeeTime = -1f;
            mTouchPoint = word;
        }
        //抬起，判断是否关闭
        public void OnPointUp(PointerEventData pData)
        {
            if (isWillClosePage)
            {
                return;
            }
            mStopSeeTime = Time.realtimeSinceStartup;
            if (mMoveNormalizedTime > CLOSE_PAGE_SHOW_NORMALIZEDTIME)
            {
                isWillClosePage = true;
            }
            

            Debug.LogError("mMoveNormalizedTime:" + mMoveNormalizedTime);
        }
        //拖动，根据拖动距离缩放、移动并播放动画
        public void OnDrag(PointerEventData pData)
        {
            if (isWillClosePage)
            {
                return;
            }
            Vector2 word;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(this.gameObject.GetComponent<RectTransform>()
                  , new Vector2(pData.position.x, pData.position.y), this.gameObject.GetComponent<Canvas>().worldCamera, out word))
            {
                Debug.LogError("Can not Get Screen point to Ugui point!!!vecword=" + word);
                return;
            }
            // Only upward movement counts; a 150-unit rise gives progress 0.5 and clip time 0.375.
            float delt = word.y - mTouchPoint.y;
            if (delt < 0)
            {
                mMoveNormalizedTime = 0;
            }
            else if (delt > 300f)
            {
                mMoveNormalizedTime = 1f;
            }
            else
            {
                mMoveNormalizedTime = delt / 300f;
            }


            // Stops Update from overriding the frame while the finger controls it.
            mStopSeeTime = -1f;

            mRoot.transform.localScale = new Vector3(mStartLocalScale.x + mMoveNormalizedTime / 10, mStartLocalScale.y + mMoveNormalizedTime / 10, mStartLocalScale.z + mMoveNormalizedTime / 10);

            // Lowers the root by half the added scale, relative to start scale, times mRootHeight;
            // at full progress with start scale 1 that is 0.05 × mRootHeight.
            mRoot.transform.localPosition = new Vector3(mRoot.transform.localPosition.x, mStartLocalPosition.y - mRootHeight * (((mMoveNormalizedTime / 10) / mStartLocalScale.y) / 2f), mRoot.transform.localPosition.z);

            ani.Play("checkCard", 0, mMoveNormalizedTime * OPEN_A);
        }
    }
}
