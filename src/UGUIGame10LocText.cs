/*
 * Fills the Text component on the same GameObject with a localized string from the LocManager
 * singleton. It refreshes on Start, on OnEnable and from the Localize and OnLanguageChanged
 * callbacks. A positive locID overrides the serialized locType key, and each setter stores into
 * locID and refreshes at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class UGUIGame10LocText : MonoBehaviour
{
	public int locID;

	public LocKey locType;

	public void RefreshText()
	{
		string text = string.Empty;
		// A positive locID is cast to LocKey and wins; zero or negative falls back to locType.
		if (this.locID > 0)
		{
			text = Singleton<LocManager>.GetInstance().GetText((LocKey)this.locID);
		}
		else
		{
			text = Singleton<LocManager>.GetInstance().GetText(this.locType);
		}
		if (text != null && text.Length > 0)
		{
			// Each "<br>" marker becomes a newline.
			base.GetComponent<Text>().text = text.Replace("<br>", "\n");
		}
		else
		{
			// A null or empty lookup clears the label.
			base.GetComponent<Text>().text = string.Empty;
		}
	}

	public void SetID(int id)
	{
		this.locID = id;
		this.Refresh();
	}

	private void Start()
	{
		this.Refresh();
	}

	private void Localize()
	{
		this.Refresh();
	}

	private void OnEnable()
	{
		this.Refresh();
	}

	public void SetLocID(int id)
	{
		this.locID = id;
		this.Refresh();
	}

	public void SetLocTypeID(LocKey id)
	{
		// Stores the key's numeric value in locID, so it is only used when that value is positive.
		this.locID = (int)id;
		this.Refresh();
	}

	public void SetLocType(LocKey id)
	{
		this.locID = (int)id;
		this.Refresh();
	}

	private void OnLanguageChanged()
	{
		this.Refresh();
	}

	public void Refresh()
	{
		string text = string.Empty;
		if (this.locID > 0)
		{
			text = Singleton<LocManager>.GetInstance().GetText((LocKey)this.locID);
		}
		else
		{
			text = Singleton<LocManager>.GetInstance().GetText(this.locType);
		}
		if (text != null && text.Length > 0)
		{
			base.GetComponent<Text>().text = text.Replace("<br>", "\n");
		}
		else
		{
			base.GetComponent<Text>().text = string.Empty;
		}
	}
}
