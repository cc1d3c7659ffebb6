// Stand-in for DOTween's TweenExtensions: control of a live tween (kill, complete, pause, play, state).
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenExtensions
    {
        // With complete, the tween first jumps to its end and fires OnComplete; OnKill fires in both cases.
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t != null)
            {
                t.DoKill(complete);
            }
        }

        public static void Complete(this Tween t)
        {
            if (t != null)
            {
                t.GotoEnd();
            }
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null)
            {
                t.playing = false;
            }
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null)
            {
                t.playing = true;
            }
            return t;
        }

        public static bool IsActive(this Tween t)
        {
            return t != null && t.active;
        }

        public static bool IsPlaying(this Tween t)
        {
            return t != null && t.active && t.playing && !t.completed;
        }

        // Yielded in a coroutine: waits until the tween has completed or been killed.
        public static WaitUntil WaitForCompletion(this Tween t)
        {
            return new WaitUntil(() => t == null || !t.active || t.completed);
        }
    }
}
