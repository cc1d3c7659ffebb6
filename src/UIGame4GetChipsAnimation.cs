/*
 * Plays a chip-award effect. A chip image jumps to a target transform and shows the amount, then
 * flies back to its home position over 1.5 seconds. When it lands, the target player's chip label
 * is set to a final amount. The object moves itself under mFather if needed, and the home position
 * is captured from the image the first time it plays. OnPlay and Play run the same steps.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIGame4GetChipsAnimation : MonoBehaviour
{
    [SerializeField]
    Transform mFather;

    [SerializeField]
    Transform mTargetTrans;

    [SerializeField]
    Image mRootImage;

    [SerializeField]
    Text mChipsText;

    [SerializeField]
    Text mRealChipsText;

    /// <summary>
    /// Player id of the most recent play; each new play overwrites it, and completion callbacks
    /// compare against it.
    /// </summary>
    string mPlayerId = string.Empty;

    Vector3 mInitPos = Vector3.zero;

    private void OnDestroy()
    {
        mTargetTrans = null;
        mRootImage = null;
        mChipsText = null;
    }

    public void OnPlay(long chips,long realchips ,UIGame4PlayerPoker targetPoker)
    {
        mPlayerId = targetPoker.GetUserId();
        if (!this.transform.IsChildOf(mFather))
        {
            this.GetComponent<RectTransform>().SetParent(mFather);
        }
        // Vector3.zero marks the home position as not yet captured. If the image really sits at
        // the world origin, it is simply captured again on each play.
        if (mInitPos == Vector3.zero)
        {
            mInitPos = mRootImage.transform.position;
        }
        mRootImage.transform.position = mTargetTrans.position;
        mChipsText.text = CoinFormat.Grouped(chips);
        ChangeText();
        mRootImage.gameObject.SetActive(true);
        mRootImage.rectTransform.DOMove(mInitPos, 1.5f).SetEase(Ease.OutQuad).OnComplete(() =>
        {
            mRootImage.gameObject.SetActive(false);
            mRootImage.transform.position = mInitPos;
            // mPlayerId is read when the tween finishes, not when it started. If another play for
            // a different player began in the meantime, or the seat now holds another user, this
            // earlier tween skips the label update.
            if (targetPoker.GetUserId() == mPlayerId)
            {
                targetPoker.SetChipsText(realchips);
            }
        });
    }

    private void Start()
    {
    }

    public void Play(long chips, long realchips, UIGame4PlayerPoker targetPoker)
    {
        mPlayerId = targetPoker.GetUserId();
        if (!this.transform.IsChildOf(mFather))
        {
            this.GetComponent<RectTransform>().SetParent(mFather);
        }
        if (mInitPos == Vector3.zero)
        {
            mInitPos = mRootImage.transform.position;
        }
        mRootImage.transform.position = mTargetTrans.position;
        mChipsText.text = CoinFormat.Grouped(chips);
        ChangeText();
        mRootImage.gameObject.SetActive(true);
        mRootImage.rectTransform.DOMove(mInitPos, 1.5f).SetEase(Ease.OutQuad).OnComplete(() =>
        {
            mRootImage.gameObject.SetActive(false);
            mRootImage.transform.position = mInitPos;
            if (targetPoker.GetUserId() == mPlayerId)
            {
                targetPoker.SetChipsText(realchips);
            }
        });
    }

    private void ResetPlayerPokers()
    {

    }

    private void ChangeText()
    {
        // Sets the text box to its preferred width plus one unit and keeps its height, so the box
        // matches the formatted amount.
        mChipsText.GetComponent<RectTransform>().sizeDelta = new Vector2(mChipsText.preferredWidth + 1, mChipsText.GetComponent<RectTransform>().sizeDelta.y);
    }

    private void CheckComponentsInScript()
    {
        mTargetTrans = null;
        mRootImage = null;
        mChipsText = null;
    }

    private void ResizeChipsText()
    {
        RectTransform textRect = mChipsText.GetComponent<RectTransform>();
        textRect.sizeDelta = new Vector2(mChipsText.preferredWidth + 1, textRect.sizeDelta.y);
    }
}
