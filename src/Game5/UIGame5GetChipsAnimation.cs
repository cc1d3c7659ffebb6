/*
 * Plays a chip-win effect: the chip image jumps to a target point, shows the amount, then tweens
 * back to its resting position before crediting the player.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game5
{
    public class UIGame5GetChipsAnimation : MonoBehaviour
    {
        [SerializeField]
        private Transform mFather;
        [SerializeField]
        private Transform mTargetTrans;
        [SerializeField]
        private Image mRootImage;
        [SerializeField]
        private Text mChipsText;
        [SerializeField]
        private Text mRealChipsText;

        private string mPlayerId = string.Empty;
        private Vector3 mInitPos = Vector3.zero;

        void Start()
        {
        }
        void RefreshWidth()
        {
            // Fits the text width to its content plus one unit, keeping the height.
            mChipsText.GetComponent<RectTransform>().sizeDelta =
                new Vector2(mChipsText.preferredWidth + 1, mChipsText.GetComponent<RectTransform>().sizeDelta.y);
        }

        void OnDestroy()
        {
            mTargetTrans = null;
            mRootImage = null;
            mChipsText = null;
        }

        /// <summary>
        /// 播放获取筹码动画
        /// </summary>
        /// <param name="chips">播放金额</param>
        /// <param name="player">那个玩家</param>
        public void Play(long chips, long realChips, UIGame5PlayerPoker player)
        {
            mPlayerId = player.GetUid();

            if (!this.transform.IsChildOf(mFather))
            {
                this.GetComponent<RectTransform>().SetParent(mFather);
            }
            // The resting position is captured while mInitPos is still zero, normally on the first
            // Play, and is reused afterwards.
            if (mInitPos == Vector3.zero)
            {
                mInitPos = this.mRootImage.transform.position;
            }

            this.mRootImage.transform.position = this.mTargetTrans.position;
            this.mChipsText.text = CoinFormat.Grouped(chips);

            RefreshWidth();

            this.mRootImage.gameObject.SetActive(true);
            this.mRootImage.rectTransform.DOMove(this.mInitPos, 1.5f).SetEase(Ease.OutQuad).OnComplete(
                delegate ()
                {
                    this.mRootImage.gameObject.SetActive(false);
                    this.mRootImage.transform.position = this.mInitPos;
                    // mPlayerId holds the uid from the latest Play. If another player's Play
                    // started before this tween ended, or this player's uid changed, the credit is
                    // skipped. The displayed chips and the credited realChips can differ.
                    if (player.GetUid() == this.mPlayerId)
                        player.ReceiveChips(realChips, false);
                });
        }
    }
}
