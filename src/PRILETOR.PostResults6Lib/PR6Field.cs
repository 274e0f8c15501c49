
namespace PRILETOR.PostResults6Lib
{
    /// <summary>
    /// Describes the values in a PRBuffer so that we can use index values instead of
    /// remembering what each value being passed in buffer represents.
    /// </summary>
    public enum PR6Field
    {
        /// <summary>
        /// Members have no explicit values, so each index is its declaration position starting at
        /// zero; inserting or reordering a member shifts every later index in the buffer.
        /// </summary>
        SIDN,
        ACODE,
        ASTD,
        ASTT,
        AEND,
        AENT,
        AANALYST,
        APRC,
        ACMT,
        ANUM,
        ANLNAME,
        REPNO,
        RLT,
        RLT2,
        RQUAL,
        RRAW,
        RDLF,
        RMDL,
        RPQL,
        RUNT,
        RSTD,
        RSTT,
        REND,
        RENT,
        RANALYST,
        RNUM,
        RRLTSRC,
        ANALYST,
        AVALUSER,
        AVALDATE,
        AREF,
        RREF
    };
}
