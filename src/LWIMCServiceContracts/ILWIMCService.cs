using System.ServiceModel;

namespace LWIMCServiceContracts
{
    /// <summary>
    /// Instrument maintenance and calibration service: scans the instruments and mails the
    /// maintenance and calibration warnings.
    /// </summary>
    [ServiceContract]
    public interface ILWIMCService
    {
        [OperationContract]
        void StartInstrumentMaintenanceScanningProcess();
    }
}
