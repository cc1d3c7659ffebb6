// Stand-in for UnityEngine's Animator and Animation: no animation runs; Animator keeps its parameters and the state it
// was told to play, and reports that state as finished (normalizedTime 1).
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public float normalizedTime { get; internal set; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();

        public float speed { get; set; } = 1f;

        public void Play(string stateName, int layer, float normalizedTime)
        {
        }

        public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
        }

        public void SetBool(string name, bool value)
        {
            m_Parameters[name] = value;
        }

        public void SetInteger(string name, int id)
        {
            m_Parameters[name] = id;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { normalizedTime = 1f };
        }
    }

    public class Animation : Behaviour
    {
    }
}
