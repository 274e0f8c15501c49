/*
 * Wraps an Enterprise Library database object, built over the OLE DB provider from a given
 * connection string, together with a database type label that callers set themselves.
 */
using System.Data.Common;

namespace ExplorerBusiness
{
    class LWConnectionClass
    {
        #region Private Members
        Microsoft.Practices.EnterpriseLibrary.Data.Database lWConnection;
        string databaseType;
        #endregion

        #region Public Properties
        public Microsoft.Practices.EnterpriseLibrary.Data.Database LWConnection
        {
            get
            {
                return lWConnection;
            }
            set
            {
                lWConnection = value;
            }
        }

        /// <summary>
        /// Nothing in this class assigns this, so it stays null until a caller sets it.
        /// </summary>
        public string DatabaseType
        {
            get
            {
                return databaseType;
            }
            set
            {
                databaseType = value;
            }
        }
        #endregion


        #region Constructor
        public LWConnectionClass(string strConnectionString)
        {
            Microsoft.Practices.EnterpriseLibrary.Data.GenericDatabase objLWConnection;
            // Passing OleDbFactory routes all commands through OLE DB, so the string must be an
            // OLE DB connection string.
            objLWConnection = new Microsoft.Practices.EnterpriseLibrary.Data.GenericDatabase(strConnectionString, System.Data.OleDb.OleDbFactory.Instance);

            lWConnection = objLWConnection;
        }
        #endregion
    }
}
