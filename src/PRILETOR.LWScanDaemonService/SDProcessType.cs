namespace PRILETOR.LWScanDaemonService
{
    /// <summary>
    /// Processes a scan target names, without spaces ("Load Results").
    /// </summary>
    public enum SDProcessType
    {
        LoadResults
    }
}
