/*
 * Forwards pointer presses and hovers on a card to the game root's card manager, passing the
 * card's own transform. It also shows or hides the card's first child as its selection highlight.
 */
using UnityEngine;

using DG.Tweening;
using UnityEngine.EventSystems;

/// <summary>
/// 卡牌上的标志位脚本，用于传入到不同的管理类
/// </summary>
public class CardMove : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler
{
    /// <summary>
    /// First child of the card, used as the highlight. It is cached in Start or on first use, so
    /// highlight calls work even before Start has run.
    /// </summary>
    Transform select;

    public void OnPointerDown(PointerEventData eventData)
    {
        UIGame14Root.GetInstance().cardManager.OnPointerDown(transform);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        UIGame14Root.GetInstance().cardManager.OnPointerEnter(transform);
    }

    /// <summary>
    /// Same as ChangeBetColor. It throws if the card has no child, because GetChild(0) needs at
    /// least one.
    /// </summary>
    public void _isSelect(bool isSelect)
    {
        if(select == null)
        {
            select = transform.GetChild(0);
        }
        select.gameObject.SetActive(isSelect);
    }


    public void OnCardPointerDown(PointerEventData eventData)
    {
        UIGame14Root.GetInstance().cardManager.OnPointerDown(transform);
    }

    public void OnCardPointerEnter(PointerEventData eventData)
    {
        UIGame14Root.GetInstance().cardManager.OnPointerEnter(transform);
    }

    private void Start()
    {
        select = transform.GetChild(0);
    }

    public void ChangeBetColor(bool isSelect)
    {
        if (select == null)
        {
            select = transform.GetChild(0);
        }
        select.gameObject.SetActive(isSelect);
    }
}
