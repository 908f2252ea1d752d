/*
 * Maps each action delegate to one shared DeferredExecutor in a static, lock-guarded dictionary.
 * Every call hands the action to that executor with the timeout given in the call.
 */
using System;
using System.Collections.Generic;

namespace BelleLor
{
    public class Deferred
    {
        private Deferred()
        {
        }

        /// <summary>
        /// Entries are never removed. Delegates compare by target and method, so a fresh capturing
        /// lambda on every call adds a new entry each time, while reusing one delegate reuses one
        /// executor.
        /// </summary>
        private static Dictionary<Action, DeferredExecutor> m_ActionToExecutor = new Dictionary<Action, DeferredExecutor>();

        public static void Execute(Action action, int executionTimeoutMilliseconds = 500)
        {
            L.Debug("");
            L.Debug("Enter method: action={0}", action);
            try
            {
                if (action == null)
                {
                    L.Error("action is null");
                    throw new ArgumentNullException("action");
                }

                DeferredExecutor executor = null;
                lock (m_ActionToExecutor)
                {
                    if (!m_ActionToExecutor.ContainsKey(action))
                    {
                        m_ActionToExecutor.Add(action, new DeferredExecutor(action, executionTimeoutMilliseconds));
                    }

                    executor = m_ActionToExecutor[action];
                }

                // Set outside the lock, and on every call, so the most recent caller's timeout
                // replaces the one given when the executor was created.
                executor.ExecutionTimeoutMilliseconds = executionTimeoutMilliseconds;
                executor.Execute();
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }
    }
}
