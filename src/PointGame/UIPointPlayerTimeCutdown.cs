/*
 * Shows a turn timer as an image whose fill grows from the elapsed share of a countdown up to
 * full. It recolours the image by fill and plays a warning sound once when three seconds remain. A
 * start method back-dates mStartChangeTime so that Update can derive the fill from
 * Time.realtimeSinceStartup, which Time.timeScale does not slow; a stop method clears the flag
 * Update checks and hides the object. boaq, boar and boas have the same bodies as okp, okq and
 * okr.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
namespace PointGame {
    public class UIPointPlayerTimeCutdown : MonoBehaviour {
        [SerializeField]
        private Image mCutTimeImage2;
        /// <summary>
        /// The real-time moment at which the countdown would have started; it is set to -1 on stop.
        /// </summary>
        private float mStartChangeTime;

        private static Color redColor = new Color(0.8980392f, 0.3019608f, 0.3019608f, 1);
        private static Color yellowColor = new Color(0.91764706f, 0.87058824f, 0.24313726f, 1);
        private static Color blueColor = new Color(0.38039216f, 0.9254902f, 0.43137255f, 1);

        private float mTotalTime;
        private bool mIsStartFillAmount;

        /// <summary>
        /// True once the last-three-seconds sound has played or the timer was stopped, so the sound
        /// plays at most once per start.
        /// </summary>
        private bool mIsPlayrLastThreeSound;

        private Coroutine mNoticCor;
        /// <summary>
        /// Example: 7000 left of 10000 gives 3 s elapsed, so the start time is now minus 3,
        /// mTotalTime is 10 and the fill starts at 0.3. The subtraction is done in whole
        /// milliseconds before the float division.
        /// </summary>
        public void okp (int leftMilliseconds, int totalMilliseconds) {
            mStartChangeTime = Time.realtimeSinceStartup - (totalMilliseconds - leftMilliseconds) / 1000.0f;
            mTotalTime = totalMilliseconds / 1000.0f;
            gameObject.SetActive (true);
            mCutTimeImage2.gameObject.SetActive (true);
            mCutTimeImage2.fillAmount = 1 - (float) leftMilliseconds / (float) totalMilliseconds * 1;
            okq ();
            mIsStartFillAmount = true;
            mIsPlayrLastThreeSound = false;
        }

        /// <summary>
        /// Colour bands by fill: 0.75 and up is red. From 0.5 to 0.625 it is yellow, then it blends
        /// toward red at (fill-0.625)*8, so 0.6875 is halfway. Below 0.25 it is blue, then it
        /// blends toward yellow at (fill-0.25)*4, so 0.375 is halfway. Each blend reaches 1 exactly
        /// where the next band begins.
        /// </summary>
        public void okq () {
            if (mCutTimeImage2.fillAmount >= 0.75f) {
                mCutTimeImage2.color = redColor;
            } else if (mCutTimeImage2.fillAmount >= 0.5f) {
                mCutTimeImage2.color = yellowColor;
                mCutTimeImage2.color = Color.Lerp (yellowColor, redColor, mCutTimeImage2.fillAmount < 0.625f ? 0 : (mCutTimeImage2.fillAmount - 0.625f) * 8);
            } else {
                mCutTimeImage2.color = blueColor;
                mCutTimeImage2.color = Color.Lerp (blueColor, yellowColor, mCutTimeImage2.fillAmount < 0.25f ? 0 : (mCutTimeImage2.fillAmount - 0.25f) * 4);
            }
        }

        /// <summary>
        /// DOKill(false) stops any tween on the image without jumping it to its end state.
        /// </summary>
        public void okr () {
            mIsStartFillAmount = false;
            mCutTimeImage2.DOKill (false);
            mIsPlayrLastThreeSound = true;
            gameObject.SetActive (false);
            mStartChangeTime = -1.0f;
        }

        private void OnDestroy () {
            mCutTimeImage2 = null;
        }

        private void Update () {
            if (mIsStartFillAmount) {
                // Once the total time has passed, the timer stops itself and hides both objects,
                // leaving the fill at its last value.
                if (Time.realtimeSinceStartup - mStartChangeTime > mTotalTime) {
                    mIsStartFillAmount = false;
                    mCutTimeImage2.gameObject.SetActive (false);
                    gameObject.SetActive (false);
                } else {
                    mCutTimeImage2.fillAmount = (Time.realtimeSinceStartup - mStartChangeTime) / mTotalTime;
                    okq ();
                    if (!mIsPlayrLastThreeSound) {
                        // Remaining time is the total minus the elapsed time; if a timer starts
                        // with three seconds or less left, the sound plays on the first frame.
                        if (mTotalTime - (Time.realtimeSinceStartup - mStartChangeTime) <= 3.0f) {
                            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_TIME_OUT));
                            mIsPlayrLastThreeSound = true;
                        }
                    }
                }
            }
        }

        void Start () {

        }

        public void boaq (int leftMilliseconds, int totalMilliseconds) {
            mStartChangeTime = Time.realtimeSinceStartup - (totalMilliseconds - leftMilliseconds) / 1000.0f;
            mTotalTime = totalMilliseconds / 1000.0f;
            gameObject.SetActive (true);
            mCutTimeImage2.gameObject.SetActive (true);
            // boaq calls okq rather than boar; both colour the image the same way.
            mCutTimeImage2.fillAmount = 1 - (float) leftMilliseconds / (float) totalMilliseconds * 1;
            okq ();
            mIsStartFillAmount = true;
            mIsPlayrLastThreeSound = false;
        }

        public void boar () {
            if (mCutTimeImage2.fillAmount >= 0.75f) {
                mCutTimeImage2.color = redColor;
            } else if (mCutTimeImage2.fillAmount >= 0.5f) {
                mCutTimeImage2.color = yellowColor;
                mCutTimeImage2.color = Color.Lerp (yellowColor, redColor, mCutTimeImage2.fillAmount < 0.625f ? 0 : (mCutTimeImage2.fillAmount - 0.625f) * 8);
            } else {
                mCutTimeImage2.color = blueColor;
                mCutTimeImage2.color = Color.Lerp (blueColor, yellowColor, mCutTimeImage2.fillAmount < 0.25f ? 0 : (mCutTimeImage2.fillAmount - 0.25f) * 4);
            }
        }

        public void boas () {
            mIsStartFillAmount = false;
            mCutTimeImage2.DOKill (false);
            mIsPlayrLastThreeSound = true;
            gameObject.SetActive (false);
            mStartChangeTime = -1.0f;
        }
    }
}
