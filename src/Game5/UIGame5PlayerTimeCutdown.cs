/*
 * Shows a turn timer whose image fill grows from the elapsed fraction to 1 over real time,
 * changing colour from blueColor through yellow to red, and hides itself when time runs out. bcgw
 * or fzb starts it from remaining and total milliseconds. Update advances the fill and fires a
 * one-time sound and table animation in the last three seconds. bcgy or fzd stop it early. Timing
 * uses Time.realtimeSinceStartup, so it is unaffected by Time.timeScale.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game5
{
    public class UIGame5PlayerTimeCutdown : MonoBehaviour
    {
        Coroutine mNoticCor = null;

        [SerializeField]
        private Image mCutTimeImage2;

        /// <summary>
        /// Components are 0–255 values divided by 255.
        /// </summary>
        static Color redColor = new Color(229.0f / 255.0f, 77.0f / 255.0f, 77.0f / 255.0f);
        static Color yellowColor = new Color(234.0f / 255.0f, 222.0f / 255.0f, 62.0f / 255.0f);
        static Color blueColor = new Color(97.0f / 255.0f, 236.0f / 255.0f, 110.0f / 255.0f);

        private float mStartChangeTime = 0.0f;
        private float mTotalTime = 0.0f;
        private bool mIsStartFillAmount = false;

        /// <summary>
        /// Latch for the last-three-seconds cue; true means the cue has played or must not play.
        /// </summary>
        private bool mIsPlayrLastThreeSound = false;

        /// <summary>
        /// Stops the countdown and hides the timer. The latch is set so the warning cannot play
        /// until a new start resets it, and DOKill ends any DOTween tweens on the image.
        /// </summary>
        public void bcgy()
        {
            mIsStartFillAmount = false;
            mCutTimeImage2.DOKill();
            mIsPlayrLastThreeSound = true;
            base.gameObject.SetActive(false);

            mStartChangeTime = -1;
        }

        /// <summary>
        /// Backdates the start by the time already spent. For example, totalMs 15000 and
        /// remainingMs 12000 give start = now − 3 s, total 15 s and fill 1 − 0.8 = 0.2, and the
        /// timer ends 12 s later. totalMs must be above zero. If remainingMs is 3000 or less, the
        /// warning fires on the first Update.
        /// </summary>
        public void bcgw(int remainingMs, int totalMs)
        {
            mStartChangeTime = Time.realtimeSinceStartup - ((totalMs - remainingMs) / (1.0f * 1000.0f));
            mTotalTime = totalMs / (1.0f * 1000.0f);
            base.gameObject.SetActive(true);
            mCutTimeImage2.gameObject.SetActive(true);
            mCutTimeImage2.fillAmount = 1.0f - ((remainingMs / (1.0f * totalMs)) * (1.0f));
            fzc();
            mIsStartFillAmount = true;
            mIsPlayrLastThreeSound = false;
        }

        private void Update()
        {
            if (mIsStartFillAmount)
            {
                // Once elapsed time passes the total, both the image and this object are hidden,
                // which also stops Update from running.
                if (Time.realtimeSinceStartup - mStartChangeTime > mTotalTime)
                {
                    mIsStartFillAmount = false;
                    mCutTimeImage2.gameObject.SetActive(false);
                    base.gameObject.SetActive(false);
                }
                else
                {
                    mCutTimeImage2.fillAmount = (Time.realtimeSinceStartup - mStartChangeTime) / mTotalTime;
                    fzc();

                    if (!mIsPlayrLastThreeSound)
                    {
                        // Remaining seconds equal total minus elapsed. The latch limits this cue
                        // to one play per start.
                        if (mTotalTime - (Time.realtimeSinceStartup - mStartChangeTime) <= 3)
                        {
                            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_TIME_OUT));
                            mIsPlayrLastThreeSound = true;
                            UIGame5Root.GetRootInstance().PlayGirlShootTableAni();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A fill of 0.75 or more is red. From 0.5 the colour starts at yellow and blends toward
        /// red once fill passes 0.625, at factor (fill − 0.625) × 8; e.g. 0.7 gives 0.6. Below 0.5
        /// it starts at blueColor and blends toward yellow past 0.25, at factor (fill − 0.25) × 4;
        /// e.g. 0.375 gives 0.5. Each blend reaches 1 at the next band, so the colour never jumps.
        /// </summary>
        public void fzc()
        {
            if (mCutTimeImage2.fillAmount >= 0.75f)
            {
                mCutTimeImage2.color = redColor;
            }
            else if (mCutTimeImage2.fillAmount >= 0.5f)
            {
                mCutTimeImage2.color = yellowColor;
                mCutTimeImage2.color = Color.Lerp(yellowColor, redColor, mCutTimeImage2.fillAmount < 0.75f - 0.125f ? 0.0f : (mCutTimeImage2.fillAmount - (0.75f - 0.125f)) * 8.0f);
            }
            else
            {
                mCutTimeImage2.color = blueColor;
                mCutTimeImage2.color = Color.Lerp(blueColor, yellowColor, mCutTimeImage2.fillAmount < 0.5f / 2.0f ? 0.0f : (mCutTimeImage2.fillAmount - (0.5f / 2.0f)) * 4.0f);
            }
        }

        /// <summary>
        /// Same backdating and start-up steps as bcgw.
        /// </summary>
        public void fzb(int remainingMs, int totalMs)
        {
            mStartChangeTime = Time.realtimeSinceStartup - ((totalMs - remainingMs) / (1.0f * 1000.0f));
            mTotalTime = totalMs / (1.0f * 1000.0f);
            base.gameObject.SetActive(true);
            mCutTimeImage2.gameObject.SetActive(true);
            mCutTimeImage2.fillAmount = 1.0f - ((remainingMs / (1.0f * totalMs)) * (1.0f));
            fzc();
            mIsStartFillAmount = true;
            mIsPlayrLastThreeSound = false;
        }

        private void Start()
        {
        }

        /// <summary>
        /// Applies the same colour bands and blends as fzc.
        /// </summary>
        public void bcgx()
        {
            if (mCutTimeImage2.fillAmount >= 0.75f)
            {
                mCutTimeImage2.color = redColor;
            }
            else if (mCutTimeImage2.fillAmount >= 0.5f)
            {
                mCutTimeImage2.color = yellowColor;
                mCutTimeImage2.color = Color.Lerp(yellowColor, redColor, mCutTimeImage2.fillAmount < 0.75f - 0.125f ? 0.0f : (mCutTimeImage2.fillAmount - (0.75f - 0.125f)) * 8.0f);
            }
            else
            {
                mCutTimeImage2.color = blueColor;
                mCutTimeImage2.color = Color.Lerp(blueColor, yellowColor, mCutTimeImage2.fillAmount < 0.5f / 2.0f ? 0.0f : (mCutTimeImage2.fillAmount - (0.5f / 2.0f)) * 4.0f);
            }
        }

        /// <summary>
        /// Same stop-and-hide steps as bcgy.
        /// </summary>
        public void fzd()
        {
            mIsStartFillAmount = false;
            mCutTimeImage2.DOKill();
            mIsPlayrLastThreeSound = true;
            base.gameObject.SetActive(false);

            mStartChangeTime = -1;
        }

        private void OnDestroy()
        {
            mCutTimeImage2 = null;
        }
    }
}
