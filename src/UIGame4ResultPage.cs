/*
 * Shows a pot result from the first compared player's hand type. It hides every result item, plays
 * a sound for some hand types, fills the item that matches the type, and then tweens the root
 * image's vertical scale to 1.
 */
using DG.Tweening;
using TexaspokerProto;
using UnityEngine;
using UnityEngine.UI;

public class UIGame4ResultPage : MonoBehaviour
{
	private void OnDisable()
	{
	}

	private void OnDestroy()
	{
		this.mResultItemArray = null;
		this.mRootImage = null;
	}

	[SerializeField]
	private UIGame4ResultItem[] mResultItemArray;

	[SerializeField]
	private Image mRootImage;

	public void ShowResult(PotCmpRes result, float delay)
	{
		// CmpPlayerList must have at least one entry; only its first player is read.
		CmpPlayer[] cmpPlayerList = result.CmpPlayerList;
		int[] showKeyCard = result.ShowKeyCard;
		int winNoticeType = result.winNoticeType;
		if (cmpPlayerList[0].cardType == 0)
		{
			Debug.LogError("cardType is 0 !!!");
		}
		for (int i = 0; i < this.mResultItemArray.Length; i++)
		{
			this.mResultItemArray[i].gameObject.SetActive(false);
		}
		// Types 10, 8 and 7 have named sounds, type 9 passes an empty name, and other types play
		// nothing.
		if (cmpPlayerList[0].cardType == 10)
		{
			SoundManager.GetInstance().playSoundBasedOnVolume("Texas_cardtype_royalflush");
		}
		else if (cmpPlayerList[0].cardType == 9)
		{
			SoundManager.GetInstance().playSoundBasedOnVolume(string.Empty);
		}
		else if (cmpPlayerList[0].cardType == 8)
		{
			SoundManager.GetInstance().playSoundBasedOnVolume("Texas_cardtype_fourofakind");
		}
		else if (cmpPlayerList[0].cardType == 7)
		{
			SoundManager.GetInstance().playSoundBasedOnVolume("Texas_cardtype_fullhouse");
		}
		// Hand type n uses item n-1, so a full house (7) fills item 6; out-of-range types only log
		// an error.
		if (cmpPlayerList[0].cardType - 1 >= 0 && cmpPlayerList[0].cardType - 1 < this.mResultItemArray.Length)
		{
			this.mResultItemArray[cmpPlayerList[0].cardType - 1].InitUI(showKeyCard, winNoticeType);
		}
		else
		{
			Debug.LogError("类型 " + (cmpPlayerList[0].cardType - 1) + " 不存在 ！！！！");
		}
		this.mRootImage.rectTransform.DOScaleY(1f, 0.25f).SetEase(Ease.OutQuad).OnComplete(delegate
		{
		});
	}

	private void OnEnable()
	{
	}

	private void Start()
	{
	}
}
