/*
 * Wires a back button and a share button to handlers while the component is enabled: back plays a
 * sound and calls PageManager.bas with PageManager.sp, and share plays the same sound and only
 * logs. OnEnable adds the listeners and OnDisable removes the same delegates, so the two stay
 * balanced across repeated toggles.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIBonusPage : MonoBehaviour
{
    [SerializeField]
    private Button mBackButton;
    [SerializeField]
    private Button mShareButton;
    void Start()
    {

    }
    private void OnCloseBonus()
    {
        Debug.Log("关闭Bonus");
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        PageManager.bas(PageManager.sp);
    }
    private void OnDeInit()
    {
        mBackButton.onClick.RemoveListener(OnCloseBonus);
        mShareButton.onClick.RemoveListener(OnClickToShare);
    }
    private void OnDeInitInit()
    {
        mBackButton = null;
        mShareButton = null;
    }




    /// <summary>
    /// Removing the same method-group handlers that OnEnable added keeps a later re-enable from
    /// stacking a second listener on each button.
    /// </summary>
    private void OnDisable()
    {
        mBackButton.onClick.RemoveListener(OnCloseBonus);
        mShareButton.onClick.RemoveListener(OnClickToShare);
    }

    public void OnDeInitialize()
    {
    }

    private void OnInit()
    {
        mBackButton.onClick.AddListener(OnCloseBonus);
        mShareButton.onClick.AddListener(OnClickToShare);
    }
    /// <summary>
    /// Clears the serialized button references when the component is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        mBackButton = null;
        mShareButton = null;
    }
    private void OnClickToShare()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("分享");
    }
    private void OnClickClose()
    {
        Debug.Log("关闭Bonus");
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        PageManager.bas(PageManager.sp);
    }
    private void OnEnable()
    {
        mBackButton.onClick.AddListener(OnCloseBonus);
        mShareButton.onClick.AddListener(OnClickToShare);
    }
    public void OnInitialize()
    {

    }



    private void OnInit2()
    {

    }
    private void OnDeInit3()
    {

        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("分享");
    }

}
