/*
 * Every frame, sets x and y scale to screen height over 700; 1400 px gives 2.
 */
using UnityEngine;

public class Adapter : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		this.ScaleHeight();
	}

	private void ScaleHeight()
	{
		float scaleH = Screen.height / 700f;
		base.gameObject.transform.localScale = new Vector3(scaleH, scaleH, 1f);
	}
}
