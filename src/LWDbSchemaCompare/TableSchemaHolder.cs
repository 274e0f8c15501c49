/*
 * Caches the primary key column names of each table, reading them once per table name through an
 * OleDb connection. A single lazily created instance owns a static dictionary from table name to
 * TablePrimaryColumns. The indexer looks in the dictionary first. On a miss, it runs a query that
 * returns no rows and takes the key names from its metadata. TheConnection must be set before the
 * first lookup of any table other than AUDITTRAIL.
 */
namespace LWDbSchemaCompare
{
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System;
    using System.Text;
    using System.Data.OleDb;

    public class TableSchemaHolder
    {
        #region Members

        private static TableSchemaHolder _instance = null;

        private static object syncLock = new object();

        /// <summary>
        /// Keys use the default case-sensitive comparison, so "Orders" and "ORDERS" are cached and
        /// queried separately.
        /// </summary>
        private static Dictionary<string, TablePrimaryColumns> primarySchema = null;

        public OleDbConnection TheConnection { get; set; }

        public string DatabaseType { get; set; }
        #endregion

        #region Properties
        public static TableSchemaHolder Instance
        {
            get
            {
                // Only creation is locked: the first caller builds the instance, and every later
                // call returns that same object.
                lock (syncLock)
                {
                    if (_instance == null)
                    {
                        _instance = new TableSchemaHolder();
                    }                    
                }

                return _instance;
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public TablePrimaryColumns this[string tableName]
        {
            get
            {
                if (primarySchema == null)
                {
                    throw new InvalidOperationException();
                }

                // A miss runs one query and stores the result, so later lookups of the same name
                // do not query again.
                if (!primarySchema.ContainsKey(tableName))
                {
                    FillPrimaryColumns(tableName);
                }

                return primarySchema[tableName];
            }
            private set
            {
                if (primarySchema.ContainsKey(tableName))
                {
                    primarySchema[tableName] = value;
                }
                else
                {
                    primarySchema.Add(tableName, value);
                }
            }
        }
        #endregion

        #region Private Methods

        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        private void FillPrimaryColumns(string tableName)
        {
            StringBuilder lastSql = new StringBuilder();
            try
            {
                TablePrimaryColumns columns = new TablePrimaryColumns();
                
                // AUDITTRAIL, in any letter case, gets KEYCOUNTER as its only key column without
                // touching the database.
                if (tableName.ToUpper() == "AUDITTRAIL")
                {
                    columns.Columns.Add(Convert.ToString("KEYCOUNTER", CultureInfo.InvariantCulture));
                }
                else
                {
                    // The always-false condition returns no rows, only the column metadata. The
                    // table name is pasted into the SQL exactly as passed.
                    lastSql.Append("SELECT * FROM " + tableName + " WHERE 1 != 1");

                    using (OleDbCommand cmd = TheConnection.CreateCommand())
                    {
                        cmd.CommandText = lastSql.ToString();
                        cmd.Connection = TheConnection;

                        try
                        {
                            // Open is called every time, so the connection must be closed on
                            // entry, because OleDb throws if it is already open.
                            TheConnection.Open();
                            using (OleDbDataReader dr = cmd.ExecuteReader(System.Data.CommandBehavior.KeyInfo))
                            {
                                // KeyInfo makes the schema table carry the ISKEY flag, and rows
                                // flagged true give the key names in schema order. A table with no
                                // key yields an empty list, which is still cached.
                                foreach (var r in dr.GetSchemaTable().AsEnumerable().Where(p => Convert.ToBoolean(p["ISKEY"], CultureInfo.InvariantCulture) == true))
                                    {
                                        columns.Columns.Add(Convert.ToString(r["COLUMNNAME"], CultureInfo.InvariantCulture));
                                    }
                            }
                        }
                        catch
                        {
                            throw;
                        }
                        finally
                        {
                            if (TheConnection.State == System.Data.ConnectionState.Open)
                            {
                                TheConnection.Close();
                            }
                        }
                    }
                }
               
                // The entry is stored only after a successful read, so a failed lookup is tried
                // again on the next request.
                primarySchema.Add(tableName, columns);
            }
            catch (Exception ex)
            {
                // Attaches the query text under LASTSQL unless that key already exists. For the
                // AUDITTRAIL branch the text is empty.
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", lastSql.ToString());
                }

                throw ex;
            }
        }
        #endregion

        private TableSchemaHolder()
        {
            primarySchema = new Dictionary<string, TablePrimaryColumns>();
        }        
    }
}
