/*
 * Renders the local player's row in a history view: the bet with an arrow chosen by its sign,
 * coin, name, head icon, seat badge, and up to 13 cards. Cards flow from PlayerUpdateInfo through
 * HistoryUpdateList, which converts each server value into a hundreds-plus-rank code and stores it
 * in originalCard. doSortByClickBefore then sorts by rank and suit and moves ranks 1 and 2 to the
 * end. ShowCardHua turns each code back into a sprite index. originalCard is rebuilt on every call
 * that has cards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HistoryMy : MonoBehaviour
{
	/// <summary>
	/// Holds codes in which the hundreds digit is a group from 1 to 4 and the remainder is a rank
	/// from 1 to 13.
	/// </summary>
	private List<int> originalCard = new List<int>();

	[SerializeField]
	private GameObject jetton;

	[SerializeField]
	private Image head;

	[SerializeField]
	private Text myCoin;

	[SerializeField]
	private Text myName;

	[SerializeField]
	private Transform cardNormal;

	[SerializeField]
	private Image Arrow;

	[SerializeField]
	private Image sitNum;

	[SerializeField]
	private Sprite[] numImg;

	private void Start()
	{
	}

	public void PlayerUpdateInfo(int seat, int[] list, long deskJetton, long meCoin, string meName, int iconId = 0)
	{
		List<int> list2 = new List<int>();
		if (deskJetton < 0L)
		{
			// A negative bet uses Arrows[1]; zero or a positive bet uses Arrows[0].
			this.Arrow.sprite = UIGame14Root.GetInstance().Arrows[1];
		}
		else
		{
			this.Arrow.sprite = UIGame14Root.GetInstance().Arrows[0];
		}
		this.jetton.transform.Find("TextBet").localPosition = new Vector3(0f, 0f, 0f);
		this.jetton.transform.Find("TextBet").GetComponent<Text>().text = CoinFormat.Grouped(deskJetton);
		// preferredWidth is read after the new text is set, so the layout below fits it. For a
		// width of 100, the box becomes 160 by 25, Image moves to x -46 and ImgArrow to x -70.
		float preferredWidth = this.jetton.transform.Find("TextBet").GetComponent<Text>().preferredWidth;
		this.jetton.transform.Find("TextBet").localPosition = new Vector3(this.jetton.transform.Find("TextBet").localPosition.x + 20f, this.jetton.transform.Find("TextBet").localPosition.y, 0f);
		this.jetton.GetComponent<RectTransform>().sizeDelta = new Vector2(preferredWidth + 60f, 25f);
		this.jetton.transform.Find("Image").localPosition = new Vector3(-(preferredWidth / 2f - 4f), 0f, 0f);
		this.jetton.transform.Find("ImgArrow").localPosition = new Vector3(-(preferredWidth / 2f + 20f), 0f, 0f);
		this.myCoin.text = CoinFormat.Grouped(meCoin);
		this.myName.text = meName;
		this.head.sprite = PageManager.baz(iconId);
		Debug.Log("我的座位是+++++++++++" + seat);
		// seat indexes numImg directly, so it must lie within that array.
		this.sitNum.sprite = this.numImg[seat];
		// An empty hand hides the cards and skips conversion, so originalCard keeps the previous
		// hand's codes.
		if (list.Length == 0)
		{
			this.cardNormal.gameObject.SetActive(false);
			return;
		}
		this.cardNormal.gameObject.SetActive(true);
		for (int i = 0; i < list.Length; i++)
		{
			list2.Add(list[i]);
		}
		this.HistoryUpdateList(list2);
	}

	/// <summary>
	/// Server values come in four 13-wide blocks starting at 1, 17, 33 and 49, which map to
	/// hundreds 1, 3, 2 and 4 in that order. For example, 20 becomes 20-16=4 plus 300, giving 304.
	/// Values outside these blocks, such as 0 or 14 to 16, are logged and return -1.
	/// </summary>
	public int HistoryConvert(int value)
	{
		int num = 0;
		if (value >= 1 && value <= 13)
		{
			num = value;
			return num + 100;
		}
		if (value >= 17 && value <= 29)
		{
			num = value - 16;
			return num + 300;
		}
		if (value >= 33 && value <= 45)
		{
			num = value - 32;
			return num + 200;
		}
		if (value >= 49 && value <= 61)
		{
			num = value - 48;
			return num + 400;
		}
		Debug.LogError("服务器发送下来的数字为++++++++++++++++++++ " + value);
		return -1;
	}

	/// <summary>
	/// Sorts in place and returns the same list. The first bubble pass orders by rank (code % 100).
	/// The second pass orders codes of equal rank by their hundreds. For example, [304,104,201]
	/// becomes [201,304,104] after the first pass and [201,104,304] after the second.
	/// </summary>
	private List<int> HistorySort(List<int> cards)
	{
		for (int i = 0; i < cards.Count - 1; i++)
		{
			for (int j = 0; j < cards.Count - 1 - i; j++)
			{
				if (cards[j] % 100 > cards[j + 1] % 100)
				{
					int num = cards[j];
					cards[j] = cards[j + 1];
					cards[j + 1] = num;
				}
			}
		}
		for (int k = 0; k < cards.Count - 1; k++)
		{
			for (int l = 0; l < cards.Count - 1 - k; l++)
			{
				if (cards[l] % 100 == cards[l + 1] % 100 && cards[l] / 100 > cards[l + 1] / 100)
				{
					int num = cards[l];
					cards[l] = cards[l + 1];
					cards[l + 1] = num;
				}
			}
		}
		return cards;
	}

	private void HistoryUpdateList(List<int> cards)
	{
		this.originalCard.Clear();
		for (int i = 0; i < cards.Count; i++)
		{
			this.originalCard.Add(this.HistoryConvert(cards[i]));
		}
		this.doSortByClickBefore();
	}

	private void doSortByClickBefore()
	{
		this.originalCard = this.HistorySort(this.originalCard);
		// Rank 1 is moved to the tail first and rank 2 second, so the final order is ranks 3 to
		// 13, then 1s, then 2s.
		this.doOnClicked1(1);
		this.doOnClicked1(2);
		this.ShowCardHua(this.originalCard);
	}

	private void Update()
	{
	}

	/// <summary>
	/// Fills 13 child slots named "1" to "13" and hides any slot beyond the number of cards.
	/// Hundreds 1, 2, 3 and 4 add 0, 32, 16 and 48 to the rank, which gives back the original
	/// server value as the sprite index; for example, 304 gives 4+16=20. A code with any other
	/// hundreds leaves that slot's sprite unchanged.
	/// </summary>
	private void ShowCardHua(List<int> cards)
	{
		if (cards == null)
		{
			cards = this.originalCard;
		}
		for (int i = 0; i < 13; i++)
		{
			if (i >= cards.Count)
			{
				this.cardNormal.Find((i + 1).ToString()).gameObject.SetActive(false);
			}
			else
			{
				this.cardNormal.Find((i + 1).ToString()).gameObject.SetActive(true);
				int num = cards[i] / 100;
				if (num != 1)
				{
					if (num != 2)
					{
						if (num != 3)
						{
							if (num == 4)
							{
								this.cardNormal.Find((i + 1).ToString()).gameObject.GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(cards[i] % 100 + 48);
							}
						}
						else
						{
							this.cardNormal.Find((i + 1).ToString()).gameObject.GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(cards[i] % 100 + 16);
						}
					}
					else
					{
						this.cardNormal.Find((i + 1).ToString()).gameObject.GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(cards[i] % 100 + 32);
					}
				}
				else
				{
					this.cardNormal.Find((i + 1).ToString()).gameObject.GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(cards[i] % 100);
				}
			}
		}
	}

	/// <summary>
	/// Each card of rank numIndex is rotated to the end of the list by shifting the later cards
	/// left, and repeated passes catch any matches skipped by the shift. For example, with numIndex
	/// 1, [101,201,305] becomes [305,101,201].
	/// </summary>
	private void doOnClicked1(int numIndex)
	{
		for (int i = 0; i < this.originalCard.Count - 1; i++)
		{
			for (int j = 0; j < this.originalCard.Count - 1 - i; j++)
			{
				if (this.originalCard[j] % 100 == numIndex && this.originalCard[j] / 10 % 10 == 0)
				{
					int num = this.originalCard[j];
					for (int k = j; k < this.originalCard.Count - 1; k++)
					{
						this.originalCard[k] = this.originalCard[k + 1];
					}
					this.originalCard[this.originalCard.Count - 1] = num;
				}
			}
		}
	}
}
