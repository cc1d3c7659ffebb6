/*
 * Shows one row of the history list: the viewer's own hand and the game time. InitPageItem and
 * InitPageItemData each decode a GameHistory JSON string and fill the same two parts, while Select
 * and UnSelect toggle the highlight.
 */
using UnityEngine;
using UnityEngine.UI;
using DominoProto;
using System;

namespace PointGame
{
    public class UIPointHistoryPageItem : MonoBehaviour
    {
        [SerializeField]
        private Image mSelectImage;

        [SerializeField]
        private Text mDateText;

        [SerializeField]
        private UIPointPlayer mPlayer;


        public void UnSelect()
        {
            mSelectImage.gameObject.SetActive(false);
        }

        public void Select()
        {
            mSelectImage.gameObject.SetActive(true);
        }

        public void InitPageItemData(string json)
        {
            GameHistory history = JsonUtility.FromJson<GameHistory>(json);

            // memList is indexed by selfChair, so it must have an entry at that position.
            mPlayer.ShowOtherHCard(history.memList[history.selfChair],
                history.memList[history.selfChair].iChairId == history.Button, false);

            // Reads time as seconds after 1970-01-01 and adds seven hours; for example, time 0
            // displays "01-01    07:00".
            DateTime dt = new DateTime(1970, 1, 1);
            dt = dt.AddSeconds(history.time);
            dt = dt.AddHours(7);
            mDateText.text = dt.ToString("MM-dd    HH:mm");
        }

        private void OnDestroy()
        {
            mSelectImage = null;
            mDateText = null;
        }

        public void InitPageItem(string json)
        {
            GameHistory history = JsonUtility.FromJson<GameHistory>(json);

            mPlayer.ShowOtherHCard(history.memList[history.selfChair],
                history.memList[history.selfChair].iChairId == history.Button, false);

            DateTime dt = new DateTime(1970, 1, 1);
            dt = dt.AddSeconds(history.time);
            dt = dt.AddHours(7);
            mDateText.text = dt.ToString("MM-dd    HH:mm");
        }
    }
}
