/*
 * Gives client code one static entry point to a message queue whose BMESSAGEQUEUE table is also
 * read directly. Creating, locking, unlocking, deleting, status changes, listing and housekeeping
 * go through a WCF messaging proxy. The privilege check, lookups by query, purge and the
 * re-service interval run SQL on the database from LogonInfo.CreateDatabase. Each service-backed
 * method first calls ConnectToMessagingService, which overwrites the shared static proxy and
 * registers the current logon, then calls the proxy and closes its channel in a finally block.
 * Most reconnect and retry once on a CommunicationException, and most failures are logged and
 * mapped to sentinel results.
 */
namespace LWPlatform
{
    using System;
    using PRILETOR.LWCommonLibrary;
    using PRILETOR.LWServiceContracts;
    using PRILETOR.LWServiceDataContracts;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Creates LWMessageQueue Message objects.
    /// </summary>
    /// <seealso cref="!:IPlatform::IMessageQueue" />
    public class MessageQueue
    {
        #region "Fields"

        /// <summary>
        /// The ILWMessaging WCF Service.
        /// </summary>
        private static ILWMessaging proxyMessagingService = null;

        /// <summary>
        /// The message service connection attempt count.
        /// </summary>
        private static int messageServiceConnectionAttemptCount = 0;

        /// <summary>
        /// The LWUser.
        /// </summary>
        private static LWUser theLWUser = null;

        #endregion

        #region "Properties"

        /// <summary>
        /// Gets re service interval.
        /// </summary>
        /// <value>
        /// The re service interval.
        /// </value>
        /// 
        public static int ReServiceInterval
        {
            // Not cached: every read calls GetReServiceInterval, which queries SYSMGR again, so
            // reading this property in a loop runs one database query per read.
            get
            {
                return GetReServiceInterval();
            }
        }

        #endregion

        #region "Public Methods"

        /// <summary>
        /// Creates new message.
        /// </summary>
        /// <param name="MsgType">
        /// Type of the message.
        /// </param>
        /// <param name="Sender">
        /// The sender.
        /// </param>
        /// <param name="Destination">
        /// The destination.
        /// </param>
        /// <param name="MessageBody">
        /// The message body.
        /// </param>
        /// <param name="Detail1">
        /// The detail1.
        /// </param>
        /// <param name="Detail2">
        /// The detail2.
        /// </param>
        /// <param name="Detail3">
        /// The detail3.
        /// </param>
        /// <param name="CreateUserID">
        /// The create user ID.
        /// </param>
        /// <param name="exeProgram">
        /// The executable program used to process messages of type REPORT_REQUEST.
        /// </param>
        /// <param name="exeProgramArg">
        /// Arguments to be sent to the executable program used to process messages of type REPORT_REQUEST.
        /// </param>
        /// <returns>
        /// A Message Number.
        /// </returns>
        public static int CreateNewMessage(string MsgType, string Sender, string Destination, string MessageBody, string Detail1, string Detail2, string Detail3, string CreateUserID, string exeProgram, string exeProgramArg)
        {
            string theStatus = MessageQueue.STATUS.UNSERVICED.ToString();
            string theCreateDateString = System.DateTime.Now.ToString();
            PRILETOR.LWServiceDataContracts.LWMessage LWMessage = null;
            // -2 stays the result whenever the service call fails and is only logged. For example,
            // a FaultException from CreateNewMessageWithExeArgs is logged in its catch, and
            // execution reaches the final return with this value still -2.
            int newMessageNumber = -2;

            try
            {
                // An empty type returns 0 without connecting. A null type does not stop here: null
                // differs from every name in the next check, so it returns -1.
                if (MsgType == string.Empty)
                {
                    return 0;
                }

                // Ordinal, case-sensitive match against five enum names. "EMAIL" passes, but
                // "Email" returns -1, as do SCANERROR, ERROR and NOTIFICATION. Both early returns
                // happen before any connection is made.
                if (MsgType != MessageQueue.MESSAGE_TYPE.DESKTOP.ToString().Trim() &&
                    MsgType != MessageQueue.MESSAGE_TYPE.EMAIL.ToString().Trim() &&
                    MsgType != MessageQueue.MESSAGE_TYPE.REPORT_REQUEST.ToString().Trim() &&
                    MsgType != MessageQueue.MESSAGE_TYPE.TRANSITION_NOTIFICATION.ToString().Trim() &&
                    MsgType != MessageQueue.MESSAGE_TYPE.SCANDAEMON.ToString().Trim())
                {
                    return -1;
                }

                // Replaces the shared static proxy with a newly connected one. The bool result is
                // not checked here, so a failed connect only shows up when the proxy is called
                // below.
                ConnectToMessagingService();
                LWMessage = new PRILETOR.LWServiceDataContracts.LWMessage();

                // Translates the validated enum name into the service contract's MessageType
                // value; upper-casing leaves a name that already passed the check above unchanged.
                switch (MsgType.ToUpperInvariant())
                {
                    case "DESKTOP":
                        LWMessage.MsgType = MessageType.Desktop;
                        break;
                    case "EMAIL":
                        LWMessage.MsgType = MessageType.Email;
                        break;
                    case "REPORT_REQUEST":
                        LWMessage.MsgType = MessageType.ReportRequest;
                        break;
                    case "SCANDAEMON":
                        LWMessage.MsgType = MessageType.ScanDaemon;
                        break;
                    case "TRANSITION_NOTIFICATION":
                        LWMessage.MsgType = MessageType.TransitionNotification;
                        break;
                    default:
                        LWMessage.MsgType = MessageType.Desktop;
                        break;
                }

                // Caller strings are copied as given, nulls included; this side does no trimming
                // or length checking.
                LWMessage.Sender = Sender;
                LWMessage.Destination = Destination;
                LWMessage.MessageBody = MessageBody;
                LWMessage.Status = MessageStatus.Unserviced;
                LWMessage.Detail1 = Detail1;
                LWMessage.Detail2 = Detail2;
                LWMessage.Detail3 = Detail3;
                // Every new message starts Unserviced, and its creation time comes from the client
                // machine's local clock through DateTime.Now.
                LWMessage.CreateDateTime = System.DateTime.Now;
                LWMessage.CreateUserID = CreateUserID;

                // Catch order matters. FaultException<LWError> derives from FaultException, which
                // derives from CommunicationException, as does
                // CommunicationObjectFaultedException. Each more specific type must be caught
                // before its base, or the compiler rejects the later clause.
                try
                {
                    // Service Reference
                    newMessageNumber = proxyMessagingService.CreateNewMessageWithExeArgs(LWMessage, exeProgram, exeProgramArg);
                }
                catch (System.ServiceModel.FaultException<LWError> faultEx)
                {
                    // The service's own error details are logged when present. A typed fault with
                    // a null Detail is dropped without logging, and the method returns -2.
                    LWError serviceError = faultEx.Detail;
                    if (serviceError != null)
                    {
                        LWErrorHandler.LogErrorToDB(
                            serviceError.ErrorMessage,
                            Error.SECURITY_LEVEL.LOW.ToString(),
                            Error.LOG_TYPE.DATABASE.ToString(),
                            serviceError.ApplicationName,
                            serviceError.AssemblyName,
                            serviceError.AssemblyVersion,
                            serviceError.ClassName,
                            serviceError.MethodName);
                    }
                }
                catch (System.ServiceModel.FaultException customEx)
                {
                    // Untyped service faults and faulted channels are logged to the database at
                    // LOW severity and not retried, which leaves the result at -2.
                    LWErrorHandler.LogErrorToDB(customEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                }
                catch (System.ServiceModel.CommunicationObjectFaultedException commObjectFaultEx)
                {
                    LWErrorHandler.LogErrorToDB(commObjectFaultEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                }
                catch (System.ServiceModel.CommunicationException commEx)
                {
                    // Any other communication failure gets one reconnect and one retry with the
                    // same message object. If the retry throws, the exception leaves this catch
                    // for the outer catch, which logs it locally and returns -2. If reconnecting
                    // fails, the original error is logged instead.
                    if (ConnectToMessagingService())
                    {
                        newMessageNumber = proxyMessagingService.CreateNewMessageWithExeArgs(LWMessage, exeProgram, exeProgramArg);
                    }
                    else
                    {
                        LWErrorHandler.LogErrorToDB(commEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                    }
                }

                // The message number assigned by the service, or -2 after a logged fault.
                return newMessageNumber;
            }
            catch (Exception ex)
            {
                // Errors outside the first service call, such as a failed retry, are logged at
                // MEDIUM severity to the local log. Service faults use LOW database logging
                // instead.
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.LOCAL.ToString());
                return -2;
            }
            finally
            {
                // Runs on every exit, including the 0 and -1 returns that happen before any
                // connect. In those cases it receives whatever proxy the shared field already
                // holds from an earlier call.
                LWClientChannelHelper.CloseClientChannel<ILWMessaging>(proxyMessagingService);
            }
        }

        /// <summary>
        /// Creates new message.
        /// </summary>
        /// <param name="MsgType">
        /// Type of the message.
        /// </param>
        /// <param name="Sender">
        /// The sender.
        /// </param>
        /// <param name="Destination">
        /// The destination.
        /// </param>
        /// <param name="MessageBody">
        /// The message body.
        /// </param>
        /// <param name="Detail1">
        /// The detail1.
        /// </param>
        /// <param name="Detail2">
        /// The detail2.
        /// </param>
        /// <param name="Detail3">
        /// The detail3.
        /// </param>
        /// <param name="CreateUserID">
        /// The create user ID.
        /// </param>
        /// <param name="MoveToArchive">
        /// Flag to move to the archive.
        /// </param>
        /// <returns>
        /// A Message Number.
        /// </returns>
        public static int CreateNewMessage(string MsgType, string Sender, string Destination, string MessageBody, string Detail1, string Detail2, string Detail3, string CreateUserID, int MoveToArchive)
        {
            // Same validation, message building and single retry as the overload taking exe
            // arguments. It differs in calling CreateNewMessageWithArchive and in where the typed
            // LWError fault is handled.
            string theStatus = MessageQueue.STATUS.UNSERVICED.ToString();
            string theCreateDateString = System.DateTime.Now.ToString();
            PRILETOR.LWServiceDataContracts.LWMessage LWMessage = null;
            int newMessageNumber = -2;

            try
            {
                // An empty type returns 0. A null type, or any name outside the five accepted
                // ones, returns -1 at the next check; all of this happens before connecting.
                if (MsgType == string.Empty)
                {
                    return 0;
                }

                if (MsgType != MessageQueue.MESSAGE_TYPE.DESKTOP.ToString().Trim() &&
                    MsgType != MessageQueue.MESSAGE_TYPE.EMAIL.ToString().Trim() &&
                    MsgType != MessageQueue.MESSAGE_TYPE.REPORT_REQUEST.ToString().Trim() &&
                    MsgType != MessageQueue.MESSAGE_TYPE.TRANSITION_NOTIFICATION.ToString().Trim() &&
                    MsgType != MessageQueue.MESSAGE_TYPE.SCANDAEMON.ToString().Trim())
                {
                    return -1;
                }

                ConnectToMessagingService();

                LWMessage = new PRILETOR.LWServiceDataContracts.LWMessage();

                switch (MsgType.ToUpperInvariant())
                {
                    case "DESKTOP":
                        LWMessage.MsgType = MessageType.Desktop;
                        break;
                    case "EMAIL":
                        LWMessage.MsgType = MessageType.Email;
                        break;
                    case "REPORT_REQUEST":
                        LWMessage.MsgType = MessageType.ReportRequest;
                        break;
                    case "SCANDAEMON":
                        LWMessage.MsgType = MessageType.ScanDaemon;
                        break;
                    case "TRANSITION_NOTIFICATION":
                        LWMessage.MsgType = MessageType.TransitionNotification;
                        break;
                    default:
                        LWMessage.MsgType = MessageType.Desktop;
                        break;
                }

                LWMessage.Sender = Sender;
                LWMessage.Destination = Destination;
                LWMessage.MessageBody = MessageBody;
                LWMessage.Status = MessageStatus.Unserviced;
                LWMessage.Detail1 = Detail1;
                LWMessage.Detail2 = Detail2;
                LWMessage.Detail3 = Detail3;
                LWMessage.CreateDateTime = System.DateTime.Now;
                LWMessage.CreateUserID = CreateUserID;

                try
                {
                    // Service Reference
                    newMessageNumber = proxyMessagingService.CreateNewMessageWithArchive(LWMessage, MoveToArchive);
                }
                catch (System.ServiceModel.FaultException customEx)
                {
                    // This clause also catches FaultException<LWError>, since that type derives
                    // from FaultException. A typed fault from the first call is therefore logged
                    // with the generic details, not through the LWError branch of the outer try.
                    LWErrorHandler.LogErrorToDB(customEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                }
                catch (System.ServiceModel.CommunicationObjectFaultedException commObjectFaultEx)
                {
                    LWErrorHandler.LogErrorToDB(commObjectFaultEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                }
                catch (System.ServiceModel.CommunicationException commEx)
                {
                    if (ConnectToMessagingService())
                    {
                        // A failure of this retry leaves the inner try and is handled by the outer
                        // clauses. A typed LWError fault goes to the branch below; anything else
                        // goes to the general catch, which returns -2.
                        newMessageNumber = proxyMessagingService.CreateNewMessageWithArchive(LWMessage, MoveToArchive);
                    }
                    else
                    {
                        LWErrorHandler.LogErrorToDB(commEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                    }
                }

                return newMessageNumber;
            }
            catch (System.ServiceModel.FaultException<LWError> faultEx)
            {
                // Reached only by a typed fault raised outside the first service call, in practice
                // by the retry. After logging, this handler does not return, so control passes the
                // finally block and reaches the trailing return -2.
                LWError serviceError = faultEx.Detail;
                if (serviceError != null)
                {
                    LWErrorHandler.LogErrorToDB(
                        serviceError.ErrorMessage,
                        Error.SECURITY_LEVEL.LOW.ToString(),
                        Error.LOG_TYPE.DATABASE.ToString(),
                        serviceError.ApplicationName,
                        serviceError.AssemblyName,
                        serviceError.AssemblyVersion,
                        serviceError.ClassName,
                        serviceError.MethodName);
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.LOCAL.ToString());
                return -2;
            }
            finally
            {
                LWClientChannelHelper.CloseClientChannel<ILWMessaging>(proxyMessagingService);
            }

            // Only reached after the typed-fault handler above; the result in that case is -2.
            return -2;
        }

        /// <summary>
        /// Creates new message.
        /// </summary>
        /// <param name="MsgType">
        /// Type of the message.
        /// </param>
        /// <param name="Sender">
        /// The sender.
        /// </param>
        /// <param name="Destination">
        /// The destination.
        /// </param>
        /// <param name="MessageBody">
        /// The message body.
        /// </param>
        /// <param name="Detail1">
        /// The detail1.
        /// </param>
        /// <param name="Detail2">
        /// The detail2.
        /// </param>
        /// <param name="Detail3">
        /// The detail3.
        /// </param>
        /// <param name="CreateUserID">
        /// The create user ID.
        /// </param>
        /// <returns>
        /// A Message Number.
        /// </returns>
        public static int CreateNewMessage(string MsgType, string Sender, string Destination, string MessageBody, string Detail1, string Detail2, string Detail3, string CreateUserID)
        {
            // Plain variant: same checks, message fields and single reconnect-and-retry as the
            // other overloads, but it sends the message alone through the service's
            // CreateNewMessage. As in the archive overload, a typed LWError fault from the first
            // call lands in the generic FaultException clause.
            string theStatus = MessageQueue.STATUS.UNSERVICED.ToString();
            string theCreateDateString = System.DateTime.Now.ToString();
            PRILETOR.LWServiceDataContracts.LWMessage LWMessage = null;
            int newMessageNumber = -2;

            try
            {
                // Returns 0 for an empty type. It returns -1 at the next check for null or an
                // unlisted name such as "NOTIFICATION", without connecting.
                if (MsgType == string.Empty)
                {
                    return 0;
                }

                if (MsgType != MessageQueue.MESSAGE_TYPE.DESKTOP.ToString().Trim() &&
                    MsgType != MessageQueue.MESSAGE_TYPE.EMAIL.ToString().Trim() &&
                    MsgType != MessageQueue.MESSAGE_TYPE.REPORT_REQUEST.ToString().Trim() &&
                    MsgType != MessageQueue.MESSAGE_TYPE.TRANSITION_NOTIFICATION.ToString().Trim() &&
                    MsgType != MessageQueue.MESSAGE_TYPE.SCANDAEMON.ToString().Trim())
                {
                    return -1;
                }

                // As in the other overloads, the connect result is not checked; the first proxy
                // call below is where a failed connect shows up.
                ConnectToMessagingService();

                LWMessage = new PRILETOR.LWServiceDataContracts.LWMessage();

                switch (MsgType.ToUpperInvariant())
                {
                    case "DESKTOP":
                        LWMessage.MsgType = MessageType.Desktop;
                        break;
                    case "EMAIL":
                        LWMessage.MsgType = MessageType.Email;
                        break;
                    case "REPORT_REQUEST":
                        LWMessage.MsgType = MessageType.ReportRequest;
                        break;
                    case "SCANDAEMON":
                        LWMessage.MsgType = MessageType.ScanDaemon;
                        break;
                    case "TRANSITION_NOTIFICATION":
                        LWMessage.MsgType = MessageType.TransitionNotification;
                        break;
                    default:
                        LWMessage.MsgType = MessageType.Desktop;
                        break;
                }

                LWMessage.Sender = Sender;
                LWMessage.Destination = Destination;
                LWMessage.MessageBody = MessageBody;
                LWMessage.Status = MessageStatus.Unserviced;
                LWMessage.Detail1 = Detail1;
                LWMessage.Detail2 = Detail2;
                LWMessage.Detail3 = Detail3;
                LWMessage.CreateDateTime = System.DateTime.Now;
                LWMessage.CreateUserID = CreateUserID;

                try
                {
                    // Service Reference
                    newMessageNumber = proxyMessagingService.CreateNewMessage(LWMessage);
                }
                catch (System.ServiceModel.FaultException customEx)
                {
                    // Untyped faults, including FaultException<LWError>, and faulted channels are
                    // logged to the database at LOW severity without a retry, and the method
                    // returns -2.
                    LWErrorHandler.LogErrorToDB(customEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                }
                catch (System.ServiceModel.CommunicationObjectFaultedException commObjectFaultEx)
                {
                    LWErrorHandler.LogErrorToDB(commObjectFaultEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                }
                catch (System.ServiceModel.CommunicationException commEx)
                {
                    if (ConnectToMessagingService())
                    {
                        // A failure of this retry goes to the outer catch, which logs it locally
                        // and returns -2.
                        newMessageNumber = proxyMessagingService.CreateNewMessage(LWMessage);
                    }
                    else
                    {
                        LWErrorHandler.LogErrorToDB(commEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                    }
                }

                return newMessageNumber;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.LOCAL.ToString());
                return -2;
            }
            finally
            {
                // Closes the shared proxy channel on every exit path, the early 0 and -1 returns
                // included.
                LWClientChannelHelper.CloseClientChannel<ILWMessaging>(proxyMessagingService);
            }
        }

        /// <summary>
        /// Checks the message priv.
        /// </summary>
        /// <returns>
        /// True if the user has permission to send message; False otherwise.
        /// </returns>
        public static bool chkMsgPriv()
        {
            // Counts URESOURCE rows that give the logged-on user the SEND_MESSAGE privilege,
            // directly in the database, without the messaging service.
            try
            {
                Database theDB = null;
                string SQLStr = string.Empty;

                // Create database object
                theDB = LogonInfo.CreateDatabase();

                // Set up check sql
                SQLStr = "SELECT COUNT(*) FROM URESOURCE WHERE UNUMBER=" + Convert.ToInt32(LogonInfo.UserID) + " AND URTYPE='PRIV' AND URVALUE='SEND_MESSAGE'";

                // Only a count of exactly 1 grants the privilege; two duplicate privilege rows
                // give COUNT 2 and the result is false. The user ID is converted to int before it
                // goes into the SQL, so a non-numeric LogonInfo.UserID throws, is logged and
                // yields false.
                if (Convert.ToInt32(theDB.ExecuteScalar(CommandType.Text, SQLStr)) == 1)
                {
                    // Has priv
                    return true;
                }
                else
                {
                    // Has not priv
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any database or conversion error is treated as "no privilege", and the method
                // returns false.
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.LOCAL.ToString());
                return false;
            }
        }

        /// <summary>
        /// Deletes the message.
        /// </summary>
        /// <param name="MsgNumber">
        /// The msg number.
        /// </param>
        /// <returns>
        /// 1 if successful; otherwise 0.
        /// </returns>
        public static int DeleteMessage(string MsgNumber)
        {
            // Returns 1 only when the service reports the delete succeeded. A false reply, an
            // unparsable number and any exception all give the same 0.
            int NumOfRowsDeleted = 0;
            try
            {
                int messageNumber;
                // A non-numeric number returns 0 before connecting, and the finally block still
                // closes whatever the shared proxy field holds. There is no reconnect-and-retry
                // here: a communication failure goes straight to the general catch.
                if (int.TryParse(MsgNumber, out messageNumber))
                {
                    ConnectToMessagingService();

                    // Service Reference
                    if (proxyMessagingService.DeleteMessage(messageNumber))
                    {
                        NumOfRowsDeleted = 1;
                    }

                    return NumOfRowsDeleted;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.LOCAL.ToString());
                return 0;
            }
            finally
            {
                LWClientChannelHelper.CloseClientChannel<ILWMessaging>(proxyMessagingService);
            }
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <param name="MsgNumber">
        /// The msg number.
        /// </param>
        /// <returns>
        /// A Message Number.
        /// </returns>
        public static LWMessage GetMessage(string MsgNumber)
        {
            LWMessage lwMessage = null;

            try
            {
                // All loading happens in the LWMessage constructor. If it throws, the error is
                // logged and null is returned, since lwMessage has not been assigned yet.
                lwMessage = new LWMessage(MsgNumber);
                return lwMessage;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.LOCAL.ToString());
                return lwMessage;
            }
        }

        /// <summary>
        /// Gets the message by query.
        /// </summary>
        /// <param name="MsgOffset">
        /// The msg offset.
        /// </param>
        /// <param name="MsgQuery">
        /// The msg query.
        /// </param>
        /// <param name="LockStatus">
        /// The lock status.
        /// </param>
        /// <returns>
        /// Message query results.
        /// </returns>
        public static int GetMessageByQuery(int MsgOffset, Hashtable MsgQuery, string LockStatus)
        {
            // Finds a message number at or above MsgOffset that matches the lock state and the
            // column filters in MsgQuery. It builds SQL text and runs it directly on the database,
            // returning 0 when nothing matches or on any error.
            Database theDB = null;
            DataSet theResultDS = new DataSet();
            string theSelectCmd = string.Empty;
            string whereCluase = string.Empty;
            int MsgNumber = 0;
            // -1 is both the default and the LOCKED filter value, so an unrecognised LockStatus
            // such as "BOTH" filters like LOCKED. 1 means no lock filter at all.
            int MsgLocked = -1;

            try
            {
                // The match is case-insensitive. A null LockStatus throws here, and the method
                // logs it and returns 0.
                switch (LockStatus.ToUpper())
                {
                    case "LOCKED":
                        MsgLocked = -1;
                        break;
                    case "UNLOCKED":
                        MsgLocked = 0;
                        break;
                    case "ANY":
                        MsgLocked = 1;
                        break;
                    case "":
                        MsgLocked = 1;
                        break;
                    default:
                        break;
                }

                // Each known key adds an " AND column = value" term; unknown keys are skipped.
                // Entry order does not matter, since all terms are ANDed. String values have
                // single quotes doubled: Sender a'b becomes Sender = 'a''b'. MsgType and Status
                // are compared upper-cased on both sides. A null value throws on ToString, and the
                // method returns 0.
                IDictionaryEnumerator myEnumerator = MsgQuery.GetEnumerator();
                while (myEnumerator.MoveNext())
                {
                    switch (myEnumerator.Key.ToString())
                    {
                        case "MsgType":
                            whereCluase = whereCluase + " AND  UPPER(MsgType) = '" + myEnumerator.Value.ToString().ToUpper().Replace("'", "''") + "'";
                            break;
                        case "Sender":
                            whereCluase = whereCluase + " AND  Sender = '" + myEnumerator.Value.ToString().Replace("'", "''") + "'";
                            break;
                        case "Destination":
                            whereCluase = whereCluase + " AND  Destination = '" + myEnumerator.Value.ToString().Replace("'", "''") + "'";
                            break;
                        case "MessageBody":
                            whereCluase = whereCluase + " AND  MessageBody = '" + myEnumerator.Value.ToString().Replace("'", "''") + "'";
                            break;
                        case "Status":
                            whereCluase = whereCluase + " AND  UPPER(Status) = '" + myEnumerator.Value.ToString().ToUpper().Replace("'", "''") + "'";
                            break;
                        case "Detail1":
                            whereCluase = whereCluase + " AND  Detail1 = '" + myEnumerator.Value.ToString().Replace("'", "''") + "'";
                            break;
                        case "Detail2":
                            whereCluase = whereCluase + " AND  Detail2 = '" + myEnumerator.Value.ToString().Replace("'", "''") + "'";
                            break;
                        case "Detail3":
                            whereCluase = whereCluase + " AND  Detail3 = '" + myEnumerator.Value.ToString().Replace("'", "''") + "'";
                            break;
                        case "StatusUpdateDateTime":
                            // Date and time columns are compared with the value's ToString output
                            // as a quoted string literal, so matching depends on that text form.
                            whereCluase = whereCluase + " AND  StatusUpdateDateTime = '" + myEnumerator.Value.ToString().Replace("'", "''") + "'";
                            break;
                        case "MsgLocked":
                            // MsgLocked and MoveToArchive are inserted as numbers through
                            // Convert.ToInt32, so a non-numeric value throws, is logged, and the
                            // method returns 0.
                            whereCluase = whereCluase + " AND  MsgLocked = " + Convert.ToInt32(myEnumerator.Value);
                            break;
                        case "MsgLockDateTime":
                            whereCluase = whereCluase + " AND  MsgLockDateTime = '" + myEnumerator.Value.ToString().Replace("'", "''") + "'";
                            break;
                        case "CreateDateTime":
                            whereCluase = whereCluase + " AND  CreateDateTime = '" + myEnumerator.Value.ToString().Replace("'", "''") + "'";
                            break;
                        case "CreateUserID":
                            whereCluase = whereCluase + " AND  CreateUserID = '" + myEnumerator.Value.ToString().Replace("'", "''") + "'";
                            break;
                        case "ModDateTime":
                            whereCluase = whereCluase + " AND  ModDateTime = '" + myEnumerator.Value.ToString().Replace("'", "''") + "'";
                            break;
                        case "ModUserID":
                            whereCluase = whereCluase + " AND  ModUserID = '" + myEnumerator.Value.ToString().Replace("'", "''") + "'";
                            break;
                        case "MoveToArchive":
                            whereCluase = whereCluase + " AND  MoveToArchive = " + Convert.ToInt32(myEnumerator.Value);
                            break;
                        default:
                            break;
                    }
                }

                // Example: MsgOffset 10, LockStatus "UNLOCKED" and {Status: "unserviced"} give
                // "SELECT MsgNumber FROM BMESSAGEQUEUE Where MsgNumber >= 10 AND MsgLocked =  0
                // AND  UPPER(Status) = 'UNSERVICED'". With "ANY" or "" the MsgLocked term is left
                // out.
                if (MsgLocked == 1)
                {
                    theSelectCmd = "SELECT MsgNumber FROM BMESSAGEQUEUE Where MsgNumber >= " + MsgOffset + " " + whereCluase;
                }
                else
                {
                    theSelectCmd = "SELECT MsgNumber FROM BMESSAGEQUEUE Where MsgNumber >= " + MsgOffset + " AND MsgLocked =  " + MsgLocked + " " + whereCluase;
                }

                // Create database object
                theDB = LogonInfo.CreateDatabase();
                // The query has no ORDER BY, so when several rows match, which one comes first
                // depends on the database. The DataSet is disposed when the block ends.
                using (theResultDS = theDB.ExecuteDataSet(CommandType.Text, theSelectCmd))
                {
                    // No match returns 0, the same value the catch block returns on errors.
                    if (theResultDS.Tables[0].Rows.Count == 0)
                    {
                        return 0;
                    }

                    if (theResultDS.Tables[0].Rows.Count > 0)
                    {
                        MsgNumber = Convert.ToInt32(theResultDS.Tables[0].Rows[0]["MsgNumber"]);
                    }

                    return MsgNumber;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.LOCAL.ToString());
                return 0;
            }
        }

        /// <summary>
        /// Gets the message by query.
        /// </summary>
        /// <param name="MsgOffset">
        /// The msg offset.
        /// </param>
        /// <param name="Criteria">
        /// The criteria.
        /// </param>
        /// <param name="LockStatus">
        /// The lock status.
        /// </param>
        /// <returns>
        /// The GetMessageByQuery.
        /// </returns>
        public static int GetMessageByQuery(int MsgOffset, string Criteria, string LockStatus)
        {
            // Same lock-state mapping and result handling as the Hashtable overload, but Criteria
            // is appended to the SQL exactly as given. The caller must supply complete conditions
            // that start with AND, with any quoting already done, or pass an empty string.
            Database theDB = null;
            DataSet theResultDS = new DataSet();
            string theSelectCmd = string.Empty;
            int MsgNumber = 0;
            int MsgLocked = -1;

            try
            {
                switch (LockStatus.ToUpper())
                {
                    case "LOCKED":
                        MsgLocked = -1;
                        break;
                    case "UNLOCKED":
                        MsgLocked = 0;
                        break;
                    case "ANY":
                        MsgLocked = 1;
                        break;
                    case "":
                        MsgLocked = 1;
                        break;
                    default:
                        break;
                }

                // Example: MsgOffset 5, LockStatus "LOCKED" and Criteria "AND Sender = 'X'" give
                // "... Where MsgNumber >= 5 AND MsgLocked =  -1 AND Sender = 'X'".
                if (MsgLocked == 1)
                {
                    theSelectCmd = "SELECT MsgNumber FROM BMESSAGEQUEUE Where MsgNumber >= " + MsgOffset + " " + Criteria;
                }
                else
                {
                    theSelectCmd = "SELECT MsgNumber FROM BMESSAGEQUEUE Where MsgNumber >= " + MsgOffset + " AND MsgLocked =  " + MsgLocked + " " + Criteria;
                }

                // Create database object
                theDB = LogonInfo.CreateDatabase();

                // Returns the first MsgNumber the database returns, or 0 for no rows or an error;
                // without an ORDER BY, row order is left to the database.
                using (theResultDS = theDB.ExecuteDataSet(CommandType.Text, theSelectCmd))
                {
                    if (theResultDS.Tables[0].Rows.Count == 0)
                    {
                        return 0;
                    }

                    if (theResultDS.Tables[0].Rows.Count > 0)
                    {
                        MsgNumber = Convert.ToInt32(theResultDS.Tables[0].Rows[0]["MsgNumber"]);
                    }

                    return MsgNumber;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.LOCAL.ToString());
                return 0;
            }
        }

        /// <summary>
        /// Locks the message.
        /// </summary>
        /// <param name="MsgNumber">
        /// The msg number.
        /// </param>
        public static void LockMessage(string MsgNumber)
        {
            try
            {
                // Connects before the number is parsed, so a non-numeric MsgNumber still opens a
                // connection, then only closes it in the finally block.
                ConnectToMessagingService();

                int messageNumber;
                if (int.TryParse(MsgNumber, out messageNumber))
                {
                    // Service Reference
                    try
                    {
                        proxyMessagingService.LockMessage(messageNumber);
                    }
                    catch (System.ServiceModel.FaultException customEx)
                    {
                        LWErrorHandler.LogErrorToDB(customEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                    }
                    catch (System.ServiceModel.CommunicationObjectFaultedException commObjectFaultEx)
                    {
                        LWErrorHandler.LogErrorToDB(commObjectFaultEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                    }
                    catch (System.ServiceModel.CommunicationException commEx)
                    {
                        // One reconnect and retry; a failure of the retry reaches the outer catch
                        // and is logged locally at MEDIUM severity. The method returns nothing, so
                        // callers do not learn whether the lock was taken.
                        if (ConnectToMessagingService())
                        {
                            proxyMessagingService.LockMessage(messageNumber);
                        }
                        else
                        {
                            LWErrorHandler.LogErrorToDB(commEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.LOCAL.ToString());
            }
            finally
            {
                LWClientChannelHelper.CloseClientChannel<ILWMessaging>(proxyMessagingService);
            }
        }

        /// <summary>
        /// Unlocks the message.
        /// </summary>
        /// <param name="MsgNumber">
        /// The msg number.
        /// </param>
        public static void UnlockMessage(string MsgNumber)
        {
            int messageNumber;
            // Parses before connecting, so a non-numeric number returns at once without connecting
            // or closing the channel. Unlike LockMessage there is no retry; every exception is
            // logged locally and swallowed.
            if (int.TryParse(MsgNumber, out messageNumber))
            {
                try
                {
                    ConnectToMessagingService();

                    // Service Reference
                    proxyMessagingService.UnlockMessage(messageNumber);
                }
                catch (Exception ex)
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.LOCAL.ToString());
                }
                finally
                {
                    LWClientChannelHelper.CloseClientChannel<ILWMessaging>(proxyMessagingService);
                }
            }
        }

        /// <summary>
        /// Updates the message status.
        /// </summary>
        /// <param name="MsgNumber">
        /// The msg number.
        /// </param>
        /// <param name="Status">
        /// The status.
        /// </param>
        /// <returns>
        /// The UpdateMessageStatus.
        /// </returns>
        public static int UpdateMessageStatus(string MsgNumber, MessageQueue.STATUS Status)
        {
            // Returns 1 when the service confirms the change and 0 otherwise. The 0 covers an
            // unparsable number, a logged fault, a failed reconnect and a false reply.
            int NumOfRowsUpdated = 0;
            // Declared outside the try so the retry in the CommunicationException branch resends
            // the already mapped status. It is also the fallback: an enum value outside the three
            // members, such as (STATUS)5, is sent as Unserviced.
            MessageStatus theStatus = MessageStatus.Unserviced;
            int messageNumber;
            if (int.TryParse(MsgNumber, out messageNumber))
            {
                try
                {
                    ConnectToMessagingService();
                    switch (Status)
                    {
                        case MessageQueue.STATUS.PARTIAL:
                            theStatus = MessageStatus.Partial;
                            break;
                        case MessageQueue.STATUS.SERVICED:
                            theStatus = MessageStatus.Serviced;
                            break;
                        case MessageQueue.STATUS.UNSERVICED:
                            theStatus = MessageStatus.Unserviced;
                            break;
                    }

                    if (proxyMessagingService.UpdateMessageStatus(messageNumber, theStatus))
                    {
                        NumOfRowsUpdated = 1;
                    }

                    return NumOfRowsUpdated;
                }
                catch (System.ServiceModel.FaultException customEx)
                {
                    LWErrorHandler.LogErrorToDB(customEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                }
                catch (System.ServiceModel.CommunicationObjectFaultedException commObjectFaultEx)
                {
                    LWErrorHandler.LogErrorToDB(commObjectFaultEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                }
                catch (System.ServiceModel.CommunicationException commEx)
                {
                    // Retry after one reconnect. An exception thrown here is not caught by the
                    // sibling catch clauses of this try, so it reaches the caller once the finally
                    // block has closed the channel.
                    if (ConnectToMessagingService())
                    {
                        if (proxyMessagingService.UpdateMessageStatus(messageNumber, theStatus))
                        {
                            NumOfRowsUpdated = 1;
                        }
                    }
                    else
                    {
                        LWErrorHandler.LogErrorToDB(commEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                    }
                }
                catch (Exception ex)
                {
                    LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.LOCAL.ToString());
                    return 0;
                }
                finally
                {
                    LWClientChannelHelper.CloseClientChannel<ILWMessaging>(proxyMessagingService);
                }
            }

            // Reached after the catch clauses that do not return, and when MsgNumber is not
            // numeric; both give the value still held here.
            return NumOfRowsUpdated;
        }

        /// <summary>
        /// Gets the messages.
        /// </summary>
        /// <returns></returns>
        public List<PRILETOR.LWServiceDataContracts.LWMessage> GetMessages()
        {
            // Instance method, though it only uses the static proxy. When the service call fails
            // and is only logged, it returns an empty list, not null.
            List<PRILETOR.LWServiceDataContracts.LWMessage> newMessageList = new List<PRILETOR.LWServiceDataContracts.LWMessage>();

            try
            {
                ConnectToMessagingService();
                try
                {
                    newMessageList = new List<PRILETOR.LWServiceDataContracts.LWMessage>();
                    // AddRange evaluates the service call first, so if that call throws, the list
                    // stays empty and the retry below fills the same list with no leftovers from
                    // the failed attempt. A null array from the service makes AddRange throw; the
                    // outer catch logs it, and an empty list is returned.
                    newMessageList.AddRange(proxyMessagingService.GetMessages());
                }
                catch (System.ServiceModel.FaultException customEx)
                {
                    LWErrorHandler.LogErrorToDB(customEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                }
                catch (System.ServiceModel.CommunicationObjectFaultedException commObjectFaultEx)
                {
                    LWErrorHandler.LogErrorToDB(commObjectFaultEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                }
                catch (System.ServiceModel.CommunicationException commEx)
                {
                    if (ConnectToMessagingService())
                    {
                        // A failure here goes to the outer catch, and the returned list is then
                        // empty.
                        newMessageList.AddRange(proxyMessagingService.GetMessages());
                    }
                    else
                    {
                        LWErrorHandler.LogErrorToDB(commEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.LOCAL.ToString());
            }
            finally
            {
                LWClientChannelHelper.CloseClientChannel<ILWMessaging>(proxyMessagingService);
            }

            return newMessageList;
        }

        /// <summary>
        /// Gets the messages from criteria.
        /// </summary>
        /// <param name="criteria">
        /// The criteria.
        /// </param>
        /// <returns>The message criteria</returns>
        public List<PRILETOR.LWServiceDataContracts.LWMessage> GetMessagesFromCriteria(string criteria)
        {
            // Same flow as GetMessages, with criteria forwarded unchanged to the service, which
            // decides how it is applied. Failures yield an empty list.
            List<PRILETOR.LWServiceDataContracts.LWMessage> newMessageList = new List<PRILETOR.LWServiceDataContracts.LWMessage>();

            try
            {
                ConnectToMessagingService();

                try
                {
                    newMessageList = new List<PRILETOR.LWServiceDataContracts.LWMessage>();
                    newMessageList.AddRange(proxyMessagingService.GetMessagesFromCriteria(criteria));
                }
                catch (System.ServiceModel.FaultException customEx)
                {
                    LWErrorHandler.LogErrorToDB(customEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                }
                catch (System.ServiceModel.CommunicationObjectFaultedException commObjectFaultEx)
                {
                    LWErrorHandler.LogErrorToDB(commObjectFaultEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                }
                catch (System.ServiceModel.CommunicationException commEx)
                {
                    if (ConnectToMessagingService())
                    {
                        newMessageList.AddRange(proxyMessagingService.GetMessagesFromCriteria(criteria));
                    }
                    else
                    {
                        LWErrorHandler.LogErrorToDB(commEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.LOCAL.ToString());
            }
            finally
            {
                LWClientChannelHelper.CloseClientChannel<ILWMessaging>(proxyMessagingService);
            }

            return newMessageList;
        }

        #endregion

        #region "Internal Methods"

        /// <summary>
        /// The purge.
        /// </summary>
        /// <returns>
        /// The Purge.
        /// </returns>
        internal static int Purge()
        {
            // Deletes every row in BMESSAGEQUEUE directly in the database, with no filter and
            // without the messaging service. It returns the affected row count from
            // ExecuteNonQuery, for example 0 for an already empty table, or -1 after a logged
            // error.
            Database DB = null;
            string sqlCmd = string.Empty;

            sqlCmd = "DELETE FROM BMESSAGEQUEUE";

            try
            {
                DB = LogonInfo.CreateDatabase();
                return DB.ExecuteNonQuery(CommandType.Text, sqlCmd);
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.LOCAL.ToString());
                return -1;
            }
        }

        /// <summary>
        /// The unlock dangling messages.
        /// </summary>
        internal static void UnlockDanglingMessages()
        {
            // Asks the service to release messages it treats as dangling; which ones qualify is
            // decided by the service. Uses the usual connect, single-retry and close pattern, and
            // the outer catch logs a failed retry at MEDIUM severity.
            try
            {
                ConnectToMessagingService();

                // Service Reference
                try
                {
                    proxyMessagingService.UnlockDanglingMessages();
                }        
                catch (System.ServiceModel.FaultException wsDetail)
                {
                    LWErrorHandler.LogErrorToDB(wsDetail, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                }
                catch (System.ServiceModel.CommunicationObjectFaultedException commObjectFaultEx)
                {
                    LWErrorHandler.LogErrorToDB(commObjectFaultEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                }
                catch (System.ServiceModel.CommunicationException commEx)
                {
                    if (ConnectToMessagingService())
                    {
                        proxyMessagingService.UnlockDanglingMessages();
                    }
                    else
                    {
                        LWErrorHandler.LogErrorToDB(commEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.LOCAL.ToString());
            }
            finally
            {
                LWClientChannelHelper.CloseClientChannel<ILWMessaging>(proxyMessagingService);
            }
        }

        /// <summary>
        /// The remove completed messages.
        /// </summary>
        internal static void RemoveCompletedMessages()
        {
            // Same connect, call and single-retry pattern. The outer ServiceModel clauses handle
            // failures of the retry call, which escape the inner catch clauses.
            try
            {
                ConnectToMessagingService();

                try
                {
                    proxyMessagingService.RemoveCompletedMessages();
                }
                catch (System.ServiceModel.FaultException customEx)
                {
                    LWErrorHandler.LogErrorToDB(customEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                }
                catch (System.ServiceModel.CommunicationObjectFaultedException commObjectFaultEx)
                {
                    LWErrorHandler.LogErrorToDB(commObjectFaultEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                }
                catch (System.ServiceModel.CommunicationException commEx)
                {
                    if (ConnectToMessagingService())
                    {
                        proxyMessagingService.RemoveCompletedMessages();
                    }
                    else
                    {
                        LWErrorHandler.LogErrorToDB(commEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
                    }
                }
            }
            catch (System.ServiceModel.FaultException<LWError> faultEx)
            {
                // Typed service faults raised by the retry are logged with the service's own
                // application, assembly, class and method names. A null Detail is dropped without
                // logging.
                LWError serviceError = faultEx.Detail;
                if (serviceError != null)
                {
                    LWErrorHandler.LogErrorToDB(
                       serviceError.ErrorMessage,
                       Error.SECURITY_LEVEL.LOW.ToString(),
                       Error.LOG_TYPE.DATABASE.ToString(),
                       serviceError.ApplicationName,
                       serviceError.AssemblyName,
                       serviceError.AssemblyVersion,
                       serviceError.ClassName,
                       serviceError.MethodName);
                }
            }
            catch (System.ServiceModel.FaultException customEx)
            {
                LWErrorHandler.LogErrorToDB(customEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
            }
            catch (System.ServiceModel.CommunicationObjectFaultedException commObjectFaultEx)
            {
                LWErrorHandler.LogErrorToDB(commObjectFaultEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
            }
            catch (System.ServiceModel.CommunicationException commEx)
            {
                LWErrorHandler.LogErrorToDB(commEx, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.DATABASE.ToString());
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.LOCAL.ToString());
            }
            finally
            {
                LWClientChannelHelper.CloseClientChannel<ILWMessaging>(proxyMessagingService);
            }
        }

        /// <summary>
        /// Gets re service interval.
        /// </summary>
        /// <returns>
        /// The re service interval.
        /// </returns>
        internal static int GetReServiceInterval()
        {
            // Reads the RESERVICEINTERVAL option from SYSMGR as an integer. No matching row gives
            // a null scalar and a result of 0. A database NULL comes back as DBNull, whose text is
            // empty, so Convert.ToInt32 throws, and the method logs and returns 0; non-numeric
            // text takes the same path.
            Database theDB = null;
            DataSet theResultDS = new DataSet();
            string theSelectCmd = string.Empty;
            int reServiceTime = 0;

            try
            {
                theDB = LogonInfo.CreateDatabase();
                theSelectCmd = "SELECT SYSMGRLVAL FROM SYSMGR WHERE  SYSMGROPT = 'RESERVICEINTERVAL'";
                object scalarResult = theDB.ExecuteScalar(CommandType.Text, theSelectCmd);

                if (scalarResult != null)
                {
                    reServiceTime = Convert.ToInt32(scalarResult.ToString());
                }

                // A missing option and a stored 0 both produce 0 here.
                return reServiceTime;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.LOCAL.ToString());
                return 0;
            }
        }

        #endregion

        /// <summary>
        /// Connects to messaging service.
        /// </summary>
        /// <returns>
        /// <c>true</c> if successful, otherwise <c>false</c>.
        /// </returns>
        private static bool ConnectToMessagingService()
        {
            // Creates a new connector on each call and lets it write the shared static proxy
            // through the out argument, so every call replaces the proxy used by all methods of
            // this class. Returns false when the connector reports failure or anything throws;
            // only thrown exceptions are logged.
            try
            {
                LWServiceConnector.ConnectLWDataService theService = new LWServiceConnector.ConnectLWDataService();
                if (theService.ConnectMessageService(
                            LogonInfo.PlatformServerPath,
                            string.Empty,
                            out proxyMessagingService))
                {
                    // After a successful connect, the current logon from LogonInfo is packed into
                    // a fresh LWUser and sent with ConnectToLWService before the proxy is used for
                    // anything else. If that call throws, the method returns false.
                    theLWUser = new LWUser();
                    theLWUser.UserInitials = LogonInfo.UserInitials;
                    theLWUser.Password = LogonInfo.Password;
                    theLWUser.DatabaseName = LogonInfo.DatabaseName;
                    // Case-insensitive: "oracle" or "Oracle" map to ORACLE, while any other text,
                    // such as "DB2" or an empty string, maps to SQLSERVER. A null DatabaseType
                    // throws, and the connect returns false.
                    theLWUser.DatabaseType = (LogonInfo.DatabaseType.ToUpperInvariant().Equals("ORACLE") ? LWDatabaseType.ORACLE : LWDatabaseType.SQLSERVER);
                    theLWUser.LanguageID = LogonInfo.SelectedLanguageID;
                    theLWUser.WorkstationID = LogonInfo.WorkStationName;
                    theLWUser.ValidatedUserData(LogonInfo.IsUserValidated, string.Empty, LogonInfo.UserID, LogonInfo.ConnectionString);
                    proxyMessagingService.ConnectToLWService(theLWUser);
                    
                    // True only after both the channel and the user registration succeeded.
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The entry goes to the local log at LOW severity. It uses fixed class and method
                // names and the executing assembly's full name for both assembly fields.
                LWErrorHandler.LogErrorToDB(
                    Localize.GetLocalText(0, "Unable to connect to the PRILETOR Message service") + ": " + ex.Message,
                    Error.SECURITY_LEVEL.LOW.ToString(),
                    Error.LOG_TYPE.LOCAL.ToString(),
                    Application.ProductName,
                    Assembly.GetExecutingAssembly().FullName,
                    Assembly.GetExecutingAssembly().FullName,
                    "MessageQueue.cs",
                    "ConnectToMessageService");
            }

            // Reached when ConnectMessageService returns false, which is not logged, or after the
            // catch above has logged an exception.
            return false;
        }

        #region "Enumerators"

        /// <summary>
        /// Enum of messages types.
        /// </summary>
        /// <seealso cref="!:IPlatform::eMessageType" />
        public enum MESSAGE_TYPE
        {
            /// <summary>
            /// Email messages.
            /// </summary>
            EMAIL,

            /// <summary>
            /// Desktop messages.
            /// </summary>
            DESKTOP,

            /// <summary>
            /// Report requests.
            /// </summary>
            REPORT_REQUEST,

            /// <summary>
            /// Transition notifications.
            /// </summary>
            TRANSITION_NOTIFICATION,

            /// <summary>
            /// Scan daemons.
            /// </summary>
            SCANDAEMON,

            /// <summary>
            /// Types the result posting (111) sends; CreateNewMessage takes none of them.
            /// </summary>
            SCANERROR,
            /// <summary>
            /// ERROR and NOTIFICATION, like SCANERROR, have no case in the CreateNewMessage switch.
            /// Their implicit values continue from EMAIL = 0, so ERROR is 6 and NOTIFICATION is 7;
            /// the shown code only uses the names, through ToString.
            /// </summary>
            ERROR,
            NOTIFICATION
        }

        /// <summary>
        /// Enum of message service states.
        /// </summary>
        /// <seealso cref="!:IPlatform::eStatus" />
        public enum STATUS
        {
            /// <summary>
            /// Message was serviced.
            /// </summary>
            SERVICED,

            /// <summary>
            /// Message is awaiting service.
            /// </summary>
            UNSERVICED,

            /// <summary>
            /// Message was partially serviced.
            /// </summary>
            PARTIAL
        }

        #endregion
    }
}
