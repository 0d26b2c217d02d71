using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace LORROTEC.L2.FrontEnd.Modules.ManualOrders.Continuations
{
    internal interface ITaskInfo
    {
        TaskInfo<T> ContinueWith<T>(TaskInfoContinuation<T> continuation);
    }

    internal delegate void TaskInfoAction<T>(T value);

    internal delegate TaskInfo<T> TaskInfoContinuation<T>();

    /// <summary>
    /// Factories and combinators for continuation chains driven by wait handles.
    /// </summary>
    internal static class TaskInfo
    {
        /// <summary>
        /// Returns a <see cref="TaskInfo{T}"/> whose <see cref="TaskInfo.ContinueWith"/> behavior is to immediately invoke the provided <see cref="TaskInfoContinuation{T}"/>
        /// </summary>
        public static TaskInfo<T> Initial<T>()
        {
            // The handle starts signalled, so anything chained on this runs right away. Its own
            // action does nothing.
            return new TaskInfo<T>(new ManualResetEvent(true), default(T), _ => {});
        }

        /// <summary>
        /// Returns a <see cref="TaskInfo{T}"/> whose <see cref="TaskInfo.ContinueWith"/> behavior is to never invoke the provided <see cref="TaskInfoContinuation{T}"/>
        /// </summary>
        public static TaskInfo<T> Terminal<T>()
        {
            // The handle starts unsignalled and nothing here ever sets it, so chained work waits
            // until the handle is set elsewhere.
            return new TaskInfo<T>(new ManualResetEvent(false), default(T), _ => {});
        }
        
        /// <summary>
        /// Returns a <see cref="TaskInfo{T}"/> which invokes the provided <see cref="TaskInfoAction{T}"/> with a given state parameter 
        /// when this task itself has finished its activity (by Wait[All|Any]()ing on the event handle passed to the constructor).
        /// </summary>
        /// <param name="value">The state parameter.</param>
        /// <param name="taskInfoAction">The <see cref="TaskInfoAction{T}"/> to invoke.</param>
        public static TaskInfo<T> FromAction<T>(T value, TaskInfoAction<T> taskInfoAction)
        {
            return new TaskInfo<T>(new ManualResetEvent(false), value, taskInfoAction);
        }

        /// <summary>
        /// Returns a <see cref="TaskInfo{T}"/> which invokes the provided <see cref="TaskInfoAction{T}"/> with a given state parameter 
        /// when any one of the supplied <see cref="ITaskInfo"/> instances have completed their activity (by Wait[All|Any]()ing on their event handles).
        /// </summary>
        /// <returns>A <see cref="TaskInfo{T}"/> which can itself be executed, blocking until the supplied <paramref name="taskInfos"/> have completed their activity</returns>
        public static TaskInfo<T> WhenAny<T>(params ITaskInfo[] taskInfos)
        {
            // An empty set counts as already complete.
            if (taskInfos.Length == 0)
                return Initial<T>();

            var whenAnyTaskInfo = Terminal<T>();
            var count = 0;
            foreach (var task in taskInfos)
            {
                task.ContinueWith(() => FromAction(default(T), _ =>
                {
                    // Only the first task to complete gets past this check. Later completions are
                    // ignored, so the combined task is chained once.
                    if (Interlocked.Increment(ref count) == 1)
                        task.ContinueWith(() => whenAnyTaskInfo);
                }));
            }
            return whenAnyTaskInfo;
        }

        /// <summary>
        /// Returns a <see cref="TaskInfo{T}"/> which invokes the provided <see cref="TaskInfoAction{T}"/> with a given state parameter 
        /// when all of the supplied <see cref="ITaskInfo"/> instances have completed their activity (by Wait[All|Any]()ing on their event handles).
        /// </summary>
        /// <returns>A <see cref="TaskInfo{T}"/> which can itself be executed, blocking until the supplied <paramref name="taskInfos"/> have completed their activity</returns>
        public static TaskInfo<T> WhenAll<T>(params ITaskInfo[] taskInfos)
        {
            if (taskInfos.Length == 0)
                return Initial<T>();

            var whenAllTaskInfo = Terminal<T>();
            // Counts down once per task. The combined task is chained only when the last
            // completion brings the count to zero.
            var count = taskInfos.Length;
            foreach (var task in taskInfos)
            {
                task.ContinueWith(() => FromAction(default(T), _ =>
                {
                    if (Interlocked.Decrement(ref count) == 0)
                        task.ContinueWith(() => whenAllTaskInfo);
                }));
            }
            return whenAllTaskInfo;
        }
    }

    internal class TaskInfo<TValue> : ITaskInfo
    {
        private readonly TValue _value;
        private readonly TaskInfoAction<TValue> _action;
        private readonly EventWaitHandle _eventWaitHandle;
        private RegisteredWaitHandle _registeredWaitHandle;

        /// <summary>
        /// The handle is what this task's own continuations wait on, and the action runs when this
        /// task fires as someone else's continuation.
        /// </summary>
        public TaskInfo(EventWaitHandle eventWaitHandle, TValue value, TaskInfoAction<TValue> action)
        {
            _eventWaitHandle = eventWaitHandle;
            _value = value;
            _action = action;
        }

        public TaskInfo<TContinuation> ContinueWith<TContinuation>(TaskInfoContinuation<TContinuation> continuation)
        {
            // The continuation is built right away, not deferred until the wait ends.
            TaskInfo<TContinuation> continuationTaskInfo = continuation();
            continuationTaskInfo._registeredWaitHandle = 
                ThreadPool.RegisterWaitForSingleObject(_eventWaitHandle, (innerState, timedout) => 
                {
                    if (timedout) return;
                    var typedInnerState = innerState as TaskInfo<TContinuation>;
                    if (typedInnerState == null) return;
                    // A handle that is already signalled can fire the callback before the
                    // assignment above has stored the registration: wait for it.
                    SpinWait.SpinUntil(() => typedInnerState._registeredWaitHandle != null);
                    try
                    {
                        typedInnerState._action(typedInnerState._value);
                    }
                    finally
                    {
                        // Runs even if the action throws. The wait is unregistered, then the
                        // continuation's handle is signalled, which releases whatever is chained on
                        // the continuation. (A handle passed to Unregister from inside the callback
                        // is never signalled under Mono.)
                        typedInnerState._registeredWaitHandle.Unregister(null);
                        typedInnerState._eventWaitHandle.Set();
                    }
                }, continuationTaskInfo, -1, true);
            return continuationTaskInfo;
        }
    }

    /// <summary>
    /// Holds a terminal task together with a queue of pending tasks. The queue is a plain Queue and
    /// is not synchronized.
    /// </summary>
    internal class TaskInfoTrampoline<T>
    {
        private readonly TaskInfo<T> _terminal;
        private readonly Queue<ITaskInfo> _queue = new Queue<ITaskInfo>();

        public TaskInfoTrampoline(TaskInfo<T> terminalTaskInfo)
        {
            _terminal = terminalTaskInfo;
        }

        public TaskInfo<T> Terminal => _terminal;
        public Queue<ITaskInfo> Queue => _queue;
    }
}
