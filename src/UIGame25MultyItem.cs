/*
 * Animates one reel column of multiplier gems with DOTween. StartSpinLoop(true) winds the content,
 * then DoNewLiner repeatedly moves each item down one localY slot in 0.05 s and recycles the
 * bottom item to the top with the next pending symbol. After 84 steps, or pause+14 once
 * SetSkipWithPause is called, the result symbols are placed. DoNewLiner2 then runs three more
 * steps before StartSpinLoop(false) bounces the content and calls OnScrollEnd on the root. jiluNum
 * counts steps, and _curTweenerList holds the live tweens so they can be killed together.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using DG.Tweening;


public	class		UIGame25MultyItem : MonoBehaviour
{

    [SerializeField]
    private Transform[] item;
    [SerializeField]
    private Image[] results;
    [SerializeField]
    private Transform content;

	private Vector2 start1 = new Vector2(102, 211);
	private Vector2 end1 = new Vector2(102, -647);
	private readonly int endValue = -790;
	private readonly int startValue = 211;
	/// <summary>
	/// Slots sit 143 units apart. Item i starts a step at localY[i] and ends it at localY[i+1]; the
	/// last entry is where the bottom item goes before being sent back to start1.
	/// </summary>
	private int[] localY = new int[] { 211, 68, -75, -218, -361, -504, -647, -790 };
	private int[] rangeImg = new int[40];
	private int[] resultImg = new int[3];
	private static System.Random random;
	private float time = 0.05f;
	private List<Tween> _curTweenerList = new List<Tween>();
	private readonly int quanshu = 12;
	private float speed = 0;
	private float delayTime = 0;
	private Tween t1;
	private int jiluNum = 0;
	private int pauseNum = 0;
	private bool SkipA = false;

	void		Start()
	{
		for(int i=0; i<item.Length; i++)
		{
			item[i].Find("ImageBk").GetComponent<Image>().sprite = UIGame25Root.GetInstance().m_Gem[rangeImg[i]];
			item[i].Find("ImageBk/Image").GetComponent<Image>().sprite = UIGame25Root.GetInstance().m_Multiple[rangeImg[i]];
		}
	}
	
	void		Update()
	{
	}
	
	public		void  SetSkipWithPause(bool skip, int pause)
	{
		if(skip)
			return;
		
		SkipA = !skip;
		// The step at which the spin ends early: with pause 2 it stops at step 16 instead of 84.
		// If jiluNum has already passed that number, the equality test never holds and the full 84
		// steps run.
		pauseNum = pause + 14;
		_curTweenerList.ForEach((a)=>a.Play());
	}

	public		void  SetDelaySeconds(float a)
	{
		delayTime = a;
	}

	public		void  ClearAllTweens()
	{
		SkipA = false;
		jiluNum = 0;
		_curTweenerList.ForEach((a)=>a.Kill());
		_curTweenerList.Clear();
	}

	public		void  SetResultSymbols(int[] a)
	{
		resultImg[0] = a[0];
		resultImg[1] = a[1];
		resultImg[2] = a[2];
	}

	public		void  SetPendingSymbols(int[] a)
	{
		// a must have at most 40 entries; rangeImg[k] is the sprite given to the item recycled at
		// step k.
		for(int i=0; i<a.Length;i++)
		{
			rangeImg[i] = a[i];
		}
	}

	private		void  DoNewLiner()
	{
		for(int i=0; i< 7; i++)
		{
			int index = i;
			t1 = item[i].DOLocalMoveY((float)(localY[i+1]), time).SetEase(Ease.Linear).OnComplete(()=>
			{
				// All seven tweens share one duration, so only item 6's tween drives the next
				// step. With seven items, the rotation makes the item just sent to start1 become
				// item[0], so item[i] again sits at localY[i].
				if(index == 6)
				{
					item[index].localPosition = start1;
					Transform firstValue = item[item.Length-1];
					for(int j=item.Length-1; j>0; j--)
					{
						item[j] = item[j - 1];
					}
					item[0] = firstValue;
					
					jiluNum++;
					// 12 rounds of 7 give 84 steps, about 4.2 s. The results go on item[6],
					// item[0] and item[1]. After DoNewLiner2's three steps they sit at localY
					// slots 2, 3 and 4, in the order resultImg[0], [1], [2].
					if(jiluNum == quanshu*7)
					{
						jiluNum = 0;
						item[6].Find("ImageBk").GetComponent<Image>().sprite = UIGame25Root.GetInstance().m_Gem[resultImg[0]];
						item[6].Find("ImageBk/Image").GetComponent<Image>().sprite = UIGame25Root.GetInstance().m_Multiple[resultImg[0]];
						item[0].Find("ImageBk").GetComponent<Image>().sprite = UIGame25Root.GetInstance().m_Gem[resultImg[1]];
						item[0].Find("ImageBk/Image").GetComponent<Image>().sprite = UIGame25Root.GetInstance().m_Multiple[resultImg[1]];
						item[1].Find("ImageBk").GetComponent<Image>().sprite = UIGame25Root.GetInstance().m_Gem[resultImg[2]];
						item[1].Find("ImageBk/Image").GetComponent<Image>().sprite = UIGame25Root.GetInstance().m_Multiple[resultImg[2]];
						DoNewLiner2();
					}
					else
					{
						if(jiluNum < rangeImg.Length)
						{
							item[index].Find("ImageBk").GetComponent<Image>().sprite = UIGame25Root.GetInstance().m_Gem[rangeImg[jiluNum]];
							item[index].Find("ImageBk/Image").GetComponent<Image>().sprite = UIGame25Root.GetInstance().m_Multiple[rangeImg[jiluNum]];
						}
						
						if(SkipA)
						{
							if(jiluNum == pauseNum)
							{
								jiluNum = 0;
								item[6].Find("ImageBk").GetComponent<Image>().sprite = UIGame25Root.GetInstance().m_Gem[resultImg[0]];
								item[6].Find("ImageBk/Image").GetComponent<Image>().sprite = UIGame25Root.GetInstance().m_Multiple[resultImg[0]];
								item[0].Find("ImageBk").GetComponent<Image>().sprite = UIGame25Root.GetInstance().m_Gem[resultImg[1]];
								item[0].Find("ImageBk/Image").GetComponent<Image>().sprite = UIGame25Root.GetInstance().m_Multiple[resultImg[1]];
								item[1].Find("ImageBk").GetComponent<Image>().sprite = UIGame25Root.GetInstance().m_Gem[resultImg[2]];
								item[1].Find("ImageBk/Image").GetComponent<Image>().sprite = UIGame25Root.GetInstance().m_Multiple[resultImg[2]];

								DoNewLiner2();
								return;
							}
						}
						
						DoNewLiner();
					}
				}
			});
			_curTweenerList.Add(t1);
		}
	}

	private		void  DoNewLiner2()
	{
		for(int i=0; i< 7; i++)
		{
			int index = i;
			t1 = item[i].DOLocalMoveY((float)(localY[i+1]), time).SetEase(Ease.Linear).OnComplete(()=>
			{
				if(index == 6)
				{
					item[index].localPosition = start1;
					Transform firstValue = item[item.Length-1];
					for(int j=item.Length-1; j>0; j--)
					{
						item[j] = item[j - 1];
					}
					item[0] = firstValue;
					
					jiluNum++;
					if(jiluNum == 3)
					{
						StartSpinLoop(false);
					}
					else
					{
						DoNewLiner2();
					}
				}
			});
			_curTweenerList.Add(t1);
		}
	}

	public		void  StartSpinLoop(bool d)
	{
		jiluNum = 0;
		_curTweenerList.ForEach((a)=>{
			a.Kill();
		});
		_curTweenerList.Clear();
		if(d)
		{
			// After delayTime, the content rises 30 units over 0.3 s, then returns in 0.05 s
			// before stepping starts, so each column can start at its own delay.
			t1 = content.DOLocalMoveY(30f, 0.3f).SetEase(Ease.Linear).SetDelay(delayTime).OnComplete(()=>
			{
				content.DOLocalMoveY(0f, 0.05f).SetEase(Ease.Linear).OnComplete(()=>
				{
					DoNewLiner();
				});
			});
		}
		else
		{
			t1 = content.DOLocalMoveY(-30f, 0.3f).SetLoops(2, LoopType.Yoyo).OnComplete(()=>
			{
				UIGame25Root.GetInstance().OnScrollEnd(name);
			});
		}
		_curTweenerList.Add(t1);
	}
}
