using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine;

/// <summary>
/// 此list滑动用的。  经常用到。
/// </summary>
class InfiniteLoopView : MonoBehaviour {

    /// <summary>
    /// The slider face.
    /// </summary>
    [Header("The slider face")]
    [Space( 10)]
    [SerializeField]
    protected SliderFace m_enSliderFace = SliderFace.Horizontal;

    /// <summary>
    /// 水平的
    /// </summary>
    internal enum SliderFace {
        Horizontal,
        Vertical,
    }



    /// <summary>
    /// The position curve.
    /// </summary>
    [SerializeField]
    AnimationCurve m_PositionCurve = new AnimationCurve(new Keyframe(0, -0.5f), new Keyframe(1, 0.5f));
    /// <summary>
    /// The scale curve.
    /// </summary>
    [SerializeField]
    protected AnimationCurve m_ScaleCurve = new AnimationCurve(new Keyframe(0, 0.5f), new Keyframe(0.5f, 1));
    /// <summary>
    /// The depth curve.
    /// </summary>
    [SerializeField]
    AnimationCurve m_DepthCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0));

    /// <summary>
    /// The m_f horizontal interval width.
    /// </summary>
    [SerializeField]
    protected float m_fXIntervalWidth = 200f;

    /// <summary>
    /// The m_f vertical interval width.
    /// </summary>
    [SerializeField]
    protected float m_fYIntervalWidth = 250f;

    /// <summary>
    /// The _f total horizontal width.
    /// </summary>
    protected float _fTotalHorizontalWIdth = 600;

    /// <summary>
    /// The m_f lerp time.
    /// </summary>
    [SerializeField]
    float m_fLerpTime = 0.2f;

    /// <summary>
    /// The m_b is tween now.
    /// </summary>
    [SerializeField]
    protected bool m_bIsTweenNow = true;

    /// <summary>
    /// The m_b can change item status.
    /// </summary>
    protected bool _bCanChangeItemStatus = true;

    /// <summary>
    /// The _f factor.
    /// </summary>
    protected float _fFactor = 0.2f;

    /// <summary>
    /// The m_f cur horizontal value.
    /// </summary>
    [SerializeField]
    protected float m_fCurHorizontalValue = 0.5f;

    /// <summary>
    /// The cur duringt time.
    /// </summary>
    float _fCurDuringTime = 0;

    /// <summary>
    /// The m_f origin horizontal value.
    /// </summary>
    [SerializeField]
    float m_fOriginHorizontalValue = 0.1f;

    /// <summary>
    /// The m_f move factor.
    /// </summary>
    [SerializeField]
    float m_fMoveFactor = 0.005f;

    /// <summary>
    /// The m_ item lst.
    /// </summary>
    protected List<InfiniteLoopViewItem> m_ItemLst = new List<InfiniteLoopViewItem>();

    /// <summary>
    /// The m_ item sorted lst.
    /// </summary>
    protected List<InfiniteLoopViewItem> m_ItemSortedLst = new List<InfiniteLoopViewItem>();

    /// <summary>
    /// The m_left button.
    /// </summary>
    [SerializeField]
    protected Button m_LeftButton;

    /// <summary>
    /// The m_right button.
    /// </summary>
    [SerializeField]
    protected Button m_RightButton;

    /// <summary>
    /// The m_i start index.
    /// </summary>
    [SerializeField]
    protected int m_iStartIndex = 0;

    /// <summary>
    /// The m_f y fixed value
    /// </summary>
    [SerializeField]
    protected float m_fYFixedValue = 0;

    /// <summary>
    /// The m_f X fixed value
    /// </summary>
    [SerializeField]
    protected float m_fXFixedValue = 0;

    /// <summary>
    /// The _i cur index.
    /// </summary>
    protected int _iCurIndex = 0;

    /// <summary>
    /// The _cur item.
    /// </summary>
    protected InfiniteLoopViewItem _curItem;

    /// <summary>
    /// The _pre item.
    /// </summary>
    InfiniteLoopViewItem _preItem;
    

    /// <summary>
    /// The instance.
    /// </summary>
    internal static InfiniteLoopView Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        refreshListItemState();

        // Init is delayed by a short Invoke so that Destroy calls made in refreshListItemState
        // have taken effect before the children are collected again.
        Invoke("Init", 0.01f);
    }



    /// <summary>
    /// 抽出函数 刷新思路是 把一次性到位的物体销毁
    /// </summary>
    void refreshListItemState()
    {
        // With no ignore list, every item is kept.
        if (Singleton<LoginManager>.GetInstance().HotGameIds == null || Singleton<LoginManager>.GetInstance().HotGameIds.Length == 0) return;

        var ivItemObjectLst = GetComponentsInChildren<InfiniteLoopViewItem>();
        if (ivItemObjectLst != null)
        {
            bool needExcept = false;
            for (int i = 0; i < ivItemObjectLst.Length; i++)
            {
                // Item "17" is kept when any of the ids 17 to 21 is in the ignore list, not only
                // its own id.
                if (ivItemObjectLst[i].gameObject.name == "17")
                {
                    needExcept = false;
                    for (int except = 0; except < Singleton<LoginManager>.GetInstance().HotGameIds.Length; except++)
                    {
                        if (Singleton<LoginManager>.GetInstance().HotGameIds[except] == 17 || Singleton<LoginManager>.GetInstance().HotGameIds[except] == 18 || Singleton<LoginManager>.GetInstance().HotGameIds[except] == 19 || Singleton<LoginManager>.GetInstance().HotGameIds[except] == 20 || Singleton<LoginManager>.GetInstance().HotGameIds[except] == 21)
                        {
                            needExcept = true;
                            break;
                        }
                    }
                }
                else if (ivItemObjectLst[i].gameObject.name != "4"
                && ivItemObjectLst[i].gameObject.name != "5"
                && ivItemObjectLst[i].gameObject.name != "6"
                && ivItemObjectLst[i].gameObject.name != "7"
                && !ivItemObjectLst[i].gameObject.name.EndsWith("_dontdestroy"))
                {
                    needExcept = false;
                    for (int except = 0; except < Singleton<LoginManager>.GetInstance().HotGameIds.Length; except++)
                    {
                        if (Singleton<LoginManager>.GetInstance().HotGameIds[except].ToString().Equals(ivItemObjectLst[i].gameObject.name))
                        {
                            needExcept = true;
                            break;
                        }
                    }
                }
                else
                {
                    //特殊物体不理会
                    needExcept = true;
                }

                //关掉不在例外内的
                if (needExcept == false) Destroy(ivItemObjectLst[i].gameObject);
            }
        }
    }

    internal virtual void Init()
    {
        m_ItemLst.Clear();
        m_ItemLst.AddRange(GetComponentsInChildren<InfiniteLoopViewItem>());
        if (m_ItemLst.Count > 0)
        {
            //注册的功能模块
            doInitItemByFunctionDesign();
        }


        var nItemCount = m_ItemLst.Count;
        if (nItemCount <= 0) return;

        // Each item gets an equal share of the 0..1 curve span, rounded to four decimals; with 5
        // items the step is 0.2, with 3 it is 0.3333.
        _fFactor = Mathf.RoundToInt(1f / nItemCount * 10000)*0.0001f;
        // The middle item is the centre slot; an even count picks the lower middle, so 4 items
        // centre on index 1.
        _iCurIndex = nItemCount / 2;
        if (nItemCount % 2 == 0) _iCurIndex = nItemCount / 2 - 1;


        //不考虑性能 直接在此每个item设定 应该配置
        int iTmpIndex = 0;
        // The walk runs from the last item down, so the last item gets offset _fFactor *
        // _iCurIndex and later lower indices get smaller or negative offsets. With 5 items the
        // offsets run 0.4, 0.2, 0, -0.2, -0.4 from index 4 to 0.
        for (var i = nItemCount -1 ; i >= 0; i--)
        {
            m_ItemLst[i].chIndex = i;
            m_ItemLst[i].velocityX = _fFactor * (_iCurIndex - iTmpIndex);
            m_ItemLst[i].SetStatus(false);
            m_ItemLst[i].SetLoopView(this);
            iTmpIndex++;
        }

        // doInitItemByFunctionDesign sets the start index with FindIndex, which gives -1 when no
        // name matches; clamping turns that into 0.
        m_iStartIndex = Mathf.Clamp(m_iStartIndex, 0, m_ItemLst.Count - 1);

        // The sorted list is a separate copy because OnListOrdering reorders it by screen
        // position, while m_ItemLst keeps index order for chIndex and the arrow buttons.
        m_ItemSortedLst = new List<InfiniteLoopViewItem>(m_ItemLst.ToArray());

        if (m_enSliderFace == SliderFace.Horizontal)
        {
            _fTotalHorizontalWIdth = m_fXIntervalWidth * nItemCount;
        }
        else {
            _fTotalHorizontalWIdth = m_fYIntervalWidth * nItemCount;
        }

        _curItem = m_ItemLst[m_iStartIndex];
        // Shifts the whole strip so the start item's offset lands on 0.5, the centre of the
        // curves.
        m_fCurHorizontalValue = 0.5f - _curItem.velocityX;

        OnSetHorizontalValue(0, m_fCurHorizontalValue);

        if (m_LeftButton) m_LeftButton.onClick.AddListener(OnClickLeft);

        if (m_RightButton) m_RightButton.onClick.AddListener(OnClickRight);
    }

    //处理一些功能和显示相关联得特效 显示与隐藏和表现层是可以相对分离的
    /// <summary>
    /// do self item init
    /// </summary>
    protected void doInitItemByFunctionDesign()
    {
        //初始化
        m_ItemLst.ForEach(_infiniteloopviewitem => { _infiniteloopviewitem.InitNew(false); });

        if (Singleton<LoginManager>.GetInstance().NewIconGameIds != null)
        {
            //设置
            for (int i = 0; i < Singleton<LoginManager>.GetInstance().NewIconGameIds.Length; i++)
            {
                var tempRI = m_ItemLst.Find(_infiniteloopviewitem => _infiniteloopviewitem.gameObject.name.CompareTo(Singleton<LoginManager>.GetInstance().NewIconGameIds[i].ToString()) == 0);
                if (tempRI != null) tempRI.InitNew(true);
            }
        }


        // The start item is the one named after CenterGameId; -1 when none matches, later
        // clamped in Init.
        m_iStartIndex = m_ItemLst.FindIndex(_infiniteloopviewitem => _infiniteloopviewitem.name.CompareTo(Singleton<LoginManager>.GetInstance().CenterGameId.ToString()) == 0);
    }

    /// <summary>
    /// refresh Model
    /// </summary>
    void refreshModelState()
    {
        if (m_ItemLst == null) return;

        for (int i = 0; i < m_ItemLst.Count; i++)
        {
            m_ItemLst[i].SetStatus(false);
        }

        if (_curItem != null)
        {
            _curItem.SetStatus(true);
        }
    }



    /// <summary>
    /// Raises the click item event.
    /// </summary>
    /// <param name="_item">_item.</param>
    virtual internal void OnDragItem(InfiniteLoopViewItem _item)
    {
        // While a tween runs, clicks are ignored; the flag is set back in doTween4Item when the
        // tween ends.
        if (!_bCanChangeItemStatus) return;

        // A click on the centred item opens it only when no tween is running; it never scrolls.
        if (_curItem == _item)
        {
            if (!m_bIsTweenNow)
            {
                OnViewItemCloth(_item.gameObject.name);
            }
            return;
        }

        _bCanChangeItemStatus = false;


        _preItem = _curItem;
        _curItem = _item;

        //判断方向
        var bdirect = false;
        // The direction is judged by comparing the item's on-screen position with the curve's
        // centre position, which is scaled by the same total width used for layout.
        var fCenter = m_PositionCurve.Evaluate(0.5f) * _fTotalHorizontalWIdth;
        if (m_enSliderFace == SliderFace.Horizontal)
        {
            if (_item.transform.localPosition.x > fCenter)
                bdirect = true;
        }
        else
        {
            if (_item.transform.localPosition.y > fCenter)
                bdirect = true;
        }


        //计算偏移的距离

        var nOffsetIndex = _CompareItemValue(_preItem, _curItem);
        var nFactor = 0f;
        if (bdirect)
        {
            nFactor = -_fFactor * nOffsetIndex;
        }
        else {
            nFactor = (_fFactor * nOffsetIndex);
        }

        var tmpValue = m_fCurHorizontalValue;
        OnSetHorizontalValue(tmpValue, m_fCurHorizontalValue + nFactor, true);
    }

    #region 对外的接口
    virtual internal void OnDragLoopView()
    {
        int nIndex = 0;
        // Only the fractional part of the scroll value matters for finding the nearest slot; the
        // integer part is put back afterwards so the scroll value does not jump.
        var fVal = m_fCurHorizontalValue - (int)m_fCurHorizontalValue;
        var nCur = float.MaxValue;
        // The target slot is +0.5 or -0.5 depending on the sign of the value, matching how the
        // fraction keeps the sign of a negative value.
        var fPositionIndex = 0.5f * (m_fCurHorizontalValue >= 0 ? 1 : -1);
        for (int i = 0; i < m_ItemLst.Count; i++)
        {
            //找到偏差
            var nTmp = Mathf.Abs(Mathf.Abs(fVal) - Mathf.Abs(fPositionIndex - m_ItemLst[i].velocityX));

            if (nTmp < nCur)
            {
                nIndex = i;
                nCur = nTmp;
            }
        }
        //查找最后的
        m_fOriginHorizontalValue = m_fCurHorizontalValue;
        var tmp = (int)m_fCurHorizontalValue + (fPositionIndex - m_ItemLst[nIndex].velocityX);
        _preItem = _curItem;
        _curItem = m_ItemLst[nIndex];
        OnSetHorizontalValue(m_fOriginHorizontalValue, tmp, true);

        _bCanChangeItemStatus = false;
    }

    virtual internal void DragLoopView(Vector2 _vec)
    {
        var nDistance = 0f;

        if (m_enSliderFace == SliderFace.Horizontal)
        {
            nDistance = _vec.x;
        }
        else {
            nDistance = _vec.y;
        }

        if (Mathf.Abs(nDistance) > 0)
        {
            // A drag moves the value by pixels times the step share times m_fMoveFactor; with 5
            // items and the default 0.005, 100 px moves it 0.1, half a slot.
            m_fCurHorizontalValue += nDistance * _fFactor * m_fMoveFactor;
            OnSetHorizontalValue(0, m_fCurHorizontalValue);
        }
    }

    /// <summary>
    /// Stops the tween.
    /// </summary>
    internal void StopTween()
    {
        m_bIsTweenNow = false;
    }
    #endregion



    //按钮处理
    protected virtual void OnClickRight()
    {
        if (!_bCanChangeItemStatus) return;

        var nIndex = _curItem.chIndex + 1;
        // The buttons wrap around the index list, so Right from the last item goes to index 0.
        if (nIndex > m_ItemLst.Count - 1)
            nIndex = 0;

        OnDragItem( m_ItemLst[nIndex]);
    }


    //按钮处理
    protected virtual void OnClickLeft()
    {

        if (!_bCanChangeItemStatus) return;

        var nIndex = _curItem.chIndex -1;
        if (nIndex < 0)
            nIndex = m_ItemLst.Count - 1;

        OnDragItem( m_ItemLst[nIndex]);
    }



    /// <summary>
    /// Gets the horizontal value.
    /// </summary>
    /// <returns>The horizontal value.</returns>
    /// <param name="_fHorizontalValue">_f horizontal value.</param>
    /// <param name="_fItemIndex">_f item index.</param>
    protected float GetHorizontalValue(float _fHorizontalValue, float _fItemIndex)
    {
        var fValue = m_PositionCurve.Evaluate(_fHorizontalValue + _fItemIndex) * _fTotalHorizontalWIdth;
        return fValue;
    }


    /// <summary>
    /// Gets the local z value.
    /// </summary>
    /// <returns>The local z value.</returns>
    /// <param name="_fHorizontalValue">_f horizontal value.</param>
    /// <param name="_fItemIndex">_f item index.</param>
    protected float Get_Local_z_value(float _fHorizontalValue, float _fItemIndex)
    {
        var fValue = m_DepthCurve.Evaluate(_fHorizontalValue + _fItemIndex);

        return fValue;
    }

    /// <summary>
    /// Gets the local scale value.
    /// </summary>
    /// <returns>The local scale value.</returns>
    /// <param name="_fHorizontalValue">_f horizontal value.</param>
    /// <param name="_fItemIndex">_f item index.</param>
    protected float GetLocalScaleValue(float _fHorizontalValue, float _fItemIndex)
    {
        var fValue = m_ScaleCurve.Evaluate(_fHorizontalValue + _fItemIndex);

        return fValue;
    }



    //排序从左到画   按照本体位置排序
    /// <summary>
    /// Raises the list ordering event.
    /// </summary>
    virtual protected void OnListOrdering()
    {
        if (m_enSliderFace == SliderFace.Horizontal)
        {
            m_ItemSortedLst.Sort((_a, _b) => _a.transform.localPosition.x.CompareTo(_b.transform.localPosition.x));
        }
        else {
            m_ItemSortedLst.Sort((_a, _b) => _a.transform.localPosition.y.CompareTo(_b.transform.localPosition.y));
        }


        for (int i = 0; i < m_ItemSortedLst.Count; i++)
        {
            m_ItemSortedLst[i].yIndex = i;
        }
    }


    //计算在列表中两个项目之间的距离
    /// <summary>
    /// Us the order getting item by distance.
    /// </summary>
    /// <returns>The item by distance.</returns>
    /// <param name="_itemA">_item a.</param>
    /// <param name="_itemB">_item b.</param>
    virtual protected int _CompareItemValue(InfiniteLoopViewItem _itemA, InfiniteLoopViewItem _itemB)
    {
        OnListOrdering();

        // Both indices come from the sort just done, so they are never negative; the Abs calls do
        // not change the result.
        var nDis = Mathf.Abs(_itemB.yIndex) - Mathf.Abs(_itemA.yIndex);

        return Mathf.Abs(nDis);
    }


    /// <summary>
    /// Sets the horizontal value.
    /// </summary>
    protected void OnSetHorizontalValue(float _fStartValue, float _horizontalValue, bool _bIsTween = false)
    {
        if (!_bIsTween)
        {
            // The render order is rebuilt only on immediate moves; during a tween
            // OnHorizontalMapping alone runs each frame.
            OnListOrdering();

            m_fOriginHorizontalValue = _horizontalValue;
            OnHorizontalMapping(_horizontalValue);

            refreshModelState();
        }
        else {
            // A tween stores the start and end values here and Update moves between them; the
            // final state update happens when the tween completes.
            m_fOriginHorizontalValue = _fStartValue;

            m_fCurHorizontalValue = _horizontalValue;
            _fCurDuringTime = 0;
        }

        // Setting this flag last is what starts or stops the Update tween.
        m_bIsTweenNow = _bIsTween;
    }


    /// <summary>
    /// Raises the horizontal mapping event.
    /// </summary>
    internal virtual void OnHorizontalMapping(float _fHorizontalValue)
    {
        for (int i = 0; i < m_ItemLst.Count; i++)
        {
            var fEveryItemOffsetLeftOrRightValue = GetHorizontalValue(_fHorizontalValue, m_ItemLst[i].velocityX);
            var fEveryItemScale= GetLocalScaleValue(_fHorizontalValue, m_ItemLst[i].velocityX);
            var fEveryItemValueZ = Get_Local_z_value(_fHorizontalValue, m_ItemLst[i].velocityX);

            if (m_enSliderFace == SliderFace.Horizontal)
            {
                m_ItemLst[i].setLocalStatus(fEveryItemOffsetLeftOrRightValue, m_fYFixedValue, fEveryItemScale, fEveryItemValueZ, m_ItemLst.Count);
            }
            else {
                m_ItemLst[i].setLocalStatus(m_fXFixedValue, fEveryItemOffsetLeftOrRightValue, fEveryItemScale, fEveryItemValueZ, m_ItemLst.Count);

            }
        }
    }

    /// <summary>
    /// Raises the destroy event.
    /// </summary>
    void OnDestroy()
    {
        if (m_LeftButton) m_LeftButton.onClick.RemoveListener(OnClickLeft);

        if (m_RightButton) m_RightButton.onClick.RemoveListener(OnClickRight);

        Instance = null;
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    void Update()
    {

        if (m_bIsTweenNow) doTween4Item();
    }

    //补间动画用--平滑滚动
    /// <summary>
    /// Dos the tween4 item.
    /// </summary>
    void doTween4Item()
    {
        // A zero or negative duration would divide by zero below, so the tween is dropped instead.
        if (m_fLerpTime <= 0)
        {
            Debug.LogError("lerp time must more than 0");
            m_bIsTweenNow = false;
            return;
        }

        _fCurDuringTime += Time.deltaTime;
        // Time is capped so the last frame lands exactly on the target value, and the end check
        // below fires.
        if (_fCurDuringTime > m_fLerpTime) _fCurDuringTime = m_fLerpTime;

        var nRaceValue = _fCurDuringTime / m_fLerpTime;
        var fVale = Mathf.Lerp(m_fOriginHorizontalValue, m_fCurHorizontalValue, nRaceValue);

        OnHorizontalMapping(fVale);

        //result
        if (_fCurDuringTime >= m_fLerpTime)
        {
            // Input is unlocked only after the last frame is laid out.
            _bCanChangeItemStatus = true;
            m_bIsTweenNow = false;

            refreshModelState();
        }
    }


    /// <summary>
    /// Do the logic local item.
    /// </summary>
    /// <param name="_strName">_str name.</param>
    internal void OnViewItemCloth(string _strName)
    {
        // Opening is refused during a tween, so a tap mid-scroll cannot launch the item that is
        // still moving.
        if (m_bIsTweenNow) return;  //动画过程屏蔽点击响应。

        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        if (!involveGame(_strName)) return;

        //此操作只针对大厅场景
        if (UILobby.GetInstance() != null) { UILobby.GetInstance().JumpToGame(_strName);  return;}
        // Only one lobby receives the click; UILobby is checked first.
        if (UILobbyForVerticalReal.GetInstance() != null) { UILobbyForVerticalReal.GetInstance().ClickGameByType(_strName); return; }
    }

    bool involveGame(string _strGameName)
    {
        var bgo = true;
        // When a different game is still marked as current, a box naming it is shown and the
        // launch is refused. The same game, or no game, lets it go through.
        if (!string.IsNullOrEmpty(Singleton<LobbyManager>.GetInstance().GetCurrentGameId()) && _strGameName.CompareTo(Singleton<LobbyManager>.GetInstance().GetCurrentGameId()) != 0)
        {
            var strTips = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_STILL_AT_GAME);
            strTips = strTips.Replace("{GAMENAME}", mr.bee(Singleton<LobbyManager>.GetInstance().GetCurrentGameId()));
            GameManager.ShowMessage(strTips, GameManager.MessageType.enType_Box, string.Empty);
            bgo = false;
        }
        return bgo;
    }

}
