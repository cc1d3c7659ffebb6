// Stand-in for UnityEngine's AnimationCurve and Keyframe: keys evaluated by Hermite interpolation with their tangents.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
            inTangent = 0f;
            outTangent = 0f;
        }
    }

    [Serializable]
    public class AnimationCurve
    {
        private readonly List<Keyframe> m_Keys = new List<Keyframe>();

        public AnimationCurve(params Keyframe[] keys)
        {
            if (keys != null)
            {
                foreach (Keyframe key in keys)
                {
                    AddKey(key);
                }
            }
        }

        /// <summary>
        /// A key added by time and value keeps flat (zero) tangents here, while Unity computes
        /// smooth tangents for such a key.
        /// </summary>
        public int AddKey(float time, float value) => AddKey(new Keyframe(time, value));

        private int AddKey(Keyframe key)
        {
            int i = 0;
            while (i < m_Keys.Count && m_Keys[i].time < key.time)
            {
                i++;
            }
            if (i < m_Keys.Count && m_Keys[i].time == key.time)
            {
                return -1;
            }
            m_Keys.Insert(i, key);
            return i;
        }

        public float Evaluate(float time)
        {
            if (m_Keys.Count == 0)
            {
                return 0f;
            }
            if (time <= m_Keys[0].time)
            {
                return m_Keys[0].value;
            }
            Keyframe last = m_Keys[m_Keys.Count - 1];
            if (time >= last.time)
            {
                return last.value;
            }
            int i = 1;
            while (m_Keys[i].time < time)
            {
                i++;
            }
            Keyframe k0 = m_Keys[i - 1], k1 = m_Keys[i];
            float dt = k1.time - k0.time;
            float t = (time - k0.time) / dt;
            float t2 = t * t, t3 = t2 * t;
            return (2f * t3 - 3f * t2 + 1f) * k0.value + (t3 - 2f * t2 + t) * dt * k0.outTangent
                + (-2f * t3 + 3f * t2) * k1.value + (t3 - t2) * dt * k1.inTangent;
        }
    }
}
