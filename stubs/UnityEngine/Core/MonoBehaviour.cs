// Stand-in for UnityEngine.MonoBehaviour: coroutines (also by method name), Invoke/InvokeRepeating and print.
// The player loop (PlayerLoop.cs) calls its magic methods and runs its coroutines.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return PlayerLoop.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return PlayerLoop.StartCoroutine(this, methodName, null, false);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            return PlayerLoop.StartCoroutine(this, methodName, value, true);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            PlayerLoop.StopCoroutines(this, c => c.root == routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            PlayerLoop.StopCoroutines(this, c => c == routine);
        }

        public void StopCoroutine(string methodName)
        {
            PlayerLoop.StopCoroutines(this, c => c.methodName == methodName);
        }

        public void StopAllCoroutines()
        {
            PlayerLoop.StopCoroutines(this, c => true);
        }

        public void Invoke(string methodName, float time)
        {
            PlayerLoop.AddInvoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            PlayerLoop.AddInvoke(this, methodName, time, repeatRate);
        }

        /// <summary>
        /// Cancels only the invokes with this exact name; Unity also has a parameterless
        /// CancelInvoke that cancels every invoke of the behaviour.
        /// </summary>
        public void CancelInvoke(string methodName)
        {
            PlayerLoop.CancelInvokes(this, methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
