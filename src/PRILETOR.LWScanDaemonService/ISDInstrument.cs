using System.Collections.Generic;
using LWBusinessLayer;
using LWScanDaemonDataModel;

namespace PRILETOR.LWScanDaemonService
{
    /// <summary>
    /// Reads the result files of one kind of instrument from a scan target's folder and posts them.
    /// </summary>
    public interface ISDInstrument
    {
        IList<SampleData> ScanFiles(string groupName, ScanTarget scanTarget, bool debugMode);
    }
}
