/*
 * Drives a result panel that shows a winning number, its two neighbours, colour-matched background
 * sprites, a highlighted cell on one of three board layouts (T24, T36 or T50) and, optionally, the
 * signed amount won or lost. SetResult or CommonBonusSetResult fills the texts and sprites, reads
 * the current table type from UIGame7Root.Instance, and picks the highlighted cells
 * CurWinImgH/CurWinImgV and the chips mFlyChipH/mFlyChipV. Show or CommonBonusShow must come after
 * that call, because it switches on those chosen cells and can tween each chip from its cell to a
 * fixed target with DOTween. Every show and hide path first calls StopTween, so at most one flight
 * per orientation runs at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Obsato
{
    public class UIGame7Resulet : MonoBehaviour
    {
        /// <summary>
        /// The texts either side of the centre number show winNumber - 1 and winNumber + 1, or stay
        /// empty at the ends of the board's range.
        /// </summary>
        [SerializeField]
        private Text mMidLeftText;
        [SerializeField]
        private Text mMidMidText;
        [SerializeField]
        private Text mMidRightText;
        /// <summary>
        /// Shows the grouped win or loss amount; its width is resized to fit the text each time the
        /// amount is set.
        /// </summary>
        [SerializeField]
        private Text mMidWinValueText;
        /// <summary>
        /// Both left-hand texts repeat the winning number; only the H side has a background image
        /// whose sprite follows the number's colour.
        /// </summary>
        [SerializeField]
        private Text mLeftWinValueTextH;
        [SerializeField]
        private Text mLeftWinValueTextV;
        /// <summary>
        /// Its parent is shown or hidden as a whole together with the win info, and its sprite
        /// switches between the win and lose sprites.
        /// </summary>
        [SerializeField]
        private Image mMidInfoImg;
        [SerializeField]
        private Image mMidBkgImg;
        [SerializeField]
        private Image mLeftWinValBgImgH;
        /// <summary>
        /// Per-layout cell highlights, one Image per board cell. The H and V arrays of a layout are
        /// indexed together, so each V array must be at least as long as its H array. The parent of
        /// element 0 is toggled as the container of the whole layout.
        /// </summary>
        [SerializeField]
        private Image[] mTable24WinImgH;
        [SerializeField]
        private Image[] mTable24WinImgV;
        [SerializeField]
        private Image[] mTable36WinImgH;
        [SerializeField]
        private Image[] mTable36WinImgV;
        [SerializeField]
        private Image[] mTable50WinImgH;
        [SerializeField]
        private Image[] mTable50WinImgV;
        [SerializeField]
        private Sprite mWinInfoSpt;
        [SerializeField]
        private Sprite mLoseInfoSpt;
        [SerializeField]
        private Sprite mBgWinBlackSpt;
        [SerializeField]
        private Sprite mBgWinBlueSpt;
        [SerializeField]
        private Sprite mBgWinRedSpt;
        /// <summary>
        /// Red background used only when the current table is T50; the other layouts use
        /// mBgWinRedSpt.
        /// </summary>
        [SerializeField]
        private Sprite mBgWinRedSptT50;
        [SerializeField]
        private Sprite mLeftWinValBgBlackSpt;
        [SerializeField]
        private Sprite mLeftWinValBgRedSpt;
        [SerializeField]
        private Sprite mLeftWinValBgBlueSpt;
        /// <summary>
        /// Running chip flights, kept so StopTween can kill them; they are null when no flight has
        /// started or after StopTween.
        /// </summary>
        private Tweener ChipFlyHTweener;
        private Tweener ChipFlyVTweener;
        /// <summary>
        /// Cells chosen by the last result call. Both are null when the winning number maps outside
        /// the layout's array, and the show methods then skip the highlight and the chip.
        /// </summary>
        private Image CurWinImgH;
        private Image CurWinImgV;
        /// <summary>
        /// Chip objects per layout and orientation; the result methods copy the pair for the
        /// current layout into mFlyChipH and mFlyChipV.
        /// </summary>
        [SerializeField]
        private Transform mFlyChip24H;
        [SerializeField]
        private Transform mFlyChip24V;
        [SerializeField]
        private Transform mFlyChip36H;
        [SerializeField]
        private Transform mFlyChip36V;
        [SerializeField]
        private Transform mFlyChip50H;
        [SerializeField]
        private Transform mFlyChip50V;
        /// <summary>
        /// Destinations of the chip flights. Their positions are read once when a flight starts, so
        /// moving them later does not redirect a running tween.
        /// </summary>
        [SerializeField]
        private Transform mFlyRectTFH;
        [SerializeField]
        private Transform mFlyRectTFV;
        /// <summary>
        /// Chips for the current layout; they keep their previous values when the table type
        /// matches no case.
        /// </summary>
        private Transform mFlyChipH;
        private Transform mFlyChipV;
        private bool IsWin;

        // Use this for initialization
        void Start()
        {

        }

        /// <summary>
        /// Drops the references this component holds when Unity destroys it.
        /// </summary>
        void OnDestroy()
        {
            mMidLeftText = null;
            mMidMidText = null;
            mMidRightText = null;
            mMidWinValueText = null;
            mLeftWinValueTextH = null;
            mLeftWinValueTextV = null;
            mMidInfoImg = null;
            mMidBkgImg = null;
            mLeftWinValBgImgH = null;
            mTable24WinImgH = null;
            mTable24WinImgV = null;
            mTable36WinImgH = null;
            mTable36WinImgV = null;
            mTable50WinImgH = null;
            mTable50WinImgV = null;
            mWinInfoSpt = null;
            mLoseInfoSpt = null;
            mBgWinBlackSpt = null;
            mBgWinBlueSpt = null;
            mBgWinRedSpt = null;
            mLeftWinValBgBlackSpt = null;
            mLeftWinValBgRedSpt = null;
            mLeftWinValBgBlueSpt = null;
            CurWinImgH = null;
            CurWinImgV = null;
            mFlyChip24H = null;
            mFlyChip24V = null;
            mFlyChip36H = null;
            mFlyChip36V = null;
            mFlyChip50H = null;
            mFlyChip50V = null;
            mFlyRectTFH = null;
            mFlyRectTFV = null;
        }

        //等级红利结算调用
        public void CommonBonusShow(bool isPlayAni)
        {
            // Activates the panel and stops any earlier flight. Then, for each orientation with a
            // chosen cell, it lights that cell and flies the chip if isPlayAni is true; with
            // isPlayAni false the chip stays hidden. It follows the same steps as Show, with the
            // hide callbacks written inline.
            gameObject.SetActive(true);
            StopTween();
            //选中激活
            if (CurWinImgH != null)
            {
                CurWinImgH.gameObject.SetActive(true);
                //飞筹码
                if (mFlyChipH)
                {
                    if (isPlayAni)
                    {
                        // The chip starts on the highlighted cell. After a 0.5 s delay it moves to
                        // mFlyRectTFH over UIGame7Config.TWEEN_CHIP_FLYTIME with an OutQuad ease
                        // and hides itself on completion.
                        mFlyChipH.transform.position = CurWinImgH.transform.position;
                        mFlyChipH.gameObject.SetActive(true);
                        //筹码飞动动画
                        ChipFlyHTweener = mFlyChipH.DOMove(mFlyRectTFH.position, UIGame7Config.TWEEN_CHIP_FLYTIME).SetDelay(0.5f).SetEase(Ease.OutQuad).OnComplete(()=> 
                        {
                            mFlyChipH.gameObject.SetActive(false);
                        });
                    }
                    else
                    {
                        mFlyChipH.gameObject.SetActive(false);
                    }
                }
            }
            // Vertical counterpart of the block above, flying toward mFlyRectTFV and stored in
            // ChipFlyVTweener.
            if (CurWinImgV != null)
            {
                CurWinImgV.gameObject.SetActive(true);
                //飞筹码
                if (mFlyChipV)
                {
                    if (isPlayAni)
                    {
                        mFlyChipV.transform.position = CurWinImgV.transform.position;
                        mFlyChipV.gameObject.SetActive(true);
                        //筹码飞动动画
                        ChipFlyVTweener = mFlyChipV.DOMove(mFlyRectTFV.position, UIGame7Config.TWEEN_CHIP_FLYTIME).SetDelay(0.5f).SetEase(Ease.OutQuad).OnComplete(()=> 
                        {
                            mFlyChipV.gameObject.SetActive(false);
                        });
                    }
                    else
                    {
                        mFlyChipV.gameObject.SetActive(false);
                    }
                }
            }
        }

        //等级红利结算关闭调用此方法
        public void CommonBonusHide()
        {
            // The panel is deactivated first. StopTween and the resets below still run on the
            // inactive objects, hiding the chosen cells and both chips so the next show starts
            // from a cleared state.
            gameObject.SetActive(false);
            StopTween();
            //选中隐藏
            if (CurWinImgH != null)
            {
                CurWinImgH.gameObject.SetActive(false);
            }
            if (CurWinImgV != null)
            {
                CurWinImgV.gameObject.SetActive(false);
            }
            //飞筹码
            if (mFlyChipH != null)
            {
                mFlyChipH.gameObject.SetActive(false);
            }
            if (mFlyChipV != null)
            {
                mFlyChipV.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Completion callback of the vertical flight started by Show.
        /// </summary>
        private void HideFlyChipV()
        {
            mFlyChipV.gameObject.SetActive(false);
        }

        /// <summary>
        /// Kill(false) stops each flight where it is without jumping to the end, so its OnComplete
        /// hide callback does not run; the chips are therefore hidden explicitly below.
        /// </summary>
        private void StopTween()
        {
            if (ChipFlyHTweener != null)
            {
                ChipFlyHTweener.Kill(false);
            }
            if (ChipFlyVTweener != null)
            {
                ChipFlyVTweener.Kill(false);
            }
            // Clearing the fields means a later StopTween call skips tweens that were already
            // killed.
            ChipFlyHTweener = null;
            ChipFlyVTweener = null;
            //飞筹码
            if (mFlyChipH)
            {
                mFlyChipH.gameObject.SetActive(false);
            }
            if (mFlyChipV)
            {
                mFlyChipV.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Completion callback of the horizontal flight started by Show.
        /// </summary>
        private void HideFlyChipHoved()
        {
            mFlyChipH.gameObject.SetActive(false);
        }

        /// <summary>
        /// Reveals the panel with the cells and chips chosen by the last SetResult call. If
        /// isPlayPfxAni is false, the cells are lit but both chips stay hidden.
        /// </summary>
        public void Show(bool isPlayPfxAni)
        {
            gameObject.SetActive(true);
            StopTween();
            //选中激活
            if (CurWinImgH != null)
            {
                CurWinImgH.gameObject.SetActive(true);
                //飞筹码
                if (mFlyChipH)
                {
                    if (isPlayPfxAni)
                    {
                        // mFlyRectTFH.position is read without a null check, so the target must be
                        // assigned whenever a horizontal chip is.
                        mFlyChipH.transform.position = CurWinImgH.transform.position;
                        mFlyChipH.gameObject.SetActive(true);
                        //筹码飞动动画
                        ChipFlyHTweener = mFlyChipH.DOMove(mFlyRectTFH.position, UIGame7Config.TWEEN_CHIP_FLYTIME).SetDelay(0.5f).SetEase(Ease.OutQuad).OnComplete(HideFlyChipHoved);
                    }
                    else
                    {
                        mFlyChipH.gameObject.SetActive(false);
                    }
                }
            }
            if (CurWinImgV != null)
            {
                CurWinImgV.gameObject.SetActive(true);
                //飞筹码
                if (mFlyChipV)
                {
                    if (isPlayPfxAni)
                    {
                        mFlyChipV.transform.position = CurWinImgV.transform.position;
                        mFlyChipV.gameObject.SetActive(true);
                        //筹码飞动动画
                        ChipFlyVTweener = mFlyChipV.DOMove(mFlyRectTFV.position, UIGame7Config.TWEEN_CHIP_FLYTIME).SetDelay(0.5f).SetEase(Ease.OutQuad).OnComplete(HideFlyChipV);
                    }
                    else
                    {
                        mFlyChipV.gameObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as CommonBonusHide: the panel goes inactive, flights stop, and the chosen
        /// cells and both chips are hidden.
        /// </summary>
        public void Hide()
        {
            gameObject.SetActive(false);
            StopTween();
            //选中隐藏
            if (CurWinImgH != null)
            {
                CurWinImgH.gameObject.SetActive(false);
            }
            if (CurWinImgV != null)
            {
                CurWinImgV.gameObject.SetActive(false);
            }
            //飞筹码
            if (mFlyChipH != null)
            {
                mFlyChipH.gameObject.SetActive(false);
            }
            if (mFlyChipV != null)
            {
                mFlyChipV.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Fills the panel for one result without showing it. It hides all three layouts, writes
        /// the number and its neighbours, picks the colour sprites, selects the cell and chip for
        /// the current table type and sets up the win info. Show must be called afterwards to
        /// reveal the panel.
        /// </summary>
        public void SetResult(bool isWin, int winNumber, long winValue, bool isShowWinInfo)
        {
            IsWin = isWin;
            // Hides the container of every layout so that only the current one is re-enabled
            // below; empty arrays are skipped.
            if (mTable24WinImgH.Length > 0)
            {
                mTable24WinImgH[0].transform.parent.gameObject.SetActive(false);
            }
            if (mTable36WinImgH.Length > 0)
            {
                mTable36WinImgH[0].transform.parent.gameObject.SetActive(false);
            }
            if (mTable50WinImgH.Length > 0)
            {
                mTable50WinImgH[0].transform.parent.gameObject.SetActive(false);
            }
            mMidMidText.text = winNumber + string.Empty;
            
            // Board range per table type: T50 spans 0..49, T36 spans 1..36 and T24 spans 1..24. An
            // unknown type leaves both bounds at 0.
            int maxNumber = 0;
            int minNumber = 0;
            if (UIGame7Root.Instance.CurTableType == enTableType.T50)
            {
                maxNumber = 49;
                minNumber = 0;
            }
            else if (UIGame7Root.Instance.CurTableType == enTableType.T36)
            {
                maxNumber = 36;
                minNumber = 1;
            }
            else if (UIGame7Root.Instance.CurTableType == enTableType.T24)
            {
                maxNumber = 24;
                minNumber = 1;
            }
            // Neighbour texts, on T36 for example: 1 gives an empty left and a right of 2, 36
            // gives 35 and an empty right, and 10 gives 9 and 11. Numbers above the maximum also
            // take this first branch.
            if (winNumber == minNumber || winNumber > maxNumber)
            {
                mMidLeftText.text = string.Empty;
                mMidRightText.text = (winNumber + 1) + string.Empty;
            }
            else if (winNumber == maxNumber)
            {
                mMidLeftText.text = (winNumber - 1) + string.Empty;
                mMidRightText.text = string.Empty;
            }
            else
            {
                mMidLeftText.text = (winNumber - 1) + string.Empty;
                mMidRightText.text = (winNumber + 1) + string.Empty;
            }
            mLeftWinValueTextH.text = winNumber + string.Empty;
            mLeftWinValueTextV.text = winNumber + string.Empty;
            // The colour chooses both background sprites. A colour other than red, black or blue
            // leaves the sprites from the previous result in place.
            var numColor = UIGame7Root.Instance.GetNumberColor(winNumber);
            if (numColor == Color.red)
            {
                mMidBkgImg.sprite = UIGame7Root.Instance.CurTableType == enTableType.T50 ? mBgWinRedSptT50 : mBgWinRedSpt;
                mLeftWinValBgImgH.sprite = mLeftWinValBgRedSpt;
            }
            else if (numColor == Color.black)
            {
                mMidBkgImg.sprite = mBgWinBlackSpt;
                mLeftWinValBgImgH.sprite = mLeftWinValBgBlackSpt;
            }
            else if (numColor == Color.blue)
            {
                mMidBkgImg.sprite = mBgWinBlueSpt;
                mLeftWinValBgImgH.sprite = mLeftWinValBgBlueSpt;
            }

            //选中项
            Image[] tableImgH = null;
            Image[] tableImgV = null;
            // WinNum becomes the array index. T24 and T36 numbers start at 1, so 1 maps to index 0
            // and 36 to 35. On T50, 50 maps to index 0, and 0..49 index directly.
            var WinNum = winNumber;
            switch (UIGame7Root.Instance.CurTableType)
            {
                case enTableType.T24:
                    tableImgH = mTable24WinImgH;
                    tableImgV = mTable24WinImgV;
                    mFlyChipH = mFlyChip24H;
                    mFlyChipV = mFlyChip24V;
                    WinNum--;
                    break;
                case enTableType.T36:
                    tableImgH = mTable36WinImgH;
                    tableImgV = mTable36WinImgV;
                    mFlyChipH = mFlyChip36H;
                    mFlyChipV = mFlyChip36V;
                    WinNum--;
                    break;
                case enTableType.T50:
                    tableImgH = mTable50WinImgH;
                    tableImgV = mTable50WinImgV;
                    mFlyChipH = mFlyChip50H;
                    mFlyChipV = mFlyChip50V;
                    WinNum = WinNum == 50 ? 0 : WinNum;
                    break;
                // An unmatched type leaves tableImgH null, so no layout is shown and CurWinImgH/V
                // and the chips keep their earlier values.
                default:
                    Debug.LogError("log error now !");
                    break;
            }
            // Shows only the current layout and clears every cell highlight; the chosen cell
            // itself is switched on later by Show. tableImgV[0] is read without a length check, so
            // the V array must be non-empty here.
            if (tableImgH != null && tableImgH.Length > 0)
            {
                tableImgH[0].transform.parent.gameObject.SetActive(true);
                tableImgV[0].transform.parent.gameObject.SetActive(true);

                //init
                for (int i = 0; i < tableImgH.Length; i++)
                {
                    tableImgH[i].gameObject.SetActive(false);
                    tableImgV[i].gameObject.SetActive(false);
                }
                // An out-of-range index clears the selection instead of throwing; for example,
                // winNumber 0 on T36 gives index -1.
                if (0 <= WinNum && WinNum < tableImgH.Length)
                {
                    CurWinImgH = tableImgH[WinNum];
                    CurWinImgV = tableImgV[WinNum];
                }
                else
                {
                    CurWinImgH = null;
                    CurWinImgV = null;
                }
            }

            // The amount is signed by hand: -1500 becomes "-" followed by
            // CoinFormat.Grouped(1500). The text's rect is then widened or narrowed to its
            // preferred width so it fits the string.
            if (isShowWinInfo)
            {
                mMidInfoImg.transform.parent.gameObject.SetActive(true);
                mMidWinValueText.gameObject.SetActive(true);
                if (winValue < 0)
                {
                    mMidWinValueText.text = "-" + CoinFormat.Grouped(-winValue);
                }
                else
                {
                    mMidWinValueText.text = CoinFormat.Grouped(winValue);
                }
                mMidWinValueText.rectTransform.sizeDelta = new Vector2(mMidWinValueText.preferredWidth, mMidWinValueText.rectTransform.sizeDelta.y);
                mMidInfoImg.sprite = isWin ? mWinInfoSpt : mLoseInfoSpt;
            }
            else
            {
                // When the info is hidden, the previous amount string and info sprite are left as
                // they were.
                mMidInfoImg.transform.parent.gameObject.SetActive(false);
                mMidWinValueText.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// Performs the same steps as SetResult in the same order, and is paired with
        /// CommonBonusShow and CommonBonusHide.
        /// </summary>
        public void CommonBonusSetResult(bool isWin, int winNumber, long winValue, bool isShowWinInfo)
        {
            IsWin = isWin;
            if (mTable24WinImgH.Length > 0)
            {
                mTable24WinImgH[0].transform.parent.gameObject.SetActive(false);
            }
            if (mTable36WinImgH.Length > 0)
            {
                mTable36WinImgH[0].transform.parent.gameObject.SetActive(false);
            }
            if (mTable50WinImgH.Length > 0)
            {
                mTable50WinImgH[0].transform.parent.gameObject.SetActive(false);
            }
            mMidMidText.text = winNumber + string.Empty;

            int maxNumber = 0;
            int minNumber = 0;
            if (UIGame7Root.Instance.CurTableType == enTableType.T50)
            {
                maxNumber = 49;
                minNumber = 0;
            }
            else if (UIGame7Root.Instance.CurTableType == enTableType.T36)
            {
                maxNumber = 36;
                minNumber = 1;
            }
            else if (UIGame7Root.Instance.CurTableType == enTableType.T24)
            {
                maxNumber = 24;
                minNumber = 1;
            }
            if (winNumber == minNumber || winNumber > maxNumber)
            {
                mMidLeftText.text = string.Empty;
                mMidRightText.text = (winNumber + 1) + string.Empty;
            }
            else if (winNumber == maxNumber)
            {
                mMidLeftText.text = (winNumber - 1) + string.Empty;
                mMidRightText.text = string.Empty;
            }
            else
            {
                mMidLeftText.text = (winNumber - 1) + string.Empty;
                mMidRightText.text = (winNumber + 1) + string.Empty;
            }
            mLeftWinValueTextH.text = winNumber + string.Empty;
            mLeftWinValueTextV.text = winNumber + string.Empty;
            var numColor = UIGame7Root.Instance.GetNumberColor(winNumber);
            if (numColor == Color.red)
            {
                mMidBkgImg.sprite = UIGame7Root.Instance.CurTableType == enTableType.T50 ? mBgWinRedSptT50 : mBgWinRedSpt;
                mLeftWinValBgImgH.sprite = mLeftWinValBgRedSpt;
            }
            else if (numColor == Color.black)
            {
                mMidBkgImg.sprite = mBgWinBlackSpt;
                mLeftWinValBgImgH.sprite = mLeftWinValBgBlackSpt;
            }
            else if (numColor == Color.blue)
            {
                mMidBkgImg.sprite = mBgWinBlueSpt;
                mLeftWinValBgImgH.sprite = mLeftWinValBgBlueSpt;
            }

            //选中项
            Image[] tableImgH = null;
            Image[] tableImgV = null;
            var WinNum = winNumber;
            switch (UIGame7Root.Instance.CurTableType)
            {
                case enTableType.T24:
                    tableImgH = mTable24WinImgH;
                    tableImgV = mTable24WinImgV;
                    mFlyChipH = mFlyChip24H;
                    mFlyChipV = mFlyChip24V;
                    WinNum--;
                    break;
                case enTableType.T36:
                    tableImgH = mTable36WinImgH;
                    tableImgV = mTable36WinImgV;
                    mFlyChipH = mFlyChip36H;
                    mFlyChipV = mFlyChip36V;
                    WinNum--;
                    break;
                case enTableType.T50:
                    tableImgH = mTable50WinImgH;
                    tableImgV = mTable50WinImgV;
                    mFlyChipH = mFlyChip50H;
                    mFlyChipV = mFlyChip50V;
                    // As in SetResult, 50 on T50 selects index 0 and every other number is its own
                    // index.
                    WinNum = WinNum == 50 ? 0 : WinNum;
                    break;
                default:
                    Debug.LogError("log error now !");
                    break;
            }
            if (tableImgH != null && tableImgH.Length > 0)
            {
                tableImgH[0].transform.parent.gameObject.SetActive(true);
                tableImgV[0].transform.parent.gameObject.SetActive(true);

                //init
                for (int i = 0; i < tableImgH.Length; i++)
                {
                    tableImgH[i].gameObject.SetActive(false);
                    tableImgV[i].gameObject.SetActive(false);
                }
                // Same bounds check as SetResult; a miss leaves both chosen cells null, so
                // CommonBonusShow lights nothing.
                if (0 <= WinNum && WinNum < tableImgH.Length)
                {
                    CurWinImgH = tableImgH[WinNum];
                    CurWinImgV = tableImgV[WinNum];
                }
                else
                {
                    CurWinImgH = null;
                    CurWinImgV = null;
                }
            }

            // The amount text and the info image's parent are shown or hidden together, following
            // isShowWinInfo.
            if (isShowWinInfo)
            {
                mMidInfoImg.transform.parent.gameObject.SetActive(true);
                mMidWinValueText.gameObject.SetActive(true);
                if (winValue < 0)
                {
                    mMidWinValueText.text = "-" + CoinFormat.Grouped(-winValue);
                }
                else
                {
                    mMidWinValueText.text = CoinFormat.Grouped(winValue);
                }
                mMidWinValueText.rectTransform.sizeDelta = new Vector2(mMidWinValueText.preferredWidth, mMidWinValueText.rectTransform.sizeDelta.y);
                mMidInfoImg.sprite = isWin ? mWinInfoSpt : mLoseInfoSpt;
            }
            else
            {
                mMidInfoImg.transform.parent.gameObject.SetActive(false);
                mMidWinValueText.gameObject.SetActive(false);
            }
        }
    }
}
