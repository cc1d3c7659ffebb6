/*
 * Shows past ball results as coloured cells on two 6-row by 16-column boards, odd/even and
 * big/small, each drawn twice (the plain grid and its V copy). Init must first bind the children
 * of the four root objects to the cell arrays. RefreshUI then hides every cell and clears the run
 * lists; when given a SICBOProto.historyBallLists, it also lights the cells at the rows and
 * columns that list supplies. The SetHistory methods place values themselves through BC or BCQ,
 * which keep runs of same-typed results and read each grid's lit cells as occupied. GetRuleData
 * and GetHistoryData open the panel and hook the close button, and Close and Hide unhook it.
 */
namespace Game13
{
    using UnityEngine;
    using System.Collections.Generic;
    using UnityEngine.UI;

    public class UIGame13DataRecord : MonoBehaviour
    {
        /// <summary>
        /// Sprites for the odd/even cells: RefreshUI and RefreshBall give odd values the red one
        /// and even values the blue one.
        /// </summary>
        [SerializeField] private Sprite mKuangKuangRed;
        [SerializeField] private Sprite mKuangKuangBlue;
        /// <summary>
        /// Sprites for the big/small cells: values below the threshold (11 in RefreshUI) get red,
        /// the rest blue.
        /// </summary>
        [SerializeField] private Sprite mQuanQuanRed;
        [SerializeField] private Sprite mQuanQuanBlue;
        /// <summary>
        /// Parents whose first 96 children Init binds to the grid arrays; the V roots feed the
        /// second copy of each board, which receives the same values.
        /// </summary>
        [SerializeField] private GameObject mKuangkuangRoot;
        [SerializeField] private GameObject mKuangkuangRootV;
        [SerializeField] private GameObject mQuanQuanRoot;
        [SerializeField] private GameObject mQuanQuanRootV;
        /// <summary>
        /// Gets OnCloseClick added each time the panel is opened through GetRuleData or
        /// GetHistoryData; Close and Hide remove it again.
        /// </summary>
        [SerializeField] private Button m_close;
        /// <summary>
        /// These three objects are all hidden each time GetRuleData or GetHistoryData opens the
        /// panel.
        /// </summary>
        [SerializeField] private GameObject m_history;
        [SerializeField] private GameObject m_rule;
        [SerializeField] private GameObject m_payment;
        /// <summary>
        /// Category a value is laid out by: the odd/even grids take Odd or Even from parity, the
        /// big/small grids take Big or Small from a threshold, and RefreshBall picks the sprite
        /// from it.
        /// </summary>
        private enum E_ballType
        {
            Odd,
            Even,
            Big,
            Small,
        }
        /// <summary>
        /// Cell grids indexed [row, column], 6 rows by 16 columns, matching BallData.y and
        /// BallData.x; Init fills them, and every placement reads and writes them in that order.
        /// </summary>
        private GameObject[,] mKuangKuang = new GameObject[6, 16];
        private GameObject[,] mKuangKuangV = new GameObject[6, 16];
        private GameObject[,] mQuanQuan = new GameObject[6, 16];
        private GameObject[,] mQuanQuanV = new GameObject[6, 16];
        /// <summary>
        /// Run state for local layout: each inner list is one run of same-typed values in placement
        /// order, and only the last run is extended. RefreshUIKuang and RefreshUIQuan clear these
        /// lists while hiding their grids, so the state and the lit cells stay in step.
        /// </summary>
        private List<List<BallData>> CurDataKuangKuangLst = new List<List<BallData>>();
        private List<List<BallData>> CurDataQuanQuanLst = new List<List<BallData>>();

        /// <summary>
        /// One placed value: x is the column (0-15), y the row (0-5), ball the number shown, and
        /// IsDown marks that its run has turned to move right along a row, after which later values
        /// of that run keep moving right.
        /// </summary>
        private struct BallData
        {
            public int x;
            public int y;
            public int ball;
            public E_ballType type;
            public bool IsDown;
        }

        /// <summary>
        /// Each time the component is enabled the boards and run lists are cleared, so a panel
        /// opened by GetRuleData or GetHistoryData starts blank until data arrives.
        /// </summary>
        private void OnEnable()
        {
            RefreshUI(null);
        }

        /// <summary>
        /// Clears first, then draws from server positions, so a null obj leaves both boards empty.
        /// With data, evenLists items go to the odd/even grids and bigLists items to the big/small
        /// grids at their row and column, which must lie in 0-5 and 0-15; Init must have filled the
        /// arrays, since these cells are used without null checks. No run state is recorded on this
        /// path, so the run lists stay empty afterwards.
        /// </summary>
        public void RefreshUI(object obj)
        {
            RefreshUIQuan();
            RefreshUIKuang();

            SICBOProto.historyBallLists m_historyLst = new SICBOProto.historyBallLists();
            if (obj == null)
            {
                return;
            }

            // obj must be a SICBOProto.historyBallLists; the explicit cast throws for any other
            // type.
            m_historyLst = (SICBOProto.historyBallLists)obj;
            
            foreach (SICBOProto.historyBall item in m_historyLst.evenLists)
            {
                mKuangKuang[item.row, item.column].SetActive(true);
                mKuangKuangV[item.row, item.column].SetActive(true);

                // Parity picks the colour: 7 gets the red sprite and 8 the blue one, the same as
                // RefreshBall gives Odd and Even.
                if (item.ball % 2 == 0)
                {
                    mKuangKuang[item.row, item.column].GetComponentInChildren<Image>().sprite = mKuangKuangBlue;
                    mKuangKuangV[item.row, item.column].GetComponentInChildren<Image>().sprite = mKuangKuangBlue;
                }
                else
                {
                    mKuangKuang[item.row, item.column].GetComponentInChildren<Image>().sprite = mKuangKuangRed;
                    mKuangKuangV[item.row, item.column].GetComponentInChildren<Image>().sprite = mKuangKuangRed;
                }
                // Adding string.Empty turns the int into its text, so 12 becomes "12".
                mKuangKuang[item.row, item.column].GetComponentInChildren<Text>().text = item.ball + string.Empty;
                mKuangKuangV[item.row, item.column].GetComponentInChildren<Text>().text = item.ball + string.Empty;
            }
            foreach (SICBOProto.historyBall item in m_historyLst.bigLists)
            {
                mQuanQuan[item.row, item.column].SetActive(true);
                mQuanQuanV[item.row, item.column].SetActive(true);

                // Fixed threshold of 11: 10 gets red and 11 gets blue, matching RefreshBall when
                // SetHistoryReslutBall or SetHistoryResultQQ are given a = 11 (Small red, Big
                // blue).
                if (item.ball < 11)
                {
                    mQuanQuan[item.row, item.column].GetComponentInChildren<Image>().sprite = mQuanQuanRed;
                    mQuanQuanV[item.row, item.column].GetComponentInChildren<Image>().sprite = mQuanQuanRed;
                }
                else
                {
                    mQuanQuan[item.row, item.column].GetComponentInChildren<Image>().sprite = mQuanQuanBlue;
                    mQuanQuanV[item.row, item.column].GetComponentInChildren<Image>().sprite = mQuanQuanBlue;
                }
                mQuanQuan[item.row, item.column].GetComponentInChildren<Text>().text = item.ball + string.Empty;
                mQuanQuanV[item.row, item.column].GetComponentInChildren<Text>().text = item.ball + string.Empty;
            }
        }

        /// <summary>
        /// Another entry point into RefreshUI; it clears and redraws in just the same way.
        /// </summary>
        public void RefreshHistory(object obj)
        {
            RefreshUI(obj);
        }

        /// <summary>
        /// Hides every big/small cell on both grids and forgets the run state. Null entries are
        /// skipped, so this works before Init has bound the cells. After OnDestroy the arrays are
        /// null and the method returns early.
        /// </summary>
        private void RefreshUIQuan()
        {
            #region  Check
            if (mQuanQuan == null || mQuanQuan.Length == 0)
            {
                return;
            }
            for (int j = 0; j < 6; j++)
            {
                for (int i = 0; i < 16; i++)
                {
                    if (mQuanQuan[j, i] != null)
                    {
                        mQuanQuan[j, i].SetActive(false);
                    }
                }
            }

            // The V grid is checked on its own; if it is null the method returns before
            // CurDataQuanQuanLst is cleared.
            if (mQuanQuanV == null || mQuanQuanV.Length == 0)
            {
                return;
            }
            for (int j = 0; j < 6; j++)
            {
                for (int i = 0; i < 16; i++)
                {
                    if (mQuanQuanV[j, i] != null)
                    {
                        mQuanQuanV[j, i].SetActive(false);
                    }
                }
            }
            CurDataQuanQuanLst.Clear();
            #endregion   
        }

        /// <summary>
        /// Decides where the next value goes, records it in LstData and returns Data with x, y and
        /// IsDown set. The caller must then light that cell, because the next call reads obj's lit
        /// cells to see what is taken. A value of the same type as the last run continues it: down
        /// one row while the cell below is free and the row is under 5, otherwise right along the
        /// row. A value of another type starts a new run in row 0 of a later column. When a move
        /// would pass column 15, every cell of obj is hidden, LstData is cleared and layout
        /// restarts at (0,0).
        /// </summary>
        private BallData BC(List<List<BallData>> LstData, BallData Data, GameObject[,] obj)
        {
            // 如果当前不存在球球列表数据
            if (LstData.Count == 0)
            {
                // The first value on an empty board goes to the top-left cell as a new run.
                Data.x = 0;
                Data.y = 0;
                Data.IsDown = false;
                LstData.Add(new List<BallData>() { Data });
            }
            else
            {
                // 当前球球类型
                E_ballType curtype = LstData[LstData.Count - 1][0].type;
                // 如果当前类型跟上次类型一致
                if (Data.type.Equals(curtype))
                {
                    // 判断是否需要重置
                    bool IsRes = false;
                    // Same type: the new value follows the last value of the last run. Odd values
                    // 1, 3, 5 land at (0,0), (0,1) and (0,2).
                    List<BallData> curLst = LstData[LstData.Count - 1];
                    BallData lastboj = curLst[curLst.Count - 1];
                    if (lastboj.x < 16 && lastboj.y < 6)
                    {
                        // Not yet turned and not on the bottom row, so try the cell directly
                        // below. Six odd values fill column 0, rows 0-5; the seventh has y at 5,
                        // falls to the else branch and goes to (1,5) with IsDown set.
                        if (!lastboj.IsDown && lastboj.y < 5)
                        {
                            Data.x = lastboj.x;
                            Data.y = lastboj.y + 1;
                            // The cell below is already lit, for example by an earlier run's tail
                            // along that row, so the run turns right in its current row instead;
                            // in column 15 there is no room and the board resets.
                            if (obj[Data.y, Data.x].activeSelf)
                            {
                                if (lastboj.x == 15)
                                {
                                    IsRes = true;
                                }
                                else
                                {
                                    Data.x = lastboj.x + 1;
                                    Data.y = lastboj.y;
                                    Data.IsDown = true;
                                }
                            }
                        }
                        else
                        {
                            // Already turned, or on row 5: keep moving right one column per value,
                            // resetting when the last value sits in column 15.
                            if (lastboj.x == 15)
                            {
                                IsRes = true;
                            }
                            else
                            {
                                Data.x = lastboj.x + 1;
                                Data.y = lastboj.y;
                                Data.IsDown = true;
                            }
                        }

                        // Only a placed value is appended; on reset the value becomes the sole
                        // member of a new first run instead.
                        if (!IsRes)
                        {
                            curLst.Add(Data);
                        }
                        else
                        {
                            // 重置
                            curLst = null;

                            #region 关闭球球
                            // Hides every cell of the grid passed in, using GetLength(0) = 6 rows
                            // and GetLength(1) = 16 columns; this loop does not skip null cells,
                            // so Init must have run.
                            GameObject t_obj;
                            GameObject[,] m_Objs = obj;
                            int xLen = m_Objs.GetLength(0);
                            int yLen = m_Objs.GetLength(1);
                            for (int i = 0; i < xLen; i++)
                            {
                                for (int j = 0; j < yLen; j++)
                                {
                                    t_obj = m_Objs[i, j];
                                    t_obj.gameObject.SetActive(false);
                                }
                            }
                            #endregion

                            // The old runs go with the hidden cells, so the restart at (0,0) sees
                            // an empty board, and later comparisons see only values placed since.
                            LstData.Clear();
                            Data.x = 0;
                            Data.y = 0;
                            curLst = new List<BallData>() { Data };
                            LstData.Add(curLst);
                        }
                    }
                }
                // 差别类型
                else
                {
                    // 如果上次列表合满了球球
                    if (LstData[LstData.Count - 1][0].x == 15)
                    {
                        // A different type where the last run started in column 15 has no next
                        // column, so the board is cleared and the value starts over at (0,0).
                        GameObject t_obj;

                        GameObject[,] m_Objs = obj;
                        int xLen = m_Objs.GetLength(0);
                        int yLen = m_Objs.GetLength(1);
                        for (int i = 0; i < xLen; i++)
                        {
                            for (int j = 0; j < yLen; j++)
                            {
                                t_obj = m_Objs[i, j];
                                t_obj.gameObject.SetActive(false);
                            }
                        }

                        LstData.Clear();
                        Data.x = 0;
                        Data.y = 0;
                        LstData.Add(new List<BallData>() { Data });
                    }
                    // 上次列表未满
                    else
                    {
                        // New runs always start in row 0, so curLst[0].y == lastboj.y means the
                        // last run never went down: it is a single value or a tail along row 0,
                        // and the next run starts after its last value. A run at (3,0), (4,0),
                        // (5,0) puts the next type at (6,0).
                        List<BallData> curLst = LstData[LstData.Count - 1];
                        BallData lastboj = curLst[curLst.Count - 1];
                        // 同行下去（y不变，x++）
                        if (curLst[0].y == lastboj.y)
                        {
                            // A tail that already reaches column 15 leaves no room, so the board
                            // is cleared and the new run begins at column 0.
                            if (lastboj.x == 15)
                            {
                                // 重置
                                curLst = null;
                                
                                GameObject t_obj;
                                GameObject[,] m_Objs = obj;
                                int xLen = m_Objs.GetLength(0);
                                int yLen = m_Objs.GetLength(1);
                                for (int i = 0; i < xLen; i++)
                                {
                                    for (int j = 0; j < yLen; j++)
                                    {
                                        t_obj = m_Objs[i, j];
                                        t_obj.gameObject.SetActive(false);
                                    }
                                }

                                LstData.Clear();
                                Data.x = 0;
                            }
                            else
                            {
                                Data.x = curLst[curLst.Count - 1].x + 1;
                            }
                        }
                        // 换行(x归0) 
                        else
                        {
                            // The run went down, so it used only its starting column and the next
                            // run begins one column later. Odd 1, 3, 5 in column 0 followed by 8
                            // puts 8 at (1,0).
                            Data.x = LstData[LstData.Count - 1][0].x + 1;
                        }
                        Data.y = 0;
                        LstData.Add(new List<BallData>() { Data });
                    }
                }
            }
            // BallData is a struct passed by value, so the caller must use this returned copy; the
            // one it passed in is unchanged.
            return Data;
        }

        /// <summary>
        /// Compares the run state with an array of values, newest last. The array length must equal
        /// the number of runs, while the walk steps once per value from the last value of the last
        /// run backwards. So it returns true only when each run holds one value and those values
        /// match the array in order: runs [[3],[4]] against {3, 4} give true, runs [[3,5],[4]]
        /// against {3, 4} give false. An empty array or run list gives false.
        /// </summary>
        private bool ContrastHistoryResultKKLst(List<List<BallData>> curLst, int[] m_histor)
        {
            if (m_histor.Length != curLst.Count)
            {
                return false;
            }
            if (curLst.Count == 0)
            {
                return false;
            }
            int len = m_histor.Length - 1;
            for (int i = curLst.Count - 1; i >= 0; i--)
            {
                for (int j = curLst[i].Count - 1; j >= 0; j--)
                {
                    if (len < 0)
                    {
                        return false;
                    }
                    if (curLst[i][j].ball != m_histor[len])
                    {
                        return false;
                    }
                    len--;
                }
            }
            return true;
        }

        /// <summary>
        /// Removes the listeners added by the open methods, so reopening does not pile up handlers,
        /// then deactivates the panel; only listeners added from code are removed, not ones set in
        /// the inspector.
        /// </summary>
        internal void Close()
        {
            m_close.onClick.RemoveAllListeners();
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Does exactly what Close does.
        /// </summary>
        internal void Hide()
        {
            m_close.onClick.RemoveAllListeners();
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Binds cells to grid positions column by column, because the inner loop walks rows.
        /// Children 0-5 become column 0, rows 0-5; child 6 is row 0 of column 1, and child 13 is
        /// row 1 of column 2. Each root needs at least 96 children in that order, and the plain and
        /// V roots must share it so the two copies line up. All cells start hidden.
        /// </summary>
        public void Init()
        {
            #region 初始化框框 km
            int m_len = 0;
            for (int x = 0; x < 16; x++)
            {
                for (int y = 0; y < 6; y++)
                {
                    mKuangKuang[y, x] = mKuangkuangRoot.transform.GetChild(m_len).gameObject;
                    mKuangKuangV[y, x] = mKuangkuangRootV.transform.GetChild(m_len).gameObject;
                    mKuangKuang[y, x].SetActive(false);
                    mKuangKuangV[y, x].SetActive(false);
                    m_len++;
                }
            }
            #endregion

            #region 初始化圈圈 bd
            m_len = 0;
            for (int x = 0; x < 16; x++)
            {
                for (int y = 0; y < 6; y++)
                {
                    mQuanQuan[y, x] = mQuanQuanRoot.transform.GetChild(m_len).gameObject;
                    mQuanQuanV[y, x] = mQuanQuanRootV.transform.GetChild(m_len).gameObject;
                    mQuanQuan[y, x].SetActive(false);
                    mQuanQuanV[y, x].SetActive(false);
                    m_len++;
                }
            }
            #endregion
        }

        /// <summary>
        /// Only runs Init; calling it again rebinds and hides every cell but leaves the run lists
        /// as they are.
        /// </summary>
        public void InitRecord()
        {
            Init();
        }

        /// <summary>
        /// Drops references to the sprites, roots, grids and run lists. The clear methods check the
        /// grid arrays for null, so a RefreshUI(null) after this returns without touching anything.
        /// </summary>
        private void OnDestroy()
        {
            mKuangKuangRed = null;
            mKuangKuangBlue = null;
            mQuanQuanRed = null;
            mQuanQuanBlue = null;
            
            mKuangkuangRoot = null;
            mQuanQuanRoot = null;
            mKuangkuangRootV = null;
            mQuanQuanRootV = null;
            
            mKuangKuang = null;
            mQuanQuan = null;
            mKuangKuangV = null;
            mQuanQuanV = null;
            
            CurDataKuangKuangLst = null;
            CurDataQuanQuanLst = null;
        }

        /// <summary>
        /// Same clearing as RefreshUIQuan, applied to the odd/even grids and CurDataKuangKuangLst.
        /// </summary>
        private void RefreshUIKuang()
        {
            #region  Check
            if (mKuangKuang == null || mKuangKuang.Length == 0)
            {
                return;
            }
            for (int j = 0; j < 6; j++)
            {
                for (int i = 0; i < 16; i++)
                {
                    if (mKuangKuang[j, i] != null)
                    {
                        mKuangKuang[j, i].SetActive(false);
                    }
                }
            }

            if (mKuangKuangV == null || mKuangKuangV.Length == 0)
            {
                return;
            }
            for (int j = 0; j < 6; j++)
            {
                for (int i = 0; i < 16; i++)
                {
                    if (mKuangKuangV[j, i] != null)
                    {
                        mKuangKuangV[j, i].SetActive(false);
                    }
                }
            }
            CurDataKuangKuangLst.Clear();
            #endregion   
        }

        /// <summary>
        /// Same placement rules as BC, with identical results for the same inputs.
        /// SetHistoryReslutBall uses this one, while SetHistoryResultQQ uses BC for the same
        /// big/small grids.
        /// </summary>
        private BallData BCQ(List<List<BallData>> LstData, BallData Data, GameObject[,] obj)
        {
            // 如果当前不存在球球列表数据
            if (LstData.Count == 0)
            {
                Data.x = 0;
                Data.y = 0;
                Data.IsDown = false;
                LstData.Add(new List<BallData>() { Data });
            }
            else
            {
                // 当前球球类型
                E_ballType curtype = LstData[LstData.Count - 1][0].type;
                // 如果当前类型跟上次类型一致
                if (Data.type.Equals(curtype))
                {
                    // 判断是否需要重置
                    bool IsRes = false;
                    List<BallData> curLst = LstData[LstData.Count - 1];
                    BallData lastboj = curLst[curLst.Count - 1];
                    if (lastboj.x < 16 && lastboj.y < 6)
                    {
                        if (!lastboj.IsDown && lastboj.y < 5)
                        {
                            Data.x = lastboj.x;
                            Data.y = lastboj.y + 1;
                            if (obj[Data.y, Data.x].activeSelf)
                            {
                                if (lastboj.x == 15)
                                {
                                    IsRes = true;
                                }
                                else
                                {
                                    Data.x = lastboj.x + 1;
                                    Data.y = lastboj.y;
                                    Data.IsDown = true;
                                }
                            }
                        }
                        else if (lastboj.x == 15)
                        {
                            IsRes = true;
                        }
                        else
                        {
                            Data.x = lastboj.x + 1;
                            Data.y = lastboj.y;
                            Data.IsDown = true;
                        }

                        if (!IsRes)
                        {
                            curLst.Add(Data);
                        }
                        else
                        {
                            // 重置
                            curLst = null;

                            #region 关闭球球
                            GameObject t_obj;
                            GameObject[,] m_Objs = obj;
                            int xLen = m_Objs.GetLength(0);
                            int yLen = m_Objs.GetLength(1);
                            for (int i = 0; i < xLen; i++)
                            {
                                for (int j = 0; j < yLen; j++)
                                {
                                    t_obj = m_Objs[i, j];
                                    t_obj.gameObject.SetActive(false);
                                }
                            }
                            #endregion

                            LstData.Clear();
                            Data.x = 0;
                            Data.y = 0;
                            curLst = new List<BallData>() { Data };
                            LstData.Add(curLst);
                        }
                    }
                }
                else
                {
                    // 如果上次列表合满了球球
                    if (LstData[LstData.Count - 1][0].x == 15)
                    {
                        GameObject t_obj;

                        GameObject[,] m_Objs = obj;
                        int xLen = m_Objs.GetLength(0);
                        int yLen = m_Objs.GetLength(1);
                        for (int i = 0; i < xLen; i++)
                        {
                            for (int j = 0; j < yLen; j++)
                            {
                                t_obj = m_Objs[i, j];
                                t_obj.gameObject.SetActive(false);
                            }
                        }

                        LstData.Clear();
                        Data.x = 0;
                        Data.y = 0;
                        LstData.Add(new List<BallData>() { Data });
                    }
                    // 上次列表未满
                    else
                    {
                        List<BallData> curLst = LstData[LstData.Count - 1];
                        BallData lastboj = curLst[curLst.Count - 1];
                        if (curLst[0].y == lastboj.y)
                        {
                            if (lastboj.x == 15)
                            {
                                curLst = null;
                                
                                GameObject t_obj;
                                GameObject[,] m_Objs = obj;
                                int xLen = m_Objs.GetLength(0);
                                int yLen = m_Objs.GetLength(1);
                                for (int i = 0; i < xLen; i++)
                                {
                                    for (int j = 0; j < yLen; j++)
                                    {
                                        t_obj = m_Objs[i, j];
                                        t_obj.gameObject.SetActive(false);
                                    }
                                }

                                LstData.Clear();
                                Data.x = 0;
                            }
                            else
                            {
                                Data.x = curLst[curLst.Count - 1].x + 1;
                            }
                        }
                        else
                        {
                            Data.x = LstData[LstData.Count - 1][0].x + 1;
                        }
                        Data.y = 0;
                        LstData.Add(new List<BallData>() { Data });
                    }
                }
            }
            return Data;
        }

        /// <summary>
        /// Same comparison as ContrastHistoryResultKKLst; the two differ only in name.
        /// </summary>
        private bool ContrastHistoryResultQQLst(List<List<BallData>> curLst, int[] m_histor)
        {
            if (m_histor.Length != curLst.Count)
            {
                return false;
            }
            if (curLst.Count == 0)
            {
                return false;
            }
            int len = m_histor.Length - 1;
            for (int i = curLst.Count - 1; i >= 0; i--)
            {
                for (int j = curLst[i].Count - 1; j >= 0; j--)
                {
                    if (len < 0)
                    {
                        return false;
                    }
                    if (curLst[i][j].ball != m_histor[len])
                    {
                        return false;
                    }
                    len--;
                }
            }
            return true;
        }

        /// <summary>
        /// Lays out odd/even results on both odd/even grids. The first loop feeds
        /// CurDataKuangKuangLst, and the second lays out a copy of the run state taken before it,
        /// so both grids match.
        /// </summary>
        private void SetHistoryWushijinResult(params int[] vals)
        {
            // The copy has to be taken before the first loop, which changes CurDataKuangKuangLst;
            // starting the V pass from the changed list would place the values after the ones just
            // placed. The copy is dropped afterwards, so only CurDataKuangKuangLst carries state
            // into the next call.
            List<List<BallData>> mirrorLst = CopyRuns(CurDataKuangKuangLst);
            for (int i = 0; i < vals.Length; i++)
            {
                // Parity decides the run type: 4 is Even, 7 is Odd.
                E_ballType t = vals[i] % 2 == 0 ? E_ballType.Even : E_ballType.Odd;
                BallData Data = new BallData
                {
                    ball = vals[i],
                    type = t,
                    IsDown = false
                };
                // BC records the value and returns its cell; RefreshBall must light it before the
                // next BC call, since BC treats lit cells as taken.
                Data = BC(CurDataKuangKuangLst, Data, mKuangKuang);
                RefreshBall(mKuangKuang, Data);
            }
            for (int i = 0; i < vals.Length; i++)
            {
                E_ballType t = vals[i] % 2 == 0 ? E_ballType.Even : E_ballType.Odd;
                BallData Data = new BallData
                {
                    ball = vals[i],
                    type = t,
                    IsDown = false
                };
                Data = BC(mirrorLst, Data, mKuangKuangV);
                RefreshBall(mKuangKuangV, Data);
            }
        }

        /// <summary>
        /// Lays out big/small results on both big/small grids with a as the threshold: with a = 11,
        /// values of 11 and above are Big and 10 is Small. As in the odd/even version, the V grid
        /// replays the values from a copy of the run state taken before the first pass.
        /// </summary>
        private void SetHistoryReslutBall(int a, params int[] vals)
        {
            List<List<BallData>> mirrorLst = CopyRuns(CurDataQuanQuanLst);
            for (int i = 0; i < vals.Length; i++)
            {
                E_ballType t = vals[i] >= a ? E_ballType.Big : E_ballType.Small;
                BallData Data = new BallData
                {
                    ball = vals[i],
                    type = t,
                    IsDown = false
                };
                Data = BCQ(CurDataQuanQuanLst, Data, mQuanQuan);
                RefreshBall(mQuanQuan, Data);
            }

            for (int i = 0; i < vals.Length; i++)
            {
                E_ballType t = vals[i] >= a ? E_ballType.Big : E_ballType.Small;
                BallData Data = new BallData
                {
                    ball = vals[i],
                    type = t,
                    IsDown = false
                };
                Data = BCQ(mirrorLst, Data, mQuanQuanV);
                RefreshBall(mQuanQuanV, Data);
            }
        }

        /// <summary>
        /// Same as SetHistoryReslutBall, but takes the values as a plain array and places them with
        /// BC; the positions come out the same.
        /// </summary>
        private void SetHistoryResultQQ(int a, int[] m_histor)
        {
            List<List<BallData>> mirrorLst = CopyRuns(CurDataQuanQuanLst);
            for (int i = 0; i < m_histor.Length; i++)
            {
                int ran = m_histor[i];
                E_ballType t = ran >= a ? E_ballType.Big : E_ballType.Small;
                BallData Data = new BallData
                {
                    ball = ran,
                    type = t,
                    IsDown = false
                };
                Data = BC(CurDataQuanQuanLst, Data, mQuanQuan);
                RefreshBall(mQuanQuan, Data);
            }

            for (int i = 0; i < m_histor.Length; i++)
            {
                int ran = m_histor[i];
                E_ballType t = ran >= a ? E_ballType.Big : E_ballType.Small;
                BallData Data = new BallData
                {
                    ball = ran,
                    type = t,
                    IsDown = false
                };
                Data = BC(mirrorLst, Data, mQuanQuanV);
                RefreshBall(mQuanQuanV, Data);
            }
        }

        /// <summary>
        /// Copies each run into a new list. BallData is a struct, so the copied lists hold their
        /// own values, and adding to or clearing the copy never changes src.
        /// </summary>
        private static List<List<BallData>> CopyRuns(List<List<BallData>> src)
        {
            List<List<BallData>> copy = new List<List<BallData>>(src.Count);
            foreach (List<BallData> run in src)
            {
                copy.Add(new List<BallData>(run));
            }
            return copy;
        }

        /// <summary>
        /// Array form of SetHistoryWushijinResult: the same parity types, the same copy before the
        /// first pass, and the same two passes over mKuangKuang and mKuangKuangV.
        /// </summary>
        private void SetHistoryResultKK(int[] m_histor)
        {
            List<List<BallData>> mirrorLst = CopyRuns(CurDataKuangKuangLst);
            for (int i = 0; i < m_histor.Length; i++)
            {
                int ran = m_histor[i];
                E_ballType t = ran % 2 == 0 ? E_ballType.Even : E_ballType.Odd;
                BallData Data = new BallData
                {
                    ball = ran,
                    type = t,
                    IsDown = false
                };
                Data = BC(CurDataKuangKuangLst, Data, mKuangKuang);
                RefreshBall(mKuangKuang, Data);
            }

            for (int i = 0; i < m_histor.Length; i++)
            {
                int ran = m_histor[i];
                E_ballType t = ran % 2 == 0 ? E_ballType.Even : E_ballType.Odd;
                BallData Data = new BallData
                {
                    ball = ran,
                    type = t,
                    IsDown = false
                };
                Data = BC(mirrorLst, Data, mKuangKuangV);
                RefreshBall(mKuangKuangV, Data);
            }
        }

        /// <summary>
        /// Lights the cell at [Data.y, Data.x], shows the value and picks the sprite from the type:
        /// Big blue, Small red, Even blue, and Odd, the remaining case, red. This lit state is what
        /// BC and BCQ later read as occupied.
        /// </summary>
        private void RefreshBall(GameObject[,] obj, BallData Data)
        {
            obj[Data.y, Data.x].SetActive(true);
            obj[Data.y, Data.x].GetComponentInChildren<Text>().text = Data.ball + string.Empty;

            if (Data.type == E_ballType.Big)
            {
                obj[Data.y, Data.x].GetComponentInChildren<Image>().sprite = mQuanQuanBlue;
            }
            else if (Data.type == E_ballType.Small)
            {
                obj[Data.y, Data.x].GetComponentInChildren<Image>().sprite = mQuanQuanRed;
            }
            else if (Data.type == E_ballType.Even)
            {
                obj[Data.y, Data.x].GetComponentInChildren<Image>().sprite = mKuangKuangBlue;
            }
            else
            {
                obj[Data.y, Data.x].GetComponentInChildren<Image>().sprite = mKuangKuangRed;
            }
        }

        /// <summary>
        /// Runs when the close button is clicked after an open method has hooked it, and asks the
        /// shared UIGame13Root instance to close all panels.
        /// </summary>
        private static void OnCloseClick()
        {
            UIGame13Root.GetInstance().TogglePanel(PanelType.CloseAll);
        }

        /// <summary>
        /// With IsNeedReCreate true and the panel already active, returns false and changes
        /// nothing. Otherwise it hides the history, rule and payment objects and activates the
        /// panel, which runs OnEnable and clears the boards when it becomes active. It then adds
        /// OnCloseClick to the close button and returns true. Each call that gets this far adds one
        /// more listener, and only Close or Hide remove them.
        /// </summary>
        internal bool GetRuleData(bool IsNeedReCreate)
        {
            if (IsNeedReCreate)
            {
                if (gameObject.activeSelf)
                {
                    return false;
                }
            }

            m_history.SetActive(false);
            m_rule.SetActive(false);
            m_payment.SetActive(false);
            gameObject.SetActive(true);
            m_close.onClick.AddListener(OnCloseClick);

            return true;
        }

        /// <summary>
        /// Same steps and return value as GetRuleData; it also hides m_history along with the other
        /// two objects.
        /// </summary>
        internal bool GetHistoryData(bool IsNeedReCreate)
        {
            if (IsNeedReCreate)
            {
                if (gameObject.activeSelf)
                {
                    return false;
                }
            }

            m_history.SetActive(false);
            m_rule.SetActive(false);
            m_payment.SetActive(false);
            gameObject.SetActive(true);
            m_close.onClick.AddListener(OnCloseClick);

            return true;
        }
    }
}
