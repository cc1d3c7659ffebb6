// Stand-in for DOTween's static DOTween class, its delegates and enums: creates tweens and kills them by id or target.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    // The stand-in plays every ease as linear; the names are kept for the callers.
    public enum Ease
    {
        Unset,
        Linear,
        InSine,
        OutSine,
        InOutSine,
        InQuad,
        OutQuad,
        InOutQuad,
        InCubic,
        OutCubic,
        InOutCubic,
        InQuart,
        OutQuart,
        InOutQuart,
        InQuint,
        OutQuint,
        InOutQuint,
        InExpo,
        OutExpo,
        InOutExpo,
        InElastic,
        OutElastic,
        InOutElastic,
        InBack,
        OutBack,
        InOutBack
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public enum RotateMode
    {
        Fast
    }

    public static class DOTween
    {
        // Tweens the value handed to setter from startValue to endValue.
        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            return Tweener.Create(null, duration, () => { }, p => setter(startValue + (endValue - startValue) * p));
        }

        public static Tweener To(DOGetter<long> getter, DOSetter<long> setter, long endValue, float duration)
        {
            long start = 0;
            return Tweener.Create(null, duration, () => start = getter(),
                p => setter(p >= 1f ? endValue : start + (long)((endValue - start) * (double)p)));
        }

        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            Vector2 start = default(Vector2);
            return Tweener.Create(null, duration, () => start = getter(), p => setter(Tweener.Lerp(start, endValue, p)));
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            Vector3 start = default(Vector3);
            return Tweener.Create(null, duration, () => start = getter(), p => setter(Tweener.Lerp(start, endValue, p)));
        }

        // Tweens only the alpha of the colour.
        public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            float start = 0f;
            return Tweener.Create(null, duration, () => start = getter().a, p =>
            {
                Color c = getter();
                setter(new Color(c.r, c.g, c.b, start + (endValue - start) * p));
            });
        }

        public static Sequence Sequence()
        {
            Sequence s = new Sequence();
            DOTweenDriver.Add(s);
            return s;
        }

        // Kills every live tween whose id equals targetOrId or whose target is targetOrId; returns how many.
        public static int Kill(object targetOrId, bool complete = false)
        {
            if (targetOrId == null)
            {
                return 0;
            }
            int count = 0;
            foreach (Tween t in DOTweenDriver.Live())
            {
                if (t.active && (Equals(t.id, targetOrId) || ReferenceEquals(t.target, targetOrId)))
                {
                    t.DoKill(complete);
                    count++;
                }
            }
            return count;
        }
    }
}
