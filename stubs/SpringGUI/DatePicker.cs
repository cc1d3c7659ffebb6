// Stand-in for SpringGUI's DatePicker widget: keeps the picked date (today until set).
using System;
using UnityEngine;

namespace SpringGUI
{
    public class DatePicker : MonoBehaviour
    {
        private DateTime date = DateTime.Today;

        public void setDate(DateTime value)
        {
            date = value;
        }

        public DateTime getDate()
        {
            return date;
        }

        public void SetTime(DateTime value)
        {
            date = value;
        }

        public DateTime GetTime()
        {
            return date;
        }
    }
}
