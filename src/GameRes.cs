using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

#region InGame
public class GameRes : RenteZo<GameRes>
{
    Dictionary<Type, object> loadedRes = new Dictionary<Type, object>();

    void InitRes()
    {
        RenteZo<LocManager>.GetInstance().Init();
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
    /// Reads the table file Resources/name, a protobuf-net TTable whose rows are its repeated field 1,
    /// and stores the rows for GetList&lt;TItem&gt;, replacing an earlier load. A missing file stores an
    /// empty list. Tables come from Resources only; no caller asks for a bundle or an asynchronous read.
    /// </summary>
    public void Load<TTable, TItem>(string name, bool fromBundle, bool async)
    {
        List<TItem> list = new List<TItem>();
        TextAsset asset = Resources.Load<TextAsset>(name);
        if (asset != null)
        {
            using (MemoryStream stream = new MemoryStream(asset.bytes))
            {
                list.AddRange(ProtoBuf.Serializer.DeserializeItems<TItem>(stream, ProtoBuf.PrefixStyle.Base128, 1));
            }
        }
        loadedRes[typeof(TItem)] = list;
    }

    public static void Init()
    {
        RenteZo<GameRes>.GetInstance().InitRes();
    }
}
#endregion
