/*
 * Animates dealing of up to four card images from a deck image into a fanned layout and gathers
 * them back into it. Play stamps a due time for one card, and Update polls those times each frame,
 * building DOTween sequences tagged with per-instance IDs that initUI reserves from a static
 * counter. cancel, RecoverSendCard and CollectCards stop those sequences by ID and the stored
 * tweeners before restoring or collecting the cards. mPosArray holds each card's resting position,
 * either captured from the scene or laid out by changeposition.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
	public class UIPointSendCardAnimation : MonoBehaviour
	{
		private void Awake()
		{
			this.initUI();
		}

		/// <summary>
		/// Stops all pending and running animation like cancel does, then snaps the first count
		/// cards to full size at their resting positions. With isDarkGame false the loop breaks at
		/// once, so no card is shown.
		/// </summary>
		public void RecoverSendCard(int count = 3, bool isDarkGame = true)
		{
			this.initUI();
			this.mWillMoveTime[0] = -1f;
			this.mWillMoveTime[1] = -1f;
			this.mWillMoveTime[2] = -1f;
			this.mWillMoveTime[3] = -1f;
			DOTween.Kill("seq" + this.mSeqId, false);
			DOTween.Kill("seq" + (this.mSeqId + 1), false);
			DOTween.Kill("seq" + (this.mSeqId + 2), false);
			DOTween.Kill("seq" + (this.mSeqId + 3), false);
			for (int i = 0; i < this.moveTweener.Length; i++)
			{
				if (this.moveTweener[i] != null && this.moveTweener[i].IsActive())
				{
					this.moveTweener[i].Kill(false);
					this.moveTweener[i] = null;
				}
			}
			// Under a parent named "PokerGame" the cards are only stopped, not shown again.
			if (base.transform.parent.gameObject.name == "PokerGame")
			{
				return;
			}
			for (int j = 0; j < count; j++)
			{
				if (!isDarkGame)
				{
					break;
				}
				this.mPokerImage[j].gameObject.SetActive(true);
				this.mPokerImage[j].transform.localScale = new Vector3(1f, 1f, 1f);
				if (this.mPosArray[j] != Vector3.zero)
				{
					this.mPokerImage[j].rectTransform.localPosition = this.mPosArray[j];
				}
			}
		}

		/// <summary>
		/// Sends all four cards back to the deck image over 1 second, shrinking them to half size
		/// in 0.4 seconds and hiding each one when it arrives. The move tweeners fill slots 0 to 3
		/// and the scale tweeners fill slots 4 to 7, so cancel can kill both.
		/// </summary>
		public void CollectCards()
		{
			this.cancel();
			for (int i = 0; i < 4; i++)
			{
				int index = i;
				this.moveTweener[index] = this.mPokerImage[index].rectTransform.DOMove(this.mTargetPokerImage.transform.position, 1f, false).SetEase(Ease.OutQuad).OnComplete(delegate()
				{
					this.mPokerImage[index].gameObject.SetActive(false);
				});
				this.moveTweener[index + 4] = this.mPokerImage[index].rectTransform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0.4f).SetEase(Ease.OutQuad);
			}
		}

		/// <summary>
		/// Schedules card index to fly in after a quarter of curTime and hides it until then. For
		/// example, Play(2, 2f) at Time.time 10 makes the card due at 10.5. It also stops all four
		/// of this instance's sequences.
		/// </summary>
		public void Play(int index, float curTime)
		{
			this.curCardCount = index;
			this.initUI();
			DOTween.Kill("seq" + this.mSeqId, false);
			DOTween.Kill("seq" + (this.mSeqId + 1), false);
			DOTween.Kill("seq" + (this.mSeqId + 2), false);
			DOTween.Kill("seq" + (this.mSeqId + 3), false);
			if (this.moveTweener[index] != null && this.moveTweener[index].IsActive())
			{
				this.moveTweener[index].Kill(false);
				this.moveTweener[index] = null;
			}
			this.mWillMoveTime[index] = Time.time + curTime / 4f;
			this.mPokerImage[index].gameObject.SetActive(false);
		}

		/// <summary>
		/// Lays the cards out 30 units apart in x with small y offsets. For example, pos (100, 50)
		/// gives (100, 50), (130, 57), (160, 54) and (190, 46). If this runs before initUI, those
		/// positions are kept in place of the scene positions.
		/// </summary>
		public void changeposition(Vector3 pos)
		{
			this.mPosArray[0] = new Vector3(pos.x, pos.y, 0f);
			this.mPosArray[1] = new Vector3(pos.x + 30f, pos.y + 7f, 0f);
			this.mPosArray[2] = new Vector3(pos.x + 60f, pos.y + 4f, 0f);
			this.mPosArray[3] = new Vector3(pos.x + 90f, pos.y - 4f, 0f);
			this.isChange = true;
		}

		public void cancel()
		{
			this.initUI();
			this.mWillMoveTime[0] = -1f;
			this.mWillMoveTime[1] = -1f;
			this.mWillMoveTime[2] = -1f;
			this.mWillMoveTime[3] = -1f;
			DOTween.Kill("seq" + this.mSeqId, false);
			DOTween.Kill("seq" + (this.mSeqId + 1), false);
			DOTween.Kill("seq" + (this.mSeqId + 2), false);
			DOTween.Kill("seq" + (this.mSeqId + 3), false);
			for (int i = 0; i < this.moveTweener.Length; i++)
			{
				if (this.moveTweener[i] != null && this.moveTweener[i].IsActive())
				{
					this.moveTweener[i].Kill(false);
					this.moveTweener[i] = null;
				}
			}
		}

		/// <summary>
		/// Runs its body once per instance and reserves four consecutive sequence IDs, so "seq" +
		/// (mSeqId + i) does not collide with the IDs of other instances.
		/// </summary>
		private void initUI()
		{
			if (!this.isInit)
			{
				this.mSeqId = UIPointSendCardAnimation.seqId;
				UIPointSendCardAnimation.seqId += 4;
				this.isInit = true;
				if (!this.isChange)
				{
					this.mPosArray[0] = this.mPokerImage[0].transform.localPosition;
					this.mPosArray[1] = this.mPokerImage[1].transform.localPosition;
					this.mPosArray[2] = this.mPokerImage[2].transform.localPosition;
					this.mPosArray[3] = this.mPokerImage[3].transform.localPosition;
				}
			}
		}

		/// <summary>
		/// Runs when the fourth card lands and hides it again if the grandparent's UIPointPlayer
		/// reports IsCreateMultiPlayerPoker.
		/// </summary>
		private void mPokerImageLast()
		{
			if (base.transform.parent.parent.GetComponent<UIPointPlayer>().IsCreateMultiPlayerPoker())
			{
				this.mPokerImage[3].gameObject.SetActive(false);
			}
		}

		private void Update()
		{
			// Cards 0 to 2 are handled while the last Play index is below 3, and card 3 only when
			// it is exactly 3. A due time above zero that has already passed starts the flight,
			// and -1 marks a slot with nothing pending.
			if (this.curCardCount < 3)
			{
				Sequence sequence = DOTween.Sequence();
				for (int i = 0; i < 3; i++)
				{
					if (this.mWillMoveTime[i] > 0f && this.mWillMoveTime[i] < Time.time)
					{
						sequence.SetId("seq" + (this.mSeqId + i));
						this.mWillMoveTime[i] = -1f;
						// Each card starts at the deck image at half size, moves to its resting
						// position in 0.5 seconds, and grows back to full size in 0.4 seconds from
						// the start.
						this.mPokerImage[i].transform.position = this.mTargetPokerImage.transform.position;
						this.mPokerImage[i].gameObject.SetActive(true);
						this.mPokerImage[i].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
						sequence.Append(this.mPokerImage[i].rectTransform.DOLocalMove(this.mPosArray[i], 0.5f, false).SetEase(Ease.OutQuad));
						sequence.Insert(0f, this.mPokerImage[i].rectTransform.DOScale(new Vector3(1f, 1f, 1f), 0.4f).SetEase(Ease.OutQuad));
					}
				}
			}
			else if (this.curCardCount == 3 && this.mWillMoveTime[3] > 0f && this.mWillMoveTime[3] < Time.time)
			{
				this.mWillMoveTime[3] = -1f;
				this.mPokerImage[3].transform.position = this.mTargetPokerImage.transform.position;
				this.mPokerImage[3].gameObject.SetActive(true);
				this.mPokerImage[3].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
				Sequence lastSequence = DOTween.Sequence();
				lastSequence.SetId("seq" + (this.mSeqId + 3));
				lastSequence.Append(this.mPokerImage[3].rectTransform.DOLocalMove(this.mPosArray[3], 0.5f, false).SetEase(Ease.OutQuad).OnComplete(new TweenCallback(this.mPokerImageLast)));
				lastSequence.Insert(0f, this.mPokerImage[3].rectTransform.DOScale(new Vector3(1f, 1f, 1f), 0.4f).SetEase(Ease.OutQuad));
			}
		}

		private void Start()
		{
		}

		public static int seqId = 1;

		[SerializeField]
		private Image[] mPokerImage;

		[SerializeField]
		private Image mTargetPokerImage;

		private Vector3[] mPosArray = new Vector3[4];

		/// <summary>
		/// Holds eight tweeners: four moves and four scales created by CollectCards.
		/// </summary>
		private Tweener[] moveTweener = new Tweener[8];

		private bool isInit;

		private float[] mWillMoveTime = new float[4];

		private bool isChange;

		private int mSeqId;

		private int curCardCount;
	}
}
