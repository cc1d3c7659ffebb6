/*
 * Keeps a separate Scrollbar and this object's ScrollRect in sync along one axis. Awake caches the
 * ScrollRect, and Start locks scrolling to the configured axis and subscribes a handler to each
 * control's change event. Each handler copies the new normalized value into the other control, so
 * dragging either one moves both.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(ScrollRect))]
public class UIGame13CustomizeSlide : MonoBehaviour {

	[SerializeField]
	private enScrollForward m_enScrollForward = enScrollForward.Vertical;
	[SerializeField]
	private float m_StartValue = 1f;
	[SerializeField]
	private Scrollbar m_ScrollBar;
	private ScrollRect m_ScrollRect;

	public enum enScrollForward {
		Horizontal,
		Vertical,
	}
	#region public Method
	/// <summary>
	/// The value is an int, so only whole normalized positions can be set, such as 0 or 1 at the
	/// two ends. The scrollbar and the scroll rect are both assigned directly.
	/// </summary>
	public void SetValue(int value) {
		m_ScrollBar.value = value;
		switch (m_enScrollForward) {
			case enScrollForward.Horizontal:
				m_ScrollRect.horizontalNormalizedPosition = value;
				break;
			case enScrollForward.Vertical:
				m_ScrollRect.verticalNormalizedPosition = value;
				break;
			default:
				break;
		}
	}
	#endregion

	#region private Method
	private void OnScrollBarValueChange(float value) {
		switch (m_enScrollForward) {
			case enScrollForward.Horizontal:
				m_ScrollRect.horizontalNormalizedPosition = value;
				break;
			case enScrollForward.Vertical:
				m_ScrollRect.verticalNormalizedPosition = value;
				break;
			default:
				break;
		}
	}
	/// <summary>
	/// Copies only the component matching the configured axis. The other component of the scroll
	/// position is ignored.
	/// </summary>
	private void OnScroolRectValueChange(Vector2 value) {
		switch (m_enScrollForward) {
			case enScrollForward.Horizontal:
				m_ScrollBar.value = value.x;
				break;
			case enScrollForward.Vertical:
				m_ScrollBar.value = value.y;
				break;
			default:
				break;
		}
	}
	#endregion

	#region entry
	private void Awake() {
		m_ScrollRect = GetComponent<ScrollRect>();
	}
	
	/// <summary>
	/// Start, not Awake, does the subscription, so m_ScrollRect is already cached by Awake when the
	/// listeners are added.
	/// </summary>
	void Start() {
		switch (m_enScrollForward) {
			case enScrollForward.Horizontal:
				m_ScrollRect.horizontal = true;
				m_ScrollRect.vertical = false;
				break;
			case enScrollForward.Vertical:
				m_ScrollRect.horizontal = false;
				m_ScrollRect.vertical = true;
				break;
			default:
				break;
		}
		m_ScrollBar.onValueChanged.AddListener(OnScrollBarValueChange);
		m_ScrollRect.onValueChanged.AddListener(OnScroolRectValueChange);
	}
	
	private void OnDestroy() {
		m_ScrollBar = null;
		m_ScrollRect = null;
	}
	#endregion
}
