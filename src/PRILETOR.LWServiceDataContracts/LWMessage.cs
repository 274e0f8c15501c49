/*
 * Carries one queue message between the messaging service and its callers: its kind and processing
 * state, sender and destination, body text, three free detail strings, and who created it and
 * when.
 */
using System;
using System.Runtime.Serialization;

namespace PRILETOR.LWServiceDataContracts
{
    /// <summary>
    /// A message of the message queue, as sent to and returned by the messaging service.
    /// </summary>
    [DataContract]
    public class LWMessage
    {
        [DataMember]
        public MessageType MsgType { get; set; }

        [DataMember]
        public MessageStatus Status { get; set; }

        [DataMember]
        public string Sender { get; set; }

        [DataMember]
        public string Destination { get; set; }

        [DataMember]
        public string MessageBody { get; set; }

        [DataMember]
        public string Detail1 { get; set; }

        [DataMember]
        public string Detail2 { get; set; }

        [DataMember]
        public string Detail3 { get; set; }

        /// <summary>
        /// This is not nullable, so a message that never set it carries DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime CreateDateTime { get; set; }

        [DataMember]
        public string CreateUserID { get; set; }
    }
}
