using System.Collections.Generic;
using LWBusinessLayer;
using LWScanDaemonDataModel;

namespace PRILETOR.LWScanDaemonService
{
    /// <summary>
    /// The work done for one scan target; returns the samples it touched.
    /// </summary>
    public interface IScanTargetProcess
    {
        IList<SampleData> DoProcessing(string groupName, ScanTarget scanTarget, bool debugMode);
    }
}
