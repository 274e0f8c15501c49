/*
 * Describes one outgoing e-mail as a data contract: sender, reply address, three recipient lists,
 * subject, text body and attached files.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PRILETOR.LWServiceDataContracts
{
    /// <summary>
    /// An e-mail handed to the e-mail service. The address and attachment lists start empty.
    /// </summary>
    [DataContract]
    public class LWMailMessage
    {
        /// <summary>
        /// The lists are created here so code that builds a message can add to them at once.
        /// DataContractSerializer does not run constructors, so a received message holds only the
        /// lists it carried.
        /// </summary>
        public LWMailMessage()
        {
            To = new List<LWMailAddress>();
            CC = new List<LWMailAddress>();
            Bcc = new List<LWMailAddress>();
            Attachments = new List<LWAttachment>();
        }

        [DataMember]
        public LWMailAddress From { get; set; }

        [DataMember]
        public LWMailAddress ReplyTo { get; set; }

        [DataMember]
        public List<LWMailAddress> To { get; set; }

        [DataMember]
        public List<LWMailAddress> CC { get; set; }

        [DataMember]
        public List<LWMailAddress> Bcc { get; set; }

        [DataMember]
        public string Subject { get; set; }

        [DataMember]
        public string Body { get; set; }

        [DataMember]
        public List<LWAttachment> Attachments { get; set; }
    }
}
