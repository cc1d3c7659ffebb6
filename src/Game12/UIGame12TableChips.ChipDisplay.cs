/*
 * Lays out the betting table's chip display and picks chip artwork. Init copies the serialized
 * item into CurTableChipsItem and hooks up its click callback; every other public method here uses
 * that item, so Init must run first. ShowTableChips moves the horizontal and vertical table
 * images, texts and item texts between a stacked 3D layout and a flat one, either instantly or
 * through DOTween tweens kept in four three-slot arrays. KillTween stops those tweens before each
 * switch. Area clicks pass through TableClickCallback to the root singleton, and GetChipSprite
 * chooses chip art from the root's BetDiamonds thresholds.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Game12
{
    public partial class UIGame12TableChips
    {
        /// <summary>
        /// Sets the item to unit scale and makes it active, then registers TableClickCallback so
        /// its area clicks reach the root.
        /// </summary>
        public void Init()
        {
            CurTableChipsItem = mTableChipsItem;

            if (CurTableChipsItem != null)
            {
                CurTableChipsItem.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                CurTableChipsItem.gameObject.SetActive(true);
                CurTableChipsItem.Init();
                CurTableChipsItem.onTableClickEvent = TableClickCallback;
                CurTableChipsItem.ButtonsBesStops();
            }
        }

        /// <summary>
        /// Releases references to the serialized objects, the current item and the tweener arrays
        /// when the component is destroyed.
        /// </summary>
        private void OnDestroy()
        {
            mTableImgH = null;
            mTableImgV = null;
            mTableTextH = null;
            mTableTextV = null;
            mChipsSprite = null;
            mErrorBetSprite = null;
            CurTableChipsItem = null;
            TableTweenersH = null;
            TableTweenersV = null;
            TableChipsTweenersH = null;
            TableChipsTweenersV = null;
        }


        private void Start()
        {
            
        }

        #region Table Move & Rotate

        /// <summary>
        /// Applies one position, Euler rotation and scale, either at once or as three tweens
        /// lasting Obsato.UIGame7Config.TweenTime. The tweens go into slots 0, 1 and 2 so KillTween
        /// can stop them, so tweeners needs at least three slots.
        /// </summary>
        private void SetTransform(RectTransform item, Vector2 pos, Vector3 rotate, Vector3 scale, Tweener[] tweeners, bool showTween)
        {
            if (showTween)
            {
                tweeners[0] = item.DOLocalMove(pos, Obsato.UIGame7Config.TweenTime);
                tweeners[1] = item.DOLocalRotate(rotate, Obsato.UIGame7Config.TweenTime);
                tweeners[2] = item.DOScale(scale, Obsato.UIGame7Config.TweenTime);
            }
            else
            {
                item.localPosition = pos;
                item.localRotation = Quaternion.Euler(rotate.x, rotate.y, rotate.z);
                item.localScale = scale;
            }
        }

        #endregion

        #region Table Chips Control
        /// <summary>
        /// 显示玩家桌子筹码
        /// </summary>
        /// <param name="isStack">是否叠压效果</param>
        /// <param name="showTween">是否动效</param>
        public void ShowTableChips(bool isStack, bool showTween)
        {
            // Stops running tweens first so an earlier layout switch cannot keep moving the pieces
            // after this one.
            KillTween();

            // The flat layout is the identity: zero position, zero rotation and unit scale. The
            // Vector2 rotation becomes a Euler vector with z = 0.
            Vector2 tablePosH = isStack ? Obsato.UIGame7Config.Table3DPositionH : Vector2.zero;
            Vector2 tablePosV = isStack ? Obsato.UIGame7Config.Table3DPositionV : Vector2.zero;
            Vector2 eulerPos = isStack ? Obsato.UIGame7Config.Table3DRotationH : Vector2.zero;
            Vector3 tableScaleH = isStack ? Obsato.UIGame7Config.Table3DScaleH : Vector3.one;
            Vector3 tableScaleV = isStack ? Obsato.UIGame7Config.Table3DScaleV : Vector3.one;

            SetTransform(mTableImgH, tablePosH, eulerPos, tableScaleH, TableTweenersH, showTween);
            // Image and text share one tweener array, so the text's tweens take the slots after
            // the image's tweens were started; KillTween stops the image's by their target.
            SetTransform(mTableTextH, tablePosH, eulerPos, tableScaleH, TableTweenersH, showTween);
            SetTransform(CurTableChipsItem.GetOddTextWH(), tablePosH, eulerPos, tableScaleH, TableChipsTweenersH, showTween);

            // The vertical pieces are never rotated in either layout; only their position and
            // scale change.
            SetTransform(mTableImgV, tablePosV, Vector3.zero, tableScaleV, TableTweenersV, showTween);
            SetTransform(mTableTextV, tablePosV, Vector3.zero, tableScaleV, TableTweenersV, showTween);
            SetTransform(CurTableChipsItem.GetBetTextWH(), tablePosV, Vector3.zero, tableScaleV, TableChipsTweenersV, showTween);

            CurTableChipsItem.ButtonsBetScaleTo_V(isStack);
        }

        /// <summary>
        /// 添加自己下注筹码（动效）
        /// </summary>
        public void AddTableChips(int index, long totalValue, long singleValue, long newValue, bool isError = false)
        {
            // Passes the area index, values and error flag to the item unchanged, with no checks
            // here.
            CurTableChipsItem.SetTableButtonActive_V(index, totalValue, singleValue, newValue, isError);
        }

        /// <summary>
        /// 叠压筹码层级（动画）
        /// </summary>
        public void ShowStackOrderChips()
        {
            // The stacked order enables clicking on the item, and BackStackOrderChips disables it
            // again.
            CurTableChipsItem.SetIsCanClick(true);
        }

        /// <summary>
        /// 回归筹码层级（动画）
        /// </summary>
        public void BackStackOrderChips()
        {
            CurTableChipsItem.SetIsCanClick(false);
        }

        /// <summary>
        /// 清除下注筹码（动画）
        /// </summary>
        public void ClearTableChips()
        {
            CurTableChipsItem.SetButtonStateText();
        }

        public void HideTableChips()
        {
            CurTableChipsItem.ButtonsImageStop();
        }

        public void ResetTableChips()
        {
            CurTableChipsItem.UpLightClear();
        }

        public void ShowAreaChips(int index)
        {
            CurTableChipsItem.ButtonImageFlash(index, true);
        }
        #endregion

        #region Table Logic

        /// <summary>
        /// A negative index is logged and dropped rather than forwarded to the root's bet handling.
        /// </summary>
        private void TableClickCallback(int index)
        {
            if (index < 0)
            {
                Debug.LogError("bet index error : " + index);
            }
            else
            {
                UIGame12Root.GetInstance().PlayerBetAreaClick(index);
            }
        }

        /// <summary>
        /// 回收Tween
        /// </summary>
        private void KillTween()
        {
            // Kills all three slots of every array. The DOKill calls stop tweens on the images
            // whose slot references the text tweens overwrote in ShowTableChips.
            TableTweenersH[0].Kill();
            TableTweenersH[1].Kill();
            TableTweenersH[2].Kill();
            mTableImgH.DOKill();

            TableTweenersV[0].Kill();
            TableTweenersV[1].Kill();
            TableTweenersV[2].Kill();
            mTableImgV.DOKill();

            TableChipsTweenersH[0].Kill();
            TableChipsTweenersH[1].Kill();
            TableChipsTweenersH[2].Kill();

            TableChipsTweenersV[0].Kill();
            TableChipsTweenersV[1].Kill();
            TableChipsTweenersV[2].Kill();
        }

        /// <summary>
        /// Returns the error sprite when isError is set. It returns the first sprite when the root
        /// has no BetDiamonds or the combined value is zero, and the last sprite when the value is
        /// below BetDiamonds[0]; otherwise it uses the threshold scan below.
        /// </summary>
        public Sprite GetChipSprite(long totalValue, long singleValue, Image preSprite, bool isError = false)
        {
            if (isError)
            {
                return mErrorBetSprite;
            }

            #region 条件过滤
            var tPreIndex = 0;
            for (int i = 0; i < mChipsSprite.Length; i++)
            {
                if (preSprite.sprite == mChipsSprite[i])
                {
                    tPreIndex = i;
                    break;
                }
            }

            var index = -1;
            if (UIGame12Root.GetInstance().BetDiamonds == null)
            {
                return mChipsSprite[0];
            }

            // Treats -1 as no bet, so a total of -1 and a single of 30 give a showValue of 30.
            totalValue = totalValue == -1 ? 0 : totalValue;
            singleValue = singleValue == -1 ? 0 : singleValue;

            var showValue = totalValue + singleValue;

            if (showValue == 0)
            {
                return mChipsSprite[0];
            }

            if (showValue < UIGame12Root.GetInstance().BetDiamonds[0])
            {
                return mChipsSprite[mChipsSprite.Length - 1];
            }

            var preIndexEnable = true;

            if (UIGame12Root.GetInstance().BetDiamonds != null)
            {
                // Checks bracket pairs only up to BetDiamonds[Length-2]. With BetDiamonds {10, 50,
                // 100, 500} it tests i = 0 and 1, so a showValue of 60 gives index 1, because 50
                // <= 60 < 100.
                for (int i = 0; i < UIGame12Root.GetInstance().BetDiamonds.Length - 2; i++)
                {
                    if (UIGame12Root.GetInstance().BetDiamonds[i] <= showValue && showValue < UIGame12Root.GetInstance().BetDiamonds[i + 1])
                    {
                        index = i;
                    }

                    // preIndexEnable stays true only when CurTableBetDiamond matches none of the
                    // scanned entries and not BetDiamonds[Length-2].
                    if (UIGame12Root.GetInstance().CurTableBetDiamond == UIGame12Root.GetInstance().BetDiamonds[i])
                    {
                        preIndexEnable = false;
                    }
                }

                // A value past the scanned brackets, such as 200 in that example, falls to index
                // Length-2 = 2.
                index = index == -1 ? UIGame12Root.GetInstance().BetDiamonds.Length - 2 : index;
                if (UIGame12Root.GetInstance().CurTableBetDiamond == UIGame12Root.GetInstance().BetDiamonds[UIGame12Root.GetInstance().BetDiamonds.Length - 2])
                {
                    preIndexEnable = false;
                }
            }

            // In the example, a CurTableBetDiamond of 50 returns mChipsSprite[1], while 500
            // matches no checked entry and returns the last sprite.
            if (preIndexEnable)
            {
                return mChipsSprite[mChipsSprite.Length - 1];
            }
            else
            {
                return mChipsSprite[index];
            }
            #endregion
        }

        #endregion
    }
}
