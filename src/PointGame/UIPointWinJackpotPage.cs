/*
 * Counts a won amount up on screen. ShowPointForResult stores a start time, an end time two
 * seconds before showTime runs out, and the target amount. Update then calls _UpdateMoneyDisplay
 * every frame, which interpolates from 0 to the target over that window in real time. Tapping the
 * close mask before the window ends (plus 0.2 s) jumps to the final amount and hides the animator
 * object.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
	public class UIPointWinJackpotPage : MonoBehaviour
	{
		[SerializeField]
		Text mContentText;

		[SerializeField]
		GameObject mAnimatorGameObject;

		[SerializeField]
		Button mCloseMask;

		[SerializeField]
		ParticleSystem mPiaodaiPS;

		private float mShowNumberEndTime;
		private float mShowNumberStartTime;
		private int mShowMoney;
		private int mClosetTouchTime;

		void Start()
		{
			mCloseMask.onClick.AddListener(_OnCloseClick);
		}

		void OnEnable()
		{
		}

		private void _UpdateMoneyDisplay()
		{
			// Mathf.Lerp clamps its factor to 0..1; for example, target 1000, start 10 s, end 13
			// s, now 11.5 s gives factor 0.5 and 500.
			int changedMoney = (int)Mathf.Lerp(0, mShowMoney, (Time.realtimeSinceStartup - mShowNumberStartTime) / (mShowNumberEndTime - mShowNumberStartTime));

			if (Time.realtimeSinceStartup >= mShowNumberEndTime)
			{
				changedMoney = mShowMoney;
			}

			int width = mShowMoney.ToString().Length;
			// Pads with zeros to the target's digit count: target 1000 and current 25 show as
			// "0025".
			mContentText.text = changedMoney.ToString().PadLeft(width, '0');
		}

		private void _OnCloseClick()
		{
			if (mClosetTouchTime == 0 && Time.realtimeSinceStartup < mShowNumberEndTime + 0.2f)
			{
				// Moves the end time one second into the past, so the check against the end time
				// in _UpdateMoneyDisplay shows the full amount from now on.
				mShowNumberEndTime = Time.realtimeSinceStartup - 1;
				_UpdateMoneyDisplay();
				mAnimatorGameObject.SetActive(false);
			}
		}

		private IEnumerator _AfterTheGrandPrutTouchBackToRainOfMoney(float showTime)
		{
			yield return new WaitForSeconds(showTime);
			Debug.Log("RecordALoginEvent");
		}

		void OnDisable()
		{

		}

		void Update()
		{
			_UpdateMoneyDisplay();
		}

		public void ShowPointForResult(int money, float showTime)
		{
			// The count runs for two seconds less than showTime; showTime 5 at time 100 counts up
			// until time 103.
			mShowNumberEndTime = showTime - 2f + Time.realtimeSinceStartup;
			mShowNumberStartTime = Time.realtimeSinceStartup;
			mShowMoney = money;
			_UpdateMoneyDisplay();
			if (mPiaodaiPS != null)
			{
				mPiaodaiPS.Play();
			}
			StartCoroutine(_AfterTheGrandPrutTouchBackToRainOfMoney(showTime));
		}

		void OnDestroy()
		{
			mContentText = null;
			mAnimatorGameObject = null;
			mPiaodaiPS = null;
		}


	}
}
