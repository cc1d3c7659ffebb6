/*
 * Fills the Text on the same GameObject with a localized string, refreshing on Start, on each
 * enable, and whenever SetText is called.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class UGUIGame11LocText : MonoBehaviour
{
	public int locID;

	public LocKey locType;

	public void SetText(int id)
	{
		this.locID = id;
		this.RefreshUI();
	}

	private void Start()
	{
		this.RefreshUI();
	}

	private void OnEnable()
	{
		this.RefreshUI();
	}

	public void SetText(LocKey id)
	{
		this.locID = (int)id;
		this.RefreshUI();
	}

	public void RefreshUI()
	{
		string text = string.Empty;
		// A locID above zero takes priority; zero or a negative value falls back to locType.
		if (this.locID > 0)
		{
			text = LocManager.GetInstance().GetText((LocKey)this.locID);
		}
		else
		{
			text = LocManager.GetInstance().GetText(this.locType);
		}
		if (text != null && text.Length > 0)
		{
			// "<br>" becomes a newline, and a null or empty lookup clears the label.
			base.GetComponent<Text>().text = text.Replace("<br>", "\n");
		}
		else
		{
			base.GetComponent<Text>().text = string.Empty;
		}
	}
}
