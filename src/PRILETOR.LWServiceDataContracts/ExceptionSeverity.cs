using System.Runtime.Serialization;

namespace PRILETOR.LWServiceDataContracts
{
    /// <summary>
    /// Severity of an error logged through the error handler service.
    /// </summary>
    [DataContract]
    public enum ExceptionSeverity
    {
        [EnumMember]
        Maximum
    }
}
