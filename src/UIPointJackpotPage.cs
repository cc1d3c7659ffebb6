/*
 * Shows the jackpot payout multipliers and closes itself back to its pool.
 */
using UnityEngine;
using UnityEngine.UI;
using DominoProto;
public class UIPointJackpotPage : MonoBehaviour
{
    [SerializeField]
    private Button mCloseButton;

    [SerializeField]
    private Text[] mTimesValuesWord;



    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Writes four labels in this order: royal flush, straight flush, four of a kind and full
    /// house, so mTimesValuesWord needs at least four entries. For example, royalFlushTimes 100
    /// shows "= 100x". A null argument leaves the previous text.
    /// </summary>
    public void UpdateJackpotTimes(FixRoomTexasInfo fixRoomTexasInfo)
    {
        if (fixRoomTexasInfo == null)
            return;
        mTimesValuesWord[0].text = "= " + fixRoomTexasInfo.royalFlushTimes + "x";
        mTimesValuesWord[1].text = "= " + fixRoomTexasInfo.straightFlushTimes + "x";
        mTimesValuesWord[2].text = "= " + fixRoomTexasInfo.fourKindTimes + "x";
        mTimesValuesWord[3].text = "= " + fixRoomTexasInfo.fullHouseTimes + "x";
    }

    private void OnClickClose()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLOSE));
        PointGame.UGUIHelper.ReturnToPool(Singleton<PointGame.UGUIHelper>.GetInstance().PointGameJackpotPagePrefab);
    }

    private void OnEnable()
    {
        mCloseButton.onClick.AddListener(OnClickClose);
    }
    private void OnDisable()
    {
        mCloseButton.onClick.RemoveListener(OnClickClose);
    }
    private void OnDestroy()
    {
    }

    /// <summary>
    /// Writes the same four labels from the same fields as UpdateJackpotTimes.
    /// </summary>
    public void SetJackpotProbabilityShow(FixRoomTexasInfo jackpotinfo)
    {
        if (jackpotinfo == null)
            return;
        mTimesValuesWord[0].text = "= " + jackpotinfo.royalFlushTimes + "x";
        mTimesValuesWord[1].text = "= " + jackpotinfo.straightFlushTimes + "x";
        mTimesValuesWord[2].text = "= " + jackpotinfo.fourKindTimes + "x";
        mTimesValuesWord[3].text = "= " + jackpotinfo.fullHouseTimes + "x";
    }
}
