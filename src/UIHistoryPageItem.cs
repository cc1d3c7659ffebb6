/*
 * One row of the history list, which shows a record's time and toggles a highlight image.
 * ShowHistoryRecord deserializes the record JSON and formats its time, and OnSelect and
 * OnDeSelect, like Select and DeSelect, let the parent page switch the highlight.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TexaspokerProto;

public class UIHistoryPageItem : MonoBehaviour 
{
	[SerializeField]
	private Text mDateText;

	[SerializeField]
	private Image mSelectImage;


	// Use this for initialization
	void Start () 
	{		
	}
		

	public void OnSelect()
	{
		mSelectImage.gameObject.SetActive (true);
	}

	public void Select()
	{
		mSelectImage.gameObject.SetActive (true);
	}
		
	private void OnClickItem()
	{
		
	}

	public void ShowHistoryRecord(string j)
	{
		GameHistory h = JsonUtility.FromJson<GameHistory> (j);
		int startTime=h.time;


		// Treats time as seconds since the Unix epoch, shifted by a fixed +7 hours without
		// consulting the device time zone; for example, time 3600 shows as 08:00 on the epoch day.
		DateTime time = new DateTime(1970,1,1);
		time = time.AddSeconds (startTime);
		time=time.AddHours (7);
		mDateText.text = time.ToString("yyyy-MM-dd  HH:mm");
	}

	void OnDeInit()
	{
	}

	private void OnInit()
	{
	}

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	void OnDestroy()
	{		
		mDateText = null;
		mSelectImage = null;
	}

	public void OnDeSelect()
	{
		mSelectImage.gameObject.SetActive (false);
	}

	public void DeSelect()
	{
		mSelectImage.gameObject.SetActive (false);
	}
		

    private void ClearReferences()
    {
		mDateText = null;
		mSelectImage = null;
    }

	public void ShowHistoryDate(string j)
	{
		GameHistory h = JsonUtility.FromJson<GameHistory> (j);
		int startTime=h.time;


		DateTime time = new DateTime(1970,1,1);
		time = time.AddSeconds (startTime);
		time=time.AddHours (7);
		mDateText.text = time.ToString("yyyy-MM-dd  HH:mm");
	}

}
