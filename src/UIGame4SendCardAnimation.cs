/*
 * Animates two dealt cards flying from a shared deck image to their resting spots, and can send
 * them back, restore them or stop them. Play stores a start time in mWillMoveTime, and Update
 * polls those times each frame and builds a tagged DOTween sequence per card. initUI reserves two
 * sequence ids and records the cards' resting positions, which every later deal and restore
 * targets. The other public methods cancel pending starts and running tweens before changing the
 * cards.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIGame4SendCardAnimation : MonoBehaviour
{
    [SerializeField] private Image[] mPokerImage;
    [SerializeField] private Image mTargetPokerImage;
    /// <summary>
    /// Holds the resting local positions of the two cards, captured once by initUI.
    /// </summary>
    private Vector3[] mPosArray = new Vector3[2];
    private bool isInit = false;
    
    /// <summary>
    /// Holds the return tweens started by Reset and reSet; the deal sequences built in Update are
    /// tracked only by their string ids.
    /// </summary>
    private Tweener[] moveTweener = new Tweener[2];
    /// <summary>
    /// Holds the scheduled start time per card; any value at or below zero means nothing is
    /// pending.
    /// </summary>
    private float[] mWillMoveTime = new float[2];
    /// <summary>
    /// Shared counter for sequence ids, from which each instance takes two consecutive values: the
    /// first instance gets seq1 and seq2, the next seq3 and seq4.
    /// </summary>
    public static int seqId = 1;
    private int mSeqId;

    void Start()
    {

    }

    void Update()
    {
        if (mWillMoveTime[0] > 0 && mWillMoveTime[0] < Time.time)
        {
            // Cleared before the sequence is built, so each scheduled deal starts only once.
            mWillMoveTime[0] = -1;

            // The card starts at the deck's world position at half size, then moves to its resting
            // local position in 0.5s while growing to full size over the first 0.4s.
            mPokerImage[0].transform.position = mTargetPokerImage.transform.position;
            mPokerImage[0].gameObject.SetActive(true);
            
            mPokerImage[0].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

            Sequence sequence = DOTween.Sequence();
            sequence.SetId("seq" + mSeqId);
            sequence.Append(mPokerImage[0].rectTransform.DOLocalMove(mPosArray[0], 0.5f).SetEase(Ease.OutCubic));
            sequence.Insert(0, mPokerImage[0].rectTransform.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutCubic));
        }
        if (mWillMoveTime[1] > 0 && mWillMoveTime[1] < Time.time)
        {
            mWillMoveTime[1] = -1;
            mPokerImage[1].transform.position = mTargetPokerImage.transform.position;
            mPokerImage[1].gameObject.SetActive(true);
            mPokerImage[1].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

            Sequence sequence = DOTween.Sequence();
            sequence.SetId("seq" + (mSeqId+1));
            Debug.LogError("seq:"+sequence.id);
            sequence.Append(mPokerImage[1].rectTransform.DOLocalMove(mPosArray[1], 0.5f).SetEase(Ease.OutCubic));
            sequence.Insert(0, mPokerImage[1].rectTransform.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutCubic));
        }
    }

    public void Reset()
    {
        initUI();

        mWillMoveTime[0] = -1;
        mWillMoveTime[1] = -1;

        // Both sequence ids are killed before the return tweens start, so a deal in flight does
        // not fight the move back.
        DOTween.Kill("seq" + mSeqId);
        DOTween.Kill("seq" + (mSeqId + 1));

        for (int i = 0; i < moveTweener.Length; ++i)
        {
            if (moveTweener[i] != null && moveTweener[i].IsActive())
            {

                moveTweener[i].Kill();
                moveTweener[i] = null;
            }
        }
        // Both cards tween to the deck over 1s and are hidden when they arrive.
        moveTweener[0] = mPokerImage[0].rectTransform.DOMove(mTargetPokerImage.transform.position, 1f).SetEase(Ease.OutCubic).OnComplete(PokerImage0Comp);
        moveTweener[1] = mPokerImage[1].rectTransform.DOMove(mTargetPokerImage.transform.position, 1f).SetEase(Ease.OutCubic).OnComplete(PokerImage1Comp);
    }
    void PokerImage0Comp()
    {
        mPokerImage[0].gameObject.SetActive(false);
    }

    void PokerImage1Comp()
    {
        mPokerImage[1].gameObject.SetActive(false);
    }
    public void reSet()
    {
        initUI();

        mWillMoveTime[0] = -1;
        mWillMoveTime[1] = -1;
        DOTween.Kill("seq" + mSeqId);
        DOTween.Kill("seq" + (mSeqId + 1));

        for (int i = 0; i < moveTweener.Length; ++i)
        {
            if (moveTweener[i] != null && moveTweener[i].IsActive())
            {

                moveTweener[i].Kill();
                moveTweener[i] = null;
            }
        }
        moveTweener[0] = mPokerImage[0].rectTransform.DOMove(mTargetPokerImage.transform.position, 1f).SetEase(Ease.OutCubic).OnComplete(PokerImage0Comp);
        moveTweener[1] = mPokerImage[1].rectTransform.DOMove(mTargetPokerImage.transform.position, 1f).SetEase(Ease.OutCubic).OnComplete(PokerImage1Comp);
    }
    void PokerImage45Comp()
    {

        mPokerImage[0].gameObject.SetActive(false);
    }

    void PokerImage56Comp()
    {
        mPokerImage[1].gameObject.SetActive(false);
    }

    public void OnReconnected()
    {
        initUI();
        mWillMoveTime[0] = -1;
        mWillMoveTime[1] = -1;
        DOTween.Kill("seq" + mSeqId);
        DOTween.Kill("seq" + (mSeqId + 1));
        for (int i = 0; i < moveTweener.Length; ++i)
        {
            if (moveTweener[i] != null && moveTweener[i].IsActive())
            {
                moveTweener[i].Kill();
                moveTweener[i] = null;
            }
        }

        mPokerImage[0].gameObject.SetActive(true);
        mPokerImage[0].transform.localScale = new Vector3(1, 1, 1);
        // A resting position equal to Vector3.zero is not applied, so the card keeps its current
        // local position.
        if (mPosArray[0] != Vector3.zero)
        {
            mPokerImage[0].rectTransform.localPosition = mPosArray[0];
        }

        mPokerImage[1].gameObject.SetActive(true);
        mPokerImage[1].transform.localScale = new Vector3(1, 1, 1);
        if (mPosArray[1] != Vector3.zero)
        {
            mPokerImage[1].rectTransform.localPosition = mPosArray[1];
        }
    }

    public void RestorePokers()
    {
        OnReconnected();
    }

    public void Play(int which,float delay)
    {
        initUI();

        DOTween.Kill("seq" + mSeqId);
        DOTween.Kill("seq" + (mSeqId + 1));

        // Only the chosen card's return tween is killed, but both deal sequences were stopped
        // above, so playing one card also halts the other card's running deal.
        if (moveTweener[which] != null && moveTweener[which].IsActive())
        {

            moveTweener[which].Kill();
            moveTweener[which] = null;
        }
        // The delay is divided by four; for example, a delay of 2 starts the deal 0.5s from now.
        mWillMoveTime[which] = Time.time+ delay/(float)4;

        // The card stays hidden until Update places it at the deck and shows it.
        mPokerImage[which].gameObject.SetActive(false);
    }

    public void PlayCard(int which, float delay)
    {
        Play(which, delay);
    }

    public void OnReceivedPokers()
    {
        // Cancels scheduled deals and all running tweens without moving or hiding the cards, so
        // they stay where they stopped.
        initUI();
        mWillMoveTime[0] = -1;

        mWillMoveTime[1] = -1;

        DOTween.Kill("seq" + mSeqId);
        DOTween.Kill("seq" + (mSeqId + 1));
        for (int i = 0; i < moveTweener.Length; ++i) {
            if (moveTweener[i] != null && moveTweener[i].IsActive()) {

                moveTweener[i].Kill();
                moveTweener[i] = null;
            }
        }
    }

    public void StopMoves()
    {
        OnReceivedPokers();
    }

    void initUI() {
        // Guarded by isInit, so ids and positions come from the first call only, and the cards
        // must be in their resting layout at that moment.
        if (!isInit)
        {
            mSeqId = seqId;
            seqId += 2;
            isInit = true;
            mPosArray[0] = mPokerImage[0].transform.localPosition;
            mPosArray[1] = mPokerImage[1].transform.localPosition;
        }
    }
    void Awake() {
        initUI();
    }
}
