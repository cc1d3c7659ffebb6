using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

#region InGame
public class GameRes : Singleton<GameRes>
{
    Dictionary<Type, object> loadedRes = new Dictionary<Type, object>();

    void InitRes()
    {
        Singleton<LocManager>.GetInstance().Init();
	}

    /// <summary>
    /// Returns null when no list for T has been stored, and also when the stored value is not a
    /// List&lt;T&gt;.
    /// </summary>
    public List<T> GetList<T>()
    {
        if (loadedRes.ContainsKey(typeof(T)))
        {
            return loadedRes[typeof(T)] as List<T>;
        }
        return null;
    }

    /// <summary>
    /// Reads the table file Resources/name, a CSV text whose header row names the TItem properties
    /// of its columns, one row per item, and stores the rows for GetList&lt;TItem&gt;, replacing an
    /// earlier load. A missing file stores an empty list. Tables come from Resources only; no caller
    /// asks for a bundle or an asynchronous read.
    /// </summary>
    public void Load<TTable, TItem>(string name, bool fromBundle, bool async) where TItem : new()
    {
        List<TItem> list = new List<TItem>();
        TextAsset asset = Resources.Load<TextAsset>(name);
        if (asset != null)
        {
            using (CsvReader reader = new CsvReader(new MemoryStream(asset.bytes), EmptyLineMode.Ignore))
            {
                List<string> header = new List<string>();
                List<string> row = new List<string>();
                reader.ReadRow(header);
                while (reader.ReadRow(row))
                {
                    TItem item = new TItem();
                    for (int i = 0; i < header.Count && i < row.Count; i++)
                    {
                        PropertyInfo property = typeof(TItem).GetProperty(header[i]);
                        property.SetValue(item, Convert.ChangeType(row[i], property.PropertyType, CultureInfo.InvariantCulture));
                    }
                    list.Add(item);
                }
            }
        }
        loadedRes[typeof(TItem)] = list;
    }

    public static void Init()
    {
        Singleton<GameRes>.GetInstance().InitRes();
    }
}
#endregion
