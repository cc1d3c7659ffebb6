/*
 * Hosts coroutines for the static Coroutiner. StartCoroutineEx runs the routine nested inside
 * StartCoroutineInstance and returns the outer Coroutine, which completes when the inner routine
 * does.
 */
using System.Collections;
using UnityEngine;

public class CoroutinerInstance : MonoBehaviour
{

    /// <summary>
    /// 启动协程
    /// </summary>
    /// <param name="routine">协程方法体</param>
    public IEnumerator StartCoroutineInstance(IEnumerator routine)
    {
        yield return StartCoroutine(routine);
    }

    /// <summary>
    /// 启动协程
    /// </summary>
    /// <param name="routine">协程方法体</param>
    public Coroutine StartCoroutineEx(IEnumerator routine)
    {
        return base.StartCoroutine(StartCoroutineInstance(routine));
    }

    /// <summary>
    /// 停止运行一个协程
    /// </summary>
    /// <param name="routine">要停止运行的协程方法体</param>
    public void StopCoroutineInstance(IEnumerator routine)
    {
        StopCoroutine(routine);
    }

    private void OnDestroy()
    {

    }

    private void OnDisable()
    {

    }
}
