/*
 * A reusable popup box with a title, a message and a set of buttons. ShowDialog or ShowBox
 * activates the box, writes both texts, removes old button listeners and then wires new ones for
 * the chosen Btn_Type. Every handler plays the click sound and deactivates the box. Only the OK
 * button or the single button calls the caller's callback. CloseBox and HideBox deactivate the box
 * and strip listeners from four of the buttons.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game12
{
    /// <summary>
    /// 弹匡
    /// </summary>
    class UIGame12Box : MonoBehaviour
    {
        /// <summary>
        /// Title and content labels come from the inspector; each show call overwrites both texts.
        /// </summary>
        [SerializeField]
        private Text mTitleText;

        [SerializeField]
        private Text mContenText;

        /// <summary>
        /// Shown only in the Button_Ok_Close layout, where it closes the box and then runs the
        /// callback.
        /// </summary>
        [SerializeField]
        private Button mButtonOk;

        /// <summary>
        /// Gets a dismiss handler in the Button_Ok_Close layout. This class never activates or
        /// hides its GameObject, so its visibility comes from the prefab.
        /// </summary>
        [SerializeField]
        private Button mBuutonCancle;

        /// <summary>
        /// Full-area background button: a click dismisses the box without running the callback, in
        /// both layouts.
        /// </summary>
        [SerializeField]
        private Button mBkgClick;

        [SerializeField]
        private Button mButtonClose;

        /// <summary>
        /// 单按钮的提示框
        /// </summary>
        [SerializeField]
        private Button m_ButtonSingle;

        private void Start()
        {

        }

        /// <summary>
        /// Reads activeSelf, not activeInHierarchy, so this returns true even while a parent object
        /// is inactive.
        /// </summary>
        public bool GetActive()
        {
            return this.gameObject.activeSelf;
        }

        /// <summary>
        /// 关闭弹框
        /// </summary>
        public void CloseBox()
        {
            // Deactivates first and then drops listeners from four buttons. m_ButtonSingle keeps
            // its handler until the next ShowDialog or ShowBox clears it.
            this.gameObject.SetActive(false);
            mButtonOk.onClick.RemoveAllListeners();
            mBuutonCancle.onClick.RemoveAllListeners();
            mBkgClick.onClick.RemoveAllListeners();
            mButtonClose.onClick.RemoveAllListeners();
        }

        /// <summary>
        /// 关闭弹框
        /// </summary>
        public void HideBox()
        {
            // Same steps as CloseBox.
            this.gameObject.SetActive(false);
            mButtonOk.onClick.RemoveAllListeners();
            mBuutonCancle.onClick.RemoveAllListeners();
            mBkgClick.onClick.RemoveAllListeners();
            mButtonClose.onClick.RemoveAllListeners();
        }

        /// <summary>
        /// Same check as GetActive.
        /// </summary>
        public bool GetShowStatus()
        {
            return this.gameObject.activeSelf;
        }

        /// <summary>
        /// 按钮回调
        /// </summary>
        public delegate void BoxCallback();

        /// <summary>
        /// 弹出 提示对话框
        /// </summary>
        public void ShowDialog(string title, string text, BoxCallback actionOk, Btn_Type type)
        {
            // The box is shown before the texts are set, so a box that was inactive becomes
            // visible on this call.
            this.gameObject.SetActive(true);
            mTitleText.text = title;
            mContenText.text = text;

            // All five buttons are cleared before new handlers are added. Without this, a second
            // show call would stack handlers, and one OK click would run both the old and the new
            // callbacks.
            mButtonOk.onClick.RemoveAllListeners();
            mBuutonCancle.onClick.RemoveAllListeners();
            mBkgClick.onClick.RemoveAllListeners();
            mButtonClose.onClick.RemoveAllListeners();
            m_ButtonSingle.onClick.RemoveAllListeners();

            // Background dismiss runs no callback.
            mBkgClick.onClick.AddListener(() =>
            {

                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetOGLOKSFX(SFXOGLOK.OGLOK_CLICK));
                this.gameObject.SetActive(false);
            });

            // 判断按钮状态
            switch (type)
            {
                // Two-button layout: the single button is hidden and OK plus close are shown.
                case Btn_Type.Button_Ok_Close:
                    m_ButtonSingle.gameObject.SetActive(false);
                    mButtonOk.gameObject.SetActive(true);
                    mButtonClose.gameObject.SetActive(true);
                    mButtonOk.onClick.AddListener(() =>
                    {
                        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetOGLOKSFX(SFXOGLOK.OGLOK_CLICK));
                        this.gameObject.SetActive(false);
                        // The callback runs after the box is deactivated. A callback that opens
                        // the box again therefore leaves it visible.
                        actionOk?.Invoke();
                    });
                    mBuutonCancle.onClick.AddListener(() =>
                    {
                        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetOGLOKSFX(SFXOGLOK.OGLOK_CLICK));
                        this.gameObject.SetActive(false);
                    });
                    mButtonClose.onClick.AddListener(() =>
                    {
                        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetOGLOKSFX(SFXOGLOK.OGLOK_CLICK));
                        this.gameObject.SetActive(false);

                    });
                    break;
                case Btn_Type.Button_Ok_Single:
                // Any other Btn_Type value, including a cast integer outside the enum, falls
                // through to the single-button layout.
                default:
                    m_ButtonSingle.gameObject.SetActive(true);
                    mButtonOk.gameObject.SetActive(false);
                    mButtonClose.gameObject.SetActive(false);
                    m_ButtonSingle.onClick.AddListener(() =>
                    {
                        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetOGLOKSFX(SFXOGLOK.OGLOK_CLICK));
                        this.gameObject.SetActive(false);
                        actionOk?.Invoke();
                    });
                    break;
            }
        }

        /// <summary>
        /// 弹匡类型
        /// </summary>
        public enum Btn_Type
        {
            /// <summary>
            /// Selects the layout in ShowDialog and ShowBox: OK with close and cancel, or one
            /// button only.
            /// </summary>
            Button_Ok_Close,
            Button_Ok_Single,
        }

        /// <summary>
        /// 弹出 提示对话框
        /// </summary>
        public void ShowBox(string title, string text, BoxCallback actionOk, Btn_Type type)
        {
            // Works the same as ShowDialog. The only difference is that the callback is
            // null-checked with an if instead of ?.Invoke.
            this.gameObject.SetActive(true);
            mTitleText.text = title;
            mContenText.text = text;

            mButtonOk.onClick.RemoveAllListeners();
            mBuutonCancle.onClick.RemoveAllListeners();
            mBkgClick.onClick.RemoveAllListeners();
            mButtonClose.onClick.RemoveAllListeners();
            m_ButtonSingle.onClick.RemoveAllListeners();

            mBkgClick.onClick.AddListener(() =>
            {
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetOGLOKSFX(SFXOGLOK.OGLOK_CLICK));
                this.gameObject.SetActive(false);
            });

            // 判断按钮状态
            switch (type)
            {
                case Btn_Type.Button_Ok_Close:
                    m_ButtonSingle.gameObject.SetActive(false);
                    mButtonOk.gameObject.SetActive(true);
                    mButtonClose.gameObject.SetActive(true);
                    mButtonOk.onClick.AddListener(() =>
                    {
                        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetOGLOKSFX(SFXOGLOK.OGLOK_CLICK));
                        this.gameObject.SetActive(false);
                        if (actionOk != null)
                        {
                            actionOk();
                        }
                    });
                    mBuutonCancle.onClick.AddListener(() =>
                    {
                        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetOGLOKSFX(SFXOGLOK.OGLOK_CLICK));
                        this.gameObject.SetActive(false);
                    });
                    mButtonClose.onClick.AddListener(() =>
                    {
                        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetOGLOKSFX(SFXOGLOK.OGLOK_CLICK));
                        this.gameObject.SetActive(false);
                    });
                    break;
                case Btn_Type.Button_Ok_Single:
                default:
                    m_ButtonSingle.gameObject.SetActive(true);
                    mButtonOk.gameObject.SetActive(false);
                    mButtonClose.gameObject.SetActive(false);
                    m_ButtonSingle.onClick.AddListener(() =>
                    {
                        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetOGLOKSFX(SFXOGLOK.OGLOK_CLICK));
                        this.gameObject.SetActive(false);
                        if (actionOk != null)
                        {
                            actionOk();
                        }
                    });
                    break;
            }
        }

        /// <summary>
        /// Releases the serialized references when the component is destroyed. m_ButtonSingle is
        /// not among them.
        /// </summary>
        private void OnDestroy()
        {
            mTitleText = null;
            mContenText = null;
            mButtonOk = null;
            mBuutonCancle = null;
            mBkgClick = null;
            mButtonClose = null;
        }
    }
}
