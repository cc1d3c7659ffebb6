/*
 * Jackpot info page that writes four payout multipliers from a room info message and binds its
 * close button only while enabled.
 */
using ClientProto;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIGame4JackpotPage : MonoBehaviour
{
	[SerializeField]
	private Button mCloseButton;

	[SerializeField]
	private Text[] mTimesValuesWord;

	private void OnEnable()
	{
		this.mCloseButton.onClick.AddListener(new UnityAction(this.OnCloseClick));
	}

	private void OnDestroy()
	{
	}

	public void SetTimesValues(FixRoomTexasInfo info)
	{
		if (info == null)
		{
			return;
		}
		// Slots 0 to 3 hold royal flush, straight flush, four of a kind and full house, so the
		// array needs four entries.
		this.mTimesValuesWord[0].text = "= " + info.royalFlushTimes + "x";
		this.mTimesValuesWord[1].text = "= " + info.straightFlushTimes + "x";
		this.mTimesValuesWord[2].text = "= " + info.fourKindTimes + "x";
		this.mTimesValuesWord[3].text = "= " + info.fullHouseTimes + "x";
	}

	private void OnCloseClick()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		PageManager.bas(PageManager.st);
	}

	private void Start()
	{
	}

	private void OnDisable()
	{
		// A new UnityAction for the same method compares equal, so this removes the listener added
		// in OnEnable.
		this.mCloseButton.onClick.RemoveListener(new UnityAction(this.OnCloseClick));
	}
}
