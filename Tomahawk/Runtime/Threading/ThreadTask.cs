/*
 * Bundles a delegate to run with an optional completion callback, an integer id and an input
 * object, all fixed at construction and read through getters.
 */
namespace Tomahawk.Runtime.Threading
{
    /// <summary>
    /// default(ThreadTask) bypasses these constructors, leaving the id at 0 rather than -1.
    /// </summary>
    public struct ThreadTask
    {
        private ThreadTaskDelegate task;
        private TaskFinishedDelegate taskFinished;
        private int taskId;
        private object taskInput;

        public ThreadTaskDelegate Task
        {
            get { return task; }
        }

        public TaskFinishedDelegate TaskFinished
        {
            get { return taskFinished; }
        }

        public int TaskId
        {
            get { return taskId; }
        }

        public object TaskInput
        {
            get { return taskInput; }
        }

        public ThreadTask(ThreadTaskDelegate task, TaskFinishedDelegate taskFinished, int taskId, object taskInput)
        {
            this.task = task;
            this.taskFinished = taskFinished;
            this.taskId = taskId;
            this.taskInput = taskInput;
        }

        /// <summary>
        /// The shorter constructors chain to the full one with id -1 and null input; the
        /// one-argument form also passes a null callback.
        /// </summary>
        public ThreadTask(ThreadTaskDelegate task, TaskFinishedDelegate taskFinished)
            : this(task, taskFinished, -1, null)
        {
        }

        public ThreadTask(ThreadTaskDelegate task)
            : this(task, null, -1, null)
        {
        }
    }
}
