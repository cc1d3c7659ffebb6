/*
 * Fills the sibling Text with a localized string on start, on enable and whenever an id is set,
 * turning each <br> into a line break.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UGUIGame6LocText : MonoBehaviour
{
	private void Start()
	{
		this.SetText();
	}

	private void OnEnable()
	{
		this.SetText();
	}

	public void SetText()
	{
		string text = string.Empty;
		// A positive locID wins; zero or negative falls back to the locType key.
		if (this.locID > 0)
		{
			text = Singleton<LocManager>.GetInstance().GetText((LocKey)this.locID);
		}
		else
		{
			text = Singleton<LocManager>.GetInstance().GetText(this.locType);
		}
		// A null or empty lookup clears the text.
		if (text != null && text.Length > 0)
		{
			base.GetComponent<Text>().text = text.Replace("<br>", "\n");
		}
		else
		{
			base.GetComponent<Text>().text = string.Empty;
		}
	}

	public void SetId(int id)
	{
		this.locID = id;
		this.SetText();
	}

	public void SetId(LocKey id)
	{
		this.locID = (int)id;
		this.SetText();
	}

	public int locID;

	public LocKey locType;
}
