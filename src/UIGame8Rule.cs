using System;
using UnityEngine;
using UnityEngine.UI;

public class UIGame8Rule : MonoBehaviour
{
    [SerializeField] private Button close;
    /// <summary>
    /// Both close buttons run the same Onclose handler.
    /// </summary>
    [SerializeField] private Button close_v;

    private GameObject RenRoom;

    [SerializeField] private GameObject Root_h;
    [SerializeField] private GameObject Root_v;

    [SerializeField] private Text text1;

    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find searches active scene objects by exact name and yields null if none
        // matches.
        RenRoom = GameObject.Find("ButtonHoom");

        var text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME8BDDADU_RULESTitle);
        // Swaps each "{CM}" placeholder in the localized title text for a literal comma.
        text1.text = text.Replace("{CM}", ",");
    }

    private void OnDisable()
    {
        // Removes the listeners added in OnEnable, so re-enabling the panel does not register
        // Onclose twice per button.
        close.onClick.RemoveListener(Onclose);
        close_v.onClick.RemoveListener(Onclose);
    }
    private void OnEnable()
    {
        close.onClick.AddListener(Onclose);
        close_v.onClick.AddListener(Onclose);
    }

    private void Onclose()
    {
        // Plays the close sound effect looked up through LocManager.
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLOSE));

        PageManager.bas(PageManager.tq);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
