/*
 * Shows a chat bubble above a seat containing either text or an animated emotion, then hides it
 * once a deadline passes. bcha or fze set the content, sizing and deadline, then activate the
 * object. Update runs only while the object is active and deactivates it when
 * Time.realtimeSinceStartup passes showUntilTime.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game5
{
    public class UIGame5Talk : MonoBehaviour
    {
        /// <summary>
        /// Real-time deadline. Each show call pushes it forward, so a new message restarts the
        /// timer.
        /// </summary>
        private float showUntilTime = 0.0f;
        [SerializeField]
        private Image mContentBack;
        [SerializeField]
        private Text mContentWord;
        [SerializeField]
        private Image mContentEmotion;
        /// <summary>
        /// Because realtimeSinceStartup ignores timeScale, pausing the game does not extend how
        /// long the bubble stays up.
        /// </summary>
        private void Update()
        {
            if (Time.realtimeSinceStartup > showUntilTime)
            {
                base.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Text stays up for 3 s and emotions for 4 s. The object is activated last, so Update's
        /// deadline check starts only after the content is set. The emotion path needs a
        /// UISpriteAnimation on mContentEmotion.
        /// </summary>
        public void bcha(bool isEmotion, string content, Sprite[] emotionSprites)
        {
            showUntilTime = Time.realtimeSinceStartup + 3f;
            if (isEmotion)
            {
                showUntilTime = Time.realtimeSinceStartup + 4f;
                mContentBack.gameObject.SetActive(false);
                mContentWord.gameObject.SetActive(false);
                mContentEmotion.gameObject.SetActive(true);
                mContentBack.rectTransform.sizeDelta = new Vector2(100, mContentBack.rectTransform.sizeDelta.y);
                Sprite _image = null;
                UISpriteAnimation anim = mContentEmotion.GetComponent<UISpriteAnimation>();
                List<Sprite> _images = new List<Sprite>();
                // Collects frames named content_01, content_02 and so on up to _99; PadLeft turns
                // 1 into "01" while 10 stays "10". Collection stops at the first missing number,
                // so given "wave_01", "wave_02" and "wave_04", only two frames are used.
                for (int i = 1; i < 100; i++)
                {
                    _image = null;
                    for (int j = 0; j < emotionSprites.Length; j++)
                    {
                        if (emotionSprites[j].name == content + "_" + i.ToString().PadLeft(2, '0'))
                        {
                            _image = emotionSprites[j];
                            break;
                        }
                    }

                    if (_image != null)
                    {
                        _images.Add(_image);
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }
                // With no matching frames, the image keeps its previous sprite and the animation
                // receives an empty list.
                if (_images.Count > 0)
                    mContentEmotion.sprite = _images[0];
                anim.SpriteFrames = _images;
                anim.Loop = true;
                anim.FPS = 6f;
                anim.Play_FromAToBToBTransform(false);
            }
            else
            {
                // Text mode shows the back and the word and hides the emotion image. The content
                // is assigned before preferredWidth is read, so the width reflects the new text.
                mContentBack.gameObject.SetActive(true);
                mContentWord.gameObject.SetActive(true);
                mContentEmotion.gameObject.SetActive(false);
                mContentWord.text = content;
                // Bubble width follows the text. When 0.75 × preferredWidth exceeds 70 (text wider
                // than about 93.3), the text box gets preferredWidth + 1 and the back gets 30 +
                // 0.75 × preferredWidth; e.g. a preferredWidth of 200 gives 201 and 180. Shorter
                // text sets both to 100.
                float _width = mContentWord.preferredWidth * 0.75f;
                if (_width > 70f)
                {
                    mContentWord.GetComponent<RectTransform>().sizeDelta = new Vector2(mContentWord.preferredWidth + 1.0f, mContentWord.GetComponent<RectTransform>().sizeDelta.y);
                    mContentBack.GetComponent<RectTransform>().sizeDelta = new Vector2(30 + _width, mContentBack.GetComponent<RectTransform>().sizeDelta.y);
                }
                else
                {
                    mContentWord.GetComponent<RectTransform>().sizeDelta = new Vector2(100, mContentWord.GetComponent<RectTransform>().sizeDelta.y);
                    mContentBack.GetComponent<RectTransform>().sizeDelta = new Vector2(100, mContentBack.GetComponent<RectTransform>().sizeDelta.y);
                }
            }
            base.gameObject.SetActive(true);
        }

        /// <summary>
        /// Same steps, timings and frame lookup as bcha.
        /// </summary>
        public void fze(bool isEmotion, string content, Sprite[] emotionSprites)
        {
            showUntilTime = Time.realtimeSinceStartup + 3f;
            if (isEmotion)
            {
                showUntilTime = Time.realtimeSinceStartup + 4f;
                mContentBack.gameObject.SetActive(false);
                mContentWord.gameObject.SetActive(false);
                mContentEmotion.gameObject.SetActive(true);
                mContentBack.rectTransform.sizeDelta = new Vector2(100, mContentBack.rectTransform.sizeDelta.y);
                Sprite _image = null;
                UISpriteAnimation anim = mContentEmotion.GetComponent<UISpriteAnimation>();
                List<Sprite> _images = new List<Sprite>();
                for (int i = 1; i < 100; i++)
                {
                    _image = null;
                    for (int j = 0; j < emotionSprites.Length; j++)
                    {
                        if (emotionSprites[j].name == content + "_" + i.ToString().PadLeft(2, '0'))
                        {
                            _image = emotionSprites[j];
                            break;
                        }
                    }

                    if (_image != null)
                    {
                        _images.Add(_image);
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }
                if (_images.Count > 0)
                    mContentEmotion.sprite = _images[0];
                anim.SpriteFrames = _images;
                anim.Loop = true;
                anim.FPS = 6f;
                anim.Play_FromAToBToBTransform(false);
            }
            else
            {
                mContentBack.gameObject.SetActive(true);
                mContentWord.gameObject.SetActive(true);
                mContentEmotion.gameObject.SetActive(false);
                mContentWord.text = content;
                float _width = mContentWord.preferredWidth * 0.75f;
                if (_width > 70f)
                {
                    mContentWord.GetComponent<RectTransform>().sizeDelta = new Vector2(mContentWord.preferredWidth + 1.0f, mContentWord.GetComponent<RectTransform>().sizeDelta.y);
                    mContentBack.GetComponent<RectTransform>().sizeDelta = new Vector2(30 + _width, mContentBack.GetComponent<RectTransform>().sizeDelta.y);
                }
                else
                {
                    mContentWord.GetComponent<RectTransform>().sizeDelta = new Vector2(100, mContentWord.GetComponent<RectTransform>().sizeDelta.y);
                    mContentBack.GetComponent<RectTransform>().sizeDelta = new Vector2(100, mContentBack.GetComponent<RectTransform>().sizeDelta.y);
                }
            }
            base.gameObject.SetActive(true);
        }
    }
}
