using System;
using System.Data;
using System.Data.Common;
using System.Globalization;

using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWBusinessLayer
{
    /// <summary>
    /// Reads system settings from SYSMGR: one row per option (SYSMGROPT) with a text (SYSMGRVAL),
    /// a flag (SYSMGRBVAL) and a number (SYSMGRLVAL) value.
    /// </summary>
    public class SysMgrSettings
    {
        /// <summary>
        /// All SYSMGR rows of the option.
        /// </summary>
        public static DataTable GetSysMgrValueBySYSMGROPT(Database theConnection, string sysMgrOption)
        {
            using (DbCommand command = CreateCommand(theConnection, "SELECT * FROM SYSMGR WHERE SYSMGROPT = ?", sysMgrOption))
            {
                return theConnection.ExecuteDataSet(command).Tables[0];
            }
        }

        /// <summary>
        /// Layout of new login batch numbers, such as YYMMDDXXX (option LOGINBATCHID).
        /// </summary>
        public static string GetLoginBatchIDFormat(Database theConnection)
        {
            return Convert.ToString(GetValue(theConnection, "SYSMGRVAL", "LOGINBATCHID", null), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The last login batch number, which LoginBatchGenerator.SaveLoginBatchID stores in
        /// option LOGINBATCHNAME.
        /// </summary>
        public static string GetLoginBatchID(Database theConnection)
        {
            return Convert.ToString(GetValue(theConnection, "SYSMGRVAL", "LOGINBATCHNAME", null), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Status given to samples when they are logged in (option INITIALLOGINSTATUS).
        /// </summary>
        public static string GetInitialLoginStatus(Database theConnection, string databaseType)
        {
            return Convert.ToString(GetValue(theConnection, "SYSMGRVAL", "INITIALLOGINSTATUS", databaseType), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Department given to samples when they are logged in (option LOGINDEPT).
        /// </summary>
        public static string GetLoginDept(Database theConnection, string databaseType)
        {
            return Convert.ToString(GetValue(theConnection, "SYSMGRVAL", "LOGINDEPT", databaseType), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Priority given to samples when they are logged in (option LOGINPRIORITY); 0 when unset.
        /// </summary>
        public static int GetloginPriority(Database theConnection, string databaseType)
        {
            object value = GetValue(theConnection, "SYSMGRLVAL", "LOGINPRIORITY", databaseType);
            return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// One value column of an option's row; null when there is no row.
        /// </summary>
        private static object GetValue(Database theConnection, string valueColumn, string sysMgrOption, string databaseType)
        {
            string commandString = "SELECT " + valueColumn + " FROM SYSMGR WHERE SYSMGROPT = ?";
            if (databaseType != null)
            {
                commandString = CommonFunctions.GetCommandString(commandString, databaseType);
            }

            using (DbCommand command = CreateCommand(theConnection, commandString, sysMgrOption))
            {
                return theConnection.ExecuteScalar(command);
            }
        }

        private static DbCommand CreateCommand(Database theConnection, string commandString, string sysMgrOption)
        {
            DbCommand command = theConnection.GetSqlStringCommand(commandString);
            theConnection.AddInParameter(command, "SYSMGROPT", DbType.String, sysMgrOption);
            return command;
        }
    }
}
