using System.Runtime.Serialization;

namespace PRILETOR.LWServiceDataContracts
{
    /// <summary>
    /// One row of the UserExceptions table: a per-user registry value.
    /// </summary>
    [DataContract]
    public class LWUserException
    {
        [DataMember]
        public string UserID { get; set; }

        [DataMember]
        public string RegistryException { get; set; }

        [DataMember]
        public string DatabaseName { get; set; }

        [DataMember]
        public string RegistryValue { get; set; }
    }
}
