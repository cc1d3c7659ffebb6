// Stand-in for UnityEngine's ParticleSystem: no particles; it keeps its play state, time and main-module settings.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        bool m_PlayOnAwake = true;
        Color m_StartColor = Color.white;

        public bool isPlaying { get; private set; }
        public bool isStopped => !isPlaying;
        public float time { get; set; }

        public MainModule main => new MainModule(this);

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        /// <summary>
        /// Only moves time; withChildren is ignored and isPlaying stays as it was, while Unity's
        /// Simulate also pauses the system.
        /// </summary>
        public void Simulate(float t, bool withChildren, bool restart)
        {
            time = restart ? t : time + t;
        }

        public struct MinMaxGradient
        {
            public Color color;

            public MinMaxGradient(Color color)
            {
                this.color = color;
            }

            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
        }

        public struct MainModule
        {
            readonly ParticleSystem m_System;

            internal MainModule(ParticleSystem system)
            {
                m_System = system;
            }

            public MinMaxGradient startColor
            {
                get { return new MinMaxGradient(m_System.m_StartColor); }
                set { m_System.m_StartColor = value.color; }
            }

            public bool playOnAwake
            {
                get { return m_System.m_PlayOnAwake; }
                set { m_System.m_PlayOnAwake = value; }
            }
        }
    }
}
