using UnityEngine;
using UnityEngine.UI;

namespace Game13
{
    /// <summary>
    /// Rule panel of the SICBO table, opened and closed by UIGame13Root.TogglePanel.
    /// </summary>
    public class UIGame13DataRule : MonoBehaviour
    {
        [SerializeField]
        private Button m_BkgButton;
        [SerializeField]
        private Button m_CloseButtonH;
        [SerializeField]
        private Button m_CloseButtonV;

        [SerializeField]
        private UIGame13CustomizeSlide m_CustomizeSlideH;
        [SerializeField]
        private UIGame13CustomizeSlide m_CustomizeSlideV;

        void OnDestroy()
        {
            m_BkgButton = null;
            m_CloseButtonH = null;
            m_CloseButtonV = null;
        }

        /// <summary>
        /// Flips visibility and ignores isVertical; returns true only when the panel ends up shown.
        /// </summary>
        internal bool Open(bool isVertical)
        {
            if (gameObject.activeSelf)
            {
                Close();
                return false;
            }
            gameObject.SetActive(true);
            m_BkgButton.onClick.AddListener(OnCloseClick);
            m_CloseButtonH.onClick.AddListener(OnCloseClick);
            m_CloseButtonV.onClick.AddListener(OnCloseClick);
            m_CustomizeSlideH.SetValue(1);
            m_CustomizeSlideV.SetValue(1);
            return true;
        }

        /// <summary>
        /// Removes the close listeners and hides the panel.
        /// </summary>
        internal void Close()
        {
            m_BkgButton.onClick.RemoveAllListeners();
            m_CloseButtonH.onClick.RemoveAllListeners();
            m_CloseButtonV.onClick.RemoveAllListeners();
            gameObject.SetActive(false);
        }

        private static void OnCloseClick()
        {
            UIGame13Root.GetInstance().TogglePanel(PanelType.CloseAll);
        }
    }
}
