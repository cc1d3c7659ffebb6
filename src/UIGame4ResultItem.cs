/*
 * Fills a result row with the text names of its cards, shows an optional particle effect and an
 * optional line sprite chosen from the first card, then activates the row. InitUI and
 * onAnimationOver do the same work on the cards passed in, and OnDestroy and ClearData drop the
 * serialized references.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGame4ResultItem : MonoBehaviour
{
    /// <summary>
    /// There is one text slot per card position, and the loop runs over this array's length, not
    /// the card array's.
    /// </summary>
    [SerializeField] private Text[] mPokerArray;
    [SerializeField] private Image mFlushImage;
    [SerializeField] private GameObject mPaticObj;

    public void InitUI(int[] pokers, int type)
    {
        for (int i = 0; i < mPokerArray.Length; i++)
        {
            // If the card array is shorter, each remaining slot keeps its old text and an error is
            // logged for it; cards beyond the slot count are ignored.
            if (i < pokers.Length)
            {
                mPokerArray[i].text = Game1Help.GetCardTextName(pokers[i]);
            }
            else
            {
                Debug.LogError("数据不一致 ！！！");
            }
        }
        
        if(mPaticObj != null)
        {
            mPaticObj.SetActive(true); 
            // The effect object is activated first, and then its particle system, if it has one,
            // is restarted.
            ParticleSystem particleSystem = mPaticObj.GetComponent<ParticleSystem>();
            if (particleSystem != null)
            {
                particleSystem.Play();
            }
        }

        if (mFlushImage != null)
        {
            // This reads pokers[0], so the card array must not be empty whenever a line image is
            // assigned.
            mFlushImage.sprite= Game1Help.GetCardSpecialLineA(pokers[0]);
        }
        // The row is activated last, so a hidden row appears only after its texts and sprite are
        // set.
        gameObject.SetActive(true);
    }

    public void onAnimationOver(int[] cards,int _type)
    {
        for (int i = 0; i < mPokerArray.Length; i++)
        {
            if (i < cards.Length)
            {
                mPokerArray[i].text = Game1Help.GetCardTextName(cards[i]);
            }
            else
            {
                Debug.LogError("数据不一致 ！！！");
            }
        }
        if (mPaticObj != null)
        {
            mPaticObj.SetActive(true);
            ParticleSystem particleSystem = mPaticObj.GetComponent<ParticleSystem>();
            if (particleSystem != null)
            {
                particleSystem.Play();
            }
        }

        if (mFlushImage != null)
        {
            mFlushImage.sprite = Game1Help.GetCardSpecialLineA(cards[0]);
        }
        gameObject.SetActive(true);
    }
    private void OnDisable()
    {
    }

    private void Start()
    {
    }

    void ClearData()
    {
        mPokerArray = null;
        mFlushImage = null;
        mPaticObj = null;
    }

    void OnDestroy()
    {
        mPokerArray = null;
        mFlushImage = null;
        mPaticObj = null;
    }

    private void OnEnable()
    {
    }
}
