/*
 * Writes audit-trail rows into the AUDITTRAIL table, one insert per row of a caller-supplied
 * DataTable, with all of the work done inside the constructors. Each constructor opens its own
 * connection and reads the current checksum version once. For every row it then copies the columns
 * into shared fields, cuts long text to 50 characters, and fills a column/type/value array for
 * LWChecksumGenerator.GenerateChecksum. It then builds an INSERT whose quoted text pieces go
 * through FixSingleQuotes4SQL, while the old and new values are passed as two positional
 * parameters. The constructors differ in where the object type and ID come from, whether the
 * parameters carry an explicit DbType, and whether the connection comes from the configured
 * Enterprise Library database or from an OLE DB connection string; every exception is logged
 * through LWErrorHandler instead of being thrown.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Windows.Forms;
using System.Reflection;

using System.Data.OleDb;

namespace LWPlatform
{
    /// <summary>
    /// An instance exposes no public members, so building one is how a caller writes audit rows.
    /// The fields below act as per-row scratch space that each loop pass overwrites.
    /// </summary>
    public class LWAudit
    {

        #region Class Level Variables
        /// <summary>
        /// Set from LogonInfo.CreateDatabase by the first two constructors and used to create their
        /// connection and commands. The OLE DB constructor never assigns it.
        /// </summary>
        Database db;

        //Declare class level variables for each of the fields in Auditing Information Table
        string sObjectType;
        string sPropertyName;
        string sUsrID;
        string sReason;
        /// <summary>
        /// Type tag from the row, compared case-sensitively against fixed upper-case names. It
        /// decides whether values are truncated, which checksum slots get filled and which pair of
        /// value columns the insert targets.
        /// </summary>
        string sPropertyDataType;
        string sAuditType;
        string sObjectID;
        /// <summary>
        /// Old and new values are kept as object so numbers and dates reach the parameters
        /// unconverted. Only STRING rows may replace them with a shortened string.
        /// </summary>
        object sOriginalValue;
        object sNewValue;
        /// <summary>
        /// Rebuilt for each row by the first two constructors. The OLE DB constructor declares a
        /// local of the same name that hides this field.
        /// </summary>
        string strSQL = "";
        /// <summary>
        /// Holds at most 50 characters and becomes an empty string when the row's Additional Info
        /// cell is DBNull, so it is never null when it is spliced into the SQL.
        /// </summary>
        string sAddionalInfo;
        /// <summary>
        /// Read once per constructor call. It is used both to compute each row's checksum and as
        /// the CHECKSUMVERSION value stored beside it, so each stored checksum is paired with the
        /// version it was computed under.
        /// </summary>
        private int currentChecksumVersion;
        #endregion

        #region AuditConstructor
        /// <summary>
        ///  -Constructor 
        ///     -Opens a connection to the configured database
        /// -Allows for the writing of multiple properties to the storage of Auditable Items for a single transaction
        /// -DataTable scheme in required format:
        ///          "Property Name", "Old Value", "New Value", "Property Type", "Reason", "Audit Type", "Additional Info"
        /// </summary>
        /// <param name="Property">Passes in DataTable that needs to be written to the database</param>
        /// <param name="objectType">Business Object Type - This is the logical name of the object that the Audit Trail relates to. For example if we are auditing the Control Number object we might have a business object type of CN. Which would be convenient when querying objects returned from the database to display in the user interface.</param>
        /// <param name="UsrID">The audit trail is supposed to keep track of who made the change. This reference should be to a unique user id in the system.</param>
        /// <param name="objectID">Identifier of the audited object.</param>
        /// <remarks>
        /// Database table for parameter Property
        /// </remarks>
        public LWAudit(System.Data.DataTable Property, string objectType, string UsrID, string objectID)
        {
            // Declared outside the try so finally can close it. It stays null if CreateDatabase or
            // CreateConnection throws, and the null check in finally covers that path.
            System.Data.Common.DbConnection Con = null;
            try
            {
                //Enterprise Library database object
                db = LogonInfo.CreateDatabase();

                //Set variables from parameters passed in
                sUsrID = UsrID;
                // Object type and ID come from the arguments here, so every row of the table is
                // recorded against the same object.
                sObjectType = objectType;
                sObjectID = objectID;

                // One connection serves all rows. Each insert runs on it directly with no
                // transaction in this method, so rows written before a failing row stay in the
                // table.
                Con = db.CreateConnection();
                Con.Open();

                // Fetched before the loop so that every row of one call is checksummed and stamped
                // with the same version.
                currentChecksumVersion = LWChecksumGenerator.GetCurrentChecksumVersion();

                // The loop is 1-based and indexes with i - 1, so it visits rows 0 to Count - 1. An
                // empty table opens and closes the connection and writes nothing. Each row needs
                // all seven named columns; a missing one makes the indexer throw, and the catch
                // then ends processing at that row.
                for (int i = 1; i <= Property.Rows.Count; i++)
                {
                    #region ParseDataTableRow
                    //set the variables from the row in the table
                    sPropertyName = System.Convert.ToString(Property.Rows[i - 1]["Property Name"]);
                    // Convert.ToString turns a DBNull cell into an empty string, so Reason and
                    // Property Type are never null from here on.
                    sReason = System.Convert.ToString(Property.Rows[i - 1]["Reason"]);
                    sPropertyDataType = System.Convert.ToString(Property.Rows[i - 1]["Property Type"]);

                    // Kept as the raw cell objects, possibly DBNull, and later handed to the
                    // parameters unchanged.
                    sOriginalValue = Property.Rows[i - 1]["Old Value"];
                    sNewValue = Property.Rows[i - 1]["New Value"];
                    sAuditType = System.Convert.ToString(Property.Rows[i - 1]["Audit Type"]);

                    // Compared against DBNull.Value because a DataRow returns that, not null, for
                    // an empty cell.
                    if (Property.Rows[i - 1]["Additional Info"] != System.DBNull.Value)
                    {
                        sAddionalInfo = System.Convert.ToString(Property.Rows[i - 1]["Additional Info"]);
                        // The length test uses the trimmed text, but the cut is made on the
                        // untrimmed string. A 60-character value becomes its first 50 characters.
                        // Forty-five characters followed by ten trailing spaces has a trimmed
                        // length of 45, so it is kept whole at 55 characters.
                        if (sAddionalInfo.Trim().Length > 50)
                        {
                            sAddionalInfo = sAddionalInfo.Substring(0, 50);
                        }
                    }
                    else
                    {
                        sAddionalInfo = "";
                    }

                    //Adjust any text values that are more than 50 chars to 50 chars max
                    if (sPropertyDataType == "STRING")
                    {
                        if (sOriginalValue.ToString().Trim().Length > 50)
                        {
                            sOriginalValue = sOriginalValue.ToString().Substring(0, 50);
                        }
                        if (sNewValue.ToString().Trim().Length > 50)
                        {
                            sNewValue = sNewValue.ToString().Substring(0, 50);
                        }
                    }
                    #endregion

                    #region CreateSqlStatement
                    // Fifteen entries of column name, type tag and value form the checksum input.
                    // The value slots start as null at indexes 4-5 (text), 6-7 (number), 8-9
                    // (date) and 13-14 (long text), and the switch below fills one pair of them
                    // according to the property type.
                    object[,] o = new object[,] {
                    {"OBJECTTYPE","STRING", sObjectType},
                    {"OBJECTID","STRING", sObjectID},
                    {"PROPERTYNAME","STRING", sPropertyName},
                    {"PROPERTYDATATYPE", "STRING", sPropertyDataType},
                    {"OLDVALUETEXT","STRING",null},
                    {"NEWVALUETEXT","STRING",null},
                    {"OLDVALUENUMBER","NUMBER",null},
                    {"NEWVALUENUMBER","NUMBER",null},
                    {"OLDVALUEDATE","DATETIME",null},
                    {"NEWVALUEDATE","DATETIME",null},
                    {"REASON","STRING", sReason},
                    {"ADDITIONALINFORMATION","STRING", sAddionalInfo},
                    {"AUDITTYPE","STRING", sAuditType},
                    {"OLDLONGTEXT","STRING",null},
                    {"NEWLONGTEXT","STRING",null}
                  };

                    // Only the slot pair that matches the type receives the two values. For
                    // example, an INT32 row puts old and new into o[6,2] and o[7,2], while the
                    // other six value slots stay null. A tag listed in none of these cases leaves
                    // all eight value slots null.
                    switch (sPropertyDataType)
                    {
                        case "CHAR":
                        case "STRING":
                            o[4, 2] = sOriginalValue;
                            o[5, 2] = sNewValue;
                            break;
                        case "FLOAT":
                        case "DECIMAL":
                        case "INT":
                        case "INT16":
                        case "INT32":
                        case "INT64":
                            o[6, 2] = sOriginalValue;
                            o[7, 2] = sNewValue;
                            break;
                        case "DATE":
                        case "DATETIME":
                            o[8, 2] = sOriginalValue;
                            o[9, 2] = sNewValue;
                            break;
                        case "TEXT":
                            o[13, 2] = sOriginalValue;
                            o[14, 2] = sNewValue;
                            break;
                    }

                    // Computed before the SQL is built, because the result is embedded as a quoted
                    // literal in the insert text.
                    string newChecksum = LWChecksumGenerator.GenerateChecksum(o, "AUDITTRAIL", currentChecksumVersion);

                    // Chooses which pair of value columns receives the two ? markers; the other
                    // value columns are left out of the insert entirely.
                    switch (sPropertyDataType)
                    {
                        case "CHAR":
                        case "BYTE":
                        case "STRING":
                            // CHANGEDATETIME comes from LWAuthenticateUtility.QueryDateTime for
                            // the configured database type and is spliced in without quotes, so
                            // its result stands as a complete SQL expression. It is evaluated per
                            // row, so rows from one call can carry slightly different times. The
                            // first ? receives the old value and the second receives the new
                            // value.
                            strSQL = "Insert Into AUDITTRAIL (OBJECTTYPE,OBJECTID,PROPERTYNAME, USERID, CHANGEDATETIME,PROPERTYDATATYPE,OLDVALUETEXT,NEWVALUETEXT,REASON,AUDITTYPE, AdditionalInformation, AUDITCHECKSUM, CHECKSUMVERSION) Values ('" + FixSingleQuotes4SQL(sObjectType) + "','" + FixSingleQuotes4SQL(sObjectID) + "','" + FixSingleQuotes4SQL(sPropertyName) + "','" + FixSingleQuotes4SQL(sUsrID) + "'," + LWAuthenticateUtility.QueryDateTime(DateTime.Now, LogonInfo.DatabaseType) + ",'" + sPropertyDataType + "',?,?,'" + FixSingleQuotes4SQL(sReason) + "','" + FixSingleQuotes4SQL(sAuditType) + "','" + FixSingleQuotes4SQL(sAddionalInfo) + "','" + FixSingleQuotes4SQL(newChecksum) + "','" + currentChecksumVersion + "')";
                            break;
                        case "FLOAT":
                        case "DECIMAL":
                        case "INT":
                        case "INT16":
                        case "INT32":
                        case "INTEGER":
                        case "DOUBLE":
                        case "LONG":
                        case "SINGLE":
                        case "INT64":
                            strSQL = "Insert Into AUDITTRAIL (OBJECTTYPE,OBJECTID, PROPERTYNAME, USERID, CHANGEDATETIME,PROPERTYDATATYPE,OLDVALUENUMBER,NEWVALUENUMBER,REASON,AUDITTYPE,AdditionalInformation, AUDITCHECKSUM, CHECKSUMVERSION) Values ('" + FixSingleQuotes4SQL(sObjectType) + "','" + FixSingleQuotes4SQL(sObjectID) + "','" + FixSingleQuotes4SQL(sPropertyName) + "','" + FixSingleQuotes4SQL(sUsrID) + "'," + LWAuthenticateUtility.QueryDateTime(DateTime.Now, LogonInfo.DatabaseType) + ",'" + sPropertyDataType + "',?,?,'" + FixSingleQuotes4SQL(sReason) + "','" + FixSingleQuotes4SQL(sAuditType) + "','" + FixSingleQuotes4SQL(sAddionalInfo) + "','" + FixSingleQuotes4SQL(newChecksum) + "','" + currentChecksumVersion + "')";
                            break;
                        case "DATE":
                        case "DATETIME":
                            strSQL = "Insert Into AUDITTRAIL (OBJECTTYPE,OBJECTID, PROPERTYNAME, USERID, CHANGEDATETIME,PROPERTYDATATYPE,OLDVALUEDATE,NEWVALUEDATE,REASON,AUDITTYPE,AdditionalInformation, AUDITCHECKSUM, CHECKSUMVERSION) Values ('" + FixSingleQuotes4SQL(sObjectType) + "','" + FixSingleQuotes4SQL(sObjectID) + "','" + FixSingleQuotes4SQL(sPropertyName) + "','" + FixSingleQuotes4SQL(sUsrID) + "'," + LWAuthenticateUtility.QueryDateTime(DateTime.Now, LogonInfo.DatabaseType) + ",'" + sPropertyDataType + "',?,?,'" + FixSingleQuotes4SQL(sReason) + "','" + FixSingleQuotes4SQL(sAuditType) + "','" + FixSingleQuotes4SQL(sAddionalInfo) + "','" + FixSingleQuotes4SQL(newChecksum) + "','" + currentChecksumVersion + "')";
                            break;
                        case "TEXT":
                            strSQL = "Insert Into AUDITTRAIL (OBJECTTYPE,OBJECTID,PROPERTYNAME, USERID, CHANGEDATETIME,PROPERTYDATATYPE,OLDLONGTEXT,NEWLONGTEXT,REASON,AUDITTYPE,AdditionalInformation, AUDITCHECKSUM, CHECKSUMVERSION) Values ('" + FixSingleQuotes4SQL(sObjectType) + "','" + FixSingleQuotes4SQL(sObjectID) + "','" + FixSingleQuotes4SQL(sPropertyName) + "','" + FixSingleQuotes4SQL(sUsrID) + "'," + LWAuthenticateUtility.QueryDateTime(DateTime.Now, LogonInfo.DatabaseType) + ",'" + sPropertyDataType + "',?,?,'" + FixSingleQuotes4SQL(sReason) + "','" + FixSingleQuotes4SQL(sAuditType) + "','" + FixSingleQuotes4SQL(sAddionalInfo) + "','" + FixSingleQuotes4SQL(newChecksum) + "','" + currentChecksumVersion + "')";
                            break;
                    }
                    //create a db comm to perform insert
                    System.Data.Common.DbCommand insertCommand;
                    //Set the Command string 
                    insertCommand = db.DbProviderFactory.CreateCommand();


                    // The command from GetSqlStringCommand is the one used from here on. Its
                    // connection is set to the already open Con so the insert runs on the shared
                    // connection.
                    insertCommand = db.GetSqlStringCommand(strSQL);
                    insertCommand.CommandType = System.Data.CommandType.Text;
                    insertCommand.Connection = Con;
                    //Parameters
                    System.Data.Common.DbParameter oldValueParameter;
                    // The parameters are matched to the ? markers by position, so their names are
                    // left empty and the order of adding them, old then new, is what binds them.
                    // No DbType is set, so the provider infers the type from each value.
                    oldValueParameter = insertCommand.CreateParameter();
                    oldValueParameter.ParameterName = "";
                    oldValueParameter.Value = sOriginalValue;
                    insertCommand.Parameters.Add(oldValueParameter);
                    System.Data.Common.DbParameter newValueParameter;
                    newValueParameter = insertCommand.CreateParameter();
                    newValueParameter.ParameterName = "";
                    newValueParameter.Value = sNewValue;
                    insertCommand.Parameters.Add(newValueParameter);

                    #endregion

                    //ExecuteNonQuery
                    insertCommand.ExecuteNonQuery();
                }

            }
            catch (Exception exc)
            {
                // Errors are logged and not rethrown, so the caller gets a constructed object
                // whether or not every row was written.
                LWErrorHandler.LogErrorToDB(exc, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.FULL_LOG.ToString());
            }
            finally
            {
                // Closes only a connection that is still open, which also covers the case where
                // Open itself threw.
                if (Con != null && Con.State == ConnectionState.Open)
                    Con.Close();
            }
        }
        /// <summary>
        /// Writes a multi property table to the configured database
        /// -DataTable scheme in required format:
        ///          "ObjectType", "ObjectId", "Property Name", "Old Value", "New Value", "Property Type", "Reason", "Audit Type", "Additional Info"
        /// </summary>
        /// <param name="Property">Passes in DataTable that needs to be written to the database</param>
        /// <param name="UsrID">The audit trail is supposed to keep track of who made the change. This reference should be to a unique user id in the system.</param>
        public LWAudit(System.Data.DataTable Property, string UsrID)
        {
            // One parameter type is shared by both value parameters of a row. Each branch of the
            // SQL switch sets it, and it starts as String.
            System.Data.DbType dbType = DbType.String;

            System.Data.Common.DbConnection Con = null;
            try
            {
                db = LogonInfo.CreateDatabase();

                //Set variables from parameters passed in
                sUsrID = UsrID;

                // Same single connection and the same no-transaction behaviour as the first
                // constructor.
                Con = db.CreateConnection();
                Con.Open();

                currentChecksumVersion = LWChecksumGenerator.GetCurrentChecksumVersion();

                // Follows the same per-row flow as the first constructor. Here object type and ID
                // are read from each row's ObjectType and ObjectId columns, so one table can audit
                // several objects, and each row needs nine named columns.
                for (int i = 1; i <= Property.Rows.Count; i++)
                {
                    #region ParseDataTableRow
                    //set the variables from the row in the table
                    sObjectType = System.Convert.ToString(Property.Rows[i - 1]["ObjectType"]);
                    sObjectID = System.Convert.ToString(Property.Rows[i - 1]["ObjectId"]);
                    sPropertyName = System.Convert.ToString(Property.Rows[i - 1]["Property Name"]);
                    sReason = System.Convert.ToString(Property.Rows[i - 1]["Reason"]);
                    sPropertyDataType = System.Convert.ToString(Property.Rows[i - 1]["Property Type"]);
                    sOriginalValue = Property.Rows[i - 1]["Old Value"];
                    sNewValue = Property.Rows[i - 1]["New Value"];
                    sAuditType = System.Convert.ToString(Property.Rows[i - 1]["Audit Type"]);

                    if (Property.Rows[i - 1]["Additional Info"] != System.DBNull.Value)
                    {
                        sAddionalInfo = System.Convert.ToString(Property.Rows[i - 1]["Additional Info"]);
                        if (sAddionalInfo.Trim().Length > 50)
                        {
                            sAddionalInfo = sAddionalInfo.Substring(0, 50);
                        }
                    }
                    else
                    {
                        sAddionalInfo = "";
                    }

                    //Adjust any text values that are more than 50 chars to 50 chars max
                    if (sPropertyDataType == "STRING")
                    {
                        // Same trimmed-length test and untrimmed 50-character cut as in the first
                        // constructor.
                        if (sOriginalValue.ToString().Trim().Length > 50)
                        {
                            sOriginalValue = sOriginalValue.ToString().Substring(0, 50);
                        }
                        if (sNewValue.ToString().Trim().Length > 50)
                        {
                            sNewValue = sNewValue.ToString().Substring(0, 50);
                        }
                    }
                    #endregion

                    #region CreateSqlStatement
                    // Same fifteen-entry checksum layout, now built with the object type and ID
                    // read from the current row.
                    object[,] o = new object[,] {
                    {"OBJECTTYPE","STRING", sObjectType},
                    {"OBJECTID","STRING", sObjectID},
                    {"PROPERTYNAME","STRING", sPropertyName},
                    {"PROPERTYDATATYPE", "STRING", sPropertyDataType},
                    {"OLDVALUETEXT","STRING",null},
                    {"NEWVALUETEXT","STRING",null},
                    {"OLDVALUENUMBER","NUMBER",null},
                    {"NEWVALUENUMBER","NUMBER",null},
                    {"OLDVALUEDATE","DATETIME",null},
                    {"NEWVALUEDATE","DATETIME",null},
                    {"REASON","STRING", sReason},
                    {"ADDITIONALINFORMATION","STRING", sAddionalInfo},
                    {"AUDITTYPE","STRING", sAuditType},
                    {"OLDLONGTEXT","STRING",null},
                    {"NEWLONGTEXT","STRING",null}
                  };

                    // Fills the same slot pairs as in the first constructor before the checksum is
                    // taken.
                    switch (sPropertyDataType)
                    {
                        case "CHAR":
                        case "STRING":
                            o[4, 2] = sOriginalValue;
                            o[5, 2] = sNewValue;
                            break;
                        case "FLOAT":
                        case "DECIMAL":
                        case "INT":
                        case "INT16":
                        case "INT32":
                        case "INT64":
                            o[6, 2] = sOriginalValue;
                            o[7, 2] = sNewValue;
                            break;
                        case "DATE":
                        case "DATETIME":
                            o[8, 2] = sOriginalValue;
                            o[9, 2] = sNewValue;
                            break;
                        case "TEXT":
                            o[13, 2] = sOriginalValue;
                            o[14, 2] = sNewValue;
                            break;
                    }

                    string newChecksum = LWChecksumGenerator.GenerateChecksum(o, "AUDITTRAIL", currentChecksumVersion);

                    // default sits among the string labels, so any unlisted tag, including a
                    // lower-case or empty one, is written to the text columns with DbType.String.
                    switch (sPropertyDataType)
                    {
                        case "CHAR":
                            case "BYTE":
                            default:
                        case "STRING":
                            strSQL = "Insert Into AUDITTRAIL (OBJECTTYPE,OBJECTID,PROPERTYNAME, USERID, CHANGEDATETIME,PROPERTYDATATYPE,OLDVALUETEXT,NEWVALUETEXT,REASON,AUDITTYPE,AdditionalInformation, AUDITCHECKSUM, CHECKSUMVERSION) Values ('" + FixSingleQuotes4SQL(sObjectType) + "','" + FixSingleQuotes4SQL(sObjectID) + "','" + FixSingleQuotes4SQL(sPropertyName) + "','" + FixSingleQuotes4SQL(sUsrID) + "'," + LWAuthenticateUtility.QueryDateTime(DateTime.Now, LogonInfo.DatabaseType) + ",'" + sPropertyDataType + "',?,?,'" + FixSingleQuotes4SQL(sReason) + "','" + FixSingleQuotes4SQL(sAuditType) + "','" + FixSingleQuotes4SQL(sAddionalInfo) + "','" + FixSingleQuotes4SQL(newChecksum) + "','" + currentChecksumVersion + "')";
                            dbType = DbType.String;
                            break;
                        case "FLOAT":
                        case "DECIMAL":
                        case "INT":
                        case "INT16":
                        case "INT32":
                        case "INTEGER":
                        case "DOUBLE":
                        case "LONG":
                        case "SINGLE":
                        case "INT64":
                            strSQL = "Insert Into AUDITTRAIL (OBJECTTYPE,OBJECTID, PROPERTYNAME, USERID, CHANGEDATETIME,PROPERTYDATATYPE,OLDVALUENUMBER,NEWVALUENUMBER,REASON,AUDITTYPE,AdditionalInformation, AUDITCHECKSUM, CHECKSUMVERSION) Values ('" + FixSingleQuotes4SQL(sObjectType) + "','" + FixSingleQuotes4SQL(sObjectID) + "','" + FixSingleQuotes4SQL(sPropertyName) + "','" + FixSingleQuotes4SQL(sUsrID) + "'," + LWAuthenticateUtility.QueryDateTime(DateTime.Now, LogonInfo.DatabaseType) + ",'" + sPropertyDataType + "',?,?,'" + FixSingleQuotes4SQL(sReason) + "','" + FixSingleQuotes4SQL(sAuditType) + "','" + FixSingleQuotes4SQL(sAddionalInfo) + "','" + FixSingleQuotes4SQL(newChecksum) + "','" + currentChecksumVersion + "')";
                            // Every numeric tag, integer or floating, is sent as Decimal to match
                            // the single NUMBER column pair.
                            dbType = DbType.Decimal;
                            break;
                        case "DATE":
                        case "DATETIME":
                            strSQL = "Insert Into AUDITTRAIL (OBJECTTYPE,OBJECTID, PROPERTYNAME, USERID, CHANGEDATETIME,PROPERTYDATATYPE,OLDVALUEDATE,NEWVALUEDATE,REASON,AUDITTYPE,AdditionalInformation, AUDITCHECKSUM, CHECKSUMVERSION) Values ('" + FixSingleQuotes4SQL(sObjectType) + "','" + FixSingleQuotes4SQL(sObjectID) + "','" + FixSingleQuotes4SQL(sPropertyName) + "','" + FixSingleQuotes4SQL(sUsrID) + "'," + LWAuthenticateUtility.QueryDateTime(DateTime.Now, LogonInfo.DatabaseType) + ",'" + sPropertyDataType + "',?,?,'" + FixSingleQuotes4SQL(sReason) + "','" + FixSingleQuotes4SQL(sAuditType) + "','" + FixSingleQuotes4SQL(sAddionalInfo) + "','" + FixSingleQuotes4SQL(newChecksum) + "','" + currentChecksumVersion + "')";
                            dbType = DbType.DateTime;
                            break;
                        case "TEXT":
                            strSQL = "Insert Into AUDITTRAIL (OBJECTTYPE,OBJECTID,PROPERTYNAME, USERID, CHANGEDATETIME,PROPERTYDATATYPE,OLDLONGTEXT,NEWLONGTEXT,REASON,AUDITTYPE,AdditionalInformation, AUDITCHECKSUM, CHECKSUMVERSION) Values ('" + FixSingleQuotes4SQL(sObjectType) + "','" + FixSingleQuotes4SQL(sObjectID) + "','" + FixSingleQuotes4SQL(sPropertyName) + "','" + FixSingleQuotes4SQL(sUsrID) + "'," + LWAuthenticateUtility.QueryDateTime(DateTime.Now, LogonInfo.DatabaseType) + ",'" + sPropertyDataType + "',?,?,'" + FixSingleQuotes4SQL(sReason) + "','" + FixSingleQuotes4SQL(sAuditType) + "','" + FixSingleQuotes4SQL(sAddionalInfo) + "','" + FixSingleQuotes4SQL(newChecksum) + "','" + currentChecksumVersion + "')";
                            dbType = DbType.String;
                            break;
                    }
                    //create a db comm to perform insert
                    System.Data.Common.DbCommand insertCommand;
                    //Set the Command string 
                    insertCommand = db.DbProviderFactory.CreateCommand();

                    // The command is bound to the shared open connection, as in the first
                    // constructor.
                    insertCommand = db.GetSqlStringCommand(strSQL);
                    insertCommand.CommandType = System.Data.CommandType.Text;
                    insertCommand.Connection = Con;
                    //Parameters
                    System.Data.Common.DbParameter oldValueParameter;
                    oldValueParameter = insertCommand.CreateParameter();
                    oldValueParameter.ParameterName = "";
                    // The DbType chosen in the switch is set explicitly on both parameters, so the
                    // provider does not infer it from the values.
                    oldValueParameter.DbType = dbType;
                    oldValueParameter.Value = sOriginalValue;
                    insertCommand.Parameters.Add(oldValueParameter);
                    System.Data.Common.DbParameter newValueParameter;
                    newValueParameter = insertCommand.CreateParameter();
                    newValueParameter.ParameterName = "";
                    newValueParameter.DbType = dbType;
                    newValueParameter.Value = sNewValue;
                    insertCommand.Parameters.Add(newValueParameter);

                    #endregion

                    //ExecuteNonQuery
                    insertCommand.ExecuteNonQuery();

                }

            }
            catch (Exception exc)
            {
                LWErrorHandler.LogErrorToDB(exc, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.FULL_LOG.ToString());
            }
            finally
            {
                //Call close on the Command to ensure it gets closed
                if (Con != null && Con.State == System.Data.ConnectionState.Open)
                    Con.Close();
            }
        }

        /// <summary>
        /// Takes a oledb connection string and writes a multi property table to a database
        /// Uses OLEDB for backward compatability
        /// </summary>
        /// <param name="Property">Passes in DataTable that needs to be written to the database</param>
        /// <param name="objectType">Business Object Type - This is the logical name of the object that the Audit Trail relates to. For example if we are auditing the Control Number object we might have a business object type of CN. Which would be convenient when querying objects returned from the database to display in the user interface.</param>
        /// <param name="UsrID">The audit trail is supposed to keep track of who made the change. This reference should be to a unique user id in the system.</param>
        /// <param name="objectID">Identifier of the audited object.</param>
        /// <param name="ConnectionString">OLE DB connection string</param>
        public LWAudit(System.Data.DataTable Property, string objectType, string UsrID, string objectID, string ConnectionString)
        {

            // Opens a raw OLE DB connection from the caller's string instead of using the
            // configured Database, and never touches db.
            OleDbConnection Con = null;
            try
            {
                System.Data.OleDb.OleDbCommand Cmd;

                // This local hides the strSQL field for the rest of this constructor.
                string strSQL = "";
                Con = new OleDbConnection(ConnectionString);
                Con.Open();

                //Set variables from parameters passed in
                sUsrID = UsrID;
                sObjectType = objectType;
                sObjectID = objectID;

                // The checksum version here, and the timestamp expression through
                // LogonInfo.DatabaseType, both come from the configured settings, even though the
                // rows go to the database named by ConnectionString.
                currentChecksumVersion = LWChecksumGenerator.GetCurrentChecksumVersion();

                for (int i = 1; i <= Property.Rows.Count; i++)
                {
                    #region ParseDataTableRow                    //set the variables from the row in the table
                    sPropertyName = System.Convert.ToString(Property.Rows[i - 1]["Property Name"]);
                    sReason = System.Convert.ToString(Property.Rows[i - 1]["Reason"]);
                    sPropertyDataType = System.Convert.ToString(Property.Rows[i - 1]["Property Type"]);
                    sOriginalValue = Property.Rows[i - 1]["Old Value"];
                    sNewValue = Property.Rows[i - 1]["New Value"];
                    sAuditType = System.Convert.ToString(Property.Rows[i - 1]["Audit Type"]);

                    // Additional Info gets the same DBNull check and 50-character cap as in the
                    // other constructors.
                    if (Property.Rows[i - 1]["Additional Info"] != System.DBNull.Value)
                    {
                        sAddionalInfo = System.Convert.ToString(Property.Rows[i - 1]["Additional Info"]);
                        if (sAddionalInfo.Trim().Length > 50)
                        {
                            sAddionalInfo = sAddionalInfo.Substring(0, 50);
                        }
                    }
                    else
                    {
                        sAddionalInfo = "";
                    }

                    //Adjust any text values that are more than 50 chars to 50 chars max
                    if (sPropertyDataType == "STRING")
                    {
                        if (sOriginalValue.ToString().Trim().Length > 50)
                        {
                            sOriginalValue = sOriginalValue.ToString().Substring(0, 50);
                        }
                        if (sNewValue.ToString().Trim().Length > 50)
                        {
                            sNewValue = sNewValue.ToString().Substring(0, 50);
                        }
                    }
                    #endregion

                    #region CreateSqlStatement
                 
                    // The checksum input has the same layout as in the other constructors, so rows
                    // written through OLE DB are checksummed the same way.
                    object[,] o = new object[,] {
                    {"OBJECTTYPE","STRING", sObjectType},
                    {"OBJECTID","STRING", sObjectID},
                    {"PROPERTYNAME","STRING", sPropertyName},
                    {"PROPERTYDATATYPE", "STRING", sPropertyDataType},
                    {"OLDVALUETEXT","STRING",null},
                    {"NEWVALUETEXT","STRING",null},
                    {"OLDVALUENUMBER","NUMBER",null},
                    {"NEWVALUENUMBER","NUMBER",null},
                    {"OLDVALUEDATE","DATETIME",null},
                    {"NEWVALUEDATE","DATETIME",null},
                    {"REASON","STRING", sReason},
                    {"ADDITIONALINFORMATION","STRING", sAddionalInfo},
                    {"AUDITTYPE","STRING", sAuditType},
                    {"OLDLONGTEXT","STRING",null},
                    {"NEWLONGTEXT","STRING",null}
                  };

                    // Fills the same slot pairs before GenerateChecksum runs.
                    switch (sPropertyDataType)
                    {
                        case "CHAR":
                        case "STRING":
                            o[4, 2] = sOriginalValue;
                            o[5, 2] = sNewValue;
                            break;
                        case "FLOAT":
                        case "DECIMAL":
                        case "INT":
                        case "INT16":
                        case "INT32":
                        case "INT64":
                            o[6, 2] = sOriginalValue;
                            o[7, 2] = sNewValue;
                            break;
                        case "DATE":
                        case "DATETIME":
                            o[8, 2] = sOriginalValue;
                            o[9, 2] = sNewValue;
                            break;
                        case "TEXT":
                            o[13, 2] = sOriginalValue;
                            o[14, 2] = sNewValue;
                            break;
                    }

                    string newChecksum = LWChecksumGenerator.GenerateChecksum(o, "AUDITTRAIL", currentChecksumVersion);

                
                    // No default case, so the insert text is chosen only for the listed tags.
                    switch (sPropertyDataType)
                    {
                        case "CHAR":
                        case "BYTE":
                        case "STRING":
                            strSQL = "Insert Into AUDITTRAIL (OBJECTTYPE,OBJECTID,PROPERTYNAME, USERID, CHANGEDATETIME,PROPERTYDATATYPE,OLDVALUETEXT,NEWVALUETEXT,REASON,AUDITTYPE,AdditionalInformation, AUDITCHECKSUM, CHECKSUMVERSION) Values ('" + FixSingleQuotes4SQL(sObjectType) + "','" + FixSingleQuotes4SQL(sObjectID) + "','" + FixSingleQuotes4SQL(sPropertyName) + "','" + FixSingleQuotes4SQL(sUsrID) + "'," + LWAuthenticateUtility.QueryDateTime(DateTime.Now, LogonInfo.DatabaseType) + ",'" + sPropertyDataType + "',?,?,'" + FixSingleQuotes4SQL(sReason) + "','" + FixSingleQuotes4SQL(sAuditType) + "','" + FixSingleQuotes4SQL(sAddionalInfo) + "','" + FixSingleQuotes4SQL(newChecksum) + "','" + currentChecksumVersion + "')";
                            break;
                        case "FLOAT":
                        case "DECIMAL":
                        case "INT":
                        case "INT16":
                        case "INT32":
                        case "INTEGER":
                        case "DOUBLE":
                        case "LONG":
                        case "SINGLE":
                        case "INT64":
                            strSQL = "Insert Into AUDITTRAIL (OBJECTTYPE,OBJECTID, PROPERTYNAME, USERID, CHANGEDATETIME,PROPERTYDATATYPE,OLDVALUENUMBER,NEWVALUENUMBER,REASON,AUDITTYPE,AdditionalInformation, AUDITCHECKSUM, CHECKSUMVERSION) Values ('" + FixSingleQuotes4SQL(sObjectType) + "','" + FixSingleQuotes4SQL(sObjectID) + "','" + FixSingleQuotes4SQL(sPropertyName) + "','" + FixSingleQuotes4SQL(sUsrID) + "'," + LWAuthenticateUtility.QueryDateTime(DateTime.Now, LogonInfo.DatabaseType) + ",'" + sPropertyDataType + "',?,?,'" + FixSingleQuotes4SQL(sReason) + "','" + FixSingleQuotes4SQL(sAuditType) + "','" + FixSingleQuotes4SQL(sAddionalInfo) + "','" + FixSingleQuotes4SQL(newChecksum) + "','" + currentChecksumVersion + "')";
                            break;
                        case "DATE":
                        case "DATETIME":
                            strSQL = "Insert Into AUDITTRAIL (OBJECTTYPE,OBJECTID, PROPERTYNAME, USERID, CHANGEDATETIME,PROPERTYDATATYPE,OLDVALUEDATE,NEWVALUEDATE,REASON,AUDITTYPE,AdditionalInformation, AUDITCHECKSUM, CHECKSUMVERSION) Values ('" + FixSingleQuotes4SQL(sObjectType) + "','" + FixSingleQuotes4SQL(sObjectID) + "','" + FixSingleQuotes4SQL(sPropertyName) + "','" + FixSingleQuotes4SQL(sUsrID) + "'," + LWAuthenticateUtility.QueryDateTime(DateTime.Now, LogonInfo.DatabaseType) + ",'" + sPropertyDataType + "',?,?,'" + FixSingleQuotes4SQL(sReason) + "','" + FixSingleQuotes4SQL(sAuditType) + "','" + FixSingleQuotes4SQL(sAddionalInfo) + "','" + FixSingleQuotes4SQL(newChecksum) + "','" + currentChecksumVersion + "')";
                            break;
                        case "TEXT":
                            strSQL = "Insert Into AUDITTRAIL (OBJECTTYPE,OBJECTID,PROPERTYNAME, USERID, CHANGEDATETIME,PROPERTYDATATYPE,OLDLONGTEXT,NEWLONGTEXT,REASON,AUDITTYPE,AdditionalInformation, AUDITCHECKSUM, CHECKSUMVERSION) Values ('" + FixSingleQuotes4SQL(sObjectType) + "','" + FixSingleQuotes4SQL(sObjectID) + "','" + FixSingleQuotes4SQL(sPropertyName) + "','" + FixSingleQuotes4SQL(sUsrID) + "'," + LWAuthenticateUtility.QueryDateTime(DateTime.Now, LogonInfo.DatabaseType) + ",'" + sPropertyDataType + "',?,?,'" + FixSingleQuotes4SQL(sReason) + "','" + FixSingleQuotes4SQL(sAuditType) + "','" + FixSingleQuotes4SQL(sAddionalInfo) + "','" + FixSingleQuotes4SQL(newChecksum) + "','" + currentChecksumVersion + "')";
                            break;
                    }
                    //create a db comm to perform insert
                    Cmd = new System.Data.OleDb.OleDbCommand(strSQL, (System.Data.OleDb.OleDbConnection)Con);
                    Cmd.CommandType = System.Data.CommandType.Text;
                    // OLE DB binds ? markers by position, so the names p1 and p2 are not matched
                    // against the SQL. Adding old before new is what binds them, and each value's
                    // type is inferred from the object.
                    System.Data.OleDb.OleDbParameter oldValueParameter = new System.Data.OleDb.OleDbParameter("p1", sOriginalValue);
                    System.Data.OleDb.OleDbParameter newValueParameter = new System.Data.OleDb.OleDbParameter("p2", sNewValue);
                    Cmd.Parameters.Add(oldValueParameter);
                    Cmd.Parameters.Add(newValueParameter);
                    #endregion

                    //ExecuteNonQuery
                    Cmd.ExecuteNonQuery();
                }
            }
            catch (Exception exc)
            {
                // Logs the exception message together with the product name, assembly name, file
                // and method names and the connection string, using a different LogErrorToDB
                // overload from the other constructors.
                LWErrorHandler.LogErrorToDB(exc.Message.ToString(), Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.FULL_LOG.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "LwAudit.cs", "LWAudit", ConnectionString);
            }
            finally
            {
                //Call close on the Command to ensure it gets closed
                if (Con != null && Con.State == System.Data.ConnectionState.Open)
                    Con.Close();
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// Doubles each single quote so a value can sit inside a '...' SQL literal; for example,
        /// it's becomes it''s. Null and empty input both return an empty string, so a null argument
        /// is written as '' rather than NULL.
        /// </summary>
        public static string FixSingleQuotes4SQL(string string2Fix)
        {
            string returnString = "";
            if (!String.IsNullOrEmpty(string2Fix))
            {
                returnString = string2Fix.Replace("'", "''");
            }
            return returnString;
        }

        /// <summary>
        /// Returns the ASCII code of the first character, or 0 for an empty string, and a null
        /// argument throws at Length. The buffer is sized to the whole string, but only one
        /// character is encoded. ASCIIEncoding replaces characters outside 0-127 with '?', so such
        /// a first character yields 63.
        /// </summary>
        private static int ASC(string character)
        {
            if (character.Length > 0)
            {
                byte[] bytes = new Byte[character.Length];
                System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
                asciiEncoding.GetBytes(character, 0, 1, bytes, 0);

                return bytes[0];
            }
            else
            {
                return 0;
            }

        }
        #endregion
    }
}
