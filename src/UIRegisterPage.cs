/*
 * Drives a registration form that checks six input fields in a fixed order and compares the
 * retyped code with a random four-digit code shown on screen. Only when every check passes does it
 * send the username, password, email and phone to LoginManager.ReqRegister. A failed check opens a
 * message box page with the first matching localized tip. The username is forced to lowercase
 * while typing (Input_OnValueChanged) and on every frame the field is unfocused (Update), with a
 * frame-count guard against the change event its own edit raises. Button listeners are added in
 * OnEnable and removed in OnDisable; Init or RegInit sets the code and the close callback.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIRegisterPage : MonoBehaviour
{
    [SerializeField]private Button mCreateButton;

    [SerializeField]private Button mCancelButton;

    [SerializeField]private Button mCloseButton;

    [SerializeField]private InputField mUserNameInputField;

    [SerializeField]private InputField mEmailInputField;

    [SerializeField]private InputField mPasswordInputField;

    [SerializeField]private InputField mPhoneInputField;

    [SerializeField]private InputField mConfirmPasswordInputField;

    [SerializeField]private InputField mEnterTheCodeShowInputField;

    [SerializeField]private Text mCodeText;

    /// <summary>
    /// Called only by the close button, after the form is cleared; the cancel button does not call
    /// it.
    /// </summary>
    private System.Action eventClose;

    /// <summary>
    /// 最后一帧值发生改变的帧数。
    /// </summary>
    private int mValueChangeFrameCount = -1;

    /// <summary>
    /// Random.Range with int bounds excludes the upper bound, so the code is 1000 to 9998. The
    /// value lives only in mCodeText, which is what the create check compares against.
    /// </summary>
    public void Init(System.Action a)
    {
        this.eventClose = a;
        int num = UnityEngine.Random.Range(1000, 9999);
        this.mCodeText.text = num.ToString();
    }

    /// <summary>
    /// Empties every field, hides the form and then calls PageManager.bas; the shown code is left
    /// as it is until the next Init draws a new one.
    /// </summary>
    public void ClearData()
    {
        this.mUserNameInputField.text = string.Empty;
        this.mEmailInputField.text = string.Empty;
        this.mPasswordInputField.text = string.Empty;
        this.mPhoneInputField.text = string.Empty;
        this.mConfirmPasswordInputField.text = string.Empty;
        this.mEnterTheCodeShowInputField.text = string.Empty;
        this.gameObject.SetActive(false);
        PageManager.bas(PageManager.si);
    }

    private void Start()
    {
        // Added once in Start rather than in OnEnable, so it stays registered while the form is
        // hidden and shown again.
        this.mUserNameInputField.onValueChanged.AddListener(this.Input_OnValueChanged);
    }

    private void CreateButton_ClickHandler()
    {
        // Lowercases the username first so the length check and the request both use the
        // lowercased text.
        this.Input_OnEndEdit();
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        string title = LocManager.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE);
        string text = string.Empty;
        if (this.mUserNameInputField == null || this.mPasswordInputField == null || this.mEmailInputField == null || this.mPhoneInputField == null || this.mConfirmPasswordInputField == null || this.mEnterTheCodeShowInputField == null)
        {
            text = LocManager.GetInstance().GetText(LocKey.KEY_REGISTER_LOCAL_TIPS_0);
        }
        // The checks form one chain, so only the first failure is reported. Empty fields come
        // first, in the order username, password, email, phone, confirm, code; then a password
        // mismatch, a wrong code and a username under 5 characters. Example: username "abc" with
        // every other field filled and matching gives TIPS_11.
        if (this.mUserNameInputField.text.Length <= 0)
        {
            text = LocManager.GetInstance().GetText(LocKey.KEY_REGISTER_LOCAL_TIPS_1);
        }
        else if (this.mPasswordInputField.text.Length <= 0)
        {
            text = LocManager.GetInstance().GetText(LocKey.KEY_REGISTER_LOCAL_TIPS_2);
        }
        else if (this.mEmailInputField.text.Length <= 0)
        {
            text = LocManager.GetInstance().GetText(LocKey.KEY_REGISTER_LOCAL_TIPS_3);
        }
        else if (this.mPhoneInputField.text.Length <= 0)
        {
            text = LocManager.GetInstance().GetText(LocKey.KEY_REGISTER_LOCAL_TIPS_4);
        }
        else if (this.mConfirmPasswordInputField.text.Length <= 0)
        {
            text = LocManager.GetInstance().GetText(LocKey.KEY_REGISTER_LOCAL_TIPS_5);
        }
        else if (this.mEnterTheCodeShowInputField.text.Length <= 0)
        {
            text = LocManager.GetInstance().GetText(LocKey.KEY_REGISTER_LOCAL_TIPS_6);
        }
        else if (this.mConfirmPasswordInputField.text != this.mPasswordInputField.text)
        {
            text = LocManager.GetInstance().GetText(LocKey.KEY_REGISTER_LOCAL_TIPS_10);
        }
        else if (this.mEnterTheCodeShowInputField.text.Length > 0 && !this.mEnterTheCodeShowInputField.text.Equals(this.mCodeText.text))
        {
            text = LocManager.GetInstance().GetText(LocKey.KEY_REGISTER_LOCAL_TIPS_8);
        }
        else if (this.mUserNameInputField.text.Length < 5)
        {
            text = LocManager.GetInstance().GetText(LocKey.KEY_REGISTER_LOCAL_TIPS_11);
        }
        // Any tip text longer than one character stops here, and the request is not sent.
        if (text != null && text.Length > 1)
        {
            this.ShowMessageBox(MessageBoxType.enMessageBoxType_OK, title, text, new OnSelected(this.MessageBoxOkBtn));
            return;
        }
        LoginManager.GetInstance().ReqRegister(this.mUserNameInputField.text, this.mPasswordInputField.text, this.mEmailInputField.text, this.mPhoneInputField.text);
    }

    private void CancelButton_ClickHandler()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xu);
        this.ClearData();
    }

    private void CloseButton_ClickHandler()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xu);
        this.ClearData();
        if (this.eventClose != null)
        {
            this.eventClose();
        }
    }

    /// <summary>
    /// Does the same as Init: stores the close callback and draws a new code.
    /// </summary>
    public void RegInit(System.Action a)
    {
        this.eventClose = a;
        int num = UnityEngine.Random.Range(1000, 9999);
        this.mCodeText.text = num.ToString();
    }

    public void RegClearData()
    {
        this.mUserNameInputField.text = string.Empty;
        this.mEmailInputField.text = string.Empty;
        this.mPasswordInputField.text = string.Empty;
        this.mPhoneInputField.text = string.Empty;
        this.mConfirmPasswordInputField.text = string.Empty;
        this.mEnterTheCodeShowInputField.text = string.Empty;
        this.gameObject.SetActive(false);
        PageManager.bas(PageManager.si);
    }

    private void MessageBoxOkBtn(MessageBoxResult result)
    {
        PageManager.bas(PageManager.bau());
    }

    /// <summary>
    /// Rewrites the text only when ToLower changes it, and records the frame first so the change
    /// event raised by the assignment is ignored.
    /// </summary>
    private void Input_OnEndEdit()
    {
        string text = this.mUserNameInputField.text;
        if (text.ToLower() != text)
        {
            this.mValueChangeFrameCount = Time.frameCount;
            this.mUserNameInputField.text = text.ToLower();
        }
    }

    private void Update()
    {
        // Runs on every frame while the field is unfocused, so any uppercase left in the field is
        // lowered once focus leaves it.
        if (!this.mUserNameInputField.isFocused)
        {
            this.Input_OnEndEdit();
        }
    }

    private void Input_OnValueChanged(string value)
    {
        // Skips the event raised by Input_OnEndEdit's own assignment in the same frame, which
        // would otherwise call it again.
        if (Time.frameCount == this.mValueChangeFrameCount)
        {
            return;
        }
        this.Input_OnEndEdit();
    }

    private void ShowMessageBox(MessageBoxType type, string title, string strText, OnSelected cb)
    {
        // The message box page is opened over the form; without a UIMessageBoxPage on it nothing is
        // shown.
        GameObject uIObject = PageManager.bax(PageManager.zt(), false);
        if (uIObject != null)
        {
            UIMessageBoxPage component = uIObject.GetComponent<UIMessageBoxPage>();
            if (component != null)
            {
                component.ShowMessage(type, title, strText, cb);
            }
        }
    }

    private void OnDestroy()
    {
        this.mCreateButton = null;
        this.mCancelButton = null;
        this.mCloseButton = null;
        this.mUserNameInputField = null;
        this.mEmailInputField = null;
        this.mPasswordInputField = null;
        this.mPhoneInputField = null;
        this.mConfirmPasswordInputField = null;
        this.mEnterTheCodeShowInputField = null;
        this.mCodeText = null;
    }

    private void OnEnable()
    {
        // Paired with OnDisable so that enabling the form again does not add second handlers.
        this.mCreateButton.onClick.AddListener(new UnityAction(CreateButton_ClickHandler));
        this.mCancelButton.onClick.AddListener(new UnityAction(CancelButton_ClickHandler));
        this.mCloseButton.onClick.AddListener(new UnityAction(CloseButton_ClickHandler));
    }

    private void OnDisable()
    {
        // A new delegate for the same method on this instance compares equal, so this removes the
        // one added in OnEnable.
        this.mCreateButton.onClick.RemoveListener(new UnityAction(CreateButton_ClickHandler));
        this.mCancelButton.onClick.RemoveListener(new UnityAction(CancelButton_ClickHandler));
        this.mCloseButton.onClick.RemoveListener(new UnityAction(CloseButton_ClickHandler));
    }

}
