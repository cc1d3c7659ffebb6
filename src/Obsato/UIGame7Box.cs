/*
 * Drives a dialog with a title, a body text and four buttons: OK, cancel, a background click area
 * and close. OpenBox and OpenBoxWithModal activate the object, write the texts and replace every
 * button's runtime listeners. Each button then plays the same click sound and hides the dialog,
 * and only OK goes on to call the caller's callback. CloseBox and HideBox hide the dialog and
 * strip those listeners. Whether the dialog is open is read from the GameObject's own active flag.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 这个类是大普通对话框
/// </summary>
namespace Obsato
{
    /// <summary>
    /// 描述大普通对话框类
    /// </summary>
    public class UIGame7Box : MonoBehaviour
    {

        /// <summary>
        /// 标题文字
        /// </summary>
        [SerializeField]
        private Text mTitleText;

        /// <summary>
        /// 内容文字
        /// </summary>
        [SerializeField]
        private Text mContenText;

        /// <summary>
        /// 按钮
        /// </summary>
        [SerializeField]
        private Button mButtonOk;

        /// <summary>
        /// 取消按钮
        /// </summary>
        [SerializeField]
        private Button mBuutonCancle;

        /// <summary>
        /// 背景点击按钮
        /// </summary>
        [SerializeField]
        private Button mBkgClick;

        /// <summary>
        /// 关闭按钮
        /// </summary>
        [SerializeField]
        private Button mButtonClose;

        /// <summary>
        /// 领取事件委托
        /// </summary>
        public delegate void OnClick();

        /// <summary>
        /// 开始方法
        /// </summary>
        void Start()
        {
        }


        #region 接口

        /// <summary>
        /// 销毁
        /// </summary>
        private void OnDestroy()
        {
            // Drops the references to the serialized Text and Button components when this
            // component is destroyed; the components themselves are not destroyed here.
            this.mTitleText = null;
            this.mContenText = null;
            this.mButtonOk = null;
            this.mBuutonCancle = null;
            this.mBkgClick = null;
            this.mButtonClose = null;
        }

        /// <summary>
        /// 是否打开
        /// </summary>
        public bool IsOpen
        {
            get
            {
                // Gives the same result as IsShowing. activeSelf is this object's own flag, so it
                // stays true even while an inactive parent keeps the dialog from being seen.
                return this.gameObject.activeSelf;
            }
        }

        /// <summary>
        /// 是否打开
        /// </summary>
        public bool IsShowing()
        {
            return this.gameObject.activeSelf;
        }

        /// <summary>
        /// 打开领取提示框
        /// </summary>
        /// <param name="title"></param>
        /// <param name="Content"></param>
        /// <param name="okEvent"></param>
        public void OpenBox(string title, string Content, OnClick okEvent)
        {
            // The dialog is shown before it is filled, so calling this while it is already open
            // just overwrites the texts and handlers.
            this.gameObject.SetActive(true);
            this.mTitleText.text = title;
            this.mContenText.text = Content;

            // RemoveAllListeners clears only listeners added at runtime, not ones set in the
            // Inspector. Clearing all four before adding means that opening twice leaves one
            // handler per button, so OK never fires the callback twice.
            this.mButtonOk.onClick.RemoveAllListeners();
            this.mBuutonCancle.onClick.RemoveAllListeners();
            this.mBkgClick.onClick.RemoveAllListeners();
            this.mButtonClose.onClick.RemoveAllListeners();
            this.mButtonOk.onClick.AddListener(delegate
            {
                // Every button plays this click sound before it hides the dialog.
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CLICK2));

                // Hiding happens before okEvent runs, so a callback that calls OpenBox again
                // leaves the dialog open with its new text and handlers instead of hiding it right
                // after.
                this.gameObject.SetActive(false);
                // 事件回调
                if (okEvent != null)
                    okEvent();
            });

        

            // Cancel, background and close only play the sound and hide. None of them calls
            // okEvent, and their listeners stay attached until the next open or CloseBox/HideBox.
            this.mBuutonCancle.onClick.AddListener(delegate
            {
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CLICK2));

                this.gameObject.SetActive(false);
            });

            // A tap on the background area dismisses the dialog the same way cancel does.
            this.mBkgClick.onClick.AddListener(delegate
            {
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CLICK2));

                this.gameObject.SetActive(false);
            });

            // 添加按钮事件
            this.mButtonClose.onClick.AddListener(delegate
            {
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CLICK2));


                this.gameObject.SetActive(false);
            });
        }


        /// <summary>
        /// 关闭对话框
        /// </summary>
        public void CloseBox()
        {
            // Hides without a sound or okEvent, then clears the runtime listeners, so the buttons
            // do nothing until the next open wires them again.
            this.gameObject.SetActive(false);
            this.mButtonOk.onClick.RemoveAllListeners();
            this.mBuutonCancle.onClick.RemoveAllListeners();
            this.mBkgClick.onClick.RemoveAllListeners();
            this.mButtonClose.onClick.RemoveAllListeners();
        }

        /// <summary>
        /// 关闭对话框
        /// </summary>
        public void HideBox()
        {
            // Performs the same steps as CloseBox: hide, then clear every button's runtime
            // listeners.
            this.gameObject.SetActive(false);
            this.mButtonOk.onClick.RemoveAllListeners();
            this.mBuutonCancle.onClick.RemoveAllListeners();
            this.mBkgClick.onClick.RemoveAllListeners();
            this.mButtonClose.onClick.RemoveAllListeners();
        }

        /// <summary>
        /// 打开领取提示框
        /// </summary>
        /// <param name="title"></param>
        /// <param name="Content"></param>
        /// <param name="okEvent"></param>
        public void OpenBoxWithModal(string title, string Content, OnClick okEvent)
        {
            // Runs the same steps as OpenBox: activate, set both texts, clear the four buttons'
            // runtime listeners, then wire OK to the sound, the hide and the callback.
            this.gameObject.SetActive(true);
            this.mTitleText.text = title;
            this.mContenText.text = Content;

            this.mButtonOk.onClick.RemoveAllListeners();
            this.mBuutonCancle.onClick.RemoveAllListeners();
            this.mBkgClick.onClick.RemoveAllListeners();
            this.mButtonClose.onClick.RemoveAllListeners();
            this.mButtonOk.onClick.AddListener(delegate
            {
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CLICK2));

                // The dialog is hidden before the callback, so the callback may reopen it.
                this.gameObject.SetActive(false);
                // 事件回调
                if (okEvent != null)
                    okEvent();
            });

            // 添加按钮事件
            this.mBuutonCancle.onClick.AddListener(delegate
            {
                // The remaining three buttons dismiss the dialog with the sound only and never
                // reach okEvent.
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CLICK2));

                this.gameObject.SetActive(false);
            });

            // 添加按钮事件
            this.mBkgClick.onClick.AddListener(delegate
            {
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CLICK2));

                this.gameObject.SetActive(false);
            });

            // 添加按钮事件
            this.mButtonClose.onClick.AddListener(delegate
            {
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CLICK2));

                this.gameObject.SetActive(false);
            });
        }

        #endregion
    }
}
