/*
 * Reports presses and releases on one table's chip area, identified by TableIndex, and drives the
 * root UI's float box. A pointer-down fires onTableChipsPress once until the matching pointer-up.
 * It then asks UIGame7Root to open the float box at the touch point, passing the Chips_Val and
 * Combination_Val flags. A pointer-up clears the pressed state, fires onTableChipsExit and closes
 * the box.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class UIGame7TableChipsPress : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	private int mTableIndex;
	public delegate void ChipsPressDelegate(int index);
	public UIGame7TableChipsPress.ChipsPressDelegate onTableChipsPress;
	public UIGame7TableChipsPress.ChipsPressDelegate onTableChipsExit;
	private bool mIsPressed;
	public int TableIndex
	{
		get
		{
			return this.mTableIndex;
		}
		set
		{
			this.mTableIndex = value;
		}
	}
	public void OnPointerDown(PointerEventData eventData)
	{
		// The flag stops a second pointer-down before release from firing the press callback
		// again. The float box is still reopened on every pointer-down.
		if (!this.mIsPressed)
		{
			UIGame7TableChipsPress.ChipsPressDelegate onTableChipsPress = this.onTableChipsPress;
			if (onTableChipsPress != null)
			{
				onTableChipsPress(this.TableIndex);
			}
			this.mIsPressed = true;
		}
		if (Obsato.UIGame7Root.Instance)
		{
			Vector3 worldPoint = default(Vector3);
			// Converts the screen touch position into world space on the parent's RectTransform
			// plane, using the entering camera. If the conversion fails, no box is opened.
			if (RectTransformUtility.ScreenPointToWorldPointInRectangle(base.transform.parent.gameObject.GetComponent<RectTransform>(), eventData.position, eventData.enterEventCamera, out worldPoint))
			{
				Obsato.UIGame7Root.Instance.OpenFLoatBoxWillChipsPressDown(this.TableIndex, this.Chips_Val, this.Combination_Val, worldPoint);
			}
		}
	}
	private bool mChipsVal;
	internal bool Chips_Val
	{
		get
		{
			return this.mChipsVal;
		}
		set
		{
			this.mChipsVal = value;
		}
	}
	private bool mCombinationVal;
	internal bool Combination_Val
	{
		get
		{
			return this.mCombinationVal;
		}
		set
		{
			this.mCombinationVal = value;
		}
	}
	public void OnPointerUp(PointerEventData eventData)
	{
		// Reset first, so the next pointer-down fires onTableChipsPress again.
		this.mIsPressed = false;
		UIGame7TableChipsPress.ChipsPressDelegate onTableChipsExit = this.onTableChipsExit;
		if (onTableChipsExit != null)
		{
			onTableChipsExit(this.TableIndex);
		}
		// If the root is absent, only the exit callback runs.
		if (Obsato.UIGame7Root.Instance)
		{
			Obsato.UIGame7Root.Instance.CloseFLoatBoxWillChipsPressUp();
		}
	}
}
