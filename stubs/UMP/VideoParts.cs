// Stand-in for Universal Media Player's component parts (a video device with no video): the player component, its core events and audio outputs.
using System;
using UnityEngine;

namespace UMP
{
    public enum OperationID
    {
        Empty,
        Opening,
        Buffering,
        ImageReady,
        Prepared,
        Playing,
        Paused,
        Stopped,
        EndReached,
        EncounteredError,
        TimeChanged,
        PositionChanged,
        SnapshotTaken
    }

    // The native core has no events: EventId stays Empty.
    public class MediaPlayerCore
    {
        public bool IsPlaying
        {
            get { return false; }
        }

        public OperationID EventId
        {
            get { return OperationID.Empty; }
        }

        public object EventValue
        {
            get { return null; }
        }
    }

    // The player component: it keeps its path and plays it from Play to Stop (a path and a playing state,
    // no frames); the screen shows both.
    public class UniversalMediaPlayer : MonoBehaviour
    {
        private string path = string.Empty;

        private bool playing;

        public string Path
        {
            get { return path; }
        }

        public bool IsPlaying
        {
            get { return playing; }
        }

        public string GetPath()
        {
            return path;
        }

        public void SetPath(string value)
        {
            path = value ?? string.Empty;
        }

        public void SetVideoPath(string value, bool autoPlay)
        {
            SetPath(value);
        }

        public void OpenPath(string value, bool autoPlay)
        {
            SetPath(value);
        }

        public void Play()
        {
            playing = path.Length > 0;
        }

        public void Stop()
        {
            playing = false;
        }

        public void Stop(bool resetTexture)
        {
            playing = false;
        }
    }

    public class AudioOutput : MonoBehaviour
    {
        public enum AudioChannels
        {
        }

        public int Id { get; set; }

        public float[] Data { get; set; }

        public AudioSource AudioSource { get; set; }

        public event Action<int, float[], AudioChannels> AudioFilterReadListener;

        public void Init()
        {
        }

        public void Play()
        {
        }

        public void Pause()
        {
        }

        public void Stop()
        {
        }

        public void RemoveAllListeners()
        {
            AudioFilterReadListener = null;
        }
    }
}

namespace UMP
{
    // The platform players; src only tests whether an event listener belongs to one.
    public class DesktopPlayer
    {
    }

    public class MobilePlayer
    {
    }

    public class WebPlayer
    {
    }
}
