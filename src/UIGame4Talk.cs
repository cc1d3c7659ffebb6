/*
 * Shows a seat's chat bubble for a limited time, either as text sized to its content or as a
 * looping sprite animation. ShowGameTalk sets up the content, stores a hide deadline and activates
 * the object, and Update deactivates it once real time passes that deadline. ShowGameTalk2 repeats
 * the same steps.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIGame4Talk : MonoBehaviour
{

    /// <summary>
    /// Absolute realtime at which Update hides the bubble: 3 s after a text message, 4 s after an
    /// emotion.
    /// </summary>
    private float showUntilTime;
    [SerializeField]
    private Image mContentBack;
    [SerializeField]
    private Text mContentWord;
    [SerializeField]
    private Image mContentEmotion;
    void Update()
    {
        if (Time.realtimeSinceStartup > showUntilTime)
        {
            // Deactivation also stops Update, so this check runs only while a bubble is showing.
            gameObject.SetActive(false);
            return;
        }
    }
    /// <summary>
    /// 展示牌局聊天
    /// </summary>
    /// <param name="isEmotion">是否是动态表情</param>
    /// <param name="content">文字内容 或者 表情的序列名称</param>
    /// <param name="sprites">存储上述表情的 图片数组</param>
    public void ShowGameTalk(bool isEmotion, string content, Sprite[] sprites)
    {
        showUntilTime = Time.realtimeSinceStartup + 3.0f;
        if (isEmotion)
        {
            // Emotions replace the 3 s default with 4 s.
            showUntilTime = Time.realtimeSinceStartup + 4.0f;
            mContentBack.gameObject.SetActive(false);
            mContentWord.gameObject.SetActive(false);
            mContentEmotion.gameObject.SetActive(true);
            mContentBack.rectTransform.sizeDelta = new Vector2(100, mContentBack.rectTransform.sizeDelta.y);
            Sprite vFind = null;
            UISpriteAnimation tUiSpriteAn = mContentEmotion.GetComponent<UISpriteAnimation>();
            List<Sprite> tSpriteAnSprites = new List<Sprite>();
            // Frames are looked up by name, content plus _01, _02 and so on up to _99, each by a
            // linear scan of sprites. The search stops at the first missing number, so if
            // "wave_01", "wave_02" and "wave_04" exist, only two frames are used.
            for (int i = 1; i < 100; i++)
            {
                vFind = null;
                for (int j = 0; j < sprites.Length; j++)
                {
                    if (sprites[j].name == content + "_" + i.ToString().PadLeft(2, '0'))
                    {
                        vFind = sprites[j];
                        break;
                    }
                }
                if (vFind != null)
                {
                    tSpriteAnSprites.Add(vFind);
                }else
                {
                    break;
                }
            }
            // The first frame is shown at once; with no matches the image keeps its previous
            // sprite and the animation gets an empty list.
            if (tSpriteAnSprites.Count > 0)
            {
                mContentEmotion.sprite = tSpriteAnSprites[0];
            }
            tUiSpriteAn.SpriteFrames = tSpriteAnSprites;
            tUiSpriteAn.Loop = true;
            tUiSpriteAn.FPS = 6; //动态每秒播放6帧
            tUiSpriteAn.Play_FromAToBToBTransform(false);
        }
        else
        {
            mContentBack.gameObject.SetActive(true);
            mContentWord.gameObject.SetActive(true);
            mContentEmotion.gameObject.SetActive(false);
            mContentWord.text = content;
            // Sizing works from 0.75 of the text's preferred width. Above 70, the text box becomes
            // preferredWidth+1 and the back becomes 30 plus the scaled width, so a preferred width
            // of 200 gives text 201 and back 180; otherwise both are fixed at 100.
            float tWidth = mContentWord.preferredWidth * 0.75f;
            if (tWidth > 70)
            {
                mContentWord.GetComponent<RectTransform>().sizeDelta = new Vector2(mContentWord.preferredWidth + 1, mContentWord.GetComponent<RectTransform>().sizeDelta.y);
                mContentBack.GetComponent<RectTransform>().sizeDelta = new Vector2(30 + tWidth, mContentBack.GetComponent<RectTransform>().sizeDelta.y);
            }else
            {
                mContentWord.GetComponent<RectTransform>().sizeDelta = new Vector2(100, mContentWord.GetComponent<RectTransform>().sizeDelta.y);
                mContentBack.GetComponent<RectTransform>().sizeDelta = new Vector2(100, mContentBack.GetComponent<RectTransform>().sizeDelta.y);
            }

        }
        // The deadline was set before this activation, so the first Update afterwards sees the
        // fresh time and does not hide the bubble at once.
        gameObject.SetActive(true);
    }
    /// <summary>
    /// Same steps as ShowGameTalk.
    /// </summary>
    public void ShowGameTalk2(bool isEmotion,string content,Sprite[] sprites)
    {
        showUntilTime = Time.realtimeSinceStartup + 3.0f;
        if (isEmotion)
        {
            showUntilTime = Time.realtimeSinceStartup + 4.0f;
            mContentBack.gameObject.SetActive(false);
            mContentWord.gameObject.SetActive(false);
            mContentEmotion.gameObject.SetActive(true);
            mContentBack.rectTransform.sizeDelta = new Vector2(100, mContentBack.rectTransform.sizeDelta.y);
            Sprite vFind = null;
            UISpriteAnimation tUiSpriteAn = mContentEmotion.GetComponent<UISpriteAnimation>();
            List<Sprite> tSpriteAnSprites = new List<Sprite>();
            for (int i = 1; i < 100; i++)
            {
                vFind = null;
                for (int j = 0; j < sprites.Length; j++)
                {
                    if (sprites[j].name == content + "_" + i.ToString().PadLeft(2,'0'))
                    {
                        vFind = sprites[j];
                        break;
                    }
                }
                if (vFind != null)
                {
                    tSpriteAnSprites.Add(vFind);
                }else
                {
                    break;
                }
            }
            if (tSpriteAnSprites.Count > 0)
            {
                mContentEmotion.sprite = tSpriteAnSprites[0];
            }

            tUiSpriteAn.SpriteFrames = tSpriteAnSprites;
            tUiSpriteAn.Loop = true;
            tUiSpriteAn.FPS = 6; //动态每秒播放6帧
            tUiSpriteAn.Play_FromAToBToBTransform(false);
        }
        else
        {
            mContentBack.gameObject.SetActive(true);
            mContentWord.gameObject.SetActive(true);
            mContentEmotion.gameObject.SetActive(false);
            mContentWord.text = content;
            float tWidth = mContentWord.preferredWidth * 0.75f;
            if (tWidth > 70)
            {
                mContentWord.GetComponent<RectTransform>().sizeDelta = new Vector2(mContentWord.preferredWidth + 1, mContentWord.GetComponent<RectTransform>().sizeDelta.y);
                mContentBack.GetComponent<RectTransform>().sizeDelta = new Vector2(30 + tWidth, mContentBack.GetComponent<RectTransform>().sizeDelta.y);
            }else
            {
                mContentWord.GetComponent<RectTransform>().sizeDelta = new Vector2(100, mContentWord.GetComponent<RectTransform>().sizeDelta.y);
                mContentBack.GetComponent<RectTransform>().sizeDelta = new Vector2(100, mContentBack.GetComponent<RectTransform>().sizeDelta.y);
            }

        }
        gameObject.SetActive(true);
    }
}
