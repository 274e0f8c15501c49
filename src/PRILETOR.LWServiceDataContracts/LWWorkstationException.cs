using System.Runtime.Serialization;

namespace PRILETOR.LWServiceDataContracts
{
    /// <summary>
    /// One row of the WorkstationExceptions table: a per-workstation registry value.
    /// </summary>
    [DataContract]
    public class LWWorkstationException
    {
        [DataMember]
        public string WorkstationID { get; set; }

        [DataMember]
        public string WSExceptionCode { get; set; }

        [DataMember]
        public string DatabaseName { get; set; }

        [DataMember]
        public string WSRegistryValue { get; set; }
    }
}
