/*
 * Keeps one list of spare GameObjects per PoolType so they can be handed out again later. Init
 * must run first to create an empty list for every enum value. GetItem takes from the front of a
 * type's list and DelItemPool appends to the back, so objects come out in the order they were
 * returned. The methods ending in 1 repeat the same steps on the same dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class LotteryItemPool : MonoBehaviour
{
    public enum PoolType
    {
        /// <summary>
        /// 4D3D2D
        /// </summary>
        D4_D3_D2 = 1,
        /// <summary>
        /// 色狗拼头
        /// </summary>
        COLOK_JITU2 = 2,
        /// <summary>
        /// 色狗自由
        /// </summary>
        COLOK_BEBAS = 3,
        /// <summary>
        /// 色狗2
        /// </summary>
        COLOK_BEBAS_2D = 4,
        /// <summary>
        /// 飞禽走兽
        /// </summary>
        COLOK_NAGA = 5,
        /// <summary>
        /// 生肖
        /// </summary>
        SHIO = 6,
        /// <summary>
        /// 中头尾
        /// </summary>
        TENGAH_TEPI = 7,
        /// <summary>
        /// 底线
        /// </summary>
        DASAR = 8,
        /// <summary>
        /// 单双大小
        /// </summary>
        D5050 = 9,
        /// <summary>
        /// 正特
        /// </summary>
        SILANG_HOMO = 10,
        /// <summary>
        /// 特肖
        /// </summary>
        KEMBANG_KEMPIS = 11,
        /// <summary>
        /// Kombinasi
        /// </summary>
        KOMBINASI = 12,
        Money = 13,
        Title = 14,
    }
    /// <summary>
    /// Holds only the list created last in Init; the dictionary keeps references to all of them.
    /// </summary>
    List<GameObject> mlist;
    public void Release()
    {

    }

    public void Clear()
    {
        // Empties every list but keeps the keys, so GetItem still works afterwards and returns
        // null; the GameObjects themselves are not destroyed.
        foreach (List<GameObject> li in allPool.Values)
        {
            li.Clear();
        }
    }
    public Dictionary<PoolType, List<GameObject>> allPool = new Dictionary<PoolType, List<GameObject>>();
    // Use this for initialization
    void Start()
    {
    }
    public void Init()
    { //添加对象池合集
        // Clearing first lets Init run again without Add throwing on an existing key; any pooled
        // objects are dropped from the pool.
        allPool.Clear();
        foreach (PoolType item in System.Enum.GetValues(typeof(PoolType)))
        {
            mlist = new List<GameObject>();
            allPool.Add(item, mlist);
        }
    }
    #region 接口
    public GameObject GetItem(PoolType pt)
    {
        GameObject go = null;
        // Indexing throws KeyNotFoundException if Init was never called; an empty list yields
        // null, so the caller must then create an object itself.
        if (allPool[pt].Count > 0)
        {
            go = allPool[pt][0];
            allPool[pt].RemoveAt(0);
        }
        return go;
    }

    public void DelItemPool(GameObject go, PoolType pt)
    {
        allPool[pt].Add(go);
    }

    public void UpDateData()
    {
    }


    void AnimationShark()
    {

    }
    void AnimationFace()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }

    public void Init1()
    {
        allPool.Clear();
        foreach (PoolType item in System.Enum.GetValues(typeof(PoolType)))
        {
            mlist = new List<GameObject>();
            allPool.Add(item, mlist);
        }
    }
    public void Clear1()
    {
        foreach (List<GameObject> li in allPool.Values)
        {
            li.Clear();
        }
    }
    public GameObject GetItem1(PoolType pt)
    {
        GameObject go = null;
        if (allPool[pt].Count > 0)
        {
            go = allPool[pt][0];
            allPool[pt].RemoveAt(0);
        }
        return go;
    }
    public void DelItemPool1(GameObject go, PoolType pt)
    {
        allPool[pt].Add(go);
    }
    #endregion

}
