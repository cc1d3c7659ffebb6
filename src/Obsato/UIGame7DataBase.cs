/*
 * Switches a panel among four data pages found among its child objects (payout, statistic,
 * history, and a second payout-type page held as mDataLimit), keeping at most one of them visible.
 * InitPages, or the identical MyStart, must run first to find and hide the pages. The show,
 * toggle, set-data and clear calls all go through those cached references. CurShowingPage records
 * which page is visible, or null when none is, and showing or closing a page only activates or
 * deactivates its GameObject. Several public methods share the same body under different names,
 * such as ShowDataPage and OpenDataPage.
 */
namespace Obsato {
    using UnityEngine;

    public class UIGame7DataBase : MonoBehaviour {
        private UIGame7DataPayout mDataPayout;
        private UIGame7DataStatistic mDataStatistic;
        private UIGame7DataHistory mDataHistory;
        private UIGame7DataPayout mDataLimit;
        /// <summary>
        /// The page that is active right now, or null; the open paths read it to decide whether to
        /// close, toggle or skip.
        /// </summary>
        private UIGame7DataBase CurShowingPage;

        public bool IsStatisticPageShowing() {
            return CurShowingPage == this.mDataStatistic;
        }

        /// <summary>
        /// Shows the payout page only when nothing is tracked as showing and the root reports scene
        /// status 0. It does not close any other page itself.
        /// </summary>
        public void OpenDefaultPage() {
            if (CurShowingPage == null && UIGame7Root.Instance.GetCurScenceStatus() == 0) {
                CurShowingPage = mDataPayout;
                CurShowingPage.Show();
            }
        }

        public bool IsHistoryPageShowing() {
            return CurShowingPage == mDataHistory;
        }

        /// <summary>
        /// Forwards the payload to the page chosen by type without changing which page is visible;
        /// for History this reaches UIGame7DataHistory.SetData(object). An enum value outside the
        /// four cases does nothing.
        /// </summary>
        public void SetData(enDataPageType a, object b) {
            switch (a) {
                case enDataPageType.Payout: {
                    mDataPayout.SetData(b);
                    break;
                }
                case enDataPageType.Statistic: {
                    mDataStatistic.SetData(b);
                    break;
                }
                case enDataPageType.History: {
                    mDataHistory.SetData(b);
                    break;
                }
                case enDataPageType.Limit: {
                    mDataLimit.SetData(b);
                    break;
                }
            }
        }

        /// <summary>
        /// Caches the four child pages and then hides them. The lookups run before the Close calls
        /// because GetComponentInChildren and GetComponentsInChildren skip inactive objects by
        /// default, so the pages must still be active at this point.
        /// </summary>
        public void InitPages() {
            mDataPayout = base.GetComponentInChildren<UIGame7DataPayout>();
            mDataStatistic = base.GetComponentInChildren<UIGame7DataStatistic>();
            mDataHistory = base.GetComponentInChildren<UIGame7DataHistory>();
            // The limit page is the second UIGame7DataPayout in hierarchy order, at index 1; the
            // one at index 0 is the same one GetComponentInChildren returned as mDataPayout. With
            // fewer than two such children, this index throws.
            mDataLimit = base.GetComponentsInChildren<UIGame7DataPayout>()[1];
            // Statistic is the only page initialised here, and that happens before it is hidden.
            mDataStatistic.Init();
            mDataPayout.Close();
            mDataStatistic.Close();
            mDataHistory.Close();
            mDataLimit.Close();
        }

        public void ClearHistoryData() {
            mDataHistory.ClearData();
        }

        /// <summary>
        /// Clears the tracked page first, then hides all four pages whichever one was visible.
        /// </summary>
        public void CloseAllPage() {
            CurShowingPage = null;
            mDataHistory.Close();
            mDataStatistic.Close();
            mDataPayout.Close();
            mDataLimit.Close();
        }

        /// <summary>
        /// Opens the requested page in non-toggle mode only if no page is visible; otherwise it
        /// changes nothing and returns false.
        /// </summary>
        public bool SpecialOpen(enDataPageType a) {
            if (CurShowingPage == null) {
                this.ShowDataPage(a, false);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Closes the current page, then picks the target. With b false the target is always shown,
        /// even if it was already current: it is deactivated and reactivated. With b true the call
        /// toggles. For example, with History showing, ShowDataPage(History, true) closes it,
        /// leaves CurShowingPage null and returns false. In the same state, ShowDataPage(Payout,
        /// true) hides History, shows Payout and returns true.
        /// </summary>
        public bool ShowDataPage(enDataPageType a, bool b) {
            UIGame7DataBase @as = null;
            if (CurShowingPage != null) {
                // The close runs before the toggle check, which is why a repeat toggle on the same
                // page leaves it hidden.
                CurShowingPage.Close();
            }
            switch (a) {
                case enDataPageType.Payout: {
                    @as = mDataPayout;
                    break;
                }
                case enDataPageType.Statistic: {
                    @as = mDataStatistic;
                    break;
                }
                case enDataPageType.History: {
                    @as = mDataHistory;
                    break;
                }
                case enDataPageType.Limit: {
                    @as = mDataLimit;
                    break;
                }
            }
            if (b) {
                if (CurShowingPage != @as) {
                    CurShowingPage = @as;
                } else {
                    CurShowingPage = null;
                    return false;
                }
            } else {
                CurShowingPage = @as;
            }
            CurShowingPage.Show();
            return true;
        }

        public bool CurIsHistoryPageOpen() {
            return CurShowingPage == mDataHistory;
        }

        /// <summary>
        /// Performs the same steps as InitPages.
        /// </summary>
        public void MyStart() {
            mDataPayout = base.GetComponentInChildren<UIGame7DataPayout>();
            mDataStatistic = base.GetComponentInChildren<UIGame7DataStatistic>();
            mDataHistory = base.GetComponentInChildren<UIGame7DataHistory>();
            mDataLimit = base.GetComponentsInChildren<UIGame7DataPayout>()[1];
            mDataStatistic.Init();
            mDataPayout.Close();
            mDataStatistic.Close();
            mDataHistory.Close();
            mDataLimit.Close();
        }

        /// <summary>
        /// Uses the same logic as ShowDataPage, with toggle in place of b.
        /// </summary>
        public bool OpenDataPage(enDataPageType pageType, bool toggle) {
            UIGame7DataBase @as = null;
            if (CurShowingPage != null) {
                CurShowingPage.Close();
            }
            switch (pageType) {
                case enDataPageType.Payout: {
                    @as = mDataPayout;
                    break;
                }
                case enDataPageType.Statistic: {
                    @as = mDataStatistic;
                    break;
                }
                case enDataPageType.History: {
                    @as = mDataHistory;
                    break;
                }
                case enDataPageType.Limit: {
                    @as = mDataLimit;
                    break;
                }
            }
            if (toggle) {
                if (CurShowingPage != @as) {
                    CurShowingPage = @as;
                } else {
                    CurShowingPage = null;
                    return false;
                }
            } else {
                CurShowingPage = @as;
            }
            CurShowingPage.Show();
            return true;
        }

        /// <summary>
        /// Routes data the same way as SetData.
        /// </summary>
        public void SetPageData(enDataPageType pageType, object data) {
            switch (pageType) {
                case enDataPageType.Payout: {
                    mDataPayout.SetData(data);
                    break;
                }
                case enDataPageType.Statistic: {
                    mDataStatistic.SetData(data);
                    break;
                }
                case enDataPageType.History: {
                    mDataHistory.SetData(data);
                    break;
                }
                case enDataPageType.Limit: {
                    mDataLimit.SetData(data);
                    break;
                }
            }
        }

        /// <summary>
        /// Hiding only deactivates the page's GameObject, which also disables its components until
        /// Show activates it again.
        /// </summary>
        private void Close() {
            base.gameObject.SetActive(false);
        }

        /// <summary>
        /// Drops the cached page references when this object is destroyed.
        /// </summary>
        private void OnDestroy() {
            mDataPayout = null;
            mDataStatistic = null;
            mDataHistory = null;
            mDataLimit = null;
            CurShowingPage = null;
        }

        /// <summary>
        /// Behaves the same as SpecialOpen.
        /// </summary>
        public bool OpenIfNoneShowing(enDataPageType pageType) {
            if (CurShowingPage == null) {
                this.ShowDataPage(pageType, false);
                return true;
            }
            return false;
        }

        private void Show() {
            base.gameObject.SetActive(true);
        }

        /// <summary>
        /// Behaves the same as CloseAllPage.
        /// </summary>
        public void CloseAllPages() {
            CurShowingPage = null;
            mDataHistory.Close();
            mDataStatistic.Close();
            mDataPayout.Close();
            mDataLimit.Close();
        }

        /// <summary>
        /// Empties only the history page's rows; the other pages are untouched.
        /// </summary>
        public void ClearData() {
            mDataHistory.ClearData();
        }

        /// <summary>
        /// Like IsHistoryPageShowing, CurIsHistoryPageOpen and IsShowingHistoryPage, this is true
        /// only while the history page is the tracked one.
        /// </summary>
        public bool CurPageIsHistory {
            get {
                return (CurShowingPage == mDataHistory);
            }
        }

        /// <summary>
        /// Behaves the same as OpenDefaultPage.
        /// </summary>
        public void ShowDefaultPage() {
            if (CurShowingPage == null && UIGame7Root.Instance.GetCurScenceStatus() == 0) {
                CurShowingPage = mDataPayout;
                CurShowingPage.Show();
            }
        }

        public bool CurIsStatisticPageOpen() {
            return CurShowingPage == mDataStatistic;
        }

        public bool IsShowingHistoryPage() {
            return CurShowingPage == mDataHistory;
        }

        /// <summary>
        /// Selects the target page in SetData, SetPageData, ShowDataPage and OpenDataPage; Limit
        /// maps to mDataLimit.
        /// </summary>
        public enum enDataPageType {
            Payout,
            Statistic,
            History,
            Limit
        }
    }
}
