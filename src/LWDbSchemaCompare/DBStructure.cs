/*
 * Loads the table, column and primary key structure of one database over OLE DB and compares it
 * with a second DBStructure, producing a list of DBDifferences. A caller builds each instance from
 * connection details and supplies the table names with SetTablesForSchemaComparison. It then calls
 * CompareTo, which builds connection strings through TestConnection where none exist yet, loads
 * both databases into their userTables hashtables and walks the tables with CompareObjects. The
 * overloads that take an ISampleArchiveCallBack also report progress: loading the source covers
 * 0–40 percent, loading the destination 40–80 and the table comparison 80–100.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using LWDataArchive.DataContract;
using LWDataArchive.Interface;

namespace LWDbSchemaCompare
{
    /// <summary>
    /// Represents a database
    /// </summary>
    public class DBStructure : IDisposable
    {
        /// <summary>
        /// Connection details copied from the constructor; TestConnection joins them into
        /// connString.
        /// </summary>
        private string datasource;
        private string databaseName;
        private string userID;
        private string pwd;
        /// <summary>
        /// Stays empty until TestConnection builds it, and the load methods open their connections
        /// with this value, so TestConnection has to run first, as both CompareTo overloads ensure.
        /// </summary>
        private string connString = string.Empty;
        /// <summary>
        /// Holds the upper-cased name of the database type enum; TestConnection and
        /// UserTable.GatherData branch on this text.
        /// </summary>
        private string databaseType = string.Empty;
        /// <summary>
        /// Maps upper-cased table name to its UserTable; the load methods add to it without
        /// clearing, so a second load overwrites entries with the same name and keeps the rest.
        /// </summary>
        private Hashtable userTables = null;
        /// <summary>
        /// Stays null until SetTablesForSchemaComparison runs; the load methods and CompareObjects
        /// read it without a null check, so that call must come before CompareTo.
        /// </summary>
        private Collection<string> tablesToCompare;
        #region Properties
        /// <summary>
        /// Gets tables that to be compared in Schema swill be set during object initailization.
        /// </summary>
        public Collection<string> TablesForSchemaComparison
        {
            get
            {
                return tablesToCompare;
            }
        }
        /// <summary>
        /// Gets the database type.
        /// </summary>
        public string DatabaseType
        {
            get
            {
                return this.databaseType;
            }

            private set
            {
                // Upper-casing here lets TestConnection compare against "SQL" with plain string
                // equality, whatever case the enum member name has.
                databaseType = value.ToUpperInvariant();
            }
        }
        /// <summary>
        /// Gets the connection string.
        /// </summary>
        public string ConnString
        {
            get
            {
                return connString;
            }
        }
        /// <summary>
        /// Gets the user tables.
        /// </summary>
        public Hashtable UserTables
        {
            get
            {
                return userTables;
            }
        }
        #endregion

        #region CTOR
        /// <summary>
        /// This constructor is used by DSC
        /// </summary>
        public DBStructure(LWDataArchive.DataContract.ConnectionManager theConnManager)
        {
            try
            {
                // With a null manager the connection fields stay null and DatabaseType stays
                // empty, so TestConnection later takes the non-SQL branch.
                if (theConnManager != null)
                {
                    datasource = theConnManager.DataSource;
                    databaseName = theConnManager.DatabaseName;
                    userID = theConnManager.UserName;
                    pwd = theConnManager.Password;
                    // Enum ToString yields the member name, which the setter upper-cases.
                    DatabaseType = theConnManager.DatabaseType.ToString();
                }
                userTables = new Hashtable();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This constructor is used by SDT
        /// </summary>
        public DBStructure(string datasource, string databaseName, string userID, string pwd, LWDataArchive.DataContract.ArchiveDatabaseType databaseType)
        {
            try
            {
                this.datasource = datasource;
                this.databaseName = databaseName;
                this.userID = userID;
                this.pwd = pwd;
                this.DatabaseType = databaseType.ToString();

                userTables = new Hashtable();
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Set the tables that has to compared in schema during object initailization.
        /// </summary>
        public void SetTablesForSchemaComparison(string[] tablesForComparison)
        {
            // The load methods match upper-cased catalog names against these entries with
            // Contains, so names must be given in upper case to be found; for example "Orders"
            // never matches the catalog table ORDERS. The entries also decide which missing-table
            // entries CompareObjects reports.
            tablesToCompare = new Collection<string>(tablesForComparison);
        }

        /// <summary>
        /// Tests the connection to this database based upon the connection string given
        /// </summary>
        /// <returns>A boolean indicating successfulness</returns>
        public bool TestConnection()
        {  
            bool result = false;
            try
            {
                // Any type other than SQL, including an empty one, gets the MSDAORA provider.
                if (DatabaseType == "SQL")
                {
                    // Builds the SQLOLEDB string from server, database, user and password; the
                    // string stays in connString even when the open below fails, so CompareTo will
                    // not rebuild it.
                    connString = "Provider=SQLOLEDB;SERVER=" + datasource + ";DATABASE=" + databaseName + ";UID=" + userID + ";PWD=" + pwd + ";";
                }
                else
                {
                    // For this provider the database name goes into Data Source and the datasource
                    // field is not used.
                    connString = "Provider=MSDAORA;Data Source=" + databaseName + ";User Id= " + userID + ";Password=" + pwd + ";";
                }


                using (OleDbConnection conn = new OleDbConnection(connString))
                {
                    try
                    {
                        // Opening the connection and letting the using block close it is the whole
                        // test; nothing is read from the database.
                        conn.Open();
                        result = true;
                    }
                    catch (OleDbException)
                    {
                        result = false;
                    }
                }
            }
            
            catch (System.ArgumentNullException)
            {
                result = false;
            }
            catch (Exception)
            {
                // Any other failure, such as a malformed connection string rejected by the
                // OleDbConnection constructor, also ends as false instead of propagating.
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Load the structure of this database
        /// </summary>
        public void LoadDatabaseStructure()
        {
            DataTable tableData = null;
            try
            {
                using (OleDbConnection conn = new OleDbConnection(connString))
                {
                    // OLE DB Tables restrictions are catalog, schema, table name and table type;
                    // only the type is fixed, to TABLE, so views and system tables are not
                    // returned.
                    Object[] restrictions = new Object[] { null, null, null, "TABLE" };
                    conn.Open();
                    tableData = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, restrictions);

                    foreach (DataRow table in tableData.Rows)
                    {
                        // Catalog names are upper-cased before the lookup, so case is ignored on
                        // the catalog side but not on the side of the configured list.
                        if (tablesToCompare.Contains(table["TABLE_NAME"].ToString().ToUpperInvariant()))
                        {
                            UserTable theTable = new UserTable(table["TABLE_NAME"].ToString().ToUpperInvariant(), 0);
                            // Keyed by the upper-cased name, so a second catalog row with the same
                            // name, for example from another schema, replaces the first.
                            userTables[theTable.Name] = theTable;
                        }
                    }

                    if (userTables.Values.Count > 0)
                    {
                        foreach (UserTable theUserTable in userTables.Values)
                        {
                            // Passes connString and DatabaseType so each table can open its own
                            // connection and pick the column query for the database type; the
                            // connection opened here stays open meanwhile.
                            theUserTable.GatherData(connString, DatabaseType);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (tableData != null)
                {
                    tableData.Dispose();
                }
            }
        }

        /// <summary>
        /// Load the structure of this database and report the progress
        /// </summary>
        public void LoadDatabaseStructure(DatabaseCategory theDatabaseCategory, ISampleArchiveCallBack theCallBack)
        {
            DataTable tableData = null;
            try
            {
                using (OleDbConnection conn = new OleDbConnection(connString))
                {
                    Object[] restrictions = new Object[] { null, null, null, "TABLE"};
                    conn.Open();

                    tableData = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, restrictions);
                    foreach (DataRow table in tableData.Rows)
                    {
                        if (tablesToCompare.Contains(table["TABLE_NAME"].ToString().ToUpperInvariant()))
                        {
                            UserTable theTable = new UserTable(table["TABLE_NAME"].ToString().ToUpperInvariant(), 0);
                            userTables[theTable.Name] = theTable;
                        }
                    }

                    // find the progress
                    int currentProgress = 0, totalTableCount = 0;
                    // Percentage uses integer division over the number of loaded tables, so the
                    // steps are uneven: with 3 tables the source reports 13, 26 and 40, and the
                    // destination 53, 66 and 80.
                    if (userTables.Values.Count > 0)
                    {
                        totalTableCount = userTables.Values.Count;
                        foreach (UserTable theUserTable in userTables.Values)
                        {
                            currentProgress++;
                            theUserTable.GatherData(connString, DatabaseType);
                            ArchiveProgress archiveProgress = new ArchiveProgress
                            {
                                StatusMessage = "Comparing database schema...",
                                Percentage = (theDatabaseCategory == DatabaseCategory.SOURCE ? ((currentProgress * 40) / totalTableCount) : (40 + ((currentProgress * 40) / totalTableCount)))
                                // Here for difference sources the first progress bar will be 0-40. It may be the 40-80 also based upon the enum.
                            };

                            // The callback is optional; without it the tables still load and only
                            // the progress messages are skipped.
                            if (theCallBack != null)
                            {
                                theCallBack.NotifyProgress(archiveProgress);
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (tableData != null)
                {
                    tableData.Dispose();
                }
            }
        }

        /// <summary>
        /// This method is used by SDT
        /// </summary>
        public List<DBDifferences> CompareTo(DBStructure db2, ISampleArchiveCallBack theCallback)
        {
            List<DBDifferences> results = new List<DBDifferences>();
            // A null counterpart gives an empty list rather than an exception, which looks the
            // same to the caller as finding no differences.
            if (db2 == null)
            {
                return results;
            }

            try
            {
                // Builds a connection string only where it is still empty. The boolean result is
                // not checked, so an unreachable database surfaces as an OleDbException when the
                // load opens its connection.
                if (string.IsNullOrEmpty(connString))
                {
                    TestConnection();
                }
                if (string.IsNullOrEmpty(db2.ConnString))
                {
                    db2.TestConnection();
                }

                // The source must load before the destination for the reported percentage to climb
                // from 0 to 80 in order.
                LoadDatabaseStructure(DatabaseCategory.SOURCE, theCallback);
                db2.LoadDatabaseStructure(DatabaseCategory.DESTINATION, theCallback);


                // Only this instance's tablesToCompare drives the missing-table check; the list
                // set on db2 only decides which of its tables get loaded.
                CompareObjects(userTables, db2.userTables, EntityType.Table, results, theCallback);


                return results;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This method is used by DSC
        /// </summary>
        public List<DBDifferences> CompareTo(DBStructure db2)
        {
            List<DBDifferences> results = new List<DBDifferences>();
            if (db2 == null)
            {
                return results;
            }

            try
            {
                if (string.IsNullOrEmpty(connString))
                {
                    TestConnection();
                }
                if (string.IsNullOrEmpty(db2.ConnString))
                {
                    db2.TestConnection();
                }

                // Same sequence as the SDT overload, without progress reporting.
                LoadDatabaseStructure();
                db2.LoadDatabaseStructure();

                CompareObjects(userTables, db2.userTables, EntityType.Table, results);
                return results;
            }
            catch
            {
                throw;
            }
        }

        #endregion
        #region Private Methods
        /// <summary>
        /// Takes two hastables of database objects and loads them with the badly formatted data for the diffs collection
        /// </summary>
        /// <param name="ht1">The hashtable of the first database</param>
        /// <param name="ht2">The hastable of the second database</param>
        /// <param name="type">The type of database object in these hashtables</param>
        /// <param name="diffs">This object will be loaded</param>
        private void CompareObjects(Hashtable ht1, Hashtable ht2,
            EntityType type, List<DBDifferences> diffs)
        {
            try
            {
                List<DBDifferences> newDiffs;


                // A configured name that was not loaded on a side yields a "Missing" entry for
                // that side, so a table absent from both databases yields two entries.
                foreach (string tableName in tablesToCompare)
                {
                    if (ht1[tableName] == null)
                    {
                        diffs.Add(new DBDifferences(type, tableName, "Missing in source database", DatabaseCategory.SOURCE));
                    }
                    if (ht2[tableName] == null)
                    {
                        diffs.Add(new DBDifferences(type, tableName, "Missing in destination database", DatabaseCategory.DESTINATION));
                    }
                }

                // One scratch list is reused for every table; clearing it before each comparison
                // keeps one table's findings from being added again with the next.
                newDiffs = new List<DBDifferences>();
                foreach (DatabaseObject dbObjectTemp in ht1.Values)
                {
                    DatabaseObject secondDbObject;
                    // Tables loaded only on the destination side are never visited here; they can
                    // surface only through the missing-name check above.
                    secondDbObject = ht2[dbObjectTemp.Name] as DatabaseObject;
                    if (secondDbObject != null)
                    {
                        newDiffs.Clear();
                        // The column differences are added only when the comparison reports a
                        // mismatch, and the primary key check still runs for the same table
                        // afterwards.
                        if (!dbObjectTemp.CompareTo(secondDbObject, newDiffs))
                        {
                            diffs.AddRange(newDiffs);
                        }

                        newDiffs.Clear();
                        if (!dbObjectTemp.ComparePrimaryKeysTo(secondDbObject, newDiffs))
                        {
                            diffs.AddRange(newDiffs);
                        }
                    }
                }
            }
            catch 
            {
                throw;
            }
        }

        /// <summary>
        /// Takes two hastables of database objects and loads them with the badly formatted data for the diffs collection
        /// </summary>
        /// <param name="ht1">The hashtable of the first database</param>
        /// <param name="ht2">The hastable of the second database</param>
        /// <param name="type">The type of database object in these hashtables</param>
        /// <param name="diffs">This object will be loaded</param>
        private void CompareObjects(Hashtable ht1, Hashtable ht2,
            EntityType type, List<DBDifferences> diffs, ISampleArchiveCallBack theCallback)
        {
            // return data when each table comparison is completed.
            int currentProgress = 0, totalProgress = 0;

            try
            {
                List<DBDifferences> newDiffs;

                foreach (string tableName in tablesToCompare)
                {
                    if (ht1[tableName] == null)
                    {
                        diffs.Add(new DBDifferences(type, tableName, "Missing in source database", DatabaseCategory.SOURCE));
                    }
                    if (ht2[tableName] == null)
                    {
                        diffs.Add(new DBDifferences(type, tableName, "Missing in destination database", DatabaseCategory.DESTINATION));
                    }
                }

                newDiffs = new List<DBDifferences>();
                // The divisor counts all source tables, including those without a destination
                // match, while progress is sent only for matched ones. For example, with 4 source
                // tables where the last one visited has no match, the last value sent is 80 +
                // 3*20/4 = 95. With no source tables the loop body never runs, so no division by
                // zero occurs.
                totalProgress = ht1.Values.Count;
                foreach (DatabaseObject dbObjectTemp in ht1.Values)
                {
                    currentProgress++;
                    DatabaseObject secondDbObject;
                    secondDbObject = ht2[dbObjectTemp.Name] as DatabaseObject;
                    if (secondDbObject != null)
                    {
                        // compare objects
                        newDiffs.Clear();
                        if (!dbObjectTemp.CompareTo(secondDbObject, newDiffs))
                        {
                            diffs.AddRange(newDiffs);
                        }

                        // compare primary keys
                        newDiffs.Clear();
                        if (!dbObjectTemp.ComparePrimaryKeysTo(secondDbObject, newDiffs))
                        {
                            diffs.AddRange(newDiffs);
                        }

                        ArchiveProgress archiveProgress = new ArchiveProgress
                        {
                            StatusMessage = "Comparing database schema...",
                            Percentage = 80 + ((currentProgress * 20) / totalProgress)
                            // Here the progress bar will be 80-100
                        };

                        if (theCallback != null)
                        {
                            theCallback.NotifyProgress(archiveProgress);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region IDisposable implementation
        public void Dispose()
        {
            // Every OleDb connection in this class is opened and closed inside a single method, so
            // disposal only has to drop the references held in fields.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // After this runs userTables and connString are null, so a later load or comparison on
            // the same instance throws instead of reusing old data.
            if (disposing)
            {
                // Dispose managed resources.
                datasource = null;
                databaseName = null;
                userID = null;
                pwd = null;
                userTables = null;
                connString = null;
                databaseType = null;
            }
        }     
        #endregion

    }
}
