/*
 * Turns pointer press and release on a table chip area into chip-move calls on UIGame12Root. The
 * first pointer-down after a release fires onTableChipsPress with cIndex, every pointer-down
 * starts a chip move at the touch point, and pointer-up fires onTableChipsExit and stops the move.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Game12;
using DG.Tweening;

public class UIGame12TableChipsPress : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{

    public delegate void TableChipsPressFunc(int pIndex);
    public TableChipsPressFunc onTableChipsPress;
    public TableChipsPressFunc onTableChipsExit;

    private int mIndex;
    private bool mIsBet;
    /// <summary>
    /// Keeps onTableChipsPress from firing again until OnPointerUp clears this flag.
    /// </summary>
    private bool mHasPress = false;
    public int cIndex { get { return mIndex; } set { mIndex = value; } }
    internal bool cIsBet { get { return mIsBet; } set { mIsBet = value; } }

    public void OnPointerUp(PointerEventData eventData)
    {
        mHasPress = false;

        if (onTableChipsExit != null)
        {
            onTableChipsExit(cIndex);
        }

        // Skipped when no root instance exists, so a release still clears the flag and fires the
        // exit callback.
        if(UIGame12Root.GetInstance() != null)
        {
            UIGame12Root.GetInstance().StopChipsMove();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!mHasPress)
        {
            if (onTableChipsPress != null)
            {
                onTableChipsPress(cIndex);
            }

            mHasPress = true;
        }
        
        if (UIGame12Root.GetInstance() != null)
        {
            var canvasLocalPosition = new Vector3();
            // Converts the screen touch point to a world position on the plane of the parent's
            // RectTransform, using the event's camera; if the conversion fails no move starts.
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(transform.parent.gameObject.GetComponent<RectTransform>(), eventData.position, eventData.enterEventCamera, out canvasLocalPosition))
            {
                UIGame12Root.GetInstance().StartChipsMove(cIndex, false, mIsBet, canvasLocalPosition);
            }
        }
    }
}
