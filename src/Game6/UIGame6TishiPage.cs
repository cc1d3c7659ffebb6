/*
 * Runs a message box with a title, body text and a button layout chosen per call, and reports OK
 * or cancel to a callback the caller supplies. ShowMessageBox and OpenMessageBox store the
 * callback and texts, then toggle buttons by MessageBoxType. OnEnable attaches the four button
 * handlers and OnDisable detaches them. Each handler first passes mt.xu to the sound manager. OK,
 * single OK and cancel then invoke the callback if one is set, while close hands the page to
 * PageManager without invoking it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game6
{
    public class UIGame6TishiPage : UIGame6DialogBase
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
        /// This is set by ShowMessageBox or OpenMessageBox and stays null if neither is called, in
        /// which case OK and cancel only play the sound.
        /// </summary>
        public OnSelected mCallback;
        /// <summary>
        /// Neither this handler nor HandleOkEvent closes the dialog; both only report OK, so the
        /// two buttons give the caller the same result.
        /// </summary>
        private void HandleSingleOkEvent()
        {
        	Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xu);
        	if (mCallback != null)
        	{
        		mCallback.Invoke(MessageBoxResult.OK);
        	}
        }
        private void OnDestroy()
        {
        	base.OnDestroy();
        	mCloseButton = null;
        	mOkButton = null;
        	mSingleOkButton = null;
        	mCancelButton = null;
        	mTitleText = null;
        	mContentText = null;
        	mCallback = null;
        }
        private void HandleOkEvent()
        {
        	Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xu);
        	if (mCallback != null)
        	{
        		mCallback.Invoke(MessageBoxResult.OK);
        	}
        }
        private void OnDisable()
        {
        	mCloseButton.onClick.RemoveListener(HandleCloseEvent);
        	mOkButton.onClick.RemoveListener(HandleOkEvent);
        	mSingleOkButton.onClick.RemoveListener(HandleSingleOkEvent);
        	mCancelButton.onClick.RemoveListener(HandleCancelEvent);
        }
        /// <summary>
        /// Listeners are added on each enable and removed on each disable, so toggling the dialog
        /// does not stack duplicate handlers.
        /// </summary>
        private void OnEnable()
        {
        	mCloseButton.onClick.AddListener(HandleCloseEvent);
        	mOkButton.onClick.AddListener(HandleOkEvent);
        	mSingleOkButton.onClick.AddListener(HandleSingleOkEvent);
        	mCancelButton.onClick.AddListener(HandleCancelEvent);
        }
        public void ShowMessageBox(MessageBoxType type, string title, string content, OnSelected callback)
        {
            mCallback = callback;
            mTitleText.text = title;
            mContentText.text = content;
            // OK shows only the single OK button, OK_CACNEL shows the OK and cancel pair, and
            // OK_NO_CLOSE does what OK does and also hides the close button. Only that last branch
            // touches the close button, and any other type leaves all buttons as they were.
            if (type == MessageBoxType.enMessageBoxType_OK)
            {
                mOkButton.gameObject.SetActive(false);
                mCancelButton.gameObject.SetActive(false);
                mSingleOkButton.gameObject.SetActive(true);
            }
            else if (type == MessageBoxType.enMessageBoxType_OK_CACNEL)
            {
                mOkButton.gameObject.SetActive(true);
                mCancelButton.gameObject.SetActive(true);
                mSingleOkButton.gameObject.SetActive(false);
            }
            else if (type == MessageBoxType.enMessageBoxType_OK_NO_CLOSE)
            {
                mOkButton.gameObject.SetActive(false);
                mCancelButton.gameObject.SetActive(false);
                mSingleOkButton.gameObject.SetActive(true);
                mCloseButton.gameObject.SetActive(false);
            }
        }
        private void Start()
        {
        	base.Start();
        }
        private void HandleCloseEvent()
        {
        	Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xu);
        	// Close does not invoke mCallback, so a caller waiting on a result gets none from this
        	// button.
        	PageManager.bas(UIGame6Config.S_GAME6_TISHIPAGE);
        }
        public void OpenMessageBox(MessageBoxType type, string title, string content, OnSelected callback)
        {
			mCallback = callback;
        	mTitleText.text = title;
        	mContentText.text = content;
        	if (type == MessageBoxType.enMessageBoxType_OK)
        	{
        		mOkButton.gameObject.SetActive(false);
        		mCancelButton.gameObject.SetActive(false);
        		mSingleOkButton.gameObject.SetActive(true);
        	}
        	else if (type == MessageBoxType.enMessageBoxType_OK_CACNEL)
        	{
        		mOkButton.gameObject.SetActive(true);
        		mCancelButton.gameObject.SetActive(true);
        		mSingleOkButton.gameObject.SetActive(false);
        	}
        	else if (type == MessageBoxType.enMessageBoxType_OK_NO_CLOSE)
        	{
        		mOkButton.gameObject.SetActive(false);
        		mCancelButton.gameObject.SetActive(false);
        		mSingleOkButton.gameObject.SetActive(true);
        		mCloseButton.gameObject.SetActive(false);
        	}
        }
        private void HandleCancelEvent()
        {
        	Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xu);
        	if (mCallback != null)
        	{
        		mCallback.Invoke(MessageBoxResult.CANCEL);
        	}
        }
	}
}
