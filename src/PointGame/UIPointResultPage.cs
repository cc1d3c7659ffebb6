/*
 * Shows the result of one pot. It looks at the first compared player's card type, plays a sound
 * for that type and turns on the matching result item. It then tweens the root image's vertical
 * scale up to 1. ShowPotResult and Run perform the same steps.
 */
using DominoProto;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
    public class UIPointResultPage : MonoBehaviour
    {
        /// <summary>
        /// The index here is the card type minus one, so item 0 is for card type 1.
        /// </summary>
        [SerializeField] private UIPointResultItem[] mResultItemArray;
        [SerializeField] private Image mRootImage;

        private void ScaleToCenterCallback()
        {
        }

        private void Start()
        {
        }

        private void OnDisable()
        {
        }

        public void ShowPotResult(PotCmpRes mPotRes, float cardResultDelayTime)
        {
            var playerCmpRes = mPotRes.CmpPlayerList;
            var arr = mPotRes.ShowKeyCard;
            var winNoticeType = mPotRes.winNoticeType;
            // CmpPlayerList must have at least one entry. Only the first player's card type
            // decides which item is shown and which sound plays.
            var cardType = playerCmpRes[0].cardType;
            if (cardType == 0)
                Debug.LogError("cardType is 0 !!!");
            // Every item is hidden first, so only the item for this pot's type stays visible.
            for (var index = 0; index < this.mResultItemArray.Length; ++index)
                this.mResultItemArray[index].gameObject.SetActive(false);
            // Types 2 to 5 each have their own sound, and any other type plays none. For example,
            // cardType 3 plays the small-series sound and turns on item 2.
            if (cardType == 2)
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_BI_SERIES));
            else if (cardType == 3)
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_SMALL_SERIES));
            else if (cardType == 4)
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_TWIN_SERIES));
            else if (cardType == 5)
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_SIX_GOD));
            // A type past the end of the array is logged instead of shown, and the scale tween
            // still runs.
            if (cardType - 1 < this.mResultItemArray.Length)
                this.mResultItemArray[cardType - 1].UpdateUI(arr, winNoticeType);
            else
                Debug.LogError("类型 " + (cardType - 1) + " 不存在 ！！！！");
            // The root grows to full height over 0.25 seconds with an OutQuad ease.
            mRootImage.rectTransform.DOScaleY(1f, 0.25f).SetEase(Ease.OutQuad).OnComplete(ScaleToCenterCallback);
        }

        private void OnEnable()
        {
        }

        private void OnDestroy()
        {
            this.mResultItemArray = null;
            this.mRootImage = null;
        }

        /// <summary>
        /// Takes the same steps as ShowPotResult for the given pot.
        /// </summary>
        public void Run(PotCmpRes mPotRes, float cardResultDelayTime)
        {
            var playerCmpRes = mPotRes.CmpPlayerList;
            var arr = mPotRes.ShowKeyCard;
            var winNoticeType = mPotRes.winNoticeType;
            var cardType = playerCmpRes[0].cardType;
            if (cardType == 0)
                Debug.LogError("cardType is 0 !!!");
            for (var index = 0; index < this.mResultItemArray.Length; ++index)
                this.mResultItemArray[index].gameObject.SetActive(false);
            if (cardType == 2)
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_BI_SERIES));
            else if (cardType == 3)
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_SMALL_SERIES));
            else if (cardType == 4)
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_TWIN_SERIES));
            else if (cardType == 5)
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_SIX_GOD));
            if (cardType - 1 < mResultItemArray.Length)
                mResultItemArray[cardType - 1].UpdateUI(arr, winNoticeType);
            else
                Debug.LogError("类型 " + (cardType - 1) + " 不存在 ！！！！");

            mRootImage.rectTransform.DOScaleY(1f, 0.25f).SetEase(Ease.OutQuad).OnComplete(ScaleToCenterCallback);
        }
    }
}
