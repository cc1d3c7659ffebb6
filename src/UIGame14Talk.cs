/*
 * Shows a timed chat bubble, either as text in a background sized to the text or as a looping
 * emoticon animation built from sprites named after the content string. ShowTalk sets the content
 * and a real-time deadline, then activates the object, and Update hides it once the deadline
 * passes, so each new call restarts the timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGame14Talk : MonoBehaviour {
    /// <summary>
    /// Deadline in realtimeSinceStartup; at 0, Update hides the object on its first frame unless
    /// ShowTalk set a deadline.
    /// </summary>
    float showUntilTime = 0;

    [SerializeField] Image  mContentBack;
    [SerializeField] Text   mContentWord;
    [SerializeField] Image  mContentEmotion;

    public void ShowTalk(bool isEmotion, string strContent, Sprite[] emotionResource)
    {
        showUntilTime = Time.realtimeSinceStartup + 3f;
        if (isEmotion)
        {
            // Emoticons stay up for 4 seconds, replacing the 3 seconds set for text.
            showUntilTime = Time.realtimeSinceStartup + 4f;
            mContentBack.gameObject.SetActive(false);
            mContentWord.gameObject.SetActive(false);
            mContentEmotion.gameObject.SetActive(true);
            mContentBack.rectTransform.sizeDelta = new Vector2(100f, mContentBack.rectTransform.sizeDelta.y);
            Sprite sprite = null;

            var anim = mContentEmotion.GetComponent<UISpriteAnimation>();

            System.Collections.Generic.List<Sprite> sprites = new System.Collections.Generic.List<Sprite>();

            // Frames are named content plus "_" and a two-digit number from 01, such as abc_01 and
            // abc_02; collecting stops at the first missing number, with at most 99 frames.
            for (int i = 1; i < 100; i++)
            {
                sprite = null;
                for (int j = 0; j < emotionResource.Length; ++j)
                {
                    if (emotionResource[j].name == strContent + "_" + i.ToString().PadLeft(2, '0'))
                    {
                        sprite = emotionResource[j];
                        break;
                    }
                }
                if (sprite != null)
                {
                    sprites.Add(sprite);
                }
                else
                {
                    break;
                }
            }

            // If no frame matched, the Image keeps its previous sprite and the animation gets an
            // empty list.
            if (sprites.Count > 0)
            {
                mContentEmotion.sprite = sprites[0];
            }

            anim.SpriteFrames = sprites;

            anim.Loop = true;

            anim.FPS = 6f;

            anim.Play_FromAToBToBTransform(false);
        }
        else
        {
            mContentBack.gameObject.SetActive(true);
            mContentWord.gameObject.SetActive(true);
            mContentEmotion.gameObject.SetActive(false);
            mContentWord.text = strContent;

			// Background width follows 75% of the text width. Example: preferredWidth 200 gives
			// 150, which is over 70, so the text box becomes 201 and the background 180; text with
			// preferredWidth up to about 93 gets 100 for both.
			float widthPerText = mContentWord.preferredWidth * 0.75f;
			if (widthPerText > 70f)
			{
				mContentWord.GetComponent<RectTransform>().sizeDelta = new Vector2(mContentWord.preferredWidth + 1f, mContentWord.GetComponent<RectTransform>().sizeDelta.y);
				mContentBack.GetComponent<RectTransform>().sizeDelta = new Vector2(30f + widthPerText, mContentBack.GetComponent<RectTransform>().sizeDelta.y);
			}
			else
			{
				mContentWord.GetComponent<RectTransform>().sizeDelta = new Vector2(100f, mContentWord.GetComponent<RectTransform>().sizeDelta.y);
				mContentBack.GetComponent<RectTransform>().sizeDelta = new Vector2(100f, mContentBack.GetComponent<RectTransform>().sizeDelta.y);
			}	
        }
        // The object is activated last, so Update can start checking the deadline.
        this.gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.realtimeSinceStartup > showUntilTime)
        {
            this.gameObject.SetActive(false);
        }
    }
}
