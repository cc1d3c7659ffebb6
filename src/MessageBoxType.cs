/// <summary>
/// Which buttons UIMessageBoxPage.ShowMessage shows.
/// </summary>
public enum MessageBoxType
{
    enMessageBoxType_OK,
    enMessageBoxType_OK_CACNEL,
    enMessageBoxType_OK_NO_CLOSE,
    enMessageBoxType_READ_CLOSE,
}

/// <summary>
/// The button the player chose in UIMessageBoxPage.
/// </summary>
public enum MessageBoxResult
{
    OK,
    CANCEL,
}

public delegate void OnSelected(MessageBoxResult result);
