/*
 * Fills a horizontal and a vertical scroll-view content with one row per bet type from a
 * PayoutData, each row showing a localized label and either a payout pair or a weight range.
 * SetData and ApplyData both clear both contents and then rebuild each from the same data.
 * WriteData picks which bet types get a row, and CreateItem formats each row's value according to
 * CurType, so CurType must be set before data is written.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Obsato
{
    public class UIGame7DataPayout : UIGame7DataBase
    {
        public enum PayoutOrLimit
        {
            Payout = 0,
            Limit = 1
        }
        /// <summary>
        /// Read only while a row is created, so changing it later leaves existing rows as they are
        /// until the data is written again.
        /// </summary>
        public PayoutOrLimit CurType;
        /// <summary>
        /// Placeholder tokens in the localized payout template; {0} takes leftRight[0] and {1}
        /// takes leftRight[1], e.g. the pair [1, 35] puts 1 and 35 in their places.
        /// </summary>
        readonly string STR_TYPE_LEFT = "{0}";
        readonly string STR_TYPE_RIGHT = "{1}";
        #region Unity Inspector References

        [SerializeField] private GameObject mContentH;
        [SerializeField] private GameObject mContentV;

        [SerializeField] private GameObject mItemPrefabH;
        [SerializeField] private GameObject mItemPrefabV;

        #endregion

        #region Private Methods

        /// <summary>
        /// Make new ScrollViewItem and add it to Scroll view.
        /// </summary>
        private void CreateItem(float[] leftRight, GameObject content, GameObject itemPrefab, string label)
        {
            GameObject item = Instantiate(itemPrefab, content.transform);
            item.SetActive(true);
            // The first Text found under the item gets the label and the second gets the value, so
            // the prefab needs at least two Text components in that order or the indexing throws.
            item.GetComponentsInChildren<Text>()[0].text = label;
            string strResult = string.Empty;
            switch (CurType)
            {
                case PayoutOrLimit.Payout:
                    {
                        strResult = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_PAYOUT_TYPE_VALUE);
                        // Adding string.Empty turns the float into text with default formatting,
                        // so 35f shows as 35 without decimals.
                        strResult = strResult.Replace(STR_TYPE_LEFT, leftRight[0] + string.Empty);
                        strResult = strResult.Replace(STR_TYPE_RIGHT, leftRight[1] + string.Empty);
                    }
                    break;
                case PayoutOrLimit.Limit:
                    {
                        // Both ends are cast to int before GetKg, which truncates fractions, e.g.
                        // [2.9, 10.5] uses 2 and 10.
                        strResult = UIGame7Config.GetKg((int)leftRight[0]) + " - " + UIGame7Config.GetKg((int)leftRight[1]);
                    }
                    break;
                // Any other value leaves strResult empty, so the value Text is blanked.
                default:
                    break;
            }
            item.GetComponentsInChildren<Text>()[1].text = strResult;
        }

        #endregion

        public void SetData(object dataObj)
        {
            PayoutData data = (PayoutData)dataObj;

            ClearAllChild();
            WriteData(data, mContentH, mItemPrefabH);
            WriteData(data, mContentV, mItemPrefabV);
        }

        /// <summary>
        /// Does exactly what SetData does; both clear and rebuild both contents.
        /// </summary>
        public void ApplyData(object dataObj)
        {
            PayoutData data = (PayoutData)dataObj;

            ClearAllChild();
            WriteData(data, mContentH, mItemPrefabH);
            WriteData(data, mContentV, mItemPrefabV);
        }

        #region Unity Events

        private void Start()
        {
        }

        private void OnEnable()
        {
        }

        /// <summary>
        /// After these references are nulled, any later SetData or ApplyData call would throw in
        /// ClearAllChild.
        /// </summary>
        private void OnDestroy()
        {
            mContentH = null;
            mContentV = null;

            mItemPrefabH = null;
            mItemPrefabV = null;
        }

        #endregion

        /// <summary>
        /// Clear all children of Scroll view.
        /// </summary>
        private void ClearAllChild()
        {
            // Destroy is deferred until the end of the frame, so childCount does not shrink during
            // the loop and every child is visited; the old rows still exist while new ones are
            // added in the same call.
            for (int i = 0; i < mContentH.transform.childCount; i++)
            {
                Destroy(mContentH.transform.GetChild(i).gameObject);
            }

            for (int i = 0; i < mContentV.transform.childCount; i++)
            {
                Destroy(mContentV.transform.GetChild(i).gameObject);
            }
        }

        /// <summary>
        /// Write new data into scroll view.
        /// </summary>
        /// <param name="data">Data.</param>
        private void WriteData(PayoutData data, GameObject content, GameObject itemPrefab)
        {
            // Labels are looked up on every WriteData call, so twice per SetData or ApplyData.
            string labelStraightSingle = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_PAYOUT_TYPE_STRAIGHTSINGLE);
            string labelRedBlack = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_PAYOUT_TYPE_REDBLACK);
            string labelSmallBig = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_PAYOUT_TYPE_SMALLBIG);
            string labelEvenOdd = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_PAYOUT_TYPE_EVENODD);
            string labelDozen = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_PAYOUT_TYPE_DOZEN);
            string labelHead = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_PAYOUT_TYPE_HEAD);
            string labelBigEvenOdd = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_PAYOUT_TYPE_BIGEVENODD);
            string labelSmallEvenOdd = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_PAYOUT_TYPE_SMALLEVENODD);

            // A bet type gets a row only when its array holds exactly two values and the second is
            // nonzero, e.g. [1, 35] gets a row but [1, 0] or a null array is skipped. Rows are
            // added in this fixed order regardless of data.
            if (data.straight != null && data.straight.Length == 2 && data.straight[1] != 0)
            {                
                CreateItem(data.straight, content, itemPrefab, labelStraightSingle);
            }
            if (data.redblack != null && data.redblack.Length == 2 && data.redblack[1] != 0)
            {
                CreateItem(data.redblack, content, itemPrefab, labelRedBlack);
            }
            if (data.smallbig != null && data.smallbig.Length == 2 && data.smallbig[1] != 0)
            {
                CreateItem(data.smallbig, content, itemPrefab, labelSmallBig);
            }
            if (data.evenodd != null && data.evenodd.Length == 2 && data.evenodd[1] != 0)
            {
                CreateItem(data.evenodd, content, itemPrefab, labelEvenOdd);
            }
            if (data.dozen != null && data.dozen.Length == 2 && data.dozen[1] != 0)
            {
                CreateItem(data.dozen, content, itemPrefab, labelDozen);
            }
            if (data.head != null && data.head.Length == 2 && data.head[1] != 0)
            {
                CreateItem(data.head, content, itemPrefab, labelHead);
            }
            if (data.evenoddbig != null && data.evenoddbig.Length == 2 && data.evenoddbig[1] != 0)
            {
                CreateItem(data.evenoddbig, content, itemPrefab, labelBigEvenOdd);
            }
            if (data.evenoddsmall != null && data.evenoddsmall.Length == 2 && data.evenoddsmall[1] != 0)
            {
                CreateItem(data.evenoddsmall, content, itemPrefab, labelSmallEvenOdd);
            }
        }
    }
}
