using System;
using System.Collections.Generic;
using System.Linq;
using PRILETOR.LWALSContract;
using PRILETOR;
using LWScanDaemonDataModel;
using LWBusinessLayer;

namespace PRILETOR.LWScanDaemonService
{
    /// <summary>
    /// Entry point for one scan target: chooses the instrument handler from the target's type text
    /// and returns the samples it touched.
    /// </summary>
    public class LoadResults : IScanTargetProcess
    {
        private ILogonManager logonManager;
        private IErrorLogger errorLogger;

        public LoadResults(ILogonManager logonManager, IErrorLogger errorLogger)
        {
            this.logonManager = logonManager;
            this.errorLogger = errorLogger;            
        }

        /// <summary>
        /// This method does the processing as follows:
        /// 1. Move or copy the result file to the specified destination folder;
        /// 2. Post the results from the event log into LIMS system.
        /// </summary>
        /// <param name="scanTarget">The caller needs to gather this information from WCF service</param>        
        /// <param name="debugMode">This parameter tells if a debug mode is turned on.</param>
        /// <returns>
        /// This function returns a list of SampleData instances that contain sample's information.
        /// </returns>
        public IList<SampleData> DoProcessing(string groupName, ScanTarget scanTarget, bool debugMode)
        {
            IList<SampleData> samplesList = new List<SampleData>();

            try
            {                                
                if (scanTarget != null)
                {
                   // An unmatched type string stays NONE, the factory gives null, and an empty
                   // list comes back without an error.
                   InstrumentType instrumentType = InstrumentType.NONE;

                    // The XL CSV name must match exactly, ignoring case.
                    if (scanTarget.InstrumentType.ToUpperInvariant().Equals("LWKS_XL_CSV", StringComparison.OrdinalIgnoreCase))
                    {
                        instrumentType = InstrumentType.LWKS_XL_CSV;
                    }
                    else if (scanTarget.InstrumentType.ToUpperInvariant().StartsWith("NGII_CFG", StringComparison.OrdinalIgnoreCase))
                    {
                        instrumentType = InstrumentType.NGII_CFG;
                    }

                    InstrumentFactory instrumentFactory = new InstrumentFactory(logonManager, errorLogger);
                    ISDInstrument instrument = instrumentFactory.GetInstrument(instrumentType);

                    if (instrument != null)
                    {
                        samplesList = instrument.ScanFiles(groupName, scanTarget, debugMode);
                    }
                }
            }
            catch
            {
                throw;
            }

            return samplesList; 
        }
    }
}
