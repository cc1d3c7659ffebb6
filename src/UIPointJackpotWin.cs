/*
 * Animates a jackpot amount one digit at a time. Each Text holds one decimal digit, and each digit
 * slides from a start height up to a target height in turn. The whole panel hides itself five
 * seconds after the last digit starts. A first tap on the button snaps every digit into place, and
 * a second tap closes the panel.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIPointJackpotWin : MonoBehaviour
{
	[SerializeField]
	private Text[] mJackpotCountText;

	[SerializeField]
	private Button mControlButton;

	[SerializeField]
	private float mPositionToY;

	[SerializeField]
	private float mPositionFromY = -20f;

	/// <summary>
	/// Time in seconds for each digit to slide up; mTextGapTime is the wait before each digit
	/// starts.
	/// </summary>
	private float mTextFlyTime = 0.3f;

	private float mTextGapTime = 0.1f;

	private float mTotalTime = 5f;

	/// <summary>
	/// Cleared only by the second tap.
	/// </summary>
	private bool mIsInGap = true;

	private int mCurClickCount;

	private Tweener[] mTextTweener;

	private Coroutine mProgressCor;

	public void FinishEvent()
	{
		HideAllTweener();
		if (mProgressCor != null)
		{
			StopCoroutine(mProgressCor);
			mProgressCor = null;
		}
		base.gameObject.SetActive(value: false);
	}

	/// <summary>
	/// The first tap stops the sequence and shows the finished number right away. The second tap
	/// hides the panel.
	/// </summary>
	private void ClickEvent()
	{
		mCurClickCount++;
		if (mCurClickCount == 1)
		{
			HideAllTweener();
			if (mProgressCor != null)
			{
				StopCoroutine(mProgressCor);
				mProgressCor = null;
			}
		}
		if (mCurClickCount == 2)
		{
			mIsInGap = false;
			base.gameObject.SetActive(value: false);
		}
	}

	public void Init()
	{
		// Needs at least two texts: text 0 gives the target height and text 1 gives the start
		// height.
		mPositionToY = mJackpotCountText[0].transform.localPosition.y;
		mPositionFromY = mJackpotCountText[1].transform.localPosition.y;
	}

	private void OnDestroy()
	{
		mJackpotCountText = null;
		mControlButton = null;
		mProgressCor = null;
		mTextTweener = null;
	}

	public void Stop()
	{
		HideAllTweener();
		if (mProgressCor != null)
		{
			StopCoroutine(mProgressCor);
			mProgressCor = null;
		}
		base.gameObject.SetActive(value: false);
	}

	public void InitPosition()
	{
		mPositionToY = mJackpotCountText[0].transform.localPosition.y;
		mPositionFromY = mJackpotCountText[1].transform.localPosition.y;
	}

	public void Play(long point)
	{
		mIsInGap = true;
		// A listener is added on each Play, and OnDisable removes it again.
		mControlButton.onClick.AddListener(ClickEvent);
		mCurClickCount = 0;
		// There is one tween slot per text, so HideAllTweener can use the same indices on both
		// arrays.
		mTextTweener = new Tweener[mJackpotCountText.Length];
		base.gameObject.SetActive(value: true);
		SetInitPosition(point);
		mProgressCor = StartCoroutine(ProgressCor());
	}

	private IEnumerator ProgressCor()
	{
		for (int i = 0; i < mJackpotCountText.Length; i++)
		{
			if (mJackpotCountText[i] != null)
			{
				// The wait comes before each digit, so the first digit appears after 0.1 seconds.
				yield return new WaitForSeconds(mTextGapTime);
				mJackpotCountText[i].gameObject.SetActive(value: true);
				mTextTweener[i] = mJackpotCountText[i].transform.DOLocalMoveY(mPositionToY, mTextFlyTime).SetEase(Ease.InQuad);
			}
		}
		yield return new WaitForSeconds(mTotalTime);
		if (mIsInGap)
		{
			HideAllTweener();
		}
		base.gameObject.SetActive(value: false);
		mProgressCor = null;
	}

	private void OnDisable()
	{
		mControlButton.onClick.RemoveListener(ClickEvent);
		if (mProgressCor != null)
		{
			StopCoroutine(mProgressCor);
			mProgressCor = null;
		}
		if (mTextTweener != null)
		{
			HideAllTweener();
		}
	}

	/// <summary>
	/// Completes any running tweens, then puts every digit at the target height and shows it, which
	/// leaves the full number on screen.
	/// </summary>
	private void HideAllTweener()
	{
		if (mTextTweener == null)
		{
			return;
		}
		for (int i = 0; i < mTextTweener.Length; i++)
		{
			if (mTextTweener[i] != null && mTextTweener[i].IsPlaying())
			{
				mTextTweener[i].Kill(true);
			}
			mJackpotCountText[i].transform.localPosition = new Vector3(mJackpotCountText[i].transform.localPosition.x, mPositionToY);
			mJackpotCountText[i].gameObject.SetActive(value: true);
		}
	}

	private void SetInitPosition(long point = 0L)
	{
		for (int i = 0; i < mJackpotCountText.Length; i++)
		{
			if (mJackpotCountText[i] != null)
			{
				mJackpotCountText[i].transform.localPosition = new Vector3(mJackpotCountText[i].transform.localPosition.x, mPositionFromY);
				// Gives each text one decimal digit, starting with the ones place. For example,
				// point 4075 gives text0 = 5, text1 = 7, text2 = 0 and text3 = 4.
				mJackpotCountText[i].text = (point / (long)Mathf.Pow(10f, i) % 10).ToString();
				mJackpotCountText[i].gameObject.SetActive(value: false);
			}
		}
	}

	/// <summary>
	/// Takes the same steps as Play: it resets the click count, starts the digits hidden at the
	/// start height and begins the reveal.
	/// </summary>
	public void Init(long point)
	{
		mIsInGap = true;
		mControlButton.onClick.AddListener(ClickEvent);
		mCurClickCount = 0;
		mTextTweener = new Tweener[mJackpotCountText.Length];
		base.gameObject.SetActive(value: true);
		SetInitPosition(point);
		mProgressCor = StartCoroutine(ProgressCor());
	}
}
