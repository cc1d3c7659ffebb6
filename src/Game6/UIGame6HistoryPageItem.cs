/*
 * Fills one history row with card images and localized text labels. SetHistoryItem copies the
 * incoming card array into mCardList, then SetCard shows one Image per card and hides the rest,
 * and SetInfo writes the text fields. Both steps run only when the card array is non-null.
 * OnDestroy drops the held references.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Random = UnityEngine.Random;
namespace Game6
{
    public class UIGame6HistoryPageItem : MonoBehaviour
    {
        [SerializeField] private Sprite[] mCardSprite;
        [SerializeField] private Image[] mCardImage;
        [SerializeField] private Text mPlayerText;
        [SerializeField] private Text mTypeText;
        [SerializeField] private Text mBetText;
        [SerializeField] private Text mScoreText;
        [SerializeField] private Text mDateText;

        /// <summary>
        /// Each value is used directly as an index into mCardSprite.
        /// </summary>
        private List<int> mCardList; //0~16

        private void Start()
        {
            
        }

        public void SetHistoryItem(UIGame6HistoryPage.HistoryItem data)
        {
            mCardList = new List<int>();
            // With a null Card array, neither SetCard nor SetInfo runs, so the row keeps its
            // previous images and texts.
            if (data.Card != null)
            {
                for (var index = 0; index < data.Card.Length; index++)
                {
                    mCardList.Add(data.Card[index]);
                }

                SetCard(mCardList);
                SetInfo();
            }
        }

        private void OnDestroy()
        {
            mCardSprite = null;
            mCardImage = null;
            mCardList = null;
        }

        private void SetCard(List<int> cardList)
        {
            // For example, with 5 images and 3 cards, images 0–2 get sprites and images 3–4 are
            // hidden; cards beyond the image count are ignored.
            for (var index = 0; index < mCardImage.Length; index++)
            {
                if (index < cardList.Count)
                {
                    mCardImage[index].gameObject.SetActive(true);
                    mCardImage[index].sprite = mCardSprite[cardList[index]];
                }
                else
                {
                    mCardImage[index].gameObject.SetActive(false);
                }
            }
        }

        private void SetInfo()
        {
            mPlayerText.text = "我dsankdjlsndjksahcxznnfosia";
            // Each label and its value are joined with no separator, so any spacing must come from
            // the localized text.
            mTypeText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_HISTORYPAGE_TIPE) +
                             Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_4Kf);
            mBetText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_HISTORYPAGE_BET) +
                            CoinFormat.Grouped(20181123);
            mScoreText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_HISTORYPAGE_SCORE) +
                              CoinFormat.Grouped(2200);
            mDateText.text =
                Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_HISTORYPAGE_DATE) + "8102/9/28";
            // This runs after the text is assigned so preferredWidth matches the new text; only
            // the width changes, and the height is kept.
            mPlayerText.GetComponent<RectTransform>().sizeDelta =
                new Vector2(mPlayerText.preferredWidth, mPlayerText.GetComponent<RectTransform>().sizeDelta.y);
        }
    }
}
