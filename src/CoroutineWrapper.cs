/*
 * Steps another coroutine by hand so that its exceptions and an early result reach one callback.
 * Each value the inner routine yields is passed outward unchanged, except a CoroutineResult, which
 * ends the wrapper.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 协程小包装类，可以继续返回结果
/// 注意，如果yield返回null这个还是会返回true,还会继续执行,可以改成显示返回continue来作为继续执行
/// </summary>
public class CoroutineWrapper<T>
{
    public class CoroutineResult
    {
        public T result;
        public string strErrMsg;
    }
	
    public delegate void CoroutineFinProc(CoroutineResult result);

	/// <summary>
	/// 协程包装函数
	/// </summary>
	/// <param name="co"></param>
	/// <param name="finishDelegate"></param>
	/// <returns></returns>
    public static IEnumerator wrapperCoroutine(IEnumerator co, CoroutineFinProc finishDelegate)
    {
        object result2;
        while (true)
        {
            // MoveNext and Current are read inside the try, and the yield comes after it, because
            // C# forbids yield return inside a try that has a catch.
            object current = null;
            try
            {
                if (!co.MoveNext())
                {
                    if (null != finishDelegate)
                    {
                        // A routine that ends without yielding a result reports a CoroutineResult
                        // with a default result and a null strErrMsg.
                        CoroutineResult param = new CoroutineResult();
                        finishDelegate(param);
                    }
                    break;
                }
                current = co.Current;
                // The type must be exactly CoroutineResult. Example: yielding null, then a result
                // holding 42, makes the wrapper wait one frame, then pass 42 to the delegate and
                // stop without advancing the inner routine again.
                if (current != null && current.GetType() == typeof(CoroutineResult))
                {
                    CoroutineResult co_result = (CoroutineResult)current;
                    if (null != finishDelegate)
                    {
                        finishDelegate(co_result);
                    }
                    break;
                }
            }
            catch (System.Exception ex)
            {
                if (null != finishDelegate)
                {
                    CoroutineResult exceptionParam = new CoroutineResult();
                    exceptionParam.strErrMsg = ex.Message;
                    UnityEngine.Debug.LogError("Coroutine Exceprion:" + ex);
                    finishDelegate(exceptionParam);
                }
                break;
            }
            result2 = current;
            yield return result2;
        }
        yield break;
    }
}
