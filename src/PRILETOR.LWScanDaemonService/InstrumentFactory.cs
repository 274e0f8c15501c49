using PRILETOR.LWALSContract;
using Microsoft.Practices.EnterpriseLibrary.Data;
using PRILETOR.LWServiceDataContracts;

namespace PRILETOR.LWScanDaemonService
{    
    /// <summary>
    /// Maps an instrument type to the object that reads its result files.
    /// </summary>
    public class InstrumentFactory
    {
        private ILogonManager logonManager;
        private IErrorLogger errorLogger;

        public InstrumentFactory(ILogonManager logonManager, IErrorLogger errorLogger)
        {
            this.logonManager = logonManager;
            this.errorLogger = errorLogger;
        }

        /// <summary>
        /// This method is to return an SD instrument object as post results and physical file formats.
        /// If the specified type is not found, a null instrument object will return.
        /// Thus, the caller proga must first check whether the returning instrument is null, before 
        /// use the returning instrument objects.
        /// </summary>
        /// <param name="instrumentType"></param>
        /// <returns></returns>
        public ISDInstrument GetInstrument(InstrumentType instrumentType)
        {
            ISDInstrument instrument = null;

            // Types with no case here, including NONE, give back null, so every caller must test
            // the result before use.
            switch (instrumentType)
            {
                case InstrumentType.LWKS_XL_CSV:
                    instrument = new LWKS_XL_CSV_Instrument(logonManager, errorLogger);                    
                    break;

                case InstrumentType.NGII_CFG:
                    instrument = new NGII_Instrument(logonManager, errorLogger);                    
                    break;
            }               

            return instrument;
        }
    }
}
