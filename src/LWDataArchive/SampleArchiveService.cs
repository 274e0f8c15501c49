/*
 * Runs a per-session duplex service that selects samples, checks that a source and a destination
 * database share a schema, archives chosen samples and records archive catalogs, reporting to the
 * client through its ISampleArchiveCallBack channel. Within a session, SetSourceDatabase and
 * SetDestinationDatabase first store tested ConnectionCreator objects on theArchiveRestore. The
 * schema comparison and archive operations then build DBStructure objects from those stored
 * details. ArchiveData keeps the LWArchiveTask it creates, so CancelArchiveOperation and Dispose
 * can reach it later. Exceptions raised inside each operation's try block are rethrown as
 * FaultException<LWFaultException> with the reason text LWEXCEPTION. Defining CODE_ANALYSIS keeps
 * the SuppressMessage attributes in the compiled metadata.
 */
#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Text;
using LWArchiveTasks;
using LWDataArchive.DataContract;
using LWDataArchive.Interface;
using LWDbSchemaCompare;
using LWFaultDataContract;

namespace LWDataArchive
{
    /// <summary>
    /// Implements archive operations of the sample data
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple, IncludeExceptionDetailInFaults = true)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceKnownType(typeof(ConnectionManager))]
    [ServiceKnownType(typeof(ArchiveProgress))]
    public class SampleArchiveService : ISampleArchiveService, IDisposable
    {
        #region Membervariables

        // Variable of type ISampleArchiveCallBack
        private ISampleArchiveCallBack theCallback;

        // Variable of type ArchiveRestore
        private ArchiveRestore theArchiveRestore;

        // Variable of type SampleSelector
        private SampleSelector theSampleSelector;

        // Variable of type LWArchiveTask
        private LWArchiveTask theLWArchiveTask;

        // Variable of type SampleArchiveCatalog
        private SampleArchiveCatalog theSampleArchiveCatlog;

        #endregion

        #region Constructor

        /// <summary>
        /// Each session gets its own instance, so theArchiveRestore and the catalog holder start
        /// fresh per session; a failure while creating them reaches the client as a fault.
        /// </summary>
        public SampleArchiveService()
        {
            try
            {
                theArchiveRestore = new ArchiveRestore();
                // Read later only for its ArchiveDate, in SaveSampleArchiveCataLog.
                theSampleArchiveCatlog = new SampleArchiveCatalog();
            }
            catch (Exception ex)
            {
                // Generate fault Exception and transfer to Client
                throw new FaultException<LWFaultException>(
                    LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION",
                        CultureInfo.InvariantCulture)));
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Gets sample details
        /// </summary>
        /// <param name="query">Query to be executed to get samples</param>
        /// <param name="connection">Connection details</param>
        public void GetSamples(string query, ConnectionManager connection)
        {
            try
            {
                // The callback is taken from the current call's context and stored in theCallback;
                // because ConcurrencyMode is Multiple, concurrent calls in one session share and
                // overwrite this field.
                theCallback = OperationContext.Current.GetCallbackChannel<ISampleArchiveCallBack>();
                using (IConnectionManager conn = new ConnectionCreator(connection))
                {
                    // The test open throws on bad details, which ends the call with a fault before
                    // any query runs; conn reaches SampleSelector after its test connection has
                    // been closed again.
                    conn.CreateConnection();
                    theSampleSelector = new SampleSelector(conn);
                    theSampleSelector.GetSamples(query, theCallback);
                }
            }
            catch (Exception ex)
            {
                // Generate fault Exception and transfer to Client
                throw new FaultException<LWFaultException>(
                    LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION",
                        CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Sets source database
        /// </summary>
        /// <param name="sourceConnection">Db connection details</param>
        /// <returns>Returns true on success, otherwise false</returns>
        public bool SetSourceDatabase(ConnectionManager sourceConnection)
        {
            bool connectionStatus;
            try
            {
                using (IConnectionManager conn = new ConnectionCreator(sourceConnection))
                {
                    connectionStatus = conn.CreateConnection();
                    // The ConnectionCreator is stored even though the using block disposes it;
                    // later operations in this file read only its DataSource, DatabaseName,
                    // UserName, Password and DatabaseType. A false result, meaning an unmatched
                    // database type, still stores the details.
                    theArchiveRestore.Source = conn;
                }
            }
            catch (Exception ex)
            {
                // Generate fault Exception and transfer to Client
                throw new FaultException<LWFaultException>(
                    LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION",
                        CultureInfo.InvariantCulture)));
            }
            return connectionStatus;
        }

        /// <summary> 
        /// Sets destination Database 
        /// </summary> 
        /// <param name="sourceConnection">Db connection details</param>
        /// <returns>Returns true on success, otherwise false</returns>
        public bool SetDestinationDatabase(ConnectionManager sourceConnection)
        {
            bool connectionStatus;
            try
            {
                using (IConnectionManager conn = new ConnectionCreator(sourceConnection))
                {
                    connectionStatus = conn.CreateConnection();
                    // Fills the Destination slot the same way SetSourceDatabase fills Source,
                    // including storing the details when the result is false.
                    theArchiveRestore.Destination = conn;
                }
            }
            catch (Exception ex)
            {
                // Generate fault Exception and transfer to Client
                throw new FaultException<LWFaultException>(
                    LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION",
                        CultureInfo.InvariantCulture)));
            }
            return connectionStatus;
        }

        /// <summary>
        /// Tests the connection
        /// </summary>
        /// <param name="connectionManager">Connection details of type ConnectionManager</param>
        /// <returns>Status of connection</returns>
        public bool TestConnection(ConnectionManager connectionManager)
        {
            bool connectionStatus = false;
            try
            {
                using (IConnectionManager conn = new ConnectionCreator(connectionManager))
                {
                    // Nothing is stored, so this only reports whether the details open a
                    // connection; a failed open arrives at the client as a fault rather than as
                    // false.
                    connectionStatus = conn.CreateConnection();
                }
            }
            catch (Exception ex)
            {
                // Generate fault Exception and transfer to Client
                throw new FaultException<LWFaultException>(
                    LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION",
                        CultureInfo.InvariantCulture)));
            }
            return connectionStatus;
        }

        /// <summary> 
        /// Service operation calling Comparison of database schemas of source and destination, 
        /// reporting the result through the callback channel 
        /// </summary>
        /// <seealso cref="LWDataArchive.ConnectionCreator"/>
        public void CompareDbSchema()
        {
            try
            {
                theCallback = OperationContext.Current.GetCallbackChannel<ISampleArchiveCallBack>();

                // Both slots must have been filled by SetSourceDatabase and SetDestinationDatabase
                // earlier in the same session.
                IConnectionManager conSource = theArchiveRestore.Source;
                IConnectionManager conDestination = theArchiveRestore.Destination;
                using (DBStructure sourceStructure = new DBStructure(conSource.DataSource, conSource.DatabaseName, conSource.UserName, conSource.Password, conSource.DatabaseType))
                {
                    using (DBStructure destinationStructure = new DBStructure(conDestination.DataSource, conDestination.DatabaseName, conDestination.UserName, conDestination.Password, conDestination.DatabaseType))
                    {
                        // One table list, obtained through the source structure, is applied to
                        // both sides, so both databases are compared over the same set of tables.
                        string[] tables = SchemaTables.GetSchemaTables(sourceStructure);
                        sourceStructure.SetTablesForSchemaComparison(tables);
                        destinationStructure.SetTablesForSchemaComparison(tables);
                        // The callback is passed to CompareTo; this operation returns nothing to
                        // the caller itself.
                        List<DBDifferences> results = sourceStructure.CompareTo(destinationStructure, this.theCallback);
                    }
                }
            }
            catch (Exception ex)
            {
                // Generate fault Exception and transfer to Client
                throw new FaultException<LWFaultException>(
                    LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION",
                        CultureInfo.InvariantCulture)));
            }
        }

        /// <summary> 
        /// Service operation Comparison of database schemas source and destination and archive Sample Db Data 
        /// from source Tables to destination Tables by executing the archive tasks 
        /// </summary> 
        /// <param name="zipArchiveData">Zipped data of the samples to be archived from source database</param>
        /// <param name="option">Selected archive option</param>
        /// <seealso cref="LWDataArchive.ConnectionCreator"/>  
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.ServiceModel.FaultReasonText.#ctor(System.String,System.Globalization.CultureInfo)")]
        public void ArchiveData(ZipArchiveData zipArchiveData, ArchiveOption option)
        {
            // A null payload ends the call silently, with no callback message and no fault.
            if (null == zipArchiveData)
            {
                return;
            }
            try
            {
                // Turns the zipped payload into a DataTable and keeps each distinct SampNo value
                // as text; this runs before the callback is fetched, so a payload without a SampNo
                // column faults before any progress message is sent.
                List<string> selectedSamples = ArchiveSupport.DataTableFromZipXML(zipArchiveData.ZipData).AsEnumerable().Select(c => c["SampNo"].ToString()).Distinct().ToList();
                // Getting a reference to the ArchiveServices active callback channel 
                theCallback = OperationContext.Current.GetCallbackChannel<ISampleArchiveCallBack>();

                IConnectionManager conSource = theArchiveRestore.Source;
                IConnectionManager conDestination = theArchiveRestore.Destination;
                using (DBStructure sourceStructure = new DBStructure(conSource.DataSource, conSource.DatabaseName, conSource.UserName, conSource.Password, conSource.DatabaseType))
                {
                    using (DBStructure destinationStructure = new DBStructure(conDestination.DataSource, conDestination.DatabaseName, conDestination.UserName, conDestination.Password, conDestination.DatabaseType))
                    {
                        string[] tables = SchemaTables.GetSchemaTables(sourceStructure);
                        sourceStructure.SetTablesForSchemaComparison(tables);
                        destinationStructure.SetTablesForSchemaComparison(tables);
                        // The same comparison as CompareDbSchema; here any difference blocks the
                        // archive.
                        List<DBDifferences> results = sourceStructure.CompareTo(destinationStructure, this.theCallback);
                        // On any difference, one progress message describing the mismatch is sent
                        // and the method returns without creating an archive task.
                        if (results.Count > 0)
                        {
                            ArchiveProgress archIsoProgress = new ArchiveProgress();
                            StringBuilder errors = new StringBuilder();
                            errors.Append("Schema comparison failed due to following mismatch in Source and Destination databases");

                            // For the source side only missing tables are listed; source
                            // differences of other types are not named in the message.
                            var sourceErrors = results.Where(p => p.DatabaseCategory == DatabaseCategory.SOURCE && p.Type == EntityType.Table);
                            if (null != sourceErrors && sourceErrors.ToList().Count > 0)
                            {
                                errors.AppendLine();
                                errors.AppendLine();
                                errors.AppendLine("Source Database: ");
                                errors.Append("Table missing: ");
                                foreach (DBDifferences diff in sourceErrors)
                                {
                                    errors.Append(diff.Name + ",");
                                }
                                // Names are joined with commas and the trailing comma is cut off,
                                // e.g. missing tables A and B give "Table missing: A,B".
                                errors.Remove(errors.Length - 1, 1);
                            }

                            // The destination heading is written when the destination has a
                            // difference of any type, ahead of the table and field sections below.
                            var destinationErrors = results.Where(p => p.DatabaseCategory == DatabaseCategory.DESTINATION);
                            if (null != destinationErrors && destinationErrors.ToList().Count > 0)
                            {
                                errors.AppendLine();
                                errors.AppendLine();
                                errors.AppendLine("Destination Database: ");
                            }

                            // Reassigning the same variable narrows the earlier query to
                            // destination differences of type Table.
                            destinationErrors = results.Where(p => p.DatabaseCategory == DatabaseCategory.DESTINATION && p.Type == EntityType.Table);
                            if (null != destinationErrors && destinationErrors.ToList().Count > 0)
                            {
                                errors.Append("Table missing: ");
                                foreach (DBDifferences diff in destinationErrors)
                                {
                                    errors.Append(diff.Name + ",");
                                }
                                errors.Remove(errors.Length - 1, 1);
                                errors.AppendLine();
                            }

                            destinationErrors = results.Where(p => p.DatabaseCategory == DatabaseCategory.DESTINATION && p.Type == EntityType.Field);
                            if (null != destinationErrors && destinationErrors.ToList().Count > 0)
                            {
                                errors.AppendLine("Fields mismatch: ");
                                int i = 1;
                                foreach (DBDifferences diff in destinationErrors)
                                {
                                    // Each field mismatch becomes its own tab-indented, numbered
                                    // line carrying the difference's Status, e.g. two mismatches
                                    // give lines starting "1) " and "2) ".
                                    errors.AppendLine("\t" + i + ") " + diff.Status);
                                    i++;
                                }
                                errors.Remove(errors.Length - 1, 1);
                            }

                            archIsoProgress.StatusMessage = errors.ToString();
                            theCallback.NotifyProgress(archIsoProgress);
                            return;
                        }

                        // The task is kept in the field so CancelArchiveOperation and Dispose can
                        // reach it; the source data set is generated before the tasks execute, and
                        // both steps report through the same callback.
                        this.theLWArchiveTask = new LWArchiveTask(sourceStructure, destinationStructure, selectedSamples, option);
                        theLWArchiveTask.GenerateSourceDataSet(theCallback);
                        theLWArchiveTask.ExecuteTasks(theCallback);
                    }
                }
            }
            catch (Exception ex)
            {
                // Generate fault Exception and transfer to Client
                throw new FaultException<LWFaultException>(
                    LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION",
                        CultureInfo.InvariantCulture)));
            }
        }

        /// <summary> 
        /// Service operation Archive process can cancelled before archive process is completed 
        /// </summary> 
        public void CancelArchiveOperation()
        {
            try
            {
                // theLWArchiveTask is set only by ArchiveData, so a call earlier in the session
                // raises a NullReferenceException that reaches the client as a fault;
                // ConcurrencyMode Multiple lets this call arrive while ArchiveData is still
                // running in the same session.
                theLWArchiveTask.CancelArchiveOperation();
            }
            catch (Exception ex)
            {
                // Generate fault Exception and transfer to Client
                throw new FaultException<LWFaultException>(
                    LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION",
                        CultureInfo.InvariantCulture)));
            }
        }

        /// <summary> 
        /// Service operation compares source and destination table schemas 
        /// </summary> 
        /// <returns>True if schema is same on both databases</returns>
        /// <seealso cref="LWDataArchive.ConnectionCreator"/>  
        public bool CompareDatabaseSchema()
        {
            List<DBDifferences> results;
            try
            {
                IConnectionManager conSource = theArchiveRestore.Source;
                IConnectionManager conDestination = theArchiveRestore.Destination;
                using (DBStructure sourceStructure = new DBStructure(conSource.DataSource, conSource.DatabaseName, conSource.UserName, conSource.Password, conSource.DatabaseType))
                {
                    using (DBStructure destinationStructure = new DBStructure(conDestination.DataSource, conDestination.DatabaseName, conDestination.UserName, conDestination.Password, conDestination.DatabaseType))
                    {
                        string[] tables = SchemaTables.GetSchemaTables(sourceStructure);
                        sourceStructure.SetTablesForSchemaComparison(tables);
                        destinationStructure.SetTablesForSchemaComparison(tables);
                        // Unlike CompareDbSchema, no callback is passed and the outcome is
                        // returned: true only when the difference list is empty.
                        results = sourceStructure.CompareTo(destinationStructure);
                        if (results.Count > 0)
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Generate fault Exception and transfer to Client
                throw new FaultException<LWFaultException>(
                    LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION",
                        CultureInfo.InvariantCulture)));
            }
            return true;
        }

        /// <summary> 
        /// Saves Sample Archive Metadata 
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        public void SaveSampleArchiveCataLog(IList<SampleArchiveCatalog> sampleArchiveCatalogList, string configurationName, string connectionString, ArchiveDatabaseType databaseType)
        {
            OleDbConnection conn = null;
            StringBuilder sqlString = new StringBuilder();
            OleDbCommand cmd = null;
            SampleArchiveCatalog archiveCatalog;
            string catalogName = string.Empty;
            // A null list, empty configuration name or empty connection string returns without
            // touching the database or raising a fault; an empty list still opens and closes a
            // connection but writes nothing.
            if (null == sampleArchiveCatalogList || string.IsNullOrEmpty(configurationName) || string.IsNullOrEmpty(connectionString))
            {
                return;
            }
            try
            {
                conn = new OleDbConnection(connectionString);
                conn.Open();
                if (sampleArchiveCatalogList.Count > 0)
                {
                    // The master row's source, destination and user come from the first entry
                    // alone; the loop below uses the SampNo of every entry.
                    archiveCatalog = sampleArchiveCatalogList[0];
                    int catalogID;
                    DateTime archiveDate = this.theSampleArchiveCatlog.ArchiveDate;
                    // The catalog name joins the configuration name with the archive date
                    // formatted by the current culture; the same name is used below to read back
                    // the generated CATALOG_ID.
                    catalogName = configurationName + archiveDate.ToString();
                    sqlString.Length = 0;
                    sqlString.Append("INSERT INTO CATALOG_MASTER (CATALOG_NAME,CONFIG_NAME,SOURCE_DB,DEST_DB,ARCHIVE_USER,ARCHIVE_DATE) VALUES (");
                    sqlString.Append("?,?,?,?,?,");
                    // OleDb binds the five ? markers by position, so the parameters must be added
                    // in column order; their names play no part. The date goes into the SQL text
                    // as a literal instead.
                    sqlString.Append(QueryDateTime(archiveDate, databaseType.ToString()) + ")");
                    using (cmd = new OleDbCommand(sqlString.ToString(), conn))
                    {
                        cmd.Parameters.AddWithValue("@CATALOG_NAME", catalogName);
                        cmd.Parameters.AddWithValue("@CONFIG_NAME", configurationName);
                        cmd.Parameters.AddWithValue("@SOURCE_DB", archiveCatalog.SourceDataBase);
                        cmd.Parameters.AddWithValue("@DEST_DB", archiveCatalog.DestDatabase);
                        cmd.Parameters.AddWithValue("@ARCHIVE_USER", archiveCatalog.User.ToUpperInvariant());
                        cmd.ExecuteNonQuery();
                        sqlString.Length = 0;
                        sqlString.Append("SELECT CATALOG_ID FROM CATALOG_MASTER WHERE CATALOG_NAME =");
                        sqlString.Append("?");

                        using (OleDbCommand catalogIdCommand = new OleDbCommand(sqlString.ToString(), conn))
                        {
                            catalogIdCommand.Parameters.AddWithValue("@CATALOG_NAME", catalogName);
                            // Reads the ID back by catalog name after the insert; if several
                            // master rows share that name, ExecuteScalar returns the value from
                            // the first row it gets.
                            object catalogIdValue = catalogIdCommand.ExecuteScalar();
                            // If no ID comes back, no transaction or sample-state rows are written
                            // and no error is raised.
                            if (catalogIdValue != null && catalogIdValue != DBNull.Value)
                            {
                                catalogID = Convert.ToInt32(catalogIdValue, CultureInfo.InvariantCulture);
                                for (int i = 0; i < sampleArchiveCatalogList.Count; i++)
                                {
                                    archiveCatalog = sampleArchiveCatalogList[i];
                                    string sampNo = archiveCatalog.SampNo ?? string.Empty;
                                    sqlString.Length = 0;
                                    sqlString.Append("INSERT INTO CATALOG_TRANSACTION (CATALOG_ID,SAMPNO) VALUES (");
                                    // catalogID is an integer written directly into the text,
                                    // while SampNo is bound as a parameter; a null SampNo is
                                    // stored as an empty string.
                                    sqlString.Append(catalogID+ ",");
                                    sqlString.Append("?)");
                                    using (OleDbCommand catalogTransactionCommand = new OleDbCommand(sqlString.ToString(), conn))
                                    {
                                        catalogTransactionCommand.Parameters.AddWithValue("@SAMPNO", sampNo);
                                        catalogTransactionCommand.ExecuteNonQuery();
                                        // Every entry gets its own CATALOG_TRANSACTION row;
                                        // ARCHIVED_SAMPLE_STATE then keeps only the latest catalog
                                        // for each sample.
                                        sqlString.Length = 0;
                                        sqlString.Append("SELECT CATALOG_ID FROM ARCHIVED_SAMPLE_STATE WHERE SAMPNO =");
                                        sqlString.Append("?");

                                        using (OleDbCommand sampleStateLookupCommand = new OleDbCommand(sqlString.ToString(), conn))
                                        {
                                            sampleStateLookupCommand.Parameters.AddWithValue("@SAMPNO", sampNo);
                                            object archivedCatalogId = sampleStateLookupCommand.ExecuteScalar();
                                            // An existing state row for the sample is repointed to
                                            // the new catalog, and continue skips the insert
                                            // below, so this method adds at most one state row per
                                            // sample even when the list repeats a SampNo.
                                            if (archivedCatalogId != null && archivedCatalogId != DBNull.Value)
                                            {
                                                sqlString.Length = 0;
                                                sqlString.Append("UPDATE ARCHIVED_SAMPLE_STATE SET CATALOG_ID =");
                                                sqlString.Append(catalogID + " ");
                                                sqlString.Append("WHERE SAMPNO = ?");
                                                using (OleDbCommand sampleStateWriteCommand = new OleDbCommand(sqlString.ToString(), conn))
                                                {
                                                    sampleStateWriteCommand.Parameters.AddWithValue("@SAMPNO", sampNo);
                                                    sampleStateWriteCommand.ExecuteNonQuery();
                                                    continue;
                                                }
                                            }
                                            sqlString.Length = 0;
                                            sqlString.Append("INSERT INTO ARCHIVED_SAMPLE_STATE (CATALOG_ID,SAMPNO) VALUES (");
                                            sqlString.Append(catalogID + ",");
                                            sqlString.Append("?)");
                                            using (OleDbCommand sampleStateWriteCommand = new OleDbCommand(sqlString.ToString(), conn))
                                            {
                                                sampleStateWriteCommand.Parameters.AddWithValue("@SAMPNO", sampNo);
                                                sampleStateWriteCommand.ExecuteNonQuery();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Attaches the SQL text most recently built under the LASTSQL key, unless the
                // exception already carries that key, so the statement text travels with the
                // exception into GetLWFaultException.
                if (!ex.Data.Contains("LASTSQL") && (ex.Data["LASTSQL"] == null))
                {
                    ex.Data.Add("LASTSQL", sqlString.ToString());
                }
                // Generate fault Exception and transfer to Client
                throw new FaultException<LWFaultException>(
                    LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION",
                        CultureInfo.InvariantCulture)));
            }
            finally
            {
                // The connection is closed on success and on failure; each command has already
                // been disposed by its using block.
                if (conn != null && conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Formats a date literal for a database type name compared case-insensitively: MSACCESS
        /// wraps the invariant-culture text in # marks, SQL wraps it in single quotes, and ORACLE
        /// wraps it in a to_date call with a fixed mask. Any other name yields an empty string.
        /// </summary>
        private static string QueryDateTime(DateTime dateTime, string databaseType)
        {
            string sqlDatetime = "";
            if (databaseType.ToUpperInvariant() == "MSACCESS")
            {
                sqlDatetime = "#" + dateTime.ToString(CultureInfo.InvariantCulture) + "#";
            }

            if (databaseType.ToUpperInvariant() == "SQL")
            {
                sqlDatetime = "'" + dateTime.ToString(CultureInfo.InvariantCulture) + "'";
            }

            if (databaseType.ToUpperInvariant() == "ORACLE")
            {
                sqlDatetime = "to_date('" + dateTime.ToString(CultureInfo.InvariantCulture) + "','mm/dd/yyyy:hh24:mi:ss')";
            }

            return sqlDatetime;
        }

        /// <summary> 
        /// Gets archive details 
        /// </summary> 
        /// <param name="query">SQL query to retrieve the archive catalog</param>
        /// <param name="connectionString">Connection string details</param>
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        public void GetSampleCatalog(string query, string connectionString)
        {
            // The callback is fetched before the try block, so an exception at this point is not
            // converted into an LWFaultException.
            theCallback = System.ServiceModel.OperationContext.Current.GetCallbackChannel<ISampleArchiveCallBack>();

            DataTable dtCatalogs = null;
            OleDbConnection oleDbConn = null;
            SampleData sampleData = null;
            int recordCount = 0;
            try
            {
                dtCatalogs = new DataTable();
                dtCatalogs.Locale = CultureInfo.InvariantCulture;
                dtCatalogs.TableName = "SAMPLE_ARCHIVE_CATALOG";
                oleDbConn = new OleDbConnection(connectionString);
                oleDbConn.Open();
                using (OleDbCommand cmd = new OleDbCommand(query, oleDbConn))
                {
                    using (IDataReader dr = cmd.ExecuteReader())
                    {
                        sampleData = new SampleData();
                        if (null != dr)
                        {
                            int rCount = 0;
                            // Columns are created only after a first row has been read, from the
                            // reader's schema table, and each column's type is resolved from its
                            // DataType name. With no rows the table gets no columns, and only the
                            // end marker below is sent.
                            if (dr.Read())
                            {
                                using (DataTable dtSchema = dr.GetSchemaTable())
                                {
                                    for (int i = 0; i < dtSchema.Rows.Count; i++)
                                    {
                                        dtCatalogs.Columns.Add(dtSchema.Rows[i]["ColumnName"].ToString(), System.Type.GetType(dtSchema.Rows[i]["DataType"].ToString()));
                                    }
                                }
                                // The first row is copied here and counted, so it belongs to the
                                // first batch.
                                DataRow dr1 = dtCatalogs.NewRow();
                                for (int j = 0; j < dr.FieldCount; j++)
                                {
                                    dr1[j] = dr[j];
                                }
                                dtCatalogs.Rows.Add(dr1);
                                rCount += 1;
                                recordCount += 1;
                            }

                            while (dr.Read())
                            {
                                DataRow dr2 = dtCatalogs.NewRow();
                                for (int j = 0; j < dr.FieldCount; j++)
                                {
                                    dr2[j] = dr[j];
                                }
                                dtCatalogs.Rows.Add(dr2);
                                rCount += 1;
                                // Every tenth row sends the batch and clears the table, e.g. 23
                                // rows produce batches of 10, 10 and 3.
                                if (rCount == 10)
                                {
                                    sampleData.DtSample  = dtCatalogs;
                                    sampleData.IsProcessing = true;
                                    theCallback.NotifySampleCataLogReceived(sampleData);
                                    rCount = 0;
                                    // The same DataTable and SampleData objects are reused across
                                    // batches, so each callback carries only the rows added since
                                    // the previous one.
                                    dtCatalogs.Rows.Clear();
                                }
                                recordCount += 1;
                            }
                            // Sends the leftover rows that did not fill a batch of ten.
                            if (rCount > 0)
                            {
                                sampleData.DtSample  = dtCatalogs;
                                sampleData.IsProcessing = true;
                                theCallback.NotifySampleCataLogReceived(sampleData);
                                dtCatalogs.Rows.Clear();
                            }
                        }
                        // A final notification with no table and IsProcessing set to false marks
                        // the end of the stream; it is sent even when the query returned no rows.
                        sampleData.DtSample = null; 
                        sampleData.IsProcessing = false;
                        theCallback.NotifySampleCataLogReceived(sampleData);
                    }
                }
            }
            catch (Exception ex)
            {
                // Generate fault Exception and transfer to Client
                throw new FaultException<LWFaultException>(
                    LWFaultException.GetLWFaultException(ex),
                    new FaultReason(new FaultReasonText("LWEXCEPTION",
                        CultureInfo.InvariantCulture)));
            }
            finally
            {
                if (oleDbConn != null && oleDbConn.State == ConnectionState.Open)
                {
                    oleDbConn.Close();
                }
                // The table and the SampleData are released only after the final notification has
                // been sent.
                if (dtCatalogs != null)
                {
                    dtCatalogs.Dispose();
                }
                if (null != sampleData)
                {
                    sampleData.Dispose();
                }
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases the resources held by the service
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the archive task
        /// </summary>
        /// <param name="disposing">If true, dispose all resources, 
        /// else handle only unmanged resources</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only an archive task created by ArchiveData is released; the finalizer's call
                // with false releases nothing.
                if (this.theLWArchiveTask != null)
                {
                    this.theLWArchiveTask.Dispose();
                }
            }
        }

        /// <summary>
        /// SampleArchiveService object distructor
        /// </summary>
        ~SampleArchiveService() { Dispose(false); }
        #endregion
    }
}
