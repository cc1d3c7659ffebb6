/*
 * Animates a hand of four card images being dealt from a deck image to their resting spots and
 * gathered back again. Play schedules one card by storing a start time, and Update launches a
 * DOTween sequence for each card whose time has passed. The card flies from the deck while it
 * grows from half to full size. The reset methods clear pending starts, the instance's four tagged
 * sequences and the tweens held in moveTweener. They then either leave the cards as they are, send
 * every card back to the deck, or lay the cards out at once. initUI runs once per instance to
 * reserve sequence IDs and record resting positions.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game5 {
    public class UIGame5SendCardAnimation : MonoBehaviour
    {
        /// <summary>
        /// Card images are indexed 0–3 throughout; index 3 is the last card and is the only one
        /// that gets the player-state check after it lands.
        /// </summary>
        [SerializeField]
        private Image[] mPokerImage;

        /// <summary>
        /// Deck position: dealt cards start here and collected cards return here.
        /// </summary>
        [SerializeField]
        private Image mTargetPokerImage;

        /// <summary>
        /// Resting local position of each card, taken from the scene by initUI or set by bbwc; fra
        /// skips an entry equal to zero.
        /// </summary>
        private Vector3[] mPosArray = new Vector3[4];

        /// <summary>
        /// Slots 0–3 hold each card's move back to the deck and slots 4–7 its shrink, so that
        /// resets can kill them.
        /// </summary>
        private Tweener[] moveTweener = new Tweener[8];

        private bool isInit;

        private bool isChange;

        /// <summary>
        /// First of four consecutive sequence IDs owned by this instance; card i's deal sequence is
        /// tagged "seq" + (mSeqId + i).
        /// </summary>
        private int mSeqId;

        /// <summary>
        /// Shared counter that hands out blocks of four IDs, so one instance's kills don't hit
        /// another's sequences.
        /// </summary>
        public static int seqId = 1;

        /// <summary>
        /// Index passed to the latest Play; Update handles cards 0–2 while it is below 3, and only
        /// card 3 when it equals 3.
        /// </summary>
        private int curCardCount = 0;

        /// <summary>
        /// Game time at which each card should start flying in, or -1 when nothing is pending.
        /// </summary>
        private float[] mWillMoveTime = new float[4];

        /// <summary>
        /// Cancels pending deals and running tweens, then sends all four cards back to the deck
        /// over 1 second while they shrink to half size in 0.4 seconds; each card is hidden when
        /// its move ends.
        /// </summary>
        public void frb()
        {
            initUI();
            mWillMoveTime[0] = -1;
            mWillMoveTime[1] = -1;
            mWillMoveTime[2] = -1;
            mWillMoveTime[3] = -1;
            // Kills the four deal sequences that Update tags for this instance.
            DOTween.Kill("seq" + mSeqId);
            DOTween.Kill("seq" + (mSeqId + 1));
            DOTween.Kill("seq" + (mSeqId + 2));
            DOTween.Kill("seq" + (mSeqId + 3));
            for (int i = 0; i < moveTweener.Length; i++)
            {
                if (moveTweener[i] != null)
                {
                    if (moveTweener[i].IsActive())
                    {
                        moveTweener[i].Kill();
                        moveTweener[i] = null;
                    }
                }
            }

            for (int i = 0; i < 4; i++)
            {
                // Copy of i, so each OnComplete closure hides its own card instead of reading the
                // loop variable after the loop ends.
                int iIndex = i;
                moveTweener[iIndex] = mPokerImage[iIndex].rectTransform.DOMove(mTargetPokerImage.transform.position, 1).SetEase(Ease.InOutQuad).OnComplete(()=> {
                    mPokerImage[iIndex].gameObject.SetActive(false);
                });
                moveTweener[iIndex + 4] = mPokerImage[iIndex].rectTransform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0.4f).SetEase(Ease.InOutQuad);
            }
        }

        /// <summary>
        /// Schedules card index (0–3, since the schedule has four slots) to fly in after a quarter
        /// of time; for example, time 2 at Time.time 10 gives a start at 10.5. The card stays
        /// hidden until Update launches it.
        /// </summary>
        public void Play(int index,float time)
        {
            curCardCount = index;
            initUI();
            // All four deal sequences are killed, not just this card's, so any card in mid-flight
            // stops where it is.
            DOTween.Kill("seq" + mSeqId);
            DOTween.Kill("seq" + (mSeqId + 1));
            DOTween.Kill("seq" + (mSeqId + 2));
            DOTween.Kill("seq" + (mSeqId + 3));
            // Stops this card's return-to-deck tween so it does not pull the card back after it is
            // redealt.
            if (moveTweener[index] != null)
            {
                if (moveTweener[index].IsActive())
                {
                    moveTweener[index].Kill();
                    moveTweener[index] = null;
                }
            }
            mWillMoveTime[index] = Time.time + time / 4;
            mPokerImage[index].gameObject.SetActive(false);
        }

        /// <summary>
        /// Alias for Play.
        /// </summary>
        public void bbvy(int index, float time)
        {
            Play(index, time);
        }


        private void Awake()
        {
            initUI();
        }

        private void Update()
        {
            if (curCardCount< 3)
            {
                // Cards that fall due in the same frame share this sequence: moves are appended so
                // they fly one after another, while each scale-up is inserted at time 0.
                Sequence s = DOTween.Sequence();

                for (int i = 0; i < 3; i++)
                {

                    int iIndex = i;
                    if (mWillMoveTime[iIndex] > 0 && mWillMoveTime[iIndex] < Time.time)
                    {
                        // Each due card overwrites the ID, so the sequence carries the tag of the
                        // last card added.
                        s.SetId("seq" + (mSeqId + i));
                        mWillMoveTime[iIndex] = -1;
                        // Starting at the deck at half scale matches where a collected card ends
                        // up.
                        mPokerImage[iIndex].transform.position = mTargetPokerImage.transform.position;
                        mPokerImage[iIndex].gameObject.SetActive(true);
                        mPokerImage[iIndex].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                        s.Append(mPokerImage[iIndex].rectTransform.DOLocalMove(mPosArray[iIndex], 0.5f).SetEase(Ease.InOutQuad));
                        s.Insert(0, mPokerImage[iIndex].rectTransform.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.InOutQuad));
                    }
                }
            }
            else if (curCardCount == 3&&mWillMoveTime[3] > 0 && mWillMoveTime[3] < Time.time)
            {
                // Card 3 is dealt only while the latest Play targeted it; pending cards 0–2 wait
                // until curCardCount drops below 3 again.
                mWillMoveTime[3] = -1;
                mPokerImage[3].transform.position = mTargetPokerImage.transform.position;
                mPokerImage[3].gameObject.SetActive(true);
                mPokerImage[3].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                Sequence s = DOTween.Sequence();
                s.SetId("seq" + (mSeqId + 3));
                // After landing, HideLastCardIfDead hides the card again if its player is no
                // longer playing.
                s.Append( mPokerImage[3].rectTransform.DOLocalMove(mPosArray[3], 0.5f).SetEase(Ease.InOutQuad).OnComplete(HideLastCardIfDead));
                s.Insert(0, mPokerImage[3].rectTransform.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.InOutQuad));
            }
        }


        /// <summary>
        /// Stops pending deals and all tracked tweens, leaving every card wherever it is.
        /// </summary>
        public void frc()
        {
            initUI();
            mWillMoveTime[0] = -1;
            mWillMoveTime[1] = -1;
            mWillMoveTime[2] = -1;
            mWillMoveTime[3] = -1;
            DOTween.Kill("seq" + mSeqId);
            DOTween.Kill("seq" + (mSeqId + 1));
            DOTween.Kill("seq" + (mSeqId + 2));
            DOTween.Kill("seq" + (mSeqId + 3));
            for (int i = 0; i < moveTweener.Length; i++)
            {
                if (moveTweener[i] != null)
                {
                    if (moveTweener[i].IsActive())
                    {
                        moveTweener[i].Kill();
                        moveTweener[i] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Alias for frc.
        /// </summary>
        public void bbwb()
        {
            frc();
        }


        /// <summary>
        /// Same as frb: cancel everything, then collect all four cards into the deck.
        /// </summary>
        public void bbwa()
        {
            initUI();
            mWillMoveTime[0] = -1;
            mWillMoveTime[1] = -1;
            mWillMoveTime[2] = -1;
            mWillMoveTime[3] = -1;
            DOTween.Kill("seq" + mSeqId);
            DOTween.Kill("seq" + (mSeqId + 1));
            DOTween.Kill("seq" + (mSeqId + 2));
            DOTween.Kill("seq" + (mSeqId + 3));
            for (int i = 0; i < moveTweener.Length; i++)
            {
                if (moveTweener[i] != null)
                {
                    if (moveTweener[i].IsActive())
                    {
                        moveTweener[i].Kill();
                        moveTweener[i] = null;
                    }
                }
            }

            for (int i = 0; i < 4; i++)
            {
                int iIndex = i;
                moveTweener[iIndex] = mPokerImage[iIndex].rectTransform.DOMove(mTargetPokerImage.transform.position, 1).SetEase(Ease.InOutQuad).OnComplete(() => {
                    mPokerImage[iIndex].gameObject.SetActive(false);
                });
                moveTweener[iIndex + 4] = mPokerImage[iIndex].rectTransform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0.4f).SetEase(Ease.InOutQuad);
            }
        }


        /// <summary>
        /// Stops everything and, unless the parent object is named "PokerGame", shows the first
        /// _cardCount cards at full size in their resting spots. _cardCount must be at most 4, and
        /// passing _isShow false or _cardCount 0 only stops.
        /// </summary>
        public void fra(int _cardCount = 3, bool _isShow = true)
        {
            initUI();
            mWillMoveTime[0] = -1;
            mWillMoveTime[1] = -1;
            mWillMoveTime[2] = -1;
            mWillMoveTime[3] = -1;
            DOTween.Kill("seq" + mSeqId);
            DOTween.Kill("seq" + (mSeqId + 1));
            DOTween.Kill("seq" + (mSeqId + 2));
            DOTween.Kill("seq" + (mSeqId + 3));
            for (int i = 0; i < moveTweener.Length; i++)
            {
                if (moveTweener[i] != null)
                {
                    if (moveTweener[i].IsActive())
                    {
                        moveTweener[i].Kill();
                        moveTweener[i] = null;
                    }
                }
            }
            
            if(transform.parent.gameObject.name == "PokerGame")
            {
                return;
            }

            for (int i = 0; i < _cardCount && _isShow; i++)
            {
                mPokerImage[i].gameObject.SetActive(true);
                mPokerImage[i].transform.localScale = new Vector3(1,1,1);
                // A zero resting position is treated as unset, so the card keeps its current
                // place.
                if (mPosArray[i] != Vector3.zero)
                {
                    mPokerImage[i].rectTransform.localPosition = mPosArray[i];
                }
            }
        }

        /// <summary>
        /// Alias for fra with the same defaults.
        /// </summary>
        public void bbvz(int _cardCount = 3, bool _isShow = true)
        {
            fra(_cardCount, _isShow);
        }

        /// <summary>
        /// Fans the four resting positions out from arr; for example, arr (100, 50) gives (100,50),
        /// (130,57), (160,54) and (190,46), all with z set to 0. Setting isChange stops the first
        /// initUI from replacing them with scene positions.
        /// </summary>
        public void bbwc(Vector3 arr)
        {
            mPosArray[0] = new Vector3(arr.x, arr.y, 0);
            mPosArray[1] = new Vector3(arr.x + 30, arr.y+7, 0);
            mPosArray[2] = new Vector3(arr.x + 60, arr.y+4, 0);
            mPosArray[3] = new Vector3(arr.x + 90, arr.y-4, 0);
            isChange = true;
        }

        /// <summary>
        /// Alias for bbwc.
        /// </summary>
        public void frd(Vector3 arr)
        {
            bbwc(arr);
        }


        /// <summary>
        /// Reads UIGame5Player from the grandparent transform, which must carry that component.
        /// </summary>
        private void HideLastCardIfDead()
        {
            if (!transform.parent.parent.GetComponent<UIGame5Player>().IsPlaying())
            {
                mPokerImage[3].gameObject.SetActive(false);
            }
        }


        /// <summary>
        /// Runs once: the first instance takes IDs 1–4 and moves the counter to 5, and the next
        /// instance takes 5–8.
        /// </summary>
        private void initUI()
        {
            if (!isInit)
            {
                mSeqId = seqId;
                seqId += 4;
                isInit = true;
                // Scene positions are recorded only if bbwc has not already set the layout.
                if (!isChange)
                {
                    mPosArray[0] = mPokerImage[0].transform.localPosition;
                    mPosArray[1] = mPokerImage[1].transform.localPosition;
                    mPosArray[2] = mPokerImage[2].transform.localPosition;
                    mPosArray[3] = mPokerImage[3].transform.localPosition;
                }
            }
        }
    }
}
