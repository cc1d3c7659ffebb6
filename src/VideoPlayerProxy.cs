/*
 * Turns playback notifications into C# events raised on Unity's main loop, queueing them and
 * dispatching them one by one. Notifications reach the queue in two ways: code calls LogEvent, or
 * popOperation polls the player core's current EventId and EventValue. ClearEvents empties the
 * queue and starts the EnvokeEvents coroutine, which keeps polling and dispatching, and
 * ForceUpdateEvents stops that coroutine and drains everything at once. SafeEnvokeEvent is the
 * single dispatch point, and it can swap one chosen event for a replacement that was armed by the
 * three-argument LogEvent. RemoveAllEvents and CopyPlayerEvents move listeners between proxies,
 * but they leave alone any listener owned by a player object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UMP;

/// <summary>
/// Video player proxy.
/// </summary>
public class VideoPlayerProxy
{
    /// <summary>
    /// Runs the dispatch coroutine, so the same behaviour both starts and stops it. Its active
    /// state decides whether ForceUpdateEvents dispatches or discards.
    /// </summary>
    private MonoBehaviour _monobehaviourBridge = null;
    /// <summary>
    /// Polled for new events and checked by IsPlaying, which gates time and position notifications.
    /// </summary>
    private MediaPlayerCore _playerCore;
    /// <summary>
    /// Pending operations in arrival order, shared by LogEvent, the coroutine and
    /// ForceUpdateEvents.
    /// </summary>
    private Queue<Operation> _operations = null;
    /// <summary>
    /// The running EnvokeEvents enumerator, kept so it can be stopped before a new one starts or
    /// before a forced drain. It stays null until ClearEvents first runs.
    /// </summary>
    private System.Collections.IEnumerator _coroutine = null;

    /// <summary>
    /// Id that triggers a one-shot swap when it is next dequeued. OperationID.Empty means no swap
    /// is armed.
    /// </summary>
    private OperationID _operationsToBeProcessedToChangeSource = OperationID.Empty;
    /// <summary>
    /// Operation dispatched in place of the first queued operation whose id equals the armed
    /// trigger id.
    /// </summary>
    private Operation _operationToChangeSource;

    /// <summary>
    /// Backing delegates stay private, so only this class raises them. The class reads them
    /// directly, including another instance's fields, to walk their invocation lists.
    /// </summary>
    private event Action _openingEvent;
    private event Action<float> _bufferingEvent;
    private event Action<Texture2D> _imageReadyEvent;
    private event Action<int, int> _preparedEvent;
    private event Action _playingEvent;
    private event Action _pausedEvent;
    private event Action _stoppedEvent;
    private event Action _endReachedEvent;
    private event Action _encounteredErrorEvent;
    private event Action<long> _timeChangedEvent;
    private event Action<float> _positionChangedEvent;
    private event Action<string> _snapshotTakenEvent;

    /// <summary>
    /// Public wrapper over the backing field. Every other event below follows the same add and
    /// remove pattern.
    /// </summary>
    public event Action OpeningEvent
    {
        add { _openingEvent += value; }
        remove
        {
            if (_openingEvent != null)
                _openingEvent -= value;
        }
    }

    public event Action<float> BufferingEvent
    {
        add { _bufferingEvent += value; }
        remove
        {
            if (_bufferingEvent != null)
                _bufferingEvent -= value;
        }
    }

    public event Action<Texture2D> ImageReadyEvent
    {
        add { _imageReadyEvent += value; }
        remove
        {
            if (_imageReadyEvent != null)
                _imageReadyEvent -= value;
        }
    }

    public event Action<int, int> PreparedEvent
    {
        add { _preparedEvent += value; }
        remove
        {
            if (_preparedEvent != null)
                _preparedEvent -= value;
        }
    }

    public event Action PlayingEvent
    {
        add { _playingEvent += value; }
        remove
        {
            if (_playingEvent != null)
                _playingEvent -= value;
        }
    }

    public event Action PausedEvent
    {
        add { _pausedEvent += value; }
        remove
        {
            if (_pausedEvent != null)
                _pausedEvent -= value;
        }
    }

    public event Action StoppedEvent
    {
        add { _stoppedEvent += value; }
        remove
        {
            if (_stoppedEvent != null)
                _stoppedEvent -= value;
        }
    }

    public event Action EndReachedEvent
    {
        add { _endReachedEvent += value; }
        remove
        {
            if (_endReachedEvent != null)
                _endReachedEvent -= value;
        }
    }

    public event Action EncounteredErrorEvent
    {
        add { _encounteredErrorEvent += value; }
        remove
        {
            if (_encounteredErrorEvent != null)
                _encounteredErrorEvent -= value;
        }
    }

    public event Action<long> TimeChangedEvent
    {
        add { _timeChangedEvent += value; }
        remove
        {
            if (_timeChangedEvent != null)
                _timeChangedEvent -= value;
        }
    }

    public event Action<float> PositionChangedEvent
    {
        add { _positionChangedEvent += value; }
        remove
        {
            if (_positionChangedEvent != null)
                _positionChangedEvent -= value;
        }
    }

    public event Action<string> SnapshotTakenEvent
    {
        add { _snapshotTakenEvent += value; }
        remove
        {
            if (_snapshotTakenEvent != null)
                _snapshotTakenEvent -= value;
        }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="VideoPlayerProxy"/> class.
    /// </summary>
    /// <param name="behaviour">Behaviour.</param>
    /// <param name="playerCore">Player core.</param>
    internal VideoPlayerProxy(MonoBehaviour behaviour, MediaPlayerCore playerCore)
    {
        // The constructor does not start any coroutine, so queued events are only dispatched after
        // ClearEvents or ForceUpdateEvents is called.
        _monobehaviourBridge = behaviour;
        _playerCore = playerCore;
        _operations = new Queue<Operation>();
    }

    /// <summary>
    /// Forces the update events.
    /// </summary>
    public void ForceUpdateEvents()
    {
        // Stops the coroutine so it cannot dispatch alongside this synchronous drain. Nothing here
        // restarts it, so only a later ClearEvents resumes per-frame dispatch.
        if (_coroutine != null)
            _monobehaviourBridge.StopCoroutine(_coroutine);


        // With the behaviour inactive, pending operations are thrown away without reaching any
        // listener, and the core is not polled.
        if (!_monobehaviourBridge.isActiveAndEnabled)
        {
            _operations.Clear();
            return;
        }

        Operation operation = null;

        // Each pass dispatches at most one queued operation and then polls the core once. Example:
        // with an empty queue, the first pass only polls. If the core reports Empty the loop ends;
        // otherwise that operation is queued and dispatched on the next pass.
        do
        {
            if (_operations.Count > 0)
                SafeEnvokeEvent();

            operation = popOperation();
            if (operation != null && operation.Id != OperationID.Empty)
                _operations.Enqueue(operation);

        } while (_operations.Count > 0);

    }

    /// <summary>
    /// Cleares the event queue.
    /// </summary>
    public void ClearEvents()
    {
        // Pending operations are dropped before the new coroutine starts, so nothing queued
        // earlier is dispatched afterwards.
        _operations.Clear();

        if (_coroutine != null)
            _monobehaviourBridge.StopCoroutine(_coroutine);

        // A fresh enumerator is created because a finished or stopped one cannot be resumed from
        // the start.
        _coroutine = EnvokeEvents();
        _monobehaviourBridge.StartCoroutine(_coroutine);
    }

    /// <summary>
    /// Removes all listeners that do not belong to a player object.
    /// </summary>
    public void RemoveAllEvents()
    {
        // GetInvocationList returns a snapshot array, so removing handlers inside the loop does
        // not disturb the iteration. A static handler has a null Target, which is not a player
        // object, so it is removed.
        if (_openingEvent != null)
        {
            foreach (Action handler in _openingEvent.GetInvocationList())
            {
                // If a handler was added twice it appears twice in the snapshot, and each pass
                // removes one copy, so all copies go.
                if (!IsPlayerObject(handler.Target))
                    _openingEvent -= handler;
            }
        }

        if (_bufferingEvent != null)
        {
            foreach (Action<float> handler in _bufferingEvent.GetInvocationList())
            {
                if (!IsPlayerObject(handler.Target))
                    _bufferingEvent -= handler;
            }
        }

        if (_imageReadyEvent != null)
        {
            foreach (Action<Texture2D> handler in _imageReadyEvent.GetInvocationList())
            {
                if (!IsPlayerObject(handler.Target))
                    _imageReadyEvent -= handler;
            }
        }

        if (_preparedEvent != null)
        {
            foreach (Action<int, int> handler in _preparedEvent.GetInvocationList())
            {
                if (!IsPlayerObject(handler.Target))
                    _preparedEvent -= handler;
            }
        }

        if (_playingEvent != null)
        {
            foreach (Action handler in _playingEvent.GetInvocationList())
            {
                if (!IsPlayerObject(handler.Target))
                    _playingEvent -= handler;
            }
        }

        if (_pausedEvent != null)
        {
            foreach (Action handler in _pausedEvent.GetInvocationList())
            {
                if (!IsPlayerObject(handler.Target))
                    _pausedEvent -= handler;
            }
        }

        if (_stoppedEvent != null)
        {
            foreach (Action handler in _stoppedEvent.GetInvocationList())
            {
                if (!IsPlayerObject(handler.Target))
                    _stoppedEvent -= handler;
            }
        }

        if (_endReachedEvent != null)
        {
            foreach (Action handler in _endReachedEvent.GetInvocationList())
            {
                if (!IsPlayerObject(handler.Target))
                    _endReachedEvent -= handler;
            }
        }

        if (_encounteredErrorEvent != null)
        {
            foreach (Action handler in _encounteredErrorEvent.GetInvocationList())
            {
                if (!IsPlayerObject(handler.Target))
                    _encounteredErrorEvent -= handler;
            }
        }

        if (_timeChangedEvent != null)
        {
            foreach (Action<long> handler in _timeChangedEvent.GetInvocationList())
            {
                if (!IsPlayerObject(handler.Target))
                    _timeChangedEvent -= handler;
            }
        }

        if (_positionChangedEvent != null)
        {
            foreach (Action<float> handler in _positionChangedEvent.GetInvocationList())
            {
                if (!IsPlayerObject(handler.Target))
                    _positionChangedEvent -= handler;
            }
        }

        if (_snapshotTakenEvent != null)
        {
            foreach (Action<string> handler in _snapshotTakenEvent.GetInvocationList())
            {
                if (!IsPlayerObject(handler.Target))
                    _snapshotTakenEvent -= handler;
            }
        }
    }

    /// <summary>
    /// Replaces the listeners with the non-player listeners of another proxy.
    /// </summary>
    /// <param name="other">Proxy to copy the listeners from.</param>
    public void CopyPlayerEvents(VideoPlayerProxy other)
    {
        // Listeners owned by player objects on this proxy survive. Non-player listeners are
        // replaced by those of the other proxy, and the other proxy is left unchanged.
        RemoveAllEvents();

        // Events of the other proxy that have no listener are skipped.
        if (other._openingEvent != null)
        foreach (Action handler in other._openingEvent.GetInvocationList())
        {
            // Adding through the public accessor has the same effect as combining with the backing
            // field, and player-owned handlers of the other proxy are not copied.
            if (!IsPlayerObject(handler.Target))
                OpeningEvent += handler;
        }

        if (other._bufferingEvent != null)
        foreach (Action<float> handler in other._bufferingEvent.GetInvocationList())
        {
            if (!IsPlayerObject(handler.Target))
                BufferingEvent += handler;
        }

        if (other._imageReadyEvent != null)
        foreach (Action<Texture2D> handler in other._imageReadyEvent.GetInvocationList())
        {
            if (!IsPlayerObject(handler.Target))
                ImageReadyEvent += handler;
        }

        if (other._preparedEvent != null)
        foreach (Action<int, int> handler in other._preparedEvent.GetInvocationList())
        {
            if (!IsPlayerObject(handler.Target))
                PreparedEvent += handler;
        }

        if (other._playingEvent != null)
        foreach (Action handler in other._playingEvent.GetInvocationList())
        {
            if (!IsPlayerObject(handler.Target))
                PlayingEvent += handler;
        }

        if (other._pausedEvent != null)
        foreach (Action handler in other._pausedEvent.GetInvocationList())
        {
            if (!IsPlayerObject(handler.Target))
                PausedEvent += handler;
        }

        if (other._stoppedEvent != null)
        foreach (Action handler in other._stoppedEvent.GetInvocationList())
        {
            if (!IsPlayerObject(handler.Target))
                StoppedEvent += handler;
        }

        if (other._endReachedEvent != null)
        foreach (Action handler in other._endReachedEvent.GetInvocationList())
        {
            if (!IsPlayerObject(handler.Target))
                EndReachedEvent += handler;
        }

        if (other._encounteredErrorEvent != null)
        foreach (Action handler in other._encounteredErrorEvent.GetInvocationList())
        {
            if (!IsPlayerObject(handler.Target))
                EncounteredErrorEvent += handler;
        }

        if (other._timeChangedEvent != null)
        foreach (Action<long> handler in other._timeChangedEvent.GetInvocationList())
        {
            if (!IsPlayerObject(handler.Target))
                TimeChangedEvent += handler;
        }

        if (other._positionChangedEvent != null)
        foreach (Action<float> handler in other._positionChangedEvent.GetInvocationList())
        {
            if (!IsPlayerObject(handler.Target))
                PositionChangedEvent += handler;
        }

        if (other._snapshotTakenEvent != null)
        foreach (Action<string> handler in other._snapshotTakenEvent.GetInvocationList())
        {
            if (!IsPlayerObject(handler.Target))
                SnapshotTakenEvent += handler;
        }
    }

    /// <summary>
    /// Logs the event.
    /// </summary>
    /// <param name="operation">Operation.</param>
    internal void LogEvent(OperationID operation)
    {
        // Queued behind anything already pending. It is dispatched on the coroutine's next pass or
        // by ForceUpdateEvents.
        _operations.Enqueue(new Operation(operation, null));
    }

    /// <summary>
    /// Logs the event.
    /// </summary>
    /// <param name="operation">Operation.</param>
    internal void LogEvent(OperationID operation, System.Object value)
    {
        _operations.Enqueue(new Operation(operation, value));
    }

    /// <summary>
    /// Logs the event after the source changed.
    /// </summary>
    /// <param name="throatOperation">Throat operation.</param>
    /// <param name="operation">Operation.</param>
    /// <param name="value">Value.</param>
    internal void LogEvent(OperationID throatOperation, OperationID operation, System.Object value)
    {
        // Arms a single swap instead of queueing anything. A second call before the trigger is
        // dequeued overwrites both the trigger and the replacement.
        _operationsToBeProcessedToChangeSource = throatOperation;
        _operationToChangeSource = new Operation(operation, value);
    }

    /// <summary>
    /// Checks whether the listener belongs to a player object.
    /// </summary>
    /// <param name="target">Listener target.</param>
    /// <returns><c>true</c> if the target is a player object.</returns>
    private bool IsPlayerObject(object target)
    {
        // Ownership is decided by the handler's Target type alone. Only instances of these three
        // types count as player objects.
        return target is DesktopPlayer || target is MobilePlayer || target is WebPlayer;
    }

    /// <summary>
    /// Safes the envoke event.
    /// </summary>
    private void SafeEnvokeEvent()
    {
        // Dequeue throws on an empty queue, which is why every caller checks Count first.
        Operation operation = _operations.Dequeue();

        // The trigger is cleared before dispatch, so only its first matching occurrence is
        // replaced. The original operation is discarded and the replacement's id picks the event.
        if (_operationsToBeProcessedToChangeSource == operation.Id)
        {
            _operationsToBeProcessedToChangeSource = OperationID.Empty;
            operation = _operationToChangeSource;
        }

        // An id with no case, including Empty, is dequeued and silently dropped.
        switch (operation.Id)
        {
            case OperationID.Opening:
                if (_openingEvent != null)
                    _openingEvent();
                break;

            case OperationID.Buffering:
                if (_bufferingEvent != null)
                    _bufferingEvent(operation.AsFloat);
                break;

            case OperationID.ImageReady:
                // A direct cast: a null value reaches listeners as null, and any other type throws
                // InvalidCastException.
                if (_imageReadyEvent != null)
                    _imageReadyEvent((Texture2D)operation.Value);
                break;

            case OperationID.Prepared:
                if (_preparedEvent != null)
                {
                    // The value must be a boxed Vector2, and the casts truncate it. Example:
                    // (1920.0, 1080.0) becomes width 1920 and height 1080, while 1279.9 becomes
                    // 1279.
                    Vector2 size = (Vector2)operation.Value;
                    _preparedEvent((int)size.x, (int)size.y);
                }
                break;

            case OperationID.Playing:
                if (_playingEvent != null)
                    _playingEvent();
                break;

            case OperationID.Paused:
                if (_pausedEvent != null)
                    _pausedEvent();
                break;

            case OperationID.Stopped:
                if (_stoppedEvent != null)
                    _stoppedEvent();
                break;

            case OperationID.EndReached:
                if (_endReachedEvent != null)
                    _endReachedEvent();
                break;

            case OperationID.EncounteredError:
                if (_encounteredErrorEvent != null)
                    _encounteredErrorEvent();
                break;

            case OperationID.TimeChanged:
                // While the core is not playing, time updates are dequeued and discarded rather
                // than held for later. The same rule applies to position updates below.
                if (_timeChangedEvent != null && _playerCore.IsPlaying)
                    _timeChangedEvent(operation.AsInternal);
                break;

            case OperationID.PositionChanged:
                if (_positionChangedEvent != null && _playerCore.IsPlaying)
                    _positionChangedEvent(operation.AsFloat);
                break;

            case OperationID.SnapshotTaken:
                // A missing or non-string value reaches listeners as an empty string.
                if (_snapshotTakenEvent != null)
                    _snapshotTakenEvent(operation.AsString);
                break;
        }
    }

    /// <summary>
    /// Envokes the events.
    /// </summary>
    /// <returns>The events.</returns>
    private System.Collections.IEnumerator EnvokeEvents()
    {
        // Never ends by itself and runs until StopCoroutine is called on it.
        Operation operation = null;

        while (true)
        {
            // The core is polled once per pass, even when operations are already queued, so new
            // events keep arriving while a backlog drains.
            operation = popOperation();
            if (operation != null && operation.Id != OperationID.Empty)
                _operations.Enqueue(operation);

            // Dispatching does not yield, so a backlog is handled within one frame. The coroutine
            // waits a frame only when the queue is empty after polling.
            if (_operations.Count > 0)
                SafeEnvokeEvent();
            else
                yield return null;
        }
    }

    /// <summary>
    /// Pops the operation from the player.
    /// </summary>
    /// <returns>The operation.</returns>
    private Operation popOperation()
    {
        // Builds a new Operation from whatever the core currently reports. Callers skip it when
        // its id is Empty.
        return new Operation(_playerCore.EventId, _playerCore.EventValue);
    }

    /// <summary>
    /// Operation callback. 
    /// </summary>
    internal class Operation
    {
        /// <summary>
        /// Holds the payload untyped. The As accessors below convert it only when its runtime type
        /// matches exactly.
        /// </summary>
        private System.Object value;
        private OperationID id;

        public Operation(OperationID id, System.Object value)
        {
            this.id = id;
            this.value = value;
        }

        /// <summary>
        /// Operation ID.
        /// </summary>
        public OperationID Id
        {
            get { return id; }
        }

        /// <summary>
        /// Raw value.
        /// </summary>
        public System.Object Value
        {
            get { return this.value; }
            // Only the payload can change after construction; the id is fixed once the object is
            // created.
            set { this.value = value; }
        }

        /// <summary>
        /// Value as an string.
        /// </summary>
        public string AsString
        {
            get { return (this.value is string) ? (string)this.value : string.Empty; }
        }

        /// <summary>
        /// Value as an long.
        /// </summary>
        public long AsInternal
        {
            // Requires a boxed long exactly. Example: a boxed int 5 fails the is check and yields
            // 0.
            get { return (this.value is long) ? (long)this.value : 0L; }
        }

        /// <summary>
        /// Vale as an float
        /// </summary>
        public float AsFloat
        {
            // Requires a boxed float exactly. Example: a boxed double 0.5 yields 0f, and so does a
            // null value.
            get { return (this.value is float) ? (float)this.value : 0f; }
        }
    }
}
