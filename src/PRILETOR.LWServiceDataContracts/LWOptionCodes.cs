using System.Runtime.Serialization;

namespace PRILETOR.LWServiceDataContracts
{
    /// <summary>
    /// A licensed option code with its expiry date and licence count.
    /// </summary>
    [DataContract]
    public class LWOptionCodes
    {
        [DataMember]
        public string OptionCode { get; set; }

        [DataMember]
        public string ExpiryDate { get; set; }

        [DataMember]
        public string HasLicense { get; set; }

        [DataMember]
        public int LicenseCout { get; set; }
    }
}
