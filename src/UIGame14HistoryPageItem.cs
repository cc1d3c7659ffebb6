/*
 * Renders one entry of the history list. UpdateHistoryItem parses a JSON record and shows its time
 * as a date, and Select and UnSelect toggle the highlight image. The DoTween variants do the same
 * as their plain counterparts.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Big2Proto;

public class UIGame14HistoryPageItem : MonoBehaviour {
	[SerializeField]
	private Image mSelectImage;
	[SerializeField]
	private Text mDateText;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void UpdateHistoryItem(string historyInfo)
	{
		GameHistory gh = JsonUtility.FromJson<GameHistory>(historyInfo);
		// gh.time counts seconds from 1970-01-01, and 7 hours are added before formatting; for
		// example, time 0 gives "01-01    07:00".
		DateTime dt = new DateTime (1970, 1, 1);
		dt = dt.AddSeconds (gh.time);
		dt = dt.AddHours (7);
		mDateText.text = dt.ToString("MM-dd    HH:mm");
	}

	public void UpdateHistoryItemDoTween(string historyInfo)
	{
		GameHistory gh = JsonUtility.FromJson<GameHistory>(historyInfo);
		DateTime dt = new DateTime (1970, 1, 1);
		dt = dt.AddSeconds (gh.time);
		dt = dt.AddHours (7);
		mDateText.text = dt.ToString("MM-dd    HH:mm");
	}

	public void Select()
	{
		mSelectImage.gameObject.SetActive (true);
	}

	public void SelectDoTween()
	{
		mSelectImage.gameObject.SetActive (true);
	}

	public void UnSelect()
	{
		mSelectImage.gameObject.SetActive (false);
	}

	public void UnSelectDoTween()
	{
		mSelectImage.gameObject.SetActive (false);
	}
}
