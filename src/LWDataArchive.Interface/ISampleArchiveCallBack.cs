using System.ServiceModel;
using LWDataArchive.DataContract;

namespace LWDataArchive.Interface
{
    /// <summary>
    /// Callback channel of an archive client: progress and batches of rows.
    /// </summary>
    [ServiceContract]
    public interface ISampleArchiveCallBack
    {
        [OperationContract(IsOneWay = true)]
        void NotifyProgress(ArchiveProgress progress);

        [OperationContract(IsOneWay = true)]
        void NotifySamplesReceived(SampleData sampleData);

        [OperationContract(IsOneWay = true)]
        void NotifySampleCataLogReceived(SampleData sampleData);
    }
}
