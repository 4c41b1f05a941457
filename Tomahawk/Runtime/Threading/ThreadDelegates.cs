namespace Tomahawk.Runtime.Threading
{
    /// <summary>
    /// The work of a <see cref="ThreadTask"/>; it receives the task's input.
    /// </summary>
    public delegate void ThreadTaskDelegate(object input);

    /// <summary>
    /// Called on the worker thread once a task has run, with the task's id and input.
    /// </summary>
    public delegate void TaskFinishedDelegate(int taskId, object input);
}
