using System.Runtime.Serialization;

namespace PRILETOR.LWServiceDataContracts
{
    /// <summary>
    /// An e-mail address.
    /// </summary>
    [DataContract]
    public class LWMailAddress
    {
        [DataMember]
        public string Address { get; set; }
    }
}
