/*
 * Shows a short tip whose background stretches to fit the text, grows in vertically, and removes
 * itself after a delay. OpenTipsPage and ShowTips do the same setup. Start records the start time,
 * and Update closes the page through PageManager once more than mCloseCD seconds have passed.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game6
{
    public class UIGame6TipsPage : UIGame6DialogBase
    {
        [SerializeField]
        private Text mContentText;
        [SerializeField]
        private Image mContentImage;
        private float mStartPlayTime;
        private float mCloseCD = 2f;
        private int mInitialLength = 140;
        public void OpenTipsPage(string content)
        {
        	mContentText.text = content;
        	// The width is the text's preferred width plus mInitialLength; for example, 200 + 140
        	// gives 340. The height is left as it is.
        	mContentImage.rectTransform.sizeDelta = new Vector2(mContentText.preferredWidth + mInitialLength, mContentImage.rectTransform.sizeDelta.y);
        	mContentImage.rectTransform.DOScaleY(1f, 0.25f).SetEase(Ease.OutQuad);
        }
        private void Update()
        {
        	if (Time.time - mStartPlayTime > mCloseCD)
        	{
        		PageManager.bas(UIGame6Config.S_GAME6_TIPSPAGE);
        	}
        }
        private void OnDestroy()
        {
        	base.OnDestroy();
        	mContentText = null;
        	mContentImage = null;
        }
        private void Start()
        {
        	base.Start();
        	mStartPlayTime = Time.time;
        }
        public void ShowTips(string content)
        {
            mContentText.text = content;
            mContentImage.rectTransform.sizeDelta = new Vector2(mContentText.preferredWidth + mInitialLength, mContentImage.rectTransform.sizeDelta.y);
            mContentImage.rectTransform.DOScaleY(1f, 0.25f).SetEase(Ease.OutQuad);
        }
    }
}
