/*
 * Tracks the cards chosen during one touch by adding or toggling them in a transform list and in a
 * parallel list of their names parsed as integers, showing each card's highlight. Update watches
 * the first touch and marks a press on Began. On Ended or Canceled it animates the chosen cards,
 * turns off their highlights and empties both lists. The static Instance is set in Awake, so
 * callers can reach it only after that.
 */
using System.Collections.Generic;
using UnityEngine;

using DG.Tweening;
public class SelectManager : MonoBehaviour
{
    public static SelectManager Instance;//单例化

    /// <summary>
    /// Kept in step with listint, so index i of each list refers to the same card; every add and
    /// remove touches both.
    /// </summary>
    private List<Transform> temp = new List<Transform>();//被点击的牌组
    private List<int> listint = new List<int>();//牌大小的List，用于传给服务器
    private float originalY;//原始位置
    private float up = 34f;//改变后的位置
    private bool isPointerDown = false;//临时记录玩家是否点击了鼠标，如果不使用弃牌按钮会很容易导致玩家拖拽牌组选到了不必要的牌
    private bool m_bPointerDown = false;//尝试保存isPointerDown


    // Start is called before the first frame update
    void Start()
    {
        temp = new List<Transform>();
        isPointerDown = false;
        temp.Clear();
    }

    // Update is called once per frame
    void Update()
    {
        // Only the first touch is read. With no touches, the flag and both lists are left
        // unchanged.
        if (Input.touchCount == 0)
        {
            return;
        }

        if (Input.GetTouch(0).phase == TouchPhase.Began)//判断是否点击鼠标，是否需要拖牌
        {
            isPointerDown = true;
        }

        if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)//判断是否松开鼠标，
        {                                                                                                 //是否需要回弹牌组
            isPointerDown = false;
            ResetPos();
            // The transforms and their values in listint are cleared together, so each touch
            // starts with an empty selection.
            temp.Clear();
            listint.Clear();
        }
    }

    public void AddCard(Transform _card)//将被点击过和被拖拽中的牌添加到集合中
    {
        temp.Add(_card);
        // Card names must parse as integers, or int.Parse throws before the card is added to temp.
        listint.Add(int.Parse(_card.name));
        _card.GetComponent<CardMove>()._isSelect(true);
        Debug.Log("当前点击起来的卡组为" + temp.Count);
        m_bPointerDown = true;
    }

    void ResetPos()//回弹牌组
    {
        m_bPointerDown = false;
        for (int i = 0; i < temp.Count; i++)
        {
            // With originalY at 0 and up at 34, a card at y 0 moves to 34 and a card at 34 moves
            // to 0, over 0.3 seconds.
            float _up = temp[i].localPosition.y == originalY ? up : originalY;//判断当前牌的位置，如果在最低处返回抬起高度，否则返回最低高度
            temp[i].DOLocalMoveY(_up, 0.3f);//执行DOTween移动动画
            temp[i].GetComponent<CardMove>()._isSelect(false);//关闭牌的选择状态
        }
    }


    public void ChangeSelectCardList(Transform _card)//改变牌的状态，将拖拽和点击起来的牌放到选择队列中
    {
        Debug.Log("当前拖拽状态" + isPointerDown);
        // The selection changes only between a touch's Began and its Ended or Canceled, so cards
        // hovered with no touch down are ignored.
        if (isPointerDown)//如果鼠标按下
        {
            // When the card is already in the list, the most recently added entry is removed from
            // both lists and its highlight is cleared.
            if (temp.Contains(_card))//如果集合中有移动到的牌
            {
                temp[temp.Count - 1].GetComponent<CardMove>()._isSelect(false);//先重置该牌的状态
                temp.RemoveAt(temp.Count - 1);//删除该牌
                listint.RemoveAt(listint.Count - 1);//删除该牌的值
            }
            else//否则添加该牌
            {
                temp.Add(_card);
                listint.Add(int.Parse(_card.name));
                _card.GetComponent<CardMove>()._isSelect(true);
            }
        }
    }



    private void Awake()
    {
        Instance = this;
    }

    public void SelectCard2(Transform _card)//改变牌的状态，将拖拽和点击起来的牌放到选择队列中
    {
        Debug.Log("当前拖拽状态" + isPointerDown);
        if (isPointerDown)//如果鼠标按下
        {
            if (temp.Contains(_card))//如果集合中有移动到的牌
            {
                temp[temp.Count - 1].GetComponent<CardMove>()._isSelect(false);//先重置该牌的状态
                temp.RemoveAt(temp.Count - 1);//删除该牌
                listint.RemoveAt(listint.Count - 1);//删除该牌的值
            }
            else//否则添加该牌
            {
                temp.Add(_card);
                listint.Add(int.Parse(_card.name));
                _card.GetComponent<CardMove>()._isSelect(true);
            }
        }
    }

    public void AddCard2(Transform _card)//将被点击过和被拖拽中的牌添加到集合中
    {
        temp.Add(_card);
        listint.Add(int.Parse(_card.name));
        _card.GetComponent<CardMove>()._isSelect(true);
        Debug.Log("当前点击起来的卡组为" + temp.Count);
        m_bPointerDown = true;
    }
}
