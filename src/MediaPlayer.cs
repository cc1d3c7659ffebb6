/*
 * Wraps a platform-specific media player backend chosen at construction and forwards its playback
 * API to it. The constructor reads UMPSettings.RuntimePlatform, builds a MediaPlayerCast,
 * MediaPlayerCastiOS or MediaPlayerCastAndroid with a matching source type, and caches that
 * backend under each of the three interfaces this class implements. Core playback members call the
 * MPInterface reference directly. Audio-track, subtitle-track and subtitle-file members check
 * their cached reference first and fall back to null, false or no action when the backend lacks
 * that interface. A second constructor builds a new backend from an existing player's hosting
 * objects, source, events and settings.
 */
using System;
using UMP;
using UnityEngine;

public class MediaPlayer : MPInterface, MPCastMultiInterface, MPCastMultiChannelInterface {
	/// <summary>
	/// Backend built by the constructor and returned unchanged through Player; stays null when the
	/// platform matches none of the switch cases.
	/// </summary>
	private object mMediaPlayerInternal = null;
	/// <summary>
	/// The same backend viewed as MPInterface; every core forwarding member below dereferences it
	/// without a null check.
	/// </summary>
	private MPInterface mMediaPlayerCastInternal = null;
	/// <summary>
	/// Set only when the backend also implements the multi-track interface; while null, AudioTracks
	/// and AudioTrack return null and writes to AudioTrack are ignored.
	/// </summary>
	private MPCastMultiInterface mMediaPlayerCastMultiInternal = null;
	/// <summary>
	/// Likewise optional; while null, the subtitle members return null, ignore writes, or return
	/// false from SetSubtitleFile.
	/// </summary>
	private MPCastMultiChannelInterface mMediaPlayerCastMultiChannelInternal = null;

	/// <summary>
	/// Passes a null source, so the platform branch creates a fresh source of its own type.
	/// </summary>
	public MediaPlayer(MonoBehaviour behaviour, GameObject[] hosting) : this(behaviour, hosting, null) {}

	/// <summary>
	/// The chained constructor runs first, so the new backend already exists before the settings
	/// below are written into it.
	/// </summary>
	public MediaPlayer(MonoBehaviour behaviour, MediaPlayer mediaPlayer) : this(behaviour, mediaPlayer.Hosting, mediaPlayer.Source) {
		// A null or empty Url on the source player is skipped, leaving the new backend's Url as it
		// was.
		if (!string.IsNullOrEmpty (mediaPlayer.Url)) {
			Url = mediaPlayer.Url;
		}
		EventManager.CopyEvents (mediaPlayer.EventManager);
		AutoReconnect = mediaPlayer.AutoReconnect;
		MaxLoopCount = mediaPlayer.MaxLoopCount;
		Volume = mediaPlayer.Volume;
	}

	public MediaPlayer(MonoBehaviour behaviour, GameObject[] hosting, MPSource source) {
		MPSource _source = source;

		// The three desktop platforms share one backend; any value outside these five cases leaves
		// every backend field null.
		switch(UMPSettings.RuntimePlatform)
		{
			case UMPSettings.Platform.Win:
			case UMPSettings.Platform.Mac:
			case UMPSettings.Platform.Linux:
				// A source that is not an MPSourceCast, including null, is discarded and replaced
				// by a new MPSourceCast built with null.
				MPSourceCast _sourceCast = _source as MPSourceCast;
				if (_source is MPSourceCast) {
					_sourceCast = _source as MPSourceCast;
				} else {
					_sourceCast = new MPSourceCast(null);
				}
				mMediaPlayerInternal = new MediaPlayerCast(behaviour, hosting, _sourceCast);
				break;
			case UMPSettings.Platform.iOS:
				// As on desktop, a source of any other type is replaced by a new iOS source built
				// with null.
				MPSourceCastiOS _sourceCastiOS = _source as MPSourceCastiOS;
				if (_source is MPSourceCastiOS) {
					_sourceCastiOS = _source as MPSourceCastiOS;
				} else {
					_sourceCastiOS = new MPSourceCastiOS(null);
				}
				mMediaPlayerInternal = new MediaPlayerCastiOS(behaviour, hosting, _sourceCastiOS);
				break;
			case UMPSettings.Platform.Android:
				// As on desktop, a source of any other type is replaced by a new Android source
				// built with null.
				MPSourceCastAndroid _sourceCastAndroid = _source as MPSourceCastAndroid;
				if (_source is MPSourceCastAndroid) {
					_sourceCastAndroid = _source as MPSourceCastAndroid;
				} else {
					_sourceCastAndroid = new MPSourceCastAndroid(null);
				}
				mMediaPlayerInternal = new MediaPlayerCastAndroid(behaviour, hosting, _sourceCastAndroid);
				break;
		}

		// Each check is independent, so one backend can fill any subset of the three references; a
		// null backend fills none.
		if (mMediaPlayerInternal is MPInterface) {
			mMediaPlayerCastInternal = mMediaPlayerInternal as MPInterface;
		}

		if (mMediaPlayerInternal is MPCastMultiInterface) {
			mMediaPlayerCastMultiInternal = mMediaPlayerInternal as MPCastMultiInterface;
		}

		if (mMediaPlayerInternal is MPCastMultiChannelInterface) {
			mMediaPlayerCastMultiChannelInternal = mMediaPlayerInternal as MPCastMultiChannelInterface;
		}
	}

	public object Player {
		get { return mMediaPlayerInternal; }
	}

	public GameObject[] Hosting {
		get { return mMediaPlayerCastInternal.Hosting; }
		set { mMediaPlayerCastInternal.Hosting = value; }
	}

	public MPEventManager EventManager {
		get { return mMediaPlayerCastInternal.EventManager; }
	}

	public MPSource Source {
		get { return mMediaPlayerCastInternal.Source; }
	}

	public MPState State {
		get { return mMediaPlayerCastInternal.State; }
	}

	public object StateValue {
		get { return mMediaPlayerCastInternal.StateValue; }
	}

	public void AddEventHandler(MPEventHandler handler) {
		mMediaPlayerCastInternal.AddEventHandler (handler);
	}

	public void RemoveEventHandler(MPEventHandler handler) {
		mMediaPlayerCastInternal.RemoveEventHandler (handler);
	}

	public void Prepare() {
		mMediaPlayerCastInternal.Prepare ();
	}

	public bool Play() {
		return mMediaPlayerCastInternal.Play ();
	}

	public void Pause() {
		mMediaPlayerCastInternal.Pause ();
	}
	public void Stop(bool freeMemory) {
		mMediaPlayerCastInternal.Stop (freeMemory);
	}
	public void Stop() {
		// Defaults freeMemory to true.
		Stop (true);
	}

	public void Release() {
		mMediaPlayerCastInternal.Release ();
	}

	public string Url {
		get { return mMediaPlayerCastInternal.Url; }
		set { mMediaPlayerCastInternal.Url = value; }
	}

	public bool IsPlaying {
		get { return mMediaPlayerCastInternal.IsPlaying; }
	}

	public bool IsReady {
		get { return mMediaPlayerCastInternal.IsReady; }
	}

	public bool CanPlay {
		get { return mMediaPlayerCastInternal.CanPlay; }
	}

	public long Length {
		get { return mMediaPlayerCastInternal.Length; }
	}

	public string GetFormattedLength(bool detail) {
		return mMediaPlayerCastInternal.GetFormattedLength (detail);
	}

	public float FrameRate {
		get { return mMediaPlayerCastInternal.FrameRate; }
	}

	public int FramesCounter {
		get { return mMediaPlayerCastInternal.FramesCounter; }
	}

	public byte[] FrameBuffer {
		get { return mMediaPlayerCastInternal.FrameBuffer; }
	}

	public long Position {
		get { return mMediaPlayerCastInternal.Position; }
		set { mMediaPlayerCastInternal.Position = value; }
	}

	public float PlayRate {
		get { return mMediaPlayerCastInternal.PlayRate; }
		set { mMediaPlayerCastInternal.PlayRate = value; }
	}

	public float Volume {
		get { return mMediaPlayerCastInternal.Volume; }
		set { mMediaPlayerCastInternal.Volume = value; }
	}

	public int MaxLoopCount {
		get { return mMediaPlayerCastInternal.MaxLoopCount; }
		set { mMediaPlayerCastInternal.MaxLoopCount = value; }
	}

	public bool AutoReconnect {
		get { return mMediaPlayerCastInternal.AutoReconnect; }
		set { mMediaPlayerCastInternal.AutoReconnect = value; }
	}

	public int VideoWidth {
		get { return mMediaPlayerCastInternal.VideoWidth; }
	}

	public int VideoHeight {
		get { return mMediaPlayerCastInternal.VideoHeight; }
	}

	public Vector2 VideoSize {
		// Built from the backend's current width and height on every read, e.g. 1280 and 720 give
		// (1280, 720).
		get { return new Vector2 (VideoWidth, VideoHeight); }
	}

	public MPTrackInfo[] AudioTracks {
		get {
			if (mMediaPlayerCastMultiInternal != null) {
				return mMediaPlayerCastMultiInternal.AudioTracks;
			}
			return null;
		}
	}

	public MPTrackInfo AudioTrack {
		get {
			if (mMediaPlayerCastMultiInternal != null) {
				return mMediaPlayerCastMultiInternal.AudioTrack;
			}
			return null;
		}
		set {
			if (mMediaPlayerCastMultiInternal != null) {
				mMediaPlayerCastMultiInternal.AudioTrack = value;
			}
		}
	}

	public MPTrackInfo[] SubtitleTracks {
		get {
			if (mMediaPlayerCastMultiChannelInternal != null) {
				return mMediaPlayerCastMultiChannelInternal.SubtitleTracks;
			}
			return null;
		}
	}

	public MPTrackInfo SubtitleTrack {
		get {
			if (mMediaPlayerCastMultiChannelInternal != null) {
				return mMediaPlayerCastMultiChannelInternal.SubtitleTrack;
			}
			return null;
		}
		set {
			if (mMediaPlayerCastMultiChannelInternal != null) {
				mMediaPlayerCastMultiChannelInternal.SubtitleTrack = value;
			}
		}
	}

	/// <summary>
	/// Returns false without calling anything when the backend lacks the subtitle interface;
	/// otherwise the backend's own result is returned.
	/// </summary>
	public bool SetSubtitleFile(Uri path) {
		if (mMediaPlayerCastMultiChannelInternal != null) {
			return mMediaPlayerCastMultiChannelInternal.SetSubtitleFile (path);
		}
		return false;
	}
}
