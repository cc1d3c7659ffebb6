/*
 * Shows a timed notice holding either text or a sprite and hides it once a deadline in real time
 * since startup passes. While the notice is shown, Update refits the text's parent panel every
 * half second. Show records the deadline and clears UpdateTime, so the first Update after it
 * refits at once. Hide and the expiry both deactivate the object and clear IsShow.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Obsato
{
public class UIGame7Prompt : MonoBehaviour {
	[SerializeField]private Text mInfoText;
	[SerializeField]private Image mInfoImg;

	private float ShowTime;
	private float UpdateTime;
	private bool IsShow;
	private bool IsSprite;
	
	public void Show(string str, float sec = 2)
    {
		// The text's parent panel, found even while the notice is inactive, stays at zero size
		// until the next refit.
		mInfoText.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
		this.gameObject.SetActive(true);
		mInfoText.text = str;
		mInfoImg.gameObject.SetActive(false);
        UpdateTime = 0;
		ShowTime = Time.realtimeSinceStartup + sec;
		IsShow = true;
		IsSprite = false;
	}

	public void Show(Sprite sprite, float sec = 2)
    {
		mInfoText.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);

        this.gameObject.SetActive(true);
		mInfoText.text = string.Empty;
		mInfoImg.sprite = sprite;
		mInfoImg.SetNativeSize();
        mInfoImg.gameObject.SetActive(true);
        UpdateTime = 0;
		ShowTime = Time.realtimeSinceStartup + sec;
		IsShow = true;
		IsSprite = true;

		// Sizes the first child to the image, then scales both by a factor that drops by 0.1 each
		// pass and compounds: a 1000-wide image in a 600-wide prompt goes to 900, then 720, then
		// 504 and stops.
		RectTransform sizeMonitor = this.transform.GetChild(0).GetComponent<RectTransform> ();
		sizeMonitor.sizeDelta = new Vector2 (mInfoImg.rectTransform.sizeDelta.x, mInfoImg.rectTransform.sizeDelta.y);
		float subSpeed = 1;
		while (sizeMonitor.sizeDelta.x > this.transform.GetComponent<RectTransform> ().sizeDelta.x) {
			subSpeed -= 0.1f;
			sizeMonitor.sizeDelta = new Vector2 (sizeMonitor.sizeDelta.x * subSpeed, sizeMonitor.sizeDelta.y * subSpeed);
			mInfoImg.rectTransform.sizeDelta = new Vector2 (mInfoImg.rectTransform.sizeDelta.x * subSpeed, mInfoImg.rectTransform.sizeDelta.y * subSpeed);
		}
	}

    public void Hide()
    {
		IsShow = false;
        this.gameObject.SetActive(false);
    }

    void UpdateTextTransform()
    {
        if (!IsSprite)
        {
			// The text is padded by 100 and the panel is 40 high. Past the prompt width less 10,
			// the width is clamped and the height grows per wrapped line: 1300 against 590 gives
			// num 2 with a remainder, so the height is 40 times 4, or 160.
			float _panelWidth = mInfoText.preferredWidth + 100;
			float _defaultPanelWidth = 40;
			float _maxWindowWidth = this.GetComponent<RectTransform>().sizeDelta.x - 10;
			if (_maxWindowWidth < _panelWidth)
            {
				int num = (int)(_panelWidth / _maxWindowWidth);
				if (_panelWidth % _maxWindowWidth == 0)
                {
					_panelWidth = _maxWindowWidth;
					_defaultPanelWidth *= num + 1;
                }
                else
                {
					_panelWidth = _maxWindowWidth;
					_defaultPanelWidth *= num + 2;
                }
            }
			// Index 1 skips the text's own RectTransform, which GetComponentsInParent returns
			// first.
			mInfoText.GetComponentsInParent<RectTransform>()[1].sizeDelta = new Vector2(_panelWidth, _defaultPanelWidth);
        }
    }

	void Update()
    {
		if (IsShow) {
			if (ShowTime > Time.realtimeSinceStartup) {
				if (UpdateTime <= Time.realtimeSinceStartup) {
					UpdateTextTransform ();
					UpdateTime = Time.realtimeSinceStartup + 0.5f;
				}
			} else {
				this.gameObject.SetActive (false);
				IsShow = false;
			}
		}
    }

	void OnDestroy()
	{
		mInfoText = null;
		mInfoImg = null;
	}
}
}
