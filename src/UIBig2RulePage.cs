/*
 * Rule page with a landscape layout and a portrait layout. Every frame, Update compares screen
 * width to height and shows one layout root by giving it a Y scale of 1 while collapsing the other
 * with a Y scale of 0. OnEnable attaches one close callback to both close buttons, and
 * RemoveBtnListeners detaches it. The callback plays the localized Big Two close sound and then
 * calls PageManager.bas.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIBig2RulePage : MonoBehaviour
{
    [SerializeField]
    Button btnClose;
    [SerializeField]
    Button btnCloseS;

    [SerializeField]
    private GameObject horizontalRoot = null;

    [SerializeField]
    private GameObject verticalRoot = null;
    private void MEB_OnEnable()
    {
        // Same subscriptions as OnEnable.
        btnClose.onClick.AddListener(BtnCloseClickCallBack);
        btnCloseS.onClick.AddListener(BtnCloseClickCallBack);
    }

    /// <summary>
    /// Both buttons share one callback, so either one has the same effect.
    /// </summary>
    private void OnEnable()
    {
        btnClose.onClick.AddListener(BtnCloseClickCallBack);
        btnCloseS.onClick.AddListener(BtnCloseClickCallBack);
    }
    private void BtnCloseClickCallBack()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_Close));
        PageManager.bas(PageManager.uu);
    }

    // Update is called once per frame
    private void Update()
    {
        // A Y scale of 0 hides a root without deactivating it. A square screen, where width equals
        // height, falls into the portrait branch.
        if(Screen.width>Screen.height)
        {
            horizontalRoot.transform.localScale = new Vector3(1,1,1);
            verticalRoot.transform.localScale = new Vector3(1, 0, 1);
        }
        else
        {
            horizontalRoot.transform.localScale = new Vector3(1, 0, 1);
            verticalRoot.transform.localScale = new Vector3(1, 1, 1);
        }
    }
    /// <summary>
    /// Same layout switch as Update.
    /// </summary>
    private void MEB_Update() {
        if (Screen.width > Screen.height)
        {
            horizontalRoot.transform.localScale = new Vector3(1, 1, 1);
            verticalRoot.transform.localScale = new Vector3(1, 0, 1);
        }
        else
        {
            horizontalRoot.transform.localScale = new Vector3(1, 0, 1);
            verticalRoot.transform.localScale = new Vector3(1, 1, 1);
        }
    }
    void Start()
    {
    }

    void MEB_RemoveBtnListeners()
    {
        btnClose.onClick.RemoveListener(BtnCloseClickCallBack);
        btnCloseS.onClick.RemoveListener(BtnCloseClickCallBack);
    }

  /// <summary>
  /// Detaches the callback from both buttons, reversing OnEnable.
  /// </summary>
  private void RemoveBtnListeners()
  {
    btnClose.onClick.RemoveListener(BtnCloseClickCallBack);
    btnCloseS.onClick.RemoveListener(BtnCloseClickCallBack);
  }

  private void MEB_Awake()
    {
    }

    private void MEB_OnCloseBtnFunc()
    {
        // Same sound and page call as BtnCloseClickCallBack.
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_Close));
        PageManager.bas(PageManager.uu);
    }
}
