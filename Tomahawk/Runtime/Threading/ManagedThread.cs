using System.Collections.Generic;
using System.Threading;

namespace Tomahawk.Runtime.Threading
{
    /// <summary>
    /// A background worker thread that runs queued tasks one after the other, in the order they were
    /// added. Every thread created is tracked, so KillAllThreads can stop them all when the engine
    /// stops.
    /// </summary>
    public class ManagedThread
    {
        #region Fields

        private static List<ManagedThread> threads = new List<ManagedThread>();

        private Thread thread;
        private int hardwareThread;
        private Queue<ThreadTask> tasks = new Queue<ThreadTask>();
        private bool killed;

        #endregion

        /// <summary>
        /// Starts the worker at once. It waits for tasks until it is killed.
        /// </summary>
        /// <param name="hardwareThread">Hardware thread the worker runs on (Xbox 360 cores).</param>
        public ManagedThread(int hardwareThread)
        {
            this.hardwareThread = hardwareThread;
            this.thread = new Thread(this.Run);
            this.thread.IsBackground = true;

            lock (threads)
            {
                threads.Add(this);
            }

            this.thread.Start();
        }

        /// <summary>
        /// Queues a task; the worker runs it after the tasks queued before it.
        /// </summary>
        public void AddTask(ThreadTask task)
        {
            lock (this.tasks)
            {
                this.tasks.Enqueue(task);
                Monitor.Pulse(this.tasks);
            }
        }

        /// <summary>
        /// Stops the worker: queued tasks are dropped and a running task is interrupted at its
        /// next wait, or ends the worker once it returns.
        /// </summary>
        public void KillImmediately()
        {
            lock (this.tasks)
            {
                this.killed = true;
                this.tasks.Clear();
                Monitor.Pulse(this.tasks);
            }
            this.thread.Interrupt();

            lock (threads)
            {
                threads.Remove(this);
            }
        }

        /// <summary>
        /// Kills every managed thread still alive.
        /// </summary>
        public static void KillAllThreads()
        {
            ManagedThread[] all;
            lock (threads)
            {
                all = threads.ToArray();
            }

            foreach (ManagedThread managedThread in all)
            {
                managedThread.KillImmediately();
            }
        }

        private void Run()
        {
            Thread.CurrentThread.SetProcessorAffinity(this.hardwareThread);

            try
            {
                while (true)
                {
                    ThreadTask task;
                    lock (this.tasks)
                    {
                        while (this.tasks.Count == 0 && !this.killed)
                        {
                            Monitor.Wait(this.tasks);
                        }
                        if (this.killed)
                        {
                            return;
                        }
                        task = this.tasks.Dequeue();
                    }

                    // A task without work only signals its finish.
                    if (task.Task != null)
                    {
                        task.Task(task.TaskInput);
                    }
                    if (task.TaskFinished != null)
                    {
                        task.TaskFinished(task.TaskId, task.TaskInput);
                    }
                }
            }
            catch (ThreadInterruptedException)
            {
                // Killed while waiting or working.
            }
        }
    }
}
