/*
 * Builds Enterprise Library Database objects: one overload resolves a configured named database
 * through DatabaseFactory, and the other wraps a raw connection string with the OLE DB provider
 * factory.
 */
using System.Data.SqlClient;
using System.Data.OleDb;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWBusinessLayer;

namespace LWSIMCServer.LWPricingEngine
{
    class LWConnection
    {
        public static Database GetConnection(string databaseName)
        {
            {
                return DatabaseFactory.CreateDatabase(databaseName);
            }
        }


        public static Database GetConnection(string connString, bool compatibility)
        {
            return new GenericDatabase(connString, OleDbFactory.Instance);
        }
    }
}
