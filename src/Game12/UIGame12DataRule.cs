/*
 * Shows and hides the game rules panel. ToggleRulePanel chooses by the panel's own active state.
 * On opening it activates the object, hooks the background and both close buttons to ask
 * UIGame12Root to hide the Rule window, and resets both scroll contents. On closing it removes
 * those listeners and deactivates the object. ResetAndHide performs the closing half whatever the
 * current state.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game12
{
/// <summary>
/// control game ruler
/// </summary>
public class UIGame12DataRule : MonoBehaviour
{
    [SerializeField]
    private Button m_BkgButton;

    [SerializeField]
    private Button m_CloseButtonH;
    [SerializeField]
    private Button m_CloseButtonV;

    /// <summary>
    /// the content of scrollerCustomize
    /// </summary>
    [SerializeField]
    private UIGame12CustomizeSlide m_CustomizeSlideH;
    [SerializeField]
    private UIGame12CustomizeSlide m_CustomizeSlideV;


    void OnDestroy()
    {
        m_BkgButton = null;
        m_CloseButtonH = null;
        m_CloseButtonV = null;
    }

    /// <summary>
    /// remove the close listeners and hide the panel
    /// </summary>
    internal void ResetAndHide()
    {
        // Clearing the listeners here means the next open adds them to empty lists, so repeated
        // open and close cycles do not stack close handlers.
        m_BkgButton.onClick.RemoveAllListeners();
        m_CloseButtonH.onClick.RemoveAllListeners();
        m_CloseButtonV.onClick.RemoveAllListeners();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns the new visibility, true after opening and false after closing; which branch runs
    /// depends only on activeSelf.
    /// </summary>
    internal bool ToggleRulePanel(bool b)
    {
        if (gameObject.activeSelf)
        {
            m_BkgButton.onClick.RemoveAllListeners();
            m_CloseButtonH.onClick.RemoveAllListeners();
            m_CloseButtonV.onClick.RemoveAllListeners();
            gameObject.SetActive(false);
            return false;
        }
        else
        {
            gameObject.SetActive(true);
            m_BkgButton.onClick.AddListener(
                delegate { UIGame12Root.GetInstance().ShowOrHideWindow(NnWindowType.Rule, false); });
            m_CloseButtonH.onClick.AddListener(
                delegate { UIGame12Root.GetInstance().ShowOrHideWindow(NnWindowType.Rule, false); });
            m_CloseButtonV.onClick.AddListener(
                delegate { UIGame12Root.GetInstance().ShowOrHideWindow(NnWindowType.Rule, false); });
            // Both layouts' scroll contents are reset with argument 1 on every open, so the rules
            // start from the same scroll state each time.
            m_CustomizeSlideH.InitializeToReset(1);
            m_CustomizeSlideV.InitializeToReset(1);
            return true;
        }
    }

    private void Start () {
    }

    private void OnEnable () {
    }
}
}
