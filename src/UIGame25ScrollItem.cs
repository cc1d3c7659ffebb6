/*
 * Animates one reel column of seven item transforms. Each step moves every item down one slot in
 * 0.07 s. When the step ends, the bottom item jumps back to the top and the array is rotated, so
 * item[0] is always the top item. jiluNum counts these steps. Play keeps stepping and feeding
 * rangeImg sprites until step 49, or until pauseNum is reached once SkipA is set. It then writes
 * the three resultImg sprites, Continue runs three more steps, and the column bounces. Every tween
 * goes into _curTweenerList, so pause, resume and kill act on all of them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class UIGame25ScrollItem : MonoBehaviour
{
	[SerializeField] private Transform[] item;
	[SerializeField] private Image[] results;
	[SerializeField] private Transform content;
	private Vector2 start1 = new Vector2(102,211);
	private Vector2 end1 = new Vector2(102, -647);

	private readonly int endValue = -790;
	private readonly int startValue = 211;
	/// <summary>
	/// Slot heights 143 units apart; item i tweens from its slot to localY[i + 1], one slot lower.
	/// </summary>
	private int[] localY = new int[] { 211, 68, -75, -218, -361, -504, -647,-790 };

    //一个屏幕中出现 7 个 itemp_
    private int[] rangeImg = new int[40];
    private int[] resultImg = new int[3];

    private List<Tween> _curTweenerList = new List<Tween>();
    private static System.Random random;
	private float speed;
    //在滚动时，的缓冲时间
	private float delayTime;
	private Tween t1;
	private float time = 0.07f;

	/// <summary>
	/// Spin length in rounds of seven steps: Play forces the result at 7 * 7 = 49 steps, and
	/// CheckSkipA turns true from 6 * 7 = 42.
	/// </summary>
	private readonly int quanshu = 7;



    /// <summary>
    /// Acts only when isSkip is false: it sets SkipA, records the step at which to stop, and
    /// resumes every recorded tween. Same behaviour as setIsSkip.
    /// </summary>
    public void ctrTweenerSkipResult(bool isSkip ,int pauseIndex) {
        if (isSkip)
        {
            return;
        }
        SkipA = !isSkip;
        pauseNum = pauseIndex;
         _curTweenerList.ForEach( (a) =>a.Play());
    }

    /// <summary>
    /// Resets the step count and the skip flag, then kills and forgets all recorded tweens.
    /// </summary>
    public void KillTween()
    {
        SkipA = false;
        jiluNum = 0;
        _curTweenerList.ForEach((a) => a.Kill());
        _curTweenerList.Clear();
    }

    void Play()
	{
        for (int i = 0; i < 7; i++)
        {
            // A copy per iteration, so each completion callback sees its own index.
            int index = i;
            t1 = item[i].DOLocalMoveY(localY[i + 1], time).SetEase(Ease.Linear).OnComplete( () =>
            {
				// All seven tweens share one duration, so only item 6's completion advances the
				// cycle.
				if (index == 6)
				{
					item[index].localPosition = start1;
                    var temp = item[item.Length - 1];
                    // Rotates the array down by one; after this item[6] refers to the former
                    // item[5].
                    for (int j = item.Length - 1; j > 0; j--)
                    {
                        item[j] = item[j - 1];
                    }
                    item[0] = temp;
					jiluNum++;
                    if (jiluNum == quanshu * 7)
					{
						jiluNum = 0;
                        // The three result sprites are placed before the final three steps run in
                        // Continue.
                        item[6].transform.Find("Image").GetComponent<Image>().sprite = UIGame25Root.GetInstance().m_BothScrollIcon[resultImg[0]];
                        item[0].transform.Find("Image").GetComponent<Image>().sprite = UIGame25Root.GetInstance().m_BothScrollIcon[resultImg[1]];
                        item[1].transform.Find("Image").GetComponent<Image>().sprite = UIGame25Root.GetInstance().m_BothScrollIcon[resultImg[2]];
                        Continue();
                        return;
					}

                    if (jiluNum < rangeImg.Length)
                    {
                        item[index].Find("Image").GetComponent<Image>().sprite = UIGame25Root.GetInstance().m_BothScrollIcon[rangeImg[jiluNum]];
                    }

                    if (SkipA)
					{
						// Example: pauseNum 20 stops the free spin at step 20 instead of 49.
						if (jiluNum==pauseNum)
						{
                            jiluNum = 0;
                            item[6].transform.Find("Image").GetComponent<Image>().sprite = UIGame25Root.GetInstance().m_BothScrollIcon[resultImg[0]];
                            item[0].transform.Find("Image").GetComponent<Image>().sprite = UIGame25Root.GetInstance().m_BothScrollIcon[resultImg[1]];
                            item[1].transform.Find("Image").GetComponent<Image>().sprite = UIGame25Root.GetInstance().m_BothScrollIcon[resultImg[2]];

                            Continue();
						}
						else
						{
                            Play();
						}
					}
					else
					{
                        Play();
					}
				}
			});
           _curTweenerList.Add(t1);
        }
	}

	void Continue()
	{
		for (int i = 0; i < 7; i++)
		{
			int index = i;
			t1 = item[i].DOLocalMoveY(localY[i + 1], time).SetEase(Ease.Linear).OnComplete(()=> {
				if (index == 6)
				{
					item[index].localPosition = start1;
					var temp = item[item.Length - 1];
					for (int j = item.Length - 1; j > 0; j--)
					{
						item[j] = item[j - 1];
					}
					item[0] = temp;
					jiluNum++;
					// jiluNum was reset to 0 before Continue, so three further steps end the spin.
					if (jiluNum == 3)
					{
						delayBounceBack(false);
					}
					else
					{
						Continue();
					}

				}
			});
            _curTweenerList.Add(t1);
        }
	}

	/// <summary>
	/// true: after delayTime the column rises 30 units, snaps back to 0, then spinning starts.
	/// false: the column dips 30 units and yoyos back once, ending the spin.
	/// </summary>
	public void delayBounceBack(bool isBack)
	{
		jiluNum = 0;
		if (isBack)
		{
			t1 = content.DOLocalMoveY(30, 0.3f).SetEase(Ease.Linear).SetDelay(delayTime).OnComplete(() =>
			{
				content.DOLocalMoveY(0, 0.05f).SetEase(Ease.Linear).OnComplete(()=> {
					Play();
				});
			});
            _curTweenerList.Add(t1);
		}
		else
		{
			t1 = content.DOLocalMoveY(-30, 0.3f).SetLoops(2, LoopType.Yoyo);
            _curTweenerList.Add(t1);
		}

	}

	public bool CheckSkipA()
	{
		if (jiluNum >= (quanshu - 1) * 7)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	private void Update()
	{

	}

	public void setDelayTime(float delayTime) {
		this.delayTime = delayTime;
	}

	/// <summary>
	/// Copies in place; array may hold at most 40 entries. Start reads these values for the initial
	/// sprites.
	/// </summary>
	public void setRangeImg(int[] array)
	{
		for(int i=0;i<array.Length;i++)
		{
			rangeImg[i] = array[i];
		}
	}

    /// <summary>
    /// Copies exactly three indices, so array needs at least three entries.
    /// </summary>
    public void setResultImg(int[] array) { 
        for(int i=0;i<3;i++)
        {
            this.resultImg[i] = array[i];
        }
    }

    private bool SkipA = false;
    private int pauseNum;
    public void setIsSkip(bool isSkip, int index) { 
        if(isSkip)
        {
            return;   
        }
        SkipA = !isSkip;
        pauseNum = index;
        _curTweenerList.ForEach((a) => a.Play());
    }

    void Start()
	{
        for (int i = 0; i < item.Length; i++)
        {
			item[i].Find("Image").GetComponent<Image>().sprite = UIGame25Root.GetInstance().m_BothScrollIcon[rangeImg[i]];
		}
	}

    private int jiluNum = 0;
    /// <summary>
    /// Freezes every recorded tween and reports how many steps have run. getJiluNum behaves the
    /// same way.
    /// </summary>
    public int pauseTween() {
        _curTweenerList.ForEach((a) => a.Pause());
        return jiluNum;
    }

    public int getJiluNum()
    {
        _curTweenerList.ForEach((a) => a.Pause());
        return jiluNum;
    }
}
