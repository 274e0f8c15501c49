/*
 * Wraps Enterprise Library database creation: by configured name through DatabaseFactory, or from
 * a raw connection string over the OLE DB provider.
 */
using System.Data.OleDb;

using LWBusinessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWSIMCServer
{
    class LWConnection
    {
        #region Fields

        private string databaseType;
        #endregion

        #region Properties

        public string DatabaseType
        {
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(databaseType); }
            set { databaseType = CommonFunctions.FixSingleQuotes4SQL(value); }
        }

        #endregion

        #region Methods

        public static Database GetConnection(string dbName)
        {
            return DatabaseFactory.CreateDatabase(dbName);
        }

        /// <summary>
        /// Builds a GenericDatabase straight from the given connection string with OleDbFactory, so
        /// no configuration entry is needed; the flag only selects this overload.
        /// </summary>
        public static Database GetConnection(string connString, bool compatibility)
        {
            return new GenericDatabase(connString, OleDbFactory.Instance);
        }

        #endregion

    }
}
