/*
 * Stores SMTP sender settings as rows of the SYSMGR table and sends mail through a remote email
 * service. Saving is allowed only for users whose URESOURCE rows grant SET_EMAIL_SERVER, and
 * sending only for those granted SEND_EMAIL. The five-argument SetServerConfig writes the port and
 * SSL rows and then calls the three-argument overload for name, address and encrypted password.
 * GetServerConfig reads these rows back into the instance fields and decrypts the password.
 * SendEMail connects to the service, checks privilege, builds a fresh message in the shared
 * theMailMessage field through SplitValidateEmails, reads attachments into memory and hands the
 * message to the proxy. Status text goes to the user's desktop message queue through SendMessage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.OleDb;
using System.Data.Common;

using PRILETOR.LWServiceDataContracts;
using PRILETOR.LWServiceContracts;
using LWServiceConnector;

namespace LWPlatform
{
    /// <summary>
    /// Holds one database handle for its lifetime; the SMTP fields keep their defaults until
    /// GetServerConfig or the setters fill them.
    /// </summary>
    public class EmailServer
    {
        /// <summary>
        /// Creates the email server object with a valid database connection string.
        /// </summary>
        /// <param name="strConString"></param>
        public EmailServer(string strConString)
        {
            // Only this constructor sets strConnectionString; a non-empty value makes SendMessage
            // post through the COM wrapper with this string instead of MessageQueue directly.
            strConnectionString = strConString;

            // Every query in this class runs through this OLE DB provider, so the connection
            // string must be a valid OLE DB string.
            GenericDatabase conn = new GenericDatabase(strConString, OleDbFactory.Instance);
            theConnection = conn;
        }

        public EmailServer()
        {
            // The connection string field stays empty here, so SendMessage uses
            // MessageQueue.CreateNewMessage.
            theConnection = LogonInfo.CreateDatabase();
        }

        private string strServerName = String.Empty;
        private string strSenderAddress = String.Empty;
        /// <summary>
        /// Holds the decrypted password after GetServerConfig; the encrypted form lives only in the
        /// database.
        /// </summary>
        private string strSenderPassword = String.Empty;
        private string strConnectionString = String.Empty;


        /// <summary>
        /// SMTP server port, 25 by default.
        /// </summary>
        private int iServerPort = 25;


        /// <summary>
        /// Replaced at the start of each SendEMail call; SplitValidateEmails writes into it, so it
        /// must be created before that method runs.
        /// </summary>
        private LWMailMessage theMailMessage;
        /// <summary>
        /// Filled through the out parameter of ConnectEmailService in SendEMail.
        /// </summary>
        private ILWEmailService theEmailServiceProxy;
        private Database theConnection;

        /// <summary>
        /// Whether SSL is used when sending email.
        /// </summary>
        private bool isUseSSL;

        public string ServerName
        {
            get { return strServerName; }
            set { strServerName = value; }
        }

        public string SenderAddress
        {
            get { return strSenderAddress; }
            set { strSenderAddress = value; }
        }

        internal string SenderPassword
        {
            get { return strSenderPassword; }
            set { strSenderPassword = value; }
        }
        /// <summary>
        /// SMTP server port, 25 by default.
        /// </summary>
        public int ServerPort
        {
            get { return iServerPort; }
            set { iServerPort = value; }
        }

        public Boolean IsUseSSL
        {
            get { return isUseSSL; }
            set { isUseSSL = value; }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. O'Brien
        /// becomes O''Brien; null stays null, and string concatenation turns it into an empty
        /// literal.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns true only when exactly one matching privilege row exists, so zero rows or a
        /// duplicate row (count 2) give false. A user ID outside the Int16 range throws
        /// OverflowException, which is logged and also yields false.
        /// </summary>
        public Boolean ChkServerConfigPriv()
        {
            try
            {
                string strSQL = string.Empty;
                // UPPER makes the URVALUE match case-insensitive; URTYPE must match 'PRIV'
                // exactly.
                strSQL = "SELECT COUNT(*) FROM URESOURCE WHERE UNUMBER=" + Convert.ToInt16(LogonInfo.UserID)
                    + " AND URTYPE='PRIV' AND UPPER(URVALUE)='SET_EMAIL_SERVER'";

                // Convert.ToInt16 of a null scalar gives 0, which counts as no privilege.
                if (Convert.ToInt16(theConnection.ExecuteScalar(CommandType.Text, strSQL)) == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.Major.ToString(),
                    Error.LOG_TYPE.UNHANDLED.ToString());
                return false;
            }
        }

        /// <summary>
        /// Upserts three SYSMGR rows in turn. ExecuteScalar returns null only when no row matches,
        /// which leads to an INSERT typed 'IT'. A row that exists with a NULL value comes back as
        /// DBNull, not null, so it takes the UPDATE branch.
        /// </summary>
        public Boolean SetServerConfig(String strServerNm, String strSenderAddr, String strSenderPassword)
        {
            try
            {
                if (ChkServerConfigPriv())
                {
                    string sSQLStatement = string.Empty;
                    Object storedServerName = null;
                    Object storedSenderAddress = null;
                    Object storedSenderPassword = null;
                    sSQLStatement = "SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT='EMAIL_SERVER_NAME'";
                    storedServerName = theConnection.ExecuteScalar(CommandType.Text, sSQLStatement);

                    if (storedServerName == null)
                    {
                        sSQLStatement = "INSERT INTO SYSMGR (SYSMGROPT,SYSMGRVAL,SYSFIELDTYPE) " +
                            "VALUES('EMAIL_SERVER_NAME','" + EscapeSqlValue(strServerNm) + "','IT')";
                        // The affected-row count is not acted on; a failing insert shows up only
                        // as an exception caught below.
                        if (theConnection.ExecuteNonQuery(CommandType.Text, sSQLStatement) > 0)
                        {
                        }
                    }
                    else
                    {
                        sSQLStatement = "UPDATE SYSMGR SET SYSMGRVAL ='" + EscapeSqlValue(strServerNm) +
                            "' WHERE SYSMGROPT='EMAIL_SERVER_NAME'";
                        theConnection.ExecuteNonQuery(CommandType.Text, sSQLStatement);
                    }


                    sSQLStatement = "SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT='EMAIL_SENDER_ADDR'";
                    storedSenderAddress = theConnection.ExecuteScalar(CommandType.Text, sSQLStatement);

                    if (storedSenderAddress == null)
                    {
                        sSQLStatement = "INSERT INTO SYSMGR (SYSMGROPT,SYSMGRVAL,SYSFIELDTYPE) " +
                            "VALUES('EMAIL_SENDER_ADDR','" + EscapeSqlValue(strSenderAddr) + "','IT')";
                        if (theConnection.ExecuteNonQuery(CommandType.Text, sSQLStatement) > 0)
                        {
                        }
                    }
                    else
                    {
                        sSQLStatement = "UPDATE SYSMGR SET SYSMGRVAL='" + EscapeSqlValue(strSenderAddr) +
                            "'WHERE SYSMGROPT='EMAIL_SENDER_ADDR'";
                        theConnection.ExecuteNonQuery(CommandType.Text, sSQLStatement);
                    }

                    sSQLStatement = "SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT='EMAIL_SENDER_PWD'";
                    storedSenderPassword = theConnection.ExecuteScalar(CommandType.Text, sSQLStatement);

                    if (storedSenderPassword == null)
                    {
                        // Encrypted with the flag true; GetServerConfig decrypts with the same
                        // flag, so both calls must stay in step.
                        sSQLStatement = "INSERT INTO SYSMGR (SYSMGROPT,SYSMGRVAL,SYSFIELDTYPE) VALUES('EMAIL_SENDER_PWD','" +
                            EscapeSqlValue(EncryptPW.EncryptPassword(strSenderPassword, true)) + "','IT')";
                        if (theConnection.ExecuteNonQuery(CommandType.Text, sSQLStatement) > 0)
                        {
                        }
                    }
                    else
                    {
                        sSQLStatement = "UPDATE SYSMGR SET SYSMGRVAL='" + EscapeSqlValue(EncryptPW.EncryptPassword(strSenderPassword, true)) +
                            "'WHERE SYSMGROPT='EMAIL_SENDER_PWD'";
                        theConnection.ExecuteNonQuery(CommandType.Text, sSQLStatement);
                    }
                    // The three upserts run as separate statements with no transaction, so if a
                    // later one throws, the earlier rows stay changed and the catch posts the
                    // error message.
                    SendMessage("SMTP server configuration saved");
                    return true;
                }
                else
                {
                    SendMessage("No privilege for saving SMTP mail server configuration");
                    return false;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.Major.ToString(),
                    Error.LOG_TYPE.UNHANDLED.ToString());
                SendMessage("Error in saving SMTP server configuration");
                return false;
            }
        }

        /// <summary>
        /// Saves the SMTP server configuration including the port and the SSL flag.
        /// </summary>
        /// <param name="strServerNm"></param>
        /// <param name="strSenderAddr"></param>
        /// <param name="strSenderPassword"></param>
        /// <param name="strServerPort"></param>
        /// <param name="isUseSSL"></param>
        /// <returns></returns>
        public Boolean SetServerConfig(String strServerNm, String strSenderAddr, String strSenderPassword,
            String strServerPort, Boolean isUseSSL)
        {
            // Int32.Parse runs before any write, so a non-numeric port such as "abc" throws
            // FormatException, is logged, and nothing is saved.
            try
            {
                // The privilege is checked here and again inside the three-argument call at the
                // end.
                if (ChkServerConfigPriv())
                {
                    string sSQLStatement = string.Empty;
                    Object storedServerPort = null;
                    Object storedUseSsl = null;
                    int iPort = Int32.Parse(strServerPort);

                    // Only the existence of the row matters here: the test reads SYSMGRVAL, while
                    // the port itself is written to SYSMGRLVAL.
                    sSQLStatement = "SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT='EMAIL_SERVER_PORT'";
                    storedServerPort = theConnection.ExecuteScalar(CommandType.Text, sSQLStatement);

                    if (storedServerPort == null)
                    {
                        // The port goes into the numeric column SYSMGRLVAL as an unquoted integer
                        // with type 'IL'; GetServerConfig reads that column back.
                        sSQLStatement = "INSERT INTO SYSMGR (SYSMGROPT,SYSMGRLVAL,SYSFIELDTYPE) " +
                            "VALUES('EMAIL_SERVER_PORT'," + iPort + ",'IL')";
                        if (theConnection.ExecuteNonQuery(CommandType.Text, sSQLStatement) > 0)
                        {
                        }
                    }
                    else
                    {
                        sSQLStatement = "UPDATE SYSMGR SET SYSMGRLVAL =" + iPort +
                            " WHERE SYSMGROPT='EMAIL_SERVER_PORT'";
                        theConnection.ExecuteNonQuery(CommandType.Text, sSQLStatement);
                    }


                    sSQLStatement = "SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT='EMAIL_USE_SSL'";
                    storedUseSsl = theConnection.ExecuteScalar(CommandType.Text, sSQLStatement);

                    if (storedUseSsl == null)
                    {
                        // True is stored as -1 and false as 0 in SYSMGRBVAL with type 'IB';
                        // GetServerConfig treats only "-1" as true.
                        sSQLStatement = "INSERT INTO SYSMGR (SYSMGROPT,SYSMGRBVAL,SYSFIELDTYPE) VALUES('EMAIL_USE_SSL'," + (isUseSSL == true ? "-1" : "0") + ",'IB')";
                        if (theConnection.ExecuteNonQuery(CommandType.Text, sSQLStatement) > 0)
                        {
                        }
                    }
                    else
                    {
                        sSQLStatement = "UPDATE SYSMGR SET SYSMGRBVAL=" + (isUseSSL == true ? "-1" : "0") + 
                            " WHERE SYSMGROPT='EMAIL_USE_SSL'";
                        theConnection.ExecuteNonQuery(CommandType.Text, sSQLStatement);
                    }
                    // Its return value is ignored, so this method returns true once port and SSL
                    // are written, whatever the inner call reports. The inner call also posts the
                    // saved or error message, so success produces one message.
                    SetServerConfig(strServerNm, strSenderAddr, strSenderPassword);
                    return true;
                }
                else
                {
                    SendMessage("No privilege for saving SMTP mail server configuration");
                    return false;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.Major.ToString(),
                    Error.LOG_TYPE.UNHANDLED.ToString());
                SendMessage("Error in saving SMTP server configuration");
                return false;
            }
        }

        /// <summary>
        /// Reads all five rows first and only then assigns. A missing row leaves that field at its
        /// current value, e.g. port 25 and SSL false on a fresh object. An exception during any
        /// read therefore changes no field. There is no privilege check on reading.
        /// </summary>
        public void GetServerConfig()
        {
            try
            {
                object storedServerName = theConnection.ExecuteScalar(CommandType.Text, "SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT='EMAIL_SERVER_NAME'");
                object storedSenderAddress = theConnection.ExecuteScalar(CommandType.Text, "SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT='EMAIL_SENDER_ADDR'");
                object storedSenderPassword = theConnection.ExecuteScalar(CommandType.Text, "SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT='EMAIL_SENDER_PWD'");
                object storedServerPort = theConnection.ExecuteScalar(CommandType.Text, "SELECT SYSMGRLVAL FROM SYSMGR WHERE SYSMGROPT='EMAIL_SERVER_PORT'");
                object storedUseSsl = theConnection.ExecuteScalar(CommandType.Text, "SELECT SYSMGRBVAL FROM SYSMGR WHERE SYSMGROPT='EMAIL_USE_SSL'");

                // A stored NULL arrives as DBNull, and Convert.ToString of DBNull gives an empty
                // string, so the field is cleared.
                if (storedServerName != null)
                {
                    this.ServerName = Convert.ToString(storedServerName);
                }

                if (storedSenderAddress != null)
                {
                    this.SenderAddress = Convert.ToString(storedSenderAddress);
                }

                if (storedSenderPassword != null)
                {
                    this.SenderPassword = EncryptPW.DecryptPassword(
                        Convert.ToString(storedSenderPassword), true);
                }
                if (storedServerPort != null)
                {
                    // TryParse writes straight into the field and sets it to 0 on failure, so an
                    // empty or non-numeric stored port resets the port to 0 rather than keeping
                    // 25.
                    Int32.TryParse(Convert.ToString(storedServerPort), out iServerPort);
                }
                if (storedUseSsl != null)
                {
                    // -1 means SSL is used; 0 or empty means it is not.
                    IsUseSSL = Convert.ToString(storedUseSsl).Equals("-1") ? true : false;
                }


            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.Major.ToString(),
                    Error.LOG_TYPE.UNHANDLED.ToString());
            }
        }

        /// <summary>
        /// Same counting rule as ChkServerConfigPriv: exactly one SEND_EMAIL row gives true; zero,
        /// duplicates or any error give false.
        /// </summary>
        public Boolean ChkSendMailPriv()
        {
            try
            {
                string strSQL = string.Empty;
                strSQL = "SELECT COUNT(*) FROM URESOURCE WHERE UNUMBER=" + Convert.ToInt16(LogonInfo.UserID)
                    + " AND URTYPE='PRIV' AND UPPER(URVALUE)='SEND_EMAIL'";

                if (Convert.ToInt16(theConnection.ExecuteScalar(CommandType.Text, strSQL)) == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.Major.ToString(),
                    Error.LOG_TYPE.UNHANDLED.ToString());
                return false;
            }
        }

        /// <summary>
        /// Builds the credentials the email service needs from the current logon; any database type
        /// other than ORACLE, in any case, is sent as SQLSERVER.
        /// </summary>
        private static LWUser GetLWUser()
        {
            LWUser lwUser = new LWUser();
            lwUser.UserInitials = LogonInfo.UserInitials;
            lwUser.Password = LogonInfo.Password;
            lwUser.DatabaseName = LogonInfo.DatabaseName;
            lwUser.DatabaseType = LogonInfo.DatabaseType.ToUpperInvariant().Equals("ORACLE") ?
                LWDatabaseType.ORACLE : LWDatabaseType.SQLSERVER;
            lwUser.LanguageID = LogonInfo.SelectedLanguageID;
            lwUser.WorkstationID = LogonInfo.WorkStationName;
            lwUser.ValidatedUserData(true, string.Empty, LogonInfo.UserID, LogonInfo.ConnectionString);
            return lwUser;
        }

        /// <summary>
        /// To save the email in the email queue
        /// </summary>
        /// <param name="strTo">TO email address. Optional if the BCC, CC given </param>
        /// <param name="strCC">CC email address</param>
        /// <param name="strBCC">BCC email address</param>
        /// <param name="strFrom">Originator email address.</param>
        /// <param name="strSubject">Subject to the email</param>
        /// <param name="strMsgBody">Message Body of the email</param>
        /// <param name="strAttchments">Semi Colon ( ; ) separated attachement file names with path</param> 
        /// <returns></returns>                
        public int SendEMail(string strTo, string strCC, string strBCC, string strFrom,
             string strSubject, string strMsgBody, string strAttchments, string strReplyTo = null)
        {
            // Return codes: 6 when the service cannot be reached, 7 without privilege, otherwise
            // the service's own result; it stays 0 if the proxy is null or an exception is caught.
            int iReturn = 0;
            string[] sAttachFile = null;
            try
            {
                // A fresh message per call keeps recipients and attachments from an earlier call
                // out of this one.
                theMailMessage = new LWMailMessage();
                ConnectLWDataService serviceConnector = new ConnectLWDataService();

                // The service connection is tried before the privilege check, so an unprivileged
                // user with an unreachable service gets 6, not 7.
                if (!serviceConnector.ConnectEmailService(LogonInfo.PlatformServerPath, string.Empty, out theEmailServiceProxy))
                {
                    SendMessage(Localize.GetLocalText(0, "Unable to connect to the email service"));
                    LWErrorHandler.LogErrorToFile(Localize.GetLocalText(0, "Unable to connect to the email service"),
                        Error.SECURITY_LEVEL.Moderate.ToString(), Error.LOG_TYPE.UNHANDLED.ToString(), Application.ProductName,
                        System.Reflection.Assembly.GetExecutingAssembly().FullName, System.Reflection.Assembly.GetExecutingAssembly().FullName,
                        "SendEMail.cs", "SendEMail");
                    return 6; //unable to connect to email service
                }

                if (ChkSendMailPriv())
                {
                    // SenderAddress is empty until GetServerConfig or the setter fills it; if it
                    // is still empty, no From address is set.
                    if (string.IsNullOrEmpty(strFrom))
                    {
                        strFrom = this.SenderAddress;
                    }

                    // Several From addresses are split and each overwrites the last, so "a@x;b@x"
                    // leaves b@x as sender.
                    SplitValidateEmails(strFrom, "From");
                    SplitValidateEmails(strTo, "To");
                    SplitValidateEmails(strCC, "CC");
                    SplitValidateEmails(strBCC, "BCC");
                    theMailMessage.Subject = strSubject;
                    theMailMessage.Body = strMsgBody;


                    // Reply-To takes the whole string as one address; it is not split on
                    // semicolons.
                    if (!string.IsNullOrEmpty(strReplyTo))
                        theMailMessage.ReplyTo = new LWMailAddress()
                        {
                            Address = strReplyTo
                        };

                    // A path that does not exist is skipped without notice; a trailing ';' yields
                    // an empty segment, and File.Exists("") is false, so it is skipped too.
                    if (!string.IsNullOrEmpty(strAttchments))
                    {
                        sAttachFile = strAttchments.Split(';');
                        foreach (String strAFile in sAttachFile)
                        {
                            if (File.Exists(strAFile))
                            {
                                using (var fileStream = File.OpenRead(strAFile))
                                {
                                    using (var memoryStream = new MemoryStream())
                                    {
                                        fileStream.CopyTo(memoryStream);
                                        // Each file is read fully into memory and named by its
                                        // file name only, so two paths ending in the same name
                                        // give two attachments with the same name.
                                        theMailMessage.Attachments.Add(new LWAttachment()
                                            {
                                                Name = Path.GetFileName(strAFile),
                                                Content = memoryStream.ToArray()
                                            });
                                    }
                                }
                            }
                        }
                    }

                    // Each send first passes the logon credentials to the service, then submits
                    // the message.
                    if (theEmailServiceProxy != null)
                    {
                        theEmailServiceProxy.ConnectToLWService(GetLWUser());
                        iReturn = theEmailServiceProxy.SendEmail(theMailMessage);
                    }
                }
                else
                {
                    SendMessage("No privilege for sending e-mail");
                    iReturn = 7; //no privilege for sending E-Mail
                }
            }
            catch (System.ServiceModel.FaultException<LWError> faultDetail)
            {
                // The typed fault must be caught before FaultException, its base class, and
                // CommunicationObjectFaultedException before CommunicationException. The service's
                // error details are logged only when present; otherwise nothing is logged and 0 is
                // returned.
                LWError lwErrPrp = faultDetail.Detail;
                if (lwErrPrp != null)
                {
                    LWErrorHandler.LogErrorToDB(lwErrPrp.ErrorMessage, Error.SECURITY_LEVEL.Moderate.ToString(),
                        Error.LOG_TYPE.CAUGHT.ToString(), lwErrPrp.ApplicationName, lwErrPrp.AssemblyName,
                        lwErrPrp.AssemblyVersion, lwErrPrp.ClassName, lwErrPrp.MethodName);
                }
            }
            catch (System.ServiceModel.FaultException fe)
            {
                // In every catch below, the error is logged, no desktop message is posted, and the
                // method returns iReturn unchanged.
                LWErrorHandler.LogErrorToDB(fe, Error.SECURITY_LEVEL.Moderate.ToString(),
                    Error.LOG_TYPE.CAUGHT.ToString());
            }
            catch (System.ServiceModel.CommunicationObjectFaultedException cofe)
            {
                LWErrorHandler.LogErrorToDB(cofe, Error.SECURITY_LEVEL.Moderate.ToString(),
                    Error.LOG_TYPE.CAUGHT.ToString());
            }
            catch (System.ServiceModel.CommunicationException ce)
            {
                LWErrorHandler.LogErrorToDB(ce, Error.SECURITY_LEVEL.Moderate.ToString(),
                    Error.LOG_TYPE.CAUGHT.ToString());
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.Major.ToString(),
                    Error.LOG_TYPE.UNHANDLED.ToString());
            }
            return iReturn;
        }

        /// <summary>
        /// Posts a desktop message from the current user to the same user, through the COM wrapper
        /// when the string constructor supplied a connection string, otherwise through
        /// MessageQueue.
        /// </summary>
        private void SendMessage(string strMessage)
        {
            if (!string.IsNullOrEmpty(strConnectionString))
            {
                MessageQueueCOMWrapper.CreateNewMessage(MessageQueue.MESSAGE_TYPE.DESKTOP.ToString(),
                    LogonInfo.UserInitials, LogonInfo.UserInitials, strMessage, "",
                    "", "", Convert.ToString(LogonInfo.UserID), strConnectionString);
            }
            else
            {
                MessageQueue.CreateNewMessage(MessageQueue.MESSAGE_TYPE.DESKTOP.ToString(),
                    LogonInfo.UserInitials, LogonInfo.UserInitials, strMessage, "",
                    "", "", Convert.ToString(LogonInfo.UserID));
            }
        }

        /// <summary>
        /// This method is to spilt the semi colon ( ; ) separated email 
        /// addresses and add them to the mail message by type.
        /// </summary>
        /// <param name="emails"> Semi Colon ( ; ) separated email addresses</param>
        private void SplitValidateEmails(string emails, string type)
        {
            // Splits on ';' and adds each segment as it stands, with no trimming or format check:
            // "a@x; b@x" adds " b@x" with a leading space, and "a@x;" adds an empty address. The
            // type is matched case-insensitively; an unknown type adds nothing.
            try
            {
                if (!string.IsNullOrEmpty(emails))
                {
                    string[] emailStrings = emails.Split(';');
                    foreach (string email in emailStrings)
                    {
                        switch (type.ToUpperInvariant())
                        {
                            case "FROM":
                                theMailMessage.From = new LWMailAddress() { Address = email };
                                break;
                            case "TO":
                                theMailMessage.To.Add(new LWMailAddress() { Address = email });
                                break;
                            case "CC":
                                theMailMessage.CC.Add(new LWMailAddress() { Address = email });
                                break;
                            case "BCC":
                                theMailMessage.Bcc.Add(new LWMailAddress() { Address = email });
                                break;
                        }
                    }
                }
            }
            catch
            {
                // Rethrows with the original stack so the caller's handlers in SendEMail log the
                // error.
                throw;
            }
        }
    }
}
