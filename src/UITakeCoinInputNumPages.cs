/*
 * Keypad page for typing a whole number. Digit buttons append to a long, delete drops the last
 * digit, and the display shows the value in CoinFormat.Grouped form. OK hides the page and passes
 * the number to onInputOk. Init or SetupButtons must run first to wire the buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITakeCoinInputNumPages : UnityEngine.MonoBehaviour
{
    public void Init()
    {
        // Does the same wiring as SetupButtons, and each call adds the handlers again.
        for (int i = 0; i < this.mNumberButton.Length; i++)
        {
            EventTriggerListener.GetOrCreate(this.mNumberButton[i].gameObject).onClick += this.OnNumberClick;
        }

        mCloseBtn.onClick.AddListener(this.OnCloseClick);
        mOkBtn.onClick.AddListener(this.OnOkClick);
        mDeleteBtn.onClick.AddListener(this.OnDeleteClick);
        mNumText.text = string.Empty;
    }

    public UITakeCoinInputNumPages()
    {
    }


    public delegate void InputOkHandler(long number);
    
    [SerializeField]
    private Button mCloseBtn;
    
    [SerializeField]
    private Button mOkBtn;
    
    [SerializeField]
    private Button mDeleteBtn;
    
    [SerializeField]
    private Button[] mNumberButton;
    
    [SerializeField]
    private Text mNumText;

    public InputOkHandler onInputOk;
    
    private long mNowNum;
    
    private void OnDeleteClick()
    {
        Singleton<SoundManager>.GetInstance()
            .playSoundBasedOnVolume(mt.xs);
        // Integer division drops the last digit, so 1234 becomes 123; at 0 the value stays 0 and
        // the display clears.
        mNowNum /= 10;
        RefreshNumText();
    }

    /// <summary>
    /// Does the same as ResetNumber.
    /// </summary>
    public void ClearNumber()
    {
        mNowNum = 0;
        RefreshNumText();
    }

    private void Update()
    {
    }

    private void OnNumberClick(GameObject button, UnityEngine.EventSystems.PointerEventData eventData)
    {
        Singleton<SoundManager>.GetInstance()
            .playSoundBasedOnVolume(mt.xs);
        // The cap checks the formatted text, not mNowNum, so any characters Grouped adds count toward
        // the 18.
        if (mNumText.text.Length < 18)
        {
            // The digit is read from the button GameObject's name, so each name must parse as an
            // int or int.Parse throws. Example: with the value 12 and a button named "7", the
            // value becomes 12*10+7 = 127.
            int digit = int.Parse(button.name);
            mNowNum = mNowNum * 10 + digit;
            RefreshNumText();
        }
    }

    private void OnCloseClick()
    {
        Singleton<SoundManager>.GetInstance()
            .playSoundBasedOnVolume(mt.xu);
        gameObject.SetActive(false);
    }

    private void RefreshNumText()
    {
        // Zero shows as empty rather than "0", so pressing 0 on an empty field changes nothing
        // that can be seen.
        if (mNowNum == 0)
        {
            mNumText.text = string.Empty;
            return;
        }

        mNumText.text = CoinFormat.Grouped(mNowNum);
    }

    public void SetupButtons()
    {
        for (int i = 0; i < mNumberButton.Length; i++)
        {
            EventTriggerListener.GetOrCreate(mNumberButton[i].gameObject).onClick += this.OnNumberClick;
        }

        mCloseBtn.onClick.AddListener(this.OnCloseClick);
        mOkBtn.onClick.AddListener(this.OnOkClick);
        mDeleteBtn.onClick.AddListener(this.OnDeleteClick);
        mNumText.text = string.Empty;
    }

    public void ResetNumber()
    {
        mNowNum = 0;
        RefreshNumText();
    }

    private void OnOkClick()
    {
        Singleton<SoundManager>.GetInstance()
            .playSoundBasedOnVolume(mt.xs);
        // mNowNum is not reset here, so the value is kept for the next use unless ClearNumber or
        // ResetNumber is called.
        gameObject.SetActive(false);
        if (onInputOk != null)
        {
            onInputOk(mNowNum);
        }
    }

    private void Start()
    {
    }
}
