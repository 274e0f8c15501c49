/*
 * Serves as the base for a database object that reads its column list and primary key columns from
 * a live OLE DB connection and compares both against another instance. GatherData fills the
 * columns hashtable by querying user_tab_columns for Oracle or the OLE DB Columns schema rowset
 * otherwise. It then fills the primary key on the same open connection. CompareTo and
 * ComparePrimaryKeysTo report mismatches as DBDifferences entries, relabelled with this object's
 * name and a table suffix on their status. Both sides must have gathered their data before
 * comparing, since the comparisons only read the hashtables.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace LWDbSchemaCompare
{
    /// <summary>
    /// Represents a database object that has a list of columns
    /// </summary>
    public abstract class DatabaseObject : IDisposable
    {        
        private string name;
        private Int32 id;
        /// <summary>
        /// Maps column name to the column object built in GetColumnData; the column comparison
        /// looks entries up by this key.
        /// </summary>
        private Hashtable columns;
        /// <summary>
        /// Created empty in the constructor and filled by GatherPrimaryKeyData.
        /// </summary>
        private PrimaryKey primaryKey;


        /// <summary>
        /// Gets or sets the name of the database object
        /// </summary>
        public string Name 
        {       
            get 
            {
                return name;
            }

            set 
            { 
                name = value; 
            }
        }

        /// <summary>
        /// Gets or sets the Id of the database object
        /// </summary>
        public Int32 Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Gets columns belonging to this database object
        /// </summary>
        public Hashtable Columns
        {
            get { return columns; }
        }

        /// <summary>
        /// Instantiate a new DatabaseObject
        /// </summary>
        /// <param name="name">The name of the object</param>
        /// <param name="id">The id of the object</param>
        protected DatabaseObject(string name, int id)
        {
            this.name = name;
            this.id = id;
            // Both collections exist from construction, so comparing before GatherData sees empty
            // sets rather than null.
            columns = new Hashtable();
            primaryKey = new PrimaryKey();
        }


        [System.Diagnostics.DebuggerStepThrough]
        ~DatabaseObject()
        {
            // Passing false skips the managed branch of Dispose, so the finalizer leaves the
            // primary key untouched.
            Dispose(false);
        }


        /// <summary>
        /// Gets the columns of this database object
        /// </summary>
        /// <param name="connString">The connection string to the database</param>
        public virtual void GatherData(string connString, string databaseType)
        {
            // Derived classes can override this; the primary key is gathered from inside
            // GetColumnData, not here.
            GetColumnData(connString, databaseType);
        }


        /// <summary>
        /// Gets the columns of this database object
        /// </summary>
        /// <param name="connString">The connection string to the database</param>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        private void GetColumnData(string connString, string databaseType)
        {
            StringBuilder sqlQuery = new StringBuilder();
            DataTable oledbSchemaTable = null;

            try
            {
                using (OleDbConnection conn = new OleDbConnection(connString))
                {
                    conn.Open();
                    // Case-insensitive test on the type name; anything other than ORACLE goes down
                    // the OLE DB schema rowset branch.
                    if (databaseType.ToUpperInvariant().Equals("ORACLE", StringComparison.Ordinal))
                    {
                        sqlQuery.Append("Select COLUMN_NAME, DATA_TYPE, DATA_LENGTH, DATA_PRECISION, DATA_SCALE ,DATA_DEFAULT,NULLABLE ");
                        // The table name is bound to the positional ? parameter, and
                        // user_tab_columns lists only tables owned by the connected user.
                        sqlQuery.Append("From user_tab_columns  Where table_name = ?");

                        using (var odAdapter = new OleDbDataAdapter(sqlQuery.ToString(), conn))
                        {
                            odAdapter.SelectCommand.Parameters.AddWithValue("?", name);
                            oledbSchemaTable = new DataTable();
                            oledbSchemaTable.Locale = CultureInfo.InvariantCulture;
                            odAdapter.Fill(oledbSchemaTable);
                            foreach (DataRow column in oledbSchemaTable.Rows)
                            {
                                // DATA_DEFAULT only matters for being present: null gives false
                                // and any value gives true. NULLABLE "Y" in any case gives true.
                                // Null length, precision or scale become 0, and the data type is
                                // kept as its text name.
                                OracleColumn theColumn = new OracleColumn(column["COLUMN_NAME"].ToString(),
                                    Convert.ToBoolean((column["DATA_DEFAULT"] == DBNull.Value || column["DATA_DEFAULT"] == null ? 0 : 1), CultureInfo.InvariantCulture),
                                    (Convert.ToString(column["NULLABLE"], System.Globalization.CultureInfo.InvariantCulture).ToUpperInvariant() == "Y" ? true : false),
                                    Convert.ToString(column["DATA_TYPE"], CultureInfo.InvariantCulture),
                                    Convert.ToDouble(column["DATA_LENGTH"] == DBNull.Value ? 0 : column["DATA_LENGTH"], CultureInfo.InvariantCulture),
                                    Convert.ToDouble(column["DATA_PRECISION"] == DBNull.Value ? 0 : column["DATA_PRECISION"], CultureInfo.InvariantCulture),
                                    Convert.ToDouble(column["DATA_SCALE"] == DBNull.Value ? 0 : column["DATA_SCALE"], CultureInfo.InvariantCulture));
                                // Keyed by column name, so a repeated name replaces the earlier
                                // entry.
                                columns[theColumn.Name] = theColumn;
                            }
                        }
                    }
                    else
                    {
                        // Columns restrictions are catalog, schema, table and column name; fixing
                        // only the table name returns matching tables' columns from every schema
                        // the connection can see.
                        Object[] restrictions = new Object[] { null, null, name, null };
                        oledbSchemaTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, restrictions);

                        foreach (DataRow column in oledbSchemaTable.Rows)
                        {
                            // Here DATA_TYPE is the numeric OLE DB type code, unlike the Oracle
                            // branch, which keeps the type name as text; null lengths and
                            // precisions become 0.
                            SQLColumn theColumn = new SQLColumn(column["COLUMN_NAME"].ToString(),
                                Convert.ToBoolean(column["COLUMN_HASDEFAULT"], CultureInfo.InvariantCulture),
                                Convert.ToBoolean(column["IS_NULLABLE"], CultureInfo.InvariantCulture),
                                Convert.ToDouble(column["DATA_TYPE"], CultureInfo.InvariantCulture),
                                Convert.ToDouble(column["CHARACTER_MAXIMUM_LENGTH"] == DBNull.Value ? 0 : column["CHARACTER_MAXIMUM_LENGTH"], CultureInfo.InvariantCulture),
                                Convert.ToDouble(column["NUMERIC_PRECISION"] == DBNull.Value ? 0 : column["NUMERIC_PRECISION"], CultureInfo.InvariantCulture),
                                Convert.ToDouble(column["NUMERIC_SCALE"] == DBNull.Value ? 0 : column["NUMERIC_SCALE"], CultureInfo.InvariantCulture),
                                Convert.ToDouble(column["DATETIME_PRECISION"] == DBNull.Value ? 0 : column["DATETIME_PRECISION"], CultureInfo.InvariantCulture));
                            columns[theColumn.Name] = theColumn;
                        }
                    }
                    // Runs on the still-open connection, so the key query needs no second
                    // connection.
                    GatherPrimaryKeyData(conn);
                }
            }
            catch (Exception ex)
            {
                // Records the query text under LASTSQL only if it is not yet set, so a failure
                // inside GatherPrimaryKeyData keeps that method's own SELECT text.
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sqlQuery.ToString());
                }
                throw ex;
            }
            finally
            {
                if (oledbSchemaTable != null)
                {
                    oledbSchemaTable.Dispose();
                }
            }
        }

        /// <summary>
        /// Gets the Ids of the columns that make up the primary key of this database object
        /// </summary>
        /// <param name="conn">The connection to the database</param>
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        private void GatherPrimaryKeyData(OleDbConnection conn)
        {
            // For audit trail the primary key is keycounter column.
            StringBuilder sqlQuery = new StringBuilder();

            try
            {
                // AUDITTRAIL gets a fixed single-column key, KEYCOUNTER, without querying the
                // database.
                if (name.ToUpper() == "AUDITTRAIL")
                {
                    PrimaryKeyColumn primaryKeyColumn;
                    primaryKeyColumn = new PrimaryKeyColumn(Convert.ToString("KEYCOUNTER", CultureInfo.InvariantCulture));
                    primaryKey.PrimaryKeyColumns.Add(Convert.ToString("KEYCOUNTER", CultureInfo.InvariantCulture), primaryKeyColumn);
                }
                else
                {
                    // The always-false filter returns no rows; the query runs only so that
                    // CommandBehavior.KeyInfo exposes key metadata in the reader's schema table.
                    sqlQuery.Append("SELECT * FROM " + name + " WHERE 1 != 1");
                    using (OleDbCommand sqlCmd = conn.CreateCommand())
                    {
                        sqlCmd.CommandText = sqlQuery.ToString();
                        sqlCmd.Connection = conn;
                        using (OleDbDataReader myReader = sqlCmd.ExecuteReader(CommandBehavior.KeyInfo))
                        {
                            var myTable = myReader.GetSchemaTable();
                            // Keeps schema rows whose ISKEY flag is true; a table without a
                            // primary key yields none, which leaves the key empty.
                            var columnEnumeration = (from p in myTable.AsEnumerable() where Convert.ToBoolean(p["ISKEY"], CultureInfo.InvariantCulture) select p);
                            foreach (DataRow pkCol in columnEnumeration)
                            {
                                PrimaryKeyColumn primaryKeyColumn;
                                primaryKeyColumn = new PrimaryKeyColumn(Convert.ToString(pkCol["COLUMNNAME"], CultureInfo.InvariantCulture));
                                // Hashtable.Add throws ArgumentException for a name already
                                // present, so gathering twice on the same object fails here, in
                                // either branch, instead of duplicating the key.
                                primaryKey.PrimaryKeyColumns.Add(Convert.ToString(pkCol["COLUMNNAME"], CultureInfo.InvariantCulture), primaryKeyColumn);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL") && ex.Data["LASTSQL"] == null)
                {
                    ex.Data.Add("LASTSQL", sqlQuery.ToString());
                }
                throw ex;
            }
        }

        /// <summary>
        /// Compares one database object to another
        /// </summary>
        /// <param name="obj">The database object to compare to</param>
        /// <returns>A boolean indicating whether the database object are the same or not</returns>
        public bool CompareTo(DatabaseObject obj, List<DBDifferences> diffs)
        {
            // Only columns are compared here; primary keys go through ComparePrimaryKeysTo, which
            // DBStructure calls separately.
            return CompareColumns(obj, diffs);
        }


        /// <summary>
        /// Run comparison of columns to another database object
        /// </summary>
        /// <param name="obj">The database object to compare to</param>
        /// <returns>A boolean indicating whether the database object are the same or not</returns>
        private bool CompareColumns(DatabaseObject obj, List<DBDifferences> diffs)
        {
            bool result;
            result = true;

            try
            {
                List<DBDifferences> newDiffs;

                newDiffs = new List<DBDifferences>();
                // A differing count stops the comparison with a single entry, and the extra or
                // missing column names are not reported; for example, 5 columns against 4 yields
                // one "field count is mismatch" entry.
                if (Columns.Values.Count != obj.Columns.Values.Count)
                {
                    diffs.Add(new DBDifferences(EntityType.Field, Name, "The field count is mismatch in '" + Name + "' table", DatabaseCategory.DESTINATION));
                    return false;
                }

                foreach (Column columnTemp in Columns.Values)
                {
                    newDiffs.Clear();
                    Column otherColumn;

                    // The lookup uses the exact key, so a name that differs only in case counts as
                    // missing.
                    otherColumn = obj.Columns[columnTemp.Name] as Column;
                    if (otherColumn == null)
                    {
                        diffs.Add(new DBDifferences(EntityType.Field, Name, "'" + columnTemp.Name + "' field is missing in '" + Name + "' table", DatabaseCategory.DESTINATION));
                        result = false;
                    }

                    if (!columnTemp.CompareTo(otherColumn, newDiffs))
                    {
                        // Entries from the column comparison take this table's name and get the
                        // table suffix on their status; for example, a status S on table ORDERS
                        // becomes "S 'ORDERS' table".
                        newDiffs.ForEach(delegate(DBDifferences item) { item.Name = Name; });
                        newDiffs.ForEach(delegate(DBDifferences item) { item.Status = item.Status + " '" + Name + "' table"; });

                        diffs.AddRange(newDiffs);
                        result = false;
                    }
                }
            }
            catch
            {
                throw;
            }
            // True only when every column was found by name and compared equal.
            return result;
        }

        /// <summary>
        /// Compares one database object to another
        /// </summary>
        /// <param name="obj">The database object to compare to</param>
        /// <returns>A boolean indicating whether the database object are the same or not</returns>
        public bool ComparePrimaryKeysTo(DatabaseObject obj, List<DBDifferences> diffs)
        {
            return ComparePrimaryKeys(obj, diffs);
        }

        /// <summary>
        /// Compares primary keys 
        /// </summary>
        /// <param name="obj">The database object to compare to</param>
        /// <returns>bool</returns>
        private bool ComparePrimaryKeys(DatabaseObject obj, List<DBDifferences> diffs)
        {
            List<DBDifferences> newDiffs;
            bool isCompleted;

            newDiffs = new List<DBDifferences>();
            isCompleted = primaryKey.ComparePrimaryKeys(obj.primaryKey, newDiffs);
            if (!isCompleted)
            {
                // Entries from the key comparison, including its count-mismatch entry, are
                // relabelled the same way: "Primary key 'ID' is missing in" on ORDERS becomes
                // "Primary key 'ID' is missing in 'ORDERS' table".
                newDiffs.ForEach(delegate(DBDifferences item) { item.Name = Name; });
                newDiffs.ForEach(delegate(DBDifferences item) { item.Status = item.Status + " '" + Name + "' table"; });
                diffs.AddRange(newDiffs);
            }

            return isCompleted;
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }



        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (primaryKey != null)
                {
                    // Disposing drops the key's column map; the columns hashtable is left as it
                    // is.
                    primaryKey.Dispose();
                }
            }
        }
    }
}
