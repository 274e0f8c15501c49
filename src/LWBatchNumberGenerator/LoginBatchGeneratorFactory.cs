/*
 * Chooses and runs the batch ID generator that matches the format stored in the system settings,
 * and reads and writes two SYSMGR options directly. GetLoginBatchID asks CreateLoginBatch for a
 * generator on every call, and CreateLoginBatch reads the format again, so a changed setting takes
 * effect on the next call. CheckBatchNumModifySetting and SaveLoginBatchID run their own SQL. On
 * failure they attach the SQL text to the exception under the key LASTSQL before rethrowing it.
 */
using System;
using System.Data;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWBusinessLayer;

namespace LWBatchNumberGenerator
{
    /// <summary>
    /// Abstract factory contract: one generator lookup plus the two settings operations.
    /// </summary>
    public abstract class LoginBatchFactory
    {
        public abstract string GetLoginBatchID(Database theConnection);
        public abstract bool CheckBatchNumModifySetting(Database theConnection);
        public abstract bool SaveLoginBatchID(Database theConnection,String strBatchNumVal);
    }

    //create all batch factory
    public class LoginBatchGeneratorFactory : LoginBatchFactory //abstract factory
    {
        Database theConnection;
        /// <summary>
        /// Holds the last generator created; GetLoginBatchID replaces it on every call.
        /// </summary>
        LoginBatch theLoginBatch;
        #region CreateLoginBatch
        /// <summary>
        /// To generate the appropriate generator loginbatch
        /// </summary>
        /// <param name="theConnection"></param>
        /// <returns></returns>
        private LoginBatch CreateLoginBatch(Database theConnection)
        {
            try
            {
                this.theConnection = theConnection;
                // The format is upper-cased before matching, so letter case in the setting does
                // not matter; any unlisted value, including an empty one, falls through to
                // LoginBatchDefault. Each chosen constructor reads the settings again to load the
                // last ID.
                switch (SysMgrSettings.GetLoginBatchIDFormat(theConnection).ToUpper())
                {
                    case "MMDDYYHHNNSS":
                        theLoginBatch = new LoginBatchMMDDYYHHNNSS(theConnection);
                        break;
                    case "MMDDYY_HHNN":
                        theLoginBatch = new LoginBatchMMDDYY_HHNN(theConnection);
                        break;
                    case "MMDDYY":
                        theLoginBatch = new LoginBatchMMDDYY(theConnection);
                        break;
                    case "MMDDYYYY":
                        theLoginBatch = new LoginBatchMMDDYYYY(theConnection);
                        break;
                    case "MMDDHHNN":
                        theLoginBatch = new LoginBatchMMDDHHNN(theConnection);
                        break;
                    case "YYMMDDXXX":
                        theLoginBatch = new LoginBatchYYMMDDXXX(theConnection);
                        break;
                    case "YYMMXXXXX":
                        theLoginBatch = new LoginBatchYYMMXXXXX(theConnection);
                        break;
                    case "YMMXXXXX":
                        theLoginBatch = new LoginBatchYMMXXXXX(theConnection);
                        break;
                    case "YYMMXXXX":
                        theLoginBatch = new LoginBatchYYMMXXXX(theConnection);
                        break;
                    case "XXXXXXXX":
                        theLoginBatch = new LoginBatchXXXXXXXX(theConnection);
                        break;
                    case "YYYY-MM-DD-XXX":
                        theLoginBatch = new LoginBatchYYYY_MM_DD_XXX(theConnection);
                        break;
                    case "MMDDYYXXXX":
                        theLoginBatch = new LoginBatchMMDDYYXXXX(theConnection);
                        break;
                    case "XXXXXX":
                        theLoginBatch = new LoginBatchXXXXXX(theConnection);
                        break;
                    case "USR-YYYY-MM-DD":
                        theLoginBatch = new LoginBatchUSR_YYYY_MM_DD(theConnection);
                        break;
                    case "YYJJJXXX":
                        theLoginBatch = new LoginBatchYYJJJXXX(theConnection);
                        break;
                    default:
                        theLoginBatch = new LoginBatchDefault(theConnection);
                        break;

                }
                return theLoginBatch;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        public override string GetLoginBatchID(Database theConnection)
        {
            // A new generator is built per call, so the old ID it works from is whatever the
            // settings hold at that moment.
            theLoginBatch = CreateLoginBatch(theConnection);
            return theLoginBatch.GetLoginBatchID();
        }

        public override bool CheckBatchNumModifySetting(Database theConnection)
        { 
            bool isModifyAllowed=false;
            string strSQL=string.Empty;

            try
            {
                strSQL = "SELECT SYSMGRBVAL FROM SYSMGR WHERE SYSMGROPT = 'LOGINBATCHID_MODIFY'";
                // ExecuteScalar returns the first column of the first row; with no matching row it
                // is null and the result stays false.
                object storedValue = theConnection.ExecuteScalar(CommandType.Text, strSQL);
                if (storedValue != null && storedValue != DBNull.Value)
                {
                    // Only a stored value of -1 enables modification, so 0, 1 or any other number
                    // gives false; text that is not a number makes Convert.ToInt16 throw.
                    isModifyAllowed = Convert.ToInt16(storedValue) == -1 ? true : false;
                }
            }
            catch (Exception ex)
            {
                // The SQL is recorded only if no earlier handler set a non-null LASTSQL, so an
                // earlier value is kept.
                if (!ex.Data.Contains("LASTSQL"))
                {
                    ex.Data.Add("LASTSQL", strSQL);
                }
                else
                {
                    if (ex.Data["LASTSQL"] == null)
                        ex.Data["LASTSQL"] = strSQL;
                }
                throw ex;
            }
            return isModifyAllowed;
        }

        public override bool SaveLoginBatchID(Database theConnection, string strBatchNumVal)
        {
            bool isSaved = false;
            string strSQL = string.Empty;

            try
            {
                // With a null database nothing runs and false is returned.
                if (theConnection != null)
                {
                    // Single quotes are doubled so the value stays one SQL string literal, and
                    // null is written as an empty string.
                    strSQL = "UPDATE SYSMGR SET SYSMGRVAL='" + (strBatchNumVal ?? string.Empty).Replace("'", "''") + "' WHERE SYSMGROPT='LOGINBATCHNAME'";
                    theConnection.ExecuteNonQuery(CommandType.Text, strSQL);
                    // True is set once the statement runs without an exception, whether or not a
                    // LOGINBATCHNAME row existed to update.
                    isSaved = true;
                }
            }
            catch (Exception ex)
            {
                // Same LASTSQL tagging as in CheckBatchNumModifySetting.
                if (!ex.Data.Contains("LASTSQL"))
                {
                    ex.Data.Add("LASTSQL", strSQL);
                }
                else
                {
                    if (ex.Data["LASTSQL"] == null)
                        ex.Data["LASTSQL"] = strSQL;
                }
                throw ex;
            }
            return isSaved;
        }
    }
}
