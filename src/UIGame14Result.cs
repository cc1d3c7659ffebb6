/*
 * Displays a result panel of four player rows ordered by winnings. initData sizes the dark
 * background, sorts the players, then starts one coroutine per named player that slides its row in
 * after 0.2 s and fills in the avatar, name, dealer mark, win or lose styling and remaining-card
 * badge. A second coroutine waits 1.1 s, reveals each row's arrow and coin, rolls its amount and
 * shows the OK button. OnEnable resets the rows and wires the button; OnDisable hides and unwires
 * it again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Big2Proto;
using ClientProto;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIGame14Result : MonoBehaviour
{
	[SerializeField] private Button okBtn;
	[SerializeField] private GameObject[] people;
	[SerializeField] private Sprite[] arraw;
	[SerializeField] private Sprite[] cardN;
	[SerializeField] private Sprite[] AddOrDown;
	[SerializeField] private Font[] winOrLose;
	[SerializeField] private Transform bkgBlack;
	[SerializeField] private Transform myOBj;

	private void Start()
	{
	}

	private void OnEnable()
	{
		okBtn.onClick.AddListener(sureOutClink);

		// Rows are reset to x = 621 and stacked 90 units apart from y = 142, so row 0 sits at 142
		// and row 3 at -128. ie_allInitData later moves each shown row to x = -129.
		for (var i = 0; i < 4; i++)
		{
			people[i].transform.localPosition = new Vector3(621, 142 - i * 90);
			people[i].transform.Find("ImageAr").gameObject.SetActive(false);
			people[i].transform.Find("Coin").gameObject.SetActive(false);
		}
	}

	private void OnDisable()
	{
		// Hiding the button here means it only reappears when doCoin finishes on the next showing.
		okBtn.gameObject.SetActive(false);
		okBtn.onClick.RemoveListener(sureOutClink);
	}

	public void initData(CmpPlayer[] tempLs, SC_CMD_ROOM_ENTER_body lastMsg, int zhuang, int num)
	{
		// The height is 100 per room member plus 80, so four members give 480.
		bkgBlack.GetComponent<RectTransform>().sizeDelta =
			new Vector2(490f, lastMsg.memberlist.Length * 100 + 80);
		// Orders by winJetton, highest first. Rows with a null nickName are placed after the
		// filled ones.
		Array.Sort(tempLs, delegate(CmpPlayer x, CmpPlayer y)
		{
			if (x.nickName == null || y.nickName == null)
			{
				if (x.nickName == null && y.nickName == null) return 0;
				return x.nickName == null ? 1 : -1;
			}

			if (x.winJetton > y.winJetton)
			{
				return -1;
			}
			else if (x.winJetton < y.winJetton)
			{
				return 1;
			}

			return 0;
		});

		for (var i = 0; i < tempLs.Length; i++)
		{
			// The row index follows the sorted order, so the top winner fills people[0]. Entries
			// with a null name get no coroutine and keep the position set in OnEnable.
			if (tempLs[i].nickName != null) StartCoroutine(ie_allInitData(i, tempLs[i], lastMsg, zhuang, num));
		}

		StartCoroutine(doCoin(tempLs));
	}

	private void Update()
	{
		// Landscape keeps scale 1. Portrait or square screens double x and y. This is rechecked
		// every frame, so rotating the device takes effect at once.
		if (Screen.width > Screen.height)
		{
			myOBj.localScale = new Vector3(1, 1, 1);
		}
		else
		{
			myOBj.localScale = new Vector3(2f, 2f, 1);
		}
	}

	private IEnumerator doCoin(CmpPlayer[] tempLs)
	{
		yield return new WaitForSeconds(1.1f);
		// This loop covers every entry of tempLs, including those with a null name, so the row
		// count must not exceed people.Length.
		for (var i = 0; i < tempLs.Length; i++)
		{
			people[i].transform.Find("ImageAr").gameObject.SetActive(true);
			people[i].transform.Find("Coin").gameObject.SetActive(true);
			UIGame14Root.GetInstance().RollNumber(tempLs[i].winJetton,
				people[i].transform.Find("Coin/Text").GetComponent<Text>(), false, true, null, 0, false, .5f);
		}

		okBtn.gameObject.SetActive(true);
	}

	private IEnumerator ie_allInitData(int id, CmpPlayer tempPlayer, SC_CMD_ROOM_ENTER_body bodyGet, int zhuang,
		int cardNum)
	{
		yield return new WaitForSeconds(0.2f);
		people[id].transform.DOLocalMoveX(-129, 0.1f);
		// Avatar and name are set only when the player's id matches a room member; otherwise the
		// row keeps its earlier head and name. icon goes through int.Parse, which throws on
		// non-numeric text.
		for (var i = 0; i < bodyGet.memberlist.Length; i++)
			if (tempPlayer.playerid == bodyGet.memberlist[i].id)
			{
				people[id].transform.Find("ImageHead").GetComponent<Image>().sprite =
					PageManager.baz(int.Parse(bodyGet.memberlist[i].icon));
				people[id].transform.Find("TextName").GetComponent<Text>().text = tempPlayer.nickName;
			}

		people[id].transform.Find("ImageBack").gameObject.SetActive(false);
		if (tempPlayer.CharId == zhuang) people[id].transform.Find("ImageBack").gameObject.SetActive(true);
		// A winJetton of exactly 0 takes the losing branch.
		if (tempPlayer.winJetton > 0)
		{
			people[id].transform.Find("ImageCrown").gameObject.SetActive(true);
			people[id].transform.Find("ImageAr/ImageA").GetComponent<Image>().sprite = arraw[0];
			people[id].transform.Find("Coin").GetComponent<Image>().sprite = AddOrDown[0];
			people[id].transform.Find("Coin/Text").GetComponent<Text>().font = winOrLose[0];
		}
		else
		{
			people[id].transform.Find("Coin/Text").GetComponent<Text>().font = winOrLose[1];
			people[id].transform.Find("Coin").GetComponent<Image>().sprite = AddOrDown[1];
			people[id].transform.Find("ImageCrown").gameObject.SetActive(false);
			people[id].transform.Find("ImageAr/ImageA").GetComponent<Image>().sprite = arraw[1];
		}

		// For the local seat (mCurSitNum), the count comes from cardNum and the same work repeats
		// on each of the four passes. For any other seat, it comes from whichever of the four
		// mGame14PlayerArray entries has a matching mCurPosition.
		for (var i = 0; i < 4; i++)
			if (tempPlayer.CharId == UIGame14Root.GetInstance().mCurSitNum)
			{
				people[id].transform.Find("ImageCard").gameObject.SetActive(true);
				// Counts above 9 use the ImageD child with cardN[count - 10], so 12 shows
				// cardN[2]. A count of 0 hides the badge, and 1 to 9 use cardN[count] directly.
				if (cardNum > 9)
				{
					people[id].transform.Find("ImageCard/ImageD").gameObject.SetActive(true);
					people[id].transform.Find("ImageCard/Image").gameObject.SetActive(false);
					people[id].transform.Find("ImageCard/ImageD/Image").GetComponent<Image>().sprite =
						cardN[cardNum - 10];
				}
				else if (cardNum == 0)
				{
					people[id].transform.Find("ImageCard").gameObject.SetActive(false);
				}
				else
				{
					people[id].transform.Find("ImageCard/ImageD").gameObject.SetActive(false);
					people[id].transform.Find("ImageCard/Image").gameObject.SetActive(true);
					people[id].transform.Find("ImageCard/Image").GetComponent<Image>().sprite = cardN[cardNum];
				}
			}
			else if (tempPlayer.CharId == UIGame14Root.GetInstance().mGame14PlayerArray[i].mCurPosition)
			{
				people[id].transform.Find("ImageCard").gameObject.SetActive(true);
				Debug.Log("当前的剩余卡牌数为+++++++++++++" + UIGame14Root.GetInstance().mGame14PlayerArray[i].myCardNum);
				var mycardNum = UIGame14Root.GetInstance().mGame14PlayerArray[i].myCardNum;
				Debug.Log("当前的座位号是" + tempPlayer.CharId + "   剩余牌数为" + mycardNum);

				if (mycardNum > 9)
				{
					people[id].transform.Find("ImageCard/ImageD").gameObject.SetActive(true);
					people[id].transform.Find("ImageCard/Image").gameObject.SetActive(false);
					people[id].transform.Find("ImageCard/ImageD/Image").GetComponent<Image>().sprite =
						cardN[mycardNum - 10];
				}
				else if (mycardNum == 0)
				{
					people[id].transform.Find("ImageCard").gameObject.SetActive(false);
				}
				else
				{
					people[id].transform.Find("ImageCard/ImageD").gameObject.SetActive(false);
					people[id].transform.Find("ImageCard/Image").gameObject.SetActive(true);
					people[id].transform.Find("ImageCard/Image").GetComponent<Image>().sprite = cardN[mycardNum];
				}
			}
	}

	/// <summary>
	/// Runs on an okBtn click through the listener added in OnEnable.
	/// </summary>
	private void sureOutClink()
	{
		PageManager.bas(PageManager.uy);
	}
}
