/*
 * Displays four hand multipliers from a FixRoomTexasInfo and closes through PageManager when its
 * button is pressed; the close listener exists only while the object is enabled.
 */
using DominoProto;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Game5
{
    public class UIGame5JackpotPage : MonoBehaviour
    {
        [SerializeField] private Button mCloseButton;
        [SerializeField] private Text[] mTimesValuesWord;
        private void Start()
        {
        }

        private void OnDestroy()
        {
        }

        /// <summary>
        /// A null argument leaves the texts unchanged. mTimesValuesWord needs at least four
        /// entries, filled in the order royal flush, straight flush, four of a kind, full house;
        /// for example, royalFlushTimes 100 shows "= 100x".
        /// </summary>
        public void SetTimesValues(FixRoomTexasInfo data)
        {
            if (data == null)
            {
                return;
            }

            mTimesValuesWord[0].text = "= " + data.royalFlushTimes + "x";
            mTimesValuesWord[1].text = "= " + data.straightFlushTimes + "x";
            mTimesValuesWord[2].text = "= " + data.fourKindTimes + "x";
            mTimesValuesWord[3].text = "= " + data.fullHouseTimes + "x";
        }

        /// <summary>
        /// Performs the same steps as SetTimesValues.
        /// </summary>
        public void UpdateTimesValues(FixRoomTexasInfo data)
        {
            if (data == null)
            {
                return;
            }

            mTimesValuesWord[0].text = "= " + data.royalFlushTimes + "x";
            mTimesValuesWord[1].text = "= " + data.straightFlushTimes + "x";
            mTimesValuesWord[2].text = "= " + data.fourKindTimes + "x";
            mTimesValuesWord[3].text = "= " + data.fullHouseTimes + "x";
        }

        private void OnCloseClick()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLOSE));
            PageManager.bas(PageManager.tf);
        }

        /// <summary>
        /// The listener is added here and removed in OnDisable, so enabling the page again does not
        /// stack handlers.
        /// </summary>
        private void OnEnable()
        {
            mCloseButton.onClick.AddListener(OnCloseClick);
        }

        private void OnDisable()
        {
            mCloseButton.onClick.RemoveListener(OnCloseClick);
        }
    }
}
