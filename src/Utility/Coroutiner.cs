/*
 * Lets code without a MonoBehaviour run coroutines statically. On first use it creates a
 * persistent GameObject carrying a CoroutinerInstance and forwards work to it. StopAllCoroutine
 * destroys that object, ending every routine on it, and clears the field so the next
 * StartCoroutine builds a fresh one.
 */
using System.Collections;
using UnityEngine;

namespace Utility
{
    /// <summary>
    /// 协程操作类
    /// 实用示例：
    /// Coroutiner.StartCoroutine
    /// (Coroutiner.DelayAndAction(1, () => { WXLogin(appid, scpoe); }));
    /// </summary>
    public class Coroutiner
    {

        private static CoroutinerInstance m_coroutinerInstance;

        /// <summary>
        /// 协程计时器挂载体
        /// </summary>
        private static GameObject m_containerObj = null;
        /// <summary>
        /// 启动协程
        /// </summary>
        /// <param name="routine">协程方法体</param>
        public static Coroutine StartCoroutine(IEnumerator routine)
        {
            // The container is made on first use and placed under MonoSingletonRoot only if an
            // object of that name exists at that moment.
            if (m_containerObj == null)
            {
                m_containerObj = new GameObject("Coroutiner");

                var gameNode = GameObject.Find("MonoSingletonRoot");
                if (gameNode != null)
                {
                    m_containerObj.transform.parent = gameNode.transform;
                }

                GameObject.DontDestroyOnLoad(m_containerObj);

                m_coroutinerInstance = m_containerObj.AddComponent(typeof(CoroutinerInstance)) as CoroutinerInstance;

            }

            return m_coroutinerInstance.StartCoroutineEx(routine);
        }

        /// <summary>
        /// 停止协程
        /// </summary>
        /// <param name="routine">协程方法体</param>
        public static void StopCoroutine(IEnumerator routine)
        {
            // Forwards to the instance that StartCoroutine creates, so StartCoroutine must have
            // been called first.
            m_coroutinerInstance.StopCoroutineInstance(routine);
        }

        /// <summary>
        /// 停止所有协程
        /// </summary>
        public static void StopAllCoroutine()
        {
            if (m_containerObj != null)
            {
                GameObject.Destroy(m_containerObj);
                m_containerObj = null;
            }

        }
    }
}
