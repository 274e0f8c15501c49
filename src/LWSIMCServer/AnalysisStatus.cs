namespace LWSIMCServer
{
    /// <summary>
    /// Values of AssignedAnalysis.Status (ANALYSIS.ASTATUS): 0 nothing entered, 1 a result
    /// entered, 2 every result entered, 3 assigned by a user, 4 complete (calculated or
    /// validated).
    /// </summary>
    public static class AnalysisStatus
    {
        public const int AN_NONSTARTED = 0;
        public const int AN_STARTED = 1;
        public const int AN_USERASSIGNED = 3;
    }

    public enum Status
    {
        INPROGRESS = 1
    }

    public static class Enumerators
    {
        public enum AssignedAnalysisStatus
        {
            Complete = 4
        }
    }
}
