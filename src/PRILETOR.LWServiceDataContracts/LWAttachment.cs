using System.Runtime.Serialization;

namespace PRILETOR.LWServiceDataContracts
{
    /// <summary>
    /// A file attached to an e-mail, carried by name and content.
    /// </summary>
    [DataContract]
    public class LWAttachment
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public byte[] Content { get; set; }
    }
}
