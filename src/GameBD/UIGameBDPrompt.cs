/*
 * Shows a timed prompt holding either a text message or a sprite, and hides it once its time runs
 * out. Each show method activates the GameObject, fills in the content and stores an expiry time
 * on the unscaled realtime clock. Update then deactivates the object once that time has passed.
 * Text prompts size the image to the text's width through UpdateSoize, while image prompts shrink
 * the image and the first child until they fit this object's width. The hide methods clear the
 * flag and deactivate at once, without waiting for the timer.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameBD
{
    public class UIGameBDPrompt : MonoBehaviour
    {
        [SerializeField] Text mInfoText;//文字
        [SerializeField] Image mInfoImg;//图片

        /// <summary>
        /// Absolute expiry time in Time.realtimeSinceStartup seconds, so pausing through
        /// Time.timeScale does not extend a prompt.
        /// </summary>
        float ShowTime;
        /// <summary>
        /// Next half-second tick time; the show methods reset it to 0 so the first shown frame
        /// ticks at once.
        /// </summary>
        float UpdateTime;
        bool IsShow;
        /// <summary>
        /// True after an image prompt and false after a text prompt.
        /// </summary>
        bool IsSprite;
        private void Update()
        {
            if (IsShow)
            {
                // Example: PromptText at realtime 10.0 with the default 2 seconds sets ShowTime to
                // 12.0, and the first frame at 12.0 or later hides the prompt.
                if (ShowTime > Time.realtimeSinceStartup)
                {
                    if (UpdateTime <= Time.realtimeSinceStartup)
                    {

                        UpdateTime = Time.realtimeSinceStartup + 0.5f;
                    }
                }
                else
                {
                    gameObject.SetActive(false);
                    IsShow = false;
                }
            }
        }

        /// <summary>
        /// Calling this while a prompt is already shown replaces the text and restarts the timer,
        /// because ShowTime is recomputed from now.
        /// </summary>
        public void PromptText(string _text, float _time = 2.0f)
        {
            gameObject.SetActive(true);
            mInfoText.text = _text;
            UpdateTime = 0;
            ShowTime = Time.realtimeSinceStartup + _time;
            IsShow = true;
            IsSprite = false;
            UpdateSoize();
        }
        /// <summary>
        /// Runs the same steps as PromptText.
        /// </summary>
        public void ShowTishi(string a, float b = 2.0f)
        {
            gameObject.SetActive(true);
            mInfoText.text = a;
            UpdateTime = 0;
            ShowTime = Time.realtimeSinceStartup + b;
            IsShow = true;
            IsSprite = false;
            UpdateSoize();
        }
      
        /// <summary>
        /// 隐藏提示框
        /// </summary>
        public void HidePrompt()
        {
            IsShow = false;
            gameObject.SetActive(false);
        }
        /// <summary>
        /// Shrinks the image in steps until it fits; this needs a child at index 0 to size
        /// alongside the image.
        /// </summary>
        public void PromptImg0(Sprite _sprite, float _time = 2.0f)
        {
            // The text's parent panel, found even while the prompt is inactive.
            mInfoText.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
            gameObject.SetActive(true);
            mInfoText.text = string.Empty;
            mInfoImg.sprite = _sprite;
            mInfoImg.SetNativeSize();
            mInfoImg.gameObject.SetActive(true);
            UpdateTime = 0;
            ShowTime = Time.realtimeSinceStartup + _time;
            IsShow = true;
            IsSprite = true;
            // The first child starts at the image's native size so that both can be scaled
            // together.
            RectTransform imgObj = transform.GetChild(0).GetComponent<RectTransform>();
            imgObj.sizeDelta = new Vector2(mInfoImg.rectTransform.sizeDelta.x, mInfoImg.rectTransform.sizeDelta.y);
            float iResult = 1.0f;
            // The factor drops by 0.1 on each pass and multiplies sizes that were already scaled,
            // so the shrink compounds. Example: a width of 1000 on a 600 wide prompt becomes 900
            // (×0.9), then 720 (×0.8), then 504 (×0.7), and the loop stops.
            while (imgObj.sizeDelta.x > transform.GetComponent<RectTransform>().sizeDelta.x)
            {
                iResult -= 0.1f;
                imgObj.sizeDelta = new Vector2(imgObj.sizeDelta.x * iResult, imgObj.sizeDelta.y * iResult);
                mInfoImg.rectTransform.sizeDelta = new Vector2(mInfoImg.rectTransform.sizeDelta.x * iResult, mInfoImg.rectTransform.sizeDelta.y * iResult);
            }
        }
        /// <summary>
        /// Drops the serialized references when the object is destroyed.
        /// </summary>
        void OnDestroy()
        {

            mInfoText = null;

            mInfoImg = null;
        }

        /// <summary>
        /// Runs the same steps as PromptImg0.
        /// </summary>
        public void PromptImg(Sprite a, float b = 2.0f)
        {
            mInfoText.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
            gameObject.SetActive(true);
            mInfoText.text = string.Empty;
            mInfoImg.sprite = a;
            mInfoImg.SetNativeSize();
            mInfoImg.gameObject.SetActive(true);
            UpdateTime = 0;
            ShowTime = Time.realtimeSinceStartup + b;
            IsShow = true;
            IsSprite = true;
            RectTransform imgObj = transform.GetChild(0).GetComponent<RectTransform>();
            imgObj.sizeDelta = new Vector2(mInfoImg.rectTransform.sizeDelta.x, mInfoImg.rectTransform.sizeDelta.y);
            float iResult = 1.0f;
            while (imgObj.sizeDelta.x > transform.GetComponent<RectTransform>().sizeDelta.x)
            {
                iResult -= 0.1f;
                imgObj.sizeDelta = new Vector2(imgObj.sizeDelta.x * iResult, imgObj.sizeDelta.y * iResult);
                mInfoImg.rectTransform.sizeDelta = new Vector2(mInfoImg.rectTransform.sizeDelta.x * iResult, mInfoImg.rectTransform.sizeDelta.y * iResult);
            }
        }
        /// <summary>
        /// 隐藏提示框
        /// </summary>
        public void HidePrompt0()
        {
            IsShow = false;
            gameObject.SetActive(false);
        }
        /// <summary>
        /// Sizes the image rect as a backdrop for the text that was just assigned, with 100 units
        /// of padding and a fixed height of 40. Example: a preferredWidth of 220 gives a 320 by 40
        /// rect.
        /// </summary>
        void UpdateSoize()
        {
            float width = mInfoText.preferredWidth + 100;
            float height = 40;
            mInfoImg.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        }
    }

}
