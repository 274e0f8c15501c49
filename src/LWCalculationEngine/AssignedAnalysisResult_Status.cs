namespace LWCalculationEngine
{
    /// <summary>
    /// The analysis status (LWSIMCServer.AnalysisStatus) a calculation sets once every result of
    /// the analysis is in.
    /// </summary>
    public enum AssignedAnalysisResult_Status
    {
        Processed = 4
    }
}
