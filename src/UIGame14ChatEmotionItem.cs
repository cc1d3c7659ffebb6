/*
 * Shows one emoji in a chat picker and reports clicks to its chat page. SetEmotion sets the icon
 * and stores the emoji name, and while the item is enabled a button click passes this object and
 * that name to mFather.SendEmotion.
 */
using System.Collections.Generic;
using FenbeNex;
using UnityEngine;
using UnityEngine.UI;

public class UIGame14ChatEmotionItem : MonoBehaviour {
    [SerializeField] private Image mIconImage;
    [SerializeField] private Button mItemButton;
    public UIGame14ChatPage mFather;
    private string mSpriteName;
    private List<Sprite> mEmotionLists = new List<Sprite>();

    /// <summary>
    /// The first sprite with a matching name wins. If none matches, the name is still stored and
    /// the previous icon stays.
    /// </summary>
    public void SetEmotion(ChatEmojItem emojItem, Sprite[] sprites) {
        var emojName = emojItem.mEmojName;
        Sprite sprite = null;
        for (var i = 0; i < sprites.Length; i++) {
            if (sprites[i].name == emojName) {
                sprite = sprites[i];
                break;
            }
        }

        mSpriteName = emojName;
        if (sprite != null) mIconImage.sprite = sprite;
    }

    private void OnItemClick() {
        // Clicks do nothing until a page is assigned.
        if (mFather != null) mFather.SendEmotion(gameObject, mSpriteName);
    }

    private void OnDisable() {
        mItemButton.onClick.RemoveListener(OnItemClick);
    }

    /// <summary>
    /// Paired with the removal in OnDisable, so repeated enable cycles never stack duplicate
    /// handlers.
    /// </summary>
    private void OnEnable() {
        mItemButton.onClick.AddListener(OnItemClick);
    }

    private void OnDestroy() {
        mIconImage = null;
        mItemButton = null;
    }

    private void Start() {
    }
}
