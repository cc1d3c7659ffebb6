// Stand-in for DOTween's update component: a hidden object kept across scenes whose Update advances the live tweens by Time.deltaTime.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    internal sealed class DOTweenDriver : MonoBehaviour
    {
        private static DOTweenDriver instance;

        // The tweens belong to the driver, so a reset player loop (which destroys the driver) starts with none.
        private readonly List<Tween> tweens = new List<Tween>();

        private static DOTweenDriver Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = new GameObject("[DOTween]");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<DOTweenDriver>();
                }
                return instance;
            }
        }

        internal static void Add(Tween t)
        {
            Instance.tweens.Add(t);
        }

        internal static void Remove(Tween t)
        {
            Instance.tweens.Remove(t);
        }

        internal static Tween[] Live()
        {
            return Instance.tweens.ToArray();
        }

        private void Update()
        {
            float deltaTime = Time.deltaTime;
            foreach (Tween t in tweens.ToArray())
            {
                if (t.active && t.playing)
                {
                    try
                    {
                        t.Advance(deltaTime);
                    }
                    catch (Exception e)
                    {
                        // As DOTween's safe mode: the error is logged, the failing tween dropped, and the frame goes on.
                        Debug.LogError(e.ToString());
                        t.active = false;
                    }
                }
            }
            tweens.RemoveAll(t => !t.active);
        }
    }
}
