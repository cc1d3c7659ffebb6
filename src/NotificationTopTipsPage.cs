using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Top tip that shows the body of a push notification and closes itself once mCloseCD seconds
/// have passed since it was filled.
/// </summary>
public class NotificationTopTipsPage : MonoBehaviour
{
	[SerializeField]
	private Text mContentText;

	private float mStartPlayTime;

	private float mCloseCD = 1f;

	private void Start()
	{
		this.mStartPlayTime = Time.time;
	}

	private void Update()
	{
		if (Time.time - this.mStartPlayTime > this.mCloseCD)
		{
			PageManager.bas(PageManager.sz);
		}
	}

	private void OnDestroy()
	{
		this.mContentText = null;
	}

	public void OnBack(string content)
	{
		this.mContentText.text = content;
		this.mStartPlayTime = Time.time;
	}
}
