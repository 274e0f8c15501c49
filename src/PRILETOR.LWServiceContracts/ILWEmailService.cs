using System.ServiceModel;
using PRILETOR.LWServiceDataContracts;

namespace PRILETOR.LWServiceContracts
{
    /// <summary>
    /// E-mail service: sends a mail for the connected user and returns the service's result code.
    /// </summary>
    [ServiceContract]
    public interface ILWEmailService
    {
        [OperationContract]
        [FaultContract(typeof(LWError))]
        void ConnectToLWService(LWUser theLWUser);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        int SendEmail(LWMailMessage theMailMessage);
    }
}
