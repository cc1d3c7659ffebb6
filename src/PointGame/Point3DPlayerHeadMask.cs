/*
 * Shows a timed circular fill on a player's head through a shader angle and a color that shifts as
 * time runs out. StartCountDown converts millisecond times into a start timestamp and a total in
 * seconds. Update then recomputes the elapsed fraction each frame from real time, pushes it
 * through RefreshFillAmount, plays a timeout sound once in the last three seconds, and hides the
 * object when time is up. StopCountDown ends the count early and blocks that sound.
 */
using UnityEngine;
namespace PointGame
{
    public class Point3DPlayerHeadMask : MonoBehaviour
    {
        [SerializeField]
        private Material m_HeadMaskMaterial;
        /// <summary>
        /// Real-time timestamp at which the fill would have been zero; StartCountDown shifts it
        /// back by the time already used.
        /// </summary>
        private float mStartChangeTime;
        private float mTotalTime;
        private bool mIsStartFillAmount;
        private bool mIsPlayrLastThreeSound = false;

        private Coroutine mNoticCor = null;

        private static Color redColor = new Color(229.0f / 255f, 77f / 255f, 77f / 255f);
        private static Color yellowColor = new Color(234.0f / 255f, 222.0f / 255f, 62.0f / 255f);
        private static Color blueColor = new Color(97f / 255f, 236.0f / 255f, 110.0f / 255f);
        float _curFillAmount = 1f;

        private void Start()
        {
        }

        private void OnDestroy()
        {
        }

        private void Update()
        {
            if (mIsStartFillAmount)
            {
                if (Time.realtimeSinceStartup - mStartChangeTime > mTotalTime)
                {
                    mIsStartFillAmount = false;
                    gameObject.SetActive(false);
                    gameObject.SetActive(false);
                }
                else
                {
                    _curFillAmount = (Time.realtimeSinceStartup - mStartChangeTime) / mTotalTime;
                    RefreshFillAmount();
                    // Fires once per countdown: remaining seconds at or below 3, guarded by the
                    // flag that StartCountDown clears and StopCountDown sets.
                    if (!mIsPlayrLastThreeSound && mTotalTime - (Time.realtimeSinceStartup - mStartChangeTime) <= 3f)
                    {
                        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_TIME_OUT));
                        mIsPlayrLastThreeSound = true;
                    }
                }
            }
        }

        /// <summary>
        /// Maps the fill fraction to a 0 to 360 degree angle, for example 0.6 gives 216. The color
        /// depends on the band: from 0.75 up it is redColor. From 0.5 it lerps yellow to red after
        /// 0.625, so 0.7 gives t = 0.075 * 8 = 0.6. Below 0.5 it lerps blue to yellow after 0.25,
        /// so 0.3 gives t = 0.2.
        /// </summary>
        public void RefreshFillAmount()
        {
            if (m_HeadMaskMaterial != null)
            {
                m_HeadMaskMaterial.SetFloat("_Angle", _curFillAmount * 360);
            }
            if (_curFillAmount >= 0.75F)
            {
                m_HeadMaskMaterial.color = redColor;
            }
            else if (_curFillAmount >= 0.5F)
            {
                m_HeadMaskMaterial.color = yellowColor;
                m_HeadMaskMaterial.color = Color.Lerp(yellowColor, redColor, _curFillAmount < 0.625F ? 0f : (_curFillAmount - 0.625F) * 8F);
            }
            else
            {
                m_HeadMaskMaterial.color = blueColor;
                m_HeadMaskMaterial.color = Color.Lerp(blueColor, yellowColor, _curFillAmount < 0.25F ? 0f : (_curFillAmount - 0.25F) * 4F);
            }
        }

        /// <summary>
        /// Both times are in milliseconds. For example, leftTime 4000 and totalTime 10000 backdate
        /// the start by 6 s, set a 10 s total and start the fill at 0.6, so the countdown resumes
        /// mid-way.
        /// </summary>
        public void StartCountDown(int leftTime, int totalTime)
        {
            mStartChangeTime = Time.realtimeSinceStartup - (totalTime - leftTime) / 1000f;
            mTotalTime = totalTime / 1000f;
            gameObject.SetActive(true);
            gameObject.SetActive(true);
            _curFillAmount = 1f - (float)leftTime / (float)totalTime * 1f;
            RefreshFillAmount();
            mIsStartFillAmount = true;
            mIsPlayrLastThreeSound = false;
        }

        public void StopCountDown()
        {
            mIsStartFillAmount = false;
            mIsPlayrLastThreeSound = true;
            gameObject.SetActive(false);
            mStartChangeTime = -1f;
        }
    }
}
