/*
 * Represents one emoji button in a chat panel. It is given an emoji entry, finds the matching
 * sprite by name in a supplied array, and on click reports its GameObject and emoji name to the
 * owning chat page. The click listener is attached in OnEnable and detached in OnDisable, so it is
 * live only while the object is active.
 */
using DG.Tweening;
using FenbeNex;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIGame4ChatEmotionItem : MonoBehaviour
{
    [SerializeField]
    Image mIconImage;

    [SerializeField]
    Button mItemButton;

    List<Sprite> mEmotionLists = new List<Sprite>();

    public UIGame4ChatPage mFather;

    string mSpriteName;

    private void OnDisable()
    {
        mItemButton.onClick.RemoveListener(OnItemButtonClick);
    }

    /// <summary>
    /// A linear search takes the first sprite whose name equals the entry's emoji name. The name is
    /// stored even when no sprite matches; the image then keeps its previous sprite while clicks
    /// report the new name.
    /// </summary>
    public void SetIconImage(ChatEmojItem item, Sprite[] sprites)
    {
        string emojName = item.mEmojName;
        Sprite curSprite = null;
        for (int i = 0; i < sprites.Length; i++)
        {
            if (sprites[i].name == emojName)
            {
                curSprite = sprites[i];
                break;
            }
        }

        mSpriteName = emojName;
        
        if (curSprite != null)
        {
            mIconImage.sprite = curSprite;
        }
    }

    private void OnDestroy()
    {
        mIconImage = null;
        mItemButton = null;
    }

    public void SetIconImages(ChatEmojItem item,Sprite[] sprites)
    {
        string emojName = item.mEmojName;
        Sprite curSprite = null;
        for(int i =0;i<sprites.Length;i++)
        {
            if(sprites[i].name == emojName)
            {
                curSprite = sprites[i];
                break;
            }
        }
        
        mSpriteName = emojName;


        if (curSprite != null)
        {
            mIconImage.sprite = curSprite;
        }
    }

    private void InitButton()
    {
        mItemButton.onClick.AddListener(OnItemButtonClick);
    }

    void Start()
    {

    }

    private void AddMonos()
    {
        mIconImage = null;
        mItemButton = null;
    }

    private void DoEveryDayShow()
    {
    }

    /// <summary>
    /// Ignored when no owning page has been assigned to mFather.
    /// </summary>
    private void OnItemButtonClick()
    {
        if (mFather != null)
        {
            mFather.OnClickEmojBtn(this.gameObject, mSpriteName);
        }
    }

    private void OnEnable()
    {
        mItemButton.onClick.AddListener(OnItemButtonClick);
    }

    private void SendEmotion()
    {
        if (mFather != null)
        {
            mFather.OnClickEmojBtn(this.gameObject, mSpriteName);
        }
    }

    private void InitString()
    {
        mItemButton.onClick.AddListener(OnItemButtonClick);
    }
}
