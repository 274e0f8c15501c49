/*
 * Message contract for streamed document uploads: the info goes in a SOAP header and the stream
 * forms the message body.
 */
using System.IO;
using System.Data.Common;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace LWSampleServiceContracts
{
    [MessageContract]
    public class LWDocObjectMessage
    {
        [MessageHeader]
        public LWDocObjectInfo TheLWDocObjectInfo { get; set; }

        [MessageBodyMember]
        public Stream TheDocObjectStream { get; set; }
    }
}
