using System.ServiceModel;

namespace PRILETOR.LWPSServiceContract
{
    /// <summary>
    /// Callback channel of a process scheduler client. The service keeps the channel but calls
    /// no operation on it.
    /// </summary>
    [ServiceContract]
    public interface ILWPSAutoSchedulerCallBack
    {
    }
}
