/*
 * Shows a small panel with a minimum bet, a maximum bet and the odds next to a given world point.
 * Awake caches the RectTransform and hides the panel. Show and ShowValues run the same steps:
 * offset, clamp and rotate the panel, fill the texts, activate it, then widen it to fit the widest
 * text. Close and Hide only deactivate it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Obsato
{
    /// <summary>
    /// Guarantees the RectTransform that Awake caches and the show methods move and resize.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    internal sealed class UIGame7FloatingBox : MonoBehaviour
    {

        #region SERIALIZED FIELD

        [SerializeField]
        private Text m_MinbetValue;
        [SerializeField]
        private Text m_MaxbetValue;
        [SerializeField]
        private Text m_ODDSValue;
        #endregion

        private RectTransform _rectTF;

        #region INTERNAL METHODS

        internal void Show(Vector3 worldpoint, long minbet, long maxbet, float odds, bool isHoild)
        {
            // The offset is 3/5 of the panel height: with height 100 the panel moves 60 left when
            // isHoild is true, or 60 up otherwise. The position is then clamped to ±510 by ±157
            // when rotated and ±400 by ±255 when upright, and z is copied from the parent's world
            // position.
            Vector3 finalPos = Vector3.zero;
            float posX = 0, posY = 0;
            if (isHoild)
            {
                finalPos = worldpoint - new Vector3(_rectTF.sizeDelta.y * 3 / 5, 0);
                posX = Mathf.Clamp(finalPos.x, -510f, 510f);
                posY = Mathf.Clamp(finalPos.y, -157f, 157f);
            }
            else
            {
                finalPos = worldpoint + new Vector3(0, _rectTF.sizeDelta.y * 3 / 5);
                posX = Mathf.Clamp(finalPos.x, -400f, 400f);
                posY = Mathf.Clamp(finalPos.y, -255f, 255f);
            }
            _rectTF.position = new Vector3(posX,
                posY, base.transform.parent.position.z);
            _rectTF.localRotation = Quaternion.Euler(0, 0, isHoild ? 90 : 0);

            // Each text is written only if its reference is assigned; a missing one keeps its old
            // text.
            if (m_MinbetValue)
                m_MinbetValue.text = CoinFormat.Grouped(minbet);
            if (m_MaxbetValue)
                m_MaxbetValue.text =CoinFormat.Grouped(maxbet);
            if (m_ODDSValue)
                m_ODDSValue.text = "x " + odds.ToString();

            // The panel is activated before measuring, so the width is taken after the new texts
            // are in place.
            this.gameObject.SetActive(true);


            // The new width is the widest of the three preferred widths plus 230 in total (120,
            // then 110), e.g. widths 80, 95 and 40 give 325. The height is kept.
            float maxWidth = Mathf.Max(new float[] { m_MinbetValue.preferredWidth, m_MaxbetValue.preferredWidth, m_ODDSValue.preferredWidth });
            maxWidth += 120f;

            _rectTF.sizeDelta = new Vector2(maxWidth + 110f, _rectTF.sizeDelta.y);

        }

        internal void Close()
        {
            base.gameObject.SetActive(false);
        }

        #endregion

        #region UNITY CALLBACKS

        internal void Hide()
        {
            base.gameObject.SetActive(false);
        }

        void Awake()
        {
            // The panel starts hidden until Show or ShowValues is called.
            _rectTF = GetComponent<RectTransform>();
            this.gameObject.SetActive(false);
        }

        internal void ShowValues(Vector3 worldpoint, long minbet, long maxbet, float odds, bool rotated)
        {
            Vector3 offsetPos;
            float clampedX;
            float clampedY;
            float offset = _rectTF.sizeDelta.y * 3 / 5;
            if (rotated)
            {
                offsetPos = worldpoint - new Vector3(offset, 0);
                clampedX = Mathf.Clamp(offsetPos.x, -510f, 510f);
                clampedY = Mathf.Clamp(offsetPos.y, -157f, 157f);
            }
            else
            {
                offsetPos = worldpoint + new Vector3(0, offset);
                clampedX = Mathf.Clamp(offsetPos.x, -400f, 400f);
                clampedY = Mathf.Clamp(offsetPos.y, -255f, 255f);
            }
            _rectTF.position = new Vector3(clampedX, clampedY, base.transform.parent.position.z);
            _rectTF.localRotation = Quaternion.Euler(0, 0, rotated ? 90 : 0);

            if (m_MinbetValue)
                m_MinbetValue.text = CoinFormat.Grouped(minbet);
            if (m_MaxbetValue)
                m_MaxbetValue.text = CoinFormat.Grouped(maxbet);
            if (m_ODDSValue)
                m_ODDSValue.text = "x " + odds.ToString();

            this.gameObject.SetActive(true);

            float widest = Mathf.Max(new float[] { m_MinbetValue.preferredWidth, m_MaxbetValue.preferredWidth, m_ODDSValue.preferredWidth }) + 120f;
            _rectTF.sizeDelta = new Vector2(widest + 110f, _rectTF.sizeDelta.y);
        }

        #endregion
    }
}
