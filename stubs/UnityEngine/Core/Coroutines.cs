// Stand-in for UnityEngine's coroutine types: Coroutine, YieldInstruction, WaitForSeconds (game time),
// WaitForSecondsRealtime, WaitForEndOfFrame, CustomYieldInstruction (waited on while keepWaiting),
// WaitUntil/WaitWhile and AsyncOperation (waited on until isDone). PlayerLoop.cs runs them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal IEnumerator root;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitingOn;
        internal int yieldFrame;
        internal float resumeTime;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float seconds;
        float until = -1f;

        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
        }

        public override bool keepWaiting
        {
            get
            {
                if (until < 0f)
                    until = Time.realtimeSinceStartup + seconds;
                if (Time.realtimeSinceStartup < until)
                    return true;
                until = -1f;
                return false;
            }
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return !predicate(); }
        }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;

        public WaitWhile(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return predicate(); }
        }
    }

    // Scene loads finish at the start of the next frame; other stand-ins derive their requests from it and
    // set isDone (or override it).
    public class AsyncOperation : YieldInstruction
    {
        protected bool done;

        public virtual bool isDone
        {
            get { return done; }
        }

        public virtual float progress
        {
            get { return done ? 1f : 0f; }
        }

        internal void Finish()
        {
            done = true;
        }
    }
}
