// Stand-in for DOTween's ShortcutExtensions: DOxxx tweens of a Transform, and DOKill by target.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 start = default(Vector3);
            return Tweener.Create(target, duration, () => start = target.position,
                p => target.position = Snap(Tweener.Lerp(start, endValue, p), snapping));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 start = default(Vector3);
            return Tweener.Create(target, duration, () => start = target.localPosition,
                p => target.localPosition = Snap(Tweener.Lerp(start, endValue, p), snapping));
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float start = 0f;
            return Tweener.Create(target, duration, () => start = target.localPosition.x, p =>
            {
                Vector3 v = target.localPosition;
                target.localPosition = new Vector3(Snap(start + (endValue - start) * p, snapping), v.y, v.z);
            });
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float start = 0f;
            return Tweener.Create(target, duration, () => start = target.localPosition.y, p =>
            {
                Vector3 v = target.localPosition;
                target.localPosition = new Vector3(v.x, Snap(start + (endValue - start) * p, snapping), v.z);
            });
        }

        public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float start = 0f;
            return Tweener.Create(target, duration, () => start = target.localPosition.z, p =>
            {
                Vector3 v = target.localPosition;
                target.localPosition = new Vector3(v.x, v.y, Snap(start + (endValue - start) * p, snapping));
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = default(Vector3);
            return Tweener.Create(target, duration, () => start = target.localScale,
                p => target.localScale = Tweener.Lerp(start, endValue, p));
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            float start = 0f;
            return Tweener.Create(target, duration, () => start = target.localScale.y, p =>
            {
                Vector3 v = target.localScale;
                target.localScale = new Vector3(v.x, start + (endValue - start) * p, v.z);
            });
        }

        // RotateMode.Fast: each angle takes the shorter way round.
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 start = default(Vector3);
            Vector3 end = default(Vector3);
            // The mode argument is never read, so every RotateMode plays as Fast and each angle
            // takes the shorter way. DOTween honours the mode, and under FastBeyond360 it turns
            // past 360 degrees.
            return Tweener.Create(target, duration, () =>
            {
                start = target.eulerAngles;
                end = Shortest(start, endValue);
            }, p => target.eulerAngles = Tweener.Lerp(start, end, p));
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 start = default(Vector3);
            Vector3 end = default(Vector3);
            // Here too the mode argument is ignored, so every mode plays as Fast. DOTween turns
            // past 360 degrees for FastBeyond360.
            return Tweener.Create(target, duration, () =>
            {
                start = target.localEulerAngles;
                end = Shortest(start, endValue);
            }, p => target.localEulerAngles = Tweener.Lerp(start, end, p));
        }

        public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            Quaternion start = default(Quaternion);
            return Tweener.Create(target, duration, () => start = target.rotation,
                p => target.rotation = Quaternion.Lerp(start, endValue, p));
        }

        // Kills the tweens whose target is this component; returns how many.
        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }

        internal static float Snap(float value, bool snapping)
        {
            return snapping ? (float)Math.Round(value) : value;
        }

        private static Vector3 Snap(Vector3 value, bool snapping)
        {
            return snapping ? new Vector3(Snap(value.x, true), Snap(value.y, true), Snap(value.z, true)) : value;
        }

        private static Vector3 Shortest(Vector3 start, Vector3 end)
        {
            return new Vector3(start.x + Turn(end.x - start.x), start.y + Turn(end.y - start.y), start.z + Turn(end.z - start.z));
        }

        private static float Turn(float delta)
        {
            float d = ((delta % 360f) + 540f) % 360f - 180f;
            return d;
        }
    }
}
