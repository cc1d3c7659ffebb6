/*
 * Shows a short tip and keeps it up for a set time. SetContent sets the text and the close delay,
 * which defaults to one second, and tweens the content image's Y scale to 1 over 0.25 seconds.
 * Once that delay has passed since Start, Update calls PageManager.bas with PageManager.zx().
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UITipsPage : MonoBehaviour
{
	[SerializeField]
	private Text mContentText;

	[SerializeField]
	private Image mContentImage;

	private float mStartPlayTime;

	private float mCloseCD = 1f;

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	private void Start()
	{
		this.mStartPlayTime = Time.time;
	}

	private void Update()
	{
		if (Time.time - this.mStartPlayTime > this.mCloseCD)
		{
			PageManager.bas(PageManager.zx());
		}
	}

	private void OnDestroy()
	{
		this.mContentText = null;
		this.mContentImage = null;
	}

	public void SetContent(string mContent, float closeCD = 1f)
	{
		this.mContentText.text = mContent;
		this.mCloseCD = closeCD;
		ShortcutExtensions.DOScaleY(this.mContentImage.rectTransform, 1f, 0.25f).SetEase(Ease.OutQuad).OnComplete(delegate
		{
		});
		UnityEngine.Debug.LogError("OpenTipsPage:" + mContent + closeCD);
	}
}
