/*
 * Shows the recent ball history in two sets of text slots and draws two grids of 6 rows by 16
 * columns. One grid marks values by parity and the other by comparison with a table midpoint. Init
 * must run first, binding each grid cell to a child of a root object in column-major order.
 * OnEnable then calls SetData, which clears both grids, reads the history and ready-made cell
 * positions from UIGame7Root.Instance.BigballList under a lock, and lights the listed cells. A
 * second path places values one at a time: AddKuangKuangData or AddQuanQuanData builds a Data,
 * AddNextData picks its cell from the stored runs of equal type and from which cells are already
 * active, and SetTargetValue shows it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Obsato
{
    public class UIGame7DataStatistic : UIGame7DataBase
    {
        [SerializeField]
        private Sprite mKuangKuangRed;          // 红
        [SerializeField]
        private Sprite mKuangKuangBlue;         // 蓝

        [SerializeField]
        private Sprite mQuanQuanRed;            // 红
        [SerializeField]
        private Sprite mQuanQuanBlue;           // 蓝

        [SerializeField]
        private Sprite mTextBgBlack;            // 黑色
        [SerializeField]
        private Sprite mTextBgRed;              // 红
        [SerializeField]
        private Sprite mTextBgBlue;             // 蓝

        [SerializeField]
        private GameObject mKuangkuangRoot;
        [SerializeField]
        private GameObject mQuanQuanRoot;

        /// <summary>
        /// Text slots for the history; when the background is coloured, each slot's parent must
        /// carry an Image that receives the background sprite.
        /// </summary>
        [SerializeField]
        private Text[] mHistoryTestsH;

        [SerializeField]
        private Text[] mHistoryTextsV;

        /// <summary>
        /// Cells indexed [row, column], with rows 0-5 and columns 0-15; Init fills them and every
        /// other method assumes that has happened.
        /// </summary>
        private GameObject[,] mKuangKuang = new GameObject[6,16];
        private GameObject[,] mQuanQuan = new GameObject[6, 16];

        /// <summary>
        /// Runs of equal-typed values placed by AddNextData, one inner list per run in placement
        /// order; a run begins in row 0 and holds the cells it occupies.
        /// </summary>
        private List<List<Data>> CurDataKuangKuangLst = new List<List<Data>>();
        private List<List<Data>> CurDataQuanQuanLst = new List<List<Data>>();

        /// <summary>
        /// Returns true only when test has one entry per run and every stored value, walked from
        /// the newest run and newest element backwards, equals test read from its end. For example,
        /// runs [[3],[8]] against {3,8} compare 8 with 8, then 3 with 3, and give true; an empty
        /// run list always gives false.
        /// </summary>
        private bool JudgeValueSame(List<List<Data>> cur, int[] test)
        {
            if (test.Length != cur.Count)
            {
                return false;
            }
            if (cur.Count == 0)
            {
                return false;
            }

            int index = test.Length - 1;
            for (int i = cur.Count - 1; i >= 0; i--)
            {
                for (int j = cur[i].Count - 1; j >= 0; j--)
                {
                    if (cur[i][j].val != test[index])
                    {
                        return false;
                    }
                    index--;
                }
            }

            return true;
        }


        # region Event
        /// <summary>
        /// Rebuilds the panel each time the object becomes active, so it always reflects the
        /// current BigballList.
        /// </summary>
        void OnEnable()
        {
            SetData(null);
        }
        #endregion

        /// <summary>
        /// Children are taken column by column: child index = column * 6 + row, so child 7 becomes
        /// row 1, column 1. Each root therefore needs at least 96 children. All cells start hidden.
        /// </summary>
        public void Init()
        {
            int childIndex = 0;
            for (int x = 0; x < 16; x++)
            {
                for (int y = 0; y < 6; y++)
                {
                    mKuangKuang[y, x] = mKuangkuangRoot.transform.GetChild(childIndex).gameObject;
                    mQuanQuan[y, x] = mQuanQuanRoot.transform.GetChild(childIndex).gameObject;
                    mKuangKuang[y, x].SetActive(false);
                    mQuanQuan[y, x].SetActive(false);
                    childIndex++;
                }
            }
        }

        /// <summary>
        /// Hides every cell and forgets the runs, so that the next AddNextData starts again at
        /// (0,0). The null check covers the arrays after OnDestroy has released them.
        /// </summary>
        void ClearAllKuangKuang()
        {
            if (mKuangKuang == null || mKuangKuang.Length == 0)
            {
                return;
            }

            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 16; j++)
                {
                    if (mKuangKuang[i, j] != null)
                    {
                        mKuangKuang[i, j].SetActive(false);
                    }
                }
            }
            CurDataKuangKuangLst.Clear();
        }
        void ClearAllQuanquan()
        {
            if (mQuanQuan == null || mQuanQuan.Length == 0)
            {
                return;
            }

            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 16; j++)
                {
                    if (mQuanQuan[i, j] != null)
                    {
                        mQuanQuan[i, j].SetActive(false);
                    }
                }
            }
            CurDataQuanQuanLst.Clear();
        }

        void Start()
        {
        }


        /// <summary>
        /// Writes the newest values into the slots in order and blanks any slots left over. With
        /// isMidNum the text is white and the background sprite on the parent follows the number
        /// colour; otherwise the text itself takes that colour.
        /// </summary>
        void SetHistoryData(Text[] hrs, int[] datas, bool isMidNum) // 历史记录
        {
            try
            {
                // Shows only the newest values when there are more data than text slots. For
                // example, 20 values and 8 slots give offset 12, so the slots show values 12-19.
                // The lower bound of 0 keeps the start at the first value when data are short.
                int offset = Mathf.Max(datas.Length - hrs.Length, 0);
                for (int i = 0; i < hrs.Length; i++)
                {
                    if (i < datas.Length)
                    {
                        Color color = UIGame7Root.Instance.GetNumberColor(datas[offset]);
                        hrs[i].text = datas[offset] + string.Empty;
                        UIGame7Config.AutoFixTextSize(hrs[i], 18);

                        if (isMidNum)
                        {
                            hrs[i].color = Color.white;
                            // Colours are matched exactly against black, red and blue; any other
                            // colour leaves the previous background sprite in place.
                            if (color == Color.black)
                            {
                                hrs[i].transform.parent.GetComponent<Image>().sprite = mTextBgBlack;
                            }
                            else if (color == Color.red)
                            {
                                hrs[i].transform.parent.GetComponent<Image>().sprite = mTextBgRed;
                            }
                            else if (color == Color.blue)
                            {
                                hrs[i].transform.parent.GetComponent<Image>().sprite = mTextBgBlue;
                            }
                        }
                        else
                        {
                            hrs[i].color = color;
                        }
                    }
                    else
                    {
                        hrs[i].text = string.Empty;
                        if (isMidNum)
                        {
                            // An empty slot also loses its background, so no coloured box is left
                            // behind from earlier data.
                            hrs[i].transform.parent.GetComponent<Image>().sprite = null;
                        }
                    }

                    // The index into datas advances once per slot, in step with i, so slot i shows
                    // datas[offset + i] from the starting offset.
                    offset++;
                }
            }
            catch (Exception err)
            {
                Debug.LogError("报错了 ::: " + err.Message);
            }
        }


        /// <summary>
        /// Data is a struct, so the chosen x, y and isRight exist only in the returned copy and in
        /// the copy added to curLst. Callers must use the return value. Occupancy is read from the
        /// cells' activeSelf, so each placed value must be shown with SetTargetValue before the
        /// next call.
        /// </summary>
        private Data AddNextData(List<List<Data>> curLst, Data data, GameObject[,] mKuangKuang)
        {
            // 当前是否有数据
            if (curLst.Count == 0)
            {
                data.x = 0;
                data.y = 0;
                data.isRight = false;
                curLst.Add(new List<Data> { data });

            }
            else
            {
                // A run's type is the type of its first element.
                enDataType preEnType = curLst[curLst.Count - 1][0].type;
                // 和上次自己的属性一样？
                if (data.type.Equals(preEnType))
                {
                    bool isOver = false;
                    List<Data> thisDataLst = curLst[curLst.Count - 1];
                    Data thisData = thisDataLst[thisDataLst.Count - 1];
                    if (thisData.x < 16 && thisData.y < 6)
                    {
                        // A run grows downward until it reaches the bottom row or meets an already
                        // active cell, then turns right and keeps moving right from then on, as
                        // marked by isRight.
                        if (!thisData.isRight && thisData.y < 5)
                        {
                            data.x = thisData.x;
                            data.y = thisData.y + 1;
                            // The cell below already holds a value from an earlier run, so the run
                            // bends right along its current row instead.
                            if (mKuangKuang[data.y, data.x].activeSelf)
                            {
                                // No column is left to the right, so the grid overflows.
                                if (thisData.x == 15)
                                {
                                    isOver = true;
                                }
                                else
                                {
                                    data.x = thisData.x + 1;
                                    data.y = thisData.y;
                                    data.isRight = true;
                                }
                            }
                        }
                        else if (thisData.x == 15)
                        {
                            isOver = true;
                        }
                        else
                        {
                            data.x = thisData.x + 1;
                            data.y = thisData.y;
                            data.isRight = true;
                        }

                        if (!isOver)
                        {
                            thisDataLst.Add(data);
                        }
                        else
                        {
                            // On overflow every cell is hidden and all runs are dropped. The new
                            // value restarts alone at (0,0). This needs every cell to be bound by
                            // Init, because each one is dereferenced.
                            thisDataLst = null;
                            foreach (var obj in mKuangKuang)
                            {
                                obj.gameObject.SetActive(false);
                            }
                            curLst.Clear();

                            data.x = 0;
                            data.y = 0;
                            thisDataLst = new List<Data> { data };
                            curLst.Add(thisDataLst);
                        }
                    }
                }
                // 和上次的属性不一样
                else
                {
                    // 最后一行？
                    if (curLst[curLst.Count - 1][0].x == 15)
                    {
                        foreach (var obj in mKuangKuang)
                        {
                            obj.gameObject.SetActive(false);
                        }
                        curLst.Clear();

                        data.x = 0;
                        data.y = 0;
                        curLst.Add(new List<Data> { data });
                    }
                    else
                    {
                        List<Data> thisDataLst = curLst[curLst.Count - 1];
                        Data thisData = thisDataLst[thisDataLst.Count - 1];

                        // 与上次一样的行？
                        if (thisDataLst[0].y == thisData.y)
                        {
                            // 已经填满了一横行，重新开始
                            if (thisData.x == 15)
                            {
                                thisDataLst = null;
                                foreach (var obj in mKuangKuang)
                                {
                                    obj.gameObject.SetActive(false);
                                }
                                curLst.Clear();

                                data.x = 0;
                            }
                            else
                            {
                                data.x = thisDataLst[thisDataLst.Count - 1].x + 1;
                            }
                        }
                        else
                        {
                            // The last run went down at some point, so the next run starts in the
                            // column after the one where that run began. For example, a run in
                            // column 2 rows 0-5 that turned right to column 3 gives a new run at
                            // column 3, row 0.
                            data.x = curLst[curLst.Count - 1][0].x + 1;
                        }
                        data.y = 0;
                        curLst.Add(new List<Data> { data });
                    }
                }
            }

            return data;
        }



        /// <summary>
        /// Shows the value in the cell at data's position and picks the sprite from its type. Big
        /// and Small use the circle sprites (Big blue, Small red); Odd uses the blue box and any
        /// other type the red box.
        /// </summary>
        void SetTargetValue(GameObject[,] mKuangKuang, Data data)
        {
            mKuangKuang[data.y, data.x].SetActive(true);
            mKuangKuang[data.y, data.x].GetComponentInChildren<Text>().text = data.val + string.Empty;
            if (data.type == enDataType.Big)
            {
                mKuangKuang[data.y, data.x].GetComponentInChildren<Image>().sprite = mQuanQuanBlue;
            }
            else if (data.type == enDataType.Small)
            {
                mKuangKuang[data.y, data.x].GetComponentInChildren<Image>().sprite = mQuanQuanRed;
            }
            else if (data.type == enDataType.Odd)
            {
                mKuangKuang[data.y, data.x].GetComponentInChildren<Image>().sprite = mKuangKuangBlue;
            }
            else
            {
                mKuangKuang[data.y, data.x].GetComponentInChildren<Image>().sprite = mKuangKuangRed;
            }
        }


        /// <summary>
        /// Each value at or above mid is typed Big, otherwise Small. The values are placed one by
        /// one in the QuanQuan grid, so every value sees the cells lit by the ones before it.
        /// </summary>
        void AddQuanQuanData(int mid, params int[] vals)
        {
            for (int i = 0; i < vals.Length; i++)
            {
                // 大小
                enDataType enType = vals[i] >= mid ? enDataType.Big : enDataType.Small;

                Data data = new Data()
                {
                    val = vals[i],
                    type = enType,
                    isRight = false,
                };

                data = AddNextData(CurDataQuanQuanLst, data, mQuanQuan);
                SetTargetValue(mQuanQuan, data);
            }
        }
        /// <summary>
        /// Even values are typed Odd and odd values Even. Through SetTargetValue, even values
        /// therefore get the blue box sprite, matching the colouring that SetData uses for the same
        /// grid.
        /// </summary>
        void AddKuangKuangData(params int[] vals)
        {
            for (int i = 0; i < vals.Length; i++)
            {
                // 单双
                enDataType enType = vals[i] % 2 == 0 ? enDataType.Odd : enDataType.Even;

                Data data = new Data()
                {
                    val = vals[i],
                    type = enType,
                    isRight = false,
                };
                data = AddNextData(CurDataKuangKuangLst, data, mKuangKuang);
                SetTargetValue(mKuangKuang, data);
            }
        }

        private enum enDataType
        {
            Odd,
            Even,
            Big,        // 大
            Small,      // 小
        }

        /// <summary>
        /// x is the column (0-15) and y the row (0-5). isRight records that the cell was reached by
        /// a rightward step, after which its run only moves right.
        /// </summary>
        private struct Data
        {
            public int x;
            public int y;
            public int val;
            public enDataType type;
            public bool isRight;
        }


        /// <summary>
        /// Both grids and both run lists are cleared first, so the panel is left empty when
        /// UIGame7Root or its BigballList is missing.
        /// </summary>
        public void SetData(object data)
        {
            ClearAllKuangKuang();
            ClearAllQuanquan();
            if (UIGame7Root.Instance == null)
            {
                return;
            }
            
            StatisticData statisticData = new StatisticData();;
            if(UIGame7Root.Instance.BigballList == null)
            {
                return;
            }

            // The lock covers only reading the three fields; the history and grid loops below run
            // after it has been released.
            lock (UIGame7Root.Instance.BigballList)
            {
                if (UIGame7Root.Instance.BigballList.evenLists != null)
                {
                    statisticData.evenLst = UIGame7Root.Instance.BigballList.evenLists;
                }

                if (UIGame7Root.Instance.BigballList.bigLists != null)
                {
                    statisticData.bigLst = UIGame7Root.Instance.BigballList.bigLists;
                }

                statisticData.historys = UIGame7Root.Instance.BigballList.balls;
            }

            if (statisticData.historys != null)
            {
                // Both slot sets receive the same history with coloured backgrounds; when there is
                // no history an empty array blanks every slot instead.
                SetHistoryData(mHistoryTestsH, statisticData.historys, true);
                Debug.Log("mHistoryTestsH over Have data");

                SetHistoryData(mHistoryTextsV, statisticData.historys, true);
                Debug.Log("mHistoryTestsV over Have data");
            }
            else
            {
                SetHistoryData(mHistoryTestsH, new int[0], true);
                Debug.Log("mHistoryTestsH over No data");

                SetHistoryData(mHistoryTextsV, new int[0], true);
                Debug.Log("mHistoryTestsV over No data");
            }

            // Each entry carries its own row and column, which index the grid directly and so must
            // lie within 0-5 and 0-15. Even balls get the blue box and odd balls the red one.
            foreach (RouletteProto.historyBall evenBall in statisticData.evenLst)
            {
                mKuangKuang[evenBall.row, evenBall.column].SetActive(true);
                if (evenBall.ball % 2 == 0)
                {
                    mKuangKuang[evenBall.row, evenBall.column].GetComponentInChildren<Image>().sprite = mKuangKuangBlue;
                }
                else
                {
                    mKuangKuang[evenBall.row, evenBall.column].GetComponentInChildren<Image>().sprite = mKuangKuangRed;
                }
                mKuangKuang[evenBall.row, evenBall.column].GetComponentInChildren<Text>().text = evenBall.ball + string.Empty;
            }

            // Balls at or below the table's midpoint get the red circle and the rest the blue one.
            int midNum = UIGame7Config.GetTableMidNum(UIGame7Root.Instance.CurTableType);
            foreach (RouletteProto.historyBall bigBall in statisticData.bigLst)
            {
                mQuanQuan[bigBall.row, bigBall.column].SetActive(true);
                if (bigBall.ball <= midNum)
                {
                    mQuanQuan[bigBall.row, bigBall.column].GetComponentInChildren<Image>().sprite = mQuanQuanRed;
                }
                else
                {
                    mQuanQuan[bigBall.row, bigBall.column].GetComponentInChildren<Image>().sprite = mQuanQuanBlue;
                }
                mQuanQuan[bigBall.row, bigBall.column].GetComponentInChildren<Text>().text = bigBall.ball + string.Empty;
            }

        }
        
        #region Unity
        /// <summary>
        /// Drops all sprite, object and list references. Any later ClearAllKuangKuang or
        /// ClearAllQuanquan call then returns at its null check.
        /// </summary>
        void OnDestroy()
        {
            mKuangKuangRed = null;          // 红
            mKuangKuangBlue = null;         // 蓝

            mQuanQuanRed = null;            // 红
            mQuanQuanBlue = null;           // 蓝

            mKuangkuangRoot = null;
            mQuanQuanRoot = null;

            mHistoryTestsH = null;
            mHistoryTextsV = null;

            mKuangKuang = null;
            mQuanQuan = null;

            CurDataKuangKuangLst = null;
            CurDataQuanQuanLst = null;
        }
        #endregion
    }
}
