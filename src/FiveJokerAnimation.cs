/*
 * Animates one digit wheel built from two Text objects, one showing the current digit and one the
 * next, which slide vertically to step the digit toward its target. SetValue with a start and a
 * target stops any earlier roll and snaps its tweens to their end. It then starts UpdateValue,
 * which calls PlayTweenJump every 0.1 s and moves the digit by one, wrapping between 9 and 0. The
 * string SetValue just shows a digit without motion.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FiveJokerAnimation : MonoBehaviour
{
    [SerializeField] Text mCurText = null;//当前数字文本
    [SerializeField] Text mTargetText = null;//目标数字文本
    int curNum;//当前数字
    int targetNum;//目标数字

    /// <summary>
    /// Tweens still running; Complete jumps each one to its end position before a new step or roll
    /// starts, so the texts never begin a step mid-slide.
    /// </summary>
    List<Tweener> mJumpTweenerLst = new List<Tweener>();//动画组件合集

    float mJumpDelay = 0.1f; // 每个数字的动画时间
    Coroutine coroutine;//当前的协程
    int textHeigh = 40;//移动的高度，默认是40

    void Start()
    {

    }

    void Update()
    {

    }

    public void SetTarget(int target)
    {
        // UpdateValue reads targetNum on each pass, so calling this during a roll changes where
        // the roll stops.
        targetNum = target;
    }

    public void SetValue(string value)
    {
        mCurText.text = value.ToString();
        mTargetText.text = value.ToString();
        curNum = int.Parse(value);
    }

    IEnumerator UpdateValue(bool isToBig)// 启动协程
    {
        // Steps go in one direction only and wrap; 7 to 2 upward runs 7, 8, 9, 0, 1, 2, which is
        // five steps taking 0.5 s.
        while (curNum != targetNum)
        {
            // 播放动画
            while (mJumpTweenerLst.Count > 0)
            {
                mJumpTweenerLst[0].Complete();
                mJumpTweenerLst.RemoveAt(0);
            }

            PlayTweenJump(curNum, isToBig);

            if (isToBig) // 比较大，伪递增
                curNum += 1;
            else
                curNum -= 1;

            if (curNum < 0)
                curNum = 9;
            else if (curNum > 9)
                curNum = 0;

            yield return new WaitForSeconds(mJumpDelay);
        }
    }


    /// <summary>
    /// Places c in the current text at y 0 and the next digit one textHeigh above it when
    /// increasing, or below when decreasing. Both texts then slide one height over mJumpDelay, so
    /// the next digit ends at 0.
    /// </summary>
    void PlayTweenJump(int c, bool isToBig)// 播放动画
    {
        mCurText.text = c.ToString();
        if (isToBig) // 正数
        {
            if (c + 1 > 9)
                c = 0;
            else
                c += 1;
        }
        else
        {
            if (c - 1 < 0)
                c = 9;
            else
                c -= 1;
        }
        mTargetText.text = c.ToString();
        mCurText.rectTransform.anchoredPosition = new Vector2(mCurText.rectTransform.anchoredPosition.x, 0);
        mTargetText.rectTransform.anchoredPosition = new Vector2(mTargetText.rectTransform.anchoredPosition.x, (isToBig ? 1 : -1) * textHeigh);

        MyJumpTween(mCurText, (isToBig ? -1 : 1) * textHeigh, mJumpDelay);
        MyJumpTween(mTargetText, 0, mJumpDelay);
    }

    public void SetValue(int start, int targt, bool isBType, int textHeigh = 40)
    {
        curNum = start;
        targetNum = targt;
        this.textHeigh = textHeigh;
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
            while (mJumpTweenerLst.Count > 0)
            {
                mJumpTweenerLst[0].Complete();
                mJumpTweenerLst.RemoveAt(0);
            }
        }

        // 开始协程
        coroutine = StartCoroutine(UpdateValue(isBType));
    }

    /// <summary>
    /// 上下跳动的文本
    /// </summary>

    Tween MyJumpTween(Text target, float targetPosY, float dratio)
    {
        // Linear tween of the anchored Y position to targetPosY over dratio seconds, keeping X
        // unchanged; it is stored in mJumpTweenerLst so later steps can complete it.
        Tweener mTween = DOTween.To(
                () => target.rectTransform.anchoredPosition, x => target.rectTransform.anchoredPosition = x,//设置开始和结束的动画轨迹
           new Vector2(target.rectTransform.anchoredPosition.x, targetPosY),
           dratio)
           .SetEase(Ease.Linear);//移动设置为匀速直线

        mJumpTweenerLst.Add(mTween);//将创建出来的动效放到组件合集中
        return mTween;
    }
}
