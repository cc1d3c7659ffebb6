/*
 * Animates a row of multiplier labels as a highlight that bounces from end to end and then settles
 * on a chosen index. Start_Jump cancels any running sweep and starts IE_StartJump. That coroutine
 * steps a scan index once per tick, paints it and its neighbours through Set_MultiplierText, and
 * finally leaves the landing background pulsing. Stop_Jump cancels the sweep and the pulse, then
 * repaints around _curIndex. The coroutine sets _curIndex to the destination first, so an
 * interrupted sweep snaps to its end.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

internal sealed class UIGame18TextForMultiplier : MonoBehaviour
{
    [SerializeField]
    private Text[] m_MultiplierTextAry;
    [SerializeField]
    private Image[] m_MultiplierTextImgArg;

    private Coroutine _jumpCor;
    private Tweener _flickTw;
    /// <summary>
    /// +1 sweeps toward higher indices and -1 toward lower ones; the value is kept between sweeps
    /// and flips once more on landing, so the next sweep starts heading back the way the last one
    /// came.
    /// </summary>
    private int _jumpDirection = 1;

    private enum SelectStatus
    {
        Default,
        Neighbor,
        Middle
    }
    private int _curIndex = 1;
    private float _jumpClipTime = 0.05f;
    private float _flickTime = 0.2f;
    /// <summary>
    /// End-to-end bounces made before the scan heads for its destination.
    /// </summary>
    private int _jumpLaps = 4;

    /// <summary>
    /// Example with 5 labels, _curIndex 1, direction +1, 4 laps and nextIndex 3: the scan runs 1→4,
    /// 4→0, 0→4, 4→0, and after that fourth bounce the target becomes 3, so it climbs 0→3 and
    /// stops.
    /// </summary>
    private IEnumerator IE_StartJump(int nextIndex)
    {
        int targetIndex = _jumpDirection > 0 ? m_MultiplierTextAry.Length - 1 : 0;
        int loopCount = _jumpLaps;
        int scanIndex = _curIndex;

        _curIndex = nextIndex;
        targetIndex = loopCount > 0 ? targetIndex : nextIndex;
        while (true)
        {
            // The cell two steps behind is reset to Default to erase the trail; out-of-range
            // indices are skipped by Set_MultiplierText.
            Set_MultiplierText(scanIndex - _jumpDirection * 2, SelectStatus.Default);
            Set_MultiplierText(scanIndex - _jumpDirection, SelectStatus.Neighbor);
            Set_MultiplierText(scanIndex, SelectStatus.Middle);
            Set_MultiplierText(scanIndex + _jumpDirection, SelectStatus.Neighbor);

            // Reaching the target or leaving the array counts as a bounce: one lap is spent and
            // the direction flips, and once the laps run out the target becomes nextIndex.
            if (scanIndex == targetIndex || scanIndex < 0 || scanIndex >= m_MultiplierTextAry.Length)
            {
                loopCount -= 1;
                _jumpDirection *= -1;
                targetIndex = _jumpDirection > 0 ? m_MultiplierTextAry.Length - 1 : 0;
                targetIndex = loopCount > 0 ? targetIndex : nextIndex;

                // If the destination is the end just bounced off, the sweep ends here instead of
                // walking away from it.
                if (scanIndex == targetIndex)
                    loopCount = -1;
            }

            scanIndex = scanIndex + _jumpDirection;

            // The break comes after the wait, so the landing frame stays on screen for one tick.
            yield return new WaitForSeconds(_jumpClipTime);
            if (loopCount < 0)
                break;
        }

        // Set_MultiplierText resets scale to one, which is how a later repaint undoes this pulse.
        _flickTw = m_MultiplierTextImgArg[_curIndex].rectTransform.DOScale(1.3f, _flickTime).SetLoops(-1);
        _jumpCor = null;
    }

    private void Set_MultiplierText(int index, SelectStatus targetStatus)
    {
        // Both arrays are read with the same index, so the image array must be at least as long as
        // the text array.
        if (m_MultiplierTextAry == null || m_MultiplierTextImgArg == null)
            return;

        if (index < 0 || m_MultiplierTextAry.Length <= index)
            return;

        Color fontColor = Color.white;
        Color bgColor = Color.white;
        switch (targetStatus)
        {
            case SelectStatus.Default:                
                fontColor = new Color(  0.0f / 255.0f, 109.0f / 255.0f, 255 / 255.0f, 1);
                bgColor = new Color(    0.0f / 255.0f,   0.0f / 255.0f,   0 / 255.0f, 0);
                break;
            case SelectStatus.Neighbor:
                fontColor = Color.white;
                bgColor = new Color(    0.0f / 255.0f,   0.0f / 255.0f,   0 / 255.0f, 0);
                break;
            case SelectStatus.Middle:
                fontColor = new Color(  0.0f / 255.0f,   0.0f / 255.0f,   0 / 255.0f, 0);
                bgColor = Color.white;
                break;
            default:
                break;
        }

        m_MultiplierTextAry[index].color = fontColor;
        m_MultiplierTextImgArg[index].color = bgColor;
        m_MultiplierTextImgArg[index].rectTransform.localScale = Vector3.one;
    }

    /// <summary>
    /// Paints a static selection without changing _curIndex or stopping a sweep; it does nothing
    /// for an out-of-range index or for a row of three or fewer labels.
    /// </summary>
    internal void Show_Select(int index)
    {
        if (0 <= index && index < m_MultiplierTextAry.Length)
        {
            var enSelectStatus = SelectStatus.Default;
            if (m_MultiplierTextAry != null && 3 < m_MultiplierTextAry.Length)
            {
                for (int i = 0; i < m_MultiplierTextAry.Length; i++)
                {
                    if (Mathf.Abs(index - i) == 1)
                        enSelectStatus = SelectStatus.Neighbor;
                    else if ((index - i) == 0)
                        enSelectStatus = SelectStatus.Middle;
                    else
                        enSelectStatus = SelectStatus.Default;

                    Set_MultiplierText(i, enSelectStatus);
                }
            }
        }
    }

    internal void Stop_Jump()
    {
        if (null != _jumpCor)
        {
            StopCoroutine(_jumpCor);
            _jumpCor = null;
        }
        if (null != _flickTw)
        {
            _flickTw.Kill(false);
            _flickTw = null;
        }
        if (m_MultiplierTextAry != null && 3 < m_MultiplierTextAry.Length)
        {
            for (int i = 0; i < m_MultiplierTextAry.Length; i++)
            {
                SelectStatus selectStatus = SelectStatus.Default;

                if (Mathf.Abs(_curIndex - i) == 1)
                    selectStatus = SelectStatus.Neighbor;
                else if ((_curIndex - i) == 0)
                    selectStatus = SelectStatus.Middle;
                else
                    selectStatus = SelectStatus.Default;

                Set_MultiplierText(i, selectStatus);
            }
        }
    }

    internal void Start_Jump(int nextIndex)
    {
        // Unity cannot start a coroutine on an inactive GameObject.
        if (false == this.gameObject.activeSelf)
            return;

        Stop_Jump();

        if (0 <= nextIndex && nextIndex < m_MultiplierTextAry.Length)
        {
            _jumpCor = StartCoroutine(IE_StartJump(nextIndex));
        }
    }

    /// <summary>
    /// Resets to index 1 highlighted, with 0 and 2 as neighbours and the direction set to +1; it
    /// does not touch _jumpCor or _flickTw.
    /// </summary>
    internal void Init()
    {
        _curIndex = 1;
        _jumpDirection = 1;
        if (m_MultiplierTextAry != null && 3 < m_MultiplierTextAry.Length)
        {
            Set_MultiplierText(0, SelectStatus.Neighbor);
            Set_MultiplierText(1, SelectStatus.Middle);
            Set_MultiplierText(2, SelectStatus.Neighbor);
            for (int i = 3; i < m_MultiplierTextAry.Length; i++)
            {
                Set_MultiplierText(i, SelectStatus.Default);
            }
        }
    }
}
