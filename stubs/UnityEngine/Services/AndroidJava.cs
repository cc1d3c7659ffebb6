// Stand-in for UnityEngine's AndroidJavaObject and AndroidJavaClass: no Java VM is present, so calls do nothing and
// return the type's default (null for objects).
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args)
        {
        }

        public T GetStatic<T>(string fieldName) => default(T);

        public T CallStatic<T>(string methodName, params object[] args) => default(T);

        public T Call<T>(string methodName, params object[] args) => default(T);

        public void Call(string methodName, params object[] args)
        {
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
