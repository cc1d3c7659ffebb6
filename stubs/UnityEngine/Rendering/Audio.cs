// Stand-in for UnityEngine's AudioClip and AudioSource: no sound is played; the source keeps its clip and flags,
// and counts as playing from Play until Stop or Pause (UnPause resumes a paused source).
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        bool m_Paused;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            m_Paused = false;
        }

        public void Stop()
        {
            isPlaying = false;
            m_Paused = false;
        }

        public void Pause()
        {
            m_Paused = isPlaying;
            isPlaying = false;
        }

        public void UnPause()
        {
            isPlaying = isPlaying || m_Paused;
            m_Paused = false;
        }
    }
}
