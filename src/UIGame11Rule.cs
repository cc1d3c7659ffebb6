/*
 * Rules panel for one game: on start it fills four title texts from localized strings, and either
 * of its two close buttons plays a close sound and then calls the page manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGame11Rule : MonoBehaviour
{
    #region private fields   
    [SerializeField] private Button close;
    [SerializeField] private Button close_v;
    [SerializeField] private GameObject RenRoom;
    [SerializeField] private GameObject Root_h;
    [SerializeField] private GameObject Root_v;

    [SerializeField] private Text title1, title2, title3, title4;
    #endregion
    /// <summary>
    /// Paired with OnDisable so that toggling the panel never stacks duplicate click handlers on
    /// either button.
    /// </summary>
    void OnEnable()
    {
        close.onClick.AddListener(OnCloseButtonClick);
        close_v.onClick.AddListener(OnCloseButtonClick);
    }

    void OnDisable()
    {
        close.onClick.RemoveListener(OnCloseButtonClick);
        close_v.onClick.RemoveListener(OnCloseButtonClick);
    }

    void Start()
    {
        // Replaces any Inspector value with a scene lookup by name, which is null if no active
        // object has that name.
        RenRoom = GameObject.Find("ButtonHoom");
        string t1 = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME11BDSK_RULE_TITLE1);
        string t2 = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME11BDSK_RULE_TITLE2);
        string t3 = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME11BDSK_RULE_TITLE3);
        string t4 = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME11BDSK_RULE_TITLE4);
        // Each "{CM}" token becomes a comma, so "A{CM} B" displays as "A, B".
        title1.text = t1.Replace("{CM}", ",");
        title2.text = t2.Replace("{CM}", ",");
        title3.text = t3.Replace("{CM}", ",");
        title4.text = t4.Replace("{CM}", ",");
    }

    void OnCloseButtonClick()
    {
        Singleton<SoundManager>.GetInstance()
            .playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetGrabsaSFX(SFXGrabsa.BANDERSK_UICLOSE));
        PageManager.bas(PageManager.um);
    }
}
