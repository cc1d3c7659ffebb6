//--------------------//
// 简易数字倒计数      //
// 挂载 Text 上       //
// 其他可按逻辑组合    //
//--------------------//
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// Rolls a single digit from curNum to targetNum, one step per mJumpDelay seconds, by sliding two
/// stacked Text objects: mCurText leaves and mTargetText arrives. AnimeMoveCenter or MoveCenter
/// starts the loop, and SetTarget can move the goal while it runs.
/// </summary>
public class TextAnimationtest : MonoBehaviour
{
    [SerializeField]
    private List<Text> mCenterText;  // text 顺序 -1,+1
    [SerializeField]
    private List<Text> mOtherText;   // text 顺序 -1,+1
    [SerializeField]
    private Text mCurText;       // 当前文本
    [SerializeField]
    private Text mTargetText;    // 目标文本
    /// <summary>
    /// Both stay in 0 to 9, and targetNum must be in that range too, since the loop wraps curNum
    /// inside it and would otherwise never stop.
    /// </summary>
    private int curNum; // 当前执行数字
    private int targetNum; // 目标数字
    private Coroutine coroutine;

    private List<Tweener> mJumpTweenerLst = new List<Tweener>();
    /// <summary>
    /// Seconds per step, used both for each tween and for the wait between steps, so a step's
    /// tweens end just as the next step begins.
    /// </summary>
    private float mJumpDelay = 0.1f;

    /// <summary>
    /// Distance in UI units that a digit slides per step.
    /// </summary>
    private int textHeigh = 40;
    private void PlayJumpBy(int num, bool isAdd)
    {
        // The current text shows num and the target text shows the next digit with wrap-around:
        // adding from 9 gives 0, and subtracting from 0 gives 9.
        mCurText.text = num.ToString();
        if (isAdd)
        {
            if (num + 1 > 9)
            {
                num = 0;
            }
            else { num = num + 1; }
        }
        else
        {
            if (num - 1 < 0) { num = 9; }
            else { num = num - 1; }
        }
        mTargetText.text = num.ToString();
        // Each step resets positions first. On add, mCurText starts at y 0 and mTargetText at y
        // 40; both move down 40 over mJumpDelay, so the new digit lands at 0.
        mCurText.rectTransform.anchoredPosition = new Vector2(mCurText.rectTransform.anchoredPosition.x, 0);
        mTargetText.rectTransform.anchoredPosition = new Vector2(mTargetText.rectTransform.anchoredPosition.x, (isAdd ? 1 : -1) * textHeigh);
        AnimRoll(mCurText, (isAdd ? -1 : 1) * textHeigh, mJumpDelay);
        AnimRoll(mTargetText, 0, mJumpDelay);
    }


    IEnumerator AnimMove(bool add = true)
    {
        while (curNum != targetNum)
        {
            // Pending tweens are forced to their end first, so a step never starts with texts
            // mid-slide, including tweens left over after StopCoroutine.
            while (mJumpTweenerLst.Count > 0)
            {
                Tweener t = mJumpTweenerLst[0];
                t.Complete();
                mJumpTweenerLst.RemoveAt(0);
            }
            PlayJumpBy(curNum, add);
            if (add) { curNum = curNum + 1; }
            else { curNum = curNum - 1; }
            // Example: curNum 8, targetNum 1, adding: the steps are 8→9, 9→0 and 0→1, three rolls
            // in about 0.3 seconds; subtracting would take seven.
            if (curNum < 0) { curNum = 9; }
            else if (curNum > 9) { curNum = 0; }
            yield return new WaitForSeconds(mJumpDelay);
        }
    }

    // 节奏滚动 - 中间部分 
    // 目前是计算内部number 由内部number显示 可以用来做杀鸡取蛋用 不含中间
    public void AnimeMoveCenter(int CountNumber, int SetNumber, bool isAdd, bool isUpdateFixNum = true)
    {
        // Passing false keeps curNum from the last roll, so the new roll continues from the digit
        // already shown.
        if (isUpdateFixNum)
        {
            curNum = CountNumber;
        }
        targetNum = SetNumber;
        // Any earlier roll is stopped first, so only one loop steps the digit.
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
        }
        coroutine = StartCoroutine(AnimMove(isAdd));
    }

    private Tween AnimRoll(Text target, float end, float time)
    {
        var t = DOTween.To(() => target.rectTransform.anchoredPosition, x => target.rectTransform.anchoredPosition = x, new Vector2(target.rectTransform.anchoredPosition.x, end), time).SetEase(Ease.Linear);
        // Kept in the list so AnimMove can complete it before the next step.
        mJumpTweenerLst.Add(t);
        return t;
    }

    /// <summary>
    /// 设置目标
    /// </summary>
    /// <param name="targetNum"></param>
    public void SetTarget(int targetNum)
    {
        // A running loop reads targetNum at each step, so a new target redirects it without a
        // restart. If the loop has already ended, nothing moves until a Move call.
        this.targetNum = targetNum;
    }
    # region 算法一套
    #region 数字算法
    private void Update()
    {

    }

    private void Start()
    {

    }

    private void GetNum()
    {

    }

    private void ResetNum()
    {

    }
    #endregion

    /// <summary>
    /// 启动倒计时
    /// </summary>
    /// <param name="CountNumber"></param>
    /// <param name="SetNumber"></param>
    /// <param name="isAdd"></param>
    /// <param name="isUpdateFixNum"></param>
    public void MoveCenter(int CountNumber, int SetNumber, bool isAdd, bool isUpdateFixNum = true)
    {
        if (isUpdateFixNum)
        {
            curNum = CountNumber;
        }
        targetNum = SetNumber;
        // Same steps as AnimeMoveCenter.
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
        }
        coroutine = StartCoroutine(AnimMove(isAdd));
    }
    public void SetTarget2(int targetNum)
    {
        this.targetNum = targetNum;
    }
    private Tween AnimRoll2(Text target, float end, float time)
    {
        var t = DOTween.To(() => target.rectTransform.anchoredPosition, x => target.rectTransform.anchoredPosition = x, new Vector2(target.rectTransform.anchoredPosition.x, end), time).SetEase(Ease.Linear);
        mJumpTweenerLst.Add(t);
        return t;
    }


    //始终居中的节奏数据 //一般做动画初始化

    private void PlayJumpBy2(int num, bool isAdd)
    {
        // Same steps as PlayJumpBy, tweening through AnimRoll.
        mCurText.text = num.ToString();
        if (isAdd)
        {
            if (num + 1 > 9)
            {
                num = 0;
            }
            else { num = num + 1; }
        }
        else
        {
            if (num - 1 < 0) { num = 9; }
            else { num = num - 1; }
        }
        mTargetText.text = num.ToString();
        mCurText.rectTransform.anchoredPosition = new Vector2(mCurText.rectTransform.anchoredPosition.x, 0);
        mTargetText.rectTransform.anchoredPosition = new Vector2(mTargetText.rectTransform.anchoredPosition.x, (isAdd ? 1 : -1) * textHeigh);
        AnimRoll(mCurText, (isAdd ? -1 : 1) * textHeigh, mJumpDelay);
        AnimRoll(mTargetText, 0, mJumpDelay);
    }
    /// <summary>
    /// 数字居中倒计时
    /// </summary>
    /// <param name="add"></param>
    IEnumerator AnimMove2(bool add = true)
    {
        // Same loop as AnimMove, stepping through PlayJumpBy.
        while (curNum != targetNum)
        {
            while (mJumpTweenerLst.Count > 0)
            {
                Tweener t = mJumpTweenerLst[0];
                t.Complete();
                mJumpTweenerLst.RemoveAt(0);
            }
            PlayJumpBy(curNum, add);
            if (add) { curNum = curNum + 1; }
            else { curNum = curNum - 1; }
            if (curNum < 0) { curNum = 9; }
            else if (curNum > 9) { curNum = 0; }
            yield return new WaitForSeconds(mJumpDelay);
        }
    }
    # endregion
}
