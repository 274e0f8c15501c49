using System;

namespace PRILETOR.LWScanDaemonService
{
    /// <summary>
    /// Frees the memory a processing cycle left behind.
    /// </summary>
    public static class MemoryOptimizer
    {
        public static void ReleaseMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
