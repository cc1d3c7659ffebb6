using System;
using System.Collections.Generic;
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

    public static void Init()
    {
        RenteZo<GameRes>.GetInstance().InitRes();
    }
}
#endregion
