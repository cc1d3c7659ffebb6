/*
 * Turns pointer presses on a table chip into callbacks that carry the chip's index. Pointer down
 * fires onTableChipsPress once per press and asks the root UI to react at the touch point. Pointer
 * up re-arms the press, fires onTableChipsExit and closes the floating box.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.EventSystems;

using Game13;

using DG.Tweening;

public class UIGame13TableChipsPress : MonoBehaviour, IPointerDownHandler,IPointerUpHandler
{
	public delegate void PressCallback(int ndx);
	public PressCallback onTableChipsPress;
	public PressCallback onTableChipsExit;

	/// <summary>
	/// Keeps the press callback from being sent again before the pointer is released.
	/// </summary>
	bool isSendPress = false;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private int _ndx;
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private bool _isInput;

	/// <summary>
	/// This index is what both callbacks and the root UI receive to identify the chip.
	/// </summary>
	public int GetChipIndex() { return _ndx; }
	public void SetChipIndex(int value) { _ndx = value; }
	internal bool IsSelected() { return _isInput; }
	internal void SetSelected(bool value) { _isInput = value; }

    public void OnPointerDown(PointerEventData aData)
    {
        if (!isSendPress)
        {
            if (this.onTableChipsPress != null)
            {
                this.onTableChipsPress(this.GetChipIndex());

            }
            isSendPress = true;
        }
        if (UIGame13Root.GetInstance())
        {
            Vector3 mul = new Vector3();
            // Converts the screen touch into a world point on the parent's rect plane; if the
            // conversion fails, the root is not notified.
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(transform.parent.gameObject.GetComponent<RectTransform>(), aData.position, aData.enterEventCamera, out mul))
            {
                UIGame13Root.GetInstance().MyChipTouchedCallback1(this.GetChipIndex(), false, this.IsSelected(), mul);
            }
        }
    }
    public void OnPointerUp(PointerEventData aData)
    {
        // Resetting here lets the next pointer down send a new press.
        isSendPress = false;
		if (this.onTableChipsExit != null){
			this.onTableChipsExit(this.GetChipIndex());

		}

        if (UIGame13Root.GetInstance())
            UIGame13Root.GetInstance().CloseFloatingBox();
    }
}
