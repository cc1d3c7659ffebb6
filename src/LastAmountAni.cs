/*
 * Rolls a single digit toward another value with two Text objects, one leaving and one entering,
 * moved by DOTween. StartNumUpdates or StartImageUpdates store the endpoints, size each step so
 * the whole roll lasts about 0.7 seconds, show the texts and start UpdateNums. Each step completes
 * the previous tweens, calls AddDisplay and waits one step. The loop raises aniEnd once the target
 * is reached or the value leaves 0 to 9. The same delaying value also sets the length of the scale
 * tweens in playTweenAni and playInverseTweenAni.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LastAmountAni : MonoBehaviour
{
    [SerializeField] Text mCurText;
    [SerializeField] Text mTargetText;

    public delegate void GameLastDelegate();

    private Coroutine corution;

    private int curNum = 0;
    private int targetNum = 0;
    //高度140f
    int textHeigh = 140;

    //时间间隔
    float delaying = 0.5f;



    /// <summary>
    /// UpdateNums completes and removes these before each step, so both texts start every step from
    /// their end positions.
    /// </summary>
    private List<Tweener> mJumpTweenerLst = new List<Tweener>();
    public event GameLastDelegate aniEnd;

    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {
    }


    /// <summary>
    /// 上下展示文字
    /// </summary>
    /// <param name="curNum"></param>
    /// <param name="isDown"></param>
    private void AddDisplay(int curNum, bool isDown)
    {
        // Counting up, the next digit starts 140 below while the current one rises to +140 and the
        // next moves to 20; counting down mirrors this. Example: curNum 3 with isDown false shows
        // 3 leaving upward and 4 arriving from below.
        mCurText.text = curNum.ToString();
        mTargetText.text = (isDown ? curNum - 1 : curNum + 1).ToString();

        mCurText.rectTransform.anchoredPosition = new Vector2(mCurText.rectTransform.anchoredPosition.x, 20f);
        mTargetText.rectTransform.anchoredPosition = new Vector2(mTargetText.rectTransform.anchoredPosition.x, (isDown ? 1 : -1) * textHeigh);

        SetMoveText(mCurText, (isDown ? -1 : 1) * textHeigh, delaying);
        SetMoveText(mTargetText, 20f, delaying);
    }

    IEnumerator UpdateNums()
    {
        while (true)
        {
            while (mJumpTweenerLst.Count > 0)
            {
                mJumpTweenerLst[0].Complete();
                mJumpTweenerLst.RemoveAt(0);
            }
            // While below the target it counts up; otherwise it counts down.
            if (curNum < targetNum)
            {
                AddDisplay(curNum, false);
                curNum++;
            }
            else
            {
                AddDisplay(curNum, true);
                curNum--;
            }
            yield return new WaitForSeconds(delaying);

            // Checked after the wait, so the last step's tween, which lasts one delaying, has run
            // out before aniEnd fires.
            if (curNum == targetNum || curNum < 0 || curNum > 9)
            {
                if (aniEnd != null)
                {
                    Debug.Log("进入结束");
                    aniEnd();
                }
                break;
            }
        }
    }

    /// <summary>
    /// 开始数字计数动画
    /// </summary>
    /// <param name="cur"></param>
    /// <param name="target"></param>
    public void StartNumUpdates(int cur, int target)
    {
        curNum = cur;
        targetNum = target;

        // Spreads 0.7 seconds over the steps: from 2 to 9 is 7 steps of 0.1 s each.
        delaying = (float)0.7 / (Mathf.Abs(curNum - targetNum));
        SwitchActive(true);
        corution = StartCoroutine(this.UpdateNums());
    }

    /// <summary>
    /// 强制关闭协程
    /// </summary>
    public void StopCorution()
    {
        // Stops the stepping only; aniEnd is not raised and the last tweens stay in
        // mJumpTweenerLst. ForceStop does the same.
        if (corution != null)
        {
            StopCoroutine(corution);
        }
    }

    public void ForceStop()
    {
        if (corution != null)
        {
            StopCoroutine(corution);
        }
    }

    Tween SetMoveText(Text target, float endValue, float delaying)
    {
        // Animates only the y of anchoredPosition, linearly, keeping the x read when the tween is
        // created.
        var jumpTweener = DOTween.To(() => { return target.rectTransform.anchoredPosition; }, x => { target.rectTransform.anchoredPosition = x; }, new Vector2(target.rectTransform.anchoredPosition.x, endValue), delaying).SetEase(Ease.Linear);
        mJumpTweenerLst.Add(jumpTweener);
        return jumpTweener;
    }

    /// <summary>
    /// Shows the counter with a scale-up tween and calls onEnd when it has finished.
    /// </summary>
    public void playTweenAni(GameLastDelegate onEnd)
    {
        // Starting from zero makes the grow begin from nothing even if the counter was left at
        // full size.
        transform.localScale = Vector3.zero;
        transform.DOScale(Vector3.one, delaying).OnComplete(() => onEnd());
    }

    /// <summary>
    /// Hides the counter with a scale-down tween and calls onEnd when it has finished.
    /// </summary>
    public void playInverseTweenAni(GameLastDelegate onEnd)
    {
        transform.DOScale(Vector3.zero, delaying).OnComplete(() => onEnd());
    }

    public void SwitchActive(bool isActive)
    {
        mCurText.gameObject.SetActive(isActive);
        mTargetText.gameObject.SetActive(isActive);
    }

    /// <summary>
    /// Sets both texts to the same x and keeps their y; SetImagePosition does the same.
    /// </summary>
    public void SetPosition(int posX)
    {
        mCurText.GetComponent<RectTransform>().anchoredPosition
            = new Vector2(posX, mCurText.GetComponent<RectTransform>().anchoredPosition.y);
        mTargetText.GetComponent<RectTransform>().anchoredPosition
            = new Vector2(posX, mTargetText.GetComponent<RectTransform>().anchoredPosition.y);
    }

    public void SetImagePosition(int CoinPosX)
    {
        mCurText.GetComponent<RectTransform>().anchoredPosition
            = new Vector2(CoinPosX, mCurText.GetComponent<RectTransform>().anchoredPosition.y);
        mTargetText.GetComponent<RectTransform>().anchoredPosition
            = new Vector2(CoinPosX, mTargetText.GetComponent<RectTransform>().anchoredPosition.y);
    }

    /// <summary>
    /// 开始数字变化动画
    /// </summary>
    /// <param name="curNum"></param>
    /// <param name="targetNum"></param>
    public void StartImageUpdates(int curNum, int targetNum)
    {
        this.curNum = curNum;
        this.targetNum = targetNum;

        // Same setup as StartNumUpdates, but shows the texts through SetCoinNumActive.
        delaying = (float)0.7 / (Mathf.Abs(this.curNum - this.targetNum));
        SetCoinNumActive(true);
        corution = StartCoroutine(this.UpdateNums());
    }

    /// <summary>
    /// 开关聚绕算筹码动画
    /// </summary>
    /// <param name="isActive"></param>
    public void SetCoinNumActive(bool isActive)
    {
        mCurText.gameObject.SetActive(isActive);
        mTargetText.gameObject.SetActive(isActive);
    }
}
