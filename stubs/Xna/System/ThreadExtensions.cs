// Stand-in of the XNA 3.1 API (Xbox 360 Thread.SetProcessorAffinity) as an extension method.

namespace System.Threading
{
    /// <summary>
    /// The Xbox 360 hardware-thread affinity call; on this platform threads are left where the
    /// system puts them.
    /// </summary>
    public static class ThreadExtensions
    {
        public static void SetProcessorAffinity(this Thread thread, params int[] processorAffinity)
        {
        }
    }
}
