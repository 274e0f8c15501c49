/*
 * Serves the message queue of one client session's database. ConnectToLWService stores the
 * session's user, and every later call hands that user's connection string to
 * MessageQueueCOMWrapper, so ConnectToLWService must come first. Outgoing contract messages have
 * their type turned into the queue's type name by TypeName, and queue rows read back are turned
 * into contract messages by Messages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using PRILETOR.LWServiceContracts;
using PRILETOR.LWServiceDataContracts;

namespace LWPlatform
{
    /// <summary>
    /// The messaging service MessageQueue connects to: the message queue (table BMESSAGEQUEUE) of the
    /// database of the user each client session connects, kept by MessageQueueCOMWrapper.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession)]
    public class LWMessagingService : ILWMessaging
    {
        /// <summary>
        /// One instance per session holds this user for all of that session's calls.
        /// </summary>
        private LWUser theLWUser;

        private string ConnectionString
        {
            // Until ConnectToLWService runs, this is null and the wrapper is handed a null
            // connection string.
            get { return theLWUser == null ? null : theLWUser.ConnectionString; }
        }

        public void ConnectToLWService(LWUser theLWUser)
        {
            this.theLWUser = theLWUser;
        }

        public int CreateNewMessage(PRILETOR.LWServiceDataContracts.LWMessage theMessage)
        {
            return MessageQueueCOMWrapper.CreateNewMessage(TypeName(theMessage.MsgType), theMessage.Sender, theMessage.Destination, theMessage.MessageBody,
                theMessage.Detail1, theMessage.Detail2, theMessage.Detail3, theMessage.CreateUserID, ConnectionString);
        }

        /// <summary>
        /// Same as CreateNewMessage, but moveToArchive is passed on, which per
        /// LWMessage.pMoveToArchive means 1 archive, 0 delete, -1 as SYSMGR says.
        /// </summary>
        public int CreateNewMessageWithArchive(PRILETOR.LWServiceDataContracts.LWMessage theMessage, int moveToArchive)
        {
            return MessageQueueCOMWrapper.CreateNewMessage(TypeName(theMessage.MsgType), theMessage.Sender, theMessage.Destination, theMessage.MessageBody,
                theMessage.Detail1, theMessage.Detail2, theMessage.Detail3, theMessage.CreateUserID, moveToArchive, ConnectionString);
        }

        public int CreateNewMessageWithExeArgs(PRILETOR.LWServiceDataContracts.LWMessage theMessage, string exeProgram, string exeProgramArg)
        {
            return MessageQueueCOMWrapper.CreateNewMessage(TypeName(theMessage.MsgType), theMessage.Sender, theMessage.Destination, theMessage.MessageBody,
                theMessage.Detail1, theMessage.Detail2, theMessage.Detail3, theMessage.CreateUserID, exeProgram, exeProgramArg, ConnectionString);
        }

        public bool DeleteMessage(int messageNumber)
        {
            // Only a wrapper result of exactly 1 counts as deleted; any other count or code gives
            // false.
            return MessageQueueCOMWrapper.DeleteMessage(messageNumber.ToString(), ConnectionString) == 1;
        }

        public List<PRILETOR.LWServiceDataContracts.LWMessage> GetMessages()
        {
            return Messages(MessageQueueCOMWrapper.GetMessages(ConnectionString));
        }

        public List<PRILETOR.LWServiceDataContracts.LWMessage> GetMessagesFromCriteria(string criteria)
        {
            return Messages(MessageQueueCOMWrapper.GetMessages(criteria, ConnectionString));
        }

        public void LockMessage(int messageNumber)
        {
            MessageQueueCOMWrapper.LockMessage(messageNumber.ToString(), ConnectionString);
        }

        public void UnlockMessage(int messageNumber)
        {
            MessageQueueCOMWrapper.UnlockMessage(messageNumber.ToString(), ConnectionString);
        }

        public void UnlockDanglingMessages()
        {
            MessageQueueCOMWrapper.UnlockDanglingMessages(ConnectionString);
        }

        public bool UpdateMessageStatus(int messageNumber, MessageStatus status)
        {
            // The contract status is matched to the wrapper's STATUS by name, ignoring case;
            // Enum.Parse throws ArgumentException when STATUS has no member of that name, and the
            // exception leaves this method.
            MessageQueueCOMWrapper.STATUS theStatus = (MessageQueueCOMWrapper.STATUS)Enum.Parse(typeof(MessageQueueCOMWrapper.STATUS), status.ToString(), true);
            // As with DeleteMessage, only a result of 1 reports success.
            return MessageQueueCOMWrapper.UpdateMessageStatus(messageNumber.ToString(), theStatus, ConnectionString) == 1;
        }

        public void RemoveCompletedMessages()
        {
            MessageQueueCOMWrapper.RemoveCompletedMessages(ConnectionString);
        }

        /// <summary>
        /// The queue's name of a message type (MessageQueue.MESSAGE_TYPE).
        /// </summary>
        private static string TypeName(MessageType type)
        {
            // Any type without its own case, Desktop among them, goes to the queue as DESKTOP.
            switch (type)
            {
                case MessageType.Email:
                    return MessageQueue.MESSAGE_TYPE.EMAIL.ToString();
                case MessageType.ReportRequest:
                    return MessageQueue.MESSAGE_TYPE.REPORT_REQUEST.ToString();
                case MessageType.ScanDaemon:
                    return MessageQueue.MESSAGE_TYPE.SCANDAEMON.ToString();
                case MessageType.TransitionNotification:
                    return MessageQueue.MESSAGE_TYPE.TRANSITION_NOTIFICATION.ToString();
                default:
                    return MessageQueue.MESSAGE_TYPE.DESKTOP.ToString();
            }
        }

        /// <summary>
        /// The queue's rows as messages; a type or status the contract does not know is read as Desktop
        /// or Unserviced.
        /// </summary>
        private static List<PRILETOR.LWServiceDataContracts.LWMessage> Messages(DataSet queue)
        {
            List<PRILETOR.LWServiceDataContracts.LWMessage> messages = new List<PRILETOR.LWServiceDataContracts.LWMessage>();
            // A DataSet without tables gives an empty list instead of failing on Tables[0].
            if (queue.Tables.Count == 0)
            {
                return messages;
            }

            foreach (DataRow row in queue.Tables[0].Rows)
            {
                MessageType type;
                MessageStatus status;
                // Underscores are removed so queue names match the contract names:
                // TRANSITION_NOTIFICATION becomes TRANSITIONNOTIFICATION, which TryParse matches
                // to TransitionNotification ignoring case. When no name matches, TryParse leaves
                // the enum's default value.
                Enum.TryParse(Convert.ToString(row["MSGTYPE"]).Replace("_", string.Empty), true, out type);
                // Status text is matched as it stands, with no underscore removal, so a status
                // name containing an underscore only parses if the contract name has one too.
                Enum.TryParse(Convert.ToString(row["STATUS"]), true, out status);
                // Convert.ToString turns a DBNull column into an empty string, while a null
                // CREATEDATETIME becomes DateTime.MinValue.
                messages.Add(new PRILETOR.LWServiceDataContracts.LWMessage
                {
                    MsgType = type,
                    Status = status,
                    Sender = Convert.ToString(row["SENDER"]),
                    Destination = Convert.ToString(row["DESTINATION"]),
                    MessageBody = Convert.ToString(row["MESSAGEBODY"]),
                    Detail1 = Convert.ToString(row["DETAIL1"]),
                    Detail2 = Convert.ToString(row["DETAIL2"]),
                    Detail3 = Convert.ToString(row["DETAIL3"]),
                    CreateDateTime = row["CREATEDATETIME"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["CREATEDATETIME"]),
                    CreateUserID = Convert.ToString(row["CREATEUSERID"])
                });
            }

            return messages;
        }
    }
}
