/*
 * Collects log messages for a MediaPlayerCast and hands them to subscribers from a coroutine
 * running on the given MonoBehaviour. StartListener launches a loop that polls the player for its
 * latest message on each pass, maps the native level to MPLogLevel, and queues it alongside
 * messages added internally through AddMessage. Queued entries are dequeued one at a time and
 * delivered only when their level equals the configured Level. StopListener ends the coroutine and
 * flushes whatever remains in the queue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UMP;

public class MediaPlayerCastLogs {
	private MonoBehaviour mMonoObject;
	private MediaPlayerCast mPlayer;
	private Queue<LogMessage> mLogQueue;
	private IEnumerator mLogListener;
	private MPLogLevel mLogLevel;
	private string mLastMessage = string.Empty;

	private event Action<LogMessage> mLogMessageListener;

	internal MediaPlayerCastLogs(MonoBehaviour monoObject, MediaPlayerCast player) {
		mMonoObject = monoObject;
		mPlayer = player;
		mLogQueue = new Queue<LogMessage>();
	}

	public string LastMessage {
		get { return mLastMessage; }
	}

	public MPLogLevel Level {
		get { return mLogLevel; }
		set { mLogLevel = value; }
	}

	public event Action<LogMessage> LogMessageListener {
		add { mLogMessageListener += value; }
		remove {
			if (mLogMessageListener != null) {
				mLogMessageListener -= value;
			}
		}
	}

	private LogMessage NextLog {
		get {
			string message = mPlayer.GetLastMessage ();
			if (!string.IsNullOrEmpty (message)) {
				mLastMessage = message;
				int level = mPlayer.GetLastMessageLevel ();
				MPLogLevel logLevel = MPLogLevel.Debug;
				// Level 3 maps to Error, 4 to Warning and any other value to Debug; e.g. a native
				// level 2 becomes Debug.
				switch (level) {
					case 3:
						logLevel = MPLogLevel.Error;
						break;
					case 4:
						logLevel = MPLogLevel.Warning;
						break;
				}
				return new LogMessage (logLevel, message);
			}
			return null;
		}
	}

	internal void AddMessage(MPLogLevel level, string message) {
		mLogQueue.Enqueue (new LogMessage (level, message));
	}

	private void DispatchLog() {
		LogMessage log = mLogQueue.Dequeue ();
		// Delivery needs an exact match with Level, so with Level set to Warning an Error entry is
		// dequeued and dropped.
		if (log != null && log.Level == mLogLevel && mLogMessageListener != null) {
			mLogMessageListener (log);
		}
	}

	private IEnumerator LogListener() {
		while (true) {
			LogMessage log = NextLog;
			if (log != null) {
				mLogQueue.Enqueue (log);
			}
			// Keeps dispatching within the same frame while entries remain, and yields only when a
			// poll finds nothing and the queue is empty.
			if (mLogQueue.Count > 0) {
				DispatchLog ();
			} else {
				yield return null;
			}
		}
	}

	public void StartListener() {
		// Clears stale entries and stops any earlier coroutine so only one loop polls the player.
		mLogQueue.Clear ();
		if (mLogListener != null) {
			mMonoObject.StopCoroutine (mLogListener);
		}
		mLogListener = LogListener ();
		mMonoObject.StartCoroutine (mLogListener);
	}

	public void StopListener() {
		if (mLogListener != null) {
			mMonoObject.StopCoroutine (mLogListener);
		}
		while (mLogQueue.Count > 0) {
			DispatchLog ();
		}
	}

	public void RemoveAllEvents() {
		if (mLogMessageListener != null) {
			foreach (Action<LogMessage> listener in mLogMessageListener.GetInvocationList ()) {
				mLogMessageListener -= listener;
			}
		}
	}

	public class LogMessage {
		public string Message { get; private set; }
		public MPLogLevel Level { get; private set; }

		public LogMessage(MPLogLevel level, string message) {
			Message = message;
			Level = level;
		}
	}
}
