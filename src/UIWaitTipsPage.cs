/*
 * Records Time.time in Start; after more than 8 seconds, Update calls PageManager.bas with
 * PageManager.sn.
 */
using System;
using UnityEngine;

public class UIWaitTipsPage : MonoBehaviour
{
	private float needCloseTime;

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	private void Start()
	{
		this.needCloseTime = Time.time;
	}

	private void Update()
	{
		if (Time.time - this.needCloseTime > 8f)
		{
			PageManager.bas(PageManager.sn);
		}
	}

	private void OnDestroy()
	{
	}

	public void SetDisplayContent()
	{
	}
}
