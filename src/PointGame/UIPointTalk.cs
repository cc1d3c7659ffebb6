/*
 * Shows a player's chat bubble, either as text in a background sized to the words or as a looping
 * emotion animation, and hides it in Update once its show time passes. boau and oks have identical
 * bodies. Each sets showUntilTime (3 s for text, 4 s for emotions), switches the text or emotion
 * objects on, and activates the object last so that Update can run until the deadline.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace PointGame {
    public class UIPointTalk : MonoBehaviour {
        /// <summary>
        /// Deadline on Time.realtimeSinceStartup; calling a show method again while the bubble is
        /// visible pushes it forward.
        /// </summary>
        private float showUntilTime;
        [SerializeField]
        private Image mContentBack;
        [SerializeField]
        private Text mContentWord;
        [SerializeField]
        private Image mContentEmotion;

        /// <summary>
        /// Runs only while the object is active, so hiding here also stops the check until the next
        /// show.
        /// </summary>
        private void Update () {
            if (Time.realtimeSinceStartup > showUntilTime) {
                gameObject.SetActive (false);
            }
        }

        /// <summary>
        /// For emotions, content is a sprite-name prefix. Frames named content_01, content_02 and
        /// onward are collected from emotionSprites, with the number left-padded to two digits, up
        /// to 99, stopping at the first missing number. Example: with smile_01, smile_02 and
        /// smile_04 present, only two frames play. mContentEmotion must carry a UISpriteAnimation.
        /// </summary>
        public void boau (bool isEmotion, string content, Sprite[] emotionSprites) {
            showUntilTime = Time.realtimeSinceStartup + 3.0f;
            if (isEmotion) {
                showUntilTime = Time.realtimeSinceStartup + 4.0f;
                mContentBack.gameObject.SetActive (false);
                mContentWord.gameObject.SetActive (false);
                mContentEmotion.gameObject.SetActive (true);
                mContentBack.rectTransform.sizeDelta = new Vector2 (100, mContentBack.rectTransform.sizeDelta.y);
                Sprite _emo = null;
                UISpriteAnimation _uisa = mContentEmotion.GetComponent<UISpriteAnimation> ();
                List<Sprite> _result = new List<Sprite> ();
                for (int _mIndex = 1; _mIndex < 100; _mIndex++) {
                    _emo = null;
                    for (int _mInside = 0; _mInside < emotionSprites.Length; _mInside++) {
                        if (emotionSprites[_mInside].name == content + "_" + _mIndex.ToString ().PadLeft (2, '0')) {
                            _emo = emotionSprites[_mInside];
                            break;
                        }
                    }
                    if (_emo != null) {
                        _result.Add (_emo);
                    } else {
                        break;
                    }
                }
                // With no frames found, the image keeps its previous sprite while the animation
                // receives an empty list.
                if (_result.Count > 0) {
                    mContentEmotion.sprite = _result[0];
                }
                _uisa.SpriteFrames = _result;
                _uisa.Loop = true;
                _uisa.FPS = 6;
                _uisa.Play_FromAToBToBTransform(false);
            } else {
                mContentBack.gameObject.SetActive (true);
                mContentWord.gameObject.SetActive (true);
                mContentEmotion.gameObject.SetActive (false);
                mContentWord.text = content;
                // The text width is scaled by 0.75 for the background. Example: preferredWidth 200
                // gives 150, which is over 70, so the word rect becomes 201 wide and the
                // background 180. Any text whose scaled width is 70 or less, a preferredWidth up
                // to about 93, gets a width of 100 for both.
                float _textLength = mContentWord.preferredWidth * 0.75f;
                if (_textLength > 70) {
                    mContentWord.GetComponent<RectTransform> ().sizeDelta = new Vector2 (mContentWord.preferredWidth + 1, mContentWord.GetComponent<RectTransform> ().sizeDelta.y);
                    mContentBack.GetComponent<RectTransform> ().sizeDelta = new Vector2 (30 + _textLength, mContentBack.GetComponent<RectTransform> ().sizeDelta.y);
                } else {
                    mContentWord.GetComponent<RectTransform> ().sizeDelta = new Vector2 (100, mContentWord.GetComponent<RectTransform> ().sizeDelta.y);
                    mContentBack.GetComponent<RectTransform> ().sizeDelta = new Vector2 (100, mContentBack.GetComponent<RectTransform> ().sizeDelta.y);
                }
            }
            // Activated last, after the sizes and frames are set.
            gameObject.SetActive (true);
        }

        /// <summary>
        /// Same steps as boau, including the 3 s and 4 s deadlines and the frame search.
        /// </summary>
        public void oks (bool isEmotion, string content, Sprite[] emotionSprites) {
            showUntilTime = Time.realtimeSinceStartup + 3.0f;
            if (isEmotion) {
                showUntilTime = Time.realtimeSinceStartup + 4.0f;
                mContentBack.gameObject.SetActive (false);
                mContentWord.gameObject.SetActive (false);
                mContentEmotion.gameObject.SetActive (true);
                mContentBack.rectTransform.sizeDelta = new Vector2 (100, mContentBack.rectTransform.sizeDelta.y);
                Sprite _emo = null;
                UISpriteAnimation _uisa = mContentEmotion.GetComponent<UISpriteAnimation> ();
                List<Sprite> _result = new List<Sprite> ();
                for (int _mIndex = 1; _mIndex < 100; _mIndex++) {
                    _emo = null;
                    for (int _mInside = 0; _mInside < emotionSprites.Length; _mInside++) {
                        if (emotionSprites[_mInside].name == content + "_" + _mIndex.ToString ().PadLeft (2, '0')) {
                            _emo = emotionSprites[_mInside];
                            break;
                        }
                    }
                    if (_emo != null) {
                        _result.Add (_emo);
                    } else {
                        break;
                    }
                }
                if (_result.Count > 0) {
                    mContentEmotion.sprite = _result[0];
                }
                _uisa.SpriteFrames = _result;
                _uisa.Loop = true;
                _uisa.FPS = 6;
                _uisa.Play_FromAToBToBTransform(false);
            } else {
                mContentBack.gameObject.SetActive (true);
                mContentWord.gameObject.SetActive (true);
                mContentEmotion.gameObject.SetActive (false);
                mContentWord.text = content;
                float _textLength = mContentWord.preferredWidth * 0.75f;
                if (_textLength > 70) {
                    mContentWord.GetComponent<RectTransform> ().sizeDelta = new Vector2 (mContentWord.preferredWidth + 1, mContentWord.GetComponent<RectTransform> ().sizeDelta.y);
                    mContentBack.GetComponent<RectTransform> ().sizeDelta = new Vector2 (30 + _textLength, mContentBack.GetComponent<RectTransform> ().sizeDelta.y);
                } else {
                    mContentWord.GetComponent<RectTransform> ().sizeDelta = new Vector2 (100, mContentWord.GetComponent<RectTransform> ().sizeDelta.y);
                    mContentBack.GetComponent<RectTransform> ().sizeDelta = new Vector2 (100, mContentBack.GetComponent<RectTransform> ().sizeDelta.y);
                }
            }
            gameObject.SetActive (true);
        }
    }
}
