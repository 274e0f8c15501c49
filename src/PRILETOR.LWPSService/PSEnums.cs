/*
 * Defines two integer-backed enums: a six-step status sequence and a three-value priority.
 */
namespace PRILETOR.LWPSService
{
    public enum PSIntialStatusEnum
    {
        NotReady = 0,
        ReadyToCollect = 1,
        Collected = 2,
        InTransit = 3,
        WaitingForAnalysis = 4,
        Completed = 5
    }
    public enum PSPriorityEnum
    {
        Low = 0,
        High = 1,
        Routine = 2
    }
}
