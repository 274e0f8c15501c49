/*
 * Declares the WCF contract of the message queue: creating messages, optionally archived or
 * carrying a program and its arguments, reading all or filtered ones, locking and unlocking,
 * changing status and clearing completed ones.
 */
using System.Collections.Generic;
using System.ServiceModel;
using PRILETOR.LWServiceDataContracts;

namespace PRILETOR.LWServiceContracts
{
    /// <summary>
    /// Messaging service: the message queue for the connected user. Messages are addressed by
    /// their number.
    /// </summary>
    [ServiceContract]
    public interface ILWMessaging
    {
        [OperationContract]
        [FaultContract(typeof(LWError))]
        void ConnectToLWService(LWUser theLWUser);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        int CreateNewMessage(LWMessage theMessage);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        int CreateNewMessageWithArchive(LWMessage theMessage, int moveToArchive);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        int CreateNewMessageWithExeArgs(LWMessage theMessage, string exeProgram, string exeProgramArg);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        bool DeleteMessage(int messageNumber);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        List<LWMessage> GetMessages();

        /// <summary>
        /// The criteria travel as one raw string; the contract fixes no format for them.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWError))]
        List<LWMessage> GetMessagesFromCriteria(string criteria);

        /// <summary>
        /// Lock and unlock return nothing, so a client learns of a failed lock only through the
        /// LWError fault.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWError))]
        void LockMessage(int messageNumber);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        void UnlockMessage(int messageNumber);

        [OperationContract]
        [FaultContract(typeof(LWError))]
        void UnlockDanglingMessages();

        [OperationContract]
        [FaultContract(typeof(LWError))]
        bool UpdateMessageStatus(int messageNumber, MessageStatus status);

        /// <summary>
        /// Takes no criteria, so which messages count as completed is decided by the service, not
        /// the client.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LWError))]
        void RemoveCompletedMessages();
    }
}
