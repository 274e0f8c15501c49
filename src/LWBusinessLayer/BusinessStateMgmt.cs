using System;
using System.Data;
using System.Data.Common;
using System.Globalization;

using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWBusinessLayer
{
    /// <summary>
    /// Business states of the lab objects: an object type whose states are set up in STATEMASTER
    /// (NULL, ACTIVE, RETIRED by default, see LWObjectsConfiguration) keeps its state in the
    /// CURRENT_STATE column of its rows.
    /// </summary>
    public class BusinessStateMgmt
    {
        /// <summary>
        /// Filter that keeps the rows of an object type in its ACTIVE state, starting with the
        /// column name so a caller may put a table name before it. Empty when the object type has
        /// no ACTIVE state, so its rows are not filtered.
        /// </summary>
        public static string GetActiveStateQuery(string objectType, Database theConnection)
        {
            if (theConnection == null)
            {
                return string.Empty;
            }

            using (DbCommand command = theConnection.GetSqlStringCommand("SELECT COUNT(*) FROM STATEMASTER WHERE OBJECTTYPE = ? AND STATENAME = 'ACTIVE'"))
            {
                theConnection.AddInParameter(command, "OBJECTTYPE", DbType.String, objectType);
                bool isStateManaged = Convert.ToInt32(theConnection.ExecuteScalar(command), CultureInfo.InvariantCulture) > 0;
                return isStateManaged ? "CURRENT_STATE = 'ACTIVE'" : string.Empty;
            }
        }
    }
}
