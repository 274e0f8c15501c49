using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;

namespace LWPlatform
{
    /// <summary>
    /// Class which handling the User Password Data See this record to pass detail.
    /// </summary>
    /// <returns>Return value is assigning to another component.</returns>
    public class UserManagement
    {
        private Database theConn;

        /// <summary>
        /// Metho which check whether the user has privilaged to change the password.
        /// </summary>
        /// <param name="userNumber"></param>
        /// <param name="strDatabaseName"></param>
        /// <returns>Return value is assigning to another component.</returns>
        public bool IsUserHasPrivileged(int userNumber, string strDatabaseName)
        {
            try
            {
                theConn = LogonInfo.CreateDatabase();
                object countValue = theConn.ExecuteScalar(CommandType.Text, "SELECT URVALUE FROM URESOURCE WHERE UNUMBER = " + userNumber + " AND URTYPE = 'PRIV' AND URVALUE = 'CHANGEPASSWORD'");
                if (countValue != null)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.FILE.ToString());
            }
            return false;
        }

        /// <summary>
        /// Methoz whcih handles the UserNumber to get the User Details.
        /// </summary>
        /// <param name="strUserID"></param>
        /// <param name="strDatabaseName"></param>
        /// <returns>Return value is assigning to another component.</returns>
        public int GetUserNumber(string strUserID, string strDatabaseName)
        {
            int userNumber = 0;
            string strCommandString = string.Empty;
            try
            {
                theConn = LogonInfo.CreateDatabase();
                strCommandString = "SELECT UNUMBER FROM USERHEAD WHERE UPPER(INITIALS) = '" + strUserID.Trim().Replace("'", "''").ToUpperInvariant() + "'";
                object resultValue = theConn.ExecuteScalar(CommandType.Text, LogonInfo.GetCommandString(strCommandString));
                if (resultValue != null)
                {
                    userNumber = Convert.ToInt32(resultValue);
                }
                
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.FILE.ToString());
            }
            return userNumber;
        }

        /// <summary>
        /// Method which check whether use rchanged the old password and changed with new password.
        /// </summary>
        /// <param name="userNumber"></param>
        /// <param name="strOldPassword"></param>
        /// <param name="strNewPassword"></param>
        /// <param name="strDatabaseName"></param>
        /// <returns>Return value is assigning to another component.</returns>
        public bool ChangePassword(int userNumber, string strOldPassword, string strNewPassword, string strDatabaseName)
        {
            string strCommandString = string.Empty;
            try
            {
                theConn = LogonInfo.CreateDatabase();
                strCommandString = "UPDATE USERHEAD SET ENCRYPT_PWD = '" + EncryptPW.GetMd5Hash(strNewPassword) + "' WHERE UNUMBER = " + userNumber;
                theConn.ExecuteScalar(CommandType.Text, LogonInfo.GetCommandString(strCommandString));
                return true;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.FILE.ToString());
                return false;
            }
        }

        /// <summary>
        /// Method to check whether the entered password is valid or not
        /// </summary>
        /// <param name="userNumber"></param>
        /// <param name="strPassword"></param>
        /// <param name="strDatabaseName"></param>
        /// <returns>Return value is assigning to another component.</returns>
        public bool IsValidPassword(int userNumber, string strPassword, string strDatabaseName)
        {
            string strCommandString = string.Empty;
            try
            {
                theConn = LogonInfo.CreateDatabase();
                strCommandString = "SELECT UNUMBER FROM USERHEAD WHERE UNUMBER = " + userNumber + " AND ENCRYPT_PWD = '" + EncryptPW.GetMd5Hash(strPassword) + "'";
                object resultValue = theConn.ExecuteScalar(CommandType.Text, LogonInfo.GetCommandString(strCommandString));
                if (resultValue != null)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.CRITICAL.ToString(), Error.LOG_TYPE.FILE.ToString());
            }
            return false;
        }
    }
}
