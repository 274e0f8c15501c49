/*
 * Plain data holder for one result to post: its sample, analysis code, analyte, replicate number,
 * posted flag and replicate information.
 */
using LWReplicateMgmtLibrary;

namespace PRILETOR.PostResults6Lib
{
    public class ResultPostInformation
    {
        #region Properties
        public string SampNo { get; set; }
        public string Acode { get; set; }
        public string Analyte { get; set; }
        public int ReplicateNum { get; set; }
        public bool IsResultPosted { get; set; }
        public ReplicateInformation TheReplicateInformation { get; set; }
        #endregion
    }
}
