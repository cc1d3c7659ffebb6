/*
 * Keypad panel that builds a positive coin amount digit by digit and reports it to listeners. Init
 * wires the digit, delete, OK and close buttons. Digit presses append to mNowNum, delete drops its
 * last digit, and both refresh the grouped text. OK hands the amount to onInputOk and hides the
 * panel, while close hides it and reports 0 through onInputClose.
 */
using UnityEngine;
using Game13;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Game13
{
public class UIGame13TableInputChips : MonoBehaviour
{
    /// <summary>
    /// Both callbacks share this signature; the close handler passes 0 and the OK handler passes
    /// the entered amount.
    /// </summary>
    public delegate void InputValueEvent(long NowNum);
    public InputValueEvent onInputOk;
    public InputValueEvent onInputClose;
    [SerializeField]
    private Button mCloseBtn;        //退出
    [SerializeField]
    private Button mOkBtn;        //確定
    [SerializeField]
    private Button mDeleteBtn;  //刪除
    [SerializeField]
    private Button[] mNumberButton;    //按鈕0~9
    [SerializeField]
    private Text mNumText;        //顯示玩家輸入

    /// <summary>
    /// The amount is kept as a number; updateText derives the display from it rather than reading
    /// the text back.
    /// </summary>
    long mNowNum = 0;  //玩家輸入遊戲幣數值

    private void OnDestroy()
    {
        mCloseBtn.onClick.RemoveAllListeners();
        mOkBtn.onClick.RemoveAllListeners();
        mDeleteBtn.onClick.RemoveAllListeners();
        for (int i = 0; i < mNumberButton.Length; ++i)
        {
            // Clears the handler that Init added with +=, so the digit buttons stop calling into
            // this destroyed component.
            EventTriggerListener.GetOrCreate(mNumberButton[i].gameObject).onClick = null;
        }
        onInputOk = null;
        onInputClose = null;
        mCloseBtn = null;
        mOkBtn = null;
        mDeleteBtn = null;
        mNumberButton = null;
        mNumText = null;

    }

    void updateText()
    {
        // Zero shows as an empty field rather than "0", so after a reset or deleting the last
        // digit the box looks blank.
        if (0 == mNowNum)
            mNumText.text = string.Empty;
        else
            mNumText.text = CoinFormat.Grouped(mNowNum);
    }

    //### 輸入數字按鈕點下時運行 ###
    private void OnButtonNumberClick(GameObject aObj, PointerEventData aData)
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume((Singleton<LocManager>.GetInstance().GetSicboSFX(SFXSicbo.SICBO_CLICK)));
        // The cap is on the displayed text length, which is the grouped string, not only the digit
        // count.
        if (mNumText.text.Length < 18)  //遊戲幣限制10^18
        {
            // Each digit button's GameObject name must be its digit, since int.Parse throws on any
            // other name.
            int insertNum = int.Parse(aObj.name);           //取得按的按鈕數字
            // Shifts the existing digits left, so 12 followed by 5 becomes 125.
            mNowNum = mNowNum * 10 + insertNum;
            updateText();                                   //更新字顯示
        }
    }

    public void ResetInput()
    {
        mNowNum = 0;
        updateText();
    }
    #region ========== Private Methods ==========

    private void OnCloseBtnClicked()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume((Singleton<LocManager>.GetInstance().GetSicboSFX(SFXSicbo.SICBO_CLICK)));
        this.gameObject.SetActive(false);
        if (onInputClose != null)
            onInputClose(0);
    }

    private void OnOKBtnClicked()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume((Singleton<LocManager>.GetInstance().GetSicboSFX(SFXSicbo.SICBO_CLICK)));
        // Zero is rejected with a prompt and the panel stays open.
        if (mNowNum > 0)
        {
            this.gameObject.SetActive(false);
            if (onInputOk != null)
                onInputOk(mNowNum);

        }
        else
        {
            UIGame13Root.GetInstance().PromptMgr(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME13_PROMPT_INPUT_ERROR), 2);
        }
    }

    private void OnDeleteButtonClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume((Singleton<LocManager>.GetInstance().GetSicboSFX(SFXSicbo.SICBO_CLICK)));
        // Integer division drops the last digit: 125 becomes 12, and 7 becomes 0, which shows as
        // blank.
        mNowNum = mNowNum / 10;
        updateText();
    }

    #endregion

    #region ========== Public Methods ==========
    /// <summary>
    /// Must run before the panel is used; it subscribes the handlers that OnDestroy removes, and it
    /// blanks the text without resetting mNowNum.
    /// </summary>
    public void Init()
    {
        for (int i = 0; i < mNumberButton.Length; ++i)
        {
            EventTriggerListener.GetOrCreate(mNumberButton[i].gameObject).onClick += OnButtonNumberClick;
        }

        mCloseBtn.onClick.AddListener(this.OnCloseBtnClicked);
        mOkBtn.onClick.AddListener(this.OnOKBtnClicked);
        mDeleteBtn.onClick.AddListener(this.OnDeleteButtonClick);

        mNumText.text = string.Empty;
    }
    #endregion
}
}
