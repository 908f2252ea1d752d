using System;
using System.Threading;

namespace BelleLor
{
    /// <summary>
    /// Runs an action once calls have stopped for ExecutionTimeoutMilliseconds: every Execute
    /// restarts the wait, so a burst of calls gives one run after the last of them. The action
    /// runs on a thread-pool thread; callers that touch the UI marshal to it themselves.
    /// </summary>
    public class DeferredExecutor
    {
        private readonly Action m_Action;
        private readonly Timer m_Timer;

        public DeferredExecutor(Action action, int executionTimeoutMilliseconds)
        {
            if (action == null)
                throw new ArgumentNullException("action");

            m_Action = action;
            ExecutionTimeoutMilliseconds = executionTimeoutMilliseconds;
            m_Timer = new Timer(OnTimer, null, Timeout.Infinite, Timeout.Infinite);
        }

        public int ExecutionTimeoutMilliseconds { get; set; }

        public void Execute()
        {
            m_Timer.Change(Math.Max(0, ExecutionTimeoutMilliseconds), Timeout.Infinite);
        }

        private void OnTimer(object state)
        {
            try
            {
                m_Action();
            }
            catch (Exception ex)
            {
                // An exception escaping a timer thread would end the process.
                L.Exception(ex, "Exception in deferred action");
            }
        }
    }
}
