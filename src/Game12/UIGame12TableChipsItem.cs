/*
 * Drives a set of betting spots, each shown twice through parallel H and V arrays of buttons, text
 * roots and light roots that share one index. Init binds every button to forward clicks through
 * onTableClickEvent and attaches a press helper that shows or hides a blue overlay cloned from
 * m_ImageBlueGo. SetTableButtonImage_TableIndex writes a spot's chip sprite, which it gets from
 * the parent UIGame12TableChips, and its three amount texts. Flashing runs looping DOTween tweens
 * kept in one list that all spots share, so stopping any spot kills them all. IsCanClick gates
 * clicks and presses, and OnDestroy unbinds everything before dropping its references.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game12
{
    /// <summary>
    /// Every loop indexes H and V arrays with the same index, so the button, text root and light
    /// root arrays must be parallel and at least as long as the array that bounds each loop.
    /// </summary>
    internal class UIGame12TableChipsItem : MonoBehaviour
    {
        #region UI Variable Define
        [SerializeField]
        private Button[] m_TableButtonH;
        [SerializeField]
        private Button[] m_TableButtonV;
        [SerializeField]
        private GameObject[] m_TableTextRootH;
        [SerializeField]
        private GameObject[] m_TableTextRootV;
        /// <summary>
        /// Each light root needs a child named "Image", which sets the overlay's geometry and
        /// flashes, and it holds the "Image_Blue" overlay once that overlay has been created.
        /// </summary>
        [SerializeField]
        private GameObject[] m_TableLightRootH;
        [SerializeField]
        private GameObject[] m_TableLightRootV;
        /// <summary>
        /// Template that is cloned at most once per light root, the first time that spot is
        /// pressed.
        /// </summary>
        [SerializeField]
        private GameObject m_ImageBlueGo;

        #endregion

        #region Parameter Define
        private enum TableBettle
        {
            Overall,
            Uncomfirmed,
            Comfirmed
        }
        #endregion

        #region Other Variable

        /// <summary>
        /// Only UpDateChips writes this, and it never stores a negative value.
        /// </summary>
        private long CurWillBetChipsCount = 0;
        /// <summary>
        /// One list serves every spot, so a stop request for any single spot kills the flashing
        /// tweens of all spots.
        /// </summary>
        private List<Tweener> ShanShuoTweener = new List<Tweener>();
        /// <summary>
        /// Transform.Find uses these child names to find the cloned overlay and the image it
        /// copies.
        /// </summary>
        private readonly string IMAGE_BLUE_NAME = "Image_Blue";
        private readonly string IMAGE_YELLOW_NAME = "Image";
        /// <summary>
        /// Blocks clicks and presses but not exits, so a spot's overlay can still be hidden while
        /// input is locked.
        /// </summary>
        private bool IsCanClick = true;
        #endregion

        #region Init Function
        private void Start()
        {
        }
        #region 桌子按钮事件绑定
        /// <summary>
        /// 执行事件绑定
        /// </summary>
        private void InitBtnEvent()
        {
            // UnityEvent.AddListener adds up, so another run without ClearClickAddTable first
            // would make each click fire onTableClickEvent once more.
            UIGame12TableChipsPress uIGame12TableChipsPress = null;
            for (int i = 0; i < m_TableButtonH.Length; i++)
            {
                // A fresh copy on each pass makes every lambda capture its own index and not the
                // loop variable's last value.
                int index = i;
                m_TableButtonH[index].onClick.AddListener(() =>
                {
                    OnTableButtonClickPH(index);
                });
                // An existing press helper is reused and its settings are overwritten, so a button
                // never gets two of them.
                uIGame12TableChipsPress = m_TableButtonH[index].GetComponent<UIGame12TableChipsPress>();
                if (uIGame12TableChipsPress == null)
                {
                    uIGame12TableChipsPress = m_TableButtonH[index].gameObject.AddComponent<UIGame12TableChipsPress>();
                }
                uIGame12TableChipsPress.cIndex = index;
                // H buttons are marked with cIsBet false and V buttons with true, but both report
                // the same index to the handlers below.
                uIGame12TableChipsPress.cIsBet = false;
                uIGame12TableChipsPress.onTableChipsPress = OnTableChipsPress;
                uIGame12TableChipsPress.onTableChipsExit = OnTableChipsExit;
            }
            for (int i = 0; i < m_TableButtonV.Length; i++)
            {
                int index = i;
                m_TableButtonV[index].onClick.AddListener(() =>
                {
                    OnTableButtonClickPH(index);
                });
                uIGame12TableChipsPress = m_TableButtonV[index].GetComponent<UIGame12TableChipsPress>();
                if (uIGame12TableChipsPress == null)
                {
                    uIGame12TableChipsPress = m_TableButtonV[index].gameObject.AddComponent<UIGame12TableChipsPress>();
                }
                uIGame12TableChipsPress.cIndex = index;
                uIGame12TableChipsPress.cIsBet = true;
                uIGame12TableChipsPress.onTableChipsPress = OnTableChipsPress;
                uIGame12TableChipsPress.onTableChipsExit = OnTableChipsExit;
            }
        }
        #endregion
        #region 桌子按钮事件解绑
        /// <summary>
        /// 解绑事件
        /// </summary>
        private void ClearClickAddTable()
        {
            // Removes every onClick listener on the buttons, including any added elsewhere, and
            // destroys the press helpers; Unity carries out Destroy at the end of the frame.
            UIGame12TableChipsPress uIGame12TableChipsPress = null;
            foreach (Button m_TableButton in m_TableButtonH)
            {
                m_TableButton.onClick.RemoveAllListeners();
                uIGame12TableChipsPress = m_TableButton.GetComponent<UIGame12TableChipsPress>();
                if (uIGame12TableChipsPress != null)
                {
                    GameObject.Destroy(uIGame12TableChipsPress);
                }
            }
            foreach (Button m_TableButton in m_TableButtonV)
            {
                m_TableButton.onClick.RemoveAllListeners();
                uIGame12TableChipsPress = m_TableButton.GetComponent<UIGame12TableChipsPress>();
                if (uIGame12TableChipsPress != null)
                {
                    GameObject.Destroy(uIGame12TableChipsPress);
                }
            }
        }

        #endregion

        #endregion
        #region event审议
        //事件定义
        public delegate void OnTableClickEvent(int number);
        /// <summary>
        /// Gets the spot index; the H and V buttons of spot i both raise i.
        /// </summary>
        public OnTableClickEvent onTableClickEvent;
        /// <summary>
        /// 执行事件
        /// </summary>
        /// <param name="number"></param>
        private void OnTableButtonClickPH(int number)
        {
            // Clicks made while locked are dropped, and no event is raised.
            if (IsCanClick == false)
            {
                return;
            }
            if (onTableClickEvent != null)
            {
                onTableClickEvent(number);
            }
        }
        #endregion

        #region table press
        /// <summary>
        /// Shows the overlay on both copies of the spot; an out-of-range index or a missing "Image"
        /// child throws inside the try and is only logged.
        /// </summary>
        private void OnTableChipsPress(int arg1)
        {
            if (IsCanClick == false)
            {
                return;
            }
            try
            {
                SetTableButtonImageOn(m_TableLightRootH[arg1]);
                SetTableButtonImageOn(m_TableLightRootV[arg1]);
            }
            catch (Exception ex)
            {
                Debug.LogError("number press error " + ex.Message);
            }
        }

        /// <summary>
        /// Only disables the overlay's Image and leaves its GameObject active, which is lighter
        /// than ButtonsBesStops, which deactivates it.
        /// </summary>
        private void OnTableChipsExit(int number)
        {
            try
            {
                RectTransform imageGo = m_TableLightRootH[number].transform.Find(IMAGE_BLUE_NAME) as RectTransform;
                if (imageGo != null)
                {
                    imageGo.GetComponent<Image>().enabled = false;
                }
                imageGo = m_TableLightRootV[number].transform.Find(IMAGE_BLUE_NAME) as RectTransform;
                if (imageGo != null)
                {
                    imageGo.GetComponent<Image>().enabled = false;
                }
            }
            catch (Exception ex)
            {
                Debug.LogError("number up error " + ex.Message);
            }
        }
        #endregion

        #region 闪烁

        #region 单个桌子
        /// <summary>
        /// Creates the overlay on first use and names it so later Find calls return the same
        /// object, then copies the world position, rotation and sizeDelta of the "Image" child so
        /// the overlay covers it exactly.
        /// </summary>
        void SetTableButtonImageOn(GameObject obj)
        {
            RectTransform imageGo = obj.transform.Find(IMAGE_BLUE_NAME) as RectTransform;
            RectTransform sourceImageGo = obj.transform.Find(IMAGE_YELLOW_NAME) as RectTransform;
            if (imageGo == null)
            {
                GameObject insImageGo = Instantiate(m_ImageBlueGo, obj.transform) as GameObject;
                insImageGo.name = IMAGE_BLUE_NAME;
                imageGo = insImageGo.GetComponent<RectTransform>();
            }
            imageGo.position = sourceImageGo.position;
            imageGo.rotation = sourceImageGo.rotation;
            imageGo.sizeDelta = sourceImageGo.sizeDelta;
            // ButtonsBesStops may have deactivated the overlay, and enabling only the Image
            // component would leave it hidden.
            imageGo.gameObject.SetActive(true);
            imageGo.GetComponent<Image>().enabled = true;
        }
        /// <summary>
        /// With datas false it stops: it kills every tween in the shared list and hides the Image
        /// on the root and on its "Image" child; with datas true it shows both and starts two
        /// endless loops on the child.
        /// </summary>
        void TableButtonImageFlash(GameObject TableObj, bool datas)
        {
            try
            {
                var TableTra = TableObj.transform;
                Transform ImageTra = TableObj.transform.Find("Image");
                if (!datas)
                {
                    // The list is null only after OnDestroy, and this branch then makes a new one.
                    if (ShanShuoTweener == null)
                    {
                        ShanShuoTweener = new List<Tweener>();
                    }
                    else
                    {
                        for (int i = 0; i < ShanShuoTweener.Count; i++)
                        {
                            // Kill(false) stops each tween without completing it, so scale and
                            // alpha stay where the loop left them until the next flash resets
                            // them.
                            ShanShuoTweener[i].Kill(false);
                        }
                        ShanShuoTweener.Clear();
                    }
                    if (TableTra != null)
                    {
                        TableTra.GetComponent<Image>().enabled = false;
                    }
                    if (ImageTra != null)
                    {
                        ImageTra.GetComponent<Image>().enabled = false;
                    }
                }
                else
                {
                    // ShanShuoTweener is created with the item, so a spot can flash before any
                    // stop call has run.
                    if (TableTra == null || ImageTra == null)
                    {
                        Debug.LogError("have error at hight light");
                        return;
                    }
                    TableTra.GetComponent<Image>().enabled = true;
                    TableTra.localScale = Vector3.one;
                    ImageTra.GetComponent<Image>().enabled = true;
                    // The child starts at 0.9 so the scale tween has room to grow back to 1 on
                    // each loop.
                    ImageTra.localScale = new Vector3(0.9f, 0.9f, 1);
                    // Both tweens use TweenShanShuoTime as one cycle's length, and SetLoops(-1)
                    // repeats them until a stop call kills them.
                    ShanShuoTweener.Add(ImageTra.transform.DOScale(new Vector3(1f, 1f, 1f), Obsato.UIGame7Config.TweenShanShuoTime).SetLoops(-1).SetEase(Ease.OutQuint));
                    ShanShuoTweener.Add(DOTween.ToAlpha(() => ImageTra.GetComponent<Image>().color, x => ImageTra.GetComponent<Image>().color = x, 1f, Obsato.UIGame7Config.TweenShanShuoTime).SetLoops(-1).SetEase(Ease.OutQuint));
                }
            }
            catch (Exception ex)
            {
                Debug.LogError("报错了 ,, " + ex.Message);
            }
        }
        #endregion

        #region 全部桌子
        private void OnEnable()
        {

        }
        /// <summary>
        /// 全桌停止闪烁
        /// </summary>
        internal void ButtonsImageStop()
        {
            // The length of m_TableTextRootH bounds the loop while the light-root arrays are
            // indexed, so those arrays must be at least as long.
            for (int i = 0; i < m_TableTextRootH.Length; i++)
            {
                TableButtonImageFlash(m_TableLightRootH[i], false);
                TableButtonImageFlash(m_TableLightRootV[i], false);
            }
        }
        /// <summary>
        /// 全桌作停止
        /// </summary>
        internal void ButtonsBesStops()
        {
            // A full reset: stops flashing on every spot and also deactivates each overlay object,
            // which SetTableButtonImageOn later turns back on.
            for (int i = 0; i < m_TableTextRootH.Length; i++)
            {
                TableButtonImageFlash(m_TableLightRootH[i], false);
                TableButtonImageFlash(m_TableLightRootV[i], false);
                RectTransform imageGo = m_TableLightRootH[i].transform.Find(IMAGE_BLUE_NAME) as RectTransform;
                if (imageGo != null)
                {
                    imageGo.gameObject.SetActive(false);
                }
                imageGo = m_TableLightRootV[i].transform.Find(IMAGE_BLUE_NAME) as RectTransform;
                if (imageGo != null)
                {
                    imageGo.gameObject.SetActive(false);
                }
            }
        }
        #endregion
        #endregion

        #region Public Function

        internal void SetIsCanClick(bool datas)
        {
            IsCanClick = datas;
        }
        internal RectTransform GetBetTextWH()
        {
            // GetComponentsInChildren puts the child's own RectTransform at index 0, so index 1 is
            // its first active descendant in depth-first order.
            return base.transform.GetChild(1).GetComponentsInChildren<RectTransform>()[1];
        }

        internal RectTransform GetOddTextWH()
        {
            // Same lookup as GetBetTextWH but under child 0.
            return base.transform.GetChild(0).GetComponentsInChildren<RectTransform>()[1];
        }
        internal void Init()
        {
            // Binding happens first; the loop then blanks each spot through the clear branch of
            // SetTableButtonImage_TableIndex, since datas is false.
            InitBtnEvent();
            //设定为空
            for (int i = 0; i < m_TableButtonH.Length; i++)
            {
                SetTableButtonImage_TableIndex(i, false, 0, 0, 0, false);
            }
        }
        internal void SetButtonStateText()
        {
            for (int i = 0; i < m_TableButtonH.Length; i++)
            {
                // Unlike Init, null button slots are skipped here.
                if (m_TableButtonH[i] == null)
                {
                    continue;
                }
                SetTableButtonImage_TableIndex(i, false, 0, 0, 0, false);
            }
        }
        internal void UpLightClear()
        {
            // Hides overlays by disabling their Image only; spots that were never pressed have no
            // overlay, and Find returns null for them.
            for (int i = 0; i < m_TableLightRootH.Length; i++)
            {
                SetTableBlueImage(i, false, null);
            }
        }
        internal void UpDateChips(long number)
        {
            // Clamps to zero or more, for example 200 stays 200 while -5 and 0 both store 0.
            if (number > 0)
            {
                CurWillBetChipsCount = number;
            }
            else
            {
                CurWillBetChipsCount = 0;
            }
        }
        internal void SetTableButtonActive_V(int tableIndex, long omds, long pods, long PlayerBets, bool isShowHighLights)
        {
            // Indices of 38 or more are rejected with a log; negative ones pass on and
            // SetTableButtonActive drops them.
            if (tableIndex >= 38)
            {
                Debug.LogError("one bet out of range");
                return;
            }
            SetTableButtonActive(tableIndex, omds, pods, PlayerBets, isShowHighLights);
        }
        internal void ButtonImageFlash(int tableIndex, bool datas)
        {
            // The upper check logs and the lower one returns silently; the index is not checked
            // against the array lengths.
            if (tableIndex >= 38)
            {
                Debug.LogError("one bet out of range");
                return;
            }
            if (tableIndex < 0)
            {
                return;
            }
            TableButtonImageFlash(m_TableLightRootH[tableIndex], datas);
            TableButtonImageFlash(m_TableLightRootV[tableIndex], datas);
        }
        internal void ButtonsBetScaleTo_V(bool isShow)
        {
            // Index 1 is the second Image in depth-first order, with the button's own Image first
            // if it has one; V copies always get x 0.8, H copies keep x 1, and isShow picks y of
            // 0.8 or 1.
            for (int i = 0; i < m_TableButtonH.Length; i++)
            {
                m_TableButtonH[i].GetComponentsInChildren<Image>()[1].rectTransform.localScale = new Vector2(1f, isShow ? 0.8f : 1f);
                m_TableButtonV[i].GetComponentsInChildren<Image>()[1].rectTransform.localScale = new Vector2(0.8f, isShow ? 0.8f : 1f);
            }
        }

        #endregion

        #region Private Function

        /// <summary>
        /// Negative indices return here, and larger ones are bounded inside
        /// SetTableButtonImage_TableIndex.
        /// </summary>
        private void SetTableButtonActive(int tableIndex, long omds, long pods, long PlayerBets, bool isShowHighLights)
        {
            if (tableIndex < 0)
            {
                return;
            }
            SetTableButtonImage_TableIndex(tableIndex, true, omds, pods, PlayerBets, isShowHighLights);
            SetTableButtonImage_TableIndex(tableIndex, true, omds, pods, PlayerBets, isShowHighLights);
        }

        private void SetTableBlueImage(int tableIndex, bool datas, Sprite sprite)
        {
            // Unity's implicit bool conversion on Transform skips spots whose overlay was never
            // created.
            Transform imageTra = m_TableLightRootH[tableIndex].transform.Find(IMAGE_BLUE_NAME);
            if (imageTra)
            {
                imageTra.GetComponent<Image>().enabled = datas;
            }
            imageTra = m_TableLightRootV[tableIndex].transform.Find(IMAGE_BLUE_NAME);
            if (imageTra)
            {
                imageTra.GetComponent<Image>().enabled = datas;
            }
        }

        /// <summary>
        /// Takes the clear branch when datas is false or all three amounts are zero; otherwise each
        /// text slot shows its amount through GetKg when above zero, is emptied when zero and is
        /// left as is when negative. For example omds 500 with pods and PlayerBets at -1 keeps the
        /// current sprite, sets text 0 to GetKg(500) and leaves texts 1 and 2 unchanged.
        /// </summary>
        void SetTableButtonImage_TableIndex(int tableIndex, bool datas, long omds = 0, long pods = 0, long PlayerBets = 0, bool isShowHighLights = false)
        {


            if (tableIndex < 0 || tableIndex >= m_TableButtonH.Length)
            { return; }

            if (datas && (omds != 0 || pods != 0 || PlayerBets != 0))
            {
                var zidandComp = pods;
                var tubeComp = PlayerBets;
                // Only the case pods == -1, PlayerBets == -1 and omds > 0 skips the sprite update;
                // every other non-clear input replaces the chip sprite on both copies.
                if (!(pods == -1 && PlayerBets == -1 && omds > 0))
                {
                    Image Table_imageTrue = m_TableButtonH[tableIndex].GetComponentsInChildren<Image>()[1];

                    // Full alpha undoes the zero alpha that the clear branch sets.
                    Table_imageTrue.color = new Color(1f, 1f, 1f, 1);
                    // GetComponentInParent searches from this object upward on every call, and a
                    // UIGame12TableChips must exist there or this line throws.
                    Table_imageTrue.sprite = GetComponentInParent<UIGame12TableChips>().GetChipSprite(zidandComp, tubeComp, Table_imageTrue, isShowHighLights);

                    Table_imageTrue = m_TableButtonV[tableIndex].GetComponentsInChildren<Image>()[1];

                    Table_imageTrue.color = new Color(1f, 1f, 1f, 1);
                    Table_imageTrue.sprite = GetComponentInParent<UIGame12TableChips>().GetChipSprite(zidandComp, tubeComp, Table_imageTrue, isShowHighLights);
                }
                if (omds > 0)
                {
                    m_TableTextRootH[tableIndex].GetComponentsInChildren<Text>()[0].text = Obsato.UIGame7Config.GetKg(omds);
                    m_TableTextRootV[tableIndex].GetComponentsInChildren<Text>()[0].text = Obsato.UIGame7Config.GetKg(omds);
                }
                else if (omds == 0)
                {
                    m_TableTextRootH[tableIndex].GetComponentsInChildren<Text>()[0].text = string.Empty;
                    m_TableTextRootV[tableIndex].GetComponentsInChildren<Text>()[0].text = string.Empty;
                }
                if (pods > 0)
                {
                    m_TableTextRootH[tableIndex].GetComponentsInChildren<Text>()[1].text = Obsato.UIGame7Config.GetKg(pods);
                    m_TableTextRootV[tableIndex].GetComponentsInChildren<Text>()[1].text = Obsato.UIGame7Config.GetKg(pods);
                }
                else if (pods == 0)
                {
                    m_TableTextRootH[tableIndex].GetComponentsInChildren<Text>()[1].text = string.Empty;
                    m_TableTextRootV[tableIndex].GetComponentsInChildren<Text>()[1].text = string.Empty;
                }
                if (PlayerBets > 0)
                {
                    m_TableTextRootH[tableIndex].GetComponentsInChildren<Text>()[2].text = Obsato.UIGame7Config.GetKg(PlayerBets);
                    m_TableTextRootV[tableIndex].GetComponentsInChildren<Text>()[2].text = Obsato.UIGame7Config.GetKg(PlayerBets);
                }
                else if (PlayerBets == 0)
                {
                    m_TableTextRootH[tableIndex].GetComponentsInChildren<Text>()[2].text = string.Empty;
                    m_TableTextRootV[tableIndex].GetComponentsInChildren<Text>()[2].text = string.Empty;
                }
            }
            else
            {
                // Clearing hides the chip image through zero alpha and keeps its sprite, then
                // empties all three texts on both copies.
                m_TableButtonH[tableIndex].GetComponentsInChildren<Image>()[1].color = new Color(1f, 1f, 1f, 0);
                m_TableTextRootH[tableIndex].GetComponentsInChildren<Text>()[0].text = string.Empty;
                m_TableTextRootH[tableIndex].GetComponentsInChildren<Text>()[1].text = string.Empty;
                m_TableTextRootH[tableIndex].GetComponentsInChildren<Text>()[2].text = string.Empty;

                m_TableButtonV[tableIndex].GetComponentsInChildren<Image>()[1].color = new Color(1f, 1f, 1f, 0);
                m_TableTextRootV[tableIndex].GetComponentsInChildren<Text>()[0].text = string.Empty;
                m_TableTextRootV[tableIndex].GetComponentsInChildren<Text>()[1].text = string.Empty;
                m_TableTextRootV[tableIndex].GetComponentsInChildren<Text>()[2].text = string.Empty;
            }
        }
        #endregion

        void OnDestroy()
        {
            // Runs before the arrays are set to null because ClearClickAddTable loops over the
            // button arrays.
            ClearClickAddTable();
            m_TableButtonH = null;
            m_TableButtonV = null;
            m_TableTextRootH = null;
            m_TableTextRootV = null;
            m_TableLightRootH = null;
            m_TableLightRootV = null;
            m_ImageBlueGo = null;
            onTableClickEvent = null;
            ShanShuoTweener = null;

        }
    }
}
