/*
 * A numeric keypad panel that builds a positive whole number digit by digit and hands it to a
 * caller. Init must run before input works: it wires the digit buttons through
 * EventTriggerListener and the close, ok and delete buttons to their handlers, and OnDestroy
 * undoes that wiring. Digit presses append to mNowNum, delete drops its last digit, and each
 * change redraws the label through UpdateNumLabel. Ok hides the panel and passes the number to
 * onInputOk only when it is above zero; close hides the panel and reports 0 to onInputClose.
 */
namespace Game12
{
    using UnityEngine;
    using UnityEngine.UI;
    using UnityEngine.EventSystems;
    public class UIGame12TableInputChips : MonoBehaviour
    {
        public delegate void UIGame12TableInputChipsHandle(long num);

        public UIGame12TableInputChipsHandle onInputOk;
        public UIGame12TableInputChipsHandle onInputClose;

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

        /// <summary>
        /// The typed value itself; the label is only a formatted view of it and is rebuilt from it
        /// on every change.
        /// </summary>
        private long mNowNum;

        private void Start()
        {
            
        }

        private void OnClickNum(GameObject go, PointerEventData eventData)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetOGLOKSFX(SFXOGLOK.OGLOK_CLICK));
            // The cap is checked on the displayed text, not on mNowNum, so any characters
            // CoinFormat.Grouped adds count toward the 18.
            if (mNumText.text.Length < 18)
            {
                // The digit comes from the pressed button's GameObject name, so each number button
                // must be named with a single digit 0 to 9; a non-numeric name makes int.Parse
                // throw.
                int num = int.Parse(go.name);
                // Appends the digit on the right, e.g. 42 followed by a press of 7 gives 42 * 10 +
                // 7 = 427.
                mNowNum = mNowNum * 10 + num;

                UpdateNumLabel();
            }
        }


        private void OnDestroy()
        {
            mCloseBtn.onClick.RemoveAllListeners();
            mOkBtn.onClick.RemoveAllListeners();
            mDeleteBtn.onClick.RemoveAllListeners();
            for (int i = 0; i < mNumberButton.Length; ++i)
            {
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

        private void OnClickClose()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetOGLOKSFX(SFXOGLOK.OGLOK_CLICK));
            this.gameObject.SetActive(false);
            if (onInputClose != null)
            {
                // Close always reports 0, whatever number had been typed.
                onInputClose(0);
            }
        }

        public void Init()
        {
            for (int i = 0; i < mNumberButton.Length; ++i)
            {
                EventTriggerListener.GetOrCreate(mNumberButton[i].gameObject).onClick += OnClickNum;
            }

            mCloseBtn.onClick.AddListener(OnClickClose);
            mOkBtn.onClick.AddListener(OnClickOk);
            mDeleteBtn.onClick.AddListener(OnClickDelete);
            // Only the label is cleared here, not mNowNum; RemoveAllNum resets both.
            mNumText.text = string.Empty;
        }

        public void RemoveAllNum()
        {
            mNowNum = 0;
            UpdateNumLabel();
        }

        public UIGame12TableInputChips()
        { }

        private void OnClickOk()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetOGLOKSFX(SFXOGLOK.OGLOK_CLICK));
            // Zero, the value of an empty entry, is refused with a two-second prompt and the panel
            // stays open.
            if (mNowNum > 0)
            {
                this.gameObject.SetActive(false);
                if (onInputOk != null)
                {
                    onInputOk(mNowNum);
                }
            }
            else
            {
                UIGame12Root.GetInstance().ShowPromptDialog(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME12_PROMPT_INPUT_ERROR), 2.0f);
            }
        }

        void Update()
        {

        }

        private void OnClickDelete()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetOGLOKSFX(SFXOGLOK.OGLOK_CLICK));
            // Integer division drops the last digit, e.g. 427 becomes 42; from a single digit it
            // becomes 0 and the label goes blank.
            mNowNum = mNowNum / 10;

            UpdateNumLabel();
        }

        private void UpdateNumLabel()
        {
            // Zero is shown as an empty label rather than "0", matching the empty state Init sets.
            if (mNowNum == 0)
            {
                mNumText.text = string.Empty;
            }
            else
            {                
                mNumText.text = CoinFormat.Grouped(mNowNum);
            }
        }
    }
}
