/*
 * Shows one history entry: a player widget seated with the viewer's own member record, a date
 * label, and a selection image that the page toggles.
 */
using System;
using DominoProto;
using UnityEngine;
using UnityEngine.UI;

namespace Game5
{
    public class UIGame5HistoryPageItem : MonoBehaviour
    {
        [SerializeField] private Image mSelectImage;
        [SerializeField] private Text mDateText;
        [SerializeField] private UIGame5Player mPlayer;

        public void ShowSelection()
        {
            mSelectImage.gameObject.SetActive(true);
        }

        /// <summary>
        /// memList is indexed by selfChair, so the record must hold the viewer at that position.
        /// time counts seconds from the Unix epoch, and 7 hours are added before formatting; for
        /// example, time 3600 shows 08:00.
        /// </summary>
        public void SetHistoryData(string history)
        {
            GameHistory gameHistory = JsonUtility.FromJson<GameHistory>(history);
            mPlayer.ReceiveSitDown(gameHistory.memList[gameHistory.selfChair],
                gameHistory.memList[gameHistory.selfChair].iChairId == gameHistory.Button, false);
            DateTime d = new DateTime(1970, 1, 1);
            d = d.AddSeconds(gameHistory.time);
            d = d.AddHours(7);
            mDateText.text = d.ToString("MM-dd    HH:mm");
        }

        /// <summary>
        /// This and ShowSelectHighlight toggle the same image as HideSelection and ShowSelection.
        /// </summary>
        public void HideSelectHighlight()
        {
            mSelectImage.gameObject.SetActive(false);
        }

        public void ShowSelectHighlight()
        {
            mSelectImage.gameObject.SetActive(true);
        }

        public void HideSelection()
        {
            mSelectImage.gameObject.SetActive(false);
        }

        private void OnDestroy()
        {
            mSelectImage = null;
            mDateText = null;
        }

        /// <summary>
        /// Performs the same steps as SetHistoryData.
        /// </summary>
        public void BindHistoryEntry(string history)
        {
            GameHistory gameHistory = JsonUtility.FromJson<GameHistory>(history);
            mPlayer.ReceiveSitDown(gameHistory.memList[gameHistory.selfChair],
                gameHistory.memList[gameHistory.selfChair].iChairId == gameHistory.Button, false);
            DateTime d = new DateTime(1970, 1, 1);
            d = d.AddSeconds(gameHistory.time);
            d = d.AddHours(7);
            mDateText.text = d.ToString("MM-dd    HH:mm");
        }
    }
}
