namespace ElroVel
{
    /// <summary>
    /// The VIOLTYPE values ValidateSpecs60 gives a result: 1 at or below the lower spec limit,
    /// 2 at or below the lower warning, 3 on target, 4 above the upper warning, 5 above the upper
    /// spec limit.
    /// </summary>
    public enum SpecViolationType
    {
        LowPrimary = 1,
        LowSecondary = 2,
        HighSecondary = 4,
        HighPrimary = 5
    }

    /// <summary>
    /// The same VIOLTYPE values under the names the result entry grid colours them by: rejected
    /// (1, 5), qualified (2, 4) and the PAM limit (3).
    /// </summary>
    public enum ErrorType
    {
        AREAREJT = 1,
        SPECMINM = 2,
        PAMLIMIT = 3,
        AREAQUAL = 4,
        SPECIFI = 5
    }
}
