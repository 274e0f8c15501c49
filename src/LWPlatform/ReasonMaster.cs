/*
 * Reads and edits the REASONMASTER list of reason texts and the SYSMGR option values through a
 * Database passed in at construction. Each method builds SQL text, doubling single quotes in
 * string arguments, and runs it on that shared connection, with the strSQL field reused as scratch
 * space by the public methods. Errors are logged to the database and turned into a fallback
 * result: an empty table, false, 0, or no action.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
namespace LWPlatform
{
   public class ReasonMaster
    {
        private Database theConnection;
        string strSQL;

        public ReasonMaster(Database theConn)
        {
            this.theConnection = theConn;
        }
        /// <summary>
        /// Columns are ReasonID and Reason (aliased from ReasonDesc), in ReasonOrder order; an
        /// empty table comes back when the result has no table or the query fails.
        /// </summary>
        public DataTable GetReasons()
        {
            try 
            {
                DataTable dtReason = new DataTable();
                strSQL = "SELECT ReasonID,ReasonDesc AS Reason FROM REASONMASTER ORDER BY ReasonOrder";
                DataSet dsReason = theConnection.ExecuteDataSet(CommandType.Text, strSQL);
                if (dsReason.Tables.Count > 0) 
                {
                    dtReason = dsReason.Tables[0];                
                }
                return dtReason;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.Medium.ToString(),Error.LOG_TYPE.WINDOW.ToString ());
                return new DataTable();
            }
        }
        /// <summary>
        /// Returns true both when the reason is inserted and when an identical description already
        /// exists; false only when an exception is caught.
        /// </summary>
        public bool AddReason(string strReason)
        {
            try
            {      
                // IsReasonExist returns false on its own errors, so a failed check still leads on
                // to the insert attempt.
                if(!IsReasonExist(strReason,theConnection))
                {
                    // The new reason goes after the current count: with 3 rows the count is 3 and
                    // ReasonOrder becomes 4. The timestamp text comes from QueryDateTime for the
                    // current database type.
                    int shOrder = Convert.ToInt32(theConnection.ExecuteScalar(CommandType.Text, "SELECT COUNT(ReasonID) FROM REASONMASTER")) + 1;

                    // Quotes are doubled so a text like it's is stored as the literal 'it''s'.
                    strSQL = "INSERT INTO REASONMASTER(ReasonDesc,UseTimeStamp,ReasonOrder) VALUES ('" + strReason.Replace("'", "''") + "'," + LWAuthenticateUtility.QueryDateTime(DateTime.Now, LogonInfo.DatabaseType) + "," + shOrder + ")";
                    theConnection.ExecuteNonQuery(CommandType.Text, strSQL);
                    
                }
                return true;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.Medium.ToString(),Error.LOG_TYPE.WINDOW.ToString ());
                return false;
            }
        }
        public bool DeleteReason(int iReasonID)
        {
            try 
            {
                // Other rows keep their ReasonOrder values; an id that matches no row affects
                // nothing and still returns true.
                strSQL = "DELETE FROM REASONMASTER WHERE REASONID = " + iReasonID;
                theConnection.ExecuteNonQuery(CommandType.Text, strSQL);
                return true;
            }
            catch(Exception ex)
            {
                 LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.Medium.ToString(),Error.LOG_TYPE.WINDOW.ToString ());
                 return false;
            }
        }
        public bool UpdateReason(int iReasonID, string strReason)
        {
            try 
            {
                // Returns true even when no row has that id; the new description is not checked
                // against existing ones here.
                strSQL = "UPDATE REASONMASTER SET ReasonDesc = '" + strReason.Replace("'", "''") + "' WHERE REASONID = " + iReasonID + "";
                theConnection.ExecuteNonQuery(CommandType.Text, strSQL);
                return true;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.Medium.ToString(), Error.LOG_TYPE.WINDOW.ToString());
                return false;
            }
        }
        /// <summary>
        /// Takes the connection as a parameter, and the local strSQL shadows the field; matching is
        /// exact REASONDESC equality as the database compares it.
        /// </summary>
        private bool IsReasonExist(string strReason, Database theConnection)
        {
            string strSQL = string.Empty;
            try
            {
                strSQL = "SELECT REASONID FROM REASONMASTER WHERE REASONDESC = '" + strReason.Replace("'", "''") + "'";
                object reasonId = theConnection.ExecuteScalar(CommandType.Text, strSQL);
                if (reasonId != null && reasonId != DBNull.Value)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.Medium.ToString(), Error.LOG_TYPE.WINDOW.ToString());
                return false;
            }
        }
        public int GetReasonSetting(string strReasonSettingOption)
        {
            string strSQL = string.Empty;
            int reasonSetting = 0;
            try
            {
                // A null option name is treated as an empty string.
                strSQL = "SELECT SYSMGRBVAL FROM SYSMGR WHERE  SYSMGROPT = '" + (strReasonSettingOption ?? string.Empty).Replace("'", "''") + "'";
                object settingValue = theConnection.ExecuteScalar(CommandType.Text, strSQL);
                // Returns 0 when the option has no row, its value is null, or the query fails;
                // otherwise the first row's value is converted to int.
                if (settingValue != DBNull.Value && settingValue != null)
                {
                    reasonSetting = Convert.ToInt32(settingValue);
                }            
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.Medium.ToString(), Error.LOG_TYPE.WINDOW.ToString());
               
            }
            return reasonSetting;
        }
        public void SaveReasonSetting(int iValue, string strReasonSettingOption)
        {

            try
            {
                // An option with no SYSMGR row is not created, so the update changes nothing;
                // failures are only logged and the caller gets no signal.
                strSQL = "UPDATE SYSMGR SET SYSMGRBVAL=" + iValue + " WHERE  SYSMGROPT = '" + (strReasonSettingOption ?? string.Empty).Replace("'", "''") + "'";
                theConnection.ExecuteNonQuery(CommandType.Text, strSQL);
            }
            catch (Exception ex)
            {
                LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.Medium.ToString(), Error.LOG_TYPE.WINDOW.ToString());
            }
            
        }
    }
}
