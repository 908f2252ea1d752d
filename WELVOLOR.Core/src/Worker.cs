using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace WELVOLOR.Core
{
	public abstract class Worker
	{
		/// <summary>
		/// Base of the work items a worker queues.
		/// </summary>
		public class Task
		{
		}
	}

	/// <summary>
	/// Runs queued tasks one after another on a pool thread, in the order they were queued, so
	/// that callers do not wait for the work. A task that throws is traced and the next one runs.
	/// </summary>
	public abstract class Worker<TSelf, TTask> : Worker
		where TSelf : Worker<TSelf, TTask>
		where TTask : Worker.Task
	{
		readonly Queue<TTask> _Queue = new Queue<TTask>();
		bool _Running;

		protected abstract void OnDoTask(TTask task);

		protected void DoTask(TTask task)
		{
			if (task == null)
				throw new ArgumentNullException(nameof(task));

			lock (_Queue)
			{
				_Queue.Enqueue(task);
				if (_Running)
					return;
				_Running = true;
			}
			ThreadPool.QueueUserWorkItem(x => ProcessQueue());
		}

		void ProcessQueue()
		{
			while (true)
			{
				TTask task;
				lock (_Queue)
				{
					if (_Queue.Count == 0)
					{
						_Running = false;
						return;
					}
					task = _Queue.Dequeue();
				}

				try
				{
					OnDoTask(task);
				}
				catch (Exception ex)
				{
					Trace.TraceError("{0}: task {1} failed: {2}", typeof(TSelf).Name, task, ex);
				}
			}
		}
	}
}
