// Stand-in for Universal Media Player (a video device with no video): the player interfaces, sources, settings and platform players that src's MediaPlayer wraps.
using System;
using UnityEngine;

namespace UMP
{
    public interface MPInterface
    {
        GameObject[] Hosting { get; set; }
        MPEventManager EventManager { get; }
        MPSource Source { get; }
        MPState State { get; }
        object StateValue { get; }
        void AddEventHandler(MPEventHandler handler);
        void RemoveEventHandler(MPEventHandler handler);
        void Prepare();
        bool Play();
        void Pause();
        void Stop(bool freeMemory);
        void Release();
        string Url { get; set; }
        bool IsPlaying { get; }
        bool IsReady { get; }
        bool CanPlay { get; }
        long Length { get; }
        string GetFormattedLength(bool detail);
        float FrameRate { get; }
        int FramesCounter { get; }
        byte[] FrameBuffer { get; }
        long Position { get; set; }
        float PlayRate { get; set; }
        float Volume { get; set; }
        int MaxLoopCount { get; set; }
        bool AutoReconnect { get; set; }
        int VideoWidth { get; }
        int VideoHeight { get; }
    }

    public interface MPCastMultiInterface
    {
        MPTrackInfo[] AudioTracks { get; }
        MPTrackInfo AudioTrack { get; set; }
    }

    public interface MPCastMultiChannelInterface
    {
        MPTrackInfo[] SubtitleTracks { get; }
        MPTrackInfo SubtitleTrack { get; set; }
        bool SetSubtitleFile(Uri path);
    }

    public enum MPState
    {
    }

    public enum MPLogLevel
    {
        Debug,
        Warning,
        Error
    }

    public class MPTrackInfo
    {
    }

    public class MPEventHandler
    {
    }

    public class MPEventManager
    {
        /// <summary>
        /// This copies nothing, since no manager in the stub holds any events.
        /// </summary>
        public void CopyEvents(MPEventManager eventManager)
        {
        }
    }

    public class MPSource
    {
    }

    public class MPSourceCast : MPSource
    {
        public MPSourceCast(string path)
        {
        }
    }

    public class MPSourceCastiOS : MPSource
    {
        public MPSourceCastiOS(string path)
        {
        }
    }

    public class MPSourceCastAndroid : MPSource
    {
        public MPSourceCastAndroid(string path)
        {
        }
    }

    public static class UMPSettings
    {
        public enum Platform
        {
            Win,
            Mac,
            Linux,
            iOS,
            Android
        }

        public static Platform RuntimePlatform
        {
            // Only desktop answers come out. Any system that is neither Windows nor macOS reports
            // Linux, so iOS and Android are never returned on a phone, unlike the real
            // UMPSettings.
            get { return OperatingSystem.IsWindows() ? Platform.Win : OperatingSystem.IsMacOS() ? Platform.Mac : Platform.Linux; }
        }
    }

    // A player with no video: it keeps what is set, never gets ready and never plays.
    public abstract class MediaPlayerDevice : MPInterface
    {
        private readonly MPSource source;
        private readonly MPEventManager eventManager = new MPEventManager();

        protected MediaPlayerDevice(GameObject[] hosting, MPSource source)
        {
            Hosting = hosting;
            this.source = source;
        }

        public GameObject[] Hosting { get; set; }

        public MPEventManager EventManager
        {
            get { return eventManager; }
        }

        public MPSource Source
        {
            get { return source; }
        }

        public MPState State
        {
            get { return default(MPState); }
        }

        public object StateValue
        {
            get { return null; }
        }

        /// <summary>
        /// Handlers are dropped, so no playback event ever reaches them.
        /// </summary>
        public void AddEventHandler(MPEventHandler handler)
        {
        }

        public void RemoveEventHandler(MPEventHandler handler)
        {
        }

        public void Prepare()
        {
        }

        public bool Play()
        {
            return false;
        }

        public void Pause()
        {
        }

        public void Stop(bool freeMemory)
        {
        }

        public void Release()
        {
        }

        public string Url { get; set; }

        public bool IsPlaying
        {
            get { return false; }
        }

        public bool IsReady
        {
            get { return false; }
        }

        public bool CanPlay
        {
            get { return false; }
        }

        public long Length
        {
            get { return 0L; }
        }

        public string GetFormattedLength(bool detail)
        {
            return "00:00:00";
        }

        public float FrameRate
        {
            get { return 0f; }
        }

        public int FramesCounter
        {
            get { return 0; }
        }

        public byte[] FrameBuffer
        {
            get { return null; }
        }

        public long Position { get; set; }

        public float PlayRate { get; set; } = 1f;

        public float Volume { get; set; } = 100f;

        public int MaxLoopCount { get; set; }

        public bool AutoReconnect { get; set; }

        public int VideoWidth
        {
            get { return 0; }
        }

        public int VideoHeight
        {
            get { return 0; }
        }
    }

    public class MediaPlayerCast : MediaPlayerDevice
    {
        public MediaPlayerCast(MonoBehaviour monoObject, GameObject[] videoOutputObjects, MPSourceCast source) : base(videoOutputObjects, source)
        {
        }

        // The native log is always empty.
        public string GetLastMessage()
        {
            return string.Empty;
        }

        public int GetLastMessageLevel()
        {
            return 0;
        }
    }

    public class MediaPlayerCastiOS : MediaPlayerDevice
    {
        public MediaPlayerCastiOS(MonoBehaviour monoObject, GameObject[] videoOutputObjects, MPSourceCastiOS source) : base(videoOutputObjects, source)
        {
        }
    }

    public class MediaPlayerCastAndroid : MediaPlayerDevice
    {
        public MediaPlayerCastAndroid(MonoBehaviour monoObject, GameObject[] videoOutputObjects, MPSourceCastAndroid source) : base(videoOutputObjects, source)
        {
        }
    }
}
