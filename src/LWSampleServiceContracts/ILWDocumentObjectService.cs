/*
 * Defines the WCF contract for document attachments on samples and on analyses, each with save,
 * fetch-metadata, fetch-content-stream and delete operations, plus a liveness check. Saves take an
 * LWDocObjectMessage, so metadata travels in a header and the content as the streamed body. Reads
 * split metadata and content into separate calls, with content returned as a Stream.
 */
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using PRILETOR.LWServiceDataContracts;

namespace LWSampleServiceContracts
{
    /// <summary>
    /// Interface exposing various methods for LW Sample Services
    /// </summary>
    [ServiceContract(Namespace = "http://priletor.com")]
    [ServiceKnownType(typeof(PRILETOR.LWServiceDataContracts.LWUser))]
    [ServiceKnownType(typeof(LWSampleServiceContracts.LWDocObjectMessage))]
    [ServiceKnownType(typeof(LWSampleServiceContracts.LWDocObjectInfo))]
    [ServiceKnownType(typeof(LWSampleServiceContracts.LWObjectType))]
    [ServiceKnownType(typeof(LWSampleServiceContracts.LWServiceFaultException))]
    public interface ILWDocumentObjectService
    {
        #region SAMPLE ATTACHMENTS
        
        /// <summary>
        /// Takes a message contract rather than plain parameters, so the document info arrives as a
        /// SOAP header and the content as the body stream.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        void SaveSampleAttachment(LWDocObjectMessage theLWDocObjectMessage);

        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        IList<LWDocObjectInfo> GetSampleAttachments(string sampleNo, LWUser theLWLoginDetails);

        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        Stream GetSampleAttachmentStream(string sampleNo, int objNumber, LWUser theLWLoginDetails);

        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        bool DeleteSampleAttachment(LWDocObjectInfo theLWDocObject);
        #endregion

        #region ANALYSIS ATTACHMENTS
        
        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        void SaveAnalysisAttachment(LWDocObjectMessage theLWDocObjectMessage);

        /// <summary>
        /// Unlike the sample variant, which returns a list, this returns a single info for the
        /// sample and analysis code pair.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        LWDocObjectInfo GetAnalysisAttachment(string sampleNo, string aCode, LWUser theLWLoginDetails);

        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        Stream GetAnalysisAttachmentStream(string sampleNo, string aCode, LWUser theLWLoginDetails);

        [OperationContract]
        [FaultContract(typeof(LWServiceFaultException))]
        bool DeleteAnalysisAttachment(LWDocObjectInfo theLWDocObject);
        #endregion

        /// <summary>
        /// Declares no fault contract, so failures here don't reach clients as typed
        /// LWServiceFaultException faults.
        /// </summary>
        [OperationContract]
        bool IsServiceRunning();
    }
}
