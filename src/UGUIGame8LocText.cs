/// <summary>
/// Fills the UI Text on the same GameObject with a string from LocManager, looking it up by the
/// numeric locID when that is positive and by the serialized locType key otherwise, and turning
/// each "&lt;br&gt;" into a line break. The text is refreshed on enable, on start and whenever an
/// id or key is set.
/// </summary>
public class UGUIGame8LocText : UnityEngine.MonoBehaviour
{
    public int locID;

    public LocKey locType;

    public void RefreshText()
    {
        string localizedText = string.Empty;
        // Any locID of 0 or below falls back to locType; for example, locID 0 looks up locType,
        // while locID 5 looks up (LocKey)5.
        localizedText = this.locID <= 0
            ? Singleton<LocManager>.GetInstance().GetText(this.locType)
            : Singleton<LocManager>.GetInstance().GetText((LocKey)this.locID);
        // A null or empty lookup clears the text instead of leaving the previous string in place.
        if (localizedText == null || localizedText.Length <= 0)
        {
            this.GetComponent<UnityEngine.UI.Text>().text = string.Empty;
        }
        else
        {
            this.GetComponent<UnityEngine.UI.Text>().text = localizedText.Replace("<br>", "\n");
        }
    }

    public void ApplyLocID(int id)
    {
        this.locID = id;
        this.UpdateText();
    }

    private void OnEnable()
    {
        this.UpdateText();
    }

    private void Start()
    {
        this.UpdateText();
    }

    public void SetLocID(int id)
    {
        this.locID = id;
        this.UpdateText();
    }

    public void SetLocKey(LocKey key)
    {
        // The key is stored in locID, so it takes precedence over locType only if its integer
        // value is above 0.
        this.locID = (int)key;
        this.UpdateText();
    }

    public void UpdateText()
    {
        string localizedText = string.Empty;
        localizedText = this.locID <= 0
            ? Singleton<LocManager>.GetInstance().GetText(this.locType)
            : Singleton<LocManager>.GetInstance().GetText((LocKey)this.locID);
        if (localizedText == null || localizedText.Length <= 0)
        {
            this.GetComponent<UnityEngine.UI.Text>().text = string.Empty;
        }
        else
        {
            this.GetComponent<UnityEngine.UI.Text>().text = localizedText.Replace("<br>", "\n");
        }
    }

    public void ApplyLocKey(LocKey key)
    {
        this.locID = (int)key;
        this.UpdateText();
    }
}
