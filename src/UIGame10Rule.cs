/*
 * Shows a rule page: fills three title texts from localized strings and wires two close buttons.
 * On each enable, both buttons get a listener that plays the close sound and then calls
 * PageManager.bas with PageManager.uf. Start runs after the first OnEnable and sets the titles
 * once.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIGame10Rule : MonoBehaviour
{
    [SerializeField]
    private Button close;
    [SerializeField]
    private Button close_v;
    private GameObject RenRoom;

    [SerializeField] private GameObject Root_h;
    [SerializeField] private GameObject Root_v;

    [SerializeField]
    private Text title1;
    [SerializeField]
    private Text title2;
    [SerializeField]
    private Text title3;
    private void OnEnable()
    {
        close.onClick.AddListener(() =>
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLOSE));
            PageManager.bas(PageManager.uf);
        });

        // close_v does the same as close: sound first, then the PageManager call.
        close_v.onClick.AddListener(() =>
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLOSE));
            PageManager.bas(PageManager.uf);
        });
    }

    // Start is called before the first frame update
    void Start()
    {
        RenRoom = GameObject.Find("ButtonHoom");
        // Each title comes from its own LocKey through the LocManager singleton, so the text is
        // set once here and not refreshed on later enables.
        var tit1 = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME10BDADuQ_TITLE1);
        var tit2 = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME10BDADuQ_TITLE2);
        var tit3 = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME10BDADuQ_TITLE3);

        // Each {CM} token becomes a comma, so "A{CM} B" shows as "A, B"; other text is left as is.
        title1.text = tit1.Replace("{CM}", ",");
        title2.text = tit2.Replace("{CM}", ",");
        title3.text = tit3.Replace("{CM}", ",");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
