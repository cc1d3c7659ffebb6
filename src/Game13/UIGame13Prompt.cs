/*
 * Shows a timed toast holding either text or a sprite. ShowPrompt stores a deadline on the
 * unscaled realtime clock, so a paused timeScale does not freeze it. Update then polls until the
 * deadline passes and hides the object. While the prompt is visible, text prompts are resized at
 * most every half second, and sprite prompts are scaled once to fit when shown.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game13 {
	public class UIGame13Prompt : MonoBehaviour {

		[SerializeField]
		private Text mInfoText;
		[SerializeField]
		private Image mInfoImg;

		private float ShowTime;
		private float UpdateTime;
		private bool IsShow;

        /// <summary>
        /// 是否使用图标提示
        /// </summary>
        private bool IsSprite;

		#region Method
		public void ShowPrompt(string info, float time = 2) {
			gameObject.SetActive(true);
			Debug.Log(mInfoText.transform.parent.gameObject);
			var arr = mInfoText.GetComponentsInParent<RectTransform>();
			Debug.Log("rtfs : " + arr.Length);
			for (int i = 0; i < arr.Length; i++) {
				Debug.Log(arr[i] + " '''''  ");
			}
			// GetComponentsInParent includes the Text's own RectTransform first, so index 1 is its
			// parent. It is zeroed here, and because UpdateTime is reset to 0 the next Update
			// resizes it at once.
			mInfoText.GetComponentsInParent<RectTransform>()[1].sizeDelta = new Vector2(0, 0);
			mInfoText.text = info;
			mInfoImg.gameObject.SetActive(false);

			UpdateTime = 0;
			// Example: called at realtime 10 with the default time, the prompt hides on the first
			// Update after 12.
			ShowTime = Time.realtimeSinceStartup + time;
			IsShow = true;
            IsSprite = false;
		}
		public void ShowPrompt( Sprite _sprite, float time = 2) {

			gameObject.SetActive(true);
			mInfoText.GetComponentsInParent<RectTransform>()[1].sizeDelta = new Vector2(0, 0);
			mInfoText.text = string.Empty;
			mInfoImg.sprite = _sprite;
			mInfoImg.SetNativeSize();
			mInfoImg.gameObject.SetActive(true);

			UpdateTime = 0;
			ShowTime = Time.realtimeSinceStartup + time;
			IsShow = true;
			IsSprite = true;
			RectTransform child = transform.GetChild(0).GetComponent<RectTransform>();
			child.sizeDelta = new Vector2(mInfoImg.rectTransform.sizeDelta.x, mInfoImg.rectTransform.sizeDelta.y);
			float cef = 1;
			// The shrink factor falls 0.9, 0.8, 0.7 and multiplies in each pass, so it compounds.
			// The scales go 0.9, then 0.72, then about 0.504. Width and height scale together,
			// keeping the sprite's aspect ratio.
			while (child.sizeDelta.x > transform.GetComponent<RectTransform>().sizeDelta.x) {
				cef -= 0.1f;
				child.sizeDelta = new Vector2(child.sizeDelta.x * cef, child.sizeDelta.y * cef);
				mInfoImg.rectTransform.sizeDelta = new Vector2(mInfoImg.rectTransform.sizeDelta.x * cef, mInfoImg.rectTransform.sizeDelta.y * cef);
			}
		}

		/// <summary>
		/// Text width is the preferred width plus 100 padding, clamped to the root width minus 10,
		/// and height grows in 40-unit lines. Example: maxWidth 500 and width 1200 give s=2 with a
		/// remainder, so height becomes 160. A width of exactly 1000 gives 120.
		/// </summary>
		private void UpdateInfo() {
			if (!IsSprite) {
				float width = mInfoText.preferredWidth + 100;
				float height = 40;
				float maxWidth = GetComponent<RectTransform>().sizeDelta.x - 10;
				if (maxWidth < width) {
					int s = (int)(width / maxWidth);
					if (width % maxWidth == 0)
						{
						width = maxWidth;
						height *= s + 1;
					} else {
						width = maxWidth;
						height *= s + 2;
					}
				}
				mInfoText.GetComponentsInParent<RectTransform>()[1].sizeDelta = new Vector2(width, height);
			}
		}

		#endregion
		#region Event Build_In
		void Update() {
			if (IsShow)
			{
				if (ShowTime > Time.realtimeSinceStartup) {
					// Throttles the layout pass to once every 0.5 seconds of real time.
					if (UpdateTime <= Time.realtimeSinceStartup) {
						UpdateInfo();
						UpdateTime = Time.realtimeSinceStartup + 0.5f;
					}
				} else {
					gameObject.SetActive(false);
					IsShow = false;
				}
			}
		}

		public void Hide()
		{
			IsShow = false;
			gameObject.SetActive(false);
		}

		private void OnDestroy()
		{
			mInfoText = null;
			mInfoImg = null;
		}
		#endregion


	}
}
