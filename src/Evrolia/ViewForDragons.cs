using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Evrolia
{
    /// <summary>
    /// Horizontal paged carousel: drag, arrow buttons and page dots all set _curIndex, and Update
    /// eases the scroll position to that page.
    /// </summary>
    [RequireComponent(typeof(ScrollRect))]
    sealed class ViewForDragons : MonoBehaviour, IBeginDragHandler, IEndDragHandler
    {
        [SerializeField] private Button m_LeftPageButton;
        [SerializeField] private Button m_RightPageButton;
        [SerializeField] private float m_ContenHeight = 500f;        //content 高度
        [SerializeField] private GameObject m_PointBtnPrefab;
        [SerializeField] private bool m_IsOpenRoomPage = true;

        private ScrollRect _scrollRect;
        private RectTransform _scrollContent;
        private float _startX;
        public int _curIndex;
        public int _willIndex;
        private bool _isDragEnd;
        private int _totalCount;
        private ViewForDragonsItem[] _items;
        private Button[] _pointBtns;
        private float[] _normalizedForPage;             //保存一页，在滑动区间内横坐标标准化值
        /// <summary>
        /// Example: 4 items give a step of 1/3 and pages at 0, 0.333, 0.667, 1.
        /// </summary>
        private float _normalizedForOneOffset;          //保存 一个偏移量 = 1/(_totalCount-1)，用于归一化
        /// <summary>
        /// Fraction of a page that a drag must pass to move to the next page.
        /// </summary>
        private float _nextPageCount = 0.33f;
        private float _recoverSpeed = 4f;
        /// <summary>
        /// 这个Index是滑动试图的index，
        /// </summary>
        /// <param name="index"></param>
        internal void ScrollToIndex(int index)
        {
            _curIndex = Mathf.Clamp(index, 0, _totalCount - 1);
            // Setting _isDragEnd lets Update snap the position again if it drifted.
            _isDragEnd = true;
            _scrollRect.horizontalNormalizedPosition = _normalizedForPage[_curIndex];

            SetBtnState(_curIndex);
        }

        internal void ScrollToPage(int index)
        {
            _curIndex = Mathf.Clamp(index, 0, _totalCount - 1);
            _isDragEnd = true;
            _scrollRect.horizontalNormalizedPosition = _normalizedForPage[_curIndex];

            SetBtnState(_curIndex);
        }

        private void SetBtnState(int index)
        {
            // Out-of-range indices leave the dots unchanged.
            if (index >= 0 && index < _pointBtns.Length)
            {
                for (int i = 0; i < _pointBtns.Length; i++)
                {
                    if (i != index)
                    {
                        // Child 0 of each dot is its highlight; scaling to zero hides it.
                        _pointBtns[i].transform.GetChild(0).transform.localScale = Vector3.zero;
                    }
                    else
                    {
                        _pointBtns[i].transform.GetChild(0).transform.localScale = Vector3.one;
                    }
                }
            }
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            _startX = _scrollRect.horizontalNormalizedPosition;
            _isDragEnd = false;
        }

        public void StartDrag(PointerEventData eventData)
        {
            _startX = _scrollRect.horizontalNormalizedPosition;
            _isDragEnd = false;
        }


        private void OnScrollValueChanged(Vector2 value)
        {
            float x = value.x;
            // The exact ends are skipped, so the items keep their last state at the first and last
            // page.
            if (x <= 0f || x >= 1f) return;

            int retValue = 0;
            float offfsetValue = 0;
            for (int i = 1; i < _normalizedForPage.Length; i++)
            {
                if (_normalizedForPage[i - 1] < x && x <= _normalizedForPage[i])
                {
                    float tempFloat = x - _normalizedForPage[i - 1];
                    offfsetValue = tempFloat / _normalizedForOneOffset;
                    // Past about 55% of the way to the next page the items and dots treat it as
                    // current.
                    if (offfsetValue < 0.5555f)
                    {
                        retValue = i - 1;
                    }
                    else
                    {
                        retValue = i;
                    }
                    break;
                }
            }

            for (int i = 0; i < _items.Length; i++)
            {
                _items[i].UpdateView(retValue, offfsetValue);
            }

            SetBtnState(retValue);
        }
        internal void MyStart()
        {
            _scrollRect = GetComponent<ScrollRect>();
            _scrollContent = _scrollRect.content;
            _scrollContent.anchoredPosition = Vector2.zero;
            // Listener is added on each call to MyStart or AnotherStart; calling both or twice
            // registers it twice, and OnDestroy removes only one.
            _scrollRect.onValueChanged.AddListener(OnScrollValueChanged);
            Init();

            _curIndex = _willIndex;
            _isDragEnd = true;
        }

        private void OnDestroy()
        {
            if (_scrollRect != null)
            {
                _scrollRect.onValueChanged.RemoveListener(OnScrollValueChanged);
                _scrollRect = null;
            }

            if (_pointBtns != null)
            {
                for (int i = 0; i < _pointBtns.Length; i++)
                {
                    _pointBtns[i].onClick.RemoveAllListeners();
                }
                _pointBtns = null;
            }
        }

        internal void AnotherStart()
        {
            _scrollRect = GetComponent<ScrollRect>();
            _scrollContent = _scrollRect.content;
            _scrollContent.anchoredPosition = Vector2.zero;
            _scrollRect.onValueChanged.AddListener(OnScrollValueChanged);
            Init();

            _curIndex = _willIndex;
            _isDragEnd = true;
        }

        private void NextPage()
        {
            // The left button decreases the index despite the name; clamping keeps it within the
            // pages.
            _curIndex--;
            _curIndex = Mathf.Clamp(_curIndex, 0, _totalCount - 1);
            _isDragEnd = true;
        }

        private void PreviousPage()//下一页
        {
            _curIndex++;
            _curIndex = Mathf.Clamp(_curIndex, 0, _totalCount - 1);
            _isDragEnd = true;
        }

        private void OnPointBtnClick(int index)
        {
            if (_curIndex != index)
            {
                // Clamps to _totalCount, one past the last page; Update clamps again before
                // indexing.
                index = Mathf.Clamp(index, 0, _totalCount);
                _curIndex = index;
                _isDragEnd = true;
            }
            else
            {
                // Clicking the already-centred item forwards its index instead of scrolling.
                if (UIRoomSlotMachine.GetInstance() != null)
                {
                    UIRoomSlotMachine.GetInstance().OnClickItem(index);
                }
            }
        }

        private void OnDotClick(string _index)
        {
            int index = 0;
            if (int.TryParse(_index, out index))
            {
                if (index >= 0 && index < _pointBtns.Length)
                {
                    SetBtnState(index);
                    _curIndex = index;
                    _isDragEnd = true;
                }
            }
        }

        private void OnDisable()
        {
            if (m_LeftPageButton != null)
            {
                m_LeftPageButton.onClick.RemoveAllListeners();
            }

            if (m_RightPageButton != null)
            {
                m_RightPageButton.onClick.RemoveAllListeners();
            }
        }

        private void OnEnable()
        {
            if (m_LeftPageButton != null)
            {
                m_LeftPageButton.onClick.AddListener(NextPage);
            }

            if (m_RightPageButton != null)
            {
                m_RightPageButton.onClick.AddListener(PreviousPage);
            }
        }

        internal int GetCurIndex()
        {
            return _curIndex;
        }

        internal int GetCurrentIndex()
        {
            return _curIndex;
        }

        private void Init()
        {
            // Only active children count, so inactive items get no page.
            _items = _scrollContent.GetComponentsInChildren<ViewForDragonsItem>(false);

            // GetComponentsInChildren returns an empty array, not null; with no items there is
            // nothing to lay out, and with one item the page step falls back to 1.
            if (_items == null || _items.Length == 0)
            {
                _totalCount = 0;
                return;
            }

            _totalCount = _items.Length;

            // Every item is assumed to share the first item's width.
            float totalWidth = _items[0].gameObject.GetComponent<RectTransform>().sizeDelta.x;
            _scrollContent.sizeDelta = new Vector2(_totalCount * totalWidth, m_ContenHeight);
            _normalizedForOneOffset = _totalCount > 1 ? 1f / (_totalCount - 1f) : 1f;
            _normalizedForPage = new float[_items.Length];
            for (var i = 0; i < _items.Length; i++)
            {
                _items[i].Init(i, OnPointBtnClick);
                _normalizedForPage[i] = _normalizedForOneOffset * i;
            }

            _scrollRect.normalizedPosition = new Vector2(_normalizedForPage[0], 0f);

            for (int i = 0; i < _items.Length; i++)
            {
                _items[i].UpdateView(0, 0f);
            }

            if (m_PointBtnPrefab != null)
            {
                _pointBtns = new Button[_totalCount];
                for (var i = 0; i < _totalCount; i++)
                {
                    // The prefab is used as a template in its own parent; clones are activated and
                    // named by index so OnDotClick can parse the index back.
                    var btn = Instantiate(m_PointBtnPrefab, m_PointBtnPrefab.transform.parent);
                    btn.transform.localScale = Vector3.one;
                    btn.SetActive(true);
                    btn.name = i.ToString();

                    _pointBtns[i] = btn.GetComponent<Button>();
                    _pointBtns[i].GetComponent<Button>().onClick.AddListener(delegate () { OnDotClick(btn.name); });
                }

                SetBtnState(0);
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            float offset = _scrollRect.horizontalNormalizedPosition - _startX;
            if (Mathf.Abs(offset) > _normalizedForOneOffset)
            {
                // Whole pages dragged past are added first; the remainder then decides one more
                // step.
                _curIndex += (int)(offset / _normalizedForOneOffset);
            }

            // C# % keeps the sign of offset, so the direction test still works for leftward drags.
            offset = offset % _normalizedForOneOffset;
            float nextPageOffsetValue = _normalizedForOneOffset * _nextPageCount;
            if (Mathf.Abs(offset) > nextPageOffsetValue)
            {
                if (offset > 0)
                {
                    _curIndex++;
                }
                else if (offset < 0)
                {
                    _curIndex--;
                }
            }
            _curIndex = Mathf.Clamp(_curIndex, 0, _totalCount - 1);
            _isDragEnd = true;

            SetBtnState(_curIndex);
        }
        private void Update()
        {
            if (_isDragEnd && _totalCount > 0)
            {
                _curIndex = Mathf.Clamp(_curIndex, 0, _totalCount - 1);
                // Lerp by _recoverSpeed * deltaTime eases out: about 4/60 of the remaining gap per
                // frame at 60 fps.
                float value = Mathf.Lerp(_scrollRect.horizontalNormalizedPosition, _normalizedForPage[_curIndex],//二者之间一 _recoverSpeed 速度转变
                    _recoverSpeed * Time.deltaTime);
                _scrollRect.horizontalNormalizedPosition = value;

                // Snap threshold of 0.00375 in normalized units stops the endless Lerp tail.
                if (Mathf.Abs(value - _normalizedForPage[_curIndex]) <= 3.75f / 1000)
                {
                    _isDragEnd = false;
                    _scrollRect.horizontalNormalizedPosition = _normalizedForPage[_curIndex];
                }
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            // Same page decision as OnDrag, measured from the position saved in OnBeginDrag.
            float offset = _scrollRect.horizontalNormalizedPosition - _startX;
            if (Mathf.Abs(offset) > _normalizedForOneOffset)
            {
                _curIndex += (int)(offset / _normalizedForOneOffset);
            }

            offset = offset % _normalizedForOneOffset;
            float nextPageOffsetValue = _normalizedForOneOffset * _nextPageCount;
            if (Mathf.Abs(offset) > nextPageOffsetValue)
            {
                if (offset > 0)
                {
                    _curIndex++;
                }
                else if (offset < 0)
                {
                    _curIndex--;
                }
            }
            _curIndex = Mathf.Clamp(_curIndex, 0, _totalCount - 1);
            _isDragEnd = true;

            SetBtnState(_curIndex);
        }
    }
}
