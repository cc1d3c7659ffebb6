/*
 * A message box page. ShowMessage sets the title, content and callback, then shows a set of
 * buttons chosen by MessageBoxType. The OK and single-OK buttons report MessageBoxResult.OK
 * through mCallback, and the cancel button reports CANCEL. Every click first plays a sound. The
 * close button runs PageManager.bas with the result of PageManager.bau and never invokes the
 * callback. Button listeners are attached in OnEnable and removed in OnDisable, so clicks are
 * handled only while the page is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMessageBoxPage : MonoBehaviour
{
    [SerializeField]
    private Button mCloseButton;

    [SerializeField]
    private Button mOkButton;

    [SerializeField]
    public Button mSingleOkButton;

    [SerializeField]
    private Button mCancelButton;

    [SerializeField]
    private Text mTitleText;

    [SerializeField]
    private Text mContentText;

    /// <summary>
    /// Replaced on every ShowMessage call; a null callback makes OK and cancel clicks only play the
    /// sound.
    /// </summary>
    public OnSelected mCallback;

    /// <summary>
    /// Unlike the other handlers, closing does not report any result to mCallback.
    /// </summary>
    void OnCloseClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        PageManager.bas(PageManager.bau());
    }

    void OnOkClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        if (mCallback != null)
        {
            mCallback.Invoke(MessageBoxResult.OK);
        }
    }

    /// <summary>
    /// Reports the same result as OnOkClick, but it is wired to the separate single-OK button used
    /// by the one-button layouts.
    /// </summary>
    void OnSingleOkClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        if (mCallback != null)
        {
            mCallback.Invoke(MessageBoxResult.OK);
        }
    }

    void OnCancelClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        if (mCallback != null)
        {
            mCallback.Invoke(MessageBoxResult.CANCEL);
        }
    }
    public void ShowMessage(MessageBoxType _type, string _title, string _content, OnSelected _callback)
    {
        mCallback = _callback;
        mTitleText.text = _title;
        mContentText.text = _content;
        mCloseButton.gameObject.SetActive(true);
        // A type matching none of these branches keeps the OK, cancel and single-OK visibility
        // from the previous call.
        if (_type == MessageBoxType.enMessageBoxType_OK)
        {
            // The close button is shown by default above and hidden only in the OK_NO_CLOSE branch.
            mOkButton.gameObject.SetActive(false);
            mCancelButton.gameObject.SetActive(false);
            mSingleOkButton.gameObject.SetActive(true);
        }
        else if (_type == MessageBoxType.enMessageBoxType_OK_CACNEL)
        {
            mOkButton.gameObject.SetActive(true);
            // These components are turned back on here because the READ_CLOSE branch turns them
            // off and writes the labels directly.
            mOkButton.GetComponentInChildren<UGUILocText>().enabled = true;
            mCancelButton.gameObject.SetActive(true);
            mCancelButton.GetComponentInChildren<UGUILocText>().enabled = true;
            mSingleOkButton.gameObject.SetActive(false);
        }
        else if (_type == MessageBoxType.enMessageBoxType_OK_NO_CLOSE)
        {
            mOkButton.gameObject.SetActive(false);
            mCancelButton.gameObject.SetActive(false);
            mSingleOkButton.gameObject.SetActive(true);
            mCloseButton.gameObject.SetActive(false);
        }
        else if (_type == MessageBoxType.enMessageBoxType_READ_CLOSE)
        {
            mOkButton.gameObject.SetActive(true);
            // The components are turned off first, then the labels are set from LocManager; a
            // later OK_CANCEL call turns them back on.
            mOkButton.GetComponentInChildren<UGUILocText>().enabled = false;
            mOkButton.GetComponentInChildren<Text>().text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_UNREAD_MESSAGE_READ);
            mCancelButton.gameObject.SetActive(true);
            mCancelButton.GetComponentInChildren<UGUILocText>().enabled = false;
            mCancelButton.GetComponentInChildren<Text>().text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_UNREAD_MESSAGE_CLOSE);
            mSingleOkButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Lets callers choose how content taller than the text box is handled, for example wrapping or
    /// overflowing.
    /// </summary>
    public void SetContentOverflow(VerticalWrapMode mode)
    {
        mContentText.verticalOverflow = mode;
    }

    private void Start()
    {
    }

    private void OnEnable()
    {
        // Each add here is paired with a remove in OnDisable, so enabling the page again does not
        // register a handler twice.
        mCloseButton.onClick.AddListener(OnCloseClick);
        mOkButton.onClick.AddListener(OnOkClick);
        mSingleOkButton.onClick.AddListener(OnSingleOkClick);
        mCancelButton.onClick.AddListener(OnCancelClick);
    }

    private void OnDisable()
    {
        mCloseButton.onClick.RemoveListener(OnCloseClick);
        mOkButton.onClick.RemoveListener(OnOkClick);
        mSingleOkButton.onClick.RemoveListener(OnSingleOkClick);
        mCancelButton.onClick.RemoveListener(OnCancelClick);
    }

    private void OnDestroy()
    {
        // Drops the references once the object is destroyed; listeners were already removed in
        // OnDisable.
        mCloseButton = null;
        mOkButton = null;
        mSingleOkButton = null;
        mCancelButton = null;
        mTitleText = null;
        mContentText = null;
        mCallback = null;
    }
}
