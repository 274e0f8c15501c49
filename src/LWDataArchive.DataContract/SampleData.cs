using System;
using System.Data;
using System.Runtime.Serialization;

namespace LWDataArchive.DataContract
{
    /// <summary>
    /// A batch of sample or catalogue rows sent to the client; IsProcessing is false on the last
    /// call. The table belongs to the sender, so disposing only drops the reference.
    /// </summary>
    [DataContract]
    public class SampleData : IDisposable
    {
        [DataMember]
        public DataTable DtSample { get; set; }

        [DataMember]
        public bool IsProcessing { get; set; }

        public void Dispose()
        {
            DtSample = null;
        }
    }
}
