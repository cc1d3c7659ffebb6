// Stand-in for DOTween's Tween, Tweener and Sequence: time-driven tweens advanced by the player loop (see DOTweenDriver).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        public float timeScale = 1f;
        public object id;

        internal object target;
        internal float delay;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal TweenCallback onStart;
        internal TweenCallback onComplete;
        internal TweenCallback onKill;
        internal bool active = true;
        internal bool playing = true;
        internal bool completed;
        internal bool started;
        internal Sequence parent;

        // Time since the tween began, delay included.
        internal float elapsed;

        // Length of one run after the delay; an endless tween counts one loop.
        internal float FullDuration
        {
            get { return duration * (loops < 0 ? 1 : loops); }
        }

        internal abstract void Startup();

        // Puts the tween at progress p (0..1) of one loop.
        internal abstract void Apply(float p);

        internal void Advance(float deltaTime)
        {
            Goto(elapsed + deltaTime * timeScale);
        }

        // Moves to the given time since start (delay included), firing OnStart and OnComplete on the way.
        internal void Goto(float position)
        {
            if (!active || completed)
            {
                return;
            }
            elapsed = position;
            if (elapsed < delay)
            {
                return;
            }
            if (!started)
            {
                started = true;
                Startup();
                if (onStart != null)
                {
                    onStart();
                }
                if (!active)
                {
                    return;
                }
            }
            float local = elapsed - delay;
            if (loops >= 0 && local >= FullDuration)
            {
                Apply(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0f : 1f);
                Finish();
                return;
            }
            int loop = duration > 0f ? (int)(local / duration) : 0;
            float p = duration > 0f ? (local - loop * duration) / duration : 1f;
            Apply(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1f - p : p);
        }

        // Jumps to the end, as Complete and Kill(true) do.
        internal void GotoEnd()
        {
            if (!active || completed)
            {
                return;
            }
            if (loops < 0)
            {
                loops = 1;
            }
            Goto(delay + FullDuration);
        }

        private void Finish()
        {
            completed = true;
            if (onComplete != null)
            {
                onComplete();
            }
            if (parent == null && active)
            {
                DoKill(false);
            }
        }

        internal void DoKill(bool complete)
        {
            if (!active)
            {
                return;
            }
            if (complete)
            {
                GotoEnd();
                if (!active)
                {
                    return;
                }
            }
            active = false;
            if (onKill != null)
            {
                onKill();
            }
        }

        internal void Rewind()
        {
            elapsed = 0f;
            completed = false;
        }
    }

    public class Tweener : Tween
    {
        private Action startup;
        private Action<float> apply;

        internal static Tweener Create(object target, float duration, Action startup, Action<float> apply)
        {
            Tweener t = new Tweener();
            t.target = target;
            t.duration = duration;
            t.startup = startup;
            t.apply = apply;
            DOTweenDriver.Add(t);
            return t;
        }

        internal override void Startup()
        {
            startup();
        }

        internal override void Apply(float p)
        {
            apply(p);
        }

        internal static Vector2 Lerp(Vector2 a, Vector2 b, float p)
        {
            return new Vector2(a.x + (b.x - a.x) * p, a.y + (b.y - a.y) * p);
        }

        internal static Vector3 Lerp(Vector3 a, Vector3 b, float p)
        {
            return new Vector3(a.x + (b.x - a.x) * p, a.y + (b.y - a.y) * p, a.z + (b.z - a.z) * p);
        }

        internal static Color Lerp(Color a, Color b, float p)
        {
            return new Color(a.r + (b.r - a.r) * p, a.g + (b.g - a.g) * p, a.b + (b.b - a.b) * p, a.a + (b.a - a.a) * p);
        }
    }

    public sealed class Sequence : Tween
    {
        private readonly List<KeyValuePair<float, Tween>> children = new List<KeyValuePair<float, Tween>>();

        public Sequence Append(Tween t)
        {
            return Insert(duration, t);
        }

        /// <summary>
        /// This stub takes a tween at any time, even after the sequence has started. DOTween locks
        /// a sequence once it starts and refuses further inserts with an error.
        /// </summary>
        public Sequence Insert(float atPosition, Tween t)
        {
            DOTweenDriver.Remove(t);
            t.parent = this;
            if (t.loops < 0)
            {
                t.loops = 1;
            }
            children.Add(new KeyValuePair<float, Tween>(atPosition, t));
            duration = Math.Max(duration, atPosition + t.delay + t.FullDuration);
            return this;
        }

        internal override void Startup()
        {
        }

        internal override void Apply(float p)
        {
            float position = p * duration;
            foreach (KeyValuePair<float, Tween> child in children.ToArray())
            {
                Tween t = child.Value;
                if (t.completed && position < child.Key + t.delay + t.FullDuration)
                {
                    t.Rewind();
                }
                t.Goto(position - child.Key);
            }
        }
    }
}
