/*
 * Creates Enterprise Library Database objects, either from a named configuration entry through
 * DatabaseFactory or from a connection string over the OLE DB provider factory.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.OleDb;
using System.Data.Common;

namespace LWCalculationEngine
{
    class LWConnection
    {
        public static Database GetConnection(string databaseName)
        {
            return DatabaseFactory.CreateDatabase(databaseName);
        }

        public static Database GetConnection(string connString, Boolean compatibility)
        {
            return new GenericDatabase(connString, OleDbFactory.Instance);
        }
    }
}
