/*
 * Shows up to five card sprites parsed from a '?'-separated string of sprite indices and renames
 * the GameObject to curNum.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIBig2CardItem : MonoBehaviour
{
	[HideInInspector]
	public string mFixPlayInfo;

	[HideInInspector]
	public int mCurNum;

	public void SetInfo(string fixPlayInfo, int curNum)
	{
		this.mFixPlayInfo = fixPlayInfo;
		this.mCurNum = curNum;
		base.name = curNum.ToString();
		// All five children are hidden first, so cards from an earlier call do not linger.
		for (int i = 0; i < 5; i++)
		{
			base.transform.GetChild(i).gameObject.SetActive(false);
		}
		string[] array = fixPlayInfo.Split(new char[]
		{
			'?'
		});
		base.gameObject.SetActive(true);
		// The element after the last '?' is skipped, so "3?17?" shows two cards. A non-numeric
		// entry makes int.Parse throw.
		for (int j = 0; j < array.Length - 1; j++)
		{
			base.transform.GetChild(j).gameObject.SetActive(true);
			int num = int.Parse(array[j]);
			base.transform.GetChild(j).GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(num);
		}
	}
}
