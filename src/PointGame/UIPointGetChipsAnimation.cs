/*
 * Animates a chip amount flying from mTargetTrans back to the chip image's resting position, then
 * writes the real coin total to the player's seat. Play and PlayControllerAnimation run the same
 * steps: reparent under mFather, capture the resting position once, jump to the target, show the
 * grouped amount, and tween back over 1.5 s. The player name recorded in mPlayerId is shared
 * across calls and checked when the tween ends.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
    public class UIPointGetChipsAnimation : MonoBehaviour
    {
        [SerializeField]
        private Transform mTargetTrans;

        [SerializeField]
        private Image mRootImage;

        [SerializeField]
        private Text mChipsText;

        [SerializeField]
        private Text mRealChipsText;

        [SerializeField]
        private Transform mFather;

        private string mPlayerId = string.Empty;

        /// <summary>
        /// World position the image returns to; Vector3.zero marks it as not yet captured, and the
        /// first call records it from the image.
        /// </summary>
        private Vector3 mInitPos = Vector3.zero;

        void Start()
        {
        }

        void OnDestroy()
        {
            mTargetTrans = null;
            mRootImage = null;
            mChipsText = null;
        }

        /// <summary>
        /// The completion callback hides the image and restores its resting position. It calls
        /// SetChips with the real coin only when the seat's GetUnWatchName still equals mPlayerId,
        /// the name recorded by the latest call on this component; otherwise the seat is left
        /// unchanged.
        /// </summary>
        public void PlayControllerAnimation(long val, long _tempRealCoin, UIPointPlayerPoker _tempPlayerPoker)
        {
            mPlayerId = _tempPlayerPoker.GetUnWatchName();

            // IsChildOf is also true for deeper descendants, so the object is reparented only when
            // it sits outside mFather entirely.
            if (!transform.IsChildOf(mFather))
            {
                GetComponent<RectTransform>().SetParent(mFather);
            }

            if (mInitPos == Vector3.zero)
            {
                mInitPos = mRootImage.transform.position;
            }

            mRootImage.transform.position = mTargetTrans.position;
            mChipsText.text = CoinFormat.Grouped(val);
            UpdateChipsPosX();

            mRootImage.gameObject.SetActive(true);

            mRootImage.rectTransform.DOMove(mInitPos, 1.5f, false).SetEase(Ease.OutQuad).OnComplete(delegate()
            {
                mRootImage.gameObject.SetActive(false);
                mRootImage.transform.position = mInitPos;
                if (_tempPlayerPoker.GetUnWatchName() == mPlayerId)
                {
                    _tempPlayerPoker.SetChips(_tempRealCoin, false);
                }
            });
        }

        /// <summary>
        /// Widens the text rect to its preferred width plus 1 so the whole grouped number fits,
        /// leaving the height unchanged; for example, a preferred width of 83.5 gives 84.5.
        /// </summary>
        private void UpdateChipsPosX()
        {
            mChipsText.GetComponent<RectTransform>().sizeDelta = new Vector2(mChipsText.preferredWidth + 1f, mChipsText.GetComponent<RectTransform>().sizeDelta.y);
        }

        /// <summary>
        /// Same steps as PlayControllerAnimation.
        /// </summary>
        public void Play(long val, long _tempRealCoin, UIPointPlayerPoker _tempPlayerPoker)
        {
            mPlayerId = _tempPlayerPoker.GetUnWatchName();

            if (!transform.IsChildOf(mFather))
            {
                GetComponent<RectTransform>().SetParent(mFather);
            }

            if (mInitPos == Vector3.zero)
            {
                mInitPos = mRootImage.transform.position;
            }

            mRootImage.transform.position = mTargetTrans.position;
            mChipsText.text = CoinFormat.Grouped(val);
            UpdateChipsPosX();

            mRootImage.gameObject.SetActive(true);

            mRootImage.rectTransform.DOMove(mInitPos, 1.5f, false).SetEase(Ease.OutQuad).OnComplete(delegate ()
            {
                mRootImage.gameObject.SetActive(false);
                mRootImage.transform.position = mInitPos;
                if (_tempPlayerPoker.GetUnWatchName() == mPlayerId)
                {
                    _tempPlayerPoker.SetChips(_tempRealCoin, false);
                }
            });
        }
    }
}
