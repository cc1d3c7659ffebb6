/*
 * Shows a win amount counting up from zero to its final value as zero-padded text, and plays a
 * ribbon particle effect. ShowWinData sets the count window and starts a timer that closes the
 * page through PageManager after endTime seconds. Update recomputes the number every frame. The
 * first tap on the mask during the count jumps to the final value and hides the animator object,
 * and a later tap closes the page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace Game5
{
    public class UIGame5WinJackpotPage : MonoBehaviour
    {
        [SerializeField]
        Text mContentText;
        [SerializeField]
        GameObject mAnimatorGameObject;
        [SerializeField]
        Button mCloseMask;

        [SerializeField]
        ParticleSystem mPiaodaiPS;

        private void Start()
        {
            mCloseMask.onClick.AddListener(OnClickClose);
        }

        float mShowNumberEndTime; //寿命结束时间戳
        float mShowNumberStartTime; //寿命开始时间戳
        int mShowMoney; //展示的钱
        /// <summary>
        /// 展示清算的钱数
        /// </summary>
        /// <param name="moneyValue">最终值</param>
        /// <param name="endTime">结束时间来源于游戏</param>
        public void ShowWinData(int moneyValue, float endTime)
        {
            // The count finishes two seconds before the auto-close. For example, with endTime 5 at
            // realtime 100, counting runs from 100 to 103 and the close coroutine waits 5 seconds.
            mShowNumberEndTime = endTime - 2f + Time.realtimeSinceStartup;
            mShowNumberStartTime = Time.realtimeSinceStartup;
            mShowMoney = moneyValue;
            UpdateNumber();
            //播放飘带特效
            if (mPiaodaiPS != null)
            {
                mPiaodaiPS.Play();
            }
            StartCoroutine(IE3SCloseTouchTime(endTime));
        }

        private void Update()
        {
            UpdateNumber();
        }


        private void UpdateNumber()
        {
            // Lerp clamps t to 0..1. With a final value of 1000, halfway through the window t is
            // 0.5 and the text shows 500.
            int showNumber = (int)Mathf.Lerp(0, mShowMoney,
            (Time.realtimeSinceStartup - mShowNumberStartTime) / (mShowNumberEndTime - mShowNumberStartTime));


            // This forces the exact final value once time is up, since the int cast truncates.
            if (Time.realtimeSinceStartup >= mShowNumberEndTime)
            {
                showNumber = mShowMoney;
            }
            int moneyLength = mShowMoney.ToString().Length;
            // The text is padded to the final value's digit count. For example, 500 toward 1000
            // shows "0500", which keeps the width fixed.
            mContentText.text = showNumber.ToString().PadLeft(moneyLength, '0');
        }

        private void OnDestroy()
        {
            mContentText = null;
            mAnimatorGameObject = null;
            mPiaodaiPS = null;
        }

        IEnumerator IE3SCloseTouchTime(float tm)
        {
            yield return new WaitForSeconds(tm);
            PageManager.bas(PageManager.tk);
        }

        private void OnDisable()
        {

        }

        private void OnEnable()
        {

        }

        private void OnClickClose()
        {
            // A tap while the count is running, or within 0.2 seconds after it ends, skips to the
            // result instead of closing.
            if (mClosetTouchTime == 0 && Time.realtimeSinceStartup < mShowNumberEndTime + 0.2f)
            {
                // Moving the end one second into the past makes UpdateNumber take its final-value
                // branch. It also makes the condition above false, so the next tap closes the
                // page.
                mShowNumberEndTime = Time.realtimeSinceStartup - 1f;
                UpdateNumber();
                mAnimatorGameObject.SetActive(false);
            }
            else
            {
                PageManager.bas(PageManager.tk);
            }
        }
        int mClosetTouchTime;
    }
}
