/*
 * Animates one hand of 3D card objects with DOTween tweens and coroutines: dealing cards from a
 * pile into their resting slots, flipping them open or closed, gathering them back into a pile,
 * swapping two cards back and forth, flying the fourth card out for a drag reveal, and reordering
 * face-up cards into a new hand order. Init must run first, because it records each slot's resting
 * local position and allocates the per-slot tween arrays. Many entry points call Disable first,
 * which kills pending tweens and coroutines so animations never overlap. Completion callbacks then
 * snap the cards to their final poses through the *Done methods. The hand values in _cardHandCache
 * go to a Point3DController for card meshes and point materials, and that controller is also told
 * how many middle cards to show.
 */
using DG.Tweening;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace PointGame
{
    /// <summary>
    /// Wherever a card is placed or starts a scaled move, an object whose GameObject name ends in
    /// "0" gets card scale 1.3 (reset to 1 when stacked into a pile).
    /// </summary>
    sealed class Point3DCard : MonoBehaviour
    {
        /// <summary>
        /// Per-card stagger: card i waits 0.2 * i seconds, so in a four-card flip the last card
        /// starts 0.6 s after the first.
        /// </summary>
        private static float _CARD_TURN_DELAYTIME_ = .2f;
        /// <summary>
        /// Flip duration; the up and down halves of an arc each take half of it.
        /// </summary>
        private static float _CARD_TURN_TIME_ = .25f;
        /// <summary>
        /// Used for reorder and pile flights; doCardsDown also waits six times this value, 3 s,
        /// before swapping.
        /// </summary>
        private static float _CARD_FLY_TIME_ = .5f;

        /// <summary>
        /// Flip arcs pass through a midpoint whose x is the card's resting x plus this value, while
        /// the y and z below are absolute values, not offsets from the resting pose.
        /// </summary>
        private static float _CARD_TURN_AXIS_X_ = -0.06f;
        private static float _CARD_TURN_AXIS_Y_ = -0.06f;
        private static float _CARD_TURN_AXIS_Z_ = -0.06f;

        /// <summary>
        /// Pile stacking step in z: card i sits (_index * 4 + i) steps from the pile point, so for
        /// _index 1 and card 2 that is 6 * -0.0023 = -0.0138.
        /// </summary>
        private static float _CARD_OFFSET_AXIS_Z_ = -0.0023f;
        /// <summary>
        /// Doubled to -0.7 and added to the z of arc midpoints in deal and gather flights.
        /// </summary>
        private static float _CARD_FLY_OFFSET_AXIS_Z_ = -0.35f;
        /// <summary>
        /// Per-position z step during the reorder flight, keeping overlapping cards slightly apart
        /// in z.
        /// </summary>
        private static float _CARD_SORT_OFFSET_AXIS_Z_ = -0.02f;
        [SerializeField]
        private UIPointDragCard m_CardDragScp;
        [Header("CardPoint")]
        [SerializeField]
        private GameObject m_CircleRootGo;
        [SerializeField]
        private TextMesh m_CircleLeftText;
        [SerializeField]
        private TextMesh m_CircleRightText;

        [Header("Card")]
        [SerializeField]
        private GameObject[] m_Cards;
        [SerializeField]
        private Vector3 m_CardOpenRotation = new Vector3(0, 0, 0);
        [SerializeField]
        private Vector3 m_CardClosRotation = new Vector3(0, -180, 0);
        /// <summary>
        /// Added to card 0's swap midpoint and subtracted from card 3's, so the two cards take
        /// different paths when they cross.
        /// </summary>
        [SerializeField]
        private Vector3 m_CardXipaiOffsetPst = Vector3.zero;
        [SerializeField]
        private float m_CardXipaiTime = 1f;

        [Header("CardPeek")]
        [SerializeField]
        private Transform m_CardFourthFlyToMeTf;
        [SerializeField]
        private Transform m_CardFourthFlyToMeCloseTf;
        [SerializeField]
        private Transform m_CardFourthFlyBackTf;
        [SerializeField]
        private Transform m_CardFourthFlyOtherPlayerTf;

        /// <summary>
        /// Fourth-card timings in seconds: the pre-reveal wait, the approach, the click window, the
        /// table flight, the time on the table and the flight back.
        /// </summary>
        private static float _CARD_FOURTH_FLY_CACHE_TIME_ = .2f;
        private static float _CARD_FOURTH_FLY_FACE_TIME_ = .5f;
        private static float _CARD_FOURTH_WAIT_CLICK_TIME_ = 2f;
        private static float _CARD_FOURTH_WAIT_FOR_FLY_TIME_ = .3f;
        private static float _CARD_FOURTH_CLICK_FLY_TO_TABLE_TIME_ = .1f;
        private static float _CARD_FOURTH_CLICK_SHOW_IN_TABLE_TIME_ = 1f;
        private static float _CARD_FOURTH_CLICK_FLY_BACK_TIME_ = .5f;

        [SerializeField]
        private bool m_bIsPlayer;
        [HeaderAttribute("CardEffect")]
        [SerializeField]
        private ParticleSystem m_CardFlyTableEffect;
        /// <summary>
        /// How many cards count as dealt; TrySettingCardsDown uses it to choose between snapping to
        /// the dealt state and gathering into a pile.
        /// </summary>
        private int _curSendedCard;
        /// <summary>
        /// Stays -1 until Init or SetXiPaiOrigin sets it; it guards Init against a second run and
        /// multiplies the pile stacking offset.
        /// </summary>
        private int _index = -1;
        /// <summary>
        /// Copy of the last hand in order; null means no values are known, which makes
        /// TurnCardFaceDown(int[]) pick a random order instead.
        /// </summary>
        private int[] _cardHandCache;
        /// <summary>
        /// Reorder map: slot i currently shows the card that belongs at slot _cardFakeIndex[i] in
        /// the new hand, and TurnCardFaceDown() flies it there.
        /// </summary>
        private int[] _cardFakeIndex;

        /// <summary>
        /// True while SetBottomCardCloseFore4To3 is flying cards in; TrySettingCardsDown only acts
        /// while it is set.
        /// </summary>
        private bool _bIsSendingCardNow;

        /// <summary>
        /// Number of swap rounds in doCardsDown; the int loop counter is compared against this
        /// float, which gives 4 rounds.
        /// </summary>
        private static float _CARD_XIPAI_COUNT_ = 4f;
        private Point3DController _3Dctr;
        /// <summary>
        /// Per-slot tweens created by SingleCard, kept so Disable can kill them; Init sizes the
        /// arrays to m_Cards.
        /// </summary>
        private Vector3[] _cardOriginPosition;
        private Tweener[] _cardTurnTWs;
        private Tweener[] _cardJumpTWs;
        private Tweener[] _cardJumpDelayTWs;
        /// <summary>
        /// Handle of the running fourth-card coroutine; it is stopped before a new one starts so
        /// that only one coroutine drives card 3.
        /// </summary>
        private Coroutine _cardFourthCor;
        /// <summary>
        /// Set by a drag click and read after the reveal wait to decide whether card 3 flies back.
        /// </summary>
        private bool _bIsDragCardClick;
        private Tweener[] _cardXipaiTWs;
        private Coroutine _cardXipaiCor;

        /// <summary>
        /// Hooked to the drag script in Init. Stopping the reveal coroutine here means its timed
        /// fly-back never runs; the controller is then asked to show the last card.
        /// </summary>
        void OnDragCardClick()
        {
            _bIsDragCardClick = true;
            if (_cardFourthCor != null)
                StopCoroutine(_cardFourthCor);
            _3Dctr.SendShowLastCard();
        }

        /// <summary>
        /// Second half of a reorder set up by TurnCardFaceDown(int[]). Each slot still shows its
        /// old card and flies to the resting place of the slot that card takes in the new hand.
        /// TurnCardFaceDown2nd then loads the meshes in the new order and snaps the cards home.
        /// With no map it does nothing.
        /// </summary>
        private void TurnCardFaceDown()
        {
            if (_cardFakeIndex == null)
                return;

            Vector3 _opsit = Vector3.zero;

            Tweener _2ndtw = null;
            for (int i = 0; i < _cardFakeIndex.Length; i++)
            {
                _opsit = _cardOriginPosition[_cardFakeIndex[i]];
                _opsit.z += _CARD_SORT_OFFSET_AXIS_Z_ * i;
                // Mid point equals end point, so SingleCard makes one move plus the rotation and
                // returns the rotation tween, which ends last.
                _2ndtw = SingleCard(i, true, _opsit, _opsit, m_CardOpenRotation, _CARD_FLY_TIME_);
            }

            // Every tween has the same duration and no delay, so the completion of the last one
            // marks the end of the whole reorder.
            _2ndtw.OnComplete(TurnCardFaceDown2nd);
        }

        public void Init(int inx, Point3DController cp3)
        {
            // Runs only once; a later call, or a call after SetXiPaiOrigin set _index to something
            // other than -1, returns without rebinding.
            if (_index != -1)
                return;

            _index = inx;

            _cardOriginPosition = new Vector3[m_Cards.Length];
            _cardTurnTWs = new Tweener[m_Cards.Length];
            _cardJumpTWs = new Tweener[m_Cards.Length];
            _cardJumpDelayTWs = new Tweener[m_Cards.Length];

            _curSendedCard = 0;

            _3Dctr = cp3;

            for (int i = 0; i < _cardOriginPosition.Length; i++)
            {
                // Resting poses are read from the scene layout at this moment, and every later
                // snap-back returns the cards to them.
                _cardOriginPosition[i] = m_Cards[i].transform.localPosition;
            }

            if (m_CardDragScp != null)
            {
                m_CardDragScp.RefreshCardState();
                // Clearing the delegate first leaves this handler as the only click listener.
                m_CardDragScp.onClick = null;
                m_CardDragScp.onClick += OnDragCardClick;
            }
            _bIsDragCardClick = false;
        }
        /// <summary>
        /// Cancels everything in flight without finishing it. Kill(false) does not complete tweens,
        /// so their OnComplete callbacks (the *Done snaps and follow-ups) never fire, and cards
        /// stay where the tween left them until a caller places them. The reveal effect is stopped
        /// and hidden as well.
        /// </summary>
        public void Disable()
        {
            _bIsDragCardClick = false;
            if (m_CardDragScp != null)
                m_CardDragScp.RefreshCardState();
            if (_cardFourthCor != null)
            {
                StopCoroutine(_cardFourthCor);
                _cardFourthCor = null;
            }
            if (_cardTurnTWs != null)
            {
                for (int i = 0; i < _cardTurnTWs.Length; i++)
                {
                    if (_cardTurnTWs[i] != null)
                    {
                        _cardTurnTWs[i].Kill(false);
                        _cardTurnTWs[i] = null;
                    }
                }
            }
            if (_cardJumpTWs != null)
            {
                for (int i = 0; i < _cardJumpTWs.Length; i++)
                {
                    if (_cardJumpTWs[i] != null)
                    {
                        _cardJumpTWs[i].Kill(false);
                        _cardJumpTWs[i] = null;
                    }
                }
            }
            if (_cardJumpDelayTWs != null)
            {
                for (int i = 0; i < _cardJumpDelayTWs.Length; i++)
                {
                    if (_cardJumpDelayTWs[i] != null)
                    {
                        _cardJumpDelayTWs[i].Kill(false);
                        _cardJumpDelayTWs[i] = null;
                    }
                }
            }

            if (_cardXipaiCor != null)
            {
                StopCoroutine(_cardXipaiCor);
                _cardXipaiCor = null;
            }
            if (_cardXipaiTWs != null)
            {
                for (int i = 0; i < _cardXipaiTWs.Length; i++)
                {
                    if (_cardXipaiTWs[i] != null)
                    {
                        _cardXipaiTWs[i].Kill(false);
                        _cardXipaiTWs[i] = null;
                    }
                }
            }

            if (m_CardFlyTableEffect != null)
            {
                m_CardFlyTableEffect.Stop();
                m_CardFlyTableEffect.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Runs after the reorder flight: loading the new-order meshes onto the slots in order and
        /// snapping those slots home makes each card appear where it just flew.
        /// </summary>
        private void TurnCardFaceDown2nd()
        {
            TurnCardFaceUp(_cardHandCache);
            FlyCardFaceUpDone(0, _cardFakeIndex.Length);

        }
        /// <summary>
        /// Shows a full hand face up: stores a copy, loads the meshes, then flips the cards from
        /// slot 0. Because the animated completion in FlyCardFaceUp calls TurnCardFaceDown(), any
        /// pending reorder map plays after the flip.
        /// </summary>
        public void TurnCardsUp(int[] cards, bool isAni)
        {
            Disable();

            _cardHandCache = cards.Clone() as int[];

            TurnCardFaceUp(_cardHandCache);

            FlyCardFaceUp(0, _cardHandCache.Length, isAni, false);
        }

        /// <summary>
        /// Prepares a reorder without animating it: slots keep showing the old order while
        /// _cardFakeIndex records where each shown card goes in the new order cards.
        /// </summary>
        public void TurnCardFaceDown(int[] cards)
        {
            int lth = cards.Length;
            _cardFakeIndex = new int[lth];
            for (int i = 0; i < lth; i++)
                _cardFakeIndex[i] = i;
            // With no previous hand, the identity map is mixed by random swaps, so the cards fly
            // to random new places.
            if (_cardHandCache == null)
            {
                int t = 0;
                int z = 0;
                for (int i = 0; i < lth; i++)
                {
                    t = UnityEngine.Random.Range(0, lth);
                    z = _cardFakeIndex[t];
                    _cardFakeIndex[t] = _cardFakeIndex[i];
                    _cardFakeIndex[i] = z;

                }
            }
            else
            {
                // Example: cache [5,7,9,2] and cards [2,5,7,9] turn the map into [1,2,3,0]. Slot 0
                // keeps showing 5 and flies to slot 1, and slot 3 keeps showing 2 and flies to
                // slot 0. A card not found in the cache leaves the map unchanged.
                int tempindex = 0;
                for (int i = 0; i < lth; i++)
                {
                    for (int j = 0; j < _cardHandCache.Length; j++)
                    {
                        if (_cardHandCache[j] == cards[i])
                        {
                            tempindex = Array.IndexOf(_cardFakeIndex, i);
                            _cardFakeIndex[tempindex] = _cardFakeIndex[j];
                            _cardFakeIndex[j] = i;
                            break;
                        }
                    }

                }
            }
            int[] _delayCards = new int[lth];

            for (int i = 0; i < lth; i++)
            {

                // Inverts the map for display: in the example,
                // [cards[1],cards[2],cards[3],cards[0]] is [5,7,9,2], the old order.
                _delayCards[i] = cards[_cardFakeIndex[i]];

            }

            TurnCardFaceUp(_delayCards);
            // The cache now holds the new order, which TurnCardFaceDown2nd loads once the cards
            // have flown.
            _cardHandCache = cards.Clone() as int[];
        }

        /// <summary>
        /// Shows two point totals for a hand of at least three cards. Each value contributes its
        /// tens digit plus its units digit, and each total keeps only its last digit. Example: 12
        /// and 45 on the left give 1+2+4+5 = 12, shown as 2. The right total covers every card from
        /// index 2 onward.
        /// </summary>
        private void CalCircleNum()
        {
            if (_cardHandCache == null || _cardHandCache.Length < 3)
                return;

            if (m_CircleRootGo != null)
            {
                m_CircleRootGo.SetActive(true);
            }

            int _sum = 0;

            if (m_CircleLeftText != null)
            {
                for (int i = 0; i < 2; i++)
                {
                    _sum += _cardHandCache[i] / 10 + _cardHandCache[i] % 10;
                }

                _sum = _sum % 10;
                // The controller supplies a material for the digit 0 to 9, applied to the parent
                // of the text.
                m_CircleLeftText.gameObject.transform.parent.GetComponent<MeshRenderer>().material = _3Dctr.GetPointMaterial(_sum);
                m_CircleLeftText.text = _sum.ToString();

            }

            _sum = 0;

            if (m_CircleRightText != null)
            {
                for (int i = 2; i < _cardHandCache.Length; i++)
                {
                    _sum += _cardHandCache[i] / 10 + _cardHandCache[i] % 10;
                }

                _sum = _sum % 10;
                m_CircleRightText.gameObject.transform.parent.GetComponent<MeshRenderer>().material = _3Dctr.GetPointMaterial(_sum);
                m_CircleRightText.text = _sum.ToString();

            }

        }

        /// <summary>
        /// Only swaps meshes, giving slot i the mesh for cards[i]; it changes no pose or
        /// visibility. cards may be shorter than m_Cards but not longer.
        /// </summary>
        private void TurnCardFaceUp(int[] cards)
        {
            for (int i = 0; i < cards.Length; i++)
            {
 
                m_Cards[i].GetComponent<MeshFilter>().mesh = _3Dctr.GetCardMeshEx(cards[i]);

            }
        }

        /// <summary>
        /// Final state of a gather: every card is placed in a pile at v3pst with the given
        /// rotation, each one a stacking step further in z, and then hidden. The controller hides 4
        /// middle cards and the point circle is hidden.
        /// </summary>
        private void SetBottomCardUp(int pos, Vector3 v3pst, Vector3 v3rtt)
        {

            Vector3 p3st = v3pst;

            for (int i = m_Cards.Length - 1; i >= 0; i--)
            {
                p3st = v3pst;
                p3st.z += _CARD_OFFSET_AXIS_Z_ * (_index * 4 + i);
                m_Cards[i].transform.localPosition = p3st;
                m_Cards[i].transform.localRotation = Quaternion.Euler(v3rtt);
                if (gameObject.name.EndsWith("0"))
                {

                    m_Cards[i].transform.localScale = Vector3.one;
                }

                m_Cards[i].SetActive(false);
            }

            _3Dctr.HideFakeMidCards(4);
            HideCircleView();
        }
        public void TurnBottomCardsUp(int pos, Vector3 v3Pst, bool isFly)
        {
            Disable();

            // Cleared up front so no old reorder map or hand survives a gather.
            _cardFakeIndex = null;
            _cardHandCache = null;

            Transform tf = m_Cards[0].transform.parent;

            // v3Pst is a world position; it is converted into the cards' parent space because
            // every card move is local.
            Vector3 p3st = tf.InverseTransformPoint(v3Pst);
            Vector3 rtt = tf.localRotation.eulerAngles;

            // Pile rotation is the parent's own rotation with y set to the closed-card angle.
            rtt.y = m_CardClosRotation.y;

            if (isFly)
            {
                Vector3 p3 = p3st;

                Tweener first2tw = null;

                Tweener t2w = null;

                // Runs from the last card down, so the first tween created, for the highest slot
                // that moves, has the largest delay and ends last. Its completion places the pile.
                for (int i = m_Cards.Length - 1; i >= 0; i--)
                {

                    p3 = p3st;
                    p3.z += _CARD_OFFSET_AXIS_Z_ * (_index * 4 + i);

                    Vector3 midp3 = (m_Cards[i].transform.localPosition - p3);

                    // Cards already within 0.0357 of their pile spot snap there instead of flying;
                    // if none fly, the pile is placed at once.
                    if (Vector3.Distance(m_Cards[i].transform.localPosition, p3) > 0.0357f)
                    {
                        midp3 = (m_Cards[i].transform.localPosition + p3) / 2f;
                        midp3.z += _CARD_FLY_OFFSET_AXIS_Z_ * 2f;
                    }
                    else
                    {
                        m_Cards[i].transform.localPosition = p3;
                        continue;
                    }

                    float delay = _CARD_TURN_DELAYTIME_ * i;

                    t2w = SingleCard(i, true, midp3, p3, rtt, _CARD_FLY_TIME_, delay);

                    if (first2tw == null)
                        first2tw = t2w;

                }

                if (first2tw != null)
                    first2tw.OnComplete(() => { SetBottomCardUp(pos, p3st, rtt); });
                else
                    SetBottomCardUp(pos, p3st, rtt);
            }
            else
            {
                SetBottomCardUp(pos, p3st, rtt);
            }

            // Nothing counts as dealt once the pile is formed.
            _curSendedCard = 0;
            _cardHandCache = null;

        }

        /// <summary>
        /// _curSendedCard takes the count before clamping. Clamping keeps the range inside m_Cards:
        /// with 4 cards, pos 1 and count 5 become slots 1 to 3.
        /// </summary>
        public void SetBottomCardClose(int pos, int count, bool isAni)
        {
            Disable();

            _curSendedCard = count;

            pos = Mathf.Clamp(pos, 0, m_Cards.Length - 1);

            count = Mathf.Clamp(count, 0, m_Cards.Length - pos);

            if (isAni)
            {
                Tweener t2w = null;
                for (int i = pos; i < pos + count; i++)
                {
                    // Flip arc midpoint: x is offset from the slot, while y and z are fixed
                    // values.
                    Vector3 midp3 = new Vector3(_cardOriginPosition[i].x + _CARD_TURN_AXIS_X_, _CARD_TURN_AXIS_Y_, _CARD_TURN_AXIS_Z_);
                    float delay = _CARD_TURN_DELAYTIME_ * i;
                    t2w = SingleCard(i, true, midp3, _cardOriginPosition[i], m_CardClosRotation, _CARD_TURN_TIME_, delay);
                }

                // Slots are flipped in increasing order with growing delays, so the last tween
                // created ends last.
                t2w.OnComplete(() => { SetBottomCardCloseDone(pos, count); });
            }
            else
                SetBottomCardCloseDone(pos, count);
        }

        /// <summary>
        /// Snaps slots pos to pos+count-1 to their resting position and closed rotation, applies
        /// the scale rule, and hides the point circle.
        /// </summary>
        private void SetBottomCardCloseDone(int pos, int count)
        {
            if (m_Cards != null)
            {
                for (int i = pos; i < pos + count; i++)
                {
                    m_Cards[i].SetActive(true);
                    m_Cards[i].GetComponent<Transform>().localRotation = Quaternion.Euler(m_CardClosRotation);
                    m_Cards[i].GetComponent<Transform>().localPosition = _cardOriginPosition[i];
                    if (gameObject.name.EndsWith("0"))
                    {
                        m_Cards[i].GetComponent<Transform>().localScale = new Vector3(1.3f, 1.3f, 1.3f);
                    }

                }

                HideCircleView();
            }

        }

        /// <summary>
        /// Acts only while a deal from SetBottomCardCloseFore4To3 is in flight. It kills that deal,
        /// then snaps to the already-counted dealt cards and returns false; if none are counted, it
        /// gathers the cards into a pile at pst without flying and returns true.
        /// </summary>
        public bool TrySettingCardsDown(int lp, Vector3 pst)
        {
            if (_bIsSendingCardNow)
            {
                Disable();
                _bIsSendingCardNow = false;

                if (_curSendedCard > 0)
                {
                    SetCardsSendedTo(_cardHandCache, _curSendedCard);
                    return false;
                }

                TurnBottomCardsUp(lp, pst, false);
                return true;
            }

            return false;
        }


        /// <summary>
        /// Deactivates the GameObject without any check; in Unity this also halts coroutines
        /// running on its MonoBehaviours.
        /// </summary>
        public void DisableIfEmpty()
        {

            gameObject.SetActive(false);
        }

        public void ShowSelf()
        {
            gameObject.SetActive(true);
        }

        private void HideCircleView()
        {
            if (m_CircleRootGo != null)
            {
                m_CircleRootGo.SetActive(false);
            }
        }

        /// <summary>
        /// Jumps straight to a dealt state of count cards without animating.
        /// </summary>
        public void SetCardsSendedTo(int[] cacheCards, int count)
        {
            count = Mathf.Clamp(count, 0, m_Cards.Length);
            if (_curSendedCard != count)
            {
                // The controller's middle-card count is pushed only when the dealt count changes.
                _3Dctr.SetShowFakeMidCardCount(count);
                _curSendedCard = count;
            }

            // With no new values, the cached hand is reused face up, or the slots are shown closed
            // if no hand is known.
            if (cacheCards == null)
            {
                if (_cardHandCache != null)
                {
                    TurnCardFaceUp(_cardHandCache);
                    FlyCardFaceUpDone(0, count);
                }
                else
                    SetBottomCardCloseDone(0, count);
            }
            else
            {
                _cardHandCache = cacheCards.Clone() as int[];
                TurnCardFaceUp(cacheCards);
                // Here the layout covers cacheCards.Length slots, not the clamped count.
                FlyCardFaceUpDone(0, cacheCards.Length);
            }
        }

        /// <summary>
        /// Flips slots pos to pos+count-1 face up. _curSendedCard becomes the end of that range
        /// even when the flip is not animated.
        /// </summary>
        public void FlyCardFaceUp(int pos, int count, bool isAni, bool bIsXipai = false)
        {
            Disable();

            pos = Mathf.Clamp(pos, 0, m_Cards.Length - 1);
            count = Mathf.Clamp(count, 0, m_Cards.Length - pos);

            _curSendedCard = pos + count;

            if (isAni)
            {
                // bIsXipai with a pos other than 0 takes the fourth-card reveal path instead of a
                // plain flip.
                if (pos == 0 || !bIsXipai)
                {
                    Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_FLIPPING_CARDS));


                    Tweener t2w = null;
                    for (int i = pos; i < pos + count; i++)
                    {
                        Vector3 midp3 = new Vector3(_cardOriginPosition[i].x + _CARD_TURN_AXIS_X_, _CARD_TURN_AXIS_Y_, _CARD_TURN_AXIS_Z_);
                        float delay = _CARD_TURN_DELAYTIME_ * i;
                        t2w = SingleCard(i, true, midp3, _cardOriginPosition[i], m_CardOpenRotation, _CARD_TURN_TIME_, delay);
                    }

                    // After the flip the cards are snapped open, the totals refreshed, and any
                    // pending reorder map flown.
                    t2w.OnComplete(() => { FlyCardFaceUpDone(pos, count); TurnCardFaceDown(); });
                }
                else
                {
                    if (_cardFourthCor != null)
                        StopCoroutine(_cardFourthCor);
                    _cardFourthCor = StartCoroutine(_AppearWaitForFly());
                }

            }
            else
                FlyCardFaceUpDone(pos, count);
        }

        /// <summary>
        /// Snap target for every face-up path: activates the slots, sets the open rotation and
        /// resting position, and refreshes the point circle from the cached hand.
        /// </summary>
        private void FlyCardFaceUpDone(int pos, int count)
        {
            if (m_Cards != null)
            {
                for (int i = pos; i < pos + count; i++)
                {
                    m_Cards[i].SetActive(true);
                    m_Cards[i].GetComponent<Transform>().localRotation = Quaternion.Euler(m_CardOpenRotation);
                    m_Cards[i].GetComponent<Transform>().localPosition = _cardOriginPosition[i];

                    if (gameObject.name.EndsWith("0"))
                    {
                        m_Cards[i].GetComponent<Transform>().localScale = new Vector3(1.3f, 1.3f, 1.3f);
                    }
                }

                CalCircleNum();
            }
        }

        public void TurnCardsDown()
        {
            // Works only with exactly four slots, since doCardsDown addresses indices 0 to 3
            // directly.
            if (m_Cards == null || m_Cards.Length != 4)
                return;

            Disable();

            // Unity will not start a coroutine on an inactive object, so an inactive one is only
            // cleared by Disable.
            if (gameObject.activeSelf)
                _cardXipaiCor = StartCoroutine(doCardsDown());
        }

        /// <summary>
        /// Shows all four cards, waits 3 s (0.5 * 6), then swaps cards 0 and 3 back and forth four
        /// times before hiding every card.
        /// </summary>
        IEnumerator doCardsDown()
        {
            for (int i = 0; i < 4; i++)
                m_Cards[i].SetActive(true);

            yield return new WaitForSeconds(_CARD_FLY_TIME_ * (3 + 3));

            Vector3 r0 = m_Cards[0].transform.localRotation.eulerAngles;
            Vector3 r3 = m_Cards[3].transform.localRotation.eulerAngles;
            Vector3 v0 = m_Cards[0].transform.localPosition;
            Vector3 v3 = m_Cards[3].transform.localPosition;
            float delta = (v0.y + v3.y) / 2f;

            yield return new WaitForSeconds(.1f);

            // Arc midpoints are each card's own start point shifted by the offset, so each card
            // bows out before crossing to the other's place.
            Vector3 v32v0 = v0 + m_CardXipaiOffsetPst;
            Vector3 v02v3 = v3 - m_CardXipaiOffsetPst;

            for (int i = 0; i < _CARD_XIPAI_COUNT_; i++)
            {
                // The end rotation is the card's current rotation, so only positions change;
                // passing false skips the scale-up.
                SingleCard(0, false, v32v0, v3, r0, m_CardXipaiTime);
                SingleCard(3, false, v02v3, v0, r3, m_CardXipaiTime);
                yield return new WaitForSeconds(m_CardXipaiTime);
                // Both cards are reset after each leg, so every round starts from the same two
                // poses and the cards end where they began.
                m_Cards[0].transform.localRotation = Quaternion.Euler(r0);
                m_Cards[3].transform.localRotation = Quaternion.Euler(r3);
                m_Cards[0].transform.localPosition = v0;
                m_Cards[3].transform.localPosition = v3;

            }

            for (int i = 0; i < 4; i++)
                m_Cards[i].SetActive(false);

            // The controller also hides 4 middle cards once the swapping ends.
            _3Dctr.HideFakeMidCards(4);
        }

        public void ShowCards()
        {
            if (m_Cards != null)
            {
                for (int i = 0; i < m_Cards.Length; i++)
                    m_Cards[i].SetActive(true);
            }
        }

        public void HideCards()
        {
            if (m_Cards != null)
            {
                for (int i = 0; i < m_Cards.Length; i++)
                    m_Cards[i].SetActive(false);
            }
        }

        /// <summary>
        /// Places the fourth card: either flies it to the table and back through a coroutine, or
        /// flips slot 3 open through FlyCardFaceUp.
        /// </summary>
        public void SetCardFourthFlyTo(int card, bool isAni, bool isFly, bool isOtherPlayerFly)
        {
            if (_cardHandCache == null || _cardHandCache.Length == 0)
            {
                // With no hand known, a four-slot array leaves slots 0 to 2 with the mesh for
                // value 0 and puts card on slot 3.
                int[] arr = new int[4];
                arr[3] = card;
                TurnCardFaceUp(arr);
            }
            if (isFly)
            {
                if (m_CardDragScp != null)
                {
                    m_CardDragScp.RefreshCardState();
                }
                _bIsDragCardClick = false;
                if (_cardFourthCor != null)
                    StopCoroutine(_cardFourthCor);
                // When isOtherPlayerFly is false, card 3 first jumps to the
                // m_CardFourthFlyOtherPlayerTf pose before the coroutine flies it.
                if (!isOtherPlayerFly)
                {
                    m_Cards[3].transform.localPosition = m_CardFourthFlyOtherPlayerTf.localPosition;
                    m_Cards[3].transform.localRotation = m_CardFourthFlyOtherPlayerTf.localRotation;
                }
                _cardFourthCor = StartCoroutine(_DisappearWaitToChangeCards());
            }
            else
                FlyCardFaceUp(3, 1, isAni);
        }

        /// <summary>
        /// Deals slots pos to pos+count-1 into place. Flying cards arc from where they stand to
        /// their slots, closed, and then SetBottomCardCloseFore4To3_ decides how they open. Without
        /// flying, the cards are snapped open or closed at once.
        /// </summary>
        public void SetBottomCardCloseFore4To3(bool dealWithLast2fly, int pos, int count, bool isFly, float flyDelay, float flyCenterDelay, bool isAni = false, bool bIsXipai = false)
        {
            Disable();

            // Unless dealWithLast2fly is set, the first three slots are snapped to the dealt state
            // from the cache before anything flies.
            if (!dealWithLast2fly)
            {
                SetCardsSendedTo(_cardHandCache, 3);
            }

            // Marks the deal as in flight so TrySettingCardsDown can interrupt it.
            _bIsSendingCardNow = true;

            pos = Mathf.Clamp(pos, 0, m_Cards.Length - 1);

            count = Mathf.Clamp(count, 0, m_Cards.Length - pos);

            _curSendedCard = pos + count;

            if (isFly)
            {
                float cd = 0f;
                Tweener t2w = null;
                Vector3 midp3 = Vector3.zero;
                for (int i = pos; i < pos + count; i++)
                {
                    // Arc midpoint lies halfway between the card's current spot and its slot,
                    // lifted by the doubled fly offset in z.
                    midp3 = (m_Cards[i].gameObject.transform.localPosition + _cardOriginPosition[i]) / 2f;
                    midp3.z += _CARD_FLY_OFFSET_AXIS_Z_ * 2f;
                    // Delays grow per card: flyDelay 0.1 and flyCenterDelay 0.2 give 0.1, 0.3 and
                    // 0.5 s.
                    float delay = flyCenterDelay * cd + flyDelay;
                    // Sets the controller's middle-card count to 1 while cards fly.
                    _3Dctr.SetShowFakeMidCardCount(1);
                    t2w = SingleCard(i, true, midp3, _cardOriginPosition[i], m_CardClosRotation, _CARD_TURN_TIME_, delay, SFXDomino.DOMINO_SEND_CARD);
                    cd++;
                }

                // With a non-negative flyCenterDelay the last card has the largest delay, so its
                // tween ends last.
                t2w.OnComplete(() => { SetBottomCardCloseFore4To3_(pos, count, isAni, isFly, bIsXipai); });
            }

            else
            {
                _3Dctr.SetShowFakeMidCardCount(count);
                if (isAni)
                    FlyCardFaceUpDone(pos, count);
                else
                {
                    SetBottomCardCloseDone(pos, count);
                }
                // A non-flying deal finishes here, so the in-flight flag is cleared right away.
                _bIsSendingCardNow = false;
            }

        }

        private void SetBottomCardCloseFore4To3_(int pos, int count, bool isAni, bool isFly, bool bIsXipai)
        {
            // The passed count is dropped: pos 3 opens only the fourth card, and any other pos
            // opens slots 0 to 2.
            if (pos != 3)
            {
                pos = 0;
                count = 3;
            }
            else
            {
                pos = 3;
                count = 1;
            }

            // isFly becomes FlyCardFaceUp's animation flag; this is reached only from the flying
            // branch, where it is true, so pos 3 with bIsXipai starts the reveal.
            if (isAni)
                FlyCardFaceUp(pos, count, isFly, bIsXipai);
            else
                SetBottomCardCloseDone(pos, count);

            _bIsSendingCardNow = false;
        }

        /// <summary>
        /// Starts one card move and returns the tween that ends last. The rotation runs over the
        /// whole time, and each tween is stored per slot for Disable. Example: time 0.25 and delay
        /// 0.4 rotate from 0.4 to 0.65 s and move to v3MP from 0.4 to 0.525 s.
        /// </summary>
        Tweener SingleCard(int order, bool h2f, Vector3 v3MP, Vector3 v3EP, Vector3 v3EI, float time, float delay = 0f, SFXDomino domino_key = SFXDomino.DOMINO_NONE)
        {
            m_Cards[order].SetActive(true);

            _cardTurnTWs[order] = m_Cards[order].transform.DOLocalRotate(v3EI, time, RotateMode.Fast).SetEase(Ease.InQuad).SetDelay(delay);

            // OnStart fires once the delay ends, so the scale-up and sound happen when the card
            // starts moving, not when it is queued.
            _cardJumpTWs[order] = m_Cards[order].transform.DOLocalMove(v3MP, time / 2f).SetEase(Ease.InQuad).SetDelay(delay).OnStart(() =>
            {
                if (h2f && gameObject.name.EndsWith("0"))
                    m_Cards[order].transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                if (domino_key != SFXDomino.DOMINO_NONE)
                {
                    Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(domino_key));
                }
            });

            // With distinct points the card arcs, reaching v3EP in the second half; that move is
            // returned because it ends together with the rotation, at delay + time.
            if (v3MP != v3EP)
            {
                _cardJumpDelayTWs[order] = m_Cards[order].transform.DOLocalMove(v3EP, time / 2f).SetEase(Ease.InQuad).SetDelay(delay + time / 2f);
                return _cardJumpDelayTWs[order];
            }

            return _cardTurnTWs[order];
        }

        /// <summary>
        /// Reveal flow for card 3: it moves to the close pose, then to the reveal pose, where the
        /// drag script is shown for a 2 s click window.
        /// </summary>
        IEnumerator _AppearWaitForFly()
        {
            yield return new WaitForSeconds(_CARD_FOURTH_FLY_CACHE_TIME_);

            if (m_CardFourthFlyToMeTf != null)
            {
                // Mid point equals end point, so card 3 turns and moves straight onto the close
                // pose over 0.5 s.
                SingleCard(3, true, m_CardFourthFlyToMeCloseTf.localPosition, m_CardFourthFlyToMeCloseTf.localPosition, m_CardFourthFlyToMeCloseTf.localRotation.eulerAngles, _CARD_FOURTH_FLY_FACE_TIME_);
                yield return new WaitForSeconds(_CARD_FOURTH_FLY_FACE_TIME_);
                // Zero duration puts card 3 directly onto the m_CardFourthFlyToMeTf pose.
                SingleCard(3, true, m_CardFourthFlyToMeTf.localPosition, m_CardFourthFlyToMeTf.localPosition, m_CardFourthFlyToMeTf.localRotation.eulerAngles, 0f);

                if (m_CardDragScp != null)
                {
                    m_CardDragScp.SetInitShow();
                }

                yield return new WaitForSeconds(_CARD_FOURTH_WAIT_CLICK_TIME_);

                if (m_CardDragScp != null)
                {
                    m_CardDragScp.RefreshCardState();
                }

                // A click stops this coroutine in OnDragCardClick, so reaching here without the
                // flag means no click came and card 3 flies back.
                if (!_bIsDragCardClick)
                {
                    yield return _DisappearForCancelClick();
                }
            }

            // Cleared so later callers see that no reveal is running.
            _cardFourthCor = null;
        }

        /// <summary>
        /// Card 3 is thrown onto the table pose, the table effect plays for about 1.4 s, and then
        /// the card returns to its slot.
        /// </summary>
        IEnumerator _DisappearWaitToChangeCards()
        {
            yield return new WaitForSeconds(_CARD_FOURTH_CLICK_FLY_TO_TABLE_TIME_);
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_THROW_CARD));

            Vector3 midp3 = (m_CardFourthFlyBackTf.localPosition + m_Cards[3].transform.localPosition) / 2f;
            SingleCard(3, true, midp3, m_CardFourthFlyBackTf.localPosition, m_CardFourthFlyBackTf.localRotation.eulerAngles, _CARD_FOURTH_CLICK_FLY_TO_TABLE_TIME_);

            // The difference 0.1 - 0.4 is -0.3 s, so this wait gives no real pause and the effect
            // starts right after the throw begins.
            yield return new WaitForSeconds(_CARD_FOURTH_CLICK_FLY_TO_TABLE_TIME_ - .4f);

            if (m_CardFlyTableEffect != null)
            {
                m_CardFlyTableEffect.Play();
            }

            if (m_CardFlyTableEffect != null)
            {
                m_CardFlyTableEffect.gameObject.SetActive(true);
            }

            // Together with the next wait, the effect stays on for 0.4 + 1 = 1.4 s.
            yield return new WaitForSeconds(0.4f);

            yield return new WaitForSeconds(_CARD_FOURTH_CLICK_SHOW_IN_TABLE_TIME_);


            if (m_CardFlyTableEffect != null)
            {
                m_CardFlyTableEffect.Stop();
                m_CardFlyTableEffect.gameObject.SetActive(false);
            }

            yield return _DisappearForCancelClick();

            _cardFourthCor = null;
        }

        /// <summary>
        /// Card 3 arcs back to its resting slot over 0.5 s, with its end rotation set to zero.
        /// </summary>
        IEnumerator _DisappearForCancelClick()
        {
            // Arc midpoint lies halfway between the table pose and the card's current spot.
            Vector3 midp3 = (m_CardFourthFlyBackTf.localPosition + m_Cards[3].transform.localPosition) / 2f;
            SingleCard(3, true, midp3, _cardOriginPosition[3], Vector3.zero, _CARD_FOURTH_CLICK_FLY_BACK_TIME_);
            yield return new WaitForSeconds(_CARD_FOURTH_CLICK_FLY_BACK_TIME_);

            // Snaps card 3 open in its slot and refreshes the point circle, then plays any pending
            // reorder.
            FlyCardFaceUpDone(3, 1);
            TurnCardFaceDown();
        }


        /// <summary>
        /// Changes _index, the multiplier of the pile stacking offset; set before Init to a value
        /// other than -1, it makes Init return early.
        /// </summary>
        public void SetXiPaiOrigin(int lp)
        {
            _index = lp;
        }


    }
}
