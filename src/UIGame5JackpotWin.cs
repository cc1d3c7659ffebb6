/*
 * Animates a jackpot amount as a row of digit texts that drop into place one by one, with a button
 * for skipping. Init records the start and target heights from the first two texts. Play fills in
 * the digits, hooks up the button and starts ProcessLogic, which reveals a digit every 0.1
 * seconds, waits five seconds and hides the panel. ShowResult snaps every digit to its final
 * place, and Skill, Stop and OnDisable use it to end the animation early.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using System.Collections.Generic;

public class UIGame5JackpotWin : MonoBehaviour
{


    [SerializeField] private Text[] mJackpotCountText;
    [SerializeField] private Button mControlButton;


    [SerializeField] private float mPositionFromY = -20;


    [SerializeField] private float mPositionToY;
    /// <summary>
    /// Button presses since the last Play; Skill acts only on the first and second.
    /// </summary>
    private int mCurClickCount;
    /// <summary>
    /// One tween per digit text, sized in Play; it stays null until then, which ShowResult checks.
    /// </summary>
    private Tweener[] mTextTweener;
    private Coroutine mProgressCor;


    private float mTextFlyTime = 0.3f;
    private float mTextGapTime = 0.1f;
    private float mTotalTime = 5;
    /// <summary>
    /// Set in Play and cleared by the second press; ProcessLogic snaps the digits at its end only
    /// while it is set.
    /// </summary>
    private bool mIsInGap = true;




    /// <summary>
    /// Each digit waits mTextGapTime before its 0.3-second drop, so with four digits the last drop
    /// starts at 0.4 seconds. Null slots are skipped.
    /// </summary>
    IEnumerator ProcessLogic()
    {
        for (int i = 0; i < mJackpotCountText.Length; i++)
        {
            if (mJackpotCountText[i] != null)
            {
                yield return new WaitForSeconds(mTextGapTime);

                mJackpotCountText[i].gameObject.SetActive(true);
                mTextTweener[i] = mJackpotCountText[i].transform.DOLocalMoveY(mPositionToY, mTextFlyTime).SetEase(Ease.InQuad);
            }
        }
        yield return new WaitForSeconds(mTotalTime);
        if (mIsInGap)
            ShowResult();
        gameObject.SetActive(false);
        mProgressCor = null;
    }


    /// <summary>
    /// Needs at least two texts, with text 0 at the end height and text 1 at the start height when
    /// it is called, because Play later moves them.
    /// </summary>
    public void Init()
    {
        mPositionToY = mJackpotCountText[0].transform.localPosition.y;
        mPositionFromY = mJackpotCountText[1].transform.localPosition.y;
    }

    public void CaptureTextPositions()
    {
        Init();
    }

    /// <summary>
    /// Play adds the listener each time, so removing it here stops handlers from stacking up over
    /// repeated plays. Disabling mid-animation stops the coroutine and leaves the digits in their
    /// final place.
    /// </summary>
    private void OnDisable()
    {
        mControlButton.onClick.RemoveListener(Skill);
        if (mProgressCor != null)
        {
            StopCoroutine(mProgressCor);
            mProgressCor = null;
        }

        if (mTextTweener != null)
        {
            ShowResult();

        }
    }






    /// <summary>
    /// 显示结果
    /// </summary>
    void ShowResult()
    {
        if (mTextTweener == null)
            return;
        for (int i = 0; i < mTextTweener.Length; i++)
        {

            if (mTextTweener[i] != null)
            {
                if (mTextTweener[i].IsPlaying())
                {
                    // Kill(true) completes the tween before removing it; the position is then also
                    // set explicitly.
                    mTextTweener[i].Kill(true);
                }
            }
            mJackpotCountText[i].transform.localPosition = new Vector3(mJackpotCountText[i].transform.localPosition.x, mPositionToY);
            mJackpotCountText[i].gameObject.SetActive(true);
        }
    }
    public void Play(long jackpotCount)
    {
        mIsInGap = true;
        mControlButton.onClick.AddListener(Skill);
        mCurClickCount = 0;
        mTextTweener = new Tweener[mJackpotCountText.Length];
        gameObject.SetActive(true);

        InitUI(jackpotCount);

        mProgressCor = StartCoroutine(ProcessLogic());
    }

    public void StartJackpot(long jackpotCount)
    {
        Play(jackpotCount);
    }





    /// <summary>
    /// Text i shows digit i counted from the right. For 4705, text 0 shows 5, text 1 shows 0, text
    /// 2 shows 7 and text 3 shows 4; digits beyond the number of texts are dropped.
    /// </summary>
    void InitUI(long jackpotCount = 0)
    {
        for (int i = 0; i < mJackpotCountText.Length; i++)
        {
            if (mJackpotCountText[i] != null)
            {
                mJackpotCountText[i].transform.localPosition = new Vector3(mJackpotCountText[i].transform.localPosition.x, mPositionFromY);
                mJackpotCountText[i].text = "" + (int)(jackpotCount / (long)System.Math.Pow(10d, i) % 10L);
                mJackpotCountText[i].gameObject.SetActive(false);
            }
        }
    }








    /// <summary>
    /// Deactivating the object also runs OnDisable, which removes the button listener.
    /// </summary>
    public void Stop()
    {

        ShowResult();
        if (mProgressCor != null)
        {
            StopCoroutine(mProgressCor);
            mProgressCor = null;
        }
        gameObject.SetActive(false);
    }

    public void StopJackpot()
    {
        Stop();
    }

    /// <summary>
    /// The first press finishes the animation and cancels the timed hide, and the second press
    /// hides the panel. Later presses do nothing until Play resets the count.
    /// </summary>
    void Skill()
    {
        mCurClickCount++;
        if (mCurClickCount == 1)
        {


            ShowResult();

            if (mProgressCor != null)
            {
                StopCoroutine(mProgressCor);
                mProgressCor = null;
            }


        }



        if (mCurClickCount == 2)
        {
            mIsInGap = false;
            gameObject.SetActive(false);
        }


    }

    private void OnDestroy()
    {
        mJackpotCountText = null;
        mControlButton = null;
        mProgressCor = null;
        mTextTweener = null;
    }
}
