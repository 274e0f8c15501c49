namespace PRILETOR.LWScanDaemonService
{
    /// <summary>
    /// Instrument types of a scan target: LWKS_XL_CSV result files, or files read through an NGII
    /// configuration (NGII_CFG_name).
    /// </summary>
    public enum InstrumentType
    {
        NONE,
        LWKS_XL_CSV,
        NGII_CFG
    }
}
