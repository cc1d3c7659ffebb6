/*
 * A single selectable head icon: Init stores a sprite, an ID and a callback, and a click plays a
 * sound and passes this item to the callback. Lock and Unlock switch between the plain icon and
 * the masked icon with its mark, which UIProfilePage uses to show the selected head.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIProfilePageItem : MonoBehaviour
{

    //头像选择
    public delegate void onHeadItemEventHandler(UIProfilePageItem node);
    /// <summary>
    /// Set by Init or Show; while null, a click only plays the sound.
    /// </summary>
    public onHeadItemEventHandler onHeadItemEvent = null;

    [SerializeField]
    private Button mHeadItemButton = null;

    [SerializeField]
    private Image mIconImage = null;

    [SerializeField]
    private Image mIconMaskImage = null;

    [SerializeField]
    private Image mMarkImage = null;

    private int mID = 0;

    void OnButtonClick()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        if (onHeadItemEvent != null)
        { 
            onHeadItemEvent(this);
        }
        
    }

    void OnDestroy()
    {
        mHeadItemButton = null;
        mIconImage = null;
        mIconMaskImage = null;
        mMarkImage = null;
        onHeadItemEvent = null;
    }

    /// <summary>
    /// Hides the plain icon and shows the masked copy plus the mark; Hide produces the same state.
    /// </summary>
    public void Lock()
    {
        mIconImage.gameObject.SetActive(false);
        mIconMaskImage.gameObject.SetActive(true);
        mMarkImage.gameObject.SetActive(true);
    }

    public int getID()
    {
        return mID;
    }

    public void Init(Sprite icon,int id,onHeadItemEventHandler onHeadItemEvent)
    {
        this.onHeadItemEvent = onHeadItemEvent;
        this.mID = id;
        // Both images get the same sprite, so Lock and Unlock show the same picture, masked or
        // not.
        mIconImage.sprite = icon;
        mIconMaskImage.sprite = icon;
    }

    public void Hide()
    {
        mIconImage.gameObject.SetActive(false);
        mIconMaskImage.gameObject.SetActive(true);
        mMarkImage.gameObject.SetActive(true);
    }

    public void Unlock()
    {
        mIconImage.gameObject.SetActive(true);
        mIconMaskImage.gameObject.SetActive(false);
        mMarkImage.gameObject.SetActive(false);
    }

    public int GetID()
    {
        return mID;
    }

    // Use this for initialization  
    void Start()
    {
    }

    private void OnEnable()
    {
        // The click listener follows the active state, added here and removed in OnDisable.
        mHeadItemButton.onClick.AddListener(OnButtonClick);
    }

    private void OnDisable()
    {
        mHeadItemButton.onClick.RemoveListener(OnButtonClick);
    }

    public void Show(Sprite icon, int id, onHeadItemEventHandler onHeadItemEvent)
    {
        this.onHeadItemEvent = onHeadItemEvent;
        this.mID = id;
        mIconImage.sprite = icon;
        mIconMaskImage.sprite = icon;
    }

}
